/*
 * Drives the settings dialog in-process as a user would, then checks what it wrote to the
 * registry, to the settings file and to the running service. Private controls are reached by
 * reflection through Field. Pages are opened by selecting nodes in the tree, and leaving a field
 * is simulated by calling OnLeave. Every dialog run goes through WithDialog, which also collects
 * the message boxes shown, so each test can assert exactly which messages appeared, or that none
 * did. Settings persist from one test to the next, so later tests take their baseline from the
 * settings file instead of assuming defaults.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DSS.WCSCommunicator;
using Microsoft.Win32;
using Minoza.Audio.Resource.GUIResource;
using Minoza.Audio.WCSCore.Common;
using Minoza.Audio.WCSCore.Settings;
using Tests.Helpers;
using WCSSettingTool;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 062_WCSSettingTool, the settings tool of the wireless communication service: it shows the
    /// current settings, OK writes them and restarts the service on its new port, the Port page
    /// refuses a port in use, the device-management page tests the connection to the server, the
    /// advanced-download page adds a rule, a language chosen stays after Cancel while the other edits
    /// do not, and a second start is refused.
    /// </summary>
    public class WCSSettingToolTests
    {
        static T Field<T>(object owner, string name)
        {
            // Looks the field up on the runtime type only, so a private field of a base class is
            // not found. An unknown name makes GetField return null, and GetValue then throws a
            // NullReferenceException.
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Opens the tool's dialog on an STA thread, runs the test's actions on it, hands each other
        /// window they open to onWindow and then closes it; gives "caption: text" of the message boxes.
        /// </summary>
        static List<string> WithDialog(Action<OptionSettingsDialog> actions, Action<Form> onWindow = null)
        {
            return MessageBoxes.Run(() =>
            {
                using (OptionSettingsDialog dialog = new OptionSettingsDialog())
                {
                    dialog.Show();
                    actions(dialog);
                }
            }, typeof(OptionSettingsDialog), onWindow);
        }

        /// <summary>
        /// Shows a page of the dialog, as a click on its node in the tree does.
        /// </summary>
        static void ShowPage(OptionSettingsDialog dialog, OptionSettingsDialog.SubCategoryType page)
        {
            TreeView tree = Field<TreeView>(dialog, "categoryTreeView");
            // The page enum counts from 1, while the children of the first root node are indexed
            // from 0, so page value 1 selects child 0. Setting SelectedNode raises the tree's
            // selection events, as a click does.
            tree.SelectedNode = tree.Nodes[0].Nodes[(int)page - 1];
        }

        /// <summary>
        /// Raises the Leave event of a control, as moving the focus away does.
        /// </summary>
        static void Leave(Control control)
        {
            // OnLeave is protected, so it is called through reflection; this raises the Leave
            // event without moving real focus.
            typeof(Control).GetMethod("OnLeave", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(control, new object[] { EventArgs.Empty });
        }

        static string TempFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        }

        [Fact]
        public void ShowsTheCurrentSettings()
        {
            // Folders that stand: the service started by a later test reads these settings too.
            string logs = TempFolder(), backup = TempFolder();
            // The port and logging values live under HKLM, the device-management server under
            // HKCU, and the backup values in the settings file, so the dialog must gather them
            // from all three places.
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(WCSServiceHost.WCSKey))
            {
                key.SetValue("Port", 18600);
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(WCSServiceHost.WCSKey + @"\Logging"))
            {
                key.SetValue("EnableLogging", 1);
                key.SetValue("OutputPath", logs);
            }
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(WCSServiceHost.WCSKey + @"\SCP"))
            {
                key.SetValue("DeviceManagement", 1);
                key.SetValue("Address", "http://localhost:18601");
            }
            // The current file is loaded before three values are changed, so whatever else it
            // holds is kept.
            SettingsFile settings = new SettingsFile(ModuleType.WCS);
            settings.GetSettingFileValue();
            settings.EnableBackup = true;
            settings.BackupPath = backup;
            settings.AutoPurgeDays = 12;
            settings.WriteSettingsFile();

            string[] shown = null;
            WithDialog(dialog =>
            {
                BackupControl backup = Field<BackupControl>(dialog, "backupControl");
                LoggingControl logging = Field<LoggingControl>(dialog, "loggingControl");
                DeviceManagementControl deviceManagement = Field<DeviceManagementControl>(dialog, "deviceManagementControl");
                shown = new[]
                {
                    Field<TextBox>(Field<PortControl>(dialog, "portControl"), "HttpSPortText").Text,
                    Field<CheckBox>(backup, "EnableBackupCheckBox").Checked + " " + Field<TextBox>(backup, "BackupPathTextBox").Text,
                    Field<NumericUpDown>(backup, "AutoPurgeDaysNumericUpDown").Value.ToString(),
                    Field<CheckBox>(logging, "downloadLogCheckBox").Checked + " " + Field<TextBox>(logging, "locationTextBox").Text,
                    Field<CheckBox>(deviceManagement, "deviceManagementCheckBox").Checked + " " + Field<TextBox>(deviceManagement, "SCPServerText").Text,
                };
            });

            // Booleans print as True, so each entry pairs a check box state with the text beside
            // it.
            Assert.Equal(new[] { "18600", "True " + backup, "12", "True " + logs, "True http://localhost:18601" }, shown);
        }

        [Fact]
        public void OkWritesTheNewPortBackupFolderAndLoggingAndTheServiceAnswersOnTheNewPort()
        {
            string backup = TempFolder(), logs = TempFolder();
            // FreePort gives a port that nothing listens on, so the service can move there.
            int newPort = LocalServer.FreePort();
            using (WCSServiceHost service = new WCSServiceHost())
            {
                List<string> shown = WithDialog(dialog =>
                {
                    TextBox port = Field<TextBox>(Field<PortControl>(dialog, "portControl"), "HttpSPortText");
                    port.Text = newPort.ToString();
                    // Leave is raised as if the user had tabbed away, which is when the port page
                    // reacts to a new value, as PortPageRefusesAPortInUse shows.
                    Leave(port);
                    Field<TextBox>(Field<BackupControl>(dialog, "backupControl"), "BackupPathTextBox").Text = backup;
                    LoggingControl logging = Field<LoggingControl>(dialog, "loggingControl");
                    Field<CheckBox>(logging, "downloadLogCheckBox").Checked = true;
                    Field<TextBox>(logging, "locationTextBox").Text = logs;
                    Field<Button>(dialog, "okButton").PerformClick();
                });

                WCSResult onNewPort;
                // The service restarts in the background after OK, so the new port is polled for
                // up to 60 × 500 ms = 30 s.
                for (int i = 0; (onNewPort = WCSServiceHost.GetWCSStatus(newPort)) != WCSResult.SUCCESS && i < 60; i++)
                {
                    Thread.Sleep(500);
                }
                // No message box means that none of the new values was refused.
                Assert.Empty(shown);
                Assert.Equal(WCSResult.SUCCESS, onNewPort);
                // The old port must stop answering, which shows the service moved rather than
                // opening a second listener.
                Assert.Equal(WCSResult.ERROR_CONNECTION, WCSServiceHost.GetWCSStatus(service.Port));
            }

            // The registry value is compared with a boxed int, so it must be stored as a DWORD; a
            // string "18600" would not be equal.
            Assert.Equal(newPort, Registry.LocalMachine.OpenSubKey(WCSServiceHost.WCSKey).GetValue("Port"));
            SettingsFile settings = new SettingsFile(ModuleType.WCS);
            settings.GetSettingFileValue();
            Assert.Equal(backup, settings.BackupPath);
            RegistryKey logging = Registry.LocalMachine.OpenSubKey(WCSServiceHost.WCSKey + @"\Logging");
            Assert.Equal(1, logging.GetValue("EnableLogging"));
            Assert.Equal(logs, logging.GetValue("OutputPath"));
        }

        [Fact]
        public void PortPageRefusesAPortInUse()
        {
            // Port 0 lets the operating system choose a free port, and the listener keeps it busy
            // while the dialog runs.
            TcpListener inUse = new TcpListener(IPAddress.Loopback, 0);
            inUse.Start();
            string port = ((IPEndPoint)inUse.LocalEndpoint).Port.ToString(), kept = null;
            List<string> shown;
            try
            {
                shown = WithDialog(dialog =>
                {
                    TextBox text = Field<TextBox>(Field<PortControl>(dialog, "portControl"), "HttpSPortText");
                    // kept collects the text before and after Leave, separated by a space, so both
                    // values can be compared after the dialog has closed.
                    kept = text.Text;
                    text.Text = port;
                    Leave(text);
                    kept += " " + text.Text;
                });
            }
            finally
            {
                // Stopped in finally, so the port is released even when the dialog run throws.
                inUse.Stop();
            }

            Assert.Equal(new[] { Glossary.GetString(Contents.TITLE_MESSAGE_BOX) + ": " + Glossary.GetString(Contents.DISCRIPTION_PORT_USING) }, shown);
            // After the refusal the box holds its earlier value again, not the busy port.
            Assert.NotEqual(port, kept.Split(' ')[1]);
            Assert.Equal(kept.Split(' ')[0], kept.Split(' ')[1]);
        }

        [Fact]
        public void ConnectionTestReachesTheDeviceManagementServerAndReportsFailureWhenNoneListens()
        {
            int port = LocalServer.FreePort();
            HttpListener server = new HttpListener();
            server.Prefixes.Add("http://localhost:" + port + "/scp/");
            server.Start();
            int asked = 0;
            // Counts the requests that reach the /scp/ prefix and answers each with an empty
            // response; once Stop is called, GetContext throws and the thread returns.
            new Thread(() =>
            {
                while (server.IsListening)
                {
                    try
                    {
                        HttpListenerContext context = server.GetContext();
                        asked++;
                        context.Response.Close();
                    }
                    catch (Exception)
                    {
                        return;
                    }
                }
            }).Start();

            List<string> shown = WithDialog(dialog =>
            {
                ShowPage(dialog, OptionSettingsDialog.SubCategoryType.Repository);
                DeviceManagementControl deviceManagement = Field<DeviceManagementControl>(dialog, "deviceManagementControl");
                Field<CheckBox>(deviceManagement, "deviceManagementCheckBox").Checked = true;
                Field<TextBox>(deviceManagement, "SCPServerText").Text = "http://localhost:" + port;
                // The first test runs while the server listens and must report success. The second
                // runs after Stop and must report failure with no request counted, so asked ends
                // at 1.
                Field<Button>(deviceManagement, "btnConnectionTest").PerformClick();
                server.Stop();
                Field<Button>(deviceManagement, "btnConnectionTest").PerformClick();
            });

            string title = Glossary.GetString(Contents.TITLE_MESSAGE_BOX) + ": ";
            // Each click shows exactly one message box, in order: the OK text first, then the NG
            // text.
            Assert.Equal(new[] { title + Glossary.GetString(Contents.SCP_SERVER_CONNECTION_OK), title + Glossary.GetString(Contents.SCP_SERVER_CONNECTION_NG) }, shown);
            Assert.Equal(1, asked);
        }

        [Fact]
        public void AdvancedDownloadPageAddsTheRuleOfTheRuleDialog()
        {
            string[] rows = null;
            List<RuleData> rules = null;
            WithDialog(dialog =>
            {
                ShowPage(dialog, OptionSettingsDialog.SubCategoryType.AdvancedDownload);
                AdvancedDownloadControl advancedDownload = Field<AdvancedDownloadControl>(dialog, "advancedDownloadControl");
                Field<CheckBox>(advancedDownload, "advancedDownloadCheckBox").Checked = true;
                // Add opens the rule dialog, which onWindow fills in and confirms; the new row and
                // the new rule are read only after that dialog has closed.
                Field<Button>(advancedDownload, "addButton").PerformClick();
                ListViewItem row = Field<ListView>(advancedDownload, "routingRuleListView").Items[0];
                rows = new[] { row.SubItems[0].Text, row.SubItems[1].Text, row.SubItems[2].Text };
                // The dialog's in-memory settings are read here, since nothing is saved. The new
                // rule is the last entry because rules from earlier tests may already be there.
                rules = Field<SettingsFile>(dialog, "settingFile").AdvancedDownloadRuleDataList;
            }, window =>
            {
                Field<TextBox>(window, "authorIDTextBox").Text = "AUTHOR1";
                Field<TextBox>(window, "worktypeIDTextBox").Text = "Letter";
                Field<TextBox>(window, "destinationTextBox").Text = "/tmp/letters";
                Field<Button>(window, "okButton").PerformClick();
            });

            Assert.Equal(new[] { "AUTHOR1", "Letter", "/tmp/letters" }, rows);
            Assert.Equal("AUTHOR1 Letter /tmp/letters", rules[rules.Count - 1].AuthorID + " " + rules[rules.Count - 1].WorktypeID + " " + rules[rules.Count - 1].Destination);
        }

        [Fact]
        public void ALanguageChosenStaysAfterCancelAndTheUnconfirmedEditsDoNot()
        {
            // DEU is written first, so an ENU read back later can only have come from the menu
            // click.
            SettingsFile settings = new SettingsFile(ModuleType.WCS);
            settings.GetSettingFileValue();
            settings.Language = "DEU";
            settings.WriteSettingsFile();
            // The rule count before the dialog opens; Cancel must leave it unchanged even though a
            // rule is added below.
            int rules = settings.AdvancedDownloadRuleDataList.Count;

            WithDialog(dialog =>
            {
                ShowPage(dialog, OptionSettingsDialog.SubCategoryType.Backup);
                Field<TextBox>(Field<BackupControl>(dialog, "backupControl"), "BackupPathTextBox").Text = TempFolder();
                ShowPage(dialog, OptionSettingsDialog.SubCategoryType.AdvancedDownload);
                AdvancedDownloadControl advancedDownload = Field<AdvancedDownloadControl>(dialog, "advancedDownloadControl");
                Field<CheckBox>(advancedDownload, "advancedDownloadCheckBox").Checked = true;
                Field<Button>(advancedDownload, "addButton").PerformClick();

                // The File menu and then its Language submenu are opened first, as a user would
                // do, before the English item is checked and clicked.
                Field<ToolStripMenuItem>(dialog, "fileToolStripMenuItem").ShowDropDown();
                ToolStripMenuItem language = Field<ToolStripMenuItem>(dialog, "languageToolStripMenuItem");
                language.ShowDropDown();
                ToolStripItem english = language.DropDownItems[0];
                Assert.Equal("English", english.Text);
                Assert.True(english.Enabled);
                english.PerformClick();
                // Cancel follows the language click, so the language must already have been saved
                // by the click itself.
                Field<Button>(dialog, "cancelButton").PerformClick();
            }, window =>
            {
                Field<TextBox>(window, "authorIDTextBox").Text = "AUTHOR2";
                Field<Button>(window, "okButton").PerformClick();
            });

            SettingsFile saved = new SettingsFile(ModuleType.WCS);
            saved.GetSettingFileValue();
            // Expected: language ENU, the backup path still as written above, and the same rule
            // count, despite the path edit and the rule added.
            Assert.Equal("ENU " + settings.BackupPath + " " + rules, saved.Language + " " + saved.BackupPath + " " + saved.AdvancedDownloadRuleDataList.Count);
        }

        [Fact]
        public void ASecondStartIsRefusedWhileTheToolRuns()
        {
            Type program = typeof(OptionSettingsDialog).Assembly.GetType("WCSSettingTool.Program");
            Func<Thread> start = () =>
            {
                // Each start runs the tool's entry point on its own STA thread, as Windows Forms
                // needs.
                Thread main = new Thread(() => MessageBoxes.RunMain(program));
                main.SetApartmentState(ApartmentState.STA);
                main.Start();
                return main;
            };
            Func<List<Form>> dialogs = () =>
            {
                List<Form> open = new List<Form>();
                foreach (Form form in Application.OpenForms)
                {
                    if (form is OptionSettingsDialog)
                    {
                        open.Add(form);
                    }
                }
                return open;
            };

            Thread first = start();
            // Waits up to 100 × 100 ms = 10 s for the first instance's dialog to appear.
            for (int i = 0; dialogs().Count == 0; i++)
            {
                Assert.True(i < 100, "the tool does not open");
                Thread.Sleep(100);
            }
            // The second start must return by itself within 30 s; Join returns false if it is
            // still running.
            bool secondReturned = start().Join(30000);
            // The count is taken and the dialog closed before any assertion, so the first instance
            // is shut down even when a check fails.
            int open = dialogs().Count;
            Form dialog = dialogs()[0];
            // Close must run on the thread that owns the form, which is why it goes through
            // Invoke.
            dialog.Invoke((Action)dialog.Close);

            Assert.True(secondReturned);
            Assert.Equal(1, open);
            // Closing the dialog must end the first instance, so its thread returns.
            Assert.True(first.Join(30000));
        }
    }
}
