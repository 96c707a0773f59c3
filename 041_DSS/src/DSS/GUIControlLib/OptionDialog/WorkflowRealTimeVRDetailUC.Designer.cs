using DSS.GUIResourceLib;
using DSS.UtilityLib;

namespace DSS.GUIControlLib.OptionDialog
{
	public partial class WorkflowRealTimeVRDetailUC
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
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region VS Generated Code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.grpBasicSettings = new System.Windows.Forms.GroupBox();
			this.lblBasicSettings = new System.Windows.Forms.Label();
			this.btnDestinationBrowse = new LockButton();
			this.txtDestinationFolder = new System.Windows.Forms.TextBox();
			this.lblDestinationFolder = new System.Windows.Forms.Label();
			this.btnFileNameFormat = new LockButton();
			this.txtFileNameFormat = new System.Windows.Forms.TextBox();
			this.lblFileNameFormat = new System.Windows.Forms.Label();
			this.grpPromptOption = new LockGroupBox();
			this.chkPromptStarted = new System.Windows.Forms.CheckBox();
			this.grpVREditor = new LockGroupBox();
			this.lblSleep = new System.Windows.Forms.Label();
			this.lblRecording = new System.Windows.Forms.Label();
			this.btnSleepColor = new System.Windows.Forms.Button();
			this.cboSleepBorderColor = new ImageComboBox();
			this.btnCustomColor = new System.Windows.Forms.Button();
			this.cboVREBorderColor = new ImageComboBox();
			this.chkChangeVR = new System.Windows.Forms.CheckBox();
			this.grpBasicSettings.SuspendLayout();
			this.grpPromptOption.SuspendLayout();
			this.grpVREditor.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpBasicSettings
			// 
			this.grpBasicSettings.BackColor = System.Drawing.Color.Transparent;
			this.grpBasicSettings.Controls.Add(this.lblBasicSettings);
			this.grpBasicSettings.Controls.Add(this.btnDestinationBrowse);
			this.grpBasicSettings.Controls.Add(this.txtDestinationFolder);
			this.grpBasicSettings.Controls.Add(this.lblDestinationFolder);
			this.grpBasicSettings.Controls.Add(this.btnFileNameFormat);
			this.grpBasicSettings.Controls.Add(this.txtFileNameFormat);
			this.grpBasicSettings.Controls.Add(this.lblFileNameFormat);
			this.grpBasicSettings.Location = new System.Drawing.Point(16, 8);
			this.grpBasicSettings.Name = "grpBasicSettings";
			this.grpBasicSettings.Size = new System.Drawing.Size(600, 137);
			this.grpBasicSettings.TabIndex = 0;
			this.grpBasicSettings.TabStop = false;
			this.grpBasicSettings.Text = "grpBasicSettings";
			// 
			// lblBasicSettings
			// 
			this.lblBasicSettings.Location = new System.Drawing.Point(16, 20);
			this.lblBasicSettings.Name = "lblBasicSettings";
			this.lblBasicSettings.Size = new System.Drawing.Size(576, 34);
			this.lblBasicSettings.TabIndex = 0;
			this.lblBasicSettings.Text = "lblBasicSettings";
			// 
			// btnDestinationBrowse
			// 
			this.btnDestinationBrowse.BackColor = System.Drawing.SystemColors.Control;
			this.btnDestinationBrowse.ControlLocked = false;
			this.btnDestinationBrowse.Location = new System.Drawing.Point(464, 99);
			this.btnDestinationBrowse.Name = "btnDestinationBrowse";
			this.btnDestinationBrowse.Size = new System.Drawing.Size(120, 23);
			this.btnDestinationBrowse.TabIndex = 9;
			this.btnDestinationBrowse.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnDestinationBrowse.UseVisualStyleBackColor = true;
			this.btnDestinationBrowse.Click += new System.EventHandler(this.btnDestinationBrowse_Click);
			// 
			// txtDestinationFolder
			// 
			this.txtDestinationFolder.Location = new System.Drawing.Point(224, 100);
			this.txtDestinationFolder.Name = "txtDestinationFolder";
			this.txtDestinationFolder.ReadOnly = true;
			this.txtDestinationFolder.Size = new System.Drawing.Size(232, 21);
			this.txtDestinationFolder.TabIndex = 8;
			// 
			// lblDestinationFolder
			// 
			this.lblDestinationFolder.AutoEllipsis = true;
			this.lblDestinationFolder.Location = new System.Drawing.Point(32, 102);
			this.lblDestinationFolder.Name = "lblDestinationFolder";
			this.lblDestinationFolder.Size = new System.Drawing.Size(191, 18);
			this.lblDestinationFolder.TabIndex = 7;
			this.lblDestinationFolder.Text = "lblDestinationFolder";
			// 
			// btnFileNameFormat
			// 
			this.btnFileNameFormat.BackColor = System.Drawing.SystemColors.Control;
			this.btnFileNameFormat.ControlLocked = false;
			this.btnFileNameFormat.Location = new System.Drawing.Point(464, 69);
			this.btnFileNameFormat.Name = "btnFileNameFormat";
			this.btnFileNameFormat.Size = new System.Drawing.Size(120, 23);
			this.btnFileNameFormat.TabIndex = 6;
			this.btnFileNameFormat.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnFileNameFormat.UseVisualStyleBackColor = true;
			this.btnFileNameFormat.Click += new System.EventHandler(this.btnFileNameFormat_Click);
			// 
			// txtFileNameFormat
			// 
			this.txtFileNameFormat.Location = new System.Drawing.Point(224, 70);
			this.txtFileNameFormat.Name = "txtFileNameFormat";
			this.txtFileNameFormat.ReadOnly = true;
			this.txtFileNameFormat.Size = new System.Drawing.Size(232, 21);
			this.txtFileNameFormat.TabIndex = 5;
			// 
			// lblFileNameFormat
			// 
			this.lblFileNameFormat.AutoEllipsis = true;
			this.lblFileNameFormat.Location = new System.Drawing.Point(32, 72);
			this.lblFileNameFormat.Name = "lblFileNameFormat";
			this.lblFileNameFormat.Size = new System.Drawing.Size(188, 18);
			this.lblFileNameFormat.TabIndex = 4;
			this.lblFileNameFormat.Text = "lblFileNameFormat";
			// 
			// grpPromptOption
			// 
			this.grpPromptOption.BackColor = System.Drawing.Color.Transparent;
			this.grpPromptOption.Controls.Add(this.chkPromptStarted);
			this.grpPromptOption.ExecudeControls = new System.Collections.ArrayList();
			this.grpPromptOption.Location = new System.Drawing.Point(16, 152);
			this.grpPromptOption.Name = "grpPromptOption";
			this.grpPromptOption.Size = new System.Drawing.Size(600, 56);
			this.grpPromptOption.TabIndex = 1;
			this.grpPromptOption.TabStop = false;
			this.grpPromptOption.Text = "grpPromptOption";
			// 
			// chkPromptStarted
			// 
			this.chkPromptStarted.AutoSize = true;
			this.chkPromptStarted.Location = new System.Drawing.Point(24, 24);
			this.chkPromptStarted.Name = "chkPromptStarted";
			this.chkPromptStarted.Size = new System.Drawing.Size(115, 16);
			this.chkPromptStarted.TabIndex = 0;
			this.chkPromptStarted.Text = "chkPromptStarted";
			this.chkPromptStarted.UseVisualStyleBackColor = true;
			this.chkPromptStarted.CheckedChanged += new System.EventHandler(this.control_ValueChanged);
			// 
			// grpVREditor
			// 
			this.grpVREditor.BackColor = System.Drawing.Color.Transparent;
			this.grpVREditor.Controls.Add(this.btnSleepColor);
			this.grpVREditor.Controls.Add(this.lblSleep);
			this.grpVREditor.Controls.Add(this.cboSleepBorderColor);
			this.grpVREditor.Controls.Add(this.lblRecording);
			this.grpVREditor.Controls.Add(this.btnCustomColor);
			this.grpVREditor.Controls.Add(this.cboVREBorderColor);
			this.grpVREditor.Controls.Add(this.chkChangeVR);
			this.grpVREditor.ExecudeControls = new System.Collections.ArrayList();
			this.grpVREditor.Location = new System.Drawing.Point(16, 216);
			this.grpVREditor.Name = "grpVREditor";
			this.grpVREditor.Size = new System.Drawing.Size(600, 126);
			this.grpVREditor.TabIndex = 2;
			this.grpVREditor.TabStop = false;
			this.grpVREditor.Text = "grpButtonfunc";
			// 
			// lblSleep
			// 
			this.lblSleep.AutoEllipsis = true;
			this.lblSleep.Location = new System.Drawing.Point(47, 91);
			this.lblSleep.Name = "lblSleep";
			this.lblSleep.Enabled = false;
			this.lblSleep.Size = new System.Drawing.Size(200, 18);
			this.lblSleep.TabIndex = 11;
			this.lblSleep.Text = "lblSleep";
			// 
			// lblRecording
			// 
			this.lblRecording.AutoEllipsis = true;
			this.lblRecording.Location = new System.Drawing.Point(47, 61);
			this.lblRecording.Name = "lblRecording";
			this.lblRecording.Enabled = false;
			this.lblRecording.Size = new System.Drawing.Size(200, 18);
			this.lblRecording.TabIndex = 10;
			this.lblRecording.Text = "lblRecording";
			// 
			// btnSleepColor
			// 
			this.btnSleepColor.Enabled = false;
			this.btnSleepColor.Location = new System.Drawing.Point(460, 88);
			this.btnSleepColor.Name = "btnSleepColor";
			this.btnSleepColor.Size = new System.Drawing.Size(132, 23);			
			this.btnSleepColor.TabIndex = 7;
			this.btnSleepColor.UseVisualStyleBackColor = true;
			this.btnSleepColor.Click += new System.EventHandler(this.btnSleepColor_Click);
			// 
			// cboSleepBorderColor
			// 
			this.cboSleepBorderColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboSleepBorderColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboSleepBorderColor.Enabled = false;
			this.cboSleepBorderColor.FormattingEnabled = true;
			this.cboSleepBorderColor.Location = new System.Drawing.Point(256, 88);
			this.cboSleepBorderColor.Name = "cboSleepBorderColor";
			this.cboSleepBorderColor.Size = new System.Drawing.Size(197, 22);			
			this.cboSleepBorderColor.TabIndex = 6;
			this.cboSleepBorderColor.SelectedIndexChanged += new System.EventHandler(this.cboSleepBorderColor_SelectedIndexChanged);
			// 
			// btnCustomColor
			// 
			this.btnCustomColor.Enabled = false;
			this.btnCustomColor.Location = new System.Drawing.Point(460, 58);
			this.btnCustomColor.Name = "btnCustomColor";
			this.btnCustomColor.Size = new System.Drawing.Size(132, 23);			
			this.btnCustomColor.TabIndex = 5;
			this.btnCustomColor.UseVisualStyleBackColor = true;
			this.btnCustomColor.Click += new System.EventHandler(this.btnCustomColor_Click);			
			// 
			// cboVREBorderColor
			// 
			this.cboVREBorderColor.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
			this.cboVREBorderColor.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cboVREBorderColor.Enabled = false;
			this.cboVREBorderColor.FormattingEnabled = true;
			this.cboVREBorderColor.Location = new System.Drawing.Point(256, 58);
			this.cboVREBorderColor.Name = "cboVREBorderColor";
			this.cboVREBorderColor.Size = new System.Drawing.Size(197, 22);			
			this.cboVREBorderColor.TabIndex = 4;
			this.cboVREBorderColor.SelectedIndexChanged += new System.EventHandler(this.cboVREBorderColor_SelectedIndexChanged);
			// 
			// chkChangeVR
			// 
			this.chkChangeVR.Location = new System.Drawing.Point(24, 24);
			this.chkChangeVR.Name = "chkChangeVR";
			this.chkChangeVR.Size = new System.Drawing.Size(560, 30);			
			this.chkChangeVR.TabIndex = 0;
			this.chkChangeVR.Text = "chkButtonfunction";
			this.chkChangeVR.UseVisualStyleBackColor = true;
			this.chkChangeVR.CheckedChanged += new System.EventHandler(this.chkChangeVR_CheckedChanged);
			// 
			// WorkflowRealTimeVRDetailUC
			// 
			this.Controls.Add(this.grpVREditor);
			this.Controls.Add(this.grpPromptOption);
			this.Controls.Add(this.grpBasicSettings);
			this.Name = "WorkflowRealTimeVRDetailUC";
			this.grpBasicSettings.ResumeLayout(false);
			this.grpBasicSettings.PerformLayout();
			this.grpPromptOption.ResumeLayout(false);
			this.grpPromptOption.PerformLayout();
			this.grpVREditor.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion

		private System.Windows.Forms.GroupBox grpBasicSettings;
		private LockButton btnFileNameFormat;
		private System.Windows.Forms.TextBox txtFileNameFormat;
		private System.Windows.Forms.Label lblFileNameFormat;
		private LockGroupBox grpPromptOption;
		private System.Windows.Forms.CheckBox chkPromptStarted;
		private LockGroupBox grpVREditor;
		private System.Windows.Forms.CheckBox chkChangeVR;
		private LockButton btnDestinationBrowse;
		private System.Windows.Forms.TextBox txtDestinationFolder;
		private System.Windows.Forms.Label lblDestinationFolder;		
		private System.Windows.Forms.Label lblBasicSettings;
		private System.Windows.Forms.Button btnCustomColor;
		private ImageComboBox cboVREBorderColor;
		private System.Windows.Forms.Label lblSleep;
		private System.Windows.Forms.Label lblRecording;
		private System.Windows.Forms.Button btnSleepColor;
		private ImageComboBox cboSleepBorderColor;
	}
	
}
