/*
 * Records, per profile, the last received mail and how many times in a row it has failed;
 * XmlSerializer stores it through its public properties.
 */
using System;
using DSS.DSSLogger;
using System.Xml.Serialization;
using SOLLATRA.Mail;
using OptionManagement;

namespace DSS.TransferOperationLib
{
    public class RecvMailCheck
    {
        private uint _profile;
        private uint _counter;
        private DateTime _date;
        private string _sender;
        private string _subject;
        private string _messageID;

        /// <summary>
        /// Left empty for XmlSerializer, which needs a public parameterless constructor to rebuild
        /// entries from the file.
        /// </summary>
        public RecvMailCheck()
        {

        }

        public RecvMailCheck(uint profile, bool isError, RecvMailParams mail)
        {
            Profile = profile;
            Counter = (uint)(isError? 1:0);
            GetMailData(mail);
        }

        public bool IsSameProfile(uint profile)
        {
            return _profile == profile;
        }

        public bool IsSameMail(uint profile, RecvMailParams mail)
        {
            if(false == IsSameProfile(profile))
            {
                return false;
            }

            if (MessageID == GetMsgID(mail))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Success clears the counter and remembers this mail. A failure on the remembered mail
        /// adds one, and a failure on another mail restarts at 1 with that mail. Example: fail,
        /// fail, fail on one mail gives 1, 2, 3, and a following success gives 0.
        /// </summary>
        public void Update(bool Success, RecvMailParams mail)
        {
            if (Success)
            {
                _counter = 0;
                GetMailData(mail);
            }
            else
            {
                if (MessageID == GetMsgID(mail))
                {
                    _counter++;
                }
                else
                {
                    _counter = 1;
                    GetMailData(mail);
                }
            }
        }

        /// <summary>
        /// Prefers the UID and otherwise uses the numeric message ID as text; both comparisons in
        /// this class use this same rule.
        /// </summary>
        private string GetMsgID(RecvMailParams mail)
        {
            string id;
            if (mail.UID != null)
            {
                id = mail.UID;
            }
            else
            {
                id = mail.nMessageID.ToString();
            }
            return id;
        }
        
        private void GetMailData(RecvMailParams mail)
        {
            Date = mail.date;
            Subject = mail.subject;
            MessageID = GetMsgID(mail);
            Sender = mail.From.Name;
        }

        public uint Profile { get { return _profile; } set { _profile = value; } }
        public uint Counter { get { return _counter; } set { _counter = value; } }
        public string Sender { get { return _sender; } set { _sender = value; } }
        public DateTime Date { get { return _date; } set { _date = value; } }
        public string Subject { get { return _subject; } set { _subject = value; } }
        public string MessageID { get { return _messageID; } set { _messageID = value; } }
    }
}
