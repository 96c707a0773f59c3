/*
 * Settings page for the text correction window. One group lets the user enable a starting font
 * family and size, and another turns on document export with an output format. LoadOptions reads
 * CfgWfVRTextCorrection from CacheOptionManager, sets the check boxes, the lock state and the
 * format, and builds the font lists. WriteBackOptions copies the control values back and saves
 * them after the base write succeeds. Lost-focus handlers replace invalid font entries with Arial
 * or size 11. The check boxes turn their dependent controls on or off, and every change calls
 * ApplySetting.
 */
using DSS.GUIResourceLib;
using OptionManagement;
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.Diagnostics;
using System.IO;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// 訂正作業ダイアログ ワークフロー画面
    /// </summary>
    public class WorkflowTextCorrectionDetailUC : SettingDetailUC
    {
        /// <summary>
        /// Filled by LoadOptions; while it is null, WriteBackOptions saves nothing and returns
        /// false.
        /// </summary>
        private CfgWfVRTextCorrection _objCfgWfVRTextCorrection = null;                // ワークフロー/ボイスリコグの音声ファイル取り込みの部分の情報
        /// <summary>
        /// Names of the installed font families, rebuilt by CreateFontList and used by
        /// FontType_LostFocus to check typed names.
        /// </summary>
        private List<string> fontNames = new List<string>();

        private IContainer components = null;
        private LockGroupBox grpFinishing;
        private CheckBox chkFontEnable;
        private CheckBox chkExptDoc;
        private VROutputFormatComboBox cmbOutFormat;
        private Label lblOutFormat;
        private LockGroupBox grpInitializingTCW;
        private ComboBox cmbFontType;
        private ComboBox cmbFontSize;
        private LinkLabel DocumentFolderLink;

        #region　コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WorkflowTextCorrectionDetailUC()
        {
            InitializeComponent();

        }
        #endregion
        /// <summary>
        /// 表示文字設定
        /// </summary>
        private void SetControls()
        {
            grpInitializingTCW.Text = Glossary.GetString(3347);
            chkFontEnable.Text = Glossary.GetString(3348);
            grpFinishing.Text = Glossary.GetString(3336);
            chkExptDoc.Text = Glossary.GetString(3325);
            lblOutFormat.Text = Glossary.GetString(3326);
            DocumentFolderLink.LinkVisited = false;
            DocumentFolderLink.Text = Glossary.GetString(3356);

            // Every profile of the options has the finishing group.
            grpFinishing.Visible = true;

            // The output format list is filled while the loading flag is set.
            _blnDataLoading = true;
            cmbOutFormat.InitializeWithoutNotExport();
            _blnDataLoading = false;
        }

        /// <summary>
        /// データの書き込み処理
        /// </summary>
        /// <returns>true:書き込み成功、false:書き込み失敗</returns>
        public override bool WriteBackOptions()
        {
            bool blnRet = false;

            if (_objCfgWfVRTextCorrection != null)
            {
                // The base settings must be written successfully before any field here is stored.
                blnRet = base.WriteBackOptions();
                if (blnRet)
                {
                    _objCfgWfVRTextCorrection.uiFontEnable = BoolToUint(chkFontEnable.Checked);
                    // SelectedItem is null when the typed text matches no item; the raw text is
                    // saved then.
                    _objCfgWfVRTextCorrection.uiFontType = cmbFontType.SelectedItem != null ? cmbFontType.SelectedItem.ToString() : cmbFontType.Text;
                    // The size is saved as text, whether it was picked from the list or typed.
                    _objCfgWfVRTextCorrection.uiFontSize = cmbFontSize.Text;
                    _objCfgWfVRTextCorrection.uiExport = BoolToUint(chkExptDoc.Checked);
                    // The selected VoiceRecognitionOutputFormat is stored as its numeric value.
                    _objCfgWfVRTextCorrection.uiExportFormat = (uint)cmbOutFormat.selectedFormat;

                    blnRet = CacheOptionManager.SetCfgWfVRTextCorrection(_objCfgWfVRTextCorrection) == Return.SUCCESS;
                }
            }

            return blnRet;
        }

        /// <summary>
        /// プロファイル毎の表示文言のセット
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            SetControls();
        }

        /// <summary>
        /// Options読み込み処理
        /// </summary>
        protected override void LoadOptions()
        {
            _blnDataLoading = true;

            if (CacheOptionManager.GetCfgWfVRTextCorrection(out _objCfgWfVRTextCorrection) == Return.SUCCESS)
            {

                if (_objCfgWfVRTextCorrection != null)
                {
                    chkFontEnable.Checked = UintToBool(_objCfgWfVRTextCorrection.uiFontEnable);
                    // Locks the finishing group according to GetLockCondition's result for the
                    // stored group and user strings.
                    grpFinishing.ControlLocked = GetLockCondition(_objCfgWfVRTextCorrection.strFinishingGroup, _objCfgWfVRTextCorrection.strFinishingUser);

                    bool blnExp = UintToBool(_objCfgWfVRTextCorrection.uiExport);
                    chkExptDoc.Checked = blnExp;

                    // The combo box gets the export flag along with the stored format, and
                    // SetOutFormatEnabled then matches its enabled state to the check box.
                    cmbOutFormat.SetSelectedFormat(blnExp, (VoiceRecognitionOutputFormat)_objCfgWfVRTextCorrection.uiExportFormat);
                    SetOutFormatEnabled();

                    // The font lists and their selections are built before SetFontEnabled sets the
                    // enabled state of both combo boxes.
                    CreateFontList(_objCfgWfVRTextCorrection.uiFontType, _objCfgWfVRTextCorrection.uiFontSize);
                    SetFontEnabled();

                }
            }
            else
            {
                Log.Output(Log.LogType.Error, "WorkflowTextCorrectionDetailUC", "LoadOptions", "OptionManagerにWorkflow/VoiceRecognitionのXML情報がない");
            }

            _blnDataLoading = false;
            base.LoadOptions();
        }

        /// <summary>
        /// フォントタイプ選択の喪失
        /// </summary>
        private void FontType_LostFocus(object sender, EventArgs e)
        {
            // List.Contains compares case-sensitively, so a typed "arial" is not found and is
            // replaced with "Arial".
            if(!fontNames.Contains(cmbFontType.Text))
            {
                cmbFontType.SelectedItem = "Arial";
            }
            ApplySetting();
        }

        /// <summary>
        /// フォントサイズ選択の喪失
        /// </summary>
        private void FontSize_LostFocus(object sender, EventArgs e)
        {
            float fontSize;
            if(float.TryParse(cmbFontSize.Text, out fontSize))
            {
                // Sizes from 8 to 72 inclusive are kept even if not listed, e.g. "13"; "7.5" or
                // "100" become "11".
                if(fontSize < 8 || fontSize > 72)
                {
                    cmbFontSize.SelectedItem = "11";
                }
            }
            else
            {
                // Text that does not parse as a number for the current culture, including empty
                // text, becomes "11".
                cmbFontSize.SelectedItem = "11";
            }
            ApplySetting();
        }

        /// <summary>
        /// 初期化ボローを押下した際のチェックボックス
        /// </summary>
        private void chkFontEnable_Click(object sender, EventArgs e)
        {
            // Wired to CheckedChanged, so this also runs when LoadOptions sets Checked.
            SetFontEnabled();
            ApplySetting();
        }

        /// <summary>
        /// コンボボックスのFontTypeとFontSizeの状態設定
        /// </summary>
        private void SetFontEnabled()
        {
            bool enabled = chkFontEnable.Checked;
            cmbFontType.Enabled = enabled;
            cmbFontSize.Enabled = enabled;
        }

        /// <summary>
        /// コンボボックスの出力形式の状態設定
        /// </summary>
        private void SetOutFormatEnabled()
        {
            bool enabled = chkExptDoc.Checked;
            lblOutFormat.Enabled = enabled;
            cmbOutFormat.Enabled = enabled;
        }

        /// <summary>
        /// 適用ボタンを押下可能にする
        /// </summary>
        private void control_ValueChanged(object sender, EventArgs e)
        {
            ApplySetting();
        }

        /// <summary>
        /// エクスポートのチェックボックスの設定
        /// </summary>
        private void chkExptDoc_Click(object sender, EventArgs e)
        {
            // Click is raised only by user input and not by setting Checked in code, which is why
            // LoadOptions calls SetOutFormatEnabled itself.
            SetOutFormatEnabled();
            ApplySetting();
        }

        /// <summary>
        /// フォントのリストを作る
        /// </summary>
        private void CreateFontList(string fontType, string fontSize)
        {
            //〜〜〜フォントタイプをセットする〜〜〜
            System.Drawing.Text.InstalledFontCollection ifc
               = new System.Drawing.Text.InstalledFontCollection();
            FontFamily[] fontFamilies = ifc.Families;

            fontNames.Clear();


            // A new list replaces the old one, so the array bound below and the list checked in
            // FontType_LostFocus hold the same names.
            fontNames = new List<string>();

            foreach (System.Drawing.FontFamily f in fontFamilies)
            {
                fontNames.Add(f.Name);
            }

            cmbFontType.DataSource = fontNames.ToArray();


            //〜〜〜フォントサイズをセットする〜〜〜

            cmbFontSize.DropDownWidth = 25;

            // Sizes are kept as strings, so stored sizes and typed text are compared as text.
            cmbFontSize.Items.AddRange(new object[]
                  { "8", "9", "10", "11", "12", "14", "16",
               "18", "20", "22", "24", "26",
               "28", "36", "48", "72" });

            //再生ファイル一覧で選択されたファイルにフォント設定情報を持っていたら

            if (!string.IsNullOrEmpty(fontType) && cmbFontType.Items.Contains(fontType))
            {
                // A stored family is selected only if it is installed; otherwise "Arial" is used.
                cmbFontType.SelectedItem = fontType;
            }
            else
            {
                cmbFontType.SelectedItem = "Arial";
            }

            // A stored size must exactly match a listed string, e.g. stored "13" is replaced with
            // "11".
            if (!string.IsNullOrEmpty(fontSize) && cmbFontSize.Items.Contains(fontSize))
            {
                cmbFontSize.SelectedItem = fontSize;
            }
            else
            {
                cmbFontSize.SelectedItem = "11";
            }
        }

        /// <summary>
        /// Openボタンを押下した場合の処理を行います。
        /// </summary>
        /// <param name="sender">リンクラベル</param>
        /// <param name="e">リンクラベル処理情報</param>
        private void DocumentFolderLink_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The folder lies under the user's Personal (Documents) folder, and Process.Start
            // opens it through the shell.
            string documentFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "DORVETRO Desktop App\\Document");
            Process.Start(documentFolder);
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.grpFinishing = new LockGroupBox();
            this.chkExptDoc = new CheckBox();
            this.cmbOutFormat = new VROutputFormatComboBox();
            this.lblOutFormat = new Label();
            this.chkFontEnable = new CheckBox();
            this.grpInitializingTCW = new LockGroupBox();
            this.cmbFontSize = new ComboBox();
            this.cmbFontType = new ComboBox();
            this.DocumentFolderLink = new LinkLabel();
            this.grpFinishing.SuspendLayout();
            this.grpInitializingTCW.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpFinishing
            // 
            this.grpFinishing.BackColor = Color.Transparent;
            this.grpFinishing.Controls.Add(this.chkExptDoc);
            this.grpFinishing.Controls.Add(this.cmbOutFormat);
            this.grpFinishing.Controls.Add(this.lblOutFormat);
            this.grpFinishing.ExecudeControls = new System.Collections.ArrayList();
            this.grpFinishing.Location = new Point(19, 135);
            this.grpFinishing.Name = "grpFinishing";
            this.grpFinishing.Size = new Size(600, 101);
            this.grpFinishing.TabIndex = 1;
            this.grpFinishing.TabStop = false;
            this.grpFinishing.Text = "finishing";
            // 
            // chkExptDoc
            // 
            this.chkExptDoc.Location = new Point(24, 20);
            this.chkExptDoc.Name = "chkExptDoc";
            this.chkExptDoc.Size = new Size(560, 31);
            this.chkExptDoc.TabIndex = 1;
            this.chkExptDoc.Text = "export";
            this.chkExptDoc.UseVisualStyleBackColor = true;
            this.chkExptDoc.Click += new EventHandler(this.chkExptDoc_Click);
            // 
            // cmbOutFormat
            // 
            this.cmbOutFormat.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbOutFormat.FormattingEnabled = true;
            this.cmbOutFormat.Location = new Point(198, 57);
            this.cmbOutFormat.Name = "cmbOutFormat";
            this.cmbOutFormat.Size = new Size(386, 23);
            this.cmbOutFormat.TabIndex = 3;
            this.cmbOutFormat.SelectedIndexChanged += new EventHandler(this.control_ValueChanged);
            // 
            // lblOutFormat
            // 
            this.lblOutFormat.Location = new Point(49, 54);
            this.lblOutFormat.Name = "lblOutFormat";
            this.lblOutFormat.Size = new Size(143, 21);
            this.lblOutFormat.TabIndex = 2;
            this.lblOutFormat.Text = "format";
            this.lblOutFormat.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // chkFontEnable
            // 
            this.chkFontEnable.Location = new Point(24, 11);
            this.chkFontEnable.Name = "chkFontEnable";
            this.chkFontEnable.Size = new Size(560, 39);
            this.chkFontEnable.TabIndex = 0;
            this.chkFontEnable.Text = "TCW";
            this.chkFontEnable.UseVisualStyleBackColor = true;
            this.chkFontEnable.CheckedChanged += new EventHandler(this.chkFontEnable_Click);
            // 
            // grpInitializingTCW
            // 
            this.grpInitializingTCW.BackColor = Color.Transparent;
            this.grpInitializingTCW.Controls.Add(this.cmbFontSize);
            this.grpInitializingTCW.Controls.Add(this.cmbFontType);
            this.grpInitializingTCW.Controls.Add(this.chkFontEnable);
            this.grpInitializingTCW.ExecudeControls = new System.Collections.ArrayList();
            this.grpInitializingTCW.Location = new Point(19, 23);
            this.grpInitializingTCW.Name = "grpInitializingTCW";
            this.grpInitializingTCW.Size = new Size(600, 94);
            this.grpInitializingTCW.TabIndex = 2;
            this.grpInitializingTCW.TabStop = false;
            this.grpInitializingTCW.Text = "Initializing TCW";
            // 
            // cmbFontSize
            // 
            this.cmbFontSize.FormattingEnabled = true;
            this.cmbFontSize.Location = new Point(278, 53);
            this.cmbFontSize.Name = "cmbFontSize";
            this.cmbFontSize.Size = new Size(74, 23);
            this.cmbFontSize.TabIndex = 4;
            this.cmbFontSize.SelectedIndexChanged += new EventHandler(this.control_ValueChanged);
            this.cmbFontSize.LostFocus += new EventHandler(this.FontSize_LostFocus);
            // 
            // cmbFontType
            // 
            this.cmbFontType.FormattingEnabled = true;
            this.cmbFontType.Location = new Point(52, 53);
            this.cmbFontType.Name = "cmbFontType";
            this.cmbFontType.Size = new Size(190, 23);
            this.cmbFontType.TabIndex = 3;
            this.cmbFontType.SelectedIndexChanged += new EventHandler(this.control_ValueChanged);
            this.cmbFontType.LostFocus += new EventHandler(this.FontType_LostFocus);
            // 
            // DocumentFolderLink
            // 
            this.DocumentFolderLink.Location = new Point(124, 248);
            this.DocumentFolderLink.Name = "DocumentFolderLink";
            this.DocumentFolderLink.Size = new Size(500, 15);
            this.DocumentFolderLink.TabIndex = 3;
            this.DocumentFolderLink.TabStop = true;
            this.DocumentFolderLink.Text = "Open Document Folder";
            this.DocumentFolderLink.TextAlign = ContentAlignment.MiddleRight;
            this.DocumentFolderLink.LinkClicked += new LinkLabelLinkClickedEventHandler(this.DocumentFolderLink_LinkClicked);
            // 
            // WorkflowTextCorrectionDetailUC
            // 
            this.Controls.Add(this.DocumentFolderLink);
            this.Controls.Add(this.grpInitializingTCW);
            this.Controls.Add(this.grpFinishing);
            this.Name = "WorkflowTextCorrectionDetailUC";
            this.grpFinishing.ResumeLayout(false);
            this.grpInitializingTCW.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
