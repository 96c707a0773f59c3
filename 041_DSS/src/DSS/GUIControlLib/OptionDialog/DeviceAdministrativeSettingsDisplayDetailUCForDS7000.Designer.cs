namespace DSS.GUIControlLib.OptionDialog
{
    partial class DeviceAdministrativeSettingsDisplayDetailUCForDS7000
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceAdministrativeSettingsDisplayDetailUCForDS7000));
            this.lblInformationArea = new System.Windows.Forms.Label();
            this.lgrpUpperArea = new LockGroupBox();
            this.cboUpperArea = new System.Windows.Forms.ComboBox();
            this.lgrpMiddleArea = new LockGroupBox();
            this.cboMiddleArea = new System.Windows.Forms.ComboBox();
            this.cboLowerArea = new System.Windows.Forms.ComboBox();
            this.lgrpLowerArea = new LockGroupBox();
            this.lgrpUpperArea.SuspendLayout();
            this.lgrpMiddleArea.SuspendLayout();
            this.lgrpLowerArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // lblInformationArea
            // 
            this.lblInformationArea.Location = new System.Drawing.Point(16, 16);
            this.lblInformationArea.Name = "lblInformationArea";
            this.lblInformationArea.Size = new System.Drawing.Size(592, 36);
            this.lblInformationArea.TabIndex = 0;
            this.lblInformationArea.Text = "lblInformationArea";
            // 
            // lgrpUpperArea
            // 
            this.lgrpUpperArea.Controls.Add(this.cboUpperArea);
            this.lgrpUpperArea.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("lgrpUpperArea.ExecudeControls")));
            this.lgrpUpperArea.Location = new System.Drawing.Point(8, 64);
            this.lgrpUpperArea.Name = "lgrpUpperArea";
            this.lgrpUpperArea.Size = new System.Drawing.Size(376, 64);
            this.lgrpUpperArea.TabIndex = 2;
            this.lgrpUpperArea.TabStop = false;
            this.lgrpUpperArea.Text = "lgrpUpperArea";
            // 
            // cboUpperArea
            // 
            this.cboUpperArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUpperArea.FormattingEnabled = true;
            this.cboUpperArea.Location = new System.Drawing.Point(16, 24);
            this.cboUpperArea.Name = "cboUpperArea";
            this.cboUpperArea.Size = new System.Drawing.Size(296, 23);
            this.cboUpperArea.TabIndex = 1;
            this.cboUpperArea.DropDown += new System.EventHandler(this.cboArea_DropDown);
            this.cboUpperArea.DropDownClosed += new System.EventHandler(this.cboArea_DropDownClosed);
            // 
            // lgrpMiddleArea
            // 
            this.lgrpMiddleArea.Controls.Add(this.cboMiddleArea);
            this.lgrpMiddleArea.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("lgrpMiddleArea.ExecudeControls")));
            this.lgrpMiddleArea.Location = new System.Drawing.Point(8, 152);
            this.lgrpMiddleArea.Name = "lgrpMiddleArea";
            this.lgrpMiddleArea.Size = new System.Drawing.Size(376, 64);
            this.lgrpMiddleArea.TabIndex = 3;
            this.lgrpMiddleArea.TabStop = false;
            this.lgrpMiddleArea.Text = "lgrpMiddleArea";
            // 
            // cboMiddleArea
            // 
            this.cboMiddleArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboMiddleArea.FormattingEnabled = true;
            this.cboMiddleArea.Location = new System.Drawing.Point(16, 24);
            this.cboMiddleArea.Name = "cboMiddleArea";
            this.cboMiddleArea.Size = new System.Drawing.Size(296, 23);
            this.cboMiddleArea.TabIndex = 2;
            this.cboMiddleArea.DropDown += new System.EventHandler(this.cboArea_DropDown);
            this.cboMiddleArea.DropDownClosed += new System.EventHandler(this.cboArea_DropDownClosed);
            // 
            // cboLowerArea
            // 
            this.cboLowerArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLowerArea.FormattingEnabled = true;
            this.cboLowerArea.Location = new System.Drawing.Point(16, 24);
            this.cboLowerArea.Name = "cboLowerArea";
            this.cboLowerArea.Size = new System.Drawing.Size(296, 23);
            this.cboLowerArea.TabIndex = 3;
            this.cboLowerArea.DropDown += new System.EventHandler(this.cboArea_DropDown);
            this.cboLowerArea.DropDownClosed += new System.EventHandler(this.cboArea_DropDownClosed);
            // 
            // lgrpLowerArea
            // 
            this.lgrpLowerArea.Controls.Add(this.cboLowerArea);
            this.lgrpLowerArea.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("lgrpLowerArea.ExecudeControls")));
            this.lgrpLowerArea.Location = new System.Drawing.Point(8, 240);
            this.lgrpLowerArea.Name = "lgrpLowerArea";
            this.lgrpLowerArea.Size = new System.Drawing.Size(376, 64);
            this.lgrpLowerArea.TabIndex = 4;
            this.lgrpLowerArea.TabStop = false;
            this.lgrpLowerArea.Text = "lgrpLowerArea";
            // 
            // DeviceAdministrativeSettingsDisplayDetailUCForDS7000
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lgrpMiddleArea);
            this.Controls.Add(this.lgrpLowerArea);
            this.Controls.Add(this.lgrpUpperArea);
            this.Controls.Add(this.lblInformationArea);
            this.Name = "DeviceAdministrativeSettingsDisplayDetailUCForDS7000";
            this.lgrpUpperArea.ResumeLayout(false);
            this.lgrpMiddleArea.ResumeLayout(false);
            this.lgrpLowerArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblInformationArea;
        private LockGroupBox lgrpUpperArea;
        private System.Windows.Forms.ComboBox cboUpperArea;
        private LockGroupBox lgrpMiddleArea;
        private System.Windows.Forms.ComboBox cboMiddleArea;
        private System.Windows.Forms.ComboBox cboLowerArea;
        private LockGroupBox lgrpLowerArea;
    }
}
