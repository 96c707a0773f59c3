/*
 * Presents a transcription subfolder in a property grid, showing settings inherited from its
 * parent folder. Backup, FormatConversion, Encryption, Ownership, EditPath and
 * BackgroundSpeechRecognition carry ReadOnly attributes. The E-mail and FTP send settings,
 * Notification, Enabled and Password stay browsable without one, and Name is validated on rename.
 * Both constructors set ReadOnly on the setting objects themselves. The parent-page constructor
 * clones each setting object from the parent before locking the copy, and copies plain flags
 * together with their Locked states.
 */
namespace DSS.GUIControlLib.Property
{
    using System.ComponentModel;
    using System.Windows.Forms.Design;
    using DSS.FileOperationLib;
    using DSS.UtilityLib;
    using OptionManagement;
    using FolderType = DSS.FileOperationLib.FolderType;

    #region SubFolderPropertyPageForTranscription

    /// <summary>
    /// transcription用サブフォルダのプロパティページクラス
    /// </summary>
    public class SubFolderPropertyPageForTranscription : DictationFolderPropertyPage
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
            get
            {
                // Read-only in the grid; the parent-page constructor copies this flag and its lock
                // from the parent.
                return base.Backup;
            }
            set
            {
                base.Backup = value;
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
                // Returns the base's object, a clone of the parent's when built from a parent
                // page.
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
        public override SubmitForEmail SubmitForEmail
        {
            get
            {
                // No ReadOnly attribute here, but both constructors set the object's own ReadOnly
                // flag, so its contents are locked that way.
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
        public override SubmitForFTP SubmitForFTP
        {
            get
            {
                // Like the E-mail setting, locking comes from the object's ReadOnly flag set in
                // the constructors rather than from an attribute.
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

        #region 通知
        /// <summary>
        /// 同報通知機能使用の有無
        /// </summary>
        [Browsable(true)]
        public override bool Notification
        {
            get
            {
                // Editable in the grid; the parent-page constructor starts it from the parent's
                // value and lock.
                return base.Notification;
            }
            set
            {
                base.Notification = value;
            }
        }
        #endregion
        #region 暗号化
        /// <summary>
        /// 暗号化
        /// </summary>
        [Browsable(true)]
        [ReadOnly(true)]//常設フォルダ設定で固定される。
        public override bool Encryption
        {
            get
            {
                return base.Encryption;
            }
            set
            {
                // Forwards without any password prompt, so copying the parent's flag in the
                // constructor never opens a dialog.
                base.Encryption = value;
            }
        }
        #endregion
        #region フォルダ名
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
                // Shown and editable; the parent-page constructor copies the parent's value and
                // its lock.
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
                // A first assignment is stored unvalidated. A rename passes the new text, the old
                // name, the parent path and this.folderType to GetFolderNameCheckResut. The parent
                // path is Path minus the trailing old name: "D:\Work\Inbox\Old" with Name "Old"
                // gives "D:\Work\Inbox\". Path must end with the name, and a null value in this
                // branch throws at value.ToString().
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
        [ReadOnly(true)]//編集不可
        public override bool Ownership
        {
            get
            {
                return base.Ownership;
            }
            set
            {
                // Read-only in the grid; the value and lock come from the parent in the
                // parent-page constructor.
                base.Ownership = value;
            }
        }
        #endregion
        #region パスワード
        /// <summary>
        /// パスワード
        /// </summary>
        [Browsable(true)]
        [ResourceCategory(Constants.ID.PropCategory_Basic)]//現在の設定
        [ResourceDescription(3261)]//転送ファイルの暗号化に使用するパスワードを設定します。
        public override string Password
        {
            get
            {
                return base.Password;
            }
            set
            {
                // Editable here, unlike the dictation subfolder page, where Password is read-only.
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
                // Stored exactly as given, with no path helper, and not editable in the grid.
                base.EditPath = value;
            }
        }
        #endregion


        #region その他

        #region Background speech recognition
        /// <summary>
        /// Background speech recognition
        /// </summary>
        /// <remarks>指定したフォルダにファイルが作られたとき、音声認識処理を行うかどうかを設定する。
        /// フォルダ毎に設定できる。
        /// 【初期値】false。サブフォルダは親フォルダを引き継ぐ。
        /// 音声認識の機能：ファイルのサウンド認識サーバへのUpload、結果Localフォルダファイルを、音声認識完了フォルダに中継。</remarks>
        [Browsable(true)]
        [ReadOnly(true)]
        public override BackgroundSpeechRecognition BackgroundSpeechRecognition
        {
            get
            {
                // In a subfolder built from a parent, this returns the locked clone of the
                // parent's setting.
                return base.BackgroundSpeechRecognition;
            }
            set
            {
                base.BackgroundSpeechRecognition = value;
            }
        }
        #endregion
        #endregion


        #endregion
        #region コンストラクタ
        /// <summary>
        /// サブフォルダは名前変更以外はReadOnlyに変更する。
        /// </summary>
        public SubFolderPropertyPageForTranscription()
            : base(FolderType.SubFolder)
        {
            // There is no Clean override on this page, so Clean is not locked here, unlike in the
            // dictation subfolder constructor.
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
        public SubFolderPropertyPageForTranscription(DictationFolderPropertyPage objParentProperty)
            : base(FolderType.SubFolder)
        {
            // Backup is a plain bool, copied together with its lock.
            this.Backup = objParentProperty.Backup;
            this.BackupLocked = objParentProperty.BackupLocked;

            // The clone is assigned before ReadOnly is set, so only the subfolder's copy is locked
            // and the parent's object keeps its own state.
            this.FormatConversion = (FormatConversion)objParentProperty.FormatConversion.Clone();
            this.FormatConversion.ReadOnly = true;

            // Same clone-then-lock order; the subfolder holds an independent snapshot of the
            // parent's recognition setting.
            this.BackgroundSpeechRecognition = (BackgroundSpeechRecognition)objParentProperty.BackgroundSpeechRecognition.Clone();
            this.BackgroundSpeechRecognition.ReadOnly = true;

            // Later edits to the parent's E-mail setting are not seen here, because this is a
            // clone.
            this.SubmitForEmail = (SubmitForEmail)objParentProperty.SubmitForEmail.Clone();
            this.SubmitForEmail.ReadOnly = true;

            this.AutoSendViaEmailAlternative = (SubmitForEmailAlternative)objParentProperty.AutoSendViaEmailAlternative.Clone();
            this.AutoSendViaEmailAlternative.ReadOnly = true;

            this.SubmitForFTP = (SubmitForFTP)objParentProperty.SubmitForFTP.Clone();
            this.SubmitForFTP.ReadOnly = true;

            this.AutoSendViaFTPAlternative = (SubmitForFTPAlternative)objParentProperty.AutoSendViaFTPAlternative.Clone();
            this.AutoSendViaFTPAlternative.ReadOnly = true;

            // The password is copied from the parent in this transcription subfolder
            // constructor, as the dictation version copies it.
            this.Password = objParentProperty.Pass;

            // Each flag is copied with its Locked state, so a lock on the parent carries over to
            // the subfolder.
            this.Notification = objParentProperty.Notification;
            this.NotificationLocked = objParentProperty.NotificationLocked;

            // Enabled is copied here, while the dictation subfolder constructor leaves it at the
            // base default.
            this.Enabled = objParentProperty.Enabled;
            this.EnabledLocked = objParentProperty.EnabledLocked;

            // Encryption goes through this class's pass-through setter, so no password dialog
            // appears. The parent's password has already been copied just above.
            this.Encryption = objParentProperty.Encryption;
            this.EncryptionLocked = objParentProperty.EncryptionLocked;

            // Ownership is copied last, together with its lock.
            this.Ownership = objParentProperty.Ownership;
            this.OwnershipLocked = objParentProperty.OwnershipLocked;
        }
        #endregion
    }
    #endregion
}
