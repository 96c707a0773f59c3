/*
 * Defines two property pages for FolderType.SentItem whose overrides forward to the base and
 * attach grid attributes. Both show an Enabled flag with the FOLDER_ENABLED description and the
 * folder name. Both also show an EditPath that passes its input through
 * NameAndPathCheck.RemoveContinuedSlashOrBackSlash before storage. Only the first page also
 * exposes Clean.
 */
using DSS.FileOperationLib;
using DSS.UtilityLib;
using System.ComponentModel;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.Property
{
    /// <summary>
    /// SentItemsPropertyPage の概要の説明です。
    /// </summary>
    public class SentItemsPropertyPageForDictation : DictationFolderPropertyPage
    {
        /// <summary>
        /// Declared without ReadOnly, unlike the locked Enabled flags on the adaptation and speech
        /// recognition pages.
        /// </summary>
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.FOLDER_ENABLED)]
        public override bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        /// <summary>
        /// Clean is overridden only on this page; the transcription page adds no attributes for it.
        /// </summary>
        [ResourceCategory(ResourceStyle.FOLDER)]
        [ResourceDescription(ResouceDescriptions.CLEAN)]
        [Browsable(true)]
        public override Clean Clean
        {
            get { return base.Clean; }
            set { base.Clean = value; }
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
                // The base stores the result of RemoveContinuedSlashOrBackSlash, not the raw
                // input.
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash(value);
            }
        }

        public SentItemsPropertyPageForDictation() : base(FolderType.SentItem)
        {
        }
    }

    /// <summary>
    /// Same folder type as the dictation page, but without the Clean override.
    /// </summary>
    public class SentItemsPropertyPageForTranscription : DictationFolderPropertyPage
    {
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.FOLDER_ENABLED)]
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
                // Path input is processed the same way as on the dictation page before the base
                // stores it.
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash(value);
            }
        }

        public SentItemsPropertyPageForTranscription() : base(FolderType.SentItem)
        {
        }
    }
}
