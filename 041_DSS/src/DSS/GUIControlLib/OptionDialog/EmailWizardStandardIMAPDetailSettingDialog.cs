/*
 * Builds the advanced-settings dialog of a mail account wizard, plus a static helper that supplies
 * its SSL mode lists and standard port numbers. A caller sets Protocol, calls SetControls to fill
 * the captions and bind both SSL combo boxes, and then reads or writes the public properties,
 * which map directly onto the controls. Ticking an SSL box or pressing a Standard button passes
 * three things to MailAdvancedSettingUtility.SetDefaultPort: the box state, the selected SSL mode
 * and the server kind. That method writes a port from GetPort into the matching text box. The
 * authentication checkbox and the logon radio buttons together decide whether the account fields
 * are enabled.
 */
using System;
using System.Data;
using System.Windows.Forms;

using GUIResourceLib = DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
	public class EmailWizardStandardIMAPDetailSettingDialog : DialogForm
	{
		/// <summary>
		/// Set this before SetControls, which reads it once to pick captions and to hide or show
		/// the incoming-logon option; the port handlers also read it on every click to choose IMAP
		/// or POP ports.
		/// </summary>
		public OptionManagement.Protocol Protocol
		{
			get
			{
				return this._enumProtocol;
			}
			set
			{
				this._enumProtocol = value;
			}
		}
		public bool LockOutgoingServer
		{
			get
			{
				return this._grpOutgoingServer.ControlLocked;
			}
			set
			{
				this._grpOutgoingServer.ControlLocked = value;
			}
		}
		public bool Authentication
		{
			get
			{
				return this._chkAuthentication.Checked;
			}
			set
			{
				this._chkAuthentication.Checked = value;
			}
		}
		public OptionManagement.OutgoingServerAuthentication OutgoingServer
		{
			get
			{
				// Checks run in a fixed order, so a checked Logon using wins. If neither of the
				// first two radios is checked, the result falls back to USE_SAME_SETTING.
				if(this._rbtLogonUsing.Checked)
				{
					return OptionManagement.OutgoingServerAuthentication.USE_SPECIFIED;
				}
				else if(this._rbtLogonToIncoming.Checked)
				{
					return OptionManagement.OutgoingServerAuthentication.AUTH_LOGON_TO_POP;
				}
				else
				{
					return OptionManagement.OutgoingServerAuthentication.USE_SAME_SETTING;
				}
			}
			set
			{
				switch (value)
				{
					case OptionManagement.OutgoingServerAuthentication.USE_SAME_SETTING:
						this._rbtUseSameSetting.Checked = true;
						break;
					case OptionManagement.OutgoingServerAuthentication.USE_SPECIFIED:
						this._rbtLogonUsing.Checked = true;
						break;
					case OptionManagement.OutgoingServerAuthentication.AUTH_LOGON_TO_POP:
						this._rbtLogonToIncoming.Checked = true;
						break;
					// A value outside the three known members leaves the current radio selection
					// unchanged.
					default:
						return;
				}
			}
		}
		public string AccountName
		{
			get
			{
				return this._txtAccountName.Text;
			}
			set
			{
				this._txtAccountName.Text = value;
			}
		}
		public bool LockAccountName
		{
			get
			{
				return this._txtAccountName.ControlLocked;
			}
			set
			{
				this._txtAccountName.ControlLocked = value;
			}
		}
		public string Password
		{
			get
			{
				return this._txtPassword.Text;
			}
			set
			{
				this._txtPassword.Text = value;
			}
		}
		public bool LockPassword
		{
			get
			{
				return this._txtPassword.ControlLocked;
			}
			set
			{
				this._txtPassword.ControlLocked = value;
			}
		}
		public bool LockDelivery
		{
			get
			{
				return this._grpDelivery.ControlLocked;
			}
			set
			{
				this._grpDelivery.ControlLocked = value;
			}
		}
		public bool LeaveCopy
		{
			get
			{
				return this._chkLeaveCopy.Checked;
			}
			set
			{
				this._chkLeaveCopy.Checked = value;
			}
		}
		public bool LockPortSettings
		{
			get
			{
				return this._grpPortSettings.ControlLocked;
			}
			set
			{
				this._grpPortSettings.ControlLocked = value;
			}
		}
		public uint SmtpPort
		{
			get
			{
				// Convert.ToUInt32 throws FormatException for empty or non-numeric text and
				// OverflowException for negative text. MaxLength 5 caps typed input at 99999,
				// which this getter does not check against the port range.
				return Convert.ToUInt32(this._txtSmtpPort.Text);
			}
			set
			{
				this._txtSmtpPort.Text = value.ToString();
			}
		}
		public bool SmtpSsl
		{
			get
			{
				return this._chkSmtpSsl.Checked;
			}
			set
			{
				// Changing Checked fires _chkSmtpSsl_CheckedChanged, which may overwrite the port
				// text. Set this before SmtpPort so that an explicit port survives, and call
				// SetControls first, because the handler casts the combo box's SelectedValue.
				this._chkSmtpSsl.Checked = value;
				// The handler runs only when the value actually changes, so the combo box is
				// enabled here as well, for when the assigned value equals the current one.
				this._cboSslSend.Enabled = value;
			}
		}
		public uint PopPort
		{
			get
			{
				return Convert.ToUInt32(this._txtPopPort.Text);
			}
			set
			{
				this._txtPopPort.Text = value.ToString();
			}
		}
		public bool PopSsl
		{
			get
			{
				return this._chkPopSsl.Checked;
			}
			set
			{
				// Same ordering rule as SmtpSsl: assign before PopPort, and after SetControls.
				this._chkPopSsl.Checked = value;
				this._cboSslReceive.Enabled = value;
			}
		}

		public uint SmtpSslMode
		{
			get
			{
				// The unboxing cast works only after InitializeSslTypeCombobox has bound rows
				// whose ID column is uint; it fails while SelectedValue is null.
				return (UInt32)_cboSslSend.SelectedValue;
			}
			set
			{
				// No handler is attached to the combo boxes, so changing the mode here leaves the
				// port text unchanged.
				this._cboSslSend.SelectedValue = value;
			}
		}

		public uint PopSslMode
		{
			get
			{
				return (UInt32)_cboSslReceive.SelectedValue;
			}
			set
			{
				this._cboSslReceive.SelectedValue = value;
			}
		}

		public bool OAuth
		{
			get
			{
				return this._chkOAuth.Checked;
			}
			set
			{
				this._chkOAuth.Checked = value;
			}
		}


		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;
		private LockTextBox _txtAccountName;
		private System.Windows.Forms.RadioButton _rbtLogonToIncoming;
		private System.Windows.Forms.RadioButton _rbtLogonUsing;
		private System.Windows.Forms.RadioButton _rbtUseSameSetting;
		private System.Windows.Forms.CheckBox _chkPopSsl;
		private System.Windows.Forms.Button _btnPopStandard;
		private CustomTextBox _txtPopPort;
		private System.Windows.Forms.Label _lblSmtpPort;
		private System.Windows.Forms.Label _lblPassWord;
		private CustomTextBox _txtSmtpPort;
		private System.Windows.Forms.Button _btnCancel;
		private System.Windows.Forms.Button _btnOK;
		/// <summary>
		/// Read by SetControls and by both receive-port handlers; IMAP4 selects IMAP ports, and any
		/// other value selects POP ports.
		/// </summary>
		private OptionManagement.Protocol _enumProtocol;
		private System.Windows.Forms.Label _lblAccountName;
		private System.Windows.Forms.CheckBox _chkSmtpSsl;
		private LockTextBox _txtPassword;
		private System.Windows.Forms.Button _btnSmtpStandard;
		private System.Windows.Forms.Label _lblPopPort;
		private LockGroupBox _grpPortSettings;
		private LockGroupBox _grpDelivery;
		private System.Windows.Forms.CheckBox _chkLeaveCopy;
		private System.Windows.Forms.CheckBox _chkAuthentication;
		private LockGroupBox _grpOutgoingServer;
		private ComboBox _cboSslReceive;
		private ComboBox _cboSslSend;
		private CheckBox _chkOAuth;

		public EmailWizardStandardIMAPDetailSettingDialog()
		{
			//
			// Windows フォーム デザイナ サポートに必要です。
			//
			InitializeComponent();
		}

		public void SetControls()
		{
			this.Text										= GUIResourceLib.Glossary.GetString(3108);
			this._grpOutgoingServer.Text					= GUIResourceLib.Glossary.GetString(3109);
			this._chkAuthentication.Text					= GUIResourceLib.Glossary.GetString(3110);
			this._rbtUseSameSetting.Text					= GUIResourceLib.Glossary.GetString(3111);
			this._rbtLogonUsing.Text						= GUIResourceLib.Glossary.GetString(3112);
			this._lblAccountName.Text						= GUIResourceLib.Glossary.GetString(3113);
			this._lblPassWord.Text							= GUIResourceLib.Glossary.GetString(1027);
			// The incoming-logon radio is labelled only for POP3 and hidden otherwise. The
			// OutgoingServer setter can still check it while it is hidden.
			if(this._enumProtocol == OptionManagement.Protocol.POP3)
			{
				this._rbtLogonToIncoming.Text				= GUIResourceLib.Glossary.GetString(3114);
			}
			else
			{
				this._rbtLogonToIncoming.Visible			= false;
			}
			this._grpDelivery.Text							= GUIResourceLib.Glossary.GetString(1016);
			this._chkLeaveCopy.Text							= GUIResourceLib.Glossary.GetString(3115);
			this._chkOAuth.Text                             = "Not Using";

			this._grpPortSettings.Text						= GUIResourceLib.Glossary.GetString(3116);
			this._lblSmtpPort.Text							= GUIResourceLib.Glossary.GetString(3117);
			this._btnSmtpStandard.Text						= GUIResourceLib.Glossary.GetStringTrimAccesskey(1082);
			this._chkSmtpSsl.Text							= GUIResourceLib.Glossary.GetString(3118);
			if(this._enumProtocol == OptionManagement.Protocol.POP3)
			{
				this._lblPopPort.Text						= GUIResourceLib.Glossary.GetString(3119);
			}
			else
			{
				this._lblPopPort.Text						= GUIResourceLib.Glossary.GetString(1546);
			}
			this._btnPopStandard.Text						= GUIResourceLib.Glossary.GetStringTrimAccesskey(1082);
			this._chkPopSsl.Text							= GUIResourceLib.Glossary.GetString(3118);

			this._btnOK.Text								= GUIResourceLib.Glossary.GetString(3029);
			this._btnCancel.Text							= GUIResourceLib.Glossary.GetString(3030);

			// Binding must happen here, before any SSL checkbox changes, because SetDefaultPort
			// casts SelectedValue on every change.
			MailAdvancedSettingUtility.InitializeSslTypeCombobox(_cboSslSend);
			MailAdvancedSettingUtility.InitializeSslTypeCombobox(_cboSslReceive);

			this._chkOAuth.Visible							= false;
		}

		private void _chkAuthentication_CheckedChanged(object sender, System.EventArgs e)
		{
			bool bolChecked = this._chkAuthentication.Checked;
			this._rbtUseSameSetting.Enabled = bolChecked;
			this._rbtLogonUsing.Enabled = bolChecked;
			this._rbtLogonToIncoming.Enabled = bolChecked;
			// Reruns the radio handler so the account fields follow both states: they stay
			// disabled whenever authentication is off, even if Logon using is checked.
			this._rbtLogonUsing_CheckedChanged(this._rbtLogonUsing, e);
		}

		private void _rbtLogonUsing_CheckedChanged(object sender, System.EventArgs e)
		{
			// Both conditions are required, so unticking authentication disables the account
			// fields while keeping the radio selection.
			bool bolChecked = this._rbtLogonUsing.Checked && this._chkAuthentication.Checked;
			this._lblAccountName.Enabled = bolChecked;
			this._txtAccountName.Enabled = bolChecked;
			this._lblPassWord.Enabled = bolChecked;
			this._txtPassword.Enabled = bolChecked;
		}

		/// <summary>
		/// SMTPポートの標準設定 STARTTLSを有効(非SSL) 25番
		/// SMTPポートをSSLに設定 SSL/TLSを有効(SSL) 465番
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _btnSmtpStandard_Click(object sender, System.EventArgs e)
		{
			// Uses the current checkbox and mode. Checked with SSL/TLS gives 465; unchecked, or
			// checked with STARTTLS, gives 25; checked with Auto leaves the text as it is.
			MailAdvancedSettingUtility.SetDefaultPort(_chkSmtpSsl.Checked, _cboSslSend, _txtSmtpPort, MailAdvancedSettingUtility.MailServerType.SMTP);
		}

		/// <summary>
		/// POP/IMAPポートの標準設定 STARTTLSを有効(非SSL) POP3ポートは110番、IMAPポートは143番
		/// POP/IMAPポートをSSLに設定 SSL/TLSを有効(SSL) POP3ポートは995番、IMAPポートは993番
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _btnPopStandard_Click(object sender, System.EventArgs e)
		{
			// Only IMAP4 maps to IMAP ports (143/993); POP3 and every other protocol value fall
			// back to POP ports (110/995).
			MailAdvancedSettingUtility.MailServerType TmpRecieveType = (_enumProtocol == OptionManagement.Protocol.IMAP4) ? MailAdvancedSettingUtility.MailServerType.IMAP : MailAdvancedSettingUtility.MailServerType.POP;
			MailAdvancedSettingUtility.SetDefaultPort(_chkPopSsl.Checked, _cboSslReceive, _txtPopPort, TmpRecieveType);
		}

		/// <summary>
		/// SMTPポートをSSLに設定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _chkSmtpSsl_CheckedChanged(object sender, EventArgs e)
		{
			var checkFlag = _chkSmtpSsl.Checked;
			// Enables mode selection only while SSL is ticked, then immediately replaces the port
			// with the standard one for the new state.
			_cboSslSend.Enabled = checkFlag;
			MailAdvancedSettingUtility.SetDefaultPort(checkFlag, _cboSslSend, _txtSmtpPort, MailAdvancedSettingUtility.MailServerType.SMTP);

		}

		/// <summary>
		/// POP/IMAPポートをSSLに設定
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void _chkPopSsl_CheckedChanged(object sender, EventArgs e)
		{
			var checkFlag = _chkPopSsl.Checked;
			_cboSslReceive.Enabled = checkFlag;
			MailAdvancedSettingUtility.MailServerType TmpRecieveType = (_enumProtocol == OptionManagement.Protocol.IMAP4) ? MailAdvancedSettingUtility.MailServerType.IMAP : MailAdvancedSettingUtility.MailServerType.POP;
			MailAdvancedSettingUtility.SetDefaultPort(checkFlag, _cboSslReceive, _txtPopPort, TmpRecieveType);
		}

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// components stays null unless designer code creates it; the check avoids disposing a
			// missing container.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード
		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this._btnCancel = new System.Windows.Forms.Button();
			this._btnOK = new System.Windows.Forms.Button();
			this._grpPortSettings = new LockGroupBox();
			this._cboSslReceive = new ComboBox();
			this._cboSslSend = new ComboBox();
			this._lblPopPort = new System.Windows.Forms.Label();
			this._chkPopSsl = new System.Windows.Forms.CheckBox();
			this._btnPopStandard = new System.Windows.Forms.Button();
			this._txtPopPort = new CustomTextBox();
			this._lblSmtpPort = new System.Windows.Forms.Label();
			this._chkSmtpSsl = new System.Windows.Forms.CheckBox();
			this._btnSmtpStandard = new System.Windows.Forms.Button();
			this._txtSmtpPort = new CustomTextBox();
			this._grpDelivery = new LockGroupBox();
			this._chkLeaveCopy = new System.Windows.Forms.CheckBox();
			this._grpOutgoingServer = new LockGroupBox();
			this._chkOAuth = new System.Windows.Forms.CheckBox();
			this._lblPassWord = new System.Windows.Forms.Label();
			this._lblAccountName = new System.Windows.Forms.Label();
			this._txtPassword = new LockTextBox();
			this._txtAccountName = new LockTextBox();
			this._rbtLogonToIncoming = new System.Windows.Forms.RadioButton();
			this._rbtLogonUsing = new System.Windows.Forms.RadioButton();
			this._rbtUseSameSetting = new System.Windows.Forms.RadioButton();
			this._chkAuthentication = new System.Windows.Forms.CheckBox();
			this._grpPortSettings.SuspendLayout();
			this._grpDelivery.SuspendLayout();
			this._grpOutgoingServer.SuspendLayout();
			this.SuspendLayout();
			// 
			// _btnCancel
			// 
			this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btnCancel.Location = new System.Drawing.Point(491, 394);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new System.Drawing.Size(80, 23);
			this._btnCancel.TabIndex = 5;
			this._btnCancel.Text = "button2";
			this._btnCancel.UseVisualStyleBackColor = true;
			// 
			// _btnOK
			// 
			this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._btnOK.Location = new System.Drawing.Point(403, 394);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new System.Drawing.Size(80, 23);
			this._btnOK.TabIndex = 4;
			this._btnOK.Text = "button1";
			this._btnOK.UseVisualStyleBackColor = true;
			// 
			// _grpPortSettings
			// 
			this._grpPortSettings.Controls.Add(this._cboSslReceive);
			this._grpPortSettings.Controls.Add(this._cboSslSend);
			this._grpPortSettings.Controls.Add(this._lblPopPort);
			this._grpPortSettings.Controls.Add(this._chkPopSsl);
			this._grpPortSettings.Controls.Add(this._btnPopStandard);
			this._grpPortSettings.Controls.Add(this._txtPopPort);
			this._grpPortSettings.Controls.Add(this._lblSmtpPort);
			this._grpPortSettings.Controls.Add(this._chkSmtpSsl);
			this._grpPortSettings.Controls.Add(this._btnSmtpStandard);
			this._grpPortSettings.Controls.Add(this._txtSmtpPort);
			this._grpPortSettings.ExecudeControls = new System.Collections.ArrayList();
			this._grpPortSettings.Location = new System.Drawing.Point(12, 274);
			this._grpPortSettings.Name = "_grpPortSettings";
			this._grpPortSettings.Size = new System.Drawing.Size(559, 112);
			this._grpPortSettings.TabIndex = 3;
			this._grpPortSettings.TabStop = false;
			this._grpPortSettings.Text = "Port settings";
			// 
			// _cboSslReceive
			// 
			this._cboSslReceive.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cboSslReceive.Enabled = false;
			this._cboSslReceive.FormattingEnabled = true;
			this._cboSslReceive.Location = new System.Drawing.Point(461, 84);
			this._cboSslReceive.Name = "_cboSslReceive";
			this._cboSslReceive.Size = new System.Drawing.Size(90, 23);
			this._cboSslReceive.TabIndex = 9;
			// 
			// _cboSslSend
			// 
			this._cboSslSend.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this._cboSslSend.Enabled = false;
			this._cboSslSend.FormattingEnabled = true;
			this._cboSslSend.Location = new System.Drawing.Point(461, 38);
			this._cboSslSend.Name = "_cboSslSend";
			this._cboSslSend.Size = new System.Drawing.Size(90, 23);
			this._cboSslSend.TabIndex = 4;
			//
			// _lblPopPort
			//
			this._lblPopPort.AutoSize = true;
			this._lblPopPort.Location = new System.Drawing.Point(33, 65);
			this._lblPopPort.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this._lblPopPort.Name = "_lblPopPort";
			this._lblPopPort.Size = new System.Drawing.Size(59, 15);
			this._lblPopPort.TabIndex = 5;
			this._lblPopPort.Text = "POP port:";
			// 
			// _chkPopSsl
			// 
			this._chkPopSsl.AutoSize = true;
			this._chkPopSsl.Location = new System.Drawing.Point(60, 89);
			this._chkPopSsl.Margin = new System.Windows.Forms.Padding(2);
			this._chkPopSsl.Name = "_chkPopSsl";
			this._chkPopSsl.Size = new System.Drawing.Size(278, 19);
			this._chkPopSsl.TabIndex = 8;
			this._chkPopSsl.Text = "This server needs encrypted connection (SSL)";
			this._chkPopSsl.UseVisualStyleBackColor = true;
			this._chkPopSsl.CheckedChanged += new System.EventHandler(this._chkPopSsl_CheckedChanged);
			// 
			// _btnPopStandard
			// 
			this._btnPopStandard.Location = new System.Drawing.Point(209, 61);
			this._btnPopStandard.Margin = new System.Windows.Forms.Padding(2);
			this._btnPopStandard.Name = "_btnPopStandard";
			this._btnPopStandard.Size = new System.Drawing.Size(136, 23);
			this._btnPopStandard.TabIndex = 7;
			this._btnPopStandard.Text = "Standard";
			this._btnPopStandard.UseVisualStyleBackColor = true;
			this._btnPopStandard.Click += new System.EventHandler(this._btnPopStandard_Click);
			// 
			// _txtPopPort
			// 
			this._txtPopPort.EnableForbiddenWord = true;
			this._txtPopPort.EnableLimitByte = true;
			this._txtPopPort.Location = new System.Drawing.Point(113, 62);
			this._txtPopPort.Margin = new System.Windows.Forms.Padding(2);
			this._txtPopPort.MaxLength = 5;
			this._txtPopPort.Name = "_txtPopPort";
			this._txtPopPort.Size = new System.Drawing.Size(88, 21);
			this._txtPopPort.TabIndex = 6;
			this._txtPopPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// _lblSmtpPort
			// 
			this._lblSmtpPort.AutoSize = true;
			this._lblSmtpPort.Location = new System.Drawing.Point(33, 20);
			this._lblSmtpPort.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this._lblSmtpPort.Name = "_lblSmtpPort";
			this._lblSmtpPort.Size = new System.Drawing.Size(66, 15);
			this._lblSmtpPort.TabIndex = 0;
			this._lblSmtpPort.Text = "SMTP port:";
			// 
			// _chkSmtpSsl
			// 
			this._chkSmtpSsl.AutoSize = true;
			this._chkSmtpSsl.Location = new System.Drawing.Point(60, 41);
			this._chkSmtpSsl.Margin = new System.Windows.Forms.Padding(2);
			this._chkSmtpSsl.Name = "_chkSmtpSsl";
			this._chkSmtpSsl.Size = new System.Drawing.Size(278, 19);
			this._chkSmtpSsl.TabIndex = 3;
			this._chkSmtpSsl.Text = "This server needs encrypted connection (SSL)";
			this._chkSmtpSsl.UseVisualStyleBackColor = true;
			this._chkSmtpSsl.CheckedChanged += new System.EventHandler(this._chkSmtpSsl_CheckedChanged);
			// 
			// _btnSmtpStandard
			// 
			this._btnSmtpStandard.Location = new System.Drawing.Point(209, 16);
			this._btnSmtpStandard.Margin = new System.Windows.Forms.Padding(2);
			this._btnSmtpStandard.Name = "_btnSmtpStandard";
			this._btnSmtpStandard.Size = new System.Drawing.Size(136, 23);
			this._btnSmtpStandard.TabIndex = 2;
			this._btnSmtpStandard.Text = "Standard";
			this._btnSmtpStandard.UseVisualStyleBackColor = true;
			this._btnSmtpStandard.Click += new System.EventHandler(this._btnSmtpStandard_Click);
			// 
			// _txtSmtpPort
			// 
			this._txtSmtpPort.EnableForbiddenWord = true;
			this._txtSmtpPort.EnableLimitByte = true;
			this._txtSmtpPort.Location = new System.Drawing.Point(113, 17);
			this._txtSmtpPort.Margin = new System.Windows.Forms.Padding(2);
			this._txtSmtpPort.MaxLength = 5;
			this._txtSmtpPort.Name = "_txtSmtpPort";
			this._txtSmtpPort.Size = new System.Drawing.Size(88, 21);
			this._txtSmtpPort.TabIndex = 1;
			this._txtSmtpPort.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
			// 
			// _grpDelivery
			// 
			this._grpDelivery.Controls.Add(this._chkLeaveCopy);
			this._grpDelivery.ExecudeControls = new System.Collections.ArrayList();
			this._grpDelivery.Location = new System.Drawing.Point(12, 226);
			this._grpDelivery.Name = "_grpDelivery";
			this._grpDelivery.Size = new System.Drawing.Size(559, 40);
			this._grpDelivery.TabIndex = 2;
			this._grpDelivery.TabStop = false;
			this._grpDelivery.Text = "Delivery";
			// 
			// _chkLeaveCopy
			// 
			this._chkLeaveCopy.AutoSize = true;
			this._chkLeaveCopy.Location = new System.Drawing.Point(17, 16);
			this._chkLeaveCopy.Margin = new System.Windows.Forms.Padding(2);
			this._chkLeaveCopy.Name = "_chkLeaveCopy";
			this._chkLeaveCopy.Size = new System.Drawing.Size(240, 19);
			this._chkLeaveCopy.TabIndex = 0;
			this._chkLeaveCopy.Text = "Leave a copy of message on the server";
			this._chkLeaveCopy.UseVisualStyleBackColor = true;
			// 
			// _grpOutgoingServer
			// 
			this._grpOutgoingServer.AutoSize = true;
			this._grpOutgoingServer.Controls.Add(this._chkOAuth);
			this._grpOutgoingServer.Controls.Add(this._lblPassWord);
			this._grpOutgoingServer.Controls.Add(this._lblAccountName);
			this._grpOutgoingServer.Controls.Add(this._txtPassword);
			this._grpOutgoingServer.Controls.Add(this._txtAccountName);
			this._grpOutgoingServer.Controls.Add(this._rbtLogonToIncoming);
			this._grpOutgoingServer.Controls.Add(this._rbtLogonUsing);
			this._grpOutgoingServer.Controls.Add(this._rbtUseSameSetting);
			this._grpOutgoingServer.Controls.Add(this._chkAuthentication);
			this._grpOutgoingServer.ExecudeControls = new System.Collections.ArrayList();
			this._grpOutgoingServer.Location = new System.Drawing.Point(12, 12);
			this._grpOutgoingServer.Name = "_grpOutgoingServer";
			this._grpOutgoingServer.Size = new System.Drawing.Size(559, 210);
			this._grpOutgoingServer.TabIndex = 1;
			this._grpOutgoingServer.TabStop = false;
			this._grpOutgoingServer.Text = "Outgoing server";
			// 
			// _chkOAuth
			// 
			this._chkOAuth.AutoSize = true;
			this._chkOAuth.Location = new System.Drawing.Point(461, 33);
			this._chkOAuth.Margin = new System.Windows.Forms.Padding(2);
			this._chkOAuth.Name = "_chkOAuth";
			this._chkOAuth.Size = new System.Drawing.Size(66, 19);
			this._chkOAuth.TabIndex = 8;
			this._chkOAuth.Text = "OAuth2";
			this._chkOAuth.UseVisualStyleBackColor = true;
			// 
			// _lblPassWord
			// 
			this._lblPassWord.AutoSize = true;
			this._lblPassWord.Enabled = false;
			this._lblPassWord.Location = new System.Drawing.Point(57, 125);
			this._lblPassWord.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this._lblPassWord.Name = "_lblPassWord";
			this._lblPassWord.Size = new System.Drawing.Size(66, 15);
			this._lblPassWord.TabIndex = 5;
			this._lblPassWord.Text = "Password:";
			// 
			// _lblAccountName
			// 
			this._lblAccountName.AutoSize = true;
			this._lblAccountName.Enabled = false;
			this._lblAccountName.Location = new System.Drawing.Point(57, 101);
			this._lblAccountName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
			this._lblAccountName.Name = "_lblAccountName";
			this._lblAccountName.Size = new System.Drawing.Size(88, 15);
			this._lblAccountName.TabIndex = 3;
			this._lblAccountName.Text = "Account name:";
			// 
			// _txtPassword
			// 
			this._txtPassword.Enabled = false;
			this._txtPassword.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._txtPassword.Location = new System.Drawing.Point(324, 122);
			this._txtPassword.Margin = new System.Windows.Forms.Padding(2);
			this._txtPassword.MinimumSize = new System.Drawing.Size(26, 21);
			this._txtPassword.Name = "_txtPassword";
			this._txtPassword.PasswordChar = '*';
			this._txtPassword.SelectionStart = 0;
			this._txtPassword.Size = new System.Drawing.Size(224, 21);
			this._txtPassword.TabIndex = 6;
			// 
			// _txtAccountName
			// 
			this._txtAccountName.Enabled = false;
			this._txtAccountName.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this._txtAccountName.Location = new System.Drawing.Point(324, 98);
			this._txtAccountName.Margin = new System.Windows.Forms.Padding(2);
			this._txtAccountName.MinimumSize = new System.Drawing.Size(26, 21);
			this._txtAccountName.Name = "_txtAccountName";
			this._txtAccountName.PasswordChar = '\0';
			this._txtAccountName.SelectionStart = 0;
			this._txtAccountName.Size = new System.Drawing.Size(224, 21);
			this._txtAccountName.TabIndex = 4;
			// 
			// _rbtLogonToIncoming
			// 
			this._rbtLogonToIncoming.AutoSize = true;
			this._rbtLogonToIncoming.Enabled = false;
			this._rbtLogonToIncoming.Location = new System.Drawing.Point(32, 157);
			this._rbtLogonToIncoming.Margin = new System.Windows.Forms.Padding(2);
			this._rbtLogonToIncoming.Name = "_rbtLogonToIncoming";
			this._rbtLogonToIncoming.Size = new System.Drawing.Size(277, 19);
			this._rbtLogonToIncoming.TabIndex = 7;
			this._rbtLogonToIncoming.Text = "Logon to incoming server before sending mail";
			this._rbtLogonToIncoming.UseVisualStyleBackColor = true;
			// 
			// _rbtLogonUsing
			// 
			this._rbtLogonUsing.AutoSize = true;
			this._rbtLogonUsing.Enabled = false;
			this._rbtLogonUsing.Location = new System.Drawing.Point(33, 77);
			this._rbtLogonUsing.Margin = new System.Windows.Forms.Padding(2);
			this._rbtLogonUsing.Name = "_rbtLogonUsing";
			this._rbtLogonUsing.Size = new System.Drawing.Size(94, 19);
			this._rbtLogonUsing.TabIndex = 2;
			this._rbtLogonUsing.Text = "Logon using";
			this._rbtLogonUsing.UseVisualStyleBackColor = true;
			this._rbtLogonUsing.CheckedChanged += new System.EventHandler(this._rbtLogonUsing_CheckedChanged);
			// 
			// _rbtUseSameSetting
			// 
			this._rbtUseSameSetting.AutoSize = true;
			this._rbtUseSameSetting.Checked = true;
			this._rbtUseSameSetting.Enabled = false;
			this._rbtUseSameSetting.Location = new System.Drawing.Point(33, 53);
			this._rbtUseSameSetting.Margin = new System.Windows.Forms.Padding(2);
			this._rbtUseSameSetting.Name = "_rbtUseSameSetting";
			this._rbtUseSameSetting.Size = new System.Drawing.Size(284, 19);
			this._rbtUseSameSetting.TabIndex = 1;
			this._rbtUseSameSetting.TabStop = true;
			this._rbtUseSameSetting.Text = "Use same settings as my incoming mail server";
			this._rbtUseSameSetting.UseVisualStyleBackColor = true;
			// 
			// _chkAuthentication
			// 
			this._chkAuthentication.AutoSize = true;
			this._chkAuthentication.Location = new System.Drawing.Point(16, 29);
			this._chkAuthentication.Margin = new System.Windows.Forms.Padding(2);
			this._chkAuthentication.Name = "_chkAuthentication";
			this._chkAuthentication.Size = new System.Drawing.Size(300, 19);
			this._chkAuthentication.TabIndex = 0;
			this._chkAuthentication.Text = "My outgoing server (SMTP) requires authentication";
			this._chkAuthentication.UseVisualStyleBackColor = true;
			this._chkAuthentication.CheckedChanged += new System.EventHandler(this._chkAuthentication_CheckedChanged);
			// 
			// EmailWizardStandardIMAPDetailSettingDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.CancelButton = this._btnCancel;
			this.ClientSize = new System.Drawing.Size(588, 431);
			this.Controls.Add(this._btnCancel);
			this.Controls.Add(this._btnOK);
			this.Controls.Add(this._grpPortSettings);
			this.Controls.Add(this._grpDelivery);
			this.Controls.Add(this._grpOutgoingServer);
			this.Name = "EmailWizardStandardIMAPDetailSettingDialog";
			this._grpPortSettings.ResumeLayout(false);
			this._grpPortSettings.PerformLayout();
			this._grpDelivery.ResumeLayout(false);
			this._grpDelivery.PerformLayout();
			this._grpOutgoingServer.ResumeLayout(false);
			this._grpOutgoingServer.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}
		#endregion
	}
}

