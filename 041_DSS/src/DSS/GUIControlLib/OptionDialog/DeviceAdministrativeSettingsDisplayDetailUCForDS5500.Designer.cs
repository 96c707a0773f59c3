namespace DSS.GUIControlLib.OptionDialog
{
    partial class DeviceAdministrativeSettingsDisplayDetailUCForDS5500
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceAdministrativeSettingsDisplayDetailUCForDS5500));
            this.grpUpperArea = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.lblUpperArea = new System.Windows.Forms.Label();
            this.cboUpperArea = new System.Windows.Forms.ComboBox();
            this.grpLowerArea = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.lblLowerArea = new System.Windows.Forms.Label();
            this.cboLowerArea = new System.Windows.Forms.ComboBox();
            this.grpLcdInformation = new System.Windows.Forms.GroupBox();
            this.grpLedColor = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.cboLedColorPlay = new DSS.GUIControlLib.OptionDialog.ImageComboBox();
            this.cboLedColorInsertRec = new DSS.GUIControlLib.OptionDialog.ImageComboBox();
            this.cboLedColorRec = new DSS.GUIControlLib.OptionDialog.ImageComboBox();
            this.lblLedPlay = new System.Windows.Forms.Label();
            this.lblLedInsertRec = new System.Windows.Forms.Label();
            this.lblLedRec = new System.Windows.Forms.Label();
            this.grpUpperArea.SuspendLayout();
            this.grpLowerArea.SuspendLayout();
            this.grpLcdInformation.SuspendLayout();
            this.grpLedColor.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpUpperArea
            // 
            this.grpUpperArea.Controls.Add(this.lblUpperArea);
            this.grpUpperArea.Controls.Add(this.cboUpperArea);
            this.grpUpperArea.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpUpperArea.ExecudeControls")));
            this.grpUpperArea.Location = new System.Drawing.Point(16, 24);
            this.grpUpperArea.Name = "grpUpperArea";
            this.grpUpperArea.Size = new System.Drawing.Size(568, 96);
            this.grpUpperArea.TabIndex = 1;
            this.grpUpperArea.TabStop = false;
            this.grpUpperArea.Text = "grpUpperArea";
            // 
            // lblUpperArea
            // 
            this.lblUpperArea.Location = new System.Drawing.Point(16, 24);
            this.lblUpperArea.Name = "lblUpperArea";
            this.lblUpperArea.Size = new System.Drawing.Size(536, 36);
            this.lblUpperArea.TabIndex = 0;
            this.lblUpperArea.Text = "lblUpperArea\r\naaaa\r\naaaa";
            // 
            // cboUpperArea
            // 
            this.cboUpperArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUpperArea.FormattingEnabled = true;
            this.cboUpperArea.Location = new System.Drawing.Point(16, 64);
            this.cboUpperArea.Name = "cboUpperArea";
            this.cboUpperArea.Size = new System.Drawing.Size(296, 23);
            this.cboUpperArea.TabIndex = 1;
            this.cboUpperArea.SelectedIndexChanged += new System.EventHandler(this.cboUpperArea_SelectedIndexChanged);
            // 
            // grpLowerArea
            // 
            this.grpLowerArea.Controls.Add(this.lblLowerArea);
            this.grpLowerArea.Controls.Add(this.cboLowerArea);
            this.grpLowerArea.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpLowerArea.ExecudeControls")));
            this.grpLowerArea.Location = new System.Drawing.Point(16, 128);
            this.grpLowerArea.Name = "grpLowerArea";
            this.grpLowerArea.Size = new System.Drawing.Size(568, 96);
            this.grpLowerArea.TabIndex = 2;
            this.grpLowerArea.TabStop = false;
            this.grpLowerArea.Text = "grpLowerArea";
            // 
            // lblLowerArea
            // 
            this.lblLowerArea.Location = new System.Drawing.Point(16, 24);
            this.lblLowerArea.Name = "lblLowerArea";
            this.lblLowerArea.Size = new System.Drawing.Size(536, 36);
            this.lblLowerArea.TabIndex = 0;
            this.lblLowerArea.Text = "lblLowerArea\r\naaa\r\naaa";
            // 
            // cboLowerArea
            // 
            this.cboLowerArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLowerArea.FormattingEnabled = true;
            this.cboLowerArea.Location = new System.Drawing.Point(16, 64);
            this.cboLowerArea.Name = "cboLowerArea";
            this.cboLowerArea.Size = new System.Drawing.Size(296, 23);
            this.cboLowerArea.TabIndex = 1;
            this.cboLowerArea.SelectedIndexChanged += new System.EventHandler(this.cboLowerArea_SelectedIndexChanged);
            // 
            // grpLcdInformation
            // 
            this.grpLcdInformation.Controls.Add(this.grpUpperArea);
            this.grpLcdInformation.Controls.Add(this.grpLowerArea);
            this.grpLcdInformation.Location = new System.Drawing.Point(16, 8);
            this.grpLcdInformation.Name = "grpLcdInformation";
            this.grpLcdInformation.Size = new System.Drawing.Size(600, 240);
            this.grpLcdInformation.TabIndex = 1;
            this.grpLcdInformation.TabStop = false;
            this.grpLcdInformation.Text = "grpLcdInformation";
            // 
            // grpLedColor
            // 
            this.grpLedColor.Controls.Add(this.cboLedColorPlay);
            this.grpLedColor.Controls.Add(this.cboLedColorInsertRec);
            this.grpLedColor.Controls.Add(this.cboLedColorRec);
            this.grpLedColor.Controls.Add(this.lblLedPlay);
            this.grpLedColor.Controls.Add(this.lblLedInsertRec);
            this.grpLedColor.Controls.Add(this.lblLedRec);
            this.grpLedColor.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpLedColor.ExecudeControls")));
            this.grpLedColor.Location = new System.Drawing.Point(16, 256);
            this.grpLedColor.Name = "grpLedColor";
            this.grpLedColor.Size = new System.Drawing.Size(600, 128);
            this.grpLedColor.TabIndex = 2;
            this.grpLedColor.TabStop = false;
            this.grpLedColor.Text = "grpLedColor";
            // 
            // cboLedColorPlay
            // 
            this.cboLedColorPlay.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboLedColorPlay.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLedColorPlay.FormattingEnabled = true;
            this.cboLedColorPlay.Location = new System.Drawing.Point(144, 88);
            this.cboLedColorPlay.Name = "cboLedColorPlay";
            this.cboLedColorPlay.Size = new System.Drawing.Size(200, 22);
            this.cboLedColorPlay.TabIndex = 6;
            this.cboLedColorPlay.SelectedIndexChanged += new System.EventHandler(this.cboLedColorPlay_SelectedIndexChanged);
            // 
            // cboLedColorInsertRec
            // 
            this.cboLedColorInsertRec.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboLedColorInsertRec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLedColorInsertRec.FormattingEnabled = true;
            this.cboLedColorInsertRec.Location = new System.Drawing.Point(144, 56);
            this.cboLedColorInsertRec.Name = "cboLedColorInsertRec";
            this.cboLedColorInsertRec.Size = new System.Drawing.Size(200, 22);
            this.cboLedColorInsertRec.TabIndex = 4;
            this.cboLedColorInsertRec.SelectedIndexChanged += new System.EventHandler(this.cboLedColorInsertRec_SelectedIndexChanged);
            // 
            // cboLedColorRec
            // 
            this.cboLedColorRec.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.cboLedColorRec.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLedColorRec.FormattingEnabled = true;
            this.cboLedColorRec.Location = new System.Drawing.Point(144, 24);
            this.cboLedColorRec.Name = "cboLedColorRec";
            this.cboLedColorRec.Size = new System.Drawing.Size(200, 22);
            this.cboLedColorRec.TabIndex = 2;
            this.cboLedColorRec.SelectedIndexChanged += new System.EventHandler(this.cboLedColorRec_SelectedIndexChanged);
            // 
            // lblLedPlay
            // 
            this.lblLedPlay.AutoSize = true;
            this.lblLedPlay.Location = new System.Drawing.Point(16, 92);
            this.lblLedPlay.Name = "lblLedPlay";
            this.lblLedPlay.Size = new System.Drawing.Size(64, 15);
            this.lblLedPlay.TabIndex = 5;
            this.lblLedPlay.Text = "lblLedPlay";
            // 
            // lblLedInsertRec
            // 
            this.lblLedInsertRec.AutoSize = true;
            this.lblLedInsertRec.Location = new System.Drawing.Point(16, 60);
            this.lblLedInsertRec.Name = "lblLedInsertRec";
            this.lblLedInsertRec.Size = new System.Drawing.Size(94, 15);
            this.lblLedInsertRec.TabIndex = 3;
            this.lblLedInsertRec.Text = "lblLedInsertRec";
            // 
            // lblLedRec
            // 
            this.lblLedRec.AutoSize = true;
            this.lblLedRec.Location = new System.Drawing.Point(16, 28);
            this.lblLedRec.Name = "lblLedRec";
            this.lblLedRec.Size = new System.Drawing.Size(63, 15);
            this.lblLedRec.TabIndex = 1;
            this.lblLedRec.Text = "lblLedRec";
            // 
            // DeviceAdministrativeSettingsDisplayDetailUCForDS5500
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.Controls.Add(this.grpLedColor);
            this.Controls.Add(this.grpLcdInformation);
            this.Name = "DeviceAdministrativeSettingsDisplayDetailUCForDS5500";
            this.grpUpperArea.ResumeLayout(false);
            this.grpLowerArea.ResumeLayout(false);
            this.grpLcdInformation.ResumeLayout(false);
            this.grpLedColor.ResumeLayout(false);
            this.grpLedColor.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
        private LockGroupBox grpUpperArea;
        private System.Windows.Forms.ComboBox cboUpperArea;
        private System.Windows.Forms.Label lblUpperArea;
        private LockGroupBox grpLowerArea;
        private System.Windows.Forms.ComboBox cboLowerArea;
        private System.Windows.Forms.Label lblLowerArea;
        private System.Windows.Forms.GroupBox grpLcdInformation;
        private LockGroupBox grpLedColor;
        private System.Windows.Forms.Label lblLedPlay;
        private System.Windows.Forms.Label lblLedInsertRec;
        private System.Windows.Forms.Label lblLedRec;
        private ImageComboBox cboLedColorRec;
        private ImageComboBox cboLedColorPlay;
        private ImageComboBox cboLedColorInsertRec;
    }
}
