/*
 * Tests the updater end to end by writing two shell scripts into a fresh temp folder and running
 * UpdateUtil.exe under mono with the installer script, the app script and two switches. The
 * installer script writes the arguments it received to installer.ran and exits with the code the
 * test picks. The app script only creates app.ran. Which marker files exist afterwards shows which
 * steps the updater ran.
 */
using System;
using System.Diagnostics;
using System.IO;
using Xunit;

namespace Tests
{
    /// <summary>005_UpdateUtil: runs the installer, then restarts the application only when it exits 0.</summary>
    public class UpdateUtilTests
    {
        static string Script(string dir, string name, string body)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, "#!/bin/sh\n" + body + "\n");
            // The shebang and the execute bit let the script run as a program, and waiting for
            // chmod makes sure the bit is set before anything starts the script.
            Process.Start("chmod", "+x " + path).WaitForExit();
            return path;
        }

        static void RunUpdateUtil(int installerExitCode, out string dir)
        {
            dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string installer = Script(dir, "setup.sh", "echo \"$@\" > " + dir + "/installer.ran\nexit " + installerExitCode);
            string app = Script(dir, "app.sh", "touch " + dir + "/app.ran");
            string updateUtil = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "UpdateUtil.exe");
            // The switches after the two script paths are expected to reach the installer as its
            // own arguments, which the first test compares with installer.ran.
            using (Process p = Process.Start(new ProcessStartInfo("mono", "\"" + updateUtil + "\" " + installer + " " + app + " /quiet /norestart") { UseShellExecute = false }))
            {
                p.WaitForExit();
            }
            // The restart can come after UpdateUtil itself has exited, so a zero exit code waits
            // up to 50 × 100 ms = 5 s for app.ran; a failing installer skips this wait.
            for (int i = 0; i < 50 && installerExitCode == 0 && !File.Exists(Path.Combine(dir, "app.ran")); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        [Fact]
        public void InstallerExitingZeroGetsItsArgumentsAndTheAppIsRestarted()
        {
            RunUpdateUtil(0, out string dir);
            Assert.Equal("/quiet /norestart", File.ReadAllText(Path.Combine(dir, "installer.ran")).Trim());
            Assert.True(File.Exists(Path.Combine(dir, "app.ran")));
        }

        [Fact]
        public void FailedInstallerLeavesTheAppStopped()
        {
            RunUpdateUtil(1, out string dir);
            Assert.True(File.Exists(Path.Combine(dir, "installer.ran")));
            // Gives a late restart half a second to show up, so a missing app.ran means the app
            // was not started, not merely not started yet.
            System.Threading.Thread.Sleep(500);
            Assert.False(File.Exists(Path.Combine(dir, "app.ran")));
        }
    }
}
