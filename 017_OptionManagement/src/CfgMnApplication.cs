/*
 * Holds one application entry as two numbers, Name and Order, which CfgMnDeviceDetector fills from
 * and writes to Application elements; Order starts at 0.
 */
namespace OptionManagement
{
    /// <summary>
    /// A class for single Application element
    /// </summary>
    public class CfgMnApplication
    {
        private uint _uiName;
        private uint _uiOrder = 0;
        public uint uiName
        {
            get { return _uiName; }
            set { _uiName = value; }
        }
        public uint uiOrder
        {
            get { return _uiOrder; }
            set { _uiOrder = value; }
        }
    }
}
