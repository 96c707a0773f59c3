/*
 * Edits one document routing rule: who sends the dictation (an email address or an FTP profile),
 * which folder it lands in, and, optionally, who automatically receives the transcribed document
 * (the dictation sender itself, or alternate email To/Cc/Bcc addresses or FTP profiles). The
 * caller fills the dialog through the setters and SetRoutingRule before showing it, and reads the
 * result back with GetRoutingRule after OK. Text boxes hold only display strings, while private
 * fields hold the structured sender and receiver objects that GetRoutingRule returns. Load
 * connects to an address book when the default email profile uses MAPI or Notes, and FormClosed
 * disconnects it. OK refuses to close when another rule in the existing routing list has the same
 * sender name and type.
 */
namespace DSS.GUIControlLib.OptionDialog
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.IO;
    using System.Windows.Forms;
    using DSS.CommonGUILib;
    using DSS.FolderLib;
    using DSS.GUIResourceLib;
    using SOLLATRA.Mail;
    using OptionManagement;
    using Label = System.Windows.Forms.Label;
    using SOLLATRA.GUIControlLib.OptionDialog;
    using EnumDSSMailResult = SOLLATRA.Mail.EnumSOLLATRAMailResult;

    /// <summary>
    /// This class is used to create routing rule for WF Dictation.
    /// It will allow user to select profiles of Mail or FTP.
    /// </summary>
    public class RoutingDialog : DialogForm
    {
        #region Nested Types

        /// <summary>
        /// This enum represents the 2 protocols used in sending document.
        /// </summary>
        public enum Protocol
        {
            /// <summary>
            /// SMTP protocol.
            /// </summary>
            Email,

            /// <summary>
            /// FTP protocol.
            /// </summary>
            FTP
        }

        /// <summary>
        /// This enum represents the 2 receivers used in document routing.
        /// </summary>
        public enum Receiver
        {
            /// <summary>
            /// Receiver of dictation.
            /// </summary>
            DictationSender,

            /// <summary>
            /// Receiver of other location.
            /// </summary>
            AlternateAddressLocation
        }
        #endregion

        #region Fields

        /// <summary>
        /// Folder List used to create the folder tree in WF dictation.
        /// </summary>
        private ArrayList _arrFolderList;
        /// <summary>
        /// Passed unchanged to the folder selection dialog; callers can replace it through the
        /// SettingType setter before the folder button is clicked.
        /// </summary>
        private DSSFolderSelectDialog.CalledSettingType settingType = DSSFolderSelectDialog.CalledSettingType.AutoClassification;

        /// <summary>
        /// Default Profiles for email.
        /// </summary>
        private CfgMfEmailProfile _objDefaultEmailProfile;

        /// <summary>
        /// List of FTP profiles.
        /// </summary>
        private ArrayList _arrFTPProfileList;

        /// <summary>
        /// List of email address.
        /// </summary>
        private ArrayList _arrMailAddressList;

        /// <summary>
        /// This field keeps the selected folder list(container).
        /// </summary>
        private string _enumFolderType;

        /// <summary>
        /// There are rules that were created by the user.
        /// Let's keep these rules in the memory.
        /// </summary>
        private ArrayList _arrExistRouting;

        /// <summary>
        /// Email address of Sender.
        /// </summary>
        private string _strSenderEmailAddress;

        /// <summary>
        /// FTP profile of Sender.
        /// </summary>
        private string _strSenderFTPProfile;

        /// <summary>
        /// Email address of receiver.
        /// </summary>
        private string _strReceiverEmailAddress;

        /// <summary>
        /// FTP profile of receiver.
        /// </summary>
        private string _strReceiverFTPProfile;

        /// <summary>
        /// Mail subject.
        /// </summary>
        private string _strMailSubject = string.Empty;

        /// <summary>
        /// Mail body.
        /// </summary>
        private string _strMailBody = string.Empty;

        /// <summary>
        /// True when the default email profile uses the MAPI or Notes address book protocol. It is
        /// set by ConnecteMapiMailServer and picks which branch SelectSenderEmailAddress takes.
        /// </summary>
        private bool _blnMapiProtocol;
        /// <summary>
        /// Address book object created in ConnecteMapiMailServer. It is null when there is no
        /// default profile, the protocol uses no address book, or the connect failed, and
        /// FormClosed disconnects and clears it.
        /// </summary>
        private SOLLATRA.Mail.IDSSMailShowAddressDlg _objTorleVik;
        /// <summary>
        /// Created empty after a successful address book connect. GetSelectedMailAddresses matches
        /// names against it and returns nothing while it is null.
        /// </summary>
        private SOLLATRA.Mail.MailAddresses _objMapiMailAddresses;

        /// <summary>
        /// Folder Object.
        /// </summary>
        private FolderReference folder;

        /// <summary>
        /// Display folder list.
        /// </summary>
        private List<FolderReference> displayFolders;

        /// <summary>
        /// Email connect result.
        /// </summary>
        private EnumDSSMailResult connectResult;

        #region SenderProperty
        /// <summary>
        /// Structured sender objects behind the Sender text box. Only the one matching the checked
        /// sender protocol is copied into the rule by GetRoutingRule.
        /// </summary>
        private CfgWfMailAddressInfo _objSenderMailAddressInfo;
        private CfgWfFTPInfo _objSenderFTPInfo;
        #endregion

        #region ReceiverProperty
        /// <summary>
        /// Receiver lists. The three mail lists hold CfgWfMailAddressInfo items and the FTP list
        /// holds CfgWfFTPInfo items. The constructor creates them empty so
        /// CreateDocumentReceiverText can count them before any rule is loaded.
        /// </summary>
        private ArrayList _arrMailToReceiver;
        private ArrayList _arrMailCcReceiver;
        private ArrayList _arrMailBccReceiver;
        private ArrayList _arrFTPInfoReceiver;
        #endregion
        #endregion

        #region Setter
        /// <summary>
        /// Set SettingType.
        /// </summary>
        public DSSFolderSelectDialog.CalledSettingType SettingType
        {
            set { settingType = value; }
        }

        /// <summary>
        /// List of folders.
        /// </summary>
        public ArrayList FolderList
        {
            set
            {
                // The displayed path is rebuilt from the current folder type string. That string
                // is the constructor default, or the rule's folder if SetRoutingRule ran first.
                this._arrFolderList = value;
                this.txtDestinationFolder.Text = OptionBaseForm.CreateFolderPath(this._enumFolderType);
            }
        }

        /// <summary>
        /// Default Profiles for email.
        /// </summary>
        public CfgMfEmailProfile DefaultEmailProfile
        {
            set
            {
                this._objDefaultEmailProfile = value;
                // The browse buttons start disabled in the designer. This setter only enables
                // them, so a null profile leaves them disabled, and it never disables them again.
                if (this._objDefaultEmailProfile != null)
                {
                    this.btnDictationSender.Enabled = true;
                    this.btnTranscrbe.Enabled = true;
                }
            }
        }

        /// <summary>
        /// FTP profile list.
        /// </summary>
        public ArrayList FTPProfiles
        {
            set { this._arrFTPProfileList = value; }
        }
        #endregion

        #region Property
        /// <summary>
        /// Mail address list.
        /// </summary>
        public ArrayList MailAddress
        {
            get { return this._arrMailAddressList; }
            set { this._arrMailAddressList = value; }
        }

        /// <summary>
        /// Get/Set Protocol used by Sender.
        /// </summary>
        public Protocol SenderProtocol
        {
            get
            {
                // Email is reported whenever the email radio is checked; any other state counts as
                // FTP.
                return (rbtDictationEmail.Checked == true) ? Protocol.Email : Protocol.FTP;
            }
            set
            {
                // Changing the email radio's checked state runs rbtDictationEmail_CheckedChanged.
                // That handler replaces the Sender text with the cached address or profile name,
                // so setting DictationSender before this property can be overwritten.
                if (value == Protocol.Email)
                {
                    rbtDictationEmail.Checked = true;
                    rbtDictationFTP.Checked = false;
                }
                else
                {
                    rbtDictationEmail.Checked = false;
                    rbtDictationFTP.Checked = true;
                }
            }
        }

        /// <summary>
        /// Get/Set Sender text.
        /// </summary>
        public string DictationSender
        {
            get { return this.txtSender.Text; }
            set { this.txtSender.Text = value; }
        }

        /// <summary>
        /// Get/Set destination folder text.
        /// </summary>
        public string DestinationFolder
        {
            get { return this.txtDestinationFolder.Text; }
            set { this.txtDestinationFolder.Text = value; }
        }

        /// <summary>
        /// Get/Set the rule using automatic document or not.
        /// </summary>
        public bool EnabledUseAutomaticDocument
        {
            get { return this.chkUseAutomatic.Checked; }
            set { this.chkUseAutomatic.Checked = value; }
        }

        /// <summary>
        /// Get/Set the document receiver.
        /// True = Same as dictation sender.
        /// False = Alternate Address Location.
        /// </summary>
        public Receiver DocumentReceiver
        {
            get
            {
                // The dictation-sender radio wins; any other state is reported as the alternate
                // location.
                return (rbtTranscribedDictation.Checked == true) ? Receiver.DictationSender : Receiver.AlternateAddressLocation;
            }
            set
            {
                // Changing the alternate radio's checked state runs
                // rbtTranscribedAlternate_CheckedChanged, which re-enables the address panel and
                // recomputes OK.
                if (value == Receiver.DictationSender)
                {
                    rbtTranscribedDictation.Checked = true;
                    rbtTranscribedAlternate.Checked = false;
                }
                else
                {
                    rbtTranscribedDictation.Checked = false;
                    rbtTranscribedAlternate.Checked = true;
                }
            }
        }

        /// <summary>
        /// Get/Set the protocol for alternate address location.
        /// </summary>
        public Protocol AlternateProtocol
        {
            get
            {
                // Email is reported whenever the automatic email radio is checked, otherwise FTP.
                return (rbtAutomaticEmail.Checked == true) ? Protocol.Email : Protocol.FTP;
            }
            set
            {
                // A change to the automatic email radio runs rbtAutomaticEmail_CheckedChanged.
                // That handler swaps the Receiver text to the cached email or FTP text and can
                // overwrite a value set earlier through AlternateReceiver.
                if (value == Protocol.Email)
                {
                    rbtAutomaticEmail.Checked = true;
                    rbtAutomaticFTP.Checked = false;
                }
                else
                {
                    rbtAutomaticEmail.Checked = false;
                    rbtAutomaticFTP.Checked = true;
                }
            }
        }

        /// <summary>
        /// Get/Set the alternate address location.
        /// </summary>
        public string AlternateReceiver
        {
            get { return this.txtReceiver.Text; }
            set { this.txtReceiver.Text = value; }
        }

        /// <summary>
        /// List of exist routing.
        /// </summary>
        public ArrayList ExistRouting { set { this._arrExistRouting = value; } }

        /// <summary>
        /// Get the selected folder.
        /// </summary>
        public FolderReference Folder
        {
            get { return folder; }
            set { folder = value; }
        }

        /// <summary>
        /// Set the display folder list.
        /// </summary>
        public List<FolderReference> DisplayFolders
        {
            set { displayFolders = value; }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public RoutingDialog()
        {
            // Designer setup runs first, so the controls exist before their captions are filled
            // in. The designer checks the email radios before their CheckedChanged handlers are
            // attached, so no handler runs during construction.
            this.InitializeComponent();
            this.InitializeUserComponent();

            // This folder type string is the starting value and is also what GetRoutingRule writes
            // when the destination text box is empty.
            this._enumFolderType = 110u.ToString(); //Default

            // Each sender and receiver holder starts as an empty object or list. This lets
            // GetRoutingRule and the text builders run on a fresh dialog without null checks.
            this._objSenderMailAddressInfo = new CfgWfMailAddressInfo();
            this._objSenderFTPInfo = new CfgWfFTPInfo();
            this._arrMailToReceiver = new ArrayList();
            this._arrMailCcReceiver = new ArrayList();
            this._arrMailBccReceiver = new ArrayList();
            this._arrFTPInfoReceiver = new ArrayList();
        }
        #endregion

        #region InitializeUserComponent (delcare)
        /// <summary>
        /// This function sets the component caption etc.
        /// </summary>
        private void InitializeUserComponent()
        {
            // The colon string from the glossary is appended to several captions, so every label
            // gets the same separator.
            string strColon = Glossary.GetString(3481);

            // All captions come from glossary entries keyed by number. The designer placeholder
            // texts are replaced here, and the sender and receiver button captions are replaced
            // again by the protocol radio handlers.
            this.Text = Glossary.GetString(1383);

            // Dictation rule
            this.grpSender.Text = Glossary.GetString(2548);
            this.lblSpecify.Text = Glossary.GetString(2551);
            this.lblProtocol.Text = Glossary.GetString(1384) + strColon;
            this.rbtDictationEmail.Text = Glossary.GetString(1035);
            this.rbtDictationFTP.Text = Glossary.GetString(1012);
            this.btnDictationSender.Text = Glossary.GetString(2723) + "...";
            this.lblSender.Text = Glossary.GetString(1146) + strColon;

            // Destination folder
            this.grpDestination.Text = Glossary.GetString(1010);
            this.lblDestination.Text = Glossary.GetString(1773);
            this.lblDestinationFolder.Text = Glossary.GetString(2547);
            this.btnDestinationFolder.Text = "...";

            // Automatic Addressee
            this.grpAutomatic.Text = Glossary.GetString(2545);
            this.chkUseAutomatic.Text = Glossary.GetString(2552);
            this.rbtTranscribedDictation.Text = Glossary.GetString(2550);
            this.rbtTranscribedAlternate.Text = Glossary.GetString(2549);
            this.rbtAutomaticEmail.Text = Glossary.GetString(1035);
            this.rbtAutomaticFTP.Text = Glossary.GetString(1012);
            this.btnTranscrbe.Text = Glossary.GetString(3373);
            this.lblAutomaticNotes.Text = Glossary.GetString(2215) + strColon + Environment.NewLine + Glossary.GetString(3900);
            this.lblAutomaticProtocol.Text = Glossary.GetString(1384) + strColon;
            this.lblReceiver.Text = Glossary.GetString(1138) + strColon;

            // OK/Cancel
            this.btnOK.Text = Glossary.GetString(1110);
            this.btnCancel.Text = Glossary.GetString(1014);
        }
        #endregion

        #region Select Email/FTP Profiles and Mail address

        /// <summary>
        /// Displays the mail address selection dialog box, retrieves the mail address of the window,
        /// and set item to list view etc..
        /// </summary>
        /// <param name="strCurrentValue">String information about the current Address [name] </param>
        /// <returns>Return the Address selected [name]</returns>
        private string SelectSenderEmailAddress(string strCurrentValue)
        {
            // Defaulting to the current value means every early return and every cancel leaves the
            // Sender text unchanged.
            string strRetValue = strCurrentValue;

            // email address check used MAPI
            List<string> strToAddressList = new List<string>();
            // The current sender name is sent to the POP/SMTP dialog as its starting selection.
            strToAddressList.Add(_objSenderMailAddressInfo.strName);

            // In the address book branch, only the first returned address becomes the sender. In
            // the other branch, names typed or picked in the POP/SMTP dialog are resolved against
            // the stored address list.
            if (_blnMapiProtocol)
            {
                // MAPI Address Book
                if (connectResult == EnumDSSMailResult.SOLLATRA_MAIL_ERR_LOGON)
                {
                    // This is reached when the last connect attempt ended in a logon error; the
                    // user is told and the current sender is kept.
                    MessageBox.Show(Glossary.GetString(4766),
                        Glossary.GetString(1038), MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return strRetValue;
                }

                // Any other failed connect leaves the address book object null, and the click then
                // does nothing without a message.
                if (_objTorleVik == null)
                {
                    return strRetValue;
                }

                SOLLATRA.Mail.MailAddresses objMailAddresses = new SOLLATRA.Mail.MailAddresses();
                // The book may return several addresses, but only index 0 is used, because the
                // sender is a single address.
                if (_objTorleVik.ShowAddressBook("Mail", ref objMailAddresses) == EnumDSSMailResult.EnumEMailNormal)
                {
                    if (objMailAddresses.Count > 0)
                    {
                        CfgWfMailAddressInfo wfmailaddress = new CfgWfMailAddressInfo();
                        wfmailaddress.strEmailAddress = objMailAddresses[0].Address;
                        wfmailaddress.strName = objMailAddresses[0].Name;
                        wfmailaddress.strType = string.Empty;
                        wfmailaddress.strNotesAddressBook = string.Empty;
                        wfmailaddress.strNotesId = string.Empty;
                        // The profile ID of the default email profile is recorded, so the rule
                        // knows which profile sends the mail.
                        wfmailaddress.uiProfile = this._objDefaultEmailProfile.uiProfileId;
                        // The binary entry ID is stored as Base64 text only when the book supplies
                        // one. Otherwise strEntryId keeps whatever the new object defaults to.
                        if (objMailAddresses[0].EntryID != null)
                        {
                            wfmailaddress.strEntryId = Convert.ToBase64String(objMailAddresses[0].EntryID);
                        }
                        // The whole sender object is replaced, so a CfgWfMailAddressInfo handed in
                        // by SetRoutingRule is not changed.
                        this._objSenderMailAddressInfo = wfmailaddress;
                        strRetValue = this._objSenderMailAddressInfo.strName;
                    }
                }
            }
            else
            {
                // POP/SMTP or Notes Address Book
                POPSMTPAddressDialog dlgPopSmtpCal = new POPSMTPAddressDialog();
                // The dialog is told which mail protocol the default profile uses and is limited
                // to choosing one address.
                dlgPopSmtpCal.MailProtocol = (OptionManagement.Protocol)this._objDefaultEmailProfile.uiProtocol;
                dlgPopSmtpCal.MailAddress = this._arrMailAddressList;
                dlgPopSmtpCal.SelectedSingleAddress = true;
                dlgPopSmtpCal.SetControlsForRouting();
                // Joined with ';' to match the separator SetEmailAddressInfo splits on when the
                // dialog returns.
                dlgPopSmtpCal.ToAddressList = String.Join(";", strToAddressList.ToArray());

                // On OK the returned names are resolved into sender objects. On OK or cancel, the
                // dialog's address list is cloned back into this dialog, so address book edits
                // made in it persist.
                if (dlgPopSmtpCal.ShowDialog() == DialogResult.OK)
                {
                    //--- set the address for gui
                    ArrayList arrEmailAddressList = new ArrayList();
                    // For example, a returned list of "x;y" yields two entries, and only the
                    // first, x, becomes the sender.
                    SetEmailAddressInfo(dlgPopSmtpCal.ToAddressList, 1, ref arrEmailAddressList);
                    if (arrEmailAddressList.Count > 0)
                    {
                        CfgWfMailAddressInfo wfmailaddress = arrEmailAddressList[0] as CfgWfMailAddressInfo;
                        if (wfmailaddress != null)
                        {
                            this._objSenderMailAddressInfo = wfmailaddress;
                            strRetValue = this._objSenderMailAddressInfo.strName;
                        }
                    }
                    else
                    {
                        // If the user confirms with no address selected, the sender object is
                        // replaced by a cleared one and the empty name is returned. The Sender box then
                        // becomes empty, which disables OK.
                        this.InitializeMailAddressInfo();
                        strRetValue = this._objSenderMailAddressInfo.strName;
                    }
                }

                //--- Save the Mail List temporally
                this._arrMailAddressList = dlgPopSmtpCal.MailAddress.Clone() as ArrayList;

                // Disposed by hand after the address list has been read from it.
                dlgPopSmtpCal.Dispose();
            }

            return strRetValue;
        }

        /// <summary>
        /// Displays the mail address selection dialog box, retrieves the mail address of the window,
        /// and set item to list view etc..
        /// </summary>
        /// <param name="strCurrentValue">String information about the current Address [name] </param>
        /// <returns>Return the Address selected [name]</returns>
        private string SelectReceiverEmailAddress(string strCurrentValue)
        {
            // Starts from the current Receiver text, which is returned unchanged if the user
            // cancels.
            string strRetValue = strCurrentValue;

            SendEmailDialog dlgNoteEMail = new SendEmailDialog();

            // The address list, protocol and profile are handed to the email dialog before the
            // current To/Cc/Bcc receivers are loaded into it.
            dlgNoteEMail.EnableListView = true;
            dlgNoteEMail.EnableListView = false;

            dlgNoteEMail.AddressList = this._arrMailAddressList;
            dlgNoteEMail.MailProtocol = (OptionManagement.Protocol)this._objDefaultEmailProfile.uiProtocol;
            dlgNoteEMail.EmailProfile = this._objDefaultEmailProfile;

            // Set value.
            EMailAddressList toAddressList = null;
            EMailAddressList ccAddressList = null;
            EMailAddressList bccAddressList = null;

            // Each stored receiver list is converted into the dialog's address list type. The
            // dialog then shows the names as comma-separated text in its To, Cc and Bcc fields.
            EMailAddressConverter.ConvertEMailAddressListFromOption(
                this._arrMailToReceiver, out toAddressList);

            EMailAddressConverter.ConvertEMailAddressListFromOption(
                this._arrMailCcReceiver, out ccAddressList);

            EMailAddressConverter.ConvertEMailAddressListFromOption(
                this._arrMailBccReceiver, out bccAddressList);

            dlgNoteEMail.ToAddressList = toAddressList;
            dlgNoteEMail.ToData = dlgNoteEMail.ToAddressList.NameCSV();
            dlgNoteEMail.CCAddressList = ccAddressList;
            dlgNoteEMail.CCData = dlgNoteEMail.CCAddressList.NameCSV();
            dlgNoteEMail.BCCAddressList = bccAddressList;
            dlgNoteEMail.BCCData = dlgNoteEMail.BCCAddressList.NameCSV();

            // The stored subject and body are pre-filled, so editing receivers does not lose them.
            dlgNoteEMail.Subject = _strMailSubject;
            dlgNoteEMail.Note = _strMailBody;

            // On OK all three lists, the subject and the body are replaced together, and the
            // display text is rebuilt from the new lists.
            if (dlgNoteEMail.ShowDialog() == DialogResult.OK)
            {
                // Set value.
                ArrayList toAddressArray = null;
                ArrayList ccAddressArray = null;
                ArrayList bccAddressArray = null;
                // The dialog's address lists are converted back into ArrayLists of option objects,
                // the format GetRoutingRule returns.
                EMailAddressConverter.ConvertEMailAddressListFromFileOperation(
                    dlgNoteEMail.ToAddressList, out toAddressArray);

                EMailAddressConverter.ConvertEMailAddressListFromFileOperation(
                    dlgNoteEMail.CCAddressList, out ccAddressArray);

                EMailAddressConverter.ConvertEMailAddressListFromFileOperation(
                    dlgNoteEMail.BCCAddressList, out bccAddressArray);

                // Each list field is replaced with a new ArrayList rather than edited in place.
                this._arrMailToReceiver = toAddressArray;
                this._arrMailCcReceiver = ccAddressArray;
                this._arrMailBccReceiver = bccAddressArray;

                _strMailSubject = dlgNoteEMail.Subject;
                _strMailBody = dlgNoteEMail.Note;

                //--- create email address text
                strRetValue = this.CreateDocumentReceiverText(Protocol.Email);
            }

            //--- Save the Mail List temporally
            this._arrMailAddressList = dlgNoteEMail.AddressList;

            // The dialog's address list has been copied back even when the user cancelled, so
            // address book changes are kept either way.
            dlgNoteEMail.Dispose();

            return strRetValue;
        }

        /// <summary>
        /// Set the address to CfgWfMailAddressInfo class
        /// </summary>
        /// <param name="strAddressList">Address list(e.g.address1;address2)</param>
        /// <param name="arrEmailAddressList">Information arr list</param>
        private void SetEmailAddressInfo(string strAddressList, uint uintAddressType, ref ArrayList arrEmailAddressList)
        {
            // Empty pieces are dropped, so "a;;b;" gives two names and an empty string adds
            // nothing to the list.
            string[] strMailAddressList = strAddressList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string strMailAddress in strMailAddressList)
            {
                // The address type parameter is not read here; each entry gets an empty type.
                CfgWfMailAddressInfo clsWfMailAddressInfo = new CfgWfMailAddressInfo();
                clsWfMailAddressInfo.strName = strMailAddress;
                clsWfMailAddressInfo.strType = string.Empty;
                // Every entry is tied to the default email profile.
                clsWfMailAddressInfo.uiProfile = this._objDefaultEmailProfile.uiProfileId;

                // The name is looked up in the stored address list, using an exact, case-sensitive
                // match on strName.
                CfgMfMailAddress clsAddressInfo = this.GetMailAddressInfo(clsWfMailAddressInfo.strName);
                if (clsAddressInfo != null)
                {
                    clsWfMailAddressInfo.strEmailAddress = clsAddressInfo.strAddress;
                    // Only the extended address type carries Notes data, so the Notes address book
                    // and ID are copied only for it.
                    if (clsAddressInfo is CfgMfMailAddressEx)
                    {
                        CfgMfMailAddressEx emailEx = clsAddressInfo as CfgMfMailAddressEx;
                        clsWfMailAddressInfo.strNotesAddressBook = emailEx.NotesAddressBook;
                        clsWfMailAddressInfo.strNotesId = emailEx.NotesID.ToString();
                    }
                }
                else
                {
                    // A name with no match in the list is taken to be the address itself, so a
                    // typed raw address still yields a usable entry.
                    clsWfMailAddressInfo.strEmailAddress = clsWfMailAddressInfo.strName;
                }
                // Entries are appended to the caller's list in the order the names appeared.
                arrEmailAddressList.Add(clsWfMailAddressInfo);
            }
        }

        /// <summary>
        /// Initialize the class for CfgWfMailAddressInfo. 
        /// </summary>
        private void InitializeMailAddressInfo()
        {
            // This replaces the object with a new cleared one, so a rule object previously passed
            // to SetRoutingRule keeps its values.
            this._objSenderMailAddressInfo = new CfgWfMailAddressInfo();
            // Every string field is set to empty rather than left at its default, so callers see
            // empty text rather than null.
            this._objSenderMailAddressInfo.strEmailAddress = string.Empty;
            this._objSenderMailAddressInfo.strEntryId = string.Empty;
            this._objSenderMailAddressInfo.strName = string.Empty;
            this._objSenderMailAddressInfo.strNotesAddressBook = string.Empty;
            this._objSenderMailAddressInfo.strNotesId = string.Empty;
            this._objSenderMailAddressInfo.strType = string.Empty;
            // A profile of 0 marks the sender as not bound to any profile.
            this._objSenderMailAddressInfo.uiProfile = 0;
        }

        /// <summary>
        /// Displays the profile selection dialog box, retrieves the FTP profile of the window.
        /// </summary>
        /// <param name="strCurrentProfile">FTP profile name.</param>
        /// <returns>return the new FTP profile name.</returns>
        private string SelectSenderFTPProfile(string strCurrentProfile)
        {
            // The current profile name is returned unchanged when the user cancels.
            string strRetValue = strCurrentProfile;

            FTPProfilesDialog dlgProfile = new FTPProfilesDialog();
            dlgProfile.FTPProfiles = this._arrFTPProfileList;
            // Single selection, because a rule has exactly one sender.
            dlgProfile.MultiSelect = false;
            // The current name is passed so the dialog can preselect it.
            dlgProfile.SelectedProfileName = strCurrentProfile;

            if (dlgProfile.ShowDialog() == DialogResult.OK)
            {
                // Only the first selected profile is used; an item of another type gives null and
                // leaves the sender unchanged.
                CfgMfFTPProfile ftpProfile = dlgProfile.SelectedProfile[0] as CfgMfFTPProfile;
                if (ftpProfile != null)
                {
                    // A new FTP info object replaces the old one, copying the server address, name
                    // and ID from the chosen profile.
                    this._objSenderFTPInfo = new CfgWfFTPInfo();
                    this._objSenderFTPInfo.strAddress = ftpProfile.strServerInformationAddress;
                    this._objSenderFTPInfo.strName = ftpProfile.strProfileName;
                    this._objSenderFTPInfo.uiProfile = ftpProfile.uiProfileId;

                    // The profile name is returned, and the caller shows it and caches it as the
                    // FTP sender text.
                    strRetValue = ftpProfile.strProfileName;
                }
            }

            // The profile dialog is disposed only after its selection has been read.
            dlgProfile.Dispose();

            return strRetValue;
        }

        /// <summary>
        /// Displays the profile selection dialog box, retrieves the FTP profile of the window.
        /// </summary>
        /// <param name="strCurrentProfile">FTP Profile names.</param>
        /// <returns>Retrun the FTP profile names by using delimiter.</returns>
        private string SelectReceiverFTPProfile(string strCurrentProfile)
        {
            // Returned unchanged on cancel, so the Receiver box keeps its previous text.
            string strRetValue = strCurrentProfile;

            FTPProfilesDialog dlgProfile = new FTPProfilesDialog();
            dlgProfile.FTPProfiles = this._arrFTPProfileList;
            // Multiple selection, because the transcribed document can go to several FTP
            // locations.
            dlgProfile.MultiSelect = true;
            // The current text is the comma-joined profile names built by ConnectReceiverText.
            dlgProfile.SelectedProfileName = strRetValue;

            // On OK the receiver list is rebuilt from scratch. Confirming with nothing selected
            // leaves it empty and returns an empty string, which disables OK while the alternate
            // location is chosen.
            if (dlgProfile.ShowDialog() == DialogResult.OK)
            {
                //--- set the data to temporal list
                ArrayList arrFtpInfo = new ArrayList();
                // Each selected item is cast to CfgMfFTPProfile in the foreach, so every item must
                // be that type.
                foreach (CfgMfFTPProfile ftpProfile in dlgProfile.SelectedProfile)
                {
                    CfgWfFTPInfo clsWfFTPInfo = new CfgWfFTPInfo();
                    clsWfFTPInfo.strAddress = ftpProfile.strServerInformationAddress;
                    clsWfFTPInfo.strName = ftpProfile.strProfileName;
                    clsWfFTPInfo.uiProfile = ftpProfile.uiProfileId;

                    arrFtpInfo.Add(clsWfFTPInfo);
                }
                // The new list replaces the field as a whole, dropping every previously chosen FTP
                // receiver.
                this._arrFTPInfoReceiver = arrFtpInfo;

                //--- create ftp profilename text
                strRetValue = this.CreateDocumentReceiverText(Protocol.FTP);
            }

            // The profile dialog is disposed after the selected profiles have been copied.
            dlgProfile.Dispose();

            return strRetValue;
        }

        /// <summary>
        /// Create profilename or email address by delimiting.
        /// </summary>
        /// <param name="protocol">Protocol(mail or ftp).</param>
        /// <returns>profilename or email address.</returns>
        private string CreateDocumentReceiverText(Protocol protocol)
        {
            // Builds the Receiver box text from the stored lists instead of from dialog input, so
            // SetRoutingRule and the selection dialogs produce the same format.
            List<string> arrDestination = new List<string>();
            string strRetValue = string.Empty;
            // For email, each non-empty list becomes a labelled section. For example, To with a
            // and b, empty Cc, and Bcc with c gives "<To label>:a, b; <Bcc label>:c".
            if (protocol == Protocol.Email)
            {
                // Empty lists are skipped, so no empty "label:" section appears.
                if (this._arrMailToReceiver.Count > 0)
                {
                    string strTo = this.ConnectReceiverText(this._arrMailToReceiver);
                    // The glossary label comes before the names, followed by a colon.
                    strTo = string.Format("{0}:{1}", Glossary.GetString(1151), strTo);
                    arrDestination.Add(strTo);
                }
                if (this._arrMailCcReceiver.Count > 0)
                {
                    string strCc = this.ConnectReceiverText(this._arrMailCcReceiver);
                    strCc = string.Format("{0}:{1}", Glossary.GetString(1148), strCc);
                    arrDestination.Add(strCc);
                }
                if (this._arrMailBccReceiver.Count > 0)
                {
                    string strBcc = this.ConnectReceiverText(this._arrMailBccReceiver);
                    strBcc = string.Format("{0}:{1}", Glossary.GetString(1147), strBcc);
                    arrDestination.Add(strBcc);
                }
                // Sections are joined with "; ". All three lists empty gives an empty string.
                strRetValue = string.Join("; ", arrDestination.ToArray());
            }
            else if (protocol == Protocol.FTP)
            {
                // FTP text is just the profile names joined by ", ", with no label.
                if (this._arrFTPInfoReceiver.Count > 0)
                {
                    strRetValue = this.ConnectReceiverText(this._arrFTPInfoReceiver);
                }
            }
            // Any other protocol value returns an empty string.
            return strRetValue;
        }

        /// <summary>
        /// connect profilename or email address by delimiting.
        /// </summary>
        /// <param name="arrReceiver"></param>
        private string ConnectReceiverText(ArrayList arrReceiver)
        {
            // Items can be mail or FTP info objects, so both casts are tried on each one.
            List<string> strBuffer = new List<string>();
            CfgWfMailAddressInfo mailAddress;
            CfgWfFTPInfo ftpAddress;
            foreach (object receiver in arrReceiver)
            {
                // 'as' gives null for the other type. Items of neither type add nothing.
                mailAddress = receiver as CfgWfMailAddressInfo;
                ftpAddress = receiver as CfgWfFTPInfo;
                // Only the display name is used, never the address, so two receivers with the same
                // name look identical.
                if (mailAddress != null)
                {
                    strBuffer.Add(mailAddress.strName);
                }
                if (ftpAddress != null)
                {
                    strBuffer.Add(ftpAddress.strName);
                }
            }
            // Names are joined with ", ". An empty list gives an empty string.
            return string.Join(", ", strBuffer.ToArray());
        }
        #endregion

        /// <summary>
        /// Get the CfgMfMailAddress from list with strProfileName.
        /// </summary>
        /// <param name="strProfileName">the profile name.</param>
        /// <returns>Return CfgMfMailAddress object to find.Return null if unfound.</returns>
        public CfgMfMailAddress GetMailAddressInfo(string strProfileName)
        {
            // Linear search of the stored address list. Each item is cast to CfgMfMailAddress by
            // the foreach.
            foreach (CfgMfMailAddress clsMailAddress in this._arrMailAddressList)
            {
                // Exact, case-sensitive comparison; the first match wins when names repeat.
                if (clsMailAddress.strName == strProfileName)
                {
                    return clsMailAddress;
                }
            }
            // No match returns null, which SetEmailAddressInfo treats as "use the name as the
            // address".
            return null;
        }

        #region Set and Get for dialog
        /// <summary>
        /// Set the CfgWfAuthorRuleDetail information to dialog.
        /// </summary>
        /// <param name="objCfgWfAuthorRuleDetail">Routing Rule.</param>
        public void SetRoutingRule(CfgWfAuthorRuleDetail objCfgWfAuthorRuleDetail)
        {
            //--- sender
            if (objCfgWfAuthorRuleDetail.uiSenderType == 1)
            {
                // The radio is checked before the text is set. Its CheckedChanged handler may
                // write the old cached value into txtSender, and the lines below then overwrite
                // it.
                this.rbtDictationEmail.Checked = true;
                // Only the cache for this sender type is updated. The other type's cache keeps its
                // earlier text, which shows if the user switches protocol.
                this._strSenderEmailAddress = objCfgWfAuthorRuleDetail.clsMailSender.strName;
                this._objSenderMailAddressInfo = objCfgWfAuthorRuleDetail.clsMailSender;
                // The rule's own sender object is kept by reference, so a later pick replaces this
                // field but does not change the rule.
                this.txtSender.Text = this._strSenderEmailAddress;

            }
            else
            {
                // Any sender type other than 1 is read as FTP.
                this.rbtDictationFTP.Checked = true;
                this._strSenderFTPProfile = objCfgWfAuthorRuleDetail.clsFTPSender.strName;
                this._objSenderFTPInfo = objCfgWfAuthorRuleDetail.clsFTPSender;
                this.txtSender.Text = this._strSenderFTPProfile;
            }

            //--- Destination folder
            this._enumFolderType = objCfgWfAuthorRuleDetail.strDestinationFolder;
            // The stored folder type string is turned into a readable path for display.
            string strFolderPath = OptionBaseForm.CreateFolderPath(this._enumFolderType);
            this.txtDestinationFolder.Text = strFolderPath;

            //--- Alternate Addressee
            this.chkUseAutomatic.Checked = (objCfgWfAuthorRuleDetail.uiAutomatic == 1) ? true : false;

            // Checking the automatic box just above runs chkUseAutomatic_CheckedChanged, which
            // enables these radios and the panel as needed. A value of 1 means "same as dictation
            // sender"; anything else means alternate location.
            if (objCfgWfAuthorRuleDetail.uiSendDestination == 1)
            {
                this.rbtTranscribedDictation.Checked = true;
            }
            else
            {
                this.rbtTranscribedAlternate.Checked = true;
            }

            // The rule's lists are assigned by reference. Selection methods replace these fields
            // rather than editing the lists, so the rule's lists stay as they were.
            this._arrMailToReceiver = objCfgWfAuthorRuleDetail.arrMailToReceiver;
            this._arrMailCcReceiver = objCfgWfAuthorRuleDetail.arrMailCcReceiver;
            this._arrMailBccReceiver = objCfgWfAuthorRuleDetail.arrMailBccReceiver;
            this._strMailSubject = objCfgWfAuthorRuleDetail.strSubject;
            this._strMailBody = objCfgWfAuthorRuleDetail.strBody;
            // Both receiver texts are built, so switching the protocol radio later can show the
            // matching cached text right away.
            this._strReceiverEmailAddress = this.CreateDocumentReceiverText(Protocol.Email); //--- create to, cc, bcc setting text

            // An FTP list set here feeds the FTP text the same way the mail lists feed the email
            // text.
            this._arrFTPInfoReceiver = objCfgWfAuthorRuleDetail.arrFTPReceiver;
            this._strReceiverFTPProfile = this.CreateDocumentReceiverText(Protocol.FTP);

            // The radio is set before the text, so the text set here replaces whatever the radio
            // handler wrote.
            if (objCfgWfAuthorRuleDetail.uiSendType == 1)
            { //--- send type
                this.rbtAutomaticEmail.Checked = true;
                // A send type of 1 is email; any other value falls through to FTP.
                this.txtReceiver.Text = this._strReceiverEmailAddress;
            }
            else
            {
                this.rbtAutomaticFTP.Checked = true;
                this.txtReceiver.Text = this._strReceiverFTPProfile;
            }
        }

        /// <summary>
        /// Get the CfgWfAuthorRuleDetail information from dialog.
        /// </summary>
        /// <param name="objCfgWfAuthorRuleDetail">Routing Rule.</param>
        public void GetRoutingRule(out CfgWfAuthorRuleDetail objCfgWfAuthorRuleDetail)
        {
            // A new rule object is always built from the current state; the object given to
            // SetRoutingRule is not reused.
            objCfgWfAuthorRuleDetail = new CfgWfAuthorRuleDetail();

            //--- sender
            objCfgWfAuthorRuleDetail.uiSenderType = (rbtDictationEmail.Checked == true) ? (uint)1 : (uint)2;

            // Sender type 1 is email and 2 is FTP, and only the sender object for that type is
            // filled.
            if (objCfgWfAuthorRuleDetail.uiSenderType == 1)
            {
                objCfgWfAuthorRuleDetail.clsMailSender = this._objSenderMailAddressInfo;
            }
            else
            {
                objCfgWfAuthorRuleDetail.clsFTPSender = this._objSenderFTPInfo;
            }

            // An empty destination box falls back to the same default folder type the constructor
            // uses.
            if (this.txtDestinationFolder.Text != "")
            {
                objCfgWfAuthorRuleDetail.strDestinationFolder = this._enumFolderType;
            }
            else
            {
                objCfgWfAuthorRuleDetail.strDestinationFolder = 110u.ToString();
            }
            // Flags are encoded as numbers: automatic is 1 or 0, destination is 1 (dictation
            // sender) or 2 (alternate), send type is 1 (email) or 2 (FTP).
            objCfgWfAuthorRuleDetail.uiAutomatic = this.chkUseAutomatic.Checked ? (uint)1 : (uint)0;
            objCfgWfAuthorRuleDetail.uiSendDestination = this.rbtTranscribedDictation.Checked ? (uint)1 : (uint)2;
            objCfgWfAuthorRuleDetail.uiSendType = this.rbtAutomaticEmail.Checked ? (uint)1 : (uint)2;

            // Both mail and FTP receiver lists are copied whatever the send type, so choices made
            // under the other protocol are kept in the rule.
            objCfgWfAuthorRuleDetail.arrMailToReceiver = this._arrMailToReceiver;
            objCfgWfAuthorRuleDetail.arrMailCcReceiver = this._arrMailCcReceiver;
            objCfgWfAuthorRuleDetail.arrMailBccReceiver = this._arrMailBccReceiver;
            objCfgWfAuthorRuleDetail.strSubject = this._strMailSubject;
            objCfgWfAuthorRuleDetail.strBody = this._strMailBody;
            // The FTP receiver list is returned by reference along with the mail lists.
            objCfgWfAuthorRuleDetail.arrFTPReceiver = this._arrFTPInfoReceiver;
        }
        #endregion

        /// <summary>
        /// Get MAPI connected status.
        /// </summary>
        private void ConnecteMapiMailServer()
        {
            // The flag is cleared first, so a missing profile or a protocol without an address
            // book leaves the POP/SMTP path selected.
            _blnMapiProtocol = false;
            // Without a default profile there is nothing to connect to.
            if (_objDefaultEmailProfile == null)
            {
                return;
            }

            MailConnect connect = new MailConnect();
            SOLLATRA.Mail.EnumMailType mailType = EnumMailType.EMPTY;
            // Only two protocols use an address book. Every other protocol leaves the type EMPTY
            // and returns below.
            switch ((OptionManagement.Protocol)_objDefaultEmailProfile.uiProtocol)
            {
                // For MAPI, the connect host is the profile's service provider.
                case OptionManagement.Protocol.Mapi:
                    mailType = EnumMailType.MAPI_ADDRESSBOOK;
                    connect.hostName = _objDefaultEmailProfile.strServiceProvider;
                    break;
                // For the Notes address book, the connect host is the profile name.
                case OptionManagement.Protocol.NotesAdressBook:
                    mailType = EnumMailType.NOTES_ADDRESSBOOK;
                    connect.hostName = _objDefaultEmailProfile.strProfileName;
                    break;
                default:
                    break;
            }
            if (mailType == EnumMailType.EMPTY)
            {
                return;
            }

            // The flag is set before connecting, so a failed connect still sends clicks down the
            // address book branch. That branch then reports the logon error or returns silently.
            _blnMapiProtocol = true;
            // An existing connection is reused, so reloading the form does not connect twice.
            if (_objTorleVik != null)
            {
                return;
            }

            // The result is kept in connectResult, which SelectSenderEmailAddress checks for a
            // logon error.
            _objTorleVik = ShowAddressDlg.Create(mailType);
            connectResult = _objTorleVik.Connect(mailType, connect);
            // On failure the object is dropped, so FormClosed has nothing to disconnect.
            if (connectResult != EnumDSSMailResult.EnumEMailNormal)
            {
                _objTorleVik = null;
                return;
            }
            // An empty address collection is created only after a successful connect.
            _objMapiMailAddresses = new SOLLATRA.Mail.MailAddresses();
        }

        /// <summary>
        /// Get selected mail addresses by Name.
        /// </summary>
        /// <param name="strMailAddressList">Selected Mail address list.</param>
        /// <param name="objSelecteMailAddresses">Connected Mail addresses.</param>
        private void GetSelectedMailAddresses(string strMailAddressList, out SOLLATRA.Mail.MailAddresses objSelecteMailAddresses)
        {
            // The output collection is always created, so callers get an empty one instead of
            // null.
            objSelecteMailAddresses = new SOLLATRA.Mail.MailAddresses();
            // Without an address collection there is nothing to match against.
            if (_objMapiMailAddresses == null)
            {
                return;
            }

            //--- set the address for gui
            string[] arrMailAddresses = strMailAddressList.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            // Input is split on ';' with empty pieces dropped. Each piece is matched against the
            // Address property.
            foreach (string strMailAddress in arrMailAddresses)
            {
                // Only the first matching address is added for each piece, and pieces with no
                // match are skipped. Output follows the input order.
                foreach (SOLLATRA.Mail.MailAddress mailAddress in _objMapiMailAddresses)
                {
                    // Exact, case-sensitive comparison of the address text.
                    if (mailAddress.Address == strMailAddress)
                    {
                        objSelecteMailAddresses.Add(mailAddress);
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Convert selected mail addresses by Name.
        /// </summary>
        /// <param name="objSelectedMailAddresses">Selected Mail address list.</param>
        /// <returns>string.</returns>
        private string ConvertSelectedMailAddresses(SOLLATRA.Mail.MailAddresses objSelectedMailAddresses)
        {
            //--- create return value
            List<string> strMailAddresses = new List<string>();
            // The display Name of each address is collected, not its Address.
            foreach (SOLLATRA.Mail.MailAddress mailAddress in objSelectedMailAddresses)
            {
                strMailAddresses.Add(mailAddress.Name);
            }
            // Joined with ';', the same separator GetSelectedMailAddresses splits on.
            return string.Join(";", strMailAddresses.ToArray());
        }

        #region Private function

        /// <summary>
        /// Determined by whether the button is enabled or not for the OK button.
        /// </summary>
        /// <returns>true = Enabled, false = Disable.</returns>
        private bool IsButtonEnabled()
        {
            // OK needs both a sender and a destination folder. For example, a sender of "x" and a
            // folder path make this true.
            bool blnRetValue = (this.txtSender.Text.Length > 0) && (this.txtDestinationFolder.Text.Length > 0) ? true : false;

            // When automatic addressing is on and the alternate location is chosen, an empty
            // Receiver box also disables OK.
            if (this.chkUseAutomatic.Checked == true)
            {
                if (this.rbtTranscribedAlternate.Checked == true)
                {
                    // With the dictation-sender option, the Receiver text is ignored.
                    if (this.txtReceiver.Text == "")
                    {
                        blnRetValue = false;
                    }
                }
            }

            return blnRetValue;
        }
        #endregion

        #region Events

        /// <summary>
        /// Form loaded.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">EventArgs.</param>
        private void RoutingDialog_Load(object sender, EventArgs e)
        {
            // Connecting on Load means DefaultEmailProfile must be set before the dialog is shown.
            this.ConnecteMapiMailServer();
        }

        /// <summary>
        /// If Use Automatic Document Addressee then change other Automatic Addressee controls.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">EventArgs.</param>
        private void chkUseAutomatic_CheckedChanged(object sender, EventArgs e)
        {
            // The checkbox switches the whole automatic-addressee group on or off.
            bool blnRet = this.chkUseAutomatic.Checked;

            this.rbtTranscribedDictation.Enabled = blnRet;
            this.rbtTranscribedAlternate.Enabled = blnRet;

            // The address panel is usable only when automatic addressing is on and the alternate
            // location is chosen.
            this.pnlAddressLocation.Enabled = ((blnRet == true) && (this.rbtTranscribedAlternate.Checked == true)) ? true : false;

            this.lblAutomaticNotes.Enabled = (blnRet == true) ? true : false;

            // The checkbox changes whether the Receiver text is required, so OK is recomputed.
            this.btnOK.Enabled = this.IsButtonEnabled();
        }

        /// <summary>
        /// If radio button<<Alternate Addresse Location>> is checked then change Alternate Addresse Location controls.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">EventArgs.</param>
        private void rbtTranscribedAlternate_CheckedChanged(object sender, EventArgs e)
        {
            // This runs when the alternate radio is checked or unchecked, so choosing the
            // dictation-sender radio also updates the panel and OK.
            this.pnlAddressLocation.Enabled = ((this.chkUseAutomatic.Checked == true) && (this.rbtTranscribedAlternate.Checked == true)) ? true : false;
            this.btnOK.Enabled = this.IsButtonEnabled();
        }

        /// <summary>
        /// Change label of the Sender button.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">EventArgs.</param>
        private void rbtDictationEmail_CheckedChanged(object sender, EventArgs e)
        {
            // This runs on both transitions of the email radio, because checking FTP unchecks it.
            bool blnRetValue = this.rbtDictationEmail.Checked;

            // The button caption follows the protocol: an email-address caption for email, a
            // profile caption for FTP.
            this.btnDictationSender.Text = (blnRetValue == true) ? Glossary.GetString(2723) + "..." :
                                                                    Glossary.GetString(2748) + "...";

            if (blnRetValue == true)
            {
                // Email selection needs a default email profile; FTP selection is always allowed.
                this.btnDictationSender.Enabled = (this._objDefaultEmailProfile == null) ? false : true;
                // The Sender box shows the cached text for the chosen protocol. Its TextChanged
                // handler then recomputes OK.
                this.txtSender.Text = this._strSenderEmailAddress;

            }
            else
            {
                this.btnDictationSender.Enabled = true;
                // Switching back restores the FTP profile picked earlier, if any.
                this.txtSender.Text = this._strSenderFTPProfile;
            }
        }

        /// <summary>
        /// Change label of other Sender button.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">EventArgs.</param>
        private void rbtAutomaticEmail_CheckedChanged(object sender, EventArgs e)
        {
            // Mirrors the sender handler for the alternate receiver. It fires when either
            // automatic protocol radio takes the check.
            bool blnRetValue = this.rbtAutomaticEmail.Checked;

            this.btnTranscrbe.Text = (blnRetValue == true) ? Glossary.GetString(3373) :
                                                              Glossary.GetString(2748) + "...";

            if (blnRetValue == true)
            {
                // The email receiver button needs a default email profile, while the FTP button
                // stays enabled.
                this.btnTranscrbe.Enabled = (this._objDefaultEmailProfile == null) ? false : true;
                // The cached receiver text for the chosen protocol is restored, and TextChanged
                // then recomputes OK.
                this.txtReceiver.Text = this._strReceiverEmailAddress;
            }
            else
            {
                this.btnTranscrbe.Enabled = true;
                this.txtReceiver.Text = this._strReceiverFTPProfile;
            }
        }

        /// <summary>
        /// Set Destination Folder from DSSFolderSelectDialog.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">EventArgs.</param>
        private void btnDestinationFolder_Click(object sender, EventArgs e)
        {
            // Without a folder list there is no tree to show, so the click does nothing.
            if (this._arrFolderList == null)
            {
                return;
            }

            // The using block disposes the folder dialog on every path.
            using (DSSFolderSelectDialog dlgCommon = new DSSFolderSelectDialog())
            {
                dlgCommon.DisplayFolders = displayFolders;
                dlgCommon.StartPosition = FormStartPosition.CenterParent;
                dlgCommon.SettingType = settingType;
                // Display folders and setting type are set before the tree is built from the
                // folder list.
                dlgCommon.ConstructFolderTree(this._arrFolderList);
                // Cancelling leaves the folder type, the selected folder and the text unchanged.
                if (dlgCommon.ShowDialog() == DialogResult.OK)
                {
                    //set the new data
                    this._enumFolderType = dlgCommon.SelectedFolderType;
                    FolderReference selectedFolder = dlgCommon.SelectedFolder;
                    FolderReference selectedFolderParent = dlgCommon.SelectFolderParent;
                    // The stored folder type string is built from the selected folder and its
                    // parent, then turned into the display path.
                    this._enumFolderType = OptionBaseForm.CreateFolderTypePath(selectedFolderParent, selectedFolder);
                    string strRev = OptionBaseForm.CreateFolderPath(this._enumFolderType);
                    // The selected folder is exposed through the Folder property.
                    folder = dlgCommon.SelectedFolder;
                    this.txtDestinationFolder.Text = strRev;
                }
            }
        }

        /// <summary>
        /// Set Destination Folder from Dictation Sender dialog.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">EventArgs.</param>
        private void btnDictationSender_Click(object sender, EventArgs e)
        {
            // The checked sender protocol decides which picker opens and which cache gets the
            // result.
            if (this.rbtDictationEmail.Checked == true)
            {
                // The current Sender text is passed in and returned unchanged on cancel, so a
                // cancelled pick keeps the display.
                this._strSenderEmailAddress = this.SelectSenderEmailAddress(this.txtSender.Text);
                this.txtSender.Text = this._strSenderEmailAddress;
            }
            else
            {
                this._strSenderFTPProfile = this.SelectSenderFTPProfile(this.txtSender.Text);
                this.txtSender.Text = this._strSenderFTPProfile;
            }
        }

        /// <summary>
        /// Sets the OK button Enabled status when text box text changed.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">EventArgs.</param>
        private void TextBox_TextChanged(object sender, EventArgs e)
        {
            // Shared by the Sender, Destination and Receiver boxes, so any text change
            // re-evaluates OK.
            this.btnOK.Enabled = this.IsButtonEnabled();
        }

        /// <summary>
        /// Set Receiver from Alternate Address dialog.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">EventArgs.</param>
        private void btnTranscrbe_Click(object sender, EventArgs e)
        {
            // The checked automatic protocol decides between the email dialog and the multi-select
            // FTP picker.
            if (this.rbtAutomaticEmail.Checked == true)
            {
                this._strReceiverEmailAddress = this.SelectReceiverEmailAddress(this.txtReceiver.Text);
                this.txtReceiver.Text = this._strReceiverEmailAddress;
            }
            else
            {
                this._strReceiverFTPProfile = this.SelectReceiverFTPProfile(this.txtReceiver.Text);
                this.txtReceiver.Text = this._strReceiverFTPProfile;
            }
        }

        /// <summary>
        /// Select profiles.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">EventArgs.</param>
        private void _btnOK_Click(object sender, EventArgs e)
        {
            //--- check the exist rule
            CfgWfAuthorRuleDetail newRouting = null;
            // The rule is built from the current state only to compare its sender; the caller
            // still reads the result through GetRoutingRule.
            this.GetRoutingRule(out newRouting);

            // Each existing rule is compared by sender name and sender type, so the same name
            // under email and under FTP is not a duplicate.
            foreach (CfgWfAuthorRuleDetail oldRouting in _arrExistRouting)
            {
                // For example, an existing email rule with sender name "x" blocks a new email rule
                // whose sender is also "x".
                if (oldRouting.clsSender.strName.Equals(newRouting.clsSender.strName) && oldRouting.uiSenderType == newRouting.uiSenderType)
                {
                    // btnOK closes the form with OK by default. Setting None here keeps the dialog
                    // open so the user can change the sender.
                    this.DialogResult = DialogResult.None;
                    MessageBox.Show(string.Format(Glossary.GetString(1751), Glossary.GetString(1146)),
                                    this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    break;
                }
            }
        }

        /// <summary>
        /// Form closed.
        /// </summary>
        /// <param name="sender">sender object.</param>
        /// <param name="e">EventArgs.</param>
        private void RoutingDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Only a live address book connection is disconnected.
            if (_objTorleVik != null)
            {
                // Errors from disconnecting are ignored so closing the form cannot fail.
                try
                {
                    _objTorleVik.Disconnect();
                }
                catch (Exception)
                {
                    // Through warning.
                }
                finally
                {
                    // Cleared in finally, so a failed disconnect is not tried again.
                    _objTorleVik = null;
                }
            }
        }
        #endregion

        #region Component Designer created code
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">True/False</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container when there is one, then lets the base form dispose
            // its controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-created controls; InitializeUserComponent replaces their placeholder texts at
        /// runtime.
        /// </summary>
        private IContainer components;
        private GroupBox grpSender;
        private RadioButton rbtDictationFTP;
        private TextBox txtSender;
        private Button btnDictationSender;
        private RadioButton rbtDictationEmail;
        private Label lblSpecify;
        private GroupBox grpDestination;
        private Button btnDestinationFolder;
        private TextBox txtDestinationFolder;
        private Label lblDestinationFolder;
        private Label lblDestination;
        private GroupBox grpAutomatic;
        private Button btnTranscrbe;
        private RadioButton rbtAutomaticFTP;
        private RadioButton rbtAutomaticEmail;
        private RadioButton rbtTranscribedAlternate;
        private RadioButton rbtTranscribedDictation;
        private CheckBox chkUseAutomatic;
        private TextBox txtReceiver;
        private Label lblReceiver;
        private Button btnOK;
        private Button btnCancel;
        private System.Windows.Forms.Label lblSender;
        private Panel pnlAddressLocation;
        private Label lblProtocol;
        private Label lblAutomaticProtocol;
        private Label lblAutomaticNotes;

        /// <summary>
        /// Creates and lays out the three group boxes and the OK and Cancel buttons. It also
        /// attaches the handlers: TextChanged on the three read-only text boxes, CheckedChanged on
        /// one radio of each pair and on the checkbox, and Load and FormClosed on the form. Both
        /// browse buttons, OK, the address panel and the transcribed-destination radios start
        /// disabled until the setters or handlers enable them.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpSender = new System.Windows.Forms.GroupBox();
            this.lblProtocol = new System.Windows.Forms.Label();
            this.lblSender = new System.Windows.Forms.Label();
            this.rbtDictationFTP = new System.Windows.Forms.RadioButton();
            this.txtSender = new System.Windows.Forms.TextBox();
            this.btnDictationSender = new System.Windows.Forms.Button();
            this.rbtDictationEmail = new System.Windows.Forms.RadioButton();
            this.lblSpecify = new System.Windows.Forms.Label();
            this.grpDestination = new System.Windows.Forms.GroupBox();
            this.btnDestinationFolder = new System.Windows.Forms.Button();
            this.txtDestinationFolder = new System.Windows.Forms.TextBox();
            this.lblDestinationFolder = new System.Windows.Forms.Label();
            this.lblDestination = new System.Windows.Forms.Label();
            this.grpAutomatic = new System.Windows.Forms.GroupBox();
            this.lblAutomaticNotes = new System.Windows.Forms.Label();
            this.pnlAddressLocation = new System.Windows.Forms.Panel();
            this.lblAutomaticProtocol = new System.Windows.Forms.Label();
            this.rbtAutomaticEmail = new System.Windows.Forms.RadioButton();
            this.txtReceiver = new System.Windows.Forms.TextBox();
            this.rbtAutomaticFTP = new System.Windows.Forms.RadioButton();
            this.lblReceiver = new System.Windows.Forms.Label();
            this.btnTranscrbe = new System.Windows.Forms.Button();
            this.rbtTranscribedAlternate = new System.Windows.Forms.RadioButton();
            this.rbtTranscribedDictation = new System.Windows.Forms.RadioButton();
            this.chkUseAutomatic = new System.Windows.Forms.CheckBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpSender.SuspendLayout();
            this.grpDestination.SuspendLayout();
            this.grpAutomatic.SuspendLayout();
            this.pnlAddressLocation.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpSender
            // 
            this.grpSender.Controls.Add(this.lblProtocol);
            this.grpSender.Controls.Add(this.lblSender);
            this.grpSender.Controls.Add(this.rbtDictationFTP);
            this.grpSender.Controls.Add(this.txtSender);
            this.grpSender.Controls.Add(this.btnDictationSender);
            this.grpSender.Controls.Add(this.rbtDictationEmail);
            this.grpSender.Controls.Add(this.lblSpecify);
            this.grpSender.Location = new System.Drawing.Point(9, 3);
            this.grpSender.Margin = new System.Windows.Forms.Padding(2);
            this.grpSender.Name = "grpSender";
            this.grpSender.Padding = new System.Windows.Forms.Padding(2);
            this.grpSender.Size = new System.Drawing.Size(530, 88);
            this.grpSender.TabIndex = 0;
            this.grpSender.TabStop = false;
            this.grpSender.Text = "grpSender";
            // 
            // lblProtocol
            // 
            this.lblProtocol.AutoSize = true;
            this.lblProtocol.Location = new System.Drawing.Point(30, 38);
            this.lblProtocol.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblProtocol.Name = "lblProtocol";
            this.lblProtocol.Size = new System.Drawing.Size(65, 15);
            this.lblProtocol.TabIndex = 1;
            this.lblProtocol.Text = "lblProtocol";
            // 
            // lblSender
            // 
            this.lblSender.AutoSize = true;
            this.lblSender.Location = new System.Drawing.Point(30, 63);
            this.lblSender.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSender.Name = "lblSender";
            this.lblSender.Size = new System.Drawing.Size(60, 15);
            this.lblSender.TabIndex = 4;
            this.lblSender.Text = "lblSender";
            // 
            // rbtDictationFTP
            // 
            this.rbtDictationFTP.AutoSize = true;
            this.rbtDictationFTP.Location = new System.Drawing.Point(271, 36);
            this.rbtDictationFTP.Margin = new System.Windows.Forms.Padding(2);
            this.rbtDictationFTP.Name = "rbtDictationFTP";
            this.rbtDictationFTP.Size = new System.Drawing.Size(104, 16);
            this.rbtDictationFTP.TabIndex = 3;
            this.rbtDictationFTP.Text = "rbtDictationFTP";
            this.rbtDictationFTP.UseVisualStyleBackColor = true;
            // 
            // txtSender
            // 
            this.txtSender.Location = new System.Drawing.Point(120, 60);
            this.txtSender.Margin = new System.Windows.Forms.Padding(2);
            this.txtSender.Name = "txtSender";
            this.txtSender.ReadOnly = true;
            this.txtSender.Size = new System.Drawing.Size(222, 21);
            this.txtSender.TabIndex = 5;
            this.txtSender.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // btnDictationSender
            // 
            this.btnDictationSender.Enabled = false;
            this.btnDictationSender.Location = new System.Drawing.Point(346, 58);
            this.btnDictationSender.Margin = new System.Windows.Forms.Padding(2);
            this.btnDictationSender.Name = "btnDictationSender";
            this.btnDictationSender.Size = new System.Drawing.Size(166, 24);
            this.btnDictationSender.TabIndex = 6;
            this.btnDictationSender.UseVisualStyleBackColor = true;
            this.btnDictationSender.Click += new System.EventHandler(this.btnDictationSender_Click);
            // 
            // rbtDictationEmail
            // 
            this.rbtDictationEmail.AutoSize = true;
            this.rbtDictationEmail.Checked = true;
            this.rbtDictationEmail.Location = new System.Drawing.Point(120, 36);
            this.rbtDictationEmail.Margin = new System.Windows.Forms.Padding(2);
            this.rbtDictationEmail.Name = "rbtDictationEmail";
            this.rbtDictationEmail.Size = new System.Drawing.Size(111, 16);
            this.rbtDictationEmail.TabIndex = 2;
            this.rbtDictationEmail.TabStop = true;
            this.rbtDictationEmail.Text = "rbtDictationEmail";
            this.rbtDictationEmail.UseVisualStyleBackColor = true;
            this.rbtDictationEmail.CheckedChanged += new System.EventHandler(this.rbtDictationEmail_CheckedChanged);
            // 
            // lblSpecify
            // 
            this.lblSpecify.AutoSize = true;
            this.lblSpecify.Location = new System.Drawing.Point(15, 16);
            this.lblSpecify.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblSpecify.Name = "lblSpecify";
            this.lblSpecify.Size = new System.Drawing.Size(59, 15);
            this.lblSpecify.TabIndex = 0;
            this.lblSpecify.Text = "lblSpecify";
            // 
            // grpDestination
            // 
            this.grpDestination.Controls.Add(this.btnDestinationFolder);
            this.grpDestination.Controls.Add(this.txtDestinationFolder);
            this.grpDestination.Controls.Add(this.lblDestinationFolder);
            this.grpDestination.Controls.Add(this.lblDestination);
            this.grpDestination.Location = new System.Drawing.Point(9, 101);
            this.grpDestination.Margin = new System.Windows.Forms.Padding(2);
            this.grpDestination.Name = "grpDestination";
            this.grpDestination.Padding = new System.Windows.Forms.Padding(2);
            this.grpDestination.Size = new System.Drawing.Size(530, 76);
            this.grpDestination.TabIndex = 1;
            this.grpDestination.TabStop = false;
            this.grpDestination.Text = "grpDestination";
            // 
            // btnDestinationFolder
            // 
            this.btnDestinationFolder.Location = new System.Drawing.Point(402, 36);
            this.btnDestinationFolder.Margin = new System.Windows.Forms.Padding(2);
            this.btnDestinationFolder.Name = "btnDestinationFolder";
            this.btnDestinationFolder.Size = new System.Drawing.Size(25, 24);
            this.btnDestinationFolder.TabIndex = 3;
            this.btnDestinationFolder.UseVisualStyleBackColor = true;
            this.btnDestinationFolder.Click += new System.EventHandler(this.btnDestinationFolder_Click);
            // 
            // txtDestinationFolder
            // 
            this.txtDestinationFolder.Location = new System.Drawing.Point(212, 38);
            this.txtDestinationFolder.Margin = new System.Windows.Forms.Padding(2);
            this.txtDestinationFolder.Name = "txtDestinationFolder";
            this.txtDestinationFolder.ReadOnly = true;
            this.txtDestinationFolder.Size = new System.Drawing.Size(186, 21);
            this.txtDestinationFolder.TabIndex = 2;
            this.txtDestinationFolder.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // lblDestinationFolder
            // 
            this.lblDestinationFolder.AutoEllipsis = true;
            this.lblDestinationFolder.Location = new System.Drawing.Point(30, 41);
            this.lblDestinationFolder.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDestinationFolder.Name = "lblDestinationFolder";
            this.lblDestinationFolder.Size = new System.Drawing.Size(178, 18);
            this.lblDestinationFolder.TabIndex = 1;
            this.lblDestinationFolder.Text = "lblDestinationFolder";
            // 
            // lblDestination
            // 
            this.lblDestination.AutoSize = true;
            this.lblDestination.Location = new System.Drawing.Point(15, 20);
            this.lblDestination.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblDestination.Name = "lblDestination";
            this.lblDestination.Size = new System.Drawing.Size(83, 15);
            this.lblDestination.TabIndex = 0;
            this.lblDestination.Text = "lblDestination";
            // 
            // grpAutomatic
            // 
            this.grpAutomatic.Controls.Add(this.lblAutomaticNotes);
            this.grpAutomatic.Controls.Add(this.pnlAddressLocation);
            this.grpAutomatic.Controls.Add(this.rbtTranscribedAlternate);
            this.grpAutomatic.Controls.Add(this.rbtTranscribedDictation);
            this.grpAutomatic.Controls.Add(this.chkUseAutomatic);
            this.grpAutomatic.Location = new System.Drawing.Point(9, 187);
            this.grpAutomatic.Margin = new System.Windows.Forms.Padding(2);
            this.grpAutomatic.Name = "grpAutomatic";
            this.grpAutomatic.Padding = new System.Windows.Forms.Padding(2);
            this.grpAutomatic.Size = new System.Drawing.Size(530, 216);
            this.grpAutomatic.TabIndex = 2;
            this.grpAutomatic.TabStop = false;
            this.grpAutomatic.Text = "grpAutomatic";
            // 
            // lblAutomaticNotes
            // 
            this.lblAutomaticNotes.Enabled = false;
            this.lblAutomaticNotes.Location = new System.Drawing.Point(30, 152);
            this.lblAutomaticNotes.Name = "lblAutomaticNotes";
            this.lblAutomaticNotes.Size = new System.Drawing.Size(493, 60);
            this.lblAutomaticNotes.TabIndex = 8;
            this.lblAutomaticNotes.Text = "lblAutomaticNotes";
            // 
            // pnlAddressLocation
            // 
            this.pnlAddressLocation.Controls.Add(this.lblAutomaticProtocol);
            this.pnlAddressLocation.Controls.Add(this.rbtAutomaticEmail);
            this.pnlAddressLocation.Controls.Add(this.txtReceiver);
            this.pnlAddressLocation.Controls.Add(this.rbtAutomaticFTP);
            this.pnlAddressLocation.Controls.Add(this.lblReceiver);
            this.pnlAddressLocation.Controls.Add(this.btnTranscrbe);
            this.pnlAddressLocation.Enabled = false;
            this.pnlAddressLocation.Location = new System.Drawing.Point(30, 85);
            this.pnlAddressLocation.Name = "pnlAddressLocation";
            this.pnlAddressLocation.Size = new System.Drawing.Size(495, 56);
            this.pnlAddressLocation.TabIndex = 7;
            // 
            // lblAutomaticProtocol
            // 
            this.lblAutomaticProtocol.AutoSize = true;
            this.lblAutomaticProtocol.Location = new System.Drawing.Point(15, 7);
            this.lblAutomaticProtocol.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblAutomaticProtocol.Name = "lblAutomaticProtocol";
            this.lblAutomaticProtocol.Size = new System.Drawing.Size(119, 15);
            this.lblAutomaticProtocol.TabIndex = 0;
            this.lblAutomaticProtocol.Text = "lblAutomaticProtocol";
            // 
            // rbtAutomaticEmail
            // 
            this.rbtAutomaticEmail.AutoSize = true;
            this.rbtAutomaticEmail.Checked = true;
            this.rbtAutomaticEmail.Location = new System.Drawing.Point(137, 5);
            this.rbtAutomaticEmail.Margin = new System.Windows.Forms.Padding(2);
            this.rbtAutomaticEmail.Name = "rbtAutomaticEmail";
            this.rbtAutomaticEmail.Size = new System.Drawing.Size(125, 19);
            this.rbtAutomaticEmail.TabIndex = 1;
            this.rbtAutomaticEmail.TabStop = true;
            this.rbtAutomaticEmail.Text = "rbtAutomaticEmail";
            this.rbtAutomaticEmail.UseVisualStyleBackColor = true;
            this.rbtAutomaticEmail.CheckedChanged += new System.EventHandler(this.rbtAutomaticEmail_CheckedChanged);
            // 
            // txtReceiver
            // 
            this.txtReceiver.Location = new System.Drawing.Point(100, 27);
            this.txtReceiver.Margin = new System.Windows.Forms.Padding(2);
            this.txtReceiver.Name = "txtReceiver";
            this.txtReceiver.ReadOnly = true;
            this.txtReceiver.Size = new System.Drawing.Size(226, 21);
            this.txtReceiver.TabIndex = 4;
            this.txtReceiver.TextChanged += new System.EventHandler(this.TextBox_TextChanged);
            // 
            // rbtAutomaticFTP
            // 
            this.rbtAutomaticFTP.AutoSize = true;
            this.rbtAutomaticFTP.Location = new System.Drawing.Point(296, 5);
            this.rbtAutomaticFTP.Margin = new System.Windows.Forms.Padding(2);
            this.rbtAutomaticFTP.Name = "rbtAutomaticFTP";
            this.rbtAutomaticFTP.Size = new System.Drawing.Size(115, 19);
            this.rbtAutomaticFTP.TabIndex = 2;
            this.rbtAutomaticFTP.Text = "rbtAutomaticFTP";
            this.rbtAutomaticFTP.UseVisualStyleBackColor = true;
            // 
            // lblReceiver
            // 
            this.lblReceiver.AutoSize = true;
            this.lblReceiver.Location = new System.Drawing.Point(15, 30);
            this.lblReceiver.Margin = new System.Windows.Forms.Padding(2, 0, 2, 0);
            this.lblReceiver.Name = "lblReceiver";
            this.lblReceiver.Size = new System.Drawing.Size(68, 15);
            this.lblReceiver.TabIndex = 3;
            this.lblReceiver.Text = "lblReceiver";
            // 
            // btnTranscrbe
            // 
            this.btnTranscrbe.Enabled = false;
            this.btnTranscrbe.Location = new System.Drawing.Point(330, 26);
            this.btnTranscrbe.Margin = new System.Windows.Forms.Padding(2);
            this.btnTranscrbe.Name = "btnTranscrbe";
            this.btnTranscrbe.Size = new System.Drawing.Size(166, 24);
            this.btnTranscrbe.TabIndex = 5;
            this.btnTranscrbe.UseVisualStyleBackColor = true;
            this.btnTranscrbe.Click += new System.EventHandler(this.btnTranscrbe_Click);
            // 
            // rbtTranscribedAlternate
            // 
            this.rbtTranscribedAlternate.AutoSize = true;
            this.rbtTranscribedAlternate.Enabled = false;
            this.rbtTranscribedAlternate.Location = new System.Drawing.Point(30, 60);
            this.rbtTranscribedAlternate.Margin = new System.Windows.Forms.Padding(2);
            this.rbtTranscribedAlternate.Name = "rbtTranscribedAlternate";
            this.rbtTranscribedAlternate.Size = new System.Drawing.Size(14, 13);
            this.rbtTranscribedAlternate.TabIndex = 6;
            this.rbtTranscribedAlternate.UseVisualStyleBackColor = true;
            this.rbtTranscribedAlternate.CheckedChanged += new System.EventHandler(this.rbtTranscribedAlternate_CheckedChanged);
            // 
            // rbtTranscribedDictation
            // 
            this.rbtTranscribedDictation.AutoSize = true;
            this.rbtTranscribedDictation.Checked = true;
            this.rbtTranscribedDictation.Enabled = false;
            this.rbtTranscribedDictation.Location = new System.Drawing.Point(30, 39);
            this.rbtTranscribedDictation.Margin = new System.Windows.Forms.Padding(2);
            this.rbtTranscribedDictation.Name = "rbtTranscribedDictation";
            this.rbtTranscribedDictation.Size = new System.Drawing.Size(14, 13);
            this.rbtTranscribedDictation.TabIndex = 5;
            this.rbtTranscribedDictation.TabStop = true;
            this.rbtTranscribedDictation.UseVisualStyleBackColor = true;
            // 
            // chkUseAutomatic
            // 
            this.chkUseAutomatic.AutoSize = true;
            this.chkUseAutomatic.Location = new System.Drawing.Point(19, 16);
            this.chkUseAutomatic.Margin = new System.Windows.Forms.Padding(2);
            this.chkUseAutomatic.Name = "chkUseAutomatic";
            this.chkUseAutomatic.Size = new System.Drawing.Size(114, 16);
            this.chkUseAutomatic.TabIndex = 0;
            this.chkUseAutomatic.Text = "chkUseAutomatic";
            this.chkUseAutomatic.UseVisualStyleBackColor = true;
            this.chkUseAutomatic.CheckedChanged += new System.EventHandler(this.chkUseAutomatic_CheckedChanged);
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Enabled = false;
            this.btnOK.Location = new System.Drawing.Point(328, 407);
            this.btnOK.Margin = new System.Windows.Forms.Padding(2);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(100, 24);
            this.btnOK.TabIndex = 3;
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this._btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(432, 407);
            this.btnCancel.Margin = new System.Windows.Forms.Padding(2);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(100, 24);
            this.btnCancel.TabIndex = 4;
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // RoutingDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(550, 435);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.grpAutomatic);
            this.Controls.Add(this.grpDestination);
            this.Controls.Add(this.grpSender);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.Name = "RoutingDialog";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.RoutingDialog_FormClosed);
            this.Load += new System.EventHandler(this.RoutingDialog_Load);
            this.grpSender.ResumeLayout(false);
            this.grpSender.PerformLayout();
            this.grpDestination.ResumeLayout(false);
            this.grpDestination.PerformLayout();
            this.grpAutomatic.ResumeLayout(false);
            this.grpAutomatic.PerformLayout();
            this.pnlAddressLocation.ResumeLayout(false);
            this.pnlAddressLocation.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
