/*
 * Picks the XPath map tables for a profile version. Version 7000 gets the lists stored on
 * ProfileMap, and any other version gets a new empty list, so its lookups find nothing.
 */
using System.Collections.Generic;
using static DSS.FeedbackLib.Feedback;

namespace DSS.FeedbackLib
{
    static class MapProvider
    {
        internal static List<ProfileMap.AnonymizeStruct> GetKeyXPathMap(pcProfileVersion version)
        {
            // Returns the ProfileMap list itself, so every caller shares one instance and sees any
            // change made to it.
            if (version == pcProfileVersion.PC_PROFILE_VERSION_7000)
            {
                return ProfileMap._keyXPathMap;
            }
            else
            {
                return new List<ProfileMap.AnonymizeStruct>();
            }
        }

        internal static List<ProfileMap.AnonymizeStruct> GetParentXPathMap(pcProfileVersion version)
        {
            if (version == pcProfileVersion.PC_PROFILE_VERSION_7000)
            {
                return ProfileMap._parentXPathMap;
            }
            else
            {
                return new List<ProfileMap.AnonymizeStruct>();
            }
        }

        internal static List<ProfileMap.AnonymizeStruct> GetCustomXPathMap(pcProfileVersion version)
        {
            if (version == pcProfileVersion.PC_PROFILE_VERSION_7000)
            {
                return ProfileMap._customXPathMap;
            }
            else
            {
                return new List<ProfileMap.AnonymizeStruct>();
            }
        }
    }
}
