/*
 * Defines the dictation inbox page and a page for its sub folders. The inbox page exposes editable
 * settings and processes EditPath through NameAndPathCheck.RemoveContinuedSlashOrBackSlash. The
 * sub folder page locks format conversion and background speech recognition both by attribute and
 * through each object's own ReadOnly flag. It can also take those settings, plus notification and
 * enabled state, from a parent page. Renames are checked against the parent path with
 * NameAndPathCheck.GetFolderNameCheckResut.
 */
using DSS.FileOperationLib;
using DSS.UtilityLib;
using System.ComponentModel;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.Property
{
    public class InboxPropertyPage : DictationFolderPropertyPage
    {
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.DIRECTORYNAME)]
        public override string Name
        {
            get { return base.Name; }
            set { base.Name = value; }
        }

        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.PASSWORD)]
        [Browsable(true)]
        public override string Password
        {
            get { return base.Password; }
            set { base.Password = value; }
        }

        [Browsable(true)]
        public override FormatConversion FormatConversion
        {
            get { return base.FormatConversion; }
            set { base.FormatConversion = value; }
        }

        [Browsable(true)]
        public override bool Notification
        {
            get { return base.Notification; }
            set { base.Notification = value; }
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
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash( value);
            }
        }

        [Browsable(true)]
        public override BackgroundSpeechRecognition BackgroundSpeechRecognition
        {
            get { return base.BackgroundSpeechRecognition; }
            set { base.BackgroundSpeechRecognition = value; }
        }

        /// <summary>
        /// Bound to FolderType.DictationInbox, while the sub folder page uses FolderType.INBOXSUB.
        /// </summary>
        public InboxPropertyPage() : base(FolderType.DictationInbox)
        {
        }
    }

    public class InboxSubFolderPropertyPage : DictationFolderPropertyPage
    {
        [Browsable(true)]
        [ReadOnly(true)]
        public override FormatConversion FormatConversion
        {
            get { return base.FormatConversion; }
            set { base.FormatConversion = value; }
        }

        [Browsable(true)]
        public override bool Notification
        {
            get { return base.Notification; }
            set { base.Notification = value; }
        }

        [Browsable(true)]
        public override string Password
        {
            get { return base.Password; }
            set { base.Password = value; }
        }

        /// <summary>
        /// Unlike the inbox page, the path here is locked in the grid, has no PathSettingConverter
        /// and is stored unchanged.
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        public override string EditPath
        {
            get
            {
                return base.EditPath;
            }

            set
            {
                base.EditPath = value;
            }
        }

        [ReadOnly(false)]
        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                // A null Name means no name has been set yet, so the first value is taken
                // unchecked. This also keeps base.Name.Length below from being read on null.
                if (base.Name == null)
                {
                    base.Name = value;
                    return;
                }
                // The parent path is Path with the current name cut from its end. For example,
                // Path C:\Inbox\Sub with Name Sub gives Substring(0, 12 - 3) = C:\Inbox\. Path
                // must end with the name and value must not be null, or the parent is wrong or the
                // call throws. The checker's result becomes the name, not the raw value.
                base.Name = NameAndPathCheck.GetFolderNameCheckResut(value.ToString(), base.Name, this.Path.Substring(0, this.Path.Length - base.Name.Length), folderType);
            }
        }

        [ReadOnly(true)]
        [Browsable(true)]
        public override BackgroundSpeechRecognition BackgroundSpeechRecognition
        {
            get { return base.BackgroundSpeechRecognition; }
            set { base.BackgroundSpeechRecognition = value; }
        }

        public InboxSubFolderPropertyPage() : base(FolderType.INBOXSUB)
        {
            // The attributes lock the grid entries, and these lines also set each object's own
            // ReadOnly flag. Both objects must already exist when the base constructor returns.
            this.FormatConversion.ReadOnly = true;
            this.BackgroundSpeechRecognition.ReadOnly = true;
        }

        public InboxSubFolderPropertyPage(DictationFolderPropertyPage objParent) : base(FolderType.INBOXSUB)
        {

            // Each object is assigned before its ReadOnly flag is set. Reversing the order would
            // set the flag on the object that is about to be replaced.
            this.FormatConversion = (FormatConversion)objParent.FormatConversion.Clone();
            this.FormatConversion.ReadOnly = true;
            this.BackgroundSpeechRecognition = (BackgroundSpeechRecognition)objParent.BackgroundSpeechRecognition.Clone();
            this.BackgroundSpeechRecognition.ReadOnly = true;
            // Notification and Enabled are copied together with their locked flags, so the sub
            // folder starts out matching the parent page passed in.
            this.Notification = objParent.Notification;
            this.NotificationLocked = objParent.NotificationLocked;
            this.Enabled = objParent.Enabled;
            this.EnabledLocked = objParent.EnabledLocked;
        }
    }
}
