/*
 * Groups plain numeric text ids under StringTable.ID, so a caller writes StringTable.ID.str1112
 * and gets 1112. Every value equals the digits after str and lies between 1014 and 1452. Because
 * they are consts, the values are fixed into each caller when it is built.
 */
namespace DSS.GUIResourceLib
{
    /// <summary>
    /// The outer class has no members of its own and only scopes the nested ID class.
    /// </summary>
    public static class StringTable
    {
        /// <summary>
        /// Text ids; the number is the one in the name.
        /// </summary>
        public static class ID
        {
            /// <summary>
            /// The list has no numeric order, for example str1452 and str1448 sit between str1112
            /// and str1113, so find a value by its name rather than by its place.
            /// </summary>
            public const int str1112 = 1112;
            public const int str1452 = 1452;
            public const int str1448 = 1448;
            public const int str1113 = 1113;
            public const int str1447 = 1447;
            public const int str1216 = 1216;
            public const int str1217 = 1217;
            public const int str1218 = 1218;
            public const int str1219 = 1219;
            public const int str1220 = 1220;
            public const int str1221 = 1221;
            public const int str1222 = 1222;
            public const int str1223 = 1223;
            public const int str1224 = 1224;
            public const int str1259 = 1259;
            public const int str1260 = 1260;
            public const int str1225 = 1225;
            public const int str1226 = 1226;
            public const int str1227 = 1227;
            public const int str1234 = 1234;
            public const int str1235 = 1235;
            public const int str1261 = 1261;
            public const int str1262 = 1262;
            public const int str1228 = 1228;
            public const int str1229 = 1229;
            public const int str1230 = 1230;
            public const int str1263 = 1263;
            public const int str1264 = 1264;
            public const int str1265 = 1265;
            public const int str1231 = 1231;
            public const int str1232 = 1232;
            public const int str1233 = 1233;
            public const int str1266 = 1266;
            /// <summary>
            /// str1242 and str1243 are interleaved with the run from 1236 to 1241 rather than
            /// listed next to each other.
            /// </summary>
            public const int str1242 = 1242;
            public const int str1236 = 1236;
            public const int str1237 = 1237;
            public const int str1268 = 1268;
            public const int str1243 = 1243;
            public const int str1238 = 1238;
            public const int str1239 = 1239;
            public const int str1240 = 1240;
            public const int str1241 = 1241;
            public const int str1129 = 1129;
            public const int str1090 = 1090;
            public const int str1370 = 1370;
            public const int str1269 = 1269;
            /// <summary>
            /// str1014, the smallest value, comes last.
            /// </summary>
            public const int str1014 = 1014;
        }
    }
}
