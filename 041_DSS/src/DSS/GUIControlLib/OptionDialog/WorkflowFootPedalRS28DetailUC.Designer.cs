namespace DSS.GUIControlLib.OptionDialog
{
    partial class WorkflowFootPedalRS28DetailUC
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.lblPedalOperation = new System.Windows.Forms.Label();
            this.pctFootSwitch = new System.Windows.Forms.PictureBox();
            this.cboListenContinuous = new DSS.AdjustDDWidthComboBox();
            this.cboFFContinuous = new DSS.AdjustDDWidthComboBox();
            this.cboRewContinuous = new DSS.AdjustDDWidthComboBox();
            this.cboPedalOperation = new System.Windows.Forms.ComboBox();
            this.cboFFShort = new DSS.AdjustDDWidthComboBox();
            this.cboRewShort = new DSS.AdjustDDWidthComboBox();
            this.cboListenShort = new DSS.AdjustDDWidthComboBox();
            ((System.ComponentModel.ISupportInitialize)(this.pctFootSwitch)).BeginInit();
            this.SuspendLayout();
            // 
            // lblPedalOperation
            // 
            this.lblPedalOperation.AutoSize = true;
            this.lblPedalOperation.Location = new System.Drawing.Point(0, 0);
            this.lblPedalOperation.Name = "lblPedalOperation";
            this.lblPedalOperation.Size = new System.Drawing.Size(93, 15);
            this.lblPedalOperation.TabIndex = 1;
            this.lblPedalOperation.Text = "pedal operation";
            // 
            // pctFootSwitch
            // 
            this.pctFootSwitch.Location = new System.Drawing.Point(200, 88);
            this.pctFootSwitch.Name = "pctFootSwitch";
            this.pctFootSwitch.Size = new System.Drawing.Size(185, 110);
            this.pctFootSwitch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pctFootSwitch.TabIndex = 18;
            this.pctFootSwitch.TabStop = false;
            // 
            // cboListenContinuous
            // 
            this.cboListenContinuous.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboListenContinuous.FormattingEnabled = true;
            this.cboListenContinuous.Location = new System.Drawing.Point(391, 131);
            this.cboListenContinuous.Name = "cboListenContinuous";
            this.cboListenContinuous.Size = new System.Drawing.Size(132, 23);
            this.cboListenContinuous.TabIndex = 4;
            this.cboListenContinuous.SelectedIndexChanged += new System.EventHandler(this.pedalFunction_SelectedIndexChanged);
            // 
            // cboFFContinuous
            // 
            this.cboFFContinuous.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFFContinuous.FormattingEnabled = true;
            this.cboFFContinuous.Location = new System.Drawing.Point(226, 56);
            this.cboFFContinuous.Name = "cboFFContinuous";
            this.cboFFContinuous.Size = new System.Drawing.Size(133, 23);
            this.cboFFContinuous.TabIndex = 2;
            this.cboFFContinuous.SelectedIndexChanged += new System.EventHandler(this.pedalFunction_SelectedIndexChanged);
            // 
            // cboRewContinuous
            // 
            this.cboRewContinuous.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRewContinuous.FormattingEnabled = true;
            this.cboRewContinuous.Location = new System.Drawing.Point(61, 131);
            this.cboRewContinuous.Name = "cboRewContinuous";
            this.cboRewContinuous.Size = new System.Drawing.Size(132, 23);
            this.cboRewContinuous.TabIndex = 3;
            this.cboRewContinuous.SelectedIndexChanged += new System.EventHandler(this.pedalFunction_SelectedIndexChanged);
            // 
            // cboPedalOperation
            // 
            this.cboPedalOperation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboPedalOperation.FormattingEnabled = true;
            this.cboPedalOperation.Location = new System.Drawing.Point(0, 16);
            this.cboPedalOperation.Name = "cboPedalOperation";
            this.cboPedalOperation.Size = new System.Drawing.Size(168, 23);
            this.cboPedalOperation.TabIndex = 1;
            this.cboPedalOperation.SelectedIndexChanged += new System.EventHandler(this.cboPedalOperation_SelectedIndexChanged);
            // 
            // cboFFShort
            // 
            this.cboFFShort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFFShort.FormattingEnabled = true;
            this.cboFFShort.Location = new System.Drawing.Point(360, 56);
            this.cboFFShort.Name = "cboFFShort";
            this.cboFFShort.Size = new System.Drawing.Size(133, 23);
            this.cboFFShort.TabIndex = 2;
            this.cboFFShort.SelectedIndexChanged += new System.EventHandler(this.pedalFunction_SelectedIndexChanged);
            // 
            // cboRewShort
            // 
            this.cboRewShort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRewShort.FormattingEnabled = true;
            this.cboRewShort.Location = new System.Drawing.Point(61, 160);
            this.cboRewShort.Name = "cboRewShort";
            this.cboRewShort.Size = new System.Drawing.Size(132, 23);
            this.cboRewShort.TabIndex = 3;
            this.cboRewShort.SelectedIndexChanged += new System.EventHandler(this.pedalFunction_SelectedIndexChanged);
            // 
            // cboListenShort
            // 
            this.cboListenShort.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboListenShort.FormattingEnabled = true;
            this.cboListenShort.Location = new System.Drawing.Point(391, 160);
            this.cboListenShort.Name = "cboListenShort";
            this.cboListenShort.Size = new System.Drawing.Size(132, 23);
            this.cboListenShort.TabIndex = 4;
            this.cboListenShort.SelectedIndexChanged += new System.EventHandler(this.pedalFunction_SelectedIndexChanged);
            // 
            // WorkflowFootPedalRS28DetailUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.pctFootSwitch);
            this.Controls.Add(this.cboPedalOperation);
            this.Controls.Add(this.lblPedalOperation);
            this.Controls.Add(this.cboRewShort);
            this.Controls.Add(this.cboRewContinuous);
            this.Controls.Add(this.cboListenShort);
            this.Controls.Add(this.cboListenContinuous);
            this.Controls.Add(this.cboFFShort);
            this.Controls.Add(this.cboFFContinuous);
            this.Name = "WorkflowFootPedalRS28DetailUC";
            this.Size = new System.Drawing.Size(582, 279);
            ((System.ComponentModel.ISupportInitialize)(this.pctFootSwitch)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label lblPedalOperation;
        private System.Windows.Forms.PictureBox pctFootSwitch;
        private AdjustDDWidthComboBox cboFFContinuous;
        private AdjustDDWidthComboBox cboListenContinuous;
        private AdjustDDWidthComboBox cboRewContinuous;
        private System.Windows.Forms.ComboBox cboPedalOperation;
        private AdjustDDWidthComboBox cboFFShort;
        private AdjustDDWidthComboBox cboRewShort;
        private AdjustDDWidthComboBox cboListenShort;
    }
}
