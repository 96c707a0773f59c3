/*
 * Shows the FTP profile creation wizard page. It hosts an FTPWizardDetailUC inside the inherited
 * detail panel and copies profile fields both ways. LoadFTPProfile fills the control from a
 * CfgMfFTPProfile and keeps that object for later comparison. SetFTPProfile writes the edited
 * values back into the caller's profile. The Save button (btnNext) is enabled from the control's
 * events, and its click handler rejects names already in ProfileNames. ProfileType must be set
 * before LoadFTPProfile because it decides the lock category, and LoadFTPProfile must run before
 * the control raises OptionEdited.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SOLLATRA.GUIControlLib.OptionDialog;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// Summary description for FTPWizardForm.
    /// </summary>
    public class FTPWizardForm : WizardForm
    {
        #region フィールド
        // 内部フィールド
        private FTPWizardDetailUC _ucDetail;                  // 詳細設定コントロール
        /// <summary>
        /// Profile passed to LoadFTPProfile; _ucDetail_OptionEdited compares the current passive
        /// and delete-file choices against it.
        /// </summary>
        private OptionManagement.CfgMfFTPProfile _objProfile;       // CfgMfFTPProfileオブジェクト
        /// <summary>
        /// Read by LoadFTPProfile: the AuthorGroup and TranscriptionistGroup values select the
        /// Group lock category, and every other value selects Normal.
        /// </summary>
        private OptionBaseForm.ProfileType _enumProfileType;  // プロフィール種類
        /// <summary>
        /// Names that already exist; btnNext_Click checks the entered name against the keys of this
        /// table.
        /// </summary>
        private Hashtable _hstProfileNames;                   // 登録済プロフィール名
        // 外部フィールド
        private uint moduleType;                              // モジュールタイプ
        private System.ComponentModel.IContainer components;
        #endregion
        #region プロパティ
        /// <summary>
        /// プロフィール種類の取得、設定
        /// </summary>
        public OptionBaseForm.ProfileType ProfileType
        {
            get
            {
                return _enumProfileType;
            }
            set
            {
                _enumProfileType = value;
            }
        }

        /// <summary>
        /// 登録済プロフィール名の取得、設定
        /// </summary>
        public Hashtable ProfileNames
        {
            get { return _hstProfileNames; }
            set { _hstProfileNames = value; }
        }
        /// <summary>
        /// ModuleType
        /// </summary>
        public uint ModuleType
        {
            get
            {
                return moduleType;
            }
            set
            {
                // The value is stored here and also forwarded, so the detail control follows the
                // module type that was set most recently.
                moduleType = value;
                if (_ucDetail != null)
                {
                    _ucDetail.ModuleType = value;
                }                
            }
        }
        #endregion


        #region コンストラクタ/デストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public FTPWizardForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
            // コントロールの表示文字列設定
            SetControls();
            // The help topic comes from the module type of the shared UtilDataManager instance,
            // not from this form's ModuleType property.
            if (UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.typeTM)
            {
                _enumHelpTopic = CommonMethods.HelpTopic.WP_Options__FTP_WizardCreateFTPprofile;
            }
            else
            {
                _enumHelpTopic = CommonMethods.HelpTopic.RP_Options_FTP_WizardCreateFTPprofile;
            }
        }

        #endregion
        #region メソッド

        #region public メソッド

        #region SetControls ラベルの文字列設定メソッド

        /// <summary>
        /// ラベルの文字列設定メソッド
        /// </summary>
        private void SetControls()
        {
            // ウィンドウタイトルの作成
            this.Text = DSS.GUIResourceLib.Glossary.GetString(2644); // ウィザード作成
            lblTitle.Text = DSS.GUIResourceLib.Glossary.GetString(2653); // FTPプロフィールの詳細設定
            // The page has one step, so Back is hidden and Next becomes a Save button. Save stays
            // disabled until the detail control reports that its options are filled.
            btnBack.Visible = false;
            btnNext.Text = DSS.GUIResourceLib.Glossary.GetString(2640); // 保存
            btnNext.Enabled = false;
            // Because of the OK result, a Save click closes the dialog unless btnNext_Click resets
            // DialogResult.
            btnNext.DialogResult = DialogResult.OK;
            btnCancel.Text = DSS.GUIResourceLib.Glossary.GetString(1014); // &ｷｬﾝｾﾙ

            // 詳細設定コントロールの作成と配置
            _ucDetail = new FTPWizardDetailUC();
            // Both handlers control whether Save is enabled: OptionFilled sets it directly, and
            // OptionEdited can turn it on when only the checkbox settings changed.
            _ucDetail.OptionFilled += new SetBoolEventHandler(_ucDetail_OptionFilled);
            _ucDetail.OptionEdited += new SimpleEventHandler(_ucDetail_OptionEdited);
            pnlDetail.Controls.Add(_ucDetail);
        }

        #endregion

        #region LoadFTPProfile プロフィール情報の読込みメソッド

        /// <summary>
        /// Each group of fields is copied together with a lock flag computed by GetLockCondition
        /// from the category and that field's group and user values.
        /// </summary>
        public void LoadFTPProfile(OptionManagement.CfgMfFTPProfile objProfile)
        {
            // 参照用プロフィールの保存
            _objProfile = objProfile;

            // The category defaults to Normal and becomes Group only for the two group profile
            // types.
            OptionManagement.UserManagementCategory category = (OptionManagement.UserManagementCategory)OptionManagement.UserManagementCategory.Normal;
            if (_enumProfileType == OptionBaseForm.ProfileType.AuthorGroup ||
                _enumProfileType == OptionBaseForm.ProfileType.TranscriptionistGroup)
            {
                category = (OptionManagement.UserManagementCategory)OptionManagement.UserManagementCategory.Group;
            }
            this._ucDetail.ProfileName = _objProfile.strProfileName;
            this._ucDetail.LockProfile = GetLockCondition(category, _objProfile.strProfileNameGroup, _objProfile.strProfileNameUser);

            this._ucDetail.LogonID = _objProfile.strLoginID;
            this._ucDetail.LockLogonID = GetLockCondition(category, _objProfile.strLoginIDGroup, _objProfile.strLoginIDUser);

            this._ucDetail.Password = _objProfile.strPassword;
            this._ucDetail.LockPassword = GetLockCondition(category, _objProfile.strPasswordGroup, _objProfile.strPasswordUser);

            // The port is turned into text once and used for the Port box and for choosing a
            // default protocol.
            string sPort = System.Convert.ToString(_objProfile.uiServerInformationPort);
            bool ssl = UintToBool(_objProfile.uiServerInformationSSL);
            string protocol = _objProfile.strServerInformationProtocol;
            // An empty stored protocol is replaced by the helper's default, chosen from the port
            // text and the SSL flag. A stored protocol is used as it is.
            if (protocol == string.Empty)
            {
                this._ucDetail.Protocol = SOLLATRA.FTP.FtpGuiSupport.GetDefaultFtpProtocol(sPort, ssl);
            }
            else
            {
                this._ucDetail.Protocol = protocol;
            }
            this._ucDetail.Address = _objProfile.strServerInformationAddress;
            this._ucDetail.Port = sPort;
            this._ucDetail.LockServerInformation = GetLockCondition(category, _objProfile.strServerInformationGroup, _objProfile.strServerInformationUser);

            this._ucDetail.ForDictation = _objProfile.strDirectryForDictation;
            this._ucDetail.ForDocument = _objProfile.strDirectryForDocument;
            this._ucDetail.LockDirectory = GetLockCondition(category, _objProfile.strDirectryGroup, _objProfile.strDirectryUser);

            this._ucDetail.Passive = UintToBool(_objProfile.uiDetailPassiveMode);
            this._ucDetail.DeleteFiles = UintToBool(_objProfile.uiDetailDeleteFile);
            this._ucDetail.LockDetailSettings = GetLockCondition(category, _objProfile.strDetailGroup, _objProfile.strDetailUser);
        }

        #endregion

        #region SetFTPProfile プロフィール情報の編集、登録メソッド

        /// <summary>
        /// Copies the control's values into the caller's profile. SSL and passive mode are derived
        /// from the chosen protocol and are not taken as entered.
        /// </summary>
        public void SetFTPProfile(ref OptionManagement.CfgMfFTPProfile objProfile, string strProfileName)
        {
            objProfile.strProfileName = _ucDetail.ProfileName;		// プロフィール名

            objProfile.strLoginID = this._ucDetail.LogonID;			// ログオンID
            objProfile.strPassword = this._ucDetail.Password;		// パスワード

            string sProtocol = _ucDetail.Protocol;
            objProfile.strServerInformationProtocol = sProtocol;
            objProfile.strServerInformationAddress = this._ucDetail.Address;		// サーバアドレス
            // Convert.ToUInt32 throws FormatException or OverflowException when the port text is
            // not a number within uint range.
            uint uiPort = System.Convert.ToUInt32(_ucDetail.Port);
            objProfile.uiServerInformationPort = uiPort;			// サーバポート

            // SSL is recorded as on only for the protocol strings "FTPES" and "FTPS". Every other
            // protocol, including "SFTP", stores false.
            if (sProtocol == "FTPES" || sProtocol == "FTPS")
            {
                // SSL使用
                objProfile.uiServerInformationSSL = BoolToUint(true);
            }
            else
            {
                // SSL不使用
                objProfile.uiServerInformationSSL = BoolToUint(false);
            }

            objProfile.strDirectryForDictation = this._ucDetail.ForDictation;		// 口述フォルダ
            objProfile.strDirectryForDocument = this._ucDetail.ForDocument;		// 文書フォルダ
            // For "SFTP", passive mode is always stored as false, whatever the checkbox shows.
            if (sProtocol == "SFTP")
            {
                objProfile.uiDetailPassiveMode = BoolToUint(false);
            }
            else
            {
                objProfile.uiDetailPassiveMode = BoolToUint(this._ucDetail.Passive);		// パッシブモード
            }
            objProfile.uiDetailDeleteFile = BoolToUint(this._ucDetail.DeleteFiles);	// ファイルを自動的に削除 
        }

        #endregion

        #region 「プロフィール名」TEXTBOXの値が変更された場合

        /// <summary>
        /// Directly follows the control's filled state, so Save turns off again once a required
        /// field is cleared.
        /// </summary>
        private void _ucDetail_OptionFilled(bool param)
        {
            btnNext.Enabled = param;
        }

        private void _ucDetail_OptionEdited()
        {
            if (_ucDetail.IsOptionFilled == true)
            {
                // Save is enabled here only when the form is filled and the passive or
                // delete-files choice differs from the loaded profile. The handler never disables
                // Save.
                if (_ucDetail.Passive != UintToBool(_objProfile.uiDetailPassiveMode) ||
                    _ucDetail.DeleteFiles != UintToBool(_objProfile.uiDetailDeleteFile))
                {
                    btnNext.Enabled = true;
                }
            }
        }

        #endregion
        #endregion

        #region private メソッド

        #region btnNext_Click「設定」ボタンが押された場合

        /// <summary>
        /// 「設定」ボタンが押された場合のメソッド
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnNext_Click(object sender, System.EventArgs e)
        {
            // Without a name table there is nothing to check, so the button's OK result closes the
            // dialog.
            if (_hstProfileNames == null)
            {
                return;
            }

            string profileName = "";
            profileName = _ucDetail.ProfileName;
            // The check is an exact Hashtable key lookup on the entered name.
            if (_hstProfileNames.Contains(profileName))
            {
                MessageBox.Show(DSS.GUIResourceLib.Glossary.GetString(1747), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Setting the result to None cancels the OK from the button, which keeps the
                // wizard open so the user can change the duplicate name.
                this.DialogResult = DialogResult.None;
            }
        }

        #endregion
        #endregion
        /// Clean up any resources being used.
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Windows フォーム デザイナ生成コード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            // 
            // FTPWizardForm
            // 
            this.SuspendLayout();
            // btnCancel
            base.btnCancel.Location = new System.Drawing.Point(648, 16);
            // btnNext
            base.btnNext.Location = new System.Drawing.Point(528, 16);
            base.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // btnBack
            base.btnBack.Location = new System.Drawing.Point(408, 16);
            // pnlDetail
            base.pnlDetail.Size = new System.Drawing.Size(775, 296);
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(775, 388);
            this.Name = "FTPWizardForm";
            this.ResumeLayout(false);

        }
        #endregion
    }
}
