using Nomad.Commons.Controls.Actions;
using Nomad.Commons.Plugin;
using Nomad.Plugin;
using Nomad.Shared;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Runtime.InteropServices;
using Xunit;

namespace Nomad.Tests
{
    [ExportExtension(typeof(IAction)), Category("catPluginTest"), Guid("6A0D3E1C-2B4F-4C59-9E11-3F3A1B7C0001")]
    public class ExportedTestCommand : Component, IAction
    {
        public bool Execute(object source, object target) { return true; }
        public ActionState Update(object source, object target) { return ActionState.Visible; }
    }

    [ExportExtension(typeof(IAction)), Category("catPluginTest"), Guid("6A0D3E1C-2B4F-4C59-9E11-3F3A1B7C0002")]
    public class DisabledTestCommand : ExportedTestCommand { }

    public class PluginManagerTests
    {
        [Fact]
        public void LoadPluginsSitesExportedCommandsAndSkipsDisabledGuids()
        {
            var commands = new CommandManager();
            var services = new ServiceContainer();
            services.AddService(typeof(ICommandManager), commands);
            var section = new PluginSection();
            section.AssemblyCache.Add(new PluginAssemblyCacheElement { AssemblyPath = typeof(PluginManagerTests).Assembly.Location });
            section.DisabledExtensions.Add(new Guid("6A0D3E1C-2B4F-4C59-9E11-3F3A1B7C0002"));
            PluginManager.LoadPlugins(commands, services, section);
            var command = Assert.IsType<ExportedTestCommand>(Assert.Single(commands.GetCategoryCommands("catPluginTest")));
            Assert.Same(commands, command.Site.GetService(typeof(ICommandManager)));
        }
    }
}
