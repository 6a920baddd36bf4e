using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Nomad;
using Nomad.Commons;
using Nomad.Commons.Controls.Actions;
using Nomad.Commons.Plugin;
using Nomad.FileSystem.Virtual;
using Nomad.Plugin;
using Nomad.Plugin.VirusTotalPlugin;
using Nomad.Shared;
using Xunit;

namespace Nomad.Tests
{
    public class VirusTotalTests : IDisposable
    {
        private static readonly string Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private static readonly Process Service;

        static VirusTotalTests()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Directory.CreateDirectory(Root);
            var script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/VirusTotal/virustotal_stub.py");
            Service = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" --port {1} --db \"{2}\" --engines 8 --quota 5", script, port, Path.Combine(Root, "db.json"))) { UseShellExecute = false });
            Environment.SetEnvironmentVariable("VIRUSTOTAL_URL", "http://127.0.0.1:" + port);
            for (var i = 0; i < 50 && !IsListening(port); i++)
                Thread.Sleep(100);
        }

        private static bool IsListening(int port)
        {
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        public VirusTotalTests()
        {
            Directory.CreateDirectory(Path.Combine(Root, "sub"));
            File.WriteAllText(Path.Combine(Root, "clean.txt"), "clean " + Guid.NewGuid());
            File.WriteAllText(Path.Combine(Root, "eicar.com"), @"X5O!P%@AP[4\PZX54(P^)7CC)7}$" + "EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*");
        }

        public void Dispose()
        {
            foreach (var form in Application.OpenForms.Cast<Form>().ToArray())
                form.Dispose();
        }

        private static IAction LoadCommand(MainForm form)
        {
            var section = new PluginSection();
            section.AssemblyCache.Add(new PluginAssemblyCacheElement { AssemblyPath = typeof(AnalyseSuspiciousFileCommand).Assembly.Location });
            PluginManager.LoadPlugins(form.CommandManager, form.Services, section);
            return Assert.Single(form.CommandManager.GetCategoryCommands("catFile"));
        }

        private static byte[] Md5(string name)
        {
            using (var md5 = MD5.Create())
                return md5.ComputeHash(File.ReadAllBytes(Path.Combine(Root, name)));
        }

        [Fact]
        public void CommandTargetsExactlyOneFile()
        {
            using (var form = new MainForm(Root))
            {
                var command = LoadCommand(form);
                var panel = (FilePanel)((ITwoPanelTab)form.TabManager.SelectedTab).CurrentPanel;
                var file = panel.Items.First(item => item.Name == "clean.txt");
                var folder = panel.Items.First(item => item.Name == "sub");
                Assert.Equal(ActionState.Visible | ActionState.Enabled, command.Update(null, file));
                Assert.Equal(ActionState.Visible, command.Update(null, folder));
                Assert.Equal(ActionState.Visible, command.Update(null, new[] { file, folder }));
                Assert.Equal(ActionState.Visible | ActionState.Enabled, command.Update(null, new[] { file }));
                Assert.False(command.Execute(null, folder));

                panel.List.Items.Cast<ListViewItem>().First(row => row.Text == "clean.txt").Focused = true;
                Assert.Equal(ActionState.Visible | ActionState.Enabled, command.Update(null, panel));
                Assert.Equal(ActionState.Visible | ActionState.Enabled, command.Update(null, null));
                panel.List.Items.Cast<ListViewItem>().First(row => row.Text == "sub").Focused = true;
                Assert.Equal(ActionState.Visible, command.Update(null, null));
            }
        }

        [Fact]
        public void ExecuteShowsTheReportThenTheClientScansUntilTheQuota()
        {
            using (var form = new MainForm(Root))
            {
                var command = LoadCommand(form);
                var file = ((ITwoPanelTab)form.TabManager.SelectedTab).CurrentPanel.Items.First(item => item.Name == "clean.txt");
                Assert.True(command.Execute(null, file));
                var dialog = Assert.Single(Application.OpenForms.OfType<AnalyseSuspiciousFileDialog>());
                var scan = dialog.Controls.Find("btnScan", true).Single();
                for (var watch = Stopwatch.StartNew(); !scan.Visible && watch.ElapsedMilliseconds < 10000;)
                    Application.DoEvents();
                Assert.True(scan.Visible);
            }

            Assert.Equal(0, VirusTotalClient.GetReport(Md5("eicar.com")).ResponseCode);
            using (var stream = File.OpenRead(Path.Combine(Root, "eicar.com")))
                Assert.Equal(ByteArrayHelper.ToString(Md5("eicar.com")), VirusTotalClient.Scan("eicar.com", stream).MD5);
            var report = VirusTotalClient.GetReport(Md5("eicar.com"));
            Assert.Equal(new[] { 1, 8, 8 }, new[] { report.ResponseCode, report.Positives, report.Total });
            Assert.InRange(DateTime.Now - report.ScanDate, TimeSpan.FromMinutes(-1), TimeSpan.FromMinutes(1));
            Assert.NotNull(VirusTotalClient.Rescan(new Guid(report.Resource)).PermaLink);
            Assert.Throws<VirusTotalQuotaExceededException>(() => VirusTotalClient.GetReport(Md5("clean.txt")));
        }
    }
}
