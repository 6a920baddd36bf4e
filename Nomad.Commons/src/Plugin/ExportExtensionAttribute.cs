using System;

namespace Nomad.Commons.Plugin
{
  /// <summary>
  /// Marks a class that the plug-in loader creates as an extension of the given type.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, Inherited = false)]
  public class ExportExtensionAttribute : Attribute
  {
    public ExportExtensionAttribute(Type extensionType)
    {
      ExtensionType = extensionType;
    }

    /// <summary>The extension type the class is exported as.</summary>
    public Type ExtensionType { get; private set; }
  }
}
