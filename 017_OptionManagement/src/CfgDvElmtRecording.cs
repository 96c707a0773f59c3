using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Device element: recording (type 7)
    /// </summary>
    public class CfgDvElmtRecording : CfgDvElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CfgDvElmtRecording(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
