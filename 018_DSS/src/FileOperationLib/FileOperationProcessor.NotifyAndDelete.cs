/*
 * Turns the change notices that folders have queued into add, change and delete events, and starts
 * delete commands that run asynchronously. NotifyAllWorkItems is the main entry point. Under
 * lockNotifyAllWorkItems it runs the delete, add, change and other-file passes in that order. It
 * then merges the folders those passes touched, refreshes each folder's general data and sends
 * folder-size notices through SyncNotify. Folder enumeration happens under PCFolderRootSync, and
 * every event goes out through the FileOperation.Instance singleton. The delete methods reject a
 * request while a command of the same kind is registered in workingCommand, and register each
 * command they start under workingCommandSync.
 */
#region Using directives
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.AccessControl;
using System.Windows.Forms;


using DSS.FileOperationLib.Log;
using DSS.UtilityLib;
using DSS.FolderLib;
using DSS.DictationLib;
using DSS.DictationXMLLib;

#endregion

namespace DSS.FileOperationLib
{
    /// <summary>
    /// Manager of file operation.
    /// </summary>
    internal partial class FileOperationProcessor
    {
        #region Notify
        /// <summary>
        /// Returns the folders that had pending add notices. NotifyAllWorkItems merges these with
        /// the delete and change results to decide which folders get size notices. The list is
        /// empty when there are no folders or the add event is disabled.
        /// </summary>
        internal List<FolderLib.Folder> NotifyAddWorkItems()
        {
            Logging.Debug(CLASSNAME, "NotifyAddWorkItems", "-- START --");

            List<FolderLib.Folder> folderList = this.NotifyWorkItems(NotifyType.Add);
            Logging.Debug(CLASSNAME, "NotifyAddWorkItems", "-- END --");
            return folderList;
        }

        /// <summary>
        /// Notification of Item Deleted event to object "FileOperation".
        /// </summary>
        internal List<FolderLib.Folder> NotifyDeleteWorkItems()
        {
            Logging.Debug(CLASSNAME, "NotifyDeleteWorkItems", "-- START --");

            // An empty result here means either that no folder had delete notices or that the
            // delete event is switched off, because NotifyWorkItems returns early in both cases.
            List<FolderLib.Folder> folderList = this.NotifyWorkItems(NotifyType.Delete);
            Logging.Debug(CLASSNAME, "NotifyDeleteWorkItems", "-- END --");
            return folderList;
        }

        /// <summary>
        /// Same pattern as the add and delete entry points: the shared NotifyWorkItems pass does
        /// the work and the folders it touched are returned.
        /// </summary>
        internal List<FolderLib.Folder> NotifyChangeWorkItems()
        {
            Logging.Debug(CLASSNAME, "NotifyChangeWorkItems", "-- START --");

            List<FolderLib.Folder> folderList = this.NotifyWorkItems(NotifyType.Change);
            Logging.Debug(CLASSNAME, "NotifyChangeWorkItems", "-- END --");
            return folderList;
        }

        /// <summary>
        /// Maps each notice type to its enable flag on FileOperation.Instance. Any other NotifyType
        /// value yields false. When this returns false, NotifyWorkItems stops before
        /// GetNotifyWorkItems runs, so folder notices are not read at all in that pass.
        /// </summary>
        private bool IsEnableEvent(NotifyType type)
        {
            bool enable = false;

            switch (type)
            {
                case NotifyType.Add:
                    enable = FileOperation.Instance.IsEnableItemAddedEvent();
                    break;
                case NotifyType.Change:
                    enable = FileOperation.Instance.IsEnableItemChangedEvent();
                    break;
                case NotifyType.Delete:
                    enable = FileOperation.Instance.IsEnableItemDeletedEvent();
                    break;
            }
            return enable;
        }
        private void GetNotifyWorkItems(NotifyType type, FolderLib.Folder folder, out List<WorkItemProperties> itemList)
        {
            // The out list is cleared first so that an unmatched type leaves it null, which
            // NotifyWorkItems treats the same as a folder with no items.
            itemList = null;
            switch (type)
            {
                case NotifyType.Add:
                    // Each branch passes true to the folder's own notice getter; what the folder
                    // returns is used as is.
                    folder.GetAddNotice(true, out itemList);
                    break;
                case NotifyType.Change:
                    folder.GetChangeNotice(true, out itemList);
                    break;
                case NotifyType.Delete:
                    folder.GetDeleteNotice(true, out itemList);
                    break;
            }
        }

        private void NotifyInvoke(NotifyType type, List<ItemStatusChangedEventArgs> eventargList)
        {
            // A null list means no folder produced any items, so no event is raised.
            if (eventargList == null)
                return;

            // Events are raised one per entry, in list order. Each folder's own entry is therefore
            // followed directly by its transcriptionist-tray copy when one was added.
            switch (type)
            {
                case NotifyType.Add:
                    foreach (ItemStatusChangedEventArgs eventargs in eventargList)
                        FileOperation.Instance.ItemAddedInvoke(eventargs);
                    break;
                case NotifyType.Change:
                    foreach (ItemStatusChangedEventArgs eventargs in eventargList)
                        FileOperation.Instance.ItemChangedInvoke(eventargs);
                    break;
                case NotifyType.Delete:
                    foreach (ItemStatusChangedEventArgs eventargs in eventargList)
                        FileOperation.Instance.ItemDeletedInvoke(eventargs);
                    break;
            }
        }

