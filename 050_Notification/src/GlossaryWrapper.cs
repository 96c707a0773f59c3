/*
 * Keeps one glossary object in a static field: Initialize creates it and loads the dictionary for
 * a location and language, and GetString then looks up text by ID through it.
 */
using GlossaryLibrary;
using GlossaryResult = GlossaryLibrary.VelvodorDataKeep.GlossaryResult;

namespace Notification
{
    /// <summary>
    /// Glossaryをシングルトンにするクラスです。
    /// </summary>
    internal class GlossaryWrapper
    {
        private static IGlossaryApi instance; 

        private GlossaryWrapper()
        {

        }
        
        /// <summary>
        /// Glossaryを初期化します。
        /// </summary>
        /// <param name="loc">グロッサリ辞書ファイルの配置場所</param>
        /// <param name="lang">言語</param>
        /// <returns>
        /// 初期化に成功した場合はtrue、初期化に失敗した場合はfalse。
        /// </returns>
        internal static bool Initialize(string loc, string lang)
        {
            GlossaryResult ret = GlossaryResult.OlySuccess;
            bool success = false;
            // Each call replaces the stored instance, and the instance stays assigned even when
            // the result code means failure, so later GetString calls still use it.
            instance = new VelvodorDataKeep();
            if(instance != null)
            {
                ret = instance.VelvodorCreateGlossInstance(loc, lang);
            }

            // Only these three result codes count as success; any other code makes Initialize
            // return false.
            if ((ret == GlossaryResult.OlySuccess) ||
                (ret == GlossaryResult.OlySameInstance) ||
                (ret == GlossaryResult.OlyDummyReturn))
            {
                success = true;
            }
            return success;
        }

        /// <summary>
        /// 文言を取得します。
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>文字列</returns>
        internal static string GetString(int id)
        {
            // Before Initialize has run, lookups return an empty string instead of calling into
            // the glossary.
            if (instance == null)
            {
                return "";
            }

            return instance.GetDataString(id);
        }
    }

}
