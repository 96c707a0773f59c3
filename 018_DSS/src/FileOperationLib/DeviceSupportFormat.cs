using System;
using DSS.DssFormat;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// Which files a recorder (its drive or folder at the path given) can take: its dictation
    /// formats, DSS and DSS Pro, in any quality, encrypted or not.
    /// </summary>
    internal class DeviceSupportFormat
    {
        private readonly string devicePath;

        internal DeviceSupportFormat(string devicePath)
        {
            this.devicePath = devicePath;
        }

        /// <summary>
        /// The recorder's drive or folder.
        /// </summary>
        internal string DevicePath
        {
            get { return devicePath; }
        }

        /// <summary>
        /// Whether the recorder takes a file of this format.
        /// </summary>
        internal bool IsSupport(DssFileFormat fileFormat, DssQuality quality, bool isEncrypted, string fileName)
        {
            return fileFormat == DssFileFormat.Dss || fileFormat == DssFileFormat.DssPro;
        }

        /// <summary>
        /// Whether the recorder takes the file, by the format its header gives.
        /// </summary>
        internal bool IsSupport(string filePath)
        {
            try
            {
                using (DssHeaderControl header = DssHeaderControl.GetHeaderControl(filePath, false))
                {
                    return header != null && IsSupport(header.FileFormat, DssQuality.Unknown, false, filePath);
                }
            }
            catch (DssHeaderException)
            {
                return false;
            }
        }
    }
}
