using System;
using System.Windows.Forms;
using System.Diagnostics;
using System.Reflection;

using DSS.WorkflowLib;
using DSS.UtilityLib;
using DSS.GUIResourceLib;
using DSS.DSSLogger.Diagnosis;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// Summary description for AboutDictationModule.
	/// </summary>
	public class AboutDictationModule : System.Windows.Forms.Form
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.PictureBox modulePictureBox;
		private System.Windows.Forms.Label moduleLabel;
		private System.Windows.Forms.Label versionLabel;
		private System.Windows.Forms.Label copyrightLabel;
		/// <summary>
		/// InitializeComponent gives this button DialogResult.Cancel and makes it the form's
		/// CancelButton, so both clicking it and pressing Esc close the dialog with Cancel.
		/// </summary>
		private System.Windows.Forms.Button OKButton;
		private System.Windows.Forms.Label messageLabel;
		private System.Windows.Forms.GroupBox grpWarning;
		private System.Windows.Forms.Label warningLabel;
		private System.Windows.Forms.Label warningMesLabel;
		private System.Windows.Forms.LinkLabel licenseLLabel;

		/// <summary>
		/// When isTrialLicense is true, remainingDays is only used to format the trial text on the
		/// license-key line.
		/// </summary>
		public AboutDictationModule(bool isTrialLicense, int remainingDays)
		{
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

			// The separator is appended to every caption, including the warning caption further
			// down.
			string seperator = Glossary.GetString(3481);
			string userIdLabelString = Glossary.GetString(1066) + seperator;
			string companyNameLabelString = Glossary.GetString(2571) + seperator;
			string licenseKeyLabelString = Glossary.GetString(1448) + seperator;

			string userId = AppEnvironment.GetRegisterName();
			string companyName = AppEnvironment.GetCompanyName();

			// The last line ends with the license-key caption and no value; exactly one of the
			// branches below appends it.
			string licenseInfo = userIdLabelString + userId + Environment.NewLine
				                                                        + companyNameLabelString + companyName + Environment.NewLine 
				                                                        + licenseKeyLabelString;
            
			// A LinkArea of (0, 0) has no clickable text, so the label stays plain unless the UDP
			// branch changes these values.
			int linkStart = 0;
			int linkLength = 0;

			if (isTrialLicense)
			{
				licenseInfo += String.Format(Glossary.GetString(4282), remainingDays);
			}
			else
			{
				string licenseKey = AppEnvironment.GetLicenseKey(false);

				if (CommonMethods.LicenseType == CommonMethods.LicenseCheckType.UDP && String.IsNullOrEmpty(licenseKey))
				{
					// The start is taken before the append, so the link covers only the appended
					// text; with 40 characters before and a 12-character string, LinkArea becomes
					// (40, 12).
					linkStart = licenseInfo.Length;
					licenseInfo += Glossary.GetString(3000);
					linkLength = licenseInfo.Length - linkStart;
				}
				else
				{
					licenseInfo += licenseKey;
				}				
			}

			Assembly ass = Assembly.GetEntryAssembly();
			// Falls back to "-" when the entry assembly has no AssemblyCopyrightAttribute; if
			// there are several, only the first is shown.
			string copyrightValue = "-";
			object[] copyrights = ass.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
			if (copyrights != null && copyrights.Length > 0)
			{
				copyrightValue = ((AssemblyCopyrightAttribute)copyrights[0]).Copyright;
			}

            this.Text = Glossary.GetString(3183);

			FileVersionInfo fileVersionInfo = FileVersionInfo.GetVersionInfo(Assembly.GetEntryAssembly().Location);

			moduleLabel.Text = fileVersionInfo.FileDescription;
			// The remote-mode name is appended directly after the file description in parentheses,
			// without a separating space.
			if (RemoteSession.Session == RemoteMode.SpeechRemote)
			{
				moduleLabel.Text += "(";
				moduleLabel.Text += Glossary.GetString(1427);
				moduleLabel.Text += ")";
			}
			else if (RemoteSession.Session == RemoteMode.DriverlessRemote)
			{
				moduleLabel.Text += "(";
				moduleLabel.Text += Glossary.GetString(1490);
				moduleLabel.Text += ")";
			}
            
			string versionInfo = Glossary.GetString(2809) + " " + Application.ProductVersion;
			// The out value is not used; the patch text is appended after a space only when it is
			// non-empty.
			PatchInformation patchInfo = new PatchInformation(R5Module.DM);
			int dummyPatch = 0;
			string patchInformationString = patchInfo.GetPatchInformationString(out dummyPatch);
			if (!String.IsNullOrEmpty(patchInformationString))
			{
				versionInfo += " ";
				versionInfo += patchInformationString;
			}
			versionLabel.Text = versionInfo;
			copyrightLabel.Text = copyrightValue;
			licenseLLabel.Text= licenseInfo;
			// The link indexes into the text assigned on the line above, so both come from the
			// same licenseInfo.
			licenseLLabel.LinkArea = new LinkArea(linkStart, linkLength);
			messageLabel.Text = Glossary.GetString(2684);
			warningLabel.Text = Glossary.GetString(2784) + seperator;
			warningMesLabel.Text = Glossary.GetString(2785);
			OKButton.Text = Glossary.GetString(1110);
			modulePictureBox.Image = Accessor.GetImage("DM_TM_Icon_DM_ApplicationIcon_32");
		}

		/// <summary>
		/// Fires only when the license text was built with a link. If the dialog is cancelled or
		/// LicenseInitWithoutTrial fails, the label is left unchanged. On success the text is
		/// rebuilt using GetLicenseKey(true) and the link is cleared so it cannot be clicked again.
		/// ResetLicenseCheck is called last.
		/// </summary>
		private void licenseLLabel_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			LicenseKeyDialog licenseKeyDlgUdp = new LicenseKeyDialog();

			if (licenseKeyDlgUdp.ShowDialog() == DialogResult.OK)
			{
				if (CommonMethods.GetUDPWrapper().LicenseInitWithoutTrial(UDPWrapper.ModuleType.DM))
				{
					string seperator = Glossary.GetString(3481);
					string userIdLabelString = Glossary.GetString(1066) + seperator;
					string companyNameLabelString = Glossary.GetString(2571) + seperator;
					string licenseKeyLabelString = Glossary.GetString(1448) + seperator;

					string userId = AppEnvironment.GetRegisterName();
					string companyName = AppEnvironment.GetCompanyName();

					string licenseInfoUdp = userIdLabelString + userId + Environment.NewLine
						+ companyNameLabelString + companyName + Environment.NewLine
						+ licenseKeyLabelString + AppEnvironment.GetLicenseKey(true);

					licenseLLabel.Text = licenseInfoUdp;
					licenseLLabel.LinkArea = new LinkArea(0, 0);

					CommonMethods.ResetLicenseCheck();
				}
			}
		}	

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed components are released only on an explicit Dispose; the base class still
			// runs on both paths.
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.modulePictureBox = new System.Windows.Forms.PictureBox();
			this.moduleLabel = new System.Windows.Forms.Label();
			this.versionLabel = new System.Windows.Forms.Label();
			this.copyrightLabel = new System.Windows.Forms.Label();
			this.OKButton = new System.Windows.Forms.Button();
			this.messageLabel = new System.Windows.Forms.Label();
			this.grpWarning = new System.Windows.Forms.GroupBox();
			this.warningLabel = new System.Windows.Forms.Label();
			this.warningMesLabel = new System.Windows.Forms.Label();
			this.licenseLLabel = new System.Windows.Forms.LinkLabel();
			((System.ComponentModel.ISupportInitialize)(this.modulePictureBox)).BeginInit();
			this.grpWarning.SuspendLayout();
			this.SuspendLayout();
			// 
			// modulePictureBox
			// 
			this.modulePictureBox.Location = new System.Drawing.Point(10, 26);
			this.modulePictureBox.Margin = new System.Windows.Forms.Padding(2);
			this.modulePictureBox.Name = "modulePictureBox";
			this.modulePictureBox.Size = new System.Drawing.Size(32, 32);
			this.modulePictureBox.TabIndex = 0;
			this.modulePictureBox.TabStop = false;
			// 
			// moduleLabel
			// 
			this.moduleLabel.AutoSize = true;
			this.moduleLabel.Location = new System.Drawing.Point(60, 10);
			this.moduleLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.moduleLabel.Name = "moduleLabel";
			this.moduleLabel.Size = new System.Drawing.Size(47, 15);
			this.moduleLabel.TabIndex = 0;
			this.moduleLabel.Text = "Module";
			// 
			// versionLabel
			// 
			this.versionLabel.AutoSize = true;
			this.versionLabel.Location = new System.Drawing.Point(60, 35);
			this.versionLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.versionLabel.Name = "versionLabel";
			this.versionLabel.Size = new System.Drawing.Size(48, 15);
			this.versionLabel.TabIndex = 1;
			this.versionLabel.Text = "Version";
			// 
			// copyrightLabel
			// 
			this.copyrightLabel.AutoSize = true;
			this.copyrightLabel.Location = new System.Drawing.Point(60, 60);
			this.copyrightLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.copyrightLabel.Name = "copyrightLabel";
			this.copyrightLabel.Size = new System.Drawing.Size(59, 15);
			this.copyrightLabel.TabIndex = 2;
			this.copyrightLabel.Text = "Copyright";
			// 
			// OKButton
			// 
			this.OKButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.OKButton.Location = new System.Drawing.Point(410, 25);
			this.OKButton.Margin = new System.Windows.Forms.Padding(2);
			this.OKButton.Name = "OKButton";
			this.OKButton.Size = new System.Drawing.Size(80, 22);
			this.OKButton.TabIndex = 3;
			this.OKButton.Text = "OK";
			this.OKButton.UseVisualStyleBackColor = true;
			// 
			// messageLabel
			// 
			this.messageLabel.AutoSize = true;
			this.messageLabel.Location = new System.Drawing.Point(6, 83);
			this.messageLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.messageLabel.Name = "messageLabel";
			this.messageLabel.Size = new System.Drawing.Size(154, 15);
			this.messageLabel.TabIndex = 4;
			this.messageLabel.Text = "This product is licensed to:";
			// 
			// grpWarning
			// 
			this.grpWarning.Controls.Add(this.warningLabel);
			this.grpWarning.Controls.Add(this.warningMesLabel);
			this.grpWarning.Location = new System.Drawing.Point(5, 160);
			this.grpWarning.Margin = new System.Windows.Forms.Padding(2);
			this.grpWarning.Name = "grpWarning";
			this.grpWarning.Padding = new System.Windows.Forms.Padding(2);
			this.grpWarning.Size = new System.Drawing.Size(490, 140);
			this.grpWarning.TabIndex = 6;
			this.grpWarning.TabStop = false;
			// 
			// warningLabel
			// 
			this.warningLabel.AutoSize = true;
			this.warningLabel.Location = new System.Drawing.Point(4, 13);
			this.warningLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.warningLabel.Name = "warningLabel";
			this.warningLabel.Size = new System.Drawing.Size(51, 15);
			this.warningLabel.TabIndex = 0;
			this.warningLabel.Text = "warning";
			// 
			// warningMesLabel
			// 
			this.warningMesLabel.Location = new System.Drawing.Point(114, 13);
			this.warningMesLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.warningMesLabel.Name = "warningMesLabel";
			this.warningMesLabel.Size = new System.Drawing.Size(372, 120);
			this.warningMesLabel.TabIndex = 1;
			this.warningMesLabel.Text = "warningMesLabel";
			// 
			// licenseLLabel
			// 
			this.licenseLLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.licenseLLabel.LinkArea = new System.Windows.Forms.LinkArea(0, 0);
			this.licenseLLabel.Location = new System.Drawing.Point(6, 102);
			this.licenseLLabel.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this.licenseLLabel.Name = "licenseLLabel";
			this.licenseLLabel.Size = new System.Drawing.Size(489, 58);
			this.licenseLLabel.TabIndex = 5;
			this.licenseLLabel.Text = "user id:\r\ncompany name:\r\nLicense Key:";
			this.licenseLLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.licenseLLabel_LinkClicked);
			// 
			// AboutDictationModule
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.OKButton;
			this.ClientSize = new System.Drawing.Size(504, 311);
			this.Controls.Add(this.licenseLLabel);
			this.Controls.Add(this.grpWarning);
			this.Controls.Add(this.messageLabel);
			this.Controls.Add(this.OKButton);
			this.Controls.Add(this.copyrightLabel);
			this.Controls.Add(this.versionLabel);
			this.Controls.Add(this.moduleLabel);
			this.Controls.Add(this.modulePictureBox);
			this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Margin = new System.Windows.Forms.Padding(2);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "AboutDictationModule";
			this.ShowIcon = false;
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			((System.ComponentModel.ISupportInitialize)(this.modulePictureBox)).EndInit();
			this.grpWarning.ResumeLayout(false);
			this.grpWarning.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion
	}
}
