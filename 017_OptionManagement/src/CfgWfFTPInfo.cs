/*
 * Holds one named address entry with a profile number and compares two entries field by field;
 * nothing here reads or writes XML.
 */
using System.Web;
using System.Xml.Serialization;

namespace OptionManagement
{
    /// <summary>
    /// アドレス情報クラス
    /// </summary>
    public class CfgWfFTPInfo
    {
        private string _strName = string.Empty;
        private string _strAddress = string.Empty;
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
        /// 住所
        /// </summary>
        public string strAddress
        {
            set
            {
                _strAddress = value;
            }
            get
            {
                return _strAddress;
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
        /// Returns true only when name, address and profile all match. Strings are compared with
        /// !=, which is ordinal and case-sensitive, so "ftp" and "FTP" differ. cfgFTP must not be
        /// null.
        /// </summary>
        public bool IsSettingTheSame(CfgWfFTPInfo cfgFTP)
        {
            if ((this._strName != cfgFTP.strName) ||
                (this._strAddress != cfgFTP.strAddress) ||
                (this._uiProfile != cfgFTP.uiProfile))
            {
                return false;
            }
            return true;
        }
    }
}
