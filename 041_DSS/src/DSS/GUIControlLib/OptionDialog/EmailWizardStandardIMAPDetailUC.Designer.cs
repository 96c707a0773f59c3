using DSS.CommonGUILib;

namespace DSS.GUIControlLib.OptionDialog
{
	partial class EmailWizardStandardIMAPDetailUC
	{
		/// <summary> 
		/// 필수 디자이너 변수입니다.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// 사용 중인 모든 리소스를 정리합니다.
		/// </summary>
		/// <param name="disposing">관리되는 리소스를 삭제해야 하면 true이고, 그렇지 않으면 false입니다.</param>
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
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
            this.grpUserInformation = new System.Windows.Forms.GroupBox();
            this.txtAddress = new LockTextBox();
            this.lblAddress = new System.Windows.Forms.Label();
            this.txtName = new LockTextBox();
            this.lblName = new System.Windows.Forms.Label();
            this.grpLogonInformation = new System.Windows.Forms.GroupBox();
            this.txtPassword = new LockTextBox();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtAccountName = new LockTextBox();
            this.lblAccountName = new System.Windows.Forms.Label();
            this.grpServerInformation = new LockGroupBox();
            this.txtOutMail = new System.Windows.Forms.TextBox();
            this.lblOutMail = new System.Windows.Forms.Label();
            this.txtInMail = new System.Windows.Forms.TextBox();
            this.lblInMail = new System.Windows.Forms.Label();
            this.btnMoreSettings = new System.Windows.Forms.Button();
            this.btnTestSetting = new System.Windows.Forms.Button();
            this.grpProfile.SuspendLayout();
            this.grpUserInformation.SuspendLayout();
            this.grpLogonInformation.SuspendLayout();
            this.grpServerInformation.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpProfile
            // 
            this.grpProfile.Controls.Add(this.txtProfileName);
            this.grpProfile.Controls.Add(this.lblProfileName);
            this.grpProfile.ExecudeControls = new System.Collections.ArrayList();
            this.grpProfile.Location = new System.Drawing.Point(3, 8);
            this.grpProfile.Name = "grpProfile";
            this.grpProfile.Size = new System.Drawing.Size(404, 56);
            this.grpProfile.TabIndex = 0;
            this.grpProfile.TabStop = false;
            this.grpProfile.Text = "grpProfile";
            // 
            // txtProfileName
            // 
            this.txtProfileName.Location = new System.Drawing.Point(223, 21);
            this.txtProfileName.Name = "txtProfileName";
            this.txtProfileName.Size = new System.Drawing.Size(136, 21);
            this.txtProfileName.TabIndex = 1;
            this.txtProfileName.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblProfileName
            // 
            this.lblProfileName.AutoSize = true;
            this.lblProfileName.Location = new System.Drawing.Point(5, 24);
            this.lblProfileName.Name = "lblProfileName";
            this.lblProfileName.Size = new System.Drawing.Size(89, 15);
            this.lblProfileName.TabIndex = 0;
            this.lblProfileName.Text = "lblProfileName";
            // 
            // grpUserInformation
            // 
            this.grpUserInformation.Controls.Add(this.txtAddress);
            this.grpUserInformation.Controls.Add(this.lblAddress);
            this.grpUserInformation.Controls.Add(this.txtName);
            this.grpUserInformation.Controls.Add(this.lblName);
            this.grpUserInformation.Location = new System.Drawing.Point(3, 72);
            this.grpUserInformation.Name = "grpUserInformation";
            this.grpUserInformation.Size = new System.Drawing.Size(404, 80);
            this.grpUserInformation.TabIndex = 1;
            this.grpUserInformation.TabStop = false;
            this.grpUserInformation.Text = "grpUserInformation";
            // 
            // txtAddress
            // 
            this.txtAddress.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAddress.Location = new System.Drawing.Point(223, 45);
            this.txtAddress.MinimumSize = new System.Drawing.Size(26, 21);
            this.txtAddress.Name = "txtAddress";
            this.txtAddress.PasswordChar = '\0';
            this.txtAddress.SelectionStart = 0;
            this.txtAddress.Size = new System.Drawing.Size(174, 21);
            this.txtAddress.TabIndex = 4;
            this.txtAddress.TextChanged += new System.EventHandler(this.txtAddress_TextChanged);
            // 
            // lblAddress
            // 
            this.lblAddress.AutoSize = true;
            this.lblAddress.Location = new System.Drawing.Point(5, 48);
            this.lblAddress.Name = "lblAddress";
            this.lblAddress.Size = new System.Drawing.Size(66, 15);
            this.lblAddress.TabIndex = 3;
            this.lblAddress.Text = "lblAddress";
            // 
            // txtName
            // 
            this.txtName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtName.Location = new System.Drawing.Point(223, 21);
            this.txtName.MinimumSize = new System.Drawing.Size(26, 21);
            this.txtName.Name = "txtName";
            this.txtName.PasswordChar = '\0';
            this.txtName.SelectionStart = 0;
            this.txtName.Size = new System.Drawing.Size(174, 21);
            this.txtName.TabIndex = 1;
            this.txtName.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblName
            // 
            this.lblName.AutoSize = true;
            this.lblName.Location = new System.Drawing.Point(5, 24);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(54, 15);
            this.lblName.TabIndex = 0;
            this.lblName.Text = "lblName";
            // 
            // grpLogonInformation
            // 
            this.grpLogonInformation.Controls.Add(this.txtPassword);
            this.grpLogonInformation.Controls.Add(this.lblPassword);
            this.grpLogonInformation.Controls.Add(this.txtAccountName);
            this.grpLogonInformation.Controls.Add(this.lblAccountName);
            this.grpLogonInformation.Location = new System.Drawing.Point(3, 160);
            this.grpLogonInformation.Name = "grpLogonInformation";
            this.grpLogonInformation.Size = new System.Drawing.Size(404, 99);
            this.grpLogonInformation.TabIndex = 3;
            this.grpLogonInformation.TabStop = false;
            this.grpLogonInformation.Text = "grpLogonInformation";
            // 
            // txtPassword
            // 
            this.txtPassword.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtPassword.Location = new System.Drawing.Point(223, 65);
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
            this.lblPassword.Location = new System.Drawing.Point(5, 68);
            this.lblPassword.Name = "lblPassword";
            this.lblPassword.Size = new System.Drawing.Size(76, 15);
            this.lblPassword.TabIndex = 3;
            this.lblPassword.Text = "lblPassword";
            // 
            // txtAccountName
            // 
            this.txtAccountName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAccountName.Location = new System.Drawing.Point(223, 41);
            this.txtAccountName.MinimumSize = new System.Drawing.Size(26, 21);
            this.txtAccountName.Name = "txtAccountName";
            this.txtAccountName.PasswordChar = '\0';
            this.txtAccountName.SelectionStart = 0;
            this.txtAccountName.Size = new System.Drawing.Size(174, 21);
            this.txtAccountName.TabIndex = 1;
            this.txtAccountName.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblAccountName
            // 
            this.lblAccountName.AutoSize = true;
            this.lblAccountName.Location = new System.Drawing.Point(5, 44);
            this.lblAccountName.Name = "lblAccountName";
            this.lblAccountName.Size = new System.Drawing.Size(97, 15);
            this.lblAccountName.TabIndex = 0;
            this.lblAccountName.Text = "lblAccountName";
            // 
            // grpServerInformation
            // 
            this.grpServerInformation.Controls.Add(this.txtOutMail);
            this.grpServerInformation.Controls.Add(this.lblOutMail);
            this.grpServerInformation.Controls.Add(this.txtInMail);
            this.grpServerInformation.Controls.Add(this.lblInMail);
            this.grpServerInformation.ExecudeControls = new System.Collections.ArrayList();
            this.grpServerInformation.Location = new System.Drawing.Point(412, 72);
            this.grpServerInformation.Name = "grpServerInformation";
            this.grpServerInformation.Size = new System.Drawing.Size(357, 80);
            this.grpServerInformation.TabIndex = 2;
            this.grpServerInformation.TabStop = false;
            this.grpServerInformation.Text = "grpServerInformation";
            // 
            // txtOutMail
            // 
            this.txtOutMail.Location = new System.Drawing.Point(217, 45);
            this.txtOutMail.Name = "txtOutMail";
            this.txtOutMail.Size = new System.Drawing.Size(136, 21);
            this.txtOutMail.TabIndex = 3;
            this.txtOutMail.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblOutMail
            // 
            this.lblOutMail.AutoSize = true;
            this.lblOutMail.Location = new System.Drawing.Point(8, 48);
            this.lblOutMail.Name = "lblOutMail";
            this.lblOutMail.Size = new System.Drawing.Size(61, 15);
            this.lblOutMail.TabIndex = 2;
            this.lblOutMail.Text = "lblOutMail";
            // 
            // txtInMail
            // 
            this.txtInMail.Location = new System.Drawing.Point(217, 21);
            this.txtInMail.Name = "txtInMail";
            this.txtInMail.Size = new System.Drawing.Size(136, 21);
            this.txtInMail.TabIndex = 1;
            this.txtInMail.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblInMail
            // 
            this.lblInMail.AutoSize = true;
            this.lblInMail.Location = new System.Drawing.Point(8, 24);
            this.lblInMail.Name = "lblInMail";
            this.lblInMail.Size = new System.Drawing.Size(52, 15);
            this.lblInMail.TabIndex = 0;
            this.lblInMail.Text = "lblInMail";
            // 
            // btnMoreSettings
            // 
            this.btnMoreSettings.Location = new System.Drawing.Point(591, 223);
            this.btnMoreSettings.Name = "btnMoreSettings";
            this.btnMoreSettings.Size = new System.Drawing.Size(178, 23);
            this.btnMoreSettings.TabIndex = 5;
            this.btnMoreSettings.UseVisualStyleBackColor = true;
            this.btnMoreSettings.Click += new System.EventHandler(this.btnMoreSettings_Click);
            // 
            // btnTestSetting
            // 
            this.btnTestSetting.Location = new System.Drawing.Point(412, 223);
            this.btnTestSetting.Name = "btnTestSetting";
            this.btnTestSetting.Size = new System.Drawing.Size(170, 23);
            this.btnTestSetting.TabIndex = 4;
            this.btnTestSetting.UseVisualStyleBackColor = true;
            this.btnTestSetting.Click += new System.EventHandler(this.btnTestSetting_Click);
            // 
            // EmailWizardStandardIMAPDetailUC
            // 
            this.Controls.Add(this.btnTestSetting);
            this.Controls.Add(this.btnMoreSettings);
            this.Controls.Add(this.grpServerInformation);
            this.Controls.Add(this.grpLogonInformation);
            this.Controls.Add(this.grpUserInformation);
            this.Controls.Add(this.grpProfile);
            this.Name = "EmailWizardStandardIMAPDetailUC";
            this.Size = new System.Drawing.Size(781, 262);
            this.grpProfile.ResumeLayout(false);
            this.grpProfile.PerformLayout();
            this.grpUserInformation.ResumeLayout(false);
            this.grpUserInformation.PerformLayout();
            this.grpLogonInformation.ResumeLayout(false);
            this.grpLogonInformation.PerformLayout();
            this.grpServerInformation.ResumeLayout(false);
            this.grpServerInformation.PerformLayout();
            this.ResumeLayout(false);

		}
        #endregion

        private LockGroupBox grpProfile;
        private System.Windows.Forms.TextBox txtProfileName;
        private System.Windows.Forms.Label lblProfileName;
        private System.Windows.Forms.GroupBox grpUserInformation;
        private LockTextBox txtName;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.GroupBox grpLogonInformation;
        private LockTextBox txtAccountName;
        private System.Windows.Forms.Label lblAccountName;
        private LockTextBox txtAddress;
        private System.Windows.Forms.Label lblAddress;
        private LockTextBox txtPassword;
        private System.Windows.Forms.Label lblPassword;
        private LockGroupBox grpServerInformation;
        private System.Windows.Forms.TextBox txtOutMail;
        private System.Windows.Forms.Label lblOutMail;
        private System.Windows.Forms.TextBox txtInMail;
        private System.Windows.Forms.Label lblInMail;
        private System.Windows.Forms.Button btnMoreSettings;
        private System.Windows.Forms.Button btnTestSetting;
    }
}
