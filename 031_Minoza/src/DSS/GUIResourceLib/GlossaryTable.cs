namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids; the number is the one in the name.
    /// </summary>
    public static class GlossaryTable
    {
        public const int G2747 = 2747;
        public const int G1009 = 1009;
        public const int G1178 = 1178;
        public const int G2547 = 2547;
        public const int G3875 = 3875;
        public const int G3873 = 3873;
    }
}
