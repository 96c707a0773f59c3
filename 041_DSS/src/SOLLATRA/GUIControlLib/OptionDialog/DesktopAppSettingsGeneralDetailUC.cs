/*
 * Shows and edits two option sets on one settings page: the general desktop-app settings (data
 * folder path and list-view update flag) and the job-data prompt flag of the download settings.
 * LoadOptions fetches both config objects from CacheOptionManager into the two fields, fills the
 * controls, and then hands over to the base class. WriteBackOptions copies the control values back
 * into those same objects and stores each one, so it depends on LoadOptions having run first; a
 * null field skips its block. Each user change (the folder picker or either checkbox) calls the
 * base ApplySetting, and SetEachProfileSettings runs SetControls to replace the control texts with
 * glossary strings.
 */
using System;
using System.Text;
using System.Windows.Forms;
using DSS.GUIControlLib;
using DSS.GUIControlLib.OptionDialog;

namespace SOLLATRA.GUIControlLib.OptionDialog
{
    /// <summary>
    /// DesktopAppSettingsGeneralDetailUC
    /// </summary>
    public class DesktopAppSettingsGeneralDetailUC : SettingDetailUC
    {
        /// <summary>
        /// 全般
        /// </summary>
        private OptionManagement.CfgDapGeneral _objCfgDapGeneral;

        /// <summary>
        /// 自動ダウンロード
        /// </summary>
        private OptionManagement.CfgWfDownload _objCfgWfDownload;

        // MM--------------------
        // OptionManagement.CfgDapGeneral / OptionManagement.CfgClDapGeneral / OptionManagement.CfgUsDapGeneral / OptionManagement.CfgDapGeneralFuncRestrictions
        // OptionManagement.CfgWfDownload / OptionManagement.CfgClWfDownload / OptionManagement.CfgUsWfDownload / OptionManagement.CfgClDownloadFuncRestrictions
        // OptionManagement.ConfigInfo / OptionManagement.UserInfo / OptionManagement.AuthorizationInfo

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// The text box is disabled by the designer code, so the path changes only through the
        /// folder button.
        /// </summary>
        private LockGroupBox grpDataFolder;
        private Button btnFolderSelect;
        private TextBox txtDataFolder;

        private LockGroupBox grpUpdateListView;
        private System.Windows.Forms.CheckBox chkUpdateListView;

        /// <summary>
        /// This group holds the flag that is stored in the download config rather than the general
        /// one.
        /// </summary>
        private LockGroupBox grpJobData;
        private System.Windows.Forms.CheckBox chkPrompt;


        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DesktopAppSettingsGeneralDetailUC()
        {
            // Creates the controls that every other method reads or writes, with placeholder texts
            // that SetControls later replaces.
            InitializeComponent();
        }

        /// <summary>
        /// コントロールの文字などの設定
        /// </summary>
        private void SetControls()
        {
            // The loading flag is raised while the texts are replaced and is dropped at the end.
            _blnDataLoading = true;
            // 「Data folder」
            grpDataFolder.Text = GUIResourceLib.Glossary.GetString(3048);
            grpUpdateListView.Text = GUIResourceLib.Glossary.GetString(3049);
            // 「After exiting Play Bar, open a new My Dictations list view.」
            chkUpdateListView.Text = GUIResourceLib.Glossary.GetString(3046);

            // Each text is looked up in the glossary by a numeric ID, so the designer texts are
            // only placeholders.
            grpJobData.Text = GUIResourceLib.Glossary.GetString(1048); // 「ジョブデータ」
            // 「.プロンプトを表示」
            chkPrompt.Text = GUIResourceLib.Glossary.GetString(3161);
            _blnDataLoading = false; // データロード終了更新
        }

