/*
 * Presents an email profile in which every setting is constant. The default flag, profile id and
 * protocol read as zero. The name, user name, address, server, account, password, provider and
 * last date-time entries read as empty strings, and the detail object reads as null. The
 * constructor only hands the XML document to the base class, and no getter calls the base
 * implementation, so the document's profile data never appears through these overrides. All
 * setters discard their argument, so a read after an assignment gives back the constant, not the
 * assigned value.
 */
using System.Xml;

namespace OptionManagement.dssstd
{
    // Eメールプロファイル情報クラス
    class StdCfgMfEmailProfile : CfgMfEmailProfile
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public StdCfgMfEmailProfile(XmlDocument xDoc)
            : base(xDoc)
        {
        }

        #region プロパティのオーバロード(プロファイル)
        /// <summary>
        /// 個人設定：Eメール：プロファイル：デフォルト
        /// </summary>
        public override uint uiProfileDefault
        {
            // The default flag is zero whatever the XML document says, because the getter does not
            // call the base class.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：プロファイル：ID
        /// </summary>
        public override uint uiProfileId
        {
            // The profile id is fixed at zero, so every instance of this class reports the same
            // id.
            get { return 0; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：プロファイル：プロトコル
        /// </summary>
        public override uint uiProtocol
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：プロファイル：名称
        /// </summary>
        public override string strProfileName
        {
            // The profile name and its group and user variants below all read as empty strings.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：プロファイル：名称グループ
        /// </summary>
        public override string strProfileNameGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：プロファイル：名称ユーザー
        /// </summary>
        public override string strProfileNameUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion

        #region プロパティのオーバロード(プロファイルの設定情報)
        /// <summary>
        /// 個人設定：Eメール：ユーザー名
        /// </summary>
        public override string strUserName
        {
            // The user name, its group value and its user value are empty regardless of what was
            // loaded or assigned.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：ユーザー名：グループ情報
        /// </summary>
        public override string strUserNameGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：ユーザー名：ユーザー情報
        /// </summary>
        public override string strUserNameUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：メールアドレス
        /// </summary>
        public override string strAddress
        {
            // The mail address and its group and user entries read as empty strings.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：メールアドレス：グループ情報
        /// </summary>
        public override string strAddressGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：メールアドレス：ユーザー情報
        /// </summary>
        public override string strAddressUser
        {
            get { return string.Empty; }
            set { }
        }
        #endregion

        #region プロパティのオーバロード(サーバ情報)
        /// <summary>
        /// 個人設定：Eメール：サーバー情報：グループ情報
        /// </summary>
        public override string strServerInformationGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：サーバー情報：ユーザー情報
        /// </summary>
        public override string strServerInformationUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：サーバ名(inco)
        /// </summary>
        public override string strServerInformationIncomming
        {
            // Both the incoming and the outgoing server names are constant empty strings.
            get { return string.Empty; }
            set { }
        }
        
        /// <summary>
        /// 個人設定：Eメール：サーバ名(outgo)
        /// </summary>
        public override string strServerInformationOutgoing
        {
            get { return string.Empty; }
            set { }
        }
        #endregion

        #region プロパティのオーバロード(アカウント)
        /// <summary>
        /// 個人設定：Eメール：アカウント名
        /// </summary>
        public override string strAccountName
        {
            // The account name entries are empty strings as well.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：アカウント名：グループ情報
        /// </summary>
        public override string strAccountNameGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：アカウント名：ユーザー情報
        /// </summary>
        public override string strAccountNameUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：パスワード
        /// </summary>
        public override string strPassword
        {
            // The password and its two companion entries read as empty strings, and assigning a
            // password stores nothing.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：パスワード：グループ情報
        /// </summary>
        public override string strPasswordGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：パスワード：ユーザー情報
        /// </summary>
        public override string strPasswordUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：プロバイダ
        /// </summary>
        public override string strServiceProvider
        {
            // The service provider entries follow the same fixed-empty pattern as the account and
            // password entries.
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：プロバイダ：グループ情報
        /// </summary>
        public override string strServiceProviderGroup
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：プロバイダ：ユーザー情報
        /// </summary>
        public override string strServiceProviderUser
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// 個人設定：Eメール：POP/SMTPアカウント
        /// </summary>
        public override CfgMfEmailProfileDetail clsDetail
        {
            // Unlike the other getters, this one returns null rather than an object, so
            // dereferencing the detail without a null check throws a NullReferenceException.
            get { return null; }
            // Assigning a detail object is ignored, so the getter keeps returning null.
            set { }
        }
        #endregion

        #region プロパティのオーバロード(最終起動日時)
        /// <summary>
        /// 個人設定：Eメール：最終起動日時
        /// </summary>
        public override string strLastDateTime
        {
            // The last date-time reads as an empty string rather than a formatted date.
            get { return string.Empty; }
            set { }
        }
        #endregion
    }
}
