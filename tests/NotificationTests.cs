using System;
using System.Diagnostics;
using System.IO;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 050_Notification (bin/Notification.exe) started as a process: one runs at a time, /exit ends it.
    /// </summary>
    public class NotificationTests : IDisposable
    {
        static readonly string Exe = Path.Combine(WirelessDownloaderHost.RepoBin, "Notification.exe");

        Process running;

        public void Dispose()
        {
            if (running != null && !running.HasExited)
            {
                running.Kill();
                running.WaitForExit();
            }
        }

        static Process Start(string arguments = "")
        {
            return Process.Start(new ProcessStartInfo("mono", "\"" + Exe + "\" " + arguments) { UseShellExecute = false });
        }

        /// <summary>How many windows of that caption are on the display (not the controls in them, which bear their texts too).</summary>
        static int Windows(string caption)
        {
            using (Process p = Process.Start(new ProcessStartInfo("xdotool", "search --maxdepth 1 --name \"^" + caption + "$\"") { UseShellExecute = false, RedirectStandardOutput = true }))
            {
                string output = p.StandardOutput.ReadToEnd();
                p.WaitForExit();
                return output.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries).Length;
            }
        }

        void StartAndWaitForExitReceiver()
        {
            running = Start();
            Assert.True(UpdateManagerHost.WaitFor(() => Windows("DSSNotification_R5") > 0, 30), "the notifier is not there");
        }

        void Exit()
        {
            using (Process exit = Start("/exit"))
            {
                Assert.True(exit.WaitForExit(30000));
            }
            Assert.True(running.WaitForExit(30000), "the running notifier did not end");
        }

        [Fact]
        public void ASecondStartEndsAtOnce()
        {
            StartAndWaitForExitReceiver();
            using (Process second = Start())
            {
                Assert.True(second.WaitForExit(15000));
            }
            Assert.False(running.HasExited);
            Assert.Equal(1, Windows("DSSNotification_R5"));
        }

        [Fact]
        public void ExitEndsTheRunningNotifier()
        {
            StartAndWaitForExitReceiver();
            Exit();
        }
    }
}
