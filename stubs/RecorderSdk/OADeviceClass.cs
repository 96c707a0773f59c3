// Stand-in for the recorder SDK (a COM server that can't be had here): one connected device, as the
// device manager hands it out. Its values are those of the <Device> section of its device file
// (see RecorderFile), read and written there at once: DeviceType, DeviceName, SerialNumber,
// FirmwareVersion, VendorID, ProductID, ButtonType, UserID (the author ID), JobNumber,
// DateAndTime (the clock, written only), ActiveMedia, DriveCount, DriveLetter and
// RemoteDriveLetter (per medium), FolderName (per folder), Destination, USBMode, StateEx,
// SubCPUVersion, microphone sensitivity and LED, ReadOnlyAttribute (per medium); State is connected
// while the device file is there. The built-in memory is the recorder's folder, a removable medium
// its subfolder Removable; folders A to G (or DSS_FLDA to DSS_FLDG, as a recorder's drive names them) of a
// medium hold the dictation files. ChangeMode (or setting a foot switch's USBMode) writes the new USB mode, and the recorder connects
// again in it half a second later (a disconnect and a connect notification). The settings and
// capabilities objects and the firmware update are reached through Query*FunctionInterface, as in
// the SDK.
using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Threading.Tasks;
using System.Xml.Linq;

