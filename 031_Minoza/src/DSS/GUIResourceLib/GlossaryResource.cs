/*
 * Keeps integer text ids for menus and progress dialogs in the 922000 block, rising by one per
 * constant from MENU_OPTION_EDIT at 922000 to PROGRESS_COPYMOVE_MOVE at 922017, and as consts they
 * are built into each caller.
 */
namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the menus and progress dialogs.
    /// </summary>
    public static class GlossaryResource
    {
        public const int MENU_OPTION_EDIT = 922000;
        public const int MENU_OPTION_TOOLBAR_FILE = 922001;
        public const int MENU_OPTION_TOOLS = 922002;
        public const int MENU_OPTION_VIEW = 922003;
        public const int MENU_OPTION_CURRENT_DICTATION = 922004;
        public const int MENU_OPTION_CURRENT_DOCUMENT = 922005;
        /// <summary>
        /// The PROGRESS_ entries start at 922006, straight after the six MENU_OPTION_ entries at
        /// 922000 to 922005.
        /// </summary>
        public const int PROGRESS_DECRYPT = 922006;
        public const int PROGRESS_DELETE = 922007;
        public const int PROGRESS_DOWNLOAD_DEVICE = 922008;
        public const int PROGRESS_ENCRYPT = 922009;
        public const int PROGRESS_EXPORT = 922010;
        public const int PROGRESS_COPY = 922011;
        public const int PROGRESS_IMPORT = 922012;
        public const int PROGRESS_JOIN = 922013;
        public const int PROGRESS_SPLIT = 922014;
        public const int PROGRESS_SLIDE = 922015;
        public const int PROGRESS_COPYMOVE_COPY = 922016;
        public const int PROGRESS_COPYMOVE_MOVE = 922017;
    }
}
