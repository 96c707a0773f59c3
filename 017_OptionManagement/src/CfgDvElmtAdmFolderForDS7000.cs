/*
 * Folder settings variant that passes true to the base read and write helpers, so each folder's
 * VoiceRecognition element, its Value and its transferValue are handled.
 */
using System.Collections;
using System.Xml;

namespace OptionManagement
{
    class CfgDvElmtAdmFolderForDS7000 : CfgDvElmtAdmFolder
    {
        ///<value>The folder list.</value>
        private ArrayList folderList = new ArrayList();
        #region Propperty

        /// <value>
        /// The property of list of Folder setting. 
        /// </value>
        public override ArrayList arrFolderList
        {
            get
            {
                // Same parsing as the base class, with the VoiceRecognition branch switched on.
                folderList = GetFolderPropertyTags(true);
                return folderList;
            }
            set
            {
                folderList = value;
                SetFolderPropertyTags(true, folderList);
            }
        }
        #endregion Property

        //=============================+
        //    Constructor.             |
        //=============================+
        public CfgDvElmtAdmFolderForDS7000(System.Xml.XmlDocument xmlDoc) : base(xmlDoc)
        {
        }
    }
}
