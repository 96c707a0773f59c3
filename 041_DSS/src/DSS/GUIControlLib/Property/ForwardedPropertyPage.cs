/*
 * Defines the forwarded folder page and the transcriptionist tray page, both
 * DictationFolderPropertyPage subclasses whose overrides forward to the base to attach grid
 * attributes. The forwarded page exposes the name, Clean and an EditPath that runs its input
 * through NameAndPathCheck.RemoveContinuedSlashOrBackSlash. The tray page exposes only a locked
 * Enabled flag and its name, using tray-specific description keys.
 */
using DSS.FileOperationLib;
using DSS.UtilityLib;
using System.ComponentModel;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.Property
{
    public class ForwardedPropertyPage : DictationFolderPropertyPage
    {
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.DIRECTORYNAME)]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        [Browsable(true)]
        [ResourceCategory(ResourceStyle.FOLDER)]
        [ResourceDescription(ResouceDescriptions.CLEAN_FORWARDED)]
        public override Clean Clean
        {
            get { return base.Clean; }
            set { base.Clean = value; }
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
                // The stored path is the output of RemoveContinuedSlashOrBackSlash.
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash(value);
            }
        }

        public ForwardedPropertyPage() : base(FolderType.Forwarded)
        {
        }
    }

    /// <summary>
    /// Declares no EditPath override, so this class adds no path processing.
    /// </summary>
    public class TranscriptionistTrayPropertyPage : DictationFolderPropertyPage
    {
        /// <summary>
        /// ReadOnly(true) locks the flag in the grid, but code can still assign it through the
        /// setter.
        /// </summary>
        [ReadOnly(true)]
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.TRANSCRIPTIONISTTRAY_ENABLED)]
        public override bool Enabled
        {
            get { return base.Enabled; }
            set { base.Enabled = value; }
        }

        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.TRANSCRIPTIONISTTRAY_NAME)]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        public TranscriptionistTrayPropertyPage() : base(FolderType.TranscriptionistTray)
        {
        }
    }
}
