/*
 * Wraps an Outlook automation object behind the mail interfaces. Connect runs these steps in
 * order: initialize the application, fill a missing profile name with the default, log on, make
 * sure the Outlook process runs, and load the store lists. Send, Recvlist, Recvfile and the
 * address book dialog then work through the same wrapper, and most failures become a
 * GalraZoException whose result code names the failing stage. The latest exception is kept in
 * m_error for error(). m_isLoggedOn and the two store lists carry state from Connect to
 * Disconnect, SearchList and GetAllInboxInfoList. Several operations only return the not-supported
 * code.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using SOLLATRA.SOLLATRALogger;

namespace SOLLATRA.Mail
{
    public class GalraZo : IDSSMail, IDSSMailShowAddressDlg, IDSSMapi
    {
        /// <summary>
        /// Shared instance handed out by CreateInstance; the constructor is public, so other
        /// instances with their own wrapper can still exist beside it.
        /// </summary>
        static private GalraZo m_instance = null;

        /// <summary>
        /// Maps the major part of the Outlook version string to the value GetVersion returns, e.g.
        /// "16.0.4266" gives major 16 and returns 2016; a major number missing here, such as 13,
        /// makes GetVersion return 0.
        /// </summary>
        readonly static Hashtable covertVersionTable = new Hashtable()
        {
            { 10, 2002 },
            { 11, 2003 },
            { 12, 2007 },
            { 14, 2010 },
            { 15, 2013 },
            { 16, 2016 }
        };

        /// <summary>
        /// Every Outlook call in this class goes through this wrapper, which is set once in the
        /// constructor.
        /// </summary>
        private IOutlookObjectWrapper m_outlookObj;

        /// <summary>
        /// Creates the shared instance on first call with a new OutlookObjectWrapper and returns
        /// that same object on every later call.
        /// </summary>
        static public GalraZo CreateInstance()
        {
            if (m_instance == null)
                m_instance = new GalraZo(new OutlookObjectWrapper());
            return m_instance;
        }

        /// <summary>
        /// Store IDs that limit which stores LoadStoreInfo keeps; null or an empty array keeps
        /// every store.
        /// </summary>
        private string[] m_targetInboxKeyList = null;
        /// <summary>
        /// Every store that OutlookInboxInfo.Set accepts, unfiltered by the target keys;
        /// GetAllInboxInfoList returns this same list instance.
        /// </summary>
        private List<OutlookInboxInfo> m_allInboxInfoList = new List<OutlookInboxInfo>();
        /// <summary>
        /// Stores that passed the target key filter; SearchList reads it, and both Disconnect and
        /// LoadStoreInfo clear it.
        /// </summary>
        private List<MailStore> m_mailStoreList = new List<MailStore>();
        private ISollatraLog m_logger = null;
        /// <summary>
        /// Starts as a default exception, so error() has an object to return before any failure is
        /// recorded.
        /// </summary>
        private SOLLATRAMailException m_error = new GalraZoException();
        /// <summary>
        /// Set by Logon once the wrapper logon succeeds; Disconnect calls Logoff only while it is
        /// true.
        /// </summary>
        private bool m_isLoggedOn = false;
        /// <summary>
        /// Kept by Connect so ShowAddressBook can reconnect with the same parameters when the
        /// session has dropped.
        /// </summary>
        private MailConnect m_connectParam;

        /// <summary>
        /// A failure while getting or using the logger is recorded in m_error instead of being
        /// thrown, so construction itself does not fail.
        /// </summary>
        public GalraZo(IOutlookObjectWrapper outlookObj)
        {
            var thisMethod = MethodBase.GetCurrentMethod();
            try
            {
                m_outlookObj = outlookObj;
                m_logger = LogManager.GetFileLogger(ComponentType.DSSMAIL);
                m_logger.Info(thisMethod.DeclaringType.Name, MethodBase.GetCurrentMethod().ToString(), thisMethod.DeclaringType.Name);
            }
            catch (Exception ex)
            {
                m_error = new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_NOTSUPPORT - 1, "GalraZo Constractor Error ", ex);
            }

        }

        /// <summary>
        /// Always 0; no library error code is tracked by this class.
        /// </summary>
        public int GetLatestLibErrorCode
        {
            get { return 0; }
        }

        public string GetLatestLibErrorText
        {
            get { return ""; }
        }

        /// <summary>
        /// Only EnumMailType.OUTLOOK is accepted; any other type returns INVALIDPARAM before any
        /// state changes. A SOLLATRAMailException from any step is returned as its code, while any
        /// other exception is rethrown after cleanup.
        /// </summary>
        public EnumSOLLATRAMailResult Connect(EnumMailType eType, MailConnect connectparam)
        {
            var result = EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR;
            var thisMethod = MethodBase.GetCurrentMethod();

            m_logger.Info(thisMethod, "Connect start");

            if (eType != EnumMailType.OUTLOOK)
            {
                m_logger.Error(thisMethod, string.Format("Parameter eType is invalid value. eType={0}", eType.ToString()));
                return EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_INVALIDPARAM;
            }

            try
            {
                InitAppInstance();

                // A null or empty host name is replaced with the default profile name, and Logon
                // later requires the current profile to match it.
                if (eType == EnumMailType.OUTLOOK && string.IsNullOrEmpty(connectparam.hostName) == true)
                {
                    connectparam.hostName = GetDefalutProfileName();
                }

                string log;
                if (this.m_targetInboxKeyList != null)
                {
                    log = string.Format("GalraZo.Connect() m_targetInboxKeyList.Length={0}", this.m_targetInboxKeyList.Length);
                }
                else
                {
                    log = "GalraZo.Connect() m_targetInboxKeyList is null.";
                }
                m_logger.Debug(thisMethod.DeclaringType.Name, thisMethod.Name, log);

                // Stored before Logon, so even a failed Connect leaves these parameters for a
                // reconnect from ShowAddressBook.
                m_connectParam = connectparam;

                // Logon, the process check and the store load run in that order; a throw from any
                // of them skips the rest and goes to the catch below.
                Logon(connectparam.hostName, connectparam.password);

                StartProcess();

                LoadStoreInfo();

                result = EnumSOLLATRAMailResult.SOLLATRA_MAIL_OK;
            }
            catch (SOLLATRAMailException ex)
            {
                // Disconnect clears the store list and logs off if Logon had succeeded. m_error is
                // assigned after it, so this Connect error replaces anything Disconnect recorded.
                Disconnect();
                m_error = ex;
                result = ex.ErrType;
                m_logger.Error(thisMethod, "Error occured in Connect().", ex);
            }
            catch (Exception ex)
            {
                Disconnect();
                m_error = new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_OTHER, ex);
                // The original exception is rethrown with its stack, while m_error keeps an
                // ERR_OTHER wrapper of it.
                throw;
            }
            return result;
        }

        /// <summary>
        /// The store list is cleared before Logoff, so it ends empty even when Logoff throws. In
        /// that case m_isLoggedOn stays true, and a later Disconnect tries Logoff again.
        /// </summary>
        public EnumSOLLATRAMailResult Disconnect()
        {
            var thisMethod = MethodBase.GetCurrentMethod();
            try
            {
                m_mailStoreList.Clear();

                if (m_isLoggedOn == true)
                {
                    m_outlookObj.Logoff();
                }

                m_isLoggedOn = false;
            }
            catch (Exception ex)
            {
                m_logger.Debug(thisMethod.DeclaringType.Name, thisMethod.Name, "Error occured in Disconnect().", ex);
                m_error = new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_OTHER, ex);
                return EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR;
            }
            return EnumSOLLATRAMailResult.SOLLATRA_MAIL_OK;
        }

        /// <summary>
        /// Only SOLLATRAMailException is caught. Both helpers wrap every failure into
        /// GalraZoException, so the caller receives the stage-specific code.
        /// </summary>
        public EnumSOLLATRAMailResult Send(SendMailParams sendparam)
        {
            var result = EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR;
            var thisMethod = MethodBase.GetCurrentMethod();

            m_logger.Info(thisMethod, "Send start");

            IOutlookMail outlookMail = null;

            try
            {
                // The mail is built with codes SEND, ADDR or ATTACH per stage, and then submitted
                // with NOTSEND or INVALID_OPERATION.
                outlookMail = CreateMailItem(sendparam);

                SendAndReceive(outlookMail);

                result = EnumSOLLATRAMailResult.SOLLATRA_MAIL_OK;
            }
            catch (SOLLATRAMailException ex)
            {
                m_error = ex;
                result = ex.ErrType;
                m_logger.Error(thisMethod, "Error occured in Send().", ex);
            }

            return result;
        }

        /// <summary>
        /// This overload has no folder argument and always returns NOT_SUPPORT.
        /// </summary>
        public EnumSOLLATRAMailResult Recvlist(ref RecvMailParamses recvparam, DateTime lastDate)
        {
            return EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_NOTSUPPORT;
        }

        /// <summary>
        /// Appends to recvparam without clearing it, adding only mails received strictly after
        /// lastDate at whole-second precision. A failure to fetch the folder list is thrown as
        /// CANTRECV, not returned.
        /// </summary>
        public EnumSOLLATRAMailResult Recvlist(string recvFolder, ref RecvMailParamses recvparam, DateTime lastDate)
        {
            var thisMethod = MethodBase.GetCurrentMethod();

            m_logger.Info(thisMethod, "Recvlist start");

            List<IOutlookMail> mailCollection;
            try
            {
                mailCollection = m_outlookObj.GetReceivedMailList(recvFolder);
                m_logger.Info(thisMethod, string.Format("Recv mail count: {0}", mailCollection.Count));
            }
            catch (Exception ex)
            {
                m_logger.Error(thisMethod, "Error occured in GetReceivedMailList().", ex);
                m_error = new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_CANTRECV, ex);
                throw m_error;
            }

            foreach (IOutlookMail item in mailCollection)
            {
                try
                {
                    // Drops the fraction of a second before comparing. With lastDate 10:00:05 and
                    // a mail at 10:00:05.400, the truncated 10:00:05 is not after lastDate, so
                    // that mail is skipped.
                    var receivedTime = new DateTime(item.ReceivedTime.Year,
                                                    item.ReceivedTime.Month,
                                                    item.ReceivedTime.Day,
                                                    item.ReceivedTime.Hour,
                                                    item.ReceivedTime.Minute,
                                                    item.ReceivedTime.Second);
                    if (receivedTime <= lastDate)
                        continue;

                    RecvMailParams mail = new RecvMailParams();

                    mail.eid = item.EntryId;
                    mail.From = item.Sender;
                    mail.to = item.ToList;
                    mail.cc = item.CcList;
                    mail.ReplyTo = item.ReplyToList;
                    mail.subject = item.Subject;
                    mail.text = item.Body;
                    // The stored date keeps the full received time, including the fraction that
                    // the comparison ignored.
                    mail.date = item.ReceivedTime;
                    mail.Files = item.AttachmentsNameList;
                    mail.MessageSize = item.Size;

                    recvparam.Add(mail);
                }
                catch (Exception ex)
                {
                    // A mail whose fields cannot be read is logged and left out, and the loop
                    // moves on to the next item.
                    m_logger.Error(thisMethod, "Error occured to get the mail info.", ex);
                    // The diagnostic reads can throw again for the same broken item, so they are
                    // guarded so as not to end the loop.
                    try
                    {
                        m_logger.Info(thisMethod, string.Format("#### OutlookMail : {0} ####", item.EntryId));
                        var time = item.ReceivedTime;
                        m_logger.Info(thisMethod, string.Format("DateTime {0}/{1}/{2} {3}:{4}:{5}", time.Year, time.Month, time.Day, time.Hour, time.Minute, time.Second));
                        m_logger.Info(thisMethod, string.Format("Sender/Subject {0}/{1}", item.Sender.Name, item.Subject));
                    }
                    catch (Exception) { }
                }

            }

            m_logger.Info(thisMethod, "Recvlist end");

            // Returns OK even when some items were skipped.
            return EnumSOLLATRAMailResult.SOLLATRA_MAIL_OK;
        }

        public EnumSOLLATRAMailResult Recvfile(RecvMailParams message, RecvMailFile file)
        {
            var thisMethod = MethodBase.GetCurrentMethod();

            m_logger.Info(thisMethod, "Recvfile start");
            try
            {
                // The mail is found again by the entry ID that Recvlist stored in eid.
                IOutlookMail mailItem = m_outlookObj.GetMailFromId(message.eid);
                if (mailItem == null)
                {
                    // This throw lands in the catch below and is wrapped a second time, so the
                    // caller gets NOT_RECEIVE with this exception as the inner one.
                    throw new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_NOT_RECEIVE, string.Format("Not found a mail object : {0}", message.eid));
                }
                mailItem.SaveAttachFile(file.FileName, file.FilePath);
                m_logger.Info(thisMethod, string.Format("Save {0}", file.FilePath));
            }
            catch (Exception ex)
            {
                m_logger.Error(thisMethod, "Error occured to receive file.", ex);
                m_error = new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_NOT_RECEIVE, ex);
                throw m_error;
            }
            m_logger.Info(thisMethod, "Recvfile end");
            return EnumSOLLATRAMailResult.SOLLATRA_MAIL_OK;
        }

        /// <summary>
        /// Deletemail and both Addrlist overloads only log and return NOT_SUPPORT; AddrBookList
        /// returns it without logging.
        /// </summary>
        public EnumSOLLATRAMailResult Deletemail(RecvMailParams recvparam)
        {
            var thisMethod = MethodBase.GetCurrentMethod();
            m_logger.Error(thisMethod, "Not Support to delete  mail.");
            return EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_NOTSUPPORT;
        }

        public EnumSOLLATRAMailResult Addrlist(ref MailAddresses addrlist)
        {
            var thisMethod = MethodBase.GetCurrentMethod();
            m_logger.Error(thisMethod, "Not Support to get the Address list.");
            return EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_NOTSUPPORT;
        }

        public EnumSOLLATRAMailResult Addrlist(AddressBook selectaddressbook, ref MailAddresses addrlist)
        {
            var thisMethod = MethodBase.GetCurrentMethod();
            m_logger.Error(thisMethod, "Not Support to get the Address list.");
            return EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_NOTSUPPORT;
        }

        public EnumSOLLATRAMailResult AddrBookList(ref AddressBook[] addrList)
        {
            return EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_NOTSUPPORT;
        }

        /// <summary>
        /// Fills listProfile with the IDs of the filtered stores in list order. With no stores,
        /// listProfile is left unchanged and OK is still returned.
        /// </summary>
        public EnumSOLLATRAMailResult SearchList(ref string[] listProfile)
        {
            var countStore = m_mailStoreList.Count;

            if (m_mailStoreList.Count > 0)
            {
                listProfile = new string[countStore];
                for (int i = 0; i < countStore; i++)
                {
                    listProfile[i] = m_mailStoreList[i].StoreID;
                }
            }
            return EnumSOLLATRAMailResult.SOLLATRA_MAIL_OK;
        }

        /// <summary>
        /// Returns the last recorded exception. It is never reset on success, so it can describe an
        /// earlier call.
        /// </summary>
        public SOLLATRAMailException error()
        {
            return m_error;
        }

        /// <summary>
        /// Single-name mode. The Cc and Bcc lists are local, so only the To list comes back to the
        /// caller.
        /// </summary>
        public EnumSOLLATRAMailResult ShowAddressBook(string caption, ref MailAddresses raddrlistTo)
        {
            var thisMethod = MethodBase.GetCurrentMethod();
            MailAddresses raddrlistCc = new MailAddresses();
            MailAddresses raddrlistBcc = new MailAddresses();

            m_logger.Info(thisMethod, "ShowAddressBook single name mode - Start");
            var result = ShowAddressBook(caption, AddressDialogMode.SingleName, ref raddrlistTo, ref raddrlistCc, ref raddrlistBcc);
            m_logger.Info(thisMethod, "ShowAddressBook single name mode - End");
            return result;
        }

        /// <summary>
        /// Mail mode, where all three lists are pre-filled into the dialog and read back from it.
        /// </summary>
        public EnumSOLLATRAMailResult ShowAddressBook(string caption, ref MailAddresses raddrlistTo, ref MailAddresses raddrlistCc, ref MailAddresses raddrlistBcc)
        {
            var thisMethod = MethodBase.GetCurrentMethod();
            m_logger.Info(thisMethod, "ShowAddressBook mail mode - Start");
            var result = ShowAddressBook(caption, AddressDialogMode.Mail, ref raddrlistTo, ref raddrlistCc, ref raddrlistBcc);
            m_logger.Info(thisMethod, "ShowAddressBook mail mode - End");
            return result;
        }

        /// <summary>
        /// Shared body of both public overloads; the two try blocks give the display stage and the
        /// read-back stage different result codes.
        /// </summary>
        private EnumSOLLATRAMailResult ShowAddressBook(string caption, AddressDialogMode mode, ref MailAddresses raddrlistTo, ref MailAddresses raddrlistCc, ref MailAddresses raddrlistBcc)
        {
            var thisMethod = MethodBase.GetCurrentMethod();
            IOutlookAddressDialog dialog;

            try
            {
                // Connect runs only when the session is not connected, because of short-circuit
                // evaluation; a failed reconnect returns ERR_OTHER.
                if (m_outlookObj.IsConnectedSession() == false && Connect(EnumMailType.OUTLOOK, m_connectParam) != EnumSOLLATRAMailResult.SOLLATRA_MAIL_OK)
                {
                    return EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_OTHER;
                }

                dialog = m_outlookObj.GetAddressDialog();

                // Pre-fills the dialog with the caller's current To, Cc and Bcc entries.
                dialog.Recipients.SetMailAddresses(raddrlistTo, raddrlistCc, raddrlistBcc);

                m_logger.Info(thisMethod, "Open SelectNamesDialog.");

                dialog.Display(caption, mode);

                m_logger.Info(thisMethod, "Close SelectNamesDialog.");
            }
            catch (Exception ex)
            {
                m_logger.Error(thisMethod, "Error occured in ShowAddressBook.", ex);
                m_error = new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_OTHER, ex);
                return m_error.ErrType;
            }

            try
            {
                // The caller's lists are emptied in place before the read-back, so a failure in
                // GetMailAddresses can leave them empty or partly filled.
                raddrlistTo.Clear();
                raddrlistCc.Clear();
                raddrlistBcc.Clear();

                dialog.Recipients.GetMailAddresses(ref raddrlistTo, ref raddrlistCc, ref raddrlistBcc);
            }
            catch (Exception ex)
            {
                m_logger.Error(thisMethod, "Error occured in ShowAddressBook.", ex);
                m_error = new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_NOT_RECEIVE + 1, ex);
                return m_error.ErrType;
            }

            return EnumSOLLATRAMailResult.SOLLATRA_MAIL_OK;
        }

        /// <summary>
        /// Stores the array reference itself. It takes effect only at the next Connect, when
        /// LoadStoreInfo filters the stores.
        /// </summary>
        public void SetTargetInboxKeyList(ref string[] targetInboxKeyList)
        {
            m_targetInboxKeyList = targetInboxKeyList;
        }

        /// <summary>
        /// The returned list is the live one that each Connect clears and refills.
        /// </summary>
        public List<OutlookInboxInfo> GetAllInboxInfoList()
        {
            return m_allInboxInfoList;
        }

        /// <summary>
        /// Initializes the application on every call. Any failure, including InitAppInstance's own
        /// exception, is thrown as ERR_OTHER without touching m_error.
        /// </summary>
        public string GetDefalutProfileName()
        {
            var thisMethod = MethodBase.GetCurrentMethod();
            try
            {
                m_logger.Info(thisMethod.DeclaringType.Name, thisMethod.Name, "Start");
                InitAppInstance();
                return m_outlookObj.DefaultProfileName;
            }
            catch (Exception ex)
            {
                m_logger.Error(thisMethod.DeclaringType.Name, thisMethod.Name, ex.Message);
                throw new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_OTHER, "GalraZo GetDefalutProfileName error", ex);
            }
        }

        /// <summary>
        /// Returns 0 for an empty version, an unlisted major number, or any error. A version
        /// without '.' makes Remove(-1) throw, which also ends as 0. GalraZoException from
        /// InitAppInstance returns 0 without touching m_error; other exceptions are recorded in
        /// m_error.
        /// </summary>
        public int GetVersion()
        {
            var thisMethod = MethodBase.GetCurrentMethod();
            int retVal = 0;
            try
            {
                m_logger.Info(thisMethod.DeclaringType.Name, thisMethod.Name, "GetVersion Start");
                InitAppInstance();

                string versionString = m_outlookObj.Version;
                if (string.IsNullOrEmpty(versionString) == true)
                {
                    return 0;  //invalid version
                }

                // Keeps the text before the first '.', e.g. "15.0.5023" becomes "15", which parses
                // to 15 and maps to 2013.
                versionString = versionString.Remove(versionString.IndexOf('.'));
                int versionNo = Int32.Parse(versionString);

                if (covertVersionTable.Contains(versionNo) == true)
                {
                    retVal = (int)covertVersionTable[versionNo];
                }
            }
            catch (GalraZoException)
            {
                return 0;  //invalid version
            }
            catch (Exception ex)
            {
                m_logger.Error(thisMethod.DeclaringType.Name, thisMethod.Name, ex.Message);
                m_error = new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_OTHER, "GalraZo GetVersion error", ex);
            }
            return retVal;
        }

        /// <summary>
        /// Resolves a display name through a new mail item's To list. Nothing here catches
        /// exceptions, so failures reach the caller unwrapped.
        /// </summary>
        public string GetSmtpAddress(string displayName)
        {
            string strAddress = string.Empty;

            MailAddresses addrs = new MailAddresses();
            // The address is built from an empty string plus the display name, leaving resolution
            // to the mail item.
            addrs.Add(new MailAddress("", displayName));

            IOutlookMail item = m_outlookObj.CreateMailItem();
            item.SetMailAddresses(addrs, null, null);

            MailAddresses resolveAddres = item.ToList;

            m_logger.Info(MethodInfo.GetCurrentMethod(), "Address count =" + resolveAddres.Count.ToString() + " :" + resolveAddres[0].Address);

            strAddress = resolveAddres[0].Address;

            // When the first resolved entry has no address, the wrapper's own lookup by display
            // name is used instead.
            if (string.IsNullOrEmpty(strAddress))
            {
                strAddress = m_outlookObj.GetSmtpAddress(displayName);
            }

            return strAddress;
        }

        /// <summary>
        /// Returns false both when the default profile name is empty and when getting it throws;
        /// the throw is recorded in m_error.
        /// </summary>
        private bool ExistsWindowsMailProfile()
        {
            string strProfileName = null;

            try
            {
                strProfileName = GetDefalutProfileName();
            }
            catch (Exception ex)
            {
                var thisMethod = MethodBase.GetCurrentMethod();
                m_logger.Error(thisMethod.DeclaringType.Name, thisMethod.Name, ex.Message);
                m_error = new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_OTHER, "ExistsWindowsMailProfile error", ex);
            }
            return !string.IsNullOrEmpty(strProfileName);
        }

        private bool IsValidOutlookVersion()
        {
            return GetVersion() != 0;
        }

        /// <summary>
        /// Because of short-circuit evaluation, the profile check runs only when GetVersion gives a
        /// listed version.
        /// </summary>
        public bool IsEnableProtocol()
        {
            var thisMethod = MethodBase.GetCurrentMethod();
            m_logger.Info(thisMethod.DeclaringType.Name, thisMethod.Name, "start");
            bool result = IsValidOutlookVersion() && ExistsWindowsMailProfile();
            m_logger.Info(thisMethod.DeclaringType.Name, thisMethod.Name, string.Concat("end : enable = ", result.ToString()));
            return result;
        }

        /// <summary>
        /// Called before any use of the application object in Connect, GetDefalutProfileName and
        /// GetVersion; every failure becomes ERR_SYSTEM.
        /// </summary>
        private void InitAppInstance()
        {
            var thisMethod = MethodBase.GetCurrentMethod();

            try
            {
                m_logger.Info(thisMethod.DeclaringType.Name, thisMethod.Name, "1. Get Outlook.Application instance.");
                m_outlookObj.InitApplication();
            }
            catch (Exception ex)
            {
                m_logger.Error(thisMethod, "Error occured while getting outlook application instance.", ex);
                throw new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_SYSTEM, ex);
            }
        }

        /// <summary>
        /// Starts Outlook only when no process is found. A failure in the start attempt becomes
        /// THIRDPARTYAPP.
        /// </summary>
        private void StartProcess()
        {
            var thisMethod = MethodBase.GetCurrentMethod();

            m_logger.Info(thisMethod.DeclaringType.Name, thisMethod.Name, "2. Check existance of outlook process.");

            try
            {
                // IsOutlookProcessExisting returns false when its check throws, so a failed check
                // also leads to a start attempt.
                if (!IsOutlookProcessExisting())
                {
                    m_logger.Info(thisMethod.DeclaringType.Name, thisMethod.Name, "3. Starting outlook process.");
                    m_outlookObj.StartOutlookProcess();
                    m_logger.Info(thisMethod.DeclaringType.Name, thisMethod.Name, "4. Starting outlook processis success.");
                }
                else
                {
                    m_logger.Info(thisMethod.DeclaringType.Name, thisMethod.Name, "5. Outlook processs is already started.");
                }
            }
            catch (Exception ex)
            {
                var logMsg = "Error occured while starting outlook process.";
                m_logger.Error(thisMethod, logMsg, ex);
                throw new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_THIRDPARTYAPP, logMsg, ex);
            }
            m_logger.Info(thisMethod, "7. Start process finished.");
        }

        /// <summary>
        /// Swallows check failures after logging them and reports false in that case.
        /// </summary>
        public bool IsOutlookProcessExisting()
        {
            var thisMethod = MethodBase.GetCurrentMethod();

            var exists = false;
            try
            {
                m_logger.Info(thisMethod.DeclaringType.Name, thisMethod.Name, "1. Check existance of outlook process.");
                exists = m_outlookObj.ExistsOutlookApplication();
            }
            catch (Exception ex)
            {
                var logMsg = "Error occured while checking existance of outlook process.";
                m_logger.Error(thisMethod, logMsg, ex);
            }
            m_logger.Info(thisMethod.DeclaringType.Name, thisMethod.Name, "4. Finished.");
            return exists;
        }

        /// <summary>
        /// A failed logon becomes ERR_LOGON. After a successful logon, the active profile must
        /// equal hostName, or WEAKUIN is thrown.
        /// </summary>
        private void Logon(string hostName, string password)
        {
            var thisMethod = MethodBase.GetCurrentMethod();

            try
            {
                m_logger.Info(thisMethod, string.Format("Start. hostName={0}", hostName));
                m_outlookObj.Logon(hostName, password);
            }
            catch (Exception ex)
            {
                var logMsg = "Exception error occured in outlook logon process.";
                m_logger.Error(thisMethod, logMsg);
                throw new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_LOGON, logMsg, ex);
            }
            // Set before the profile check, so when that check throws, Connect's call to
            // Disconnect still logs off.
            m_isLoggedOn = true;

            if (m_outlookObj.CurrentProfileName != hostName)
            {
                var logMsg = "Current profile name is not same as logon profile name.";
                m_logger.Error(thisMethod, logMsg);
                throw new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_WEAKUIN, logMsg);
            }
        }

        /// <summary>
        /// Rebuilds both store lists from GetStores. Either phase failing throws ERR_STATE, and
        /// m_mailStoreList is cleared first, so it ends empty on failure.
        /// </summary>
        private void LoadStoreInfo()
        {
            var thisMethod = MethodBase.GetCurrentMethod();

            m_logger.Info(thisMethod.DeclaringType.Name, thisMethod.Name, "Start to get message store informations.");

            m_mailStoreList.Clear();

            List<MailStore> storeList = new List<MailStore>();
            try
            {
                m_logger.Info(thisMethod.DeclaringType.Name, thisMethod.Name, "Get stores.");
                GetStores(storeList);
            }
            catch (Exception ex)
            {
                var logMsg = "The error occured while gettin store informations.";
                m_logger.Error(thisMethod.DeclaringType.Name, thisMethod.Name, logMsg);
                throw new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_STATE, logMsg, ex);
            }

            try
            {
                m_logger.Info(thisMethod.DeclaringType.Name, thisMethod.Name, "Set to AllInboxInfoList.");

                // Cleared only here, after GetStores succeeded, so a GetStores failure leaves the
                // previous all-inbox list in place.
                m_allInboxInfoList.Clear();
                foreach (MailStore item in storeList)
                {
                    OutlookInboxInfo inboxInfo = new OutlookInboxInfo();

                    // A store that Set rejects is left out of this list but can still reach
                    // m_mailStoreList below.
                    if (inboxInfo.Set(item.StoreID, "", item.DisplayName) == OutlookInboxInfo.SetResult.OK)
                    {
                        m_allInboxInfoList.Add(inboxInfo);
                    }
                }

                m_logger.Info(thisMethod.DeclaringType.Name, thisMethod.Name, "Set to MailStoreList.");

                foreach (MailStore store in storeList)
                {
                    var isTargetInbox = true;

                    // Exact StoreID match against the keys. With keys {"A"} and stores A and B,
                    // only A is kept.
                    if (m_targetInboxKeyList != null && m_targetInboxKeyList.Length > 0)
                    {
                        isTargetInbox = false;
                        foreach (string targetInboxKey in m_targetInboxKeyList)
                        {
                            if (targetInboxKey == store.StoreID)
                            {
                                isTargetInbox = true;
                                break;
                            }
                        }
                    }

                    if (isTargetInbox == true)
                    {
                        m_mailStoreList.Add(store);
                    }
                }
            }
            catch (Exception ex)
            {
                var logMsg = "Error occured in OpenStoreInfo() process.";
                m_logger.Error(thisMethod, logMsg, ex);
                throw new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_STATE, ex);
            }
        }

        /// <summary>
        /// Clears storeList and reads the default store ID once for all stores. A store whose info
        /// cannot be read is logged and skipped, so the list can hold fewer than StoresCount
        /// entries.
        /// </summary>
        public void GetStores(List<MailStore> storeList)
        {
            var thisMethod = MethodBase.GetCurrentMethod();

            m_logger.Info(thisMethod, "Start.");

            storeList.Clear();

            var defaultStoreID = m_outlookObj.DefaultStoreID;

            int count = m_outlookObj.StoresCount;

            for (int i = 0; i < count; ++i)
            {
                try
                {
                    MailStore info = m_outlookObj.GetStoreInfo(i, defaultStoreID);
                    storeList.Add(info);
                }
                catch (Exception ex)
                {
                    var logMsg = "Error occured while getting store info";
                    m_logger.Error(thisMethod, logMsg, ex);
                }
            }
        }

        /// <summary>
        /// Builds the item in three stages with their own codes: creation and text give SEND,
        /// recipients give ADDR, and attachments give ATTACH.
        /// </summary>
        private IOutlookMail CreateMailItem(SendMailParams sendparam)
        {
            var thisMethod = MethodBase.GetCurrentMethod();
            IOutlookMail outlookMail = null;

            try
            {
                outlookMail = m_outlookObj.CreateMailItem();
                outlookMail.Subject = sendparam.subject;
                outlookMail.Body = sendparam.text;
                m_logger.Info(thisMethod, "Create mail item. subject:{0}", outlookMail.Subject);
            }
            catch (Exception ex)
            {
                m_logger.Error(thisMethod, "Error occured while createing mail item.", ex);
                throw new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_SEND, ex);
            }
            try
            {
                outlookMail.SetMailAddresses(sendparam.to, sendparam.cc, sendparam.bcc);
                m_logger.Info(thisMethod, "Set recipents addresses.");
            }
            catch (Exception ex)
            {
                m_logger.Error(thisMethod, "Error occured while setting mail addresses.", ex);
                throw new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_ADDR, ex);
            }
            try
            {
                outlookMail.AttachmentsNameList = sendparam.Files;
                m_logger.Info(thisMethod, string.Format("Send attachments count: {0}", outlookMail.AttachmentsNameList.Count));
            }
            catch (Exception ex)
            {
                m_logger.Error(thisMethod, "Error occured while setting attachments.", ex);
                throw new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_ATTACH, ex);
            }
            return outlookMail;
        }

        /// <summary>
        /// Submits the mail first and then runs a send and receive cycle.
        /// </summary>
        private void SendAndReceive(IOutlookMail outlookMail)
        {
            var thisMethod = MethodBase.GetCurrentMethod();

            try
            {
                outlookMail.SubmitSendMail();
                m_logger.Info(thisMethod, "Submit send message.");
            }
            catch (Exception ex)
            {
                m_logger.Error(thisMethod, "Error occured while sending mail.", ex);
                throw new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_NOTSEND, ex);
            }

            try
            {
                // This runs only after submission succeeded, so an INVALID_OPERATION failure here
                // comes after the message was already submitted.
                m_outlookObj.SendReceive();
                m_logger.Info(thisMethod, "Execute Send and Receive.");
            }
            catch (Exception ex)
            {
                m_logger.Error(thisMethod, "Error occured while executing send and receive.", ex);
                throw new GalraZoException(EnumSOLLATRAMailResult.SOLLATRA_MAIL_ERR_INVALID_OPERATION, ex);
            }
        }

    }
}
