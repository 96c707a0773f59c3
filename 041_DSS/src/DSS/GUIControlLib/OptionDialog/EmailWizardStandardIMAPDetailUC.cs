/*
 * Presents one wizard page for setting up a POP3 or IMAP mail profile. Designer-built text boxes
 * hold the profile, user, server and logon entries, while private fields hold the outgoing
 * authentication, copy-retention, port and SSL settings that only the advanced dialog edits. Every
 * text edit goes through TextBox_TextChanged, which asks IsOptionFilled, enables or disables both
 * buttons and reports the result through OnOptionFilled. The address box first passes through
 * txtAddress_TextChanged, which may rewrite its text, and two flags stop that rewrite from being
 * checked a second time. SetControls reads ProfileType and OAuth, so both should be set before it
 * is called.
 */
using System;
using System.Text;
using System.Windows.Forms;
using OptionManagement;
using DSS.CommonGUILib;
using DSS.GUIResourceLib;
using DSS.GUIControlLib.OptionDialog;
using DSS.UtilityLib;


namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// EmailWizardStandardIMAPDetailUC 
	/// txtAddress.text입력시 이메일주소 형식 확인후 invalid한 입력값 삭제
	/// </summary>
	public partial class EmailWizardStandardIMAPDetailUC : WizardDetailUC
	{
        /// <summary>
        /// 프로파일명
        /// </summary>
        public string ProfileName { get { return this.txtProfileName.Text; } set { this.txtProfileName.Text = value; } }

        /// <summary>
        /// 프로파일 잠금
        /// </summary>
        public bool LockProfile { get { return this.grpProfile.ControlLocked; } set { this.grpProfile.ControlLocked = value; } }

        /// <summary>
        /// 이름
        /// </summary>
        public string UserName { get { return this.txtName.Text; } set { this.txtName.Text = value; } }

        /// <summary>
        /// 이름잠금
        /// </summary>
        public bool LockUserName { get { return this.txtName.ControlLocked; } set { this.txtName.ControlLocked = value; } }

        /// <summary>
        /// 이메일주소
        /// </summary>
        public string Address { get { return this.txtAddress.Text; } set { this.txtAddress.Text = value; } }

        /// <summary>
        /// 이메일주소잠금
        /// </summary>
        public bool LockAddress { get { return this.txtAddress.ControlLocked; } set { this.txtAddress.ControlLocked = value; } }

        /// <summary>
        /// IMAP
        /// </summary>
        public string InMail { get { return this.txtInMail.Text; } set { this.txtInMail.Text = value; } }

        /// <summary>
        /// SMTP
        /// </summary>
        public string OutMail { get { return this.txtOutMail.Text; } set { this.txtOutMail.Text = value; } }

        /// <summary>
        /// 서버정보 잠금
        /// </summary>
        public bool LockServerInformation { get { return this.grpServerInformation.ControlLocked; } set { this.grpServerInformation.ControlLocked = value; } }

        /// <summary>
        /// IMAP계정명
        /// </summary>
        public string AccountName { get { return this.txtAccountName.Text; } set { this.txtAccountName.Text = value; } }

        /// <summary>
        /// IMAP암호
        /// </summary>
        public string Password { get { return this.txtPassword.Text; } set { this.txtPassword.Text = value; } }

        /// <summary>
        /// IMAP계정명잠금
        /// </summary>
        public bool LockAccountName { get { return this.txtAccountName.ControlLocked; } set { this.txtAccountName.ControlLocked = value; } }

        /// <summary>
        /// IMAP암호잠금
        /// </summary>
        public bool LockPassword { get { return this.txtPassword.ControlLocked; } set { this.txtPassword.ControlLocked = value; } }

        /// <summary>
        ///  SMTP서버인증
        /// </summary>
        public bool Authentication { get { return this._blnAuthentication; } set { this._blnAuthentication = value; } }

        /// <summary>
        ///  SMTP서버인증방식
        /// </summary>
        public OutgoingServerAuthentication OutgoingServer { get { return this._enumOutgoingServer; } set { this._enumOutgoingServer = value; } }

        /// <summary>
        ///  SMTP서버인증계정
        /// </summary>
        public string OutgoingServerAccount { get { return this._strOutgoingServerAccount; } set { this._strOutgoingServerAccount = value; } }

        /// <summary>
        ///  SMTP서버인증계정잠금
        /// </summary>
        public bool LockOutgoingServerAccount { get { return this._blnLockOutgoingServerAccount; } set { this._blnLockOutgoingServerAccount = value; } }

        /// <summary>
        ///  SMTP서버인증암호
        /// </summary>
        public string OutgoingServerPass { get { return this._strOutgoingServerPass; } set { this._strOutgoingServerPass = value; } }

        /// <summary>
        ///  SMTP서버인증암호잠금
        /// </summary>
        public bool LockOutgoingServerPass { get { return this._blnLockOutgoingServerPass; } set { this._blnLockOutgoingServerPass = value; } }

        /// <summary>
        /// SMTP서버인증 잠금
        /// </summary>
        public bool LockOutgoingServer { get { return this._blnLockOutgoingServer; } set { this._blnLockOutgoingServer = value; } }

        /// <summary>
        /// 메일서버에 메시지 사본 유지
        /// </summary>
        public bool LeaveCopy { get { return this._blnLeaveCopy; } set { this._blnLeaveCopy = value; } }

        /// <summary>
        /// 메일서버에 메시지 사본 유지 잠금
        /// </summary>
        public bool LockDelivery { get { return this._blnLockDelivery; } set { this._blnLockDelivery = value; } }

        /// <summary>
        /// 송신(SMTP) 포트 번호
        /// </summary>
        public uint SMTPPort { get { return this._uiSMTPPort; } set { this._uiSMTPPort = value; } }

        /// <summary>
        /// 송신(SMTP) 보안 연결 필요
        /// </summary>
        public bool SMTPSSL { get { return this._blnSMTPSSL; } set { this._blnSMTPSSL = value; } }

        /// <summary>
        /// 수신(POP) 포트 번호
        /// </summary>
        public uint POPPort { get { return this._uiPOPPort; } set { this._uiPOPPort = value; } }

        /// <summary>
        /// 수신(POP) 보안 연결 필요
        /// </summary>
        public bool POPSSL { get { return this._blnPOPSSL; } set { this._blnPOPSSL = value; } }

        /// <summary>
        /// 송신(SMTP) 보안 연결 방식
        /// </summary>
        public uint SMTPSSLMode { get { return this._uiSMTPSSLMode; } set { this._uiSMTPSSLMode = value; } }

        /// <summary>
        /// 수신(POP)  보안 연결 방식
        /// </summary>
        public uint POPSSLMode { get { return this._uiPOPSSLMode; } set { _uiPOPSSLMode = value; } }

        /// <summary>
        /// 포트설정 잠금
        /// </summary>
        public bool LockPortsettings { get { return this._blnLockPortsettings; } set { this._blnLockPortsettings = value; } }

        /// <summary>
        /// 계정형식
        /// </summary>
        public Protocol ProfileType { get { return this._enumProtocol; } set { _enumProtocol = value; } }

        /// <summary>
        /// Backing fields for settings that have no box on this page; callers fill them through the
        /// properties, btnMoreSettings_Click edits them, and btnTestSetting_Click reads them to
        /// build the connections.
        /// </summary>
        private OptionManagement.Protocol _enumProtocol;
        private bool _blnAuthentication = false;
        private OutgoingServerAuthentication _enumOutgoingServer;
        private string _strOutgoingServerAccount;
        private bool _blnLockOutgoingServerAccount = false;
        private string _strOutgoingServerPass;
        private bool _blnLockOutgoingServerPass = false;
        private bool _blnLockOutgoingServer = false;

        private bool _blnLeaveCopy = false;
        private bool _blnLockDelivery = false;

        /// <summary>
        /// The port and SSL-mode fields start at zero unless a caller or the advanced dialog
        /// assigns them, and those values are passed to the connections unchanged.
        /// </summary>
        private uint _uiSMTPPort;
        private bool _blnSMTPSSL = false;
        private uint _uiPOPPort;
        private bool _blnPOPSSL = false;
        private uint _uiSMTPSSLMode = 0;
        private uint _uiPOPSSLMode = 0;
        private bool _blnLockPortsettings = false;

        /// <summary>
        /// 필수 입력 항목이 입력 되었는지 설정
        /// </summary>
        public bool IsOptionFilled
        {
            get
            {
                bool returnValue = false;
                // With OAuth on, the password box is not required, because btnTestSetting_Click
                // fills it with a fetched token instead.
                if (_oauth)
                {
                    // Only the profile name is trimmed, so a profile name of spaces alone counts
                    // as empty, while a user name or address of spaces alone counts as filled.
                    returnValue = this.txtProfileName.Text.Trim().Length > 0 &&
                              this.txtName.TextLength > 0 &&
                              this.txtAddress.TextLength > 0 &&
                              this.txtInMail.TextLength > 0 &&
                              this.txtOutMail.TextLength > 0 &&
                              this.txtAccountName.TextLength > 0;
                }
                else
                {
                    returnValue = this.txtProfileName.Text.Trim().Length > 0 &&
                              this.txtName.TextLength > 0 &&
                              this.txtAddress.TextLength > 0 &&
                              this.txtInMail.TextLength > 0 &&
                              this.txtOutMail.TextLength > 0 &&
                              this.txtAccountName.TextLength > 0 &&
                              this.txtPassword.TextLength > 0;
                }
                return returnValue;
            }
        }

        /// <summary>
        /// When false, txtAddress_TextChanged skips checking the address and only records the
        /// current text as the previous address.
        /// </summary>
        bool _bEventStatus = true;
        /// <summary>
        ///  이벤트 사용 상태
        ///  true일때 이벤트 사용
        ///  false일때 이벤트 사용 X
        /// </summary>
        public bool EventStatus
        {
            get { return _bEventStatus; }
            set
            {
                _bEventStatus = value;
            }
        }

        /// <summary>
        /// Cleared by txtAddress_CheckEmailString just before it writes the box, so a TextChanged
        /// raised by that write is consumed once without another check; it is set back to true
        /// afterwards in either path.
        /// </summary>
        bool _bEventChangeStatus = true;
        /// <summary>
        /// 이벤트 체인지
        /// </summary>
        public bool EvtntChangeStatus
        {
            get { return _bEventChangeStatus; }
            set
            {
                _bEventChangeStatus = value;
            }
        }

        /// <summary>
        /// 변경전 이메일 주소
        /// </summary>
        public string BeforeEmailAddress
        {
            get { return _strBeforeEmailAddress; }
            set
            {
                _strBeforeEmailAddress = value;
            }
        }
        /// <summary>
        /// The last accepted address, passed to StringCheck.SetEmailAddress as the reference text
        /// when a new entry is checked.
        /// </summary>
        string _strBeforeEmailAddress = "";

        bool _oauth = false;
        public bool OAuth
        {
            get { return _oauth; }
            set { _oauth = value; }
        }


        /// <summary>
        /// 생성자
        /// </summary>
        public EmailWizardStandardIMAPDetailUC()
        {
            // Both buttons stay disabled until a text change finds all required boxes filled.
            InitializeComponent();
            this.btnMoreSettings.Enabled = false;
            this.btnTestSetting.Enabled = false;
            // Seeds the previous address with whatever the designer left in the box, so the first
            // check has a reference value.
            _strBeforeEmailAddress = txtAddress.Text;
        }

        /// <summary>
        /// 컨트롤 텍스트 설정
        /// </summary>
        public void SetControls()
        {
            // Captions come from Glossary by numeric id; the incoming-server label uses a
            // different id for IMAP than for the other protocols.
            this.grpProfile.Text = Glossary.GetString(1110);
            this.lblProfileName.Text = Glossary.GetString(1111);
            this.grpUserInformation.Text = Glossary.GetString(3120);
            this.lblName.Text = Glossary.GetString(1111);
            this.lblAddress.Text = Glossary.GetString(3121);
            this.grpServerInformation.Text = Glossary.GetString(3122);
            if (this._enumProtocol == Protocol.IMAP)
            { this.lblInMail.Text = Glossary.GetString(1706); }
            else
            { this.lblInMail.Text = Glossary.GetString(3123); }
            this.lblOutMail.Text = Glossary.GetString(3124);
            this.grpLogonInformation.Text = Glossary.GetString(3085); 
            this.lblAccountName.Text = Glossary.GetString(3113);
            this.lblPassword.Text = Glossary.GetString(1027);
            this.btnTestSetting.Text = Glossary.GetString(3125);
            this.btnMoreSettings.Text = Glossary.GetString(3126);

            this.txtProfileName.Focus();

            // Applies the OAuth setting to the password row, so this must run after OAuth and
            // ProfileType have been assigned.
            ChangePasswordVisible();
        }

        /// <summary>
        /// 고급 버튼 Click 이벤트
        /// </summary>
        private void btnMoreSettings_Click(object sender, EventArgs e)
        {
            // Copies every non-box setting into the modal dialog; Protocol is assigned before the
            // dialog's SetControls runs, and the remaining values are assigned after it.
            EmailWizardStandardIMAPDetailSettingDialog dialog = new EmailWizardStandardIMAPDetailSettingDialog();
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.Protocol = this._enumProtocol;
            dialog.SetControls();
            dialog.LockOutgoingServer = this._blnLockOutgoingServer;
            dialog.Authentication = this._blnAuthentication;
            dialog.OutgoingServer = this._enumOutgoingServer;
            dialog.AccountName = this._strOutgoingServerAccount;
            dialog.Password = this._strOutgoingServerPass;
            dialog.LockAccountName = this._blnLockOutgoingServerAccount;
            dialog.LockPassword = this._blnLockOutgoingServerPass;
            dialog.LockDelivery = this._blnLockDelivery;
            dialog.LeaveCopy = this._blnLeaveCopy;
            dialog.LockPortSettings = this._blnLockPortsettings;
            dialog.SmtpSsl = _blnSMTPSSL;
            dialog.SmtpPort = _uiSMTPPort;
            dialog.PopSsl = _blnPOPSSL;
            dialog.PopPort = _uiPOPPort;
            dialog.SmtpSslMode = _uiSMTPSSLMode;
            dialog.PopSslMode = _uiPOPSSLMode;
            dialog.OAuth = _oauth;
            // Values are read back only on OK, so Cancel leaves every field unchanged; the lock
            // flags are sent to the dialog but never read back.
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this._blnAuthentication = dialog.Authentication;
                this._enumOutgoingServer = dialog.OutgoingServer;
                this._strOutgoingServerAccount = dialog.AccountName;
                this._strOutgoingServerPass = dialog.Password;

                this._blnLeaveCopy = dialog.LeaveCopy;
                // The OAuth choice can change in the dialog, so the password box visibility and
                // the filled state are refreshed here.
                _oauth = dialog.OAuth;
                ChangePasswordVisible();
                // Called with this control as sender to recompute the filled state, since turning
                // OAuth on or off changes whether the password is required.
                TextBox_TextChanged(this, EventArgs.Empty);


                _uiSMTPPort = dialog.SmtpPort;
                _blnSMTPSSL = dialog.SmtpSsl;
                _uiPOPPort = dialog.PopPort;
                _blnPOPSSL = dialog.PopSsl;
                _uiSMTPSSLMode = dialog.SmtpSslMode;
                _uiPOPSSLMode = dialog.PopSslMode;

            }

            // A dialog shown with ShowDialog is not disposed when it closes, so it is released
            // here whichever button closed it.
            dialog.Dispose();
        }

        private void ChangePasswordVisible()
        {
            // Only IMAP profiles hide the password row; for other protocols its visibility is left
            // as it was.
            if (this._enumProtocol == Protocol.IMAP)
            {
                lblPassword.Visible = (!_oauth);
                txtPassword.Visible = (!_oauth);
            }
        }

        /// <summary>
        /// 텍스트 박스 TextChanged 이벤트
        /// </summary>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // Shared by every box and by the two methods above: the filled state is computed once
            // and drives both buttons and the OnOptionFilled notification together.
            bool blnOptionFilled = this.IsOptionFilled;
            this.btnTestSetting.Enabled = blnOptionFilled;
            this.btnMoreSettings.Enabled = blnOptionFilled;
            this.OnOptionFilled(blnOptionFilled);
        }

        /// <summary>
        /// 설정검사 버튼 Click 이벤트
        /// </summary>
        private async void btnTestSetting_Click(object sender, EventArgs e)
        {
            bool isOutlook = false;
            if (_oauth)
            {
                // In OAuth mode the fetched access token replaces the stored outgoing password and
                // the password box text, so both connections below pick it up as their password.
                var result = await LorneNor.OAuthOutlook.GetInstance().GetAccessToken();

                this._strOutgoingServerPass = result;
                this.txtPassword.Text = result;

                isOutlook = true;
            }

            SOLLATRA.Mail.MailConnect smtpMailConnect = new SOLLATRA.Mail.MailConnect();
            smtpMailConnect.IsOutlook = isOutlook;
            smtpMailConnect.hostName = this.txtOutMail.Text;
            // Outgoing authentication stays off unless one of the credential branches below turns
            // it on.
            smtpMailConnect.isSMTPAuth = false;

            bool pOPbeforeSMTP = false;
            if (this._blnAuthentication )
            {
                // EnterSettings uses the separate outgoing account, SameSettings reuses the logon
                // account and password box, PopbeforeSmtp sends no credentials and only raises a
                // flag, and any other value sends empty credentials.
                if( this._enumOutgoingServer == OutgoingServerAuthentication.EnterSettings)
                {
                    smtpMailConnect.userName = this._strOutgoingServerAccount;
                    smtpMailConnect.password = this._strOutgoingServerPass;
                    smtpMailConnect.isSMTPAuth = true;
                }
                else if (this._enumOutgoingServer == OutgoingServerAuthentication.SameSettings)
                {
                    smtpMailConnect.userName = this.txtAccountName.Text;
                    smtpMailConnect.password = this.txtPassword.Text;
                    smtpMailConnect.isSMTPAuth = true;
                }
                else if (this._enumOutgoingServer == OutgoingServerAuthentication.PopbeforeSmtp)
                {
                    // The flag is only handed to the POP3 test case; an IMAP test ignores it.
                    pOPbeforeSMTP = true;
                }
                else
                {
                    smtpMailConnect.userName = "";
                    smtpMailConnect.password = "";
                }

            }
            else
            {
                smtpMailConnect.userName = "";
                smtpMailConnect.password = "";
            }
            smtpMailConnect.port = this._uiSMTPPort;
            // The SSL mode is the stored unsigned number cast directly to the library enum, so it
            // is passed through without a range check.
            smtpMailConnect.SetSSLParam(this._blnSMTPSSL ? SOLLATRA.Mail.enumSSLType.msSSL : SOLLATRA.Mail.enumSSLType.None
                                      , (SOLLATRA.Mail.enumSSLMode)this._uiSMTPSSLMode);

            SOLLATRA.Mail.MailConnect incomingMailConnect = new SOLLATRA.Mail.MailConnect();
            incomingMailConnect.IsOutlook = isOutlook;
            incomingMailConnect.hostName = this.txtInMail.Text;
            // The incoming connection always uses the logon account and password box, whatever
            // outgoing authentication is chosen.
            incomingMailConnect.userName = this.txtAccountName.Text;
            incomingMailConnect.password = this.txtPassword.Text;
            incomingMailConnect.port = this._uiPOPPort;
            incomingMailConnect.SetSSLParam(this._blnPOPSSL ? SOLLATRA.Mail.enumSSLType.msSSL : SOLLATRA.Mail.enumSSLType.None
                                          , (SOLLATRA.Mail.enumSSLMode)this._uiPOPSSLMode);
            TestCaseBase testcase = null;
            // Only POP3 and IMAP produce a test case; for any other protocol testcase stays null
            // and the method returns without showing a dialog.
            switch (this._enumProtocol)
            {
                case Protocol.POP3:
                    testcase = new TestCasePopSmtp() {
                        SMTPMailConnect = smtpMailConnect,
                        POPMailConnect = incomingMailConnect,
                        MailAddress = txtAddress.Text,
                        IsPOPbeforeSMTP = pOPbeforeSMTP
                    };
                    break;
                case Protocol.IMAP:
                    testcase = new TestCaseImap()
                    {
                        SMTPMailConnect = smtpMailConnect,
                        IMAPMailConnect = incomingMailConnect,
                        MailAddress = txtAddress.Text
                    };
                    break;
            }
            if( testcase == null)
            {
                return;
            }
            // The test dialog runs the chosen test case modally and is disposed once it closes.
            TestSettingDialog dialog = new TestSettingDialog(0)
            {
                Information = Glossary.GetString(1387),
                TestCase = testcase
            };
            dialog.ShowDialog();
            dialog.Dispose();
        }

        /// <summary>
        /// 이메일주소 TextChanged 이벤트
        /// 이메일 주소 형식 확인후 invalid한 입력값 삭제
        /// </summary>
        private void txtAddress_TextChanged(object sender, EventArgs e)
        {
            // Events turned off: the text is accepted as the new previous address with no check,
            // and the filled state and buttons are not refreshed.
            if (_bEventStatus == false)
            {
                _strBeforeEmailAddress = txtAddress.Text;
                return;
            }

            //이벤트 체크 상태가 true일때 함수 실행      기존 코드 실행
            //false일때 이벤트 헤체크 이벤트 체인지 상태 true로 변경
            if (_bEventChangeStatus == true)
            {
                txtAddress_CheckEmailString();
                TextBox_TextChanged(sender, e);
            }
            else
            {
                _bEventChangeStatus = true;
                return;
            }

        }


        /// <summary>
        /// 이메일주소 풀값 텍스트를 넣을때 invalid한 값만 삭제
        /// </summary>
        public void txtAddress_CheckEmailString()
        {
            string returnString = "";
            // Caret position saved before any rewrite, so it can be shifted left by the number of
            // characters removed.
            int preStart = this.txtAddress.SelectionStart;
            // The address is rewritten only when CheckEmailString returns true; otherwise the text
            // stays and only the previous address is updated.
            if (StringCheck.CheckEmailString(txtAddress.Text))
            {
                //이베트 체인지 상태를 false로
                //이벤트를 한 뒤 다시 true로 변경
                _bEventChangeStatus = false;
                returnString = StringCheck.SetEmailAddress(txtAddress.Text, _strBeforeEmailAddress);
                if (txtAddress.Text != returnString)
                {
                    // Example: text of 6 characters with the caret at 4 and a result of 5
                    // characters moves the caret to 4 − 1 = 3; a caret at 0 with 2 characters
                    // removed gives −2, clamped to 0; a result that is equal or longer leaves the
                    // caret where it was.
                    if (this.txtAddress.Text.Length > returnString.Length)
                    {
                        preStart = preStart - (this.txtAddress.Text.Length - returnString.Length);
                        if (preStart < 0)
                        {
                            preStart = 0;
                        }
                    }
                }
                txtAddress.Text = returnString;
                this.txtAddress.SelectionStart = preStart;
            }
            // Whatever the box now holds becomes the reference for the next check, and the flag is
            // re-armed in case the write above raised no TextChanged.
            _strBeforeEmailAddress = txtAddress.Text;
            _bEventChangeStatus = true;
            return;
        }
    }
}
