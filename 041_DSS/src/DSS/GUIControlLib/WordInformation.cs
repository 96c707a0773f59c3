/*
 * Holds a single lazily created shared instance that caches the Word export support level reported
 * by WordCommand, so the check runs only once.
 */
using WordController;

namespace DSS.GUIControlLib
{
    public class WordInformation
    {
        private static WordInformation wordInfo;

        private WordCommand.WordType wordType;
        public WordCommand.WordType WordType
        {
            get { return this.wordType; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private WordInformation()
        {
            this.wordType = WordCommand.IsExportToMSWordDocSupported();
        }

        /// <summary>
        /// サマリー : WordInformationクラスのインスタンスを取得します。
        /// 作成日   : 2009/10/15
        /// </summary>
        /// <returns>WordInformationクラス</returns>
        public static WordInformation GetInstance()
        {
            // The first call creates the instance and runs the support check; later calls return
            // that same instance.
            if (wordInfo == null)
            {
                wordInfo = new WordInformation();
            }

            return wordInfo;
        }
    }
}
