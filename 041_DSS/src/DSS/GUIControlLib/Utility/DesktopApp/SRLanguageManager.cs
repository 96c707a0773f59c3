/*
 * Decides which culture name speech recognition should use. The parameterless GetSelectedLanguage
 * fetches the speech recognition settings from the option manager and passes them to the other
 * overload; it logs an error and returns an empty string when the manager or the settings are
 * missing. That overload returns the configured uiVRLanguage when it is one of the six culture
 * names declared here, and en-US for any other non-empty value. When nothing is configured, it
 * maps the three-letter default language code to a culture, using the UI culture to choose among
 * English variants, and otherwise falls back to en-US.
 */
namespace DSS.GUIControlLib.Utility.DesktopApp
{
    /// <summary>
    /// Command Control 音声認識言語取得用クラス
    /// </summary>
    public class SRLanguageManager
    {
        /// <summary>
        /// 言語 英語
        /// </summary>
        public const string English = "ENU";
        /// <summary>
        /// 言語 フランス語
        /// </summary>
        public const string French = "FRA";
        /// <summary>
        /// 言語 ドイツ語
        /// </summary>
        public const string German = "DEU";
        /// <summary>
        /// 言語 スペイン語
        /// </summary>
        public const string Spanish = "ESP";

        #region カルチャ名

        /// <summary>
        /// カルチャ名 英語（イギリス）
        /// </summary>
        public const string GBCultureName = "en-GB";

        /// <summary>
        /// カルチャ名 英語（アメリカ）
        /// </summary>
        public const string USCultureName = "en-US";

        /// <summary>
        /// カルチャ名 英語（オーストラリア）
        /// </summary>
        public const string AUCultureName = "en-AU";

        /// <summary>
        /// カルチャ名 フランス語（フランス）
        /// </summary>
        public const string FRCultureName = "fr-FR";

        /// <summary>
        /// カルチャ名 ドイツ語（ドイツ）
        /// </summary>
        public const string DECultureName = "de-DE";

        /// <summary>
        /// カルチャ名 スペイン語（スペイン）
        /// </summary>
        public const string ESCultureName = "es-ES";
        #endregion


        /// <summary>
        /// 現在設定されているVR言語を取得(OptionManagerから取得)
        /// </summary>
        /// <returns>音声認識言語のカルチャ名</returns>
        public static string GetSelectedLanguage()
        {
            // Fetched on every call; nothing is cached between calls.
            OptionManagement.IOptionManager optionManager = OptionManagement.UtilDataManager.GetInstance().AppropriateOptionManager;
            if (optionManager == null)
            {
                Log.Output(Log.LogType.Error, "VRLanguageManager", "GetSelectedLanguage", "OptionManagerが取得できない");
                // An empty string, not en-US, signals failure here, so callers must check for it.
                return string.Empty;
            }

            OptionManagement.CfgWfVRSpeechRecognition cfgWfVRSpeechRecognition = null;
            // The settings arrive through the ref argument; if it stays null, an error is logged
            // and an empty string is returned.
            optionManager.GetCfgWfVRSpeechRecognition(ref cfgWfVRSpeechRecognition);
            if (cfgWfVRSpeechRecognition == null)
            {
                Log.Output(Log.LogType.Error, "VRLanguageManager", "GetSelectedLanguage", "OptionManagerにTextCorrectionのXML情報がない");
                return string.Empty;
            }
            return SRLanguageManager.GetSelectedLanguage(cfgWfVRSpeechRecognition);
        }

        /// <summary>
        /// OptionManagerから現在設定されているVR言語を取得
        /// </summary>
        /// <param name="cfgWfVRSpeechRecognition">音声認識設定オブジェクト</param>
        /// <returns>音声認識言語のカルチャ名</returns>
        public static string GetSelectedLanguage(OptionManagement.CfgWfVRSpeechRecognition cfgWfVRSpeechRecognition)
        {
            if (cfgWfVRSpeechRecognition == null)
            {
                // Null settings also give an empty string rather than a default culture.
                return string.Empty;
            }

            if (string.IsNullOrEmpty(cfgWfVRSpeechRecognition.uiVRLanguage))
            {
                if (!string.IsNullOrEmpty(OptionManagement.CommonData.DefaultLanguage))
                {
                    switch (OptionManagement.CommonData.DefaultLanguage)
                    {
                        case English:
                            // Exact name match on the current UI culture: en-GB and en-AU keep
                            // that variant, and anything else, such as en-IE, gives en-US.
                            if (System.Globalization.CultureInfo.CurrentUICulture.Name == GBCultureName)
                            {
                                return GBCultureName;
                            }
                            else if (System.Globalization.CultureInfo.CurrentUICulture.Name == AUCultureName)
                            {
                                return AUCultureName;
                            }
                            else
                            {
                                return USCultureName;
                            }
                        case German:
                            return DECultureName;
                        case French:
                            return FRCultureName;
                        case Spanish:
                            return ESCultureName;
                        default:
                            // An unlisted code, for example "JPN", falls back to en-US.
                            return USCultureName;
                    }
                }
                else
                {
                    // No configured language and no default code also yield en-US.
                    return SRLanguageManager.USCultureName;
                }
            }
            else
            {
                // オプションの設定値が妥当か判断する
                switch (cfgWfVRSpeechRecognition.uiVRLanguage)
                {
                    // Matching is exact and case-sensitive, so a stored "fr-fr" is not accepted
                    // and ends up as en-US below.
                    case USCultureName:
                    case GBCultureName:
                    case AUCultureName:
                    case FRCultureName:
                    case DECultureName:
                    case ESCultureName:
                        return cfgWfVRSpeechRecognition.uiVRLanguage;
                }
            }

            // 不正な値が入っていたら米国英語を返しておく
            return SRLanguageManager.USCultureName;
        }
    }
}
