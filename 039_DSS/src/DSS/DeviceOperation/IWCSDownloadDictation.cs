namespace DSS.DeviceOperation
{
    /// <summary>
    /// Contract for pulling one dictation file from a device into a temporary file.
    /// </summary>
    public interface IWCSDownloadDictation
    {
        /// <summary>
        ///  get device folder
        /// </summary>
        /// <returns></returns>
        DeviceVoiceFolderNo GetDeviceFolder();
       
        /// <summary>
        /// Get file name (without path)
        /// </summary>
        /// <returns></returns>
        string GetFileName();

        /// <summary>
        /// Duration of the dictation file in milliseconds
        /// </summary>
        /// <returns></returns>
        int GetDuration();

        /// <summary>
        /// Returns full path of the temporary download file
        /// </summary>
        /// <returns></returns>
        string GetDownloadTempFilePath();
        // download
        bool DownloadToTemp();
        // GUID
        string ReadDownloadGUID();
        /// <summary>
        /// Returns false on failure rather than throwing.
        /// </summary>
        bool WriteDownloadGUID(string guid);

        bool RestoreStatus();
        /// <summary>
        /// Releases resources held for the download.
        /// </summary>
        void CleanUp();
    }
}
