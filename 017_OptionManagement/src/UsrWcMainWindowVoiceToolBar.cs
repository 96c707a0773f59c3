using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Main window: voice recognition tool bar
    /// </summary>
    public class UsrWcMainWindowVoiceToolBar : XmlRefData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcMainWindowVoiceToolBar(XmlNode xmlNode)
            : base(xmlNode)
        {
        }
    }
}