namespace interop.SoltaRel
{
    internal class OADeviceClass : OADevice, IOADvrDevice, IOARmDevice2, IOAFsDevice2, IOAGeneralDevice, IOAMediaDevice,
        IOAManufacturerDevice2, IOAManufacturerDvrDevice4, IOAManufacturerMediaDevice
    {
        private const int E_NOINTERFACE = unchecked((int)0x80004002);

        private readonly OADeviceManagerClass manager;

        internal OADeviceClass(OADeviceManagerClass manager, uint handle, RecorderFile file)
        {
            this.manager = manager;
            this.Handle = handle;
            this.File = file;
        }

        internal RecorderFile File { get; private set; }

        public event IOAButtonEvent_OnButtonNotifyEventHandler OnButtonNotify;

        public event IOAButtonEvent_OnDeviceSettingsChangeNotifyEventHandler OnDeviceSettingsChangeNotify;

        private T Get<T>(string name, params object[] index)
        {
            return RecorderFile.Read<T>(this.File.Load(RecorderFile.DeviceSection), name, index);
        }

        private void Set(string name, object value, params object[] index)
        {
            this.File.Save(RecorderFile.DeviceSection, RecorderFile.Write(name, index, value));
        }

        public uint Handle { get; private set; }
        public oaDeviceType DeviceType { get { return this.Get<oaDeviceType>("DeviceType"); } }
        public string DeviceName { get { return this.Get<string>("DeviceName"); } }
        public string SerialNumber { get { return this.Get<string>("SerialNumber"); } }
        public uint FirmwareVersion { get { return this.Get<uint>("FirmwareVersion"); } }
        public uint VendorID { get { return this.Get<uint>("VendorID"); } }
        public uint ProductID { get { return this.Get<uint>("ProductID"); } }
        public oaButtonType ButtonType { get { return this.Get<oaButtonType>("ButtonType"); } }
        /// <summary>Connected (1) while the recorder's device file is there.</summary>
        public uint State { get { return System.IO.File.Exists(this.File.Path) ? 1u : 0u; } }
        public uint SubCPUVersion { get { return this.Get<uint>("SubCPUVersion"); } }
        public oaDeviceStateEx StateEx { get { return this.Get<oaDeviceStateEx>("StateEx"); } }
        public string UserID { get { return this.Get<string>("UserID"); } set { this.Set("UserID", value); } }
        public uint JobNumber { get { return this.Get<uint>("JobNumber"); } set { this.Set("JobNumber", value); } }
        public DateTime DateAndTime { set { this.Set("DateAndTime", value); } }
        public oaMediaType ActiveMedia { get { return this.Get<oaMediaType>("ActiveMedia"); } }
        public uint DriveCount { get { return this.Get<uint>("DriveCount"); } }
        public oaDestination Destination { get { return this.Get<oaDestination>("Destination"); } }
        public oaUSBModes USBMode { get { return this.Get<oaUSBModes>("USBMode"); } set { this.ChangeMode(value); } }
        public oaMicrophoneSensitivity MicrophoneSensitivity { get { return this.Get<oaMicrophoneSensitivity>("MicrophoneSensitivity"); } set { this.Set("MicrophoneSensitivity", value); } }
        public oaLEDControlMode LEDControlMode { get { return this.Get<oaLEDControlMode>("LEDControlMode"); } set { this.Set("LEDControlMode", value); } }
        public oaLEDColor LEDColor { set { this.Set("LEDColor", value); } }
        public oaRmLEDMode this[oaRmLEDColor color] { get { return this.Get<oaRmLEDMode>("ControlLED", color); } set { this.Set("ControlLED", value, color); } }
        public string this[oaMediaType mediaType] { get { return this.Get<string>("DriveLetter", mediaType == oaMediaType.OA_MEDIATYPE_CURRENTACTIVE ? this.ActiveMedia : mediaType); } }
        string IOAManufacturerDvrDevice2.this[oaMediaType mediaType] { get { return this.Get<string>("RemoteDriveLetter", mediaType); } }
        bool IOAManufacturerDvrDevice3.this[oaMediaType mediaType] { get { return this.Get<bool>("ReadOnlyAttribute", mediaType); } set { this.Set("ReadOnlyAttribute", value, mediaType); } }
        public string RemoteDriveLetter { get { return this.Get<string>("RemoteDriveLetter", oaMediaType.OA_MEDIATYPE_CURRENTACTIVE); } }
        public string DriveLetter { get { return this[oaMediaType.OA_MEDIATYPE_CURRENTACTIVE]; } }
        public string this[oaDeviceFolder deviceFolder] { get { return this.get_FolderName(deviceFolder); } }

        public string get_FolderName(oaDeviceFolder deviceFolder)
        {
            return this.Get<string>("FolderName", deviceFolder);
        }

        public void set_FolderName(oaDeviceFolder deviceFolder, string name)
        {
            this.Set("FolderName", name, deviceFolder);
        }

        public string get_FolderPath(oaDeviceFolder deviceFolder)
        {
            return this.FolderPath(oaMediaType.OA_MEDIATYPE_CURRENTACTIVE, deviceFolder);
        }

        /// <summary>The recorder shows that the download has finished: nothing is kept of it.</summary>
        public void DisplayDownloadCompleted()
        {
        }

        /// <summary>The folder of a medium: the recorder's folder for the built-in memory.</summary>
        internal string MediaPath(oaMediaType mediaType)
        {
            if (mediaType == oaMediaType.OA_MEDIATYPE_CURRENTACTIVE)
            {
                mediaType = this.ActiveMedia;
            }
            return mediaType == oaMediaType.OA_MEDIATYPE_REMOVABLE ? Path.Combine(this.File.Folder, "Removable") : this.File.Folder;
        }

        /// <summary>
        /// A folder of a medium: A to G, or DSS_FLDA to DSS_FLDG where the medium has those (the
        /// folder names a recorder's drive shows).
        /// </summary>
        private string FolderPath(oaMediaType mediaType, oaDeviceFolder deviceFolder)
        {
            string letter = deviceFolder.ToString().Substring("OA_DEVICE_FOLDER_".Length);
            string driveFolder = Path.Combine(this.MediaPath(mediaType), "DSS_FLD" + letter);
            return Directory.Exists(driveFolder) ? driveFolder : Path.Combine(this.MediaPath(mediaType), letter);
        }

        public OAEnumDvrFile GetFileList(oaMediaType mediaType, oaDeviceFolder deviceFolder)
        {
            return new OAEnumDvrFileClass(this.FolderPath(mediaType, deviceFolder), deviceFolder);
        }

        public OAEnumDvrFile GetFileList(oaDeviceFolder deviceFolder)
        {
            return this.GetFileList(oaMediaType.OA_MEDIATYPE_CURRENTACTIVE, deviceFolder);
        }

        public bool IsMediaAvailable(oaMediaType mediaType)
        {
            return Directory.Exists(this.MediaPath(mediaType));
        }

        /// <summary>Copies the medium's dictation management database (DictationManage.db) to the PC.</summary>
        public void GetDictationManageDB(oaMediaType mediaType, string outputPath)
        {
            System.IO.File.Copy(Path.Combine(this.MediaPath(mediaType), "DictationManage.db"), outputPath, true);
        }

        /// <summary>Writes the new USB mode; the recorder then connects again in it.</summary>
        public void ChangeMode(oaUSBModes USBMode)
        {
            this.Set("USBMode", USBMode);
            Task.Delay(500).ContinueWith(t => this.manager.Reconnect(this));
        }

        public void QueryDvrFunctionInterface(ref Guid riid, out IntPtr ppObject)
        {
            ppObject = this.Query(riid, typeof(IOADvrSettings3), () => new OADvrSettingsClass(this.File), typeof(IOADvrCapabilities2), () => new OADvrCapabilitiesClass(this.File));
        }

        public void QueryRmFunctionInterface(ref Guid riid, out IntPtr ppObject)
        {
            ppObject = this.Query(riid, typeof(IOARmSettings2), () => new OARmSettingsClass(this.File), typeof(IOARmCapabilities2), () => new OARmCapabilitiesClass(this.File));
        }

        public void QueryFsFunctionInterface(ref Guid riid, out IntPtr ppObject)
        {
            ppObject = this.Query(riid, typeof(IOAKeyboardFunctionSettings), () => new OAKeyboardFunctionSettingsClass(this.File), typeof(IOAFsCapabilities), () => new OAFsCapabilitiesClass(this.File));
        }

        /// <summary>A new settings, capabilities or firmware update object for the interface asked for, as a COM pointer.</summary>
        private IntPtr Query(Guid riid, Type settings, Func<object> newSettings, Type capabilities, Func<object> newCapabilities)
        {
            if (riid == typeof(IOAFirmwareUpdate).GUID)
            {
                return Marshal.GetIUnknownForObject(new OAFirmwareUpdateClass(this.File));
            }
            if (riid == settings.GUID)
            {
                return Marshal.GetIUnknownForObject(newSettings());
            }
            if (capabilities != null && riid == capabilities.GUID)
            {
                return Marshal.GetIUnknownForObject(newCapabilities());
            }
            throw new COMException("No such function interface", E_NOINTERFACE);
        }
    }
}
