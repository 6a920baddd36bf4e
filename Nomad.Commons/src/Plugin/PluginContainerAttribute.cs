using System;
using System.Runtime.InteropServices;

namespace Nomad.Commons.Plugin
{
  /// <summary>
  /// Identifies a container able to host a plugin.
  /// </summary>
  [AttributeUsage(AttributeTargets.Class, Inherited = false)]
  [ComVisible(true)]
  public class PluginContainerAttribute : Attribute {}  
}
