using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Class object of Transcribe Bar (/TranscribeBar)
    /// </summary>
    public class CfgUsTranscribeBar : CfgElementBase
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CfgUsTranscribeBar(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
