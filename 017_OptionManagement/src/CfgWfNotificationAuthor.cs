using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Class object of the notification of the author (/Notification)
    /// </summary>
    public class CfgWfNotificationAuthor : CfgElementBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CfgWfNotificationAuthor(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
