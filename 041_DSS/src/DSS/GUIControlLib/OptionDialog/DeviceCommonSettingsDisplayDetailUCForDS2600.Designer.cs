namespace DSS.GUIControlLib.OptionDialog
{
    partial class DeviceCommonSettingsDisplayDetailUCForDS2600
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceCommonSettingsDisplayDetailUCForDS2600));
            this.chkUsePCSettings = new System.Windows.Forms.CheckBox();
            this.rbtDMY = new System.Windows.Forms.RadioButton();
            this.rbt12Hour = new System.Windows.Forms.RadioButton();
            this.cboLanguage = new System.Windows.Forms.ComboBox();
            this.rbt24Hour = new System.Windows.Forms.RadioButton();
            this.rbtMDY = new System.Windows.Forms.RadioButton();
            this.rbtYMD = new System.Windows.Forms.RadioButton();
            this.grpLEDMode = new LockGroupBox();
            this.rbtLEDModeOff = new System.Windows.Forms.RadioButton();
            this.rbtLEDModeOn = new System.Windows.Forms.RadioButton();
            this.grpBacklight = new LockGroupBox();
            this.grpBrightness = new LockGroupBox();
            this.nudBrightness = new System.Windows.Forms.NumericUpDown();
            this.grpDimLightTime = new LockGroupBox();
            this.cboDimLightTime = new System.Windows.Forms.ComboBox();
            this.grpLightingTime = new LockGroupBox();
            this.cboLightingTime = new System.Windows.Forms.ComboBox();
            this.grpLanguage = new LockGroupBox();
            this.grpClockFormat = new LockGroupBox();
            this.grpDateFormat = new LockGroupBox();
            this.grpLEDMode.SuspendLayout();
            this.grpBacklight.SuspendLayout();
            this.grpBrightness.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).BeginInit();
            this.grpDimLightTime.SuspendLayout();
            this.grpLightingTime.SuspendLayout();
            this.grpLanguage.SuspendLayout();
            this.grpClockFormat.SuspendLayout();
            this.grpDateFormat.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkUsePCSettings
            // 
            this.chkUsePCSettings.AutoSize = true;
            this.chkUsePCSettings.Location = new System.Drawing.Point(15, 45);
            this.chkUsePCSettings.Name = "chkUsePCSettings";
            this.chkUsePCSettings.Size = new System.Drawing.Size(126, 19);
            this.chkUsePCSettings.TabIndex = 3;
            this.chkUsePCSettings.Text = "PC設定を使用する_";
            this.chkUsePCSettings.UseVisualStyleBackColor = true;
            this.chkUsePCSettings.CheckedChanged += new System.EventHandler(this.chkUsePCSettings_CheckedChanged);
            // 
            // rbtDMY
            // 
            this.rbtDMY.AutoSize = true;
            this.rbtDMY.Location = new System.Drawing.Point(165, 20);
            this.rbtDMY.Name = "rbtDMY";
            this.rbtDMY.Size = new System.Drawing.Size(63, 19);
            this.rbtDMY.TabIndex = 2;
            this.rbtDMY.Text = "D.M.Y_";
            this.rbtDMY.UseVisualStyleBackColor = true;
            this.rbtDMY.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbt12Hour
            // 
            this.rbt12Hour.AutoSize = true;
            this.rbt12Hour.Checked = true;
            this.rbt12Hour.Location = new System.Drawing.Point(15, 20);
            this.rbt12Hour.Name = "rbt12Hour";
            this.rbt12Hour.Size = new System.Drawing.Size(53, 19);
            this.rbt12Hour.TabIndex = 0;
            this.rbt12Hour.TabStop = true;
            this.rbt12Hour.Text = "12h_";
            this.rbt12Hour.UseVisualStyleBackColor = true;
            this.rbt12Hour.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // cboLanguage
            // 
            this.cboLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLanguage.FormattingEnabled = true;
            this.cboLanguage.Location = new System.Drawing.Point(20, 20);
            this.cboLanguage.Name = "cboLanguage";
            this.cboLanguage.Size = new System.Drawing.Size(197, 23);
            this.cboLanguage.TabIndex = 0;
            this.cboLanguage.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // rbt24Hour
            // 
            this.rbt24Hour.AutoSize = true;
            this.rbt24Hour.Location = new System.Drawing.Point(120, 20);
            this.rbt24Hour.Name = "rbt24Hour";
            this.rbt24Hour.Size = new System.Drawing.Size(53, 19);
            this.rbt24Hour.TabIndex = 1;
            this.rbt24Hour.Text = "24h_";
            this.rbt24Hour.UseVisualStyleBackColor = true;
            this.rbt24Hour.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtMDY
            // 
            this.rbtMDY.AutoSize = true;
            this.rbtMDY.Checked = true;
            this.rbtMDY.Location = new System.Drawing.Point(15, 20);
            this.rbtMDY.Name = "rbtMDY";
            this.rbtMDY.Size = new System.Drawing.Size(63, 19);
            this.rbtMDY.TabIndex = 0;
            this.rbtMDY.TabStop = true;
            this.rbtMDY.Text = "M.D.Y_";
            this.rbtMDY.UseVisualStyleBackColor = true;
            this.rbtMDY.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtYMD
            // 
            this.rbtYMD.AutoSize = true;
            this.rbtYMD.Location = new System.Drawing.Point(90, 20);
            this.rbtYMD.Name = "rbtYMD";
            this.rbtYMD.Size = new System.Drawing.Size(61, 19);
            this.rbtYMD.TabIndex = 1;
            this.rbtYMD.Text = "Y.M.D_";
            this.rbtYMD.UseVisualStyleBackColor = true;
            this.rbtYMD.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // grpLEDMode
            // 
            this.grpLEDMode.Controls.Add(this.rbtLEDModeOff);
            this.grpLEDMode.Controls.Add(this.rbtLEDModeOn);
            this.grpLEDMode.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpLEDMode.ExecudeControls")));
            this.grpLEDMode.Location = new System.Drawing.Point(8, 232);
            this.grpLEDMode.Name = "grpLEDMode";
            this.grpLEDMode.Size = new System.Drawing.Size(272, 50);
            this.grpLEDMode.TabIndex = 1;
            this.grpLEDMode.TabStop = false;
            this.grpLEDMode.Text = "LED_";
            // 
            // rbtLEDModeOff
            // 
            this.rbtLEDModeOff.AutoSize = true;
            this.rbtLEDModeOff.Location = new System.Drawing.Point(130, 20);
            this.rbtLEDModeOff.Name = "rbtLEDModeOff";
            this.rbtLEDModeOff.Size = new System.Drawing.Size(55, 19);
            this.rbtLEDModeOff.TabIndex = 1;
            this.rbtLEDModeOff.Text = "OFF_";
            this.rbtLEDModeOff.UseVisualStyleBackColor = true;
            this.rbtLEDModeOff.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtLEDModeOn
            // 
            this.rbtLEDModeOn.AutoSize = true;
            this.rbtLEDModeOn.Checked = true;
            this.rbtLEDModeOn.Location = new System.Drawing.Point(15, 20);
            this.rbtLEDModeOn.Name = "rbtLEDModeOn";
            this.rbtLEDModeOn.Size = new System.Drawing.Size(50, 19);
            this.rbtLEDModeOn.TabIndex = 0;
            this.rbtLEDModeOn.TabStop = true;
            this.rbtLEDModeOn.Text = "ON_";
            this.rbtLEDModeOn.UseVisualStyleBackColor = true;
            this.rbtLEDModeOn.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // grpBacklight
            // 
            this.grpBacklight.Controls.Add(this.grpBrightness);
            this.grpBacklight.Controls.Add(this.grpDimLightTime);
            this.grpBacklight.Controls.Add(this.grpLightingTime);
            this.grpBacklight.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpBacklight.ExecudeControls")));
            this.grpBacklight.Location = new System.Drawing.Point(8, 5);
            this.grpBacklight.Name = "grpBacklight";
            this.grpBacklight.Size = new System.Drawing.Size(272, 221);
            this.grpBacklight.TabIndex = 0;
            this.grpBacklight.TabStop = false;
            this.grpBacklight.Text = "バックライト_";
            // 
            // grpBrightness
            // 
            this.grpBrightness.Controls.Add(this.nudBrightness);
            this.grpBrightness.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpBrightness.ExecudeControls")));
            this.grpBrightness.Location = new System.Drawing.Point(8, 152);
            this.grpBrightness.Name = "grpBrightness";
            this.grpBrightness.Size = new System.Drawing.Size(256, 56);
            this.grpBrightness.TabIndex = 2;
            this.grpBrightness.TabStop = false;
            this.grpBrightness.Text = "Brightness_";
            // 
            // nudBrightness
            // 
            this.nudBrightness.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.nudBrightness.Location = new System.Drawing.Point(16, 25);
            this.nudBrightness.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudBrightness.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBrightness.Name = "nudBrightness";
            this.nudBrightness.Size = new System.Drawing.Size(56, 21);
            this.nudBrightness.TabIndex = 0;
            this.nudBrightness.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudBrightness.ValueChanged += new System.EventHandler(this.nudBrightness_ValueChanged);
            this.nudBrightness.Leave += new System.EventHandler(this.nudBrightness_Leave);
            // 
            // grpDimLightTime
            // 
            this.grpDimLightTime.Controls.Add(this.cboDimLightTime);
            this.grpDimLightTime.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpDimLightTime.ExecudeControls")));
            this.grpDimLightTime.Location = new System.Drawing.Point(8, 88);
            this.grpDimLightTime.Name = "grpDimLightTime";
            this.grpDimLightTime.Size = new System.Drawing.Size(256, 56);
            this.grpDimLightTime.TabIndex = 1;
            this.grpDimLightTime.TabStop = false;
            this.grpDimLightTime.Text = "Dim Light Time_";
            // 
            // cboDimLightTime
            // 
            this.cboDimLightTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDimLightTime.FormattingEnabled = true;
            this.cboDimLightTime.Location = new System.Drawing.Point(16, 24);
            this.cboDimLightTime.Name = "cboDimLightTime";
            this.cboDimLightTime.Size = new System.Drawing.Size(184, 23);
            this.cboDimLightTime.TabIndex = 0;
            // 
            // grpLightingTime
            // 
            this.grpLightingTime.Controls.Add(this.cboLightingTime);
            this.grpLightingTime.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpLightingTime.ExecudeControls")));
            this.grpLightingTime.Location = new System.Drawing.Point(8, 24);
            this.grpLightingTime.Name = "grpLightingTime";
            this.grpLightingTime.Size = new System.Drawing.Size(256, 56);
            this.grpLightingTime.TabIndex = 0;
            this.grpLightingTime.TabStop = false;
            this.grpLightingTime.Text = "Lighting Time_";
            // 
            // cboLightingTime
            // 
            this.cboLightingTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLightingTime.FormattingEnabled = true;
            this.cboLightingTime.Location = new System.Drawing.Point(16, 24);
            this.cboLightingTime.Name = "cboLightingTime";
            this.cboLightingTime.Size = new System.Drawing.Size(184, 23);
            this.cboLightingTime.TabIndex = 0;
            this.cboLightingTime.SelectedIndexChanged += new System.EventHandler(this.comboBox_SelectedIndexChanged);
            // 
            // grpLanguage
            // 
            this.grpLanguage.Controls.Add(this.cboLanguage);
            this.grpLanguage.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpLanguage.ExecudeControls")));
            this.grpLanguage.Location = new System.Drawing.Point(289, 144);
            this.grpLanguage.Name = "grpLanguage";
            this.grpLanguage.Size = new System.Drawing.Size(260, 55);
            this.grpLanguage.TabIndex = 4;
            this.grpLanguage.TabStop = false;
            this.grpLanguage.Text = "言語_";
            // 
            // grpClockFormat
            // 
            this.grpClockFormat.Controls.Add(this.rbt24Hour);
            this.grpClockFormat.Controls.Add(this.rbt12Hour);
            this.grpClockFormat.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpClockFormat.ExecudeControls")));
            this.grpClockFormat.Location = new System.Drawing.Point(289, 86);
            this.grpClockFormat.Name = "grpClockFormat";
            this.grpClockFormat.Size = new System.Drawing.Size(260, 50);
            this.grpClockFormat.TabIndex = 3;
            this.grpClockFormat.TabStop = false;
            this.grpClockFormat.Text = "時計の表示_";
            // 
            // grpDateFormat
            // 
            this.grpDateFormat.Controls.Add(this.chkUsePCSettings);
            this.grpDateFormat.Controls.Add(this.rbtDMY);
            this.grpDateFormat.Controls.Add(this.rbtMDY);
            this.grpDateFormat.Controls.Add(this.rbtYMD);
            this.grpDateFormat.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpDateFormat.ExecudeControls")));
            this.grpDateFormat.Location = new System.Drawing.Point(289, 5);
            this.grpDateFormat.Name = "grpDateFormat";
            this.grpDateFormat.Size = new System.Drawing.Size(260, 75);
            this.grpDateFormat.TabIndex = 2;
            this.grpDateFormat.TabStop = false;
            this.grpDateFormat.Text = "日付形式_";
            // 
            // DeviceCommonSettingsDisplayDetailUCForDS2600
            // 
            this.Controls.Add(this.grpLEDMode);
            this.Controls.Add(this.grpBacklight);
            this.Controls.Add(this.grpLanguage);
            this.Controls.Add(this.grpClockFormat);
            this.Controls.Add(this.grpDateFormat);
            this.Name = "DeviceCommonSettingsDisplayDetailUCForDS2600";
            this.grpLEDMode.ResumeLayout(false);
            this.grpLEDMode.PerformLayout();
            this.grpBacklight.ResumeLayout(false);
            this.grpBrightness.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.nudBrightness)).EndInit();
            this.grpDimLightTime.ResumeLayout(false);
            this.grpLightingTime.ResumeLayout(false);
            this.grpLanguage.ResumeLayout(false);
            this.grpClockFormat.ResumeLayout(false);
            this.grpClockFormat.PerformLayout();
            this.grpDateFormat.ResumeLayout(false);
            this.grpDateFormat.PerformLayout();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.CheckBox chkUsePCSettings;
        private System.Windows.Forms.RadioButton rbtDMY;
        private System.Windows.Forms.RadioButton rbt12Hour;
        private System.Windows.Forms.ComboBox cboLanguage;
        private System.Windows.Forms.RadioButton rbt24Hour;
        private System.Windows.Forms.RadioButton rbtMDY;
        private System.Windows.Forms.RadioButton rbtYMD;
        private LockGroupBox grpLEDMode;
        private System.Windows.Forms.RadioButton rbtLEDModeOff;
        private System.Windows.Forms.RadioButton rbtLEDModeOn;
        private LockGroupBox grpBacklight;
        private LockGroupBox grpLanguage;
        private LockGroupBox grpClockFormat;
        private LockGroupBox grpDateFormat;
        private LockGroupBox grpDimLightTime;
        private System.Windows.Forms.ComboBox cboDimLightTime;
        private LockGroupBox grpLightingTime;
        private System.Windows.Forms.ComboBox cboLightingTime;
        private LockGroupBox grpBrightness;
        private System.Windows.Forms.NumericUpDown nudBrightness;
    }
}
