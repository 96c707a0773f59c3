namespace DSS.GUIControlLib.OptionDialog
{
    partial class UserSettingsGeneralDetailUC
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.grpDictationColor = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.lblDictationColor = new System.Windows.Forms.Label();
            this.cboInProgress = new DSS.GUIControlLib.OptionDialog.ImageComboBox();
            this.btnInProgress = new System.Windows.Forms.Button();
            this.btnHighPriority = new System.Windows.Forms.Button();
            this.btnNew = new System.Windows.Forms.Button();
            this.lblInProgress = new System.Windows.Forms.Label();
            this.cboNew = new DSS.GUIControlLib.OptionDialog.ImageComboBox();
            this.lblNew = new System.Windows.Forms.Label();
            this.lblBorder = new System.Windows.Forms.Label();
            this.cboPending = new DSS.GUIControlLib.OptionDialog.ImageComboBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnPending = new System.Windows.Forms.Button();
            this.btnFinished = new System.Windows.Forms.Button();
            this.cboHighPriority = new DSS.GUIControlLib.OptionDialog.ImageComboBox();
            this.cboFinished = new DSS.GUIControlLib.OptionDialog.ImageComboBox();
            this.lblFinished = new System.Windows.Forms.Label();
            this.lblPending = new System.Windows.Forms.Label();
            this.lblHighPriority = new System.Windows.Forms.Label();
            this.cboLanguage = new System.Windows.Forms.ComboBox();
            this.grpLanguageSelection = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.lblLanguageSelect = new System.Windows.Forms.Label();
            this.lblLanguageSelectionInformation = new System.Windows.Forms.Label();
            this.grpSystemSound = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.chkSystemSound = new System.Windows.Forms.CheckBox();
            this.grpDictationColor.SuspendLayout();
            this.grpLanguageSelection.SuspendLayout();
            this.grpSystemSound.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDictationColor
            // 
            this.grpDictationColor.Controls.Add(this.lblDictationColor);
            this.grpDictationColor.Controls.Add(this.cboInProgress);
            this.grpDictationColor.Controls.Add(this.btnInProgress);
            this.grpDictationColor.Controls.Add(this.btnHighPriority);
            this.grpDictationColor.Controls.Add(this.btnNew);
            this.grpDictationColor.Controls.Add(this.lblInProgress);
            this.grpDictationColor.Controls.Add(this.cboNew);
            this.grpDictationColor.Controls.Add(this.lblNew);
            this.grpDictationColor.Controls.Add(this.lblBorder);
            this.grpDictationColor.Controls.Add(this.cboPending);
            this.grpDictationColor.Controls.Add(this.btnReset);
            this.grpDictationColor.Controls.Add(this.btnPending);
            this.grpDictationColor.Controls.Add(this.btnFinished);
            this.grpDictationColor.Controls.Add(this.cboHighPriority);
            this.grpDictationColor.Controls.Add(this.cboFinished);
            this.grpDictationColor.Controls.Add(this.lblFinished);
            this.grpDictationColor.Controls.Add(this.lblPending);
            this.grpDictationColor.Controls.Add(this.lblHighPriority);
            this.grpDictationColor.ExecudeControls = new System.Collections.ArrayList();
            this.grpDictationColor.Location = new System.Drawing.Point(16, 96);
            this.grpDictationColor.Name = "grpDictationColor";
            this.grpDictationColor.Size = new System.Drawing.Size(600, 246);
            this.grpDictationColor.TabIndex = 1;
            this.grpDictationColor.TabStop = false;
            // 
            // lblDictationColor
            // 
            this.lblDictationColor.Location = new System.Drawing.Point(16, 200);
            this.lblDictationColor.Name = "lblDictationColor";
            this.lblDictationColor.Size = new System.Drawing.Size(336, 33);
            this.lblDictationColor.TabIndex = 16;
            this.lblDictationColor.Text = "label1";
            // 
            // cboInProgress
            // 
            this.cboInProgress.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboInProgress.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboInProgress.FormattingEnabled = true;
            this.cboInProgress.Location = new System.Drawing.Point(155, 85);
            this.cboInProgress.Name = "cboInProgress";
            this.cboInProgress.Size = new System.Drawing.Size(197, 22);
            this.cboInProgress.TabIndex = 7;
            this.cboInProgress.SelectedIndexChanged += new System.EventHandler(this.cboInProgress_SelectedIndexChanged);
            // 
            // btnInProgress
            // 
            this.btnInProgress.AutoSize = true;
            this.btnInProgress.Location = new System.Drawing.Point(371, 84);
            this.btnInProgress.Name = "btnInProgress";
            this.btnInProgress.Size = new System.Drawing.Size(90, 23);
            this.btnInProgress.TabIndex = 8;
            this.btnInProgress.UseVisualStyleBackColor = true;
            this.btnInProgress.Click += new System.EventHandler(this.btnInProgress_Click);
            // 
            // btnHighPriority
            // 
            this.btnHighPriority.AutoSize = true;
            this.btnHighPriority.Location = new System.Drawing.Point(371, 20);
            this.btnHighPriority.Name = "btnHighPriority";
            this.btnHighPriority.Size = new System.Drawing.Size(90, 23);
            this.btnHighPriority.TabIndex = 2;
            this.btnHighPriority.UseVisualStyleBackColor = true;
            this.btnHighPriority.Click += new System.EventHandler(this.btnHighPriority_Click);
            // 
            // btnNew
            // 
            this.btnNew.AutoSize = true;
            this.btnNew.Location = new System.Drawing.Point(371, 52);
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new System.Drawing.Size(90, 23);
            this.btnNew.TabIndex = 5;
            this.btnNew.UseVisualStyleBackColor = true;
            this.btnNew.Click += new System.EventHandler(this.btnNew_Click);
            // 
            // lblInProgress
            // 
            this.lblInProgress.AutoSize = true;
            this.lblInProgress.Location = new System.Drawing.Point(16, 88);
            this.lblInProgress.Name = "lblInProgress";
            this.lblInProgress.Size = new System.Drawing.Size(81, 15);
            this.lblInProgress.TabIndex = 6;
            this.lblInProgress.Text = "lblInProgress";
            // 
            // cboNew
            // 
            this.cboNew.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboNew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboNew.FormattingEnabled = true;
            this.cboNew.Location = new System.Drawing.Point(155, 53);
            this.cboNew.Name = "cboNew";
            this.cboNew.Size = new System.Drawing.Size(197, 22);
            this.cboNew.TabIndex = 4;
            this.cboNew.SelectedIndexChanged += new System.EventHandler(this.cboNew_SelectedIndexChanged);
            // 
            // lblNew
            // 
            this.lblNew.AutoSize = true;
            this.lblNew.Location = new System.Drawing.Point(16, 56);
            this.lblNew.Name = "lblNew";
            this.lblNew.Size = new System.Drawing.Size(45, 15);
            this.lblNew.TabIndex = 3;
            this.lblNew.Text = "lblNew";
            // 
            // lblBorder
            // 
            this.lblBorder.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblBorder.Location = new System.Drawing.Point(18, 184);
            this.lblBorder.Name = "lblBorder";
            this.lblBorder.Size = new System.Drawing.Size(496, 3);
            this.lblBorder.TabIndex = 15;
            // 
            // cboPending
            // 
            this.cboPending.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboPending.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPending.FormattingEnabled = true;
            this.cboPending.Location = new System.Drawing.Point(155, 117);
            this.cboPending.Name = "cboPending";
            this.cboPending.Size = new System.Drawing.Size(197, 22);
            this.cboPending.TabIndex = 10;
            this.cboPending.SelectedIndexChanged += new System.EventHandler(this.cboPending_SelectedIndexChanged);
            // 
            // btnReset
            // 
            this.btnReset.AutoSize = true;
            this.btnReset.Location = new System.Drawing.Point(371, 196);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(90, 23);
            this.btnReset.TabIndex = 17;
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnPending
            // 
            this.btnPending.AutoSize = true;
            this.btnPending.Location = new System.Drawing.Point(371, 116);
            this.btnPending.Name = "btnPending";
            this.btnPending.Size = new System.Drawing.Size(90, 23);
            this.btnPending.TabIndex = 11;
            this.btnPending.UseVisualStyleBackColor = true;
            this.btnPending.Click += new System.EventHandler(this.btnPending_Click);
            // 
            // btnFinished
            // 
            this.btnFinished.AutoSize = true;
            this.btnFinished.Location = new System.Drawing.Point(371, 148);
            this.btnFinished.Name = "btnFinished";
            this.btnFinished.Size = new System.Drawing.Size(90, 23);
            this.btnFinished.TabIndex = 14;
            this.btnFinished.UseVisualStyleBackColor = true;
            this.btnFinished.Click += new System.EventHandler(this.btnFinished_Click);
            // 
            // cboHighPriority
            // 
            this.cboHighPriority.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboHighPriority.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboHighPriority.FormattingEnabled = true;
            this.cboHighPriority.Location = new System.Drawing.Point(155, 21);
            this.cboHighPriority.Name = "cboHighPriority";
            this.cboHighPriority.Size = new System.Drawing.Size(197, 22);
            this.cboHighPriority.TabIndex = 1;
            this.cboHighPriority.SelectedIndexChanged += new System.EventHandler(this.cboHighPriority_SelectedIndexChanged);
            // 
            // cboFinished
            // 
            this.cboFinished.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboFinished.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFinished.FormattingEnabled = true;
            this.cboFinished.Location = new System.Drawing.Point(155, 149);
            this.cboFinished.Name = "cboFinished";
            this.cboFinished.Size = new System.Drawing.Size(197, 22);
            this.cboFinished.TabIndex = 13;
            this.cboFinished.SelectedIndexChanged += new System.EventHandler(this.cboFinished_SelectedIndexChanged);
            // 
            // lblFinished
            // 
            this.lblFinished.AutoSize = true;
            this.lblFinished.Location = new System.Drawing.Point(16, 152);
            this.lblFinished.Name = "lblFinished";
            this.lblFinished.Size = new System.Drawing.Size(68, 15);
            this.lblFinished.TabIndex = 12;
            this.lblFinished.Text = "lblFinished";
            // 
            // lblPending
            // 
            this.lblPending.AutoSize = true;
            this.lblPending.Location = new System.Drawing.Point(16, 120);
            this.lblPending.Name = "lblPending";
            this.lblPending.Size = new System.Drawing.Size(66, 15);
            this.lblPending.TabIndex = 9;
            this.lblPending.Text = "lblPending";
            // 
            // lblHighPriority
            // 
            this.lblHighPriority.AutoSize = true;
            this.lblHighPriority.Location = new System.Drawing.Point(16, 24);
            this.lblHighPriority.Name = "lblHighPriority";
            this.lblHighPriority.Size = new System.Drawing.Size(83, 15);
            this.lblHighPriority.TabIndex = 0;
            this.lblHighPriority.Text = "lblHighPriority";
            // 
            // cboLanguage
            // 
            this.cboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLanguage.FormattingEnabled = true;
            this.cboLanguage.Location = new System.Drawing.Point(160, 42);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new System.Drawing.Size(121, 23);
            this.cboLanguage.TabIndex = 2;
            this.cboLanguage.DropDown += new System.EventHandler(this.cboLanguage_DropDown);
            this.cboLanguage.SelectedIndexChanged += new System.EventHandler(this.cboLanguage_SelectedIndexChanged);
            this.cboLanguage.DropDownClosed += new System.EventHandler(this.cboLanguage_DropDownClosed);
            // 
            // grpLanguageSelection
            // 
            this.grpLanguageSelection.Controls.Add(this.cboLanguage);
            this.grpLanguageSelection.Controls.Add(this.lblLanguageSelect);
            this.grpLanguageSelection.Controls.Add(this.lblLanguageSelectionInformation);
            this.grpLanguageSelection.ExecudeControls = new System.Collections.ArrayList();
            this.grpLanguageSelection.Location = new System.Drawing.Point(16, 8);
            this.grpLanguageSelection.Name = "grpLanguageSelection";
            this.grpLanguageSelection.Size = new System.Drawing.Size(600, 75);
            this.grpLanguageSelection.TabIndex = 0;
            this.grpLanguageSelection.TabStop = false;
            // 
            // lblLanguageSelect
            // 
            this.lblLanguageSelect.AutoSize = true;
            this.lblLanguageSelect.Location = new System.Drawing.Point(24, 45);
            this.lblLanguageSelect.Name = "lblLanguageSelect";
            this.lblLanguageSelect.Size = new System.Drawing.Size(110, 15);
            this.lblLanguageSelect.TabIndex = 1;
            this.lblLanguageSelect.Text = "lblLanguageSelect";
            // 
            // lblLanguageSelectionInformation
            // 
            this.lblLanguageSelectionInformation.AutoSize = true;
            this.lblLanguageSelectionInformation.Location = new System.Drawing.Point(16, 24);
            this.lblLanguageSelectionInformation.Name = "lblLanguageSelectionInformation";
            this.lblLanguageSelectionInformation.Size = new System.Drawing.Size(189, 15);
            this.lblLanguageSelectionInformation.TabIndex = 0;
            this.lblLanguageSelectionInformation.Text = "lblLanguageSelectionInformation";
            // 
            // grpSystemSound
            // 
            this.grpSystemSound.Controls.Add(this.chkSystemSound);
            this.grpSystemSound.ExecudeControls = new System.Collections.ArrayList();
            this.grpSystemSound.Location = new System.Drawing.Point(16, 352);
            this.grpSystemSound.Name = "grpSystemSound";
            this.grpSystemSound.Size = new System.Drawing.Size(600, 62);
            this.grpSystemSound.TabIndex = 2;
            this.grpSystemSound.TabStop = false;
            this.grpSystemSound.Text = "system sound";
            // 
            // chkSystemSound
            // 
            this.chkSystemSound.Location = new System.Drawing.Point(24, 20);
            this.chkSystemSound.Name = "chkSystemSound";
            this.chkSystemSound.Size = new System.Drawing.Size(560, 38);
            this.chkSystemSound.TabIndex = 0;
            this.chkSystemSound.Text = "systemsound";
            this.chkSystemSound.UseVisualStyleBackColor = true;
            this.chkSystemSound.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
            // 
            // UserSettingsGeneralDetailUC
            // 
            this.Controls.Add(this.grpSystemSound);
            this.Controls.Add(this.grpDictationColor);
            this.Controls.Add(this.grpLanguageSelection);
            this.Name = "UserSettingsGeneralDetailUC";
            this.grpDictationColor.ResumeLayout(false);
            this.grpDictationColor.PerformLayout();
            this.grpLanguageSelection.ResumeLayout(false);
            this.grpLanguageSelection.PerformLayout();
            this.grpSystemSound.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private LockGroupBox grpDictationColor;
        private System.Windows.Forms.Button btnReset;
        private System.Windows.Forms.Button btnFinished;
        private System.Windows.Forms.Button btnPending;
        private System.Windows.Forms.Button btnHighPriority;
        private ImageComboBox cboHighPriority;
        private ImageComboBox cboPending;
        private ImageComboBox cboFinished;
        private System.Windows.Forms.Label lblFinished;
        private System.Windows.Forms.Label lblPending;
        private System.Windows.Forms.Label lblHighPriority;
        private System.Windows.Forms.ComboBox cboLanguage;
        private LockGroupBox grpLanguageSelection;
        private System.Windows.Forms.Label lblLanguageSelect;
        private System.Windows.Forms.Label lblLanguageSelectionInformation;
        private System.Windows.Forms.Label lblBorder;
        private System.Windows.Forms.Label lblInProgress;
        private System.Windows.Forms.Label lblNew;
        private System.Windows.Forms.Label lblDictationColor;
        private System.Windows.Forms.Button btnInProgress;
        private System.Windows.Forms.Button btnNew;
        private ImageComboBox cboInProgress;
        private ImageComboBox cboNew;
        private LockGroupBox grpSystemSound;
        private System.Windows.Forms.CheckBox chkSystemSound;
    }
}
