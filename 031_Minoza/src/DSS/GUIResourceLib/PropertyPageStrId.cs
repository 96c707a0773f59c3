namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the display names of the file property pages.
    /// </summary>
    public enum PropertyPageStrId
    {
        Downloaded = 936000,
        OptionItem = 936001,
        VrRecognized = 936002,
        OptionItemDocument = 936003,
    }
}
