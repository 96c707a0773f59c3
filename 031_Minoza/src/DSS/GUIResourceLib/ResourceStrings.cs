namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the join messages.
    /// </summary>
    public static class ResourceStrings
    {
        public const int TEXT_4_0019 = 930000;
        public const int TEXT_DSSPRO = 930001;
        public const int TEXT_4_0061 = 930002;
    }
}
