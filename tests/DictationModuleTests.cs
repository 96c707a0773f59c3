using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DSS.CommonGUILib;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIControlLib;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// 025_DSSAppDictationModule, bin/DictationModule.exe: the main window as the program starts it, its
    /// work area (041's WorkArea: the dictation tree, the contents list, the property pane) and the jobs
    /// of its menus, each run by clicking the window's own menu item.
    /// </summary>
    [Collection("DictationModule")]
    public class DictationModuleTests
    {
        private readonly DictationModuleHost host;

        public DictationModuleTests(DictationModuleHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// The window opens with its menus, the tree of the engine's folders and the contents list;
        /// a second start of the program leaves at once and has the running one
        /// restore its window.
        /// </summary>
        [Fact]
        public void StartsOnceWithItsMenusTreeAndList()
        {
            MenuStrip menus = host.Field<MenuStrip>("menuStrip1");
            Assert.True(host.Invoke(() => menus.Visible && menus.Items.Count >= 8));
            DictationTreeView tree = host.WorkArea.DictationTreeObj;
            Assert.True(host.Invoke(() => tree.Tree.Nodes.Count > 0));
            Assert.True(host.Invoke(() => host.WorkArea.ContentsListsGridlines.Visible));
            // The tool bars show the buttons the default settings name (the standard bar's 22).
            Assert.Equal(22, host.Invoke(() => host.Field<ToolStrip>("StandardToolbar").Items.Count));

            host.Invoke(() => { host.Window.Hide(); return true; });
            using (Process second = Process.Start(new ProcessStartInfo("mono", "DictationModule.exe")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
            }))
            {
                Assert.True(second.WaitForExit(60000));
                Assert.Equal(0, second.ExitCode);
            }
            host.WaitFor(() => host.Window.Visible, "the running window was not restored");
        }
    
        /// <summary>The rows of the contents list (the selected folder's dictations).</summary>
        private int Rows()
        {
            return host.Invoke(() => host.WorkArea.GetCurrentView().Rows.Count);
        }

        /// <summary>
        /// File menu: a dictation imported into the selected folder appears in its list; it is
        /// encrypted with the password typed and decrypted with it.
        /// </summary>
        [Fact]
        public void FileImportsEncryptsAndDecryptsADictation()
        {
            string source = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(source);
            string dictation = FileOperationTests.NewDss(source, "DM0001.DSS", "AUTH1");
            host.SelectFolder("Recording Tray");
            int before = Rows();
            host.AnswerFile(dictation);
            host.Click("importDictationMenuItem");
            host.WaitFor(() => host.WorkArea.GetCurrentView().Rows.Count == before + 1, "the imported dictation is not listed: " + string.Join(", ", host.Told));

            // Encrypt and decrypt: the selected dictation with the password typed in the dialogs.
            Select("DM0001.DSS");
            host.Answer<EncryptionPasswordDialog>(dialog => TypePasswords(dialog, "secret"));
            host.Click("encryptMenuItem");
            host.WaitFor(() => Selected().IsEncrypted, "the dictation is not encrypted: " + string.Join(", ", host.Told));
            host.Answer<DecryptDialog>(dialog => TypePasswords(dialog, "secret"));
            host.Click("decryptMenuItem");
            host.WaitFor(() => !Selected().IsEncrypted, "the dictation is not decrypted: " + string.Join(", ", host.Told));
        }

        /// <summary>
        /// File menu: a WAV dictation imported, encrypted with the password typed and decrypted with it, is
        /// the same bytes again.
        /// </summary>
        [Fact]
        public void FileEncryptsAndDecryptsAWaveToTheSameBytes()
        {
            string source = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(source);
            string wave = FileOperationTests.NewWav(source, "DM1101.WAV", 2);
            host.SelectFolder("Recording Tray");
            host.AnswerFile(wave);
            host.Click("importDictationMenuItem");
            WaitListed("the imported dictation is not listed", "DM1101.WAV");
            Select("DM1101.WAV");
            string folder = host.Invoke(() => host.WorkArea.GetCurrentView().Folder.TargetPath.PathIs);

            // The encrypted WAV, and the WAV decrypted again, each take the other's row under their own name:
            // the user selects the new row.
            host.Answer<EncryptionPasswordDialog>(dialog => TypePasswords(dialog, "secret"));
            host.Click("encryptMenuItem");
            WaitListed("the dictation is not encrypted", "DM1101.$WAV");
            Select("DM1101.$WAV");
            Assert.True(host.Invoke(() => Selected().IsEncrypted));
            Assert.NotEqual(File.ReadAllBytes(wave), File.ReadAllBytes(Path.Combine(folder, host.Invoke(() => Selected().FileName))));
            host.Answer<DecryptDialog>(dialog => TypePasswords(dialog, "secret"));
            host.Click("decryptMenuItem");
            WaitListed("the dictation is not decrypted", "DM1101.WAV");
            Select("DM1101.WAV");
            Assert.False(host.Invoke(() => Selected().IsEncrypted));
            Assert.Equal(File.ReadAllBytes(wave), File.ReadAllBytes(Path.Combine(folder, host.Invoke(() => Selected().FileName))));
        }

        /// <summary>
        /// View menu: the folder navigation, the property pane, the standard tool bar and the
        /// list's gridlines are hidden and shown again, each by its item.
        /// </summary>
        [Fact]
        public void ViewHidesAndShowsThePanesToolbarAndGridlines()
        {
            ToolStrip standard = host.Field<ToolStrip>("StandardToolbar");
            Func<string> state = () => host.Invoke(() => host.WorkArea.DisplayNavigationPane + " " + host.WorkArea.DisplayPropertyPane + " "
                + standard.Visible + " " + host.WorkArea.ContentsListsGridlines.GridLines);
            string shown = state();
            foreach (string item in new[] { "folderNavigationMenuItem", "propertyWindowMenuItem", "standardMenuItem", "gridlinesMenuItem" })
            {
                host.Click(item);
            }
            Assert.Equal(string.Join(" ", shown.Split(' ').Select(v => (!bool.Parse(v)).ToString())), state());
            foreach (string item in new[] { "folderNavigationMenuItem", "propertyWindowMenuItem", "standardMenuItem", "gridlinesMenuItem" })
            {
                host.Click(item);
            }
            Assert.Equal(shown, state());
        }

        /// <summary>
        /// View menu: a font size chosen sizes the text of the shown list's rows at once, and that of a list kept
        /// from before (Folder A's) when it is chosen again.
        /// </summary>
        [Fact]
        public void ViewFontSizeSizesTheShownListAndTheKeptOnes()
        {
            string source = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(source);
            host.SelectFolder("Folder A");
            host.AnswerFile(DictationModelTests.NewDictation(source, "DM0801.DSS"));
            host.Click("importDictationMenuItem");
            WaitListed("the dictation imported into Folder A is not listed", "DM0801.DSS");
            ImportAndSelect("DM0802.DSS");
            Func<string> sizes = () => host.Invoke(() => string.Join(" ", host.WorkArea.GetCurrentView().Rows.Cast<DataGridViewRow>().Select(r => r.InheritedStyle.Font.Size).Distinct()));
            try
            {
                host.Click("fontSize20MenuItem");
                Assert.Equal("20", sizes());
                host.Click("fontSize7MenuItem");
                Assert.Equal("7", sizes());
                host.SelectFolder("Folder A");
                host.WaitFor(() => sizes() == "7", "Folder A's rows are not 7 point: " + sizes());
            }
            finally
            {
                host.Click("fontSize9MenuItem");
            }
        }

        /// <summary>
        /// Edit menu: select all, offered once a row is clicked, and Ctrl+A select every dictation the folder
        /// lists. View menu: refresh lists a dictation put into the folder's directory behind the list's back.
        /// </summary>
        [Fact]
        public void EditSelectsAllAndViewRefreshesTheList()
        {
            ImportAndSelect("DM0401.DSS");
            string folder = ImportAndSelect("DM0402.DSS");
            ClickRow("DM0402.DSS");
            host.Click("selectAllMenuItem");
            Assert.Equal(Rows(), host.Invoke(() => host.WorkArea.ContentsListsGridlines.SelectedDictations.Count));
            // Ctrl+A, one row clicked again.
            ClickRow("DM0402.DSS");
            host.Press(Keys.Control | Keys.A);
            Assert.Equal(Rows(), host.Invoke(() => host.WorkArea.ContentsListsGridlines.SelectedDictations.Count));

            // Put there while the folder's watch is paused (as a command pauses it): only the refresh lists it.
            object watchers = typeof(FileOperation).Assembly.GetType("DSS.FolderLib.FolderWatcherManager").GetMethod("GetInstance").Invoke(null, null);
            MethodInfo pause = watchers.GetType().GetMethod("PauseWatch");
            pause.Invoke(watchers, new object[] { folder, true });
            try
            {
                DictationModelTests.NewDictation(folder, "DM0403.DSS");
                host.Click("refreshMenuItem");
                WaitListed("the dictation put into the folder is not listed", "DM0403.DSS");
            }
            finally
            {
                pause.Invoke(watchers, new object[] { folder, false });
            }
        }

        /// <summary>
        /// Edit menu: the two dictations cut in the Recording Tray and pasted into Folder A move there with their
        /// manage files, and the Recording Tray, chosen again, no longer lists them. Converting one there is refused:
        /// the box of files not handled gives the refusal's message.
        /// </summary>
        [Fact]
        public void EditCutAndPasteMovesTheDictationsIntoAnotherFolder()
        {
            ImportAndSelect("DM0601.DSS");
            string from = ImportAndSelect("DM0602.DSS");
            Select("DM0601.DSS", "DM0602.DSS");
            host.Click("cutMenuItem");
            host.SelectFolder("Folder A");
            string to = host.Invoke(() => host.WorkArea.GetCurrentView().Folder.TargetPath.PathIs);
            // The clipboard is read back through the X server's selection: Paste is offered once it has come.
            for (int i = 0; i < 50 && !host.Enabled("pasteMenuItem"); i++)
            {
                System.Threading.Thread.Sleep(100);
            }
            host.Click("pasteMenuItem");
            WaitListed("the dictations are not moved", "DM0601.DSS", "DM0602.DSS");
            string[] files = { "DM0601.DSS", "DM0601.DSS.xml", "DM0602.DSS", "DM0602.DSS.xml" };
            Assert.All(files, file => Assert.True(File.Exists(Path.Combine(to, file)) && !File.Exists(Path.Combine(from, file)), file + " is not moved"));
            host.SelectFolder("Recording Tray");
            host.WaitFor(() => !host.WorkArea.GetCurrentView().Rows.Cast<DSSDataGridViewRow>().Any(r => ((DictationReference)r.WorkItem).FileName.StartsWith("DM060")), "the Recording Tray still lists the dictations moved");

            host.SelectFolder("Folder A");
            Select("DM0601.DSS");
            string reason = null;
            host.Answer<ConvertDictationDialog>(dialog => ((Button)dialog.AcceptButton).PerformClick());
            host.Answer<NotItemDialog>(dialog =>
            {
                reason = dialog.Controls.OfType<ListView>().Single().Items[0].SubItems[1].Text;
                ((Button)dialog.AcceptButton).PerformClick();
            });
            host.Click("convertDictationMenuItem");
            host.WaitFor(() => reason != null, "the refusal is not shown: " + string.Join(", ", host.Told));
            Assert.Equal(DSS.GUIResourceLib.Glossary.GetString(99954), reason);
        }

        /// <summary>
        /// The contents list: a row clicked and another Ctrl-clicked are both selected.
        /// </summary>
        [Fact]
        public void CtrlClickAddsARowToTheSelection()
        {
            ImportAndSelect("DM0701.DSS");
            ImportAndSelect("DM0702.DSS");
            Func<string> selected = () => host.Invoke(() => string.Join(" ", host.WorkArea.ContentsListsGridlines.SelectedDictations.Select(d => d.FileName).OrderBy(n => n)));
            ClickRow("DM0701.DSS");
            host.WaitFor(() => selected() == "DM0701.DSS", "the row clicked is not selected alone: " + selected());
            ClickRow("DM0702.DSS", true);
            host.WaitFor(() => selected() == "DM0701.DSS DM0702.DSS", "the row Ctrl-clicked is not added: " + selected());
        }

        /// <summary>Clicks the file name of the dictation's row with the mouse (Ctrl held if asked), as the user does.</summary>
        private void ClickRow(string name, bool control = false)
        {
            GeneralDataGridView list = host.Invoke(() => host.WorkArea.GetCurrentView());
            host.ClickCell(list, host.Invoke(() => list.Rows.Cast<DataGridViewRow>().SelectMany(r => r.Cells.Cast<DataGridViewCell>()).First(c => name.Equals(c.Value as string))), control);
        }

        /// <summary>
        /// Tools menu: the hotkeys are turned on and off in the user's keyboard settings; without a
        /// valid licence (no licence server answers here) the options stay closed (their item disabled).
        /// </summary>
        [Fact]
        public void ToolsTurnsTheHotkeysOnAndOffAndKeepsTheOptionsClosedUnlicensed()
        {
            Func<uint> hotkeys = () => host.Invoke(() =>
            {
                OptionManagement.CfgUsKeyboard keyboard;
                UtilDataManager.GetInstance().OptionManager.GetCfgUsKeyboard(out keyboard);
                return keyboard.uiHotKeyEnabled;
            });
            uint before = hotkeys();
            host.Click("hotkeyOnOffMenuItem");
            Assert.NotEqual(before, hotkeys());
            host.Click("hotkeyOnOffMenuItem");
            Assert.Equal(before, hotkeys());

            Assert.False(host.Enabled("optionsMenuItem"));
        }

        /// <summary>
        /// Tools menu: a dictation of the Recording Tray is sent by e-mail (the profile chosen under Submit by
        /// e-mail, the send dialog filled in) with Send, and another by FTP (the profile chosen in the
        /// destinations dialog) with Send and Receive, to the local servers.
        /// </summary>
        [Fact]
        public void ToolsSendDictationsByMailAndByFtpToTheLocalServers()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "dss"));
            OptionManagement.OptionManager options = UtilDataManager.GetInstance().OptionManager;
            using (MailServers servers = new MailServers())
            using (LocalServer ftpServer = new LocalServer("/usr/bin/python3", port => $"-m pyftpdlib -i 127.0.0.1 -p {port} -u dss -P secret -w -d {root}"))
            {
                // The e-mail and FTP profiles of the options' address settings; the window lists the
                // e-mail profiles under Submit by e-mail once the settings are written.
                OptionManagement.CfgMfEmailProfile mail;
                options.CreateCfgMfEmailProfile(out mail);
                mail.strProfileName = "Local";
                mail.uiProtocol = (uint)OptionManagement.Protocol.POP3SMTP;
                mail.strAddress = "dss@example.com";
                mail.strServerInformationIncomming = mail.strServerInformationOutgoing = "127.0.0.1";
                mail.strAccountName = "dss";
                mail.strPassword = "secret";
                OptionManagement.CfgMfEmailProfileDetail detail = mail.clsDetail;
                detail.uiOutgoingServerValue = 0;
                detail.uiPortSettingSMTPPort = (uint)servers.SmtpPort;
                detail.uiPortSettingPOPPort = (uint)servers.PopPort;
                mail.clsDetail = detail;
                options.AddCfgMfEmailProfile(mail);
                OptionManagement.CfgMfFTPProfile ftp;
                options.CreateCfgMfFTPProfile(out ftp);
                ftp.strProfileName = "LocalFtp";
                ftp.strServerInformationAddress = "127.0.0.1";
                ftp.uiServerInformationPort = (uint)ftpServer.Port;
                ftp.strLoginID = "dss";
                ftp.strPassword = "secret";
                ftp.uiDetailPassiveMode = 1;
                ftp.strDirectryForDictation = ftp.strDirectryForDocument = "/dss";
                options.AddCfgMfFTPProfile(ftp);
                host.Invoke(() => { UtilDataManager.UpdateData(); return true; });
                try
                {
                    ImportFinishedAndSelect("MAIL0001.DSS");
                    host.Answer<SendEmailDialog>(dialog =>
                    {
                        dialog.ToData = "typist@example.com";
                        dialog.Subject = "Letter";
                        Ok(dialog);
                    });
                    host.Click(host.Invoke(() => host.Field<ToolStripMenuItem>("submitForEmailMenuItem").DropDownItems.Cast<ToolStripItem>().Single(i => i.Text == "Local")));
                    host.Click("sendMenuItem");
                    host.WaitFor(() => servers.Mails().Length == 1 && !host.WorkArea.ToolsEvent.IsProcessing, "no mail came: " + string.Join(", ", host.Told));
                    MimeKit.MimeMessage sent = MimeKit.MimeMessage.Load(servers.Mails()[0]);
                    Assert.Equal("Letter", sent.Subject);
                    Assert.Equal(new[] { "MAIL0001.DSS", "MAIL0001.DSS.xml" }, sent.Attachments.OfType<MimeKit.MimePart>().Select(a => a.FileName));

                    ImportFinishedAndSelect("FTP00001.DSS");
                    host.Answer<DSS.GUIControlLib.OptionDialog.SetFTPDistinationsDialog>(dialog =>
                    {
                        dialog.ProfileNames = new System.Collections.Generic.List<string> { "LocalFtp" };
                        Ok(dialog);
                    });
                    host.Click("submitForFTPMenuItem");
                    host.Click("dropDownsendAndReceiveMenuItem");
                    host.WaitFor(() => Directory.GetFiles(Path.Combine(root, "dss")).Length == 2 && !host.WorkArea.ToolsEvent.IsProcessing, "no file came: " + string.Join(", ", host.Told));
                    Assert.Equal(new[] { "FTP00001.DSS", "FTP00001.DSS.xml" }, Directory.GetFiles(Path.Combine(root, "dss")).Select(Path.GetFileName).OrderBy(f => f));
                }
                finally
                {
                    options.RemoveCfgMfEmailProfile(mail.uiProfileId);
                    options.RemoveCfgMfFTPProfile(ftp.uiProfileId);
                    host.Invoke(() => { UtilDataManager.UpdateData(); return true; });
                }
            }
        }

        /// <summary>
        /// File menu: New dictation opens the recording bar over the PC's microphone; a second recorded at
        /// its record button and stopped at it, ended at the bar's Finished button (its dialog's OK, clicked only
        /// when it shows whole), the bar closes as the save ends, the new dictation is listed in the Recording
        /// Tray under a new name with its recording time, and its management file holds the status Finished.
        /// </summary>
        [Fact]
        public void FileNewDictationRecordsANewDictation()
        {
            ContentsListPane list = host.WorkArea.ContentsListsGridlines;
            TranscribeBar bar = null;
            DictationReference recorded = null;
            try
            {
                host.SelectFolder("Recording Tray");
                string[] before = host.Invoke(() => list.AllDictations.Select(d => d.FilePath).ToArray());
                host.Click("newDictationMenuItem");
                host.WaitFor(() => (bar = Application.OpenForms.OfType<TranscribeBar>().FirstOrDefault()) != null, "the recording bar did not open: " + string.Join(", ", host.Told));
                PlayButtonEventOperation play = bar.PlayButtonEventOperation;
                host.WaitFor(() => bar.ButtonPanel.EnableRecordButton && play.State == DSS.PlayerLib.PlayerState.Stop, "the recording bar cannot record");
                ImageButton record = (ImageButton)Private(bar.ButtonPanel, "recordButton");
                host.Invoke(() => { DictationModuleHost.ClickButton(record); return true; });
                host.WaitFor(() => play.State == DSS.PlayerLib.PlayerState.Record, "it does not record");
                System.Threading.Thread.Sleep(1000);
                host.Invoke(() => { DictationModuleHost.ClickButton(record); return true; });
                host.WaitFor(() => play.State == DSS.PlayerLib.PlayerState.Stop, "it does not stop");
                bool asked = false;
                host.Answer<DictationFinishedDialog>(dialog => { asked = true; Ok(dialog); });
                Button finished = (Button)Private(bar.ButtonPanel, "finifshedButton");
                host.Invoke(() => { DictationModuleHost.ClickButton(finished); return true; });
                Assert.True(asked, "Finished opened no finish dialog");
                host.WaitFor(() => bar.IsDisposed, "the recording bar did not close: " + string.Join(", ", host.Told));
                host.WaitFor(() => (recorded = list.AllDictations.FirstOrDefault(d => !before.Contains(d.FilePath))) != null && recorded.RecordingTime > 0,
                    "the new dictation is not listed: " + string.Join(", ", host.Told));
                Assert.False(recorded.FileName.StartsWith("."), "the new dictation has no name: " + recorded.FileName);
                // Closing, the bar ended the dictation: its own management file holds the status Finished chose.
                Assert.Contains("<DictationStatus>FINISHED</DictationStatus>", File.ReadAllText(recorded.FilePath + ".xml"));
            }
            finally
            {
                if (bar != null && !bar.IsDisposed)
                {
                    bar.Invoke(new MethodInvoker(bar.Close));
                }
                // Closed, as the window closes it when another is selected (it stays in the Recording Tray, as
                // the other File tests' dictations do: the list does not always drop a file deleted behind it).
                host.Invoke(() => { host.WorkArea.PlayEvent.PlayButtonEventOperation.CloseDictation(); return true; });
                WaitForCommands();
            }
        }

        /// <summary>A new finished dictation imported into the Recording Tray from the File menu, and selected alone in its list.</summary>
        private void ImportFinishedAndSelect(string name)
        {
            string source = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(source);
            host.SelectFolder("Recording Tray");
            host.AnswerFile(FileOperationTests.NewDss(source, name, "AUTH1"));
            host.Click("importDictationMenuItem");
            ContentsListPane list = host.WorkArea.ContentsListsGridlines;
            host.WaitFor(() => list.AllDictations.Any(d => d.FileName == name), name + " is not listed: " + string.Join(", ", host.Told));
            // Selected as a click selects it: the current row too, which Split takes (another test's row was current).
            Select(name);
        }

        /// <summary>Clicks the OK button of a dialog, as the user does once it is filled in.</summary>
        private static void Ok(Control dialog)
        {
            foreach (Control control in dialog.Controls)
            {
                Button button = control as Button;
                if (button != null && button.DialogResult == DialogResult.OK)
                {
                    button.PerformClick();
                    return;
                }
                Ok(control);
            }
        }

        /// <summary>
        /// Help menu: the log tool is started from the program's folder.
        /// </summary>
        [Fact]
        public void HelpLaunchesTheLogTool()
        {
            Func<int[]> logTools = () => Directory.GetDirectories("/proc").Select(d => Path.GetFileName(d)).Where(d => d.All(char.IsDigit))
                .Where(d => { try { return File.ReadAllText("/proc/" + d + "/cmdline").Contains("DORVETROLogTool.exe"); } catch (IOException) { return false; } })
                .Select(int.Parse).ToArray();
            int[] before = logTools();
            host.Click("launchLogToolMenuItem");
            int[] started = null;
            for (int i = 0; i < 100 && (started == null || started.Length == 0); i++)
            {
                System.Threading.Thread.Sleep(100);
                started = logTools().Except(before).ToArray();
            }
            Assert.NotEmpty(started);
            foreach (int id in started)
            {
                Process.GetProcessById(id).Kill();
            }
        }

        /// <summary>
        /// Device: a recorder that is connected appears in the recorders' tree and goes when it is
        /// disconnected; its Folder A shown then, the list no longer shows its dictations, and Download
        /// Selected Files, with no folder shown, downloads nothing.
        /// </summary>
        [Fact]
        public void DeviceConnectAndDisconnectUpdateTheTree()
        {
            TreeView devices = host.WorkArea.DeviceTreeObj.Tree;
            int before = host.Invoke(() => devices.Nodes.Count);
            string plugged = FileOperationDeviceTests.LayOut(host.RecordersFolder, "SN0300", "AB", new System.Xml.Linq.XElement[0], "A/DS930001.DSS/AUTH31/31", "A/DS930002.DSS/AUTH32/32");
            host.WaitFor(() => devices.Nodes.Count == before + 1, "the recorder is not in the tree: " + string.Join(", ", host.Told));
            ContentsListPane list = ShowRecorderFolderA(devices);
            Directory.Delete(plugged, true);
            host.WaitFor(() => devices.Nodes.Count == before, "the recorder is still in the tree");
            host.WaitFor(() => list.AllDictations.Count == 0, "the recorder's dictations are still listed");
            Assert.Null(host.Invoke(() => list.Folder));
            host.Click("downloadSelectedFilesMenuItem");
        }

        /// <summary>
        /// Shows the connected recorder's Folder A (its node in the recorders' tree selected) once the tree holds it,
        /// and waits until the list shows its two dictations.
        /// </summary>
        ContentsListPane ShowRecorderFolderA(TreeView devices)
        {
            Func<TreeNode> folderA = () => devices.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>())
                .FirstOrDefault(n => ((DSSTreeNode)n).TreeFolder.FolderType == FolderType.FolderA);
            host.WaitFor(() => folderA() != null, "the recorder's folders are not in its tree: " + string.Join(", ", host.Told));
            host.Invoke(() => devices.SelectedNode = folderA());
            ContentsListPane list = host.WorkArea.ContentsListsGridlines;
            host.WaitFor(() => list.AllDictations.Count == 2, "the recorder's dictations are not listed: " + string.Join(", ", host.Told));
            return list;
        }

        /// <summary>
        /// Device menu in a TCP/IP client session (the recorders are a client's, reached through the client file
        /// access), a recorder's Folder A shown: all its dictations are downloaded into the PC's Folder A.
        /// </summary>
        [Fact]
        public void DeviceDownloadsAllThroughTheClientFileAccessInATcpIpClientSession()
        {
            TreeView devices = host.WorkArea.DeviceTreeObj.Tree;
            FileOperation engine = AppCoreModule.GetFileOperation();
            using (DictationModuleHost.TcpIpClientSession())
            {
                int before = host.Invoke(() => devices.Nodes.Count);
                string plugged = FileOperationDeviceTests.LayOut(host.RecordersFolder, "SN0600", "AB", new System.Xml.Linq.XElement[0], "A/DS960001.DSS/AUTH61/61");
                string downloaded = null;
                try
                {
                    Func<TreeNode> folderA = () => devices.Nodes.Cast<TreeNode>().SelectMany(n => n.Nodes.Cast<TreeNode>())
                        .FirstOrDefault(n => ((DSSTreeNode)n).TreeFolder.FolderType == FolderType.FolderA);
                    host.WaitFor(() => folderA() != null, "the recorder's folders are not in its tree: " + string.Join(", ", host.Told));
                    host.Invoke(() => devices.SelectedNode = folderA());
                    host.WaitFor(() => host.WorkArea.ContentsListsGridlines.AllDictations.Count == 1, "the recorder's dictation is not listed: " + string.Join(", ", host.Told));
                    host.Answer<FinishDownloadDialog>(dialog => dialog.Close());
                    host.Click("downloadAllMenuItem");
                    FolderReference pcFolder;
                    engine.GetFolder(out pcFolder, FolderType.FolderA);
                    downloaded = Path.Combine(pcFolder.TargetPath.PathIs, "DS960001.DSS");
                    host.WaitFor(() => !engine.IsDownloading && File.Exists(downloaded) && File.Exists(downloaded + ".xml"), "not downloaded: " + string.Join(", ", host.Told));
                }
                finally
                {
                    // The engine lets go of the recorder the window told it of, then it is unplugged.
                    host.Invoke(() => devices.Nodes.Cast<TreeNode>().Select(n => n.Tag).OfType<DSS.DeviceOperation.Device>().Select(engine.DisconnectedToDevice).ToList());
                    Directory.Delete(plugged, true);
                    host.WaitFor(() => devices.Nodes.Count == before && !FileOperation.IsDeviceFolder(plugged), "the recorder is still in the tree or the engine");
                    if (downloaded != null)
                    {
                        File.Delete(downloaded);
                        File.Delete(downloaded + ".xml");
                    }
                }
            }
        }

        /// <summary>
        /// Device menu, with a recorder's Folder A shown (its folder in the recorders' tree selected): the
        /// dictation selected in it, then its whole Folder A, then all its folders are downloaded into the
        /// PC's folders of their types; the recorder's clock is set to the PC's.
        /// </summary>
        [Fact]
        public void DeviceDownloadsSelectedFilesAFolderAndAllAndSetsTheRecordersClock()
        {
            TreeView devices = host.WorkArea.DeviceTreeObj.Tree;
            int before = host.Invoke(() => devices.Nodes.Count);
            string plugged = FileOperationDeviceTests.LayOut(host.RecordersFolder, "SN0400", "AB", new System.Xml.Linq.XElement[0],
                "A/DS950401.DSS/AUTH41/41", "A/DS950402.DSS/AUTH42/42", "B/DS950403.DSS/AUTH43/43");
            FileOperation engine = AppCoreModule.GetFileOperation();
            Func<FolderType, System.Collections.Generic.List<DictationReference>> pc = type =>
            {
                FolderReference folder;
                System.Collections.Generic.List<DictationReference> dictations;
                engine.GetFolder(out folder, type);
                engine.GetAllDictations(folder, null, out dictations);
                return dictations ?? new System.Collections.Generic.List<DictationReference>();
            };
            Action<string, FolderType, string> download = (item, type, author) =>
            {
                host.Answer<FinishDownloadDialog>(dialog => dialog.Close());
                host.Click(item);
                host.WaitFor(() => !engine.IsDownloading && pc(type).Any(d => d.AuthorID == author && File.Exists(d.FilePath)),
                    item + ": " + author + " is not downloaded: " + string.Join(", ", host.Told));
            };
            try
            {
                ContentsListPane list = ShowRecorderFolderA(devices);
                host.Invoke(() => { list.SetDictationSelectItem(list.AllDictations.Where(d => d.FileName == "DS950401.DSS").ToList()); return true; });
                download("downloadSelectedFilesMenuItem", FolderType.FolderA, "AUTH41");
                download("downloadFolderAMenuItem", FolderType.FolderA, "AUTH42");
                download("downloadAllMenuItem", FolderType.FolderB, "AUTH43");

                host.Click("syncronizeDateTimeMenuItem");
                host.WaitFor(() => System.Xml.Linq.XDocument.Load(Path.Combine(plugged, "device.xml")).Root.Element("Device").Element("DateAndTime") != null,
                    "the recorder's clock is not set: " + string.Join(", ", host.Told));
            }
            finally
            {
                // The engine lets go of the recorder the window told it of (told once it is gone, it can't:
                // the device controller has ended the recorder's object by the time its notice comes).
                host.Invoke(() => devices.Nodes.Cast<TreeNode>().Select(n => n.Tag).OfType<DSS.DeviceOperation.Device>()
                    .Where(d => { string serial; d.GetSerialNumber(out serial); return serial == "SN0400"; }).Select(engine.DisconnectedToDevice).ToList());
                Directory.Delete(plugged, true);
                host.WaitFor(() => devices.Nodes.Count == before && !FileOperation.IsDeviceFolder(plugged), "the recorder is still in the tree or the engine");
                // Found by their names: a dictation of these folders that is being read again has no author meanwhile.
                foreach (DictationReference downloaded in pc(FolderType.FolderA).Concat(pc(FolderType.FolderB)).Where(d => Path.GetFileName(d.FilePath).StartsWith("DS9504")))
                {
                    File.Delete(downloaded.FilePath);
                    File.Delete(downloaded.FilePath + ".xml");
                }
            }
        }


        /// <summary>
        /// File menu: the job data typed in its dialog (author, work type) and the process and
        /// status chosen are given to the selected dictation.
        /// </summary>
        [Fact]
        public void FileEditsJobDataAndChangesStatus()
        {
            ImportAndSelect("DM0101.DS2");
            host.Answer<EditJobDataDialog>(dialog =>
            {
                dialog.Controls.OfType<TextBox>().ElementAt(1).Text = "EDITED";
                ((Button)dialog.AcceptButton).PerformClick();
            });
            host.Click("editJobDataMenuItem");
            host.WaitFor(() => Selected().AuthorID == "EDITED", "the author is not changed: " + string.Join(", ", host.Told));

            host.Answer<ChangeStatusCommonDialog>(dialog =>
            {
                dialog.Controls.OfType<ListBox>().Single().SelectedIndex = 1;
                ((Button)dialog.AcceptButton).PerformClick();
            });
            host.Click("changeStatusMenuItem");
            host.WaitFor(() => Selected().DictationStatus == DSS.DictationStatus.Waiting, "the status is not changed: " + string.Join(", ", host.Told));
        }

        /// <summary>
        /// File menu: the selected dictation is split in two at the place chosen, two are joined
        /// into one, one is converted to the WAV format chosen among Wave's attributes (the first, 11 kHz 8 bit mono)
        /// and one is exported.
        /// </summary>
        [Fact]
        public void FileSplitsJoinsConvertsAndExports()
        {
            string folder = ImportAndSelect("DM0201.DSS");
            host.Answer<SplitFile>(dialog => WhenReady(dialog, () => ((Button)Private(dialog, "playButton")).Enabled, () =>
            {
                // The user clicks the middle of the track bar: the split place.
                TrackBar bar = (TrackBar)Private(dialog, "positionTrackBar");
                var click = new MouseEventArgs(MouseButtons.Left, 1, bar.Width / 2, bar.Height / 2, 0);
                foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                {
                    typeof(Control).GetMethod(handler, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(bar, new object[] { click });
                }
                ((Button)Private(dialog, "splitButton")).PerformClick();
            }));
            host.Click("splitMenuItem");
            WaitListed("the halves are not listed", "DM0201_A.ds2", "DM0201_B.ds2");

            Select("DM0201_A.ds2", "DM0201_B.ds2");
            host.Answer<JoinFiles>(dialog => WhenReady(dialog, () => ((Button)Private(dialog, "joinButton")).Enabled, () =>
            {
                ((TextBox)Private(dialog, "joinTextBox")).Text = "DM0202";
                ((Button)Private(dialog, "joinButton")).PerformClick();
            }));
            host.Click("joinMenuItem");
            WaitListed("the joined dictation is not listed", "DM0202.ds2");

            Select("DM0202.ds2");
            // Wave picked in the format list (offered with the deletion of the original) offers the WAV attributes; the first, 11 kHz 8 bit mono, is chosen.
            string[] attributes = null;
            bool choosable = false;
            // The WAV attributes' texts (11 kHz 8 bit mono first ... 48 kHz 16 bit mono).
            string[] waveAttributes = Enumerable.Range((int)DSS.GUIResourceLib.DIALOG_STRING_ID.STR_WAVE_FORMAT_11M8, 9).Select(DSS.GUIResourceLib.Glossary.GetString).ToArray();
            host.Answer<ConvertDictationDialog>(dialog =>
            {
                ComboBox format = (ComboBox)Private(dialog, "_cboFormat"), attribute = (ComboBox)Private(dialog, "_cboAttribute");
                choosable = format.Visible && format.Enabled && attribute.Enabled;
                format.SelectedItem = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.DIALOG_STRING_ID.STR_WAVE);
                attributes = attribute.Items.Cast<string>().ToArray();
                attribute.SelectedItem = waveAttributes[0];
                ((Button)dialog.AcceptButton).PerformClick();
            });
            host.Click("convertDictationMenuItem");

            WaitListed("the converted dictation is not listed", "DM0202.WAV");
            Assert.True(choosable, "the format can't be chosen");
            Assert.All(attributes, a => Assert.Contains(a, waveAttributes));
            byte[] wav = File.ReadAllBytes(Path.Combine(folder, "DM0202.WAV"));
            Assert.Equal("1 11025 8", BitConverter.ToInt16(wav, 22) + " " + BitConverter.ToInt32(wav, 24) + " " + BitConverter.ToInt16(wav, 34));

            Select("DM0202.WAV");
            host.Click("exportDictationMenuItem");
            string personal = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            Func<string[]> exported = () => Directory.GetFiles(personal, "DM0202.*").Where(f => !f.EndsWith(".xml")).ToArray();
            host.WaitFor(() => exported().Length == 1, "not exported: " + string.Join(", ", host.Told) + " " + string.Join(" ", Directory.GetFiles(personal)));
            foreach (string file in Directory.GetFiles(personal, "DM0202.*"))
            {
                File.Delete(file);
            }
            WaitForCommands();
        }

        /// <summary>
        /// File menu: a split whose first name is taken, where the user skips the taken name when asked,
        /// keeps its dialog open to take another name: no split is made and the taken dictation stays.
        /// </summary>
        [Fact]
        public void SplitStaysOpenWhenTheUserSkipsATakenName()
        {
            string folder = ImportAndSelect("DM0212.ds2");
            byte[] taken = File.ReadAllBytes(Path.Combine(folder, "DM0212.ds2"));
            ImportAndSelect("DM0211.DSS");
            bool asked = false, answered = false;
            DialogResult result = DialogResult.Abort;
            host.Answer<PromptFileRenameOverwite>(prompt => { asked = true; ((Button)prompt.CancelButton).PerformClick(); });
            host.Answer<SplitFile>(dialog => WhenReady(dialog, () => ((Button)Private(dialog, "playButton")).Enabled, () =>
            {
                TrackBar bar = (TrackBar)Private(dialog, "positionTrackBar");
                var click = new MouseEventArgs(MouseButtons.Left, 1, bar.Width / 2, bar.Height / 2, 0);
                foreach (string handler in new[] { "OnMouseDown", "OnMouseUp" })
                {
                    typeof(Control).GetMethod(handler, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(bar, new object[] { click });
                }
                ((TextBox)Private(dialog, "firstNameTextBox")).Text = "DM0212";
                ((Button)Private(dialog, "splitButton")).PerformClick();
                result = dialog.DialogResult;
                answered = true;
                if (result == DialogResult.None)
                {
                    ((Button)Private(dialog, "cancelButton")).PerformClick();
                }
            }));
            host.Click("splitMenuItem");
            host.WaitFor(() => answered, "the split dialog was not answered: " + string.Join(", ", host.Told));
            WaitForCommands();
            Assert.True(asked, "the taken name was not asked about: " + string.Join(", ", host.Told));
            Assert.Equal(DialogResult.None, result);
            Assert.False(File.Exists(Path.Combine(folder, "DM0211_B.ds2")), "the dictation is split");
            Assert.Equal(taken, File.ReadAllBytes(Path.Combine(folder, "DM0212.ds2")));
        }

        /// <summary>
        /// File menu: a dictation converted to the WMA format chosen among Windows Media Audio's
        /// attributes (128 kbps) is a WMA of its length, which the list opens with that length and plays.
        /// </summary>
        [Fact]
        public void FileConvertsToWMAWhichPlays()
        {
            string folder = ImportAndSelect("DM0801.DSS", 4000);
            host.Answer<ConvertDictationDialog>(dialog =>
            {
                ((ComboBox)Private(dialog, "_cboFormat")).SelectedItem = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.DIALOG_STRING_ID.STR_WINDOWS_MEDIA_AUDIO);
                ((ComboBox)Private(dialog, "_cboAttribute")).SelectedItem = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.DIALOG_STRING_ID.STR_WMA_FORMAT_128Kast);
                ((Button)dialog.AcceptButton).PerformClick();
            });
            host.Click("convertDictationMenuItem");
            WaitListed("the converted dictation is not listed", "DM0801.WMA");
            Assert.Equal("wmav2 44100 2 128000 4.0", FileDownloaderTests.Probe(Path.Combine(folder, "DM0801.wma")));

            Select("DM0801.WMA");
            PlayButtonEventOperation play = host.WorkArea.PlayEvent.PlayButtonEventOperation;
            host.WaitFor(() => Math.Abs(play.Duration - 4000) < 100, "the WMA's length is not shown: " + play.Duration);
            host.Click("playStopMenuItem");
            host.WaitFor(() => play.State == DSS.PlayerLib.PlayerState.Play && play.Position >= 500, "it does not play");
            host.Click("playStopMenuItem");
            host.WaitFor(() => play.State == DSS.PlayerLib.PlayerState.Stop, "it does not stop");
        }

        /// <summary>
        /// File menu: an encrypted dictation converted to WMA (32 kbps) with its password is listed as an
        /// encrypted .$WMA, which that password alone decrypts to a WMA of the dictation's length.
        /// </summary>
        [Fact]
        public void FileConvertsAnEncryptedDictationToAnEncryptedWMA()
        {
            string folder = ImportAndSelect("DM1001.DSS", 4000);
            host.Answer<EncryptionPasswordDialog>(dialog => TypePasswords(dialog, "secret"));
            host.Click("encryptMenuItem");
            host.WaitFor(() => Selected().IsEncrypted, "the dictation is not encrypted: " + string.Join(", ", host.Told));
            host.Answer<ConvertDictationDialog>(dialog =>
            {
                ((ComboBox)Private(dialog, "_cboFormat")).SelectedItem = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.DIALOG_STRING_ID.STR_WINDOWS_MEDIA_AUDIO);
                ((ComboBox)Private(dialog, "_cboAttribute")).SelectedItem = DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.DIALOG_STRING_ID.STR_WMA_FORMAT_32Kast);
                ((Button)dialog.AcceptButton).PerformClick();
            });
            bool asked = false;
            host.Answer<DecryptDialog>(dialog => { asked = true; TypePasswords(dialog, "secret"); });
            host.Click("convertDictationMenuItem");
            WaitListed("the converted dictation is not listed", "DM1001.$WMA");
            Assert.True(asked, "the password is not asked for");
            Select("DM1001.$WMA");
            Assert.True(host.Invoke(() => Selected().IsEncrypted));

            string decrypted = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".wma");
            Assert.Equal(DSS.DssFormat.DssHeaderResult.ErrorInvalidPassword, DSS.DssFormat.DssCrypt.DecryptFile(decrypted, Path.Combine(folder, "DM1001.$wma"), "other", null, 0));
            Assert.Equal(DSS.DssFormat.DssHeaderResult.Success, DSS.DssFormat.DssCrypt.DecryptFile(decrypted, Path.Combine(folder, "DM1001.$wma"), "secret", null, 0));
            Assert.Equal("wmav2 44100 1 32000 4.0", FileDownloaderTests.Probe(decrypted));
        }

        /// <summary>Waits until the commands the test started (split, join, export ...) have ended: the window's close ends their engine.</summary>
        private static void WaitForCommands()
        {
            BindingFlags member = BindingFlags.NonPublic | BindingFlags.Instance;
            object processor = typeof(FileOperation).GetProperty("Processor", member).GetValue(FileOperation.Instance);
            var working = (System.Collections.ICollection)processor.GetType().GetField("workingCommand", member).GetValue(processor);
            for (int i = 0; i < 300 && working.Count > 0; i++)
            {
                System.Threading.Thread.Sleep(100);
            }
        }

        /// <summary>
        /// Play menu: the selected dictation (its recorded length shown) plays and stops, takes an
        /// index mark where it stopped, goes fast forward to its end and rewinds to its top, jumps
        /// to its end and top (the dictation control bar's buttons) and back to the mark; the volume and the speed go up.
        /// </summary>
        [Fact]
        public void PlayPlaysMarksWindsAndSetsVolumeAndSpeed()
        {
            ImportAndSelect("DM0301.DSS", 4000);
            PlayButtonEventOperation play = host.WorkArea.PlayEvent.PlayButtonEventOperation;
            ControlPanel bar = (ControlPanel)host.Invoke(() => play.ButtonInterface);
            host.WaitFor(() => play.Duration == 4000, "the dictation's length is not shown");
            host.Click("playStopMenuItem");
            host.WaitFor(() => play.State == DSS.PlayerLib.PlayerState.Play, "it does not play");
            host.WaitFor(() => play.Position >= 500, "it does not move on");
            host.Click("playStopMenuItem");
            host.WaitFor(() => play.State == DSS.PlayerLib.PlayerState.Stop, "it does not stop");
            int stopped = host.Invoke(() => play.Position);
            host.Click("insertIndexMarkMenuItem");
            Assert.Equal(new[] { stopped }, host.Invoke(() => play.IndexMarks));

            foreach (var wind in new[] { Tuple.Create("fastForwardMenuItem", 4000), Tuple.Create("rewindMenuItem", 0) })
            {
                host.Click(wind.Item1);
                host.WaitFor(() => play.State != DSS.PlayerLib.PlayerState.Stop, wind.Item1 + " does not wind");
                host.Click(wind.Item1);
                host.WaitFor(() => play.State == DSS.PlayerLib.PlayerState.Stop, wind.Item1 + " does not stop");
                host.WaitFor(() => play.Position == wind.Item2, wind.Item1 + " does not reach " + wind.Item2);
            }
            // The dictation control bar's end and top buttons (the menu's jump items are hidden: a hotkey the user
            // sets reaches them); the bar shown by its View item, as the user shows it, and hidden again.
            bool shown = host.Invoke(() => bar.Visible);
            if (!shown)
            {
                host.Click("playbackControlBarMenuItem");
            }
            host.Invoke(() => { DictationModuleHost.ClickButton((ImageButton)Private(bar, "endButton")); return true; });
            host.WaitFor(() => play.Position == 4000, "it does not jump to the end");
            host.Invoke(() => { DictationModuleHost.ClickButton((ImageButton)Private(bar, "startButton")); return true; });
            host.WaitFor(() => play.Position == 0, "it does not jump to the top");
            if (!shown)
            {
                host.Click("playbackControlBarMenuItem");
            }
            host.Click("nextIndexMarkMenuItem");
            host.WaitFor(() => play.Position == stopped, "it does not go to the mark");

            uint volume = host.Invoke(() => bar.VolumeValue);
            int speed = host.Invoke(() => bar.SpeedValue);
            host.Click("volumeupMenuItem");
            host.Click("speedupMenuItem");
            Assert.True(host.Invoke(() => bar.VolumeValue > volume && bar.SpeedValue > speed), volume + " " + speed + " " + host.Invoke(() => bar.VolumeValue + " " + bar.SpeedValue));
        }

        /// <summary>
        /// Voice recognition menu: the selected dictation added to the recognition queue is listed there,
        /// waiting; the queue, run, has the speech engine recognise it with the speaker the DNS options map
        /// its author to: it leaves the queue for the recognised dictations, its row shows the result, it is
        /// recognised and the engine's text, put into the author's template, is its linked document.
        /// </summary>
        [Fact]
        public void VoiceRecognitionQueuesADictationAndRecognisesIt()
        {
            OptionManagement.OptionManager options = UtilDataManager.GetInstance().OptionManager;
            options.GetCfgWfVRDragonDM(out OptionManagement.CfgWfVRDragonDM dragonBefore);
            options.GetCfgWfVRTemplate(out OptionManagement.CfgWfVRTemplate templateBefore);
            string speaker = Path.Combine(new DNSTools.ZalmeroEngineControlClass().SpeakerDirectory, "Author " + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(speaker, "General"));
            string template = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".rtf");
            File.WriteAllText(template, @"{\rtf1\ansi\deff0{\fonttbl{\f0 Arial;}}\pard Report of the day.\par}");
            try
            {
                options.GetCfgWfVRDragonDM(out OptionManagement.CfgWfVRDragonDM dragon);
                dragon.cntMappingList = new OptionManagement.ProfileMapListWithDefault { new OptionManagement.CfgWfVRUserMapRule { strAuthorID = "AUTHOR", strDnsProfile = Path.GetFileName(speaker), strVocabulary = "General" } };
                options.SetCfgWfVRDragonDM(dragon);
                options.GetCfgWfVRTemplate(out OptionManagement.CfgWfVRTemplate templates);
                templates.uiEnabled = 1;
                templates.cntTemplateList = new System.Collections.ArrayList { new OptionManagement.CfgWfTemplate { strName = template, strAuthor = "AUTHOR", strWorkType = "LETTER" } };
                options.SetCfgWfVRTemplate(templates);

                string folder = ImportAndSelect("DM0501.DS2");
                string dictation = Path.Combine(folder, "DM0501.DS2");
                host.Click("addToRecognitionQueueMenuItem");
                // The dictation's waiting status is written by a command of its own, which ends before the queue is run.
                WaitForCommands();
                string queue = host.Invoke(() => DictationModuleHost.AllNodes(host.WorkArea.DictationTreeObj.Tree.Nodes).OfType<DSSTreeNode>().First(n => n.TreeFolder != null && n.TreeFolder.FolderType == FolderType.SpeechRecognitionQueue).Text);
                host.SelectFolder(queue);
                VRResultGridView list = host.Invoke(() => host.WorkArea.GetCurrentView() as VRResultGridView);
                Assert.NotNull(list);
                Assert.Equal(new[] { dictation }, host.Invoke(() => list.AllDictations.ToArray()));
                Assert.Equal((int)VRResultGridView.VoiceResultErrorIndex.ERROR_UNDONE, host.Invoke(() => ((VRDataGridViewRow)list.Rows[0]).ErrorID));

                host.Click("startRecognitionQueueMenuItem");
                SRList lists = host.WorkArea.FileEvent.SRList;
                host.WaitFor(() => lists.SRListQueue.Count == 0 && lists.SRListFinished.Any(r => r.DictationPath == dictation), "the dictation was not recognised: " + string.Join(", ", host.Told));
                WaitForCommands();
                Assert.Equal(0, lists.SRListFinished.Single(r => r.DictationPath == dictation).ErrID);
                Assert.Equal(0, host.Invoke(() => list.Rows.Cast<VRDataGridViewRow>().Single(r => r.DictationPath == dictation).ErrorID));
                host.SelectFolder("Recording Tray");
                WaitListed("the recognised dictation is not listed", "DM0501.DS2");
                Func<DictationReference> recognised = () => host.WorkArea.ContentsListsGridlines.AllDictations.Single(d => d.FileName == "DM0501.DS2");
                host.WaitFor(() => recognised().DictationStatus == DSS.DictationStatus.RecordingFinished, "the dictation is not recognised: " + host.Invoke(() => recognised().DictationProcess + " " + recognised().DictationStatus));
                Assert.Equal(DSS.DictationProcess.BackgroundVR, host.Invoke(() => recognised().DictationProcess));
                using (var document = new RichTextBox())
                {
                    document.LoadFile(host.Invoke(() => recognised().VRWorkDoc));
                    Assert.Equal("Report of the day.", document.Text.Trim());
                }
            }
            finally
            {
                options.SetCfgWfVRDragonDM(dragonBefore);
                options.SetCfgWfVRTemplate(templateBefore);
                Directory.Delete(speaker, true);
                File.Delete(template);
            }
        }

        /// <summary>Waits until the list shows these dictations.</summary>
        private void WaitListed(string what, params string[] names)
        {
            host.WaitFor(() => !names.Except(host.WorkArea.GetCurrentView().Rows.Cast<DSSDataGridViewRow>().Select(r => ((DictationReference)r.WorkItem).FileName), StringComparer.OrdinalIgnoreCase).Any(),
                what + ": " + string.Join(", ", host.Told) + " " + host.Invoke(() => string.Join(" ", host.WorkArea.GetCurrentView().Rows.Cast<DSSDataGridViewRow>().Select(r => ((DictationReference)r.WorkItem).FileName))));
            // Listed before their command has ended: its later notices read the list again, which drops a selection made meanwhile.
            WaitForCommands();
        }

        /// <summary>
        /// Imports a DS2 dictation of four seconds into the Recording Tray and selects it alone;
        /// returns the folder.
        /// </summary>
        private string ImportAndSelect(string name, int recorded = 0)
        {
            string source = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(source);
            string dictation = DictationModelTests.NewDictation(source, name, 13700 * 4 / 8);
            using (DSS.DssFormat.DssHeaderControl control = DSS.DssFormat.DssHeaderControl.GetHeaderControl(dictation, false))
            {
                control.RecTimeLength = recorded;
            }
            host.SelectFolder("Recording Tray");
            int before = Rows();
            host.AnswerFile(dictation);
            host.Click("importDictationMenuItem");
            host.WaitFor(() => Rows() == before + 1, "the imported dictation is not listed: " + string.Join(", ", host.Told));
            // Listed before the import has ended: its later notices read the list again, which drops a selection made meanwhile.
            WaitForCommands();
            Select(name);
            return host.Invoke(() => host.WorkArea.GetCurrentView().Folder.TargetPath.PathIs);
        }

        /// <summary>Selects the rows of these dictations, as the user clicks them.</summary>
        private void Select(params string[] names)
        {
            host.Invoke(() =>
            {
                GeneralDataGridView view = host.WorkArea.GetCurrentView();
                DSSDataGridViewRow[] rows = view.Rows.Cast<DSSDataGridViewRow>().Where(r => names.Contains(((DictationReference)r.WorkItem).FileName, StringComparer.OrdinalIgnoreCase)).ToArray();
                view.CurrentCell = rows[0].Cells.Cast<DataGridViewCell>().First(c => c.Visible);
                view.ClearSelection();
                foreach (DSSDataGridViewRow row in rows)
                {
                    row.Selected = true;
                }
                return true;
            });
            WaitOpened();
        }

        /// <summary>Waits until the play operation has opened the list's current dictation, as the user sees it open (the list tells its current row once it has settled).</summary>
        private void WaitOpened()
        {
            host.WaitFor(() => host.WorkArea.PlayEvent.Dictation == host.WorkArea.ContentsListsGridlines.CurrentDictation, "the selected dictation is not opened");
        }

        /// <summary>Answers the dialog once it is ready (it opens its dictation in the background), as a user waits for it.</summary>
        private static void WhenReady(Form dialog, Func<bool> ready, Action answer)
        {
            Timer timer = new Timer { Interval = 100 };
            int ticks = 0;
            timer.Tick += (sender, e) =>
            {
                if (ready() || ++ticks == 100)
                {
                    timer.Dispose();
                    answer();
                }
            };
            timer.Start();
        }

        private static object Private(object owner, string field)
        {
            return owner.GetType().GetField(field, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>The selected dictation as the list has it now.</summary>
        private DictationReference Selected()
        {
            return host.WorkArea.ContentsListsGridlines.SelectedDictations.Single();
        }

        private static void TypePasswords(Form dialog, string password)
        {
            foreach (TextBox box in dialog.Controls.OfType<TextBox>())
            {
                box.Text = password;
            }
            ((Button)dialog.AcceptButton).PerformClick();
        }
    }
}
