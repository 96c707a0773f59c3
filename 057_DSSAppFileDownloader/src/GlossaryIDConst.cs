namespace DSS.App.FileDownloader
{
    public static class GlossaryIDConst
    {
        /// <summary>
        /// Text ids of the progress dialog.
        /// </summary>
        public static class IDs
        {
            public const int LabelFromFolder = 934000;
            public const int LabelToFolder = 934001;
            public const int FileMoving = 934002;
        }
    }
}
