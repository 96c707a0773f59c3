using interop.SoltaRel;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// Structure that represents the DSS wireless download settings
    /// </summary>
    public struct WirelessDownloadSettings
    {
        /// <summary>
        /// Wireless communication service settings
        /// </summary>
        public OA_DOWNLOAD_WIRELESS_COMMUNICATION_SERVICE wcsSettings;

        /// <summary>
        /// File storage path at the time of the download
        /// </summary>
        public DownloadPath downloadPath;

        /// <summary>
        /// Rename settings
        /// </summary>
        public RenameSettings renameSettings;

        /// <summary>
        /// WAV conversion setting
        /// </summary>
        public WavConversionSettings wavConversionSettings;

        /// <summary>
        /// File type
        /// </summary>
        public oaDownloadFileTypes downloadFileTypes;
    }
}
