/*
 * Overrides the operation log group and user settings so that both read as empty strings and drop
 * assigned values. The XML document only reaches the base constructor.
 */
using System.Xml;

namespace OptionManagement.dssstd
{
    // ユーザー情報クラス
    class StdCfgWfLogging : CfgWfLogging
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgWfLogging(XmlDocument xDoc)
            : base(xDoc)
        {
        }

        #region プロパティのオーバロード
        /// <summary>
        /// 操作ログ：グループ情報
        /// </summary>
        public override string strUserOperationGroup
        {
            get { return string.Empty; }
            // Assigning through this setter leaves the next read empty.
            set { /* Dummy */ }
        }

        /// <summary>
        /// 操作ログ：ユーザー情報
        /// </summary>
        public override string strUserOperationUser
        {
            get { return string.Empty; }
            set { /* Dummy */ }
        }

        #endregion
    }
}
