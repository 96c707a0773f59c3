using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Window settings of the notification window
    /// </summary>
    public class UsrWcNotificationWindow : XmlData
    {
        /// <summary>
        /// 画面サイズの横幅XPath名
        /// </summary>
        private const string strSizeWidthXPath = "/notification_window/size/@width";
        /// <summary>
        /// 画面サイズの縦幅XPath名
        /// </summary>
        private const string strSizeHeightXPath = "/notification_window/size/@height";

        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcNotificationWindow(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        /// <summary>
        /// 画面サイズの横幅（0：既定の大きさ）
        /// </summary>
        public uint uiSizeWidth
        {
            get { return getUintValue(strSizeWidthXPath); }
            set { setValue(strSizeWidthXPath, value.ToString()); }
        }

        /// <summary>
        /// 画面サイズの縦幅（0：既定の大きさ）
        /// </summary>
        public uint uiSizeHeight
        {
            get { return getUintValue(strSizeHeightXPath); }
            set { setValue(strSizeHeightXPath, value.ToString()); }
        }
    }
}
