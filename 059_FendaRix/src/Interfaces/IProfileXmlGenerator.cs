/*
 * Reverse contract: a string map goes in, rejected keys come back in invalidKeys, and a profile
 * XDocument comes out.
 */
using System.Collections.Generic;
using System.Xml.Linq;

namespace FendaRix.Interfaces
{
    interface IProfileXmlGenerator
    {
        pcErrorCode SetMapData(Dictionary<string, string> profileMap, out List<string> invalidKeys);
        pcErrorCode GetXmlData(out XDocument profileXml);
    }
}
