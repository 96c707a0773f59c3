/*
 * Keeps a map from an ID string to a folder ID for folders already notified, and decides which
 * folder types need an ID at all. Entries are added once, looked up by key or by value, and can be
 * moved to a new key while keeping their folder ID. The Dictionary is not locked here, so calls
 * must not overlap across threads.
 */
using System;
using System.Collections.Generic;
using DSS.FolderLib;

namespace DSS.FileOperationLib
{
    class NoticeFolderReferenceHelper
    {
        private Dictionary<String, int> notifiedIDs = new Dictionary<String, int>();

        /// <summary>
        /// 指定フォルダの種類からフォルダIDの取得有無を取得する
        /// </summary>
        /// <param name="tergetFolder">判定対象になるフォルダ構造体</param>
        /// <returns>対象フォルダ種類フォルダIDが必要な場合：True</returns>
        internal bool IsFolderIdRequired(FolderReference tergetFolder)
        {
            // Only CustomFolder and SubFolder need an ID; every other folder type gives false.
            if (tergetFolder.FolderType == FolderType.CustomFolder || tergetFolder.FolderType == FolderType.SubFolder)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 更新対象フォルダの種類と、ワークタイプの組み合わせをディレクトリ名から取得
        /// </summary>
        /// <param name="idString">判定対象のディレクトリ名称</param>
        /// <param name="folderID">Notice対象フォルダから取得したフォルダID</param>
        internal void AddNotifiedFolderIDs(String idString, int folderID)
        {
            try
            {
                // Dictionary.Add throws on a duplicate or null key and the catch discards that, so
                // the first folder ID stored for a string is kept.
                notifiedIDs.Add(idString, folderID);
            }
            catch (System.Exception)
            {
                // No special handling
            }
        }

        /// <summary>
        /// 更新対象フォルダの種類と、ワークタイプの組み合わせを有無を判定する
        /// </summary>
        /// <param name="idString">判定対象のディレクトリ名称</param>
        /// <param name="notifiedID">Notice対象フォルダから取得したフォルダID</param>
        internal bool IsNofitiedIDString(String idString, out int  notifiedID)
        {
            if (!notifiedIDs.ContainsKey(idString))
            {
                // int.MaxValue is the out value whenever the string is not registered.
                notifiedID = int.MaxValue;
                return false;
            }
            notifiedIDs.TryGetValue(idString, out notifiedID);
            return true;
        }
        internal bool IsNofitiedFolderID(int  foderID)
        {
            // ContainsValue scans every entry, so the cost grows with the number of notified
            // folders.
            return notifiedIDs.ContainsValue(foderID);
        }
        internal bool UpdateIDString(String oudIdString, String newIdString, out int  folderID)
        {
            folderID = int.MaxValue;
            if (!notifiedIDs.ContainsKey(oudIdString))
            {
                return false;
            }
            notifiedIDs.TryGetValue(oudIdString, out folderID);
            // The entry is moved: the old key is removed before the new one is added, and
            // newIdString must not already be a key, since Dictionary.Add throws on a duplicate.
            notifiedIDs.Remove(oudIdString);
            notifiedIDs.Add(newIdString, folderID);
            return true;
        }
    }
}