        private void NotifyProgressInvoke(ItemProgressChangedEventArgs eventarg)
        {
            // Progress arguments are forwarded unchanged; only the null guard is applied here.
            if (eventarg == null)
                return;

            FileOperation.Instance.ItemProgressChangedInvoke(eventarg);

        }
        private void NotifyAdaptProgressInvoke(ItemProgressChangedEventArgs eventarg)
        {
            // Adaptation progress goes to a separate FileOperation event from ordinary progress,
            // so listeners subscribe to each one separately.
            if (eventarg == null)
                return;

            FileOperation.Instance.VocAdaptProgressInvoke(eventarg);
        }
        private void NotifyVocAdaptFinishInvoke(ItemProgressChangedEventArgs eventarg)
        {
            // Adaptation completion uses its own FileOperation event, distinct from the adaptation
            // progress event above.
            if (eventarg == null)
                return;

            FileOperation.Instance.VocAdaptFinishInvoke(eventarg);
        }

        /// <summary>
        /// Core pass shared by add, change and delete. For each folder it reads that type's pending
        /// work items and builds one ItemStatusChangedEventArgs targeting the folder. Items are
        /// grouped into dictation, document and log lists. In the transcription module it may also
        /// add a copy aimed at the transcriptionist tray. All events are raised after the folder
        /// lock is released, and the returned list holds only folders that had at least one item.
        /// </summary>
        private List<FolderLib.Folder> NotifyWorkItems(NotifyType type)
        {
            List<FolderLib.Folder> foldersRet = new List<FolderLib.Folder>();

            DSS.FolderLib.Folder[] folders = this.GetFolders();
            // With no folders there is nothing to read, so the event-enable check is skipped
            // entirely.
            if (folders.Length == 0)
            {
                return foldersRet;
            }

            // Returning here leaves every folder's notices unread for this type.
            if (!this.IsEnableEvent(type))
            {
                return foldersRet;
            }

            List<WorkItemProperties> itemList = null;
            DictationReference dictRef = null;
            DocumentReference docRef = null;
            LogReference logRef = null;
            ItemStatusChangedEventArgs eventargs = null;
            List<ItemStatusChangedEventArgs> eventargList = null;

            //CR3-21 START
            FolderLib.FolderReference folderRef =
                new FolderLib.FolderReference(FolderType.TranscriptionistTray);
            // The tray reference above is built once and shared by every tray copy in this pass.
            // The download tray reference is fetched only in the transcription module and stays
            // null otherwise, which turns off notifications for the FolderA–FolderG group below.
            DSS.FolderLib.FolderReference downloadFolderRef = null;
            if (this.myModuleType == ModuleType.TranscriptionModule)
            {
                this.GetPCFolderReference(out downloadFolderRef, FolderType.DownloadTray, false);
            }
            //CR3-21 END

            lock (PCFolderRootSync)
            {
                // The folder lock is held for the whole loop, but events are raised only after it
                // is released, at the NotifyInvoke call.
                foreach (FolderLib.Folder folder in folders)
                {
                    // Resetting per folder keeps a folder with no items from reusing the previous
                    // folder's arguments.
                    eventargs = null;
                    this.GetNotifyWorkItems(type, folder, out itemList);
                    if (itemList != null && itemList.Count > 0)
                    {
                        eventargs = new ItemStatusChangedEventArgs();
                        // The target folder reference comes from the folder itself. If it cannot
                        // be built, the event is still queued but no tray copy can be made.
                        this.CreateFolderReference(out eventargs.targetFolder, folder);

                        foreach (WorkItemProperties wip in itemList)
                        {
                            Logging.Info(CLASSNAME, "NotifyWorkItems", Logging.Args(wip.FilePath, type));

                            // Lists are created only when an item of that kind appears, so a kind
                            // with no items leaves its list null. Items of any other kind are
                            // logged but placed in no list.
                            if (wip.ObjectKind == WorkItemKind.Dictation)
                            {
                                if (eventargs.dictationList == null)
                                {
                                    eventargs.dictationList = new List<DictationReference>();
                                }
                                dictRef = new DictationReference(wip);
                                eventargs.dictationList.Add(dictRef);
                            }
                            else if (wip.ObjectKind == WorkItemKind.Document)
                            {
                                if (eventargs.documentList == null)
                                {
                                    eventargs.documentList = new List<DocumentReference>();
                                }
                                docRef = new DocumentReference(wip);
                                eventargs.documentList.Add(docRef);
                            }
                            else if (wip.ObjectKind == WorkItemKind.Log)
                            {
                                if (eventargs.logList == null)
                                {
                                    eventargs.logList = new List<LogReference>();
                                }
                                logRef = new LogReference(wip);
                                eventargs.logList.Add(logRef);
                            }
                        }

                        // This list stays null until some folder has items, which is how
                        // NotifyInvoke knows to raise nothing.
                        if (eventargList == null)
                        {
                            eventargList = new List<ItemStatusChangedEventArgs>();
                        }
                        eventargList.Add(eventargs);
                        //CR3-21 START
                        if (this.myModuleType == ModuleType.TranscriptionModule)
                        {
                            // A tray copy is considered only when the folder's own reference
                            // exists and its Enabled flag is true.
                            if ((eventargs.targetFolder != null) &&
                                (eventargs.targetFolder.Enabled != null) &&
                                (eventargs.targetFolder.Enabled.Enabled == true))
                            {
                                FolderType folderType = folder.MyFolderType;
                                // A subfolder is classified by its parent's type. If no parent is
                                // found it stays SubFolder, which matches no case below and gets
                                // no tray copy.
                                if (folderType == FolderType.SubFolder)
                                {
                                    Folder parentFolder = FileOperationUtilities.GetSubfoldersParent(folder, true);
                                    if (parentFolder != null)
                                    {
                                        folderType = parentFolder.MyFolderType;
                                    }
                                }
                                bool notification = false;
                                // Example: an item in FolderC raises a tray copy only if the
                                // download tray reference exists and is enabled; with the download
                                // tray disabled or missing, only the FolderC event is sent.
                                // CustomFolder and DictationInbox always get a copy, and every
                                // other type gets none.
                                switch (folderType)
                                {
                                    case FolderType.FolderA:
                                    case FolderType.FolderB:
                                    case FolderType.FolderC:
                                    case FolderType.FolderD:
                                    case FolderType.FolderE:
                                    case FolderType.FolderF:
                                    case FolderType.FolderG:
                                        if ((downloadFolderRef != null) &&
                                            (downloadFolderRef.Enabled != null) &&
                                            (downloadFolderRef.Enabled.Enabled == true))
                                        {
                                            notification = true;
                                        }
                                        break;
                                    case FolderType.CustomFolder:
                                    case FolderType.DictationInbox:
                                        notification = true;
                                        break;
                                }
                                if (notification)
                                {
                                    //notify transcriptionist tray
                                    ItemStatusChangedEventArgs eventargs2 = new ItemStatusChangedEventArgs();
                                    // The copy points at the transcriptionist tray but shares the
                                    // same list instances as the folder's event, so listeners of
                                    // either event see the same item collections.
                                    eventargs2.targetFolder = folderRef;
                                    eventargs2.dictationList = eventargs.dictationList;
                                    eventargs2.documentList = eventargs.documentList;
                                    eventargs2.logList = eventargs.logList;
                                    eventargs2.speechRecognitionList = eventargs.speechRecognitionList;
                                    eventargList.Add(eventargs2);
                                }
                            }
                        }
                        //CR3-21 END
                        foldersRet.Add(folder);
                    }
                }
            }
            // Raised outside PCFolderRootSync, so event handlers run without the folder lock held.
            this.NotifyInvoke(type, eventargList);

            return foldersRet;
        }

