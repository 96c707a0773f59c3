using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Window settings of the direct recording window
    /// </summary>
    public class UsrWcDirectrecordingWindow : XmlData
    {
        private const string strPositionXXPath = "/directrecording_window/position/@x";
        private const string strPositionYXPath = "/directrecording_window/position/@y";

        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcDirectrecordingWindow(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        /// <summary>
        /// Position of the window on the screen
        /// </summary>
        public uint uiPositionX
        {
            get { return getUintValue(strPositionXXPath); }
            set { setValue(strPositionXXPath, value.ToString()); }
        }

        public uint uiPositionY
        {
            get { return getUintValue(strPositionYXPath); }
            set { setValue(strPositionYXPath, value.ToString()); }
        }
    }
}
