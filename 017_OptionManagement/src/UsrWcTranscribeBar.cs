using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Window settings of the transcribe bar
    /// </summary>
    public class UsrWcTranscribeBar : XmlData
    {
        private const string strPositionXXPath = "/transcribe_bar/position/@x";
        private const string strPositionYXPath = "/transcribe_bar/position/@y";
        private const string strSizeHeightXPath = "/transcribe_bar/size/@height";

        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcTranscribeBar(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        /// <summary>
        /// Position of the bar, relative to the visible area of the screen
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

        /// <summary>
        /// Height of the bar
        /// </summary>
        public uint uiSizeHeight
        {
            get { return getUintValue(strSizeHeightXPath); }
            set { setValue(strSizeHeightXPath, value.ToString()); }
        }
    }
}
