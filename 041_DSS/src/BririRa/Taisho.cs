namespace BririRa
{
    /// <summary>
    /// The glossary ids of the transcription window's texts that the toolbar customizing menu and
    /// the toolbars share.
    /// </summary>
    public static class Taisho
    {
        public static class TCW
        {
            /// <summary>Font</summary>
            public const int tcwTBFont = 3202;

            /// <summary>Font size</summary>
            public const int tcwTBFontSize = 3203;
        }
    }
}
