using System;
using System.Collections.Generic;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// Class to return the details of the results of the dictated file download.
    /// </summary>
    public class NotificationResult
    {
        #region Embedded structure

        /// <summary>
        /// Structure showing the information corresponding to the results
        /// </summary>
        public struct Notice
        {
            /// <summary>
            /// This result type
            /// </summary>
            public FileDownloaderMain.DownloadResult ResultKind;

            /// <summary>
            /// The message corresponding to the result
            /// </summary>
            /// <remarks>
            /// This returns null in the case of the type of result that does not require a message
            /// </remarks>
            public string Message;

            /// <summary>
            /// Constructor
            /// </summary>
            /// <param name="result">The result type</param>
            /// <param name="message">The message corresponding to the result</param>
            public Notice(FileDownloaderMain.DownloadResult result, string message)
            {
                ResultKind = result;
                Message = message;
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// The collection of results
        /// </summary>
        public List<Notice> NoticeList
        {
            get
            {
                // The live list is returned, not a copy. Entries added through it skip the
                // duplicate check, and Initialize also clears what callers hold.
                return noticeList;
            }
        }

        #endregion

        #region Internal variables

        /// <summary>
        /// The collection of results
        /// </summary>
        private List<Notice> noticeList = new List<Notice>();

        #endregion

        #region public methods

        /// <summary>
        /// Initializes this class
        /// </summary>
        public void Initialize()
        {
            // Clears notices from a previous run while keeping the same list instance.
            noticeList.Clear();
        }

        /// <summary>
        /// Adds the notification information
        /// </summary>
        /// <param name="resultKind">The result type to be added</param>
        /// <param name="message">The message corresponding to the results to be added</param>
        public void Add(FileDownloaderMain.DownloadResult resultKind, string message)
        {
            Notice notice = new Notice(resultKind, message);
            AddList(notice);
        }
        #endregion

        #region Internal methods

        /// <summary>
        /// Adds to the list
        /// </summary>
        /// <param name="addedNotice">Contents to be added</param>
        /// <returns>Returns true if added, otherwise false</returns>
        private bool AddList(Notice addedNotice)
        {
            bool isExist = false;
            // A notice is a duplicate when its result kind matches and its message is equal
            // ignoring case under the current culture. Two null messages count as equal. The scan
            // is linear over all notices.
            foreach (Notice enumeratedNotice in noticeList)
            {
                Notice tempNotice = enumeratedNotice;
                if (tempNotice.ResultKind.Equals(addedNotice.ResultKind) && string.Equals(tempNotice.Message, addedNotice.Message, StringComparison.CurrentCultureIgnoreCase))
                {
                    isExist = true;
                    break;
                }
            }

            // Duplicates are dropped silently; Add does not pass this result on to its caller.
            if (isExist)
            {
                // Non-adding process as the same content already exists
                return false;
            }

            noticeList.Add(addedNotice);

            return true;
        }

        /// <summary>
        /// Add message：Destination-specific folder path can not be retrieved
        /// </summary>
        /// <param name="destinationFolderPath">The destination folder path</param>
        /// <param name="destinationSpecificFolderPath">The destination-specific folder path</param>
        /// <remarks>
        /// This method represents a location where a determination process and the like will not be performed.
        /// </remarks>
        public void AddCanNotGetSpecificFolderWarning(string destinationFolderPath, string destinationSpecificFolderPath = null)
        {
            string message;
            // Without a specific path, message 80041 names only the destination. Otherwise 80042
            // takes the specific path first, then the destination.
            if (string.IsNullOrEmpty(destinationSpecificFolderPath))
            {
                message = Glossary.GetFormatString(80041, destinationFolderPath);
            }
            else
            {
                message = Glossary.GetFormatString(80042,destinationSpecificFolderPath, destinationFolderPath);
            }

            Notice notice = new Notice(FileDownloaderMain.DownloadResult.CanNotGetSpecificFolder, message);
            AddList(notice);
        }
        #endregion
    }
}
