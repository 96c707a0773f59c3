namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids; the number is the one in the name.
    /// </summary>
    public static class GlossaryID
    {
        public const int GlossaryID_1879 = 1879;
        public const int GlossaryID_1881 = 1881;
        public const int GlossaryID_1880 = 1880;
        public const int GlossaryID_1882 = 1882;
        public const int GlossaryID_1716 = 1716;
        public const int GlossaryID_1031 = 1031;
        public const int GlossaryID_1146 = 1146;
        public const int GlossaryID_1743 = 1743;
        public const int GlossaryID_1004 = 1004;
        public const int GlossaryID_2198 = 2198;
    }
}
