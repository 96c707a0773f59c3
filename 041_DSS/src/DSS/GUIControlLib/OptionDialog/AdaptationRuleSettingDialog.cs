/*
 * Lets the user edit one adaptation rule: an author ID plus either a destination folder or
 * automatic routing of items by email or FTP. Before showing it, the caller supplies the option
 * manager, the email and FTP profile lists and the existing rules, and may load a rule with
 * SetAdaptationRule; after OK, GetAdaptationRule builds a new rule detail from the controls and
 * the receiver lists held in fields. Each radio button and text change re-runs the enabling
 * helpers and CheckForLack, so the OK button tracks whether the required input for the chosen mode
 * is present. The Preset button opens an email address dialog or an FTP profile dialog and writes
 * the chosen receivers back into those fields and the read-only receiver box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Reflection;
using System.Windows.Forms;

using DSS.CommonGUILib;
using DSS.GUIResourceLib;
using DSS.GUIControlLib;
using DSS.UtilityLib;

using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class AdaptationRuleSettingDialog : DialogForm
    {
        #region property

        /// <summary>
        /// Used to fetch address lists and registered folders; must be set before the Preset or
        /// folder buttons are used.
        /// </summary>
        public IOptionManager OptionManager { get; set; }

        /// <summary>
        /// MailAddresses
        /// </summary>
        public ArrayList MailAddresses
        {
            // Overwritten each time an email profile is chosen, and again with the address book
            // returned by the address dialog.
            get { return this.mailAddressList; }
            set { this.mailAddressList = value; }
        }

        /// <summary>
        /// FTPProfiles
        /// </summary>
        public ArrayList FTPProfiles
        {
            // Handed to the FTP profile dialog as the list to choose from.
            set { this.ftpProfileList = value; }
        }

        /// <summary>
        /// ExistingRules
        /// </summary>
        public ArrayList ExistingRules
        {
            // Every rule in this list is checked by the OK handler for a repeated author ID or
            // destination folder, so it must be set before OK is pressed.
            set { this.existingAdaptationRules = value; }
        }

        /// <summary>
        /// ReceiverEmail
        /// </summary>
        public string ReceiverEmail
        {
            // Cached display text last built by CreateEmailReceiverText, not a live read of the
            // recipient lists.
            get { return this.receiverEmailAddress; }
        }

        /// <summary>
        /// ReceiverFTP
        /// </summary>
        public string ReceiverFTP
        {
            // Cached display text last built by CreateFTPReceiverText.
            get { return this.receiverFTPProfile; }
        }


        /// <summary>
        /// EmailProfileList
        /// </summary>
        public ArrayList EmailProfileList { private get; set; }

        /// <summary>
        /// SelectedEmailProfile
        /// </summary>
        public CfgMfEmailProfile SelectedEmailProfile { get; private set; }

        /// <summary>
        /// Member Variable
        /// </summary>
        private ArrayList ftpProfileList;
        /// <summary>
        /// Receiver lists hold option-side entries (CfgWfMailAddressInfo or CfgWfFTPInfo); they are
        /// replaced whole by SetAdaptationRule or by the Preset dialogs, never edited item by item.
        /// </summary>
        private ArrayList mailAddressList;
        private string mailSubject;
        private string mailBody;
        private string receiverEmailAddress;
        private string receiverFTPProfile;
        private ArrayList existingAdaptationRules;
        private ArrayList mailToReceiver = new ArrayList();
        private ArrayList mailCcReceiver = new ArrayList();
        private ArrayList mailBccReceiver = new ArrayList();
        private ArrayList ftpReceiver = new ArrayList();
        /// <summary>
        /// Profile ID the current email recipients belong to; -1 until a rule is loaded or a
        /// recipient list is built, and compared by IsSameProfile to decide whether to prefill the
        /// address dialog.
        /// </summary>
        private int mailProfileID = -1;

        #endregion

        #region constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public AdaptationRuleSettingDialog()
        {
            InitializeComponent();

            // Runs after InitializeComponent because it writes localized text into the controls
            // that call creates.
            this.SetControls();
        }

        #endregion

        #region method

        /// <summary>
        /// GetAdaptationRule
        /// </summary>
        /// <returns></returns>
        public CfgWfAdaptationRuleDetail GetAdaptationRule()
        {
            // Builds a fresh detail object each call; the receiver fields are assigned by
            // reference, so the returned rule shares the same ArrayList instances as this dialog.
            CfgWfAdaptationRuleDetail selectedRule = new CfgWfAdaptationRuleDetail();

            selectedRule.AuthorID = this.txbAuthorID.Text;
            // Anything other than the destination-folder radio counts as automatic routing, and
            // likewise anything other than email counts as FTP.
            if (this.rdbDestFolder.Checked)
            {
                selectedRule.RuleType = (uint)WfAdaptationRuleType.DestinationFolder;
            }
            else
            {
                selectedRule.RuleType = (uint)WfAdaptationRuleType.AutomaticRouting;
            }

            // Copied whatever the rule type, so a folder typed before switching to automatic
            // routing is still carried in the result.
            selectedRule.strDestinationFolder = this.txbDestinationFolder.Text;

            if (this.rdbEmail.Checked)
            {
                selectedRule.uiSendType = (uint)MailFTPSendType.Email;
            }
            else
            {
                selectedRule.uiSendType = (uint)MailFTPSendType.FTP;
            }

            selectedRule.arrMailToReceiver = this.mailToReceiver;
            selectedRule.arrMailCcReceiver = this.mailCcReceiver;
            selectedRule.arrMailBccReceiver = this.mailBccReceiver;
            selectedRule.strSubject = this.mailSubject;
            selectedRule.strBody = this.mailBody;

            selectedRule.arrFTPReceiver = this.ftpReceiver;

            return selectedRule;
        }
        
        /// <summary>
        /// SetAdaptationRule
        /// </summary>
        /// <param name="cfgWfAdaptationRuleDetail"></param>
        public void SetAdaptationRule(CfgWfAdaptationRuleDetail cfgWfAdaptationRuleDetail)
        {
            // Destination Folder
            this.txbAuthorID.Text = cfgWfAdaptationRuleDetail.AuthorID;
            // Setting Checked below raises the CheckedChanged handlers, which refresh enabling and
            // the OK button as the rule is loaded.
            this.txbDestinationFolder.Text = cfgWfAdaptationRuleDetail.strDestinationFolder;
            if (cfgWfAdaptationRuleDetail.RuleType == (uint)WfAdaptationRuleType.DestinationFolder)
            {
                this.rdbDestFolder.Checked = true;
            }
            else
            {
                this.rdbAutoSend.Checked = true;
            }

            // Recipient
            this.mailToReceiver = cfgWfAdaptationRuleDetail.arrMailToReceiver;
            this.mailCcReceiver = cfgWfAdaptationRuleDetail.arrMailCcReceiver;
            this.mailBccReceiver = cfgWfAdaptationRuleDetail.arrMailBccReceiver;
            // Taken from the rule first, but CreateEmailReceiverText on the following lines may
            // replace it with the profile of the first recipient in a non-empty list.
            this.mailProfileID = cfgWfAdaptationRuleDetail.GetEmailProfileID();
            this.mailSubject = cfgWfAdaptationRuleDetail.strSubject;
            this.mailBody = cfgWfAdaptationRuleDetail.strBody;
            // EmailProfileList should already be set here; otherwise GetProfileName finds no list
            // and the text is built without the profile-name prefix.
            this.receiverEmailAddress = this.CreateEmailReceiverText();

            this.ftpReceiver = cfgWfAdaptationRuleDetail.arrFTPReceiver;
            this.receiverFTPProfile = this.CreateFTPReceiverText();

            // The receiver box shows whichever cached text matches the send type, so only one of
            // the two receiver sets is ever visible.
            if (cfgWfAdaptationRuleDetail.uiSendType == (uint)MailFTPSendType.Email)
            {
                this.rdbEmail.Checked = true;
                this.txbReceiver.Text = this.receiverEmailAddress;
            }
            else
            {
                this.rdbFTP.Checked = true;
                this.txbReceiver.Text = this.receiverFTPProfile;
            }
        }

        /// <summary>
		/// Check for Missing Information
		/// </summary>
		/// <returns></returns>
        protected override bool CheckForLack()
        {
            // OK is allowed only when the author ID is filled in and the active mode has its
            // value; for example, automatic routing with an empty receiver box returns false even
            // if a destination folder is set.
            if (String.IsNullOrEmpty(this.txbAuthorID.Text))
            {
                return false;
            }

            if (this.rdbDestFolder.Checked)
            { // Destination Folder
                if (String.IsNullOrEmpty(this.txbDestinationFolder.Text))
                {
                    return false;
                }
            }

            if (this.rdbAutoSend.Checked)
            { // Automatic Routing
                // The receiver box is read-only, so it is filled only by the Preset dialogs or by
                // SetAdaptationRule.
                if (String.IsNullOrEmpty(this.txbReceiver.Text))
                {
                    return false;
                }
            }

            return true;
        }

        #endregion

        #region private method

		/// <summary>
		/// In this method, drawing of dialog items is executed.
		/// </summary>
        private void SetControls()
        {
            // this
            this.Text = Glossary.GetString(4264);

            // lblNote
            this.lblNote.Text = Glossary.GetString(4265);

            // lblAuthorID
            this.lblAuthorID.Text = Glossary.GetString(4266);

            // gpbAutomatic
            this.gpbAutomatic.Text = Glossary.GetString(4267);
            // Texts come from the shared glossary by numeric key; the receiver label is the
            // concatenation of two entries.
            this.rdbDestFolder.Text = Glossary.GetString(4268);
            this.btnDestinationFolder.Text = Glossary.GetString(3468);
            this.rdbAutoSend.Text = Glossary.GetString(4269);
            this.lblProtocol.Text = Glossary.GetString(4270);
            this.rdbEmail.Text = Glossary.GetString(1035);
            this.rdbFTP.Text = Glossary.GetString(4271);
            this.lblReceiver.Text = Glossary.GetString(4258) + Glossary.GetString(3481);
            this.btnPreset.Text = Glossary.GetString(4272);

            // btnOK
            this.btnOK.Text = Glossary.GetString(1110);
            // btnCancel
            this.btnCancel.Text = Glossary.GetString(1014);
        }


		/// <summary>
		/// In this method, the controls of Destination Folder are set.
		/// </summary>
        private void SetDestinationFolderControls()
        {
            // The folder box and browse button are usable only in destination-folder mode.
            this.btnDestinationFolder.Enabled = this.rdbDestFolder.Checked;
            this.txbDestinationFolder.Enabled = this.rdbDestFolder.Checked;
        }

		/// <summary>
		/// In this method, the controls of Automatic Routing are set.
		/// </summary>
        private void SetAutoSendFunctionControls()
        {
            // Disabling the panel also disables every control inside it, including the receiver
            // box and the Preset button.
            this.SetPresetButtonEnabled();
            this.rdbEmail.Enabled = this.rdbAutoSend.Checked;
            this.rdbFTP.Enabled = this.rdbAutoSend.Checked;
            this.pnlAutomaticRouting.Enabled = this.rdbAutoSend.Checked;
        }

        /// <summary>
        /// Set PresetButtonEnable Property
        /// </summary>
        private void SetPresetButtonEnabled()
        {
            // In email mode the Preset button needs at least one email profile to choose from; in
            // FTP mode it is always enabled while automatic routing is on.
            if (this.rdbAutoSend.Checked)
            {
                if (this.rdbEmail.Checked)
                {
                    if ((this.EmailProfileList != null) && (this.EmailProfileList.Count > 0))
                    {
                        this.btnPreset.Enabled = true;
                    }
                    else
                    {
                        this.btnPreset.Enabled = false;
                    }
                }
                else
                {
                    this.btnPreset.Enabled = true;
                }
            }
            else
            {
                this.btnPreset.Enabled = false;
            }
        }

        /// <summary>
        /// Set Receiver Controls for Email
        /// </summary>
        private void SetReceiverControlsForEmail()
        {
            // Both radio handlers run on every switch, but only the one whose radio is now checked
            // changes the button caption and receiver text.
            if (this.rdbEmail.Checked)
            {
                this.btnPreset.Text = Glossary.GetString(4272);
                this.txbReceiver.Text = this.receiverEmailAddress;
            }
        }

        /// <summary>
        /// Set Receiver Controls for FTP
        /// </summary>
        private void SetReceiverControlsForFTP()
        {
            if (this.rdbFTP.Checked)
            {
                // Same caption switch as the email branch, with the FTP wording and cached FTP
                // receiver text.
                this.btnPreset.Text = Glossary.GetString(4273);
                this.txbReceiver.Text = this.receiverFTPProfile;
            }
        }

        /// <summary>
        /// Set OK ButtonEnable Property
        /// </summary>
        private void SetOKButtonEnableProperty()
        {
            // Single point that ties the OK button to CheckForLack; every handler that can change
            // required input calls it.
            this.btnOK.Enabled = this.CheckForLack();
        }

        /// <summary>
        /// Select EmailProfile
        /// </summary>
        /// <returns></returns>
        private CfgMfEmailProfile SelectEmailProfile()
        {
            // A null list is logged and treated like a cancelled choice.
            if (this.EmailProfileList == null)
            {
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "this.emailProfileList is null");
                return null;
            }

            // With exactly one profile it is used directly without showing the selection dialog;
            // an empty list still opens the dialog.
            if (this.EmailProfileList.Count == 1)
            {
                return (CfgMfEmailProfile)this.EmailProfileList[0];
            }

            CfgMfEmailProfile profile = null;

            using (EmailProfileSelectDialog emailProfileSelectDlg = new EmailProfileSelectDialog())
            {
                emailProfileSelectDlg.EmailProfiles = this.EmailProfileList;
                emailProfileSelectDlg.StartPosition = FormStartPosition.CenterParent;
                // Any result other than OK leaves profile null, which the caller treats as no
                // selection.
                if (emailProfileSelectDlg.ShowDialog() == DialogResult.OK)
                {
                    profile = emailProfileSelectDlg.UseEmailProfile;
                }
            }
            return profile;
        }

        /// <summary>
        /// Select E-mail Address
        /// </summary>
        private void SelectReceiverEmailAddress()
        {
            try
            {
                // Stored on the public property so the caller can read which profile the
                // recipients were chosen under.
                this.SelectedEmailProfile = this.SelectEmailProfile();

                if (this.SelectedEmailProfile == null)
                {
                    // With no profile the Preset button state is recomputed and nothing else
                    // changes.
                    this.SetPresetButtonEnabled();
                    return;
                }

                ArrayList mailList;
                // The address book shown in the next dialog is the one belonging to the chosen
                // profile.
                EmailAddressManager.GetEmailAddressList(this.OptionManager, this.SelectedEmailProfile, out mailList);
                this.MailAddresses = mailList;

                using (SendEmailDialog selectEmailAddressDlg = new SendEmailDialog())
                {
                    // Address Book
                    selectEmailAddressDlg.EnableListView = true;
                    selectEmailAddressDlg.EnableListView = false;
                    selectEmailAddressDlg.AddressList = this.mailAddressList;
                    if (this.EmailProfileList != null)
                    {
                        selectEmailAddressDlg.MailProtocol = (Protocol)this.SelectedEmailProfile.uiProtocol;
                    }

                    selectEmailAddressDlg.EmailProfile = this.SelectedEmailProfile;

                    // Existing To, Cc, Bcc, subject and body are prefilled only when the chosen
                    // profile matches the one the current recipients came from; a different
                    // profile opens the dialog blank.
                    if (this.IsSameProfile(this.SelectedEmailProfile))
                    {
                        EMailAddressList convToList;
                        EMailAddressConverter.ConvertEMailAddressListFromOption(this.mailToReceiver, out convToList);
                        EMailAddressList convCcList;
                        EMailAddressConverter.ConvertEMailAddressListFromOption(this.mailCcReceiver, out convCcList);
                        EMailAddressList convBccList;
                        EMailAddressConverter.ConvertEMailAddressListFromOption(this.mailBccReceiver, out convBccList);
                        selectEmailAddressDlg.ToAddressList = convToList;
                        // The display strings for each field are built from the converted address
                        // lists as comma-separated names.
                        selectEmailAddressDlg.ToData = selectEmailAddressDlg.ToAddressList.NameCSV();
                        selectEmailAddressDlg.CCAddressList = convCcList;
                        selectEmailAddressDlg.CCData = selectEmailAddressDlg.CCAddressList.NameCSV();
                        selectEmailAddressDlg.BCCAddressList = convBccList;
                        selectEmailAddressDlg.BCCData = selectEmailAddressDlg.BCCAddressList.NameCSV();
                        selectEmailAddressDlg.Subject = this.mailSubject;
                        selectEmailAddressDlg.Note = this.mailBody;
                    }


                    if (selectEmailAddressDlg.ShowDialog() == DialogResult.OK)
                    {
                        ArrayList mailToList, mailCCList, mailBCCList;
                        // Converts the dialog's address lists back to the option-side form before
                        // storing them in the fields.
                        EMailAddressConverter.ConvertEMailAddressListFromFileOperation(selectEmailAddressDlg.ToAddressList, out mailToList);
                        EMailAddressConverter.ConvertEMailAddressListFromFileOperation(selectEmailAddressDlg.CCAddressList, out mailCCList);
                        EMailAddressConverter.ConvertEMailAddressListFromFileOperation(selectEmailAddressDlg.BCCAddressList, out mailBCCList);

                        this.mailToReceiver = mailToList;
                        this.mailCcReceiver = mailCCList;
                        this.mailBccReceiver = mailBCCList;
                        this.mailSubject = selectEmailAddressDlg.Subject;
                        this.mailBody = selectEmailAddressDlg.Note;

                        // Rebuilding the text also refreshes mailProfileID from the first
                        // recipient entry of the new lists.
                        this.receiverEmailAddress = CreateEmailReceiverText();
                        this.txbReceiver.Text = this.receiverEmailAddress;
                    }
                    // Taken back whether the dialog was confirmed or cancelled, so address book
                    // edits made in the dialog are kept either way.
                    this.mailAddressList = selectEmailAddressDlg.AddressList;
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Select FTP Profile
        /// </summary>
        private void SelectReceiverFTPProfile()
        {
            try
            {
                using (FTPProfilesDialog selectFTPProfileDlg = new FTPProfilesDialog())
                {
                    // Multi-select is on and the current receiver text is passed in as the
                    // preselected name.
                    selectFTPProfileDlg.FTPProfiles = this.ftpProfileList;
                    selectFTPProfileDlg.MultiSelect = true;
                    selectFTPProfileDlg.SelectedProfileName = this.txbReceiver.Text;

                    if (selectFTPProfileDlg.ShowDialog() == DialogResult.OK)
                    {
                        ArrayList convProfileList = new ArrayList();

                        // Each selected profile becomes a CfgWfFTPInfo carrying its address, name
                        // and ID; on cancel the previous list is kept.
                        foreach (CfgMfFTPProfile profile in selectFTPProfileDlg.SelectedProfile)
                        {
                            CfgWfFTPInfo convFTPInfo = new CfgWfFTPInfo();

                            convFTPInfo.strAddress = profile.strServerInformationAddress;
                            convFTPInfo.strName = profile.strProfileName;
                            convFTPInfo.uiProfile = profile.uiProfileId;

                            convProfileList.Add(convFTPInfo);
                        }
                        this.ftpReceiver = convProfileList;

                        this.receiverFTPProfile = this.CreateFTPReceiverText();
                        this.txbReceiver.Text = this.receiverFTPProfile;
                    }
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Create Email Receiver Text
        /// </summary>
        /// <returns></returns>
        private string CreateEmailReceiverText()
        {
            // Index order fixes the label and output order: To, then Cc, then Bcc.
            ArrayList[] arrayArray = new ArrayList[] { 
                                                this.mailToReceiver, 
                                                this.mailCcReceiver, 
                                                this.mailBccReceiver
                                            };
            List<string> allReceiverList = new List<string>();

            for (int i = 0; i < arrayArray.Length; i++)
            {
                // Null or empty lists add nothing, so a rule with only Bcc recipients produces a
                // single labelled group.
                if ((arrayArray[i] != null) && (arrayArray[i].Count >= 1))
                {
                    string receiverType = String.Empty;
                    switch (i)
                    {
                        case 0: receiverType = Glossary.GetString(1151); break;
                        case 1: receiverType = Glossary.GetString(1148); break;
                        case 2: receiverType = Glossary.GetString(1147); break;
                    }

                    CfgWfMailAddressInfo cfgWfMailAddressInfo = arrayArray[i][0] as CfgWfMailAddressInfo;
                    if (cfgWfMailAddressInfo != null)
                    {
                        // Taken from the first entry of each non-empty list, so when several lists
                        // are filled the last one processed sets the ID.
                        this.mailProfileID = (int)cfgWfMailAddressInfo.uiProfile;
                    }
                    string receiverText = this.ConnectReceiverText(arrayArray[i]);

                    receiverText = String.Format("{0}:{1}", receiverType, receiverText);
                    allReceiverList.Add(receiverText);
                }
            }

            // Example: To holding A and B, empty Cc and Bcc holding C give "To:A, B; Bcc:C" with
            // glossary labels, then "<Office> To:A, B; Bcc:C" if the matching profile is named
            // Office.
            string receivers = String.Join("; ", allReceiverList.ToArray());
            string profileName = this.GetProfileName(this.EmailProfileList, this.mailProfileID);
            string emailReceiverText;

            if (String.IsNullOrEmpty(profileName))
            {
                emailReceiverText = receivers;
            }
            else
            {
                emailReceiverText = String.Format("<{0}> {1}", profileName, receivers);
            }

            return emailReceiverText;
        }

        /// <summary>
        /// Create FTP Receiver Text
        /// </summary>
        /// <returns></returns>
        private string CreateFTPReceiverText()
        {
            // Reads Count directly, so ftpReceiver is expected to be non-null; the field
            // initializer supplies an empty list until it is replaced.
            string ftpReceiverText = String.Empty;

            if (this.ftpReceiver.Count > 0)
            {
                 ftpReceiverText = this.ConnectReceiverText(this.ftpReceiver);
            }
            return ftpReceiverText;
        }

        /// <summary>
        /// Connect Receiver Text
        /// </summary>
        /// <param name="receiverList"></param>
        /// <returns></returns>
        private string ConnectReceiverText(ArrayList receiverList)
        {
            List<string> receiverArray = new List<string>();

            // Entries of any other type are skipped; names are joined with ", " in list order.
            foreach (object receiver in receiverList)
            {
                CfgWfMailAddressInfo mailReceiver = receiver as CfgWfMailAddressInfo;
                CfgWfFTPInfo ftpReceiver = receiver as CfgWfFTPInfo;

                if (mailReceiver != null)
                {
                    receiverArray.Add(mailReceiver.strName);
                }

                if (ftpReceiver != null)
                {
                    receiverArray.Add(ftpReceiver.strName);
                }
            }

            return String.Join(", ", receiverArray.ToArray());
        }

        /// <summary>
        /// Get Profile Name
        /// </summary>
        /// <param name="mailProfileList"></param>
        /// <param name="profileID"></param>
        /// <returns></returns>
        private string GetProfileName(ArrayList mailProfileList, int profileID)
        {
            // A null list is logged and yields an empty name, which makes the caller omit the
            // profile prefix.
            if (mailProfileList == null)
            {
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "mailProfileList is null");
                return String.Empty;
            }

            // Returns the first profile whose ID matches, or an empty string if none does,
            // including when profileID is still -1.
            foreach (CfgMfEmailProfile profile in mailProfileList)
            {
                if (profile.uiProfileId == profileID)
                {
                    return profile.strProfileName;
                }
            }

            return String.Empty;
        }

        /// <summary>
        /// Is Same Profile
        /// </summary>
        /// <param name="profile"></param>
        /// <returns></returns>
        private bool IsSameProfile(CfgMfEmailProfile profile)
        {
            if (profile == null)
            {
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "profile is null");
                return false;
            }

            // True only when the chosen profile is the one the stored recipients belong to.
            if (profile.uiProfileId == this.mailProfileID)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Is Registered as Folder Path
        /// </summary>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        private bool IsRegisteredFolderPath(string folderPath)
        {
            ArrayList cfgFDFolderList;
            // A null folder list means nothing is registered, so any path is accepted.
            this.OptionManager.GetCfgFdFolderList(out cfgFDFolderList);
            if (cfgFDFolderList == null)
            {
                return false;
            }

            foreach (CfgFdFolder folder in cfgFDFolderList)
            {
                if (!String.IsNullOrEmpty(folder.strPath))
                {
                    // Each registered path is passed through the option manager's A2D before
                    // comparison; entries with an empty path are skipped.
                    string name = this.OptionManager.A2D(folder.strPath);
                    // A choice is rejected if it equals a registered folder, lies inside one, or
                    // contains one; for example, with D:\Share registered, D:\Share\In and D:\ are
                    // both rejected.
                    if (folderPath.Equals(name))
                    {
                        return true;
                    }

                    if (this.IsBelongToParentFolder(folderPath, name))
                    {
                        return true;
                    }

                    if (this.IsBelongToParentFolder(name, folderPath))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Is Belong to Parent Folder
        /// </summary>
        /// <param name="parentFolder"></param>
        /// <param name="folderPath"></param>
        /// <returns></returns>
        private bool IsBelongToParentFolder(string parentFolder, string folderPath)
        {
            // A parent must be strictly shorter than the path it contains, so equal paths return
            // false here and are handled by the caller's equality check.
            if (parentFolder.Length >= folderPath.Length)
            {
                return false;
            }

            // Segment counts are compared rather than string prefixes, so C:\Dat does not count as
            // the parent of C:\Data\x.
            string[] levelPath = parentFolder.Split(Path.DirectorySeparatorChar);
            string[] levelFolder = folderPath.Split(Path.DirectorySeparatorChar);
            int pathNum = levelFolder.Length;
            string workPath = folderPath;
            // Strips the last segment until the path has no more segments than the parent; for
            // C:\Data and C:\Data\Sub\X it trims to C:\Data\Sub, then C:\Data.
            while (levelPath.Length < pathNum)
            {
                workPath = workPath.Substring(0, workPath.LastIndexOf(Path.DirectorySeparatorChar));
                pathNum = workPath.Split(Path.DirectorySeparatorChar).Length;
            }

            // Comparison is exact and case-sensitive.
            if (parentFolder.Equals(workPath))
            {
                return true;
            }

            // A parent ending in a separator, such as C:\, splits into a drive part and an empty
            // segment; it then contains any longer path whose first segment is the same drive, for
            // example C:\Data.
            if ((parentFolder[parentFolder.Length - 1] == Path.DirectorySeparatorChar) &&
                (levelPath[0].Equals(levelFolder[0])))
            {
                return true;
            }
            return false;
        }

        #endregion

        #region event method

        /// <summary>
        /// Cancel Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            try
            {
                // The Cancel button also has DialogResult Cancel set in the designer, so the form
                // closes even without this line.
                this.DialogResult = DialogResult.Cancel;
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// OK Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOK_Click(object sender, EventArgs e)
        {
            // OK has no DialogResult in the designer, so the dialog closes only when this handler
            // sets it; each early return keeps it open.
            try
            {
                string selectedAuthorID = this.txbAuthorID.Text;
                // A repeated author ID is a hard stop: a warning is shown and the dialog stays
                // open.
                foreach (CfgWfAdaptationRuleDetail rule in this.existingAdaptationRules)
                {
                    if (selectedAuthorID.Equals(rule.AuthorID))
                    {
                        MessageBox.Show(Glossary.GetString(4275), Glossary.GetString(4264), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        return;
                    }
                }

                if (this.rdbDestFolder.Checked)
                {
                    string destinationFolder = this.txbDestinationFolder.Text;
                    // A repeated destination folder only asks for confirmation; Yes accepts it and
                    // stops checking further rules, No keeps the dialog open.
                    foreach (CfgWfAdaptationRuleDetail rule in existingAdaptationRules)
                    {
                        if (!String.IsNullOrEmpty(destinationFolder) && destinationFolder.Equals(rule.strDestinationFolder))
                        {
                            string message = Glossary.GetString(4276) + Environment.NewLine + Glossary.GetString(4277);
                            if (MessageBox.Show(message, Glossary.GetString(4264), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
                            {
                                return;
                            }
                            break;
                        }
                    }
                }

                this.DialogResult = DialogResult.OK;
                // The change notification goes through the UtilDataManager instance's option
                // manager, not the OptionManager property, and fires before ShowDialog returns to
                // the caller.
                UtilDataManager.GetInstance().OptionManager.AdaptationRoutingRuleChangedNotify();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// RdbDestFolder Checked Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbDestFolder_checkedChanged(object sender, EventArgs e)
        {
            try
            {
                // Both radio buttons sit in the same group box, so switching mode raises this
                // handler and the auto-send one; each refreshes its own controls.
                this.SetDestinationFolderControls();
                this.SetOKButtonEnableProperty();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// RdbAutoSend Checked Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbAutoSend_checkedChanged(object sender, EventArgs e)
        {
            try
            {
                // Refreshes the routing panel, protocol radios and Preset button for the new mode.
                this.SetAutoSendFunctionControls();
                this.SetOKButtonEnableProperty();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// rdbEmail Checked Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbEmail_checkedChanged(object sender, EventArgs e)
        {
            try
            {
                // Email and FTP share a panel, so both handlers run on a protocol switch; only
                // this one's checked branch rewrites the receiver text.
                this.SetReceiverControlsForEmail();
                this.SetOKButtonEnableProperty();
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// rdbFTP Checked Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rdbFTP_checkedChanged(object sender, EventArgs e)
        {
            try
            {
                this.SetReceiverControlsForFTP();
                this.SetOKButtonEnableProperty();
                // Preset enabling is refreshed here only; because this handler also runs when
                // email becomes checked, it covers both directions of a protocol switch.
                this.SetPresetButtonEnabled();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// txbAuthorID Changed
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txbAuthorID_TextChanged(object sender, EventArgs e)
        {
            try
            {
                // The check returns a possibly corrected string with a caret position and
                // selection length to restore.
                StringCheck.CheckStringResult f_rslt = StringCheck.CheckVer3AuthorIDString(this.txbAuthorID.Text, this.txbAuthorID.SelectionStart);

                // Text is written back only when it changed, because assigning Text raises this
                // handler again; the second pass finds no difference and stops.
                if (f_rslt.resultCheckStr.CompareTo(this.txbAuthorID.Text) != 0)
                {
                    this.txbAuthorID.Text = f_rslt.resultCheckStr;
                    this.txbAuthorID.SelectionStart = f_rslt.resultSelectStart;
                    this.txbAuthorID.SelectionLength = f_rslt.resultSelectLen;
                }
                this.SetOKButtonEnableProperty();
            }
            catch (Exception)
            {
            }
        }
        

        /// <summary>
        /// Destination Folder Select Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDestinationFolder_Click(object sender, EventArgs e)
        {
            try
            {
                //Choose the destination folder.
                using(FolderBrowserDialog folderDlg = new FolderBrowserDialog())
                {
                    folderDlg.Description = Glossary.GetString(4296);

                    // Starts from the current folder when it still exists, otherwise from the
                    // desktop root.
                    if (Directory.Exists(this.txbDestinationFolder.Text))
                    {
                        folderDlg.SelectedPath = this.txbDestinationFolder.Text;
                    }
                    else
                    {
                        folderDlg.RootFolder = Environment.SpecialFolder.Desktop;
                    }

                    bool isLoop = true;
                    // Keeps reopening the browser after a rejected choice until an acceptable
                    // folder is picked or the user cancels.
                    while (isLoop)
                    {
                        if (folderDlg.ShowDialog() == DialogResult.OK)
                        {
                            string folderPath = folderDlg.SelectedPath;

                            // Folders overlapping a registered folder in either direction are
                            // refused with an error message.
                            if (IsRegisteredFolderPath(folderPath))
                            {
                                MessageBox.Show(Glossary.GetString(4274), Glossary.GetString(1038), MessageBoxButtons.OK, MessageBoxIcon.Error);
                            }
                            else
                            {
                                try
                                {
                                    // Assigning here raises txbDestFolder_textChanged, which
                                    // updates the OK button; the folder box is read-only, so this
                                    // is the only place the user can change it.
                                    this.txbDestinationFolder.Text = folderPath;
                                }
                                catch (Exception)
                                {
                                }
                                isLoop = false;
                            }
                        }
                        else
                        {
                            isLoop = false;
                        }
                    }
                }
                // Rechecked after the loop in case the browser was cancelled without a change.
                this.SetOKButtonEnableProperty();

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Preset Button Click
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnPreset_Click(object sender, EventArgs e)
        {
            try
            {
                // The protocol radio decides which picker opens; the OK state is rechecked
                // afterwards since the receiver text may now be filled or unchanged.
                if (this.rdbEmail.Checked)
                {
                    this.SelectReceiverEmailAddress();
                }
                else
                {
                    this.SelectReceiverFTPProfile();
                }

                this.SetOKButtonEnableProperty();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Keeps the OK button in step with the folder box, including when SetAdaptationRule fills
        /// it.
        /// </summary>
        private void txbDestFolder_textChanged(object sender, EventArgs e)
        {
            try
            {
                this.SetOKButtonEnableProperty();
            }
            catch (Exception)
            {
            }
        }
        
        /// <summary>
        /// Brings all controls into line with the state set before the form is shown, whether from
        /// designer defaults or from SetAdaptationRule.
        /// </summary>
        private void AdaptationRuleSettingDialogForm_Load(object sender, EventArgs e)
        {
            try
            {
                this.SetDestinationFolderControls();

                this.SetAutoSendFunctionControls();

                // Both receiver helpers are called, but only the one for the checked protocol
                // writes the button caption and receiver text.
                this.SetReceiverControlsForEmail();

                this.SetReceiverControlsForFTP();

                // Runs last so the OK state reflects the enabling and receiver text set by the
                // calls above.
                this.SetOKButtonEnableProperty();
            }
            catch (Exception)
            {
            }
        }
        #endregion
    }
}
