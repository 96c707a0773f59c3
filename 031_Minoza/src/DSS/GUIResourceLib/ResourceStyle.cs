namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the categories of the folder property pages.
    /// </summary>
    public static class ResourceStyle
    {
        public const int FOLDERTYPE_DICTATION = 937000;
        public const int FOLDER = 937001;
    }
}
