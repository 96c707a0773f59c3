/*
 * Builds a recorder on disk and has the engine treat it as connected, then checks downloads from
 * it and uploads to it. LayOut puts together the recorder in a temporary folder and then moves it
 * under the recorders folder, named by its serial number. The tree holds DSS_FLD folders with
 * dictations, a device.xml description and a SQLite table of dictations. Connect polls the host's
 * device controller until a device with that serial is listed, then calls ConnectedToDevice and
 * waits for the folder that DeviceFolderAdded reports. LayOut must come before Connect, and each
 * test ends with DisconnectedToDevice. The second test runs inside WirelessDownloaderHost.Run and
 * puts the download option back in a finally block.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Linq;
using DSS;
using DSS.CommonGUILib;
using DSS.DeviceOperation;
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using DSS.FolderLib;
using OptionManagement;
using Tests.Helpers;
using Xunit;
using FolderType = DSS.FileOperationLib.FolderType;
using ResultCode = DSS.ResultCode;

namespace Tests
{
    /// <summary>
    /// The file-operation engine with a connected recorder (the stand-in of stubs/RecorderSdk), as
    /// the dictation module tells it of one: download into the download tray's folders and upload.
    /// </summary>
    [Collection("FileOperation")]
    public class FileOperationDeviceTests
    {
        /// <summary>
        /// Shared by every test in the "FileOperation" collection, which xUnit runs one at a time.
        /// Options a test changes therefore stay changed for the tests after it.
        /// </summary>
        private readonly FileOperationHost host;

        public FileOperationDeviceTests(FileOperationHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// A DS-9500 as its drive shows it (folders DSS_FLDA, DSS_FLDB ... of those named), with
        /// the settings given and the dictations "A/file/author/job number" recorded on it, listed
        /// in its dictation management database.
        /// </summary>
        internal string LayOut(string serial, string folders, XElement[] settings, params string[] files)
        {
            // Recorders() is called here as Connect also calls it, before RecordersFolder is read.
            // Its result is not used.
            this.host.Recorders();
            return LayOut(this.host.RecordersFolder, serial, folders, settings, files);
        }

        /// <summary>The same recorder connected in that recorders' folder.</summary>
        internal static string LayOut(string recordersFolder, string serial, string folders, XElement[] settings, params string[] files)
        {
            // The recorder is built under a unique temporary name and moved into place only once
            // it is complete (see the Move at the end).
            string laidOut = Path.Combine(Path.GetTempPath(), "fo-recorder-" + Guid.NewGuid().ToString("N"));
            // One folder per character, so "AB" gives DSS_FLDA and DSS_FLDB.
            foreach (char folder in folders)
            {
                Directory.CreateDirectory(Path.Combine(laidOut, "DSS_FLD" + folder));
            }
            foreach (string file in files)
            {
                // A spec such as "A/DS950001.DSS/AUTH1/21" splits into folder letter A, file name,
                // author AUTH1 and job number 21. A spec with fewer than four parts throws, and so
                // does a job number that is not numeric.
                string[] parts = file.Split('/');
                string path = FileOperationTests.NewDss(Path.Combine(laidOut, "DSS_FLD" + parts[0]), parts[1], parts[2]);
                // The header is opened again because NewDss sets only the author and status. The
                // job number is written here.
                using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
                {
                    control.JobNumber = int.Parse(parts[3]);
                }
            }
            // The final location is also written into device.xml as DriveLetter, so the
            // description points at where the files will be once they are moved.
            string plugged = Path.Combine(recordersFolder, serial);
            // device.xml holds three sections. Device is fixed apart from the serial and the path.
            // Settings holds the caller's elements plus one enabled folder property for each
            // letter, named by that letter. Capabilities gives the folder count as folders.Length
            // and sets each listed capability name to 0.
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
                new XElement("Settings", settings,
                    folders.Select(f => new XElement("Advanced_FolderPropertyList_FolderProperty", new XAttribute("index", "OA_DEVICE_FOLDER_" + f),
                        new XElement("enable", 1), new XElement("name", f)))),
                new XElement("Capabilities",
                    new XElement("Advanced_FolderPropertyList_FolderCount", folders.Length),
                    new XElement("Menu_General_File_FileMaxCount", 200),
                    new XElement("Menu_General_USBModes_Supported", "OA_USB_MODES_MODE1"),
                    new[] { "Menu_General_VoiceFolderFormats_Supported", "Menu_General_LCDContrast_MaxValue", "Menu_Playback_Volume_MaxValue",
                        "Menu_General_PowerSaveModes_Supported", "Menu_Display_Languages_Supported", "Menu_General_MediaTypes_Supported",
                        "Advanced_Dictation_DSSModes_Supported", "Advanced_Dictation_DownloadFileTypes_Supported", "Advanced_FunctionButton_SliderTypes_Supported",
                        "Advanced_General_BeepEventTypes_Supported", "Advanced_Security_Authentication_PINAuthModes_Supported",
                        "Advanced_Security_Authentication_PINAuthTry_MaxCount", "Advanced_Security_FolderEncryption_Supported",
                        "Advanced_WorktypeList_MaxCount" }.Select(name => new XElement(name, 0))))).Save(Path.Combine(laidOut, "device.xml"));
            // The management database always gets tables for folders a to g, whatever the folders
            // argument is. Rows are added only for the given files.
            using (var db = new Mono.Data.Sqlite.SqliteConnection("Data Source=" + Path.Combine(laidOut, "DictationManage.db")))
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
                    using (var insert = db.CreateCommand())
                    {
                        // The spec's first character picks the table, lower-cased, so "A/..." goes
                        // to dictations_folder_a. Each row stores the file name with status 100
                        // and leaves guid null. A letter outside a to g has no table, and the
                        // insert fails.
                        insert.CommandText = "INSERT INTO dictations_folder_" + file.Substring(0, 1).ToLowerInvariant() + " (file_name, dictation_status) VALUES (@name, 100)";
                        insert.Parameters.AddWithValue("@name", file.Split('/')[1]);
                        insert.ExecuteNonQuery();
                    }
                }
            }
            // Directory.Move throws if the target already exists, so each serial can be laid out
            // only once in a recorders folder.
            Directory.Move(laidOut, plugged);
            return plugged;
        }

        /// <summary>
        /// Tells the engine of the connected recorder of that serial number, as the module does on
        /// the device controller's notification; gives the recorder's folders as the engine shows them.
        /// </summary>
        internal FolderReference Connect(string serial, out Device recorder)
        {
            DeviceController controller = this.host.Recorders();
            Device found = null;
            // Polls for up to 10000 ms until the controller lists a device with this serial. A
            // null list counts as empty. found is captured by the lambda and keeps the match after
            // the wait.
            Assert.True(SpinWait.SpinUntil(() =>
            {
                Device[] devices;
                controller.GetDeviceList(out devices);
                found = (devices ?? new Device[0]).FirstOrDefault(d => { string s; d.GetSerialNumber(out s); return s == serial; });
                return found != null;
            }, 10000));
            // The blocking collection passes the event arguments from whichever thread raises
            // DeviceFolderAdded to this one.
            BlockingCollection<DeviceFolderStatusChangedEventArgs> added = new BlockingCollection<DeviceFolderStatusChangedEventArgs>();
            DeviceFolderStatusChangedEventHandler handler = (sender, e) => added.Add(e);
            // The handler is attached before ConnectedToDevice runs, so an event raised during
            // that call is not lost.
            this.host.Engine.DeviceFolderAdded += handler;
            try
            {
                MediaSetting media = MediaSetting.UNKNOWN;
                Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => this.host.Engine.ConnectedToDevice(found, false, 0, out media)));
                DeviceFolderStatusChangedEventArgs connected;
                // Waits up to 10000 ms for the first folder event. Single below requires it to
                // carry exactly one target folder, the recorder's root, whose SubFolders are the
                // recorder's folders.
                Assert.True(added.TryTake(out connected, 10000));
                recorder = found;
                return connected.TargetFolders.Single();
            }
            finally
            {
                // Detached even when an assertion fails, so events from later tests do not reach
                // this collection.
                this.host.Engine.DeviceFolderAdded -= handler;
            }
        }

        [Fact]
        public void DownloadsAllDictationsOfARecorderIntoTheTrayRenamedAndUploadsOneBack()
        {
            // Two recorder folders with one dictation each: AUTH1 with job 21 in A, and AUTH2 with
            // job 22 in B.
            string recorderFolder = LayOut("SN0100", "AB", new XElement[0], "A/DS950001.DSS/AUTH1/21", "B/DS950002.DSS/AUTH2/22");
            Device recorder;
            FolderReference deviceRoot = Connect("SN0100", out recorder);
            // The order FolderA, FolderB matters: the upload below addresses folder B as
            // SubFolders[1].
            Assert.Equal(new[] { FolderType.FolderA, FolderType.FolderB }, deviceRoot.SubFolders.Select(f => f.FolderType).ToArray());

            // The download's rename rule of the options: author and job number.
            CfgWfDownload download;
            this.host.Options.GetCfgWfDownload(out download);
            // Rename on: author first (order 1), then job number (order 2), joined by an
            // underscore. DS950001.DSS by AUTH1 with job 21 therefore becomes AUTH1_21.DSS.
            download.uiRename = 1;
            download.arrRenameFormat = new System.Collections.ArrayList
            {
                new CfgWfRenameFormat { uiEnable = 1, uiType = (uint)RenameFormatType.AuthorID, uiOrder = 1 },
                new CfgWfRenameFormat { uiEnable = 1, uiType = (uint)RenameFormatType.JobNo, uiOrder = 2 },
            };
            download.uiRenameFormatSeparator = (uint)RenameFormatSeparator.Underscore;
            Assert.Equal(Return.retSuccess, this.host.Options.SetCfgWfDownload(download));

            FolderReference folderA = this.host.Folder(FolderType.FolderA), folderB = this.host.Folder(FolderType.FolderB);
            // The answer is queued before the download starts, so the closing message is dismissed
            // when it appears.
            this.host.Answer<FinishDownloadDialog>(dialog => dialog.Close());
            // The recorder folders map in order to tray folders A and B, and the command runs to
            // its end before the result code is checked.
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.DownloadFromDevice(deviceRoot.SubFolders, new List<FolderReference> { folderA, folderB }, false, out spec), AsyncCommand.DownloadFromDevice).ResultCode);

            // Single fails unless exactly one dictation carries the renamed name, so the original
            // names must be gone from the tray.
            DictationReference first = this.host.Dictations(folderA).Single(d => d.FileName == "AUTH1_21.DSS");
            DictationReference second = this.host.Dictations(folderB).Single(d => d.FileName == "AUTH2_22.DSS");
            Assert.Equal("AUTH2", second.AuthorID);
            // On the PC each gets a job number of its own, kept in its manage file.
            Assert.Equal(first.JobNumber + 1, second.JobNumber);
            // The manage file is the dictation's path plus ".xml", and its JobNumber element holds
            // the number given on the PC.
            Assert.Equal(first.JobNumber.ToString(), XDocument.Load(first.FilePath + ".xml").Root.Element("JobNumber").Value);
            // Downloading leaves the recorder's own copy in place.
            Assert.True(File.Exists(Path.Combine(recorderFolder, "DSS_FLDA", "DS950001.DSS")));

            // Uploads the renamed dictation from tray folder A into the recorder's folder B, where
            // it keeps its PC name.
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.UploadToDevice(folderA, new List<DictationReference> { first }, deviceRoot.SubFolders[1], out spec), AsyncCommand.UploadToDevice).ResultCode);
            string uploaded = Path.Combine(recorderFolder, "DSS_FLDB", "AUTH1_21.DSS");
            Assert.True(File.Exists(uploaded));
            using (DssHeaderControl header = DssHeaderControl.GetHeaderControl(uploaded, false))
            {
                Assert.Equal("AUTH1", header.AuthorID);
            }
            // Disconnects so that no later test finds this recorder still attached.
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => this.host.Engine.DisconnectedToDevice(recorder)));
        }
    

        [Fact]
        public void ARecorderSetToDownloadWirelesslySendsItsDictationsThroughTheRunningWcsCore()
        {
            // A unique destination for the recorder's folder A, as set by
            // Advanced_Download_DownloadPath below.
            string destination = Path.Combine(Path.GetTempPath(), "fo-wcs-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(destination);
            // Recorder settings: wireless download on, the service at localhost on
            // WirelessDownloaderHost.Port, and the download path for folder A.
            XElement[] wireless =
            {
                new XElement("Advanced_Download_EnableWirelessDownload", true),
                new XElement("Advanced_Download_WirelessCommunicationService", new XElement("hostName", "localhost"), new XElement("port", WirelessDownloaderHost.Port)),
                new XElement("Advanced_Download_DownloadPath", new XAttribute("index", "OA_DEVICE_FOLDER_A"), destination),
            };
            CfgWfDownload download;
            this.host.Options.GetCfgWfDownload(out download);
            // The PC-side option switches downloads to WCS. The finally block resets it, because
            // the host and its options are shared.
            download.uiAutoDownloadOptionDownloadViaWCS = DS9500DonwloadDestination.WCS;
            Assert.Equal(Return.retSuccess, this.host.Options.SetCfgWfDownload(download));
            try
            {
                WirelessDownloaderHost.Run(() =>
                {
                    // All seven folders A to G are laid out, with one dictation in A.
                    string recorderFolder = LayOut("SN0200", "ABCDEFG", wireless, "A/DS950051.DSS/AUTH1/5");
                    // Its recording finished (what the recorder keeps beside the file).
                    new XElement("DictationFile", new XElement("DssDictationStatus", "OA_DSS_DICTATION_STATUS_RECORDING_FINISHED"))
                        .Save(Path.Combine(recorderFolder, "DSS_FLDA", "DS950051.DSS.xml"));
                    // The download asks first; the user answers yes, then closes the end's message.
                    this.host.Answer<ConfirmWCSDownloadDialog>(dialog => dialog.DialogResult = System.Windows.Forms.DialogResult.Yes);
                    // Both answers are queued before connecting, because the download starts from
                    // the connection itself and no command is run here.
                    this.host.Answer<FinishDownloadDialog>(dialog => dialog.Close());
                    Device recorder;
                    // The returned root is not needed; only the recorder is kept, for the
                    // disconnect.
                    Connect("SN0200", out recorder);
                    // Waits up to 30 s for the file to arrive in the destination.
                    Assert.True(SpinWait.SpinUntil(() => File.Exists(Path.Combine(destination, "DS950051.DSS")), 30000));
                    // Then waits for the engine to report its process ended and no download
                    // running before it reads the header or disconnects.
                    Assert.True(SpinWait.SpinUntil(() => this.host.Engine.IsEndProcess() && !this.host.Engine.IsDownloading, 30000));
                    using (DssHeaderControl header = DssHeaderControl.GetHeaderControl(Path.Combine(destination, "DS950051.DSS"), false))
                    {
                        Assert.Equal("AUTH1", header.AuthorID);
                    }
                    // The recorder keeps the dictation, marked with the GUID the core gave it.
                    Assert.True(File.Exists(Path.Combine(recorderFolder, "DSS_FLDA", "DS950051.DSS")));
                    // The recorder's status file must now hold a DssDownloadGUID made of 36 hex
                    // digits and hyphens, with or without braces.
                    Assert.Matches("^\\{?[0-9A-Fa-f-]{36}\\}?$", (string)XDocument.Load(Path.Combine(recorderFolder, "DSS_FLDA", "DS950051.DSS.xml")).Root.Element("DssDownloadGUID"));
                    Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => this.host.Engine.DisconnectedToDevice(recorder)));
                });
            }
            finally
            {
                // Restores the destination on the same structure that was read before the change,
                // so the other download fields go back as they were read.
                download.uiAutoDownloadOptionDownloadViaWCS = DS9500DonwloadDestination.Dest_DownloadDORVETRO;
                this.host.Options.SetCfgWfDownload(download);
            }
        }
    }
}
