using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Window settings of the text correction window
    /// </summary>
    public class UsrWcTextCorrectionWindow : XmlData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcTextCorrectionWindow(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
