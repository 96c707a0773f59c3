/*
 * Looks up localized UI strings by numeric ID through one static glossary API instance, which
 * Initialize creates for the configured language. Lookups return an empty string until Initialize
 * has run, and they turn literal backslash escape sequences in the stored text into real line
 * breaks. The formatting helpers fill a looked-up pattern either with caller strings that have had
 * line breaks removed, or with other looked-up strings. It also reports the default language from
 * the registry and returns copies of the supported language list.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

using GlossaryLibrary;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// 用語クラス
    /// </summary>
    public class Glossary
    {
        #region Static読み取り専用フィールド

        private const String LocFileName = "GlossaryID";
        private const String DefaultLanguageID = "ENU";
        public const int IdNone = -1;
        #endregion

        #region Static変数
        private static IGlossaryApi glossaryApi;
        #endregion

        #region Staticメソッド
        /// <summary>
        /// 用語マスタを初期化する。
        /// </summary>
        public static void Initialize()
        {
            // Replaces any earlier API instance. The glossary is then loaded for the language held
            // in the configuration.
            glossaryApi = new VelvodorDataKeep();

            // 言語情報を配置場所を決める設定ファイルから取得
            ConfigBase config = ConfigBase.CreateInstance(true);

            glossaryApi.VelvodorCreateGlossInstance(LocFileName, config.Language);

            return;
        }

        // レジストリに現在設定されているLanguageIDを返す
        public static String GetDefaultLanguageID()
        {
            // Falls back to ENU when the registry holds no language or an empty one.
            String defaultLangID = RegistryAccesser.GetLanguage();
            if (String.IsNullOrEmpty(defaultLangID))
            {
                defaultLangID = DefaultLanguageID;
            }

            return defaultLangID;
        }

        // 対応している言語の一覧を取得する
        public static List<LanguageXML> GetLanguageList()
        {
            // Before Initialize has run, an error is logged and an empty list is returned instead
            // of throwing.
            List<LanguageXML> trasfered = new List<LanguageXML>();
            if (glossaryApi == null)
            {
                // エラーのログ：用語クラスが作られていない時
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Glossary.glossaryApi = null", (Exception)null);
                return trasfered;
            }

            List<LanguageXML> languageList = glossaryApi.GetLanguageList();
            foreach (LanguageXML xml in languageList)
            {
                // Each entry is copied into a new object field by field, so callers can edit the
                // returned items without changing the API's own list objects.
                LanguageXML copy = new LanguageXML();
                copy.ID = xml.ID;
                copy.Name = xml.Name;
                copy.SortOrder = xml.SortOrder;
                trasfered.Add(copy);
            }

            return trasfered;
        }

        /// <summary>
        /// 指定した用語IDの用語を取得する。
        /// </summary>
        public static String GetString(params int[] stringIDs)
        {
            String retString = String.Empty;

            // Joins the strings in argument order with no separator, and no IDs gives an empty
            // string. A call with a single int resolves to the int overload below, not to this
            // one.
            foreach (int stringID in stringIDs)
            {
                retString += GetString(stringID);
            }

            return retString;
        }

        /// <summary>
        /// 指定した用語IDの用語を取得する
        /// </summary>
        /// <param name="stringID">
        /// 用語ID
        /// </param>
        /// <returns>
        /// 用語
        /// </returns>
        public static String GetString(int stringID)
        {
            if (glossaryApi == null)
            {
                return String.Empty;
            }
            // The order matters. If the lone backslash-n sequence were replaced first, a stored
            // backslash-r backslash-n would become a literal backslash-r followed by a line break.
            return glossaryApi.GetDataString(stringID).Replace("\\r\\n", Environment.NewLine).Replace("\\n", Environment.NewLine );
        }

        /// <summary>
        /// 書式付きの 用語。
        /// </summary>
        /// <param name="stringID">
        /// 用語ID
        /// </param>
        /// <param name="arguments">
        /// 文字列を置き換える値
        /// </param>
        /// <returns>
        /// 用語
        /// </returns>
        public static String GetFormatString(int stringID, params object[] arguments)
        {
            // Every argument must be a non-null String, because the cast throws
            // InvalidCastException otherwise. Environment.NewLine occurrences are removed from
            // each argument before formatting.
            String[] replacedArguments = new String[arguments.Length];
            for (int index = 0; index < replacedArguments.Length; index++)
            {
                replacedArguments[index] = ReplaceNewLineTo((String)arguments[index], String.Empty);
            }

            return String.Format(GetString(stringID), replacedArguments);
        }

        /// <summary>
        /// 書式付きの 用語。
        /// </summary>
        /// <param name="stringID">
        /// 格納した用語が所あるID
        /// </param>
        /// <param name="stringIDs">
        /// 用語ID
        /// </param>
        /// <returns>
        /// 用語
        /// </returns>
        public static String GetFormatString(int stringID, params int[] stringIDs)
        {
            // Each ID in stringIDs is looked up and substituted by position. For example, pattern
            // "{0} - {1}" with IDs 10 and 20 becomes the text of 10, a dash, then the text of 20.
            String format = GetString(stringID);
            String[] values = new String[stringIDs.Length];
            for (int index = 0; index < values.Length; index++)
            {
                values[index] = GetString(stringIDs[index]);
            }

            return String.Format(format, values);
        }

        /// <summary>
        /// アンパサンドを"&amp;"を削除した用語を取得する。
        /// </summary>
        public static String GetStringWithTrimAmpersand(int stringID)
        {
            // Removes every ampersand, so "&Open" becomes "Open" and a doubled "&&" disappears
            // entirely.
            String str = GetString(stringID);

            // なければそのまま返す。
            if (str.IndexOf('&') == -1)
            {
                return str;
            }

            return str.Replace("&", "");
        }

        /// <summary>
        /// 改行を指定した文字列に 置き換えた文字列を返す
        /// </summary>
        /// <param name="sourceText">
        /// 元となる文字列
        /// </param>
        /// <param name="replacer">
        /// 改行と置き換える文字列
        /// </param>
        /// <returns>
        /// 置き換えられた文字列
        /// </returns>
        private static String ReplaceNewLineTo(String sourceText, String replacer)
        {
            sourceText.Replace("\\r\\n", replacer);
            sourceText.Replace("\\n", replacer);
            return sourceText.Replace(Environment.NewLine, replacer);
        }
        #endregion
    }
}