        /// <summary>
        /// Looks through each folder's non-work-item notices for folder-attribute files. It
        /// re-reads the attributes of any folder that has one, and sends a single changed-folder
        /// notice listing every folder whose attributes changed.
        /// </summary>
        internal void NotifyOtherFiles()
        {
            List<FolderLib.FolderReference> folderReferenceList = new List<FolderLib.FolderReference>();
            lock (PCFolderRootSync)
            {
                foreach (DSS.FolderLib.Folder folder in this.GetFolders())
                {
                    List<string> paths = null;
                    // The folder's getter receives true, as in the other notice getters; a null or
                    // empty path list skips the folder.
                    folder.GetOtherNotice(true, out paths);

                    if (paths != null && paths.Count > 0)
                    {
                        bool attrChanged = false;
                        foreach (string path in paths)
                        {
                            string fileName = System.IO.Path.GetFileName(path);
                            // Case-insensitive prefix match on the file name only. For example,
                            // "folderattr.xml.tmp" matches and "Attr.xml" does not. The length
                            // check keeps Substring from throwing on names shorter than 14
                            // characters.
                            if (fileName.Length >= "FolderAttr.xml".Length
                                && fileName.Substring(0, "FolderAttr.xml".Length).ToLower() ==
                                "FolderAttr.xml".ToLower())
                            {
                                // The check runs once per matching path, always against the same
                                // folder path. One true result is enough to mark the folder.
                                if (this.CheckChangeFolderAttribute(folder.TargetPath))
                                {
                                    attrChanged = true;
                                }
                            }
                        }

                        if (attrChanged)
                        {
                            DSS.FolderLib.FolderReference folderReference = null;
                            // A folder whose reference cannot be built is left out of the notice
                            // even though its attributes changed.
                            this.GetPCFolderReference(out folderReference, folder, true);
                            if (folderReference != null)
                            {
                                folderReferenceList.Add(folderReference);
                            }
                        }
                    }
                }
            }

            // SyncNotify is created only when at least one folder's attributes changed.
            if (folderReferenceList.Count > 0)
            {
                SyncNotify sync = new SyncNotify();
                sync.ChangedFolderNotice(folderReferenceList);
            }
        }
        /// <summary>
        /// Notification of Progress event to object "FileOperation"
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="prog"></param>
        /// <param name="eCode"></param>
        /// <param name="Time"></param>
        /// <param name="details"></param>
        /// <param name="progsMode"></param>
        internal void NotifyVRProgressItem(DictationReference dict, int prog, int eCode, System.DateTime Time, string details, int progsMode)
        {
            // Packs a speech-recognition progress update for a dictation reference into progress
            // arguments and raises the ordinary progress event.
            ItemProgressChangedEventArgs NewEvenArgs = new ItemProgressChangedEventArgs();
            NewEvenArgs.dictation = dict;
            NewEvenArgs.progress = prog;
            NewEvenArgs.errorCode = eCode;
            NewEvenArgs.endDateTime = Time;
            NewEvenArgs.errorInDetail = details;
            NewEvenArgs.progress = prog;
            NewEvenArgs.progressMode = progsMode;
            this.NotifyProgressInvoke(NewEvenArgs);
        }

