using System.Collections.Generic;
using DSS.DeviceOperation;
using interop.SoltaRel;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// Dictation folder located on a device.
    /// </summary>
    public class DeviceDictationFolder : DictationFolder
    {
        /// <summary>
        /// A transient structure used to store infomation about device folders.
        /// </summary>
        public struct DeviceFolderInfo
        {
            /// <summary>
            /// Name of the folder in the device file system
            /// </summary>
            public string Name;

            /// <summary>
            /// The type information relevant to this type of device folder.
            /// </summary>
            public DictationFolder.FolderType Type;

            /// <summary>
            /// Constructor used to quickly initialize a new instance of this struct.
            /// </summary>
            /// <param name="folderName">Name of the folder in the device file system.</param>
            /// <param name="folderType">The type information relevant to this type of device folder.</param>
            public DeviceFolderInfo(string folderName, DictationFolder.FolderType folderType)
            {
                // Both fields must be assigned in a struct constructor before it returns.
                Name = folderName;
                Type = folderType;
            }
        }

        /// <summary>
        /// number of folders
        /// </summary>
        public const int MaxFolderCount = 7;

        /// <summary>
        /// Old name of device folderA
        /// </summary>
        private const string OldDeviceFolderNameA = "DSS_FLDA";

        /// <summary>
        /// Old name of device folderB
        /// </summary>
        private const string OldDeviceFolderNameB = "DSS_FLDB";
        
        /// <summary>
        /// Old name of device folderC
        /// </summary>
        private const string OldDeviceFolderNameC = "DSS_FLDC";
        
        /// <summary>
        /// Old name of device folderD
        /// </summary>
        private const string OldDeviceFolderNameD = "DSS_FLDD";
        
        /// <summary>
        /// Old name of device folderE
        /// </summary>
        private const string OldDeviceFolderNameE = "DSS_FLDE";

        /// <summary>
        /// Old name of device folderF
        /// </summary>
        private const string OldDeviceFolderNameF = "DSS_FLDF";

        /// <summary>
        /// Old name of device folderG
        /// </summary>
        private const string OldDeviceFolderNameG = "DSS_FLDG";

        /// <summary>
        /// An addition to DictationFolder that takes a type and path.
        /// </summary>
        /// <param name="type">Folder type</param>
        /// <param name="folderPath">Folder path</param>
        public DeviceDictationFolder(DictationFolder.FolderType type, string folderPath)
            : base(type, folderPath)
        {
        }

        /// <summary>
        /// The connected device the folder is on (set by StorageDevice when it lists its folders).
        /// </summary>
        public Device Device { get; set; }

        /// <summary>
        /// Whether the device's read-only mode (data loss prevention) is on.
        /// </summary>
        public bool EnablesReadOnlyMode
        {
            get { return this.Device.EnablesReadOnlyMode(); }
        }

        /// <summary>
        /// The dictation files of this folder on the device's active medium.
        /// </summary>
        public List<DictationDeviceFile> GetDictationFileList()
        {
            List<DictationDeviceFile> fileList = new List<DictationDeviceFile>();
            oaDeviceFolder folder = (oaDeviceFolder)(DeviceVoiceFolderNo.FolderA + (this.Type - DictationFolder.FolderType.FolderA));
            IOAEnumDvrFile files = this.Device.storageDev.GetFiles(folder, oaMediaType.OA_MEDIATYPE_CURRENTACTIVE);
            if (files == null)
            {
                return fileList;
            }
            for (int i = 0; i < files.Count; i++)
            {
                fileList.Add(new DictationDeviceFile(files.Next(), this));
            }
            return fileList;
        }

        public bool GetReadOnlyAttrAccess(out bool readOnlyAttr)
        {
            return this.Device.GetReadOnlyAttrAccess(out readOnlyAttr);
        }

        public bool SetReadOnlyAttrAccess(bool readOnlyAttr)
        {
            return this.Device.SetReadOnlyAttrAccess(readOnlyAttr);
        }

        public bool IsDS9500()
        {
            return this.Device.IsDS9500();
        }

        /// <summary>
        /// Old name of device folder
        /// </summary>
        public static readonly DeviceDictationFolder.DeviceFolderInfo[] OldDeviceFolderNameTable =
            new DeviceDictationFolder.DeviceFolderInfo[]
                {
                    new DeviceDictationFolder.DeviceFolderInfo(
                        DeviceDictationFolder.OldDeviceFolderNameA,
                        DictationFolder.FolderType.FolderA),
                    new DeviceDictationFolder.DeviceFolderInfo(
                        DeviceDictationFolder.OldDeviceFolderNameB,
                        DictationFolder.FolderType.FolderB),
                    new DeviceDictationFolder.DeviceFolderInfo(
                        DeviceDictationFolder.OldDeviceFolderNameC,
                        DictationFolder.FolderType.FolderC),
                    new DeviceDictationFolder.DeviceFolderInfo(
                        DeviceDictationFolder.OldDeviceFolderNameD,
                        DictationFolder.FolderType.FolderD),
                    new DeviceDictationFolder.DeviceFolderInfo(
                        DeviceDictationFolder.OldDeviceFolderNameE,
                        DictationFolder.FolderType.FolderE),
                    new DeviceDictationFolder.DeviceFolderInfo(
                        DeviceDictationFolder.OldDeviceFolderNameF,
                        DictationFolder.FolderType.FolderF),
                    new DeviceDictationFolder.DeviceFolderInfo(
                        DeviceDictationFolder.OldDeviceFolderNameG,
                        DictationFolder.FolderType.FolderG)
                };
    }
}
