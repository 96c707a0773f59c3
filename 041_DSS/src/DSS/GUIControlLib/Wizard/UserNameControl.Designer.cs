namespace DSS.GUIControlLib.Wizard
{
    partial class UserNameControl
    {
        /// <summary>
        /// 必要なデザイナー変数です。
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

        #region コンポーネント デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.pictureBoxLocked = new System.Windows.Forms.PictureBox();
            this.lblDescriptionDetail = new System.Windows.Forms.Label();
            this.lblDeviceDescription = new System.Windows.Forms.Label();
            this.comboBoxAuthorID = new System.Windows.Forms.ComboBox();
            this.textBoxAuthorID = new System.Windows.Forms.TextBox();
            this.labelNote = new System.Windows.Forms.Label();
            this.labelNoteContent = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLocked)).BeginInit();
            this.SuspendLayout();
            // 
            // pictureBoxLocked
            // 
            this.pictureBoxLocked.Location = new System.Drawing.Point(46, 80);
            this.pictureBoxLocked.Name = "pictureBoxLocked";
            this.pictureBoxLocked.Size = new System.Drawing.Size(16, 16);
            this.pictureBoxLocked.TabIndex = 4;
            this.pictureBoxLocked.TabStop = false;
            // 
            // lblDescriptionDetail
            // 
            this.lblDescriptionDetail.Location = new System.Drawing.Point(32, 132);
            this.lblDescriptionDetail.Name = "lblDescriptionDetail";
            this.lblDescriptionDetail.Size = new System.Drawing.Size(577, 34);
            this.lblDescriptionDetail.TabIndex = 3;
            this.lblDescriptionDetail.Text = "Это имя автора будет использоваться в качестве вашего имени автора по умолчанию в программе и в устройстве.";
            // 
            // lblDeviceDescription
            // 
            this.lblDeviceDescription.Location = new System.Drawing.Point(32, 101);
            this.lblDeviceDescription.Name = "lblDeviceDescription";
            this.lblDeviceDescription.Size = new System.Drawing.Size(577, 34);
            this.lblDeviceDescription.TabIndex = 2;
            this.lblDeviceDescription.Text = "Это имя автора будет использоваться в качестве вашего имени автора по умолчанию в программе и в устройстве.";
            // 
            // comboBoxAuthorID
            // 
            this.comboBoxAuthorID.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxAuthorID.FormattingEnabled = true;
            this.comboBoxAuthorID.Location = new System.Drawing.Point(71, 80);
            this.comboBoxAuthorID.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxAuthorID.Name = "comboBoxAuthorID";
            this.comboBoxAuthorID.Size = new System.Drawing.Size(285, 23);
            this.comboBoxAuthorID.TabIndex = 1;
            // 
            // textBoxAuthorID
            // 
            this.textBoxAuthorID.Location = new System.Drawing.Point(71, 72);
            this.textBoxAuthorID.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.textBoxAuthorID.MaxLength = 16;
            this.textBoxAuthorID.Name = "textBoxAuthorID";
            this.textBoxAuthorID.Size = new System.Drawing.Size(285, 21);
            this.textBoxAuthorID.TabIndex = 1;
            this.textBoxAuthorID.TextChanged += new System.EventHandler(this.textBoxAuthorID_TextChanged);
            // 
            // labelNote
            // 
            this.labelNote.AutoSize = true;
            this.labelNote.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelNote.Location = new System.Drawing.Point(32, 317);
            this.labelNote.Name = "labelNote";
            this.labelNote.Size = new System.Drawing.Size(39, 15);
            this.labelNote.TabIndex = 1;
            this.labelNote.Text = "note_";
            // 
            // labelNoteContent
            // 
            this.labelNoteContent.Location = new System.Drawing.Point(67, 334);
            this.labelNoteContent.Name = "labelNoteContent";
            this.labelNoteContent.Size = new System.Drawing.Size(544, 32);
            this.labelNoteContent.TabIndex = 1;
            this.labelNoteContent.Text = "note_\r\n2\r\n3";
            // 
            // lblDescription
            // 
            this.lblDescription.Location = new System.Drawing.Point(32, 48);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(588, 29);
            this.lblDescription.TabIndex = 1;
            this.lblDescription.Text = "lblDescription\r\n2";
            // 
            // UserNameControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pictureBoxLocked);
            this.Controls.Add(this.lblDescriptionDetail);
            this.Controls.Add(this.lblDeviceDescription);
            this.Controls.Add(this.comboBoxAuthorID);
            this.Controls.Add(this.textBoxAuthorID);
            this.Controls.Add(this.labelNote);
            this.Controls.Add(this.labelNoteContent);
            this.Controls.Add(this.lblDescription);
            this.Name = "UserNameControl";
            this.Size = new System.Drawing.Size(643, 371);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLocked)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblDescription;
        private System.Windows.Forms.Label labelNoteContent;
        private System.Windows.Forms.Label labelNote;
        private System.Windows.Forms.TextBox textBoxAuthorID;
        private System.Windows.Forms.ComboBox comboBoxAuthorID;
        private System.Windows.Forms.Label lblDeviceDescription;
        private System.Windows.Forms.Label lblDescriptionDetail;
        private System.Windows.Forms.PictureBox pictureBoxLocked;
    }
}