        /// <summary>
        /// Notification of Progress event to object "FileOperation" Ext
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="prog"></param>
        /// <param name="eCode"></param>
        /// <param name="Time"></param>
        /// <param name="details"></param>
        /// <param name="progsMode"></param>
        internal void NotifyVRProgressItemExt(DSS.UtilityLib.VoiceRecognitionItem vrItem,WorkItemProperties dict, int prog, int eCode, System.DateTime Time, string details, int progsMode)
        {
            // Like NotifyVRProgressItem, but the arguments carry the voice-recognition item and
            // the raw work item instead of a dictation reference.
            ItemProgressChangedEventArgs NewEvenArgs = new ItemProgressChangedEventArgs();
            NewEvenArgs.vrItem = vrItem;
            NewEvenArgs.workitem = dict;
            NewEvenArgs.progress = prog;
            NewEvenArgs.errorCode = eCode;
            NewEvenArgs.endDateTime = Time;
            NewEvenArgs.errorInDetail = details;
            NewEvenArgs.progress = prog;
            NewEvenArgs.progressMode = progsMode;
            this.NotifyProgressInvoke(NewEvenArgs);
        }

        /// <summary>
        /// Notification of Progress event to object "FileOperation".
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="eCode"></param>
        /// <param name="Time"></param>
        /// <param name="details"></param>
        /// <param name="progsMode"></param>
        internal void NotifyAdaptProgressItem(string dict,
            int prog, int eCode, System.DateTime Time, string details, int progsMode)
        {
            // Identifies the dictation only by its name string and routes the arguments to the
            // adaptation-progress event rather than the ordinary progress event.
            ItemProgressChangedEventArgs NewEvenArgs = new ItemProgressChangedEventArgs();
            NewEvenArgs.dictationName = dict;
            NewEvenArgs.progress = prog;
            NewEvenArgs.errorCode = eCode;
            NewEvenArgs.endDateTime = Time;
            NewEvenArgs.errorInDetail = details;
            NewEvenArgs.progress = prog;
            NewEvenArgs.progressMode = progsMode;
            this.NotifyAdaptProgressInvoke(NewEvenArgs);
        }
        /// <summary>
        /// Notification of Progress event to object "FileOperation".
        /// </summary>
        /// <param name="dict"></param>
        /// <param name="prog"></param>
        /// <param name="eCode"></param>
        /// <param name="Time"></param>
        /// <param name="details"></param>
        /// <param name="progsMode"></param>
        internal void NotifyVocAdaptFinish(DictationReference dict,
            int prog, int eCode, System.DateTime Time, string details, int progsMode)
        {
            // Same fields as NotifyVRProgressItem, but raised as the adaptation-finish event.
            ItemProgressChangedEventArgs NewEvenArgs = new ItemProgressChangedEventArgs();
            NewEvenArgs.dictation = dict;
            NewEvenArgs.progress = prog;
            NewEvenArgs.errorCode = eCode;
            NewEvenArgs.endDateTime = Time;
            NewEvenArgs.errorInDetail = details;
            NewEvenArgs.progress = prog;
            NewEvenArgs.progressMode = progsMode;
            this.NotifyVocAdaptFinishInvoke(NewEvenArgs);
        }

