namespace DSS.GUIControlLib
{
    partial class AboutDORVETROExpress
    {
        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            this.grpWarning = new System.Windows.Forms.GroupBox();
            this.warningLabel = new System.Windows.Forms.Label();
            this.warningMesLabel = new System.Windows.Forms.Label();
            this.licenseLabel = new System.Windows.Forms.Label();
            this.messageLabel = new System.Windows.Forms.Label();
            this.OKButton = new System.Windows.Forms.Button();
            this.copyrightLabel = new System.Windows.Forms.Label();
            this.versionLabel = new System.Windows.Forms.Label();
            this.moduleLabel = new System.Windows.Forms.Label();
            this.modulePictureBox = new System.Windows.Forms.PictureBox();
            this.grpLegalNotice = new System.Windows.Forms.GroupBox();
            this.lblLegalNotice = new System.Windows.Forms.Label();
            this.lblTrademarks = new System.Windows.Forms.LinkLabel();
            this.lblThirdPartySoftware = new System.Windows.Forms.LinkLabel();
            this.grpWarning.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modulePictureBox)).BeginInit();
            this.grpLegalNotice.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpWarning
            // 
            this.grpWarning.Controls.Add(this.warningLabel);
            this.grpWarning.Controls.Add(this.warningMesLabel);
            this.grpWarning.Location = new System.Drawing.Point(6, 160);
            this.grpWarning.Margin = new System.Windows.Forms.Padding(2);
            this.grpWarning.Name = "grpWarning";
            this.grpWarning.Padding = new System.Windows.Forms.Padding(2);
            this.grpWarning.Size = new System.Drawing.Size(490, 110);
            this.grpWarning.TabIndex = 15;
            this.grpWarning.TabStop = false;
            // 
            // warningLabel
            // 
            this.warningLabel.AutoSize = true;
            this.warningLabel.Location = new System.Drawing.Point(4, 11);
            this.warningLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.warningLabel.Name = "warningLabel";
            this.warningLabel.Size = new System.Drawing.Size(51, 15);
            this.warningLabel.TabIndex = 1;
            this.warningLabel.Text = "warning";
            // 
            // warningMesLabel
            // 
            this.warningMesLabel.Location = new System.Drawing.Point(109, 11);
            this.warningMesLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.warningMesLabel.Name = "warningMesLabel";
            this.warningMesLabel.Size = new System.Drawing.Size(372, 95);
            this.warningMesLabel.TabIndex = 0;
            this.warningMesLabel.Text = "warningMesLabel";
            // 
            // licenseLabel
            // 
            this.licenseLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.licenseLabel.Location = new System.Drawing.Point(8, 101);
            this.licenseLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.licenseLabel.Name = "licenseLabel";
            this.licenseLabel.Size = new System.Drawing.Size(489, 58);
            this.licenseLabel.TabIndex = 14;
            this.licenseLabel.Text = "user id:\r\ncompany name:\r\nLicense Key:";
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new System.Drawing.Point(7, 82);
            this.messageLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(154, 15);
            this.messageLabel.TabIndex = 13;
            this.messageLabel.Text = "This product is licensed to:";
            // 
            // OKButton
            // 
            this.OKButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.OKButton.Location = new System.Drawing.Point(410, 25);
            this.OKButton.Margin = new System.Windows.Forms.Padding(2);
            this.OKButton.Name = "OKButton";
            this.OKButton.Size = new System.Drawing.Size(80, 22);
            this.OKButton.TabIndex = 12;
            this.OKButton.Text = "OK";
            this.OKButton.UseVisualStyleBackColor = true;
            // 
            // copyrightLabel
            // 
            this.copyrightLabel.AutoSize = true;
            this.copyrightLabel.Location = new System.Drawing.Point(61, 59);
            this.copyrightLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.copyrightLabel.Name = "copyrightLabel";
            this.copyrightLabel.Size = new System.Drawing.Size(59, 15);
            this.copyrightLabel.TabIndex = 11;
            this.copyrightLabel.Text = "Copyright";
            // 
            // versionLabel
            // 
            this.versionLabel.AutoSize = true;
            this.versionLabel.Location = new System.Drawing.Point(61, 34);
            this.versionLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new System.Drawing.Size(49, 15);
            this.versionLabel.TabIndex = 10;
            this.versionLabel.Text = "Version";
            // 
            // moduleLabel
            // 
            this.moduleLabel.AutoSize = true;
            this.moduleLabel.Location = new System.Drawing.Point(61, 9);
            this.moduleLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.moduleLabel.Name = "moduleLabel";
            this.moduleLabel.Size = new System.Drawing.Size(47, 15);
            this.moduleLabel.TabIndex = 9;
            this.moduleLabel.Text = "Module";
            // 
            // modulePictureBox
            // 
            this.modulePictureBox.Location = new System.Drawing.Point(11, 25);
            this.modulePictureBox.Margin = new System.Windows.Forms.Padding(2);
            this.modulePictureBox.Name = "modulePictureBox";
            this.modulePictureBox.Size = new System.Drawing.Size(32, 32);
            this.modulePictureBox.TabIndex = 8;
            this.modulePictureBox.TabStop = false;
            // 
            // grpLegalNotice
            // 
            this.grpLegalNotice.Controls.Add(this.lblThirdPartySoftware);
            this.grpLegalNotice.Controls.Add(this.lblTrademarks);
            this.grpLegalNotice.Controls.Add(this.lblLegalNotice);
            this.grpLegalNotice.Location = new System.Drawing.Point(8, 274);
            this.grpLegalNotice.Margin = new System.Windows.Forms.Padding(2);
            this.grpLegalNotice.Name = "grpLegalNotice";
            this.grpLegalNotice.Padding = new System.Windows.Forms.Padding(2);
            this.grpLegalNotice.Size = new System.Drawing.Size(490, 96);
            this.grpLegalNotice.TabIndex = 16;
            this.grpLegalNotice.TabStop = false;
            // 
            // lblLegalNotice
            // 
            this.lblLegalNotice.AutoSize = true;
            this.lblLegalNotice.Location = new System.Drawing.Point(4, 11);
            this.lblLegalNotice.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblLegalNotice.Name = "lblLegalNotice";
            this.lblLegalNotice.Size = new System.Drawing.Size(79, 15);
            this.lblLegalNotice.TabIndex = 1;
            this.lblLegalNotice.Text = "Legal Notice:";
            // 
            // lblTrademarks
            // 
            this.lblTrademarks.AutoSize = true;
            this.lblTrademarks.Location = new System.Drawing.Point(107, 36);
            this.lblTrademarks.Name = "lblTrademarks";
            this.lblTrademarks.Size = new System.Drawing.Size(87, 15);
            this.lblTrademarks.TabIndex = 2;
            this.lblTrademarks.TabStop = true;
            this.lblTrademarks.Text = "lblTrademarks";
            this.lblTrademarks.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblTrademarks_LinkClicked);
            // 
            // lblThirdPartySoftware
            // 
            this.lblThirdPartySoftware.AutoSize = true;
            this.lblThirdPartySoftware.Location = new System.Drawing.Point(107, 63);
            this.lblThirdPartySoftware.Name = "lblThirdPartySoftware";
            this.lblThirdPartySoftware.Size = new System.Drawing.Size(123, 15);
            this.lblThirdPartySoftware.TabIndex = 3;
            this.lblThirdPartySoftware.TabStop = true;
            this.lblThirdPartySoftware.Text = "lblThirdPartySoftware";
            this.lblThirdPartySoftware.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lblThirdPartySoftware_LinkClicked);
            // 
            // AboutDORVETROExpress
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.OKButton;
            this.ClientSize = new System.Drawing.Size(504, 381);
            this.Controls.Add(this.grpLegalNotice);
            this.Controls.Add(this.grpWarning);
            this.Controls.Add(this.licenseLabel);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.OKButton);
            this.Controls.Add(this.copyrightLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.moduleLabel);
            this.Controls.Add(this.modulePictureBox);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutDORVETROExpress";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.grpWarning.ResumeLayout(false);
            this.grpWarning.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.modulePictureBox)).EndInit();
            this.grpLegalNotice.ResumeLayout(false);
            this.grpLegalNotice.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.GroupBox grpWarning;
        private System.Windows.Forms.Label warningLabel;
        private System.Windows.Forms.Label warningMesLabel;
        private System.Windows.Forms.Label licenseLabel;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Button OKButton;
        private System.Windows.Forms.Label copyrightLabel;
        private System.Windows.Forms.Label versionLabel;
        private System.Windows.Forms.Label moduleLabel;
        private System.Windows.Forms.PictureBox modulePictureBox;
        private System.Windows.Forms.GroupBox grpLegalNotice;
        private System.Windows.Forms.Label lblLegalNotice;
        private System.Windows.Forms.LinkLabel lblThirdPartySoftware;
        private System.Windows.Forms.LinkLabel lblTrademarks;
    }
}
