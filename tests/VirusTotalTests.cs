/*
 * Runs the VirusTotal analysis command against a local HTTP service started from a Python script.
 * A class fixture starts the service once for all tests here, points VIRUSTOTAL_URL at it and
 * waits until its port accepts connections. Each test builds a main window on the fixture's
 * folder, loads the command from the plug-in assembly, runs it on a named file and pumps Windows
 * messages until a named control of the dialog shows. Open dialogs are disposed before each run
 * and after each test.
 */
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
    /// <summary>Runs the service stand-in for the tests of this class, and stops it and deletes its folder after them.</summary>
    public sealed class VirusTotalService : IDisposable
    {
        /// <summary>
        /// Shared by all tests of the class, this folder holds the files they scan and the
        /// service's db.json.
        /// </summary>
        public readonly string Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly Process Service;

        public VirusTotalService()
        {
            // The port is picked first, so the same number goes to the script and to the
            // environment variable.
            int port = FreePort();
            Directory.CreateDirectory(Root);
            var script = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../stubs/VirusTotal/virustotal_stub.py");
            // The script gets its port, a JSON database in Root, 8 engines and a quota of 5. The
            // dialog test relies on these numbers for its "8 / 8" ratio and for the quota message.
            Service = Process.Start(new ProcessStartInfo("python3", string.Format("\"{0}\" --port {1} --db \"{2}\" --engines 8 --quota 5", script, port, Path.Combine(Root, "db.json"))) { UseShellExecute = false });
            Environment.SetEnvironmentVariable("VIRUSTOTAL_URL", "http://127.0.0.1:" + port);
            // Polls up to 50 times at 100 ms, about five seconds, until a connection succeeds.
            // After the last try the constructor returns without raising an error.
            for (var i = 0; i < 50 && !IsListening(port); i++)
                Thread.Sleep(100);
        }

        public static int FreePort()
        {
            // Binding port 0 lets the system choose a free loopback port. The listener is stopped
            // at once so the service can bind that port next.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        private static bool IsListening(int port)
        {
            // A completed connection means the service is listening, and SocketException means it
            // is not listening yet.
            try { using (new TcpClient("127.0.0.1", port)) return true; }
            catch (SocketException) { return false; }
        }

        public void Dispose()
        {
            // Waiting for the process to exit comes before deleting Root, which holds its
            // database.
            Service.Kill();
            Service.WaitForExit();
            Service.Dispose();
            Directory.Delete(Root, true);
        }
    }

    [Collection("VirusTotal")]
    public class VirusTotalTests : IClassFixture<VirusTotalService>, IDisposable
    {
        private readonly string Root;

        public VirusTotalTests(VirusTotalService service)
        {
            Root = service.Root;
            // Runs before each test. The Guid makes the clean file's text, and so its MD5, new
            // every time. eicar.com holds the EICAR antivirus test string.
            Directory.CreateDirectory(Path.Combine(Root, "sub"));
            File.WriteAllText(Path.Combine(Root, "clean.txt"), "clean " + Guid.NewGuid());
            File.WriteAllText(Path.Combine(Root, "eicar.com"), @"X5O!P%@AP[4\PZX54(P^)7CC)7}$" + "EICAR-STANDARD-ANTIVIRUS-TEST-FILE!$H+H*");
        }

        public void Dispose()
        {
            // Dialogs are disposed so that one left open by this test is not found by the next.
            CloseDialogs();
        }

        private static void CloseDialogs()
        {
            foreach (var form in Application.OpenForms.OfType<AnalyseSuspiciousFileDialog>().ToArray())
                form.Dispose();
        }

        private static IAction LoadCommand(MainForm form)
        {
            var section = new PluginSection();
            // Only the plug-in's own assembly is loaded, so "catFile" holds exactly its command.
            section.AssemblyCache.Add(new PluginAssemblyCacheElement { AssemblyPath = typeof(AnalyseSuspiciousFileCommand).Assembly.Location });
            PluginManager.LoadPlugins(form.CommandManager, form.Services, section);
            return Assert.Single(form.CommandManager.GetCategoryCommands("catFile"));
        }

        /// <summary>Runs the command on the named file of the current panel and waits until the dialog shows the named control.</summary>
        private static Form Open(MainForm form, IAction command, string name, string shown)
        {
            CloseDialogs();
            Assert.True(command.Execute(null, ((ITwoPanelTab)form.TabManager.SelectedTab).CurrentPanel.Items.First(item => item.Name == name)));
            // Single holds because CloseDialogs ran first, leaving only the new dialog open.
            return WaitFor(Assert.Single(Application.OpenForms.OfType<AnalyseSuspiciousFileDialog>()), shown);
        }

        private static Form WaitFor(Form dialog, string shown)
        {
            // The dialog changes while its request runs, so messages are pumped until the control
            // shows or 10 seconds pass. The assert then reports a timeout as a failure.
            for (var watch = Stopwatch.StartNew(); !Find(dialog, shown).Visible && watch.ElapsedMilliseconds < 10000;)
                Application.DoEvents();
            Assert.True(Find(dialog, shown).Visible);
            return dialog;
        }

        private static Control Find(Form dialog, string name)
        {
            // Searches child controls at every depth. Single fails on a missing name or on a
            // duplicated one.
            return dialog.Controls.Find(name, true).Single();
        }

        private string Md5(string name)
        {
            // ByteArrayHelper turns the hash into the text form that is matched against the report
            // address and the service database.
            using (var md5 = MD5.Create())
                return ByteArrayHelper.ToString(md5.ComputeHash(File.ReadAllBytes(Path.Combine(Root, name))));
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
                // The command is enabled only for exactly one file. A folder, or an array that
                // contains a folder, leaves it visible but disabled, while an array with one file
                // enables it. Execute on a folder returns false.
                Assert.Equal(ActionState.Visible | ActionState.Enabled, command.Update(null, file));
                Assert.Equal(ActionState.Visible, command.Update(null, folder));
                Assert.Equal(ActionState.Visible, command.Update(null, new[] { file, folder }));
                Assert.Equal(ActionState.Visible | ActionState.Enabled, command.Update(null, new[] { file }));
                Assert.False(command.Execute(null, folder));

                panel.List.Items.Cast<ListViewItem>().First(row => row.Text == "clean.txt").Focused = true;
                // A panel target, and a null target too, fall back to the focused row: the command
                // is enabled on the file and only visible once "sub" is focused.
                Assert.Equal(ActionState.Visible | ActionState.Enabled, command.Update(null, panel));
                Assert.Equal(ActionState.Visible | ActionState.Enabled, command.Update(null, null));
                panel.List.Items.Cast<ListViewItem>().First(row => row.Text == "sub").Focused = true;
                Assert.Equal(ActionState.Visible, command.Update(null, null));
            }
        }

        [Fact]
        public void DialogScansShowsTheReportRescansAndMeetsTheQuota()
        {
            using (var form = new MainForm(Root))
            {
                var command = LoadCommand(form);
                // The MD5 of eicar.com keys both the report address and its entry in db.json.
                var md5 = Md5("eicar.com");
                var db = Path.Combine(Root, "db.json");

                // Unknown file: Scan uploads it, and the dialog shows the queued report's link.
                var dialog = Open(form, command, "eicar.com", "btnScan");
                ((Button)Find(dialog, "btnScan")).PerformClick();
                WaitFor(dialog, "lblQueuedReportDetails");
                // The queued report's address is stored in the label's Tag and ends with
                // /file/<md5>/analysis/. The hash also appears in the service's database.
                Assert.EndsWith("/file/" + md5 + "/analysis/", Find(dialog, "lblQueuedReportDetails").Tag.ToString());
                Assert.Contains(md5, File.ReadAllText(db));

                // Reopened: the fresh report replaces the queued link; every engine found it.
                dialog = Open(form, command, "eicar.com", "lblDetectionRatio");
                // "8 / 8" comes from all 8 engines of the service flagging the file. A fresh
                // report offers no Rescan.
                Assert.StartsWith("Detection ratio: 8 / 8 ", Find(dialog, "lblDetectionRatio").Text);
                Assert.True(Find(dialog, "lblReportDetails").Visible);
                Assert.False(Find(dialog, "btnRescan").Visible);

                // A report 3 days old offers Rescan, which queues the file again.
                var old = DateTime.UtcNow.AddDays(-3).ToString("yyyy-MM-dd HH:mm:ss");
                // Overwrites the database with one entry dated three days back in UTC, written in
                // the yyyy-MM-dd HH:mm:ss form.
                File.WriteAllText(db, "{\"" + md5 + "\": {\"positives\": 8, \"total\": 8, \"scan_date\": \"" + old + "\"}}");
                dialog = Open(form, command, "eicar.com", "btnRescan");
                ((Button)Find(dialog, "btnRescan")).PerformClick();
                WaitFor(dialog, "lblQueuedReportDetails");
                // After Rescan, the old date is gone from db.json.
                Assert.DoesNotContain(old, File.ReadAllText(db));

                // The stand-in allows 5 requests a minute; the sixth gets the quota message.
                Open(form, command, "clean.txt", "lblQuoteExceeded");
            }
        }
    }
}
