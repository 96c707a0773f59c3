namespace DSS.GUIControlLib.OptionDialog
{
    partial class EmailFTPSendReceiveDetailUC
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
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.grpReceiveInterval = new LockGroupBox();
            this.chkAutomaticallyReceive = new System.Windows.Forms.CheckBox();
            this.lblReceiveMinutes = new System.Windows.Forms.Label();
            this.updwnReceiveInterval = new System.Windows.Forms.NumericUpDown();
            this.lblReceiveInterval = new System.Windows.Forms.Label();
            this.grpSendInterval = new LockGroupBox();
            this.lblSendMinutes = new System.Windows.Forms.Label();
            this.updwnInterval = new System.Windows.Forms.NumericUpDown();
            this.rbtIntervalSend = new System.Windows.Forms.RadioButton();
            this.rbtQuickSend = new System.Windows.Forms.RadioButton();
            this.chkAutomaticallySend = new System.Windows.Forms.CheckBox();
            this.lblNote = new System.Windows.Forms.Label();
            this.grpSendManagementFile = new LockGroupBox();
            this.lblNotAttachFile = new System.Windows.Forms.Label();
            this.lblAttachFile = new System.Windows.Forms.Label();
            this.rbtNotAttachFile = new System.Windows.Forms.RadioButton();
            this.rbtAttachFile = new System.Windows.Forms.RadioButton();
            this.lblSendManagementFile = new System.Windows.Forms.Label();
            this.grpReceiveInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updwnReceiveInterval)).BeginInit();
            this.grpSendInterval.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updwnInterval)).BeginInit();
            this.grpSendManagementFile.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpReceiveInterval
            // 
            this.grpReceiveInterval.BackColor = System.Drawing.Color.Transparent;
            this.grpReceiveInterval.Controls.Add(this.chkAutomaticallyReceive);
            this.grpReceiveInterval.Controls.Add(this.lblReceiveMinutes);
            this.grpReceiveInterval.Controls.Add(this.updwnReceiveInterval);
            this.grpReceiveInterval.Controls.Add(this.lblReceiveInterval);
            this.grpReceiveInterval.ExecudeControls = new System.Collections.ArrayList();
            this.grpReceiveInterval.Location = new System.Drawing.Point(16, 192);
            this.grpReceiveInterval.Margin = new System.Windows.Forms.Padding(2);
            this.grpReceiveInterval.Name = "grpReceiveInterval";
            this.grpReceiveInterval.Padding = new System.Windows.Forms.Padding(2);
            this.grpReceiveInterval.Size = new System.Drawing.Size(600, 74);
            this.grpReceiveInterval.TabIndex = 1;
            this.grpReceiveInterval.TabStop = false;
            this.grpReceiveInterval.Text = "grpReceiveInterval";
            // 
            // chkAutomaticallyReceive
            // 
            this.chkAutomaticallyReceive.AutoSize = true;
            this.chkAutomaticallyReceive.Location = new System.Drawing.Point(24, 20);
            this.chkAutomaticallyReceive.Name = "chkAutomaticallyReceive";
            this.chkAutomaticallyReceive.Size = new System.Drawing.Size(153, 16);
            this.chkAutomaticallyReceive.TabIndex = 0;
            this.chkAutomaticallyReceive.Text = "chkAutomaticallyReceive";
            this.chkAutomaticallyReceive.UseVisualStyleBackColor = true;
            this.chkAutomaticallyReceive.CheckedChanged += new System.EventHandler(this.chkAutomaticallyReceive_CheckedChanged);
            // 
            // lblReceiveMinutes
            // 
            this.lblReceiveMinutes.AutoSize = true;
            this.lblReceiveMinutes.Enabled = false;
            this.lblReceiveMinutes.Location = new System.Drawing.Point(294, 45);
            this.lblReceiveMinutes.Name = "lblReceiveMinutes";
            this.lblReceiveMinutes.Size = new System.Drawing.Size(107, 15);
            this.lblReceiveMinutes.TabIndex = 3;
            this.lblReceiveMinutes.Text = "lblReceiveMinutes";
            // 
            // updwnReceiveInterval
            // 
            this.updwnReceiveInterval.Enabled = false;
            this.updwnReceiveInterval.Location = new System.Drawing.Point(224, 43);
            this.updwnReceiveInterval.Margin = new System.Windows.Forms.Padding(2);
            this.updwnReceiveInterval.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.updwnReceiveInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updwnReceiveInterval.Name = "updwnReceiveInterval";
            this.updwnReceiveInterval.Size = new System.Drawing.Size(65, 21);
            this.updwnReceiveInterval.TabIndex = 2;
            this.updwnReceiveInterval.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.updwnReceiveInterval.TextChanged += new System.EventHandler(this.NumericUpDown_TextChanged);
            this.updwnReceiveInterval.Leave += new System.EventHandler(this.updwnInterval_Leave);
            // 
            // lblReceiveInterval
            // 
            this.lblReceiveInterval.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblReceiveInterval.Enabled = false;
            this.lblReceiveInterval.Location = new System.Drawing.Point(48, 45);
            this.lblReceiveInterval.Name = "lblReceiveInterval";
            this.lblReceiveInterval.Size = new System.Drawing.Size(171, 15);
            this.lblReceiveInterval.TabIndex = 1;
            this.lblReceiveInterval.Text = "lblReceiveInterval";
            this.lblReceiveInterval.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpSendInterval
            // 
            this.grpSendInterval.BackColor = System.Drawing.Color.Transparent;
            this.grpSendInterval.Controls.Add(this.lblSendMinutes);
            this.grpSendInterval.Controls.Add(this.updwnInterval);
            this.grpSendInterval.Controls.Add(this.rbtIntervalSend);
            this.grpSendInterval.Controls.Add(this.rbtQuickSend);
            this.grpSendInterval.Controls.Add(this.chkAutomaticallySend);
            this.grpSendInterval.Controls.Add(this.lblNote);
            this.grpSendInterval.ExecudeControls = new System.Collections.ArrayList();
            this.grpSendInterval.Location = new System.Drawing.Point(16, 8);
            this.grpSendInterval.Margin = new System.Windows.Forms.Padding(2);
            this.grpSendInterval.Name = "grpSendInterval";
            this.grpSendInterval.Padding = new System.Windows.Forms.Padding(2);
            this.grpSendInterval.Size = new System.Drawing.Size(600, 170);
            this.grpSendInterval.TabIndex = 0;
            this.grpSendInterval.TabStop = false;
            this.grpSendInterval.Text = "grpSendInterval";
            // 
            // lblSendMinutes
            // 
            this.lblSendMinutes.AutoSize = true;
            this.lblSendMinutes.Enabled = false;
            this.lblSendMinutes.Location = new System.Drawing.Point(489, 75);
            this.lblSendMinutes.Name = "lblSendMinutes";
            this.lblSendMinutes.Size = new System.Drawing.Size(92, 15);
            this.lblSendMinutes.TabIndex = 4;
            this.lblSendMinutes.Text = "lblSendMinutes";
            // 
            // updwnInterval
            // 
            this.updwnInterval.Enabled = false;
            this.updwnInterval.Location = new System.Drawing.Point(432, 72);
            this.updwnInterval.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.updwnInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updwnInterval.Name = "updwnInterval";
            this.updwnInterval.Size = new System.Drawing.Size(54, 21);
            this.updwnInterval.TabIndex = 3;
            this.updwnInterval.Value = new decimal(new int[] {
            480,
            0,
            0,
            0});
            this.updwnInterval.TextChanged += new System.EventHandler(this.NumericUpDown_TextChanged);
            this.updwnInterval.Leave += new System.EventHandler(this.updwnInterval_Leave);
            // 
            // rbtIntervalSend
            // 
            this.rbtIntervalSend.Enabled = false;
            this.rbtIntervalSend.Location = new System.Drawing.Point(48, 64);
            this.rbtIntervalSend.Name = "rbtIntervalSend";
            this.rbtIntervalSend.Size = new System.Drawing.Size(374, 38);
            this.rbtIntervalSend.TabIndex = 2;
            this.rbtIntervalSend.Text = "rbtIntervalSend";
            this.rbtIntervalSend.UseVisualStyleBackColor = true;
            this.rbtIntervalSend.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtQuickSend
            // 
            this.rbtQuickSend.AutoSize = true;
            this.rbtQuickSend.Checked = true;
            this.rbtQuickSend.Enabled = false;
            this.rbtQuickSend.Location = new System.Drawing.Point(48, 45);
            this.rbtQuickSend.Name = "rbtQuickSend";
            this.rbtQuickSend.Size = new System.Drawing.Size(91, 16);
            this.rbtQuickSend.TabIndex = 1;
            this.rbtQuickSend.TabStop = true;
            this.rbtQuickSend.Text = "rbtQuickSend";
            this.rbtQuickSend.UseVisualStyleBackColor = true;
            this.rbtQuickSend.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // chkAutomaticallySend
            // 
            this.chkAutomaticallySend.AutoSize = true;
            this.chkAutomaticallySend.Location = new System.Drawing.Point(24, 20);
            this.chkAutomaticallySend.Name = "chkAutomaticallySend";
            this.chkAutomaticallySend.Size = new System.Drawing.Size(137, 16);
            this.chkAutomaticallySend.TabIndex = 0;
            this.chkAutomaticallySend.Text = "chkAutomaticallySend";
            this.chkAutomaticallySend.UseVisualStyleBackColor = true;
            this.chkAutomaticallySend.CheckedChanged += new System.EventHandler(this.chkAutomaticallySend_CheckedChanged);
            // 
            // lblNote
            // 
            this.lblNote.Location = new System.Drawing.Point(24, 110);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(560, 57);
            this.lblNote.TabIndex = 5;
            this.lblNote.Text = "lblNote";
            // 
            // grpSendManagementFile
            // 
            this.grpSendManagementFile.Controls.Add(this.lblNotAttachFile);
            this.grpSendManagementFile.Controls.Add(this.lblAttachFile);
            this.grpSendManagementFile.Controls.Add(this.rbtNotAttachFile);
            this.grpSendManagementFile.Controls.Add(this.rbtAttachFile);
            this.grpSendManagementFile.Controls.Add(this.lblSendManagementFile);
            this.grpSendManagementFile.ExecudeControls = new System.Collections.ArrayList();
            this.grpSendManagementFile.Location = new System.Drawing.Point(16, 280);
            this.grpSendManagementFile.Name = "grpSendManagementFile";
            this.grpSendManagementFile.Size = new System.Drawing.Size(600, 185);
            this.grpSendManagementFile.TabIndex = 2;
            this.grpSendManagementFile.TabStop = false;
            this.grpSendManagementFile.Text = "grpSendManagementFile";
            // 
            // lblNotAttachFile
            // 
            this.lblNotAttachFile.Location = new System.Drawing.Point(48, 140);
            this.lblNotAttachFile.Name = "lblNotAttachFile";
            this.lblNotAttachFile.Size = new System.Drawing.Size(536, 38);
            this.lblNotAttachFile.TabIndex = 4;
            this.lblNotAttachFile.Text = "lblNotAttachFile";
            // 
            // lblAttachFile
            // 
            this.lblAttachFile.Location = new System.Drawing.Point(48, 82);
            this.lblAttachFile.Name = "lblAttachFile";
            this.lblAttachFile.Size = new System.Drawing.Size(536, 38);
            this.lblAttachFile.TabIndex = 2;
            this.lblAttachFile.Text = "lblAttachFile";
            // 
            // rbtNotAttachFile
            // 
            this.rbtNotAttachFile.AutoSize = true;
            this.rbtNotAttachFile.Location = new System.Drawing.Point(24, 120);
            this.rbtNotAttachFile.Name = "rbtNotAttachFile";
            this.rbtNotAttachFile.Size = new System.Drawing.Size(108, 16);
            this.rbtNotAttachFile.TabIndex = 3;
            this.rbtNotAttachFile.TabStop = true;
            this.rbtNotAttachFile.Text = "rbtNotAttachFile";
            this.rbtNotAttachFile.UseVisualStyleBackColor = true;
            this.rbtNotAttachFile.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtAttachFile
            // 
            this.rbtAttachFile.AutoSize = true;
            this.rbtAttachFile.Location = new System.Drawing.Point(24, 60);
            this.rbtAttachFile.Name = "rbtAttachFile";
            this.rbtAttachFile.Size = new System.Drawing.Size(90, 16);
            this.rbtAttachFile.TabIndex = 1;
            this.rbtAttachFile.TabStop = true;
            this.rbtAttachFile.Text = "rbtAttachFile";
            this.rbtAttachFile.UseVisualStyleBackColor = true;
            this.rbtAttachFile.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // lblSendManagementFile
            // 
            this.lblSendManagementFile.Location = new System.Drawing.Point(15, 20);
            this.lblSendManagementFile.Name = "lblSendManagementFile";
            this.lblSendManagementFile.Size = new System.Drawing.Size(569, 38);
            this.lblSendManagementFile.TabIndex = 0;
            this.lblSendManagementFile.Text = "lblSendManagementFile";
            this.lblSendManagementFile.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // EmailFTPSendReceiveDetailUC
            // 
            this.Controls.Add(this.grpSendManagementFile);
            this.Controls.Add(this.grpReceiveInterval);
            this.Controls.Add(this.grpSendInterval);
            this.Name = "EmailFTPSendReceiveDetailUC";
            this.grpReceiveInterval.ResumeLayout(false);
            this.grpReceiveInterval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updwnReceiveInterval)).EndInit();
            this.grpSendInterval.ResumeLayout(false);
            this.grpSendInterval.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updwnInterval)).EndInit();
            this.grpSendManagementFile.ResumeLayout(false);
            this.grpSendManagementFile.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private LockGroupBox grpReceiveInterval;
        private System.Windows.Forms.Label lblReceiveMinutes;
        private System.Windows.Forms.Label lblReceiveInterval;
        private System.Windows.Forms.NumericUpDown updwnReceiveInterval;
        private LockGroupBox grpSendInterval;
        private System.Windows.Forms.CheckBox chkAutomaticallyReceive;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label lblSendMinutes;
        private System.Windows.Forms.NumericUpDown updwnInterval;
        private System.Windows.Forms.RadioButton rbtIntervalSend;
        private System.Windows.Forms.RadioButton rbtQuickSend;
        private System.Windows.Forms.CheckBox chkAutomaticallySend;
        private LockGroupBox grpSendManagementFile;
        private System.Windows.Forms.Label lblNotAttachFile;
        private System.Windows.Forms.Label lblAttachFile;
        private System.Windows.Forms.RadioButton rbtNotAttachFile;
        private System.Windows.Forms.RadioButton rbtAttachFile;
        private System.Windows.Forms.Label lblSendManagementFile;
    }
}
