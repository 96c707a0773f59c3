namespace OptionManagement
{
    /// <summary>
    /// Whether a list shows an option item's column (the list view properties' uiJobDataOptionItemN)
    /// </summary>
    public enum OptionItemUse : uint
    {
        NotUse = 0,
        Use = 1
    }
}
