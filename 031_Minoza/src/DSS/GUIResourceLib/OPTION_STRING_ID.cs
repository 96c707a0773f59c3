namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the option labels of the audio format dialogs.
    /// </summary>
    public enum OPTION_STRING_ID
    {
        STR_FORMAT = 944000,
        STR_ATTRIBUTE = 944001,
    }
}
