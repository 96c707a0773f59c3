namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the categories of the file property pages.
    /// </summary>
    public enum ResourcesIndex
    {
        CategoryPriorityLevelID = 934000,
        CategoryDetailID = 934001,
        CategorySentReceived = 934002,
        CategoryWordProcessing = 934003,
        CategoryTypingID = 934004,
    }
}
