/*
 * Presents a custom dictation folder's settings in a property grid. Each override forwards its
 * getter and setter unchanged to DictationFolderPropertyPage and exists to carry Browsable(true)
 * or ReadOnly(false), so these settings are shown and editable for this folder type. Only two
 * setters add logic. Name validates a rename against the current name, and EditPath passes the new
 * value through a path helper before storing it. The parameterless constructor gives the base
 * FolderType.CustomFolder, and the Name check later reads the folderType field.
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

    #region CustomFolderPropertyPageForDictation

    /// <summary>
    /// dictation用カスタムフォルダのプロパティページクラス
    /// </summary>
    public class CustomFolderPropertyPageForDictation : DictationFolderPropertyPage
    {
        #region 変換メソッド

        #region Backup
        /// <summary>
        /// バックアップ
        /// </summary>
        [Browsable(true)]
        public override bool Backup
        {
            // This is a pure pass-through. The override exists only so the Browsable(true)
            // attribute above applies to this class; the stored value is the base's.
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
        public override Clean Clean
        {
            // Forwards the same Clean object the base holds. Nothing here sets its ReadOnly flag,
            // unlike the subfolder pages.
            get
            {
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
        public override FormatConversion FormatConversion
        {
            // Returns the base's FormatConversion object itself, so changes made to its members go
            // straight into the base state.
            get
            {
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
            // Pass-through; the E-mail send setting is exposed here unchanged.
            get
            {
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

        #region 暗号化
        /// <summary>
        /// 暗号化
        /// </summary>
        [Browsable(true)]
        public override bool Encryption
        {
            // The flag is stored directly. Unlike the E-mail and FTP pages, turning it on here
            // never opens a password dialog, even when no password is held.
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
                // A null current name means nothing has been assigned yet, so the first value is
                // stored without validation. The check below needs an existing name to compare
                // against.
                if (base.Name == null)
                {
                    base.Name = value;
                }
                else
                {
                    // For a rename, GetFolderNameCheckResut receives the new text, the current
                    // name, a null parent path and this.folderType. Whatever it returns becomes
                    // the name, so the stored name can differ from what was typed. A null value
                    // reaching this branch throws at value.ToString() before the check runs.
                    base.Name = NameAndPathCheck.GetFolderNameCheckResut(value.ToString(), base.Name, null, this.folderType);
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
                return base.SynchronizeFolderName;
            }
            set
            {
                // Stored as given; nothing in this class ties it to the Name setter above.
                base.SynchronizeFolderName = value;
            }
        }
        #endregion
        #region 所有者
        /// <summary>
        /// 所有者
        /// </summary>
        [Browsable(true)]
        public override bool Ownership
        {
            get
            {
                return base.Ownership;
            }
            set
            {
                // Ownership is editable on this page, whereas the transcription custom folder page
                // marks it read-only.
                base.Ownership = value;
            }
        }
        #endregion
        #region パスワード
        /// <summary>
        /// パスワード
        /// </summary>
        [Browsable(true)]
        public override string Password
        {
            get
            {
                return base.Password;
            }
            set
            {
                // Stored without any link to Encryption; setting a password does not switch
                // encryption on.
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
                // The value is stored only after NameAndPathCheck.RemoveContinuedSlashOrBackSlash
                // has processed it, so reading EditPath back can return a different string from
                // the one set.
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash(value);
            }
        }
        #endregion

        #region その他

        #region BackgroundSpeechRecognition
        /// <summary>
        /// Background speech recognition
        /// </summary>
        /// <remarks>指定したフォルダにファイルが作られたとき、音声認識処理を行うかどうかを設定する。
        /// 	フォルダ毎に設定できる。
        /// 	【初期値】false。行わない。E-mailフォルダ、FTPフォルダ以下のフォルダの場合もfalseとする。
        /// 	音声認識の機能：ファイルのサウンド認識サーバへのUpload、結果Localフォルダファイルを、音声認識完了フォルダに中継。</remarks>
        [Browsable(true)]
        public override BackgroundSpeechRecognition BackgroundSpeechRecognition
        {
            get
            {
                return base.BackgroundSpeechRecognition;
            }
            set
            {
                // Replaces the whole setting object in the base; the getter returns that same
                // object afterwards.
                base.BackgroundSpeechRecognition = value;
            }
        }
        #endregion
        #endregion

        #endregion
        /// <summary>
        /// Only the folder type is chosen here. Every default value comes from
        /// DictationFolderPropertyPage, and the type passed is the one the Name check later sees
        /// through folderType.
        /// </summary>
        public CustomFolderPropertyPageForDictation()
            : base(FolderType.CustomFolder)
        {
        }
    }

    #endregion
}
