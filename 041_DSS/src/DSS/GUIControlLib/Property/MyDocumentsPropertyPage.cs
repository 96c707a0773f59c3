/*
 * Defines two property pages for FolderType.MyDocument with matching overrides that forward to the
 * base and attach grid attributes. Enabled is overridden without attributes of its own, while
 * Name, Password and EditPath get categories and descriptions. EditPath passes its input through
 * NameAndPathCheck.RemoveContinuedSlashOrBackSlash before the base stores it. The two classes
 * differ only in name and member order, so choosing between them changes nothing in these
 * overrides.
 */
using DSS.FileOperationLib;
using DSS.UtilityLib;
using System.ComponentModel;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.Property
{
    /// <summary>
    /// MyDocumentPropertyPage の概要の説明です。
    /// </summary>
    public class MyDocumentPropertyPageForDictation : DictationFolderPropertyPage
    {
        /// <summary>
        /// Carries no attributes, unlike the Enabled overrides on the other folder pages here.
        /// </summary>
        public override bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.DIRECTORYNAME)]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        [TypeConverter(typeof(PathSettingConverter))]
        [Browsable(true)]
        public override string EditPath
        {
            get
            {
                return base.EditPath;
            }

            set
            {
                // The base receives only the output of RemoveContinuedSlashOrBackSlash.
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash( value);
            }
        }

        [Browsable(true)]
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.PASSWORD)]
        public override string Password
        {
            get { return base.Password; }
            set { base.Password = value; }
        }

        /// <summary>
        /// Both pages pass FolderType.MyDocument, so the folder type does not distinguish them.
        /// </summary>
        public MyDocumentPropertyPageForDictation()
            : base(FolderType.MyDocument)
        {
        }
    }

    // ユーザー - マイドキュメントのプロパティページ
    public class MyDocumentPropertyPageForTranscription : DictationFolderPropertyPage
    {
        public override bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.DIRECTORYNAME)]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        [Browsable(true)]
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.PASSWORD)]
        public override string Password
        {
            get { return base.Password; }
            set { base.Password = value; }
        }

        [TypeConverter(typeof(PathSettingConverter))]
        [Browsable(true)]
        public override string EditPath
        {
            get
            {
                return base.EditPath;
            }

            set
            {
                // Same processing as the dictation page: only the result of
                // RemoveContinuedSlashOrBackSlash is stored.
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash( value);
            }
        }

        public MyDocumentPropertyPageForTranscription()
            : base(FolderType.MyDocument)
        {
        }
    }
}
