using OptionManagement;

namespace DSS.CommonGUILib
{
    /// <summary>
    /// The user's other settings (playback volume, speed, tone, noise cancellation, auto play of
    /// the edit dialog ...) as the program last read them from the options, for the dialogs that
    /// follow them; null until the program sets them.
    /// </summary>
    public static class UsrOtherData
    {
        public static UsrOtherSettings UsrOtherSettings { get; set; }
    }
}
