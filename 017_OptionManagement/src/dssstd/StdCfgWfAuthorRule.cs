/*
 * Presents the author assignment rules as an empty list and fixes the six modify, add and remove
 * group and user entries at empty strings. The constructor only forwards the XML document to the
 * base class. Setters ignore their argument, so no rule or entry assigned here is kept.
 */
using System.Xml;
using System.Collections;

namespace OptionManagement.dssstd
{
    // ユーザー情報クラス
    class StdCfgWfAuthorRule : CfgWfAuthorRule
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xmlDoc">XMLドキュメント</param>
        public StdCfgWfAuthorRule(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }

        #region プロパティのオーバロード

        /// <summary>
        /// 録音者 割当て:ルールリスト
        /// </summary>
        public override ArrayList cntAuthorRuleList
        {
            get
            {
                // A fresh empty list is created on each read, so adding rules to it does not
                // affect later reads, which return another empty list.
                ArrayList cnt = new ArrayList();
                return cnt;
            }
            set { /* Dummy */ }
        }

        /// <summary>
        /// 録音者 割当て:変更用グループ情報
        /// </summary>
        public override string strAuthorRuleModifyGroup
        {
            // The modify, add and remove entries below all follow this pattern: an empty read and
            // a discarded write.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 録音者 割当て:変更用ユーザー情報
        /// </summary>
        public override string strAuthorRuleModifyUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 録音者 割当て:追加用グループ情報
        /// </summary>
        public override string strAuthorRuleAddGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 録音者 割当て:追加用ユーザー情報
        /// </summary>
        public override string strAuthorRuleAddUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 録音者 割当て:削除用グループ情報
        /// </summary>
        public override string strAuthorRuleRemoveGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 録音者 割当て:削除用ユーザー情報
        /// </summary>
        public override string strAuthorRuleRemoveUser
        {
            get { return string.Empty; }
            set { }
        }

        #endregion
    }
}
