namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the categories of the folder property page.
    /// </summary>
    public enum EnumResourceCategory
    {
        FileCategory = 941000,
        Setting = 941001,
        AutomaticOperation = 941002,
    }
}
