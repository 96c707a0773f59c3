namespace WCSSettingTool
{
    partial class BackupControl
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
            this.DownloadBackupGroupBox = new System.Windows.Forms.GroupBox();
            this.AutoPurgeDaysNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.EnableAutoPurgeCheckBox = new System.Windows.Forms.CheckBox();
            this.EnableBackupCheckBox = new System.Windows.Forms.CheckBox();
            this.DownloadBackupFolderRefButton = new System.Windows.Forms.Button();
            this.BackupPathTextBox = new System.Windows.Forms.TextBox();
            this.AutoPargeDaysLabel = new System.Windows.Forms.Label();
            this.AutoPargeRangeLabel = new System.Windows.Forms.Label();
            this.BackupFolderPathLabel = new System.Windows.Forms.Label();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.DownloadBackupGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AutoPurgeDaysNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // DownloadBackupGroupBox
            // 
            this.DownloadBackupGroupBox.Controls.Add(this.AutoPurgeDaysNumericUpDown);
            this.DownloadBackupGroupBox.Controls.Add(this.EnableAutoPurgeCheckBox);
            this.DownloadBackupGroupBox.Controls.Add(this.EnableBackupCheckBox);
            this.DownloadBackupGroupBox.Controls.Add(this.DownloadBackupFolderRefButton);
            this.DownloadBackupGroupBox.Controls.Add(this.BackupPathTextBox);
            this.DownloadBackupGroupBox.Controls.Add(this.AutoPargeDaysLabel);
            this.DownloadBackupGroupBox.Controls.Add(this.AutoPargeRangeLabel);
            this.DownloadBackupGroupBox.Controls.Add(this.BackupFolderPathLabel);
            this.DownloadBackupGroupBox.Location = new System.Drawing.Point(3, 3);
            this.DownloadBackupGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DownloadBackupGroupBox.Name = "DownloadBackupGroupBox";
            this.DownloadBackupGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DownloadBackupGroupBox.Size = new System.Drawing.Size(541, 158);
            this.DownloadBackupGroupBox.TabIndex = 2;
            this.DownloadBackupGroupBox.TabStop = false;
            this.DownloadBackupGroupBox.Text = "Backup";
            // 
            // AutoPurgeDaysNumericUpDown
            // 
            this.AutoPurgeDaysNumericUpDown.Location = new System.Drawing.Point(65, 123);
            this.AutoPurgeDaysNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.AutoPurgeDaysNumericUpDown.Maximum = new decimal(new int[] {
            365,
            0,
            0,
            0});
            this.AutoPurgeDaysNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.AutoPurgeDaysNumericUpDown.Name = "AutoPurgeDaysNumericUpDown";
            this.AutoPurgeDaysNumericUpDown.ReadOnly = true;
            this.AutoPurgeDaysNumericUpDown.Size = new System.Drawing.Size(57, 21);
            this.AutoPurgeDaysNumericUpDown.TabIndex = 5;
            this.AutoPurgeDaysNumericUpDown.Value = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.AutoPurgeDaysNumericUpDown.ValueChanged += new System.EventHandler(this.AutoPurgeDaysNumericUpDown_ValueChanged);
            // 
            // EnableAutoPurgeCheckBox
            // 
            this.EnableAutoPurgeCheckBox.AutoSize = true;
            this.EnableAutoPurgeCheckBox.Location = new System.Drawing.Point(28, 90);
            this.EnableAutoPurgeCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.EnableAutoPurgeCheckBox.Name = "EnableAutoPurgeCheckBox";
            this.EnableAutoPurgeCheckBox.Size = new System.Drawing.Size(86, 19);
            this.EnableAutoPurgeCheckBox.TabIndex = 4;
            this.EnableAutoPurgeCheckBox.Text = "Auto Purge";
            this.EnableAutoPurgeCheckBox.UseVisualStyleBackColor = true;
            this.EnableAutoPurgeCheckBox.CheckedChanged += new System.EventHandler(this.EnableAutoPurgeCheckBox_CheckedChanged);
            // 
            // EnableBackupCheckBox
            // 
            this.EnableBackupCheckBox.AutoSize = true;
            this.EnableBackupCheckBox.Location = new System.Drawing.Point(7, 25);
            this.EnableBackupCheckBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.EnableBackupCheckBox.Name = "EnableBackupCheckBox";
            this.EnableBackupCheckBox.Size = new System.Drawing.Size(109, 19);
            this.EnableBackupCheckBox.TabIndex = 1;
            this.EnableBackupCheckBox.Text = "Enable Backup";
            this.EnableBackupCheckBox.UseVisualStyleBackColor = true;
            this.EnableBackupCheckBox.CheckedChanged += new System.EventHandler(this.EnableBackupCheckBox_CheckedChanged);
            // 
            // DownloadBackupFolderRefButton
            // 
            this.DownloadBackupFolderRefButton.Location = new System.Drawing.Point(480, 54);
            this.DownloadBackupFolderRefButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.DownloadBackupFolderRefButton.Name = "DownloadBackupFolderRefButton";
            this.DownloadBackupFolderRefButton.Size = new System.Drawing.Size(34, 27);
            this.DownloadBackupFolderRefButton.TabIndex = 3;
            this.DownloadBackupFolderRefButton.Text = "...";
            this.DownloadBackupFolderRefButton.UseVisualStyleBackColor = true;
            this.DownloadBackupFolderRefButton.Click += new System.EventHandler(this.DownloadBackupFolderRefButton_Click);
            // 
            // BackupPathTextBox
            // 
            this.BackupPathTextBox.Location = new System.Drawing.Point(92, 57);
            this.BackupPathTextBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.BackupPathTextBox.Name = "BackupPathTextBox";
            this.BackupPathTextBox.ReadOnly = true;
            this.BackupPathTextBox.Size = new System.Drawing.Size(370, 21);
            this.BackupPathTextBox.TabIndex = 2;
            this.BackupPathTextBox.TextChanged += new System.EventHandler(this.BackupPathTextBox_TextChanged);
            // 
            // AutoPargeDaysLabel
            // 
            this.AutoPargeDaysLabel.AutoSize = true;
            this.AutoPargeDaysLabel.Location = new System.Drawing.Point(127, 125);
            this.AutoPargeDaysLabel.Name = "AutoPargeDaysLabel";
            this.AutoPargeDaysLabel.Size = new System.Drawing.Size(43, 15);
            this.AutoPargeDaysLabel.TabIndex = 1;
            this.AutoPargeDaysLabel.Text = "Day(s)";
            // 
            // AutoPargeRangeLabel
            // 
            this.AutoPargeRangeLabel.AutoSize = true;
            this.AutoPargeRangeLabel.Location = new System.Drawing.Point(203, 125);
            this.AutoPargeRangeLabel.Name = "AutoPargeRangeLabel";
            this.AutoPargeRangeLabel.Size = new System.Drawing.Size(47, 15);
            this.AutoPargeRangeLabel.TabIndex = 1;
            this.AutoPargeRangeLabel.Text = "(1-365)";
            // 
            // BackupFolderPathLabel
            // 
            this.BackupFolderPathLabel.AutoSize = true;
            this.BackupFolderPathLabel.Location = new System.Drawing.Point(34, 57);
            this.BackupFolderPathLabel.Name = "BackupFolderPathLabel";
            this.BackupFolderPathLabel.Size = new System.Drawing.Size(38, 15);
            this.BackupFolderPathLabel.TabIndex = 1;
            this.BackupFolderPathLabel.Text = "Path：";
            // 
            // BackupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.DownloadBackupGroupBox);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "BackupControl";
            this.Size = new System.Drawing.Size(556, 445);
            this.DownloadBackupGroupBox.ResumeLayout(false);
            this.DownloadBackupGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.AutoPurgeDaysNumericUpDown)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        internal System.Windows.Forms.GroupBox DownloadBackupGroupBox;
        internal System.Windows.Forms.NumericUpDown AutoPurgeDaysNumericUpDown;
        internal System.Windows.Forms.CheckBox EnableAutoPurgeCheckBox;
        internal System.Windows.Forms.CheckBox EnableBackupCheckBox;
        internal System.Windows.Forms.Button DownloadBackupFolderRefButton;
        internal System.Windows.Forms.TextBox BackupPathTextBox;
        internal System.Windows.Forms.Label AutoPargeDaysLabel;
        internal System.Windows.Forms.Label AutoPargeRangeLabel;
        internal System.Windows.Forms.Label BackupFolderPathLabel;
        internal System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
    }
}
