namespace DSS.App.FileDownloader
{
    partial class DownloadControl
    {
        /// <summary> 
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 组件设计器生成的代码

        /// <summary> 
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.downloadConfirmationGroupBox = new System.Windows.Forms.GroupBox();
            this.downloadWCSNotes = new System.Windows.Forms.Label();
            this.downloadWCSRadioButton = new System.Windows.Forms.RadioButton();
            this.downloadFDRadioButton = new System.Windows.Forms.RadioButton();
            this.downloadViaWCSLabel = new System.Windows.Forms.Label();
            this.downloadConfirmationCheckBox = new System.Windows.Forms.CheckBox();
            this.renameGroupBox = new System.Windows.Forms.GroupBox();
            this.renameButton = new System.Windows.Forms.Button();
            this.renameCheckBox = new System.Windows.Forms.CheckBox();
            this.originalFileGroupBox = new System.Windows.Forms.GroupBox();
            this.originalFileDeletionNotesLabel = new System.Windows.Forms.Label();
            this.lockedFileDeletionCheckBox = new System.Windows.Forms.CheckBox();
            this.confirmationCheckBox = new System.Windows.Forms.CheckBox();
            this.originalFileDeletionCheckBox = new System.Windows.Forms.CheckBox();
            this.downloadConfirmationGroupBox.SuspendLayout();
            this.renameGroupBox.SuspendLayout();
            this.originalFileGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // downloadConfirmationGroupBox
            // 
            this.downloadConfirmationGroupBox.Controls.Add(this.downloadWCSNotes);
            this.downloadConfirmationGroupBox.Controls.Add(this.downloadWCSRadioButton);
            this.downloadConfirmationGroupBox.Controls.Add(this.downloadFDRadioButton);
            this.downloadConfirmationGroupBox.Controls.Add(this.downloadViaWCSLabel);
            this.downloadConfirmationGroupBox.Controls.Add(this.downloadConfirmationCheckBox);
            this.downloadConfirmationGroupBox.Location = new System.Drawing.Point(3, 3);
            this.downloadConfirmationGroupBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.downloadConfirmationGroupBox.Name = "downloadConfirmationGroupBox";
            this.downloadConfirmationGroupBox.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.downloadConfirmationGroupBox.Size = new System.Drawing.Size(541, 189);
            this.downloadConfirmationGroupBox.TabIndex = 0;
            this.downloadConfirmationGroupBox.TabStop = false;
            this.downloadConfirmationGroupBox.Text = "downloadConfirmationGroupBox";
            // 
            // downloadWCSNotes
            // 
            this.downloadWCSNotes.Location = new System.Drawing.Point(44, 142);
            this.downloadWCSNotes.Name = "downloadWCSNotes";
            this.downloadWCSNotes.Size = new System.Drawing.Size(484, 32);
            this.downloadWCSNotes.TabIndex = 7;
            this.downloadWCSNotes.Text = "downloadWCSNotes";
            // 
            // downloadWCSRadioButton
            // 
            this.downloadWCSRadioButton.AutoSize = true;
            this.downloadWCSRadioButton.Location = new System.Drawing.Point(25, 117);
            this.downloadWCSRadioButton.Name = "downloadWCSRadioButton";
            this.downloadWCSRadioButton.Size = new System.Drawing.Size(175, 19);
            this.downloadWCSRadioButton.TabIndex = 6;
            this.downloadWCSRadioButton.TabStop = true;
            this.downloadWCSRadioButton.Text = "downloadWCSRadioButton";
            this.downloadWCSRadioButton.UseVisualStyleBackColor = true;
            this.downloadWCSRadioButton.CheckedChanged += new System.EventHandler(this.downloadViaWCSRadioButton_CheckedChanged);
            // 
            // downloadFDRadioButton
            // 
            this.downloadFDRadioButton.Location = new System.Drawing.Point(25, 81);
            this.downloadFDRadioButton.Name = "downloadFDRadioButton";
            this.downloadFDRadioButton.Size = new System.Drawing.Size(503, 39);
            this.downloadFDRadioButton.TabIndex = 5;
            this.downloadFDRadioButton.TabStop = true;
            this.downloadFDRadioButton.Text = "downloadFDRadioButton";
            this.downloadFDRadioButton.UseVisualStyleBackColor = true;
            this.downloadFDRadioButton.CheckedChanged += new System.EventHandler(this.downloadViaWCSRadioButton_CheckedChanged);
            // 
            // downloadViaWCSLabel
            // 
            this.downloadViaWCSLabel.Location = new System.Drawing.Point(6, 61);
            this.downloadViaWCSLabel.Name = "downloadViaWCSLabel";
            this.downloadViaWCSLabel.Size = new System.Drawing.Size(506, 17);
            this.downloadViaWCSLabel.TabIndex = 4;
            this.downloadViaWCSLabel.Text = "downloadViaWCSLabel";
            // 
            // downloadConfirmationCheckBox
            // 
            this.downloadConfirmationCheckBox.AutoSize = true;
            this.downloadConfirmationCheckBox.Location = new System.Drawing.Point(6, 18);
            this.downloadConfirmationCheckBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.downloadConfirmationCheckBox.Name = "downloadConfirmationCheckBox";
            this.downloadConfirmationCheckBox.Size = new System.Drawing.Size(206, 19);
            this.downloadConfirmationCheckBox.TabIndex = 0;
            this.downloadConfirmationCheckBox.Text = "downloadConfirmationCheckBox";
            this.downloadConfirmationCheckBox.UseVisualStyleBackColor = true;
            this.downloadConfirmationCheckBox.CheckedChanged += new System.EventHandler(this.downloadConfirmationCheckBox_CheckedChanged);
            // 
            // renameGroupBox
            // 
            this.renameGroupBox.Controls.Add(this.renameButton);
            this.renameGroupBox.Controls.Add(this.renameCheckBox);
            this.renameGroupBox.Location = new System.Drawing.Point(3, 196);
            this.renameGroupBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.renameGroupBox.Name = "renameGroupBox";
            this.renameGroupBox.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.renameGroupBox.Size = new System.Drawing.Size(541, 50);
            this.renameGroupBox.TabIndex = 1;
            this.renameGroupBox.TabStop = false;
            this.renameGroupBox.Text = "renameGroupBox";
            // 
            // renameButton
            // 
            this.renameButton.Location = new System.Drawing.Point(448, 15);
            this.renameButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.renameButton.Name = "renameButton";
            this.renameButton.Size = new System.Drawing.Size(80, 23);
            this.renameButton.TabIndex = 1;
            this.renameButton.Text = "renameButton";
            this.renameButton.UseVisualStyleBackColor = true;
            this.renameButton.Click += new System.EventHandler(this.renameButton_Click);
            // 
            // renameCheckBox
            // 
            this.renameCheckBox.AutoSize = true;
            this.renameCheckBox.Location = new System.Drawing.Point(6, 18);
            this.renameCheckBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.renameCheckBox.Name = "renameCheckBox";
            this.renameCheckBox.Size = new System.Drawing.Size(124, 19);
            this.renameCheckBox.TabIndex = 0;
            this.renameCheckBox.Text = "renameCheckBox";
            this.renameCheckBox.UseVisualStyleBackColor = true;
            this.renameCheckBox.CheckedChanged += new System.EventHandler(this.renameCheckBox_CheckedChanged);
            // 
            // originalFileGroupBox
            // 
            this.originalFileGroupBox.Controls.Add(this.originalFileDeletionNotesLabel);
            this.originalFileGroupBox.Controls.Add(this.lockedFileDeletionCheckBox);
            this.originalFileGroupBox.Controls.Add(this.confirmationCheckBox);
            this.originalFileGroupBox.Controls.Add(this.originalFileDeletionCheckBox);
            this.originalFileGroupBox.Location = new System.Drawing.Point(3, 251);
            this.originalFileGroupBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.originalFileGroupBox.Name = "originalFileGroupBox";
            this.originalFileGroupBox.Padding = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.originalFileGroupBox.Size = new System.Drawing.Size(541, 132);
            this.originalFileGroupBox.TabIndex = 2;
            this.originalFileGroupBox.TabStop = false;
            this.originalFileGroupBox.Text = "originalFileGroupBox";
            // 
            // originalFileDeletionNotesLabel
            // 
            this.originalFileDeletionNotesLabel.Location = new System.Drawing.Point(22, 88);
            this.originalFileDeletionNotesLabel.Name = "originalFileDeletionNotesLabel";
            this.originalFileDeletionNotesLabel.Size = new System.Drawing.Size(506, 32);
            this.originalFileDeletionNotesLabel.TabIndex = 3;
            this.originalFileDeletionNotesLabel.Text = "originalFileDeletionNotesLabel";
            // 
            // lockedFileDeletionCheckBox
            // 
            this.lockedFileDeletionCheckBox.AutoSize = true;
            this.lockedFileDeletionCheckBox.Location = new System.Drawing.Point(46, 64);
            this.lockedFileDeletionCheckBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.lockedFileDeletionCheckBox.Name = "lockedFileDeletionCheckBox";
            this.lockedFileDeletionCheckBox.Size = new System.Drawing.Size(183, 19);
            this.lockedFileDeletionCheckBox.TabIndex = 2;
            this.lockedFileDeletionCheckBox.Text = "lockedFileDeletionCheckBox";
            this.lockedFileDeletionCheckBox.UseVisualStyleBackColor = true;
            this.lockedFileDeletionCheckBox.CheckedChanged += new System.EventHandler(this.lockedFileDeletionCheckBox_CheckedChanged);
            // 
            // confirmationCheckBox
            // 
            this.confirmationCheckBox.AutoSize = true;
            this.confirmationCheckBox.Location = new System.Drawing.Point(46, 41);
            this.confirmationCheckBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.confirmationCheckBox.Name = "confirmationCheckBox";
            this.confirmationCheckBox.Size = new System.Drawing.Size(149, 19);
            this.confirmationCheckBox.TabIndex = 1;
            this.confirmationCheckBox.Text = "confirmationCheckBox";
            this.confirmationCheckBox.UseVisualStyleBackColor = true;
            this.confirmationCheckBox.CheckedChanged += new System.EventHandler(this.confirmationCheckBox_CheckedChanged);
            // 
            // originalFileDeletionCheckBox
            // 
            this.originalFileDeletionCheckBox.AutoSize = true;
            this.originalFileDeletionCheckBox.Location = new System.Drawing.Point(6, 18);
            this.originalFileDeletionCheckBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.originalFileDeletionCheckBox.Name = "originalFileDeletionCheckBox";
            this.originalFileDeletionCheckBox.Size = new System.Drawing.Size(188, 19);
            this.originalFileDeletionCheckBox.TabIndex = 0;
            this.originalFileDeletionCheckBox.Text = "originalFileDeletionCheckBox";
            this.originalFileDeletionCheckBox.UseVisualStyleBackColor = true;
            this.originalFileDeletionCheckBox.CheckedChanged += new System.EventHandler(this.originalFileDeletionCheckBox_CheckedChanged);
            // 
            // DownloadControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.originalFileGroupBox);
            this.Controls.Add(this.renameGroupBox);
            this.Controls.Add(this.downloadConfirmationGroupBox);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "DownloadControl";
            this.Size = new System.Drawing.Size(556, 445);
            this.downloadConfirmationGroupBox.ResumeLayout(false);
            this.downloadConfirmationGroupBox.PerformLayout();
            this.renameGroupBox.ResumeLayout(false);
            this.renameGroupBox.PerformLayout();
            this.originalFileGroupBox.ResumeLayout(false);
            this.originalFileGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox downloadConfirmationGroupBox;
        private System.Windows.Forms.CheckBox downloadConfirmationCheckBox;

        private System.Windows.Forms.GroupBox renameGroupBox;
        private System.Windows.Forms.Button renameButton;
        private System.Windows.Forms.CheckBox renameCheckBox;
        private System.Windows.Forms.GroupBox originalFileGroupBox;
        private System.Windows.Forms.CheckBox lockedFileDeletionCheckBox;
        private System.Windows.Forms.CheckBox confirmationCheckBox;
        private System.Windows.Forms.CheckBox originalFileDeletionCheckBox;
        private System.Windows.Forms.Label originalFileDeletionNotesLabel;
        private System.Windows.Forms.Label downloadWCSNotes;
        private System.Windows.Forms.RadioButton downloadWCSRadioButton;
        private System.Windows.Forms.RadioButton downloadFDRadioButton;
        private System.Windows.Forms.Label downloadViaWCSLabel;
    }
}
