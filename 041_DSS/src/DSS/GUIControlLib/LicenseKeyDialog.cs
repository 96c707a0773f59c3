/*
 * On OK, an empty key or a failed registry write sets DialogResult back to None, so the dialog
 * stays open. Otherwise the three values are written under HKEY_LOCAL_MACHINE and AppEnvironment
 * reads the key again.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// Takes the user's registration (user name, company) and the licence key the user was given,
	/// and stores them where the module reads them (AppEnvironment: the module's Install key and
	/// its UserInformation). Whether the key licenses the module is for the licence server to say.
	/// </summary>
	public class LicenseKeyDialog : Form
	{
		private const string cREGKEY_DM = @"SOFTWARE\Minoza\ODMSR8\Dictation Module\Install";
		private const string cREGKEY_TM = @"SOFTWARE\Minoza\ODMSR8\Transcription Module\Install";

		private TextBox userNameTextBox;
		private TextBox companyNameTextBox;
		private TextBox licenseKeyTextBox;
		private Button okButton;
		private Button cancelButton;

		public LicenseKeyDialog()
		{
			InitializeComponent();
			this.userNameTextBox.Text = AppEnvironment.GetRegisterName();
			this.companyNameTextBox.Text = AppEnvironment.GetCompanyName();
			this.licenseKeyTextBox.Text = AppEnvironment.GetLicenseKey(true);
		}

		public string UserName
		{
			// All three values are trimmed, so a key made only of spaces counts as empty.
			get { return this.userNameTextBox.Text.Trim(); }
		}

		public string CompanyName
		{
			get { return this.companyNameTextBox.Text.Trim(); }
		}

		public string LicenseKey
		{
			get { return this.licenseKeyTextBox.Text.Trim(); }
		}

		private void okButton_Click(object sender, EventArgs e)
		{
			if (string.IsNullOrEmpty(this.LicenseKey))
			{
				this.DialogResult = DialogResult.None;
				return;
			}
			try
			{
				// The same choice of module as AppEnvironment makes from the program's name
				string program = Path.GetFileName(Application.ExecutablePath).ToLower();
				// The executable name is lowercased first, so TRA_App.exe and tra_app.exe both
				// choose cREGKEY_TM, and any name not starting with tra chooses cREGKEY_DM.
				string installName = program.StartsWith("tra") ? cREGKEY_TM : cREGKEY_DM;
				// CreateSubKey opens the key, or creates it if absent. Writing under LocalMachine
				// needs rights the process may lack, and the resulting exception is handled by the
				// catch below.
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(installName))
				{
					key.SetValue("LicenseKey", this.LicenseKey);
				}
				using (RegistryKey key = Registry.LocalMachine.CreateSubKey(installName + @"\UserInformation"))
				{
					key.SetValue("UserName", this.UserName);
					key.SetValue("CompanyName", this.CompanyName);
				}
				// The next reads of the module see the values stored here.
				AppEnvironment.GetLicenseKey(true);
			}
			catch (Exception ex)
			{
				Log.Output(Log.LogType.Error, "LicenseKeyDialog", "okButton_Click", "the licence key can't be stored", ex);
				this.DialogResult = DialogResult.None;
			}
		}

		/// <summary>
		/// The labels are locals added straight to Controls; only the text boxes and buttons are
		/// fields. AcceptButton and CancelButton make Enter and Esc act as OK and Cancel.
		/// </summary>
		private void InitializeComponent()
		{
			this.userNameTextBox = new TextBox();
			this.companyNameTextBox = new TextBox();
			this.licenseKeyTextBox = new TextBox();
			this.okButton = new Button();
			this.cancelButton = new Button();
			Label userNameLabel = new Label();
			Label companyNameLabel = new Label();
			Label licenseKeyLabel = new Label();
			this.SuspendLayout();
			string separator = Glossary.GetString(3481);
			userNameLabel.Location = new Point(12, 15);
			userNameLabel.Size = new Size(110, 20);
			userNameLabel.Text = Glossary.GetString(1066) + separator;
			this.userNameTextBox.Location = new Point(128, 12);
			this.userNameTextBox.Size = new Size(220, 23);
			companyNameLabel.Location = new Point(12, 44);
			companyNameLabel.Size = new Size(110, 20);
			companyNameLabel.Text = Glossary.GetString(2571) + separator;
			this.companyNameTextBox.Location = new Point(128, 41);
			this.companyNameTextBox.Size = new Size(220, 23);
			licenseKeyLabel.Location = new Point(12, 73);
			licenseKeyLabel.Size = new Size(110, 20);
			licenseKeyLabel.Text = Glossary.GetString(1448) + separator;
			this.licenseKeyTextBox.Location = new Point(128, 70);
			this.licenseKeyTextBox.Size = new Size(220, 23);
			this.okButton.DialogResult = DialogResult.OK;
			this.okButton.Location = new Point(192, 106);
			this.okButton.Size = new Size(75, 25);
			this.okButton.Text = Glossary.GetString(Glossary.OK);
			this.okButton.Click += new EventHandler(this.okButton_Click);
			this.cancelButton.DialogResult = DialogResult.Cancel;
			this.cancelButton.Location = new Point(273, 106);
			this.cancelButton.Size = new Size(75, 25);
			this.cancelButton.Text = Glossary.GetString((int)Glossary.ID.Common_Cancel);
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.ClientSize = new Size(360, 143);
			this.Controls.Add(userNameLabel);
			this.Controls.Add(this.userNameTextBox);
			this.Controls.Add(companyNameLabel);
			this.Controls.Add(this.companyNameTextBox);
			this.Controls.Add(licenseKeyLabel);
			this.Controls.Add(this.licenseKeyTextBox);
			this.Controls.Add(this.okButton);
			this.Controls.Add(this.cancelButton);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "LicenseKeyDialog";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = Glossary.GetString(Glossary.LICENSE_KEY);
			this.ResumeLayout(false);
		}
	}
}
