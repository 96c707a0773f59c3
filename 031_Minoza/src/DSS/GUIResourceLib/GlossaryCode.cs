namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the job data dialogs.
    /// </summary>
    public static class GlossaryCode
    {
        public const int copyJobDataSettingsDialogBackText = 923000;
        public const int copySearchDlgNextBtn = 923001;
        public const int Cancel = 923002;
        public const int JobEditDialogEdClose = 923003;
    }
}
