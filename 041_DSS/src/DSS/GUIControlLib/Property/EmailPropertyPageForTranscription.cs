/*
 * Presents the transcription E-mail folder in a property grid through pass-through overrides of
 * DictationFolderPropertyPage that carry category, description and converter attributes.
 * Encryption adds a password prompt. Turning it on while Pass is null or empty opens a modal
 * EncryptionProPasswordDialog. OK stores the password in Pass, enables encryption and copies the
 * dialog's chosen encryption format into EncryptionFormat, while any other result turns encryption
 * off. EditPath passes through a path helper before storage. The folder type comes from the
 * caller.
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

    #region EmailPropertyPageForTranscription

    /// <summary>
    /// E-mailのプロパティページクラス
    /// </summary>
    public class EmailPropertyPageForTranscription : DictationFolderPropertyPage
    {
        #region 変換メソッド

        #region フォルダ名表示
        /// <summary>
        /// フォルダ名表示
        /// </summary>
        [ResourceCategory(Constants.ID.PropCategory_Basic)]//現在の設定
        [ResourceDescription(Constants.ID.PropDescEmailDisplay)]//システムE-mailフォルダの表示、非表示の設定をします。非表示を指定した場合、システムE-mailフォルダには一切アクセスできなくなります。
        public override bool Enabled
        {
            get
            {
                return base.Enabled;
            }
            set
            {
                // Pass-through carrying the E-mail display category and description.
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
                // Stored unchecked; this page does not validate renames.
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
                // The helper's output is what gets stored.
                base.EditPath = NameAndPathCheck.RemoveContinuedSlashOrBackSlash(value);
            }
        }
        #endregion
        #region パスワード
        /// <summary>
        /// パスワード
        /// </summary>
        [Browsable(true)]
        [ResourceCategory(Constants.ID.PropCategory_Basic)]//現在の設定
        [ResourceDescription(3430)]//E-mailの暗号化に使用するパスワードを設定します。
        public override string Password
        {
            get
            {
                return base.Password;
            }
            set
            {
                // Writes base.Password directly and opens no dialog. The Encryption prompt below
                // fills Pass instead.
                base.Password = value;
            }
        }
        #endregion
        #region 暗号化
        /// <summary>
        /// These attributes set the grid presentation; the password prompt lives in the setter.
        /// </summary>
        [Browsable(true)]
        [ResourceCategory(Constants.ID.PropCategory_Basic)]//現在の設定
        [ResourceDescription(3436)]//E-mailの暗号化を行うかどうかを設定します。
        public override bool Encryption
        {
            get
            {
                return base.Encryption;
            }
            set
            {
                // The dialog is shown only when turning encryption on with Pass null or empty. Any
                // other request is a plain assignment to the base.
                if (value == true && string.IsNullOrEmpty(this.Pass) == true)
                {
                    //パスワード設定ダイアログ
                    EncryptionProPasswordDialog wfPassword = new EncryptionProPasswordDialog(false);
                    wfPassword.Password = Convert.ToString(this.Pass);
                    // Blocks until the user closes the dialog.
                    DialogResult dr = wfPassword.ShowDialog();
                    if (dr == DialogResult.OK)
                    {
                        //入力された場合常設フォルダの暗号化ONにしE-mailフォルダとともにパスワード反映
                        this.Pass = wfPassword.Password;
                        base.Encryption = true;
                        // The dialog's EncryptionFormat is cast to
                        // OptionManagement.EncryptionFormatType and stored only on OK. After a
                        // cancel, EncryptionFormat keeps its previous value.
                        this.EncryptionFormat = (OptionManagement.EncryptionFormatType)wfPassword.EncryptionFormat;
                    }
                    else
                    {
                        //設定ボタンが押されていない場合OFFに戻す
                        base.Encryption = false;
                    }
                    // Disposed on both branches, once Password and EncryptionFormat have been
                    // read.
                    wfPassword.Dispose();
                }
                else
                {
                    base.Encryption = value;
                }
            }
        }
        #endregion
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="type"></param>
        public EmailPropertyPageForTranscription(FolderType type)
            : base(type)
        {
        }
    }

    #endregion
}
