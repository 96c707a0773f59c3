/*
 * Collects a web-mail service, a profile name, an address and a password, and turns them into a
 * complete mail profile. Typing in any of the three text boxes calls Input_Changed, which reports
 * IsOptionFilled and an edit unless EventStatus is false. Clearing EventStatus before LoadProfile
 * keeps the text that loading sets from being reported as edits. SetProfile takes servers, ports,
 * authentication and the outgoing SSL mode from a WebMailServiceInfoProvider built for the chosen
 * service, so only the three text fields come from the user.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// E-mail ウィザードの Web メール（Gmail・Outlook.com・Yahoo!）のページです。サービスを選び、
	/// プロファイル名・アドレス・パスワードを入力します。サーバー・ポート・暗号化はサービスのものを使います。
	/// </summary>
	public class EmailWizardWebmailDetailUC : WizardDetailUC
	{
		private RadioButton rbtGmail;
		private RadioButton rbtOutlook;
		private RadioButton rbtYahoo;
		private Label lblProfileName;
		private TextBox txtProfileName;
		private Label lblAddress;
		private TextBox txtAddress;
		private Label lblPassword;
		private TextBox txtPassword;

		/// <summary>
		/// This defaults to IMAP, and SetProfile writes it as the receive protocol, so a caller
		/// that never sets ProfileType gets IMAP.
		/// </summary>
		private OptionManagement.Protocol profileType = OptionManagement.Protocol.IMAP;
		private bool modifyFlag;
		/// <summary>
		/// It starts true, so input is reported from the first keystroke.
		/// </summary>
		private bool eventStatus = true;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public EmailWizardWebmailDetailUC()
		{
			InitializeComponent();
			// Gmail is also the fallback in WebMailType and LoadProfile, so the start state and
			// the defaults agree.
			rbtGmail.Checked = true;
		}

		/// <summary>プロファイルの種類（受信のプロトコル）</summary>
		public OptionManagement.Protocol ProfileType
		{
			get { return profileType; }
			set { profileType = value; }
		}

		/// <summary>既存のプロファイルの変更か（変更のときはプロファイル名を変えられません）</summary>
		public bool ModifyFlag
		{
			get { return modifyFlag; }
			set
			{
				modifyFlag = value;
				// Read-only, unlike disabled, keeps the existing name shown while blocking edits.
				txtProfileName.ReadOnly = value;
			}
		}

		/// <summary>入力の変更を通知するか</summary>
		public bool EventStatus
		{
			get { return eventStatus; }
			set { eventStatus = value; }
		}

		/// <summary>プロファイル名</summary>
		public string ProfileName
		{
			get { return txtProfileName.Text; }
			set { txtProfileName.Text = value; }
		}

		/// <summary>必須項目（プロファイル名・アドレス・パスワード）がそろったか</summary>
		public bool IsOptionFilled
		{
			get
			{
				// The name and address need a non-space character, but the password is not
				// trimmed: a name of " " fails, while a password of " " passes.
				return txtProfileName.Text.Trim().Length > 0
					&& txtAddress.Text.Trim().Length > 0
					&& txtPassword.Text.Length > 0;
			}
		}

		/// <summary>選んだサービス</summary>
		public EmailFTP.WebMailType WebMailType
		{
			get
			{
				// Outlook is tested before Yahoo, and with neither checked the result is Gmail.
				if (rbtOutlook.Checked)
					return EmailFTP.WebMailType.Outlook;
				if (rbtYahoo.Checked)
					return EmailFTP.WebMailType.Yahoo;
				return EmailFTP.WebMailType.Gmail;
			}
		}

		/// <summary>文字列を設定します</summary>
		public void SetControls()
		{
			// The constructor sets no text, so the buttons and labels stay empty until this runs.
			rbtGmail.Text = Glossary.GetString(4603);
			rbtOutlook.Text = Glossary.GetString(4604);
			rbtYahoo.Text = Glossary.GetString(4605);
			lblProfileName.Text = Glossary.GetString((int)Glossary.ID.EMAILWIZARD_PROFILE_NAME);
			lblAddress.Text = Glossary.GetString((int)Glossary.ID.EMAILWIZARD_ADDRESS);
			lblPassword.Text = Glossary.GetString((int)Glossary.ID.EMAILWIZARD_PASSWORD);
		}

		/// <summary>プロファイルを表示します</summary>
		public void LoadProfile(OptionManagement.CfgMfEmailProfile objProfile)
		{
			// Each assignment raises TextChanged, and so Input_Changed, unless EventStatus is
			// false.
			txtProfileName.Text = objProfile.strProfileName;
			txtAddress.Text = objProfile.strAddress;
			txtPassword.Text = objProfile.strPassword;
			// The stored uint is cast through int to the enum, and any value other than Outlook or
			// Yahoo, None included, shows Gmail.
			switch ((EmailFTP.WebMailType)(int)objProfile.uiWebMailType)
			{
				case EmailFTP.WebMailType.Outlook:
					rbtOutlook.Checked = true;
					break;
				case EmailFTP.WebMailType.Yahoo:
					rbtYahoo.Checked = true;
					break;
				default:
					rbtGmail.Checked = true;
					break;
			}
		}

		/// <summary>
		/// 入力とサービスのサーバー情報をプロファイルに書きます（受信は IMAP、送信は認証あり）。
		/// </summary>
		public void SetProfile(OptionManagement.CfgMfEmailProfile objProfile)
		{
			// The provider is built from WebMailType at call time, so the server data always
			// matches the button checked when SetProfile runs.
			EmailFTP.WebMailServiceInfoProvider service = new EmailFTP.WebMailServiceInfoProvider(WebMailType, EmailFTP.WebMailServiceInfoProvider.AppType.DM);

			objProfile.uiProtocol = (uint)profileType;
			objProfile.uiWebMailType = (uint)WebMailType;
			objProfile.strProfileName = txtProfileName.Text;
			objProfile.strAddress = txtAddress.Text;
			// The account name is the address itself, since this page has no separate account
			// field.
			objProfile.strAccountName = txtAddress.Text;
			objProfile.strPassword = txtPassword.Text;
			// Only the Address of each server info is stored here; ports go into the detail object
			// below.
			objProfile.strServerInformationIncomming = service.GetIncomingServerInfo().Address;
			objProfile.strServerInformationOutgoing = service.GetOutgoingServerInfo().Address;

			// The detail is read, updated and assigned back to clsDetail, which keeps the changes
			// whether the property returns a shared object or a copy.
			OptionManagement.CfgMfEmailProfileDetail objDetail = objProfile.clsDetail;
			objDetail.uiOutgoingServerAuthentication = service.GetAuthentication();
			objDetail.uiPortSettingSMTPPort = service.GetOutgoinPortInfo().PortNum;
			// SSL is on in both directions; the outgoing mode comes from the service, while the
			// incoming mode is always implicit.
			objDetail.uiPortSettingSMTPSSL = 1;
			objDetail.uiPortSettingSMTPSSLMode = service.GetSMTPSSLModeInfo();
			// The incoming port and its SSL settings are stored in the POP-named fields.
			objDetail.uiPortSettingPOPPort = service.GetIncomingPortInfo().PortNum;
			objDetail.uiPortSettingPOPSSL = 1;
			objDetail.uiPortSettingPOPSSLMode = (uint)SOLLATRA.Mail.enumSSLMode.SSLMODE_IMPLICIT;
			objProfile.clsDetail = objDetail;
		}

		private void Input_Changed(object sender, EventArgs e)
		{
			// When EventStatus is false, text changes neither update the filled state nor count as
			// edits.
			if (!eventStatus)
				return;

			OnOptionFilled(IsOptionFilled);
			OnOptionEdited();
		}

		/// <summary>
		/// Only the three text boxes have handlers, so picking another service raises no edit
		/// notice from this page.
		/// </summary>
		private void InitializeComponent()
		{
			this.rbtGmail = new RadioButton();
			this.rbtOutlook = new RadioButton();
			this.rbtYahoo = new RadioButton();
			this.lblProfileName = new Label();
			this.txtProfileName = new TextBox();
			this.lblAddress = new Label();
			this.txtAddress = new TextBox();
			this.lblPassword = new Label();
			this.txtPassword = new TextBox();
			this.SuspendLayout();
			this.rbtGmail.Location = new Point(40, 16);
			this.rbtGmail.Size = new Size(200, 24);
			this.rbtGmail.Name = "rbtGmail";
			this.rbtOutlook.Location = new Point(240, 16);
			this.rbtOutlook.Size = new Size(200, 24);
			this.rbtOutlook.Name = "rbtOutlook";
			this.rbtYahoo.Location = new Point(440, 16);
			this.rbtYahoo.Size = new Size(200, 24);
			this.rbtYahoo.Name = "rbtYahoo";
			this.lblProfileName.Location = new Point(40, 60);
			this.lblProfileName.Size = new Size(200, 20);
			this.txtProfileName.Location = new Point(240, 58);
			this.txtProfileName.Size = new Size(300, 23);
			this.txtProfileName.Name = "txtProfileName";
			this.txtProfileName.TextChanged += new EventHandler(this.Input_Changed);
			this.lblAddress.Location = new Point(40, 96);
			this.lblAddress.Size = new Size(200, 20);
			this.txtAddress.Location = new Point(240, 94);
			this.txtAddress.Size = new Size(300, 23);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.TextChanged += new EventHandler(this.Input_Changed);
			this.lblPassword.Location = new Point(40, 132);
			this.lblPassword.Size = new Size(200, 20);
			this.txtPassword.Location = new Point(240, 130);
			this.txtPassword.Size = new Size(300, 23);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.TextChanged += new EventHandler(this.Input_Changed);
			this.Controls.Add(this.rbtGmail);
			this.Controls.Add(this.rbtOutlook);
			this.Controls.Add(this.rbtYahoo);
			this.Controls.Add(this.lblProfileName);
			this.Controls.Add(this.txtProfileName);
			this.Controls.Add(this.lblAddress);
			this.Controls.Add(this.txtAddress);
			this.Controls.Add(this.lblPassword);
			this.Controls.Add(this.txtPassword);
			this.Name = "EmailWizardWebmailDetailUC";
			this.Size = new Size(775, 296);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
