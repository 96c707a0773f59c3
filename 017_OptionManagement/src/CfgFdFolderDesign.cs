/*
 * Exposes six folder-list options of a folder design profile as string properties, each backed by
 * one XML attribute that is read and written through the inherited getValue and setValue with a
 * fixed XPath. The options come in three pairs, for the New, Add and Remove elements under
 * /FolderDesign/FolderList, and each pair holds a group attribute and a fixed attribute. The class
 * adds no fields of its own, so every read goes back to the document given to the constructor and
 * every write changes that document.
 */
using System.Xml;

namespace OptionManagement
{
    public class CfgFdFolderDesign : CfgDvElement
    {
        /// <summary>
        /// ｸﾞﾙｰﾌﾟ(新規)
        /// </summary>
        private const string strNewGroupXPath = "/FolderDesign/FolderList/New/@group";

        /// <summary>
        /// ﾕｰｻﾞｰ(新規)
        /// </summary>
        private const string strNewUserXPath = "/FolderDesign/FolderList/New/@fixed";

        /// <summary>
        /// ｸﾞﾙｰﾌﾟ(追加)
        /// </summary>
        private const string strAddGroupXPath = "/FolderDesign/FolderList/Add/@group";

        /// <summary>
        /// ﾕｰｻﾞｰ(追加)
        /// </summary>
        private const string strAddUserXPath = "/FolderDesign/FolderList/Add/@fixed";

        /// <summary>
        /// ｸﾞﾙｰﾌﾟ(削除)
        /// </summary>
        private const string strDeleteGroupXPath = "/FolderDesign/FolderList/Remove/@group";

        /// <summary>
        /// ﾕｰｻﾞｰ(削除)
        /// </summary>
        private const string strDeleteUserXPath = "/FolderDesign/FolderList/Remove/@fixed";

        /// <summary>
        /// ｸﾞﾙｰﾌﾟ(新規)
        /// </summary>
        public string strNewGroup
        {
            // The XPath ends in @group, so the value is the text of the group attribute on the New
            // element, not the element's content.
            get { return getValue(strNewGroupXPath); }
            set { setValue(strNewGroupXPath, value); }
        }

        /// <summary>
        /// ﾕｰｻﾞｰ(新規)
        /// </summary>
        public string strNewUser
        {
            // The user option is the attribute named fixed, not user; renaming the property would
            // not change which attribute is read or written.
            get { return getValue(strNewUserXPath); }
            set { setValue(strNewUserXPath, value); }
        }

        /// <summary>
        /// ｸﾞﾙｰﾌﾟ(追加)
        /// </summary>
        public string strAddGroup
        {
            get { return getValue(strAddGroupXPath); }
            set { setValue(strAddGroupXPath, value); }
        }

        /// <summary>
        /// ﾕｰｻﾞｰ(追加)
        /// </summary>
        public string strAddUser
        {
            get { return getValue(strAddUserXPath); }
            set { setValue(strAddUserXPath, value); }
        }

        /// <summary>
        /// ｸﾞﾙｰﾌﾟ(削除)
        /// </summary>
        public string strDeleteGroup
        {
            get { return getValue(strDeleteGroupXPath); }
            set { setValue(strDeleteGroupXPath, value); }
        }

        /// <summary>
        /// ﾕｰｻﾞｰ(削除)
        /// </summary>
        public string strDeleteUser
        {
            get { return getValue(strDeleteUserXPath); }
            set { setValue(strDeleteUserXPath, value); }
        }

        /// <summary>
        /// ｺﾝｽﾄﾗｸﾀ
        /// </summary>
        /// <param name="xmlDoc"></param>
        public CfgFdFolderDesign(XmlDocument xmlDoc)
            : base(xmlDoc)
        {
        }
    }
}
