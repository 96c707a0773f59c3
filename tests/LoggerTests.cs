using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using Microsoft.Win32;
using Xunit;
using DssLog = DSS.DSSLogger;
using WcsLog = Minoza.Audio.WCSLogger;

namespace Tests
{
    /// <summary>
    /// 014/037, the one logger under its names: a DSS caller (053 OptionXml), a SOLLATRA caller
    /// (060 RSCommunicator) and the WCS LogManager log to the file their registry settings name.
    /// </summary>
    [Collection("Registry")]
    public class LoggerTests
    {
        const string DssLogging = @"Software\Minoza\DSSPlayerPro\Logging";

        public LoggerTests()
        {
            // A program run in this process before released the loggers for good at its end; each test starts
            // as in a new process, where the loggers are made again.
            FieldInfo released = typeof(WcsLog.LogManager).GetField("releaseLogger", BindingFlags.NonPublic | BindingFlags.Static);
            if ((bool)released.GetValue(null))
            {
                released.SetValue(null, false);
                typeof(DssLog.LogManager).GetField("monitor", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            }
        }

        static string NewFolder()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        static string Read(string file)
        {
            return File.Exists(file) ? File.ReadAllText(file) : "";
        }

        /// <summary>
        /// Writes the DSS logging settings of a component and waits until its logger has taken
        /// them over (the registry monitor tells its receivers).
        /// </summary>
        static void SetDssLogging(DssLog.ComponentType component, string dir, int enable)
        {
            var seen = new ManualResetEventSlim();
            DssLog.LogManager.GetFileLogger(component).AddSettingChangeReceiver(enables => { if (enables == (enable == 1)) seen.Set(); });
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DssLogging))
            {
                key.SetValue("OutputPath", dir);
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DssLogging + "\\" + component))
            {
                key.SetValue("EnableLogging", enable);
            }
            Assert.True(seen.Wait(10000), "the logger did not see the settings change");
        }

        [Fact]
        public void DssCallerLogsToItsFileOnlyWhileLoggingIsOn()
        {
            string dir = NewFolder();
            string xml = Path.Combine(dir, "options.xml");
            File.WriteAllText(xml, "<Options><General>1</General></Options>");
            string log = Path.Combine(dir, "Service.log");

            SetDssLogging(DssLog.ComponentType.Service, dir, 1);
            Assert.False(new OptionXML.OptionXml(xml).FileSelectWrite("/Options/Missing", "2"));
            Assert.Contains("[ERROR]\tOptionXml\tFileSelectWrite\tXnode is null", Read(log));

            SetDssLogging(DssLog.ComponentType.Service, dir, 0);
            string before = Read(log);
            Assert.False(new OptionXML.OptionXml(xml).FileSelectWrite("/Options/Missing", "2"));
            Assert.Equal(before, Read(log));
        }

        [Fact]
        public void SollatraCallerLogsToTheFileOfItsComponent()
        {
            string dir = NewFolder();
            SetDssLogging(DssLog.ComponentType.Others, dir, 1);
            // RSCommunicator takes its logger once, when its type is first used: in this process another test may have used
            // it while the loggers were released (a dummy) or before they were released since; as in a new process, it takes it now.
            typeof(SOLLATRA.RepositoryServiceCommunicator.RSCommunicator).TypeInitializer.Invoke(null, null);
            new SOLLATRA.RepositoryServiceCommunicator.RSCommunicator("localhost", 8765);
            Assert.Contains("[INFO]\tRSCommunicator\t.ctor\taddress:localhost  port:8765", Read(Path.Combine(dir, "Others.log")));
        }

        [Fact]
        public void WcsLoggerWritesWhereItsKeyPointsAndNothingWhenLoggingIsOff()
        {
            string on = NewFolder(), off = NewFolder();
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Minoza\ODMSR8\WirelessDownloader\Logging"))
            {
                key.SetValue("OutputPath", on);
                key.SetValue("EnableLogging", 1);
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Minoza\WirelessCommunicationService\Logging"))
            {
                key.SetValue("OutputPath", off);
                key.SetValue("EnableLogging", 0);
            }
            string file = Process.GetCurrentProcess().ProcessName + ".log";

            WcsLog.LogManager.GetFileLogger(WcsLog.ComponentType.WirelessDownloader).Info("WD", "Run", "downloaded {0}", "a.dss");
            WcsLog.LogManager.GetFileLogger(WcsLog.ComponentType.WirelessCommunicationService).Info("WCS", "Run", "downloaded");

            string text = Read(Path.Combine(on, file));
            Assert.Contains("#Software: Wireless Downloader", text);
            Assert.Contains("[INFO]\tWD\tRun\tdownloaded a.dss", text);
            Assert.False(File.Exists(Path.Combine(off, file)));
        }

        [Fact]
        public void DiagnosisListsWhatTheRegistrySaysIsInstalled()
        {
            string dir = NewFolder();
            File.WriteAllText(Path.Combine(dir, "DictationModule.exe"), "MZ");
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Minoza\ODMSR8\Dictation Module\Install"))
            {
                key.SetValue("Path", dir);
                key.SetValue("Version", "8.1.0");
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Minoza\ODMSR8\Install"))
            {
                key.SetValue("InstallMode", 1);
                key.SetValue("ConfigManagementMode", 1);
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DssLogging))
            {
                key.SetValue("OutputPath", dir);
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(DssLogging + @"\DictationModule"))
            {
                key.SetValue("EnableLogging", 1);
            }

            // The diagnosis is written when the logger is made: one an earlier test made is let go first.
            Hashtable loggers = (Hashtable)typeof(WcsLog.LogManager).GetField("loggerHash", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
            (loggers[DssLog.ComponentType.DictationModule] as IDisposable)?.Dispose();
            loggers.Remove(DssLog.ComponentType.DictationModule);
            DssLog.LogManager.GetFileLogger(DssLog.ComponentType.DictationModule);

            string text = Read(Path.Combine(dir, "DictationModule.log"));
            Assert.Contains("    Dictation Module is installed.", text);
            Assert.DoesNotContain("Transcription Module is installed.", text);
            Assert.Contains("    Version : 8.1.0", text);
            Assert.Contains("    Install Mode : Workgroup", text);
            Assert.Contains("    Management Mode : All Users", text);
            Assert.Contains("  -- DictationModule.exe --", text);
            Assert.Contains("  -- " + Path.Combine(dir, "DssAppCore.dll") + " -- NOT FOUND", text);
        }
    }
}
