/*
 * Answers list and count queries over the in-memory cache of PC folders and their work items, and
 * compares recordings to spot duplicates. Queries take PCFolderRootSync first, resolve a Folder by
 * ID or path, then take that folder's workItemSync while walking its WorkItems dictionary, so code
 * holding the same locks cannot change the dictionary during the walk. Lists are built by passing
 * every item of the wanted kind through a WorkItemFilter made from the list-view setting, the
 * folder type and the folder path-to-name table, and wrapping each match in a reference object.
 * The transcriptionist tray has no items of its own; its list and its count are gathered from the
 * enabled source folders. IsSameFile builds properties for a source file and for candidate target
 * names, then IsSameRecordingInfo decides whether two recordings match. The CopyDocFromDict
 * helpers and RemoveDocumentInfoOfDictationLink write fields onto a document and, when one is
 * given, onto its manage file.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Media;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Security.Principal;
using System.Threading;


using DSS.DssFormat;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.UtilityLib;
using DSS.WorkflowLib;
using OptionManagement;

namespace DSS.FileOperationLib
{
    internal partial class FileOperationProcessor
    {
        /// <summary>
        /// Sets the document's typist ID from the given name and mirrors it into the manage file
        /// when one is passed; a null or empty name leaves both untouched, so an existing typist ID
        /// is never cleared here.
        /// </summary>
        private static void CopyDocFromDict_TypistID(WorkItemProperties document, string transcriptionist, DictationXML manageFile)
        {
            if (!string.IsNullOrEmpty(transcriptionist))
            {
                document.TypistID = transcriptionist;
                if (manageFile != null)
                {
                    manageFile.TypistID = document.TypistID;
                }
            }
        }

        /// <summary>
        /// Copies the transcriptionist from the dictation to the document with no check, so
        /// whatever the dictation holds, even an empty value, replaces the document's; a non-null
        /// manage file receives the same value.
        /// </summary>
        private static void CopyDocFromDict_Transcriptionist(WorkItemProperties document, WorkItemProperties dictation, DictationXML manageFile)
        {
            document.Transcriptionist = dictation.Transcriptionist;
            if (manageFile != null)
            {
                manageFile.Transcriptionist = document.Transcriptionist;
            }
        }

        /// <summary>
        /// Same pattern for the transcription start date: the dictation's value always replaces the
        /// document's, and a non-null manage file is updated to match.
        /// </summary>
        private static void CopyDocFromDict_TranscriptionStartedDate(WorkItemProperties document, WorkItemProperties dictation, DictationXML manageFile)
        {
            document.TranscriptionStartedDate = dictation.TranscriptionStartedDate;
            if (manageFile != null)
            {
                manageFile.TranscriptionStartedDate = document.TranscriptionStartedDate;
            }
        }

        /// <summary>
        /// Same pattern for the transcription completion date, copied as is.
        /// </summary>
        private static void CopyDocFromDict_TranscriptionCompletedDate(WorkItemProperties document, WorkItemProperties dictation, DictationXML manageFile)
        {
            document.TranscriptionCompletedDate = dictation.TranscriptionCompletedDate;
            if (manageFile != null)
            {
                manageFile.TranscriptionCompletedDate = document.TranscriptionCompletedDate;
            }
        }

        /// <summary>
        /// Same pattern for the recognition flag.
        /// </summary>
        private static void CopyDocFromDict_RecognitionDone(WorkItemProperties document, WorkItemProperties dictation, DictationXML manageFile)
        {
            document.RecognitionDone = dictation.RecognitionDone;
            if (manageFile != null)
            {
                manageFile.RecognitionDone = document.RecognitionDone;
            }
        }

        /// <summary>
        /// Detaches a document from its dictation by clearing its GUID to Guid.Empty and its
        /// LinkFilePath to an empty string. This happens on the in-memory properties and, when
        /// updateManageFile is true, also on the manage file on disk. Returns false only for a null
        /// document; exceptions from locking, loading, validating or saving are not caught and
        /// reach the caller after the lock is released.
        /// </summary>
        internal static bool RemoveDocumentInfoOfDictationLink(WorkItemProperties document, bool updateManageFile)
        {
            if (document == null)
            {
                Logging.Error(CLASSNAME, "RemoveDocumentInfoOfDictationLink", ResultCode.GenericError_InvalidNull.ToString());
                return false;
            }

            Logging.Debug(
                CLASSNAME,
                "RemoveDocumentInfoOfDictationLink",
                Logging.Args(document.FileName, updateManageFile));

            // manageFile stays null when updateManageFile is false, and each later manage-file
            // step tests for that, so in that case only the in-memory document changes.
            DictationXML manageFile = null;
            bool locked = false;
            try
            {
                if (updateManageFile)
                {
                    manageFile = new DictationXML(document.FilePath, WorkItemKind.Document);
                    // Locking before the load keeps the load, the edits and the save inside one
                    // locked span.
                    manageFile.Lock();
                    // locked is set only after Lock returns, so if Lock throws, the finally block
                    // does not try to unlock a lock that was never taken.
                    locked = true;
                    // Loading fills manageFile from the existing file before the two fields are
                    // cleared on it.
                    manageFile.LoadFromManageFile();
                }

                document.GUID = Guid.Empty;
                if (manageFile != null) { manageFile.GUID = Guid.Empty; }

                document.LinkFilePath = "";
                if (manageFile != null) { manageFile.LinkFilePath = ""; }

                if (manageFile != null)
                {
                    // Validation runs, tagged with this method's name, before the save writes the
                    // manage file.
                    manageFile.ValidateDictationXML("RemoveDocumentInfoOfDictationLink");
                    manageFile.Save(document);
                }
            }
            finally
            {
                if (locked)
                {
                    manageFile.Unlock();
                }
            }

            return true;
        }

        /// <summary>
        /// Returns the dictation list for any folder. Device folders are served from the device
        /// item cache, the transcriptionist tray is gathered from several source folders, and every
        /// other folder is read from the PC folder cache. dictationList starts as null and is set
        /// only by the method that handles the folder.
        /// </summary>
        internal ResultCode GetDictationReferenceList(FolderReference targetFolderRef, UsrWcMainWindowListView filterSetting, out List<DictationReference> dictationList)
        {
            dictationList = null;

            if (targetFolderRef == null)
            {
                return ResultCode.GenericError_InvalidParam;
            }
            ////Device
            if (IsDeviceFolder(targetFolderRef.IDString))
            {
                // Device folders never fall through to the PC cache: any failure from the device
                // cache is reported as device not found.
                if (GetDeviceFolderItemsListFromCache(targetFolderRef, filterSetting, out dictationList, false))
                {
                    return ResultCode.Success;
                }
                
                return ResultCode.DSSDDE_EngDevice_DeviceNotFoundError;
            }

            ////Normal or pcfolder
            if (targetFolderRef != null && targetFolderRef.FolderType == FolderType.TranscriptionistTray)
            {
                // The tray is recognised by FolderType rather than by ID, so its IDString is not
                // used for this list.
                return GetDictationReferenceOfTranscriptionTray(filterSetting, out dictationList);
            }
            else
            {
                return GetDictationReferenceFromCache(targetFolderRef, filterSetting, out dictationList);
            }
        }

        /// <summary>
        /// Builds the dictation list for one cached PC folder. On success the list is non-null,
        /// possibly empty; every error return leaves it null. A missing folder root is reported as
        /// MemoryNotEnough, an unknown folder ID as FolderNotExist, and a folder whose WorkItems is
        /// null as FileNotExist.
        /// </summary>
        internal ResultCode GetDictationReferenceFromCache(FolderReference targetFolderRef, UsrWcMainWindowListView filterSetting, out List<DictationReference> dictationList)
        {
            dictationList = null;
            if (myPCFolderRoot == null)
            {
                Logging.Error(CLASSNAME, "GetDictationReferenceFromCache", "myPCFolderRoot is null");
                return ResultCode.MemoryNotEnough;
            }

            // targetFolderRef is dereferenced here with no null test, so callers must pass a
            // non-null reference; GetDictationReferenceList checks it before calling.
            if (string.IsNullOrEmpty(targetFolderRef.IDString))
            {
                Logging.Error(CLASSNAME, "GetDictationReferenceFromCache", ResultCode.GenericError_InvalidParam.ToString());
                return ResultCode.GenericError_InvalidParam;
            }

            Folder targetFolder = null;
            // The root lock is held for the folder lookup and the whole walk, and the folder's own
            // workItemSync is taken inside it; the document, log, tray and count methods here use
            // the same outer-then-inner order.
            lock (PCFolderRootSync)
            {
                targetFolder = this.GetFolder(targetFolderRef.IDString);

                if (targetFolder == null)
                {
                    Logging.Error(CLASSNAME, "GetDictationReferenceFromCache", "Get folder:" + Logging.Str(targetFolderRef.IDString));
                    return ResultCode.UsrWCFolder_PathSetError_FolderNotExist;
                }
                if (targetFolder.WorkItems == null)
                {
                    Logging.Error(CLASSNAME, "GetDictationReferenceFromCache", "No Workitems");
                    return ResultCode.UsrWCFile_FileNotExist;
                }

                // The list is created only after the folder checks pass, which is why every
                // earlier error return leaves it null.
                dictationList = new List<DictationReference>();

                // The filter is built once per call from the list-view settings, the requested
                // folder's type and the current folder path-to-name table, then applied to each
                // item.
                WorkItemFilter filter = new WorkItemFilter(filterSetting, targetFolderRef.FolderType, GetFolderPathToNameTable());

                WorkItemProperties workitemProperties = null;
                DictationReference refs = null;
                lock (targetFolder.workItemSync)
                {
                    foreach (KeyValuePair<string, WorkItemProperties> pair in targetFolder.WorkItems)
                    {
                        workitemProperties = null;
                        refs = null;
                        if (pair.Value != null)
                        {
                            workitemProperties = pair.Value;
                        }

                        // Null dictionary entries are skipped; only items whose ObjectKind is
                        // Dictation and that pass the filter are wrapped. For example, a folder
                        // holding two dictations and one document, with a filter that accepts
                        // everything, yields a list of two.
                        if (workitemProperties != null)
                        {
                            if (workitemProperties.ObjectKind == WorkItemKind.Dictation)
                            {
                                if (filter.IsFiltering(workitemProperties))
                                {
                                    refs = new DictationReference(workitemProperties);
                                    if (refs != null)
                                    {
                                        dictationList.Add(refs);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Same lookup, locking and error codes as the dictation version, but keeps only items
        /// whose ObjectKind is Document and wraps them as document references.
        /// </summary>
        internal ResultCode GetDocumentReferenceFromCache(FolderReference targetFolderRef, UsrWcMainWindowListView filterSetting, out List<DocumentReference> documentList)
        {
            documentList = null;
            if (myPCFolderRoot == null)
            {
                Logging.Error(CLASSNAME, "GetDocumentReferenceFromCache", "myPCFolderRoot is null");
                return ResultCode.MemoryNotEnough;
            }

            if (string.IsNullOrEmpty(targetFolderRef.IDString))
            {
                Logging.Error(CLASSNAME, "GetDocumentReferenceFromCache", ResultCode.GenericError_InvalidParam.ToString());
                return ResultCode.GenericError_InvalidParam;
            }

            Folder targetFolder = null;
            lock (PCFolderRootSync)
            {
                targetFolder = this.GetFolder(targetFolderRef.IDString);

                if (targetFolder == null)
                {
                    Logging.Error(CLASSNAME, "GetDocumentReferenceFromCache", "Get folder:" + Logging.Str(targetFolderRef.IDString));
                    return ResultCode.UsrWCFolder_PathSetError_FolderNotExist;
                }

                if (targetFolder.WorkItems == null)
                {
                    Logging.Error(CLASSNAME, "GetDocumentReferenceFromCache", "No Workitems");
                    return ResultCode.UsrWCFile_FileNotExist;
                }

                documentList = new List<DocumentReference>();

                WorkItemFilter filter = new WorkItemFilter(filterSetting, targetFolderRef.FolderType, GetFolderPathToNameTable());

                WorkItemProperties workitemProperties = null;
                DocumentReference refs = null;
                lock (targetFolder.workItemSync)
                {
                    foreach (KeyValuePair<string, WorkItemProperties> pair in targetFolder.WorkItems)
                    {
                        workitemProperties = null;
                        refs = null;
                        if (pair.Value != null)
                        {
                            workitemProperties = pair.Value;
                        }

                        if (workitemProperties != null)
                        {
                            // Dictations and logs in the same folder fail this kind test, so a
                            // mixed folder yields only its documents.
                            if (workitemProperties.ObjectKind == WorkItemKind.Document)
                            {
                                if (filter.IsFiltering(workitemProperties))
                                {
                                    refs = new DocumentReference(workitemProperties);
                                    if (refs != null)
                                    {
                                        documentList.Add(refs);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Same again for items whose ObjectKind is Log; on success logList is non-null, possibly
        /// empty, and on any error return it is null.
        /// </summary>
        internal ResultCode GetLogReferenceFromCache(FolderReference targetFolderRef, UsrWcMainWindowListView filterSetting, out List<LogReference> logList)
        {
            logList = null;
            if (myPCFolderRoot == null)
            {
                Logging.Error(CLASSNAME, "GetLogReferenceFromCache", "myPCFolderRoot is null");
                return ResultCode.MemoryNotEnough;
            }

            if (string.IsNullOrEmpty(targetFolderRef.IDString))
            {
                Logging.Error(CLASSNAME, "GetLogReferenceFromCache", ResultCode.GenericError_InvalidParam.ToString());
                return ResultCode.GenericError_InvalidParam;
            }

            Folder targetFolder = null;
            lock (PCFolderRootSync)
            {
                targetFolder = this.GetFolder(targetFolderRef.IDString);

                if (targetFolder == null)
                {
                    Logging.Error(CLASSNAME, "GetLogReferenceFromCache", "Get folder:" + Logging.Str(targetFolderRef.IDString));
                    return ResultCode.UsrWCFolder_PathSetError_FolderNotExist;
                }

                if (targetFolder.WorkItems == null)
                {
                    Logging.Error(CLASSNAME, "GetLogReferenceFromCache", "No Workitems");
                    return ResultCode.UsrWCFile_FileNotExist;
                }

                logList = new List<LogReference>();

                WorkItemFilter filter = new WorkItemFilter(filterSetting, targetFolderRef.FolderType, GetFolderPathToNameTable());

                WorkItemProperties workitemProperties = null;
                LogReference refs = null;
                lock (targetFolder.workItemSync)
                {
                    foreach (KeyValuePair<string, WorkItemProperties> pair in targetFolder.WorkItems)
                    {
                        workitemProperties = null;
                        refs = null;
                        if (pair.Value != null)
                        {
                            workitemProperties = pair.Value;
                        }

                        if (workitemProperties != null)
                        {
                            if (workitemProperties.ObjectKind == WorkItemKind.Log)
                            {
                                if (filter.IsFiltering(workitemProperties))
                                {
                                    refs = new LogReference(workitemProperties);
                                    if (refs != null)
                                    {
                                        logList.Add(refs);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Gathers the transcriptionist tray's dictations from the cached folders that feed it.
        /// Unlike the single-folder version, the list is created before any check, so even the
        /// MemoryNotEnough return hands back an empty list rather than null. Past that check the
        /// method returns Success.
        /// </summary>
        internal ResultCode GetDictationReferenceOfTranscriptionTray(UsrWcMainWindowListView filterSetting,
            out List<DictationReference> dictationList)
        {
            dictationList = new List<DictationReference>();

            if (myPCFolderRoot == null)
            {
                Logging.Error(CLASSNAME, "GetDictationReferenceOfTranscriptionTray", "myPCFolderRoot is null");
                return ResultCode.MemoryNotEnough;
            }
            
            FolderReference folderRef;
            // The download tray's reference is read once before the loop; its Enabled flag gates
            // every folder whose effective type is FolderA to FolderG, so turning that tray off
            // drops all of them from the list at once.
            GetPCFolderReference(out folderRef, FolderType.DownloadTray, false);

            lock (PCFolderRootSync)
            {
                foreach (Folder folder in GetFolders())
                {
                    // Folders that are null, have no dictionary or hold no items are skipped
                    // before any reference is built for them.
                    if (folder == null || folder.WorkItems == null || folder.WorkItems.Count == 0)
                    {
                        continue;
                    }
                    
                    FolderType fType = folder.MyFolderType;
                    // A subfolder takes the type of the folder it belongs to, so a subfolder under
                    // an included folder is treated like its parent; when no parent is found it
                    // stays SubFolder and the switch below skips it.
                    if (fType == FolderType.SubFolder)
                    {
                        Folder parent = FileOperationUtilities.GetSubfoldersParent(folder, true);
                        if (parent != null)
                        {
                            fType = parent.MyFolderType;
                        }
                    }

                    // Only FolderA to FolderG, CustomFolder and DictationInbox are considered; any
                    // other type hits the default and is skipped. For example, a subfolder of
                    // FolderC is kept only while the download tray is enabled, while a
                    // CustomFolder is kept whatever the tray's state.
                    switch (fType)
                    {
                        case FolderType.FolderA:
                        case FolderType.FolderB:
                        case FolderType.FolderC:
                        case FolderType.FolderD:
                        case FolderType.FolderE:
                        case FolderType.FolderF:
                        case FolderType.FolderG:
                            //PC or USB folder

                            if (folderRef == null || folderRef.Enabled == null || !folderRef.Enabled.Enabled)
                            {
                                //Target folder is INACTIVE
                                //skip
                                continue;
                            }
                            break;
                        case FolderType.CustomFolder:
                        case FolderType.DictationInbox:
                            break;
                        default:
                            continue;
                    }

                    FolderReference fRef;
                    // Past the type test, each folder's own reference must also be enabled; a
                    // disabled CustomFolder or inbox, or a disabled FolderA to FolderG folder
                    // under an enabled download tray, is still skipped.
                    CreateFolderReference(out fRef, folder);

                    if (fRef == null || fRef.Enabled == null || !fRef.Enabled.Enabled)
                    {
                        //This folder is INACTIVE
                        //skip
                        continue;
                    }

                    

                    // A filter is built per folder with the effective type found above, so a
                    // subfolder is filtered as its parent's type would be.
                    WorkItemFilter filter = new WorkItemFilter(filterSetting, fType, GetFolderPathToNameTable());

                    WorkItemProperties workitemProperties = null;
                    DictationReference refs = null;
                    lock (folder.workItemSync)
                    {
                        foreach (KeyValuePair<string, WorkItemProperties> pair in folder.WorkItems)
                        {
                            workitemProperties = null;
                            refs = null;
                            if (pair.Value != null)
                            {
                                workitemProperties = pair.Value;
                            }

                            if (workitemProperties != null)
                            {
                                // As in the single-folder list, only non-null Dictation items that
                                // pass the filter are added; results from all folders go into one
                                // list in the order GetFolders returns the folders.
                                if (workitemProperties.ObjectKind == WorkItemKind.Dictation)
                                {
                                    if (filter.IsFiltering(workitemProperties))
                                    {
                                        refs = new DictationReference(workitemProperties);
                                        if (refs != null)
                                        {
                                            dictationList.Add(refs);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Looks up one cached dictation by its full file path. The folder is found from the path's
        /// directory part, then the item by the whole path; for instance "C:\rec\a.dss" searches
        /// folder "C:\rec" for that entry. A null path gives InvalidNull, an empty path
        /// InvalidParam, and an item not in the cache FileNotExist.
        /// </summary>
        internal ResultCode GetDictationReferenceFromCache(string path, out DictationReference dictation)
        {
            dictation = null;
            if (path == null)
            {
                Logging.Error(CLASSNAME, "GetDictationReferenceFromCache", ResultCode.GenericError_InvalidNull.ToString());
                return ResultCode.GenericError_InvalidNull;
            }
            if (path.Length == 0)
            {
                Logging.Error(CLASSNAME, "GetDictationReferenceFromCache", ResultCode.GenericError_InvalidParam.ToString());
                return ResultCode.GenericError_InvalidParam;
            }

            if (myPCFolderRoot == null)
            {
                Logging.Error(CLASSNAME, "GetDictationReferenceFromCache", "myPCFolderRoot is null");
                return ResultCode.MemoryNotEnough;
            }

            Folder targetFolder = null;
            lock (PCFolderRootSync)
            {
                targetFolder = this.GetFolder(Path.GetDirectoryName(path));

                if (targetFolder == null)
                {
                    Logging.Error(CLASSNAME, "GetDictationReferenceFromCache", "Get folder:" + Logging.Str(path));
                    return ResultCode.UsrWCFolder_PathSetError_FolderNotExist;
                }
                if (targetFolder.WorkItems == null)
                {
                    Logging.Error(CLASSNAME, "GetDictationReferenceFromCache", "No Workitems");
                    return ResultCode.UsrWCFile_FileNotExist;
                }

                WorkItemProperties item = null;
                lock (targetFolder.workItemSync)
                {
                    // The item lookup runs under the folder's workItemSync, so the reference is
                    // built while other holders of that lock cannot change the folder's items.
                    item = GetWorkItemPropertiesFromCache(targetFolder, path);
                    if (item != null)
                    {
                        dictation = new DictationReference(item);
                    }
                }
            }

            // A null result at this point means only that the item is missing from an existing
            // folder, since the other failures return inside the lock.
            if (dictation == null)
            {
                return ResultCode.UsrWCFile_FileNotExist;

            }
            return ResultCode.Success;
        }
                
        /// <summary>
        /// Counts dictations that still need attention: an item counts when its process is
        /// LocalDownloaded and its status Queued, or when its process is NeedsConfirmation whatever
        /// its status. With three items (LocalDownloaded, Queued), (LocalDownloaded, some other
        /// status) and (NeedsConfirmation, any), the count is 2. A null reference, a device folder
        /// or a missing folder root each give 0.
        /// </summary>
        internal int GetDictationCountOfNeedToTranscribe(FolderReference targetFolder)
        {
            if (targetFolder == null)
            {
                Logging.Error(CLASSNAME, "GetDictationCountOfProcessStatus", ResultCode.GenericError_InvalidNull.ToString());
                return 0;
            }
            // Device folders are recognised by their target path and count 0 here.
            if (targetFolder.TargetPath != null && targetFolder.TargetPath.PathIs != null)
            {
                if (IsDeviceFolder(targetFolder.TargetPath.PathIs))
                {
                    return 0;
                }
            }
            if (myPCFolderRoot == null)
            {
                Logging.Error(CLASSNAME, "GetDictationCountOfProcessStatus", "myPCFolderRoot is null");
                return 0;
            }

            int dictationCount = 0;
            lock (PCFolderRootSync)
            {
                try
                {
                    // For the transcriptionist tray the count is summed over the same source
                    // folders its list is built from, using the same type switch, download-tray
                    // gate and per-folder Enabled test. No list-view filter is applied, so the
                    // count can differ from the length of the filtered list.
                    if (targetFolder.FolderType == FolderType.TranscriptionistTray)
                    {
                        FolderReference downloadTrayFolderRef;
                        GetPCFolderReference(out downloadTrayFolderRef, FolderType.DownloadTray, false);

                        foreach (Folder folder in GetFolders())
                        {
                            if (folder == null || folder.WorkItems == null || folder.WorkItems.Count == 0)
                            {
                                continue;
                            }

                            FolderType fType = folder.MyFolderType;
                            if (fType == FolderType.SubFolder)
                            {
                                Folder parent = FileOperationUtilities.GetSubfoldersParent(folder, true);
                                if (parent != null)
                                {
                                    fType = parent.MyFolderType;
                                }
                            }

                            switch (fType)
                            {
                                case FolderType.FolderA:
                                case FolderType.FolderB:
                                case FolderType.FolderC:
                                case FolderType.FolderD:
                                case FolderType.FolderE:
                                case FolderType.FolderF:
                                case FolderType.FolderG:
                                    //PC or USB folder

                                    if (downloadTrayFolderRef == null || downloadTrayFolderRef.Enabled == null || !downloadTrayFolderRef.Enabled.Enabled)
                                    {
                                        //Target folder is INACTIVE
                                        //skip
                                        continue;
                                    }
                                    break;
                                case FolderType.CustomFolder:
                                case FolderType.DictationInbox:
                                    break;
                                default:
                                    continue;
                            }

                            FolderReference fRef;
                            CreateFolderReference(out fRef, folder);

                            if (fRef == null || fRef.Enabled == null || !fRef.Enabled.Enabled)
                            {
                                //This folder is INACTIVE
                                //skip
                                continue;
                            }

                            lock (folder.workItemSync)
                            {
                                bool isTargetFile = false;
                                foreach (KeyValuePair<string, WorkItemProperties> pair in folder.WorkItems)
                                {
                                    // The test reads each entry's process and status directly;
                                    // ObjectKind is not checked, so any item with these values is
                                    // counted.
                                    if (pair.Value.DictationProcess == DictationProcess.LocalDownloaded &&
                                        pair.Value.DictationStatus == DictationStatus.Queued)
                                    {
                                        //The status is yet to transcribe.
                                        isTargetFile = true;
                                    }
                                    else if (pair.Value.DictationProcess == DictationProcess.NeedsConfirmation)
                                    {
                                        //The status is waiting for agent's confirmation.
                                        isTargetFile = true;
                                    }
                                    else
                                    {
                                        isTargetFile = false;
                                    }

                                    if (isTargetFile)
                                    {
                                        dictationCount++;
                                    }
                                }
                            }
                        }
                    }
                    else if (!string.IsNullOrEmpty(targetFolder.IDString))
                    {
                        // Any other folder is counted on its own, found by IDString; a folder
                        // missing from the cache or with no dictionary adds nothing.
                        Folder targetFolderTmp = this.GetFolder(targetFolder.IDString);

                        if (targetFolderTmp != null && targetFolderTmp.WorkItems != null)
                        {
                            lock (targetFolderTmp.workItemSync)
                            {
                                bool isTargetFile = false;
                                foreach (KeyValuePair<string, WorkItemProperties> pair in targetFolderTmp.WorkItems)
                                {
                                    if (pair.Value.DictationProcess == DictationProcess.LocalDownloaded &&
                                        pair.Value.DictationStatus == DictationStatus.Queued)
                                    {
                                        //The status is yet to transcribe.
                                        isTargetFile = true;
                                    }
                                    else if (pair.Value.DictationProcess == DictationProcess.NeedsConfirmation)
                                    {
                                        //The status is waiting for agent's confirmation.
                                        isTargetFile = true;
                                    }
                                    else
                                    {
                                        isTargetFile = false;
                                    }

                                    if (isTargetFile)
                                    {
                                        dictationCount++;
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // Any exception is logged and the count reached so far is returned, so a
                    // failure part-way through gives a partial count rather than an error.
                    Logging.Error(CLASSNAME, "GetDictationCountOfProcessStatus", string.Empty, e);
                }
            }

            return dictationCount;
        }

        /// <summary>
        /// Returns the number of entries in a cached adaptation folder. Every entry counts,
        /// whatever its kind or status, and no filter is applied. A folder of any other type, a
        /// device folder, a missing root or a folder not in the cache gives 0.
        /// </summary>
        internal int GetDictationCountForAdaptation(FolderReference targetFolder)
        {
            if (targetFolder == null)
            {
                Logging.Error(CLASSNAME, "GetDictationCountForAdaptation", ResultCode.GenericError_InvalidNull.ToString());
                return 0;
            }

            // The type is checked before the device test, so a non-adaptation folder returns 0
            // without any further lookup.
            if (targetFolder.FolderType != FolderType.Adaptation)
            {
                return 0;
            }

            if (targetFolder.TargetPath != null && targetFolder.TargetPath.PathIs != null)
            {
                if (IsDeviceFolder(targetFolder.TargetPath.PathIs))
                {
                    return 0;
                }
            }
            if (myPCFolderRoot == null)
            {
                Logging.Error(CLASSNAME, "GetDictationCountForAdaptation", "myPCFolderRoot is null");
                return 0;
            }

            int dictationCount = 0;
            lock (PCFolderRootSync)
            {
                try
                {
                    if (!string.IsNullOrEmpty(targetFolder.IDString))
                    {
                        Folder targetFolderTmp = this.GetFolder(targetFolder.IDString);
                        if (targetFolderTmp != null && targetFolderTmp.WorkItems != null)
                        {
                            lock (targetFolderTmp.workItemSync)
                            {
                                // Each entry adds one, which gives the dictionary's entry count
                                // taken under the folder lock.
                                foreach (KeyValuePair<string, WorkItemProperties> pair in targetFolderTmp.WorkItems)
                                {
                                    dictationCount++;
                                }
                            }
                        }
                    }
                }
                catch (Exception e)
                {
                    // On an exception the error is logged and the count reached so far is
                    // returned.
                    Logging.Error(CLASSNAME, "GetDictationCountForAdaptation", string.Empty, e);
                }
            }

            return dictationCount;
        }

        /// <summary>
        /// A null reference, a folder that is not the adaptation waiting list, a device folder or a
        /// missing folder root each give 0, with the null and the missing root logged under the
        /// current method's name.
        /// </summary>
        internal int GetDictationCountForAdaptationWaitingList(FolderReference targetFolder)
        {
            if (targetFolder == null)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), ResultCode.GenericError_InvalidNull.ToString());
                return 0;
            }

            if (targetFolder.FolderType != FolderType.AdaptationWaitingList)
            {
                return 0;
            }

            if (targetFolder.TargetPath != null && targetFolder.TargetPath.PathIs != null)
            {
                if (IsDeviceFolder(targetFolder.TargetPath.PathIs))
                {
                    return 0;
                }
            }
            if (myPCFolderRoot == null)
            {
                Logging.Error(MethodBase.GetCurrentMethod(), "myPCFolderRoot is null");
                return 0;
            }

            int dictationCount = 0;
            lock (PCFolderRootSync)
            {
                try
                {
                    if (!string.IsNullOrEmpty(targetFolder.IDString))
                    {
                        this.GetFolder(targetFolder.IDString);
                    }
                }
                catch (Exception e)
                {
                    Logging.Error(MethodBase.GetCurrentMethod(), string.Empty, e);
                }
            }

            return dictationCount;
        }

        /// <summary>
        /// Tells whether one work item passes the list-view filter for the given folder; any null
        /// argument gives false. GetFolderPathToNameTable is called and a new filter is built on
        /// every call.
        /// </summary>
        internal bool IsWorkItemFiltering(FolderReference folderRef, WorkItemProperties workItem, UsrWcMainWindowListView filterSetting)
        {
            if (folderRef == null || workItem == null || filterSetting == null)
            {
                return false;
            }

            // The filter uses the reference's own FolderType; for a subfolder that is SubFolder,
            // not its parent's type as in the tray methods.
            WorkItemFilter filter = new WorkItemFilter(filterSetting, folderRef.FolderType, GetFolderPathToNameTable());
            return filter.IsFiltering(workItem);
        }

        /// <summary>
        /// Finds the option-side folder type number for a folder reference and writes 0 on every
        /// failure. The folder design lookup is tried first by FolderType; only if that finds
        /// nothing and the reference has a target path is it retried by path.
        /// </summary>
        public ResultCode GetOptionFolderType(out uint folderType, FolderReference folderRef)
        {
            folderType = 0;
            if (folderRef == null) { Logging.Error(CLASSNAME, "GetOptionFolderType", ResultCode.GenericError_InvalidNull.ToString()); return ResultCode.GenericError_InvalidNull; }

            FolderManageInfo folderManageInfo = folderDesignFacade.GetFolder(folderRef.FolderType);
            if (folderManageInfo == null && folderRef.TargetPath != null && folderRef.TargetPath.PathIs != null)
            {
                // A subfolder with no entry by type returns InvalidParam here without logging and
                // without the path lookup; a subfolder whose type does have an entry is still
                // resolved by type.
                if (folderRef.FolderType == FolderType.SubFolder)
                {
                    ////Pass if folder type is subfolder.
                    return ResultCode.GenericError_InvalidParam;
                }

                folderManageInfo = folderDesignFacade.GetFolder(folderRef.TargetPath.PathIs);
            }

            // Failure of both lookups, or an entry without Folder data, is logged and reported as
            // InvalidParam with folderType left at 0.
            if (folderManageInfo == null || folderManageInfo.Folder == null)
            {
                Logging.Error(CLASSNAME, "GetOptionFolderType", ResultCode.GenericError_InvalidParam.ToString()); return ResultCode.GenericError_InvalidParam;
            }

            folderType = folderManageInfo.Folder.uiType;

            return ResultCode.Success;
        }

        /// <summary>
        /// Decides whether the source recording already exists at the destination under its own
        /// name or a sequential variant of it. Source properties are built first: a device read in
        /// VPN mode, otherwise the manage information, falling back to reading the file. Returns
        /// false for empty paths, for an unreadable source or when no match is found; illegalFile
        /// is set only together with a match. Exceptions are logged and the result so far is
        /// returned.
        /// </summary>
        internal bool IsSameFile(string srcPath, string dstPath, FolderReference dstFolderRef, out bool illegalFile)
        {
            illegalFile = false;
            if (string.IsNullOrEmpty(srcPath) || string.IsNullOrEmpty(dstPath)) { return false; }
            bool isSameFile = false;

            try
            {
                WorkItemProperties srcItem = null;
                if (IsDeviceFolder(srcPath) && RemoteSession.IsVpnMode)
                {
                    MakeNewDictationPropertyWithoutIndex_DeviceVpn(srcPath, out srcItem, false, false);
                }
                else
                {
                    MakeNewWorkItemPropertyFromManageInfo(srcPath, FoldersTargetFile.Dictation, out srcItem);
                    if (srcItem == null)
                    {
                        MakeNewDictationPropertyWithoutIndex(new FileInfo(srcPath), out srcItem, false, false, false);
                    }
                }
                // Without source properties there is nothing to compare, so the answer is false.
                if (srcItem == null) { return false; }

                string dstDirPath = Path.GetDirectoryName(dstPath);
                string dstFileName = Path.GetFileNameWithoutExtension(dstPath);
                string dstExtension = Path.GetExtension(dstPath);

                // With a destination folder reference, candidates are found through the manage
                // files in the cached folder; without one, each candidate file itself is read.
                if (dstFolderRef != null)
                {
                    //PC folder has fileSystemwatcher
                    Folder dstFolder = GetFolder(dstDirPath);
                    // A destination folder that is not in the cache, is a device folder or has no
                    // dictionary is not searched, so the result stays false.
                    if (dstFolder != null && !IsDeviceFolder(dstFolder) && dstFolder.WorkItems != null)
                    {
                        // Candidate names are tried in order: i = 0 is the destination name itself
                        // and each later i is the sequential name FilenameGenerater makes for that
                        // i, up to 9998 variants.
                        for (int i = 0; i < 9999; i++)
                        {
                            //recreate target name
                            string testPath = (i == 0) ?
                                dstFileName :
                                FilenameGenerater.CreateSequentialFormatName(dstFileName, i);

                            int useSearch = 0;
                            // The pattern matches manage files for any extension of the candidate
                            // name, so for a candidate "rec" both "rec.a.xml" and "rec.b.xml" are
                            // read; the destination's own extension is not used in this branch.
                            foreach (string file in Directory.EnumerateFiles(dstFolder.EffectivePath, testPath + ".*.xml"))
                            {
                                // Removing the last four characters strips ".xml", so
                                // "rec.dss.xml" becomes "rec.dss", the path of the item the manage
                                // file describes.
                                string simpleFile = file.Remove(file.Length - 4);
                                bool tmpIllegalFile = false;
                                WorkItemProperties dstItem = null;
                                MakeNewWorkItemPropertyFromManageInfo(simpleFile, FoldersTargetFile.Dictation, out dstItem);
                                if (dstItem != null)
                                {
                                    isSameFile = this.IsSameRecordingInfo(srcItem, dstItem, out tmpIllegalFile);
                                    // useSearch counts the manage files that yielded properties
                                    // for this candidate name.
                                    useSearch++;
                                }
                                if (isSameFile)
                                {
                                    illegalFile = tmpIllegalFile;
                                    break;
                                }
                            }

                            // The search stops at a match or at the first candidate name for which
                            // no manage file gave properties; otherwise the next sequential name
                            // is tried. For example, if the base name and its first variant have
                            // manage files that do not match and the second variant has none,
                            // three names are tried.
                            if (isSameFile || useSearch == 0)
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    // Without a folder reference, each candidate keeps the destination's extension
                    // and is read the same way as the source.
                    for (int i = 0; i < 9999; i++)
                    {
                        //recreate target name
                        string testPath = (i == 0) ?
                            dstFileName :
                            FilenameGenerater.CreateSequentialFormatName(dstFileName, i);

                        string testFile = Path.Combine(dstDirPath, testPath + dstExtension);
                        bool tmpIllegalFile = false;
                        WorkItemProperties dstItem = null;
                        if (IsDeviceFolder(testFile) && RemoteSession.IsVpnMode)
                        {
                            MakeNewDictationPropertyWithoutIndex_DeviceVpn(testFile, out dstItem, false, false);
                        }
                        else
                        {
                            MakeNewWorkItemPropertyFromManageInfo(testFile, FoldersTargetFile.Dictation, out dstItem);
                            if (dstItem == null)
                            {
                                MakeNewDictationPropertyWithoutIndex(new FileInfo(testFile), out dstItem, false, false, false);
                            }
                        }
                        // The first candidate that yields no properties ends the search with no
                        // match.
                        if (dstItem == null) { break; }
                        
                        // Each candidate here gives a single comparison, and the loop moves on to
                        // the next sequential name only when it does not match.
                        isSameFile = this.IsSameRecordingInfo(srcItem, dstItem, out tmpIllegalFile);
                        if (isSameFile)
                        {
                            illegalFile = tmpIllegalFile;
                            break;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Error(CLASSNAME, "IsSameFile", string.Empty, e);
            }

            return isSameFile;
        }

        /// <summary>
        /// Treats two recordings as the same when their created and completed dates agree to the
        /// second and their RecordingTime values differ by at most 300. Sub-second parts are
        /// ignored: 10:15:30.2 and 10:15:30.9 match, while 10:15:30.9 and 10:15:31.0 do not. Null
        /// items, any mismatch or an exception give false.
        /// </summary>
        internal bool IsSameRecordingInfo(WorkItemProperties srcItem, WorkItemProperties dstItem, out bool illegalFile)
        {
            illegalFile = false;
            if (srcItem == null || dstItem == null) { return false; }
            bool isSameRecordingInfo = false;

            try
            {
                // Fields are compared one at a time from year down to second, so fractions of a
                // second play no part.
                if (srcItem.CreatedDate.Year == dstItem.CreatedDate.Year)
                {
                    if (srcItem.CreatedDate.Month == dstItem.CreatedDate.Month)
                    {
                        if (srcItem.CreatedDate.Day == dstItem.CreatedDate.Day)
                        {
                            if (srcItem.CreatedDate.Hour == dstItem.CreatedDate.Hour)
                            {
                                if (srcItem.CreatedDate.Minute == dstItem.CreatedDate.Minute)
                                {
                                    if (srcItem.CreatedDate.Second == dstItem.CreatedDate.Second)
                                    {
                                        if (srcItem.CompletedDate.Year == dstItem.CompletedDate.Year)
                                        {
                                            if (srcItem.CompletedDate.Month == dstItem.CompletedDate.Month)
                                            {
                                                if (srcItem.CompletedDate.Day == dstItem.CompletedDate.Day)
                                                {
                                                    if (srcItem.CompletedDate.Hour == dstItem.CompletedDate.Hour)
                                                    {
                                                        if (srcItem.CompletedDate.Minute == dstItem.CompletedDate.Minute)
                                                        {
                                                            if (srcItem.CompletedDate.Second == dstItem.CompletedDate.Second)
                                                            {
                                                                // The gap is taken in either direction:
                                                                // RecordingTime 1200 against 1450 differs by 250 and
                                                                // matches, against 1550 differs by 350 and does not.
                                                                if (Math.Abs(srcItem.RecordingTime - dstItem.RecordingTime) <= 300)
                                                                {
                                                                    // The match is set before the size check, so
                                                                    // illegalFile only adds detail to a result that is
                                                                    // already true; it needs the same format, quality
                                                                    // and encryption and a source strictly larger than
                                                                    // the destination.
                                                                    isSameRecordingInfo = true;

                                                                    //Check size
                                                                    if (srcItem.FileFormat == dstItem.FileFormat &&
                                                                        srcItem.QualityDetail.Quality == dstItem.QualityDetail.Quality &&
                                                                        srcItem.IsEncrypted == dstItem.IsEncrypted &&
                                                                        srcItem.FileSize > dstItem.FileSize)
                                                                    {
                                                                        // With those equal and the source larger, formats
                                                                        // A1, A2 and A3 set illegalFile directly; any other
                                                                        // format also needs channels, sample rate, bits per
                                                                        // sample and bit rate to agree.
                                                                        if (srcItem.FileFormat == DssFileFormat.A1 ||
                                                                            srcItem.FileFormat == DssFileFormat.A2 ||
                                                                            srcItem.FileFormat == DssFileFormat.A3)
                                                                        {
                                                                            illegalFile = true;
                                                                        }
                                                                        else if (
                                                                            //unencrypted srec file has large header part
                                                                            srcItem.QualityDetail.Channels == dstItem.QualityDetail.Channels &&
                                                                            srcItem.QualityDetail.SamplesPerSec == dstItem.QualityDetail.SamplesPerSec &&
                                                                            srcItem.QualityDetail.BitsPerSample == dstItem.QualityDetail.BitsPerSample &&
                                                                            srcItem.QualityDetail.BitsPerSec == dstItem.QualityDetail.BitsPerSec)
                                                                        {

                                                                            illegalFile = true;
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The exception is logged and the result keeps the value it had before the
                // exception.
                Logging.Error(CLASSNAME, "IsSameRecordingInfo", string.Empty, e);
            }

            return isSameRecordingInfo;
        }
    }
}
