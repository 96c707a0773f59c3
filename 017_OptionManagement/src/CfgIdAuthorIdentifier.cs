/*
 * Identifier for the author user: it binds the shared identifier logic to the /Author XPaths and
 * the AuthorInformation status section, and sets the user type to Author.
 */
using System.Xml;

namespace OptionManagement
{
    public class CfgIdAuthorIdentifier : CfgIdIdentifier
    {
        /// <summary>
        /// ﾕｰｻﾞｰ情報
        /// </summary>
        private const string strAuthorInfo = "AuthorInformation";

        public CfgIdAuthorIdentifier(XmlDocument xmlDoc, XmlDocument xmlRootDoc)
            : base(xmlDoc, "/Author", strAuthorInfo, xmlRootDoc)
        {
            userType = UserType.Author;
        }
    }
}
