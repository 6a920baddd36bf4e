/*
 * Tests plug-in loading. Two exported commands in this test assembly, one of them disabled by its
 * Guid, show which extensions are loaded and how they are sited. A second test copies Nomad and
 * the plug-ins into a temporary folder, names one plug-in only in the assembly cache of a
 * configuration file, and runs its command in a separate AppDomain to see which dialog opens.
 * Sharing the "VirusTotal" collection with VirusTotalTests keeps xUnit from running these tests
 * alongside those, which matters because both set VIRUSTOTAL_URL.
 */
using Nomad.Commons.Controls.Actions;
using Nomad.Commons.Plugin;
using Nomad.Plugin;
using Nomad.Shared;
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Xunit;

namespace Nomad.Tests
{
    /// <summary>
    /// ExportExtension marks the class for loading as an IAction. Category sets its command
    /// category, and Guid is the id that the disabled list refers to.
    /// </summary>
    [ExportExtension(typeof(IAction)), Category("catPluginTest"), Guid("6A0D3E1C-2B4F-4C59-9E11-3F3A1B7C0001")]
    public class ExportedTestCommand : Component, IAction
    {
        public bool Execute(object source, object target) { return true; }
        public ActionState Update(object source, object target) { return ActionState.Visible; }
    }

    /// <summary>
    /// This class differs from the one above only in its Guid, which the first test lists as
    /// disabled.
    /// </summary>
    [ExportExtension(typeof(IAction)), Category("catPluginTest"), Guid("6A0D3E1C-2B4F-4C59-9E11-3F3A1B7C0002")]
    public class DisabledTestCommand : ExportedTestCommand { }

    /// <summary>Runs in a domain of its own, apart from the test attributes: Nomad on its folder, plug-ins from its configuration, the command on a file.</summary>
    public static class NomadDomain
    {
        public static void Analyse()
        {
            // In the new domain, BaseDirectory is the temporary root set as ApplicationBase, so
            // the form lists that folder, including Nomad.exe.config.
            using (var form = new MainForm(AppDomain.CurrentDomain.BaseDirectory))
            {
                // Without a section argument, the plug-ins come from the domain's configuration
                // file.
                PluginManager.LoadPlugins(form.CommandManager, form.Services);
                // Single requires exactly one "catFile" command to have been loaded.
                var command = form.CommandManager.GetCategoryCommands("catFile").Single();
                command.Execute(null, ((ITwoPanelTab)form.TabManager.SelectedTab).CurrentPanel.Items.First(item => item.Name == "Nomad.exe.config"));
                var forms = Application.OpenForms.Cast<Form>().ToArray();
                // Only a string crosses back to the calling domain, where GetData reads it.
                AppDomain.CurrentDomain.SetData("forms", string.Join(" ", forms.Select(f => f.Name)));
                foreach (var dialog in forms)
                    dialog.Dispose();
            }
        }
    }

    [Collection("VirusTotal")]
    public class PluginManagerTests
    {
        [Fact]
        public void LoadPluginsSitesExportedCommandsAndSkipsDisabledGuids()
        {
            var commands = new CommandManager();
            var services = new ServiceContainer();
            // The services carry the command manager, so loaded components can reach it through
            // their site.
            services.AddService(typeof(ICommandManager), commands);
            var section = new PluginSection();
            section.AssemblyCache.Add(new PluginAssemblyCacheElement { AssemblyPath = typeof(PluginManagerTests).Assembly.Location });
            // The second command's Guid is disabled, so only the first one should load.
            section.DisabledExtensions.Add(new Guid("6A0D3E1C-2B4F-4C59-9E11-3F3A1B7C0002"));
            PluginManager.LoadPlugins(commands, services, section);
            // Only ExportedTestCommand remains in the category, and its Site returns the same
            // command manager.
            var command = Assert.IsType<ExportedTestCommand>(Assert.Single(commands.GetCategoryCommands("catPluginTest")));
            Assert.Same(commands, command.Site.GetService(typeof(ICommandManager)));
        }

        [Fact]
        public void AnalysisDialogOpensForAPluginNamedOnlyInTheAssemblyCache()
        {
            var bin = AppDomain.CurrentDomain.BaseDirectory;
            var root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            var extra = Directory.CreateDirectory(Path.Combine(root, "Extra")).FullName;
            // The plug-ins go into "Extra" rather than a plug-ins folder, so the plug-in can be
            // found only through the assemblyCache entry written below. The relative path leads
            // from the test output to Nomad's Debug build.
            foreach (var file in Directory.GetFiles(Path.Combine(bin, "../../../../Nomad/bin/Debug/net48/Plugins")))
                File.Copy(file, Path.Combine(extra, Path.GetFileName(file)));
            // These three files make up the domain's base folder. Nomad.Tests.dll must be there
            // for DoCallBack to load NomadDomain.Analyse.
            foreach (var name in new[] { "Nomad.exe", "Nomad.Commons.dll", "Nomad.Tests.dll" })
                File.Copy(Path.Combine(bin, name), Path.Combine(root, name));
            File.WriteAllText(Path.Combine(root, "Nomad.exe.config"), "<configuration><configSections><section name=\"plugins\" type=\"Nomad.Commons.Plugin.PluginSection, Nomad.Commons\" /></configSections>"
                + "<plugins><assemblyCache><add assemblyPath=\"Extra/Nomad.Plugin.VirusTotalPlugin.dll\" /></assemblyCache></plugins></configuration>");
            // The dialog's report request goes to a port that nobody serves.
            var url = Environment.GetEnvironmentVariable("VIRUSTOTAL_URL");
            // FreePort gives a port that was free when it was checked. The previous value of the
            // variable, saved above, is restored in the finally block.
            Environment.SetEnvironmentVariable("VIRUSTOTAL_URL", "http://127.0.0.1:" + VirusTotalService.FreePort());
            // ApplicationBase and ConfigurationFile make the new domain load assemblies from the
            // root and read its configuration.
            var domain = AppDomain.CreateDomain("Nomad", null, new AppDomainSetup { ApplicationBase = root, ConfigurationFile = Path.Combine(root, "Nomad.exe.config") });
            try
            {
                domain.DoCallBack(NomadDomain.Analyse);
                // The only open form reported is the analysis dialog.
                Assert.Equal("AnalyseSuspiciousFileDialog", domain.GetData("forms"));
            }
            finally
            {
                // The domain is unloaded before the folder is deleted, so the copied assemblies it
                // loaded are let go first.
                AppDomain.Unload(domain);
                Environment.SetEnvironmentVariable("VIRUSTOTAL_URL", url);
                Directory.Delete(root, true);
            }
        }
    }
}
