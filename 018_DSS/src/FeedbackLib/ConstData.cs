/*
 * Holds a fixed table of folder names and two folder counts, exposed through internal getters so
 * callers cannot change the shared data.
 */
using System;

using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace DSS.FeedbackLib
{
    internal static class ConstData
    {
        private const int R7_DM_FOLDER_COUNT = 24;
        private const int R7_TM_FOLDER_COUNT = 30;
        /// <summary>
        /// The list has 36 entries, and "Queue", "Finished" and "Forwarded" each appear twice, so
        /// the entries are not distinct strings.
        /// </summary>
        private static readonly ReadOnlyCollection<String> R7uniqueFolderName = (new List<string>
            {
                "CustomFolder",
                "DownloadTray",
                "FolderA",
                "FolderB",
                "FolderC",
                "FolderD",
                "FolderE",
                "FolderF",
                "FolderG",
                "RecordingFolder",
                "Outbox",
                "E-mail",
                "FTP",
                "SentItems",
                "Finished",
                "Backup",
                "RecycleBox",
                "Adaptation",
                "DocumentTray",
                "MyDocument",
                "SpeechRecognition",
                "Queue",
                "SRFinished",
                "WaitingList",
                "Inbox",
                "Forwarded",
                "AdaptationData",
                "AdaptationForwarded",
                "DocumentOutbox",
                "DocumentE-mail",
                "DocumentFTP",
                "Speech Recognition",
                "Queue",
                "Finished",
                "Waiting List",
                "Forwarded",
            }).AsReadOnly();

        /// <summary>
        /// Copies the read-only collection into a new List on each call, so a caller may add or
        /// remove items without affecting the shared table or other callers.
        /// </summary>
        internal static List<String> GetUniqueFolderName()
        {
            return new List<string>(R7uniqueFolderName);
        }
        /// <summary>
        /// Returns the fixed constant 24.
        /// </summary>
        internal static int GetDMFolderCount()
        {
            return R7_DM_FOLDER_COUNT;
        }
        /// <summary>
        /// Returns the fixed constant 30.
        /// </summary>
        internal static int GetTMFolderCount()
        {
            return R7_TM_FOLDER_COUNT;
        }
    }
}
