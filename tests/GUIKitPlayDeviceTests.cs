using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DSS;
using DSS.CommonGUILib;
using DSS.DeviceOperation;
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using DSS.PlayerLib;
using DSS.GUIControlLib.OptionDialog;
using MimeKit;
using Microsoft.Win32;
using OptionManagement;
using Tests.Helpers;
using Xunit;
using FolderType = DSS.FileOperationLib.FolderType;
using ResultCode = DSS.ResultCode;

namespace Tests
{
    /// <summary>
    /// 041's main-window kit as the dictation module joins it: UtilDataManager over 017's default
    /// settings of the test's home, the event operations over the engine (018's FileOperation) on
    /// its UI thread: playback, download from a recorder, hotkeys, the licence check, sending by mail
    /// and FTP from the Tools menu.
    /// </summary>
    [Collection("FileOperation")]
    public class GUIKitPlayDeviceTests : IDisposable
    {
        private static readonly FieldInfo kitEngine = typeof(AppCoreModule).GetField("fileOperation", BindingFlags.NonPublic | BindingFlags.Static);

        /// <summary>
        /// The play operations of the tests, which live to the end of the process with their players, as the
        /// program's do: a player's end (its finalizer too) finalizes the DSS header library and the loggers.
        /// </summary>
        private static readonly List<PlayEventOperation> players = new List<PlayEventOperation>();

        private readonly FileOperationHost host;
        private readonly string source = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        private readonly object engineBefore = kitEngine.GetValue(null);
        private readonly bool settingsMade = UtilDataManager.GetInstance() == null;

        /// <summary>
        /// Puts back the handlers of the settings' updates, the engine's and the recorders' events as they
        /// were: the kit's operations add theirs, and not all of them drop them when they are disposed.
        /// </summary>
        private readonly List<Action> handlersBefore = new List<Action>();

        public GUIKitPlayDeviceTests(FileOperationHost host)
        {
            this.host = host;
            Directory.CreateDirectory(this.source);
            Kit(host);
            this.host.Invoke(() =>
            {
                KeepHandlers(typeof(UtilDataManager), null);
                KeepHandlers(typeof(FileOperation), host.Engine);
                KeepHandlers(typeof(DeviceController), host.Recorders());
                return 0;
            });
        }

        /// <summary>
        /// The kit as the module starts it: UtilDataManager on the option profile, and the engine the
        /// module's AppCoreModule hands the event operations (the process's one, the host's).
        /// </summary>
        private static void Kit(FileOperationHost host)
        {
            host.Recorders();
            UtilDataManager.CreateInstance(OptionManagement.ModuleType.DM);
            kitEngine.SetValue(null, host.Engine);
        }

        /// <summary>Notes the handlers of the type's events (its static ones where there is no owner) to be put back.</summary>
        private void KeepHandlers(Type type, object owner)
        {
            BindingFlags kind = owner == null ? BindingFlags.Static : BindingFlags.Instance;
            foreach (EventInfo e in type.GetEvents(BindingFlags.Public | kind))
            {
                FieldInfo field = type.GetField(e.Name, BindingFlags.NonPublic | kind);
                object before = field?.GetValue(owner);
                if (field != null)
                {
                    this.handlersBefore.Add(() => field.SetValue(owner, before));
                }
            }
        }

        /// <summary>The kit ended as the test found it: the handlers, the module's engine and settings.</summary>
        public void Dispose()
        {
            this.host.Invoke(() => { this.handlersBefore.ForEach(restore => restore()); return 0; });
            kitEngine.SetValue(null, this.engineBefore);
            if (this.settingsMade)
            {
                UtilDataManager.DestoryInstance();
            }
        }

        /// <summary>
        /// Ends a play operation as its window's end does, but for its player, which lives on (players):
        /// its dictation closed, its handlers of the engine and its recorders' buttons' operations ended.
        /// </summary>
        private void End(PlayEventOperation play)
        {
            PlayButtonEventOperation player = play.PlayButtonEventOperation;
            FieldInfo wrapper = typeof(PlayButtonEventOperation).GetField("playerWrapper", BindingFlags.NonPublic | BindingFlags.Instance);
            this.host.Invoke(() =>
            {
                player.CloseDictation();
                // Without its player wrapper the operation's end leaves the player alone.
                object kept = wrapper.GetValue(player);
                wrapper.SetValue(player, null);
                play.Dispose();
                wrapper.SetValue(player, kept);
                return 0;
            });
        }

