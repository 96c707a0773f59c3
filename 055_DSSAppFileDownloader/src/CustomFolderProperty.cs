/*
 * Exposes a custom folder's settings to a property grid. It makes format conversion, encryption,
 * name synchronization, password and path browsable and the name editable, and it adjusts edited
 * names and paths before they reach the base property.
 */
using System.ComponentModel;

namespace DSS.App.FileDownloader
{
    public class CustomFolderProperty : DictationFolderProperty
    {
        public CustomFolderProperty(CustomFolder folder) : base(folder)
        {
        }

        /// <summary>
        /// Format Conversion
        /// </summary>
        [Browsable(true)]
        public override FormatConversionProperty FormatConversion
        {
            get { return base.FormatConversion; }
            set { base.FormatConversion = value; }
        }

        /// <summary>
        /// Encription
        /// </summary>
        [Browsable(true)]
        public override PropertyBase.YesNo Encryption
        {
            get { return base.Encryption; }
            set { base.Encryption = value; }
        }

        /// <summary>
        /// Folder name
        /// </summary>
        [ReadOnly(false)]
        public override string Name
        {
            get { return base.Name; }
            set
            {
                // The first assignment, made while the base name is still null, is stored as
                // given. Every later edit goes through GetAdjustedFolderName with this folder's
                // type; for a custom folder that cuts the name to MaxFolderNameLength characters,
                // and the null path is not read on that branch.
                if (base.Name == null)
                {
                    base.Name = value;
                    return;
                }
                base.Name = FolderNameAndPathChecker.GetAdjustedFolderName(value.ToString(), base.Name, null, this.Folder.Type);
            }
        }

        /// <summary>
        /// synchronize folder name
        /// </summary>
        [Browsable(true)]
        public override PropertyBase.YesNo SynchronizeFolderName
        {
            get { return base.SynchronizeFolderName; }
            set { base.SynchronizeFolderName = value; }
        }

        /// <summary>
        /// Password
        /// </summary>
        [Browsable(true)]
        public override string Password
        {
            get { return base.Password; }
            set { base.Password = value; }
        }

        /// <summary>
        /// Folder path
        /// </summary>
        [Browsable(true)]
        public override string Path
        {
            get { return base.Path; }
            set
            {
                // Runs of separators in the entered path collapse, a trailing backslash is dropped
                // and a missing drive backslash is added; for example "C:docs//a" becomes
                // "C:\docs\a" where the separator is a backslash.
                base.Path = FolderNameAndPathChecker.RemoveContinuedSlashOrBackSlash(value);
            }
        }
    }
}
