/*
 * Keeps one failure record per profile for received mail in an XML file, and reports how often the
 * current mail has failed. Each public call builds a MailRecvListFileAccess and reads the whole
 * RecvMailCheckList. It then changes or inspects the list, and after a change it writes the whole
 * list back; nothing is cached between calls. RecvMailCheck holds the per-entry counting rules.
 */
using System;
using System.IO;
using DSS.DSSLogger;
using OptionManagement;
using System.Xml.Serialization;
using SOLLATRA.Mail;

namespace DSS.TransferOperationLib
{
    public class MailRecvListFile
    {
        /// <summary>
        /// Updates the first entry for the profile and stops there. With no such entry, it appends
        /// a new one whose counter starts at 1 on failure and 0 on success. Array.Resize also
        /// accepts a null array and gives a one-element array.
        /// </summary>
        public void SetLastMail(uint profile, bool isSuccess, RecvMailParams mail)
        {
            var access = new MailRecvListFileAccess();
            var list = access.read();

            if (null != list.recvMailCheck)
            {
                foreach(var v in list.recvMailCheck)
                {
                    if(v.IsSameProfile(profile))
                    {
                        v.Update(isSuccess, mail);
                        access.write(list);
                        return;
                    }
                }
            }

            //見つからなかったので新たに追加
            int iLength = (null == list.recvMailCheck) ? 0 : list.recvMailCheck.Length;
            RecvMailCheck[] recvMailCheck = list.recvMailCheck;
            Array.Resize<RecvMailCheck>(ref recvMailCheck, iLength + 1);
            RecvMailCheck newMemberClass = new RecvMailCheck(profile, !isSuccess, mail);

            recvMailCheck[iLength] = newMemberClass;
            list.recvMailCheck = recvMailCheck;

            access.write(list);

            return;
        }

        /// <summary>
        /// Matches on profile and message ID together, so a different mail in the same profile
        /// reads as 0 even when its entry counts failures.
        /// </summary>
        public uint GetLastMailCount(uint profile, RecvMailParams mail)
        {
            var access = new MailRecvListFileAccess();
            var list = access.read();

            if (null != list.recvMailCheck)
            {
                foreach (var v in list.recvMailCheck)
                {
                    if (v.IsSameMail(profile, mail))
                    {
                        return v.Counter;
                    }
                }
            }

            return 0;
        }
    }

    class MailRecvListFileAccess
    {
        private string _fileTargetName = OptionManager.GetMinozaProfileBasePath("ODMSR8\\DMTM") + "mailrecv.xml";
        public RecvMailCheckList read()
        {
            RecvMailCheckList ret = null;
            try
            {
                using (FileStream sr = new FileStream(_fileTargetName, FileMode.Open))
                {
                    var serializer = new XmlSerializer(typeof(RecvMailCheckList));
                    ret = (RecvMailCheckList)serializer.Deserialize(sr);
                }
            }
            catch (Exception)
            {
                // A missing or unreadable file is replaced on disk by an empty list whose array is
                // null, so callers see no entries instead of an exception.
                ret = new RecvMailCheckList();
                write(ret);
            }
            return ret;
        }

        public void write(RecvMailCheckList cls)
        {
            try
            {
                var serializer = new XmlSerializer(typeof(RecvMailCheckList));
                var sw = new FileStream(_fileTargetName, FileMode.Create);
                serializer.Serialize(sw, cls);
                sw.Close();
            }
            catch (Exception)
            {
            }
        }

    }

}
