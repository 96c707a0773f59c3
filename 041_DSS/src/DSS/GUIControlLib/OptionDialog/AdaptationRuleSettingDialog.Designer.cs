namespace DSS.GUIControlLib.OptionDialog
{
    partial class AdaptationRuleSettingDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.lblNote = new System.Windows.Forms.Label();
            this.lblAuthorID = new System.Windows.Forms.Label();
            this.txbAuthorID = new System.Windows.Forms.TextBox();
            this.gpbAutomatic = new System.Windows.Forms.GroupBox();
            this.btnDestinationFolder = new System.Windows.Forms.Button();
            this.txbDestinationFolder = new System.Windows.Forms.TextBox();
            this.pnlAutomaticRouting = new System.Windows.Forms.Panel();
            this.btnPreset = new System.Windows.Forms.Button();
            this.txbReceiver = new System.Windows.Forms.TextBox();
            this.rdbFTP = new System.Windows.Forms.RadioButton();
            this.rdbEmail = new System.Windows.Forms.RadioButton();
            this.lblReceiver = new System.Windows.Forms.Label();
            this.lblProtocol = new System.Windows.Forms.Label();
            this.rdbAutoSend = new System.Windows.Forms.RadioButton();
            this.rdbDestFolder = new System.Windows.Forms.RadioButton();
            this.gpbAutomatic.SuspendLayout();
            this.pnlAutomaticRouting.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(332, 232);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 24);
            this.btnOK.TabIndex = 4;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(438, 232);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 24);
            this.btnCancel.TabIndex = 5;
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // lblNote
            // 
            this.lblNote.Location = new System.Drawing.Point(13, 13);
            this.lblNote.Name = "lblNote";
            this.lblNote.Size = new System.Drawing.Size(525, 35);
            this.lblNote.TabIndex = 0;
            this.lblNote.Text = "lblNote";
            // 
            // lblAuthorID
            // 
            this.lblAuthorID.AutoSize = true;
            this.lblAuthorID.Location = new System.Drawing.Point(31, 57);
            this.lblAuthorID.Name = "lblAuthorID";
            this.lblAuthorID.Size = new System.Drawing.Size(67, 15);
            this.lblAuthorID.TabIndex = 1;
            this.lblAuthorID.Text = "lblAuthorID";
            // 
            // txbAuthorID
            // 
            this.txbAuthorID.Location = new System.Drawing.Point(230, 57);
            this.txbAuthorID.Name = "txbAuthorID";
            this.txbAuthorID.Size = new System.Drawing.Size(202, 21);
            this.txbAuthorID.TabIndex = 2;
            this.txbAuthorID.TextChanged += new System.EventHandler(this.txbAuthorID_TextChanged);
            // 
            // gpbAutomatic
            // 
            this.gpbAutomatic.Controls.Add(this.btnDestinationFolder);
            this.gpbAutomatic.Controls.Add(this.txbDestinationFolder);
            this.gpbAutomatic.Controls.Add(this.pnlAutomaticRouting);
            this.gpbAutomatic.Controls.Add(this.rdbAutoSend);
            this.gpbAutomatic.Controls.Add(this.rdbDestFolder);
            this.gpbAutomatic.Location = new System.Drawing.Point(16, 82);
            this.gpbAutomatic.Name = "gpbAutomatic";
            this.gpbAutomatic.Size = new System.Drawing.Size(522, 147);
            this.gpbAutomatic.TabIndex = 3;
            this.gpbAutomatic.TabStop = false;
            this.gpbAutomatic.Text = "gpbAutomatic";
            // 
            // btnDestinationFolder
            // 
            this.btnDestinationFolder.Location = new System.Drawing.Point(488, 18);
            this.btnDestinationFolder.Name = "btnDestinationFolder";
            this.btnDestinationFolder.Size = new System.Drawing.Size(25, 24);
            this.btnDestinationFolder.TabIndex = 2;
            this.btnDestinationFolder.UseVisualStyleBackColor = true;
            this.btnDestinationFolder.Click += new System.EventHandler(this.btnDestinationFolder_Click);
            // 
            // txbDestinationFolder
            // 
            this.txbDestinationFolder.BackColor = System.Drawing.SystemColors.Control;
            this.txbDestinationFolder.Location = new System.Drawing.Point(197, 20);
            this.txbDestinationFolder.Name = "txbDestinationFolder";
            this.txbDestinationFolder.ReadOnly = true;
            this.txbDestinationFolder.Size = new System.Drawing.Size(287, 21);
            this.txbDestinationFolder.TabIndex = 1;
            this.txbDestinationFolder.TextChanged += new System.EventHandler(this.txbDestFolder_textChanged);
            // 
            // pnlAutomaticRouting
            // 
            this.pnlAutomaticRouting.Controls.Add(this.btnPreset);
            this.pnlAutomaticRouting.Controls.Add(this.txbReceiver);
            this.pnlAutomaticRouting.Controls.Add(this.rdbFTP);
            this.pnlAutomaticRouting.Controls.Add(this.rdbEmail);
            this.pnlAutomaticRouting.Controls.Add(this.lblReceiver);
            this.pnlAutomaticRouting.Controls.Add(this.lblProtocol);
            this.pnlAutomaticRouting.Location = new System.Drawing.Point(28, 70);
            this.pnlAutomaticRouting.Name = "pnlAutomaticRouting";
            this.pnlAutomaticRouting.Size = new System.Drawing.Size(488, 71);
            this.pnlAutomaticRouting.TabIndex = 4;
            // 
            // btnPreset
            // 
            this.btnPreset.Location = new System.Drawing.Point(348, 39);
            this.btnPreset.Name = "btnPreset";
            this.btnPreset.Size = new System.Drawing.Size(137, 23);
            this.btnPreset.TabIndex = 10;
            this.btnPreset.UseVisualStyleBackColor = true;
            this.btnPreset.Click += new System.EventHandler(this.btnPreset_Click);
            // 
            // txbReceiver
            // 
            this.txbReceiver.Location = new System.Drawing.Point(124, 39);
            this.txbReceiver.Name = "txbReceiver";
            this.txbReceiver.ReadOnly = true;
            this.txbReceiver.Size = new System.Drawing.Size(217, 21);
            this.txbReceiver.TabIndex = 9;
            // 
            // rdbFTP
            // 
            this.rdbFTP.AutoSize = true;
            this.rdbFTP.Location = new System.Drawing.Point(314, 13);
            this.rdbFTP.Name = "rdbFTP";
            this.rdbFTP.Size = new System.Drawing.Size(14, 13);
            this.rdbFTP.TabIndex = 7;
            this.rdbFTP.UseVisualStyleBackColor = true;
            this.rdbFTP.CheckedChanged += new System.EventHandler(this.rdbFTP_checkedChanged);
            // 
            // rdbEmail
            // 
            this.rdbEmail.AutoSize = true;
            this.rdbEmail.Checked = true;
            this.rdbEmail.Location = new System.Drawing.Point(150, 11);
            this.rdbEmail.Name = "rdbEmail";
            this.rdbEmail.Size = new System.Drawing.Size(14, 13);
            this.rdbEmail.TabIndex = 6;
            this.rdbEmail.TabStop = true;
            this.rdbEmail.UseVisualStyleBackColor = true;
            this.rdbEmail.CheckedChanged += new System.EventHandler(this.rdbEmail_checkedChanged);
            // 
            // lblReceiver
            // 
            this.lblReceiver.AutoSize = true;
            this.lblReceiver.Location = new System.Drawing.Point(22, 39);
            this.lblReceiver.Name = "lblReceiver";
            this.lblReceiver.Size = new System.Drawing.Size(50, 15);
            this.lblReceiver.TabIndex = 8;
            this.lblReceiver.Text = "receiver";
            // 
            // lblProtocol
            // 
            this.lblProtocol.AutoSize = true;
            this.lblProtocol.Location = new System.Drawing.Point(22, 11);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Size = new System.Drawing.Size(51, 15);
            this.lblProtocol.TabIndex = 5;
            this.lblProtocol.Text = "protocol";
            // 
            // rdbAutoSend
            // 
            this.rdbAutoSend.AutoSize = true;
            this.rdbAutoSend.Location = new System.Drawing.Point(18, 45);
            this.rdbAutoSend.Name = "rdbAutoSend";
            this.rdbAutoSend.Size = new System.Drawing.Size(14, 13);
            this.rdbAutoSend.TabIndex = 3;
            this.rdbAutoSend.TabStop = true;
            this.rdbAutoSend.UseVisualStyleBackColor = true;
            this.rdbAutoSend.CheckedChanged += new System.EventHandler(this.rdbAutoSend_checkedChanged);
            // 
            // rdbDestFolder
            // 
            this.rdbDestFolder.AutoSize = true;
            this.rdbDestFolder.Checked = true;
            this.rdbDestFolder.Location = new System.Drawing.Point(18, 20);
            this.rdbDestFolder.Name = "rdbDestFolder";
            this.rdbDestFolder.Size = new System.Drawing.Size(14, 13);
            this.rdbDestFolder.TabIndex = 0;
            this.rdbDestFolder.TabStop = true;
            this.rdbDestFolder.UseVisualStyleBackColor = true;
            this.rdbDestFolder.CheckedChanged += new System.EventHandler(this.rdbDestFolder_checkedChanged);
            // 
            // AdaptationRuleSettingDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(552, 262);
            this.Controls.Add(this.gpbAutomatic);
            this.Controls.Add(this.txbAuthorID);
            this.Controls.Add(this.lblAuthorID);
            this.Controls.Add(this.lblNote);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Name = "AdaptationRuleSettingDialog";
            this.Load += new System.EventHandler(this.AdaptationRuleSettingDialogForm_Load);
            this.gpbAutomatic.ResumeLayout(false);
            this.gpbAutomatic.PerformLayout();
            this.pnlAutomaticRouting.ResumeLayout(false);
            this.pnlAutomaticRouting.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Label lblNote;
        private System.Windows.Forms.Label lblAuthorID;
        private System.Windows.Forms.TextBox txbAuthorID;
        private System.Windows.Forms.GroupBox gpbAutomatic;
        private System.Windows.Forms.RadioButton rdbAutoSend;
        private System.Windows.Forms.RadioButton rdbDestFolder;
        private System.Windows.Forms.Panel pnlAutomaticRouting;
        private System.Windows.Forms.Label lblReceiver;
        private System.Windows.Forms.Label lblProtocol;
        private System.Windows.Forms.RadioButton rdbFTP;
        private System.Windows.Forms.RadioButton rdbEmail;
        private System.Windows.Forms.Button btnPreset;
        private System.Windows.Forms.TextBox txbReceiver;
        private System.Windows.Forms.TextBox txbDestinationFolder;
        private System.Windows.Forms.Button btnDestinationFolder;
    }
}
