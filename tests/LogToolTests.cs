/*
 * Drives the log tool's window inside the test process. Each test stages state in the current-user
 * logging registry keys, the local-machine install keys, the output folder and the profile folder.
 * It then opens the window, clicks private buttons and edits grid cells through reflection, and
 * answers each dialog with a chosen result. Afterwards it checks the registry values, files and
 * message texts left behind. The constructor turns every component off and points output at a
 * fresh folder, and Dispose turns them all off again.
 */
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
    public class LogToolTests : IDisposable
    {
        /// <summary>
        /// Current-user key holding the shared OutputPath; each component's subkey under it holds
        /// EnableLogging.
        /// </summary>
        const string Logging = @"Software\Minoza\DSSPlayerPro\Logging";
        /// <summary>
        /// Captured messages read "caption: text", so this is the tool's caption with the
        /// separator; a box without a caption shows up as just ": text".
        /// </summary>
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

        /// <summary>
        /// A fresh folder per test instance, written as OutputPath, so logs and profile copies from
        /// one test never appear in another.
        /// </summary>
        readonly string output = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        /// <summary>
        /// Every component off, the Dictation Module and Wireless Downloader installed but not the
        /// Transcription Module, the log folder a new one.
        /// </summary>
        public LogToolTests()
        {
            // The tool's texts come from the shared glossary, so ENU is loaded before any window
            // is built, which lets expected strings match.
            DSS.GUIResourceLib.Glossary.Initialize("app", "ENU");
            Directory.CreateDirectory(output);
            foreach (string key in Keys)
            {
                // SetEnabled uses CreateSubKey, so every row's key exists afterwards and reads 0.
                SetEnabled(key, 0);
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(Logging))
            {
                key.SetValue("OutputPath", output);
            }
            // Rows shown depend on these install keys; the false argument lets the delete pass
            // when the Transcription Module key is already absent.
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install").Close();
            Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\WirelessDownloader\Install").Close();
            Registry.LocalMachine.DeleteSubKeyTree(@"SOFTWARE\Minoza\ODMSR8\Transcription Module\Install", false);
        }

        /// <summary>
        /// Every component off again, so that no logger the later tests make writes its report.
        /// </summary>
        public void Dispose()
        {
            foreach (string key in Keys)
            {
                SetEnabled(key, 0);
            }
        }

        static void SetEnabled(string subkey, int enable)
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(subkey))
            {
                key.SetValue("EnableLogging", enable);
            }
        }

        static int Enabled(string subkey)
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(subkey))
            {
                // EnableLogging is written as an int by SetEnabled, so the boxed value unboxes to
                // int.
                return (int)key.GetValue("EnableLogging");
            }
        }

        static T Field<T>(object owner, string name)
        {
            // Reaches private controls by field name; a field that is not found makes GetField
            // return null and the call throw.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// "component icon check" for each row of the grid, icon being + when the row logs.
        /// </summary>
        static string[] Rows(LogToolBase tool)
        {
            // A row reads, for example, "Option Manager + True": + only when LogIcon holds an
            // Image, followed by the Trace checkbox value.
            return Field<DataGridView>(tool, "grdComponent").Rows.Cast<DataGridViewRow>()
                .Select(row => row.Cells["Component"].Value + " " + (row.Cells["LogIcon"].Value is Image ? "+" : "-") + " " + row.Cells["Trace"].Value)
                .ToArray();
        }

        static void Check(LogToolBase tool, string component, bool check)
        {
            DataGridViewRow row = Field<DataGridView>(tool, "grdComponent").Rows.Cast<DataGridViewRow>()
                .Single(item => (string)item.Cells["Component"].Value == component);
            // Sets the Trace cell directly; Single throws unless exactly one row has that
            // component name.
            row.Cells["Trace"].Value = check;
        }

        static void Click(LogToolBase tool, string button)
        {
            // PerformClick raises the button's Click handler as a user click would.
            Field<Button>(tool, button).PerformClick();
        }

        /// <summary>
        /// Opens the tool on an STA thread and runs the test's actions on it; each message box is
        /// answered with answer; gives "caption: text" of the message boxes.
        /// </summary>
        static List<string> WithTool(Action<LogToolBase> actions, DialogResult answer = DialogResult.Yes, Action<Form> onWindow = null)
        {
            // The window is shown before the actions and disposed after them; every dialog opened
            // meanwhile goes to onWindow, and without one it is closed with answer.
            return MessageBoxes.Run(() =>
            {
                using (LogToolBase tool = new LogToolBase())
                {
                    tool.Show();
                    actions(tool);
                }
            }, typeof(LogToolBase), onWindow ?? (window => window.DialogResult = answer));
        }

        [Fact]
        public void StartsFromItsMainAndListsTheInstalledComponentsWithTheirState()
        {
            // Only Option Manager is on, so its row must read + True and the button must offer
            // Stop.
            SetEnabled(Logging + @"\OptionManager", 1);
            string[] rows = null;
            string button = null;

            // RunMain starts the real entry point; with no actions to run, the rows and button
            // text are captured from onWindow when the main window appears.
            MessageBoxes.Run(() => MessageBoxes.RunMain(typeof(LogToolBase).Assembly.GetType("LogTool.Program")), null, window =>
            {
                if (window is LogToolBase)
                {
                    rows = Rows((LogToolBase)window);
                    button = Field<Button>(window, "btnDynamicRole").Text;
                }
            });

            // Thirteen rows: with the Transcription Module not installed, the two transcription
            // keys have no row, as the Check All test also expects.
            Assert.Equal(new[]
            {
                "Dictation Module - False", "Device Detector - False", "Direct Recording Window - False",
                "Playback Control Window - False", "Device Manager - False", "Audio Procedure - False",
                "Option Manager + True", "Notification Manager - False", "Email/FTP - False", "Licensing - False",
                "Update Manager - False", "Speech Recognition - False", "Wireless Downloader - False",
            }, rows);
            Assert.Equal("Stop", button);
        }

        [Fact]
        public void TurningOneComponentOnMakesItsLogGetWrittenAndStopTurnsItOff()
        {
            string log = Path.Combine(output, "OptionManager.log");
            List<string> shown = WithTool(tool =>
            {
                // Unchecking all first means only the one checked row changes the registry.
                Click(tool, "btnUncheckAll");
                Check(tool, "Option Manager", true);
                Click(tool, "btnDynamicRole");
            });

            // With no module running, turning logging on gives one Start prompt, and only Option
            // Manager's key becomes 1.
            Assert.Equal(new[] { Caption + "Start DORVETRO and continue to operate until a problem occurs." }, shown);
            Assert.Equal(Keys.Select(key => key.EndsWith(@"\OptionManager") ? 1 : 0), Keys.Select(Enabled));
            // The option manager logs in an application domain of its own, as in a program of its
            // own; the test domain's loggers, and the install state their first report reads, stay.
            AppDomain domain = AppDomain.CreateDomain("OptionManager", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                // The lambda captures nothing, so it can be invoked in the other domain.
                domain.DoCallBack(() => OptionManagement.Logger.method("LogToolTests", OptionManagement.Logger.LogLevel.INFO, "logging on"));
            }
            finally
            {
                AppDomain.Unload(domain);
            }
            // A log line holds the bracketed level, then the interface name, the caller and the
            // message, separated by tabs.
            Assert.Contains("[INFO]\tIOptionManager\tLogToolTests\tlogging on", File.ReadAllText(log));

            string[] rows = null;
            // A second window reads the state back from the registry; pressing Stop with one
            // component on asks about all component logs.
            shown = WithTool(tool =>
            {
                Click(tool, "btnDynamicRole");
                rows = Rows(tool);
            });

            Assert.Equal(new[] { Caption + "Are you sure you want to stop outputting all of the component logs?" }, shown);
            Assert.Equal(0, Enabled(Logging + @"\OptionManager"));
            Assert.DoesNotContain(rows, row => row.Contains("+"));
        }

        [Fact]
        public void TurningAComponentOnAgainDeletesItsOldLog()
        {
            string log = Path.Combine(output, "OptionManager.log");
            // A log left from an earlier run; turning the component on must delete it.
            File.WriteAllText(log, "an old run");
            WithTool(tool =>
            {
                Click(tool, "btnUncheckAll");
                Check(tool, "Option Manager", true);
                Click(tool, "btnDynamicRole");
            });

            Assert.Equal(1, Enabled(Logging + @"\OptionManager"));
            Assert.False(File.Exists(log));
        }

        [Fact]
        public void CheckAllTurnsEveryComponentOnAndUncheckAllWithApplyTurnsThemOff()
        {
            string[] buttons = new string[2];
            WithTool(tool =>
            {
                Click(tool, "btnUncheckAll");
                Click(tool, "btnCheckAll");
                Click(tool, "btnDynamicRole");
                buttons[0] = Field<Button>(tool, "btnDynamicRole").Text;
            });
            // Check All covers only the rows shown, so the transcription keys stay 0.
            Assert.All(Keys.Where(key => !key.Contains("Transcri")), key => Assert.Equal(1, Enabled(key)));

            // Unchecking every row while they log asks first; No leaves them on.
            List<string> refused = WithTool(tool =>
            {
                Click(tool, "btnUncheckAll");
                // With rows unchecked while components log, the button reads Apply, whereas the
                // first window read Stop after applying.
                buttons[1] = Field<Button>(tool, "btnDynamicRole").Text;
                Click(tool, "btnDynamicRole");
            }, DialogResult.No);
            // Answering No leaves the Dictation Module's key at 1.
            Assert.Equal(1, Enabled(Logging + @"\DictationModule"));

            List<string> shown = WithTool(tool =>
            {
                Click(tool, "btnUncheckAll");
                Click(tool, "btnDynamicRole");
            });

            Assert.Equal(new[] { "Stop", "Apply" }, buttons);
            // The expected text ends in a space and must match the tool's message exactly.
            Assert.Equal(new[] { Caption + "Are you sure you want to stop outputting the component log? " }, refused);
            Assert.Equal(Caption + "Are you sure you want to stop outputting the component log? ", shown[0]);
            Assert.All(Keys, key => Assert.Equal(0, Enabled(key)));
        }

        [Fact]
        public void TheChosenOutputFolderIsWrittenForEveryLoggerOnApply()
        {
            // The folder picked in the dialog; the Profiles folder under it becomes the profile
            // copy path.
            string chosen = Directory.CreateDirectory(Path.Combine(output, "chosen")).FullName;
            SetEnabled(Logging + @"\OptionManager", 1);
            string[] shownPaths = null;
            string button = null;

            List<string> shown = WithTool(tool =>
            {
                Click(tool, "btnFolderDialogOpen");
                shownPaths = new[] { Field<TextBox>(tool, "txtOutputPath").Text, Field<TextBox>(tool, "txtProfileOutputPath").Text };
                button = Field<Button>(tool, "btnDynamicRole").Text;
                Click(tool, "btnDynamicRole");
            }, onWindow: window =>
            {
                // The folder dialog: the user picks the folder and presses OK; the questions: Yes.
                FieldInfo owner = window.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance);
                // A window without an owner field is taken as a question and answered Yes;
                // otherwise it is the folder browser, which is given the path and confirmed with
                // its OK button.
                if (owner == null)
                {
                    window.DialogResult = DialogResult.Yes;
                    return;
                }
                ((FolderBrowserDialog)owner.GetValue(window)).SelectedPath = chosen;
                window.Controls.OfType<Button>().Single(control => control.Text == "OK").PerformClick();
            });

            Assert.Equal(new[] { chosen, Path.Combine(chosen, "Profiles") }, shownPaths);
            Assert.Equal("Apply", button);
            Assert.Equal(new[]
            {
                "Browse For Folder: ",
                Caption + "Are you sure you want to stop outputting the component log? ",
                Caption + "Start DORVETRO and continue to operate until a problem occurs.",
            }, shown);
            // The output path must reach all three logging roots, including the two outside the
            // main key.
            foreach (string key in new[] { Logging, @"Software\Minoza\AudioSDK\Logging", @"Software\Minoza\ODMSR8\WirelessDownloader\Logging" })
            {
                using (RegistryKey setting = Registry.CurrentUser.OpenSubKey(key))
                {
                    Assert.Equal(chosen, setting.GetValue("OutputPath"));
                }
            }
        }

        [Fact]
        public void CopiesTheProfilesWithTheirBackupsAndAsksBeforeOverwriting()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Install"))
            {
                key.SetValue("ConfigManagementMode", 0);
            }
            string profiles = Directory.CreateDirectory(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), @"Minoza/ODMSR8/DMTM")).FullName;
            // The profile folder is emptied, so only the five files written below exist.
            foreach (string left in Directory.GetFiles(profiles))
            {
                File.Delete(left);
            }
            string user = Environment.UserName + ".xml";
            // Profiles and Preference.xml go across with their .BackupXML and .Error companions;
            // other.xml must not be copied, and old.xml in the target must be gone afterwards.
            foreach (string file in new[] { user, user + ".BackupXML", "Preference.xml", "Preference.xml.Error", "other.xml" })
            {
                File.WriteAllText(Path.Combine(profiles, file), "<" + file + "/>");
            }
            string copies = Directory.CreateDirectory(Path.Combine(output, "Profiles")).FullName;
            File.WriteAllText(Path.Combine(copies, "old.xml"), "<old/>");

            List<string> shown = WithTool(tool => Click(tool, "btnCopyProfiles"));

            // The success box has an empty caption, hence the leading ": ".
            Assert.Equal(new[] { ": The user profile was successfully copied." }, shown);
            Assert.Equal(new[] { "Preference.xml", "Preference.xml.Error", user, user + ".BackupXML" },
                Directory.GetFiles(copies).Select(Path.GetFileName).OrderBy(name => name, StringComparer.Ordinal));
            Assert.Equal("<" + user + "/>", File.ReadAllText(Path.Combine(copies, user)));

            File.WriteAllText(Path.Combine(profiles, user), "<changed/>");
            // With the profile changed and the answer No, the earlier copy must stay unchanged.
            shown = WithTool(tool => Click(tool, "btnCopyProfiles"), DialogResult.No);

            Assert.Equal(new[] { Caption + "The user profile already exists. Do you wish to overwrite it?" }, shown);
            Assert.Equal("<" + user + "/>", File.ReadAllText(Path.Combine(copies, user)));
        }

        [Fact]
        public void SendLogOpensANewMailWithTheZippedLogsAndProfiles()
        {
            Directory.CreateDirectory(Path.Combine(Outlook.Application.ProfilesRoot, "LogTool-" + Path.GetRandomFileName(), "Mailbox"));
            var outlook = new Outlook.Application();
            Outlook.NameSpace session = outlook.GetNamespace("MAPI");
            session.Logon(outlook.DefaultProfileName, null, false, false);
            string drafts = session.DefaultStore.GetDefaultFolder(Outlook.OlDefaultFolders.olFolderDrafts).Path;
            // Drafts present before the click are set aside, so the tool's mail is the single new
            // file.
            string[] before = Directory.GetFiles(drafts);
            File.WriteAllText(Path.Combine(output, "OptionManager.log"), "logged");
            // notes.txt is not a .log file and must stay out of the zip.
            File.WriteAllText(Path.Combine(output, "notes.txt"), "not a log");
            Directory.CreateDirectory(Path.Combine(output, "Profiles"));
            File.WriteAllText(Path.Combine(output, "Profiles", "Preference.xml"), "<Preference/>");

            List<string> shown = WithTool(tool => Click(tool, "btnSendLog"));

            // Sending shows no message box.
            Assert.Empty(shown);
            MimeMessage mail = MimeMessage.Load(Assert.Single(Directory.GetFiles(drafts).Except(before)));
            Assert.Empty(mail.To);
            MimePart attachment = Assert.Single(mail.Attachments.OfType<MimePart>());
            Assert.Equal("DORVETROLog.ZIP", attachment.FileName);
            var zip = new MemoryStream();
            attachment.Content.DecodeTo(zip);
            using (var archive = new ZipArchive(zip))
            {
                // Zip entries carry the output folder's full path without its leading separator;
                // slashes are normalized before comparing, and only the .log and the Profiles copy
                // are included.
                string root = output.Substring(1).Replace('\\', '/');
                Assert.Equal(new[] { root + "/OptionManager.log", root + "/Profiles/Preference.xml" },
                    archive.Entries.Select(entry => entry.FullName.Replace('\\', '/')).OrderBy(name => name, StringComparer.Ordinal));
            }
        }

        [Fact]
        public void WhileTheDictationModuleRunsStartAsksForARestartAndClosingOffersToStopAllLogs()
        {
            // A process of the module's name, as the tool looks for it.
            string module = Path.Combine(output, "DictationModule");
            // The tool finds the module by process name, so a copy of /bin/sleep named
            // DictationModule runs for 60 seconds under that name.
            File.Copy("/bin/sleep", module);
            using (Process running = Process.Start(module, "60"))
            {
                try
                {
                    List<string> shown = WithTool(tool =>
                    {
                        Click(tool, "btnUncheckAll");
                        Check(tool, "Dictation Module", true);
                        Click(tool, "btnDynamicRole");
                        Assert.Equal(1, Enabled(Logging + @"\DictationModule"));
                        // Closing while the module runs and a component logs offers to stop all
                        // logs, and the default Yes turns them off.
                        Click(tool, "close");
                    });

                    Assert.Equal(new[]
                    {
                        Caption + "Restart DORVETRO and continue to operate until a problem occurs.",
                        Caption + "Do you want to stop outputting all of the component logs?",
                    }, shown);
                    Assert.Equal(0, Enabled(Logging + @"\DictationModule"));
                }
                finally
                {
                    // Killed in finally, so the process never outlives a failing test.
                    running.Kill();
                }
            }
        }
    }
}
