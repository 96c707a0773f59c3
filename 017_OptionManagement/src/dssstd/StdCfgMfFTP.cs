/*
 * Overrides the four FTP add and delete group and user settings so that each reads as an empty
 * string and ignores assignment. The XML document is only forwarded to the base constructor.
 */
using System.Xml;

namespace OptionManagement.dssstd
{
    // ユーザー情報クラス
    class StdCfgMfFTP : CfgMfFTP
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="xDoc">XMLドキュメント</param>
        public StdCfgMfFTP(XmlDocument xDoc)
            : base(xDoc)
        {
        }

        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：ファイル転送(FTP)：追加用グループ
        /// </summary>
        public override string strAddGroup
        {
            get { return string.Empty; }
            // Because the setter is empty, a value assigned here is lost, and the same is true of
            // the three setters below.
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：追加用ユーザー
        /// </summary>
        public override string strAddUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：削除用グループ
        /// </summary>
        public override string strDeleteGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：削除用ユーザー
        /// </summary>
        public override string strDeleteUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion
    }
}
