/*
 * Turns option-manager change events into changes to the folder tree and sends the matching sync
 * notices. OptionManagerDataChange queues folder add, delete and modify entries in
 * folderUpdateList under a lock, stops folderUpdateNotifyTimer, records adaptation-rule changes in
 * isAdaptationRuleChanged, and restarts the refresh thread when the refresh interval changes.
 * FolderUpdateNotify takes the whole queue and applies it in a fixed order: removals, path moves,
 * renames, adds, subfolder requests, adaptation and background SR notices, change notices, then
 * encryption. It runs from the timer's Elapsed handler through the invoke control, or directly
 * from ApplyOptionSetting. It also uses subFolderRequest and isFileMove, and wraps its work in an
 * OptionUsing scope. Separately, AdjustOptionSetting_TM_ReceiveExtention merges the dictation
 * folders' extensions into the received-extension list, and UpdateAutoRefreshTimer replaces the
 * refresh thread using the general settings.
 */
using OptionManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using DSS.DictationLib;
using DSS.FileOperationLib;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using System.Timers;
using System.Diagnostics;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// 録音機能 ファイル操作処理/前処理クラス
    /// </summary>
    internal partial class FileOperationProcessor
    {
        /// <summary>
        /// オプション設定を変更する
        /// </summary>
        /// <returns></returns>
        internal ResultCode AdjustOptionSetting_TM_ReceiveExtention()
        {
            // The recognition module has no received-extension list to update.
            if (MyModuleType == ModuleType.RecognitionModule) return ResultCode.E_FAIL;
            // Without an option manager there is nothing to read or write, so the method fails
            // before gathering any extensions.
            if (MyOptionmanager == null) return ResultCode.E_FAIL;
            // フォルダにあるサポート拡張子情報を取得
            ArrayList ftList;
            // ftList is filled with the supported extensions of the dictation target folders. A
            // null or empty result returns E_INVALID_PARAM before the stored receive settings are
            // read or changed.
            GetSupportExtensions(FoldersTargetFile.Dictation, out ftList);
            if (ftList == null || ftList.Count == 0) return ResultCode.E_INVALID_PARAM;
            // cfgWfReceiveを取得
            OptionManagement.CfgWfReceive receive;
            ((OptionManagement.IOptionManager)MyOptionmanager).GetCfgWfReceive(out receive);
            // A missing receive object or a missing extension list is an invalid-parameter result;
            // in that case nothing is written back.
            if (receive == null || receive.cntReceivedDocumentExtensionList == null)
            {
                return ResultCode.E_INVALID_PARAM;
            }
            // oldlist is the stored list. Its entries are only read here; the merged result is
            // built in a separate copy.
            ArrayList oldlist = receive.cntReceivedDocumentExtensionList;
            // WAVファイルは必ず受信するようにしているため、現在の受信対象拡張子のリストの中から取得しておく
            List<string> savedList = new List<string>();
            // Each stored element is cast to CfgWfExtension. Its name goes into savedList, which
            // is the set of names a folder extension must not duplicate. savedList is not updated
            // inside the merge loop below.
            foreach (OptionManagement.CfgWfExtension ext in oldlist)
            {
                savedList.Add(ext.strName);
            }
            // WMAMP3 is treated as one entry, so it is blocked from being added again as a folder
            // extension.
            savedList.Add("WMAMP3"); //WMAMP3は一つのみ特別扱い
            // arLogList starts as a copy of the stored entries. New entries are added to this
            // copy, which then replaces the stored list as a whole.
            ArrayList arLogList = new ArrayList(oldlist);
            // フォルダ設定の受信対象拡張子リストを反映
            foreach (object folderExtension in ftList)
            {
                // Extensions are compared in upper case without the leading dot: ".wav" becomes
                // "WAV".
                string ext = ((string)folderExtension).ToUpper().TrimStart('.');
                // Names starting with "$" and DRA are never added to the received list.
                if (!ext.StartsWith("$") && string.Compare(ext, "DRA", true) != 0 && !savedList.Contains(ext))
                {
                    // Example: folder extensions {".wav", ".doc", "$tmp", ".dra"} with stored
                    // names {"WAV"} give savedList {"WAV","WMAMP3"}. ".doc" becomes "DOC" and is
                    // added; "$TMP" and "DRA" are rejected by the filter, and "WAV" is already
                    // present. The result is the stored WAV entry followed by a new, enabled DOC
                    // entry.
                    OptionManagement.CfgWfExtension cfgExt = new OptionManagement.CfgWfExtension();
                    cfgExt.strName = ext;
                    cfgExt.uiEnable = (uint)1;
                    arLogList.Add(cfgExt);
                }
            }
            // Old entries keep their order and enable state; new extensions are appended enabled,
            // with uiEnable set to 1.
            receive.cntReceivedDocumentExtensionList = arLogList;
            // The whole receive object is written back in one call, carrying the merged extension
            // list.
            OptionManagement.Return ret = MyOptionmanager.SetCfgWfReceive(receive);
            if (ret != OptionManagement.Return.OPTIONMNG_OK)
            {
                // A failed save is logged here and turned into E_FAIL on the next check. The
                // caller gets no detail beyond that code.
                Logging.Error(CLASSNAME, MethodBase.GetCurrentMethod().Name, "cfgWfReceiveの保存に失敗");
            }
            if (ret != OptionManagement.Return.OPTIONMNG_OK) return ResultCode.E_FAIL;
            return ResultCode.S_OK;
        }

        /// <summary>
        /// Runs the queued folder changes at once on the caller's thread instead of waiting for the
        /// timer. It returns S_OK whatever the pass does, because FolderUpdateNotify only logs its
        /// failures.
        /// </summary>
        internal ResultCode ApplyOptionSetting()
        {
            // The pending timer is stopped so the queued changes are applied once, here, and not
            // again when the timer fires.
            folderUpdateNotifyTimer.Enabled = false;
            // FolderUpdateNotify is called directly here, not through the invoke control. The
            // caller must therefore already be on the thread that may touch the UI and folder
            // objects.
            FolderUpdateNotify(this, new EventArgs());
            return ResultCode.S_OK;
        }

        /// <summary>
        /// Sorts each option-manager event by data type. Folder events queue an UPDATEFOLDER entry,
        /// general workflow events may restart the refresh thread, and adaptation-rule events set a
        /// flag. Events of any other data type are ignored.
        /// </summary>
        private void OptionManagerDataChange(object sender, OptionManagement.OptionManagerEventArgs e)
        {
            // Every event is logged with its data type and operation before any filtering,
            // including events dropped while OptionUsing is active.
            Logging.Debug(CLASSNAME, MethodBase.GetCurrentMethod().Name, Logging.Args(e.uiDataType, e.uiOperation));

            // Changes made while an OptionUsing scope is active are dropped; FolderUpdateNotify
            // opens such a scope while it applies changes.
            if (OptionUsing.IsUsing) return;

            // Only folder events touch the queue. An event whose operation does not match its
            // required non-null object (post for add, pre for delete, both for modify) is dropped
            // without being queued.
            if (e.uiDataType == (uint)OptionManagement.OptionManagerEventArgs.DataType.TYPE_CONF_FD_FOLDER)
            {
                // Each new folder event stops the notify timer; FolderUpdateNotify later takes all
                // changes queued up to that point.
                folderUpdateNotifyTimer.Enabled = false;
                // clsPostObj is cast with as, so an object of another type is still queued, with a
                // null FolderAfter.
                if (e.uiOperation == (uint)OptionManagement.OptionManagerEventArgs.ChangeOperation.OPERATION_ADD
                    && e.clsPostObj != null)
                {
                    // The lock pairs with the one in FolderUpdateNotify that swaps the list out,
                    // so an entry is added either to the batch being taken or to the fresh list.
                    lock (folderUpdateList)
                    {
                        // UPDATEFOLDER is declared without new and filled field by field, so it is
                        // a value type. Every field must be assigned before the Add call, which
                        // stores a copy.
                        UPDATEFOLDER upd;
                        upd.Operation = OptionManagement.OptionManagerEventArgs.ChangeOperation.OPERATION_ADD;
                        upd.FolderBefore = null;
                        upd.FolderAfter = e.clsPostObj as OptionManagement.CfgFdFolder;
                        this.folderUpdateList.Add(upd);
                    }
                }
                else if (e.uiOperation == (uint)OptionManagement.OptionManagerEventArgs.ChangeOperation.OPERATION_DELETE
                    && e.clsPreObj != null)
                {
                    // Delete entries keep only the old folder settings, which the removal phase
                    // needs to rebuild the folder reference.
                    lock (folderUpdateList)
                    {
                        UPDATEFOLDER upd;
                        upd.Operation = OptionManagement.OptionManagerEventArgs.ChangeOperation.OPERATION_DELETE;
                        upd.FolderBefore = e.clsPreObj as OptionManagement.CfgFdFolder;
                        upd.FolderAfter = null;
                        this.folderUpdateList.Add(upd);
                    }
                }
                else if (e.uiOperation == (uint)OptionManagement.OptionManagerEventArgs.ChangeOperation.OPERATION_MODIFY
                    && e.clsPreObj != null && e.clsPostObj != null)
                {
                    // Both snapshots are kept, because later phases compare paths, names, enable
                    // state, routing, background SR and encryption between them.
                    OptionManagement.CfgFdFolder before = e.clsPreObj as OptionManagement.CfgFdFolder;
                    OptionManagement.CfgFdFolder after = e.clsPostObj as OptionManagement.CfgFdFolder;
                    // A modify that changes nothing IsDiffFolderConfig checks is not queued.
                    if (IsDiffFolderConfig(before, after))
                    {
                        // Same lock as for add and delete, so all three operations join the queue
                        // in the order the events arrived.
                        lock (folderUpdateList)
                        {
                            UPDATEFOLDER upd;
                            upd.Operation = OptionManagement.OptionManagerEventArgs.ChangeOperation.OPERATION_MODIFY;
                            upd.FolderBefore = before;
                            upd.FolderAfter = after;
                            this.folderUpdateList.Add(upd);
                        }
                    }
                }
            }
            else if (e.uiDataType == (uint)OptionManagement.OptionManagerEventArgs.DataType.TYPE_CONF_WF_GENERAL)
            {
                // The as casts give null for other object types, and the null checks below then
                // skip the restart.
                CfgWfGeneral beforeCfgWfGeneral = e.clsPreObj as OptionManagement.CfgWfGeneral;
                CfgWfGeneral afterCfgWfGeneral = e.clsPostObj as OptionManagement.CfgWfGeneral;
                // The refresh thread is restarted only when one of the two interval values
                // actually changed.
                if (beforeCfgWfGeneral != null && afterCfgWfGeneral != null
                    && (beforeCfgWfGeneral.uiRefreshInterval != afterCfgWfGeneral.uiRefreshInterval
                        || beforeCfgWfGeneral.uiRefreshIntervalMinute != afterCfgWfGeneral.uiRefreshIntervalMinute))
                {
                    // The parameterless overload starts periodic refresh with a 10-second first
                    // wait.
                    UpdateAutoRefreshTimer();
                }
            }
            else if (e.uiDataType == (uint)OptionManagement.OptionManagerEventArgs.DataType.TYPE_ADAPTATION_RULE_DATA)
            {
                // The flag is consumed by FolderUpdateNotify. It is read either in the
                // early-return path, which sends RuleChanged, or in the adaptation check of a full
                // pass, which sends AttributeChange.
                isAdaptationRuleChanged = true;
            }
        }
        /// <summary>
        /// Handler for the folder-update timer. It only forwards to FolderUpdateNotify and passes
        /// no timer data along.
        /// </summary>
        private void FolderUpdateNotifyTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // A timer Elapsed event runs on a thread-pool thread; the library's invoke control,
            // created on the thread that set the library up, is used so Invoke runs
            // FolderUpdateNotify synchronously on that thread, with its message loop.
            FileOperation.Instance.InvokeControl.Invoke(new EventHandler(this.FolderUpdateNotify), new object[] { new EventArgs() });
        }
        /// <summary>
        /// Applies one batch of queued folder changes. An empty batch sends only a refresh notice
        /// for the option folders. Otherwise removals come first, then path moves, renames, adds
        /// and subfolder requests, then adaptation, background SR and folder notices, encryption,
        /// and finally transcription-tray notices. Each step catches and logs its own errors where
        /// it can; an uncaught error ends the pass in the outer catch.
        /// </summary>
        private void FolderUpdateNotify(object sender, EventArgs e)
        {
            // folderList gathers the folders whose change notice is sent at the end. deleteFolders
            // gathers the folders removed in this pass, for the delete notice.
            List<FolderLib.FolderReference> folderList = new List<FolderLib.FolderReference>();
            List<FolderLib.FolderReference> deleteFolders = new List<FolderLib.FolderReference>();
            ArrayList ftList = null;
            // Set when any custom-folder add or subfolder creation succeeds, and then triggers a
            // single AddFolderNotice near the end.
            bool isSubtreeAdd = false;
            
            // オプション設定取得
            if(((OptionManagement.IOptionManager)this.MyOptionmanager).GetCfgFdFolderList(out ftList) != OptionManagement.Return.OPTIONMNG_OK
                || ftList == null)
            {
                // オプション設定取得失敗
                Logging.Error(CLASSNAME, MethodBase.GetCurrentMethod().Name, "GetCfgFdFolderList");
                // This return comes before the queue swap, so entries queued so far stay in
                // folderUpdateList for the next pass.
                return;
            }
            // A new operation log is created for each pass from the current option manager.
            opearionLog = new OperationLog(myOptionmanager);

            OptionManagement.CfgWfGeneral cfgWfGeneral;
            ((OptionManagement.IOptionManager)this.myOptionmanager).GetCfgWfGeneral(out cfgWfGeneral);
            // Declared outside the try block so the finally block can release the scope and
            // restore the cursor when an exception ends the pass.
            OptionUsing optionUsing = null;
            Cursor currentCursor = null;
            try
            {
                #region フォルダ登録・作成・削除・作修

                List<UPDATEFOLDER> updateList = null;
                FolderLib.FolderReference innerFolder = null;
                List<DictationLib.DictationReference> notifyDictationReferences = new List<DictationLib.DictationReference>();
                List<DictationLib.DictationReference> deleteDictationReferences = new List<DictationLib.DictationReference>();
                CommandSpecification docCmdSpec;
                // ret is reused by the add phase to decide whether an add counts toward
                // isSubtreeAdd.
                ResultCode ret = ResultCode.S_OK;

                // Swap in a fresh list under the lock so OptionManagerDataChange can keep queueing
                // while this pass works on the taken snapshot without holding the lock.
                lock (this.folderUpdateList)
                {
                    updateList = this.folderUpdateList;
                    this.folderUpdateList = new List<UPDATEFOLDER>();
                }

                // With no queued folder changes and no pending subfolder request, only a refresh
                // notice for the option folders is sent and the method returns before the wait
                // cursor or the OptionUsing scope is set up.
                if ((updateList == null || updateList.Count == 0)
                    && (subFolderRequest == null || (subFolderRequest.AddFolders.Count == 0
                            && subFolderRequest.RemoveFolders.Count == 0
                            && subFolderRequest.RenameFolders.Count == 0)))
                {
                    // The early path also resets the subfolder request and the file-move flag, so
                    // stale values cannot carry into a later pass.
                    this.subFolderRequest = null;
                    this.isFileMove = false;
                    FolderLib.FolderReference folder = null;
                    List<FolderLib.FolderReference> changeList = new List<FolderLib.FolderReference>();

                    // OMで定義されているオプションフォルダ(3～9, 103～109)をreferenceリストに格納し、通知
                    for (uint i = 3; i <= 9; i++)
                    {
                        // Passing true in this loop, as in the others, is the same flag used for
                        // every notice lookup. Folder IDs that resolve to nothing are skipped, so
                        // the notice may list fewer folders, or none.
                        GetPCFolderReference(out folder, i, true);
                        if (folder != null) changeList.Add(folder);
                    }
                    for (uint i = 103; i <= 109; i++)
                    {
                        GetPCFolderReference(out folder, i, true);
                        if (folder != null) changeList.Add(folder);
                    }
                    SyncNotify syncNotify = new SyncNotify();
                    syncNotify.ChangedFolderNotice(changeList);
                    // An adaptation-rule change that arrived with no folder change is reported
                    // here as RuleChanged, and the flag is cleared so it is reported only once.
                    if (this.isAdaptationRuleChanged)
                    {
                        this.isAdaptationRuleChanged = false;
                        syncNotify.AdaptationDataRedirectRequest(AdaptationDataRedirectRequestEventArgs.RequestCommand.RuleChanged);
                    }
                    return;
                }

                // The cursor is put back at the end of the try block, and again in the finally
                // block if an exception ends the pass early.
                currentCursor = Cursor.Current;
                // The wait cursor is shown only for a real pass, after the early return has been
                // ruled out.
                Cursor.Current = Cursors.WaitCursor;

                // From here until it is disposed, OptionManagerDataChange drops events, including
                // those raised by the folder changes this pass makes.
                optionUsing = new OptionUsing();

                // Only delete entries feed this list; modify entries whose path moved are
                // collected into deleteFolders by MyGetRemoveList.
                List<OptionManagement.CfgFdFolder> removeCfgFolders = new List<OptionManagement.CfgFdFolder>();
                OptionManagement.CfgFdFolder[] sortedRemoveCfgFolders = null;

                // リスト化
                foreach (UPDATEFOLDER folder in updateList)
                {
                    // 削除
                    if (folder.Operation == OptionManagement.OptionManagerEventArgs.ChangeOperation.OPERATION_DELETE)
                    {
                        removeCfgFolders.Add(folder.FolderBefore);
                    }
                    // 設定変更(フォルダパス変更だけなら削除処理に加えて追加処理もする。変更フラグを見ないのは、
                    // パスに&をくっつけで、単純にフォルダ名変更されている場合があるため
                    else if (folder.Operation == OptionManagement.OptionManagerEventArgs.ChangeOperation.OPERATION_MODIFY
                        && !IsVirtualFolder(folder.FolderBefore.uiType))
                    {
                        try
                        {
                            // Both paths go through PathFromOption before they are compared, so
                            // the comparison uses the folder paths and not the raw option strings.
                            string pathBefore = PathFromOption(folder.FolderBefore.strPath);
                            // A path change is detected without regard to case here, so those
                            // folders are queued for removal ahead of the move.
                            if (PathFromOption(folder.FolderAfter.strPath).ToLower() != pathBefore.ToLower())
                            {
                                //パスが移動した場合
                                MyGetRemoveList(folder.FolderBefore.uiType, ref deleteFolders);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failure here only skips the removal bookkeeping for this entry;
                            // the remaining entries are still examined.
                            Logging.Error(CLASSNAME, MethodBase.GetCurrentMethod().Name, "opeChange: remove", ex);
                        }
                    }
                }
                
                if(folderDesignFacade != null)
                {
                    // The deleted folders are removed in the order SortFolder returns, not in the
                    // order their events arrived.
                    sortedRemoveCfgFolders = folderDesignFacade.SortFolder(removeCfgFolders.ToArray());
                }

                // 削除処理
                foreach (OptionManagement.CfgFdFolder cfgFolder in sortedRemoveCfgFolders)
                {
                    // Only custom folders are removed here. A delete entry for any other folder
                    // type leaves that folder in place and sends no delete notice.
                    if (CreateFolderReference(out innerFolder, cfgFolder) == ResultCode.S_OK
                        && innerFolder.FolderType == FolderType.CustomFolder)
                    {
                        // A folder is reported as deleted only when RemoveFolder returns S_OK.
                        if (RemoveFolder(innerFolder, true, out docCmdSpec) == ResultCode.S_OK)
                        {
                            deleteFolders.Add(innerFolder);
                        }
                    }
                }

                if (subFolderRequest != null)
                {
                    // RemoveFolders is sorted in place, so the request itself keeps the sorted
                    // order afterward.
                    List<string> removeSubPaths = subFolderRequest.RemoveFolders;
                    // Sorting the paths puts a parent before its children, so a parent is removed
                    // ahead of the subfolders beneath it.
                    removeSubPaths.Sort();

                    foreach (string path in removeSubPaths)
                    {
                        try
                        {
                            // Registered paths are removed only when they are subfolders;
                            // registered folders of other types are left alone.
                            if (CreateFolderReference(out innerFolder, path) == ResultCode.S_OK)
                            {
                                if (innerFolder.FolderType == FolderType.SubFolder)
                                {
                                    // The folder is added to deleteFolders whatever DeleteFolder
                                    // returns, so the delete notice also covers a failed removal.
                                    this.DeleteFolder(innerFolder, true, out docCmdSpec);
                                    deleteFolders.Add(innerFolder);
                                }
                            }
                            else
                            {
                                // With no folder reference the path is removed from disk directly;
                                // Directory.Delete without recursion throws on a non-empty folder,
                                // and that throw is logged and the loop continues.
                                System.IO.Directory.Delete(path);
                            }
                        }
                        catch (Exception ex)
                        {
                            // One failed path is logged and the rest of the removal list still
                            // runs.
                            Logging.Error(CLASSNAME, MethodBase.GetCurrentMethod().Name, "Remove SubFolder", ex);
                        }
                    }
                }

                // The folder design is reloaded and subfolders re-registered after removal so that
                // the GetFolder lookups on the new paths below see the current tree.
                this.folderDesignFacade.GetNewestFolderDesign(false);
                this.folderDesignFacade.RegisterAllSubFolders();

                // changedPass collects the modify entries whose folder path changed, for the
                // single ChangeFolderPathWithProgressForOption call below.
                List<UPDATEFOLDER> changedPass = new List<UPDATEFOLDER>();
                foreach (UPDATEFOLDER folder in updateList)
                {
                    if (folder.Operation == OptionManagement.OptionManagerEventArgs.ChangeOperation.OPERATION_MODIFY)
                    {
                        if (!IsVirtualFolder(folder.FolderBefore.uiType))
                        {
                            try
                            {
                                string pathBefore = PathFromOption(folder.FolderBefore.strPath);
                                string pathAfter = PathFromOption(folder.FolderAfter.strPath);
                                // Entries whose new path is not found in the folder design, or is
                                // found as a subfolder, are skipped in this phase.
                                FolderManageInfo fi = this.folderDesignFacade.GetFolder(pathAfter);

                                if (fi != null && fi.InnerType != FolderType.SubFolder)
                                {
                                    // パスが変わった場合に、ファイル移動対象リストに格納
                                    if (pathAfter != pathBefore)
                                    {
                                        changedPass.Add(folder);
                                    }

                                    // When a transcription folder is disabled, its dictations are
                                    // collected now, while the old path still resolves, and sent
                                    // as deletions at the end.
                                    if (this.MyModuleType == ModuleType.TranscriptionModule
                                        && folder.FolderBefore.uiEnabled != folder.FolderAfter.uiEnabled
                                        && folder.FolderAfter.uiEnabled == 0)
                                    {
                                        string pcPath = folderDesignFacade.PathFromOption(folder.FolderBefore.strPath);
                                        List<DictationLib.DictationReference> oldReferences;
                                        // Dictations are read from the old tray path now, because
                                        // that path no longer resolves after the move below.
                                        this.GetDictationOfTranscriptionTray(pcPath, out oldReferences);
                                        deleteDictationReferences.AddRange(oldReferences);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logging.Error(CLASSNAME, MethodBase.GetCurrentMethod().Name, "opeChange", ex);
                            }
                        }
                        else
                        {
                            // Virtual folders can move only when their inner type passes
                            // IsPathChangeableFolder; for other virtual folders a path change is
                            // ignored.
                            FolderType ft = folderDesignFacade.GetInnerFolderType(folder.FolderBefore.uiType);
                            if (IsPathChangeableFolder(ft))
                            {
                                // 一時フォルダのフォルダパスが変更されていたら、パスの変更後に内容のファイルを移動する
                                string oldPath = PathFromOption(folder.FolderBefore.strPath);
                                if (PathFromOption(folder.FolderAfter.strPath) != oldPath)
                                {
                                    changedPass.Add(folder);
                                }
                            }
                        }
                    }
                }

                // All path changes are applied in one call before renames, adds and notices,
                // because the later steps look folders up by their new paths.
                this.ChangeFolderPathWithProgressForOption(changedPass.ToArray(), isFileMove, out docCmdSpec);

                // This loop runs after all path moves, so GetFolder on the new path finds folders
                // that have just been moved.
                foreach (UPDATEFOLDER folder in updateList)
                {
                    // 設定変更
                    if (folder.Operation == OptionManagement.OptionManagerEventArgs.ChangeOperation.OPERATION_MODIFY)
                    {
                        if (!IsVirtualFolder(folder.FolderBefore.uiType))
                        {
                            // 設定の変更も行う
                            try
                            {
                                string pathBefore = PathFromOption(folder.FolderBefore.strPath);
                                string pathAfter = PathFromOption(folder.FolderAfter.strPath);
                                // Again, a new path that is unknown to the design, or is a
                                // subfolder, skips both the rename and the enable check for this
                                // entry.
                                FolderManageInfo fi = this.folderDesignFacade.GetFolder(pathAfter);

                                if (fi != null && fi.InnerType != FolderType.SubFolder)
                                {
                                    // A rename with an unchanged path is not caught as a path
                                    // change, so the new display name is applied here one folder
                                    // at a time.
                                    if (pathAfter == pathBefore
                                        && folder.FolderBefore.strName != folder.FolderAfter.strName)
                                    {
                                        // フォルダ名だけ変更されていると、EVENT_COMMAND_RENAMEで処理できないため、
                                        // 個別に設定を変更する
                                        this.CreateFolderReference(out innerFolder, folder.FolderAfter);
                                        // The reference is built from the new settings, so
                                        // RenameFolder receives the new display name.
                                        if (innerFolder != null && innerFolder.FolderType != FolderType.SubFolder)
                                        {
                                            this.RenameFolder(innerFolder, true, out docCmdSpec);
                                        }
                                    }

                                    // When a transcription folder is enabled, its dictations are
                                    // collected from the new path and sent as additions at the
                                    // end.
                                    if (MyModuleType == ModuleType.TranscriptionModule
                                        && folder.FolderBefore.uiEnabled != folder.FolderAfter.uiEnabled
                                        && folder.FolderAfter.uiEnabled != 0)
                                    {
                                        List<DictationLib.DictationReference> newReferences;
                                        // The enabled tray is read through fi.FolderPath, the path
                                        // the folder design now holds. The disable case above used
                                        // the old option path.
                                        this.GetDictationOfTranscriptionTray(fi.FolderPath, out newReferences);
                                        notifyDictationReferences.AddRange(newReferences);
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                Logging.Error(CLASSNAME, MethodBase.GetCurrentMethod().Name, "opeChange", ex);
                            }
                        }
                        else if (folderDesignFacade.GetInnerFolderType(folder.FolderBefore.uiType)
                            == FolderType.DocumentTray)
                        {
                            // A modify on the document tray refreshes the supported document
                            // extensions, because the folder's settings may have changed which
                            // extensions it accepts.
                            this.UpdateSupportDocumentExt();
                        }

                        // 変更の通知
                        this.CreateFolderReference(out innerFolder, folder.FolderBefore.uiType);
                        // Every modify entry whose type ID resolves to a reference, virtual or
                        // not, is added for the change notice.
                        if (innerFolder != null)
                        {
                            folderList.Add(innerFolder);
                        }
                        // 音声認識キュー(201)、音声認識終了(203)、ユーザ語彙(7)、話者適応中(8)、
                        // 適応転送(9)、適応中(108)、適応待ち(109)、適応転送失敗(209)はオプションの
                        // フォルダユーザID 1,101をParentに持っていないため、通知対象に追加しておく
                        else if (folder.FolderBefore.uiType >= OPTIONMNG_FOLDER_TYPE_CUSTOM
                            && folder.FolderBefore.uiType < 10000)
                        {
                            uint parent = 0;
                            if (MyModuleType == ModuleType.RecognitionModule)
                            {
                                // An invalid parent falls back to folder 1 in the recognition
                                // module and to folder 101 otherwise.
                                parent = (folder.FolderBefore.uiParent == OPTIONMNG_FOLDER_TYPE_INVALID) ? (uint)1 : folder.FolderBefore.uiParent;
                            }
                            else
                            {
                                parent = (folder.FolderBefore.uiParent == OPTIONMNG_FOLDER_TYPE_INVALID) ? (uint)101 : folder.FolderBefore.uiParent;
                            }
                            // The parent's reference is notified in place of the folder itself, so
                            // the change reaches a folder that does have a reference.
                            CreateFolderReference(out innerFolder, parent);
                            if (innerFolder != null) folderList.Add(innerFolder);
                        }
                    }
                }

                if (subFolderRequest != null)
                {
                    List<SubFolderCommandRequest.RenameInfo> renameFolders = subFolderRequest.RenameFolders;
                    SubFolderCommandRequest.RenameInfo renameFolder = new SubFolderCommandRequest.RenameInfo();
                    // After the sort, the loop runs from the end so that, under this comparer's
                    // order, nested subfolders are renamed before the folders that contain them,
                    // keeping each OldPath valid until it is used.
                    renameFolders.Sort(renameFolder.Compare);

                    for (int i = renameFolders.Count - 1; i >= 0; i--)
                    {
                        try
                        {

                            // A rename goes through RenameFolder only when the old path has both a
                            // reference and an entry in the folder design. Otherwise it is renamed
                            // on disk directly in the branch below.
                            if (CreateFolderReference(out innerFolder, renameFolders[i].OldPath) == ResultCode.S_OK
                                    && GetFolder(renameFolders[i].OldPath) != null)
                            {
                                if (innerFolder.FolderType == FolderType.SubFolder)
                                {
                                    // The new display name is the last segment of NewPath.
                                    // Example: "D:\Tray\Sub2" gives "Sub2".
                                    innerFolder.TargetName.NameIs = Path.GetFileName(renameFolders[i].NewPath);
                                    this.RenameFolder(innerFolder, true, out docCmdSpec);
                                    // Renamed subfolders join folderList. If more than one folder
                                    // is collected, the final notice is rebuilt by type.
                                    folderList.Add(innerFolder);
                                }
                            }
                            else
                            {
                                uint folderID;

                                // 大文字小文字しか変更されない場合、直接move実行できないので
                                // 個別にフォルダ内容を変更
                                if (renameFolders[i].NewPath.ToLower() == renameFolders[i].OldPath.ToLower())
                                {
                                    // Example: "D:\Tray\sub" to "D:\Tray\Sub" is done as two
                                    // moves, first to a random name in "D:\Tray", then to
                                    // "D:\Tray\Sub".
                                    string tmpPath = Path.Combine(Path.GetDirectoryName(renameFolders[i].NewPath),
                                    Path.GetRandomFileName());
                                    System.IO.Directory.Move(renameFolders[i].OldPath, tmpPath);
                                    System.IO.Directory.Move(tmpPath, renameFolders[i].NewPath);
                                }
                                else
                                {
                                    System.IO.Directory.Move(renameFolders[i].OldPath, renameFolders[i].NewPath);
                                }

                                // The folder type is looked up by the old path, so the lookup must
                                // happen before ChangeFolderPath records the new one.
                                folderID = folderDesignFacade.FindFolderType(renameFolders[i].OldPath);
                                folderDesignFacade.ChangeFolderPath(folderID, renameFolders[i].NewPath, false, true);
                            }
                        }
                        catch (Exception ex)
                        {
                            // A failed rename is logged and the loop continues with the next entry
                            // toward the start of the sorted list.
                            Logging.Error(CLASSNAME, MethodBase.GetCurrentMethod().Name, "Rename SubFolder", ex);
                        }
                    }
                }

                // 追加はまとめて行わない(FolderInfoDBの作成が親フォルダから順に必要なため)
                foreach (UPDATEFOLDER folder in updateList)
                {
                    // 追加
                    if (folder.Operation == OptionManagement.OptionManagerEventArgs.ChangeOperation.OPERATION_ADD)
                    {
                        try
                        {
                            // The type is taken from the new settings, because an add entry has no
                            // before snapshot.
                            FolderType ft = this.folderDesignFacade.GetInnerFolderType(folder.FolderAfter.uiType);
                            FolderLib.FolderReference parentFolder = null;
                            // The parent is looked up by its option ID. When it cannot be
                            // resolved, the add is not attempted and only a notice fallback runs.
                            this.CreateFolderReference(out parentFolder, folder.FolderAfter.uiParent);
                            if (parentFolder != null)
                            {
                                if (ft == FolderType.CustomFolder)
                                {
                                    // AddFolder gets the parent reference and the folder path
                                    // taken from the option entry.
                                    ret = this.AddFolder(parentFolder, PathFromOption(folder.FolderAfter.strPath), true, out docCmdSpec);
                                }
                                else
                                {
                                    // Only custom folders can be added through AddFolder; any
                                    // other type counts as a failed add so it does not set
                                    // isSubtreeAdd.
                                    ret = ResultCode.E_FAIL;
                                    // カスタムフォルダ以外の親を持たないカスタムフォルダ（optionフォルダ）は、addFolderで対応できないので
                                    // 変更の通知
                                    if (folder.FolderAfter.uiType >= OPTIONMNG_FOLDER_TYPE_CUSTOM
                                        && folder.FolderAfter.uiType < 10000)
                                    {
                                        // The parent that was found is notified, so an option
                                        // folder the design cannot add still shows up in the
                                        // change notice.
                                        folderList.Add(parentFolder);
                                    }
                                }
                            }
                            else
                            {
                                // With no parent reference the add counts as failed. Option-range
                                // types still notify a fallback parent below.
                                ret = ResultCode.E_FAIL;

                                // カスタムフォルダ以外の親を持たないカスタムフォルダ（optionフォルダ）は、addFolderで対応できないので
                                // 変更の通知
                                if (folder.FolderAfter.uiType >= OPTIONMNG_FOLDER_TYPE_CUSTOM
                                    && folder.FolderAfter.uiType < 10000)
                                {
                                    uint parent = 0;
                                    if (MyModuleType == ModuleType.RecognitionModule)
                                    {
                                        // Same fallback as in the modify phase. Example: in the
                                        // transcription module, an invalid parent notifies folder
                                        // 101.
                                        parent = (folder.FolderAfter.uiParent == OPTIONMNG_FOLDER_TYPE_INVALID) ? (uint)1 : folder.FolderAfter.uiParent;
                                    }
                                    else
                                    {
                                        parent = (folder.FolderAfter.uiParent == OPTIONMNG_FOLDER_TYPE_INVALID) ? (uint)101 : folder.FolderAfter.uiParent;
                                    }
                                    CreateFolderReference(out parentFolder, parent);
                                    if (parentFolder != null) folderList.Add(parentFolder);
                                }
                            }
                            // One successful add is enough to send the add notice at the end of
                            // the pass.
                            if (ret == ResultCode.S_OK) isSubtreeAdd = true;
                        }
                        catch (Exception ex)
                        {
                            // A failed add is logged and the remaining add entries are still
                            // processed.
                            Logging.Error(CLASSNAME, MethodBase.GetCurrentMethod().Name, "opeAdd", ex);
                        }
                    }
                }

                if (subFolderRequest != null)
                {
                    List<string> addFolderPaths = subFolderRequest.AddFolders;
                    // Sorting makes a parent path come before its children, so the parent exists
                    // when a child looks up its folder type through FindFolderType.
                    addFolderPaths.Sort();

                    foreach (string path in addFolderPaths)
                    {
                        try
                        {
                            // A path already known to the folder design is skipped, so a duplicate
                            // add request creates nothing.
                            if (GetFolder(path) == null)
                            {
                                // The parent is found by resolving the parent directory path to a
                                // folder type ID and then building a reference from that ID.
                                string parentPath = Path.GetDirectoryName(path);
                                FolderLib.FolderReference parentFolder = null;
                                this.CreateFolderReference(out parentFolder,
                                        this.folderDesignFacade.FindFolderType(parentPath));

                                string addFolderName = Path.GetFileName(path);
                                CommandSpecification docCmd5 = null;
                                // false is passed here where AddFolder above received true, and
                                // the command specification that comes back is not used.
                                if (this.NewFolder(parentFolder, addFolderName, path, false, out docCmd5)
                                        == ResultCode.S_OK)
                                {
                                    isSubtreeAdd = true;
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logging.Error(CLASSNAME, MethodBase.GetCurrentMethod().Name, "Add SubFolder", ex);
                        }
                    }
                }

                // At most one AttributeChange request is sent for the whole batch, however many
                // adaptation folders changed.
                bool isAdaptationRuleNotify = false;
                foreach (UPDATEFOLDER folder in updateList)
                {
                    if (folder.Operation == OptionManagement.OptionManagerEventArgs.ChangeOperation.OPERATION_MODIFY)
                    {
                        try
                        {
                            FolderLib.FolderReference adaptiveFolder = null;
                            // The folder is looked up by its new type ID with false. Only
                            // references of Adaptation type go on to the routing checks.
                            GetPCFolderReference(out adaptiveFolder, folder.FolderAfter.uiType, false);
                            // 対象が自動適応処理実行ルールの場合
                            if (adaptiveFolder.FolderType != FolderType.Adaptation)
                            {
                                continue;
                            }

                            // 自動ルーティング処理の実行有無が変更された場合
                            if (folder.FolderBefore.uiAdaptationQueuingAutoRouting
                                != folder.FolderAfter.uiAdaptationQueuingAutoRouting)
                            {
                                isAdaptationRuleNotify = true;
                                // One reason is enough to set the notice, so the remaining checks
                                // for this entry are skipped.
                                continue;
                            }
                            // 実行キューが変更された場合
                            if (folder.FolderBefore.uiAdaptationQueuingRoutingDestination
                                != folder.FolderAfter.uiAdaptationQueuingRoutingDestination)
                            {
                                isAdaptationRuleNotify = true;
                                continue;
                            }
                            // ルールデータ登録
                            if (this.isAdaptationRuleChanged)
                            {
                                // The flag is consumed only when an Adaptation modify reaches this
                                // point with both routing values unchanged. If every Adaptation
                                // entry hits one of the continues above, the flag stays set for a
                                // later pass.
                                this.isAdaptationRuleChanged = false;
                                isAdaptationRuleNotify = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            // This error goes to the MethodBase overload of Logging.Error, and the
                            // rest of the batch carries on.
                            Logging.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
                        }
                    }
                }
                if (isAdaptationRuleNotify)
                {
                    SyncNotify syncNotify = new SyncNotify();
                    syncNotify.AdaptationDataRedirectRequest(AdaptationDataRedirectRequestEventArgs.RequestCommand.AttributeChange);
                }

                // Collects the folders whose background SR settings changed, so they can be sent
                // in one ChangeBKSRAttributeNotify call.
                List<FolderLib.FolderReference> bkSRChangedReferences = new List<FolderLib.FolderReference>();
                foreach (UPDATEFOLDER folder in updateList)
                {
                    if (folder.Operation == OptionManagement.OptionManagerEventArgs.ChangeOperation.OPERATION_MODIFY)
                    {
                        try
                        {
                            // Virtual folders are skipped by their new type, so their background
                            // SR settings are never compared.
                            if (IsVirtualFolder(folder.FolderAfter.uiType)) continue;

                            bool isBKSRAttributeChanged = false;
                            // The rule lists are compared by reference, so any new list object
                            // counts as a change even if its contents are equal.
                            if (folder.FolderBefore.clsBackgroundSR.cntBackgroundSRRuleList
                                    != folder.FolderAfter.clsBackgroundSR.cntBackgroundSRRuleList)
                            {
                                isBKSRAttributeChanged = true;
                            }
                            if (folder.FolderBefore.clsBackgroundSR.uiBackgroundSRActivateBackgroundSRFunction
                                    != folder.FolderAfter.clsBackgroundSR.uiBackgroundSRActivateBackgroundSRFunction)
                            {
                                isBKSRAttributeChanged = true;
                            }
                            if (folder.FolderBefore.clsBackgroundSR.uiBackgroundSRAddToRecognitionQueue
                                    != folder.FolderAfter.clsBackgroundSR.uiBackgroundSRAddToRecognitionQueue)
                            {
                                isBKSRAttributeChanged = true;
                            }

                            if (isBKSRAttributeChanged)
                            {
                                FolderLib.FolderReference tmpFolder = null;
                                // The reference is taken by the new type ID. Duplicates are
                                // detected by the list's Contains check.
                                GetPCFolderReference(out tmpFolder, folder.FolderAfter.uiType, true);
                                // A folder whose attributes changed in several entries is notified
                                // only once.
                                if (bkSRChangedReferences.Contains(tmpFolder)) continue;
                                bkSRChangedReferences.Add(tmpFolder);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logging.Error(MethodBase.GetCurrentMethod(), ex.Message, ex);
                        }
                    }
                }
                if (bkSRChangedReferences.Count > 0)
                {
                    SyncNotify syncNotify = new SyncNotify();
                    // A single notice carries every folder whose background SR attributes changed.
                    syncNotify.ChangeBKSRAttributeNotify(bkSRChangedReferences);
                }

                // The subfolder request is cleared only on success; after an exception it stays,
                // so the next pass runs it again.
                this.subFolderRequest = null;
                // OptionUsing is disposed before the notices below are sent, since
                // OptionManagerDataChange ignores every event while it is in use.
                if (optionUsing != null)
                {
                    optionUsing.Dispose();
                    optionUsing = null;
                }

                // This runs after the OptionUsing scope is released, together with the notices
                // that follow.
                this.UpdateAccessCheckFolder();

                // The file-move flag is cleared only here and in the early-return path. An
                // exception earlier in the pass leaves it set.
                this.isFileMove = false;
                if (deleteFolders.Count > 0)
                {
                    SyncNotify syncNotify = new SyncNotify();
                    // The delete notice goes out before the change notice, and covers both custom
                    // folders and subfolders removed in this pass.
                    syncNotify.DeleteFolderNotice(deleteFolders);
                }

                // 順序をイニシャルサービス準備に合わせて
                // DictationTray-DocumentTray-SpeechRecognition-SpeechRecognitionQueue-
                // SpeechRecognitionFinished-Adaptation-AdaptationWaitingList-AdaptationForwarded
                if (folderList.Count > 1)
                {
                    // The collected references are discarded and replaced by every tray type that
                    // resolves. Example: two changed custom folders produce a notice for up to
                    // eight tray folders, not for those two.
                    folderList.Clear();
                    AddChangeList(ref folderList, FolderType.DictationTray);
                    AddChangeList(ref folderList, FolderType.DocumentTray);
                    AddChangeList(ref folderList, FolderType.SpeechRecognition);
                    AddChangeList(ref folderList, FolderType.SpeechRecognitionQueue);
                    AddChangeList(ref folderList, FolderType.SpeechRecognitionFinished);
                    AddChangeList(ref folderList, FolderType.Adaptation);
                    AddChangeList(ref folderList, FolderType.AdaptationWaitingList);
                    AddChangeList(ref folderList, FolderType.AdaptationForwarded);

                    if (folderList.Count > 0)
                    {
                        SyncNotify syncNotify = new SyncNotify();
                        syncNotify.ChangedFolderNotice(folderList);
                    }
                }
                else if (folderList.Count > 0)
                {
                    
                    // With exactly one folder collected, the notice carries a single PC folder
                    // reference chosen from that folder's type.
                    FolderLib.FolderReference targetFolder = null;

                    // Custom folders and subfolders are notified through the PC folder reference
                    // of their folder type, found by ID string, in place of the reference itself.
                    if (folderList[0].FolderType == FolderType.CustomFolder
                                || folderList[0].FolderType == FolderType.SubFolder)
                    {

                        // The folder's ID string is resolved to its type ID before the PC
                        // reference is looked up.
                        uint iid = this.folderDesignFacade.FindFolderType(folderList[0].IDString);
                        this.GetPCFolderReference(out targetFolder, iid, true);
                    }
                    else
                    {
                        this.GetPCFolderReference(out targetFolder,
                                folderList[0].FolderType, true);
                    }

                    // If no PC reference resolves, no change notice is sent for this single
                    // folder.
                    if (targetFolder != null)
                    {
                        folderList.Clear();
                        folderList.Add(targetFolder);
                        SyncNotify syncNotify = new SyncNotify();
                        syncNotify.ChangedFolderNotice(folderList);

                    }
                }

                // One add notice covers every successful custom-folder add and subfolder creation
                // in this pass.
                if (isSubtreeAdd)
                {
                    SyncNotify syncNotify = new SyncNotify();
                    syncNotify.AddFolderNotice();
                }

                #endregion // フォルダ登録・作成・削除・作修
                // flds records the option paths already handled, so the check below applies at
                // most once per path.
                List<string> flds = new List<string>();
                foreach (UPDATEFOLDER folder in updateList)
                {
                    // Encryption runs only when a modify switches a folder to system encryption,
                    // and only once per path even if several entries share that path.
                    if (folder.Operation == OptionManagement.OptionManagerEventArgs.ChangeOperation.OPERATION_MODIFY
                        && folder.FolderBefore.uiEncryption != folder.FolderAfter.uiEncryption
                        && folder.FolderAfter.uiEncryption == (uint)OptionManagement.CfgFdFolder.Encryption.System
                        && !flds.Contains(folder.FolderAfter.strPath))
                    {
                        // The path is still recorded when the module is the transcription module,
                        // so a later entry for the same path does not encrypt it either.
                        if (MyModuleType != ModuleType.TranscriptionModule)
                        {
                            // Only items in the new folder's settings are encrypted; folders whose
                            // encryption changed to any other mode are left as they are.
                            EncryptItemInFolder(folder.FolderAfter);
                        }
                        flds.Add(folder.FolderAfter.strPath);
                    }
                }
                if (notifyDictationReferences.Count > 0)
                {
                    // Tray additions for folders that were enabled are sent before the deletions
                    // for folders that were disabled.
                    NotifyTranscriptionTray(notifyDictationReferences, NotifyType.Add);
                }
                if (deleteDictationReferences.Count > 0)
                {
                    NotifyTranscriptionTray(deleteDictationReferences, NotifyType.Delete);
                }
                // The cursor is restored on the normal path. The finally block restores it again,
                // which leaves the same value.
                Cursor.Current = currentCursor;
            }

            catch (Exception ex)
            {
                // Any exception that escapes the inner catches ends the pass here. The folder
                // changes already made stay in place, and the notices that follow the failing step
                // are not sent.
                Logging.Error(CLASSNAME, MethodBase.GetCurrentMethod().Name, "フォルダツリー変更チェック", ex);
            }
            finally
            {
                // Releasing the scope here after an exception lets OptionManagerDataChange accept
                // events again. Otherwise every later change would be dropped.
                if (optionUsing != null)
                {
                    optionUsing.Dispose();
                    optionUsing = null;
                }
                // currentCursor is still null when the pass took the early return, so the cursor
                // is not touched in that case.
                if (currentCursor != null)
                {
                    Cursor.Current = currentCursor;
                }
            }
        }
        /// <summary>
        /// Adds the PC folder reference of the given type to the list when one resolves. A type
        /// with no reference adds nothing, which keeps the fixed order without gaps.
        /// </summary>
        private void AddChangeList(ref List<FolderLib.FolderReference> changeList, FolderType type)
        {
            FolderLib.FolderReference folder = null;
            GetPCFolderReference(out folder, type, true);
            if (folder != null) changeList.Add(folder);
        }

        /// <summary>
        /// Restarts periodic refresh when the general settings change, with a 10-second wait before
        /// the first check.
        /// </summary>
        private void UpdateAutoRefreshTimer()
        {
            // false requests periodic refresh. If the settings turn it off, no thread is started
            // at all.
            UpdateAutoRefreshTimer(false, 10);
        }

        /// <summary>
        /// 自動リフレッシュ処理用スレッドを起動する
        /// </summary>
        /// <param name="once">true:すぐに監視を行ない終了する、false:定期的に監視を行なう</param>
        /// <param name="waitSeconds">初回の監視開始前の待ち時間（秒）</param>
        public void UpdateAutoRefreshTimer(bool once, int waitSeconds)
        {
            // すでに自動リフレッシュ処理用スレッドが存在する場合は、即stopさせる
            if (autoRefreshThread != null)
            {
                // Only one refresh thread runs at a time; the old one is aborted before a new one
                // is started from the current settings.
                autoRefreshThread.Abort();
                // The field is cleared first, so an early return below leaves no refresh thread
                // recorded.
                autoRefreshThread = null;
            }

            // 自動リフレッシュインターバルの設定値を取得
            OptionManagement.CfgWfGeneral cfgGeneral = null;
            // When the general settings cannot be read, the method returns after the old thread
            // has already been stopped, so no refresh runs until the next call.
            if (((OptionManagement.IOptionManager)this.MyOptionmanager).GetCfgWfGeneral(out cfgGeneral) != OptionManagement.Return.OPTIONMNG_OK
                || cfgGeneral == null)
            {
                Logging.Error(CLASSNAME, MethodBase.GetCurrentMethod().Name, "GetCfgWfGeneral");
                return;
            }

            // 設定に値があれば、自動リフレッシュ処理スレッドを起動
            if (cfgGeneral.uiRefreshInterval != 0 && cfgGeneral.uiRefreshIntervalMinute != 0)
            {
                // uiRefreshInterval is only tested for zero here. The period itself comes from
                // uiRefreshIntervalMinute.
                AutoRefreshTimerParam param = new AutoRefreshTimerParam();
                // Example: uiRefreshIntervalMinute 15 with the 10-second overload gives a
                // 15-minute interval and a 10-second first wait.
                param.RefreshInterval = new TimeSpan(0, 0, (int)cfgGeneral.uiRefreshIntervalMinute, 0);
                param.FirstWaitSeconds = new TimeSpan(0, 0, 0, waitSeconds);
                // The new thread is stored in autoRefreshThread, so the next call can stop it
                // before starting another one.
                autoRefreshThread = new System.Threading.Thread(AutoRefreshTimerThread);
                autoRefreshThread.Name = "FileOperationProcessor - AutoRefreshTimerThread";
                autoRefreshThread.Start(param);
            }
            // 値がなく、だたonceがtrueの場合、フォルダの監視だけ行なう
            else if (once)
            {
                // With periodic refresh off, a once request starts a single check that receives
                // waitSeconds as its start argument. When once is false, autoRefreshThread stays
                // null.
                autoRefreshThread = new System.Threading.Thread(OnceRefreshTimerThread);
                autoRefreshThread.Name = "FileOperationProcessor - OnceRefreshTimerThread";
                autoRefreshThread.Start(waitSeconds);
            }
        }
    }
}
