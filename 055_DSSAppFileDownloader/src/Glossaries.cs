namespace DSS.App.FileDownloader
{
    public static class Glossaries
    {
        /// <summary>
        /// Text ids of the file name parts.
        /// </summary>
        public static class Key
        {
            public const int priorityFlag = 932000;
            public const int priorityStandard = 932001;
        }
    }
}
