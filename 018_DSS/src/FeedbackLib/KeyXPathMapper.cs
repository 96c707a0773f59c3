/*
 * Holds the key, parent and custom XPath maps that MapProvider returns for one profile version;
 * all three are fetched once, when the mapper is built.
 */
using System.Collections.Generic;
using static DSS.FeedbackLib.Feedback;

namespace DSS.FeedbackLib
{
    class KeyXPathMapper
    {
        readonly pcProfileVersion _version;

        readonly List<ProfileMap.AnonymizeStruct> _keyXPathMap;

        readonly List<ProfileMap.AnonymizeStruct> _parentXPathMap;

        readonly List<ProfileMap.AnonymizeStruct> _customXPathMap;

        /// <summary>
        /// For any version other than 7000, all three lists are empty.
        /// </summary>
        internal KeyXPathMapper(pcProfileVersion version)
        {
            _version = version;
            _keyXPathMap = MapProvider.GetKeyXPathMap(_version);
            _parentXPathMap = MapProvider.GetParentXPathMap(_version);
            _customXPathMap = MapProvider.GetCustomXPathMap(_version);
        }
    }
}