namespace DSS.GUIControlLib.OptionDialog
{
	public static class MailAdvancedSettingUtility
	{
		#region Define

		/// <summary>
		/// The numeric values must equal the ID rows built in InitializeSslTypeCombobox, because
		/// SetDefaultPort casts the combo box's SelectedValue straight to this enum.
		/// </summary>
		public enum ProtocolType : uint
		{
			AUTO = 0,
			IMPLICIT = 1,	// SSL/TLS
			EXPLICIT = 2,	// startTLS
		}

		public enum MailServerType
		{
			SMTP,
			POP,
			IMAP,
		}

		/// <summary>
		/// These strings become the combo box display names when InitializeSslTypeCombobox runs;
		/// later changes do not alter lists that are already bound.
		/// </summary>
		public static string SSL_TYPE_AUTO = "Auto";
		public static string SSL_TYPE_IMPLICIT = "SSL/TLS";
		public static string SSL_TYPE_EXPLICIT = "STARTTLS";

		#endregion

		/// <summary>
		/// ポート番号を取得
		/// </summary>
		/// <param name="sslFlag">SSLフラグ</param>
		/// <param name="serverType">サーバー種別</param>
		/// <returns>ポート番号</returns>
		public static int GetPort(bool sslFlag, ProtocolType protocol, MailServerType serverType)
		{
			int port = 0;
			bool isSsl = false;
			// Only an enabled flag combined with IMPLICIT selects the encrypted ports; EXPLICIT
			// (STARTTLS) and AUTO use the plain ports. For example, true with EXPLICIT for SMTP
			// gives 25, and true with IMPLICIT for IMAP gives 993.
			if (sslFlag && protocol == ProtocolType.IMPLICIT)
				isSsl = true;

			// A serverType outside the three listed members leaves port at 0.
			switch (serverType)
			{
				case MailServerType.SMTP:
					port = (isSsl == false) ? 25 : 465;
					break;
				case MailServerType.POP:
					port = (isSsl == false) ? 110 : 995;
					break;
				case MailServerType.IMAP:
					port = (isSsl == false) ? 143 : 993;
					break;
			}
			return port;
		}

