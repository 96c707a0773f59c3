/*
 * Holds the numeric text ids that the downloader's option pages pass to the glossary lookup, one
 * constant per caption, message or button label.
 */
namespace SOLLATRA.App.FileDownloader
{
    /// <summary>
    /// Text ids of the option pages.
    /// </summary>
    public static class GlossaryIDTable
    {
        /// <summary>
        /// The ids run consecutively from 933000 to 933017. Because they are const values, they are
        /// copied into calling code at build time, so a changed number takes effect only after the
        /// callers are rebuilt.
        /// </summary>
        public const int ApplicationRunedMessage = 933000;
        public const int AdvancedDownload = 933001;
        public const int AdvancedDownloadInfo = 933002;
        public const int EnablesAdvancedDownload = 933003;
        public const int SpecificFolder = 933004;
        public const int ReferenceButtonText = 933005;
        public const int SpecificRule = 933006;
        public const int SpecificRuleInfo = 933007;
        public const int authorID = 933008;
        public const int worktypeID = 933009;
        public const int RoutingDestination = 933010;
        public const int ModifyButtonText = 933011;
        public const int RoutingRule = 933012;
        public const int AddButtonText = 933013;
        public const int RemoveButtonText = 933014;
        public const int SomethingError = 933015;
        public const int ConfirmationDialogMessage = 933016;
        public const int RemoveOperation = 933017;
    }
}
