/*
 * Presents a custom transcription folder's settings in a property grid by overriding
 * DictationFolderPropertyPage properties with pass-through accessors that carry grid attributes.
 * Compared with the dictation custom folder page, it adds Notification, has no Clean override, and
 * marks Encryption and Ownership read-only. Password is placed in the basic category with a
 * resource description. Renames are checked by StringCheck.CheckMaxFolderName rather than the
 * folder-name check, and EditPath goes through a path helper before storage. The constructor gives
 * the base FolderType.CustomFolder.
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

    #region CustomFolderPropertyPageForTranscription

    /// <summary>
    /// transcription用カスタムフォルダのプロパティページクラス
    /// </summary>
    public class CustomFolderPropertyPageForTranscription : DictationFolderPropertyPage
    {
        #region 変換メソッド

        #region Backup
        /// <summary>
        /// Backup
        /// </summary>
        [Browsable(true)]
        public override bool Backup
        {
            // Pass-through that exists to attach Browsable(true) for this page; the bool lives in
            // the base.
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

        #region フォーマット変換
        /// <summary>
        /// フォーマット変換
        /// </summary>
        [Browsable(true)]
        public override FormatConversion FormatConversion
        {
            get
            {
                // Returns the base's own object, so edits to its members change the base state
                // directly.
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
                // Pass-through for the E-mail send setting object.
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
                // Pass-through for the FTP send setting object.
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
            // Only the transcription pages override Notification. Here the override makes it
            // browsable and forwards both accessors unchanged.
            get
            {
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
        [ReadOnly(true)]
        [ResourceCategory(Constants.ID.PropCategory_Basic)]//現在の設定
        [ResourceDescription(3259)]//転送ファイルの暗号化を行うかどうかを設定します。
        public override bool Encryption
        {
            // ReadOnly(true) stops the grid from editing this flag, but code can still assign it.
            // The setter forwards to the base and never prompts for a password.
            get
            {
                return base.Encryption;
            }
            set
            {
                base.Encryption = value;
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
                // With no current name, the value is stored as is. Otherwise
                // StringCheck.CheckMaxFolderName receives the new text, a null parent path and
                // this.folderType, and its result is stored. Unlike the dictation custom page, the
                // old name is not passed in, and a null value in the rename branch throws at
                // value.ToString().
                if (base.Name == null)
                {
                    base.Name = value;
                }
                else
                {
                    // フォルダ名の制限を判定
                    base.Name = StringCheck.CheckMaxFolderName(value.ToString(), null, this.folderType);
                }
            }
        }
        #endregion
        #region フォルダ名同期
        /// <summary>
        /// フォルダ名同期
        /// </summary>
        [Browsable(true)]
        public override bool SynchronizeFolderName
        {
            get
            {
                // Stored as given with no check against the Name setter.
                return base.SynchronizeFolderName;
            }
            set
            {
                base.SynchronizeFolderName = value;
            }
        }
        #endregion
        #region 所有者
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
                // The grid treats the property as read-only because of the attribute, but
                // assignments from code still reach the base setter.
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
                // Visible and editable even though the Encryption flag above cannot be changed in
                // the grid. The value is forwarded unchanged.
                return base.Password;
            }
            set
            {
                base.Password = value;
            }
        }
        #endregion
        #region パス
        /// <summary>
        /// フォルダパス
        /// </summary>
        [Browsable(true)]
        public override string EditPath
        {
            get
            {
                return base.EditPath;
            }
            set
            {
                // The new path is stored only after RemoveContinuedSlashOrBackSlash has processed
                // it, so the stored path can differ from the input.
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash(value);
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
        /// 【初期値】false。行わない。E-mailフォルダ、FTPフォルダ以下のフォルダの場合もfalseとする。
        /// 音声認識の機能：ファイルのサウンド認識サーバへのUpload、結果Localフォルダファイルを、音声認識完了フォルダに中継。</remarks>
        [Browsable(true)]
        public override BackgroundSpeechRecognition BackgroundSpeechRecognition
        {
            get
            {
                // Returns the base's object, whose own members carry the actual recognition
                // setting.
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
        /// <summary>
        /// Only the folder type is supplied; all defaults come from the base constructor.
        /// </summary>
        public CustomFolderPropertyPageForTranscription()
            : base(FolderType.CustomFolder)//カスタムフォルダはcomponentフォルダ
        {
        }
    }

    #endregion
}
