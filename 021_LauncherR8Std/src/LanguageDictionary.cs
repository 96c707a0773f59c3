/*
 * Singleton table of the seven languages the launcher offers, keyed by three-letter id and built
 * once in the private constructor. GetLanguageInfo looks an id up directly. GetDefaultLangID picks
 * the entry whose primary language, found with PRIMARYLANGID, matches the system default language.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace LauncherR8Std
{
    public class LanguageDictionary
    {
        /// <summary>
        /// Windows locale ids. GetDefaultLangID uses only their primary-language part, while
        /// Invoker passes the full value to installers in the /l option.
        /// </summary>
        public const int LANG_ENGLISH = 1033;
        public const int LANG_GERMAN = 1031;
        public const int LANG_FRENCH = 1036;
        public const int LANG_SPANISH = 1034;
        public const int LANG_RUSSIAN = 1049;
        public const int LANG_SWEDISH = 1053;
        public const int LANG_CZECH = 1029;

        public const string ENU = "ENU";
        public const string DEU = "DEU";
        public const string FRA = "FRA";
        public const string ESP = "ESP";
        public const string RUS = "RUS";
        public const string SVE = "SVE";
        public const string CSY = "CSY";

        private static LanguageDictionary m_instance;
        private Dictionary<string, LanguageInfo> m_languageInfoDic;

        [DllImport("kernel32.dll")]
        private static extern ushort GetSystemDefaultLangID();

        private LanguageDictionary()
        {
            Initialize();
        }

        private void Initialize()
        {
            // Add throws on a repeated key, so each id may appear only once here.
            m_languageInfoDic = new Dictionary<string, LanguageInfo>();

            LanguageInfo languageInfo = new LanguageInfo();

            languageInfo.Set(ENU, "English", LANG_ENGLISH);
            m_languageInfoDic.Add(ENU, languageInfo);

            languageInfo = new LanguageInfo();

            languageInfo.Set(DEU, "Deutsch", LANG_GERMAN);
            m_languageInfoDic.Add(DEU, languageInfo);

            languageInfo = new LanguageInfo();

            languageInfo.Set(FRA, "Français", LANG_FRENCH);
            m_languageInfoDic.Add(FRA, languageInfo);

            languageInfo = new LanguageInfo();

            languageInfo.Set(ESP, "Español", LANG_SPANISH);
            m_languageInfoDic.Add(ESP, languageInfo);

            languageInfo = new LanguageInfo();

            languageInfo.Set(RUS, "Русский", LANG_RUSSIAN);
            m_languageInfoDic.Add(RUS, languageInfo);

            languageInfo = new LanguageInfo();

            languageInfo.Set(SVE, "Svenska", LANG_SWEDISH);
            m_languageInfoDic.Add(SVE, languageInfo);

            languageInfo = new LanguageInfo();

            languageInfo.Set(CSY, "Česky", LANG_CZECH);
            m_languageInfoDic.Add(CSY, languageInfo);
        }

        public static LanguageDictionary GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new LanguageDictionary();
            }

            return m_instance;
        }

        public LanguageInfo GetLanguageInfo(string languageID)
        {
            // The indexer throws KeyNotFoundException for an unknown id and ArgumentNullException
            // for null.
            return m_languageInfoDic[languageID];
        }

        public string GetDefaultLangID()
        {
            // The empty string is returned when the system language matches none of the seven
            // entries.
            string languageID = string.Empty;

            if (m_languageInfoDic != null)
            {
                int primaryLangID = PRIMARYLANGID(GetSystemDefaultLangID());

                // Dictionary enumeration order is not guaranteed, but the seven primary values are
                // 9, 7, 12, 10, 25, 29 and 5, all distinct, so at most one entry can match.
                foreach (KeyValuePair<string, LanguageInfo> kvp in m_languageInfoDic)
                {
                    LanguageInfo languageInfo = kvp.Value;

                    // For example, a system id of 0x809 and English 1033 (0x409) both reduce to 9,
                    // so ENU is chosen.
                    if (PRIMARYLANGID(languageInfo.LocaleID) == primaryLangID)
                    {
                        languageID = languageInfo.LanguageID;
                        break;
                    }
                }
            }

            return languageID;
        }

        /// <summary>
        /// プライマリ言語を求める
        /// </summary>
        /// <param name="lcid">ロケールID</param>
        /// <returns>プライマリ言語</returns>
        public static int PRIMARYLANGID(int lcid)
        {
            // The ushort cast keeps the low 16 bits, and the 0x3ff mask then keeps the low 10,
            // dropping the sublanguage bits above them.
            return (ushort)lcid & 0x3ff;
        }
    }
}
