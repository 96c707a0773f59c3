namespace OptionManagement
{
    /// <summary>
    /// Unit of a folder's cleaning period in the cleaning settings dialog
    /// </summary>
    public enum FolderPeriodUnit
    {
        MONTH,
        WEEK,
        DAY
    }
}
