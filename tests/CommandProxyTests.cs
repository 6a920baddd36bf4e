/*
 * Tests the CommandProxy executable by starting it as a child process (under mono when not on
 * Windows) and calling its objects over .NET Remoting IPC at a port name built from the process
 * id. One test uses the controller, file system and process-start objects and then shuts the proxy
 * down. Another sends Shutdown as its very first call. A third checks that the proxy exits by
 * itself between 4 and 15 seconds after start when no call arrives.
 */
using Nomad.Commons.Diagnostics;
using Nomad.Commons.IO;
using Nomad.Commons.Plugin;
using System;
using System.Diagnostics;
using System.IO;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Ipc;
using System.Text;
using System.Threading;
using Xunit;

namespace Nomad.Tests
{
    public class CommandProxyTests
    {
        static CommandProxyTests()
        {
            ChannelServices.RegisterChannel(new IpcClientChannel(), false);
        }

        private static Process StartProxy()
        {
            var exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "CommandProxy.exe");
            var windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
            // On Windows the executable runs directly; elsewhere mono gets the quoted path as its
            // argument. Standard output is redirected.
            return Process.Start(new ProcessStartInfo(windows ? exe : "mono", windows ? "" : "\"" + exe + "\"") { UseShellExecute = false, RedirectStandardOutput = true });
        }

        private static T Get<T>(Process proxy, string name)
        {
            return (T)Activator.GetObject(typeof(T), "ipc://nomad_plugin_proxy_" + proxy.Id + "/" + name);
        }

        [Fact]
        public void ServesItsObjectsUntilShutdown()
        {
            using (var proxy = StartProxy())
            {
                var controller = Get<IPluginController>(proxy, "controller");
                var watch = Stopwatch.StartNew();
                // Polls every 100 ms until the server answers. After 5 seconds the exception
                // filter no longer matches, so the error escapes and fails the test.
                while (true)
                    try { _ = controller.KeepAlive; break; }
                    catch (Exception) when (watch.ElapsedMilliseconds < 5000) { Thread.Sleep(100); }

                var fs = Get<FileSystemProxy>(proxy, "filesystemproxy");
                var root = Path.Combine(Path.GetTempPath(), "nomad_proxy_" + Guid.NewGuid().ToString("N"));
                // Creating the folder under a temporary name and then moving it also exercises
                // Move; the Guid makes root unique for each run.
                fs.CreateFolder(root + "_a");
                fs.Move(root + "_a", root);
                using (var stream = fs.Open(Path.Combine(root, "f.txt"), FileMode.Create, FileAccess.Write, FileShare.None))
                    stream.Write(Encoding.ASCII.GetBytes("hello"), 0, 5);
                Assert.Equal("hello", File.ReadAllText(Path.Combine(root, "f.txt")));

                var windows = Environment.OSVersion.Platform == PlatformID.Win32NT;
                var id = Get<StartProcessProxy>(proxy, "startprocessproxy").StartProcess(windows ? "cmd.exe" : "/bin/sh", (windows ? "/c " : "-c ") + "\"echo x> p.txt\"", root);
                // The id returned belongs to a new process, not to the proxy.
                Assert.NotEqual(proxy.Id, id);
                // Waits up to about 5 seconds for the shell, started with root as its working
                // directory, to write the file.
                for (var i = 0; i < 50 && !File.Exists(Path.Combine(root, "p.txt")); i++)
                    Thread.Sleep(100);
                Assert.True(File.Exists(Path.Combine(root, "p.txt")));

                // Delete removes the folder together with the files inside it.
                fs.Delete(root);
                Assert.False(Directory.Exists(root));
                controller.KeepAlive = true;
                Assert.True(controller.KeepAlive);
                controller.Shutdown();
                Assert.True(proxy.WaitForExit(5000));
            }
        }

        [Fact]
        public void ShutdownAsTheFirstCallEndsIt()
        {
            using (var proxy = StartProxy())
            {
                // Retried until the channel listens; the answer itself may be lost when the process ends first.
                var watch = Stopwatch.StartNew();
                while (!proxy.HasExited)
                    try { Get<IPluginController>(proxy, "controller").Shutdown(); break; }
                    catch (RemotingException) { Thread.Sleep(100); }
                Assert.True(proxy.WaitForExit(5000));
                // Ending well under the 4-second idle minimum shows that the Shutdown call, not
                // idleness, stopped the proxy.
                Assert.InRange(watch.ElapsedMilliseconds, 0, 4000);
            }
        }

        [Fact]
        public void EndsWhenNobodyCalls()
        {
            using (var proxy = StartProxy())
            {
                var watch = Stopwatch.StartNew();
                Assert.True(proxy.WaitForExit(15000));
                // Taking at least 4 seconds shows the proxy waited idle before exiting rather than
                // failing at startup.
                Assert.InRange(watch.ElapsedMilliseconds, 4000, 15000);
            }
        }
    }
}
