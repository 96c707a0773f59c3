/*
 * Buffers file-system change events, and pending add, change, delete and other-path notices, until
 * a consumer collects them. Each of the five collections has its own lock object, so registering
 * one kind never waits on another kind. Register and Remove methods log failures through
 * Logging.Error instead of throwing. Get methods copy the pending values into a new list inside
 * the lock and, when asked, clear the collection under that same lock, so nothing registered in
 * between is lost.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DSS.DictationLib;
using DSS.FileOperationLib.Log;


namespace DSS.FolderLib
{
    class NotifyEventControler
    {
        private const string className = "NotifyEventControler";

        //通知をアプリケーションに通知するための処理
        private Dictionary<string, WorkItemProperties> addNoticeWaitings = new Dictionary<string, WorkItemProperties>();
        /// <summary>
        /// Guards addNoticeWaitings. That dictionary is keyed by WorkItemProperties.GetHashKey, so
        /// a second notice for the same item replaces the first instead of queuing twice.
        /// </summary>
        private object addNoticeSync = new object();

        private Dictionary<string, WorkItemProperties> changeNoticeWaitings = new Dictionary<string, WorkItemProperties>();
        private object changeNoticeSync = new object();

        private Dictionary<string, WorkItemProperties> deleteNoticeWaitings = new Dictionary<string, WorkItemProperties>();
        private object deleteNoticeSync = new object();

        /// <summary>
        /// Keyed by the lowercased path with the original path as the value. Paths that differ only
        /// in case collapse into one entry holding the casing registered last.
        /// </summary>
        private Dictionary<string, string> otherNoticeWaitings = new Dictionary<string, string>();
        private object otherNoticeSync = new object();

        /// <summary>
        /// A first-in, first-out buffer of raw watcher events, filled by
        /// RegisterFolderChangedEvents and drained one at a time by GetFolderChangedEvents.
        /// </summary>
        private Queue<FileSystemEventArgs> changedEventsQueue = new Queue<FileSystemEventArgs>();
        private object changedEventsSync = new object();

        internal void RegisterFolderChangedEvents(FileSystemEventArgs eventArg)
        {
            lock (changedEventsSync)
            {
                try
                {
                    changedEventsQueue.Enqueue(eventArg);
                }
                catch (Exception ex)
                {
                    Logging.Error(className, "RegisterFolderChangedEvents", string.Empty, ex);
                }
            }
        }

        /// <summary>
        /// Returns false with eventArg null when the queue is empty; otherwise removes and returns
        /// the oldest event.
        /// </summary>
        internal bool GetFolderChangedEvents(out FileSystemEventArgs eventArg)
        {
            eventArg = null;
            bool ret = false;
            lock (changedEventsSync)
            {
                try
                {
                    if (changedEventsQueue.Count > 0)
                    {
                        eventArg = changedEventsQueue.Dequeue();
                        ret = true;
                    }
                }
                catch (Exception)
                {

                }
            }
            return ret;
        }

        internal void RegisterAddNotice(WorkItemProperties item)
        {
            lock (addNoticeSync)
            {
                try
                {
                    // Indexer assignment overwrites an existing key instead of throwing on a
                    // duplicate. A null item fails in GetHashKey and is logged.
                    addNoticeWaitings[item.GetHashKey()] = item;
                }
                catch (Exception ex)
                {
                    Logging.Error(className, "RegisterAddNotice", string.Empty, ex);
                }
            }
        }

        internal void RemoveAddNotice(WorkItemProperties item)
        {
            lock (addNoticeSync)
            {
                try
                {
                    // Removing a key that is not present is not an error; Dictionary.Remove simply
                    // returns false.
                    addNoticeWaitings.Remove(item.GetHashKey());
                }
                catch (Exception ex)
                {
                    Logging.Error(className, "RemoveAddNotice", string.Empty, ex);
                }
            }
        }

        internal void GetAddNotice(bool remove, out List<WorkItemProperties> itemList)
        {
            itemList = new List<WorkItemProperties>();
            lock (addNoticeSync)
            {
                // A snapshot of the values in Dictionary enumeration order, which is not
                // guaranteed to match registration order. The empty list created above is replaced
                // here.
                itemList = new List<WorkItemProperties>(addNoticeWaitings.Values);
                if (remove)
                {
                    // The clear runs under the same lock as the snapshot. An item registered
                    // concurrently therefore lands either in this list or in the next call's,
                    // never in both and never nowhere.
                    addNoticeWaitings.Clear();
                }
            }
        }

        /// <summary>
        /// Same keying and overwrite behavior as RegisterAddNotice, but on the separate change
        /// collection with its own lock.
        /// </summary>
        internal void RegisterChangeNotice(WorkItemProperties item)
        {
            lock (changeNoticeSync)
            {
                try
                {
                    changeNoticeWaitings[item.GetHashKey()] = item;
                }
                catch (Exception ex)
                {
                    Logging.Error(className, "RegisterChangeNotice", string.Empty, ex);
                }
            }
        }

        internal void RemoveChangeNotice(WorkItemProperties item)
        {
            lock (changeNoticeSync)
            {
                try
                {
                    changeNoticeWaitings.Remove(item.GetHashKey());
                }
                catch (Exception ex)
                {
                    Logging.Error(className, "RemoveChangeNotice", string.Empty, ex);
                }
            }
        }

        internal void GetChangeNotice(bool remove, out List<WorkItemProperties> itemList)
        {
            itemList = new List<WorkItemProperties>();
            lock (changeNoticeSync)
            {
                itemList = new List<WorkItemProperties>(changeNoticeWaitings.Values);
                if (remove)
                {
                    changeNoticeWaitings.Clear();
                }
            }
        }

        /// <summary>
        /// Same keying and overwrite behavior as RegisterAddNotice, but on the separate delete
        /// collection with its own lock.
        /// </summary>
        internal void RegisterDeleteNotice(WorkItemProperties item)
        {
            lock (deleteNoticeSync)
            {
                try
                {
                    deleteNoticeWaitings[item.GetHashKey()] = item;
                }
                catch (Exception ex)
                {
                    Logging.Error(className, "RegisterDeleteNotice", string.Empty, ex);
                }
            }
        }

        internal void RemoveDeleteNotice(WorkItemProperties item)
        {
            lock (deleteNoticeSync)
            {
                try
                {
                    deleteNoticeWaitings.Remove(item.GetHashKey());
                }
                catch (Exception ex)
                {
                    Logging.Error(className, "RemoveDeleteNotice", string.Empty, ex);
                }
            }
        }

        internal void GetDeleteNotice(bool remove, out List<WorkItemProperties> itemList)
        {
            itemList = new List<WorkItemProperties>();
            lock (deleteNoticeSync)
            {
                itemList = new List<WorkItemProperties>(deleteNoticeWaitings.Values);
                if (remove)
                {
                    deleteNoticeWaitings.Clear();
                }
            }
        }

        //その他イベントパス
        internal void RegisterOtherNotice(string path)
        {
            // Null paths are dropped before locking, since ToLower would throw on them.
            if (path == null)
            {
                return;
            }
            lock (otherNoticeSync)
            {
                try
                {
                    otherNoticeWaitings[path.ToLower()] = path;
                }
                catch (Exception ex)
                {
                    Logging.Error(className, "RegisterOtherNotice", string.Empty, ex);
                }
            }
        }

        internal void RemoveOtherNotice(string path)
        {
            if (path == null)
            {
                return;
            }
            lock (otherNoticeSync)
            {
                try
                {
                    // Lowercased the same way as at registration, so any casing of the path
                    // removes the entry.
                    otherNoticeWaitings.Remove(path.ToLower());
                }
                catch (Exception ex)
                {
                    Logging.Error(className, "RemoveOtherNotice", string.Empty, ex);
                }
            }
        }

        internal void GetOtherNotice(bool remove, out List<string> itemList)
        {
            itemList = new List<string>();
            lock (otherNoticeSync)
            {
                // Returns the original-casing paths, one per case-insensitive key.
                itemList = new List<string>(otherNoticeWaitings.Values);
                if (remove)
                {
                    otherNoticeWaitings.Clear();
                }
            }
        }

    }
}
