namespace DSS.GUIControlLib.Property
{
    /// <summary>
    /// The id table the mail and FTP folder pages name; it stands here rather than in the glossary's
    /// DSS.GUIResourceLib, where the engine's files also see DSS.DictationLib.Constants.
    /// </summary>
    public static class Constants
    {
        /// <summary>
        /// Text ids of the categories and descriptions of the mail and FTP folder property pages.
        /// </summary>
        public static class ID
        {
            public const int PropCategory_Basic = 943000;
            public const int PropDescEmailDisplay = 943001;
            public const int PropDescFolderName = 943002;
            public const int PropDescFolderPath = 943003;
            public const int PropDescFTPDisplay = 943004;
            public const int PropDescOutboxDisplay = 943005;
        }
    }
}
