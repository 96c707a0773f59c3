/*
 * Exposes the group and fixed attributes of the Add and Remove elements in an FTP document, with
 * each property reading or writing one attribute through the XmlData helpers. The Delete
 * properties map to the Remove element, and the User properties map to the fixed attribute.
 */
using System;
using System.Xml;

namespace OptionManagement
{
    public class CfgMfFTP
        : XmlData
    {
        /// <summary>
        /// Each path names FTP twice, so both the document element and its child must be named FTP
        /// for these lookups to match.
        /// </summary>
        private const String strAddGroupXPath = "/FTP/FTP/Add/@group";
        private const String strAddUserXPath = "/FTP/FTP/Add/@fixed";
        private const String strDeleteGroupXPath = "/FTP/FTP/Remove/@group";
        private const String strDeleteUserXPath = "/FTP/FTP/Remove/@fixed";

        public String strAddGroup
        {
            get
            {
                return getValue(strAddGroupXPath);
            }
            set
            {
                setValue(strAddGroupXPath, value);
            }
        }

        public String strAddUser
        {
            get
            {
                return getValue(strAddUserXPath);
            }
            set
            {
                setValue(strAddUserXPath, value);
            }
        }

        public String strDeleteGroup
        {
            get
            {
                return getValue(strDeleteGroupXPath);
            }
            set
            {
                setValue(strDeleteGroupXPath, value);
            }
        }

        public String strDeleteUser
        {
            get
            {
                return getValue(strDeleteUserXPath);
            }
            set
            {
                setValue(strDeleteUserXPath, value);
            }
        }

        public CfgMfFTP(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
