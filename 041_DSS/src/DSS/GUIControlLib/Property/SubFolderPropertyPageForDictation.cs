/*
 * Presents a dictation subfolder in a property grid, showing its inherited settings while letting
 * only the name be changed. The overrides mark Backup, Clean, FormatConversion, the E-mail and FTP
 * send settings, Encryption, Ownership, Password, EditPath and BackgroundSpeechRecognition
 * read-only; Enabled is shown and Name stays editable. The parameterless constructor sets ReadOnly
 * on the setting objects the base created. The constructor taking a parent page copies the
 * parent's flags and Locked states, replaces each setting object with a clone of the parent's,
 * then marks that clone read-only. Cloning keeps the ReadOnly change off the parent's own objects.
 */
namespace DSS.GUIControlLib.Property
{
    using System.ComponentModel;
    using System.Windows.Forms.Design;
    using DSS.CommonGUILib;
    using DSS.FileOperationLib;
    using DSS.UtilityLib;
    using OptionManagement;
    using FolderType = DSS.FileOperationLib.FolderType;

    #region SubFolderPropertyPageForDictation

    /// <summary>
    /// dictation用サブフォルダのプロパティページクラス
    /// </summary>
    public class SubFolderPropertyPageForDictation : DictationFolderPropertyPage
    {
        #region 変換メソッド

        #region Backup
        /// <summary>
        /// バックアップ
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        public override bool Backup
        {
            // ReadOnly(true) only limits the grid; the parent-page constructor still assigns
            // Backup through this pass-through setter.
            get
            {
                return base.Backup;
            }
            set
            {
                base.Backup = value;
            }
        }
        #endregion

        #region Clean
        /// <summary>
        /// クリーン
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        public override Clean Clean
        {
            get
            {
                // The Clean object also gets its own ReadOnly flag set in both constructors, in
                // addition to this attribute.
                return base.Clean;
            }
            set
            {
                base.Clean = value;
            }
        }
        #endregion

        #region フォーマット変換
        /// <summary>
        /// フォーマット変換
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        public override FormatConversion FormatConversion
        {
            get
            {
                // Returns the base's object, which in a subfolder built from a parent is a clone
                // rather than the parent's instance.
                return base.FormatConversion;
            }
            set
            {
                base.FormatConversion = value;
            }
        }
        #endregion

        #region 音声ファイルを自動E-mail送信
        /// <summary>
        /// 音声ファイルを自動E-mail送信
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        public override SubmitForEmail SubmitForEmail
        {
            get
            {
                // Read-only in the grid; the value normally arrives as a clone of the parent's
                // setting.
                return base.SubmitForEmail;
            }
            set
            {
                base.SubmitForEmail = value;
            }
        }
        #endregion

        #region 自動Eメール送信(Advanced)
        /// <summary>
        /// 自動Eメール送信(Advanced)
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        public override SubmitForEmailAlternative AutoSendViaEmailAlternative
        {
            get
            {
                return base.AutoSendViaEmailAlternative;
            }
            set
            {
                base.AutoSendViaEmailAlternative = value;
            }
        }
        #endregion

        #region 音声ファイルを自動FTP送信
        /// <summary>
        /// 音声ファイルを自動FTP送信(パネルでのファイル送信の設定)
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        public override SubmitForFTP SubmitForFTP
        {
            get
            {
                return base.SubmitForFTP;
            }
            set
            {
                base.SubmitForFTP = value;
            }
        }
        #endregion

        #region 自動FTP送信(Advanced)
        /// <summary>
        /// 自動FTP送信(Advanced)詳細設定
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        public override SubmitForFTPAlternative AutoSendViaFTPAlternative
        {
            get
            {
                return base.AutoSendViaFTPAlternative;
            }
            set
            {
                base.AutoSendViaFTPAlternative = value;
            }
        }
        #endregion

        #region 暗号化
        /// <summary>
        /// 暗号化
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        public override bool Encryption
        {
            get
            {
                // Forwards without a password prompt, so copying the parent's true value in the
                // constructor completes silently.
                return base.Encryption;
            }
            set
            {
                base.Encryption = value;
            }
        }

        #endregion

