/*
 * Picks the key, parent and custom XPath dictionaries for a profile version. Version 6400 reads
 * from R6ProfileMap, 7000 from R7ProfileMap, and any other version gets an empty dictionary.
 */
using System.Collections.Generic;

namespace FendaRix
{
    internal static class MapProvider
    {
        internal static Dictionary<string, string> GetKeyXPathMap(pcProfileVersion version)
        {
            if (version == pcProfileVersion.PC_PROFILE_VERSION_6400)
            {
                return R6ProfileMap.KeyXPathMap;
            }
            else if (version == pcProfileVersion.PC_PROFILE_VERSION_7000)
            {
                return R7ProfileMap.KeyXPathMap;
            }

            // The fallback is a new empty dictionary on each call, so callers find no keys, and
            // anything they add to it is lost.
            return new Dictionary<string, string>();
        }

        internal static Dictionary<string, string> GetParentXPathMap(pcProfileVersion version)
        {
            if (version == pcProfileVersion.PC_PROFILE_VERSION_6400)
            {
                return R6ProfileMap.ParentXPathMap;
            }
            else if (version == pcProfileVersion.PC_PROFILE_VERSION_7000)
            {
                return R7ProfileMap.ParentXPathMap;
            }

            return new Dictionary<string, string>();
        }

        internal static Dictionary<string, string> GetCustomXPathMap(pcProfileVersion version)
        {
            if (version == pcProfileVersion.PC_PROFILE_VERSION_6400)
            {
                return R6ProfileMap.CustomXPathMap;
            }
            else if (version == pcProfileVersion.PC_PROFILE_VERSION_7000)
            {
                return R7ProfileMap.CustomXPathMap;
            }

            return new Dictionary<string, string>();
        }
    }
}
