/*
 * Declares the Outlook session operations the mail code relies on. These cover creating the
 * Outlook application and optionally launching its process, logging on to and off a MAPI profile,
 * and reading profile and store details. They also cover listing inbox mail, finding mail by entry
 * ID, creating mail to send, running send and receive, opening the address dialog, and looking up
 * SMTP addresses by display name.
 */
using System;
using System.Collections.Generic;

namespace SOLLATRA.Mail
{
    /// <summary>
    /// Outlook のオブジェクトをラップするインターフェース
    /// </summary>
    public interface IOutlookObjectWrapper
    {
        string Version { get; }
        string CurrentProfileName { get; }
        string DefaultProfileName { get; }
        string DefaultStoreID { get; }
        int StoresCount { get; }

        /// <summary>
        /// Creates the calling thread's application in OutlookObjectWrapper.
        /// </summary>
        void InitApplication();

        void StartOutlookProcess();

        void Logon(string hostName, string password);

        void Logoff();
        bool IsConnectedSession();

        MailStore GetStoreInfo(
            int storeIndex, string defaultStoreID);

        bool ExistsOutlookApplication();


        List<IOutlookMail> GetReceivedMailList(string storeID);
        IOutlookMail GetMailFromId(string entryID);
        IOutlookAddressDialog GetAddressDialog();
        IOutlookMail CreateMailItem();
        void SendReceive();

        string GetSmtpAddress(string displayName);
    }
}
