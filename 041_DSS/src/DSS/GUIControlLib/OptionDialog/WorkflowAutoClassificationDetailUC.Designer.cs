namespace DSS.GUIControlLib.OptionDialog
{
	partial class WorkflowAutoClassificationDetailUC
	{
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Component Designer generated code

		private void InitializeComponent()
		{
			this.grpRouting = new System.Windows.Forms.GroupBox();
			this.btnReturn = new ImageButton();
			this.btnRemove = new LockButton();
			this.btnAdd = new LockButton();
			this.btnModify = new LockButton();
			this.lvwRouting = new System.Windows.Forms.ListView();
			this.llblSetPassword = new System.Windows.Forms.LinkLabel();
			this.lblMessageRouting = new System.Windows.Forms.Label();
			this.grpRouting.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpRouting
			// 
			this.grpRouting.Controls.Add(this.btnReturn);
			this.grpRouting.Controls.Add(this.btnRemove);
			this.grpRouting.Controls.Add(this.btnAdd);
			this.grpRouting.Controls.Add(this.btnModify);
			this.grpRouting.Controls.Add(this.lvwRouting);
			this.grpRouting.Controls.Add(this.llblSetPassword);
			this.grpRouting.Controls.Add(this.lblMessageRouting);
			this.grpRouting.Location = new System.Drawing.Point(8, 5);
			this.grpRouting.Name = "grpRouting";
			this.grpRouting.Size = new System.Drawing.Size(537, 388);
			this.grpRouting.TabIndex = 0;
			this.grpRouting.TabStop = false;
			this.grpRouting.Text = "groupBox1";
			// 
			// btnReturn
			// 
			this.btnReturn.ActiveImageList = null;
			this.btnReturn.BackColor = System.Drawing.Color.Transparent;
			this.btnReturn.ButtonImageActive = null;
			this.btnReturn.ButtonImageDisable = null;
			this.btnReturn.ButtonImageDown = null;
			this.btnReturn.ButtonImageDownActive = null;
			this.btnReturn.ButtonImageHover = null;
			this.btnReturn.ButtonImageHoverActive = null;
			this.btnReturn.ButtonImageNormal = null;
			this.btnReturn.ButtonImageNormalActive = null;
			this.btnReturn.DisableImageList = null;
			this.btnReturn.DownImageActiveList = null;
			this.btnReturn.DownImageList = null;
			this.btnReturn.EnabledImageList = true;
			this.btnReturn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.btnReturn.HoverImageActiveList = null;
			this.btnReturn.HoverImageList = null;
			this.btnReturn.Image = null;
			this.btnReturn.ImageLayout = ImageButton.ImageButtonLayout.None;
			this.btnReturn.Index = 0;
			this.btnReturn.Location = new System.Drawing.Point(515, 20);
			this.btnReturn.Name = "btnReturn";
			this.btnReturn.NormalImageActiveList = null;
			this.btnReturn.NormalImageList = null;
			this.btnReturn.Size = new System.Drawing.Size(16, 16);
			this.btnReturn.Status = ImageButton.ImageStatus.None;
			this.btnReturn.TabIndex = 1;
			this.btnReturn.Tag = TranscribeBar.ControlType.InsertDeleteIndexMark;
			this.btnReturn.Visible = false;
			this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.ControlLocked = false;
			this.btnRemove.Enabled = false;
			this.btnRemove.Location = new System.Drawing.Point(359, 354);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(100, 23);
			this.btnRemove.TabIndex = 6;
			this.btnRemove.Text = "button3";
			this.btnRemove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.ControlLocked = false;
			this.btnAdd.Location = new System.Drawing.Point(251, 354);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(100, 23);
			this.btnAdd.TabIndex = 5;
			this.btnAdd.Text = "button2";
			this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnModify
			// 
			this.btnModify.ControlLocked = false;
			this.btnModify.Enabled = false;
			this.btnModify.Location = new System.Drawing.Point(142, 354);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(100, 23);
			this.btnModify.TabIndex = 4;
			this.btnModify.Text = "button1";
			this.btnModify.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnModify.UseVisualStyleBackColor = true;
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// lvwRouting
			// 
			this.lvwRouting.FullRowSelect = true;
			this.lvwRouting.HideSelection = false;
			this.lvwRouting.Location = new System.Drawing.Point(15, 154);
			this.lvwRouting.MultiSelect = false;
			this.lvwRouting.Name = "lvwRouting";
			this.lvwRouting.Size = new System.Drawing.Size(442, 190);
			this.lvwRouting.TabIndex = 3;
			this.lvwRouting.UseCompatibleStateImageBehavior = false;
			this.lvwRouting.View = System.Windows.Forms.View.Details;
			this.lvwRouting.SelectedIndexChanged += new System.EventHandler(this.lvwRouting_SelectedIndexChanged);
			// 
			// llblSetPassword
			// 
			this.llblSetPassword.AutoSize = true;
			this.llblSetPassword.Location = new System.Drawing.Point(212, 133);
			this.llblSetPassword.Name = "llblSetPassword";
			this.llblSetPassword.Size = new System.Drawing.Size(64, 15);
			this.llblSetPassword.TabIndex = 2;
			this.llblSetPassword.TabStop = true;
			this.llblSetPassword.Text = "linkLabel1";
			this.llblSetPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.llblSetPassword_LinkClicked);
			// 
			// lblMessageRouting
			// 
			this.lblMessageRouting.Location = new System.Drawing.Point(15, 20);
			this.lblMessageRouting.Name = "lblMessageRouting";
			this.lblMessageRouting.Size = new System.Drawing.Size(510, 113);
			this.lblMessageRouting.TabIndex = 0;
			this.lblMessageRouting.Text = "label1";
			this.lblMessageRouting.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// WorkflowAutoClassificationDetailUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpRouting);
			this.Name = "WorkflowAutoClassificationDetailUC";
			this.grpRouting.ResumeLayout(false);
			this.grpRouting.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.GroupBox grpRouting;
		private LockButton btnRemove;
		private LockButton btnAdd;
		private LockButton btnModify;
		private System.Windows.Forms.ListView lvwRouting;
		private System.Windows.Forms.LinkLabel llblSetPassword;
		private System.Windows.Forms.Label lblMessageRouting;
		private ImageButton btnReturn;
	}
}
