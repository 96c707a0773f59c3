/*
 * Serves localized term strings by numeric id from the glossary library, through one static API
 * object shared by every method. Initialize must run first: it creates the VelvodorDataKeep
 * instance, stores it, and casts the library's integer result to GlossaryResult. GetString turns
 * literal escape sequences in the stored text into real line breaks, and GetStringTrimAccesskey
 * and GetFormatString both build on it. GetLanguageList copies the library's language entries into
 * this assembly's LanguageXML type, and like GetInitLanguage it relies on Initialize having run.
 */
using System;
using System.Collections.Generic;

namespace Minoza.Audio.Resource.GUIResource
{
    /// <summary>
    /// 用語リソース管理クラス
    /// </summary>
    public partial class Glossary
    {
        /// <summary>初期化結果を返す列挙型です。</summary>
        public enum GlossaryResult
        {
            /// <summary>成功。</summary>
            Success = 0,
            /// <summary>ロケーション名（フォルダ）にNULLを指定している。</summary>
            LocNameEmpty = 1,
            /// <summary>デフォルト言語のリソースがDllに存在しない。</summary>
            DefaultLangNotFound = 2,
            /// <summary>追加言語のリソースがDllに存在しない。</summary>
            AddLangNotFound = 3,
            /// <summary>ENUロケーションが存在しない。</summary>
            EnuLocNotFound = 4,
            /// <summary>DLL読み込み異常系。</summary>
            DllReadError = 5
        }

        /// <summary>
        /// Each call to Initialize replaces this instance.
        /// </summary>
        private static GlossaryLibrary.IGlossaryApi glossary;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public Glossary()
        {
        }

        /// <summary>
        /// 初期化関数
        /// </summary>
        /// <param name="loc">ロケーション名（フォルダ名）</param>
        /// <param name="lang">読み込みたい言語のコードを渡す</param>
        /// <returns>Goasariの処理結果</returns>
        public static GlossaryResult Initialize(string loc,string lang)
        {
            glossary = new GlossaryLibrary.VelvodorDataKeep();
            if(glossary == null) return GlossaryResult.DllReadError;
            // The cast assumes the library's codes match the enum values 0 to 5; an unlisted
            // integer still casts but matches no named member.
            return (GlossaryResult)glossary.VelvodorCreateGlossInstance(loc, lang);
        }

        /// <summary>
        /// resource idから用語テキストを取得する。
        /// </summary>
        /// <param name="id">resource id(用語dll参照）</param>
        /// <returns>resource idを使って用語を取得した結果の文字列</returns>
        public static string GetString(int id)
        {
            // Before Initialize this returns "", so the two methods that build on it also give "".
            if (glossary == null) return "";
            // The stored text holds literal backslash sequences. The two-character pair is
            // replaced first so that "A\r\nB" becomes A, one newline, B, rather than leaving a
            // stray "\r" behind.
            return glossary.GetDataString(id).Replace("\\r\\n", Environment.NewLine).Replace("\\n", Environment.NewLine);
        }

        /// <summary>
        /// アクセスキーを削除したリソース文字列を返します
        /// </summary>
        /// <param name="id">リソースID</param>
        /// <returns>アクセスキー削除済みリソース文字列</returns>
        public static string GetStringTrimAccesskey(int id)
        {
            string retStr = GetString(id);
            // For example "&Open" becomes "Open".
            return retStr.Replace("&", "");
        }

        /// <summary>
        /// resource idから用語テキストを取得し、用語テキストにフォーマットされた文字列を取得する。
        /// </summary>
        /// <param name="id">resource id(用語dll参照）</param>
        /// <param name="args">フォーマット変数配列</param>
        /// <returns>用語テキストにフォーマットされた文字列</returns>
        public static string GetFormatString(int id, params object[] args)
        {
            // The term text is the format pattern: "{0} files" with 3 gives "3 files", and a
            // placeholder beyond the supplied args makes string.Format throw.
            return string.Format(GetString(id),args);
        }

        /// <summary>
        /// 管理している言語の一覧を返す
        /// </summary>
        /// <returns>管理している言語の一覧</returns>
        public static List<LanguageXML> GetLanguageList()
        {
            List<LanguageXML> items = new List<LanguageXML>();
            // This uses the instance created by Initialize.
            List<GlossaryLibrary.LanguageXML> langList = glossary.GetLanguageList();

            GlossaryLibrary.LanguageXML langItem;
            LanguageXML langRetItem;

            for (int i = 0; i < langList.Count; i++)
            {
                langItem = langList[i];
                langRetItem = new LanguageXML();
                langRetItem.ID = langItem.ID;
                langRetItem.Name = langItem.Name;
                // The library's SortOrder value is copied into the property spelled SortOder.
                langRetItem.SortOder = langItem.SortOrder;

                items.Add(langRetItem);
            }

            return items;
        }

        /// <summary>
        /// 初期言語を返す
        /// </summary>
        /// <returns>初期言語</returns>
        public static string GetInitLanguage()
        {
            // This also needs Initialize to have run first.
            return glossary.GetInitLanguage();
        }
    }
}
