/*
 * Download setting values in which many names are aliases that share one value, so converting a
 * value to a name can return any of its aliases.
 */
namespace DSS.DeviceOperation
{
    /// <summary>
    /// Download Setting
    /// </summary>
    public enum DownloadSetting
    {
        UnSupport = 250,

        AllFiles = 0,
        EOLFiles = 1,
        Off = AllFiles, On = EOLFiles, Invalid = UnSupport,
        // the names the device settings screens give these values
        ALL = AllFiles,
        All = AllFiles,
        /// <summary>
        /// The names used only by the screens take values from 100 up, clear of 0, 1 and 250.
        /// </summary>
        AtEndDownload = 100,
        DOWNLOAD_FILE_NOTHING = 101,
        DOWNLOAD_FILE_OPERATION = 102,
        DOWNLOAD_FILE_UNKNOWN = UnSupport,
        Desktop = 103,
        Disable = 104,
        Enable = 105,
        FINISHED_ONLY = EOLFiles,
        Finish = EOLFiles,
        Forbidden = 106,
        Handheld = 107,
        ImmediateDownload = 108,
        MODE_A = 109,
        MODE_B = 110,
        New_newer = 111,
        Old_older = 112,
        Permission = 113,
        SAME_CPM_EARLIER = 114,
    }
}
