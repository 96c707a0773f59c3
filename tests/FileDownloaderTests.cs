/*
 * Drives the File Downloader library end to end: each test saves settings through ConfigBase,
 * starts FileDownloaderMain on an STA thread that runs a message loop, and lays out a recorder's
 * drive as a folder under the recorders folder. The tests then wait on events that the
 * downloader's callbacks set, and read the results from the Download Tray subfolders of
 * Dictations. The constructor resets the environment variable, the install path and the settings
 * and Dictations folders, so each test starts from defaults. Dispose ends the message loop on its
 * own thread and restores the header library's throw setting. Dialog tests reach private controls
 * by reflection. Two tests start the program itself, once in its own AppDomain and once as a
 * separate mono process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DSS.App.FileDownloader;
using DSS.DssFormat;
using Microsoft.Win32;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The File Downloader (bin/FileDownloader.exe: 048 with 055 and 057) as its MainWindow joins it:
    /// FileDownloaderMain on a UI thread that pumps messages, the stand-in recorders (stubs/RecorderSdk)
    /// under a folder that RECORDERS_FOLDER names, its settings in the home folder's Config.xml.
    /// </summary>
    [Collection("Recorders")]
    public class FileDownloaderTests : IDisposable
    {
        /// <summary>
        /// Unique for each test instance so recorders from other tests never mix in; Dispose
        /// deletes it along with any destination folder made inside it.
        /// </summary>
        private readonly string recorders = Path.Combine(Path.GetTempPath(), "fd-recorders-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Downloaded reads results from its Download Tray subfolder, and the constructor deletes
        /// the whole folder first.
        /// </summary>
        private readonly string dictations = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "Dictations");
        /// <summary>
        /// Filled by the error callback on the UI thread; it becomes the failure message when a
        /// wait times out, and several tests assert that it stays empty.
        /// </summary>
        private readonly List<string> errors = new List<string>();
        /// <summary>
        /// Set by both download-finished callback overloads; tests call Reset before a second run
        /// so the earlier signal is not counted.
        /// </summary>
        private readonly ManualResetEventSlim downloaded = new ManualResetEventSlim();
        /// <summary>
        /// Set by the end-download callback, which fires even when a run downloads nothing, as the
        /// empty-folder and no-dictation checks rely on.
        /// </summary>
        private readonly ManualResetEventSlim ended = new ManualResetEventSlim();
        /// <summary>
        /// Set by both move-finished callback overloads when the offline monitor moves a file.
        /// </summary>
        private readonly ManualResetEventSlim moved = new ManualResetEventSlim();
        /// <summary>
        /// Created on the UI thread so that Dispose can Invoke onto it; it stays null when a test
        /// never calls Start.
        /// </summary>
        private Control ui;
        private FileDownloaderMain main;

        /// <summary>
        /// FileDownloaderMain finalizes the process's DSS header library when it is collected; as in
        /// the program, each one lives to the end of the process.
        /// </summary>
        private static readonly List<FileDownloaderMain> Started = new List<FileDownloaderMain>();

        public FileDownloaderTests()
        {
            Directory.CreateDirectory(this.recorders);
            Environment.SetEnvironmentVariable("RECORDERS_FOLDER", this.recorders);
            // Called after RECORDERS_FOLDER is set, so it works with this test's folder.
            DictationModuleHost.EndRecorders();
            using (RegistryKey install = Registry.LocalMachine.CreateSubKey(@"Software\Minoza\ODMSR6\File Downloader\Install"))
            {
                // Points the File Downloader's install path at the directory the tests run from.
                install.SetValue("Path", AppDomain.CurrentDomain.BaseDirectory);
            }
            // Each test starts from the default settings, with no dictations on the PC.
            Delete(Path.GetDirectoryName(ConfigXml.GetFilePath()));
            Delete(this.dictations);
            // Logging and the glossary are set up before any dialog runs or any message text is
            // looked up, as the folder-path test does.
            DebugLogWritter.Initialize();
            Glossary.Initialize();
        }

        public void Dispose()
        {
            // Nothing runs on the UI thread unless Start ran.
            if (this.ui != null)
            {
                this.main.IsTerminateProgram = true;
                // Invoke waits until the device controller is disposed and the loop is told to
                // exit, so the recorders folder is deleted only after that.
                this.ui.Invoke(new MethodInvoker(() =>
                {
                    DSS.DeviceOperation.DeviceController.GetInstance().Dispose();
                    Application.ExitThread();
                }));
            }
            Delete(this.recorders);
            // The File Downloader has the DSS header library throw for every failure, process-wide;
            // the other parts' tests expect its default.
            DssHeaderControl.EnableThrowException = false;
        }

        /// <summary>
        /// Deletes recursively, and does nothing when the folder does not exist.
        /// </summary>
        private static void Delete(string folder)
        {
            if (Directory.Exists(folder))
            {
                Directory.Delete(folder, true);
            }
        }

        /// <summary>Changes the settings the way the option dialogs do: load, set, save.</summary>
        private static void Configure(Action<ConfigBase> change)
        {
            ConfigBase config = ConfigBase.CreateInstance(true);
            change(config);
            // Tests save before calling Start, so the downloader they start reads these settings.
            config.Save();
        }

        /// <summary>Starts FileDownloaderMain as MainWindow does, on a thread that pumps messages.</summary>
        private void Start()
        {
            // Holds Start until every callback is registered, so a recorder connected right after
            // cannot finish before its signal is wired.
            var ready = new ManualResetEvent(false);
            var thread = new Thread(() =>
            {
                this.ui = new Control();
                // CreateControl forces the window handle to exist, which Invoke in Dispose needs.
                this.ui.CreateControl();
                this.main = new FileDownloaderMain();
                Started.Add(this.main);
                this.main.AddInformErrorOccurredCallback((error, ex) => this.errors.Add(error + ": " + ex));
                this.main.AddInformDownloadFinishedCallback((bool offline) => this.downloaded.Set());
                // Both overloads are registered, so the event is set whichever kind of finish
                // notice the downloader sends.
                this.main.AddInformDownloadFinishedCallback((NotificationResult result) => this.downloaded.Set());
                this.main.AddEndDownladCallback(() => this.ended.Set());
                this.main.AddInformMoveFinishedCallback((bool offline) => this.moved.Set());
                this.main.AddInformMoveFinishedCallback((NotificationResult result) => this.moved.Set());
                this.main.ActivateEventNotify((sender, e) => { });
                ready.Set();
                // Blocks this thread until Application.ExitThread in Dispose ends the loop.
                MessageLoop.Run();
            });
            // STA is required for Windows Forms controls and the COM objects the downloader uses.
            thread.SetApartmentState(ApartmentState.STA);
            // A background thread does not keep the test process alive if the loop never ends.
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
        }

        /// <summary>
        /// A DS-9500 as its drive shows it: folders DSS_FLDA and DSS_FLDB, DSS dictations with an
        /// author, a work type and a job number (encrypted with a password that follows them), folders A and B enabled.
        /// </summary>
        private string Connect(string serial, params string[] files)
        {
            // The same layout with no extra device settings.
            return Connect(serial, new XElement[0], files);
        }

        /// <summary>
        /// Each file spec reads Folder/Name/Author/Job, with an optional /Password. For example,
        /// "B/DS950082.DS2/AUTH1/2/secret" becomes DSS_FLDB/DS950082.DS2 with author AUTH1, work
        /// type LETTER and job 2, encrypted with "secret".
        /// </summary>
        private string Connect(string serial, XElement[] settings, params string[] files)
        {
            string laidOut = Path.Combine(Path.GetTempPath(), "fd-recorder-" + Guid.NewGuid().ToString("N"));
            foreach (string file in files)
            {
                string[] parts = file.Split('/');
                string folder = Path.Combine(laidOut, "DSS_FLD" + parts[0]);
                Directory.CreateDirectory(folder);
                NewDictation(Path.Combine(folder, parts[1]), parts[2], "LETTER", int.Parse(parts[3]));
                if (parts.Length > 4)
                {
                    // Encrypts in place, because source and target are the same path.
                    DssCrypt.EncryptFile(Path.Combine(folder, parts[1]), Path.Combine(folder, parts[1]), parts[4], null, 0);
                }
            }
            // Both folders exist even when no file is put in them, as in the wireless test's
            // recorder with no files.
            Directory.CreateDirectory(Path.Combine(laidOut, "DSS_FLDA"));
            Directory.CreateDirectory(Path.Combine(laidOut, "DSS_FLDB"));
            // The drive path given in DriveLetter is this folder, so the recorder is found under
            // RECORDERS_FOLDER by its serial number.
            string plugged = Path.Combine(this.recorders, serial);
            new XDocument(new XElement("Recorder",
                new XElement("Device",
                    new XElement("DeviceType", "OA_DEVICE_DVR"),
                    new XElement("DeviceName", "DS-9500"),
                    new XElement("SerialNumber", serial),
                    new XElement("FirmwareVersion", 0x00010019),
                    new XElement("VendorID", 0x07B4),
                    new XElement("ProductID", 0x0237),
                    new XElement("ButtonType", "OA_BUTTONTYPE_SLIDE"),
                    new XElement("Destination", "OA_DESTINATION_EU"),
                    new XElement("USBMode", "OA_USB_MODES_MODE1"),
                    new XElement("StateEx", "OA_DEVICESTATE_EX_CONNECT_LOCAL"),
                    new XElement("UserID", "AUTH1"),
                    new XElement("ActiveMedia", "OA_MEDIATYPE_BUILTIN"),
                    new XElement("DriveCount", 1),
                    new XElement("DriveLetter", new XAttribute("index", "OA_MEDIATYPE_BUILTIN"), plugged),
                    new XElement("ReadOnlyAttribute", new XAttribute("index", "OA_MEDIATYPE_BUILTIN"), false)),
                new XElement("Settings",
                    FolderProperty("OA_DEVICE_FOLDER_A"), FolderProperty("OA_DEVICE_FOLDER_B"), settings),
                new XElement("Capabilities",
                    new XElement("Advanced_FolderPropertyList_FolderCount", 2),
                    new XElement("Menu_General_File_FileMaxCount", 200),
                    new XElement("Menu_General_USBModes_Supported", "OA_USB_MODES_MODE1"),
                    new[] { "Menu_General_VoiceFolderFormats_Supported", "Menu_General_LCDContrast_MaxValue", "Menu_Playback_Volume_MaxValue",
                        "Menu_General_PowerSaveModes_Supported", "Menu_Display_Languages_Supported", "Menu_General_MediaTypes_Supported",
                        "Advanced_Dictation_DSSModes_Supported", "Advanced_Dictation_DownloadFileTypes_Supported", "Advanced_FunctionButton_SliderTypes_Supported",
                        "Advanced_General_BeepEventTypes_Supported", "Advanced_Security_Authentication_PINAuthModes_Supported",
                        "Advanced_Security_Authentication_PINAuthTry_MaxCount", "Advanced_Security_FolderEncryption_Supported" }.Select(name => new XElement(name, 0))))).Save(Path.Combine(laidOut, "device.xml"));
            WriteDictationManageDB(laidOut, files);
            // The drive is built in a temporary folder and moved in last, so it appears under the
            // recorders folder complete, database included.
            Directory.Move(laidOut, plugged);
            return plugged;
        }

        /// <summary>
        /// The folder's name is the last letter of its index, so "OA_DEVICE_FOLDER_A" is named "A".
        /// </summary>
        private static XElement FolderProperty(string folder)
        {
            return new XElement("Advanced_FolderPropertyList_FolderProperty", new XAttribute("index", folder),
                new XElement("enable", 1), new XElement("name", folder.Substring(folder.Length - 1)));
        }

        /// <summary>
        /// Six placeholder bytes give the header library a file to write a new DSS header into.
        /// </summary>
        private static void NewDictation(string path, string author, string worktype, int jobNumber)
        {
            File.WriteAllBytes(path, new byte[] { 10, 20, 30, 40, 50, 60 });
            DssHeaderControl.DssHeaderInitialize();
            using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
            {
                control.DSSNewHeader(null);
                control.GetHeaderInfo(out DssHeaderInfo info);
                info.AuthorID = author;
                info.JobNumber = jobNumber;
                // 2000, which the conversion tests read as a 2 s dictation.
                info.RecTimeLength = 2000;
                control.SetHeaderInfo(info);
                control.SetOptionalHeaderInfo(new DssOptionalInfo { WorkTypeID = worktype });
            }
        }

        /// <summary>The folder settings as the folder settings dialog saves them: set, then save.</summary>
        private static void ConfigureFolder(DictationFolder.FolderType type, Action<DictationTrayFolder> change)
        {
            ConfigBase config = ConfigBase.CreateInstance(true);
            // Single throws unless exactly one folder of that type exists.
            change(config.GetAllDictationTrayFolder().Single(folder => folder.Type == type));
            config.Save();
        }

        private string[] Downloaded(string folder)
        {
            string path = Path.Combine(this.dictations, "Download Tray", folder);
            // Sorted names make order-sensitive comparisons stable, and a missing folder gives an
            // empty array rather than an exception.
            return Directory.Exists(path) ? Directory.GetFiles(path).Select(Path.GetFileName).OrderBy(n => n).ToArray() : new string[0];
        }

        [Fact]
        public void AConnectedRecorderIsDownloadedIntoTheTrayRenamedWithAuthorAndJobNumber()
        {
            Configure(config =>
            {
                // The rule order gives author, then job number, then the file name, joined by
                // underscores, so DS950001.DS2 from AUTH1 with job 12 becomes
                // AUTH1_12_DS950001.DS2.
                config.EnablesFileRename = true;
                config.FileRenameRoutingRuleList = new List<ConfigBase.RenameFormatInfo>
                {
                    new ConfigBase.RenameFormatInfo { Format = ConfigBase.RenameFormat.AuthorID, Priority = 1, Enables = true },
                    new ConfigBase.RenameFormatInfo { Format = ConfigBase.RenameFormat.JobNumber, Priority = 2, Enables = true },
                    new ConfigBase.RenameFormatInfo { Format = ConfigBase.RenameFormat.FileName, Priority = 3, Enables = true },
                };
                config.FileRenameSeparator = ConfigBase.RenameSeparator.Underscore;
            });
            Start();

            Connect("SN1001", "A/DS950001.DS2/AUTH1/12", "B/DS950002.DS2/AUTH2/13");

            // A single finish signal covers both folders of the recorder.
            Assert.True(this.downloaded.Wait(30000), "no download finished: " + string.Join("; ", this.errors));
            Assert.Equal(new[] { "AUTH1_12_DS950001.DS2" }, Downloaded("Folder A"));
            Assert.Equal(new[] { "AUTH2_13_DS950002.DS2" }, Downloaded("Folder B"));
            Assert.Empty(this.errors);
        }

        [Fact]
        public void DownloadFolderTakesOnlyThatFolderAndAnEmptyFolderEndsWithNothingDownloaded()
        {
            // With automatic download off, only the DownloadFolder calls below download anything.
            ConfigureFolder(DictationFolder.FolderType.DownloadTray, tray => tray.SetAutoDownlaodEnabled(false));
            Start();
            Connect("SN1002", "A/DS950011.DS2/AUTH1/1", "B/DS950012.DS2/AUTH1/2");
            // DownloadFolder has to wait until the recorder is recognized and folder A can be
            // downloaded.
            Assert.True(SpinWait.SpinUntil(() => this.main.EnablesDownloadFolder(DictationFolder.FolderType.FolderA), 20000));

            this.main.DownloadFolder(DictationFolder.FolderType.FolderA);

            Assert.True(this.downloaded.Wait(30000), "no download finished: " + string.Join("; ", this.errors));
            Assert.Equal(new[] { "DS950011.DS2" }, Downloaded("Folder A"));
            Assert.Empty(Downloaded("Folder B"));

            // Folder A holds nothing more to download: the run ends with no files and no notice.
            this.downloaded.Reset();
            this.ended.Reset();
            // The file leaves the drive, so ended is the only signal the second run can give while
            // downloaded must stay unset.
            File.Delete(Path.Combine(this.recorders, "SN1002", "DSS_FLDA", "DS950011.DS2"));
            this.main.DownloadFolder(DictationFolder.FolderType.FolderA);
            Assert.True(this.ended.Wait(30000));
            Assert.False(this.downloaded.IsSet);
            Assert.Equal(new[] { "DS950011.DS2" }, Downloaded("Folder A"));
            Assert.Empty(this.errors);
        }

        [Fact]
        public void ARoutingRuleSendsAnAuthorsDictationsToItsFolder()
        {
            Configure(config =>
            {
                config.EnablesAdvancedDownload = true;
                config.AdvancedDownloadRoutingRule = ConfigBase.AdvancedDownloadRoutingRuleType.SpecificRules;
                config.AdvancedDownlaodRoutingRuleList = new List<ConfigBase.RoutingRuleInfo>
                {
                    new ConfigBase.RoutingRuleInfo { Priority = 1, AuthorID = "AUTH2", WorktypeID = "", SpecificFolderID = config.GetFolderID(DictationFolder.FolderType.FolderC) },
                };
            });
            Start();

            Connect("SN1003", "A/DS950021.DS2/AUTH1/1", "A/DS950022.DS2/AUTH2/2");

            Assert.True(this.downloaded.Wait(30000), "no download finished: " + string.Join("; ", this.errors));
            Assert.Equal(new[] { "DS950021.DS2" }, Downloaded("Folder A"));
            Assert.Equal(new[] { "DS950022.DS2" }, Downloaded("Folder C"));
        }

        [Fact]
        public void AFolderThatEncryptsGetsItsDictationsEncryptedWithItsPassword()
        {
            ConfigureFolder(DictationFolder.FolderType.FolderA, folder =>
            {
                folder.SetEncryptionEnabled(true);
                folder.SetEncryptionPassword("secret");
            });
            Start();

            Connect("SN1004", "A/DS950031.DS2/AUTH1/1");

            Assert.True(this.downloaded.Wait(30000), "no download finished: " + string.Join("; ", this.errors));
            Assert.Equal(new[] { "DS950031.DS2" }, Downloaded("Folder A"));
            string stored = Path.Combine(this.dictations, "Download Tray", "Folder A", "DS950031.DS2");
            using (DssHeaderControl header = DssHeaderControl.GetHeaderControl(stored, false))
            {
                Assert.Equal(DssEncryptStatus.Encrypt, header.EncryptionStatus);
            }
            // DecryptTest accepts the folder's password and rejects any other.
            Assert.True(new Decrypter().DecryptTest(stored, "secret"));
            Assert.False(new Decrypter().DecryptTest(stored, "other"));
        }

        [Fact]
        public void FolderSettingsAreSavedWithTheirPasswordEncryptedAndReadBack()
        {
            ConfigureFolder(DictationFolder.FolderType.FolderB, folder =>
            {
                folder.SetAliasFolderName("Letters");
                folder.SetEncryptionEnabled(true);
                folder.SetEncryptionPassword("pw-1");
                folder.SetAutoDownlaodEnabled(false);
            });

            // The password never appears in plain text in Config.xml, yet reading the settings
            // back yields it, as the next lines check.
            Assert.DoesNotContain("pw-1", File.ReadAllText(ConfigXml.GetFilePath()));
            DictationTrayFolder read = ConfigBase.CreateInstance(true).GetAllDictationTrayFolder().Single(f => f.Type == DictationFolder.FolderType.FolderB);
            Assert.Equal("Letters", read.AliasFolderName);
            Assert.True(read.EnablesEncryption);
            Assert.Equal("pw-1", read.EncryptionPassword);
            Assert.False(read.EnablesAutoDownload);
            // FolderPath comes with backslashes; replacing them makes it comparable with a path
            // built by Path.Combine here.
            Assert.Equal(Path.Combine(this.dictations, "Download Tray", "Folder B"), read.FolderPath.Replace('\\', '/'));
        }

        [Fact]
        public void OptionSettingsChangedInTheDialogAreAppliedAndShownAgain()
        {
            MessageBoxes.Run(() =>
            {
                using (OptionSettingsDialog dialog = new OptionSettingsDialog())
                {
                    dialog.Show();
                    // The controls are private fields, read by name through Field.
                    CheckBox rename = (CheckBox)Field(Field(dialog, "downloadControl"), "renameCheckBox");
                    Button apply = (Button)Field(dialog, "applyButton");
                    Assert.False(rename.Checked);
                    rename.Checked = true;
                    // Apply is enabled only once a setting changes, which this asserts before
                    // clicking it.
                    Assert.True(apply.Enabled, "apply");
                    apply.PerformClick();
                }
            }, typeof(OptionSettingsDialog));

            // A fresh ConfigBase reads the saved file, so this proves Apply saved the change.
            Assert.True(ConfigBase.CreateInstance(true).EnablesFileRename, "saved");
            MessageBoxes.Run(() =>
            {
                using (OptionSettingsDialog dialog = new OptionSettingsDialog())
                {
                    // The dialog is not shown here; the check box already reflects the saved
                    // setting after construction.
                    Assert.True(((CheckBox)Field(Field(dialog, "downloadControl"), "renameCheckBox")).Checked);
                }
            });
        }

        private static object Field(object owner, string name)
        {
            return owner.GetType().GetField(name, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(owner);
        }

        [Fact]
        public void TheOfflineMonitorMovesFilesPutInTheOfflineFolderToTheirFolder()
        {
            Start();
            // The offline monitor moves a file from Dictations/Offline/Folder A to Download
            // Tray/Folder A.
            string offline = Path.Combine(this.dictations, "Offline", "Folder A");
            Directory.CreateDirectory(offline);
            NewDictation(Path.Combine(offline, "DS950041.DS2"), "AUTH1", "LETTER", 1);

            this.main.StartOfflineFolderMonitor();

            Assert.True(this.moved.Wait(30000), "nothing moved: " + string.Join("; ", this.errors));
            Assert.Equal(new[] { "DS950041.DS2" }, Downloaded("Folder A"));
            Assert.False(File.Exists(Path.Combine(offline, "DS950041.DS2")));
        }

        private static void StartAgain()
        {
            // Runs inside the new domain, so CurrentDomain here is that domain, and SetData hands
            // the shown texts back to GetData in StartInOwnDomain.
            List<string> shown = MessageBoxes.Run(() => MessageBoxes.RunMain(typeof(MainWindow).Assembly.GetType("DSS.App.FileDownloader.Program")), typeof(DummyDialog));
            AppDomain.CurrentDomain.SetData("shown", shown.ToArray());
        }

        /// <summary>Runs Main in an application domain of its own, as in a process of its own; gives what it showed.</summary>
        private static string[] StartInOwnDomain()
        {
            // Passing the current setup information lets the new domain load the same assemblies.
            AppDomain domain = AppDomain.CreateDomain("FileDownloader", null, AppDomain.CurrentDomain.SetupInformation);
            try
            {
                domain.DoCallBack(StartAgain);
                return (string[])domain.GetData("shown");
            }
            finally
            {
                // Unloading in finally removes the program's domain even when the callback throws.
                AppDomain.Unload(domain);
            }
        }

        [Fact]
        public void AStartWhileTheDictationModuleRunsSaysWhyAndEnds()
        {
            // Creates the named mutex already owned, so the program finds the dictation module
            // running and refuses to start.
            using (DSS.UpdateManagerLibrary.Mutex dictationModule = new DSS.UpdateManagerLibrary.Mutex(true, "MINOZA-DICTATION"))
            {
                Assert.Contains(StartInOwnDomain(), text => text.Contains("can't start while the dictation or transcription module is running"));
                dictationModule.ReleaseMutex();
            }
        }

        [DllImport("user32.dll")]
        private static extern IntPtr FindWindow(string className, string windowName);

        [DllImport("user32.dll")]
        private static extern bool PostMessage(IntPtr window, uint message, uint wParam, uint lParam);

        [Fact]
        public void TheProgramRunsUntilAnotherProgramTellsItsExitReceiverToEndAndASecondStartEndsMeanwhile()
        {
            var start = new ProcessStartInfo("mono", Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "FileDownloader.exe")) { UseShellExecute = false };
            using (Process program = Process.Start(start))
            {
                IntPtr receiver = IntPtr.Zero;
                // Polls for up to 150 × 200 ms = 30 s for the program's window, stopping early if
                // the process exits.
                for (int i = 0; i < 150 && receiver == IntPtr.Zero && !program.HasExited; i++)
                {
                    Thread.Sleep(200);
                    receiver = FindWindow(null, "DORVETRO R6 File Downloader");
                }
                Assert.NotEqual(IntPtr.Zero, receiver);
                Assert.False(program.HasExited);

                // A second start ends at once, without a word, while the first runs on.
                using (Process second = Process.Start(start))
                {
                    Assert.True(second.WaitForExit(30000), "the second File Downloader did not end");
                }
                Assert.False(program.HasExited);

                // Posting 0x0411 to the window found above must end the process within 30 s.
                Assert.True(PostMessage(receiver, 0x0411, 0, 0));
                Assert.True(program.WaitForExit(30000), "the File Downloader did not end");
            }
        }

        /// <summary>
        /// The recorder's dictation management database (its DictationManage.db): one table a folder,
        /// each dictation finished (status 100) and not yet downloaded (no GUID).
        /// </summary>
        private static void WriteDictationManageDB(string recorder, string[] files)
        {
            // Creates tables a through g. Each file gets a row in its folder's table, named from
            // the lowercased letter, so "A" goes to dictations_folder_a, and its guid is left
            // null.
            using (var db = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + Path.Combine(recorder, "DictationManage.db")))
            {
                db.Open();
                foreach (char folder in "abcdefg")
                {
                    using (var create = db.CreateCommand())
                    {
                        create.CommandText = "CREATE TABLE dictations_folder_" + folder + " (file_name TEXT, guid TEXT, dictation_status INTEGER)";
                        create.ExecuteNonQuery();
                    }
                }
                foreach (string file in files)
                {
                    string[] parts = file.Split('/');
                    using (var insert = db.CreateCommand())
                    {
                        insert.CommandText = "INSERT INTO dictations_folder_" + parts[0].ToLowerInvariant() + " (file_name, dictation_status) VALUES (@name, 100)";
                        insert.Parameters.AddWithValue("@name", parts[1]);
                        insert.ExecuteNonQuery();
                    }
                }
            }
        }

        [Fact]
        public void ADS9500SetToDownloadWirelesslySendsItsDictationsToTheWirelessDownloader()
        {
            // Kept inside the recorders folder, so Dispose deletes it.
            string destination = Path.Combine(this.recorders, "wcs-destination");
            Directory.CreateDirectory(destination);
            Configure(config => config.DownloadViaWCS = ConfigBase.DS9500DownloadDestination.Dest_DownloadWCS);
            XElement[] wireless =
            {
                new XElement("Advanced_Download_WirelessCommunicationService", new XElement("hostName", "localhost"), new XElement("port", WirelessDownloaderHost.Port)),
                new XElement("Advanced_Download_DownloadPath", new XAttribute("index", "OA_DEVICE_FOLDER_A"), destination),
            };
            // The download asks first; the user answers yes.
            var confirmed = new ManualResetEventSlim();
            // Every 200 ms it looks for the confirmation dialog among the open forms. ToArray
            // copies the collection first, and BeginInvoke sets the answer on the form's own
            // thread.
            var answer = new System.Threading.Timer(state =>
            {
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    if (form is ConfirmWCSDownloadDialog)
                    {
                        form.BeginInvoke(new MethodInvoker(() => form.DialogResult = DialogResult.Yes));
                        confirmed.Set();
                    }
                }
            }, null, 200, 200);
            try
            {
                WirelessDownloaderHost.Run(() =>
                {
                    Start();
                    Connect("SN1005", wireless, "A/DS950051.DS2/AUTH1/5");
                    // The sent file has to reach the destination within 30 s.
                    Assert.True(SpinWait.SpinUntil(() => File.Exists(Path.Combine(destination, "DS950051.DS2")), 30000),
                        "nothing came to the Wireless Downloader: " + string.Join("; ", this.errors));
                    Assert.True(confirmed.IsSet);
                    // A wireless download leaves nothing in the local tray.
                    Assert.Empty(Downloaded("Folder A"));

                    // A recorder with no dictations to send: no target files, nothing is asked or sent.
                    Assert.True(this.ended.Wait(30000));
                    this.ended.Reset();
                    confirmed.Reset();
                    Connect("SN1006", wireless);
                    Assert.True(this.ended.Wait(30000));
                    Assert.False(confirmed.IsSet);
                    // Only .DS2 files are compared, so other files in the destination do not
                    // count; the one dictation appears just once.
                    Assert.Equal(new[] { "DS950051.DS2" }, Directory.GetFiles(destination).Select(Path.GetFileName).Where(name => name.EndsWith(".DS2")).ToArray());
                });
            }
            finally
            {
                answer.Dispose();
            }
        }

        [Fact]
        public void AFormatTheConverterRefusesLeavesTheDictationsUnconvertedAndTheProgramUp()
        {
            ConfigureFolder(DictationFolder.FolderType.FolderA, folder =>
            {
                folder.SetFormatConversionEnabled(true);
                // The downloads must still finish, with every file kept under its original name.
                folder.SetTargetFormatAttribute(DictationFile.FormatAttribute.WMA8kbps800kHzMonoCBR);
            });
            Start();

            // Several refused conversions: the runtime lets go of some of their COM objects before their converters are finalized.
            string[] files = Enumerable.Range(1, 6).Select(i => "DS95007" + i + ".DS2").ToArray();
            Connect("SN1008", files.Select(file => "A/" + file + "/AUTH1/1").ToArray());

            Assert.True(this.downloaded.Wait(30000), "no download finished: " + string.Join("; ", this.errors));
            Assert.Equal(files, Downloaded("Folder A"));
            // Forces the converters' finalizers to run while this test is still running.
            GC.Collect();
            GC.WaitForPendingFinalizers();
        }

        [Fact]
        public void AFolderThatConvertsGetsItsDictationsAsWaveFilesOfTheirLength()
        {
            byte[] wave = File.ReadAllBytes(DownloadConverted(DictationFile.FormatAttribute.PCM800kHz16bitMono, "SN1007", "DS950061.wav"));
            // A RIFF header whose bytes 24 to 27 hold the sample rate, 8000.
            Assert.Equal("RIFF", System.Text.Encoding.ASCII.GetString(wave, 0, 4));
            Assert.Equal(8000, BitConverter.ToInt32(wave, 24));
            // 44 header bytes + 2 s × 8000 samples × 2 bytes = 32044 bytes.
            Assert.Equal(44 + 2 * 8000 * 2, wave.Length);
        }

        [Fact]
        public void AFolderThatConvertsToWMAGetsItsDictationsAsWMAFilesOfTheirLength()
        {
            // Codec, sample rate, channels, bit rate and duration in Probe's order.
            Assert.Equal("wmav2 44100 2 64000 2.0", Probe(DownloadConverted(DictationFile.FormatAttribute.WMA64kbps4410kHzStereoCBR, "SN1010", "DS950091.wma")));
        }

        /// <summary>
        /// Folder A set to convert to the format (the original deleted): a recorder's 2 s dictation downloaded
        /// there is the folder's one file, of the name given; its path.
        /// </summary>
        private string DownloadConverted(DictationFile.FormatAttribute format, string serial, string converted)
        {
            ConfigureFolder(DictationFolder.FolderType.FolderA, folder =>
            {
                folder.SetFormatConversionEnabled(true);
                folder.SetTargetFormatAttribute(format);
                folder.SetDeletedOriginalFileInFormatConversion(true);
            });
            Start();

            // The recorder file's name comes from the converted name, so "DS950061.wav" starts as
            // DS950061.DS2.
            Connect(serial, "A/" + Path.GetFileNameWithoutExtension(converted).ToUpper() + ".DS2/AUTH1/1");

            Assert.True(this.downloaded.Wait(30000), "no download finished: " + string.Join("; ", this.errors));
            Assert.Equal(new[] { converted }, Downloaded("Folder A"));
            return Path.Combine(this.dictations, "Download Tray", "Folder A", converted);
        }

        /// <summary>An audio file's codec, rate, channels, bit rate and length (s, to a tenth) as Debian's ffprobe reads them.</summary>
        internal static string Probe(string file)
        {
            var start = new ProcessStartInfo("ffprobe", "-v error -show_entries stream=codec_name,sample_rate,channels,bit_rate:format=duration -of csv=p=0 \"" + file + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
            };
            using (Process probe = Process.Start(start))
            {
                // The CSV output has a stream line and a format line; splitting on commas and
                // newlines gives the fields in order, with the duration last.
                string[] read = probe.StandardOutput.ReadToEnd().Split(new[] { ',', '\n' }, StringSplitOptions.RemoveEmptyEntries);
                probe.WaitForExit();
                // Rounds the duration with the invariant culture, so "2.0123" becomes "2.0" on any
                // locale.
                read[read.Length - 1] = Math.Round(double.Parse(read[read.Length - 1], System.Globalization.CultureInfo.InvariantCulture), 1).ToString("0.0", System.Globalization.CultureInfo.InvariantCulture);
                return string.Join(" ", read);
            }
        }

        [Fact]
        public void FoldersConvertingToDSSGetDSSFilesAnEncryptedOneEncryptedWithItsPassword()
        {
            foreach (DictationFolder.FolderType type in new[] { DictationFolder.FolderType.FolderA, DictationFolder.FolderType.FolderB })
            {
                ConfigureFolder(type, folder =>
                {
                    folder.SetFormatConversionEnabled(true);
                    folder.SetTargetFormatAttribute(DictationFile.FormatAttribute.DSS137kbps12kHzMonoSP);
                    folder.SetDeletedOriginalFileInFormatConversion(true);
                });
            }
            Start();
            // Returns "secret" for any file name, so the encrypted dictation in folder B can be
            // opened for conversion.
            this.main.AddGetDecryptionPasswordCallback(name => "secret");

            Connect("SN1009", "A/DS950081.DS2/AUTH1/1", "B/DS950082.DS2/AUTH1/2/secret");

            Assert.True(this.downloaded.Wait(30000), "no download finished: " + string.Join("; ", this.errors));
            Assert.Equal(new[] { "DS950081.dss" }, Downloaded("Folder A"));
            // The encrypted result takes the .$dss extension, while the plain one takes .dss.
            Assert.Equal(new[] { "DS950082.$dss" }, Downloaded("Folder B"));
            foreach (string converted in new[] { "Folder A/DS950081.dss", "Folder B/DS950082.$dss" })
            {
                using (DssHeaderControl header = DssHeaderControl.GetHeaderControl(Path.Combine(this.dictations, "Download Tray", converted), false))
                {
                    Assert.Equal(DssFileFormat.Dss, header.FileFormat);
                    Assert.Equal(DssQuality.SP, header.Quality);
                    Assert.Equal(converted.StartsWith("Folder B") ? DssEncryptStatus.Encrypt : DssEncryptStatus.NotEncrypted, header.EncryptionStatus);
                }
            }
            string encrypted = Path.Combine(this.dictations, "Download Tray", "Folder B", "DS950082.$dss");
            Assert.True(new Decrypter().DecryptTest(encrypted, "secret"));
            Assert.False(new Decrypter().DecryptTest(encrypted, "other"));
        }

        [Fact]
        public void FolderSettingsRefuseAFoldersPathSetToAnothersAndPutItBack()
        {
            List<string> shown = MessageBoxes.Run(() =>
            {
                using (FolderSettingsDialog dialog = new FolderSettingsDialog())
                {
                    dialog.Show();
                    TreeView tree = (TreeView)Field(dialog, "folderTreeView");
                    PropertyGrid grid = (PropertyGrid)Field(dialog, "folderPropertyGrid");
                    // AllNodes flattens the tree so that folder B's node can be found at any
                    // depth.
                    tree.SelectedNode = DictationModuleHost.AllNodes(tree.Nodes).Cast<FolderTreeNode>().Single(node => node.Property.Folder.Type == DictationFolder.FolderType.FolderB);
                    DictationFolderProperty folderB = (DictationFolderProperty)grid.SelectedObject;

                    // The user types folder A's path into folder B's Path and presses Enter.
                    GridItem root = grid.SelectedGridItem;
                    // Climbs to the root so GridItems can search every item for Path.
                    while (root.Parent != null)
                    {
                        root = root.Parent;
                    }
                    grid.SelectedGridItem = GridItems(root).Single(item => item.PropertyDescriptor?.Name == "Path");
                    // The only visible TextBox inside the grid is the edit box of the selected
                    // property.
                    TextBox box = Controls(grid).OfType<TextBox>().Single(control => control.Visible);
                    box.Text = Path.Combine(this.dictations, "Download Tray", "Folder A");
                    Message enter = Message.Create(box.Handle, 0x0100, (IntPtr)Keys.Enter, IntPtr.Zero);
                    // PreProcessMessage hands Enter to the edit box the way the grid would receive
                    // it, which commits the text.
                    box.PreProcessMessage(ref enter);

                    // The refused path is put back to folder B's own path.
                    Assert.Equal(Path.Combine(this.dictations, "Download Tray", "Folder B"), folderB.Path);
                }
            }, typeof(FolderSettingsDialog));
            // The shown text ends with the glossary's overlapping-path message.
            Assert.Contains(shown, text => text.EndsWith(Glossary.GetString(GlossaryKey.FolderSettingsMsgCreateFolderErrPathOverlaped)));
        }

        private static IEnumerable<GridItem> GridItems(GridItem item)
        {
            // Depth first, each item before its children.
            return item.GridItems.Cast<GridItem>().SelectMany(child => new[] { child }.Concat(GridItems(child)));
        }

        private static IEnumerable<Control> Controls(Control control)
        {
            // Depth first, each control before the controls it holds.
            return control.Controls.Cast<Control>().SelectMany(child => new[] { child }.Concat(Controls(child)));
        }
    }
}
