/*
 * Defines the property page bound to FolderType.Backup. Its overrides forward to the base and only
 * add grid attributes for Purge, Name and EditPath. The EditPath setter hands its input to
 * NameAndPathCheck.RemoveContinuedSlashOrBackSlash and stores the result.
 */
using DSS.FileOperationLib;
using DSS.UtilityLib;
using System.ComponentModel;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.Property
{
    public class BackupPropertyPage : DictationFolderPropertyPage
    {
        [ResourceCategory(ResourceStyle.FOLDER)]
        [ResourceDescription(ResouceDescriptions.PURGE)]
        [Browsable(true)]
        public override Purge Purge
        {
            get { return base.Purge; }
            set { base.Purge = value; }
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
                // The stored value is the output of RemoveContinuedSlashOrBackSlash, not the text
                // as typed.
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash( value);
            }
        }

        public BackupPropertyPage()
            : base(FolderType.Backup)
        {
        }
    }
}
