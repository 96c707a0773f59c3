using System.IO;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Threading;
using Minoza.Audio.WCS.Settings;

namespace WCSSettingTool
{
    /// <summary>
    /// Stops the wireless communication service while its settings are written (the constructor)
    /// and starts it again (FinishControl). Mono has no service manager: the service runs under
    /// mono-service, whose lock file /tmp/WCSService.exe.lock holds its process id; SIGUSR1 pauses
    /// the service (its core stops) and SIGUSR2 continues it (the core starts with the settings read
    /// anew). A service that is not running is neither stopped nor started. mono-service only sees
    /// a signal that comes while it waits for one, so the constructor returns once the core has
    /// stopped (its port refuses connections), as a stop waits for the service to have stopped.
    /// </summary>
    class WCSRunningController
    {
        private const int SIGUSR1 = 10;
        private const int SIGUSR2 = 12;

        [DllImport("libc")]
        private static extern int kill(int pid, int sig);

        private int serviceProcessId;

        public WCSRunningController()
        {
            // mono-service's lock file is named after the service's assembly.
            string lockFile = "/tmp/" + Path.GetFileName(typeof(WCSSettings).Assembly.Location) + ".lock";
            if (File.Exists(lockFile) && int.TryParse(File.ReadAllText(lockFile).Trim(), out serviceProcessId))
            {
                kill(serviceProcessId, SIGUSR1);
                int port = HttpsPortInstallerWCS.GetCurrentPortValue();
                for (int i = 0; i < 300 && Listens(port); i++)
                {
                    Thread.Sleep(100);
                }
            }
        }

        private static bool Listens(int port)
        {
            try
            {
                using (TcpClient client = new TcpClient("localhost", port))
                {
                    return true;
                }
            }
            catch (SocketException)
            {
                return false;
            }
        }

        public void FinishControl()
        {
            if (serviceProcessId != 0)
            {
                kill(serviceProcessId, SIGUSR2);
            }
        }
    }
}
