namespace DSS.GUIControlLib.OptionDialog
{
	partial class WorkflowTranscriptionDetailUC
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

		private void InitializeComponent()
		{
			this.grpOpenWordProccessor = new LockGroupBox();
			this.btnDown = new System.Windows.Forms.Button();
			this.btnUp = new System.Windows.Forms.Button();
			this.btnFilename = new System.Windows.Forms.Button();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnModify = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.lvwOpenWordProcessor = new System.Windows.Forms.ListView();
			this.txtFilename = new System.Windows.Forms.TextBox();
			this.lblMessageOpenWordProcessor = new System.Windows.Forms.Label();
			this.rbtUsingDocumentTemp = new System.Windows.Forms.RadioButton();
			this.rbtOpenSpecifiedWordprocessor = new System.Windows.Forms.RadioButton();
			this.chkOpenWordprocessor = new System.Windows.Forms.CheckBox();
			this.grpOpenWordProccessor.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpOpenWordProccessor
			// 
			this.grpOpenWordProccessor.Controls.Add(this.btnDown);
			this.grpOpenWordProccessor.Controls.Add(this.btnUp);
			this.grpOpenWordProccessor.Controls.Add(this.btnFilename);
			this.grpOpenWordProccessor.Controls.Add(this.btnAdd);
			this.grpOpenWordProccessor.Controls.Add(this.btnModify);
			this.grpOpenWordProccessor.Controls.Add(this.btnRemove);
			this.grpOpenWordProccessor.Controls.Add(this.lvwOpenWordProcessor);
			this.grpOpenWordProccessor.Controls.Add(this.txtFilename);
			this.grpOpenWordProccessor.Controls.Add(this.lblMessageOpenWordProcessor);
			this.grpOpenWordProccessor.Controls.Add(this.rbtUsingDocumentTemp);
			this.grpOpenWordProccessor.Controls.Add(this.rbtOpenSpecifiedWordprocessor);
			this.grpOpenWordProccessor.Controls.Add(this.chkOpenWordprocessor);
			this.grpOpenWordProccessor.ExecudeControls = new System.Collections.ArrayList();
			this.grpOpenWordProccessor.Location = new System.Drawing.Point(16, 8);
			this.grpOpenWordProccessor.Name = "grpOpenWordProccessor";
			this.grpOpenWordProccessor.Size = new System.Drawing.Size(600, 440);
			this.grpOpenWordProccessor.TabIndex = 0;
			this.grpOpenWordProccessor.TabStop = false;
			this.grpOpenWordProccessor.Text = "groupBox1";
			// 
			// btnDown
			// 
			this.btnDown.Enabled = false;
			this.btnDown.Location = new System.Drawing.Point(537, 312);
			this.btnDown.Name = "btnDown";
			this.btnDown.Size = new System.Drawing.Size(34, 23);
			this.btnDown.TabIndex = 8;
			this.btnDown.UseVisualStyleBackColor = true;
			this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
			// 
			// btnUp
			// 
			this.btnUp.Enabled = false;
			this.btnUp.Location = new System.Drawing.Point(537, 288);
			this.btnUp.Name = "btnUp";
			this.btnUp.Size = new System.Drawing.Size(34, 23);
			this.btnUp.TabIndex = 7;
			this.btnUp.UseVisualStyleBackColor = true;
			this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
			// 
			// btnFilename
			// 
			this.btnFilename.Enabled = false;
			this.btnFilename.Location = new System.Drawing.Point(424, 70);
			this.btnFilename.Name = "btnFilename";
			this.btnFilename.Size = new System.Drawing.Size(34, 23);
			this.btnFilename.TabIndex = 3;
			this.btnFilename.Text = "button1";
			this.btnFilename.UseVisualStyleBackColor = true;
			this.btnFilename.Click += new System.EventHandler(this.btnFilename_Click);
			// 
			// btnAdd
			// 
			this.btnAdd.Enabled = false;
			this.btnAdd.Location = new System.Drawing.Point(325, 404);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(100, 23);
			this.btnAdd.TabIndex = 10;
			this.btnAdd.Text = "button2";
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnModify
			// 
			this.btnModify.Enabled = false;
			this.btnModify.Location = new System.Drawing.Point(219, 404);
			this.btnModify.Name = "btnModify";
			this.btnModify.Size = new System.Drawing.Size(100, 23);
			this.btnModify.TabIndex = 9;
			this.btnModify.Text = "button3";
			this.btnModify.UseVisualStyleBackColor = true;
			this.btnModify.Click += new System.EventHandler(this.btnModify_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Enabled = false;
			this.btnRemove.Location = new System.Drawing.Point(431, 404);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(100, 23);
			this.btnRemove.TabIndex = 11;
			this.btnRemove.Text = "btnRemove";
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// lvwOpenWordProcessor
			// 
			this.lvwOpenWordProcessor.Enabled = false;
			this.lvwOpenWordProcessor.FullRowSelect = true;
			this.lvwOpenWordProcessor.HideSelection = false;
			this.lvwOpenWordProcessor.Location = new System.Drawing.Point(91, 224);
			this.lvwOpenWordProcessor.MultiSelect = false;
			this.lvwOpenWordProcessor.Name = "lvwOpenWordProcessor";
			this.lvwOpenWordProcessor.Size = new System.Drawing.Size(443, 174);
			this.lvwOpenWordProcessor.TabIndex = 6;
			this.lvwOpenWordProcessor.UseCompatibleStateImageBehavior = false;
			this.lvwOpenWordProcessor.View = System.Windows.Forms.View.Details;
			this.lvwOpenWordProcessor.SelectedIndexChanged += new System.EventHandler(this.lvwOpenWordProcessor_SelectedIndexChanged);
			// 
			// txtFilename
			// 
			this.txtFilename.Enabled = false;
			this.txtFilename.Location = new System.Drawing.Point(88, 72);
			this.txtFilename.Name = "txtFilename";
			this.txtFilename.Size = new System.Drawing.Size(330, 21);
			this.txtFilename.TabIndex = 2;
			this.txtFilename.TextChanged += new System.EventHandler(this.txtFilename_TextChanged);
			// 
			// lblMessageOpenWordProcessor
			// 
			this.lblMessageOpenWordProcessor.Enabled = false;
			this.lblMessageOpenWordProcessor.Location = new System.Drawing.Point(88, 118);
			this.lblMessageOpenWordProcessor.Name = "lblMessageOpenWordProcessor";
			this.lblMessageOpenWordProcessor.Size = new System.Drawing.Size(496, 95);
			this.lblMessageOpenWordProcessor.TabIndex = 5;
			this.lblMessageOpenWordProcessor.Text = "label1";
			// 
			// rbtUsingDocumentTemp
			// 
			this.rbtUsingDocumentTemp.AutoSize = true;
			this.rbtUsingDocumentTemp.Enabled = false;
			this.rbtUsingDocumentTemp.Location = new System.Drawing.Point(56, 96);
			this.rbtUsingDocumentTemp.Name = "rbtUsingDocumentTemp";
			this.rbtUsingDocumentTemp.Size = new System.Drawing.Size(95, 19);
			this.rbtUsingDocumentTemp.TabIndex = 4;
			this.rbtUsingDocumentTemp.TabStop = true;
			this.rbtUsingDocumentTemp.Text = "radioButton2";
			this.rbtUsingDocumentTemp.UseVisualStyleBackColor = true;
			this.rbtUsingDocumentTemp.CheckedChanged += new System.EventHandler(this.rbtUsingDocumentTemp_CheckedChanged);
			// 
			// rbtOpenSpecifiedWordprocessor
			// 
			this.rbtOpenSpecifiedWordprocessor.AutoSize = true;
			this.rbtOpenSpecifiedWordprocessor.Checked = true;
			this.rbtOpenSpecifiedWordprocessor.Enabled = false;
			this.rbtOpenSpecifiedWordprocessor.Location = new System.Drawing.Point(56, 48);
			this.rbtOpenSpecifiedWordprocessor.Name = "rbtOpenSpecifiedWordprocessor";
			this.rbtOpenSpecifiedWordprocessor.Size = new System.Drawing.Size(95, 19);
			this.rbtOpenSpecifiedWordprocessor.TabIndex = 1;
			this.rbtOpenSpecifiedWordprocessor.TabStop = true;
			this.rbtOpenSpecifiedWordprocessor.Text = "radioButton1";
			this.rbtOpenSpecifiedWordprocessor.UseVisualStyleBackColor = true;
			this.rbtOpenSpecifiedWordprocessor.CheckedChanged += new System.EventHandler(this.rbtOpenSpecifiedWordprocessor_CheckedChanged);
			// 
			// chkOpenWordprocessor
			// 
			this.chkOpenWordprocessor.AutoSize = true;
			this.chkOpenWordprocessor.Location = new System.Drawing.Point(24, 24);
			this.chkOpenWordprocessor.Name = "chkOpenWordprocessor";
			this.chkOpenWordprocessor.Size = new System.Drawing.Size(85, 19);
			this.chkOpenWordprocessor.TabIndex = 0;
			this.chkOpenWordprocessor.Text = "checkBox1";
			this.chkOpenWordprocessor.UseVisualStyleBackColor = true;
			this.chkOpenWordprocessor.CheckedChanged += new System.EventHandler(this.chkOpenWordprocessor_CheckedChanged);
			// 
			// WorkflowTranscriptionDetailUC
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.grpOpenWordProccessor);
			this.Name = "WorkflowTranscriptionDetailUC";
			this.grpOpenWordProccessor.ResumeLayout(false);
			this.grpOpenWordProccessor.PerformLayout();
			this.ResumeLayout(false);
		}

		private LockGroupBox grpOpenWordProccessor;
		private System.Windows.Forms.CheckBox chkOpenWordprocessor;
		private System.Windows.Forms.Button btnDown;
		private System.Windows.Forms.Button btnUp;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnModify;
		private System.Windows.Forms.ListView lvwOpenWordProcessor;
		private System.Windows.Forms.Label lblMessageOpenWordProcessor;
		private System.Windows.Forms.Button btnFilename;
		private System.Windows.Forms.TextBox txtFilename;
		private System.Windows.Forms.RadioButton rbtUsingDocumentTemp;
		private System.Windows.Forms.RadioButton rbtOpenSpecifiedWordprocessor;
	}
}
