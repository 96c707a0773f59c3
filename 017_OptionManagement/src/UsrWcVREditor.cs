using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Window settings of the voice recognition editor
    /// </summary>
    public class UsrWcVREditor : XmlData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcVREditor(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