        #region フォルダ名表示
        /// <summary>
        /// フォルダ名表示
        /// </summary>
        [Browsable(true)]
        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // Shown and editable. Neither constructor here assigns Enabled, so it keeps
                // whatever the base sets.
                base.Enabled = value;
            }
        }
        #endregion

        #region フォルダ名
        /// <summary>
        /// フォルダ名
        /// </summary>
        [ReadOnly(false)]
        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                // The first assignment is stored unvalidated. A rename calls
                // GetFolderNameCheckResut with the new text, the old name, the parent path and
                // this.folderType. The parent path is Path with the old name cut off the end.
                // Example: Path "D:\Work\Inbox\Old" (17 characters) with Name "Old" keeps 14
                // characters, giving "D:\Work\Inbox\". Path must end with the current name, and a
                // name longer than Path makes Substring throw.
                if (base.Name == null)
                {
                    base.Name = value;
                }
                else
                {
                    // サブフォルダのフォルダ名の制限を判定
                    base.Name = NameAndPathCheck.GetFolderNameCheckResut(value.ToString(), base.Name, Path.Substring(0, Path.Length - base.Name.Length), this.folderType);
                }
            }
        }
        #endregion

        #region 所有権
        /// <summary>
        /// 所有者
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        public override bool Ownership
        {
            get
            {
                return base.Ownership;
            }
            set
            {
                // Read-only in the grid; the value and its lock come from the parent when the
                // parent-page constructor is used.
                base.Ownership = value;
            }
        }
        #endregion

        #region パスワード
        /// <summary>
        /// パスワード
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        public override string Password
        {
            get
            {
                return base.Password;
            }
            set
            {
                // The grid cannot edit it. The parent-page constructor fills it from the parent's
                // Pass.
                base.Password = value;
            }
        }
        #endregion

        #region パス
        /// <summary>
        /// フォルダパス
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
                // Unlike the top-level pages, the value is stored exactly as given with no path
                // helper, and the grid cannot edit it.
                base.EditPath = value;
            }
        }
        #endregion

        #region バックグラウンドで音声認識を行う
        /// <summary>
        /// Background speech recognition
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]
        public override BackgroundSpeechRecognition BackgroundSpeechRecognition
        {
            // Only the getter is overridden. Assignments in the constructors still reach the
            // setter inherited from the base.
            get
            {
                return base.BackgroundSpeechRecognition;
            }
        }
        #endregion

        #endregion
        #region コンストラクタ
        /// <summary>
        /// サブフォルダは名前変更以外はReadOnlyに変更する。
        /// </summary>
        public SubFolderPropertyPageForDictation()
            : base(FolderType.SubFolder)
        {
            // This relies on the base constructor having created each setting object. The flags
            // are set on those objects themselves, apart from the ReadOnly attributes on the
            // properties. Backup, Encryption, Ownership and Password are plain values protected
            // only by their attributes.
            this.Clean.ReadOnly = true;
            this.FormatConversion.ReadOnly = true;
            this.SubmitForEmail.ReadOnly = true;
            this.AutoSendViaEmailAlternative.ReadOnly = true;
            this.SubmitForFTP.ReadOnly = true;
            this.AutoSendViaFTPAlternative.ReadOnly = true;
            this.BackgroundSpeechRecognition.ReadOnly = true;
        }

        /// <summary>
        /// 指定されたフォルダPropertyPageからサブフォルダのPropertyPageを生成する
        /// </summary>
        /// <param name="objParentProperty">親フォルダのプロパティページ</param>
        public SubFolderPropertyPageForDictation(DictationFolderPropertyPage objParentProperty)
            : base(FolderType.SubFolder)
        {
            // Each flag is copied together with its Locked state, so a lock set on the parent also
            // holds in the subfolder. Enabled and its lock are not copied by this constructor.
            this.Encryption = objParentProperty.Encryption;
            this.EncryptionLocked = objParentProperty.EncryptionLocked;

            // The parent's Pass, not its Password property, is read and written into this page's
            // Password.
            this.Password = objParentProperty.Pass;
            this.PasswordLocked = objParentProperty.PasswordLocked;

            this.Ownership = objParentProperty.Ownership;
            this.OwnershipLocked = objParentProperty.OwnershipLocked;

            // The clone is assigned first and only then marked read-only, so the parent's
            // FormatConversion keeps its own ReadOnly state. Setting the flag before the swap
            // would affect the object being replaced instead.
            this.FormatConversion = (FormatConversion)objParentProperty.FormatConversion.Clone();
            this.FormatConversion.ReadOnly = true;

            // Same clone-then-lock pattern. The subfolder gets an independent copy of the parent's
            // recognition setting at construction time.
            this.BackgroundSpeechRecognition = (BackgroundSpeechRecognition)objParentProperty.BackgroundSpeechRecognition.Clone();
            this.BackgroundSpeechRecognition.ReadOnly = true;

            // Later changes to the parent's E-mail setting are not seen here, because the
            // subfolder holds a clone.
            this.SubmitForEmail = (SubmitForEmail)objParentProperty.SubmitForEmail.Clone();
            this.SubmitForEmail.ReadOnly = true;

            this.AutoSendViaEmailAlternative = (SubmitForEmailAlternative)objParentProperty.AutoSendViaEmailAlternative.Clone();
            this.AutoSendViaEmailAlternative.ReadOnly = true;

            this.SubmitForFTP = (SubmitForFTP)objParentProperty.SubmitForFTP.Clone();
            this.SubmitForFTP.ReadOnly = true;

            this.AutoSendViaFTPAlternative = (SubmitForFTPAlternative)objParentProperty.AutoSendViaFTPAlternative.Clone();
            this.AutoSendViaFTPAlternative.ReadOnly = true;

            // Backup is a plain bool, so it is copied rather than cloned, along with its lock.
            this.Backup = objParentProperty.Backup;
            this.BackupLocked = objParentProperty.BackupLocked;

            // Clean is cloned and locked last. It is the only setting object this constructor
            // copies that the transcription subfolder constructor does not.
            this.Clean = (Clean)objParentProperty.Clean.Clone();
            this.Clean.ReadOnly = true;
        }
        #endregion
    }
    #endregion
}
