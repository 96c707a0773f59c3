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
        private readonly FileOperationHost host;

        public FileOperationDeviceTests(FileOperationHost host)
        {
            this.host = host;
        }

        /// <summary>
        /// A DS-9500 as its drive shows it (folders DSS_FLDA and DSS_FLDB), with the dictations
        /// "A/file/author/job number" recorded on it.
        /// </summary>
        private string LayOut(string serial, params string[] files)
        {
            this.host.Recorders();
            string laidOut = Path.Combine(Path.GetTempPath(), "fo-recorder-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(laidOut, "DSS_FLDA"));
            Directory.CreateDirectory(Path.Combine(laidOut, "DSS_FLDB"));
            foreach (string file in files)
            {
                string[] parts = file.Split('/');
                string path = FileOperationTests.NewDss(Path.Combine(laidOut, "DSS_FLD" + parts[0]), parts[1], parts[2]);
                using (DssHeaderControl control = DssHeaderControl.GetHeaderControl(path, false))
                {
                    control.JobNumber = int.Parse(parts[3]);
                }
            }
            string plugged = Path.Combine(this.host.RecordersFolder, serial);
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
                    new[] { "A", "B" }.Select(f => new XElement("Advanced_FolderPropertyList_FolderProperty", new XAttribute("index", "OA_DEVICE_FOLDER_" + f),
                        new XElement("enable", 1), new XElement("name", f)))),
                new XElement("Capabilities",
                    new XElement("Advanced_FolderPropertyList_FolderCount", 2),
                    new XElement("Menu_General_File_FileMaxCount", 200),
                    new XElement("Menu_General_USBModes_Supported", "OA_USB_MODES_MODE1"),
                    new[] { "Menu_General_VoiceFolderFormats_Supported", "Menu_General_LCDContrast_MaxValue", "Menu_Playback_Volume_MaxValue",
                        "Menu_General_PowerSaveModes_Supported", "Menu_Display_Languages_Supported", "Menu_General_MediaTypes_Supported",
                        "Advanced_Dictation_DSSModes_Supported", "Advanced_Dictation_DownloadFileTypes_Supported", "Advanced_FunctionButton_SliderTypes_Supported",
                        "Advanced_General_BeepEventTypes_Supported", "Advanced_Security_Authentication_PINAuthModes_Supported",
                        "Advanced_Security_Authentication_PINAuthTry_MaxCount", "Advanced_Security_FolderEncryption_Supported",
                        "Advanced_WorktypeList_MaxCount" }.Select(name => new XElement(name, 0))))).Save(Path.Combine(laidOut, "device.xml"));
            Directory.Move(laidOut, plugged);
            return plugged;
        }

        /// <summary>
        /// Tells the engine of the connected recorder of that serial number, as the module does on
        /// the device controller's notification; gives the recorder's folders as the engine shows them.
        /// </summary>
        private FolderReference Connect(string serial, out Device recorder)
        {
            DeviceController controller = this.host.Recorders();
            Device found = null;
            Assert.True(SpinWait.SpinUntil(() =>
            {
                Device[] devices;
                controller.GetDeviceList(out devices);
                found = (devices ?? new Device[0]).FirstOrDefault(d => { string s; d.GetSerialNumber(out s); return s == serial; });
                return found != null;
            }, 10000));
            BlockingCollection<DeviceFolderStatusChangedEventArgs> added = new BlockingCollection<DeviceFolderStatusChangedEventArgs>();
            DeviceFolderStatusChangedEventHandler handler = (sender, e) => added.Add(e);
            this.host.Engine.DeviceFolderAdded += handler;
            try
            {
                MediaSetting media = MediaSetting.UNKNOWN;
                Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => this.host.Engine.ConnectedToDevice(found, false, 0, out media)));
                DeviceFolderStatusChangedEventArgs connected;
                Assert.True(added.TryTake(out connected, 10000));
                recorder = found;
                return connected.TargetFolders.Single();
            }
            finally
            {
                this.host.Engine.DeviceFolderAdded -= handler;
            }
        }

        [Fact]
        public void DownloadsAllDictationsOfARecorderIntoTheTrayRenamedAndUploadsOneBack()
        {
            string recorderFolder = LayOut("SN0100", "A/DS950001.DSS/AUTH1/21", "B/DS950002.DSS/AUTH2/22");
            Device recorder;
            FolderReference deviceRoot = Connect("SN0100", out recorder);
            Assert.Equal(new[] { FolderType.FolderA, FolderType.FolderB }, deviceRoot.SubFolders.Select(f => f.FolderType).ToArray());

            // The download's rename rule of the options: author and job number.
            CfgWfDownload download;
            this.host.Options.GetCfgWfDownload(out download);
            download.uiRename = 1;
            download.arrRenameFormat = new System.Collections.ArrayList
            {
                new CfgWfRenameFormat { uiEnable = 1, uiType = (uint)RenameFormatType.AuthorID, uiOrder = 1 },
                new CfgWfRenameFormat { uiEnable = 1, uiType = (uint)RenameFormatType.JobNo, uiOrder = 2 },
            };
            download.uiRenameFormatSeparator = (uint)RenameFormatSeparator.Underscore;
            Assert.Equal(Return.retSuccess, this.host.Options.SetCfgWfDownload(download));

            FolderReference folderA = this.host.Folder(FolderType.FolderA), folderB = this.host.Folder(FolderType.FolderB);
            this.host.Answer<FinishDownloadDialog>(dialog => dialog.Close());
            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.DownloadFromDevice(deviceRoot.SubFolders, new List<FolderReference> { folderA, folderB }, false, out spec), AsyncCommand.DownloadFromDevice).ResultCode);

            DictationReference first = this.host.Dictations(folderA).Single(d => d.FileName == "AUTH1_21.DSS");
            DictationReference second = this.host.Dictations(folderB).Single(d => d.FileName == "AUTH2_22.DSS");
            Assert.Equal("AUTH2", second.AuthorID);
            // On the PC each gets a job number of its own, kept in its manage file.
            Assert.Equal(first.JobNumber + 1, second.JobNumber);
            Assert.Equal(first.JobNumber.ToString(), XDocument.Load(first.FilePath + ".xml").Root.Element("JobNumber").Value);
            Assert.True(File.Exists(Path.Combine(recorderFolder, "DSS_FLDA", "DS950001.DSS")));

            Assert.Equal(ResultCode.SUCCESS, this.host.Run((out CommandSpecification spec) => this.host.Engine.UploadToDevice(folderA, new List<DictationReference> { first }, deviceRoot.SubFolders[1], out spec), AsyncCommand.UploadToDevice).ResultCode);
            string uploaded = Path.Combine(recorderFolder, "DSS_FLDB", "AUTH1_21.DSS");
            Assert.True(File.Exists(uploaded));
            using (DssHeaderControl header = DssHeaderControl.GetHeaderControl(uploaded, false))
            {
                Assert.Equal("AUTH1", header.AuthorID);
            }
            Assert.Equal(ResultCode.SUCCESS, this.host.Invoke(() => this.host.Engine.DisconnectedToDevice(recorder)));
        }
    }
}
