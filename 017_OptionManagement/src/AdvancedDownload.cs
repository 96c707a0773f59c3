namespace OptionManagement
{
    /// <summary>
    /// Values of CfgWfAdvancedDownload.uiAdvancedDownload: advanced download off (0) or on.
    /// </summary>
    public enum AdvancedDownload : uint
    {
        Activate = 1,
    }
}
