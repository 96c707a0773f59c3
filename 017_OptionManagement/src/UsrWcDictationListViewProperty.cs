using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Main window: properties of the dictation list view
    /// </summary>
    public class UsrWcDictationListViewProperty : XmlRefData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcDictationListViewProperty(XmlNode xmlNode)
            : base(xmlNode)
        {
        }
    }
}
