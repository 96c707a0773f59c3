/*
 * Defines two property pages for FolderType.Finished. They differ only in the description key on
 * Clean, FINISHED_CLEAN on one and FINISHED_CLEAN_TRANSCRIPTION on the other. Each override
 * forwards to the base to attach grid attributes. EditPath passes its input through
 * NameAndPathCheck.RemoveContinuedSlashOrBackSlash before the base stores it, so both pages treat
 * paths alike.
 */
using DSS.FileOperationLib;
using DSS.UtilityLib;
using System.ComponentModel;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.Property
{
    /// <summary>
    /// Both pages give the base FolderType.Finished, so the folder type does not tell them apart.
    /// Only the caller's choice of class decides which Clean description appears.
    /// </summary>
    public class FinishedPropertyPageDictation : DictationFolderPropertyPage
    {

        [ResourceCategory(ResourceStyle.FOLDER)]
        [ResourceDescription(ResouceDescriptions.FINISHED_CLEAN)]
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
                // Only the result of RemoveContinuedSlashOrBackSlash reaches the base.
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash(value);
            }
        }

        public FinishedPropertyPageDictation() : base(FolderType.Finished)
        {
        }
    }

    public class FinishedPropertyPageTranscription : DictationFolderPropertyPage
    {
        [ResourceCategory(ResourceStyle.FOLDER)]
        [ResourceDescription(ResouceDescriptions.FINISHED_CLEAN_TRANSCRIPTION)]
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
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash(value);
            }
        }

        /// <summary>
        /// Same folder type as the dictation page; swapping the classes changes only the Clean
        /// description.
        /// </summary>
        public FinishedPropertyPageTranscription() : base(FolderType.Finished)
        {
        }
    }
}
