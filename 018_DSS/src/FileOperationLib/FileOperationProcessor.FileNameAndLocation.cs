/*
 * Handles single-item file work for the folder cache: opening an item's linked document, rewriting
 * the original locations and link targets that items store when folders are renamed or moved,
 * renaming a dictation or document file set, preparing and finishing the creation of a new
 * dictation file, and deleting dictation or document files. Folders are resolved under
 * PCFolderRootSync and their WorkItems are read or changed under that folder's workItemSync; where
 * both are held, the root lock is taken first. Disk changes are usually made between SuspendWatch
 * and ResumeWatch and then reported to the cache through ChangeItem, AddItem or DeleteItem with
 * Folder.EventType.Innner. Stored item data is written through DictationXML in the order Lock,
 * LoadFromManageFile, ValidateDictationXML, Save, Unlock. ReadyForMakeDictationFile is meant to
 * run before a dictation file is written and AfterMakeDictationFile after it, because the second
 * deletes the reservation file the first creates.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;

using DSS.FileOperationLib.Log;
using DSS.DictationXMLLib;
using DSS.FolderLib;
using DSS.DictationLib;
using DSS.UtilityLib;
using DSS.DssFormat;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// FileOperationProcessor
    /// </summary>
    internal partial class FileOperationProcessor
    {
        #region open document
        /// <summary>
        /// Start application with document
        /// </summary>
        /// <param name="parentFolderRef"></param>
        /// <param name="dictationRef"></param>
        /// <returns></returns>
        internal ResultCode OpenDocument(FolderReference parentFolderRef, DictationReference dictationRef, out CommandSpecification commandSpec)
        {
            // The out parameter is filled before any check, so callers receive the same command
            // specification on every return path, failures included.
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            // parameter check
            if (parentFolderRef == null || dictationRef == null)
            {
                Logging.Error(CLASSNAME, "OpenDocument", ResultCode.PRMERR.ToString());
                return ResultCode.PRMERR;
            }

            // virtual folder check
            if (IsVirtualFolder(parentFolderRef.FolderType) == true && parentFolderRef.FolderType != FolderType.TranscriptionistTray)
            {
                // Virtual folders have no real items to open, with the transcriptionist tray as
                // the one exception that is allowed through.
                Logging.Error(CLASSNAME, "OpenDocument", "Virtual Folder");
                return ResultCode.VIRTUALFOLDER;
            }

            // output info log
            Logging.Info(CLASSNAME, "OpenDocument", Logging.Args(Logging.Str(parentFolderRef.TargetPath), dictationRef.FileName));

            Folder parentFolder = null;
            WorkItemProperties workItemProperties = null;
            // PCFolderRootSync stays held through the item lookup and through Process.Start, so
            // other code locking the root waits until the launch call returns.
            lock (this.PCFolderRootSync)
            {
                // get folder
                parentFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(parentFolderRef, dictationRef.FilePath);
                // GetFolderAutoJudge resolves the folder from both the folder reference and the
                // dictation's file path; a null result ends the call with DATAACCESSERR.
                if (parentFolder == null)
                {
                    Logging.Error(CLASSNAME, "OpenDocument", "Get source folder:" + Logging.Str(parentFolderRef.TargetPath));
                    return ResultCode.DATAACCESSERR;
                }

                string filePath = "";
                // Items are keyed in WorkItems by the dictation's IDString; a missing key and a
                // null value are both treated as an access error.
                lock (parentFolder.workItemSync)
                {
                    // check and get item from memory
                    if (parentFolder.WorkItems.TryGetValue(dictationRef.IDString, out workItemProperties) == false
                        || workItemProperties == null)
                    {
                        Logging.Error(CLASSNAME, "OpenDocument", "Get item:" + Logging.Str(dictationRef.IDString));
                        return ResultCode.DATAACCESSERR;
                    }

                    // is not linked item
                    if (string.IsNullOrWhiteSpace(workItemProperties.LinkFilePath))
                    {
                        // Only an item with a non-blank LinkFilePath has a document to open, so an
                        // item without one is answered with LINKITEM.
                        Logging.Error(CLASSNAME, "OpenDocument", ResultCode.LINKITEM.ToString());
                        return ResultCode.LINKITEM;
                    }

                    // The link target is the path that is checked for existence and then launched.
                    filePath = workItemProperties.LinkFilePath;
                    filePath.Substring(0, filePath.LastIndexOf('\\'));

                    // The existence check runs under the folder lock, but the launch happens after
                    // that lock is released, still inside the root lock.
                    if (!File.Exists(filePath))
                    {
                        Logging.Error(CLASSNAME, "OpenDocument", ResultCode.DOCUMENTNOTFOUND.ToString());
                        return ResultCode.DOCUMENTNOTFOUND;
                    }
                }

                try
                {
                    // Any exception thrown while starting the process is logged and reported as
                    // PRGUNKONWN instead of reaching the caller.
                    Process.Start(filePath);
                }
                catch (Exception ex)
                {
                    Logging.Error(CLASSNAME, "OpenDocument", string.Empty, ex);
                    return ResultCode.PRGUNKONWN;
                }
            }
            return ResultCode.NORMAL;
        }
        #endregion

        #region update parent information
        /// <summary>
        /// update orginal location and linked item target file
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="folderName"></param>
        /// <param name="changed"></param>
        /// <returns></returns>
        internal ResultCode UpdateOriginalLocationFolderName(string folderPath, string folderName, out bool changed)
        {
            // Runs the per-folder scan over the recycle box and the backup folder and reports
            // changed when either scan found a matching item; the scans' own result codes are not
            // checked, so after the argument check the result is NORMAL.
            changed = false;

            if (folderPath == null ||
                folderName == null)
            {
                Logging.Error(CLASSNAME, "UpdateOriginalLocationFolderName", ResultCode.PRMERR.ToString());
                return ResultCode.PRMERR;
            }

            Logging.Info(CLASSNAME, "UpdateOriginalLocationFolderName", Logging.Args(folderPath, folderName));

            FolderType[] folderTypes ={
                                          FolderType.RecycleBox,
                                          FolderType.Backup
                                      };
            foreach (FolderType folderType in folderTypes)
            {
                bool innerchanged = false;
                // The inner result code is discarded; only the changed flag is merged.
                this.UpdateOriginalLocationFolderName(folderType, folderPath, folderName, out innerchanged);

                if (innerchanged)
                {
                    changed = true;
                }
            }

            return ResultCode.NORMAL;
        }

        /// <summary>
        /// For one folder type, collects every cached item whose OriginalLocation has a parent
        /// directory equal to folderPath, ignoring case, and re-sends each one to the cache with
        /// ChangeItem. For example OriginalLocation "C:\Dict\Inbox\a.ds" has directory
        /// "C:\Dict\Inbox", which matches folderPath "c:\dict\inbox". folderName only has to be
        /// non-empty for a match; an empty name matches nothing, so changed stays false.
        /// </summary>
        private ResultCode UpdateOriginalLocationFolderName(FolderType folderType, string folderPath, string folderName, out bool changed)
        {
            changed = false;

            if (folderPath == null ||
                folderName == null)
            {
                Logging.Error(CLASSNAME, "UpdateOriginalLocationFolderName", ResultCode.PRMERR.ToString());
                return ResultCode.PRMERR;
            }

            List<WorkItemProperties> workItems = null;
            lock (this.PCFolderRootSync)
            {
                // A folder type with no folder in the cache leaves changed false and still returns
                // NORMAL.
                Folder folder = this.GetFolderFromType(folderType);
                if (folder != null)
                {
                    lock (folder.workItemSync)
                    {
                        if (folder.WorkItems != null)
                        {
                            // Directory watching is paused only while the item dictionary is
                            // scanned.
                            folder.SuspendWatch();

                            foreach (KeyValuePair<string, WorkItemProperties> item in folder.WorkItems)
                            {
                                if (!string.IsNullOrEmpty(item.Value.OriginalLocation) &&
                                    string.Compare(Path.GetDirectoryName(item.Value.OriginalLocation), folderPath, true) == 0 &&
                                    !string.IsNullOrEmpty(folderName))
                                {
                                    // The list is created on the first match, so a null list
                                    // afterwards means no item matched and no change is reported.
                                    if (workItems == null)
                                    {
                                        workItems = new List<WorkItemProperties>();
                                    }
                                    workItems.Add(item.Value);
                                }
                            }

                            folder.ResumeWatch();
                        }

                        // Notifications are sent after the loop over WorkItems has ended, so any
                        // change ChangeItem makes to that dictionary cannot disturb the
                        // enumeration.
                        if (workItems != null)
                        {
                            foreach (WorkItemProperties workItem in workItems)
                            {
                                folder.ChangeItem(workItem, Folder.EventType.Innner);
                            }

                            changed = true;
                        }
                    }
                }
            }

            return ResultCode.NORMAL;
        }

        internal ResultCode UpdateOriginalLocation(string oldFolderPath, string newFolderPath, bool reflect, out bool changed)
        {
            // innerchanged is reused by every inner call and only ever raises changed, never
            // clears it.
            changed = false;
            bool innerchanged = false;

            // parameter check
            if (oldFolderPath == null ||
                newFolderPath == null)
            {
                Logging.Error(CLASSNAME, "UpdateOriginalLocation", ResultCode.PRMERR.ToString());
                return ResultCode.PRMERR;
            }

            Logging.Info(CLASSNAME, "UpdateOriginalLocation", Logging.Args(oldFolderPath, newFolderPath));

            // With reflect set, each folder found under oldFolderPath is handled first with its
            // path mapped by string replacement, e.g. old "C:\A", new "C:\B" and sub-path
            // "C:\A\Sub" give "C:\B\Sub". Replace swaps every occurrence of the old text and
            // compares case-sensitively.
            if (reflect)
            {
                List<string> paths;
                this.GetContainedUnderTargetFolder(oldFolderPath, out paths);

                if (paths != null)
                {
                    foreach (String s in paths)
                    {
                        String p;

                        // An empty new path maps every sub-path to empty; the per-folder overload
                        // then rewrites nothing, because it only changes items when the new path
                        // is non-empty.
                        if (newFolderPath == String.Empty)
                        {
                            p = String.Empty;
                        }
                        else
                        {
                            p = s.Replace(oldFolderPath, newFolderPath);
                        }

                        // Passing reflect as false keeps this to one level: the sub-path call does
                        // not look for further folders under it.
                        this.UpdateOriginalLocation(s, p, false, out innerchanged);

                        if (innerchanged)
                        {
                            changed = true;
                        }
                    }
                }
            }

            // After the sub-folders, the old path itself is searched in the recycle box, the
            // backup folder and the recording tray.
            FolderType[] folderTypes ={
                                          FolderType.RecycleBox,
                                          FolderType.Backup,
                                          FolderType.RecordingTray
                                      };
            foreach (FolderType folderType in folderTypes)
            {
                this.UpdateOriginalLocation(folderType, oldFolderPath, newFolderPath, out innerchanged);

                if (innerchanged)
                {
                    changed = true;
                }
            }

            return ResultCode.NORMAL;
        }

        /// <summary>
        /// For one folder type, rewrites the stored OriginalLocation of every item whose location's
        /// directory equals oldFolderPath, ignoring case, both in the item's management file and in
        /// the cached properties, and then re-sends the rewritten items to the cache. An empty
        /// newFolderPath matches items but changes none of them, so changed stays false.
        /// </summary>
        private ResultCode UpdateOriginalLocation(FolderType folderType, string oldFolderPath, string newFolderPath, out bool changed)
        {
            changed = false;

            // parameter check
            if (oldFolderPath == null ||
                newFolderPath == null)
            {
                Logging.Error(CLASSNAME, "UpdateOriginalLocation", ResultCode.PRMERR.ToString());
                return ResultCode.PRMERR;
            }

            List<WorkItemProperties> workItems = null;
            lock (this.PCFolderRootSync)
            {
                Folder folder = this.GetFolderFromType(folderType);
                if (folder != null)
                {
                    lock (folder.workItemSync)
                    {
                        if (folder.WorkItems != null)
                        {
                            folder.SuspendWatch();

                            // 收集DS文件列表
                            foreach (KeyValuePair<string, WorkItemProperties> item in folder.WorkItems)
                            {
                                if (!string.IsNullOrEmpty(item.Value.OriginalLocation) &&
                                    string.Compare(Path.GetDirectoryName(item.Value.OriginalLocation), oldFolderPath, true) == 0)
                                {
                                    // String.Clone returns the same instance, and the appends
                                    // below build new strings, so the item's own FolderPath is
                                    // left as it is.
                                    String path = (String)item.Value.FolderPath.Clone();

                                    // A backslash is added only when FolderPath lacks one, e.g.
                                    // FolderPath "D:\Recycle" and FileName "x.ds" give
                                    // "D:\Recycle\x.ds", the file whose management data is
                                    // rewritten.
                                    if (path[path.Length - 1] != '\\')
                                        path += '\\';

                                    path += item.Value.FileName;

                                    // change original location
                                    if (!string.IsNullOrEmpty(newFolderPath))
                                    {
                                        // The new location replaces the old folder text, e.g.
                                        // "C:\A\x.ds" with old "C:\A" and new "C:\B" becomes
                                        // "C:\B\x.ds".
                                        String location = ((String)item.Value.OriginalLocation.Clone()).Replace(oldFolderPath, newFolderPath);

                                        // save DS
                                        DictationXML dictationXML = new DictationXML(path);
                                        // The DictationXML lock is held across load and save and
                                        // is released whether or not the load succeeds.
                                        dictationXML.Lock();

                                        //save manageinfo and properties
                                        if (dictationXML.LoadFromManageFile())
                                        {
                                            // The cached OriginalLocation is changed only after
                                            // the management file has loaded, and the XML takes
                                            // its value from the cache, so file and cache end up
                                            // with the same text.
                                            item.Value.OriginalLocation = location;
                                            dictationXML.OriginalLocation = item.Value.OriginalLocation;
                                            dictationXML.ValidateDictationXML("UpdateOriginalLocation");

                                            dictationXML.Save(item.Value);

                                            // Only items whose management file was loaded and
                                            // saved are collected, so an item that fails to load
                                            // is neither notified nor counted as changed.
                                            if (workItems == null)
                                            {
                                                workItems = new List<WorkItemProperties>();
                                            }
                                            workItems.Add(item.Value);
                                        }

                                        dictationXML.Unlock();
                                    }
                                }
                            }

                            // Watching resumes before the notifications below are sent.
                            folder.ResumeWatch();
                        }

                        if (workItems != null)
                        {
                            foreach (WorkItemProperties workItem in workItems)
                            {
                                folder.ChangeItem(workItem, Folder.EventType.Innner);
                            }

                            changed = true;
                        }
                    }
                }
            }

            return ResultCode.NORMAL;
        }

        internal ResultCode UpdateLinkedItemTargetPath(string oldFolderPath, string newFolderPath, bool reflect, out bool changed)
        {
            // Follows the same reflect pattern as UpdateOriginalLocation, except that the work is
            // done by the per-path overload and an empty newFolderPath is passed on to it, which
            // clears link targets.
            changed = false;
            bool innerchanged = false;

            // parameter check
            if (oldFolderPath == null ||
                newFolderPath == null)
            {
                Logging.Error(CLASSNAME, "UpdateLinkedItemTargetPath", ResultCode.PRMERR.ToString());
                return ResultCode.PRMERR;
            }

            Logging.Info(CLASSNAME, "UpdateLinkedItemTargetPath", Logging.Args(oldFolderPath, newFolderPath));

            if (reflect)
            {
                List<string> paths;
                this.GetContainedUnderTargetFolder(oldFolderPath, out paths);

                if (paths != null)
                {
                    foreach (String s in paths)
                    {
                        String p;

                        if (newFolderPath == String.Empty)
                        {
                            p = String.Empty;
                        }
                        else
                        {
                            p = s.Replace(oldFolderPath, newFolderPath);
                        }

                        // Each sub-folder is handled by the overload without reflect, so the
                        // recursion stops after one level.
                        this.UpdateLinkedItemTargetPath(s, p, out innerchanged);

                        if (innerchanged)
                        {
                            changed = true;
                        }
                    }
                }
            }

            // The old folder itself is handled last, after every folder found under it.
            this.UpdateLinkedItemTargetPath(oldFolderPath, newFolderPath, out innerchanged);

            if (innerchanged)
            {
                changed = true;
            }

            return ResultCode.NORMAL;
        }

        /// <summary>
        /// Looks up the cached folder at oldFolderPath and, for each item in it, points the item's
        /// linked counterpart at the item's file name inside newFolderPath, or at an empty path
        /// when newFolderPath is empty. For example, new path "C:\B" and item "x.ds" give
        /// "C:\B\x.ds".
        /// </summary>
        private ResultCode UpdateLinkedItemTargetPath(string oldFolderPath, string newFolderPath, out bool changed)
        {
            changed = false;

            // parameter check
            if (oldFolderPath == null ||
                newFolderPath == null)
            {
                Logging.Error(CLASSNAME, "UpdateLinkedItemTargetPath", ResultCode.PRMERR.ToString());
                return ResultCode.PRMERR;
            }

            Logging.Info(CLASSNAME, "UpdateLinkedItemTargetPath", Logging.Args(oldFolderPath, newFolderPath));

            // in recording folder(inbox, edit)
            lock (this.PCFolderRootSync)
            {
                Folder innerFolder;
                // The folder is found by its old path, so nothing changes once the cache no longer
                // holds a folder there.
                innerFolder = this.GetFolderFromPath(oldFolderPath);
                if (innerFolder != null)
                {
                    lock (innerFolder.workItemSync)
                    {
                        if (innerFolder.WorkItems != null)
                        {
                            // UpdateLinkedItemTargetFile takes PCFolderRootSync again while it is
                            // already held here; Monitor locks are re-entrant for the same thread,
                            // so that second lock does not block.
                            innerFolder.SuspendWatch();

                            foreach (KeyValuePair<string, WorkItemProperties> item in innerFolder.WorkItems)
                            {
                                // real folder
                                // update ds
                                bool innerchanged = false;

                                // An empty new folder path clears the link target instead of
                                // building a path from it.
                                if (newFolderPath == string.Empty)
                                {
                                    // change linked file path
                                    // item.Value
                                    this.UpdateLinkedItemTargetFile(item.Value,
                                                                    string.Empty,
                                                                    out innerchanged);
                                }
                                else
                                {
                                    // change linked file path
                                    // item.Value
                                    this.UpdateLinkedItemTargetFile(item.Value,
                                                                    Path2.Combine(newFolderPath, item.Value.FileName),
                                                                    out innerchanged);
                                }

                                // changed becomes true when at least one item's linked counterpart
                                // was rewritten.
                                if (innerchanged)
                                {
                                    changed = true;
                                }
                            }

                            innerFolder.ResumeWatch();
                        }
                    }
                }
            }

            return ResultCode.NORMAL;
        }

        /// <summary>
        /// Finds the item on the other end of workitem's link and sets that item's LinkFilePath to
        /// newFilePath, in its management file and in the cache, then re-sends it with ChangeItem.
        /// ChangeFileName uses this with the renamed file's new path.
        /// </summary>
        internal ResultCode UpdateLinkedItemTargetFile(WorkItemProperties workitem, string newFilePath, out bool changed)
        {
            changed = false;

            // parameter check
            if (workitem == null ||
                newFilePath == null)
            {
                Logging.Error(CLASSNAME, "UpdateLinkedItemTargetFile", ResultCode.PRMERR.ToString());
                return ResultCode.PRMERR;
            }

            Logging.Info(CLASSNAME, "UpdateLinkedItemTargetFile", Logging.Args(workitem.FilePath, newFilePath));


            //check if has linked item
            string oldFilePath;
            // An item without a linked file path needs no update; NORMAL is returned and changed
            // stays false.
            this.GetLinkedFilePath(workitem, out oldFilePath);
            if (string.IsNullOrEmpty(oldFilePath))
            {
                return ResultCode.NORMAL;
            }

            lock (this.PCFolderRootSync)
            {
                // The counterpart is looked up in the folder that contains the linked path; if
                // that folder or its cache entry cannot be found, nothing changes and NORMAL is
                // still returned.
                Folder parentFolder = this.GetFolderFromPath(Path.GetDirectoryName(oldFilePath));
                if (parentFolder != null)
                {
                    lock (parentFolder.workItemSync)
                    {
                        if (parentFolder.WorkItems != null)
                        {
                            parentFolder.SuspendWatch();

                            WorkItemProperties wip = GetWorkItemPropertiesFromCache(parentFolder, oldFilePath);
                            if (wip != null)
                            {
                                // 更新srcPath所在的ds
                                DictationXML dictationXML = new DictationXML(wip.FilePath);
                                // Lock and Unlock wrap the load and save, and the unlock runs even
                                // when the load fails.
                                dictationXML.Lock();

                                //save manageinfo and properties
                                if (dictationXML.LoadFromManageFile())
                                {
                                    // The cache entry is updated first and the XML takes its value
                                    // from it, so both hold the same path before Save writes the
                                    // file.
                                    wip.LinkFilePath = newFilePath;
                                    dictationXML.LinkFilePath = wip.LinkFilePath;
                                    dictationXML.ValidateDictationXML("UpdateLinkedItemTargetFile");

                                    dictationXML.Save(wip);

                                    // The cache is notified and changed is set only after a
                                    // successful load and save.
                                    parentFolder.ChangeItem(wip, Folder.EventType.Innner);
                                    changed = true;
                                }
                                dictationXML.Unlock();
                            }

                            parentFolder.ResumeWatch();
                        }
                    }
                }
            }

            return ResultCode.NORMAL;
        }
        #endregion

        #region change file name
        /// <summary>
        /// change file name
        /// </summary>
        /// <param name="oldFilePath">ds fullpath</param>
        /// <param name="newFileName">new file name</param>
        /// <returns>execute result code</returns>
        internal ResultCode ChangeFileName(string oldFilePath, string newFileName)
        {
            // Renames the file set of a cached item inside its own folder. The item is found by
            // its full path, a copy of its properties receives the new name, and each check is
            // made on the trimmed name. The files are moved with watching paused, and the cache
            // then drops the old entry and adds the new one. Finally the linked counterpart, if
            // any, is pointed at the new path.
            ResultCode result = ResultCode.NORMAL;

            // handle folder
            if (oldFilePath == null ||
                newFileName == null)
            {
                Logging.Error(CLASSNAME, "ChangeFileName", ResultCode.PRMERR.ToString());
                return ResultCode.PRMERR;
            }

            Logging.Info(CLASSNAME, "ChangeFileName", Logging.Args(oldFilePath, newFileName));

            // new file name is same
            if (Path.GetFileName(oldFilePath) == newFileName)
            {
                // A name equal to the current file name, compared exactly and before trimming,
                // returns NORMAL without touching the disk or the cache.
                return ResultCode.NORMAL;
            }

            WorkItemProperties oldProperties = null;
            WorkItemProperties newProperties = null;

            Folder folder = null;

            bool linkedFileChanged = false;

            // One notice is sent for each cache change: the deletion, the addition and, when it
            // happens, the link update.
            SyncNotify notify = new SyncNotify();

            lock (this.PCFolderRootSync)
            {
                // The folder comes from the directory of the old path, and the item is then looked
                // up in that folder by the full old path.
                folder = this.GetFolder(Path.GetDirectoryName(oldFilePath));
                if (folder == null)
                {
                    Logging.Error(CLASSNAME, "ChangeFileName", "Get folder:" + Logging.Str(oldFilePath));
                    return ResultCode.DATAACCESSERR;
                }

                lock (folder.workItemSync)
                {
                    if (folder.WorkItems.TryGetValue(oldFilePath, out oldProperties) == false
                        || oldProperties == null)
                    {
                        Logging.Error(CLASSNAME, "ChangeFileName", "Get item:" + Logging.Str(oldFilePath));

                        return ResultCode.DATAACCESSERR;
                    }

                    // from ds memory
                    newProperties = new WorkItemProperties(oldProperties);

                    // newProperties is a copy made before any change, so oldProperties keeps the
                    // old name for DeleteItem, the rename log and the link lookup. Trimming
                    // happens here, so every later check and the move use the trimmed name.
                    newFileName = newFileName.Trim();

                    // new file path is too long
                    if (NameAndPathCheck.IsFileNameTooLong(folder.TargetPath + "\\" + newFileName))
                    {
                        // Each rejected rename re-sends the unchanged item through ChangeItem
                        // before returning, so cache listeners receive the original name again.
                        // The length check uses the folder's TargetPath joined to the new name.
                        folder.ChangeItem(oldProperties, Folder.EventType.Innner);

                        return ResultCode.PATHTOOLONG;
                    }

                    // new file isnot valid
                    if (IsValidFileName(newFileName) == false)
                    {
                        folder.ChangeItem(oldProperties, Folder.EventType.Innner);

                        return ResultCode.FILENAMEINVALID;
                    }

                    // check the same name
                    if (NameAndPathCheck.IsSameFileName(Path2.Combine(folder.TargetPath, newFileName)))
                    {
                        folder.ChangeItem(oldProperties, Folder.EventType.Innner);

                        return ResultCode.SAMENAME;
                    }

                    // Watching is paused only for the move; both the failure path and the success
                    // path resume it.
                    folder.SuspendWatch();

                    // change name and move fileset
                    result = FileOperationUtilities.MoveItemFileSet(oldProperties,
                                                                    oldProperties.FolderPath,
                                                                    newFileName);

                    // move failed
                    if (result != ResultCode.NORMAL)
                    {
                        // On a failed move, watching resumes and the error is reported through
                        // NotifySyncCommandError before the move's code is returned.
                        folder.ResumeWatch();

                        Logging.Error(CLASSNAME, "ChangeFileName", result.ToString());
                        NotifySyncCommandError(result, oldProperties);

                        return result;
                    }

                    // change cache properties
                    newProperties.FileName = newFileName;
                    // A new instruction comment name is derived from the new file name only when
                    // the item already had one.
                    if (!string.IsNullOrEmpty(newProperties.InstructionCommentName))
                    {
                        newProperties.InstructionCommentName = FileOperationUtilities.GetInstructionCommentFileName(newFileName);
                    }

                    folder.ResumeWatch();

                    // execute cache change
                    folder.DeleteItem(oldProperties, Folder.EventType.Innner);
                    // The rename reaches the cache as a delete followed by an add, because items
                    // are keyed by their full path and the key has changed.
                    notify.ChangedItemNotice();

                    folder.AddItem(newProperties, Folder.EventType.Innner);
                    notify.ChangedItemNotice();

                    FileOperation.Instance.Processor.OperationLog.ItemRenamed(oldProperties, newFileName);

                    // oldProperties is passed so the link is found from the old record, and the
                    // counterpart's LinkFilePath becomes the renamed file's path; the outcome only
                    // decides whether a third notice is sent.
                    this.UpdateLinkedItemTargetFile(oldProperties, newProperties.FilePath, out linkedFileChanged);
                    if (linkedFileChanged)
                    {
                        notify.ChangedItemNotice();
                    }
                }
            }

            return ResultCode.NORMAL;
        }

        /// <summary>
        /// change file name
        /// </summary>
        /// <param name="targetDictationRef">target dictation reference</param>
        /// <param name="commandSpec">command specification</param>
        /// <returns>execute result code</returns>
        internal ResultCode ChangeFileName(DictationReference targetDictationRef, out CommandSpecification commandSpec)
        {
            // Uses the reference's IDString as the current full path and FileName as the new name.
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            // handle folder
            if (targetDictationRef == null || targetDictationRef.FileName == null)
            {
                Logging.Error(CLASSNAME, "ChangeFileName", ResultCode.PRMERR.ToString());
                return ResultCode.PRMERR;
            }
            ResultCode result = ResultCode.NORMAL;
            // When the current path is already too long, no rename is tried: the item is re-sent
            // unchanged through ReturnOldFile and FILENAMETOOLONG is returned, unless
            // ReturnOldFile itself fails, in which case its code is returned.
            if (NameAndPathCheck.IsFileNameTooLong(targetDictationRef.IDString))
            {
                result = ResultCode.NORMAL;
                result = this.ReturnOldFile(targetDictationRef.IDString, targetDictationRef.FolderPath);
                if (result != ResultCode.NORMAL)
                {
                    return result;
                }
                return ResultCode.FILENAMETOOLONG;
            }
            result = ChangeFileName(targetDictationRef.IDString, targetDictationRef.FileName);

            // The old file name is read from IDString and passed to the follow-up step together
            // with the folder path and the new name.
            string oldFileName = Path.GetFileName(targetDictationRef.IDString);
            // This runs only when ChangeFileName succeeded.
            if (result == ResultCode.NORMAL)
            {
                FileOperationUtilities.WCSChangeFileName(targetDictationRef.FolderPath,
                                                         oldFileName,
                                                         targetDictationRef.FileName);
            }
            return result;
        }

        /// <summary>
        /// change file name
        /// </summary>
        /// <param name="targetDocumentRef">target manuscript reference</param>
        /// <param name="commandSpec">command specification</param>
        /// <returns>execute result code</returns>
        internal ResultCode ChangeFileName(DocumentReference targetDocumentRef, out CommandSpecification commandSpec)
        {
            // Follows the dictation variant, including the too-long handling, but has no
            // WCSChangeFileName step after a rename.
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            // handle folder
            if (targetDocumentRef == null || targetDocumentRef.FileName == null)
            {
                Logging.Error(CLASSNAME, "ChangeFileName", ResultCode.PRMERR.ToString());
                return ResultCode.PRMERR;
            }
            if (NameAndPathCheck.IsFileNameTooLong(targetDocumentRef.IDString))
            {
                ResultCode result = ResultCode.NORMAL;
                result = this.ReturnOldFile(targetDocumentRef.IDString, targetDocumentRef.FolderPath);
                if (result != ResultCode.NORMAL)
                {
                    return result;
                }
                return ResultCode.FILENAMETOOLONG;
            }
            return ChangeFileName(targetDocumentRef.IDString, targetDocumentRef.FileName);
        }

        /// <summary>
        /// Makes no change on disk: it finds the item by its path in the given folder and re-sends
        /// it unchanged through ChangeItem. Null arguments return PRMERR without a log entry.
        /// </summary>
        internal ResultCode ReturnOldFile(string oldFilePath, string folderPath)
        {
            // handle folder

            if (oldFilePath == null ||
                folderPath == null)
            {
                return ResultCode.PRMERR;
            }

            WorkItemProperties oldProperties = null;

            lock (this.PCFolderRootSync)
            {
                Folder folder = this.GetFolder(folderPath);
                if (folder == null)
                {
                    Logging.Error(CLASSNAME, "ReturnOldFile", "Get folder:" + Logging.Str(folderPath));
                    return ResultCode.DATAACCESSERR;
                }

                lock (folder.workItemSync)
                {
                    if (folder.WorkItems.TryGetValue(oldFilePath, out oldProperties) == false
                        || oldProperties == null)
                    {
                        Logging.Error(CLASSNAME, "ReturnOldFile", "Get item:" + Logging.Str(oldFilePath));

                        return ResultCode.DATAACCESSERR;
                    }

                    folder.ChangeItem(oldProperties, Folder.EventType.Innner);
                }
            }
            return ResultCode.NORMAL;
        }
        #endregion

        #region create dictation file
        /// <summary>
        /// Returns true only when no file exists yet at newFilePath and the reservation management
        /// file for that path was created; AfterMakeDictationFile later deletes that reservation
        /// file.
        /// </summary>
        internal bool ReadyForMakeDictationFile(string newFilePath)
        {
            ResultCode result = ResultCode.NORMAL;

            if (newFilePath == null)
            {
                Logging.Error(CLASSNAME, "ReadyForMakeDictationFile", ResultCode.PRMERR.ToString());
                return false;
            }

            Logging.Debug(CLASSNAME, "ReadyForMakeDictationFile", Logging.Args(newFilePath));

            // check file exist
            if (File.Exists(newFilePath))
            {
                Logging.Error(CLASSNAME, "ReadyForMakeDictationFile", "File Exist");
                return false;
            }

            // create management file
            FileInfo mgmtFileInfo = null;
            // The FileInfo returned by the call is not used; only the result code decides the
            // outcome.
            result = FileOperationUtilities.CreateManageResevFile(FileOperationUtilities.GetManagementResvFileName(newFilePath),
                                                                  out mgmtFileInfo);
            if (result != ResultCode.NORMAL)
            {
                Logging.Error(CLASSNAME, "ReadyForMakeDictationFile", "CreateManageResevFile");
                return false;
            }

            return true;
        }

        /// <summary>
        /// When the file was written and is not cached yet, this assigns a new job number, writes
        /// it to the DSS header when one is present, builds and saves the item's properties, and
        /// adds the item to its folder's cache. newDictationRef is set only in that case, and it
        /// stays null when the item was already cached or success is false. In those cases the
        /// reservation file is still deleted and true is returned.
        /// </summary>
        internal bool AfterMakeDictationFile(string newFilePath, bool success,
                    out DictationReference newDictationRef)
        {
            newDictationRef = null;

            if (newFilePath == null)
            {
                Logging.Error(CLASSNAME, "AfterMakeDictationFile", ResultCode.PRMERR.ToString());
                return false;
            }

            Logging.Debug(CLASSNAME, "AfterMakeDictationFile", Logging.Args(newFilePath, success));

            Folder parentFolder = null;
            WorkItemProperties workItemProperties = null;

            string manageReservFilePath;

            // success
            if (success)
            {
                // A reported success without the file on disk returns false before the reservation
                // file is deleted, as does a missing parent folder.
                if (!File.Exists(newFilePath))
                {
                    return false;
                }

                lock (this.PCFolderRootSync)
                {
                    // 得到parentFolder
                    parentFolder = this.GetFolderFromPath(newFilePath.Substring(0, newFilePath.LastIndexOf(Path.DirectorySeparatorChar)));
                    // The parent folder is found from the text before the last directory separator
                    // in the new path.
                    if (parentFolder == null)
                    {
                        Logging.Error(CLASSNAME, "AfterMakeDictationFile", "Get folder:" + Logging.Str(newFilePath));
                        return false;
                    }
                }

                // cache
                workItemProperties = GetWorkItemPropertiesFromCache(parentFolder, newFilePath);

                if (workItemProperties == null)
                {
                    // The job number starts at zero and is filled by JobNumber.GetNewNumber; that
                    // call's result is not checked.
                    int manuJobNum = 0;

                    // automatic regist job number
                    JobNumber.GetNewNumber(out manuJobNum);
                    try
                    {
                        // The header is only given the job number when the file has one, and the
                        // control is disposed after use. Any exception while reading or writing
                        // the header is ignored, and the flow goes on to build the properties.
                        DssHeaderControl control = DssHeaderControl.GetHeaderControl(newFilePath, false);
                        if (control != null)
                        {
                            if (control.HasHeader)
                            {
                                control.JobNumber = manuJobNum;
                            }
                            control.Dispose();
                        }
                    }
                    catch (Exception)
                    {
                    }

                    // save manage info
                    MakeNewDictationProperty(new FileInfo(newFilePath), out workItemProperties, true);


                    // When no properties could be built, nothing is saved or cached and
                    // newDictationRef stays null.
                    if (workItemProperties != null)
                    {
                        // sync header to instruction comment
                        SyncHeaderToInstructionComment(workItemProperties);

                        // update ds infomation
                        DictationXML dictationXML = new DictationXML(newFilePath);
                        dictationXML.Lock();

                        //save manageinfo and properties
                        if (dictationXML.LoadFromManageFile())
                        {
                            // The job number is always written to the management file, while the
                            // cached JobNumber is replaced only when it is still zero after the
                            // properties were built.
                            dictationXML.JobNumber = manuJobNum;
                            dictationXML.ValidateDictationXML("AfterMakeDictationFile");

                            dictationXML.Save(workItemProperties);
                        }
                        dictationXML.Unlock();

                        if (workItemProperties.JobNumber == 0)
                        {
                            workItemProperties.JobNumber = manuJobNum;
                        }

                        // The new item is added to the cache after its management file has been
                        // saved.
                        parentFolder.AddItem(workItemProperties, Folder.EventType.Innner);

                        newDictationRef = new DictationReference(workItemProperties);
                    }
                }
            }

            // delete management file
            manageReservFilePath = FileOperationUtilities.GetManagementResvFileName(newFilePath);

            // FileInfo.Delete does nothing when the file is already gone, so only real I/O or
            // permission errors reach the catch and make the result false.
            try
            {
                // delete mgmt.resv file
                new FileInfo(manageReservFilePath).Delete();
            }
            catch (Exception ex)
            {
                Logging.Error(CLASSNAME, "AfterMakeDictationFile", "new FileInfo()", ex);
                return false;
            }
            return true;
        }
        #endregion


        #region delete dictation file
        /// <summary>
        /// delete dictation file(ds)
        /// </summary>
        /// <param name="filePath">file full path</param>
        /// <returns>execute result code</returns>
        internal ResultCode DeleteDictationFile(string filePath)
        {
            // Deletes a dictation file and, when the folder cache holds it, its whole file set and
            // its cache entry. result is never changed, so every path past the checks returns
            // NORMAL.
            ResultCode result = ResultCode.NORMAL;

            WorkItemProperties workItemProperties = null;
            Folder parentFolder = null;

            if (filePath == null)
            {
                Logging.Error(CLASSNAME, "DeleteDictationFile", ResultCode.PRMERR.ToString());
                return ResultCode.PRMERR;
            }

            if (!File.Exists(filePath))
            {
                Logging.Error(CLASSNAME, "DeleteDictationFile", ResultCode.FILENOTFOUND.ToString());
                return ResultCode.FILENOTFOUND;
            }

            Logging.Debug(CLASSNAME, "DeleteDictationFile", Logging.Args(filePath));

            // get parent folder
            lock (this.PCFolderRootSync)
            {
                // The parent folder is looked up under the root lock, which is released before the
                // cache lookup and the deletion.
                parentFolder = this.GetFolderFromPath(Path.GetDirectoryName(filePath));
                if (parentFolder == null)
                {
                    Logging.Error(CLASSNAME, "DeleteDictationFile", "Get folder:" + Logging.Str(filePath));
                    return ResultCode.ABNORMAL;
                }
            }

            workItemProperties = GetWorkItemPropertiesFromCache(parentFolder, filePath);
            // A cached item has its whole file set deleted and its entry removed under the folder
            // lock; an uncached file is deleted alone.
            if (workItemProperties != null)
            {
                lock (parentFolder.workItemSync)
                {
                    FileOperationUtilities.DeleteItemFileSet(workItemProperties);
                    parentFolder.DeleteItem(workItemProperties, Folder.EventType.Innner);
                }
            }
            else
            {
                FileOperationUtilities.DeleteFile(new FileInfo(filePath));
            }
            return result;
        }
        #endregion

        #region delete document file
        /// <summary>
        /// Delete document file
        /// </summary>
        /// <param name="filePath">file full path</param>
        /// <returns>execute result code</returns>
        internal ResultCode DeleteDocumentFile(string filePath)
        {
            // Deletes a document file. Instead of a cache lookup, the item's properties are built
            // afresh from the file, and the file set they describe is then deleted along with the
            // matching cache entry. When no properties can be built, only the file itself is
            // deleted.
            ResultCode result = ResultCode.NORMAL;

            WorkItemProperties oldProperties = null;
            Folder parentFolder = null;

            if (filePath == null)
            {
                Logging.Error(CLASSNAME, "DeleteDocumentFile", ResultCode.PRMERR.ToString());
                return ResultCode.PRMERR;
            }

            if (!File.Exists(filePath))
            {
                Logging.Error(CLASSNAME, "DeleteDocumentFile", ResultCode.FILENOTFOUND.ToString());
                return ResultCode.FILENOTFOUND;
            }

            Logging.Debug(CLASSNAME, "DeleteDocumentFile", Logging.Args(filePath));

            // get parent folder
            lock (this.PCFolderRootSync)
            {
                parentFolder = this.GetFolderFromPath(Path.GetDirectoryName(filePath));
                if (parentFolder == null)
                {
                    Logging.Error(CLASSNAME, "DeleteDocumentFile", "Get folder:" + Logging.Str(filePath));
                    return ResultCode.ABNORMAL;
                }
            }

            List<string> workItemIgnoreFilter = new List<string>();
            // The ignore filter holds only this file's extension in upper case, e.g. "Report.docx"
            // gives ".DOCX".
            workItemIgnoreFilter.Add(Path.GetExtension(filePath).ToUpper());
            MakeNewWorkItemPropertyFromOriginalFile(filePath,
                                                    FoldersTargetFile.Document,
                                                    workItemIgnoreFilter,
                                                    false, out oldProperties);

            if (oldProperties != null)
            {
                // Watching is paused outside the folder lock, and the file set is deleted and the
                // cache entry removed inside it.
                parentFolder.SuspendWatch();
                lock (parentFolder.workItemSync)
                {
                    FileOperationUtilities.DeleteItemFileSet(oldProperties);
                    parentFolder.DeleteItem(oldProperties, Folder.EventType.Innner);
                }
                parentFolder.ResumeWatch();
            }
            else
            {
                // Without properties, only the named file is removed, and the cache is left as it
                // is.
                FileOperationUtilities.DeleteFile(new FileInfo(filePath));
            }
            return result;
        }
        #endregion
    }
}
