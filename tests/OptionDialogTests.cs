using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DSS.FileOperationLib;
using FolderType = DSS.FileOperationLib.FolderType;
using DSS.GUIControlLib;
using DSS.GUIControlLib.OptionDialog;
using DSS.GUIControlLib.Wizard;
using Microsoft.Win32;
using OptionManagement;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 041's settings screens as the dictation module opens them: its settings (UtilDataManager) and
    /// file-operation engine (AppCoreModule) made as at its start, then the dialog shown on that
    /// window thread and worked by its controls, each window it opens answered in turn.
    /// </summary>
    public class OptionDialogTests
    {
        /// <summary>
        /// The module's profile folder, computed once; the constructor deletes it so each test
        /// starts with no saved settings.
        /// </summary>
        static readonly string profileFolder = OptionManager.GetMinozaProfileBasePath(@"ODMSR8\DMTM");

        /// <summary>
        /// Runs before every test: the install keys, the module path and the media path are set in
        /// the registry before RunModule makes any settings.
        /// </summary>
        public OptionDialogTests()
        {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Install"))
            {
                key.SetValue("InstallMode", "0");
                key.SetValue("ConfigManagementMode", "0");
                key.SetValue("Language", "ENU");
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install"))
            {
                // The module's install path is the test output folder.
                key.SetValue("Path", AppDomain.CurrentDomain.BaseDirectory);
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion"))
            {
                key.SetValue("MediaPathUnexpanded", Path.Combine(Path.GetTempPath(), "Media"));
            }
            // Deleting the whole profile means the settings made in RunModule start from defaults,
            // and anything read back afterwards was written by this test.
            if (Directory.Exists(profileFolder))
            {
                Directory.Delete(profileFolder, true);
            }
        }

        /// <summary>
        /// Starts the module's settings and engine on a window thread, runs the call there and ends
        /// them. Each window that opens meanwhile goes to answer until it says it is done; then it is closed.
        /// </summary>
        static void RunModule(Action call, Func<Form, bool> answer)
        {
            // Forms already handed to answer. A form stays in the set while its answer runs. If
            // answer returns false the form is removed, and the next tick hands it over again, so
            // answer is called about every 100 ms until it returns true. A form whose answer
            // returned true stays in the set and is never answered again.
            var busy = new HashSet<Form>();
            // Keeps the first exception from answer or from call; the calling thread rethrows it
            // after Join.
            Exception failure = null;
            var thread = new Thread(() =>
            {
                // A Windows Forms timer ticks on the thread that created it, and only while that
                // thread pumps messages: inside ShowDialog, inside a nested modal loop, or during
                // Application.DoEvents.
                var timer = new System.Windows.Forms.Timer { Interval = 100 };
                timer.Tick += (sender, e) =>
                {
                    // Only this thread's windows: another test's window still open is not this module's.
                    Form[] open;
                    try
                    {
                        // OpenForms can change while it is being enumerated; the
                        // InvalidOperationException that follows only skips this tick. Forms that
                        // are hidden, already being answered, or owned by another thread are left
                        // out.
                        open = Application.OpenForms.Cast<Form>().Where(f => f.Visible && !busy.Contains(f) && !f.InvokeRequired).ToArray();
                    }
                    catch (InvalidOperationException)
                    {
                        return;
                    }
                    foreach (Form form in open)
                    {
                        // Marked as busy before BeginInvoke, so the next tick cannot hand the same
                        // form over while the posted answer waits to run.
                        busy.Add(form);
                        // The answer is posted to the form's message queue rather than run inside
                        // the tick. When a click in it opens another modal window, that window's
                        // loop keeps the timer ticking, so the new window is answered while this
                        // answer waits for it to close.
                        form.BeginInvoke(new MethodInvoker(() =>
                        {
                            bool done;
                            try
                            {
                                done = answer(form);
                            }
                            catch (Exception ex)
                            {
                                // An answer that throws counts as done, so its window is closed. A
                                // modal ShowDialog can then return instead of leaving the thread
                                // waiting forever.
                                failure = failure ?? ex;
                                done = true;
                            }
                            if (!done)
                            {
                                busy.Remove(form);
                            }
                            else if (!form.IsDisposed)
                            {
                                form.Close();
                            }
                        }));
                    }
                };
                timer.Start();
                // The settings, an engine or a device controller another test left (ended or not) are not the
                // module's: it makes its own.
                typeof(UtilDataManager).GetField("_onlyOneInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                UtilDataManager.CreateInstance(OptionManagement.ModuleType.typeDM);
                DSS.GUIResourceLib.Glossary.Initialize("app", "ENU");
                DictationModuleHost.EndRecorders();
                typeof(AppCoreModule).GetField("fileOperation", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                typeof(FileOperation).GetField("myInstance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                // Made only after both static fields are cleared, so GetFileOperation builds a new
                // engine instead of returning one left by an earlier test.
                FileOperation engine = AppCoreModule.GetFileOperation();
                try
                {
                    // The call usually blocks in ShowDialog; every window it opens is handled by
                    // the timer above until it closes.
                    call();
                }
                catch (Exception ex)
                {
                    failure = failure ?? ex;
                }
                // Stopped as soon as the call returns, so windows that open during the teardown
                // below are not answered.
                timer.Stop();
                // The recorders' controller (the setup wizard starts it) ends with the thread that made it.
                DSS.DeviceOperation.DeviceController.GetNowInstance()?.Dispose();
                // Ended on the same thread that made it.
                FileOperationHost.End(engine);
                // Cleared again so that no later GetFileOperation returns the engine that was just
                // ended.
                typeof(AppCoreModule).GetField("fileOperation", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
                UtilDataManager.DestoryInstance();
            });
            // Windows Forms dialogs, including the common file and folder dialogs, need a
            // single-threaded apartment.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            // The test thread waits here until the module has been torn down; only then is a
            // recorded failure rethrown, wrapped as the inner exception.
            thread.Join();
            if (failure != null)
            {
                throw new Exception("The dialog failed", failure);
            }
        }

        /// <summary>
        /// Finds the control by its Name anywhere below parent; Single throws if no control or more
        /// than one control has that name.
        /// </summary>
        static T Control<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// GetField with NonPublic | Instance does not see private fields that a base class
        /// declares, so the loop climbs base types until one declares the name. If no class
        /// declares it, type becomes null after object and the next GetField throws a
        /// NullReferenceException.
        /// </summary>
        static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            while (type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance) == null)
            {
                type = type.BaseType;
            }
            return (T)type.GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Lays out a stand-in recorder as a DS-9000 family recorder has it: the three function buttons F1
        /// to F3 and an author list that can be locked (it is not). Answers its device file.
        /// </summary>
        static string LayOutWithButtonsAndAuthorList(string folder, string model, string serial)
        {
            // The layout written by RecorderTests.LayOut is edited in place: the button count goes
            // under Capabilities and the author-list lock under Settings, the two sections the
            // Device pages read.
            RecorderTests.LayOut(folder, model, serial);
            string deviceFile = Path.Combine(folder, "device.xml");
            System.Xml.Linq.XDocument recorder = System.Xml.Linq.XDocument.Load(deviceFile);
            recorder.Root.Element("Capabilities").Add(new System.Xml.Linq.XElement("Advanced_FunctionButton_ButtonCount", 3));
            recorder.Root.Element("Settings").Add(new System.Xml.Linq.XElement("Advanced_AuthorList_Lock", "OA_LOCK_UNLOCK"));
            recorder.Save(deviceFile);
            return deviceFile;
        }

        /// <summary>Sets the workflow's author list of the module's settings.</summary>
        static void SetWorkflowAuthors(params string[] ids)
        {
            // The author list is replaced as a whole through a cache, and ApplyCache makes it the
            // module's settings. This needs UtilDataManager to exist, so it runs only inside
            // RunModule's call.
            CacheOptionManager cache;
            UtilDataManager.GetInstance().OptionManager.CreateCache(out cache);
            CfgWfAuthor authors;
            cache.GetCfgWfAuthor(out authors);
            authors.arrAuthorIDList = new ArrayList(ids.Select(id => new CfgWfAuthorID { strId = id }).ToArray());
            cache.SetCfgWfAuthor(authors);
            UtilDataManager.GetInstance().OptionManager.ApplyCache();
        }

        /// <summary>Starts the recorders' controller and waits until it lists the stand-in recorder.</summary>
        static void WaitForRecorder()
        {
            // Polls up to 100 times at 50 ms, about five seconds. Between polls, DoEvents lets the
            // window thread's messages run. If no recorder shows up, the method simply returns,
            // and the later Device-page steps fail instead.
            DSS.DeviceOperation.DeviceController controller = DSS.DeviceOperation.DeviceController.GetInstance();
            DSS.DeviceOperation.Device[] connected = { };
            for (int i = 0; i < 100 && connected.Length == 0; i++)
            {
                Application.DoEvents();
                Thread.Sleep(50);
                controller.GetDeviceList(out connected);
            }
        }

        /// <summary>Opens the Device category of the options and selects the page of the given tag in its tree.</summary>
        static DeviceSettingUC ShowDevicePage(OptionBaseForm options, string page)
        {
            options.ChangeCategory("Device");
            // The Device category's user control is kept in the dialog's _hstCategory table under
            // the key "Device".
            DeviceSettingUC device = (DeviceSettingUC)Field<Hashtable>(options, "_hstCategory")["Device"];
            TreeView tree = Field<TreeView>(device, "trvSubCategory");
            Func<TreeNodeCollection, IEnumerable<TreeNode>> all = null;
            // Flattens the tree depth-first, each node before its children, so a page deep in the
            // tree is found as easily as a top-level one.
            all = nodes => nodes.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
            // First throws if no node carries the tag. Selecting the node is how the page gets
            // shown, as a click in the tree would do.
            tree.SelectedNode = all(tree.Nodes).First(n => n.Tag?.ToString() == page);
            return device;
        }

        /// <summary>The module's Options dialog, as Tools > Options opens it; OK is its result.</summary>
        static void ShowOptions()
        {
            // ShowDialog returns when an answer clicks OK or when RunModule closes the window; the
            // dialog is disposed afterwards.
            using (OptionBaseForm options = new OptionBaseForm(UtilDataManager.GetInstance().OptionManager))
            {
                options.ShowDialog();
            }
        }

        /// <summary>Fills the e-mail wizard's POP3/SMTP page with the account of the local mail servers.</summary>
        static void FillMailAccount(EmailWizardForm wizard, int smtpPort, int popPort)
        {
            // Next leaves the wizard's first page for the account-details page that this method
            // fills.
            Field<Button>(wizard, "btnNext").PerformClick();
            EmailWizardStandardIMAPDetailUC page = Field<EmailWizardStandardIMAPDetailUC>(wizard, "_ucStandard");
            page.ProfileName = "Office";
            page.UserName = "Dictator";
            page.Address = "dss@example.com";
            page.InMail = "127.0.0.1";
            page.OutMail = "127.0.0.1";
            page.AccountName = "dss";
            page.Password = "secret";
            page.SMTPPort = (uint)smtpPort;
            page.POPPort = (uint)popPort;
        }

        /// <summary>The results of a settings test, once it has run (null while it runs).</summary>
        static string[] TestResults(Form form)
        {
            // A test is finished once the dialog's OK button is enabled. Until then this returns
            // null, so answer returns false and is asked again on a later tick.
            if (!(form is TestSettingDialog dialog) || !Field<Button>(dialog, "btnOK").Enabled)
            {
                return null;
            }
            // The second column of each row holds the test's status text, which is compared with
            // TestStatus names.
            return Field<ListView>(dialog, "lvwDetail").Items.Cast<ListViewItem>().Select(item => item.SubItems[1].Text).ToArray();
        }

        [Fact]
        public void OptionsWriteAUserSettingACustomFolderAndAnEmailProfileThroughTheSettings()
        {
            // A random temporary folder with a Court subfolder. Its last part, "Court", is the
            // folder name asserted below.
            string court = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName(), "Court")).FullName;
            RunModule(ShowOptions, form =>
            {
                // Three windows come here in turn. The Options dialog comes first, and its Add
                // clicks open the folder browser and the e-mail wizard; those are answered from
                // inside this answer's click, and it continues once they close.
                if (form is OptionBaseForm options)
                {
                    options.ChangeCategory("UserSettings", "PlaybackControl");
                    SettingDetailUC playback = Find<UserSettingsSettingUC>(options).GetSubCategory("PlaybackControl");
                    Control<NumericUpDown>(playback, "nudAutoBackspace").Value = 2.5m;

                    // A directory comes in as a custom folder of the dictation tray.
                    options.ChangeCategory("FolderDesign");
                    FolderDesignSettingUC folders = Find<FolderDesignSettingUC>(options);
                    TreeView tree = Field<TreeView>(folders, "trvSubCategory");
                    // The custom folder is added under whichever node is selected, so the
                    // dictation tray's node is selected first.
                    tree.SelectedNode = tree.Nodes[0].Nodes.Cast<DSSTreeNode>().First(n => n.TreeFolder.FolderType == FolderType.DictationTray);
                    Field<Button>(folders, "btnAdd").PerformClick();

                    options.ChangeCategory("EmailFTP", "Email");
                    Field<Button>(Find<EmailFtpSettingUC>(options).GetSubCategory("Email"), "btnAdd").PerformClick();

                    Field<Button>(options, "btnOK").PerformClick();
                    return true;
                }
                // The folder browser appears as a window whose non-public owner field holds the
                // FolderBrowserDialog. Setting SelectedPath and DialogResult OK stands for
                // choosing Court.
                if (form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) is FolderBrowserDialog browser)
                {
                    browser.SelectedPath = court;
                    form.DialogResult = DialogResult.OK;
                    return true;
                }
                if (form is EmailWizardForm wizard)
                {
                    // No server listens on these ports; they are only stored in the profile, and
                    // this test never connects.
                    FillMailAccount(wizard, 25, 110);
                    Field<Button>(wizard, "btnNext").PerformClick();
                    return true;
                }
                // Any other window fails the test: RunModule records the exception and closes the
                // window.
                throw new Exception("Unexpected window: " + form.Text);
            });

            // A separate OptionManager reads what was saved to disk; the module's own settings
            // instance is already destroyed at this point.
            OptionManager saved = new OptionManager();
            Assert.Equal(Return.retSuccess, saved.Initialize(OptionManagement.ModuleType.typeDM, false));
            CfgUsPlaybackControl playbackControl;
            saved.GetCfgUsPlaybackControl(out playbackControl);
            // The NumericUpDown's 2.5m is stored as the double 2.5.
            Assert.Equal(2.5, playbackControl.dAutoBackSpace);
            ArrayList folderList;
            saved.GetCfgFdFolderList(out folderList);
            // Court stays in the dictation tray it was added to.
            Assert.Contains(folderList.Cast<CfgFdFolder>(), f => f.strName == "Court" && f.strPath.EndsWith("Court") && f.uiParent == (uint)OptionManagement.FolderType.DM_DictationTray);
            ArrayList profiles;
            saved.GetCfgMfEmailProfileList(out profiles);
            CfgMfEmailProfile profile = Assert.Single(profiles.Cast<CfgMfEmailProfile>());
            Assert.Equal("Office", profile.strProfileName);
            // The only e-mail profile is saved as the default one.
            Assert.Equal(1u, profile.uiProfileDefault);
        }

        [Fact]
        public void OptionsSaveAUserSettingWithTheKeyboardPageOpened()
        {
            RunModule(ShowOptions, form =>
            {
                // Only the Options window is expected; any other window fails the cast, and that
                // failure is recorded.
                OptionBaseForm options = (OptionBaseForm)form;
                options.ChangeCategory("UserSettings", "PlaybackControl");
                Control<NumericUpDown>(Find<UserSettingsSettingUC>(options).GetSubCategory("PlaybackControl"), "nudAutoBackspace").Value = 2.5m;
                // The keyboard page of the new settings, only looked at.
                options.ChangeCategory("UserSettings", "Keybord");
                Field<Button>(options, "btnOK").PerformClick();
                return true;
            });

            OptionManager saved = new OptionManager();
            Assert.Equal(Return.retSuccess, saved.Initialize(OptionManagement.ModuleType.typeDM, false));
            CfgUsPlaybackControl playbackControl;
            saved.GetCfgUsPlaybackControl(out playbackControl);
            Assert.Equal(2.5, playbackControl.dAutoBackSpace);
        }

        [Fact]
        public void OptionsSaveNoProxyWithTheProxyPortLeftEmpty()
        {
            RunModule(ShowOptions, form =>
            {
                OptionBaseForm options = (OptionBaseForm)form;
                options.ChangeCategory("EmailFTP", "Proxy");
                SettingDetailUC proxy = Find<EmailFtpSettingUC>(options).GetSubCategory("Proxy");
                // The port box is left empty while "no proxy" is chosen; OK must still save, and
                // the saved choice must be NONE.
                Field<TextBox>(proxy, "_txtPort").Text = "";
                Field<RadioButton>(proxy, "_rbtNotProxy").Checked = true;
                Field<Button>(options, "btnOK").PerformClick();
                return true;
            });

            OptionManager saved = new OptionManager();
            Assert.Equal(Return.retSuccess, saved.Initialize(OptionManagement.ModuleType.typeDM, false));
            CfgMfProxy proxySettings;
            saved.GetCfgMfProxy(out proxySettings);
            Assert.Equal((uint)Proxy.NONE, proxySettings.uiProxyValue);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void TheEmailWizardsSettingsTestReachesTheMailServerAndFailsWhereNoneListens(bool listening)
        {
            // Without servers, both ports come from LocalServer.FreePort, so the wizard's test
            // reaches ports where nothing listens.
            MailServers servers = listening ? new MailServers() : null;
            string[] results = null;
            try
            {
                RunModule(ShowOptions, form =>
                {
                    if (form is OptionBaseForm options)
                    {
                        options.ChangeCategory("EmailFTP", "Email");
                        Field<Button>(Find<EmailFtpSettingUC>(options).GetSubCategory("Email"), "btnAdd").PerformClick();
                        return true;
                    }
                    if (form is EmailWizardForm wizard)
                    {
                        FillMailAccount(wizard, servers?.SmtpPort ?? LocalServer.FreePort(), servers?.PopPort ?? LocalServer.FreePort());
                        Field<Button>(Field<EmailWizardStandardIMAPDetailUC>(wizard, "_ucStandard"), "btnTestSetting").PerformClick();
                        return true;
                    }
                    // Any window besides the two above is the settings-test dialog. The assignment
                    // stores its results, and the answer stays false while the test is still
                    // running.
                    return (results = TestResults(form)) != null;
                });
            }
            finally
            {
                // The servers are stopped even when RunModule throws.
                servers?.Dispose();
            }

            // Every row must show Success when servers listen, and Failed when they do not.
            string expected = (listening ? TestCaseBase.TestStatus.Success : TestCaseBase.TestStatus.Failed).ToString();
            Assert.NotEmpty(results);
            Assert.All(results, result => Assert.Equal(expected, result));
        }

        [Fact]
        public void TheFtpWizardsSettingsTestReachesTheFtpServer()
        {
            string root = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
            Directory.CreateDirectory(Path.Combine(root, "in"));
            string[] results = null;
            // LocalServer starts a local FTP server on the port it chooses, with a writable root
            // that holds the "in" folder. It is stopped at the end of the using block, after the
            // module has finished.
            using (var server = new LocalServer("/usr/bin/python3", port => $"-m pyftpdlib -i 127.0.0.1 -p {port} -u dss -P secret -w -d {root}"))
            {
                RunModule(ShowOptions, form =>
                {
                    if (form is OptionBaseForm options)
                    {
                        options.ChangeCategory("EmailFTP", "FTP");
                        Field<Button>(Find<EmailFtpSettingUC>(options).GetSubCategory("FTP"), "btnAdd").PerformClick();
                        return true;
                    }
                    if (form is FTPWizardForm wizard)
                    {
                        SOLLATRA.GUIControlLib.OptionDialog.FTPWizardDetailUC page = Field<SOLLATRA.GUIControlLib.OptionDialog.FTPWizardDetailUC>(wizard, "_ucDetail");
                        page.ProfileName = "Transcription";
                        page.Address = "127.0.0.1";
                        page.Port = server.Port.ToString();
                        page.LogonID = "dss";
                        page.Password = "secret";
                        // Dictations and documents both go to the "in" folder created above.
                        page.ForDictation = "in";
                        page.ForDocument = "in";
                        Field<Button>(page, "btnTestSettings").PerformClick();
                        return true;
                    }
                    return (results = TestResults(form)) != null;
                });
            }

            Assert.NotEmpty(results);
            Assert.All(results, result => Assert.Equal(TestCaseBase.TestStatus.Success.ToString(), result));
        }

        [Fact]
        public void DeviceSettingsShowTheConnectedRecordersModelAndCategories()
        {
            // A unique folder per test, so recorder layouts from other tests are not listed.
            string recorders = Path.Combine(Path.GetTempPath(), "recorders-" + Guid.NewGuid().ToString("N"));
            LayOutWithButtonsAndAuthorList(Path.Combine(recorders, "DS9500"), "DS-9500", "SN0009");
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", recorders);
            string model = null;
            List<string> categories = new List<string>();
            RunModule(() =>
            {
                WaitForRecorder();
                ShowOptions();
            }, form =>
            {
                OptionBaseForm options = (OptionBaseForm)form;
                options.ChangeCategory("Device");
                DeviceSettingUC device = (DeviceSettingUC)Field<Hashtable>(options, "_hstCategory")["Device"];
                model = Field<ComboBox>(device, "cboDevice").Text;
                // Roots are pushed in reverse and children in reverse, so popping yields the tree
                // in display order, each node before its children.
                Stack<TreeNode> nodes = new Stack<TreeNode>(Field<TreeView>(device, "trvSubCategory").Nodes.Cast<TreeNode>().Reverse());
                while (nodes.Count > 0)
                {
                    TreeNode node = nodes.Pop();
                    categories.Add(node.Tag.ToString());
                    foreach (TreeNode child in node.Nodes.Cast<TreeNode>().Reverse())
                    {
                        nodes.Push(child);
                    }
                }
                return true;
            });
            // The folder is deleted only after the module has finished with the recorder.
            Directory.Delete(recorders, true);

            Assert.Equal("DS-9500", model);
            // The tags in tree order. The same tag appears on more than one node, so repeats are
            // expected.
            Assert.Equal(new[] { "CommonSettingsGeneral", "CommonSettingsGeneral", "CommonSettingsGeneral", "Recording", "Display", "CommonEmail",
                "AdministrativeSettingGeneral", "AdministrativeSettingGeneral", "AdministrativeSettingDisplay", "Security", "AuthorList", "WorktypeList",
                "Folder", "Dictation", "Button", "HandsFree", "WirelessNetwork", "WirelessDownload", "AdministrativeSettingsEmail", "ButtonFunction", "ButtonFunction" }, categories);
        }

        [Fact]
        public void DeviceSettingsWriteTheAuthorListToTheRecorderAndReadItBack()
        {
            string recorders = Path.Combine(Path.GetTempPath(), "recorders-" + Guid.NewGuid().ToString("N"));
            string deviceFile = LayOutWithButtonsAndAuthorList(Path.Combine(recorders, "DS9500"), "DS-9500", "SN0009");
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", recorders);
            string[] readBack = null;
            RunModule(() =>
            {
                // The workflow author list must hold JDOE before the Options dialog loads the
                // author-list page.
                SetWorkflowAuthors("JDOE");
                WaitForRecorder();
                ShowOptions();
            }, form =>
            {
                // Windows other than Options, such as a result window after writing, are simply
                // closed.
                if (!(form is OptionBaseForm options))
                {
                    return true;
                }
                DeviceSettingUC device = ShowDevicePage(options, "AuthorList");
                SettingDetailUC page = device.GetSubCategory("AuthorList");
                // Ticks JDOE; the item text starts with the ID. The update item then writes only
                // this page to the recorder.
                Field<ListView>(page, "lvwAuthorList").Items.Cast<ListViewItem>().Single(item => item.Text.StartsWith("JDOE")).Checked = true;
                Field<ToolStripMenuItem>(device, "updateOnlyPageButtonItem").PerformClick();
                // Read back from the recorder as the page loads it.
                Field<ListView>(page, "lvwAuthorList").Items.Cast<ListViewItem>().ToList().ForEach(item => item.Checked = false);
                Field<ToolStripMenuItem>(device, "loadOnlyPageButtonItem").PerformClick();
                // The first four characters of each ticked item give the ID, JDOE being four
                // characters long.
                readBack = Field<ListView>(page, "lvwAuthorList").Items.Cast<ListViewItem>().Where(item => item.Checked).Select(item => item.Text.Substring(0, 4)).ToArray();
                return true;
            });
            string file = File.ReadAllText(deviceFile);
            Directory.Delete(recorders, true);

            Assert.Contains("<id>JDOE</id>", file);
            Assert.Equal(new[] { "JDOE" }, readBack);
        }

        [Fact]
        public void DeviceSettingsShowAndWriteTheButtonsOfARecorderWithTwoFunctionButtons()
        {
            string recorders = Path.Combine(Path.GetTempPath(), "recorders-" + Guid.NewGuid().ToString("N"));
            string deviceFile = LayOutWithButtonsAndAuthorList(Path.Combine(recorders, "DS9500"), "DS-9500", "SN0009");
            // A recorder with two function buttons, F1 and F2.
            System.Xml.Linq.XDocument recorder = System.Xml.Linq.XDocument.Load(deviceFile);
            recorder.Root.Element("Capabilities").Element("Advanced_FunctionButton_ButtonCount").Value = "2";
            recorder.Save(deviceFile);
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", recorders);
            bool shown = false, written = false;
            Exception crash = null;
            // Keeps the first exception the window thread reports while the dialog runs.
            ThreadExceptionEventHandler unhandled = (sender, e) => crash = crash ?? e.Exception;
            RunModule(() =>
            {
                // An exception in the window's own handlers goes here, as the program's unhandled-exception handler gets it.
                Application.ThreadException += unhandled;
                WaitForRecorder();
                ShowOptions();
                // Unhooked after the dialog returns, so exceptions in the teardown are not counted
                // as the page's.
                Application.ThreadException -= unhandled;
            }, form =>
            {
                // This result window appears only after an update, so reaching it means the write
                // ran.
                if (form is DeviceSettingResult)
                {
                    written = true;
                    return true;
                }
                if (!(form is OptionBaseForm options))
                {
                    return true;
                }
                DeviceSettingUC device = ShowDevicePage(options, "Button");
                Field<ToolStripMenuItem>(device, "loadOnlyPageButtonItem").PerformClick();
                // The page counts as shown when its function-button grid has at least one row
                // after loading from the recorder.
                shown = Field<DataGridView>(device.GetSubCategory("Button"), "dgrdFunctionButton").Rows.Count > 0;
                Field<ToolStripMenuItem>(device, "updateOnlyPageButtonItem").PerformClick();
                return true;
            });
            Directory.Delete(recorders, true);

            Assert.Null(crash);
            Assert.True(shown);
            Assert.True(written);
        }

        [Fact]
        public void DeviceSettingsReportButtonsTheRecorderRefusesAsNotWritten()
        {
            string recorders = Path.Combine(Path.GetTempPath(), "recorders-" + Guid.NewGuid().ToString("N"));
            // The recorder has no List-mode functions, so it refuses the ones the page writes back.
            LayOutWithButtonsAndAuthorList(Path.Combine(recorders, "DS9500"), "DS-9500", "SN0009");
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", recorders);
            DeviceSettingResult.DeviceUpdateResult[] results = null;
            RunModule(() =>
            {
                WaitForRecorder();
                ShowOptions();
            }, form =>
            {
                if (form is DeviceSettingResult)
                {
                    // The result window's non-public list of per-item outcomes.
                    results = Field<DeviceSettingResult.DeviceUpdateResult[]>(form, "updateResultList");
                    return true;
                }
                if (form is OptionBaseForm options)
                {
                    Field<ToolStripMenuItem>(ShowDevicePage(options, "Button"), "updateOnlyPageButtonItem").PerformClick();
                }
                return true;
            });
            Directory.Delete(recorders, true);

            Assert.NotEmpty(results);
            // At least one item was tried, and none of them is reported as written successfully.
            Assert.DoesNotContain(results, result => result.resultValue == DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
        }

        [Fact]
        public void DeviceSettingsTakeACustomMessageTypedAndPastedOverASelection()
        {
            string recorders = Path.Combine(Path.GetTempPath(), "recorders-" + Guid.NewGuid().ToString("N"));
            LayOutWithButtonsAndAuthorList(Path.Combine(recorders, "DS9500"), "DS-9500", "SN0009");
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", recorders);
            string typed = null, pasted = null;
            RunModule(() =>
            {
                WaitForRecorder();
                ShowOptions();
            }, form =>
            {
                if (!(form is OptionBaseForm options))
                {
                    return true;
                }
                SettingDetailUC page = ShowDevicePage(options, "AdministrativeSettingGeneral").GetSubCategory("AdministrativeSettingGeneral");
                // The custom start-up message is chosen so that its text box is used.
                Field<RadioButton>(page, "rbtCustom").Checked = true;
                TextBox message = Field<TextBox>(page, "txtCustom");
                message.Text = "";
                // Setting SelectedText on an empty box inserts text at the caret, as typing does,
                // giving "HELLO".
                message.SelectedText = "HELLO";
                // The E selected and A typed over it; then "LL" selected and "XYZ" pasted over it.
                message.Select(1, 1);
                message.SelectedText = "A";
                typed = message.Text;
                // In "HALLO", index 2 with length 2 is "LL"; replacing it gives "HA" + "XYZ" + "O"
                // = "HAXYZO".
                message.Select(2, 2);
                message.SelectedText = "XYZ";
                pasted = message.Text;
                return true;
            });
            Directory.Delete(recorders, true);

            Assert.Equal("HALLO", typed);
            Assert.Equal("HAXYZO", pasted);
        }

        [Fact]
        public void DeviceSettingsReportAGeneralPageTheRecorderRefusesAsNotWritten()
        {
            string recorders = Path.Combine(Path.GetTempPath(), "recorders-" + Guid.NewGuid().ToString("N"));
            string deviceFile = LayOutWithButtonsAndAuthorList(Path.Combine(recorders, "DS9500"), "DS-9500", "SN0009");
            // A recorder whose start-up message holds 8 bytes.
            System.Xml.Linq.XDocument recorder = System.Xml.Linq.XDocument.Load(deviceFile);
            // The start-up message settings the General page reads: default type, unlocked, empty
            // text.
            recorder.Root.Element("Settings").Add(new System.Xml.Linq.XElement("Advanced_General_SplashMessage_Type", "OA_SPLASH_DEFAULT"),
                new System.Xml.Linq.XElement("Advanced_General_SplashMessage_Lock", "OA_LOCK_UNLOCK"), new System.Xml.Linq.XElement("Advanced_General_SplashMessage_String", ""));
            recorder.Root.Element("Capabilities").Add(new System.Xml.Linq.XElement("Advanced_General_SplashMessage_Size", 8));
            recorder.Save(deviceFile);
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", recorders);
            DeviceSettingResult.DeviceUpdateResult[] results = null;
            RunModule(() =>
            {
                WaitForRecorder();
                ShowOptions();
            }, form =>
            {
                if (form is DeviceSettingResult)
                {
                    results = Field<DeviceSettingResult.DeviceUpdateResult[]>(form, "updateResultList");
                    return true;
                }
                if (!(form is OptionBaseForm options))
                {
                    return true;
                }
                DeviceSettingUC device = ShowDevicePage(options, "AdministrativeSettingGeneral");
                SettingDetailUC page = device.GetSubCategory("AdministrativeSettingGeneral");
                Field<RadioButton>(page, "rbtCustom").Checked = true;
                TextBox message = Field<TextBox>(page, "txtCustom");
                message.Text = "";
                // Twelve characters, more than the 8 bytes the recorder's capability allows, so
                // the recorder refuses the page.
                message.SelectedText = "GOOD MORNING";
                Field<ToolStripMenuItem>(device, "updateOnlyPageButtonItem").PerformClick();
                return true;
            });
            string file = File.ReadAllText(deviceFile);
            Directory.Delete(recorders, true);

            // The refused text must not reach the device file, and the result window must report
            // no success.
            Assert.DoesNotContain("GOOD MORNING", file);
            Assert.NotEmpty(results);
            Assert.DoesNotContain(results, result => result.resultValue == DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
        }

        [Fact]
        public void DeviceSettingsExportTheSettingsFileAndImportOne()
        {
            string recorders = Path.Combine(Path.GetTempPath(), "recorders-" + Guid.NewGuid().ToString("N"));
            // A connected DS-9000, and the DS-9000's factory settings (its virtual device).
            string deviceFile = LayOutWithButtonsAndAuthorList(Path.Combine(recorders, "DS9000"), "DS-9000", "SN0010");
            // The same model with an empty serial, under Virtual, acting as that model's virtual
            // device.
            LayOutWithButtonsAndAuthorList(Path.Combine(recorders, "Virtual", "DS-9000"), "DS-9000", "");
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", recorders);
            string exported = Path.Combine(recorders, "SN0010.bin"), imported = Path.Combine(recorders, "Other.bin");
            string exportedText = null;
            string[] shown = null;
            RunModule(() =>
            {
                SetWorkflowAuthors("JDOE", "MROE");
                WaitForRecorder();
                ShowOptions();
            }, form =>
            {
                // Save and open dialogs appear as a window of type DialogForm whose non-public
                // owner field holds the FileDialog. The file name is typed into its combo box and
                // its Open/Save button is clicked, both reached through FileDialog's private
                // fields.
                if (form.GetType().Name == "DialogForm" && form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) is FileDialog dialog)
                {
                    BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", field).GetValue(dialog)).Text = dialog is SaveFileDialog ? exported : imported;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", field).GetValue(dialog)).PerformClick();
                    return true;
                }
                if (!(form is OptionBaseForm options))
                {
                    return true;
                }
                DeviceSettingUC device = ShowDevicePage(options, "AuthorList");
                ListView authors = Field<ListView>(device.GetSubCategory("AuthorList"), "lvwAuthorList");
                // Only JDOE is ticked, so the export carries JDOE alone.
                authors.Items.Cast<ListViewItem>().ToList().ForEach(item => item.Checked = item.Text.StartsWith("JDOE"));
                Field<Button>(device, "btnExport").PerformClick();
                // The export is read inside the answer, since btnExport returns only after its
                // save dialog has been answered and the file written.
                exportedText = File.ReadAllText(exported);
                // The import file is the export with JDOE replaced by MROE, so after importing
                // only MROE should be ticked.
                File.WriteAllText(imported, exportedText.Replace("<id>JDOE</id>", "<id>MROE</id>"));
                Field<Button>(device, "btnImport").PerformClick();
                shown = authors.Items.Cast<ListViewItem>().Where(item => item.Checked).Select(item => item.Text.Substring(0, 4)).ToArray();
                return true;
            });
            Directory.Delete(recorders, true);

            Assert.Contains("<id>JDOE</id>", exportedText);
            Assert.Equal(new[] { "MROE" }, shown);
        }

        [Fact]
        public void DeviceSettingsReadADS3500SettingsFileWithItsFoldersEnabledAsSaved()
        {
            // A DS-3500 settings file (XML) whose folder A is enabled (1) and folder B disabled (0).
            string imported = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            // Builds one folder element of the DS-3500 settings file; only the name and the
            // Enabled value change.
            Func<string, int, string> folder = (name, enabled) =>
                "<Folder group=\"\" fixed=\"\" transferLock=\"0\"><Enabled>" + enabled + "</Enabled><FolderName>" + name + "</FolderName><WorkType></WorkType>" +
                "<VoiceRecognition><Value>0</Value></VoiceRecognition><AutoLock>0</AutoLock><Encryption>0</Encryption><Password></Password></Folder>";
            File.WriteAllText(imported, "<?xml version=\"1.0\" encoding=\"utf-8\"?><DeviceConfig version=\"6.3.0.0\" type=\"DCP\"><Device name=\"DS-3500\"><ElementList>" +
                "<Element id=\"9\" type=\"109\"><FolderDesign><FolderList>" + folder("A", 1) + folder("B", 0) + "</FolderList></FolderDesign></Element>" +
                "</ElementList></Device></DeviceConfig>");
            DSS.DeviceOperation.EnableSetting[] enabled = null;
            // No window is opened here; the answer closes any window that does appear.
            RunModule(() =>
            {
                // As the device settings do: the DS-3500's folder page shows its settings, the file is
                // imported for the DS-3500 and the page shows them again.
                DeviceInformationManager manager = new DeviceInformationManager();
                DeviceInformationManager.FolderPropertyListWithWorktypeID folders;
                // The folder list is read once before the import and once after it, as the folder
                // page does when it shows the settings again.
                manager.GetDS3500FolderPropertList(out folders);
                DeviceConfig file = new DeviceConfig();
                Assert.True(file.Load(imported));
                manager.ReadDS3500XMLData(file.ProfileVersion, false, file.CfgDvDevice, file.CfgWfAuthor, file.CfgWfWorktype);
                manager.GetDS3500FolderPropertList(out folders);
                enabled = folders.folderProperty.folderPropertyList;
            }, form => true);
            File.Delete(imported);

            // Folder A comes back Enable and folder B Disable, in file order, as the file saved
            // them.
            Assert.Equal(new[] { DSS.DeviceOperation.EnableSetting.Enable, DSS.DeviceOperation.EnableSetting.Disable }, enabled);
        }

        [Fact]
        public void DeviceSettingsKeepTheDS2600sAuthorIdReadFromTheRecorderWhenASettingsFileIsImported()
        {
            string recorders = Path.Combine(Path.GetTempPath(), "recorders-" + Guid.NewGuid().ToString("N"));
            // A connected DS-2600 whose author ID is AUTH1, and a settings file that holds no author ID.
            RecorderTests.LayOut(Path.Combine(recorders, "DS2600"), "DS-2600", "SN0026");
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", recorders);
            string imported = Path.Combine(recorders, "Other.bin");
            // A settings file that sets only the volume and carries no author ID.
            File.WriteAllText(imported, "<Recorder><Settings><Menu_General_Volume>3</Menu_General_Volume></Settings></Recorder>");
            string shown = null;
            RunModule(() =>
            {
                WaitForRecorder();
                ShowOptions();
            }, form =>
            {
                if (form.GetType().Name == "DialogForm" && form.GetType().GetField("owner", BindingFlags.NonPublic | BindingFlags.Instance)?.GetValue(form) is FileDialog dialog)
                {
                    BindingFlags field = BindingFlags.NonPublic | BindingFlags.Instance;
                    ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", field).GetValue(dialog)).Text = imported;
                    ((Button)typeof(FileDialog).GetField("openSaveButton", field).GetValue(dialog)).PerformClick();
                    return true;
                }
                if (!(form is OptionBaseForm options))
                {
                    return true;
                }
                // The import runs from the Basic page, whose author-ID box is read right after.
                DeviceSettingUC device = ShowDevicePage(options, "Basic");
                Field<Button>(device, "btnImport").PerformClick();
                shown = Control<TextBox>(device.GetSubCategory("Basic"), "txtAuthorID").Text;
                return true;
            });
            Directory.Delete(recorders, true);

            // The author ID read from the recorder survives an import whose file has none.
            Assert.Equal("AUTH1", shown);
        }

        [Fact]
        public void TheFirstRunWizardWritesTheUserNameAndTheFtpProfile()
        {
            RunModule(() =>
            {
                using (WizardFormDm wizard = new WizardFormDm(UtilDataManager.GetInstance().OptionManager, true))
                {
                    wizard.ShowDialog();
                }
            }, form =>
            {
                // Only the wizard's window is expected here.
                WizardFormDm wizard = (WizardFormDm)form;
                Button next = Field<Button>(wizard, "btnNext");
                next.PerformClick();
                Control<TextBox>(wizard, "textBoxAuthorID").Text = "JDOE";
                next.PerformClick();
                Control<RadioButton>(wizard, "rdoFtp").Checked = true;
                next.PerformClick();
                SOLLATRA.GUIControlLib.OptionDialog.FTPWizardDetailUC page = Find<SOLLATRA.GUIControlLib.OptionDialog.FTPWizardDetailUC>(wizard);
                page.ProfileName = "Transcription";
                page.Address = "127.0.0.1";
                // Port 21 is only stored; the wizard is not asked to test the connection.
                page.Port = "21";
                page.LogonID = "dss";
                page.Password = "secret";
                page.ForDictation = "in";
                page.ForDocument = "in";
                // The FTP page, the speech engine's profile and template pages, then the finished page.
                next.PerformClick();
                next.PerformClick();
                next.PerformClick();
                next.PerformClick();
                // After the last Next the wizard must be closed or hidden. A failed assertion is
                // recorded by RunModule, and the window is closed.
                Assert.True(wizard.IsDisposed || !wizard.Visible);
                return true;
            });

            OptionManager saved = new OptionManager();
            Assert.Equal(Return.retSuccess, saved.Initialize(OptionManagement.ModuleType.typeDM, false));
            CfgWfAuthor authors;
            saved.GetCfgWfAuthor(out authors);
            // Exactly one author, JDOE, and exactly one FTP profile, Transcription, must be saved.
            Assert.Equal("JDOE", Assert.Single(authors.arrAuthorIDList.Cast<CfgWfAuthorID>()).strId);
            ArrayList profiles;
            saved.GetCfgMfFTPProfileList(out profiles);
            Assert.Equal("Transcription", Assert.Single(profiles.Cast<CfgMfFTPProfile>()).strProfileName);
        }

        [Fact]
        public void FolderDesignTicksTheRecycleBoxAndTheBackupFolderInACollapsedBranch()
        {
            bool[] ticked = null;
            RunModule(ShowOptions, form =>
            {
                OptionBaseForm options = (OptionBaseForm)form;
                options.ChangeCategory("FolderDesign");
                FolderDesignSettingUC folders = Find<FolderDesignSettingUC>(options);
                TreeView tree = Field<TreeView>(folders, "trvSubCategory");
                Func<TreeNodeCollection, IEnumerable<DSSTreeNode>> all = null;
                all = nodes => nodes.Cast<DSSTreeNode>().SelectMany(n => new[] { n }.Concat(all(n.Nodes)));
                DSSTreeNode recycleBox = all(tree.Nodes).Single(n => n.TreeFolder.FolderType == FolderType.RecycleBox);
                DSSTreeNode backup = all(tree.Nodes).Single(n => n.TreeFolder.FolderType == FolderType.Backup);
                // Both boxes start unticked, so only the handlers invoked below can tick them
                // again.
                recycleBox.Checked = false;
                backup.Checked = false;
                // My Documents' cleaning set to move its files to the recycle box, and backup turned on, with the
                // dictation tray that holds both folders collapsed.
                tree.CollapseAll();
                tree.SelectedNode = all(tree.Nodes).Single(n => n.TreeFolder.FolderType == FolderType.MyDocument);
                Clean clean = ((DictationFolderPropertyPage)Field<Hashtable>(folders, "_hstFolderProperties")[tree.SelectedNode.Tag]).Clean;
                clean.Enabled = true;
                clean.Options = DSS.FileOperationLib.FolderAttributes.AutoCleaning.Options.MoveToRecycleBox;
                // The private handlers are invoked directly, as the detail page's change events
                // would invoke them, while the branch that holds both nodes stays collapsed.
                typeof(FolderDesignSettingUC).GetMethod("_ucSettingDetail_CleaningOptionChanged", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(folders, null);
                typeof(FolderDesignSettingUC).GetMethod("_ucSettingDetail_BackupChangedToEnable", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(folders, null);
                ticked = new[] { recycleBox.Checked, backup.Checked };
                return true;
            });

            // Both nodes must end up ticked, even though they are hidden in a collapsed branch.
            Assert.Equal(new[] { true, true }, ticked);
        }

        [Fact]
        public void TheOptionItemWizardsInputMethodPageCaptionsItsChoices()
        {
            // The glossary must be initialised before the page is built, because the captions come
            // from it; no module is needed for this page.
            DSS.GUIResourceLib.Glossary.Initialize("app", "ENU");
            using (OptionItemInputMethodPage page = new OptionItemInputMethodPage())
            {
                // The Barcode caption keeps its ampersand, the Windows Forms mnemonic marker, in
                // its Text.
                Assert.Equal(new[] { "None", "Button", "&Barcode" },
                    new[] { "_rbtNone", "_rbtButton", "_rbtBarcode" }.Select(name => Field<RadioButton>(page, name).Text));
            }
        }

        /// <summary>
        /// Searches depth-first: each child is checked, then its whole subtree, before the next
        /// sibling. It returns the first control of type T found, or null if there is none.
        /// </summary>
        static T Find<T>(Control parent) where T : Control
        {
            foreach (Control control in parent.Controls)
            {
                T found = control as T ?? Find<T>(control);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }
    }
}
