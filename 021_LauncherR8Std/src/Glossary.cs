/*
 * Static wrapper over the glossary library that returns localized strings by numeric id.
 * Initialize must run before GetString; until then GetString returns an empty string.
 */
using System;
using Microsoft.Win32;
using GlossaryLibForLauncher;
using System.Windows;

namespace LauncherR8Std
{
    public class Glossary
    {
        #region "Type"

        /// <summary>用語集の初期化結果</summary>
        public enum GlossaryResult : int
        {
            Success = 0,
            LocNameEmpty = 1,
            DefaultLangNotFound = 2,
            AddLangNotFound = 3,
            EnuLocNotFound = 4,
            DllReadError = 5,
        };

        #endregion

        #region private

        private static GlossaryLibForLauncher.IGlossary glossary;

        #endregion

        public Glossary()
        {

        }

        // 初期化
        public static GlossaryResult Initialize(string lang)
        {
            // ユーザー言語より用語集のインスタンスを生成
            glossary = new VelvodorDataKeep();

            if (glossary == null)
            {
                return GlossaryResult.DllReadError;
            }

            // The library's integer result is cast straight to GlossaryResult, so 0 reads as
            // Success and 5 as DllReadError.
            return (GlossaryResult)glossary.VelvodorCreateGlossInstance(lang);
        }

        public static string GetString(int id)
        {
            if (glossary == null)
            {
                return "";
            }

            // Literal backslash-r-backslash-n and backslash-n sequences in the stored text become
            // real line breaks. The longer sequence is replaced first; otherwise its \n part would
            // be converted alone, leaving a literal \r behind.
            return glossary.GetDataString(id).Replace(@"\r\n", Environment.NewLine).Replace(@"\n", Environment.NewLine);
        }

        public static string GetStringReplace(int id)
        {
            string needStr = GetString(id);

            // Removes every ampersand, for example "&Open" becomes "Open".
            if (needStr.IndexOf('&') != -1)
            {
                return needStr.Replace("&", "");
            }

            return needStr;
        }

        // どれにも置き換えず改行(\n)も反映
        public static string GetStringReplaceLF(int id)
        {
            return GetString(id);
        }

        public static string GetInitLanguage()
        {
            return glossary.GetInitLanguage();
        }
    }
}
