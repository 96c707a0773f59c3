/*
 * Presents the transcription FTP folder in a property grid through pass-through overrides that
 * carry category, description and converter attributes. Encryption is the only setter with logic.
 * Turning it on while Pass is null or empty opens a modal EncryptionProPasswordDialog. OK stores
 * the password in Pass, enables encryption and takes the dialog's encryption format, while any
 * other result leaves encryption off. EditPath is stored after a path helper processes it. The
 * folder type is supplied by the caller.
 */
namespace DSS.GUIControlLib.Property
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Windows.Forms.Design;
    using DSS.CommonGUILib;
    using DSS.FileOperationLib;
    using DSS.UtilityLib;
    using OptionManagement;
    using FolderType = DSS.FileOperationLib.FolderType;

    #region FTPPropertyPageForTranscription

    /// <summary>
    /// FTPのプロパティページクラス
    /// </summary>
    public class FTPPropertyPageForTranscription : DictationFolderPropertyPage
    {
        #region 変換メソッド

        #region フォルダ名表示
        /// <summary>
        /// フォルダ名表示
        /// </summary>
        [ResourceCategory(Constants.ID.PropCategory_Basic)]//現在の設定
        [ResourceDescription(Constants.ID.PropDescFTPDisplay)]//システムFTPフォルダの表示、非表示の設定をします。非表示を指定した場合、システムFTPフォルダには一切アクセスできなくなります。
        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // Pass-through carrying the FTP display category and description.
                base.Enabled = value;
            }
        }
        #endregion


        #region フォルダ名
        /// <summary>
        /// フォルダ名
        /// </summary>
        [ResourceCategory(Constants.ID.PropCategory_Basic)]//現在の設定
        [ResourceDescription(Constants.ID.PropDescFolderName)]
        public override string Name
        {
            get
            {
                return base.Name;
            }
            set
            {
                // Stored unchecked; no rename validation.
                base.Name = value;
            }
        }
        #endregion
        #region パス
        /// <summary>
        /// フォルダパス
        /// </summary>
        [ResourceCategory(Constants.ID.PropCategory_Basic)]//現在の設定
        [ResourceDescription(Constants.ID.PropDescFolderPath)]//このフォルダのパスを表示します。変更はできません。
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
                // The helper's result becomes the stored path.
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash(value);
            }
        }
        #endregion
        #region 暗号化
        /// <summary>
        /// 暗号化
        /// </summary>
        [Browsable(true)]
        [ResourceCategory(Constants.ID.PropCategory_Basic)]//現在の設定
        [ResourceDescription(3437)]//FTPの暗号化を行うかどうかを設定します。
        public override bool Encryption
        {
            get
            {
                return base.Encryption;
            }
            set
            {
                // Prompts only for an on request while Pass is null or empty. Turning encryption
                // off, or on with a password already held, is assigned directly.
                if (value == true && string.IsNullOrEmpty(this.Pass) == true)
                {
                    //パスワード設定ダイアログ
                    EncryptionProPasswordDialog wfPassword = new EncryptionProPasswordDialog(false);
                    wfPassword.Password = Convert.ToString(this.Pass);
                    // Modal; the property set waits for the user.
                    DialogResult dr = wfPassword.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        //入力された場合常設フォルダの暗号化ONにしFTPフォルダとともにパスワード反映
                        this.Pass = wfPassword.Password;
                        base.Encryption = true;
                        // The format the user picked in the dialog is cast to
                        // OptionManagement.EncryptionFormatType and applied only on OK. On cancel,
                        // the previous format stays.
                        this.EncryptionFormat = (OptionManagement.EncryptionFormatType)wfPassword.EncryptionFormat;
                    }
                    else
                    {
                        //設定ボタンが押されていない場合OFFに戻す
                        base.Encryption = false;
                    }
                    // The dialog is disposed after its values have been read, whichever button
                    // closed it.
                    wfPassword.Dispose();
                }
                else
                {
                    base.Encryption = value;
                }
            }
        }
        #endregion
        #region パスワード
        /// <summary>
        /// パスワード
        /// </summary>
        [Browsable(true)]
        [ResourceCategory(Constants.ID.PropCategory_Basic)]//現在の設定
        [ResourceDescription(3430)]//FTPの暗号化に使用するパスワードを設定します。
        public override string Password
        {
            get
            {
                return base.Password;
            }
            set
            {
                // Writes base.Password without prompting or touching Encryption.
                base.Password = value;
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// The folder type goes to the base constructor as given.
        /// </summary>
        public FTPPropertyPageForTranscription(FolderType type)
            : base(type)
        {
        }
    }

    #endregion
}
