namespace DSS.GUIResourceLib
{
    public static class Strings
    {
        /// <summary>
        /// Message text ids; the number is the one in the name.
        /// </summary>
        public static class MessageCode
        {
            public const int MSG6155 = 6155;
            public const int MSG6153 = 6153;
            public const int MSG3195 = 3195;
        }

        /// <summary>
        /// Text ids of the dictation screens.
        /// </summary>
        public static class DictationScreenGroup
        {
            public const int DETAIL_SCR_TITLE = 916000;
        }
    }
}
