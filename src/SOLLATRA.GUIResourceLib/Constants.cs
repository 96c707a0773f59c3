namespace SOLLATRA.GUIResourceLib
{
    /// <summary>
    /// Text ids of the option item dialogs.
    /// </summary>
    public static class Constants
    {
        public const int RESID_DIRECTRECBUTTONASSIGN = 917000;
        public const int RESID_BUTTONASSIGN_FEATURENAME = 917001;
        public const int RESID_BUTTONASSIGN_SHORTCUT = 917002;
        public const int RESID_BUTTONASSIGN_APPLICATION = 917003;
        public const int RESID_BUTTONASSIGN_NONE = 917004;
        public const int RESID_BUTTONASSIGN_DEFINED_FUNCTION = 917005;
        public const int RESID_ADD_BTN = 917006;
        public const int RESID_DELETE_BTN = 917007;
        public const int RESID_UP_BTN = 917008;
        public const int RESID_DOWN_BTN = 917009;
        public const int RESID_OK_BUTTON = 917010;
        public const int RESID_CANCEL_BUTTON = 917011;
        public const int RESID_BUTTONASSIGN_PUSHCONTROL = 917012;
        public const int RESID_BUTTONASSIGN_PUSHSHIFT = 917013;
        public const int RESID_BUTTONASSIGN_PUSHALT = 917014;
        public const int RESID_BUTTONASSIGN_FUNCTION_NOTSETTING_MESSAGE = 917015;
        public const int RESID_CONFIRM = 917016;
        public const int RESID_BUTTONASSIGN_REGISTRATION_NAME_PROBLEM_MESSAGE = 917017;
        public const int RESID_EXE_FILE = 917018;
    }
}
