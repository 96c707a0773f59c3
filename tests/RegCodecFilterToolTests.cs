/*
 * Runs the codec filter registration tool's Main in process, and also through the start command in
 * README. Before each run it writes the registry keys the tool looks for, then checks the tool's
 * message box, its log and the registry afterward. RemoveInstallKeys and Install set up the
 * not-installed and installed cases. RunTool records the log length before a run and returns only
 * what that run appended. The Registry collection keeps xUnit from running these tests in parallel
 * with others in that collection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Microsoft.Win32;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>046_DSS RegCodecFilterTool: run from its Main, with the registry laid out for the run.</summary>
    [Collection("Registry")]
    public class RegCodecFilterToolTests
    {
        const string DmInstall = @"Software\Minoza\ODMSR8\Dictation Module\Install";
        /// <summary>
        /// The per-user VirtualStore copy of the codec key; the installed test creates it and
        /// expects the tool to remove it.
        /// </summary>
        const string VirtualStoreCodec = @"Software\Classes\VirtualStore\MACHINE\SOFTWARE\Minoza\DSSPlayerPro\Codec";

        /// <summary>
        /// Runs append to this log, so readers take only what follows a recorded length.
        /// </summary>
        static readonly string LogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DORVETRO", "Log", "RegCodecFilterTool.log");

        /// <summary>
        /// DeleteSubKeyTree with false does not throw when the key is absent, so it works both
        /// before and after a test.
        /// </summary>
        static void RemoveInstallKeys()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\Minoza\ODMSR8", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\Minoza\DORVETROExpress2", false);
        }

        /// <summary>The suite installed, with the named filter DLLs in its codec folder.</summary>
        static string Install(params string[] names)
        {
            // A new random temporary folder per call holds the filter DLLs for that test.
            string filters = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(filters);
            foreach (string name in names)
            {
                File.WriteAllBytes(Path.Combine(filters, name + ".dll"), new byte[] { (byte)'M', (byte)'Z', 0x90, 0 });
            }
            // The Install key with Path and Version is what makes the tool treat the suite as
            // installed; without it the not-installed box is shown.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(DmInstall))
            {
                key.SetValue("Path", "/opt/minoza/dm");
                key.SetValue("Version", "8.1.0");
            }
            // The codec Path points at the filters folder; the log lines the installed test
            // expects name files inside it.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Minoza\DSSCodec\Install"))
            {
                key.SetValue("Path", filters);
            }
            return filters;
        }

        /// <summary>
        /// A missing log counts as length 0, so a first run's whole log is returned.
        /// </summary>
        static long LogLength()
        {
            return File.Exists(LogFile) ? new FileInfo(LogFile).Length : 0;
        }

        /// <summary>What the tool logged after the log had the given length.</summary>
        static string LogSince(long start)
        {
            if (!File.Exists(LogFile))
            {
                return "";
            }
            using (var reader = new StreamReader(LogFile))
            {
                // Skips everything logged before this run started.
                reader.BaseStream.Seek(start, SeekOrigin.Begin);
                return reader.ReadToEnd();
            }
        }

        /// <summary>
        /// Finds Program by name in the tool's assembly and runs its Main through MessageBoxes.
        /// Assert.Single requires exactly one reported box, whose text is returned through box.
        /// </summary>
        static string RunTool(out string box)
        {
            // Taken before the run so LogSince returns only this run's lines.
            long start = LogLength();
            var shown = MessageBoxes.Run(() => MessageBoxes.RunMain(typeof(DSS.RegCodecFilterTool.Register.CodecRegister).Assembly.GetType("DSS.RegCodecFilterTool.Program")));
            box = Assert.Single(shown);
            return LogSince(start);
        }

        [Fact]
        public void NotInstalledSuiteIsReportedAndNothingIsRegistered()
        {
            RemoveInstallKeys();
            string log = RunTool(out string box);
            Assert.EndsWith("Minoza Dictation Management System is not installed.", box);
            // With the suite not installed, the tool logs nothing.
            Assert.Equal("", log);
        }

        [Fact]
        public void InstalledSuiteRegistersTheFiltersAndReportsTheRefusedLicence()
        {
            RemoveInstallKeys();
            string filters = Install("ChannelSeparator", "DssDecoder", "DssEncoder", "DssParser", "DssRawWriter", "DssWriter", "NoiseCanceller",
                "VelvodorFileSource", "VelvodorStreamCut", "SeRsm", "SpeedController", "ToneController", "TSInsSrc", "TSSink", "VCVA");
            // Created so the test can check that the tool deletes it.
            Registry.CurrentUser.CreateSubKey(VirtualStoreCodec).Close();

            string log = RunTool(out string box);

            // The licence step exits with code 1, so the box reports failure even though
            // individual filters did register.
            Assert.EndsWith("Minoza Codec/Filter registration was failed.", box);
            Assert.Null(Registry.CurrentUser.OpenSubKey(VirtualStoreCodec));
            Assert.Contains("Codec license registration : registration error. exitCode = 1", log);
            Assert.Contains("registration OK. filter = " + filters + "\\DssDecoder.dll, exitCode = 0", log);
            // WaveDest was not installed into the filters folder, so the tool logs it as missing.
            Assert.Contains("filter is not exist." + filters + "\\WaveDest.dll", log);
            RemoveInstallKeys();
        }

        /// <summary>The child processes of a process and theirs.</summary>
        static int[] Descendants(int pid)
        {
            // Reads the Linux /proc children list of the process's main thread and recurses. Each
            // child comes before its own descendants.
            string children = File.ReadAllText("/proc/" + pid + "/task/" + pid + "/children");
            return children.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries).Select(int.Parse).SelectMany(child => new[] { child }.Concat(Descendants(child))).ToArray();
        }

        /// <summary>
        /// README's start command, run again and again on an installed suite: every run ends waiting
        /// at its result box. (A run that can't open the box's display dies a few milliseconds after
        /// its last log line.)
        /// </summary>
        [Fact]
        public void EveryRunOfTheStartCommandShowsTheResultBox()
        {
            RemoveInstallKeys();
            Install("DssDecoder");
            // The repository root is taken as the parent of the bin folder.
            string root = Path.GetDirectoryName(WirelessDownloaderHost.RepoBin);
            // Single throws unless README has exactly one trimmed line that starts with "cd bin"
            // and ends with the tool's exe name.
            string start = File.ReadAllLines(Path.Combine(root, "README.md")).Select(line => line.Trim()).Single(line => line.StartsWith("cd bin") && line.EndsWith("RegCodecFilterTool.exe"));
            for (int run = 1; run <= 30; run++)
            {
                long logStart = LogLength();
                // Standard error is redirected so a failed run's message can go into the assertion
                // text.
                using (Process shell = Process.Start(new ProcessStartInfo("bash", "-c \"" + start + "\"") { WorkingDirectory = root, UseShellExecute = false, RedirectStandardError = true }))
                {
                    // Polls every 100 ms for up to 600 rounds, about 60 s, until the shell exits
                    // or the log shows the end of filter registration.
                    for (int wait = 0; wait < 600 && !shell.HasExited && !LogSince(logStart).Contains("Filter registration end"); wait++)
                    {
                        Thread.Sleep(100);
                    }
                    // A run still alive 500 ms later is taken to be waiting at its result box; one
                    // that has exited fails with its stderr.
                    bool ended = shell.WaitForExit(500);
                    Assert.False(ended, "run " + run + " ended without its box: " + (ended ? shell.StandardError.ReadToEnd() : ""));
                    // /proc cmdline separates arguments with NUL, so "mono\0" matches processes
                    // whose program is exactly mono.
                    foreach (int pid in Descendants(shell.Id).Where(pid => File.ReadAllText("/proc/" + pid + "/cmdline").StartsWith("mono\0")))
                    {
                        Process.GetProcessById(pid).Kill();
                    }
                    // Once its mono child has been killed, the shell ends and is waited for before
                    // the next run.
                    shell.WaitForExit();
                }
            }
            RemoveInstallKeys();
        }
    }
}