		/// <summary>
		/// SSL接続方法の一覧を生成
		/// </summary>
		/// <param name="targetCombobox">提供先のコンボボックス</param>
		public static void InitializeSslTypeCombobox(ComboBox targetCombobox)
		{
			// Row IDs are uint, so ComboBox.SelectedValue boxes a uint, which the dialog's SslMode
			// getters unbox and SetDefaultPort casts to ProtocolType.
			DataTable modeTable = new DataTable();
			modeTable.Columns.Add("ID", typeof(uint));
			modeTable.Columns.Add("NAME", typeof(string));

			// 自動判定
			DataRow autoRow	= modeTable.NewRow();
			autoRow["ID"] = 0u;
			autoRow["NAME"] = SSL_TYPE_AUTO;
			modeTable.Rows.Add(autoRow);

			// SSL/TLS
			DataRow implicitRow				= modeTable.NewRow();
			implicitRow["ID"]				= 1u;
			implicitRow["NAME"]				= SSL_TYPE_IMPLICIT;
			modeTable.Rows.Add(implicitRow);

			// STARTTLS
			DataRow explicitRow				= modeTable.NewRow();
			explicitRow["ID"]				= 2u;
			explicitRow["NAME"]				= SSL_TYPE_EXPLICIT;
			modeTable.Rows.Add(explicitRow);

			// DisplayMember and ValueMember name the columns created above; the list shows NAME
			// and reports ID as the value.
			targetCombobox.DataSource		= modeTable;
			targetCombobox.DisplayMember	= "NAME";
			targetCombobox.ValueMember		= "ID";

		}

		/// <summary>
		/// 標準ポート番号の設定
		/// </summary>
		/// <param name="sslFlag">SSLフラグ</param>
		/// <param name="targetCombobox">接続方法のコンボボックス(自動判定だと有効にならない)</param>
		/// <param name="targetTextBox">ポート番号のテキストボックス</param>
		/// <param name="mailServerType">メールサーバ種別(SMTP,POP,IMAP)</param>
		public static void SetDefaultPort(bool sslFlag, ComboBox targetCombobox, CustomTextBox targetTextBox, MailServerType mailServerType)
		{
			// SSL with Auto mode exits without touching the text, keeping whatever port the user
			// had. The cast throws if the combo box was never bound and SelectedValue is null.
			if (sslFlag && (ProtocolType)targetCombobox.SelectedValue == ProtocolType.AUTO)
				return;

			// Reaching here means SSL is off, or a concrete mode is chosen. With the flag off,
			// GetPort returns the plain port regardless of the mode.
			int port = GetPort(sslFlag, (ProtocolType)targetCombobox.SelectedValue, mailServerType);
			targetTextBox.Text = port.ToString();
		}

	}
}
