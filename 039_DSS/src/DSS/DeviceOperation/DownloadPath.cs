namespace DSS.DeviceOperation
{
    /// <summary>
    /// Information on the folder path to be stored at the time of the download
    /// </summary>
    public struct DownloadPath
    {
        /// <summary>
        /// Header path of subfolder
        /// </summary>
        public string folderA;

        /// <summary>
        /// Second path of subfolder
        /// </summary>
        public string folderB;

        /// <summary>
        /// Third path of subfolder
        /// </summary>
        public string folderC;

        /// <summary>
        /// Fourth path of subfolder
        /// </summary>
        public string folderD;

        /// <summary>
        /// Fifth path of subfolder
        /// </summary>
        public string folderE;

        /// <summary>
        /// Sixth path of subfolder
        /// </summary>
        public string folderF;

        /// <summary>
        /// Seventh path of subfolder
        /// </summary>
        public string folderG;
    }
}
