/*
 * Presents a Document E-mail folder in a property grid, mostly through pass-through overrides of
 * DictationFolderPropertyPage that attach category, description and type-converter attributes. The
 * one setter with real behaviour is Encryption. Switching it on while Pass is null or empty opens
 * a modal EncryptionPasswordDialog, and only an OK result both stores the entered password in Pass
 * and turns encryption on. EditPath passes through a path helper before storage. The folder type
 * is supplied by the caller.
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

    #region DocumentEmailPropertyPageForTranscription

    /// <summary>
    /// Document E-mailのプロパティページクラス
    /// </summary>
    public class DocumentEmailPropertyPageForTranscription : DictationFolderPropertyPage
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
            // Pass-through that attaches the display-setting category and description for this
            // folder.
            get
            {
                return base.Enabled;
            }
            set
            {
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
                // Stored without any check, unlike the custom and subfolder pages, which validate
                // renames.
                base.Name = value;
            }
        }
        #endregion
        #region 暗号化
        /// <summary>
        /// Attributes only affect how the grid shows the property; the setter below adds the
        /// password prompt.
        /// </summary>
        [Browsable(true)]
        [ResourceCategory(Constants.ID.PropCategory_Basic)]//現在の設定
        [ResourceDescription(3428)]//E-mailの暗号化を行うかどうかを設定します。
        public override bool Encryption
        {
            get
            {
                return base.Encryption;
            }
            set
            {
                // The dialog opens only when encryption is being turned on and Pass is null or
                // empty. Turning it off, or on while a password is already held, falls through to
                // a plain assignment.
                if (value == true && string.IsNullOrEmpty(this.Pass) == true)
                {
                    //パスワード設定ダイアログ
                    EncryptionPasswordDialog wfPassword = new EncryptionPasswordDialog(false);
                    wfPassword.Password = Convert.ToString(this.Pass);
                    // ShowDialog blocks until the dialog closes, so the property set completes
                    // only after the user answers.
                    DialogResult dr = wfPassword.ShowDialog();
                    // Example: Pass is empty, the user sets true, enters a password and presses
                    // OK. Pass receives it and Encryption becomes true. From the same start, any
                    // other result sets Encryption to false and leaves Pass unchanged.
                    if (dr == DialogResult.OK)
                    {
                        //入力された場合常設フォルダの暗号化ONにしE-mailフォルダとともにパスワード反映
                        this.Pass = wfPassword.Password;
                        base.Encryption = true;
                    }
                    else
                    {
                        //設定ボタンが押されていない場合OFFに戻す
                        base.Encryption = false;
                    }
                    // The dialog is disposed on both the OK and the cancel paths, after its
                    // Password has been read.
                    wfPassword.Dispose();
                }
                else
                {
                    base.Encryption = value;
                }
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
                // The stored path is whatever RemoveContinuedSlashOrBackSlash returns, so it can
                // differ from the value set.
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
                // Writes base.Password, whereas the Encryption dialog writes Pass. This setter
                // neither opens a dialog nor changes Encryption.
                base.Password = value;
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// The caller's folder type is handed to the base unchanged.
        /// </summary>
        public DocumentEmailPropertyPageForTranscription(FolderType type)
            : base(type)
        {
        }
    }
    #endregion
}
