using System;
using System.IO;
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
        const string VirtualStoreCodec = @"Software\Classes\VirtualStore\MACHINE\SOFTWARE\Minoza\DSSPlayerPro\Codec";

        static readonly string LogFile = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DORVETRO", "Log", "RegCodecFilterTool.log");

        static void RemoveInstallKeys()
        {
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\Minoza\ODMSR8", false);
            Registry.LocalMachine.DeleteSubKeyTree(@"Software\Minoza\DORVETROExpress2", false);
        }

        static string RunTool(out string box)
        {
            long start = File.Exists(LogFile) ? new FileInfo(LogFile).Length : 0;
            var shown = MessageBoxes.Run(() => MessageBoxes.RunMain(typeof(DSS.RegCodecFilterTool.Register.CodecRegister).Assembly.GetType("DSS.RegCodecFilterTool.Program")));
            box = Assert.Single(shown);
            if (!File.Exists(LogFile))
            {
                return "";
            }
            using (var reader = new StreamReader(LogFile))
            {
                reader.BaseStream.Seek(start, SeekOrigin.Begin);
                return reader.ReadToEnd();
            }
        }

        [Fact]
        public void NotInstalledSuiteIsReportedAndNothingIsRegistered()
        {
            RemoveInstallKeys();
            string log = RunTool(out string box);
            Assert.EndsWith("Minoza Dictation Management System is not installed.", box);
            Assert.Equal("", log);
        }

        [Fact]
        public void InstalledSuiteRegistersTheFiltersAndReportsTheRefusedLicence()
        {
            RemoveInstallKeys();
            string filters = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(filters);
            foreach (string name in new[] { "ChannelSeparator", "DssDecoder", "DssEncoder", "DssParser", "DssRawWriter", "DssWriter", "NoiseCanceller",
                "VelvodorFileSource", "VelvodorStreamCut", "SeRsm", "SpeedController", "ToneController", "TSInsSrc", "TSSink", "VCVA" })
            {
                File.WriteAllBytes(Path.Combine(filters, name + ".dll"), new byte[] { (byte)'M', (byte)'Z', 0x90, 0 });
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(DmInstall))
            {
                key.SetValue("Path", "/opt/minoza/dm");
                key.SetValue("Version", "8.1.0");
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"Software\Minoza\DSSCodec\Install"))
            {
                key.SetValue("Path", filters);
            }
            Registry.CurrentUser.CreateSubKey(VirtualStoreCodec).Close();

            string log = RunTool(out string box);

            Assert.EndsWith("Minoza Codec/Filter registration was failed.", box);
            Assert.Null(Registry.CurrentUser.OpenSubKey(VirtualStoreCodec));
            Assert.Contains("Codec license registration : registration error. exitCode = 1", log);
            Assert.Contains("registration OK. filter = " + filters + "\\DssDecoder.dll, exitCode = 0", log);
            Assert.Contains("filter is not exist." + filters + "\\WaveDest.dll", log);
            RemoveInstallKeys();
        }
    }
}
