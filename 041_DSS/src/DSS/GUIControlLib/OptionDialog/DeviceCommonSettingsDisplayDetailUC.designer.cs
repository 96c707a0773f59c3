namespace DSS.GUIControlLib.OptionDialog
{
    partial class DeviceCommonSettingsDisplayDetailUC
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceCommonSettingsDisplayDetailUC));
            this.grpLEDMode = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.rbtLEDModeOn = new System.Windows.Forms.RadioButton();
            this.rbtLEDModeOff = new System.Windows.Forms.RadioButton();
            this.grpBackLight = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.rbtBacklightOn = new System.Windows.Forms.RadioButton();
            this.rbtBacklightOff = new System.Windows.Forms.RadioButton();
            this.grpContrast = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.lblLight = new System.Windows.Forms.Label();
            this.lblDark = new System.Windows.Forms.Label();
            this.tkbContrast = new System.Windows.Forms.TrackBar();
            this.grpLanguage = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.cboLanguage = new System.Windows.Forms.ComboBox();
            this.grpClockFormat = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.rbt12Hour = new System.Windows.Forms.RadioButton();
            this.rbt24Hour = new System.Windows.Forms.RadioButton();
            this.grpDateFormat = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.chkUsePCSettings = new System.Windows.Forms.CheckBox();
            this.rbtMDY = new System.Windows.Forms.RadioButton();
            this.rbtDMY = new System.Windows.Forms.RadioButton();
            this.rbtYMD = new System.Windows.Forms.RadioButton();
            this.grpLEDMode.SuspendLayout();
            this.grpBackLight.SuspendLayout();
            this.grpContrast.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tkbContrast)).BeginInit();
            this.grpLanguage.SuspendLayout();
            this.grpClockFormat.SuspendLayout();
            this.grpDateFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpLEDMode
            // 
            this.grpLEDMode.Controls.Add(this.rbtLEDModeOn);
            this.grpLEDMode.Controls.Add(this.rbtLEDModeOff);
            this.grpLEDMode.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpLEDMode.ExecudeControls")));
            this.grpLEDMode.Location = new System.Drawing.Point(16, 80);
            this.grpLEDMode.Name = "grpLEDMode";
            this.grpLEDMode.Size = new System.Drawing.Size(280, 56);
            this.grpLEDMode.TabIndex = 1;
            this.grpLEDMode.TabStop = false;
            // 
            // rbtLEDModeOn
            // 
            this.rbtLEDModeOn.AutoSize = true;
            this.rbtLEDModeOn.Checked = true;
            this.rbtLEDModeOn.Location = new System.Drawing.Point(24, 24);
            this.rbtLEDModeOn.Name = "rbtLEDModeOn";
            this.rbtLEDModeOn.Size = new System.Drawing.Size(14, 13);
            this.rbtLEDModeOn.TabIndex = 0;
            this.rbtLEDModeOn.TabStop = true;
            this.rbtLEDModeOn.UseVisualStyleBackColor = true;
            this.rbtLEDModeOn.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtLEDModeOff
            // 
            this.rbtLEDModeOff.AutoSize = true;
            this.rbtLEDModeOff.Location = new System.Drawing.Point(152, 24);
            this.rbtLEDModeOff.Name = "rbtLEDModeOff";
            this.rbtLEDModeOff.Size = new System.Drawing.Size(14, 13);
            this.rbtLEDModeOff.TabIndex = 1;
            this.rbtLEDModeOff.UseVisualStyleBackColor = true;
            this.rbtLEDModeOff.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // grpBackLight
            // 
            this.grpBackLight.Controls.Add(this.rbtBacklightOn);
            this.grpBackLight.Controls.Add(this.rbtBacklightOff);
            this.grpBackLight.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpBackLight.ExecudeControls")));
            this.grpBackLight.Location = new System.Drawing.Point(16, 8);
            this.grpBackLight.Name = "grpBackLight";
            this.grpBackLight.Size = new System.Drawing.Size(280, 56);
            this.grpBackLight.TabIndex = 0;
            this.grpBackLight.TabStop = false;
            // 
            // rbtBacklightOn
            // 
            this.rbtBacklightOn.AutoSize = true;
            this.rbtBacklightOn.Checked = true;
            this.rbtBacklightOn.Location = new System.Drawing.Point(24, 24);
            this.rbtBacklightOn.Name = "rbtBacklightOn";
            this.rbtBacklightOn.Size = new System.Drawing.Size(14, 13);
            this.rbtBacklightOn.TabIndex = 0;
            this.rbtBacklightOn.TabStop = true;
            this.rbtBacklightOn.UseVisualStyleBackColor = true;
            this.rbtBacklightOn.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtBacklightOff
            // 
            this.rbtBacklightOff.AutoSize = true;
            this.rbtBacklightOff.Location = new System.Drawing.Point(153, 24);
            this.rbtBacklightOff.Name = "rbtBacklightOff";
            this.rbtBacklightOff.Size = new System.Drawing.Size(14, 13);
            this.rbtBacklightOff.TabIndex = 1;
            this.rbtBacklightOff.UseVisualStyleBackColor = true;
            this.rbtBacklightOff.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // grpContrast
            // 
            this.grpContrast.Controls.Add(this.lblLight);
            this.grpContrast.Controls.Add(this.lblDark);
            this.grpContrast.Controls.Add(this.tkbContrast);
            this.grpContrast.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpContrast.ExecudeControls")));
            this.grpContrast.Location = new System.Drawing.Point(16, 152);
            this.grpContrast.Name = "grpContrast";
            this.grpContrast.Size = new System.Drawing.Size(280, 88);
            this.grpContrast.TabIndex = 2;
            this.grpContrast.TabStop = false;
            // 
            // lblLight
            // 
            this.lblLight.AutoSize = true;
            this.lblLight.Location = new System.Drawing.Point(24, 56);
            this.lblLight.Name = "lblLight";
            this.lblLight.Size = new System.Drawing.Size(47, 15);
            this.lblLight.TabIndex = 1;
            this.lblLight.Text = "lblLight";
            // 
            // lblDark
            // 
            this.lblDark.Location = new System.Drawing.Point(160, 56);
            this.lblDark.Name = "lblDark";
            this.lblDark.Size = new System.Drawing.Size(98, 16);
            this.lblDark.TabIndex = 2;
            this.lblDark.Text = "lblDark";
            this.lblDark.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // tkbContrast
            // 
            this.tkbContrast.LargeChange = 1;
            this.tkbContrast.Location = new System.Drawing.Point(24, 24);
            this.tkbContrast.Maximum = 12;
            this.tkbContrast.Minimum = 1;
            this.tkbContrast.Name = "tkbContrast";
            this.tkbContrast.Size = new System.Drawing.Size(240, 45);
            this.tkbContrast.TabIndex = 0;
            this.tkbContrast.Value = 5;
            this.tkbContrast.ValueChanged += new System.EventHandler(this.tkbContrast_ValueChanged);
            // 
            // grpLanguage
            // 
            this.grpLanguage.Controls.Add(this.cboLanguage);
            this.grpLanguage.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpLanguage.ExecudeControls")));
            this.grpLanguage.Location = new System.Drawing.Point(320, 192);
            this.grpLanguage.Name = "grpLanguage";
            this.grpLanguage.Size = new System.Drawing.Size(280, 56);
            this.grpLanguage.TabIndex = 5;
            this.grpLanguage.TabStop = false;
            // 
            // cboLanguage
            // 
            this.cboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLanguage.FormattingEnabled = true;
            this.cboLanguage.Location = new System.Drawing.Point(24, 24);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new System.Drawing.Size(197, 23);
            this.cboLanguage.TabIndex = 0;
            this.cboLanguage.SelectedIndexChanged += new System.EventHandler(this.cboLanguage_SelectedIndexChanged);
            // 
            // grpClockFormat
            // 
            this.grpClockFormat.Controls.Add(this.rbt12Hour);
            this.grpClockFormat.Controls.Add(this.rbt24Hour);
            this.grpClockFormat.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpClockFormat.ExecudeControls")));
            this.grpClockFormat.Location = new System.Drawing.Point(320, 120);
            this.grpClockFormat.Name = "grpClockFormat";
            this.grpClockFormat.Size = new System.Drawing.Size(280, 56);
            this.grpClockFormat.TabIndex = 4;
            this.grpClockFormat.TabStop = false;
            // 
            // rbt12Hour
            // 
            this.rbt12Hour.AutoSize = true;
            this.rbt12Hour.Checked = true;
            this.rbt12Hour.Location = new System.Drawing.Point(24, 24);
            this.rbt12Hour.Name = "rbt12Hour";
            this.rbt12Hour.Size = new System.Drawing.Size(14, 13);
            this.rbt12Hour.TabIndex = 0;
            this.rbt12Hour.TabStop = true;
            this.rbt12Hour.UseVisualStyleBackColor = true;
            this.rbt12Hour.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbt24Hour
            // 
            this.rbt24Hour.AutoSize = true;
            this.rbt24Hour.Location = new System.Drawing.Point(150, 24);
            this.rbt24Hour.Name = "rbt24Hour";
            this.rbt24Hour.Size = new System.Drawing.Size(14, 13);
            this.rbt24Hour.TabIndex = 1;
            this.rbt24Hour.UseVisualStyleBackColor = true;
            this.rbt24Hour.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // grpDateFormat
            // 
            this.grpDateFormat.Controls.Add(this.chkUsePCSettings);
            this.grpDateFormat.Controls.Add(this.rbtMDY);
            this.grpDateFormat.Controls.Add(this.rbtDMY);
            this.grpDateFormat.Controls.Add(this.rbtYMD);
            this.grpDateFormat.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpDateFormat.ExecudeControls")));
            this.grpDateFormat.Location = new System.Drawing.Point(320, 9);
            this.grpDateFormat.Name = "grpDateFormat";
            this.grpDateFormat.Size = new System.Drawing.Size(280, 95);
            this.grpDateFormat.TabIndex = 3;
            this.grpDateFormat.TabStop = false;
            // 
            // chkUsePCSettings
            // 
            this.chkUsePCSettings.Location = new System.Drawing.Point(32, 48);
            this.chkUsePCSettings.Name = "chkUsePCSettings";
            this.chkUsePCSettings.Size = new System.Drawing.Size(235, 38);
            this.chkUsePCSettings.TabIndex = 3;
            this.chkUsePCSettings.UseVisualStyleBackColor = true;
            this.chkUsePCSettings.CheckedChanged += new System.EventHandler(this.chkUsePCSettings_CheckedChanged);
            // 
            // rbtMDY
            // 
            this.rbtMDY.AutoSize = true;
            this.rbtMDY.Checked = true;
            this.rbtMDY.Location = new System.Drawing.Point(16, 24);
            this.rbtMDY.Name = "rbtMDY";
            this.rbtMDY.Size = new System.Drawing.Size(14, 13);
            this.rbtMDY.TabIndex = 0;
            this.rbtMDY.TabStop = true;
            this.rbtMDY.UseVisualStyleBackColor = true;
            this.rbtMDY.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtDMY
            // 
            this.rbtDMY.AutoSize = true;
            this.rbtDMY.Location = new System.Drawing.Point(192, 24);
            this.rbtDMY.Name = "rbtDMY";
            this.rbtDMY.Size = new System.Drawing.Size(14, 13);
            this.rbtDMY.TabIndex = 2;
            this.rbtDMY.UseVisualStyleBackColor = true;
            this.rbtDMY.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtYMD
            // 
            this.rbtYMD.AutoSize = true;
            this.rbtYMD.Location = new System.Drawing.Point(104, 24);
            this.rbtYMD.Name = "rbtYMD";
            this.rbtYMD.Size = new System.Drawing.Size(14, 13);
            this.rbtYMD.TabIndex = 1;
            this.rbtYMD.UseVisualStyleBackColor = true;
            this.rbtYMD.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // DeviceCommonSettingsDisplayDetailUC
            // 
            this.Controls.Add(this.grpLEDMode);
            this.Controls.Add(this.grpBackLight);
            this.Controls.Add(this.grpContrast);
            this.Controls.Add(this.grpLanguage);
            this.Controls.Add(this.grpClockFormat);
            this.Controls.Add(this.grpDateFormat);
            this.Name = "DeviceCommonSettingsDisplayDetailUC";
            this.grpLEDMode.ResumeLayout(false);
            this.grpLEDMode.PerformLayout();
            this.grpBackLight.ResumeLayout(false);
            this.grpBackLight.PerformLayout();
            this.grpContrast.ResumeLayout(false);
            this.grpContrast.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tkbContrast)).EndInit();
            this.grpLanguage.ResumeLayout(false);
            this.grpClockFormat.ResumeLayout(false);
            this.grpClockFormat.PerformLayout();
            this.grpDateFormat.ResumeLayout(false);
            this.grpDateFormat.PerformLayout();
            this.ResumeLayout(false);

        }
        private System.Windows.Forms.CheckBox chkUsePCSettings;
        private System.Windows.Forms.RadioButton rbtDMY;
        private System.Windows.Forms.Label lblDark;
        private System.Windows.Forms.Label lblLight;
        private System.Windows.Forms.TrackBar tkbContrast;
        private System.Windows.Forms.RadioButton rbt12Hour;
        private System.Windows.Forms.ComboBox cboLanguage;
        private System.Windows.Forms.RadioButton rbt24Hour;
        private System.Windows.Forms.RadioButton rbtMDY;
        private System.Windows.Forms.RadioButton rbtYMD;
        private LockGroupBox grpLEDMode;
        private System.Windows.Forms.RadioButton rbtLEDModeOff;
        private System.Windows.Forms.RadioButton rbtLEDModeOn;
        private LockGroupBox grpBackLight;
        private System.Windows.Forms.RadioButton rbtBacklightOff;
        private System.Windows.Forms.RadioButton rbtBacklightOn;
        private LockGroupBox grpContrast;
        private LockGroupBox grpLanguage;
        private LockGroupBox grpClockFormat;
        private LockGroupBox grpDateFormat;
       
        #endregion
    }
}
