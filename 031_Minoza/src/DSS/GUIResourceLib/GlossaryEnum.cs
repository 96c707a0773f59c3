namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the submit screens.
    /// </summary>
    public enum GlossaryEnum
    {
        趙_啟用 = 909000,
        西_提交交代_FTP_3 = 909001,
        西_提交交代_Email_2 = 909002,
    }
}
