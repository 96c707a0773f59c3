/*
 * Converts between the numeric codes stored in the settings and the fixed English strings used for
 * audio format, cleaning option and time unit. Every member is static, and the private constructor
 * prevents anyone from creating an instance. The string-to-number converters return 1 for any
 * string they do not recognize, including null. The number-to-string converters return an empty
 * string for an unknown code. As a result, a round trip such as ConvUnit(0) gives "", and
 * ConvUnit("") then gives 1.
 */
namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// FolderMonitorとServerDesignで使う共通のメソッドクラスです。
    /// </summary>
    public class FolderDesignCommonClass
    {
        #region コンストラクタ
        /// <summary>
        /// FolderMonitorとServerDesignで使う共通のメソッドクラスです。
        /// デフォルトコンストラクタのアクセスレベルを明示して宣言しています。
        /// </summary>
        private FolderDesignCommonClass()
        {
        }
        #endregion

        #region メソッド

        /// <summary>
        /// 音声形式に対する数値への変換を行います。
        /// </summary>
        /// <param name="strFormat">strFormat</param>
        /// <returns>音声形式の数値</returns>
        public static uint ConvAudioFormat(string strFormat)
        {
            // Matching is exact and case-sensitive, so "wav" or an unknown format falls back to 1,
            // the same code as "WAV". There is no matching number-to-string converter for audio
            // formats.
            uint uiRet = 1u;

            switch (strFormat)
            {
                case "WAV": uiRet = 1u;
                    break;
                case "DSS": uiRet = 2u;
                    break;
                case "DSS Pro": uiRet = 3u;
                    break;
                case "WMA": uiRet = 4u;
                    break;
            }
            return uiRet;
        }

        /// <summary>
        /// 掃除オプションに対する文字列への変換を行います。
        /// </summary>
        /// <param name="uiCleaningOption">掃除オプション数値</param>
        /// <returns>掃除オプション文字列</returns>
        public static string ConvCleaningOption(uint uiCleaningOption)
        {
            // Only codes 1 and 2 map to text, so 0 or 3 returns an empty string.
            string strRet = "";

            switch (uiCleaningOption)
            {
                case 1u:
                    strRet = "Move To Recycle Box";
                    break;

                case 2u:
                    strRet = "Complete Deletion";
                    break;

                default:
                    // 上記以外のときは無処理
                    break;
            }

            return strRet;
        }

        /// <summary>
        /// 掃除オプションに対する数値への変換を行います。
        /// </summary>
        /// <param name="strCleaningOption">掃除オプション文字列</param>
        /// <returns>掃除オプション数値</returns>
        public static uint ConvCleaningOption(string strCleaningOption)
        {
            // An unrecognized or null string returns 1, the same result as "Move To Recycle Box".
            uint uiRet = 1u;

            switch (strCleaningOption)
            {
                case "Move To Recycle Box":
                    uiRet = 1u;
                    break;

                case "Complete Deletion":
                    uiRet = 2u;
                    break;

                default:
                    // 上記以外のときは無処理
                    break;
            }

            return uiRet;
        }

        /// <summary>
        /// 単位に対する文字列の変換を行います。
        /// </summary>
        /// <param name="uiUnit">単位数値</param>
        /// <returns>単位文字列</returns>
        public static string ConvUnit(uint uiUnit)
        {
            // Codes 1 to 3 map to month, week and day. Any other code returns an empty string.
            string strRet = "";

            switch (uiUnit)
            {
                case 1u:
                    strRet = "Month(s)";
                    break;

                case 2u:
                    strRet = "Week(s)";
                    break;

                case 3u:
                    strRet = "Day(s)";
                    break;

                default:
                    // 上記以外のときは無処理
                    break;
            }

            return strRet;
        }

        /// <summary>
        /// 単位に対する数値への変換を行います。
        /// </summary>
        /// <param name="strUnit">単位文字列</param>
        /// <returns>単位数値</returns>
        public static uint ConvUnit(string strUnit)
        {
            // The default of 1 means that an unrecognized or empty string is read as "Month(s)".
            uint uiRet = 1u;

            switch (strUnit)
            {
                case "Month(s)":
                    uiRet = 1u;
                    break;

                case "Week(s)":
                    uiRet = 2u;
                    break;

                case "Day(s)":
                    uiRet = 3u;
                    break;
                default:
                    // 上記以外のときは無処理
                    break;
            }

            return uiRet;
        }
        #endregion
    }
}
