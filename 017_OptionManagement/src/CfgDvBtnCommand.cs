namespace OptionManagement
{
    /// <summary>
    /// Commands of the function buttons F1 to F3 in one window
    /// </summary>
    public class CfgDvBtnCommand
    {
        /// <summary>Command of F1</summary>
        public uint uiF1 { get; set; }

        /// <summary>Command of F2</summary>
        public uint uiF2 { get; set; }

        /// <summary>Command of F3</summary>
        public uint uiF3 { get; set; }
    }
}
