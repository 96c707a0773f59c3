/*
 * Lets the first page of the e-mail wizard pick a mail type with four radio buttons and an OAuth
 * check box that is enabled only while the IMAP button is checked. The wizard passes in
 * existing-profile state through the write-only setters, and AlreadyOutlookProfile can disable the
 * Outlook choice. It reads the choice back through ProtocolType, which maps web mail to IMAP, so
 * IsWebMail is needed to tell the two apart.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// E-mail ウィザードの最初のページです。使うメールの種類（POP3/SMTP、IMAP/SMTP、Web メール、Outlook）を選びます。
	/// </summary>
	public class EmailWizardMailTypeDetailUC : WizardDetailUC
	{
		private RadioButton rbtPOP3;
		private RadioButton rbtIMAP;
		private RadioButton rbtWebMail;
		private RadioButton rbtOutlook;
		private CheckBox chkOAuth;
		private Label lblExplanation;

		private bool alreadyOutlookProfile;
		private bool alreadyNotesProfile;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public EmailWizardMailTypeDetailUC()
		{
			// Labels are set from Glossary after InitializeComponent so the controls exist, and
			// checking POP3 last means the page always starts with one type chosen.
			InitializeComponent();
			lblExplanation.Text = Glossary.GetString((int)Glossary.ID.EMAILWIZARD_SELECT_MAIL_TYPE);
			rbtPOP3.Text = Glossary.GetString((int)Glossary.ID.EMAILWIZARD_POP3);
			rbtIMAP.Text = Glossary.GetString((int)Glossary.ID.EMAILWIZARD_IMAP);
			rbtWebMail.Text = Glossary.GetString((int)Glossary.ID.EMAILWIZARD_WEBMAIL);
			rbtOutlook.Text = Glossary.GetString((int)Glossary.ID.EMAILWIZARD_OUTLOOK);
			chkOAuth.Text = Glossary.GetString((int)Glossary.ID.EMAILWIZARD_OAUTH);
			rbtPOP3.Checked = true;
		}

		/// <summary>Outlook のプロファイルがすでにある（Outlook は 1 つだけ）</summary>
		public bool AlreadyOutlookProfile
		{
			set
			{
				alreadyOutlookProfile = value;
				// The check runs at once, so if Outlook is checked when the flag becomes true, the
				// selection moves to POP3.
				CheckProtocolEnabled();
			}
		}

		/// <summary>Notes のプロファイルがすでにある</summary>
		public bool AlreadyNotesProfile
		{
			set { alreadyNotesProfile = value; }
		}

		/// <summary>選んだメールの種類（Web メールは IMAP）</summary>
		public OptionManagement.Protocol ProtocolType
		{
			get
			{
				// Order matters: Outlook is tested first, then IMAP or web mail both give IMAP,
				// and only POP3 is left to fall through to POP3SMTP.
				if (rbtOutlook.Checked)
					return OptionManagement.Protocol.Outlook;
				if (rbtIMAP.Checked || rbtWebMail.Checked)
					return OptionManagement.Protocol.IMAP;
				return OptionManagement.Protocol.POP3SMTP;
			}
			set
			{
				switch (value)
				{
					case OptionManagement.Protocol.Outlook:
						rbtOutlook.Checked = true;
						break;
					case OptionManagement.Protocol.IMAP:
						// A checked web-mail button is kept, so setting webMailType to a non-None
						// value and then ProtocolType to IMAP leaves IsWebMail true.
						if (!rbtWebMail.Checked)
							rbtIMAP.Checked = true;
						break;
					// Any value other than Outlook and IMAP, POP3SMTP included, selects POP3.
					default:
						rbtPOP3.Checked = true;
						break;
				}
			}
		}

		/// <summary>Web メールの種類を設定します（None 以外なら Web メールを選びます）</summary>
		public EmailFTP.WebMailType webMailType
		{
			set
			{
				// None leaves the current selection as it is and never clears web mail.
				if (value != EmailFTP.WebMailType.None)
					rbtWebMail.Checked = true;
			}
		}

		/// <summary>OAuth で認証するか（IMAP のとき）</summary>
		public bool IsOAuth
		{
			// Both checks are needed because a tick left over from an earlier IMAP choice stays in
			// chkOAuth after the user switches to another type.
			get { return rbtIMAP.Checked && chkOAuth.Checked; }
		}

		/// <summary>Web メールを選んだか</summary>
		public bool IsWebMail()
		{
			return rbtWebMail.Checked;
		}

		/// <summary>
		/// 選べる種類を設定します：Outlook はプロファイルがまだないときだけ
		/// </summary>
		public void CheckProtocolEnabled()
		{
			// Disabling alone would leave a checked but disabled Outlook button, so the selection
			// is moved to POP3.
			rbtOutlook.Enabled = !alreadyOutlookProfile;
			if (!rbtOutlook.Enabled && rbtOutlook.Checked)
				rbtPOP3.Checked = true;
		}

		private void rbtIMAP_CheckedChanged(object sender, EventArgs e)
		{
			// This also runs when another button unchecks IMAP, so every move to or from IMAP
			// updates the OAuth box and raises an edit.
			chkOAuth.Enabled = rbtIMAP.Checked;
			OnOptionEdited();
		}

		/// <summary>
		/// Only rbtIMAP has a CheckedChanged handler, so a change between POP3, web mail and
		/// Outlook raises no edit notice from this page.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblExplanation = new Label();
			this.rbtPOP3 = new RadioButton();
			this.rbtIMAP = new RadioButton();
			this.chkOAuth = new CheckBox();
			this.rbtWebMail = new RadioButton();
			this.rbtOutlook = new RadioButton();
			this.SuspendLayout();
			this.lblExplanation.Location = new Point(24, 16);
			this.lblExplanation.Size = new Size(700, 20);
			this.rbtPOP3.Location = new Point(40, 48);
			this.rbtPOP3.Size = new Size(400, 24);
			this.rbtPOP3.Name = "rbtPOP3";
			this.rbtIMAP.Location = new Point(40, 80);
			this.rbtIMAP.Size = new Size(400, 24);
			this.rbtIMAP.Name = "rbtIMAP";
			this.rbtIMAP.CheckedChanged += new EventHandler(this.rbtIMAP_CheckedChanged);
			this.chkOAuth.Location = new Point(64, 108);
			this.chkOAuth.Size = new Size(376, 24);
			this.chkOAuth.Name = "chkOAuth";
			this.chkOAuth.Enabled = false;
			this.rbtWebMail.Location = new Point(40, 140);
			this.rbtWebMail.Size = new Size(400, 24);
			this.rbtWebMail.Name = "rbtWebMail";
			this.rbtOutlook.Location = new Point(40, 172);
			this.rbtOutlook.Size = new Size(400, 24);
			this.rbtOutlook.Name = "rbtOutlook";
			this.Controls.Add(this.lblExplanation);
			this.Controls.Add(this.rbtPOP3);
			this.Controls.Add(this.rbtIMAP);
			this.Controls.Add(this.chkOAuth);
			this.Controls.Add(this.rbtWebMail);
			this.Controls.Add(this.rbtOutlook);
			this.Name = "EmailWizardMailTypeDetailUC";
			this.Size = new Size(775, 296);
			this.ResumeLayout(false);
		}
	}
}
