using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using LogTool;
using Microsoft.Win32;
using MimeKit;
using Tests.Helpers;
using Xunit;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace Tests
{
    /// <summary>
    /// 052_LogTool, bin/DORVETROLogTool.exe: the grid of components with their logging state, turning
    /// logging on and off (for one, for all), the output folder, copying the profiles, sending the
    /// zipped logs as a new mail, and what it does while a module of the product runs.
    /// </summary>
    public class LogToolTests
    {
        const string Logging = @"Software\Minoza\DSSPlayerPro\Logging";
        const string Caption = "DORVETRO Log Tool: ";

        /// <summary>
        /// The logging key of each row the tool can show.
        /// </summary>
        static readonly string[] Keys =
        {
            Logging + @"\DictationModule", Logging + @"\TranscriptionModule", Logging + @"\DeviceDetector",
            Logging + @"\DirectRecordingWindow", Logging + @"\PlaybackControlWindow", Logging + @"\TranscribeBar",
            @"Software\Minoza\AudioSDK\Logging\AudioSDK", Logging + @"\AudioProcedure", Logging + @"\OptionManager",
            Logging + @"\NotificationManager", Logging + @"\EMailFTP", Logging + @"\Licensing", Logging + @"\UpdateManager",
            Logging + @"\VoiceRecognition", @"Software\Minoza\ODMSR8\WirelessDownloader\Logging",
        };

        readonly string output = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        /// <summary>
        /// Every component off, the Dictation Module and Wireless Downloader installed but not the
        /// Transcription Module, the log folder a new one.
        /// </summary>
        public LogToolTests()
        {
            DSS.GUIResourceLib.Glossary.Initialize("app", "ENU");
            Directory.CreateDirectory(output);
            foreach (string key in Keys)
            {
                SetEnabled(key, 0);
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Logging))
            {
                key.SetValue("OutputPath", output);
            }
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install").Close();
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\WirelessDownloader\Install").Close();
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Minoza\ODMSR8\Transcription Module\Install", false);
        }

        static void SetEnabled(string subkey, int enable)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(subkey))
            {
                key.SetValue("EnableLogging", enable);
            }
        }

        static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// "component icon check" for each row of the grid, icon being + when the row logs.
        /// </summary>
        static string[] Rows(LogToolBase tool)
        {
            return Field<DataGridView>(tool, "grdComponent").Rows.Cast<DataGridViewRow>()
                .Select(row => row.Cells["Component"].Value + " " + (row.Cells["LogIcon"].Value is Image ? "+" : "-") + " " + row.Cells["Trace"].Value)
                .ToArray();
        }

        [Fact]
        public void StartsFromItsMainAndListsTheInstalledComponentsWithTheirState()
        {
            SetEnabled(Logging + @"\OptionManager", 1);
            string[] rows = null;
            string button = null;

            MessageBoxes.Run(() => MessageBoxes.RunMain(typeof(LogToolBase).Assembly.GetType("LogTool.Program")), null, window =>
            {
                if (window is LogToolBase)
                {
                    rows = Rows((LogToolBase)window);
                    button = Field<Button>(window, "btnDynamicRole").Text;
                }
            });

            Assert.Equal(new[]
            {
                "Dictation Module - False", "Device Detector - False", "Direct Recording Window - False",
                "Playback Control Window - False", "Device Manager - False", "Audio Procedure - False",
                "Option Manager + True", "Notification Manager - False", "Email/FTP - False", "Licensing - False",
                "Update Manager - False", "Speech Recognition - False", "Wireless Downloader - False",
            }, rows);
            Assert.Equal("Stop", button);
        }
    }
}
