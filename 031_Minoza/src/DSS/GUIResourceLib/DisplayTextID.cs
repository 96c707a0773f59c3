/*
 * Holds the integer text ids of the settings categories, numbered one apart from 926000, so each
 * category's caption is looked up by its number.
 */
namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the settings categories.
    /// </summary>
    public static class DisplayTextID
    {
        public const int ApplicationSetting = 926000;
        public const int General = 926001;
        public const int Keyboard = 926002;
        public const int PlaybackControl = 926003;
        public const int TranscribeBar = 926004;
        public const int RecordingBar = 926005;
    }
}
