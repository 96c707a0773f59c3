/*
 * Defines four property pages for adaptation folder types. Each is a DictationFolderPropertyPage
 * subclass whose overrides only forward to the base, so that they can carry System.ComponentModel
 * attributes. These attributes decide what a PropertyGrid shows, how it groups and describes each
 * entry, and whether the entry can be edited. The two FolderType.Adaptation pages differ in their
 * extra setting: one shows AutoQueuingToWaitingList and offers
 * IsCancelAutoQueuingToWaitingListChanged as a veto check, and the other shows
 * AdaptationAutoRouting. Every EditPath setter here passes its input through
 * NameAndPathCheck.RemoveContinuedSlashOrBackSlash before the base stores it.
 */
using DSS.FileOperationLib;
using DSS.UtilityLib;
using System.ComponentModel;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.Property
{
    /// <summary>
    /// Adaptation page that shows AutoQueuingToWaitingList; callers can screen changes to it with
    /// IsCancelAutoQueuingToWaitingListChanged before applying them.
    /// </summary>
    public class AdaptationPropertyPageForDictation : DictationFolderPropertyPage
    {
        /// <summary>
        /// ReadOnly(true) makes the grid show Enabled as locked, but code can still assign it
        /// through the setter.
        /// </summary>
        [ReadOnly(true)]
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.ENABLED_SPEECH_RECOGNITION_PROPERTY)]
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

        /// <summary>
        /// PathSettingConverter handles converting the path text in the grid, and Browsable(true)
        /// makes EditPath visible there.
        /// </summary>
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
                // The base never receives the raw input, only the result of
                // RemoveContinuedSlashOrBackSlash, so the value read back comes from that
                // processed text.
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash( value);
            }
        }

        /// <summary>
        /// ReadOnly(false) explicitly keeps the password editable in the grid.
        /// </summary>
        [Browsable(true)]
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.PASSWORD)]
        [ReadOnly(false)]
        public override string Password
        {
            get { return base.Password; }
            set { base.Password = value; }
        }

        [ResourceCategory(ResourceStyle.FOLDER)]
        [ResourceDescription(ResouceDescriptions.PURGE)]
        [Browsable(true)]
        public override Purge Purge
        {
            get { return base.Purge; }
            set { base.Purge = value; }
        }

        /// <summary>
        /// Exposed only on this page; the transcription page exposes AdaptationAutoRouting instead.
        /// </summary>
        [Browsable(true)]
        public override bool AutoQueuingToWaitingList
        {
            get { return base.AutoQueuingToWaitingList; }
            set { base.AutoQueuingToWaitingList = value; }
        }

        /// <summary>
        /// Binds the page to FolderType.Adaptation, the same type that
        /// AdaptationPropertyPageTranscription passes, so the class chosen decides which settings
        /// appear.
        /// </summary>
        public AdaptationPropertyPageForDictation() : base(FolderType.Adaptation)
        {
        }

        /// <summary>
        /// 待機リストへの自動登録チェックボックスを変更する前に、
        /// 変更確認メッセージボックスを表示し、結果によっては変更をしない(チェックを戻す)
        /// メソッド
        /// </summary>
        /// <param name="property">プロパティ情報オブジェクト</param>
        /// <param name="value">変更値</param>
        /// <returns>true:変更を取止める, false:変更を通す</returns>
        public bool IsCancelAutoQueuingToWaitingListChanged(PropertyDescriptor property, object value)
        {
            // Only changes to AutoQueuingToWaitingList are screened, and any other property passes
            // with false. The literal must equal the descriptor name exactly. property must not be
            // null, because its Name is read here.
            if (property.Name != "AutoQueuingToWaitingList") return false;

            // A value that is not a bool counts as unchecked, so it can never bring up the dialog.
            bool bolCheckedFlg = value is bool && (bool)value;

            // When the base flag _blnEnabledAutoQueuingToWaitingList is true, the change passes
            // without a question.
            if (!this._blnEnabledAutoQueuingToWaitingList)
            {
                if (bolCheckedFlg)
                {   // チェックオンに変更する場合のみ
                    // Trace: with the flag false, value true and the user answering No, the method
                    // returns true and the caller should keep the box unchecked. Any other answer
                    // falls through to false.
                    if (AdaptationAutoRouting.ShowMessageBoxAdaptationDataRoutingConfirm() == DialogResult.No)
                    {   // いいえならば変更をやめる
                        return true;
                    }
                }
            }
            return false;
        }
    }

    /// <summary>
    /// Adaptation page that shows AdaptationAutoRouting in place of AutoQueuingToWaitingList. Its
    /// other overrides carry the same attributes as the page above.
    /// </summary>
    public class AdaptationPropertyPageTranscription : DictationFolderPropertyPage
    {
        [ReadOnly(true)]
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.ENABLED_SPEECH_RECOGNITION_PROPERTY)]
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
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash( value);
            }
        }

        [Browsable(true)]
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.PASSWORD)]
        [ReadOnly(false)]
        public override string Password
        {
            get { return base.Password; }
            set { base.Password = value; }
        }

        [ResourceCategory(ResourceStyle.FOLDER)]
        [ResourceDescription(ResouceDescriptions.PURGE)]
        [Browsable(true)]
        public override Purge Purge
        {
            get { return base.Purge; }
            set { base.Purge = value; }
        }
        
        /// <summary>
        /// Browsable(true) makes AdaptationAutoRouting visible on this page only, among the pages
        /// in this file.
        /// </summary>
        [Browsable(true)]
        public override AdaptationAutoRouting AdaptationAutoRouting
        {
            get { return base.AdaptationAutoRouting; }
            set { base.AdaptationAutoRouting = value; }
        }

        public AdaptationPropertyPageTranscription() : base(FolderType.Adaptation)
        {
        }
    }

    /// <summary>
    /// Waiting-list page bound to FolderType.AdaptationWaitingList. It declares only a locked
    /// Enabled, Name and EditPath.
    /// </summary>
    public class AdaptationWaitingListPropertyPage : DictationFolderPropertyPage
    {
        [ReadOnly(true)]
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.ENABLED_SPEECH_RECOGNITION_PROPERTY)]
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
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash( value);
            }
        }

        public AdaptationWaitingListPropertyPage() : base(FolderType.AdaptationWaitingList)
        {
        }
    }

    /// <summary>
    /// Unlike the other adaptation pages, Enabled here has no ReadOnly attribute, and EditPath and
    /// Purge use routing-target description keys.
    /// </summary>
    public class AdaptationForwardedPropertyPage : DictationFolderPropertyPage
    {
        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.ENABLED_SPEECH_RECOGNITION_PROPERTY)]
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

        [ResourceCategory(ResourceStyle.FOLDERTYPE_DICTATION)]
        [ResourceDescription(ResouceDescriptions.ROUTING_TARGET_FOLDER)]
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

        [ResourceCategory(ResourceStyle.FOLDER)]
        [ResourceDescription(ResouceDescriptions.PURGE_ROUTING_TARGET_FOLDER)]
        [Browsable(true)]
        public override Purge Purge
        {
            get { return base.Purge; }
            set { base.Purge = value; }
        }

        public AdaptationForwardedPropertyPage()
            : base(FolderType.AdaptationForwarded)
        {
        }
    }
}
