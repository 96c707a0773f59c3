/*
 * Holds one mail recipient entry and compares two entries. An entry has a display name, an
 * address, two identifier strings, an address book string, a send type and a profile number. All
 * string fields start as empty strings and the profile as 0, and no XML is read or written here.
 */
using System.Web;
using System.Xml.Serialization;

namespace OptionManagement
{
    /// <summary>
    /// アドレス情報クラス
    /// </summary>
    public class CfgWfMailAddressInfo
    {
        private string _strName = string.Empty;
        private string _strEmailAddress = string.Empty;
        private string _strEntryId = string.Empty;
        private string _strNotesId = string.Empty;
        private string _strNotesAddressBook = string.Empty;
        private string _strType = string.Empty;
        private uint _uiProfile;

        /// <summary>
        /// 名称
        /// </summary>
        public string strName
        {
            set
            {
                _strName = value;
            }
            get
            {
                return _strName;
            }
        }

        /// <summary>
        /// メールアドレス
        /// </summary>
        public string strEmailAddress
        {
            set
            {
                _strEmailAddress = value;
            }
            get
            {
                return _strEmailAddress;
            }
        }

        /// <summary>
        /// EntryID
        /// </summary>
        public string strEntryId
        {
            set
            {
                _strEntryId = value;
            }
            get
            {
                return _strEntryId;
            }
        }

        /// <summary>
        /// NotesID
        /// </summary>
        public string strNotesId
        {
            set
            {
                _strNotesId = value;
            }
            get
            {
                return _strNotesId;
            }
        }

        /// <summary>
        /// NotesAddressBook
        /// </summary>
        public string strNotesAddressBook
        {
            set
            {
                _strNotesAddressBook = value;
            }
            get
            {
                return _strNotesAddressBook;
            }
        }

        /// <summary>
        /// メールの送信タイプ
        /// </summary>
        public string strType // "To", "CC", "Bcc"
        {
            // The type is stored exactly as given; nothing here checks it against the listed
            // values.
            set
            {
                _strType = value;
            }
            get
            {
                return _strType;
            }
        }

        /// <summary>
        /// プロファイル
        /// </summary>
        public uint uiProfile
        {
            set
            {
                _uiProfile = value;
            }
            get
            {
                return _uiProfile;
            }
        }

        /// <summary>
        /// Returns true only when all seven fields match; any single difference gives false.
        /// Strings are compared with !=, which is ordinal and case-sensitive, so "To" and "to"
        /// count as different, and an empty string differs from null. The other entry must not be
        /// null, since its properties are read without a check.
        /// </summary>
        public bool IsSettingTheSame(CfgWfMailAddressInfo cfgMail)
        {
            // Fields of this object are compared against the other entry's public properties,
            // which return the same backing fields.
            if ((this._strName != cfgMail.strName) ||
                (this._strEmailAddress != cfgMail.strEmailAddress) ||
                (this._strEntryId != cfgMail.strEntryId) ||
                (this._strNotesId != cfgMail.strNotesId) ||
                (this._strNotesAddressBook != cfgMail.strNotesAddressBook) ||
                (this._strType != cfgMail.strType) ||
                (this._uiProfile != cfgMail.uiProfile))
            {
                return false;
            }
            return true;
        }
    }
}
