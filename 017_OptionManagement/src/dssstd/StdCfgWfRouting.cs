/*
 * Presents the routing rules as an empty list and fixes the add, modify and remove group and user
 * entries at empty strings. The constructor only forwards the XML document to the base class, and
 * every setter discards its argument.
 */
using System.Xml;
using System.Collections;

namespace OptionManagement.dssstd
{
    // ユーザー情報クラス
    class StdCfgWfRouting : CfgWfRouting
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgWfRouting(XmlDocument xDoc)
            : base(xDoc)
        {
        }

        #region プロパティのオーバロード

        /// <summary>
        /// 振り分け:ルール
        /// </summary>
        public override ArrayList cntRule
        {
            get
            {
                // A new list is made on every read, so rules added to the returned list are lost,
                // and two reads never return the same instance.
                ArrayList cnt = new ArrayList();
                return cnt;
            }
            set { /* Dummy */ }
        }
        /// <summary>
        /// 振り分け:追加用グループ情報
        /// </summary>
        public override string strAddGroup
        {
            // This entry and the five after it never consult the base class or the XML document.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 振り分け:追加用ユーザー情報
        /// </summary>
        public override string strAddUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 振り分け:変更用グループ情報
        /// </summary>
        public override string strModifyGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 振り分け:変更用ユーザー情報
        /// </summary>
        public override string strModifyUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 振り分け:削除用グループ情報
        /// </summary>
        public override string strRemoveGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 振り分け:削除用ユーザー情報
        /// </summary>
        public override string strRemoveUser
        {
            get { return string.Empty; }
            set { }
        }

        #endregion
    }
}
