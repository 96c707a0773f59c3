namespace DSS.GUIResourceLib
{
    public static class Res
    {
        /// <summary>
        /// Text ids of the categories and descriptions of the dictation property pages.
        /// </summary>
        public static class Id
        {
            public const int SRCommonPropertyReference = 942000;
            public const int DocumentDictationDescription = 942001;
            public const int AuthorSettingReference = 942002;
            public const int AuthorDescription = 942003;
            public const int WorkTypeDescription = 942004;
        }
    }
}
