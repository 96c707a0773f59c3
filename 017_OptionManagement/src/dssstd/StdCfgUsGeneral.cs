/*
 * Overrides the language selection and dictation color group and user settings so that all four
 * read as empty strings and ignore assignment. The XML document only reaches the base constructor.
 */
using System.Xml;

namespace OptionManagement.dssstd
{
    // ユーザー情報クラス
    class StdCfgUsGeneral : CfgUsGeneral
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">XMLドキュメント</param>
        public StdCfgUsGeneral(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        #region プロパティのオーバロード

        /// <summary>
        /// 言語設定:グループ情報
        /// </summary>
        public override string strLanguageSelectionGroup
        {
            // The getter does not call the base class, so a language group stored in the XML
            // document is not reported here.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 言語設定:ユーザー情報
        /// </summary>
        public override string strLanguageSelectionUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// ディクテーション色設定:グループ情報
        /// </summary>
        public override string strDictationColorGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// ディクテーション色設定:ユーザー情報
        /// </summary>
        public override string strDictationColorUser
        {
            get { return string.Empty; }
            set { }
        }

        #endregion
    }
}
