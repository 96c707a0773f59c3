/*
 * Fixes the word processor auto-open settings. The group and user entries read as empty strings,
 * the open value reads as 1, and the template list reads as a new empty list on each read. The XML
 * document only reaches the base constructor, and every setter discards its argument.
 */
using System.Xml;
using System.Collections;

namespace OptionManagement.dssstd
{
    // ユーザー情報クラス
    class StdCfgWfTransctiption : CfgWfTransctiption
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">XMLドキュメント</param>
        public StdCfgWfTransctiption(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        #region プロパティのオーバロード

        /// <summary>
        /// ワープロ自動起動:グループ情報
        /// </summary>
        public override string strOpenWordProcessorGroup
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// ワープロ自動起動:ユーザー情報
        /// </summary>
        public override string strOpenWordProcessorUser
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 新規文書自動起動
        /// </summary>
        public override uint uiOpenWordProcessorValue
        {
            // This is the only non-zero constant in the class, and assigning 0 does not change it.
            get { return 1; }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 文書テンプレート
        /// </summary>
        public override ArrayList cntOpenWordProcessorTemplateList
        {
            get
            {
                ArrayList cnt = new ArrayList();
                return cnt;
            }
            set { /* Dummy */ }
        }

        #endregion
    }
}
