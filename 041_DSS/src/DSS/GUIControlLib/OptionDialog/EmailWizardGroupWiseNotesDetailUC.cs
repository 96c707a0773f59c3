/*
 * Presents a profile step of an e-mail wizard: a profile name in a LockGroupBox and, in a separate
 * plain group, a login ID and password held in LockTextBox controls. The designer creates that
 * logon group hidden, with both of its boxes disabled. Every change in any of the three text boxes
 * reports IsOptionFilled to the base class through OnOptionFilled.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using System.Collections;

using DSS.GUIResourceLib;

using OptionManagement;
using DSS.GUIControlLib.OptionDialog;

namespace DSS.GUIControlLib.OptionDialog
{
	public class EmailWizardGroupWiseNotesDetailUC : WizardDetailUC
	{
		private LockGroupBox grpProfile;
		private System.Windows.Forms.TextBox txtProfileName;
		private System.Windows.Forms.Label lblProfileName;
		private System.Windows.Forms.GroupBox grpLogonInformation;
		private LockTextBox txtId;
		private LockTextBox txtPassword;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblId;
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#region Property
		public string ProfileName
		{
			get { return this.txtProfileName.Text; }
			set { ; txtProfileName.Text = value; }
		}
		
		public bool LockProfile
		{
			get { return this.grpProfile.ControlLocked; }
			set { grpProfile.ControlLocked = value; }			
		}


		public string LoginID
		{
			get { return this.txtId.Text; }
			set { txtId.Text = value; }
		}
		
		/// <summary>
		/// Unlike the profile section, locking here works on each text box rather than on the
		/// group, so the ID and the password can be locked separately.
		/// </summary>
		public bool LockLoginID
		{
			get { return this.txtId.ControlLocked; }
			set { txtId.ControlLocked = value; }			
		}

		public string Password
		{
			get { return this.txtPassword.Text; }
			set { txtPassword.Text = value; }
		}
		
		public bool LockPassword
		{
			get { return this.txtPassword.ControlLocked; }
			set { txtPassword.ControlLocked = value; }			
		}


		/// <summary>
		/// Depends only on the trimmed profile name; text in the ID or password box never makes it
		/// true.
		/// </summary>
		public bool IsOptionFilled
		{
			get { return  (txtProfileName.Text.Trim().Length > 0);}
		}

		public EmailWizardGroupWiseNotesDetailUC()
		{
			InitializeComponent();
		}

		#endregion

		#region Method
		/// <summary>
		/// Applies the localized captions and moves focus to the profile name; it relies on the
		/// controls that InitializeComponent created.
		/// </summary>
		public  void SetControls()
		{
			this.grpProfile.Text = Glossary.GetString((int)GlossaryIndex.Profile);
			this.lblProfileName.Text =  Glossary.GetString((int)GlossaryIndex.Profile_Name);
			this.grpLogonInformation.Text = Glossary.GetString((int)GlossaryIndex.Logon_Information);
			this.lblId.Text = Glossary.GetString((int)GlossaryIndex.ID);
			this.lblPassword.Text = Glossary.GetString((int)GlossaryIndex.PASSWORD);
			this.txtProfileName.Focus();
		}
		#endregion

		#region Event
		private void TextBox_TextChanged(object sender, System.EventArgs e)
		{
			OnOptionFilled(IsOptionFilled);
		}
		#endregion
		/// <summary> 
		/// 사용되는 모든 리소스를 정리합니다.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region 구성 요소 디자이너에서 생성한 코드 
		/// <summary> 
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
            this.grpProfile = new LockGroupBox();
            this.txtProfileName = new System.Windows.Forms.TextBox();
            this.lblProfileName = new System.Windows.Forms.Label();
            this.grpLogonInformation = new System.Windows.Forms.GroupBox();
            this.txtPassword = new LockTextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtId = new LockTextBox();
            this.lblId = new System.Windows.Forms.Label();
            this.grpProfile.SuspendLayout();
            this.grpLogonInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpProfile
            // 
            this.grpProfile.Controls.Add(this.txtProfileName);
            this.grpProfile.Controls.Add(this.lblProfileName);
            this.grpProfile.ExecudeControls = new System.Collections.ArrayList();
            this.grpProfile.Location = new System.Drawing.Point(8, 8);
            this.grpProfile.Name = "grpProfile";
            this.grpProfile.Size = new System.Drawing.Size(445, 56);
            this.grpProfile.TabIndex = 0;
            this.grpProfile.TabStop = false;
            // 
            // txtProfileName
            // 
            this.txtProfileName.Location = new System.Drawing.Point(194, 21);
            this.txtProfileName.Name = "txtProfileName";
            this.txtProfileName.Size = new System.Drawing.Size(136, 21);
            this.txtProfileName.TabIndex = 1;
            this.txtProfileName.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblProfileName
            // 
            this.lblProfileName.AutoSize = true;
            this.lblProfileName.Location = new System.Drawing.Point(8, 24);
            this.lblProfileName.Name = "lblProfileName";
            this.lblProfileName.Size = new System.Drawing.Size(89, 15);
            this.lblProfileName.TabIndex = 0;
            this.lblProfileName.Text = "lblProfileName";
            // 
            // grpLogonInformation
            // 
            this.grpLogonInformation.Controls.Add(this.txtPassword);
            this.grpLogonInformation.Controls.Add(this.lblPassword);
            this.grpLogonInformation.Controls.Add(this.txtId);
            this.grpLogonInformation.Controls.Add(this.lblId);
            this.grpLogonInformation.Location = new System.Drawing.Point(8, 70);
            this.grpLogonInformation.Name = "grpLogonInformation";
            this.grpLogonInformation.Size = new System.Drawing.Size(445, 94);
            this.grpLogonInformation.TabIndex = 1;
            this.grpLogonInformation.TabStop = false;
            this.grpLogonInformation.Visible = false;
            // 
            // txtPassword
            // 
            this.txtPassword.Enabled = false;
            this.txtPassword.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.Location = new System.Drawing.Point(194, 57);
            this.txtPassword.MinimumSize = new System.Drawing.Size(26, 21);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.SelectionStart = 0;
            this.txtPassword.Size = new System.Drawing.Size(174, 21);
            this.txtPassword.TabIndex = 4;
            this.txtPassword.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(8, 60);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(76, 15);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = "lblPassword";
            // 
            // txtId
            // 
            this.txtId.Enabled = false;
            this.txtId.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtId.Location = new System.Drawing.Point(194, 33);
            this.txtId.MinimumSize = new System.Drawing.Size(26, 21);
            this.txtId.Name = "txtId";
            this.txtId.PasswordChar = '\0';
            this.txtId.SelectionStart = 0;
            this.txtId.Size = new System.Drawing.Size(174, 21);
            this.txtId.TabIndex = 1;
            this.txtId.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblId
            // 
            this.lblId.AutoSize = true;
            this.lblId.Location = new System.Drawing.Point(8, 36);
            this.lblId.Name = "lblId";
            this.lblId.Size = new System.Drawing.Size(30, 15);
            this.lblId.TabIndex = 0;
            this.lblId.Text = "lblId";
            // 
            // EmailWizardGroupWiseNotesDetailUC
            // 
            this.Controls.Add(this.grpLogonInformation);
            this.Controls.Add(this.grpProfile);
            this.Name = "EmailWizardGroupWiseNotesDetailUC";
            this.grpProfile.ResumeLayout(false);
            this.grpProfile.PerformLayout();
            this.grpLogonInformation.ResumeLayout(false);
            this.grpLogonInformation.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
