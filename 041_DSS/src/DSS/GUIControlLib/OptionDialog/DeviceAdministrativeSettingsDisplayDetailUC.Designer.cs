namespace DSS.GUIControlLib.OptionDialog
{
    partial class DeviceAdministrativeSettingsDisplayDetailUC
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private LockGroupBox grpUpperArea;
        private System.Windows.Forms.ComboBox cboUpperArea;
        private System.Windows.Forms.Label lblUpperArea;
        private LockGroupBox grpLowerArea;
        private System.Windows.Forms.ComboBox cboLowerArea;
        private System.Windows.Forms.Label lblLowerArea;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceAdministrativeSettingsDisplayDetailUC));
            this.grpUpperArea = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.lblUpperArea = new System.Windows.Forms.Label();
            this.cboUpperArea = new System.Windows.Forms.ComboBox();
            this.grpLowerArea = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.lblLowerArea = new System.Windows.Forms.Label();
            this.cboLowerArea = new System.Windows.Forms.ComboBox();
            this.grpUpperArea.SuspendLayout();
            this.grpLowerArea.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpUpperArea
            // 
            this.grpUpperArea.Controls.Add(this.lblUpperArea);
            this.grpUpperArea.Controls.Add(this.cboUpperArea);
            this.grpUpperArea.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpUpperArea.ExecudeControls")));
            this.grpUpperArea.Location = new System.Drawing.Point(16, 8);
            this.grpUpperArea.Name = "grpUpperArea";
            this.grpUpperArea.Size = new System.Drawing.Size(600, 104);
            this.grpUpperArea.TabIndex = 0;
            this.grpUpperArea.TabStop = false;
            this.grpUpperArea.Text = "grpUpperArea";
            // 
            // lblUpperArea
            // 
            this.lblUpperArea.Location = new System.Drawing.Point(24, 24);
            this.lblUpperArea.Name = "lblUpperArea";
            this.lblUpperArea.Size = new System.Drawing.Size(560, 36);
            this.lblUpperArea.TabIndex = 0;
            this.lblUpperArea.Text = "lblUpperArea";
            // 
            // cboUpperArea
            // 
            this.cboUpperArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboUpperArea.FormattingEnabled = true;
            this.cboUpperArea.Location = new System.Drawing.Point(40, 72);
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
            this.grpLowerArea.Size = new System.Drawing.Size(600, 104);
            this.grpLowerArea.TabIndex = 1;
            this.grpLowerArea.TabStop = false;
            this.grpLowerArea.Text = "grpLowerArea";
            // 
            // lblLowerArea
            // 
            this.lblLowerArea.Location = new System.Drawing.Point(24, 24);
            this.lblLowerArea.Name = "lblLowerArea";
            this.lblLowerArea.Size = new System.Drawing.Size(560, 36);
            this.lblLowerArea.TabIndex = 0;
            this.lblLowerArea.Text = "lblLowerArea";
            // 
            // cboLowerArea
            // 
            this.cboLowerArea.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLowerArea.FormattingEnabled = true;
            this.cboLowerArea.Location = new System.Drawing.Point(40, 72);
            this.cboLowerArea.Name = "cboLowerArea";
            this.cboLowerArea.Size = new System.Drawing.Size(296, 23);
            this.cboLowerArea.TabIndex = 1;
            this.cboLowerArea.SelectedIndexChanged += new System.EventHandler(this.cboLowerArea_SelectedIndexChanged);
            // 
            // DeviceAdministrativeSettingsDisplayDetailUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.AutoSize = true;
            this.Controls.Add(this.grpLowerArea);
            this.Controls.Add(this.grpUpperArea);
            this.Name = "DeviceAdministrativeSettingsDisplayDetailUC";
            this.grpUpperArea.ResumeLayout(false);
            this.grpLowerArea.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