        /// <summary>A DS2 dictation of four seconds (SP: 13700 bit/s) imported into a folder.</summary>
        private DictationReference Import(string name, FolderType type)
        {
            string file = DictationModelTests.NewDictation(this.source, name, 13700 * 4 / 8);
            using (DssHeaderControl header = DssHeaderControl.GetHeaderControl(file, false))
            {
                header.RecTimeLength = 4000;
            }
            return ImportFile(file, type);
        }

        /// <summary>A dictation file imported into a folder.</summary>
        private DictationReference ImportFile(string file, FolderType type)
        {
            FolderReference folder = this.host.Folder(type);
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.ImportFile(new List<string> { file }, folder, false, out spec)).ResultCode);
            return this.host.Dictations(folder).Single(d => d.FileName == Path.GetFileName(file));
        }

        /// <summary>A recorder whose microphone and speaker are the PC's (stubs/AudioProc): the player plays only with a speaker.</summary>
        private void ConnectSpeaker()
        {
            string recorder = Path.Combine(this.host.RecordersFolder, "SPK0001");
            if (Directory.Exists(recorder))
            {
                return;
            }
            string laidOut = Path.Combine(Path.GetTempPath(), "kit-recorder-" + Guid.NewGuid().ToString("N"));
            RecorderTests.LayOut(laidOut, "DS-9500", "SPK0001");
            XDocument device = XDocument.Load(Path.Combine(laidOut, "device.xml"));
            device.Root.Element("Device").Add(new XElement("Microphone", "DS-9500 Microphone"), new XElement("Speaker", "DS-9500 Speaker"));
            device.Save(Path.Combine(laidOut, "device.xml"));
            Directory.Move(laidOut, recorder);
        }

        [Fact]
        public void PlaysADictationOfAFolderStopsMarksItAndTurnsVolumeAndSpeed()
        {
            ConnectSpeaker();
            DictationReference dictation = Import("PLAY0001.DS2", FolderType.FolderA);
            FolderReference folderA = this.host.Folder(FolderType.FolderA);
            // The main window's play operation opens the dictation selected in the list, over the control panel.
            PlayEventOperation play = this.host.Invoke(() =>
            {
                PlayEventOperation operation = new PlayEventOperation();
                // A button's press ends the intro scan (the main window's work area joins them so).
                operation.introStop += operation.IntroScanEnd;
                operation.PlayButtonEventOperation.ButtonInterface = new ControlPanel();
                operation.Folder = folderA;
                operation.Dictation = dictation;
                operation.OpenDictation();
                players.Add(operation);
                return operation;
            });
            PlayButtonEventOperation player = play.PlayButtonEventOperation;
            Assert.Equal(4000, this.host.Invoke(() => player.Duration));

            this.host.Invoke(() => { player.PlayStop(); return 0; });
            Assert.True(SpinWait.SpinUntil(() => this.host.Invoke(() => player.State) == PlayerState.Play, 10000));
            Thread.Sleep(1000);
            int played = this.host.Invoke(() => { int position = player.Position; player.PlayStop(); return position; });
            Assert.Equal(PlayerState.Stop, this.host.Invoke(() => player.State));
            // It stops half a second back (the default automatic backspace).
            int stopped = this.host.Invoke(() => player.Position);
            Assert.InRange(stopped, played - 500, played - 400);

            // An index mark where it stopped, found again from the start.
            this.host.Invoke(() => { player.InsertIndexMark(); return 0; });
            Assert.Equal(new[] { stopped }, this.host.Invoke(() => player.IndexMarks));
            this.host.Invoke(() => { player.JumpToTop(); return 0; });
            Assert.Equal(0, this.host.Invoke(() => player.Position));
            this.host.Invoke(() => { player.NextIndexMark(); return 0; });
            Assert.Equal(stopped, this.host.Invoke(() => player.Position));

            // Volume and speed turned up on the panel reach the player and the user's settings.
            int volume = this.host.Invoke(() => player.VolumeInitValue);
            double speed = this.host.Invoke(() => player.SpeedInitValue);
            this.host.Invoke(() => { player.VolumeUp(); player.SpeedUp(); return 0; });
            Assert.True(this.host.Invoke(() => player.VolumeInitValue) > volume);
            Assert.True(this.host.Invoke(() => player.SpeedInitValue) > speed);
            Assert.Equal((uint)this.host.Invoke(() => player.VolumeInitValue), UtilDataManager.GetInstance().UserOtherSettings.uiVolume);
            End(play);
        }

        private static CfgUsKeyboardCommand Key(KeyboardCommand command, Keys key)
        {
            return new CfgUsKeyboardCommand { uiName = (uint)command, uiStorake = (uint)key };
        }

        [Fact]
        public void HotkeysOfTheKeyboardSettingsRunTheirCommands()
        {
            ConnectSpeaker();
            DictationReference dictation = Import("KEYS0001.DS2", FolderType.FolderB);
            FolderReference folderB = this.host.Folder(FolderType.FolderB);
            // The keys as the keyboard settings page keeps them (play/stop on F9, volume up on Ctrl+F10), saved as the options dialog saves them.
            OptionManager options = UtilDataManager.GetInstance().OptionManager;
            CfgUsKeyboard keyboard, before;
            options.GetCfgUsKeyboard(out keyboard);
            options.GetCfgUsKeyboard(out before);
            keyboard.uiHotKeyEnabled = 1;
            keyboard.cntCategory = new Hashtable
            {
                { "1", new ArrayList { Key(KeyboardCommand.PlayStop, Keys.F9), Key(KeyboardCommand.VolumeUp, Keys.Control | Keys.F10) } },
                { "3", new ArrayList() },
            };
            Assert.Equal(Return.retSuccess, options.SetCfgUsKeyboard(keyboard));
            UtilDataManager.UpdateData();

            // The playback window's hotkeys over its play operation.
            PlayEventOperation play = this.host.Invoke(() =>
            {
                PlayEventOperation operation = new PlayEventOperation();
                operation.introStop += operation.IntroScanEnd;
                operation.PlayButtonEventOperation.ButtonInterface = new ControlPanel();
                operation.PlayButtonEventOperation.GuiHotkey = new GUIHotkeys { PlaybuttonOperation = operation.PlayButtonEventOperation, Type = GUIHotkeyInfo.HotkeyType.PlaybackControl };
                operation.Folder = folderB;
                operation.Dictation = dictation;
                operation.OpenDictation();
                players.Add(operation);
                return operation;
            });
            PlayButtonEventOperation player = play.PlayButtonEventOperation;
            GUIHotkeys hotkeys = player.GuiHotkey;

            Assert.True(this.host.Invoke(() => hotkeys.ExcuteHotKey(Keys.F9)));
            Assert.True(SpinWait.SpinUntil(() => this.host.Invoke(() => player.State) == PlayerState.Play, 10000));
            Assert.True(this.host.Invoke(() => hotkeys.ExcuteHotKey(Keys.F9)));
            Assert.Equal(PlayerState.Stop, this.host.Invoke(() => player.State));
            int volume = this.host.Invoke(() => player.VolumeInitValue);
            Assert.True(this.host.Invoke(() => hotkeys.ExcuteHotKey(Keys.Control | Keys.F10)));
            Assert.True(this.host.Invoke(() => player.VolumeInitValue) > volume);
            // A key the settings give no command does nothing.
            Assert.False(this.host.Invoke(() => hotkeys.ExcuteHotKey(Keys.F10)));
            End(play);
            options.SetCfgUsKeyboard(before);
        }

        [Fact]
        public void TheLicenceCheckRefusesWithoutALicence()
        {
            CommonMethods.LicenseCheckType found = CommonMethods.LicenseType;
            // No licence key registered: the trial licence is asked (its stand-in says the trial is over), and the module runs in its demo state.
            Assert.Equal(CommonMethods.LicenseCheckType.NoData, CommonMethods.LicenseCheck());
            Assert.True(CommonMethods.StartLicenseCheck(OptionManagement.ModuleType.DM));
            Assert.False(LMwrapper.IsFreeTrialLicense);
            Assert.Equal(0, LMwrapper.TrialLicenseRemainingDays);
            Assert.False(CommonMethods.GetLicenseCheck());
            Assert.True(CommonMethods.IsOptionDisable());

            // A licence key the IC licence server (its stand-in) refuses: the start fails with the licence message.
            int port = LocalServer.FreePort();
            using (Process server = Process.Start(new ProcessStartInfo("mono", Path.Combine(WirelessDownloaderHost.RepoBin, "ICLicenseServer.exe") + " " + port) { UseShellExecute = false }))
            {
                try
                {
                    using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Install"))
                    {
                        key.SetValue("LicenseServer", "127.0.0.1");
                        key.SetValue("LicenseServerPort", port);
                    }
                    using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install"))
                    {
                        key.SetValue("LicenseKey", "TYPED-BY-THE-USER");
                    }
                    using (UdpClient probe = new UdpClient())
                    {
                        // the server listens once it answers
                        probe.Client.ReceiveTimeout = 200;
                        SpinWait.SpinUntil(() =>
                        {
                            try
                            {
                                probe.Send(new byte[] { 0x20 }, 1, "127.0.0.1", port);
                                IPEndPoint from = null;
                                return probe.Receive(ref from).Length > 0;
                            }
                            catch (SocketException)
                            {
                                return false;
                            }
                        }, 10000);
                    }
                    Assert.Equal(CommonMethods.LicenseCheckType.IC_LICENSE, CommonMethods.LicenseCheck());
                    // On the window thread, whose message boxes the host tells (another test's window may still be open meanwhile).
                    int toldBefore = this.host.Told.Count;
                    Assert.False(this.host.Invoke(() => CommonMethods.StartLicenseCheck(OptionManagement.ModuleType.DM)));
                    Assert.Equal(new[] { Glossary.GetString(Glossary.LICENSE_KEY) + ": " + Glossary.GetString(Glossary.LICENSE_MESSAGE) }, this.host.Told.Skip(toldBefore));
                    Assert.False(CommonMethods.GetLicenseCheck());
                }
                finally
                {
                    using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install"))
                    {
                        key.DeleteValue("LicenseKey");
                    }
                    // The key read by the check is kept (AppEnvironment): read again, none.
                    DSS.UtilityLib.AppEnvironment.GetLicenseKey(true);
                    using (RegistryKey key = Registry.LocalMachine.CreateSubKey(@"SOFTWARE\Minoza\ODMSR8\Install"))
                    {
                        key.DeleteValue("LicenseServer", false);
                        key.DeleteValue("LicenseServerPort", false);
                    }
                    CommonMethods.LicenseType = found;
                    server.Kill();
                    server.WaitForExit();
                }
            }
        }

        [Fact]
        public void DownloadsTheDictationsSelectedInARecordersFolderIntoThePCsFolder()
        {
            FileOperationDeviceTests recorders = new FileOperationDeviceTests(this.host);
            recorders.LayOut("SN0300", "A", new XElement[0], "A/DS950301.DSS/AUTH3/31");
            Device recorder;
            FolderReference recorderA = recorders.Connect("SN0300", out recorder).SubFolders.Single(f => f.FolderType == FolderType.FolderA);
            // The recorder's folder A selected in the tree fills the list pane; its dictations selected there are downloaded.
            ContentsListPane list = null;
            DeviceEventOperation device = this.host.Invoke(() =>
            {
                list = new ContentsListPane();
                list.DSSTreeView_AfterSelect(null, new TreeViewEventArgs(new DSSTreeNode { TreeFolder = recorderA, TreeDevice = recorder }));
                list.SetDictationSelectItem(list.AllDictations);
                return new DeviceEventOperation { ContentList = list };
            });
            Assert.Equal(new[] { "DS950301.DSS" }, this.host.Invoke(() => list.SelectedDictations.Select(d => d.FileName).ToArray()));

            this.host.Answer<FinishDownloadDialog>(dialog => dialog.Close());
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => { spec = null; device.DownloadSelectedFiles(); return ResultCode.SUCCESS; }, AsyncCommand.DownloadFilesFromDevice).ResultCode);
            DictationReference downloaded = this.host.Dictations(this.host.Folder(FolderType.FolderA)).Single(d => d.AuthorID == "AUTH3");
            Assert.True(File.Exists(downloaded.FilePath));
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => { device.Dispose(); list.Dispose(); return this.host.Engine.DisconnectedToDevice(recorder); }));
        }

        /// <summary>The list pane of a folder selected in the tree, one of its dictations selected (the folder may hold other tests' dictations).</summary>
        private ContentsListPane Select(FolderReference folder, string name)
        {
            ContentsListPane list = new ContentsListPane();
            list.DSSTreeView_AfterSelect(null, new TreeViewEventArgs(new DSSTreeNode { TreeFolder = folder }));
            list.SetDictationSelectItem(list.AllDictations.Where(d => d.FileName == name).ToList());
            return list;
        }

        /// <summary>Clicks the OK (send) button of a dialog, as the user does once it is filled in.</summary>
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

        [Fact]
        public void ToolsSendTheSelectedDictationByMailAndByFtpToTheLocalServers()
        {
            string root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(Path.Combine(root, "dss"));
            FolderReference folderD = this.host.Folder(FolderType.FolderD);
            OptionManager options = UtilDataManager.GetInstance().OptionManager;
            using (MailServers servers = new MailServers())
            using (LocalServer ftpServer = new LocalServer("/usr/bin/python3", port => $"-m pyftpdlib -i 127.0.0.1 -p {port} -u dss -P secret -w -d {root}"))
            {
                // The e-mail and FTP profiles of the options' address settings.
                CfgMfEmailProfile mail;
                Assert.Equal(Return.retSuccess, options.CreateCfgMfEmailProfile(out mail));
                mail.strProfileName = "Local";
                mail.uiProfileDefault = (uint)ProfileDefaultSetting.PROFILE_DEFAULT_ON;
                mail.uiProtocol = (uint)Protocol.POP3SMTP;
                mail.strAddress = "dss@example.com";
                mail.strServerInformationIncomming = mail.strServerInformationOutgoing = "127.0.0.1";
                mail.strAccountName = "dss";
                mail.strPassword = "secret";
                CfgMfEmailProfileDetail detail = mail.clsDetail;
                // The local SMTP server takes mail without a log-in.
                detail.uiOutgoingServerValue = 0;
                detail.uiPortSettingSMTPPort = (uint)servers.SmtpPort;
                detail.uiPortSettingPOPPort = (uint)servers.PopPort;
                mail.clsDetail = detail;
                Assert.Equal(Return.retSuccess, options.AddCfgMfEmailProfile(mail));
                CfgMfFTPProfile ftp;
                Assert.Equal(Return.retSuccess, options.CreateCfgMfFTPProfile(out ftp));
                ftp.strProfileName = "LocalFtp";
                ftp.strServerInformationAddress = "127.0.0.1";
                ftp.uiServerInformationPort = (uint)ftpServer.Port;
                ftp.strLoginID = "dss";
                ftp.strPassword = "secret";
                ftp.uiDetailPassiveMode = 1;
                ftp.strDirectryForDictation = ftp.strDirectryForDocument = "/dss";
                Assert.Equal(Return.retSuccess, options.AddCfgMfFTPProfile(ftp));
                // The Tools menu's operation as the main window joins it: its status bar and the handlers of its transfers' start and end.
                ToolsEventOperation tools = this.host.Invoke(() =>
                {
                    ToolsEventOperation operation = new ToolsEventOperation { StatusStripBar = new DSSStatusStrip() };
                    operation.MailStart += delegate { };
                    operation.MailEnd += delegate { };
                    return operation;
                });
                try
                {

                    // Send by e-mail: a recorder's finished dictation selected in Folder D, the dialog filled in and sent, then the outbox sent.
                    ImportFile(FileOperationTests.NewDss(this.source, "MAIL0001.DSS", "AUTH1"), FolderType.FolderD);
                    this.host.Answer<SendEmailDialog>(dialog =>
                    {
                        dialog.ToData = "typist@example.com";
                        dialog.Subject = "Letter";
                        dialog.Note = "Please type.";
                        Ok(dialog);
                    });
                    this.host.Invoke(() => { tools.ContentList = Select(folderD, "MAIL0001.DSS"); tools.SubmitForEmail("Local", true); tools.Send(); return 0; });
                    Assert.True(SpinWait.SpinUntil(() => servers.Mails().Length == 1 && !tools.IsProcessing, 60000), "no mail came; told: " + string.Join(" | ", this.host.Told));
                    MimeMessage sent = MimeMessage.Load(servers.Mails()[0]);
                    Assert.Equal("Letter", sent.Subject);
                    Assert.Equal("typist@example.com", sent.To.Mailboxes.Single().Address);
                    Assert.Equal(new[] { "MAIL0001.DSS", "MAIL0001.DSS.xml" }, sent.Attachments.OfType<MimePart>().Select(a => a.FileName));

                    // Send by FTP: the next one selected, the profile chosen in the destinations dialog, then the outbox sent.
                    ImportFile(FileOperationTests.NewDss(this.source, "FTP00001.DSS", "AUTH1"), FolderType.FolderD);
                    this.host.Answer<SetFTPDistinationsDialog>(dialog =>
                    {
                        dialog.ProfileNames = new List<string> { "LocalFtp" };
                        Ok(dialog);
                    });
                    this.host.Invoke(() => { tools.ContentList = Select(folderD, "FTP00001.DSS"); tools.SubmitForFTP(true); tools.Send(); return 0; });
                    Assert.True(SpinWait.SpinUntil(() => Directory.GetFiles(Path.Combine(root, "dss")).Length == 2 && !tools.IsProcessing, 60000), "no file came");
                    Assert.Equal(new[] { "FTP00001.DSS", "FTP00001.DSS.xml" }, Directory.GetFiles(Path.Combine(root, "dss")).Select(Path.GetFileName).OrderBy(f => f));
                }
                finally
                {
                    this.host.Invoke(() => { tools.Dispose(); return 0; });
                    options.RemoveCfgMfEmailProfile(mail.uiProfileId);
                    options.RemoveCfgMfFTPProfile(ftp.uiProfileId);
                }
            }
        }
    }
}
