using System.Collections.Generic;

namespace FendaRix
{
    /// <summary>
    /// The keys of the 7.0 profile (Resources/7000.xml). The places named here are those of the
    /// 6.4 profile; the 7.0 profile has more fixed folders before the custom ones (ConstData).
    /// </summary>
    internal static class R7ProfileMap
    {
        internal static Dictionary<string, string> KeyXPathMap = R6ProfileMap.KeyXPathMap;

        internal static Dictionary<string, string> ParentXPathMap = R6ProfileMap.ParentXPathMap;

        internal static Dictionary<string, string> CustomXPathMap = R6ProfileMap.CustomXPathMap;
    }
}
