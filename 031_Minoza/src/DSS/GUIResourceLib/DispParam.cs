/*
 * An int enum in which each member's value is the number in its name, so a cast gives the id
 * directly: (int)DispParam.LANCod_3367 is 3367.
 */
namespace DSS.GUIResourceLib
{
    /// <summary>
    /// Text ids of the device display settings; the number is the one in the name.
    /// </summary>
    public enum DispParam
    {
        /// <summary>
        /// Declaration order does not follow the values: LANCod_3375 comes before LANCod_3374, and
        /// the 2xxx members come after the 33xx run. This is harmless because every value is
        /// explicit. Each 2xxx value here also appears as an SID_ constant in Glossary.StringId.
        /// </summary>
        LANCod_2030 = 2030,
        LANCod_3367 = 3367,
        LANCod_3368 = 3368,
        LANCod_3369 = 3369,
        LANCod_3370 = 3370,
        LANCod_3371 = 3371,
        LANCod_3372 = 3372,
        LANCod_3373 = 3373,
        LANCod_3375 = 3375,
        LANCod_3374 = 3374,
        LANCod_3376 = 3376,
        LANCod_2187 = 2187,
        LANCod_2220 = 2220,
        LANCod_2219 = 2219,
        LANCod_2057 = 2057,
        LANCod_2117 = 2117,
        LANCod_2197 = 2197,
        LANCod_2392 = 2392,
        LANCod_2338 = 2338,
        LANCod_2045 = 2045,
        LANCod_2162 = 2162,
        LANCod_2163 = 2163,
        LANCod_2179 = 2179,
        LANCod_2180 = 2180,
        LANCod_2181 = 2181,
        LANCod_2182 = 2182,
        LANCod_2183 = 2183,
        LANCod_2184 = 2184,
        LANCod_2185 = 2185,
        LANCod_3377 = 3377,
        LANCod_3378 = 3378,
        LANCod_3379 = 3379,
        LANCod_3380 = 3380,
        LANCod_3381 = 3381,
        LANCod_2048 = 2048,
    }
}
