using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Window settings of the notification window
    /// </summary>
    public class UsrWcNotificationWindow : XmlData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcNotificationWindow(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
