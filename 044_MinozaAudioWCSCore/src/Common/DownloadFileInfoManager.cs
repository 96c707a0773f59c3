/*
 * Keeps a list of download records with at most one record per GUID, matched without regard to
 * case. Every change goes through Change, which loads the whole list, lets a lambda edit it and
 * rewrites the file only when the lambda returns true. All of this happens while one lock is held,
 * so two writers cannot lose each other's edits. isWcs chooses which of the two files every step
 * uses.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using Minoza.Audio.WCSCore.Util;
using Minoza.Audio.WCSCore.WCSLogger;

namespace Minoza.Audio.WCSCore.Common
{
    /// <summary>
    /// The download records: which GUID was downloaded to which folder and in what state. They are
    /// kept in DownloadFileInfo.json, for WCS in the common data folder and for WD in the user's,
    /// and every change reads and writes the file under a named mutex.
    /// </summary>
    public static class DownloadFileInfoManager
    {
        private const string MutexName = "Oly_WCS_DownloadFileInfo_MutexName";

        private const string FileName = "DownloadFileInfo.json";

        public static bool RegisterDownloadFileInfo(string guid, string downloadPath, WebSendingStatus status, int statusManagement, bool isWcs)
        {
            return Change(isWcs, list =>
            {
                // The old record is removed first, so registering again replaces it: "ab12" then
                // "AB12" leaves one record.
                list.RemoveAll(x => string.Compare(x.GUID, guid, true) == 0);
                // LastUpdate is set to the local time now, which is the value
                // PurgeDownloadFileInfo compares.
                list.Add(new WebSendingStatusData { GUID = guid, DownloadPath = downloadPath, Status = status, StatusManagement = statusManagement, LastUpdate = DateTime.Now });
                return true;
            });
        }

        /// <summary>
        /// Returns false when the GUID has no record.
        /// </summary>
        public static bool UpdateDownloadFileInfo(string guid, string downloadPath, WebSendingStatus status, bool isWcs)
        {
            return Change(isWcs, list =>
            {
                // Returning false stops Change before the write, so the file is left untouched.
                WebSendingStatusData data = list.Find(x => string.Compare(x.GUID, guid, true) == 0);
                if (data == null)
                {
                    return false;
                }

                data.DownloadPath = downloadPath;
                data.Status = status;
                data.LastUpdate = DateTime.Now;
                return true;
            });
        }

        /// <summary>
        /// Gives one entry per GUID, in the order asked; a GUID without a record gets NotFound.
        /// </summary>
        public static void GetDownloadFileInfo(string[] guids, out WebSendingStatusData[] infos, bool isWcs)
        {
            List<WebSendingStatusData> list;

            // Only the load is locked; the matching below works on the loaded copy. Unlike Change,
            // read errors are not caught here.
            using (new ExclusiveLock(MutexName))
            {
                list = Load(isWcs);
            }

            infos = new WebSendingStatusData[guids.Length];
            for (int i = 0; i < guids.Length; i++)
            {
                string guid = guids[i];
                // Matching ignores case, and a missing GUID gets a NotFound entry with an empty
                // path instead of null.
                infos[i] = list.Find(x => string.Compare(x.GUID, guid, true) == 0)
                    ?? new WebSendingStatusData { GUID = guid, DownloadPath = string.Empty, Status = WebSendingStatus.NotFound };
            }
        }

        public static void UnregisterDownloadFileInfo(string[] guids, bool isWcs)
        {
            Change(isWcs, list =>
            {
                // GUIDs without a record are skipped, and the file is still rewritten.
                foreach (string guid in guids)
                {
                    list.RemoveAll(x => string.Compare(x.GUID, guid, true) == 0);
                }
                return true;
            });
        }

        /// <summary>
        /// Removes the records last written before lastDate.
        /// </summary>
        public static void PurgeDownloadFileInfo(DateTime lastDate, bool isWcs)
        {
            Change(isWcs, list =>
            {
                // The test is strict: a record updated exactly at lastDate is kept.
                list.RemoveAll(x => x.LastUpdate < lastDate);
                return true;
            });
        }

        /// <summary>
        /// Returns false when the lambda declines or when anything inside throws. Exceptions are
        /// logged, not passed on.
        /// </summary>
        private static bool Change(bool isWcs, Func<List<WebSendingStatusData>, bool> change)
        {
            try
            {
                using (new ExclusiveLock(MutexName))
                {
                    List<WebSendingStatusData> list = Load(isWcs);
                    if (!change(list))
                    {
                        return false;
                    }

                    // The whole list replaces the file's contents, written as UTF-8 while the lock
                    // is still held.
                    File.WriteAllText(GetFilePath(isWcs), JSONUtility.SerializeJSON(list), Encoding.UTF8);
                }
            }
            catch (Exception e)
            {
                Logger.LogError(MethodBase.GetCurrentMethod(), ErrorMessage.UnexpectedProblems, e);
                return false;
            }

            return true;
        }

        private static List<WebSendingStatusData> Load(bool isWcs)
        {
            string path = GetFilePath(isWcs);

            // A missing file is read as an empty list, so the first registration creates the file.
            if (!File.Exists(path))
            {
                return new List<WebSendingStatusData>();
            }

            return JSONUtility.DeserializeJSON<List<WebSendingStatusData>>(File.ReadAllText(path, Encoding.UTF8));
        }

        private static string GetFilePath(bool isWcs)
        {
            // The WCS and WD calls pass different subfolders and flags, so they use separate
            // files.
            string folder = isWcs
                ? Path2.GetMinozaDataFolderPath("WCS\\DownloadFileInfo", true, true)
                : Path2.GetMinozaDataFolderPath("ODMSR8\\WD\\DownloadFileInfo", true, false);

            // The folder and file name are joined by plain concatenation, not Path.Combine, so any
            // separator must come from the folder string.
            return folder + FileName;
        }
    }
}
