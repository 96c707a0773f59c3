namespace DSS.DeviceOperation
{
    /// <summary>
    /// Download Setting
    /// </summary>
    public enum DownloadSetting
    {
        UnSupport = 250,

        /// <summary>
        /// 250 marks an unsupported download setting; EOLFiles is 1.
        /// </summary>
        AllFiles = 0,
        EOLFiles = 1,
        Off = AllFiles, On = EOLFiles, Invalid = UnSupport,
    }
}
