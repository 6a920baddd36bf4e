using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.InteropServices;

using Nomad.Commons.Controls.Actions;
using Nomad.Commons.Plugin;
using Nomad.Shared;

namespace Nomad.Plugin
{
    /// <summary>
    /// Loads the plug-in assemblies and registers their exported commands.
    /// </summary>
    public static class PluginManager
    {
        /// <summary>
        /// Hosts the plug-in commands; their sites hand out the program's services.
        /// </summary>
        [PluginContainer]
        private class PluginSiteContainer : Container
        {
            private readonly IServiceProvider services;

            public PluginSiteContainer(IServiceProvider services)
            {
                this.services = services;
            }

            protected override object GetService(Type service)
            {
                return services.GetService(service);
            }
        }

        /// <summary>
        /// Loads the plug-ins that the program's configuration names, by default those in the Plugins folder beside Nomad.exe.
        /// </summary>
        public static void LoadPlugins(ICommandManager commands, IServiceProvider services)
        {
            LoadPlugins(commands, services, PluginSection.Current);
        }

        /// <summary>
        /// Creates each command exported from the section's folders and cached assemblies, skipping disabled Guids.
        /// </summary>
        public static void LoadPlugins(ICommandManager commands, IServiceProvider services, PluginSection section)
        {
            string home = Path.GetDirectoryName(typeof(PluginManager).Assembly.Location);
            var folders = section.Folders.Count > 0
                ? section.Folders.Cast<PluginFolderElement>().Select(f => Path.Combine(home, f.Folder))
                : new[] { Path.Combine(home, "Plugins") };
            var files = folders.Where(Directory.Exists).SelectMany(f => Directory.GetFiles(f, "*.dll"))
                .Concat(section.AssemblyCache.Cast<PluginAssemblyCacheElement>().Select(a => Path.Combine(home, a.AssemblyPath)));
            // A plug-in's own references (such as its resource readers) are found in the plug-in folders and beside the cached assemblies.
            string[] searchFolders = folders.Concat(files.Select(Path.GetDirectoryName)).Distinct().ToArray();
            AppDomain.CurrentDomain.AssemblyResolve += (sender, e) => searchFolders.Select(f => Path.Combine(f, new AssemblyName(e.Name).Name + ".dll")).Where(File.Exists).Select(Assembly.LoadFrom).FirstOrDefault();
            var container = new PluginSiteContainer(services);
            foreach (string file in files.Distinct(StringComparer.OrdinalIgnoreCase))
            {
                foreach (Type type in Assembly.LoadFrom(file).GetTypes())
                {
                    var export = (ExportExtensionAttribute)Attribute.GetCustomAttribute(type, typeof(ExportExtensionAttribute));
                    var guid = (GuidAttribute)Attribute.GetCustomAttribute(type, typeof(GuidAttribute));
                    if (export == null || export.ExtensionType != typeof(IAction) || (guid != null && section.DisabledExtensions[new Guid(guid.Value)] != null))
                        continue;
                    var command = (IAction)Activator.CreateInstance(type);
                    container.Add(command as IComponent);
                    var category = (CategoryAttribute)Attribute.GetCustomAttribute(type, typeof(CategoryAttribute)) ?? CategoryAttribute.Default;
                    commands.RegisterCommand(command, category.Category);
                }
            }
        }
    }
}
