namespace DSS.GUIControlLib.OptionDialog
{
    partial class DeviceRecordingDetailUCForDS2600
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceRecordingDetailUCForDS2600));
            this.grpVCVAMode = new LockGroupBox();
            this.rbtVCVAOFF = new System.Windows.Forms.RadioButton();
            this.rbtVCVAON = new System.Windows.Forms.RadioButton();
            this.grpMicrophoneMode = new LockGroupBox();
            this.cboMicrophoneMode = new System.Windows.Forms.ComboBox();
            this.lblMicrophoneModeExplanation = new System.Windows.Forms.Label();
            this.grpRecordingFormat = new LockGroupBox();
            this.cboRecordingModeAttributes = new System.Windows.Forms.ComboBox();
            this.cboRecordingModeFormat = new System.Windows.Forms.ComboBox();
            this.lblRecordingModeAttributes = new System.Windows.Forms.Label();
            this.lblRecordingModeFormat = new System.Windows.Forms.Label();
            this.grpMicSensitivity = new LockGroupBox();
            this.cboMicrophoneSensitivity = new System.Windows.Forms.ComboBox();
            this.grpVCVAMode.SuspendLayout();
            this.grpMicrophoneMode.SuspendLayout();
            this.grpRecordingFormat.SuspendLayout();
            this.grpMicSensitivity.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpVCVAMode
            // 
            this.grpVCVAMode.Controls.Add(this.rbtVCVAOFF);
            this.grpVCVAMode.Controls.Add(this.rbtVCVAON);
            this.grpVCVAMode.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpVCVAMode.ExecudeControls")));
            this.grpVCVAMode.Location = new System.Drawing.Point(8, 248);
            this.grpVCVAMode.Name = "grpVCVAMode";
            this.grpVCVAMode.Size = new System.Drawing.Size(360, 56);
            this.grpVCVAMode.TabIndex = 3;
            this.grpVCVAMode.TabStop = false;
            this.grpVCVAMode.Text = "VCVA Mode";
            // 
            // rbtVCVAOFF
            // 
            this.rbtVCVAOFF.AutoSize = true;
            this.rbtVCVAOFF.Location = new System.Drawing.Point(150, 24);
            this.rbtVCVAOFF.Name = "rbtVCVAOFF";
            this.rbtVCVAOFF.Size = new System.Drawing.Size(48, 19);
            this.rbtVCVAOFF.TabIndex = 1;
            this.rbtVCVAOFF.Text = "OFF";
            this.rbtVCVAOFF.UseVisualStyleBackColor = true;
            this.rbtVCVAOFF.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtVCVAON
            // 
            this.rbtVCVAON.AutoSize = true;
            this.rbtVCVAON.Checked = true;
            this.rbtVCVAON.Location = new System.Drawing.Point(24, 24);
            this.rbtVCVAON.Name = "rbtVCVAON";
            this.rbtVCVAON.Size = new System.Drawing.Size(43, 19);
            this.rbtVCVAON.TabIndex = 0;
            this.rbtVCVAON.TabStop = true;
            this.rbtVCVAON.Text = "ON";
            this.rbtVCVAON.UseVisualStyleBackColor = true;
            this.rbtVCVAON.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // grpMicrophoneMode
            // 
            this.grpMicrophoneMode.Controls.Add(this.cboMicrophoneMode);
            this.grpMicrophoneMode.Controls.Add(this.lblMicrophoneModeExplanation);
            this.grpMicrophoneMode.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpMicrophoneMode.ExecudeControls")));
            this.grpMicrophoneMode.Location = new System.Drawing.Point(8, 5);
            this.grpMicrophoneMode.Name = "grpMicrophoneMode";
            this.grpMicrophoneMode.Size = new System.Drawing.Size(360, 60);
            this.grpMicrophoneMode.TabIndex = 0;
            this.grpMicrophoneMode.TabStop = false;
            this.grpMicrophoneMode.Text = "Microphone Mode";
            // 
            // cboMicrophoneMode
            // 
            this.cboMicrophoneMode.AllowDrop = true;
            this.cboMicrophoneMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMicrophoneMode.FormattingEnabled = true;
            this.cboMicrophoneMode.Location = new System.Drawing.Point(15, 24);
            this.cboMicrophoneMode.Name = "cboMicrophoneMode";
            this.cboMicrophoneMode.Size = new System.Drawing.Size(263, 23);
            this.cboMicrophoneMode.TabIndex = 0;
            this.cboMicrophoneMode.SelectedIndexChanged += new System.EventHandler(this.cboMicrophoneMode_SelectedIndexChanged);
            // 
            // lblMicrophoneModeExplanation
            // 
            this.lblMicrophoneModeExplanation.AutoSize = true;
            this.lblMicrophoneModeExplanation.Location = new System.Drawing.Point(21, 71);
            this.lblMicrophoneModeExplanation.Name = "lblMicrophoneModeExplanation";
            this.lblMicrophoneModeExplanation.Size = new System.Drawing.Size(181, 15);
            this.lblMicrophoneModeExplanation.TabIndex = 1;
            this.lblMicrophoneModeExplanation.Text = "Mic mode for quiet environment.";
            // 
            // grpRecordingFormat
            // 
            this.grpRecordingFormat.Controls.Add(this.cboRecordingModeAttributes);
            this.grpRecordingFormat.Controls.Add(this.cboRecordingModeFormat);
            this.grpRecordingFormat.Controls.Add(this.lblRecordingModeAttributes);
            this.grpRecordingFormat.Controls.Add(this.lblRecordingModeFormat);
            this.grpRecordingFormat.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpRecordingFormat.ExecudeControls")));
            this.grpRecordingFormat.Location = new System.Drawing.Point(8, 73);
            this.grpRecordingFormat.Name = "grpRecordingFormat";
            this.grpRecordingFormat.Size = new System.Drawing.Size(360, 99);
            this.grpRecordingFormat.TabIndex = 1;
            this.grpRecordingFormat.TabStop = false;
            this.grpRecordingFormat.Text = "Recording Mode";
            // 
            // cboRecordingModeAttributes
            // 
            this.cboRecordingModeAttributes.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRecordingModeAttributes.FormattingEnabled = true;
            this.cboRecordingModeAttributes.Location = new System.Drawing.Point(129, 61);
            this.cboRecordingModeAttributes.Name = "cboRecordingModeAttributes";
            this.cboRecordingModeAttributes.Size = new System.Drawing.Size(149, 23);
            this.cboRecordingModeAttributes.TabIndex = 3;
            this.cboRecordingModeAttributes.SelectedIndexChanged += new System.EventHandler(this.cboRecordingModeAttributes_SelectedIndexChanged);
            // 
            // cboRecordingModeFormat
            // 
            this.cboRecordingModeFormat.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRecordingModeFormat.FormattingEnabled = true;
            this.cboRecordingModeFormat.Location = new System.Drawing.Point(129, 23);
            this.cboRecordingModeFormat.Name = "cboRecordingModeFormat";
            this.cboRecordingModeFormat.Size = new System.Drawing.Size(149, 23);
            this.cboRecordingModeFormat.TabIndex = 1;
            this.cboRecordingModeFormat.SelectedIndexChanged += new System.EventHandler(this.cboRecordingModeFormat_SelectedIndexChanged);
            // 
            // lblRecordingModeAttributes
            // 
            this.lblRecordingModeAttributes.AutoSize = true;
            this.lblRecordingModeAttributes.Location = new System.Drawing.Point(21, 64);
            this.lblRecordingModeAttributes.Name = "lblRecordingModeAttributes";
            this.lblRecordingModeAttributes.Size = new System.Drawing.Size(61, 15);
            this.lblRecordingModeAttributes.TabIndex = 2;
            this.lblRecordingModeAttributes.Text = "Attributes:";
            // 
            // lblRecordingModeFormat
            // 
            this.lblRecordingModeFormat.AutoSize = true;
            this.lblRecordingModeFormat.Location = new System.Drawing.Point(21, 26);
            this.lblRecordingModeFormat.Name = "lblRecordingModeFormat";
            this.lblRecordingModeFormat.Size = new System.Drawing.Size(49, 15);
            this.lblRecordingModeFormat.TabIndex = 0;
            this.lblRecordingModeFormat.Text = "Format:";
            // 
            // grpMicSensitivity
            // 
            this.grpMicSensitivity.Controls.Add(this.cboMicrophoneSensitivity);
            this.grpMicSensitivity.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpMicSensitivity.ExecudeControls")));
            this.grpMicSensitivity.Location = new System.Drawing.Point(8, 180);
            this.grpMicSensitivity.Name = "grpMicSensitivity";
            this.grpMicSensitivity.Size = new System.Drawing.Size(360, 60);
            this.grpMicSensitivity.TabIndex = 2;
            this.grpMicSensitivity.TabStop = false;
            this.grpMicSensitivity.Text = "Microphone Sinsitivity";
            // 
            // cboMicrophoneSensitivity
            // 
            this.cboMicrophoneSensitivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMicrophoneSensitivity.FormattingEnabled = true;
            this.cboMicrophoneSensitivity.Location = new System.Drawing.Point(15, 24);
            this.cboMicrophoneSensitivity.Name = "cboMicrophoneSensitivity";
            this.cboMicrophoneSensitivity.Size = new System.Drawing.Size(263, 23);
            this.cboMicrophoneSensitivity.TabIndex = 0;
            this.cboMicrophoneSensitivity.SelectedIndexChanged += new System.EventHandler(this.cboMicrophoneSensitivity_SelectedIndexChanged);
            // 
            // DeviceRecordingDetailUCForDS2600
            // 
            this.Controls.Add(this.grpVCVAMode);
            this.Controls.Add(this.grpMicrophoneMode);
            this.Controls.Add(this.grpRecordingFormat);
            this.Controls.Add(this.grpMicSensitivity);
            this.Name = "DeviceRecordingDetailUCForDS2600";
            this.grpVCVAMode.ResumeLayout(false);
            this.grpVCVAMode.PerformLayout();
            this.grpMicrophoneMode.ResumeLayout(false);
            this.grpMicrophoneMode.PerformLayout();
            this.grpRecordingFormat.ResumeLayout(false);
            this.grpRecordingFormat.PerformLayout();
            this.grpMicSensitivity.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private LockGroupBox grpRecordingFormat;
        private LockGroupBox grpMicSensitivity;
        private System.Windows.Forms.RadioButton rbtVCVAOFF;
        private LockGroupBox grpVCVAMode;
        private System.Windows.Forms.RadioButton rbtVCVAON;
        private System.Windows.Forms.Label lblRecordingModeFormat;
        private System.Windows.Forms.Label lblRecordingModeAttributes;
        private System.Windows.Forms.ComboBox cboRecordingModeAttributes;
        private System.Windows.Forms.ComboBox cboRecordingModeFormat;
        private LockGroupBox grpMicrophoneMode;
        private System.Windows.Forms.ComboBox cboMicrophoneMode;
        private System.Windows.Forms.Label lblMicrophoneModeExplanation;
        private System.Windows.Forms.ComboBox cboMicrophoneSensitivity;
    }
}
