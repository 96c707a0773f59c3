using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using DSS.WCSCommunicator;
using Microsoft.Win32;
using Xunit;

namespace Tests.Helpers
{
    /// <summary>
    /// Runs the wireless communication service (bin/WCSService.exe) under mono-service as README
    /// starts it, in the foreground and with mono-service's own lock file, on a free port with its
    /// HTTPS certificate and its plug-ins found in bin/plugins through the install path.
    /// </summary>
    public sealed class WCSServiceHost : IDisposable
    {
        public const string WCSKey = @"Software\Minoza\WirelessCommunicationService";

        public const string LockFile = "/tmp/WCSService.exe.lock";

        readonly Process process;

        public int Port { get; }

        public WCSServiceHost()
        {
            Port = LocalServer.FreePort();
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(WCSKey))
            {
                key.SetValue("Port", Port);
                key.CreateSubKey("Install").SetValue("Path", WirelessDownloaderHost.RepoBin);
            }
            MakeCertificate(Port);
            process = Process.Start(new ProcessStartInfo("mono-service", "--no-daemon -d:" + WirelessDownloaderHost.RepoBin + " WCSService.exe") { UseShellExecute = false });
            for (int i = 0; GetWCSStatus(Port) != WCSResult.SUCCESS; i++)
            {
                Assert.True(i < 60 && !process.HasExited, "the service does not answer");
                Thread.Sleep(500);
            }
            UAServiceHost.WaitUntilStoppable(process);
        }

        /// <summary>
        /// Makes the port's HTTPS certificate (build/WirelessDownloader/https-cert.sh).
        /// </summary>
        public static void MakeCertificate(int port)
        {
            string script = Path.GetFullPath(Path.Combine(WirelessDownloaderHost.RepoBin, "..", "build", "WirelessDownloader", "https-cert.sh"));
            using (Process p = Process.Start(new ProcessStartInfo("bash", script + " " + port) { UseShellExecute = false }))
            {
                p.WaitForExit();
                Assert.Equal(0, p.ExitCode);
            }
        }

        public static WCSResult GetWCSStatus(int port)
        {
            return new WCSCommunicatorMain("localhost", port).ExecuteGetWCSStatus(new CommandGetWCSStatus());
        }

        /// <summary>
        /// Ends the service as mono-service is told to (SIGTERM) and waits until it has stopped.
        /// </summary>
        public void Dispose()
        {
            using (Process kill = Process.Start("kill", process.Id.ToString()))
            {
                kill.WaitForExit();
            }
            if (!process.WaitForExit(30000))
            {
                process.Kill();
            }
            process.Dispose();
        }
    }
}
