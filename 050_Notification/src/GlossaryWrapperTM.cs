/*
 * Wraps one glossary API instance for the transcription side in a static field. Initialize must
 * come first: it creates a new VelvodorDataKeep, has it build the glossary for a locale and
 * language, and reports true for three result codes. GetString then looks up text by id in that
 * instance and returns an empty string while no instance exists.
 */
using GlossaryLibrary;

namespace Notification
{
    /// <summary>
    /// TranscriptionModule専用のグロサラッパー
    /// DictationModuleのGlossaryLibraryラッパークラスとGlossaryLibraryのインスタンスを
    /// 別々に持つ必要があるため
    /// </summary>
    class GlossaryWrapperTM
    {
        /// <summary>
        /// Static and separate from GlossaryWrapperDM's field, so the two wrappers never share an
        /// instance. Every Initialize call overwrites it.
        /// </summary>
        private static IGlossaryApi instance = null;  //OlyDataKeepインスタンス



        /// <summary>
        /// constructor
        /// </summary>
        private GlossaryWrapperTM()
        {
        }


        /// <summary>
        /// アプリケーションの初回起動時に呼ばれる
        /// </summary>
        /// <param name="loc">ロケールID</param>
        /// <param name="lang">言語モード</param>
        /// <returns>初期化結果</returns>
        internal static bool Initialize(string loc, string lang)
        {
            // The failure default remains unless the library returns one of the success codes
            // handled below.
            GlossaryLibrary.VelvodorDataKeep.GlossaryResult ret = GlossaryLibrary.VelvodorDataKeep.GlossaryResult.ERR_GLOSS_FAILED;
            bool result = false;

            // Assigned before the result is checked. If creation fails, GetString still calls
            // GetDataString on this object.
            instance = new VelvodorDataKeep();

            // OlyDataKeepクラスのインスタンスを作成
            if (instance != null)
            {
                ret = instance.VelvodorCreateGlossInstance(loc, lang);
            }

            // For example, NO_ERR_GLOSS_EXIST_LOCALE counts as success. ERR_GLOSS_FAILED or any
            // unlisted code returns false.
            switch (ret)
            {
                // OlyDataKeepクラスのインスタンスが正常に作られたか、
                // 既に作られている場合
                case VelvodorDataKeep.GlossaryResult.NO_ERR_GLOSS_COMPLETE:
                case VelvodorDataKeep.GlossaryResult.NO_ERR_GLOSS_ALREADY_EXIST:
                case VelvodorDataKeep.GlossaryResult.NO_ERR_GLOSS_EXIST_LOCALE:
                    result = true;
                    break;
            }

            return result;
        }


        /// <summary>
        /// テキストを取得する
        /// </summary>
        /// <param name="id">グロサエクスでのアプリケーション識別子とリソースIDにあたる</param>
        /// <returns>文字列</returns>
        internal static string GetString(int id)
        {
            // Guard for GetString being called before Initialize.
            if (instance == null)
            {
                return "";
            }

            return instance.GetDataString(id);
        }
    }
}
