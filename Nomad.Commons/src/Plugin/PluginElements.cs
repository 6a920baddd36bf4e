using System;
using System.Configuration;

namespace Nomad.Commons.Plugin
{
  /// <summary>A plug-in class that is not loaded, by its class Guid.</summary>
  public class DisabledExtensionElement : ConfigurationElement
  {
    [ConfigurationProperty("classGuid", IsRequired = true, IsKey = true)]
    public Guid ClassGuid
    {
      get { return (Guid)this["classGuid"]; }
      set { this["classGuid"] = value; }
    }
  }

  /// <summary>A plug-in assembly that is always loaded, by its path.</summary>
  public class PluginAssemblyCacheElement : ConfigurationElement
  {
    [ConfigurationProperty("assemblyPath", IsRequired = true, IsKey = true)]
    public string AssemblyPath
    {
      get { return (string)this["assemblyPath"]; }
      set { this["assemblyPath"] = value; }
    }
  }

  /// <summary>A folder searched for plug-in assemblies.</summary>
  public class PluginFolderElement : ConfigurationElement
  {
    [ConfigurationProperty("folder", IsRequired = true, IsKey = true)]
    public string Folder
    {
      get { return (string)this["folder"]; }
      set { this["folder"] = value; }
    }
  }
}
