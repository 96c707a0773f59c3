/*
 * Declares an empty internal class whose only constructor does nothing.
 */
using System.Xml.XPath;
using DSS.DssFormat;

#region function items
using DSS.UtilityLib;
#endregion

namespace DSS.DictationXMLLib
{
    class DictationXPath
    {
        public DictationXPath()
        {
            
        }


    }
}
