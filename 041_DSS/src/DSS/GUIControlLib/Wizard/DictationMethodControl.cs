/*
 * Wizard page with three radio buttons in one container, so checking one clears the others. The
 * wizard reads IsEmailSelected and IsFtpSelected, and both false means no sending.
 */
using System.Drawing;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.Wizard
{
	/// <summary>
	/// セットアップウィザードの送信方法（E-mail・FTP・送信しない）を選ぶページです。
	/// 選んだ方法の設定のページ（E-mail の種類、FTP）がウィザードの次のページになります。
	/// </summary>
	public class DictationMethodControl : MainControlBase
	{
		private Label lblDescription;
		private RadioButton rdoEmail;
		private RadioButton rdoFtp;
		private RadioButton rdoNone;

		public DictationMethodControl()
		{
			InitializeComponent();
			this.lblDescription.Text = Glossary.GetString(Glossary.ID.SETUP_WIZARD_DICTATION_METHOD_DESCRIPTION);
			this.rdoEmail.Text = Glossary.GetString(Glossary.ID.SETUP_WIZARD_DICTATION_METHOD_EMAIL);
			this.rdoFtp.Text = Glossary.GetString(Glossary.ID.SETUP_WIZARD_DICTATION_METHOD_FTP);
			this.rdoNone.Text = Glossary.GetString(Glossary.ID.SETUP_WIZARD_DICTATION_METHOD_NONE);
			// None is checked by default, so a fresh page never has all three buttons unchecked.
			this.rdoNone.Checked = true;
		}

		/// <summary>E-mail で送る</summary>
		public bool IsEmailSelected
		{
			get { return rdoEmail.Checked; }
			// Setting false only unchecks this button and checks no other, so all three can end up
			// unchecked.
			set { rdoEmail.Checked = value; }
		}

		/// <summary>FTP で送る</summary>
		public bool IsFtpSelected
		{
			get { return rdoFtp.Checked; }
			set { rdoFtp.Checked = value; }
		}

		private void InitializeComponent()
		{
			this.lblDescription = new Label();
			this.rdoEmail = new RadioButton();
			this.rdoFtp = new RadioButton();
			this.rdoNone = new RadioButton();
			this.SuspendLayout();
			this.lblDescription.Location = new Point(32, 48);
			this.lblDescription.Name = "lblDescription";
			this.lblDescription.Size = new Size(588, 29);
			this.rdoEmail.AutoSize = true;
			this.rdoEmail.Location = new Point(46, 90);
			this.rdoEmail.Name = "rdoEmail";
			this.rdoEmail.TabIndex = 0;
			this.rdoFtp.AutoSize = true;
			this.rdoFtp.Location = new Point(46, 120);
			this.rdoFtp.Name = "rdoFtp";
			this.rdoFtp.TabIndex = 1;
			this.rdoNone.AutoSize = true;
			this.rdoNone.Location = new Point(46, 150);
			this.rdoNone.Name = "rdoNone";
			this.rdoNone.TabIndex = 2;
			this.Controls.Add(this.lblDescription);
			this.Controls.Add(this.rdoEmail);
			this.Controls.Add(this.rdoFtp);
			this.Controls.Add(this.rdoNone);
			this.Name = "DictationMethodControl";
			this.Size = new Size(643, 371);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
