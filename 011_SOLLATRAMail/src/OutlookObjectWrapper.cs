/*
 * Holds one Outlook Application and one MAPI NameSpace per thread in ThreadLocal fields, and runs
 * nearly every use of them under a single lock. A thread first calls InitApplication. It may then
 * call StartOutlookProcess to launch and minimize Outlook, and it must call Logon to open the MAPI
 * session. After that, the store, mail, dialog and address operations work on that thread's
 * NameSpace until Logoff. Because the values are per thread, a thread that skipped InitApplication
 * or Logon sees null, and most members then return null, false, zero, an empty list or an empty
 * string. OnQuitOutlook empties both slots for reuse, while Dispose sets the fields to null.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;

using Microsoft.Office.Interop.Outlook;
using Exception = System.Exception;
using SOLLATRA.SOLLATRALogger;
using System.Reflection;
using System.Threading;

namespace SOLLATRA.Mail
{
    /// <summary>
    /// outlook.interop の Application + NameSpace + Mail をラップしたクラス。
    /// </summary>
    internal class OutlookObjectWrapper : IOutlookObjectWrapper, IDisposable
    //
    // OutlookのObjectをラップします。
    //
    {
        /// <summary>
        /// Wait in milliseconds between checks for an Outlook window in StartOutlookProcess.
        /// </summary>
        private static readonly int OUTLOOK_APP_POLING_INTERVAL = 500;// msec
        /// <summary>
        /// With a 500 ms interval and 10 polls, StartOutlookProcess waits at most about 5 seconds
        /// (10 × 500 ms) for a window.
        /// </summary>
        private static readonly int POLING_LIMIT = 10;  // 0.5ｓ×1０ポール = ５ｓで監視おわり。

        /// <summary>
        /// OutlookのバージョンNo.
        /// </summary>
        public string Version
        {
            get
            {
                string version = null;
                lock (syncObject)
                {
                    // Value is the calling thread's Application. On a thread that has not called
                    // InitApplication it is null, and the getter returns null.
                    version = m_application.Value?.Version;
                }
                return version;
            }
        }


        /// <summary>
        /// MAPIカレントプロファイル名
        /// </summary>
        public string CurrentProfileName
        {
            get
            {
                string profileName = null;
                lock (syncObject)
                {
                    // Taken from the NameSpace, so this is null until Logon succeeds on this
                    // thread. DefaultProfileName below needs only the Application.
                    profileName = m_namespace.Value?.CurrentProfileName;
                }
                return profileName;
            }
        }

        /// <summary>
        /// MAPIディフォルトプロファイル名
        /// </summary>
        public string DefaultProfileName
        {
            get
            {
                string profileName = null;
                lock (syncObject)
                {
                    profileName = m_application.Value?.DefaultProfileName;
                }
                return profileName;
            }
        }

        /// <summary>
        /// MAPIディフォルトStore
        /// </summary>
        public string DefaultStoreID
        {
            get
            {
                string storeID = "";
                lock (syncObject)
                {
                    // Falls back to "" when this thread has no session.
                    storeID = m_namespace.Value?.DefaultStore.StoreID ?? "";
                }
                return storeID;
            }
        }

        /// <summary>
        /// MAPIストアの数
        /// </summary>
        public int StoresCount
        {
            get
            {
                int count = 0;
                lock (syncObject)
                {
                    // Reads 0 when this thread has no session.
                    count = m_namespace.Value?.Stores.Count ?? 0;
                }
                return count;
            }
        }

        /// <summary>
        /// Outlook Namespace生成
        /// </summary>
        public void InitApplication()
        {
            lock (syncObject)
            {
                // Creates the Application only once per thread; a repeated call on the same thread
                // keeps the existing one.
                if (m_application.Value == null)
                {
                    m_application.Value = new Application();
                }
            }
        }

        /// <summary>
        /// DSSメール用に MAPIログインする。
        /// </summary>
        /// <param name="hostname">メールホスト名</param>
        /// <param name="password">パスワード</param>
        public void Logon(string hostname, string password)
        {
            lock (syncObject)
            {
                // Acts only when this thread has an Application and no session yet; otherwise it
                // returns without doing anything. Calling it twice keeps the first session, and
                // calling it before InitApplication has no effect.
                if (m_application.Value != null
                    && m_namespace.Value == null)
                {
                    try
                    {
                        m_namespace.Value = m_application.Value.GetNamespace("MAPI");
                        // In NameSpace.Logon(Profile, Password, ShowDialog, NewSession), the two
                        // true arguments ask Outlook to allow its logon dialog and to open a new
                        // session. The hostname argument is passed as the profile name.
                        m_namespace.Value.Logon(hostname, password, true, true);
                        return;
                    }
                    catch (Exception e)
                    {
                        // Clearing the slot on failure lets a later Logon try again instead of
                        // being skipped by the check above.
                        m_namespace.Value = null;
                        throw e;
                    }
                }
            }
        }

        /// <summary>
        /// ログオフ
        /// </summary>
        public void Logoff()
        {
            lock (syncObject)
            {
                // With no session this only clears the slot. Afterwards IsConnectedSession returns
                // false and Logon can run again.
                m_namespace.Value?.Logoff();
                m_namespace.Value = null;
            }
        }

        /// <summary>
        /// bool isConnected
        /// </summary>
        public bool IsConnectedSession()
        {
            // Only checks whether this thread holds a NameSpace from a successful Logon; Outlook
            // itself is not queried.
            return m_namespace.Value != null;
        }

        /// <summary>
        /// 指定されたストアIDのMAPIストア情報を取得する
        /// 開始インデックス０に対して指定したインデックスは１
        /// </summary>
        /// <param name="storeIndex">Store Index</param>
        public MailStore GetStoreInfo(int storeIndex, string defaultStoreID)
        {
            MailStore store = null;

            lock (syncObject)
            {
                if (m_namespace?.Value != null)
                {
                    store = new MailStore();

                    // storeIndex is zero-based while Outlook's Stores collection starts at 1, so
                    // index 0 reads Stores[1]. A caller can loop from 0 to StoresCount - 1.
                    Store mapiStore = m_namespace.Value.Stores[storeIndex + 1];

                    store.StoreID = mapiStore.StoreID;

                    store.IsDefault = false;
                    // IsDefault compares against the ID the caller passes in, not against this
                    // NameSpace's default store.
                    if (defaultStoreID == store.StoreID)
                    {
                        store.IsDefault = true;
                    }

                    store.DisplayName = mapiStore.DisplayName;
                }
            }

            return store;
        }

        /// <summary>
        /// Outlook アプリケーションの状態
        /// </summary>
        /// <returns></returns>
        public bool ExistsOutlookApplication()
        {
            bool isExposeOutlook = false;

            lock (syncObject)
            {
                try
                {
                    // ActiveExplorer returns null when no Outlook window is open. Any exception,
                    // including the one raised when this thread has no Application, also gives
                    // false.
                    isExposeOutlook = m_application.Value.ActiveExplorer() != null;
                }
                catch
                {
                    isExposeOutlook = false;
                }
            }
            return isExposeOutlook;
        }

        /// <summary>
        /// 指定したストアの受信フォルダにあるメールの一覧を取得する。
        /// </summary>
        /// <returns></returns>
        public List<IOutlookMail> GetReceivedMailList(string storeID)
        {

            List<IOutlookMail> outlookMails = new List<IOutlookMail>();

            lock (syncObject)
            {
                if (m_namespace.Value != null)
                {

                    // 受信したメールのを取得する
                    Store store = m_namespace.Value.GetStoreFromID(storeID);
                    // An unknown store ID yields an empty list, the same result as having no
                    // session.
                    if (store == null)
                    {
                        return outlookMails;
                    }

                    Folder inboxFolder = store.GetDefaultFolder(OlDefaultFolders.olFolderInbox) as Folder;
                    if (inboxFolder == null)
                    {
                        return outlookMails;
                    }

                    // Only items that are MailItem are wrapped; any other kind of item in the
                    // inbox is skipped.
                    foreach (object item in inboxFolder.Items)
                    {
                        MailItem mailItem = item as MailItem;
                        if (mailItem != null)
                        {
                            outlookMails.Add(new OutlookMail(mailItem));
                        }
                    }
                }
            }

            return outlookMails;
        }

        /// <summary>
        /// EntryId に一致するメールItemを取得する。
        /// </summary>
        /// <param name="entryID">メールのEntryId</param>
        /// <returns>メールItem</returns>
        public IOutlookMail GetMailFromId(string entryID)
        {
            IOutlookMail outlookMail = null;

            lock (syncObject)
            {
                if (m_namespace.Value != null)
                {

                    // EntryId に一致するメールItemを取得する。
                    object outlookObject = m_namespace.Value.GetItemFromID(entryID);

                    // Returns null when there is no session, when nothing is found, or when the
                    // item found is not a MailItem.
                    if (outlookObject != null)
                    {
                        MailItem mailItem = outlookObject as MailItem;
                        if (mailItem != null)
                        {
                            outlookMail = new OutlookMail(mailItem);
                        }
                    }
                }
            }

            return outlookMail;
        }

        /// <summary>
        /// Outlook アドレス選択ダイアログ機能の構築
        /// </summary>
        /// <returns></returns>
        public IOutlookAddressDialog GetAddressDialog()
        {

            // Needs a logged-on NameSpace on this thread; without one the result is null.
            if (m_namespace?.Value != null)
            {
                var selectNameDialog = m_namespace.Value.GetSelectNamesDialog();
                    return new OutlookAddressDialog(selectNameDialog);
            }
            return null;
        }

        /// <summary>
        /// 送信用のメールITEMの作成。
        /// エラー処理は送信処理(SubmitSend)単位でハンドルしてください。
        /// </summary>
        /// <returns></returns>
        public IOutlookMail CreateMailItem()
        {

            IOutlookMail outlookMail = null;

            lock (syncObject)
            {
                // Needs only the Application, not a Logon. Without InitApplication on this thread
                // the result is null. The cast relies on CreateItem(olMailItem) returning a
                // MailItem.
                if (m_application.Value != null)
                {
                    outlookMail = new OutlookMail((MailItem)m_application.Value.CreateItem(OlItemType.olMailItem));
                }
            }

            return outlookMail;
        }


        /// <summary>
        /// 送受信を実行する。
        /// </summary>
        public void SendReceive()
        {
            
            lock (syncObject)
            { 
                if (m_namespace.Value != null)
                {
                    // The false argument runs send and receive without Outlook's progress dialog.
                    // Nothing happens when this thread has no session.
                    m_namespace.Value.SendAndReceive(false);
                }
            }
        }

        /// <summary>
        /// AddressEntryのNameから該当するユーザーのSMTPアドレスを取得する
        /// </summary>
        /// <param name="displayName"></param>
        /// <returns></returns>
        public string GetSmtpAddress(string displayName)
        {
            string address = string.Empty;
            var logger = LogManager.GetFileLogger(ComponentType.DSSOUTLOOK);
            var methodbase = MethodBase.GetCurrentMethod();
            var PR_SMTP_ADDRESS = @"http://schemas.microsoft.com/mapi/proptag/0x39FE001E";

            lock (syncObject)
            {
                try
                {
                    if (m_namespace.Value != null)
                    {
                        //
                        //アドレス帳にいるやつをサーチ
                        //
                        foreach (AddressList addressList in m_namespace.Value.AddressLists)
                        {
                            logger.Info(methodbase, "AddressList count = " + addressList.AddressEntries.Count.ToString());

                            foreach (AddressEntry entry in addressList.AddressEntries)
                            {
                                if (entry.Name.Equals(displayName))
                                {
                                    logger.Info(methodbase, "------------------------------------------------");
                                    logger.Info(methodbase, "User : " + entry.Name);

                                    // Exchange users, local or remote, give their
                                    // PrimarySmtpAddress; if GetExchangeUser returns null, address
                                    // keeps its previous value. Other entries read the MAPI
                                    // property named by PR_SMTP_ADDRESS.
                                    if (entry.AddressEntryUserType == OlAddressEntryUserType.olExchangeUserAddressEntry ||
                                        entry.AddressEntryUserType == OlAddressEntryUserType.olExchangeRemoteUserAddressEntry)
                                    {
                                        ExchangeUser exUser = entry.GetExchangeUser();
                                        if (exUser != null)
                                        {
                                            logger.Info(methodbase, "Exchange User : " + exUser.PrimarySmtpAddress);
                                            address = exUser.PrimarySmtpAddress;
                                        }
                                    }
                                    else
                                    {
                                        logger.Info(MethodBase.GetCurrentMethod(), "Not Usertype:" + entry.PropertyAccessor.GetProperty(PR_SMTP_ADDRESS));
                                        address = entry.PropertyAccessor.GetProperty(PR_SMTP_ADDRESS);
                                    }

                                    logger.Info(methodbase, "------------------------------------------------");
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Errors are logged, not rethrown. The caller gets whatever address was set
                    // before the failure, or string.Empty.
                    logger.Error(methodbase, e.Message, e);
                }
            }
            return address;
        }

        #region private
        // Outlookアプリ
        private System.Threading.ThreadLocal<Application> m_application =
            new System.Threading.ThreadLocal<Application>();

        /// <summary>
        /// One lock is shared by all locked members. ThreadLocal already keeps the values separate
        /// per thread, and the lock also stops calls from different threads from running at the
        /// same time.
        /// </summary>
        private object syncObject = new object();

        // Namspace with Application
        private System.Threading.ThreadLocal<NameSpace>m_namespace =
            new System.Threading.ThreadLocal<NameSpace>();

        /// <summary>
        /// 明示的にこのメソッドを呼び出してアプリケーションをクローズしてください。
        /// </summary>
        public void OnQuitOutlook()
        {
            lock (syncObject)
            {
                // Disposing the ThreadLocal containers drops every thread's slot. Fresh empty
                // containers are then installed, so InitApplication and Logon can be called again
                // afterwards.
                if ( m_application != null)
                {
                    m_application.Dispose();
                }        
                if ( m_namespace != null)
                {
                    m_namespace.Dispose();
                }
             
                m_application = new ThreadLocal<Application>();
                m_namespace = new ThreadLocal<NameSpace>();
            }
        }

        /// <summary>
        /// Dispose
        /// </summary>
        public void Dispose()
        {
            lock (syncObject)
            {
                if (m_application != null)
                {
                    m_application.Dispose();
                }
                // After Dispose both fields are null, unlike after OnQuitOutlook, so members that
                // read m_application.Value or m_namespace.Value cannot be used on this instance
                // any more.
                m_application = null;

                if (m_namespace != null)
                {
                    m_namespace.Dispose();
                }
                m_namespace = null;
            }

        }

        /// <summary>
        /// Outlook のプロセスを起動し、ウィンドウが表示されたら最小化する。
        /// </summary>
        public void StartOutlookProcess()
        {

            lock (syncObject)
            {
                // Application が生成されている時にプロセス起動する
                if (m_application.Value != null)
                {
                        var logger = LogManager.GetFileLogger(ComponentType.DSSOUTLOOK);
                        var methodbase = MethodBase.GetCurrentMethod();

                        ProcessStartInfo startInfo = new ProcessStartInfo("Outlook.exe");
                        Process proc = new Process();
                        proc.StartInfo = startInfo;
                        logger.Info(methodbase, "Kick the Outlook process");
                        proc.Start();

                        // Each pass sleeps first and then looks for a window. i counts the passes,
                        // so with POLING_LIMIT at 10 the loop ends after at most 10 sleeps of 500
                        // ms.
                        int i = 0;
                        do
                        {
                            // 指定時間（ミリ秒） 待ってから、ウィンドウを最小化させる
                            System.Threading.Thread.Sleep(OUTLOOK_APP_POLING_INTERVAL); // msec

                            try
                            {
                                Microsoft.Office.Interop.Outlook.Explorer explorer = m_application.Value.ActiveExplorer();
                                if (explorer != null)
                                {
                                        logger.Info(methodbase, "Minimize a window of Outlook");
                                    explorer.WindowState = OlWindowState.olMinimized;
                                    // Once a window appears it is minimized and polling stops. An
                                    // exception while polling is logged and also ends the loop. If
                                    // no window shows up within the limit, the method returns
                                    // without an error.
                                    break;
                                }
                            }
                            catch (Exception e)
                            {
                                logger.Error(methodbase, "Failed in Polling Outlook application", e);
                                break;
                            }
                        }
                        while (++i < POLING_LIMIT);
                }

            }


        }

        #endregion

    }

}
