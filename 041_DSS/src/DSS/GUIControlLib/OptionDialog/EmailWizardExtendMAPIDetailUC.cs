/*
 * Presents the profile step of an e-mail wizard: a profile name, a service provider picked from a
 * supplied list, and a password. Each section sits in a LockGroupBox whose ControlLocked flag the
 * lock properties expose. The caller supplies the provider list, calls SetControls to apply the
 * localized texts, and reads the values back through the properties. Every edit to the profile
 * name or password reports IsOptionFilled to the base class through OnOptionFilled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using DSS.GUIResourceLib;

using OptionManagement;
using DSS.GUIControlLib.OptionDialog;

namespace DSS.GUIControlLib.OptionDialog
{
	public class EmailWizardExtendMAPIDetailUC : WizardDetailUC
	{
		private LockGroupBox grpProfile;
		private System.Windows.Forms.TextBox txtProfileName;
		private System.Windows.Forms.Label lblProfileName;
		private LockGroupBox grpServiceProvider;
		private System.Windows.Forms.Label lblSelectService;
		private LockGroupBox grpLogonInformation;
		private System.Windows.Forms.TextBox txtPassword;
		private System.Windows.Forms.Label lblPassword;
		private System.Windows.Forms.Label lblTitleServiceProvider;
		private System.Windows.Forms.ComboBox cboServiceProvider;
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

		/// <summary>
		/// The combo is a DropDownList, so assigning Text selects the item with matching text
		/// rather than entering free text.
		/// </summary>
		public string ServiceProvider
		{
			get { return this.cboServiceProvider.Text; }
			set { ; cboServiceProvider.Text = value; }
		}

		public string[] ServiceProviderList
		{
			// A null array is ignored and the old list stays. Otherwise the items are replaced and
			// the first is selected, which throws ArgumentOutOfRangeException for an empty array.
			set { 
					if(value != null)
					{
						this.cboServiceProvider.Items.Clear();
						this.cboServiceProvider.Items.AddRange(value);
						cboServiceProvider.SelectedIndex = 0;
					}
				}
		}


		public bool LockServiceProvider
		{
			get { return this.grpServiceProvider.ControlLocked; }
			set { grpServiceProvider.ControlLocked = value; }			
		}

		
		public string Password
		{
			get { return this.txtPassword.Text; }
			set { ; txtPassword.Text = value; }
		}

		public bool LockLogonInformation
		{
			get { return this.grpLogonInformation.ControlLocked; }
			set { grpLogonInformation.ControlLocked = value; }	
		}


		/// <summary>
		/// Only the trimmed profile name counts, so a name of spaces alone gives false, and the
		/// password has no effect on the result.
		/// </summary>
		public bool IsOptionFilled
		{
			get { return  (txtProfileName.Text.Trim().Length > 0);}
		}
		#endregion

		#region Method
		public EmailWizardExtendMAPIDetailUC()
		{
			InitializeComponent();
		}

		public void SetControls()
		{
			this.grpProfile.Text = Glossary.GetString((int)GlossaryIndex.Profile);
			this.lblProfileName.Text =  Glossary.GetString((int)GlossaryIndex.Profile_Name);

			this.grpServiceProvider.Text = Glossary.GetString((int)GlossaryIndex.Service_Provider);
			this.lblSelectService.Text = Glossary.GetString((int)GlossaryIndex.Selecting_Service);
			this.lblTitleServiceProvider.Text = Glossary.GetString((int)GlossaryIndex.Service_Provider2);

			this.grpLogonInformation.Text = Glossary.GetString((int)GlossaryIndex.Logon_Information);
			this.lblPassword.Text = Glossary.GetString((int)GlossaryIndex.PASSWORD);

			this.txtProfileName.Focus();
		}
		#endregion

		#region Event
		/// <summary>
		/// Wired to both text boxes; each change forwards the current IsOptionFilled value to the
		/// inherited OnOptionFilled.
		/// </summary>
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
            this.grpServiceProvider = new LockGroupBox();
            this.cboServiceProvider = new System.Windows.Forms.ComboBox();
            this.lblTitleServiceProvider = new System.Windows.Forms.Label();
            this.lblSelectService = new System.Windows.Forms.Label();
            this.grpLogonInformation = new LockGroupBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.grpProfile.SuspendLayout();
            this.grpServiceProvider.SuspendLayout();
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
            this.grpProfile.Size = new System.Drawing.Size(514, 56);
            this.grpProfile.TabIndex = 0;
            this.grpProfile.TabStop = false;
            this.grpProfile.Text = "grpProfile";
            // 
            // txtProfileName
            // 
            this.txtProfileName.Location = new System.Drawing.Point(303, 24);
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
            // grpServiceProvider
            // 
            this.grpServiceProvider.Controls.Add(this.cboServiceProvider);
            this.grpServiceProvider.Controls.Add(this.lblTitleServiceProvider);
            this.grpServiceProvider.Controls.Add(this.lblSelectService);
            this.grpServiceProvider.ExecudeControls = new System.Collections.ArrayList();
            this.grpServiceProvider.Location = new System.Drawing.Point(8, 72);
            this.grpServiceProvider.Name = "grpServiceProvider";
            this.grpServiceProvider.Size = new System.Drawing.Size(514, 80);
            this.grpServiceProvider.TabIndex = 2;
            this.grpServiceProvider.TabStop = false;
            this.grpServiceProvider.Text = "grpServiceProvider";
            // 
            // cboServiceProvider
            // 
            this.cboServiceProvider.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboServiceProvider.FormattingEnabled = true;
            this.cboServiceProvider.Location = new System.Drawing.Point(303, 45);
            this.cboServiceProvider.Name = "cboServiceProvider";
            this.cboServiceProvider.Size = new System.Drawing.Size(136, 23);
            this.cboServiceProvider.TabIndex = 2;
            // 
            // lblTitleServiceProvider
            // 
            this.lblTitleServiceProvider.AutoSize = true;
            this.lblTitleServiceProvider.Location = new System.Drawing.Point(8, 48);
            this.lblTitleServiceProvider.Name = "lblTitleServiceProvider";
            this.lblTitleServiceProvider.Size = new System.Drawing.Size(128, 15);
            this.lblTitleServiceProvider.TabIndex = 1;
            this.lblTitleServiceProvider.Text = "lblTitleServiceProvider";
            // 
            // lblSelectService
            // 
            this.lblSelectService.AutoSize = true;
            this.lblSelectService.Location = new System.Drawing.Point(8, 24);
            this.lblSelectService.Name = "lblSelectService";
            this.lblSelectService.Size = new System.Drawing.Size(94, 15);
            this.lblSelectService.TabIndex = 0;
            this.lblSelectService.Text = "lblSelectService";
            // 
            // grpLogonInformation
            // 
            this.grpLogonInformation.Controls.Add(this.txtPassword);
            this.grpLogonInformation.Controls.Add(this.lblPassword);
            this.grpLogonInformation.ExecudeControls = new System.Collections.ArrayList();
            this.grpLogonInformation.Location = new System.Drawing.Point(8, 161);
            this.grpLogonInformation.Name = "grpLogonInformation";
            this.grpLogonInformation.Size = new System.Drawing.Size(514, 72);
            this.grpLogonInformation.TabIndex = 4;
            this.grpLogonInformation.TabStop = false;
            this.grpLogonInformation.Text = "grpLogonInformation";
            // 
            // txtPassword
            // 
            this.txtPassword.Enabled = false;
            this.txtPassword.Location = new System.Drawing.Point(303, 37);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '*';
            this.txtPassword.Size = new System.Drawing.Size(136, 21);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblPassword
            // 
            this.lblPassword.AutoSize = true;
            this.lblPassword.Location = new System.Drawing.Point(8, 40);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(76, 15);
            this.lblPassword.TabIndex = 0;
            this.lblPassword.Text = "lblPassword";
            // 
            // EmailWizardExtendMAPIDetailUC
            // 
            this.Controls.Add(this.grpLogonInformation);
            this.Controls.Add(this.grpServiceProvider);
            this.Controls.Add(this.grpProfile);
            this.Name = "EmailWizardExtendMAPIDetailUC";
            this.grpProfile.ResumeLayout(false);
            this.grpProfile.PerformLayout();
            this.grpServiceProvider.ResumeLayout(false);
            this.grpServiceProvider.PerformLayout();
            this.grpLogonInformation.ResumeLayout(false);
            this.grpLogonInformation.PerformLayout();
            this.ResumeLayout(false);

		}
		#endregion
	}
}