        #endregion

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// WriteMethod
        /// </summary>
        public override bool WriteBackOptions()
        {
            // OptionManagerへの値セット
            bool blnResult = false;
            // Starts as true so that a missing general config object does not fail the combined
            // result on its own.
            bool blnGeneralStored = true;
            if (_objCfgDapGeneral != null)
            {
                // If the base check fails, the control values are not copied, but the object as
                // loaded is still passed to the store below.
                blnResult = base.WriteBackOptions();
                if (blnResult)
                {
                    // An empty folder path is stored as Documents\DORVETRO Desktop App, so the saved
                    // value is never empty.
                    _objCfgDapGeneral.DataFolderPath = CheckDefaultAppPath(txtDataFolder.Text);
                    _objCfgDapGeneral.UpdateDictationListView = chkUpdateListView.Checked;
                }
                blnResult = ((CacheOptionManager.SetCfgDapGeneral(_objCfgDapGeneral) == OptionManagement.Return.NORMAL) ? true : false);
                blnGeneralStored = blnResult;
            }
            // This block repeats the base check independently of the general block.
            if (_objCfgWfDownload != null)
            {
                blnResult = base.WriteBackOptions();
                if (blnResult)
                {
                    // The config keeps this flag as a uint, so BoolToUint converts the checkbox
                    // state, matching UintToBool in LoadOptions.
                    _objCfgWfDownload.uiDisplayJobDataPromptForDataEveryTimeAFileIsDownloaded = BoolToUint(chkPrompt.Checked);
                }
                // This result is combined with the one from the general block when returning,
                // so a failed store in either block is reported.
                blnResult = ((CacheOptionManager.SetCfgWfDownload(_objCfgWfDownload) == OptionManagement.Return.NORMAL) ? true : false);
            }

            // Traced cases: if both objects are null, this returns false && true = false; if only
            // the download object exists, the result is its store result alone.
            return blnResult && blnGeneralStored;
        }

        /// <summary>
        /// 各プロファイルの設定をおこなう
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            // This page adds no per-profile behaviour of its own beyond refreshing the texts.
            SetControls();
        }

        /// <summary>
        /// OptionManagerより、コントロールへの各値をセット
        /// </summary>
        protected override void LoadOptions()
        {
            // Setting Checked below raises CheckedChanged and with it ApplySetting, so the flag
            // marks these as programmatic changes.
            _blnDataLoading = true;

            ///////////////////////////////////////////////////////
            // ユーザオプション：全般
            if ((CacheOptionManager.GetCfgDapGeneral(out _objCfgDapGeneral) == OptionManagement.Return.NORMAL) && (_objCfgDapGeneral != null))
            {
                // The box shows the fallback folder when nothing is stored, so the user sees the
                // path that will be saved.
                txtDataFolder.Text = CheckDefaultAppPath(_objCfgDapGeneral.DataFolderPath);
                chkUpdateListView.Checked = _objCfgDapGeneral.UpdateDictationListView;
            }
            else
            {
                // On a failed fetch the controls keep their designer defaults, and the field stays
                // null, so WriteBackOptions skips this block.
                Log.Output(Log.LogType.Error, nameof(UserSettingsGeneralDetailUC2), "LoadOptions", "OptionManagerにUserSettings/GeneralのXML情報がない");
            }

            ///////////////////////////////////////////////////////
            // ユーザオプション：自動ダウンロード
            if ((CacheOptionManager.GetCfgWfDownload(out _objCfgWfDownload) == OptionManagement.Return.NORMAL) && (_objCfgWfDownload != null))
            {
                chkPrompt.Checked = UintToBool(_objCfgWfDownload.uiDisplayJobDataPromptForDataEveryTimeAFileIsDownloaded);
            }
            else
            {
                Log.Output(Log.LogType.Error, nameof(WorkflowDownloadDetailUC), "LoadOptions", "OptionManagerにWorkflow/DownloadのXML情報がない");
            }

            _blnDataLoading = false; // データロード終了更新

            // The base load runs only after the flag has been lowered again.
            base.LoadOptions(); // OptionManagerから設定値を取得
        }

