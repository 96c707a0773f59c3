using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Window settings of the playback control window
    /// </summary>
    public class UsrWcPlaybackControlWindow : XmlData
    {
        private const string strPositionXXPath = "/playback_control_window/position/@x";
        private const string strPositionYXPath = "/playback_control_window/position/@y";

        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcPlaybackControlWindow(XmlDocument xmlDoc)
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
