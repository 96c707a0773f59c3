namespace DSS.App.FileDownloader
{
    public static class DownloaderInfomation
    {
        /// <summary>
        /// Text ids of the advanced download page.
        /// </summary>
        public static class GlossaryID
        {
            public const int AdvancedDownload = 935000;
            public const int AdvancedDownloadInfo = 935001;
            public const int EnableAdvancedDownload = 935002;
            public const int SpecificFolderRouting = 935003;
            public const int ReferenceFolder = 935004;
            public const int SpecificRuleRouting = 935005;
            public const int SpecificRuleRoutingRuleInfo = 935006;
            public const int RoutingRuleAuthorID = 935007;
            public const int RoutingRuleWorktypeID = 935008;
            public const int RoutingRuleDestination = 935009;
            public const int Remove = 935010;
            public const int CommonError = 935011;
            public const int RoutingRule = 935012;
        }
    }
}
