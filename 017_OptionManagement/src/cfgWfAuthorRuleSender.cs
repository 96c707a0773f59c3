/*
 * Plain holder for one sender or receiver entry: each property reads and writes its own private
 * field with no checks. String fields start null and numeric ones 0 until set; CfgWfAuthorRule
 * fills them from Sender attributes, and CfgWfAuthorRuleDetail fills them from mail or FTP info.
 */
using System;

namespace OptionManagement
{
    /// <summary>
    /// 送信者情報クラス
    /// </summary>
    public class CfgWfAuthorRuleSender 
    {
        // データ
        private string _strName;                  /* 名称 */
        private string _strEmailAddress;          /* メールアドレス */
        private UInt32 _uiNotseID;                /* NotesID。Notesの一意のID。メールアドレスの一部も同一情報。 */
        private string _strNotseAddressBook;      /* Notesのアドレス帳情報（キー） */
        private UInt32 _uiAddressType;            /* アドレス帳種別（０：未設定、１：Notes、２：Global、３：Pokcet、４：Outlook） */
        private UInt32 _uiProfile;                /* プロファイルの場合メールアドレスのインデックスが入力される */
        private UInt32 _uiProfileType;            /* プロファイルの場合 1：メール 2：FTP */

        /// <summary>
        /// 名称
        /// </summary>
        public string strName
        {
            get
            {
                return this._strName;
            }
            set
            {
                this._strName = value;
            }
        }

        /// <summary>
        /// メールアドレス
        /// </summary>
        public string strEmailAddress
        {
            get
            {
                return this._strEmailAddress;
            }
            set
            {
                this._strEmailAddress = value;
            }
        }

        /// <summary>
        /// NotesID
        /// Notesの一意のID。メールアドレスの一部も同一情報。
        /// </summary>
        public UInt32 uiNotseID
        {
            get
            {
                return this._uiNotseID;
            }
            set
            {
                // When read from XML, a Sender whose notesId is not an unsigned integer is
                // skipped, so this field only ever receives parsed values there.
                this._uiNotseID = value;
            }
        }

        /// <summary>
        /// Notesのアドレス帳情報
        /// （キー）
        /// </summary>
        public string strNotseAddressBook
        {
            get
            {
                return this._strNotseAddressBook;
            }
            set
            {
                this._strNotseAddressBook = value;
            }
        }

        /// <summary>
        /// アドレス帳種別
        /// </summary>
        public UInt32 uiAddressType
        {
            get
            {
                return this._uiAddressType;
            }
            set
            {
                this._uiAddressType = value;
            }
        }

        /// <summary>
        /// プロファイル
        /// プロファイルの場合メールアドレスのインデックスが入力される
        /// </summary>
        public UInt32 uiProfile
        {
            get
            {
                return this._uiProfile;
            }
            set
            {
                // Written back as the decimal text of the profile attribute by CfgWfAuthorRule.
                this._uiProfile = value;
            }
        }

        /// <summary>
        /// プロファイル種別
        /// プロファイルの場合 1：メール 2：FTP
        /// </summary>
        public UInt32 uiProfileType
        {
            get
            {
                return this._uiProfileType;
            }
            set
            {
                this._uiProfileType = value;
            }
        }
    }
}
