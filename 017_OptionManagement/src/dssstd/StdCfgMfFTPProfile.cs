/*
 * Presents an FTP profile in which every setting is a constant. The profile id, receive-use flag,
 * port, SSL flag, passive mode and delete-after-success flag read as zero. Every name, login,
 * password, server, directory, detail and last date-time string reads as empty. The constructor
 * only passes the XML document to the base class. No getter calls the base implementation, so none
 * of the profile data in the document is reported, and every setter drops its argument, so reads
 * never reflect earlier writes.
 */
using System.Xml;

namespace OptionManagement.dssstd
{
    // ファイル転送(FTP)プロファイル情報クラス
    class StdCfgMfFTPProfile : CfgMfFTPProfile
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StdCfgMfFTPProfile(XmlDocument xDoc)
            : base(xDoc)
        {
        }

        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：ファイル転送(FTP)：プロファイルID
        /// </summary>
        public override uint uiProfileId
        {
            // Every instance reports profile id zero, so ids from this class cannot tell two
            // profiles apart.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：プロファイル使用
        /// </summary>
        public override uint uiProfileUseReceive
        {
            // The receive-use flag is zero, independent of the XML document.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：プロファイル名称
        /// </summary>
        public override string strProfileName
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：プロファイル名称：グループ情報
        /// </summary>
        public override string strProfileNameGroup
        {
            // The profile name group and user values are empty too.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：プロファイル名称：ユーザー情報
        /// </summary>
        public override string strProfileNameUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion

        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：ファイル転送(FTP)：ログインID
        /// </summary>
        public override string strLoginID
        {
            // The login id and its group and user entries are fixed empty strings.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：ログインID：グループ情報
        /// </summary>
        public override string strLoginIDGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：ログインID：ユーザー情報
        /// </summary>
        public override string strLoginIDUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：パスワード
        /// </summary>
        public override string strPassword
        {
            // The password reads as an empty string, and assigning one stores nothing.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：パスワード：グループ情報
        /// </summary>
        public override string strPasswordGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：パスワード：ユーザー情報
        /// </summary>
        public override string strPasswordUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion

        #region プロパティのオーバロード（サーバ情報）
        /// <summary>
        /// 個人設定：ファイル転送(FTP)：サーバ情報：グループ情報
        /// </summary>
        public override string strServerInformationGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：サーバ情報：ユーザー情報
        /// </summary>
        public override string strServerInformationUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：アドレス
        /// </summary>
        public override string strServerInformationAddress
        {
            // The server address is empty, so this profile names no host.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：ポート番号
        /// </summary>
        public override uint uiServerInformationPort
        {
            // Port zero is returned as a constant; it is not a port read from the document.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：SSL・・・通信暗号化
        /// </summary>
        public override uint uiServerInformationSSL
        {
            // The SSL flag is fixed at zero and cannot be changed through the setter.
            get { return 0; }
            set { }
        }
        #endregion

        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：ファイル転送(FTP)：ディレクトリ：グループ情報
        /// </summary>
        public override string strDirectryGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：ディレクトリ：ユーザー情報
        /// </summary>
        public override string strDirectryUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：ディレクトリ：ディクテーション保存
        /// </summary>
        public override string strDirectryForDictation
        {
            // The dictation directory and the document directory below both read as empty strings.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：ディレクトリ：文書受信場所
        /// </summary>
        public override string strDirectryForDocument
        {
            get 
            {
                // Although it is written as a block body, this getter does the same as the others:
                // it returns an empty string with no further work.
                return string.Empty;
            }
            set { }
        }
        #endregion

        #region プロパティのオーバロード
        /// <summary>
        /// 個人設定：ファイル転送(FTP)：ファイル転送詳細設定：グループ情報
        /// </summary>
        public override string strDetailGroup
        {
            // The detail group and user entries read as empty strings, like the other group and
            // user pairs.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：ファイル転送詳細設定：ユーザー情報
        /// </summary>
        public override string strDetailUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：ファイル転送詳細設定：パッシブモード
        /// </summary>
        public override uint uiDetailPassiveMode
        {
            // Passive mode reads as zero, and the setter discards any new value.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// 個人設定：ファイル転送(FTP)：ファイル転送詳細設定：成功後削除
        /// </summary>
        public override uint uiDetailDeleteFile
        {
            // The delete-after-success flag is also a constant zero.
            get { return 0; }
            set { }
        }

        #endregion

        #region プロパティのオーバロード（最終起動日時）
        /// <summary>
        /// 個人設定：ファイル転送(FTP)：最終起動日時
        /// </summary>
        public override string strLastDateTime
        {
            // The last date-time entry is an empty string, not a formatted date.
            get { return string.Empty; }
            set { }
        }
        #endregion


    }
}
