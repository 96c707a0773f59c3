namespace DSS.App.FileDownloader
{
    /// <summary>
    /// Text ids; the number is the one in the name where it has one.
    /// </summary>
    public static class GlossaryID
    {
        public const int ID_WCS_3601 = 931000;
        public const int ID_WCS_3602 = 931001;
        public const int ID_WCS_3603 = 931002;
        public const int ID_WCS_1001 = 931003;
        public const int ID_WCS_1002 = 931004;
        public const int ID_MSG_80013 = 80013;
        public const int ID_WCS_3604 = 931006;
        public const int ID_WCS_3605 = 931007;
        public const int ID_WCS_3606 = 931008;
        public const int ID_WCS_3206 = 931009;
        public const int ID_WCS_3703 = 931010;
        public const int ID_WCS_2012 = 931011;
        public const int ID_WCS_2013 = 931012;
        public const int ID_WCS_2010 = 931013;
        public const int ID_WCS_2011 = 931014;
        public const int ID_MSG_83002 = 83002;
    }
}
