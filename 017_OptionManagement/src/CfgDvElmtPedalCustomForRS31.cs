using System.Xml;

namespace OptionManagement
{
    /// <summary>
    /// Device element: pedal customization of the RS31 four pedal foot switch (type 202)
    /// </summary>
    public class CfgDvElmtPedalCustomForRS31 : CfgDvElement
    {
        /// <summary>
        /// Constructor
        /// </summary>
        public CfgDvElmtPedalCustomForRS31(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
