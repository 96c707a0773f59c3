using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Main window: standard tool bar
    /// </summary>
    public class UsrWcMainWindowStandardToolBar : XmlRefData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcMainWindowStandardToolBar(XmlNode xmlNode)
            : base(xmlNode)
        {
        }
    }
}
