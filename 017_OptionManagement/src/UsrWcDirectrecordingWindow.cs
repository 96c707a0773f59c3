using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Window settings of the direct recording window
    /// </summary>
    public class UsrWcDirectrecordingWindow : XmlData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcDirectrecordingWindow(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
