namespace OptionManagement
{
    /// <summary>
    /// This class manages DR commands.  
    /// </summary>
    public class CfgDvDRCommand
    {
        ///<value>DR command string.</value>
        private string _strCommand;
        ///<value>Command type.</value>
        private uint _uiType;

        /// <value>
        /// The property of  DR command string.
        /// </value>
        public string strCommand
        {
            // Plain field access with no check, so the command string may be null until a caller
            // sets it.
            get { return _strCommand; }
            set { _strCommand = value; }
        }

        /// <value>
        /// The property of command type.
        /// </value>
        public uint uiType
        {
            // The meaning of the type number is left to callers; this class stores any uint
            // unchanged.
            get { return _uiType; }
            set { _uiType = value; }
        }
    }
}
