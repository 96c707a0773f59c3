/*
 * Runs a modal, two-step wizard that creates or edits a mail profile (CfgMfEmailProfile). The
 * first page picks a protocol. Next then builds the matching detail control: standard POP/IMAP,
 * webmail or OUTLOOK. Each detail control is created lazily, prefilled from a profile given to
 * LoadEmailProfile, and reused across Back/Next. Next then becomes the finishing OK button, which
 * checks the entered name against ProfileNames. The caller reads the result back through
 * SetEmailProfile. SkipFirstPage lets a caller open the wizard directly on the detail page by
 * simulating the first Next click.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using DSS.CommonGUILib;
using DSS.UtilityLib;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// <МэЁ[ЁEIтC╠КAЙMCеEИ╩ВкРЁ(╟nVЁ╦tpCделъ,Ёn[ЁEиIte╠ПкмДuntEdИ╩ВкРЁ)
    /// </summary>
    public class EmailWizardForm : WizardForm
    {
        #region > КCБfБ[┐
        /// <summary>
        /// Wizard pages: the mail-type page is created in SetControls, the three detail pages only
        /// on the first Next that needs them, and all of them are hosted in pnlDetail.
        /// </summary>
        private DSS.GUIControlLib.OptionDialog.EmailWizardMailTypeDetailUC _ucMailType;
        private DSS.GUIControlLib.OptionDialog.EmailWizardStandardIMAPDetailUC _ucStandard;
        private DSS.GUIControlLib.OptionDialog.EmailWizardWebmailDetailUC _ucWebmail;
        private DSS.GUIControlLib.OptionDialog.EmailWizardOutlookDetailUC _ucOutlook;
        /// <summary>
        /// Profile supplied through LoadEmailProfile; it stays null otherwise, and then detail
        /// pages are created empty instead of prefilled.
        /// </summary>
        private OptionManagement.CfgMfEmailProfile _objProfile;
        private OptionManagement.UserManagementCategory _enumCategory;
        /// <summary>
        /// Protocol the current standard page was built for; together with PrevOAuth it decides in
        /// btnNext_Click whether that page must be rebuilt.
        /// </summary>
        private OptionManagement.Protocol prevProtocol = OptionManagement.Protocol.POP;//ІZЦς
        /// <summary>
        /// True while the wizard was entered through SkipFirstPage; it disables Back and marks
        /// detail pages as modifying, and is cleared once the first-page branch of btnNext_Click
        /// finishes.
        /// </summary>
        private bool _blnSkipFisrtPage = false;
        /// <summary>
        /// кждدM╝Iепъ
        /// </summary>
        public OptionManagement.UserManagementCategory ProfileCategory
        {
            get { return _enumCategory; }
            set { _enumCategory = value; }
        }
        /// <summary>
        /// Existing profiles keyed by profile name with CfgMfEmailProfile values; used for
        /// duplicate-name checks and to flag protocols that already have a profile.
        /// </summary>
        private Hashtable _hstProfileNames = null;
        /// <summary>
        /// OУпъ
        /// </summary>
        public Hashtable ProfileNames
        {
            get { return _hstProfileNames; }
            // The value must be non-null because it is enumerated at once. Assign it after
            // construction so _ucMailType exists and receives the OUTLOOK/NOTES flags.
            set
            {
                _hstProfileNames = value;
                bool blnOutlook = false;
                bool blnNotes = false;
                bool blnWebMail = false;
                // Scans profiles until one of each of OUTLOOK, NOTES and WEBMAIL has been seen.
                // The webmail flag only serves this early exit.
                foreach (DictionaryEntry dic in _hstProfileNames)
                {
                    OptionManagement.CfgMfEmailProfile prof = (OptionManagement.CfgMfEmailProfile)dic.Value;
                    if (prof.uiProtocol == (uint)OptionManagement.Protocol.OUTLOOK)
                    {
                        if (_ucMailType != null) _ucMailType.AlreadyOutlookProfile = true;
                        blnOutlook = true;
                    }
                    else if (prof.uiProtocol == (uint)OptionManagement.Protocol.NOTES)
                    {
                        if (_ucMailType != null) _ucMailType.AlreadyNotesProfile = true;
                        blnNotes = true;
                    }
                    else if (prof.uiProtocol == (uint)OptionManagement.Protocol.WEBMAIL)
                    {
                        blnWebMail = true;
                    }
                    // Early return once all three kinds are found; flags already set on the
                    // mail-type page stay set.
                    if (blnOutlook && blnNotes && blnWebMail)
                    {
                        return;
                    }
                }
            }
        }
        /// <summary>
        /// W╫Obаkј╞Е@ЁęIТU
        /// </summary>
        public bool PrevOAuth { get; set; }
        #endregion
        /// <summary>
        /// RАXГPГ^
        /// </summary>
        public EmailWizardForm()
        {
            // Designer setup runs first so SetControls can overwrite its placeholder texts with
            // Glossary strings.
            InitializeComponent();
            this.SetControls();
            // e═IW░пT
            this._enumHelpTopic = UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.typeDM
                                ? CommonMethods.HelpTopic.PDD2_ANYFILE_POP3_SETTINGS_WIZARD
                                : CommonMethods.HelpTopic.PDH_POP3_SETTINGS_WIZARD;
        }
        /// <summary>
        /// ─RГgГ[ЛiВЖ╬╒УxбwбwDP┐
        /// </summary>
        private void SetControls()
        {
            this.Text = Glossary.GetString(3086);
            this.lblTitle.Text = Glossary.GetString(3087);
            this.btnBack.Text = Glossary.GetString(1971);
            // Back stays disabled on the first page; btnNext_Click enables it only when the first
            // page was not skipped.
            this.btnBack.Enabled = false;
            this.btnNext.Text = Glossary.GetString(1974);
            this.btnCancel.Text = Glossary.GetString(3030);
            this._ucMailType = new EmailWizardMailTypeDetailUC();
            this.pnlDetail.Controls.Add(this._ucMailType);
            // Reset so a freshly built wizard starts on the mail-type page.
            this._blnSkipFisrtPage = false;
        }
        /// <summary>
        /// vhХiГpCКи
        /// </summary>
        /// <param name="enumProtocol"></param>
        public void SkipFirstPage(OptionManagement.Protocol enumProtocol)
        {
            // Flag must be set before the simulated click so btnNext_Click takes its first-page
            // branch even though the type page is visible or not.
            this._blnSkipFisrtPage = true;
            this._ucMailType.ProtocolType = enumProtocol;
            // Simulates pressing Next, so the detail page for enumProtocol is built and shown with
            // Back disabled.
            this.btnNext_Click(this.btnNext, new System.EventArgs());
        }
        /// <summary>
        /// GIОpИЙ╓Ц╙щСqIубп
        /// </summary>
        public void CheckProtocolEnabled()
        {
            // Webмв▓Жclsdll.xmlI▀╣ГLbV
            _ucMailType.CheckProtocolEnabled();
        }
        /// <summary>
        /// Ai┐BIboй╨ЁtёмбwрЫБAbipvшлCР╬╒lЦваЦR╠Зts╖йffАuitTD<см╙щAce╞├╔IЁNFKиED<рЫБAboп
        /// </summary>
        /// <param name="objProfile">OveйCДЁфдЎeо6╥|Ц├3сrlЁAЁDднЁ▐ўЎЁatkbi┐Beивк╠Ае╣kбb</param>
        public void LoadEmailProfile(OptionManagement.CfgMfEmailProfile objProfile)
        {
            // Stored for lazy use: detail pages read it when btnNext_Click first creates them, so
            // call this before the first Next to get prefilled fields.
            this._objProfile = objProfile;
            // Оп▓ффЦ│╠ЦДsК|СEdАH_pCшиD╠тB
            this._ucMailType.ProtocolType = (OptionManagement.Protocol)_objProfile.uiProtocol;
            // Preselects the protocol and webmail kind on the type page, so the first Next opens
            // the detail page matching the stored profile.
            this._ucMailType.webMailType = (DSS.GUIControlLib.OptionDialog.EmailFTP.WebMailType)(int)_objProfile.uiWebMailType;
        }
        /// <summary>
        /// dOп
        /// </summary>
        /// <param name="objProfile"></param>
        public void SetEmailProfile(ref OptionManagement.CfgMfEmailProfile objProfile, string strName)
        {
            // Protocol is always written, even for protocols the switch below has no case for,
            // which then receive no other fields.
            objProfile.uiProtocol = Convert.ToUInt32(this._ucMailType.ProtocolType);
            switch (this._ucMailType.ProtocolType)
            {
                case OptionManagement.Protocol.POP:
                case OptionManagement.Protocol.IMAP:
                    // POP and IMAP share one case; the webmail flag on the type page decides
                    // between the webmail page and the standard page.
                    if (this._ucMailType.IsWebMail())
                    {
                        this._ucWebmail.SetProfile(objProfile);
                    }
                    else
                    {
                        SetPOP3IMAPProfile(ref objProfile, strName);
                    }
                    break;
                case OptionManagement.Protocol.OUTLOOK:
                    // For OUTLOOK objProfile may come back null when no default mail profile name
                    // can be obtained, so callers must check it.
                    SetOutlookProfile(ref objProfile, strName);
                    break;
            }
        }
        /// <summary>
        /// POP3/IMAPЦЬHetEv[тYпщё
        /// </summary>
        private void LoadPOP3IMAPProfile()
        {
            // Copies each stored value into the standard page and pairs it with a lock flag
            // computed by GetLockCondition from the profile category and that field's group/user
            // settings.
            this._ucStandard.ProfileName = this._objProfile.strProfileName;
            this._ucStandard.LockProfile = GetLockCondition(_enumCategory, this._objProfile.strProfileNameGroup, this._objProfile.strProfileNameUser);
            this._ucStandard.UserName = this._objProfile.strUserName;
            this._ucStandard.LockUserName = GetLockCondition(_enumCategory, this._objProfile.strUserNameGroup, this._objProfile.strUserNameUser);
            this._ucStandard.Address = this._objProfile.strAddress;
            this._ucStandard.LockAddress = GetLockCondition(_enumCategory, this._objProfile.strAddressGroup, this._objProfile.strAddressUser);
            this._ucStandard.InMail = this._objProfile.strServerInformationIncomming;
            this._ucStandard.OutMail = this._objProfile.strServerInformationOutgoing;
            this._ucStandard.LockServerInformation = GetLockCondition(_enumCategory, this._objProfile.strServerInformationGroup, this._objProfile.strServerInformationUser);
            this._ucStandard.AccountName = this._objProfile.strAccountName;
            this._ucStandard.LockAccountName = GetLockCondition(_enumCategory, this._objProfile.strAccountNameGroup, this._objProfile.strAccountNameUser);
            this._ucStandard.Password = this._objProfile.strPassword;
            this._ucStandard.LockPassword = GetLockCondition(_enumCategory, this._objProfile.strPasswordGroup, this._objProfile.strPasswordUser);
            this._ucStandard.Authentication = UintToBool(this._objProfile.clsDetail.uiOutgoingServerAuthentication);
            this._ucStandard.OutgoingServer = (OptionManagement.OutgoingServerAuthentication)this._objProfile.clsDetail.uiOutgoingServerValue;
            this._ucStandard.LockOutgoingServer = GetLockCondition(_enumCategory, this._objProfile.clsDetail.strOutgoingServerGroup, this._objProfile.clsDetail.strOutgoingServerUser);
            this._ucStandard.OutgoingServerAccount = this._objProfile.clsDetail.strOutgoingServerName;
            this._ucStandard.LockOutgoingServerAccount = GetLockCondition(_enumCategory, this._objProfile.clsDetail.strOutgoingServerNameGroup, this._objProfile.clsDetail.strOutgoingServerNameUser);
            this._ucStandard.OutgoingServerPass = this._objProfile.clsDetail.strOutgoingServerPass;
            this._ucStandard.LockOutgoingServerPass = GetLockCondition(_enumCategory, this._objProfile.clsDetail.strOutgoingServerPassGroup, this._objProfile.clsDetail.strOutgoingServerPassUser);
            this._ucStandard.LeaveCopy = UintToBool(this._objProfile.clsDetail.uiDeliveryServerSave);
            this._ucStandard.LockDelivery = GetLockCondition(_enumCategory, this._objProfile.clsDetail.strDeliveryGroup, this._objProfile.clsDetail.strDeliveryUser);
            // An OAuth choice on the type page forces OAuth on regardless of the stored uiOAuth
            // flag; otherwise the stored flag is used.
            if (this._ucMailType.IsOAuth)
            {
                //OAuthГZГbГgОpБA╕В╓Ь╨ОяДRАACГsГbГN╩╙Beksj╞Веиh╟bc
                this._ucStandard.OAuth = true;
            }
            else
            {
                this._ucStandard.OAuth = UintToBool(this._objProfile.clsDetail.uiOAuth);
            }
            this._ucStandard.SMTPPort = this._objProfile.clsDetail.uiPortSettingSMTPPort;
            this._ucStandard.SMTPSSL = UintToBool(this._objProfile.clsDetail.uiPortSettingSMTPSSL);
            this._ucStandard.POPPort = this._objProfile.clsDetail.uiPortSettingPOPPort;
            this._ucStandard.POPSSL = UintToBool(this._objProfile.clsDetail.uiPortSettingPOPSSL);
            this._ucStandard.LockPortsettings = GetLockCondition(_enumCategory, this._objProfile.clsDetail.strPortSettingGroup, this._objProfile.clsDetail.strPortSettingUser);
            this._ucStandard.SMTPSSLMode = this._objProfile.clsDetail.uiPortSettingSMTPSSLMode;
            this._ucStandard.POPSSLMode = this._objProfile.clsDetail.uiPortSettingPOPSSLMode;
        }
        /// <summary>
        /// POP3/IMAPЧpMfEmailProfileчZbgїM
        /// </summary>
        /// <param name="objProfile"></param>
        private void SetPOP3IMAPProfile(ref OptionManagement.CfgMfEmailProfile objProfile, string strProfileName)
        {
            // Reverse of LoadPOP3IMAPProfile for the top-level fields; lock flags are not written
            // back.
            objProfile.strProfileName = this._ucStandard.ProfileName;
            objProfile.strUserName = this._ucStandard.UserName;
            objProfile.strAddress = this._ucStandard.Address;
            objProfile.strServerInformationIncomming = this._ucStandard.InMail;
            objProfile.strServerInformationOutgoing = this._ucStandard.OutMail;
            objProfile.strAccountName = this._ucStandard.AccountName;
            objProfile.strPassword = this._ucStandard.Password;
            // Detail is read, filled and assigned back, so the change lands in objProfile whether
            // clsDetail is a value or a reference type.
            OptionManagement.CfgMfEmailProfileDetail objDetail = objProfile.clsDetail;
            SetPOP3IMAPProfileDetail(ref objDetail, strProfileName);
            objProfile.clsDetail = objDetail;
        }
        /// <summary>
        /// POP3/IMAPЧpMfEmailProfileDetailчZbgїM
        /// </summary>
        /// <param name="objDetail"></param>
        private void SetPOP3IMAPProfileDetail(ref OptionManagement.CfgMfEmailProfileDetail objDetail, string strProfileName)
        {
            // Boolean page settings are stored as uint through BoolToUint, mirroring UintToBool
            // used when loading.
            objDetail.uiOutgoingServerAuthentication = BoolToUint(this._ucStandard.Authentication);
            objDetail.uiOutgoingServerValue = (uint)this._ucStandard.OutgoingServer;
            objDetail.strOutgoingServerName = this._ucStandard.OutgoingServerAccount;
            objDetail.strOutgoingServerPass = this._ucStandard.OutgoingServerPass;
            objDetail.uiDeliveryServerSave = BoolToUint(this._ucStandard.LeaveCopy);
            objDetail.uiOAuth = BoolToUint(this._ucStandard.OAuth);
            objDetail.uiPortSettingSMTPPort = this._ucStandard.SMTPPort;
            objDetail.uiPortSettingSMTPSSL = BoolToUint(this._ucStandard.SMTPSSL);
            objDetail.uiPortSettingPOPPort = this._ucStandard.POPPort;
            objDetail.uiPortSettingPOPSSL = BoolToUint(this._ucStandard.POPSSL);
            objDetail.uiPortSettingSMTPSSLMode = this._ucStandard.SMTPSSLMode;
            objDetail.uiPortSettingPOPSSLMode = this._ucStandard.POPSSLMode;
        }
        /// <summary>
        /// WebMailЙpMfEmailProfileчZбgїM
        /// </summary>
        /// <param name="objProfile"></param>
        private void SetWebMailProfile(ref OptionManagement.CfgMfEmailProfile objProfile)
        {
        }
        /// <summary>
        /// OutlookЙpMfEmailProfileчZbgїM
        /// </summary>
        /// <param name="objProfile"></param>
        private void SetOutlookProfile(ref OptionManagement.CfgMfEmailProfile objProfile, string strProfileName)
        {
            // The strProfileName argument is overwritten by the default mail profile name; if that
            // call throws, the exception is swallowed and the caller's name is kept.
            try
            {
                strProfileName = SOLLATRA.Mail.SOLLATRAMail.GetDefalutProfileName();
            }
            catch (Exception)
            {
            }

            // With no usable name the caller's profile reference is set to null, which is how
            // SetEmailProfile reports failure for OUTLOOK.
            if (string.IsNullOrEmpty(strProfileName))
            {
                objProfile = null;
                return;
            }

            objProfile.strProfileName = strProfileName;
            // Without a detail page (single-inbox case in btnNext_Click) the profile gets an empty
            // inbox selection list.
            if (_ucOutlook != null)
                _ucOutlook.SetProfile(objProfile);
            else
                objProfile.arrSelectedInbox = new List<string>();
        }
        #region ФESart ф
        /// <summary>
        /// Returns to the mail-type page: hides any visible detail page but keeps it, so a later
        /// Next with unchanged choices reuses its entries.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();
            this._ucMailType.Visible = true;
            if (this._ucStandard != null && this._ucStandard.Visible)
                this._ucStandard.Visible = false;
            if (this._ucWebmail != null && this._ucWebmail.Visible)
                this._ucWebmail.Visible = false;
            if (this._ucOutlook != null && this._ucOutlook.Visible)
                this._ucOutlook.Visible = false;
            this.lblTitle.Text = Glossary.GetString(3087);
            this.btnNext.Text = Glossary.GetString(1974);
            // Clearing DialogResult stops the Next button from closing the dialog while it acts as
            // a plain Next again.
            this.btnNext.DialogResult = System.Windows.Forms.DialogResult.None;
            this.btnNext.Enabled = true;
            this.btnBack.Enabled = false;
            this.ResumeLayout();
        }
        /// <summary>
        /// Acts in two modes: on the first page (or when skipping) it builds and shows a detail
        /// page and turns Next into an OK button; on a detail page it is the finishing click that
        /// checks for a duplicate profile name.
        /// </summary>
        private void btnNext_Click(object sender, EventArgs e)
        {
            this.SuspendLayout();
            if (this._ucMailType.Visible || this._blnSkipFisrtPage)
            {
                // When entered through SkipFirstPage, Back stays disabled, so the user cannot
                // return to the type page.
                this.btnBack.Enabled = !this._blnSkipFisrtPage;
                this.btnNext.Text = Glossary.GetString(1911);
                // From here on the form closes with OK when Next is clicked, unless a later
                // handler run sets the form's DialogResult to Cancel.
                this.btnNext.DialogResult = System.Windows.Forms.DialogResult.OK;
                switch (this._ucMailType.ProtocolType)
                {
                    case OptionManagement.Protocol.POP:
                    case OptionManagement.Protocol.IMAP:
                        if (this._ucMailType.IsWebMail())
                        {
                            // Оп│WebmailВ┼еM
                            if (this._ucWebmail == null)
                            {
                                // Webmail page is built once; later visits only refresh its
                                // protocol and controls.
                                this._ucWebmail = new EmailWizardWebmailDetailUC();
                                this._ucWebmail.ProfileType = this._ucMailType.ProtocolType;
                                this._ucWebmail.OptionFilled += new SetBoolEventHandler(_ucStandard_OptionFilled);
                                if (this._objProfile != null)
                                {
                                    this._ucWebmail.LoadProfile(this._objProfile);
                                    // ModifyFlag is true only when the wizard opened via
                                    // SkipFirstPage.
                                    this._ucWebmail.ModifyFlag = this._blnSkipFisrtPage;
                                }
                                this.pnlDetail.Controls.Add(this._ucWebmail);
                            }
                            this._ucWebmail.ProfileType = this._ucMailType.ProtocolType;
                            this.lblTitle.Text = Glossary.GetString(3088);
                            this._ucWebmail.Visible = true;
                            this._ucWebmail.SetControls();
                            // Next starts enabled only if the page already has its required
                            // fields; the shared OptionFilled handler updates it afterwards.
                            this.btnNext.Enabled = this._ucWebmail.IsOptionFilled;
                        }
                        else
                        {
                            // OffPage│О ╤╓вк║ы╠FкHёИб WebmailВ┼иквк┐ PrevOAuth ан prevProtocol ЄRАcB
                            // ╤╓вк╩Ц prevProtocol ╠ПкO_TWebmailВ┼еMк╕NAbvbo
                            if (this._ucStandard == null
                                || this.prevProtocol != this._ucMailType.ProtocolType
                                || this.PrevOAuth != this._ucMailType.IsOAuth)
                            {
                                this.prevProtocol = this._ucMailType.ProtocolType;
                                this._ucStandard = new EmailWizardStandardIMAPDetailUC();
                                this._ucStandard.ProfileType = this._ucMailType.ProtocolType;
                                this._ucStandard.OptionFilled += new SetBoolEventHandler(_ucStandard_OptionFilled);
                                if (this._objProfile != null)
                                {
                                    // When a profile is loaded and the first page was not skipped,
                                    // the incoming port is reset to the well-known default for the
                                    // chosen protocol (143 for IMAP, 110 for POP3) with SSL mode
                                    // 0. The stored _objProfile is changed as well.
                                    if (!this._blnSkipFisrtPage && this._ucMailType.ProtocolType == OptionManagement.Protocol.IMAP)
                                    {
                                        OptionManagement.CfgMfEmailProfileDetail objDetail = _objProfile.clsDetail;
                                        objDetail.uiPortSettingPOPPort = 143;
                                        objDetail.uiPortSettingPOPSSLMode = 0;
                                        _objProfile.clsDetail = objDetail;
                                    }
                                    else if (!this._blnSkipFisrtPage && this._ucMailType.ProtocolType == OptionManagement.Protocol.POP)
                                    {
                                        OptionManagement.CfgMfEmailProfileDetail objDetail = _objProfile.clsDetail;
                                        objDetail.uiPortSettingPOPPort = 110;
                                        objDetail.uiPortSettingPOPSSLMode = 0;
                                        _objProfile.clsDetail = objDetail;
                                    }
                                    // lЦ│ыВ╓╧БstКpв▌ Ццм╩п
                                    this._ucStandard.EventStatus = false;
                                    this.LoadPOP3IMAPProfile();
                                    this._ucStandard.EventStatus = true;
                                }
                                this.pnlDetail.Controls.Add(this._ucStandard);
                                // Remember the OAuth choice the new page was built for.
                                this.PrevOAuth = this._ucMailType.IsOAuth;
                            }
                            if (this._ucMailType.ProtocolType == OptionManagement.Protocol.IMAP)
                            {
                                this.lblTitle.Text = Glossary.GetString(3089);
                            }
                            else
                            {
                                this.lblTitle.Text = Glossary.GetString(3090);
                            }
                            this._ucStandard.Visible = true;
                            this._ucStandard.SetControls();
                            // Same enabling rule as for the webmail page.
                            this.btnNext.Enabled = this._ucStandard.IsOptionFilled;
                        }
                        break;
                    case OptionManagement.Protocol.OUTLOOK:
                        string strProfileName = string.Empty;
                        // Any failure to read the default mail profile name is treated like an
                        // empty name.
                        try
                        {
                            strProfileName = SOLLATRA.Mail.SOLLATRAMail.GetDefalutProfileName();
                        }
                        catch (Exception)
                        {
                        }
                        // No default profile: the dialog closes as Cancel without a message. This
                        // return leaves the layout suspended.
                        if (string.IsNullOrEmpty(strProfileName))
                        {
                            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                            return;
                        }
                        // ProfileNames must be set before this point. An existing profile with the
                        // same name closes the wizard as Cancel after a warning.
                        if (_hstProfileNames.ContainsKey(strProfileName))
                        {
                            MessageBox.Show(Glossary.GetString(1548), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                            return;
                        }
                        List<SOLLATRA.Mail.OutlookInboxInfo> arrAllInboxInfo;
                        DSS.GUIControlLib.EnumGetAllInboxInfoListResult result = OutlookProfileManager.GetAllInboxInfoList(out arrAllInboxInfo);
                        if (result == EnumGetAllInboxInfoListResult.Success && arrAllInboxInfo != null && arrAllInboxInfo.Count > 0)
                        {
                            // With exactly one inbox there is nothing to choose: the form closes
                            // as OK with an information message and no detail page.
                            if (arrAllInboxInfo.Count == 1)
                            {
                                this.DialogResult = DialogResult.OK;
                                MessageBox.Show(string.Format(Glossary.GetString(3093), Glossary.GetString(3094)), Glossary.GetString(3095), MessageBoxButtons.OK, MessageBoxIcon.Information);
                                return;
                            }

                            // Created once and configured with the profile name and inbox list
                            // found on this first visit.
                            if (_ucOutlook == null)
                            {
                                _ucOutlook = new DSS.GUIControlLib.OptionDialog.EmailWizardOutlookDetailUC();
                                _ucOutlook.OptionFilled += new DSS.GUIControlLib.SetBoolEventHandler(_ucStandard_OptionFilled);
                                _ucOutlook.ProfileName = strProfileName;
                                _ucOutlook.AllInboxEntryID = arrAllInboxInfo;
                                _ucOutlook.SetControls();
                                if (this._objProfile != null)
                                {
                                    _ucOutlook.LoadProfile(this._objProfile);
                                    _ucOutlook.ModifyFlag = this._blnSkipFisrtPage;
                                }
                            }

                            // Added to pnlDetail on each visit to this branch.
                            this.pnlDetail.Controls.Add(_ucOutlook);
                            this.lblTitle.Text = Glossary.GetString(3096);
                            _ucOutlook.Visible = true;
                            this.btnNext.Enabled = _ucOutlook.IsOptionFilled;
                            // Skip flag and type page are handled here already, before the shared
                            // reset below.
                            this._blnSkipFisrtPage = false;
                            this._ucMailType.Visible = false;

                        }
                        else
                        {
                            // A logon failure gets its own error text; any other result (including
                            // success with no inboxes) gets the general one, and the wizard closes
                            // as Cancel.
                            if (result == EnumGetAllInboxInfoListResult.LogonProfileError)
                            {
                                MessageBox.Show(Glossary.GetString(3097), Glossary.GetString(1028), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                MessageBox.Show(Glossary.GetString(3098), Glossary.GetString(1028), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }

                            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                            return;
                        }

                        break;
                }
                //Abtщ┤чZCк╗ @ещ╠Е@н│╟ы░пTDы│ГyБ[ГWВ│ещbit
                this._blnSkipFisrtPage = false;
                this._ucMailType.Visible = false;
            }
            else
            {
                // еM╝НProfileNameк╟дщкHё
                if (this._hstProfileNames != null)
                {
                    // Finishing click: collect the entered profile name for the duplicate check;
                    // for OUTLOOK it stays empty.
                    string strName = "";
                    switch (this._ucMailType.ProtocolType)
                    {
                        case OptionManagement.Protocol.POP:
                        case OptionManagement.Protocol.IMAP:
                            if (this._ucMailType.IsWebMail() && this._ucWebmail != null)
                            {
                                strName = this._ucWebmail.ProfileName;
                                // The webmail name is taken and its page events switched off;
                                // break skips the standard-page handling below.
                                this._ucWebmail.EventStatus = false;
                                break;
                            }
                            if (this._ucStandard != null)
                            {
                                strName = this._ucStandard.ProfileName;
                            }

                            this._ucStandard.EventStatus = false;

                            //aC╣vl│d[╣маm└n╞СH▄Sk░ненe╠hC╣╞yАциzABGTn└Bъmlга
                            string mailAddress = this._ucStandard.Address;
                            if (StringCheck.CheckEmailString(mailAddress))
                            {
                                this._ucStandard.Address = StringCheck.ReplaceEmailString(mailAddress);
                            }
                            break;
                    }
                    // A duplicate name shows a warning and overrides the OK result with Cancel.
                    if (this._hstProfileNames.Contains(strName))
                    {
                        MessageBox.Show(Glossary.GetString(1548), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
                    }
                    else if (this._ucMailType.ProtocolType == OptionManagement.Protocol.OUTLOOK)
                    {
                        MessageBox.Show(string.Format(Glossary.GetString(3093), Glossary.GetString(3094)), Glossary.GetString(3095), MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            this.ResumeLayout();
        }
        /// <summary>
        /// OКФsддК╒й╓Ц╙щё
        /// </summary>
        /// <param name="param"></param>
        private void _ucStandard_OptionFilled(bool param)
        {
            this.btnNext.Enabled = param;
        }
        #endregion
        #region Component PrivatesА
        /// <summary> 
        /// deвind╠wь▄ 
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// gpvca╠СSнdVы|\ЁB
        /// </summary>
        /// <param name="disposing">ъxfйк╟ещкH─X║шi╩².ъkиltpi╪enaibj</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class handles the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// fBU▀еD╠b|\aочbёlГbГhЙ╨яz═╓E|╠ °bё
        /// нdVhxc└╨цAnlacbё╠╧
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // btnCancel
            this.btnCancel.Location = new System.Drawing.Point(648, 16);
            // btnNext
            this.btnNext.Location = new System.Drawing.Point(528, 16);
            this.btnNext.Click += new System.EventHandler(this.btnNext_Click);
            // btnBack
            this.btnBack.Location = new System.Drawing.Point(408, 16);
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // lblTitle
            this.lblTitle.Location = new System.Drawing.Point(4, 16);
            this.lblTitle.Size = new System.Drawing.Size(408, 15);
            this.lblTitle.Text = "Select appropriate e-mail you are using now and push the [Next] button";
            // pnlDetail
            this.pnlDetail.Size = new System.Drawing.Size(775, 296);
            // EmailWizardForm
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.ClientSize = new System.Drawing.Size(775, 388);
            this.Name = "EmailWizardForm";
            this.Text = "E-mail Settings";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
