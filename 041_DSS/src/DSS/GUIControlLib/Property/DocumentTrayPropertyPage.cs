/*
 * Defines the property page bound to FolderType.DocumentTray, which exposes only the supported
 * document type setting and the folder name. Both overrides forward straight to the base and exist
 * to attach category and description attributes. SupportDocumentType also gets Browsable(true) so
 * that it appears in the grid.
 */
using DSS.FileOperationLib;
using System.ComponentModel;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.Property
{
    /// <summary>
    /// DocumentTrayPropertyPage の概要の説明です。
    /// </summary>
    public class DocumentTrayPropertyPage : DictationFolderPropertyPage
    {
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.SUPPORT_DOCUMENT_TYPE)]
        [Browsable(true)]
        public override string SupportDocumentType
        {
            get { return base.SupportDocumentType; }
            set { base.SupportDocumentType = value; }
        }

        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.DIRECTORYNAME)]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        public DocumentTrayPropertyPage()
            : base(FolderType.DocumentTray)
        {
        }
    }
}