        /// <summary>
        /// Notify of all events to file operation object
        /// </summary>
        internal void NotifyAllWorkItems()
        {
            // These initial lists are replaced by the pass results. The lock makes a second caller
            // wait until the full delete, add, change and other sequence of the first has
            // finished, so passes from two callers do not interleave.
            List<FolderLib.Folder> nofityDeleteFolders = new List<FolderLib.Folder>();
            List<FolderLib.Folder> nofityAddFolders = new List<FolderLib.Folder>();
            List<FolderLib.Folder> nofityChangeFolders = new List<FolderLib.Folder>();
            lock (this.lockNotifyAllWorkItems)
            {
                nofityDeleteFolders = this.NotifyDeleteWorkItems();
                nofityAddFolders = this.NotifyAddWorkItems();
                nofityChangeFolders = this.NotifyChangeWorkItems();
                this.NotifyOtherFiles();
            }

            // A folder can appear up to three times here, once per pass that found items in it.
            List<FolderLib.Folder> nofityFolders = new List<FolderLib.Folder>();
            nofityFolders.AddRange(nofityDeleteFolders);
            nofityFolders.AddRange(nofityAddFolders);
            nofityFolders.AddRange(nofityChangeFolders);

            if (nofityFolders.Count == 0)
                return;

            // Removes duplicates by TargetPath using string.CompareTo, keeping the first
            // occurrence, so the delete pass's folder object wins. For example, a folder returned
            // by both the delete and add passes is processed once.
            List<DSS.FolderLib.Folder> sendEventFolders = new List<DSS.FolderLib.Folder>();
            for (int i = 0; i < nofityFolders.Count; i++)
            {
                bool isAlready = false;
                for (int j = 0; j < sendEventFolders.Count; j++)
                {
                    if (sendEventFolders[j].TargetPath.CompareTo(nofityFolders[i].TargetPath) == 0)
                    {
                        isAlready = true;
                        break;
                    }
                }

                if (isAlready == false)
                {
                    sendEventFolders.Add(nofityFolders[i]);
                }
            }

            List<DSS.FolderLib.FolderReference> fileFolderRefs = new List<DSS.FolderLib.FolderReference>();
            List<DSS.FolderLib.FolderReference> deviceFolderRefs = new List<DSS.FolderLib.FolderReference>();
            for (int i = 0; i < sendEventFolders.Count; i++)
            {
                // Folders with an empty or null path are skipped without an update or notice.
                if (string.IsNullOrEmpty(sendEventFolders[i].TargetPath) == false)
                {
                    // A device folder uses the VPN-specific data update only when the remote
                    // session is in VPN mode; all other folders take the general update.
                    if (this.IsDeviceFolder(sendEventFolders[i])
                        && DSS.WorkflowLib.RemoteSession.IsVpnMode == true)
                    {
                        this.UpdateFolderGeneralData_DeviceVPN(sendEventFolders[i]);
                    }
                    else
                    {
                        this.UpdateFolderGeneralData(sendEventFolders[i]);
                    }

                    DSS.FolderLib.FolderReference folderRef = null;
                    // Device folders and PC folders are collected separately because they go to
                    // different size notices below.
                    if (this.IsDeviceFolder(sendEventFolders[i]))
                    {
                        this.GetDeviceFolderReference(out folderRef, sendEventFolders[i]);
                        if (folderRef != null)
                        {
                            deviceFolderRefs.Add(folderRef);
                        }
                    }
                    else
                    {
                        this.GetPCFolderReference(out folderRef, sendEventFolders[i], true);
                        if (folderRef != null)
                        {
                            fileFolderRefs.Add(folderRef);
                        }
                    }
                }
            }

            // The PC size notice is sent before the device one, and each is sent only if its list
            // is non-empty.
            SyncNotify sync = new SyncNotify();
            if (fileFolderRefs.Count > 0)
            {
                sync.ChangedFolderSizeNotice(fileFolderRefs);
            }
            if (deviceFolderRefs.Count > 0)
            {
                // The device is looked up from the drive of the first device folder only, and
                // every device reference is sent with that one device.
                DSS.DeviceOperation.Device device = GetDeviceFromDrive(
                    Path2.GetDrivePath(deviceFolderRefs[0].TargetPath.PathIs));
                sync.ChangedDeviceFolderSizeNotice(deviceFolderRefs, device);
            }
        }

        internal void NotifyAsyncCommandStarted(AsyncCommand commandKind)
        {
            // Wraps the command kind in start arguments and raises the async-command-started
            // event.
            AsyncCommandStartedEventArgs eventargs = new AsyncCommandStartedEventArgs();

            eventargs.commandKind = commandKind;
            FileOperation.Instance.AsyncCommandStartedInvoke(eventargs);
        }
        internal void NotifyDownloadCommandCompleted(List<WorkItemProperties> downloadItemList, DownloadCommandCompleteEventArgs.CommandType commandType, DownloadCommandCompleteEventArgs.AutoSendType autoSendType = DownloadCommandCompleteEventArgs.AutoSendType.Unset)
        {
            // The download item list is passed by reference, not copied. When the caller omits the
            // auto-send type it defaults to Unset.
            DownloadCommandCompleteEventArgs eventargs = new DownloadCommandCompleteEventArgs();

            eventargs.DownloadedItemArray = downloadItemList;
            eventargs.Command = commandType;
            eventargs.AutoSend = autoSendType;  // 2012/1/12 for FTPAutoSendMethod

            FileOperation.Instance.DownloadCommandCompletedInvoke(eventargs);
        }

        internal void NotifyChangeCompleted(List<ChangedFile> changedFileList, ChangeCompletedEventArgs.CommandType command)
        {
            // The changed-file list and command type are forwarded as is in the change-completed
            // event.
            ChangeCompletedEventArgs eventargs = new ChangeCompletedEventArgs();
            eventargs.ChangedFileList = changedFileList;
            eventargs.Command = command;

            FileOperation.Instance.ChangeCompletedInvoke(eventargs);

        }

