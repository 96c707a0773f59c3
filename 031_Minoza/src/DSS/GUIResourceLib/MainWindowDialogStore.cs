namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the main window's dialogs.
    /// </summary>
    public static class MainWindowDialogStore
    {
        public const int FILE_CHANGE_MESSAGE_WAV = 922018;
    }
}
