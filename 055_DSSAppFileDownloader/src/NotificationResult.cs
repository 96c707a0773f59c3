/*
 * Collects warnings and notices from a download, keeping one entry per result kind and message.
 * Both Add and AddCanNotGetSpecificFolderWarning go through AddList. AddList drops a notice when
 * one with the same kind and the same message, ignoring case under the current culture, is already
 * stored. Initialize empties the list between uses.
 */
namespace DSS.App.FileDownloader
{
    using System;
    using System.Collections.Generic;
    using GlossaryLibrary;

    /// <summary>
    /// 警告または通知するためのクラス
    /// </summary>
    public class NotificationResult
    {
        private List<Notice> noticeList = new List<Notice>();

        /// <summary>
        /// Returns the live list, so changes made by callers affect later duplicate checks.
        /// </summary>
        public List<Notice> NoticeList
        {
            get { return noticeList; }
        }

        public void Initialize()
        {
            noticeList.Clear();
        }

        public void Add(FileDownloaderMain.DownloadResult resultKind, string message)
        {
            Notice noticeItem = new Notice(resultKind, message);

            this.AddList(noticeItem);
        }

        /// <summary>
        /// A linear scan that returns false for a duplicate. For example, "Warning" and "warning"
        /// of the same kind count as one.
        /// </summary>
        private bool AddList(Notice addedNotice)
        {
            bool isHit = false;
            foreach (Notice item in this.noticeList)
            {
                if(item.ResultKind.Equals(addedNotice.ResultKind) && item.Message.Equals(addedNotice.Message, StringComparison.CurrentCultureIgnoreCase))
                {
                    isHit = true;
                    break;
                }
            }
            if(isHit)
            {
                return false;
            }

            noticeList.Add(addedNotice);

            return true;
        }

        public void AddCanNotGetSpecificFolderWarning(string destinationFolderPath, string destinationSpecificFolderPath = null)
        {
            string warningMessage;
            // A null or empty specific path uses the one-argument message. Otherwise the specific
            // path is passed first, then the destination.
            if (String.IsNullOrEmpty(destinationSpecificFolderPath))
            {
                warningMessage = Glossary.GetFormatString(80041, destinationFolderPath);
            }
            else
            {
                warningMessage = Glossary.GetFormatString(80042, destinationSpecificFolderPath, destinationFolderPath);
            }
            Notice noticeItem = new Notice(
                   FileDownloaderMain.DownloadResult.CanNotGetSpecificFolder,
                   warningMessage);

            this.AddList(noticeItem);
        }

        /// <summary>
        /// A value type: reading an element of NoticeList yields a copy, so editing that copy
        /// leaves the stored notice unchanged.
        /// </summary>
        public struct Notice
        {
            public FileDownloaderMain.DownloadResult ResultKind;

            public string Message;

            public Notice(FileDownloaderMain.DownloadResult result, string message)
            {
                this.ResultKind = result;
                this.Message = message;
            }
        }
    }
}
