using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using DSS.DeviceOperation;
using interop.SoltaRel;
using Tests.Helpers;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The recorders (039, DSS.DeviceOperation) through the device controller, on stand-in recorders
    /// (stubs/RecorderSdk) laid out under a folder that RECORDERS_FOLDER names. The controller is
    /// one per process; it runs on a thread of its own that pumps messages, as the application's
    /// UI thread does.
    /// </summary>
    [Collection("Recorders")]
    public class RecorderTests : IClassFixture<RecorderTests.Recorders>
    {
        private readonly Recorders recorders;

        /// <summary>
        /// xUnit passes in the single Recorders instance it builds for this class, so state changed
        /// by one test is seen by the tests after it.
        /// </summary>
        public RecorderTests(Recorders recorders)
        {
            this.recorders = recorders;
        }

        public class Recorders : IDisposable
        {
            /// <summary>
            /// A fresh folder per fixture, named with a GUID. The same "recorders-" prefix is used
            /// by PlayerTests, which also sets RECORDERS_FOLDER, and that process-wide variable is
            /// why both classes share the "Recorders" collection and do not run in parallel.
            /// </summary>
            public readonly string Root = Path.Combine(Path.GetTempPath(), "recorders-" + Guid.NewGuid().ToString("N"));
            /// <summary>
            /// Assigned on the window thread before ready is set, so it is non-null once the
            /// constructor returns.
            /// </summary>
            public DeviceController Controller;
            /// <summary>
            /// Its handle is what lets Dispose marshal onto the controller's thread through Invoke.
            /// </summary>
            private Control ui;

            public Recorders()
            {
                LayOut(Path.Combine(this.Root, "DS9500"), "DS-9500", "SN0001");
                LayOut(Path.Combine(this.Root, "DS9500-2"), "DS-9500", "SN0003");
                // Set before the thread is started, and so before DeviceController.GetInstance
                // runs on it, with both recorders already laid out.
                Environment.SetEnvironmentVariable("RECORDERS_FOLDER", this.Root);
                var ready = new ManualResetEvent(false);
                var thread = new Thread(() =>
                {
                    this.ui = new Control();
                    this.ui.CreateControl();
                    // Created on the window thread, so the controller belongs to that thread and
                    // is disposed there again in Dispose.
                    this.Controller = DeviceController.GetInstance();
                    ready.Set();
                    MessageLoop.Run();
                });
                thread.SetApartmentState(ApartmentState.STA);
                thread.IsBackground = true;
                thread.Start();
                // Blocks the constructor until the control exists and Controller is assigned,
                // avoiding a race with the first test.
                ready.WaitOne();
            }

            public Device[] Connected()
            {
                Device[] devices;
                this.Controller.GetDeviceList(out devices);
                return devices;
            }

            /// <summary>The device controller's recorder of that serial number.</summary>
            public Device Recorder(string serial)
            {
                // Single throws if no connected recorder, or more than one, has that serial, so a
                // recorder left behind by an earlier test with the same serial would fail here.
                return this.Connected().Single(d => { string s; d.GetSerialNumber(out s); return s == serial; });
            }

            public void Dispose()
            {
                // Disposes the controller and ends the message loop on its own thread; Invoke
                // waits for that before the folders are deleted.
                this.ui.Invoke(new MethodInvoker(() =>
                {
                    this.Controller.Dispose();
                    Application.ExitThread();
                }));
                Directory.Delete(this.Root, true);
            }
        }

        /// <summary>
        /// A DVR in USB mode 1 (storage), firmware 1.25, with author AUTH1, a job number, dictations
        /// in folders A (one finished, one pending and tagged for the WCS) and B, settings and
        /// capabilities.
        /// </summary>
        public static void LayOut(string folder, string model, string serial)
        {
            // Both folders are created even when empty, as folder B is filled and folder A is
            // listed by name in the tests.
            Directory.CreateDirectory(Path.Combine(folder, "A"));
            Directory.CreateDirectory(Path.Combine(folder, "B"));
            File.WriteAllText(Path.Combine(folder, "B", "DS950003.DS2"), "dictation 3");
            File.WriteAllText(Path.Combine(folder, "A", "DS950001.DS2"), "dictation 1");
            File.WriteAllText(Path.Combine(folder, "A", "DS950001.DS2.xml"),
                "<DictationFile><DssDictationStatus>OA_DSS_DICTATION_STATUS_RECORDING_FINISHED</DssDictationStatus><AudioDuration>42</AudioDuration></DictationFile>");
            File.WriteAllText(Path.Combine(folder, "A", "DS950002.DS2"), "dictation 2");
            File.WriteAllText(Path.Combine(folder, "A", "DS950002.DS2.xml"),
                "<DictationFile><DssDictationStatus>OA_DSS_DICTATION_STATUS_RECORDING_PENDING</DssDictationStatus><DssDownloadGUID>{7C9E6679-7425-40DE-944B-E07FC1F90AE7}</DssDownloadGUID></DictationFile>");
            // Written last, after the dictations and their .xml companions exist.
            new XDocument(new XElement("Recorder",
                new XElement("Device",
                    new XElement("DeviceType", "OA_DEVICE_DVR"),
                    new XElement("DeviceName", model),
                    new XElement("SerialNumber", serial),
                    new XElement("FirmwareVersion", 0x00010019),
                    new XElement("SubCPUVersion", 0),
                    new XElement("VendorID", 0x07B4),
                    new XElement("ProductID", 0x0237),
                    new XElement("ButtonType", "OA_BUTTONTYPE_SLIDE"),
                    new XElement("USBMode", "OA_USB_MODES_MODE1"),
                    new XElement("StateEx", "OA_DEVICESTATE_EX_CONNECT_LOCAL"),
                    new XElement("UserID", "AUTH1"),
                    new XElement("JobNumber", 17),
                    new XElement("ActiveMedia", "OA_MEDIATYPE_BUILTIN"),
                    new XElement("DriveCount", 1),
                    new XElement("Destination", "OA_DESTINATION_EU")),
                new XElement("Settings",
                    new XElement("Menu_General_Volume", 5),
                    new XElement("Advanced_AuthorList_CurrentEntryCount", 1),
                    new XElement("Advanced_AuthorList_ActiveEntryNo", 0),
                    new XElement("Advanced_AuthorList_AuthorProfile", new XAttribute("index", 0), new XElement("id", "AUTH1"), new XElement("priorityLevel", 0))),
                new XElement("Capabilities",
                    new XElement("Menu_General_USBModes_Supported", "OA_USB_MODES_MODE1, OA_USB_MODES_MODE2"),
                    new XElement("Advanced_AuthorList_MaxCount", 20)))).Save(Path.Combine(folder, "device.xml"));
        }

        /// <summary>
        /// Each TryTake waits up to 20 seconds, and notifications that do not match are discarded,
        /// not kept. A TimeoutException is thrown only when one take times out, so a steady stream
        /// of other notifications can make the whole wait longer than 20 seconds.
        /// </summary>
        private static T Wait<T>(System.Collections.Concurrent.BlockingCollection<T> events, Func<T, bool> match)
        {
            T found;
            while (events.TryTake(out found, 20000))
            {
                if (match(found))
                {
                    return found;
                }
            }
            throw new TimeoutException("No such notification");
        }

        [Fact]
        public void ListsTheConnectedRecordersWithModelSerialAndVersion()
        {
            Device recorder = this.recorders.Recorder("SN0001");
            string model, main, sub;
            recorder.GetModelName(out model);
            recorder.GetVersion(out main, out sub);
            Assert.Equal("DS-9500", model);
            // The expected string is formatted with the current culture's decimal separator rather
            // than written as a literal.
            Assert.Equal(1.25.ToString("#0.00"), main);
            // Holds only while every earlier test that plugged in a recorder has removed it again.
            Assert.Equal(2, this.recorders.Connected().Length);
        }

        [Fact]
        public void ARecorderConnectedAndDisconnectedRaisesTheNotification()
        {
            var events = new System.Collections.Concurrent.BlockingCollection<DeviceController.DeviceConnectEventArgs>();
            // Kept in a variable so the same delegate can be unsubscribed in the finally block.
            DeviceController.DelegateDeviceConnectionNotify handler = (sender, e) => events.Add(e);
            this.recorders.Controller.DeviceConnectionNotify += handler;
            try
            {
                // Started before the new recorder appears, so its connection is not missed.
                this.recorders.Controller.StartDeviceNotify();
                // Laid out under the temp folder first, then moved under the root, so the recorder
                // appears there with all its files already written.
                string laidOut = Path.Combine(Path.GetTempPath(), "recorder-" + Guid.NewGuid().ToString("N"));
                LayOut(laidOut, "DS-9500", "SN0002");
                string plugged = Path.Combine(this.recorders.Root, "DS9500-new");
                Directory.Move(laidOut, plugged);

                Func<DeviceController.DeviceConnectEventArgs, bool> isNew = e => { string s; e.targetDevice.GetSerialNumber(out s); return s == "SN0002"; };
                // Filters by serial as well as event, since notifications for other recorders may
                // arrive in between.
                Assert.True(isNew(Wait(events, e => e.connectEvent == DeviceController.DeviceConnectEvent.EventAddConnection && isNew(e))));
                Assert.Equal(3, this.recorders.Connected().Length);

                Directory.Delete(plugged, true);
                Wait(events, e => e.connectEvent == DeviceController.DeviceConnectEvent.EvendDisConnection && isNew(e));
                // The notification is posted before the controller drops the recorder from its list.
                Assert.True(SpinWait.SpinUntil(() => this.recorders.Connected().Length == 2, 10000));
            }
            finally
            {
                // Unsubscribed even on failure, so the shared controller does not keep adding to
                // this test's collection afterwards.
                this.recorders.Controller.DeviceConnectionNotify -= handler;
            }
        }

        [Fact]
        public void ListsTheDictationsInFolderA()
        {
            IOAEnumDvrFile files = this.recorders.Recorder("SN0001").storageDev.GetFiles(oaDeviceFolder.OA_DEVICE_FOLDER_A, oaMediaType.OA_MEDIATYPE_BUILTIN);
            // Count is unsigned, hence the cast, and each Next is cast to IOAFile to read its
            // name; the assertion also fixes the order in which the stub lists them.
            var names = Enumerable.Range(0, (int)files.Count).Select(i => ((IOAFile)files.Next()).FileName).ToArray();
            Assert.Equal(new[] { "DS950001.DS2", "DS950002.DS2" }, names);
        }

        [Fact]
        public void DownloadsADictationToThePcAndDeletesItOnTheRecorder()
        {
            StorageDevice storage = this.recorders.Recorder("SN0001").storageDev;
            // Next on a fresh enumeration gives the first file of folder B, its only one,
            // "DS950003.DS2".
            OADeviceFile dictation = storage.GetFiles(oaDeviceFolder.OA_DEVICE_FOLDER_B, oaMediaType.OA_MEDIATYPE_BUILTIN).Next();
            string target = Path.Combine(this.recorders.Root, "DS950003.DS2");

            new FileControl().Download(dictation, target);
            Assert.Equal("dictation 3", File.ReadAllText(target));
            // Downloading leaves the dictation on the recorder; only Delete removes it, and it
            // stays removed for the rest of the fixture.
            Assert.Equal(1u, storage.GetFiles(oaDeviceFolder.OA_DEVICE_FOLDER_B, oaMediaType.OA_MEDIATYPE_BUILTIN).Count);

            new FileControl().Delete(dictation);
            Assert.Equal(0u, storage.GetFiles(oaDeviceFolder.OA_DEVICE_FOLDER_B, oaMediaType.OA_MEDIATYPE_BUILTIN).Count);
            // Delete also removes the file from the recorder's folder on disk.
            Assert.False(File.Exists(Path.Combine(this.recorders.Root, "DS9500", "B", "DS950003.DS2")));
        }

        [Fact]
        public void ReadsAndWritesTheAuthorListAndAPlaybackSettingAndExportsAndImportsTheSettings()
        {
            SystemInformationSinceVer3 settings = this.recorders.Recorder("SN0001").storageDev.odiDev.systemInfo.system3Info;
            string exported = Path.Combine(this.recorders.Root, "settings.xml");
            // Exported before anything changes, so the import at the end can put the shared
            // recorder back as the other tests expect it.
            Assert.Equal(ResultCode.SUCCESS, settings.Export(exported));

            AuthorProfileList authors;
            Assert.Equal(ResultCode.ResultOK, settings.GetAuthorProfileList(out authors));
            Assert.Equal(new[] { "AUTH1" }, authors.authorIDList);
            authors.authorIDList = new[] { "SMITH", "JONES" };
            authors.priorityLevelList = new byte[] { 1, 2 };
            // The count is set along with both arrays, so the list stays consistent at two
            // entries.
            authors.numOfAuthorProfileList = 2;
            Assert.Equal(ResultCode.ResultOK, settings.SetAuthorProfileList(authors, UpdateOption.UpdateRightNow));
            BasicPlaybackSetting playback;
            settings.GetBasicPlaybackSetting(out playback);
            Assert.Equal(5, playback.volume);
            playback.volume = 8;
            Assert.Equal(ResultCode.SUCCESS, settings.SetBasicPlaybackSetting(playback, UpdateOption.UpdateRightNow));

            settings.GetAuthorProfileList(out authors);
            Assert.Equal(new[] { "SMITH", "JONES" }, authors.authorIDList);
            Assert.Equal(new byte[] { 1, 2 }, authors.priorityLevelList);
            settings.GetBasicPlaybackSetting(out playback);
            Assert.Equal(8, playback.volume);
            // Reloaded from disk to show the changes were written to device.xml, not only held in
            // memory.
            XElement written = XDocument.Load(Path.Combine(this.recorders.Root, "DS9500", "device.xml")).Root.Element("Settings");
            Assert.Equal("8", (string)written.Element("Menu_General_Volume"));
            Assert.Equal("2", (string)written.Element("Advanced_AuthorList_CurrentEntryCount"));

            Assert.Equal(ResultCode.SUCCESS, settings.ImportSet(exported));
            // Both the import and the transfer are called before the values are read back as the
            // exported ones.
            Assert.Equal(ResultCode.SUCCESS, settings.TransferAllPages());
            settings.GetAuthorProfileList(out authors);
            Assert.Equal(new[] { "AUTH1" }, authors.authorIDList);
            settings.GetBasicPlaybackSetting(out playback);
            Assert.Equal(5, playback.volume);
        }

        [Fact]
        public void FolderPropertiesReadFromTheRecorderAreWrittenBackUnchanged()
        {
            // A recorder whose folder A is enabled (the SDK's true, -1) and folder B is not.
            string laidOut = Path.Combine(Path.GetTempPath(), "recorder-" + Guid.NewGuid().ToString("N"));
            LayOut(laidOut, "DS-9500", "SN0004");
            XDocument device = XDocument.Load(Path.Combine(laidOut, "device.xml"));
            // One FolderProperty element per folder, indexed by its folder name, with enable as -1
            // for A and 0 for B.
            device.Root.Element("Settings").Add(new[] { "A", "B" }.Select(f => new XElement("Advanced_FolderPropertyList_FolderProperty",
                new XAttribute("index", "OA_DEVICE_FOLDER_" + f), new XElement("enable", f == "A" ? -1 : 0), new XElement("name", f))));
            // Without these capabilities the recorder would offer no folder properties to read.
            device.Root.Element("Capabilities").Add(new XElement("Advanced_FolderPropertyList_FolderCount", 2), new XElement("Advanced_Security_FolderEncryption_Supported", 0));
            device.Save(Path.Combine(laidOut, "device.xml"));
            string plugged = Path.Combine(this.recorders.Root, "DS9500-folders");
            Directory.Move(laidOut, plugged);
            try
            {
                // This test does not start notifications; it polls the list until the controller
                // has picked up the new recorder.
                Assert.True(SpinWait.SpinUntil(() => this.recorders.Connected().Length == 3, 20000));
                SystemInformationSinceVer3 settings = this.recorders.Recorder("SN0004").storageDev.odiDev.systemInfo.system3Info;
                FolderPropertyList folders;
                Assert.Equal(ResultCode.ResultOK, settings.GetFolderPropertyList(out folders));
                Assert.Equal(new[] { EnableSetting.Enable, EnableSetting.Disable }, folders.folderPropertyList);

                Assert.Equal(ResultCode.ResultOK, settings.SetFolderPropertyList(folders, UpdateOption.UpdateRightNow));
                settings.GetFolderPropertyList(out folders);
                Assert.Equal(new[] { EnableSetting.Enable, EnableSetting.Disable }, folders.folderPropertyList);
                // The check is on the file as well as the API: Enable must be written back as -1,
                // not in another form of true.
                Assert.Equal(new[] { "-1", "0" }, XDocument.Load(Path.Combine(plugged, "device.xml")).Root.Element("Settings")
                    .Elements("Advanced_FolderPropertyList_FolderProperty").Select(f => (string)f.Element("enable")));
            }
            finally
            {
                Directory.Delete(plugged, true);
                // Waits for the list to be back at two, so later tests that count the recorders
                // still hold.
                Assert.True(SpinWait.SpinUntil(() => this.recorders.Connected().Length == 2, 20000));
            }
        }

        [Fact]
        public void SetsTheRecordersDateAndJobNumber()
        {
            StorageDevice storage = this.recorders.Recorder("SN0001").storageDev;
            DateTime now = new DateTime(2026, 12, 13, 10, 30, 0);
            Assert.Equal(ResultCode.Success, storage.SetDate(now));
            Assert.Equal(ResultCode.Success, storage.SetJobNumber(123));

            uint jobNumber;
            storage.GetJobNumber(out jobNumber);
            Assert.Equal(123u, jobNumber);
            XElement device = XDocument.Load(Path.Combine(this.recorders.Root, "DS9500", "device.xml")).Root.Element("Device");
            // Compared after parsing, so the test does not depend on the text format the stub
            // writes.
            Assert.Equal(now, DateTime.Parse((string)device.Element("DateAndTime")));
            Assert.Equal("123", (string)device.Element("JobNumber"));
        }

        [Fact]
        public void SwitchesTheUsbModeAndTheRecorderComesBackInIt()
        {
            // Uses the second recorder, so the mode change does not disturb SN0001, which the
            // other tests read and write; SN0003 stays in that mode afterwards.
            Device recorder = this.recorders.Recorder("SN0003");
            var modes = new System.Collections.Concurrent.BlockingCollection<Device.ModeChangeEventArgs>();
            // Subscribed before SetMode, so the notification cannot arrive unheard.
            recorder.ModeChangeNotify += (sender, e) => modes.Add(e);

            Assert.Equal(ResultCode.Sts_OK, recorder.SetMode(SetModeKind.HIDAudio));
            Assert.Equal((uint)SetModeKind.HIDAudio, Wait(modes, e => true).deviceMode);
            uint mode;
            recorder.GetMode(out mode);
            Assert.Equal((uint)SetModeKind.HIDAudio, mode);
            // HIDAudio is stored in the file as the second USB mode, where LayOut had written the
            // first.
            Assert.Equal("OA_USB_MODES_MODE2", (string)XDocument.Load(Path.Combine(this.recorders.Root, "DS9500-2", "device.xml")).Root.Element("Device").Element("USBMode"));
            // A second request for the mode the recorder is already in is refused with
            // CommonError_InvalidData.
            Assert.Equal(ResultCode.CommonError_InvalidData, recorder.SetMode(SetModeKind.HIDAudio));
        }

        /// <summary>A recorder of the older device manager with no further settings blocks.</summary>
        class ClassicRecorder : olydvmgr.IOLDMMinozaDeviceInfo2
        {
            /// <summary>
            /// Returns a zero pointer for whatever interface is asked for.
            /// </summary>
            public void QueryODIInterface(ref Guid riid, out IntPtr ppObject) { ppObject = IntPtr.Zero; }
        }

        /// <summary>Its general menu: takes every value, an author ID of up to four bytes.</summary>
        class ClassicGeneralMenu : olydvmgr.IOLDMGeneralMenuInfo3
        {
            /// <summary>
            /// Set by both Flush and Set, so the test shows only that the values were applied, not
            /// which call did it.
            /// </summary>
            public bool Applied;
            public uint Version { get { return 200; } }
            public byte ActiveMediaSetting { get; set; }
            public void Flush() { Applied = true; }
            public byte BeepSetting { get; set; }
            public byte LEDSetting { get; set; }
            public byte BacklightSetting { get; set; }
            public byte LcdContrastSettting { get; set; }
            public byte LcdDispLanguage { get; set; }
            public byte DateDispMode { get; set; }
            public byte TimeDispMode { get; set; }
            public byte Volume { get; set; }
            public DateTime ClockData { get; set; }
            public byte UsbClassSetting { get; set; }
            public byte AutoDownloadEnable { get; set; }
            public byte UsbChargeEnable { get; set; }
            public byte PowerSaveTimerSetting { get; set; }
            public byte ExternalMic { get; set; }
            /// <summary>
            /// "AUTHOR1" is seven characters, longer than these four, which is what the test relies
            /// on for the refusal.
            /// </summary>
            public ushort AuthorIDSize { get { return 4; } }
            public string AuthorID { get; set; }
            public void Set() { Applied = true; }
            public void Reset() { }
        }

        [Fact]
        public void ClassicSettingsAppliedWithSetReportAFieldTheRecorderRefused()
        {
            var menu = new ClassicGeneralMenu();
            var settings = new ClassicSystemInformation(new ClassicRecorder(), menu, null);

            // The author ID is too long for the recorder; the other fields are written and applied.
            Assert.Equal(ResultCode.PropertySetFailed, settings.SetGeneralMenuInfo(new GeneralMenuInfo { authorID = "AUTHOR1", volume = 7 }, UpdateOption.set));
            Assert.True(menu.Applied);
            Assert.Equal(7, menu.Volume);
        }

        [Fact]
        public void ReadsTheWcsDownloadFilesAndTagsThemWithAGuid()
        {
            Device recorder = this.recorders.Recorder("SN0001");
            var names = new System.Collections.Generic.Dictionary<DeviceVoiceFolderNo, System.Collections.Generic.IReadOnlyList<string>>
            {
                { DeviceVoiceFolderNo.FolderA, new[] { "DS950001.DS2", "DS950002.DS2" } },
            };

            // Two names are asked for, but only one download file comes back, "DS950001.DS2".
            IWCSDownloadDictation dictation = recorder.GetWCSDownloadFiles(names, true).Single();
            Assert.Equal("DS950001.DS2", dictation.GetFileName());
            // 42 comes from the AudioDuration element LayOut wrote into that dictation's .xml.
            Assert.Equal(42, dictation.GetDuration());
            Assert.Equal("", dictation.ReadDownloadGUID());
            // Copies the dictation to a temporary file, whose contents are then compared with what
            // LayOut wrote.
            Assert.True(dictation.DownloadToTemp());
            Assert.Equal("dictation 1", File.ReadAllText(dictation.GetDownloadTempFilePath()));

            // Braced and upper case, the same form as the DssDownloadGUID LayOut writes for
            // DS950002.
            string guid = Guid.NewGuid().ToString("B").ToUpperInvariant();
            Assert.True(dictation.WriteDownloadGUID(guid));
            Assert.Equal(guid, dictation.ReadDownloadGUID());
            dictation.CleanUp();
            // Once tagged, asking again for the same names, here with false, yields no download
            // file; DS950001 stays tagged for the rest of the fixture.
            Assert.Empty(recorder.GetWCSDownloadFiles(names, false));
        }
    }
}
