/*
 * Contract for turning a profile XDocument into a string-to-string map, each step returning a
 * pcErrorCode.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace FendaRix.Interfaces
{
    interface IProfileMapGenerator
    {
        pcErrorCode SetXmlData(XDocument profileXml);
        pcErrorCode GetMapData(out Dictionary<string, string> profileMap);
    }
}
