/*
 * Wizard page that gathers one FTP profile (logon, server, remote directories, passive and delete
 * options) and exposes each field as a string or bool property. Captions and the protocol list
 * come from Glossary and FtpGuiSupport in SetControls, which the constructor runs right after
 * InitializeComponent. Every text box except the password feeds textBox_TextChanged, which reports
 * completeness and enables the browse and test buttons. Those buttons build an FtpConnect from the
 * current field values and pass it to a modal dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using SOLLATRA.GUIResourceLib;
using SOLLATRA.FTP;
using DSS.GUIControlLib;
using DSS.GUIControlLib.OptionDialog;

namespace SOLLATRA.GUIControlLib.OptionDialog
{
	/// <summary>
	/// FTP 設定ウィザードの詳細ページです。
	/// </summary>
	public class FTPWizardDetailUC : WizardDetailUC
	{
		private string previousText = null;

		private System.ComponentModel.IContainer components = null;

		private LockGroupBox grpProfile;
		private TextBox txtProfileName;
		private Label lblProfileName;
		private LockGroupBox grpDirectory;
		private TextBox txtForDictation;
		private Label lblForDictation;
		private GroupBox grpLogonInformation;
		private LockTextBox txtLogonId;
		private Label lblLogonId;
		private TextBox txtForDocument;
		private Label lblForDocument;
		private LockTextBox txtPassword;
		private Label lblPassword;
		private LockGroupBox grpServerInformation;
		private CustomTextBox txtPort;
		private Label lblPort;
		private TextBox txtAddress;
		private Label lblAddress;
		private Button btnStandard;
		private Button btnDictation;
		private Button btnDocument;
		private LockGroupBox grpDetailSettings;
		private CheckBox chkDeleteFiles;
		private CheckBox chkPassive;
		private Button btnTestSettings;
		private ComboBox cmbProtocol;
		private Label lblProtocol;

		#region プロパティ

		public string ProfileName
		{
			get { return txtProfileName.Text; }
			set { txtProfileName.Text = value; }
		}

		/// <summary>
		/// Each lock flag passes straight to ControlLocked. Logon ID and password lock field by
		/// field because their group is a plain GroupBox; profile, server, directory and detail
		/// settings lock as whole groups.
		/// </summary>
		public bool LockProfile
		{
			get { return grpProfile.ControlLocked; }
			set { grpProfile.ControlLocked = value; }
		}

		public string LogonID
		{
			get { return txtLogonId.Text; }
			set { txtLogonId.Text = value; }
		}

		public bool LockLogonID
		{
			get { return txtLogonId.ControlLocked; }
			set { txtLogonId.ControlLocked = value; }
		}

		public string Password
		{
			get { return txtPassword.Text; }
			set { txtPassword.Text = value; }
		}

		public bool LockPassword
		{
			get { return txtPassword.ControlLocked; }
			set { txtPassword.ControlLocked = value; }
		}

		public string Protocol
		{
			get
			{
				// The combo's selected index is mapped to a protocol string by FtpGuiSupport, so
				// the list order set in SetControls must match that helper's mapping.
				return SOLLATRA.FTP.FtpGuiSupport.GetFtpProtocolType(this.cmbProtocol.SelectedIndex);
			}
			set
			{
				// When this changes the index, cmbProtocol_Changed runs and overwrites the port
				// with the protocol's standard port, so when loading saved settings assign
				// Protocol before Port.
				this.cmbProtocol.SelectedIndex = SOLLATRA.FTP.FtpGuiSupport.GetSelectedIndex(value);
			}
		}

		public string Address
		{
			get { return txtAddress.Text; }
			set { txtAddress.Text = value; }
		}

		/// <summary>
		/// Kept as raw text; only the key filter and MaxLength 5 restrict it, and numeric parsing
		/// happens in textBox_TextChanged and CreateFtpConnectAccount.
		/// </summary>
		public string Port
		{
			get { return txtPort.Text; }
			set { txtPort.Text = value; }
		}

		public bool LockServerInformation
		{
			get { return grpServerInformation.ControlLocked; }
			set { grpServerInformation.ControlLocked = value; }
		}

		public string ForDictation
		{
			get { return txtForDictation.Text; }
			set { txtForDictation.Text = value; }
		}

		public string ForDocument
		{
			get { return txtForDocument.Text; }
			set { txtForDocument.Text = value; }
		}

		public bool LockDirectory
		{
			get { return grpDirectory.ControlLocked; }
			set { grpDirectory.ControlLocked = value; }
		}

		public bool Passive
		{
			get { return chkPassive.Checked; }
			set { chkPassive.Checked = value; }
		}

		public bool DeleteFiles
		{
			get { return chkDeleteFiles.Checked; }
			set { chkDeleteFiles.Checked = value; }
		}

		public bool LockDetailSettings
		{
			get { return grpDetailSettings.ControlLocked; }
			set { grpDetailSettings.ControlLocked = value; }
		}

		public Boolean IsOptionFilled
		{
			get
			{
				// Only the profile name is trimmed, so a name of spaces counts as empty while a
				// single space in any other field counts as filled; the port is checked for length
				// only, not for being numeric.
				return ((txtProfileName.Text.Trim().Length > 0)
					&& (txtLogonId.TextLength > 0)
					&& (txtPassword.TextLength > 0)
					&& (txtAddress.TextLength > 0)
					&& (txtPort.TextLength > 0));
			}
		}
		/// <summary>
		/// Only value 2 swaps in the terminal-delete caption; other values leave whatever caption
		/// is already there, so the 2 caption stays until SetControls runs again.
		/// </summary>
		public uint ModuleType
		{
			set
			{
				if (value == 2)
				{
					chkDeleteFiles.Text = Glossary.GetString((int)Glossary.ID.FTPWIZARD_FTP_TERMINALDELETE);
				}
		
			}
		}
		#endregion

		#region コンストラクタ・デストラクタ

		public FTPWizardDetailUC()
		{
			// この呼び出しは、Windows フォーム デザイナで必要です。
			InitializeComponent();

			// 各コントロールのキャプションを設定する
			this.SetControls();
		}

		#endregion

		#region メソッド

		/// <summary>
		/// 各コントロールのキャプションを設定する
		/// </summary>
		public void SetControls()
		{
			// Colon suffix appended to each label caption below.
			string temp = Glossary.GetString((int)Glossary.ID.FTPWIZARD_COLON);

			grpProfile.Text = Glossary.GetString(1133);
			lblProfileName.Text = Glossary.GetString(1134) + temp;
			grpLogonInformation.Text = Glossary.GetString((int)Glossary.ID.FTPWIZARD_LOGON_INFO);
			lblLogonId.Text = Glossary.GetString((int)Glossary.ID.FTPWIZARD_LOGON_ID) + temp;
			lblPassword.Text = Glossary.GetString((int)Glossary.ID.FTPWIZARD_PASS) + temp;
			grpServerInformation.Text = Glossary.GetString((int)Glossary.ID.FTPWIZARD_NETWORK_SERVER);
			this.lblProtocol.Text = Glossary.GetString((int)Glossary.ID.FTPWIZARD_PROTOCOL) + temp;
			lblAddress.Text = Glossary.GetString((int)Glossary.ID.FTPWIZARD_NETWORK_ADDRESS) + temp;
			lblPort.Text = Glossary.GetString((int)Glossary.ID.FTPWIZARD_NETWORK_PORT) + temp;
			btnStandard.Text = Glossary.GetStringTrimAccesskey(1099);
			grpDirectory.Text = Glossary.GetString((int)Glossary.ID.FTPWIZARD_NETWORK_DIRECTORY);
			lblForDictation.Text = Glossary.GetString((int)Glossary.ID.FTPWIZARD_NETWORK_PATH_RECEIVE) + temp;
			lblForDocument.Text = Glossary.GetString((int)Glossary.ID.FTPWIZARD_NETWORK_PATH_SEND) + temp;
			grpDetailSettings.Text = Glossary.GetString((int)Glossary.ID.FTPWIZARD_DETAIL_SETTINGS);
			chkPassive.Text = Glossary.GetString((int)Glossary.ID.FTPWIZARD_NETWORK_PASSIVE);
			chkDeleteFiles.Text = Glossary.GetString((int)Glossary.ID.FTPWIZARD_FTP_DELETE);
			btnTestSettings.Text = Glossary.GetString((int)Glossary.ID.FTPWIZARD_TEST_CONNECTION) + "...";

			{
				// プロトコル情報を取得する
				this.lblProtocol.Text = Glossary.GetString((int)Glossary.ID.FTPWIZARD_PROTOCOL) + temp;
				// Clearing first keeps repeated SetControls calls from duplicating the protocol
				// entries.
				this.cmbProtocol.Items.Clear();

				// プロトコルの選択肢を設定する
				this.cmbProtocol.Items.AddRange(SOLLATRA.FTP.FtpGuiSupport.selectListProtocol);

				// Moving the index from -1 to 0 raises cmbProtocol_Changed, so a new page already
				// shows the first protocol's standard port; later calls reset protocol and port to
				// that default.
				this.cmbProtocol.SelectedIndex = 0;
			}
		}

		private void CreateFtpConnectAccount(out FtpConnect stFtpConnect)
		{
			stFtpConnect = new FtpConnect();
			stFtpConnect.hostName = txtAddress.Text;
			// Convert.ToUInt32 throws on empty or non-numeric text; the callers are buttons that
			// textBox_TextChanged enables only after UInt32.TryParse has succeeded on the same
			// text.
			stFtpConnect.port = Convert.ToUInt32(txtPort.Text);
			stFtpConnect.userName = txtLogonId.Text;
			stFtpConnect.password = txtPassword.Text;
			stFtpConnect.isPassive = chkPassive.Checked;
			stFtpConnect.protocol = this.Protocol;
		}

		#endregion

		#region イベントハンドラ

		private void textBox_TextChanged(object sender, EventArgs e)
		{
			// Also runs for profile name and both directory boxes, so the wizard hears about
			// completeness after every edit in them.
			OnOptionFilled(IsOptionFilled);
			Boolean btnEnable = false;
			uint port;
			//ホストアドレスとユーザーIDが入力され、ポートが数値の場合
			if (txtAddress.Text != "" && txtLogonId.Text != "" && UInt32.TryParse(txtPort.Text, out port))
			{
				btnEnable = true;
			}

			btnDictation.Enabled = btnEnable;	//ボタンの表示を変更
			btnDocument.Enabled = btnEnable;	//ボタンの表示を変更
			btnTestSettings.Enabled = btnEnable;	//ボタンの表示を変更
		}

		private void btnDictation_Click(object sender, EventArgs e)
		{
			FtpConnect stFtpConnect;
			this.CreateFtpConnectAccount(out stFtpConnect);

			FTPBrowserDialog ftpDialog = new FTPBrowserDialog(stFtpConnect);
			ftpDialog.CurrentDirectory = txtForDictation.Text;
			ftpDialog.StartPosition = FormStartPosition.CenterParent;
			// The directory is written back only on OK; Cancel leaves the field as typed.
			if (ftpDialog.ShowDialog() == DialogResult.OK)
			{
				txtForDictation.Text = ftpDialog.CurrentDirectory;
			}
			// Dispose is called explicitly because a form shown with ShowDialog is hidden, not
			// disposed, when it closes.
			ftpDialog.Dispose();
		}

		private void btnDocument_Click(object sender, EventArgs e)
		{
			FtpConnect stFtpConnect;
			this.CreateFtpConnectAccount(out stFtpConnect);

			FTPBrowserDialog ftpDialog = new FTPBrowserDialog(stFtpConnect);

			ftpDialog.CurrentDirectory = txtForDocument.Text;
			ftpDialog.StartPosition = FormStartPosition.CenterParent;
			if (ftpDialog.ShowDialog() == DialogResult.OK)
			{
				txtForDocument.Text = ftpDialog.CurrentDirectory;
			}

			ftpDialog.Dispose();
		}

		private void btnTestSettings_Click(object sender, EventArgs e)
		{
			FtpConnect stFtpConnect;
			this.CreateFtpConnectAccount(out stFtpConnect);

			// The test gets the connection plus both directory paths, so directory fields left
			// empty go to it as empty strings.
			TestCaseFTP ftp = new TestCaseFTP();
			ftp.FtpConnect = stFtpConnect;
			ftp.ForDictation = txtForDictation.Text;
			ftp.ForDocument = txtForDocument.Text;

			TestSettingDialog dialog = new TestSettingDialog((int)TestSettingDialog.TestType.FTP);
			dialog.Information = Glossary.GetString((int)Glossary.ID.FTPWIZARD_NETWORK_INFOR_CONNECT);
			dialog.TestCase = ftp;
			dialog.ShowDialog();
			dialog.Dispose();
		}


		//数字とバックスペースのみ入力可能にする
		private void txtPort_KeyPress(Object sender, KeyPressEventArgs e)
		{
			// Senders that are not text boxes are ignored.
			TextBoxBase tb = sender as TextBoxBase;
			if (tb == null)
			{
				return;
			}

			// 退避
			previousText = tb.Text;

			char key = e.KeyChar;

			// バックスペースであれば、入力する
			if (key == (char)Keys.Back)
			{
				// Backspace is let through so digits can be erased.
				return;
			}

			// 数値入力
			if (key < '0' || key > '9')
			{
				// Marking the event handled drops the character, so "a" or "-" never reaches the
				// box.
				e.Handled = true;
				return;
			}
		}

		private void btnStandard_Click(object sender, EventArgs e)
		{
			this.SetStandardPort();
		}

		private void chkPassive_CheckedChanged(object sender, EventArgs e)
		{
			OnOptionEdited();
		}

		private void chkDeleteFiles_CheckedChanged(object sender, EventArgs e)
		{
			OnOptionEdited();
		}

		private void cmbProtocol_Changed(object sender, EventArgs e)
		{
			int selectedIndex = this.cmbProtocol.SelectedIndex;
			SetStandardPort(selectedIndex);
			// The fourth protocol entry disables the passive checkbox; its checked state is kept
			// and still copied into FtpConnect.
			if (selectedIndex == 3)
			{
				this.chkPassive.Enabled = false;
			}
			else
			{
				this.chkPassive.Enabled = true;
			}
		}

		// プロトコルに応じたポート番号を自動入力する
		private void SetStandardPort()
		{
			int selectedIndex = this.cmbProtocol.SelectedIndex;
			SetStandardPort(selectedIndex);
		}

		private void SetStandardPort(int selectedIndex)
		{
			// Assigning the text also raises TextChanged, which re-evaluates the button states
			// before OnOptionEdited reports the change.
			this.txtPort.Text = SOLLATRA.FTP.FtpGuiSupport.GetStandardPort(selectedIndex);
			OnOptionEdited();
		}
		#endregion

		#region Component Designer generated code
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components is never assigned by InitializeComponent, so only the base disposal does
			// work here.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// ユーザーコントロールを初期化します
		/// </summary>
		private void InitializeComponent()
		{
			this.grpProfile = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
			this.txtProfileName = new System.Windows.Forms.TextBox();
			this.lblProfileName = new System.Windows.Forms.Label();
			this.grpDirectory = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
			this.btnDocument = new System.Windows.Forms.Button();
			this.btnDictation = new System.Windows.Forms.Button();
			this.txtForDocument = new System.Windows.Forms.TextBox();
			this.lblForDocument = new System.Windows.Forms.Label();
			this.txtForDictation = new System.Windows.Forms.TextBox();
			this.lblForDictation = new System.Windows.Forms.Label();
			this.grpLogonInformation = new System.Windows.Forms.GroupBox();
			this.txtPassword = new DSS.GUIControlLib.LockTextBox();
			this.lblPassword = new System.Windows.Forms.Label();
			this.txtLogonId = new DSS.GUIControlLib.LockTextBox();
			this.lblLogonId = new System.Windows.Forms.Label();
			this.grpServerInformation = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
			this.txtPort = new DSS.GUIControlLib.CustomTextBox();
			this.lblAddress = new System.Windows.Forms.Label();
			this.lblProtocol = new System.Windows.Forms.Label();
			this.cmbProtocol = new System.Windows.Forms.ComboBox();
			this.btnStandard = new System.Windows.Forms.Button();
			this.txtAddress = new System.Windows.Forms.TextBox();
			this.lblPort = new System.Windows.Forms.Label();
			this.grpDetailSettings = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
			this.chkDeleteFiles = new System.Windows.Forms.CheckBox();
			this.chkPassive = new System.Windows.Forms.CheckBox();
			this.btnTestSettings = new System.Windows.Forms.Button();
			this.grpProfile.SuspendLayout();
			this.grpDirectory.SuspendLayout();
			this.grpLogonInformation.SuspendLayout();
			this.grpServerInformation.SuspendLayout();
			this.grpDetailSettings.SuspendLayout();
			this.SuspendLayout();
			// 
			// grpProfile
			// 
			this.grpProfile.Controls.Add(this.txtProfileName);
			this.grpProfile.Controls.Add(this.lblProfileName);
			this.grpProfile.ExecudeControls = new System.Collections.ArrayList();
			this.grpProfile.Location = new System.Drawing.Point(8, 8);
			this.grpProfile.Name = "grpProfile";
			this.grpProfile.Size = new System.Drawing.Size(353, 56);
			this.grpProfile.TabIndex = 0;
			this.grpProfile.TabStop = false;
			this.grpProfile.Text = "Profile";
			// 
			// txtProfileName
			// 
			this.txtProfileName.Location = new System.Drawing.Point(209, 24);
			this.txtProfileName.Name = "txtProfileName";
			this.txtProfileName.Size = new System.Drawing.Size(136, 21);
			this.txtProfileName.TabIndex = 1;
			this.txtProfileName.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// lblProfileName
			// 
			this.lblProfileName.AutoSize = true;
			this.lblProfileName.Location = new System.Drawing.Point(8, 24);
			this.lblProfileName.Name = "lblProfileName";
			this.lblProfileName.Size = new System.Drawing.Size(80, 15);
			this.lblProfileName.TabIndex = 0;
			this.lblProfileName.Text = "Profile name:";
			// 
			// grpDirectory
			// 
			this.grpDirectory.Controls.Add(this.btnDocument);
			this.grpDirectory.Controls.Add(this.btnDictation);
			this.grpDirectory.Controls.Add(this.txtForDocument);
			this.grpDirectory.Controls.Add(this.lblForDocument);
			this.grpDirectory.Controls.Add(this.txtForDictation);
			this.grpDirectory.Controls.Add(this.lblForDictation);
			this.grpDirectory.ExecudeControls = new System.Collections.ArrayList();
			this.grpDirectory.Location = new System.Drawing.Point(8, 176);
			this.grpDirectory.Name = "grpDirectory";
			this.grpDirectory.Size = new System.Drawing.Size(353, 112);
			this.grpDirectory.TabIndex = 2;
			this.grpDirectory.TabStop = false;
			this.grpDirectory.Text = "Directry";
			// 
			// btnDocument
			// 
			this.btnDocument.Enabled = false;
			this.btnDocument.Location = new System.Drawing.Point(244, 79);
			this.btnDocument.Name = "btnDocument";
			this.btnDocument.Size = new System.Drawing.Size(24, 23);
			this.btnDocument.TabIndex = 5;
			this.btnDocument.Text = "...";
			this.btnDocument.UseVisualStyleBackColor = true;
			this.btnDocument.Click += new System.EventHandler(this.btnDocument_Click);
			// 
			// btnDictation
			// 
			this.btnDictation.Enabled = false;
			this.btnDictation.Location = new System.Drawing.Point(244, 39);
			this.btnDictation.Name = "btnDictation";
			this.btnDictation.Size = new System.Drawing.Size(24, 23);
			this.btnDictation.TabIndex = 2;
			this.btnDictation.Text = "...";
			this.btnDictation.UseVisualStyleBackColor = true;
			this.btnDictation.Click += new System.EventHandler(this.btnDictation_Click);
			// 
			// txtForDocument
			// 
			this.txtForDocument.Location = new System.Drawing.Point(8, 80);
			this.txtForDocument.Name = "txtForDocument";
			this.txtForDocument.Size = new System.Drawing.Size(230, 21);
			this.txtForDocument.TabIndex = 4;
			this.txtForDocument.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// lblForDocument
			// 
			this.lblForDocument.AutoSize = true;
			this.lblForDocument.Location = new System.Drawing.Point(8, 64);
			this.lblForDocument.Name = "lblForDocument";
			this.lblForDocument.Size = new System.Drawing.Size(88, 15);
			this.lblForDocument.TabIndex = 3;
			this.lblForDocument.Text = "For Document:";
			// 
			// txtForDictation
			// 
			this.txtForDictation.Location = new System.Drawing.Point(8, 40);
			this.txtForDictation.Name = "txtForDictation";
			this.txtForDictation.Size = new System.Drawing.Size(230, 21);
			this.txtForDictation.TabIndex = 1;
			this.txtForDictation.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// lblForDictation
			// 
			this.lblForDictation.AutoSize = true;
			this.lblForDictation.Location = new System.Drawing.Point(8, 24);
			this.lblForDictation.Name = "lblForDictation";
			this.lblForDictation.Size = new System.Drawing.Size(77, 15);
			this.lblForDictation.TabIndex = 0;
			this.lblForDictation.Text = "For dictation:";
			// 
			// grpLogonInformation
			// 
			this.grpLogonInformation.Controls.Add(this.txtPassword);
			this.grpLogonInformation.Controls.Add(this.lblPassword);
			this.grpLogonInformation.Controls.Add(this.txtLogonId);
			this.grpLogonInformation.Controls.Add(this.lblLogonId);
			this.grpLogonInformation.Location = new System.Drawing.Point(8, 70);
			this.grpLogonInformation.Name = "grpLogonInformation";
			this.grpLogonInformation.Size = new System.Drawing.Size(353, 100);
			this.grpLogonInformation.TabIndex = 1;
			this.grpLogonInformation.TabStop = false;
			this.grpLogonInformation.Text = "Logon information";
			// 
			// txtPassword
			// 
			this.txtPassword.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtPassword.Location = new System.Drawing.Point(209, 61);
			this.txtPassword.MinimumSize = new System.Drawing.Size(26, 21);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '*';
			this.txtPassword.SelectionStart = 0;
			this.txtPassword.Size = new System.Drawing.Size(136, 21);
			this.txtPassword.TabIndex = 4;
			this.txtPassword.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// lblPassword
			// 
			this.lblPassword.AutoSize = true;
			this.lblPassword.Location = new System.Drawing.Point(8, 61);
			this.lblPassword.Name = "lblPassword";
			this.lblPassword.Size = new System.Drawing.Size(66, 15);
			this.lblPassword.TabIndex = 3;
			this.lblPassword.Text = "Password:";
			// 
			// txtLogonId
			// 
			this.txtLogonId.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.txtLogonId.Location = new System.Drawing.Point(209, 37);
			this.txtLogonId.MinimumSize = new System.Drawing.Size(26, 21);
			this.txtLogonId.Name = "txtLogonId";
			this.txtLogonId.PasswordChar = '\0';
			this.txtLogonId.SelectionStart = 0;
			this.txtLogonId.Size = new System.Drawing.Size(136, 21);
			this.txtLogonId.TabIndex = 1;
			this.txtLogonId.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// lblLogonId
			// 
			this.lblLogonId.AutoSize = true;
			this.lblLogonId.Location = new System.Drawing.Point(8, 37);
			this.lblLogonId.Name = "lblLogonId";
			this.lblLogonId.Size = new System.Drawing.Size(60, 15);
			this.lblLogonId.TabIndex = 0;
			this.lblLogonId.Text = "Logon ID:";
			// 
			// grpServerInformation
			// 
			this.grpServerInformation.Controls.Add(this.txtPort);
			this.grpServerInformation.Controls.Add(this.lblAddress);
			this.grpServerInformation.Controls.Add(this.lblProtocol);
			this.grpServerInformation.Controls.Add(this.cmbProtocol);
			this.grpServerInformation.Controls.Add(this.btnStandard);
			this.grpServerInformation.Controls.Add(this.txtAddress);
			this.grpServerInformation.Controls.Add(this.lblPort);
			this.grpServerInformation.ExecudeControls = new System.Collections.ArrayList();
			this.grpServerInformation.Location = new System.Drawing.Point(367, 8);
			this.grpServerInformation.Name = "grpServerInformation";
			this.grpServerInformation.Size = new System.Drawing.Size(406, 133);
			this.grpServerInformation.TabIndex = 3;
			this.grpServerInformation.TabStop = false;
			this.grpServerInformation.Text = "Server information";
			// 
			// txtPort
			// 
			this.txtPort.EnableForbiddenWord = true;
			this.txtPort.EnableLimitByte = true;
			this.txtPort.Location = new System.Drawing.Point(96, 88);
			this.txtPort.MaxLength = 5;
			this.txtPort.Name = "txtPort";
			this.txtPort.Size = new System.Drawing.Size(80, 21);
			this.txtPort.TabIndex = 5;
			this.txtPort.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			this.txtPort.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtPort_KeyPress);
			// 
			// lblAddress
			// 
			this.lblAddress.AutoSize = true;
			this.lblAddress.Location = new System.Drawing.Point(8, 60);
			this.lblAddress.Name = "lblAddress";
			this.lblAddress.Size = new System.Drawing.Size(56, 15);
			this.lblAddress.TabIndex = 1;
			this.lblAddress.Text = "Address:";
			// 
			// lblProtocol
			// 
			this.lblProtocol.AutoSize = true;
			this.lblProtocol.Location = new System.Drawing.Point(8, 31);
			this.lblProtocol.Name = "lblProtocol";
			this.lblProtocol.Size = new System.Drawing.Size(55, 15);
			this.lblProtocol.TabIndex = 0;
			this.lblProtocol.Text = "Protocol:";
			// 
			// cmbProtocol
			// 
			this.cmbProtocol.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cmbProtocol.FormattingEnabled = true;
			this.cmbProtocol.Location = new System.Drawing.Point(96, 27);
			this.cmbProtocol.Name = "cmbProtocol";
			this.cmbProtocol.Size = new System.Drawing.Size(176, 23);
			this.cmbProtocol.TabIndex = 3;
			this.cmbProtocol.SelectedIndexChanged += new System.EventHandler(this.cmbProtocol_Changed);
			// 
			// btnStandard
			// 
			this.btnStandard.Location = new System.Drawing.Point(184, 88);
			this.btnStandard.Name = "btnStandard";
			this.btnStandard.Size = new System.Drawing.Size(80, 23);
			this.btnStandard.TabIndex = 6;
			this.btnStandard.Text = "Standard";
			this.btnStandard.UseVisualStyleBackColor = true;
			this.btnStandard.Click += new System.EventHandler(this.btnStandard_Click);
			// 
			// txtAddress
			// 
			this.txtAddress.Location = new System.Drawing.Point(96, 58);
			this.txtAddress.Name = "txtAddress";
			this.txtAddress.Size = new System.Drawing.Size(176, 21);
			this.txtAddress.TabIndex = 4;
			this.txtAddress.TextChanged += new System.EventHandler(this.textBox_TextChanged);
			// 
			// lblPort
			// 
			this.lblPort.AutoSize = true;
			this.lblPort.Location = new System.Drawing.Point(8, 89);
			this.lblPort.Name = "lblPort";
			this.lblPort.Size = new System.Drawing.Size(32, 15);
			this.lblPort.TabIndex = 2;
			this.lblPort.Text = "Port:";
			// 
			// grpDetailSettings
			// 
			this.grpDetailSettings.Controls.Add(this.chkDeleteFiles);
			this.grpDetailSettings.Controls.Add(this.chkPassive);
			this.grpDetailSettings.ExecudeControls = new System.Collections.ArrayList();
			this.grpDetailSettings.Location = new System.Drawing.Point(367, 147);
			this.grpDetailSettings.Name = "grpDetailSettings";
			this.grpDetailSettings.Size = new System.Drawing.Size(406, 112);
			this.grpDetailSettings.TabIndex = 4;
			this.grpDetailSettings.TabStop = false;
			this.grpDetailSettings.Text = "Detail Settings";
			// 
			// chkDeleteFiles
			// 
			this.chkDeleteFiles.Location = new System.Drawing.Point(16, 44);
			this.chkDeleteFiles.Name = "chkDeleteFiles";
			this.chkDeleteFiles.Size = new System.Drawing.Size(384, 56);
			this.chkDeleteFiles.TabIndex = 1;
			this.chkDeleteFiles.Text = "XXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXXX";
			this.chkDeleteFiles.UseVisualStyleBackColor = true;
			this.chkDeleteFiles.CheckedChanged += new System.EventHandler(this.chkDeleteFiles_CheckedChanged);
			// 
			// chkPassive
			// 
			this.chkPassive.AutoSize = true;
			this.chkPassive.Location = new System.Drawing.Point(16, 22);
			this.chkPassive.Name = "chkPassive";
			this.chkPassive.Size = new System.Drawing.Size(105, 19);
			this.chkPassive.TabIndex = 0;
			this.chkPassive.Text = "Passive mode";
			this.chkPassive.UseVisualStyleBackColor = true;
			this.chkPassive.CheckedChanged += new System.EventHandler(this.chkPassive_CheckedChanged);
			// 
			// btnTestSettings
			// 
			this.btnTestSettings.Enabled = false;
			this.btnTestSettings.Location = new System.Drawing.Point(597, 265);
			this.btnTestSettings.Name = "btnTestSettings";
			this.btnTestSettings.Size = new System.Drawing.Size(170, 23);
			this.btnTestSettings.TabIndex = 5;
			this.btnTestSettings.Text = "btnTestSettings";
			this.btnTestSettings.UseVisualStyleBackColor = true;
			this.btnTestSettings.Click += new System.EventHandler(this.btnTestSettings_Click);
			// 
			// FTPWizardDetailUC
			// 
			this.Controls.Add(this.btnTestSettings);
			this.Controls.Add(this.grpDetailSettings);
			this.Controls.Add(this.grpLogonInformation);
			this.Controls.Add(this.grpDirectory);
			this.Controls.Add(this.grpProfile);
			this.Controls.Add(this.grpServerInformation);
			this.Name = "FTPWizardDetailUC";
			this.Size = new System.Drawing.Size(781, 296);
			this.grpProfile.ResumeLayout(false);
			this.grpProfile.PerformLayout();
			this.grpDirectory.ResumeLayout(false);
			this.grpDirectory.PerformLayout();
			this.grpLogonInformation.ResumeLayout(false);
			this.grpLogonInformation.PerformLayout();
			this.grpServerInformation.ResumeLayout(false);
			this.grpServerInformation.PerformLayout();
			this.grpDetailSettings.ResumeLayout(false);
			this.grpDetailSettings.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion
	}
}