        /// <summary>
        /// Notify of async command complete event to file operation object
        /// </summary>
        /// <param name="commandKind"></param>
        /// <param name="resultCode"></param>
        /// <param name="itemList"></param>
        internal void NotifyAsyncCommandCompleted(
                AsyncCommand commandKind,
                ResultCode resultCode,
                List<CommandProc.ERROR_WORKITEM> itemList)
        {
            // Converts failed work items into per-kind error entries for the
            // async-command-completed event.
            Logging.Info(CLASSNAME, "NotifyAsyncCommandCompleted",
                Logging.Args(commandKind, resultCode, itemList)
            );

            AsyncCommandCompletedEventArgs eventargs = new AsyncCommandCompletedEventArgs();

            eventargs.commandKind = commandKind;
            eventargs.resultCode = resultCode;

            // With a null or empty item list the event still fires, carrying only the command kind
            // and result, with every error list left null.
            if (itemList != null && 0 < itemList.Count)
            {
                foreach (CommandProc.ERROR_WORKITEM eitem in itemList)
                {
                    // An error entry without a work item is skipped with a warning, so one bad
                    // entry does not stop the rest.
                    if (eitem.item == null)
                    {
                        Logging.Warn(CLASSNAME, "NotifyAsyncCommandCompleted", "Item is null.");
                        continue;
                    }

                    // Dictation errors also carry the folder name; document and log errors carry
                    // only the code and reference. Each list is created on first use, and items of
                    // any other kind are dropped.
                    if (eitem.item.ObjectKind == WorkItemKind.Dictation)
                    {
                        if (eventargs.errorDictaions == null)
                        {
                            eventargs.errorDictaions = new List<ERROR_DICTATION>();
                        }
                        ERROR_DICTATION edict;
                        edict.code = eitem.code;
                        edict.dictation = new DictationReference(eitem.item);
                        edict.strFolderName = eitem.strFolderName;

                        eventargs.errorDictaions.Add(edict);
                    }
                    else if (eitem.item.ObjectKind == WorkItemKind.Document)
                    {
                        if (eventargs.errorDocuments == null)
                        {
                            eventargs.errorDocuments = new List<ERROR_DOCUMENT>();
                        }
                        ERROR_DOCUMENT edoc;
                        edoc.code = eitem.code;
                        edoc.document = new DocumentReference(eitem.item);

                        eventargs.errorDocuments.Add(edoc);
                    }
                    else if (eitem.item.ObjectKind == WorkItemKind.Log)
                    {
                        if (eventargs.errorLogs == null)
                        {
                            eventargs.errorLogs = new List<ERROR_LOG>();
                        }
                        ERROR_LOG elog;
                        elog.code = eitem.code;
                        elog.log = new LogReference(eitem.item);

                        eventargs.ErrorLogs.Add(elog);
                    }
                }
            }

            // Raised in every case, including when no error entries were collected.
            FileOperation.Instance.AsyncCommandConmpletedInvoke(eventargs);
        }

        /// <summary>
        /// Synchronous counterpart of NotifyAsyncCommandCompleted. Only dictation and document
        /// errors are collected; log and other kinds are not added to the event.
        /// </summary>
        internal void NotifySyncCommandError(
                ResultCode resultCode,
                List<CommandProc.ERROR_WORKITEM> itemList)
        {
            Logging.Info(CLASSNAME, "NotifySyncCommandError",
                Logging.Args(resultCode, itemList)
            );

            SyncCommandErrorEventArgs eventargs = new SyncCommandErrorEventArgs();

            eventargs.resultCode = resultCode;

            // With a null or empty list the event still fires with just the result code.
            if (itemList != null && 0 < itemList.Count)
            {
                foreach (CommandProc.ERROR_WORKITEM eitem in itemList)
                {
                    if (eitem.item.ObjectKind == WorkItemKind.Dictation)
                    {
                        if (eventargs.errorDictaions == null)
                        {
                            eventargs.errorDictaions = new List<ERROR_DICTATION>();
                        }
                        ERROR_DICTATION edict;
                        edict.code = eitem.code;
                        edict.dictation = new DictationReference(eitem.item);
                        edict.strFolderName = eitem.strFolderName;

                        eventargs.errorDictaions.Add(edict);
                    }
                    else if (eitem.item.ObjectKind == WorkItemKind.Document)
                    {
                        if (eventargs.errorDocuments == null)
                        {
                            eventargs.errorDocuments = new List<ERROR_DOCUMENT>();
                        }
                        ERROR_DOCUMENT edoc;
                        edoc.code = eitem.code;
                        edoc.document = new DocumentReference(eitem.item);

                        eventargs.errorDocuments.Add(edoc);
                    }
                }
            }
            FileOperation.Instance.SyncCommandErrorInvoke(eventargs);
        }

        internal void NotifySyncCommandError(ResultCode resultCode, DSS.DictationLib.WorkItemProperties item)
        {
            // A null item raises no event at all, unlike the list overload, which raises one even
            // when the list is empty.
            if (item == null)
            {
                return;
            }

            List<DSS.FileOperationLib.CommandProc.ERROR_WORKITEM> itemList = new List<CommandProc.ERROR_WORKITEM>();
            // Starting from default leaves the folder name null; only the item and code are set,
            // and the code equals the overall result code.
            DSS.FileOperationLib.CommandProc.ERROR_WORKITEM eitem = default(DSS.FileOperationLib.CommandProc.ERROR_WORKITEM);
            eitem.item = item;
            eitem.code = resultCode;

            itemList.Add(eitem);
            this.NotifySyncCommandError(resultCode, itemList);
        }
        #endregion

