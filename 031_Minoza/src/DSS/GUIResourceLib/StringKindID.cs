namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the file operation's status bar texts during a transfer with a recorder.
    /// </summary>
    public static class StringKindID
    {
        public const int ID_FO_STATUS_DEV2COMPUTER = 975000;
        public const int ID_FO_STATUS_COMPUTER2DEV = 975001;
    }
}
