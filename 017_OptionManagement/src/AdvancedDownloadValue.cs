namespace OptionManagement
{
    /// <summary>
    /// Values of CfgWfAdvancedDownload.uiAdvancedDownloadValue: every job into one folder
    /// (strAdvancedDownloadFolder), or each job by the rules of its author and work type.
    /// </summary>
    public enum AdvancedDownloadValue : uint
    {
        AllJobs = 1,
        AdvancedRule = 2,
    }
}
