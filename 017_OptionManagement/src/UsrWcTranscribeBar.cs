using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Window settings of the transcribe bar
    /// </summary>
    public class UsrWcTranscribeBar : XmlData
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public UsrWcTranscribeBar(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
