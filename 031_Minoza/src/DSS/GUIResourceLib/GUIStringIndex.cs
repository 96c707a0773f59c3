namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the direct recording device settings.
    /// </summary>
    public static class GUIStringIndex
    {
        public const int GUI_WINDOW_SETTING_FILTER_OLD = 927000;
        public const int DIRECTREC_SETTING_READ_ERROR = 927001;
        public const int ERROR_MSG_TITLE = 927002;
        public const int DEVICE_SETTING_DRIVES_LIST = 927003;
        public const int DEVICE_MELONDRIVE = 927004;
        public const int DEVICE_DIRECTREC = 927005;
    }
}
