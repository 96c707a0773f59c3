using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Device element: pedal customization of the RS32 foot switch (type 203)
    /// </summary>
    public class CfgDvElmtPedalCustomForRS32 : CfgDvElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CfgDvElmtPedalCustomForRS32(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
