using System.Configuration;

namespace Nomad.Commons.Plugin
{
  /// <summary>
  /// The plug-in configuration section: plug-in folders, disabled extensions and cached plug-in assemblies.
  /// </summary>
  public class PluginSection : ConfigurationSection
  {
    /// <summary>The section name in the program's configuration file.</summary>
    public const string SectionName = "plugins";

    [ConfigurationProperty("folders")]
    public PluginFolderCollection Folders
    {
      get { return (PluginFolderCollection)this["folders"]; }
    }

    [ConfigurationProperty("disabledExtensions")]
    public DisabledExtensionCollection DisabledExtensions
    {
      get { return (DisabledExtensionCollection)this["disabledExtensions"]; }
    }

    [ConfigurationProperty("assemblyCache")]
    public PluginAssemblyCacheCollection AssemblyCache
    {
      get { return (PluginAssemblyCacheCollection)this["assemblyCache"]; }
    }

    /// <summary>The section from the running program's configuration file, or an empty one when it has none.</summary>
    public static PluginSection Current
    {
      get { return (PluginSection)ConfigurationManager.GetSection(SectionName) ?? new PluginSection(); }
    }
  }
}
