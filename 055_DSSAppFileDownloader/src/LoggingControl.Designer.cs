namespace DSS.App.FileDownloader
{
    partial class LoggingControl
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.GroupBox downloadLogGroupBox;
        private System.Windows.Forms.CheckBox downloadLogCheckBox;
        private System.Windows.Forms.Button referenceButton;
        private System.Windows.Forms.TextBox locationTextBox;
        private System.Windows.Forms.Label locationLabel;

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
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.downloadLogGroupBox = new System.Windows.Forms.GroupBox();
            this.referenceButton = new System.Windows.Forms.Button();
            this.locationTextBox = new System.Windows.Forms.TextBox();
            this.locationLabel = new System.Windows.Forms.Label();
            this.downloadLogCheckBox = new System.Windows.Forms.CheckBox();
            this.downloadLogGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // downloadLogGroupBox
            // 
            this.downloadLogGroupBox.Controls.Add(this.referenceButton);
            this.downloadLogGroupBox.Controls.Add(this.locationTextBox);
            this.downloadLogGroupBox.Controls.Add(this.locationLabel);
            this.downloadLogGroupBox.Controls.Add(this.downloadLogCheckBox);
            this.downloadLogGroupBox.Location = new System.Drawing.Point(3, 3);
            this.downloadLogGroupBox.Name = "downloadLogGroupBox";
            this.downloadLogGroupBox.Size = new System.Drawing.Size(541, 97);
            this.downloadLogGroupBox.TabIndex = 0;
            this.downloadLogGroupBox.TabStop = false;
            this.downloadLogGroupBox.Text = "downloadLogGroupBox";
            // 
            // referenceButton
            // 
            this.referenceButton.Location = new System.Drawing.Point(498, 62);
            this.referenceButton.Name = "referenceButton";
            this.referenceButton.Size = new System.Drawing.Size(30, 23);
            this.referenceButton.TabIndex = 3;
            this.referenceButton.Text = "ref";
            this.referenceButton.UseVisualStyleBackColor = true;
            this.referenceButton.Click += new System.EventHandler(this.referenceButton_Click);
            // 
            // locationTextBox
            // 
            this.locationTextBox.Location = new System.Drawing.Point(32, 64);
            this.locationTextBox.Name = "locationTextBox";
            this.locationTextBox.ReadOnly = true;
            this.locationTextBox.Size = new System.Drawing.Size(460, 21);
            this.locationTextBox.TabIndex = 2;
            // 
            // locationLabel
            // 
            this.locationLabel.AutoSize = true;
            this.locationLabel.Location = new System.Drawing.Point(29, 46);
            this.locationLabel.Name = "locationLabel";
            this.locationLabel.Size = new System.Drawing.Size(81, 15);
            this.locationLabel.TabIndex = 1;
            this.locationLabel.Text = "locationLabel";
            // 
            // downloadLogCheckBox
            // 
            this.downloadLogCheckBox.AutoSize = true;
            this.downloadLogCheckBox.Location = new System.Drawing.Point(6, 20);
            this.downloadLogCheckBox.Name = "downloadLogCheckBox";
            this.downloadLogCheckBox.Size = new System.Drawing.Size(141, 16);
            this.downloadLogCheckBox.TabIndex = 0;
            this.downloadLogCheckBox.Text = "downloadLogCheckBox";
            this.downloadLogCheckBox.UseVisualStyleBackColor = true;
            this.downloadLogCheckBox.CheckedChanged += new System.EventHandler(this.downloadLogCheckBox_CheckedChanged);
            // 
            // LoggingControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.downloadLogGroupBox);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "LoggingControl";
            this.Size = new System.Drawing.Size(556, 445);
            this.downloadLogGroupBox.ResumeLayout(false);
            this.downloadLogGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
