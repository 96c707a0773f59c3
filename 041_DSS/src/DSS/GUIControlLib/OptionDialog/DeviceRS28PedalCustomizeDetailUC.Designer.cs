namespace DSS.GUIControlLib.OptionDialog
{
    partial class DeviceRS28PedalCustomizeDetailUC
    {

        #region Windows Form Designer generated code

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

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceRS28PedalCustomizeDetailUC));
            this._grpPedalCustomize = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.cboRewSub = new System.Windows.Forms.ComboBox();
            this.cboListenSub = new System.Windows.Forms.ComboBox();
            this.cboFFSub = new System.Windows.Forms.ComboBox();
            this.lblListen = new System.Windows.Forms.Label();
            this.lblRew = new System.Windows.Forms.Label();
            this.pctDeviceImage = new System.Windows.Forms.PictureBox();
            this.cboRew = new System.Windows.Forms.ComboBox();
            this.cboListen = new System.Windows.Forms.ComboBox();
            this.lblFF = new System.Windows.Forms.Label();
            this.cboFF = new System.Windows.Forms.ComboBox();
            this._grpPedalCustomize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctDeviceImage)).BeginInit();
            this.SuspendLayout();
            // 
            // _grpPedalCustomize
            // 
            this._grpPedalCustomize.Controls.Add(this.cboRewSub);
            this._grpPedalCustomize.Controls.Add(this.cboListenSub);
            this._grpPedalCustomize.Controls.Add(this.cboFFSub);
            this._grpPedalCustomize.Controls.Add(this.lblListen);
            this._grpPedalCustomize.Controls.Add(this.lblRew);
            this._grpPedalCustomize.Controls.Add(this.pctDeviceImage);
            this._grpPedalCustomize.Controls.Add(this.cboRew);
            this._grpPedalCustomize.Controls.Add(this.cboListen);
            this._grpPedalCustomize.Controls.Add(this.lblFF);
            this._grpPedalCustomize.Controls.Add(this.cboFF);
            this._grpPedalCustomize.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("_grpPedalCustomize.ExecudeControls")));
            this._grpPedalCustomize.Location = new System.Drawing.Point(7, 4);
            this._grpPedalCustomize.Name = "_grpPedalCustomize";
            this._grpPedalCustomize.Size = new System.Drawing.Size(593, 325);
            this._grpPedalCustomize.TabIndex = 0;
            this._grpPedalCustomize.TabStop = false;
            this._grpPedalCustomize.Text = "grpPedalCustomize";
            // 
            // cboRewSub
            // 
            this.cboRewSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRewSub.FormattingEnabled = true;
            this.cboRewSub.Location = new System.Drawing.Point(416, 189);
            this.cboRewSub.Name = "cboRewSub";
            this.cboRewSub.Size = new System.Drawing.Size(104, 23);
            this.cboRewSub.TabIndex = 2;
            this.cboRewSub.SelectedIndexChanged += new System.EventHandler(this.cboSub_SelectedIndexChanged);
            // 
            // cboListenSub
            // 
            this.cboListenSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboListenSub.FormattingEnabled = true;
            this.cboListenSub.Location = new System.Drawing.Point(416, 221);
            this.cboListenSub.Name = "cboListenSub";
            this.cboListenSub.Size = new System.Drawing.Size(104, 23);
            this.cboListenSub.TabIndex = 4;
            this.cboListenSub.SelectedIndexChanged += new System.EventHandler(this.cboSub_SelectedIndexChanged);
            // 
            // cboFFSub
            // 
            this.cboFFSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFFSub.FormattingEnabled = true;
            this.cboFFSub.Location = new System.Drawing.Point(416, 253);
            this.cboFFSub.Name = "cboFFSub";
            this.cboFFSub.Size = new System.Drawing.Size(104, 23);
            this.cboFFSub.TabIndex = 6;
            this.cboFFSub.SelectedIndexChanged += new System.EventHandler(this.cboSub_SelectedIndexChanged);
            // 
            // lblListen
            // 
            this.lblListen.AutoSize = true;
            this.lblListen.Location = new System.Drawing.Point(32, 225);
            this.lblListen.Name = "lblListen";
            this.lblListen.Size = new System.Drawing.Size(31, 15);
            this.lblListen.TabIndex = 8;
            this.lblListen.Text = "right";
            // 
            // lblRew
            // 
            this.lblRew.AutoSize = true;
            this.lblRew.Location = new System.Drawing.Point(32, 193);
            this.lblRew.Name = "lblRew";
            this.lblRew.Size = new System.Drawing.Size(23, 15);
            this.lblRew.TabIndex = 8;
            this.lblRew.Text = "left";
            // 
            // pctDeviceImage
            // 
            this.pctDeviceImage.Location = new System.Drawing.Point(104, 32);
            this.pctDeviceImage.Name = "pctDeviceImage";
            this.pctDeviceImage.Size = new System.Drawing.Size(260, 141);
            this.pctDeviceImage.TabIndex = 6;
            this.pctDeviceImage.TabStop = false;
            // 
            // cboRew
            // 
            this.cboRew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRew.DropDownWidth = 160;
            this.cboRew.FormattingEnabled = true;
            this.cboRew.Location = new System.Drawing.Point(112, 189);
            this.cboRew.Name = "cboRew";
            this.cboRew.Size = new System.Drawing.Size(288, 23);
            this.cboRew.TabIndex = 1;
            this.cboRew.SelectedIndexChanged += new System.EventHandler(this.cboRew_SelectedIndexChanged);
            // 
            // cboListen
            // 
            this.cboListen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboListen.DropDownWidth = 160;
            this.cboListen.FormattingEnabled = true;
            this.cboListen.Location = new System.Drawing.Point(112, 221);
            this.cboListen.Name = "cboListen";
            this.cboListen.Size = new System.Drawing.Size(288, 23);
            this.cboListen.TabIndex = 3;
            this.cboListen.SelectedIndexChanged += new System.EventHandler(this.cboListen_SelectedIndexChanged);
            // 
            // lblFF
            // 
            this.lblFF.AutoSize = true;
            this.lblFF.Location = new System.Drawing.Point(32, 257);
            this.lblFF.Name = "lblFF";
            this.lblFF.Size = new System.Drawing.Size(41, 15);
            this.lblFF.TabIndex = 8;
            this.lblFF.Text = "center";
            // 
            // cboFF
            // 
            this.cboFF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFF.DropDownWidth = 160;
            this.cboFF.FormattingEnabled = true;
            this.cboFF.Location = new System.Drawing.Point(112, 253);
            this.cboFF.Name = "cboFF";
            this.cboFF.Size = new System.Drawing.Size(288, 23);
            this.cboFF.TabIndex = 5;
            this.cboFF.SelectedIndexChanged += new System.EventHandler(this.cboFF_SelectedIndexChanged);
            // 
            // DeviceRS28PedalCustomizeDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._grpPedalCustomize);
            this.Name = "DeviceRS28PedalCustomizeDetailUC";
            this._grpPedalCustomize.ResumeLayout(false);
            this._grpPedalCustomize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctDeviceImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private DSS.GUIControlLib.OptionDialog.LockGroupBox _grpPedalCustomize;
        private System.Windows.Forms.ComboBox cboRew;
        private System.Windows.Forms.ComboBox cboListen;
        private System.Windows.Forms.ComboBox cboFF;
        private System.Windows.Forms.PictureBox pctDeviceImage;
        private System.Windows.Forms.Label lblFF;
        private System.Windows.Forms.Label lblRew;
        private System.Windows.Forms.Label lblListen;
        private System.Windows.Forms.ComboBox cboFFSub;
        private System.Windows.Forms.ComboBox cboListenSub;
        private System.Windows.Forms.ComboBox cboRewSub;
    }
}