        /// <summary>
        /// Returns the input unchanged unless it is null or empty, so a whitespace-only path passes
        /// through as it is.
        /// </summary>
        private string CheckDefaultAppPath(string checkTargetPath)
        {
            string strResultPath = checkTargetPath;

            if (string.IsNullOrEmpty(strResultPath))
            {
                // Personal is the user's Documents folder; for example, an empty input becomes
                // that folder combined with the fixed subfolder name.
                strResultPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                                                       "DORVETRO Desktop App");
            }

            return strResultPath;
        }

        /// <summary>
        /// 入力漏れの検証
        /// </summary>
        /// <returns></returns>
        protected override bool CheckForLack()
        {
            // Adds no checks of its own on this page.
            return base.CheckForLack();
        }

        /// <summary>
        /// 入力値の検証
        /// </summary>
        /// <returns></returns>
        protected override bool CheckValue()
        {
            return base.CheckValue();
        }

        /// <summary>
        /// Opens the dialog at the current path when one is set; Cancel leaves the text box and the
        /// settings untouched.
        /// </summary>
        private void btnFolderSelect_Click(object sender, EventArgs e)
        {
            using (FolderBrowserDialog dlgFldBrowser = new FolderBrowserDialog())
            {
                // Select the folder the dialog box opens in.  
                if (!string.IsNullOrWhiteSpace(txtDataFolder.Text))
                {
                    dlgFldBrowser.SelectedPath = txtDataFolder.Text;
                }

                if (dlgFldBrowser.ShowDialog() == DialogResult.OK)
                {
                    // 選択したフォルダパスをダイアログの選択フォルダパスに設定
                    try
                    {
                        // ApplySetting runs only after a path is chosen, and any exception thrown
                        // here or inside it is logged and shown as an invalid-argument error.
                        txtDataFolder.Text = dlgFldBrowser.SelectedPath;
                        ApplySetting();
                    }
                    catch (Exception ex)
                    {
                        System.Reflection.MethodBase currentMethod = System.Reflection.MethodInfo.GetCurrentMethod();
                        Log.Output(Log.LogType.Error, currentMethod.DeclaringType.Name,
                                    currentMethod.Name, "dlgFldBrowser.SelectedPath", ex);
                        // 事由名群(※引き渡した事由名を存在する文字列とリンクさせる)
                        CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, ResultCode.SOLLATRA_INVALID_ARGUMENT);
                    }
                }
            }
        }

        /// <summary>
        /// Every toggle, whether checking or unchecking, calls ApplySetting.
        /// </summary>
        private void ChkUpdateListView_CheckeChanged(object sender, EventArgs e)
        {
            ApplySetting();
        }

        private void ChkPrompt_CheckedChanged(object sender, EventArgs e)
        {
            ApplySetting();
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を、破棄しない場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so only the base disposal does any
            // work here.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.grpDataFolder = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.txtDataFolder = new System.Windows.Forms.TextBox();
            this.btnFolderSelect = new System.Windows.Forms.Button();

            this.grpUpdateListView = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.chkUpdateListView = new System.Windows.Forms.CheckBox();
            this.grpJobData = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.chkPrompt = new System.Windows.Forms.CheckBox();
            this.grpDataFolder.SuspendLayout();
            this.grpUpdateListView.SuspendLayout();
            this.grpJobData.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDataFolder
            // 
            this.grpDataFolder.Controls.Add(this.txtDataFolder);
            this.grpDataFolder.Controls.Add(this.btnFolderSelect);
            this.grpDataFolder.ExecudeControls = new System.Collections.ArrayList();
            this.grpDataFolder.Location = new System.Drawing.Point(16, 8);
            this.grpDataFolder.Name = "grpDataFolder";
            this.grpDataFolder.Size = new System.Drawing.Size(600, 75);
            this.grpDataFolder.TabIndex = 0;
            this.grpDataFolder.TabStop = false;
            this.grpDataFolder.Text = "Data Folder";

            // txtDataFolder
            // 
            this.txtDataFolder.Enabled = false;
            this.txtDataFolder.Location = new System.Drawing.Point(73, 34);
            this.txtDataFolder.MaxLength = 260;
            this.txtDataFolder.Name = "txtDataFolder";
            this.txtDataFolder.Size = new System.Drawing.Size(333, 21);
            this.txtDataFolder.TabIndex = 1;

            // btnFolderSelect
            // 
            this.btnFolderSelect.Location = new System.Drawing.Point(436, 34);
            this.btnFolderSelect.Name = "btnFolderSelect";
            this.btnFolderSelect.Size = new System.Drawing.Size(25, 23);
            this.btnFolderSelect.TabIndex = 2;
            this.btnFolderSelect.Text = "...";
            this.btnFolderSelect.UseVisualStyleBackColor = true;
            this.btnFolderSelect.Click += new System.EventHandler(this.btnFolderSelect_Click);
            // 
            // grpUpdateListView
            // 
            this.grpUpdateListView.Controls.Add(this.chkUpdateListView);
            this.grpUpdateListView.ExecudeControls = new System.Collections.ArrayList();
            this.grpUpdateListView.Location = new System.Drawing.Point(16, 89);
            this.grpUpdateListView.Name = "grpUpdateListView";
            this.grpUpdateListView.Size = new System.Drawing.Size(600, 75);
            this.grpUpdateListView.TabIndex = 0;
            this.grpUpdateListView.TabStop = false;
            this.grpUpdateListView.Text = "Update My Dictations list view";
            // 
            // chkUpdateListView
            // 
            this.chkUpdateListView.AutoSize = true;
            this.chkUpdateListView.Location = new System.Drawing.Point(25, 31);
            this.chkUpdateListView.Name = "chkUpdateListView";
            this.chkUpdateListView.Size = new System.Drawing.Size(330, 19);
            this.chkUpdateListView.TabIndex = 5;
            this.chkUpdateListView.Text = " After exiting Play Bar, open a new My Dictations list view.";
            this.chkUpdateListView.UseVisualStyleBackColor = true;
            this.chkUpdateListView.CheckedChanged += new System.EventHandler(this.ChkUpdateListView_CheckeChanged);

            // 
            // grpJobData
            // 
            this.grpJobData.Controls.Add(this.chkPrompt);
            this.grpJobData.ExecudeControls = new System.Collections.ArrayList();
            this.grpJobData.Location = new System.Drawing.Point(17, 168);
            this.grpJobData.Name = "grpJobData";
            this.grpJobData.Size = new System.Drawing.Size(600, 56);
            this.grpJobData.TabIndex = 3;
            this.grpJobData.TabStop = false;
            this.grpJobData.Tag = "";
            this.grpJobData.Text = "grpJobData";
            // 
            // chkPrompt
            // 
            this.chkPrompt.AutoSize = true;
            this.chkPrompt.Location = new System.Drawing.Point(24, 24);
            this.chkPrompt.Name = "chkPrompt";
            this.chkPrompt.Size = new System.Drawing.Size(85, 19);
            this.chkPrompt.TabIndex = 0;
            this.chkPrompt.Text = "chkPrompt";
            this.chkPrompt.UseVisualStyleBackColor = true;
            this.chkPrompt.CheckedChanged += new System.EventHandler(this.ChkPrompt_CheckedChanged);

            // 
            // DesktopAppSettingsGeneralDetailUC
            // 
            this.Controls.Add(this.grpJobData);
            this.Controls.Add(this.grpUpdateListView);
            this.Controls.Add(this.grpDataFolder);
            this.Name = "DesktopAppSettingsGeneralDetailUC";
            this.grpDataFolder.ResumeLayout(false);
            this.grpDataFolder.PerformLayout();
            this.grpUpdateListView.ResumeLayout(false);
            this.grpUpdateListView.PerformLayout();
            this.grpJobData.ResumeLayout(false);
            this.grpJobData.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
