namespace OptionManagement
{
    /// <summary>
    /// Dictate section option item1~10 class（Workflow）
    /// </summary>
    public class CfgWfOptionItem
    {
        /// <summary>The values of Enable as the device settings keep them</summary>
        public enum Enable : uint
        {
            Off,
            On,
        }

        /// <summary>The values of InitDisplay as the device settings keep them</summary>
        public enum InitDisplay : uint
        {
            Null,
            Certified,
            Notcertified,
        }

        #region Definition variables

        /// <summary>
        /// Optionitem "Enable or Disable"
        /// </summary>
        private uint _uiEnable;

        /// <summary>
        /// Optionitem "Label"
        /// </summary>
        private string _strLabel;

        /// <summary>
        /// Optionitem "Default"
        /// </summary>
        private string _strDefault;

        /// <summary>
        /// Optionitem "Input last time"
        /// </summary>
        private string _strValueInputLastTime;

        /// <summary>
        ///Optionitem "Initial Display"-display number
        /// </summary>
        private uint _uiInitDisplay;

        /// <summary>
        /// Optionitem "Scan Start/Scan End"-Scan start
        /// </summary>
        private uint _uiScanStart;

        /// <summary>
        /// Optionitem "Scan Start/Scan End"-Scan end
        /// </summary>
        private uint _uiScanEnd;

        #endregion

        #region property

        /// <summary>
        /// Read and write allowed Property for "Optionitem "Enable or Disable""
        /// </summary>
        public uint uiEnable
        {
            // The class holds values only; it never reads or writes the XML itself.
            get
            {
                return _uiEnable;
            }

            set
            {
                 _uiEnable =  value;
            }
        }

        /// <summary>
        /// Read and write allowed Property for "Optionitem "Label""
        /// </summary>
        public string strLabel
        {
            get
            {
                return _strLabel;
            }

            set
            {
                _strLabel = value;
            }
        }

        /// <summary>
        /// Read and write allowed Property for "Optionitem "Default""
        /// </summary>
        public string strDefault
        {
            get
            {
                return _strDefault;
            }

            set
            {
                _strDefault = value;
            }
        }

        /// <summary>
        /// Read and write allowed Property for "Optionitem "Input last time""
        /// </summary>
        public string strValueInputLastTime
        {
            get
            {
                return _strValueInputLastTime;
            }

            set
            {
                _strValueInputLastTime = value;
            }
        }

        /// <summary>
        /// Read and write allowed Property for "Optionitem "Initial Display" - Number of displayed items"
        /// </summary>
        public uint uiInitDisplay
        {
            // No range check is made against the items available; the number is stored as given.
            get
            {
                return _uiInitDisplay;
            }

            set
            {
                _uiInitDisplay = value;
            }
        }

        /// <summary>
        /// Read and write allowed Property for "Optionitem "Scan Start""
        /// </summary>
        public uint uiScanStart
        {
            // Scan start and end are stored as given; nothing here requires start to be no greater
            // than end.
            get
            {
                return _uiScanStart;
            }

            set
            {
                _uiScanStart = value;
            }
        }

        /// <summary>
        /// Read and write allowed Property for "Optionitem "Scan End""
        /// </summary>
        public uint uiScanEnd
        {
            get
            {
                return _uiScanEnd;
            }

            set
            {
                _uiScanEnd = value;
            }
        }

        #endregion
    }
}