        #region Delete

        internal bool IsWorking(AsyncCommand command)
        {
            // This is a linear scan of the commands now running. Any registered command of the
            // same kind blocks a new one. The scan holds the lock under which a command thread
            // removes its finished command (AfterProcess), so a caller that polls this meanwhile
            // does not enumerate a changing list.
            lock (this.workingCommandSync)
            {
                // A null command map counts as nothing running.
                if (this.workingCommand != null)
                {
                    foreach (var kvp in this.workingCommand)
                    {
                        if (command == kvp.Value)
                        {
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Delete dictation & document (Download)
        /// </summary>
        /// <param name="dictationList"></param>
        /// <param name="parentFolder"></param>
        /// <param name="keyStatus"></param>
        /// <param name="started">処理開始日時</param>
        internal ResultCode DeleteItems(
                                        FolderReference parentFolder,
                                        List<DictationReference> dictationList,
                                        bool keyStatus,
                                        System.DateTime started,
                                        out CommandSpecification commandSpec)
        {
            // commandSpec stays null when a delete of this kind is already running. Once past that
            // check it is set even if a later step fails.
            commandSpec = null;
            // Only one dictation delete may be registered at a time; a second request gets
            // Command_ExecutionNotFinished and starts nothing.
            if (this.IsWorking(AsyncCommand.DeleteDictation))
            {
                Log.Logging.Warn(CLASSNAME, "DeleteItems", ResultCode.Command_ExecutionNotFinished.ToString());
                return ResultCode.Command_ExecutionNotFinished;
            }

            Logging.Info(CLASSNAME, "DeleteItems",
                Logging.Args(
                    (parentFolder != null ? Logging.Str(parentFolder.TargetPath) : "(null)"),
                    dictationList, keyStatus, started)
            );

            commandSpec = new CommandSpecification(false, AsyncCommand.DeleteDictation);

            OptionManagement.CfgWfGeneral general = null;
            ((OptionManagement.IOptionManager)this.MyOptionmanager).GetCfgWfGeneral(out general);
            // Without the general workflow settings the delete kind cannot be chosen, so nothing
            // is started.
            if (general == null)
            {
                Logging.Error(CLASSNAME, "DeleteItems", ResultCode.CommonError_Unknown.ToString());
                return ResultCode.CommonError_Unknown;
            }
            CommandParams.DeleteDictationParam Param = new CommandParams.DeleteDictationParam();
            Param.ParentFolder = parentFolder;
            // The command gets its own list holding the caller's references, so later changes to
            // the caller's list do not affect it. A null list makes the List constructor throw
            // ArgumentNullException.
            Param.DictationList = new List<DictationReference>(dictationList);
            // keyStatus reverses the configured mapping. With uiDeleteOption 2, false gives
            // Deletecompletely and true gives Moveitem. With any other option value, false gives
            // Moveitem and true gives Deletecompletely.
            if (!keyStatus)
            {
                Param.DeleteKind = (general.uiDeleteOption == 2) ? CommandParams.DeleteKinds.Deletecompletely : CommandParams.DeleteKinds.Moveitem;
            }
            else
            {
                Param.DeleteKind = (general.uiDeleteOption == 2) ? CommandParams.DeleteKinds.Moveitem : CommandParams.DeleteKinds.Deletecompletely;
            }
            CommandProc.DeleteDictationCommand deleteCommand = new CommandProc.DeleteDictationCommand(started);
            // A command that fails to start is not registered, so it does not block later deletes.
            if (!deleteCommand.Start(Param, false))
            {
                Logging.Error(CLASSNAME, "DeleteItems", "AsyncCommnad StartError");
                return ResultCode.CommonError_Unknown;
            }
            // Registered after a successful start, keyed by the command object, so IsWorking now
            // blocks further dictation deletes.
            lock (this.workingCommandSync)
            {
                this.workingCommand.Add(deleteCommand, AsyncCommand.DeleteDictation);
            }

            return ResultCode.Success;
        }

        /// <summary>
        ///  Delete adaptation log (Download)
        /// </summary>
        /// <param name="parentFolder"></param>
        /// <param name="dictationList"></param>
        /// <param name="started">処理開始日時</param>
        internal ResultCode DeleteItems(
                                FolderReference parentFolder,
                                List<DictationReference> dictationList,
                                System.DateTime started,
                                out CommandSpecification commandSpec)
        {
            // Removes the adaptation logs of the given dictations. It shares the
            // DeleteAdaptationLog kind with the log-list overload, so a run of either one blocks
            // both.
            commandSpec = null;
            if (this.IsWorking(AsyncCommand.DeleteAdaptationLog))
            {
                Log.Logging.Warn(CLASSNAME, "DeleteItems(Log)", ResultCode.Command_ExecutionNotFinished.ToString());
                return ResultCode.Command_ExecutionNotFinished;
            }
            Logging.Info(CLASSNAME, "DeleteItems(Log)",
                Logging.Args(
                    (parentFolder != null ? Logging.Str(parentFolder.TargetPath) : "(null)"),
                    dictationList, started)
            );

            commandSpec = new CommandSpecification(false, AsyncCommand.DeleteAdaptationLog);

            CommandParams.DeleteDictationParam Param = new CommandParams.DeleteDictationParam();
            Param.ParentFolder = parentFolder;
            Param.DictationList = new List<DictationReference>(dictationList);
            // The delete kind here is always Deletecompletely; no option setting is consulted.
            Param.DeleteKind = CommandParams.DeleteKinds.Deletecompletely;

            CommandProc.DeleteAdaptationLogCommand deleteCommand = new CommandProc.DeleteAdaptationLogCommand(started);
            // A failed start returns without registering, leaving the DeleteAdaptationLog kind
            // free.
            if (!deleteCommand.Start(Param, false))
            {
                Logging.Error(CLASSNAME, "DeleteItems(Log)", "AsyncCommnad StartError");
                return ResultCode.CommonError_Unknown;
            }
            lock (this.workingCommandSync)
            {
                this.workingCommand.Add(deleteCommand, AsyncCommand.DeleteAdaptationLog);
            }

            return ResultCode.Success;
        }
        /// <summary>
        /// Delete dictation & document
        /// </summary>
        /// <param name="parentFolder"></param>
        /// <param name="documentList"></param>
        /// <param name="keyStatus"></param>
        /// <param name="started">処理開始日時</param>
        internal ResultCode DeleteItems(
                                FolderReference parentFolder,
                                List<DocumentReference> documentList,
                                bool keyStatus,
                                System.DateTime started,
                                out CommandSpecification commandSpec)
        {
            // commandSpec stays null only when a document delete is already running.
            commandSpec = null;

            // Document deletes are tracked under their own kind, so they can run alongside a
            // dictation delete.
            if (this.IsWorking(AsyncCommand.DeleteDocument))
            {
                Log.Logging.Warn(CLASSNAME, "DeleteItems", msgWorking);
                return ResultCode.Command_ExecutionNotFinished;
            }
            Logging.Info(CLASSNAME, "DeleteItems",
                Logging.Args(
                    (parentFolder != null ? Logging.Str(parentFolder.TargetPath) : "(null)"),
                    documentList, keyStatus, started)
            );

            commandSpec = new CommandSpecification(false, AsyncCommand.DeleteDocument);

            CommandParams.DeleteDocumentParam Param = new CommandParams.DeleteDocumentParam();
            Param.ParentFolder = parentFolder;
            // The same list-copy rule as the dictation overload applies: a private copy, and an
            // exception if documentList is null.
            Param.DocumentList = new List<DocumentReference>(documentList);
            // No delete kind is set on the document parameters, so the command uses its own
            // handling.
            CommandProc.DeleteDocumentCommand deleteCommand = new CommandProc.DeleteDocumentCommand(started);
            if (!deleteCommand.Start(Param, false))
            {
                Logging.Error(CLASSNAME, "DeleteItems", "AsyncCommnad Start Error");
                return ResultCode.CommonError_Unknown;
            }
            lock (this.workingCommandSync)
            {
                this.workingCommand.Add(deleteCommand, AsyncCommand.DeleteDocument);
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Delete adaptation log
        /// </summary>
        /// <param name="parentFolder"></param>
        /// <param name="logList"></param>
        /// <param name="started">処理開始日時</param>
        internal ResultCode DeleteItems(
                                FolderReference parentFolder,
                                List<LogReference> logList,
                                System.DateTime started,
                                out CommandSpecification commandSpec)
        {
            // Log-list variant. Its commandSpec follows the same rule as the other overloads.
            commandSpec = null;

            // This uses the same kind as the dictation-list log overload, so either one blocks the
            // other.
            if (this.IsWorking(AsyncCommand.DeleteAdaptationLog))
            {
                Log.Logging.Warn(CLASSNAME, "DeleteItems(Log)", msgWorking);
                return ResultCode.Command_ExecutionNotFinished;
            }
            Logging.Info(CLASSNAME, "DeleteItems(Log)",
                Logging.Args(
                    (parentFolder != null ? Logging.Str(parentFolder.TargetPath) : "(null)"),
                    logList, started)
            );

            commandSpec = new CommandSpecification(false, AsyncCommand.DeleteAdaptationLog);

            CommandParams.DeleteLogParam logParam = new CommandParams.DeleteLogParam();
            logParam.ParentFolder = parentFolder;
            // The command receives its own copy of the log references; a null logList throws from
            // the List constructor.
            logParam.LogList = new List<LogReference>(logList);
            CommandProc.DeleteAdaptationLogCommand logCommand = new CommandProc.DeleteAdaptationLogCommand(started);
            if (!logCommand.Start(logParam, false))
            {
                Logging.Error(CLASSNAME, "DeleteItems", "AsyncCommnad Start Error");
                return ResultCode.CommonError_Unknown;
            }
            // Registered under DeleteAdaptationLog, which blocks both log-deletion overloads until
            // the command is removed from the map.
            lock (this.workingCommandSync)
            {
                this.workingCommand.Add(logCommand, AsyncCommand.DeleteAdaptationLog);
            }

            return ResultCode.Success;
        }
        #endregion

    }
}
