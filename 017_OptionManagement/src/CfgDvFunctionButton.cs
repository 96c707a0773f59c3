namespace OptionManagement
{
    /// <summary>
    /// Functions of one function button in each recorder mode
    /// </summary>
    public class CfgDvFunctionButton
    {
        /// <summary>
        /// Function buttons
        /// </summary>
        public enum FuncBtn
        {
            F1,
            F2,
            F3
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public CfgDvFunctionButton(FuncBtn btn)
        {
        }

        /// <summary>Function in New mode</summary>
        public uint uiNew { get; set; }

        /// <summary>Transfer of the New mode function</summary>
        public uint uiNewTransferValue { get; set; }

        /// <summary>Function in Stop mode</summary>
        public uint uiStop { get; set; }

        /// <summary>Transfer of the Stop mode function</summary>
        public uint uiStopTransferValue { get; set; }

        /// <summary>Function in Rec mode</summary>
        public uint uiRec { get; set; }

        /// <summary>Transfer of the Rec mode function</summary>
        public uint uiRecTransferValue { get; set; }

        /// <summary>Function in Play mode</summary>
        public uint uiPlay { get; set; }

        /// <summary>Transfer of the Play mode function</summary>
        public uint uiPlayTransferValue { get; set; }
    }
}
