/*
 * Removes and creates folders, edits a dictation's properties, and records the edit history for
 * those edits. RemoveFolder and NewFolder check their input, change the folder registration and
 * the disk, and then send sync notices and transcription tray notices. EditDictation takes
 * PCFolderRootSync and then the parent folder's workItemSync. Under those locks it pauses the
 * folder watcher, locks the management XML and calls UpdateDictationInfo. UpdateDictationInfo
 * compares the requested item with a copy of the stored one field by field, writes the DSS header
 * and the XML, and queues EditJobHistory entries built by CreateJobHistory. The transcription tray
 * helpers do work only when myModuleType is TranscriptionModule.
 */
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.FolderLib;
using DSS.UtilityLib;
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using DSS.DictationXMLLib;
using System.Configuration;
using System.Windows.Forms;
using DSS.FileOperationLib.Log;

namespace DSS.FileOperationLib
{
    #region class

    internal partial class FileOperationProcessor
    {
        #region public 関数

        #region フォルダの操作(非同期)

        /// <summary>
        /// フォルダの削除
        /// </summary>
        /// <param name="targetFolderRef">対象フォルダ</param>
        /// <param name="afterOptionSetting">サブフォルダ共通設定操作に対する処理</param>
        /// <param name="commandSpec">1つ目は必ずtrue、2つ目は必ずAsyncCommand.Unknown</param>
        /// <returns>Result</returns>
        internal ResultCode RemoveFolder(FolderReference targetFolderRef, Boolean afterOptionSetting, out CommandSpecification commandSpec)
        {
            // commandSpec is set before any check, so every return path hands back the same (true,
            // AsyncCommand.Unknown) value, including the early error returns.
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            // A null reference must be rejected here, before the Logging.Info call below reads
            // TargetPath from it.
            if (targetFolderRef == null)
            {
                Logging.Error(CLASSNAME, "RemoveFolder", unchecked((ResultCode)(-99997)).ToString());
                return unchecked((ResultCode)(-99997));
            }

            //本体DFFのみ削除を許可(カスタムフォルダ)
            if (targetFolderRef.FolderType != FolderType.CustomFolder)
            {
                // Only FolderType.CustomFolder gets past this point. Any other type is logged and
                // returns -99998 before any state is touched.
                Logging.Error(CLASSNAME, "RemoveFolder", unchecked((ResultCode)(-99998)).ToString());
                return unchecked((ResultCode)(-99998));
            }
            Logging.Info(CLASSNAME, "RemoveFolder", Logging.Args(new object[] { Logging.Str(targetFolderRef.TargetPath), afterOptionSetting }));
            //オプション設定を含むフォルダ削除可能チェック
            if (CanDeleted(targetFolderRef) == false)
            {
                // When CanDeleted is false the method stops before the cursor changes or any data
                // is updated, so nothing has to be undone.
                Logging.Error(CLASSNAME, "RemoveFolder", "Can't Deleted");
                return unchecked((ResultCode)(-99992));
            }

            // The cursor is saved before the wait cursor is shown. Each later exit, including the
            // two -99995 returns, puts it back. The checks above return before the cursor is
            // changed.
            Cursor cu = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            // The out flag records whether any linked item was changed. It is OR-ed with
            // changedOrigin at the end to decide whether a ChangedItemNotice is sent.
            bool changedItemNotice = false;
            //リンクファイルの参照先パスを変更
            UpdateLinkedItemTargetPath(targetFolderRef.IDString, string.Empty, true, out changedItemNotice);
            bool changedOrigin = false;
            // This is called with the same arguments as the link update: the folder's ID string,
            // string.Empty and true. Its change flag feeds the same notice decision.
            UpdateOriginalLocation(targetFolderRef.IDString, string.Empty, true, out changedOrigin);

            // The tray dictations are gathered before any unregistration or removal step. The list
            // is sent as a Delete notice near the end, after the folder is gone.
            List<DictationReference> transcriptionTrayDictationList;
            GetDictationOfTranscriptionTray(targetFolderRef.IDString, out transcriptionTrayDictationList);

            //パスマップの更新
            using (OptionUsing ou = new OptionUsing())
            {
                // Subfolders are unregistered inside the OptionUsing scope, together with the
                // design-facade removal below. The using block disposes ou even when the -99995
                // return leaves from inside it.
                UnregistSubFolders(targetFolderRef.IDString, afterOptionSetting);

                //フォルダ削除
                if (afterOptionSetting == false)
                {
                    // When afterOptionSetting is true, the folder-design entry is not removed
                    // here; only the subfolder unregistration runs in this block.
                    if (folderDesignFacade.RemoveFolder(targetFolderRef.IDString, false) != ResultCode.Success)
                    {
                        // The cursor is restored before the error return. The link-target,
                        // original-location and subfolder updates made above stay in effect.
                        Cursor.Current = cu;
                        Logging.Error(CLASSNAME, "RemoveFolder", "RemoveCfgFdFolder");
                        return unchecked((ResultCode)(-99995));
                    }
                }
            }

            // The Folder object is looked up after the design removal. Its OfflinePath and the
            // object itself are needed by the next two steps.
            Folder folder = GetFolder(targetFolderRef.IDString);
            if (folder == null)
            {
                Cursor.Current = cu;
                // A missing Folder ends the removal with -99995. The managed folder data, offline
                // subfolders and notices below are then not handled.
                Logging.Error(CLASSNAME, "RemoveFolder", "Get source folder:" + Logging.Str(targetFolderRef.TargetPath));
                return unchecked((ResultCode)(-99995));
            }

            // Offline copies under the folder's offline path are cleaned up before the managed
            // folder record is removed.
            DeleteUnusedOfflineSubFolders(folder.OfflinePath);

            //部内フォルダ情報削除
            RemoveManagedFolder(folder);

            // The folder-deleted and changed-item sync notices are sent only for a direct removal.
            // They are skipped when afterOptionSetting is true.
            if (afterOptionSetting == false)
            {
                // DeleteFolderNotice takes a list, so the single removed folder is wrapped in a
                // one-element list.
                List<FolderReference> delItemList = new List<FolderReference>();
                delItemList.Add(targetFolderRef);
                SyncNotify notice = new SyncNotify();
                notice.DeleteFolderNotice(delItemList);
                // ChangedItemNotice is added only when at least one of the two earlier update
                // calls reported a change.
                if (changedItemNotice || changedOrigin)
                {
                    notice.ChangedItemNotice();
                }
            }
            // The access-check refresh and the tray Delete notice run for both values of
            // afterOptionSetting. An empty tray list makes NotifyTranscriptionTray return without
            // raising an event.
            UpdateAccessCheckFolder();
            NotifyTranscriptionTray(transcriptionTrayDictationList, NotifyType.Delete);
            // The cursor is put back only after all notices have been sent.
            Cursor.Current = cu;

            return ResultCode.Success;
        }

        /// <summary>
        /// フォルダの作成
        /// </summary>
        /// <param name="parentFolderRef">親フォルダ</param>
        /// <param name="folderName">フォルダ名</param>
        /// <param name="folderPath">カスタムフォルダパス</param>
        /// <param name="afterOptionSetting">サブフォルダ共通設定操作に対する処理</param>
        /// <param name="commandSpec">1つ目は必ずtrue、2つ目は必ずAsyncCommand.Unknown</param>
        /// <returns></returns>
        internal ResultCode NewFolder(FolderReference parentFolderRef, String folderName, String folderPath
            , Boolean afterOptionSetting, out CommandSpecification commandSpec)
        {
            // As in RemoveFolder, the command specification is fixed up front for every return
            // path.
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            // Exactly one of the two branches below fills these. folderType ends as CustomFolder
            // for a virtual parent and as SubFolder otherwise.
            String newFolderPath = "";
            FolderType folderType = FolderType.Unknown;

            // All three arguments must be non-null, folderPath included, even though the subfolder
            // branch does not use it to build the path.
            if (parentFolderRef == null || folderName == null || folderPath == null)
            {
                Logging.Error(CLASSNAME, "NewFolder", unchecked((ResultCode)(-99997)).ToString());
                return unchecked((ResultCode)(-99997));
            }
            // An empty name is rejected with -99998. Only the exact empty string is caught here; a
            // name made only of spaces passes this check.
            if (folderName == "")
            {
                Logging.Error(CLASSNAME, "NewFolder", unchecked((ResultCode)(-99998)).ToString());
                return unchecked((ResultCode)(-99998));
            }
            // The request is logged only after the argument checks, because the log line reads
            // parentFolderRef.TargetPath.
            Logging.Info(CLASSNAME, "NewFolder", Logging.Args(new object[] { Logging.Str(parentFolderRef.TargetPath), folderName, folderPath, afterOptionSetting }));

            // A virtual parent gets a custom folder at folderPath joined with folderName. For
            // example, "D:\Work" and "Jan" give "D:\Work\Jan". For this case folderPath must not
            // be empty.
            if (this.IsVirtualFolder(parentFolderRef.FolderType))
            {
                if (folderPath == "")
                {
                    Logging.Error(CLASSNAME, "NewFolder", unchecked((ResultCode)(-99998)).ToString());
                    return unchecked((ResultCode)(-99998));
                }
                try
                {
                    // Path.Combine can throw, for example for illegal path characters. That
                    // exception is logged and turned into -99942.
                    newFolderPath = Path.Combine(folderPath, folderName);
                }
                catch (Exception ex)
                {
                    string msg = string.Format("Path.Combine([{0}], [{1}])", folderPath, folderName);
                    Logging.Error(CLASSNAME, "NewFolder", msg, ex);
                    return unchecked((ResultCode)(-99942));
                }
                folderType = FolderType.CustomFolder;

                // The custom-folder permission is checked after the path is built. So a bad path
                // returns -99942 before a disallowed parent could return -99998.
                if (folderDesignFacade.IsEnableCustomFolder(parentFolderRef.FolderType) == false)
                {
                    Logging.Error(CLASSNAME, "NewFolder", unchecked((ResultCode)(-99998)).ToString());
                    return unchecked((ResultCode)(-99998));
                }
            }
            else
            {
                try
                {
                    // A normal parent gets a subfolder under its ID string, and folderPath is not
                    // used. For example, "C:\Dict\Inbox" and "Urgent" give "C:\Dict\Inbox\Urgent".
                    newFolderPath = Path.Combine(parentFolderRef.IDString, folderName);
                }
                catch (Exception ex)
                {
                    string msg = string.Format("Path.Combine([{0}], [{1}])", folderPath, folderName);
                    Logging.Error(CLASSNAME, "NewFolder", msg, ex);
                    return unchecked((ResultCode)(-99942));
                }
                folderType = FolderType.SubFolder;

                // The subfolder permission is checked against the parent's folder type after the
                // path is built, in the same order as the custom branch.
                if (folderDesignFacade.IsEnableSubFolder(parentFolderRef.FolderType) == false)
                {
                    Logging.Error(CLASSNAME, "NewFolder", unchecked((ResultCode)(-99998)).ToString());
                    return unchecked((ResultCode)(-99998));
                }

            }

            //同名チェック
            if (NameAndPathCheck.IsExsitsSubFolder(newFolderPath, GetFolders(), myOptionmanager))
            {
                // A path that IsExsitsSubFolder finds among GetFolders(), with myOptionmanager, is
                // a duplicate and returns -99961.
                Logging.Error(CLASSNAME, "NewFolder", unchecked((ResultCode)(-99961)).ToString());
                return unchecked((ResultCode)(-99961));
            }

            //作成フォルダ種別-カスタムフォルダの場合
            if (folderType == FolderType.CustomFolder)
            {
                // A custom folder whose folderPath lies inside a management folder is also
                // refused. It returns the same -99961 code as a duplicate name.
                if (this.IsContainedInManagementFolder(folderPath))
                {
                    Logging.Error(CLASSNAME, "NewFolder", unchecked((ResultCode)(-99961)).ToString());
                    return unchecked((ResultCode)(-99961));
                }
            }

            // The directory is created on disk only when the path is online. Offline, the folder
            // is still registered below without a directory. Directory.CreateDirectory does not
            // fail if the directory already exists.
            if (FolderAccessChecker.GetInstance().IsOnline(newFolderPath))
            {
                try
                {
                    Directory.CreateDirectory(newFolderPath);
                }
                catch (Exception ex)
                {
                    // A failure to create the directory returns -99940 before any registration, so
                    // no registry entry is made for it.
                    string msg = string.Format("Directory.CreateDirectory([{0}])", newFolderPath);
                    Logging.Error(CLASSNAME, "NewFolder", msg, ex);
                    return unchecked((ResultCode)(-99940));
                }
            }
            // オフライン時はネットワーク先への事前フォルダ作成はしない

            ResultCode retCode = RegisterNewFolder(parentFolderRef, folderType, folderName, newFolderPath, !afterOptionSetting, true);

            // A failing RegisterNewFolder result is returned unchanged. A directory created above
            // is left on disk.
            if (retCode != ResultCode.Success)
            {
                return retCode;
            }

            // The steps from here run only after a successful registration. The add-folder sync
            // notice is skipped when afterOptionSetting is true, as in RemoveFolder.
            UpdateAccessCheckFolder();
            if (!afterOptionSetting)
            {
                SyncNotify notice = new SyncNotify();
                notice.AddFolderNotice();
            }

            // A tray Add notice is sent only when GetBaseFolder returns info, that info has a
            // Folder, and that Folder's uiEnabled is non-zero.
            var folderInfo = folderDesignFacade.GetBaseFolder(newFolderPath, true);
            if (folderInfo != null && folderInfo.Folder != null && folderInfo.Folder.uiEnabled != 0)
            {
                List<DictationReference> dictationList;
                // The tray list for the new folder is gathered from newFolderPath. If the folder
                // does not qualify, the list stays empty and the notify call does nothing.
                GetDictationOfTranscriptionTray(newFolderPath, out dictationList);
                NotifyTranscriptionTray(dictationList, NotifyType.Add);
            }
            // retCode can only be Success at this point, because failures returned earlier.
            return retCode;

        }


        /// <summary>
        /// Fills dictationList with the dictations under a folder when that folder belongs to the
        /// transcription tray. The list is set to an empty list first, so callers can pass it
        /// straight to NotifyTranscriptionTray. Only a null or empty path returns -99997; every
        /// other outcome returns Success, with the list filled only when every condition below
        /// holds. The callers in this file ignore the return value.
        /// </summary>
        private ResultCode GetDictationOfTranscriptionTray(string folderPath, out List<DictationReference> dictationList)
        {
            dictationList = new List<DictationReference>();

            if (string.IsNullOrEmpty(folderPath))
            {
                return unchecked((ResultCode)(-99997));
            }

            // Outside the transcription module there is nothing to collect, so the empty list is
            // returned with Success.
            if (myModuleType != ModuleType.TranscriptionModule)
            {
                return ResultCode.Success;
            }

            FolderReference targetFolderRef = null;
            //トリトレ操作ルートフォルダを取得
            CreateFolderReference(out targetFolderRef, 118u);

            //ルートフォルダ取得に失敗、または使用不可⇒処理を行わない
            if (targetFolderRef == null || targetFolderRef.Enabled.Enabled == false)
            {
                // A missing or disabled tray root, from the reference built with 118u, is not an
                // error here. The method returns Success with an empty list.
                return ResultCode.Success;
            }

            var folder = GetFolder(folderPath);
            // The search uses the folder's own TargetPath, not the folderPath argument, and runs
            // only when IsTranscriptionTrayFolder accepts the looked-up folder.
            if (this.IsTranscriptionTrayFolder(folder) == true)
            {
                GetDictationInContainedUnderTargetFolder(folder.TargetPath, out dictationList);
            }

            return ResultCode.Success;
        }


        /// <summary>
        /// Raises one status event that carries a whole dictation list, for example to announce Add
        /// or Delete. A null list returns -99997. An empty list, or a module other than
        /// transcription, returns Success without an event. Unlike GetDictationOfTranscriptionTray,
        /// a missing or disabled tray root returns -100000 here.
        /// </summary>
        private ResultCode NotifyTranscriptionTray(List<DictationReference> dictationList, NotifyType type)
        {
            if (dictationList == null)
            {
                return unchecked((ResultCode)(-99997));
            }

            if (dictationList.Count == 0)
            {
                return ResultCode.Success;
            }

            if (myModuleType != ModuleType.TranscriptionModule)
            {
                return ResultCode.Success;
            }

            FolderReference transcriptionTrayRootFolderRef = null;
            //トリトレ操作ルートフォルダを取得
            CreateFolderReference(out transcriptionTrayRootFolderRef, 118u);

            //ルートフォルダ取得に失敗、または使用不可⇒処理を行わない
            if (transcriptionTrayRootFolderRef == null || transcriptionTrayRootFolderRef.Enabled.Enabled == false)
            {
                return unchecked((ResultCode)(-100000));
            }

            // A single ItemStatusChangedEventArgs carries every dictation. Its targetFolder is the
            // tray root reference, not the folder that was created or removed, and its document
            // list is empty.
            List<ItemStatusChangedEventArgs> relateFiles = new List<ItemStatusChangedEventArgs>();
            ItemStatusChangedEventArgs eventArgs = new ItemStatusChangedEventArgs();
            eventArgs.targetFolder = transcriptionTrayRootFolderRef;
            eventArgs.dictationList = dictationList;
            eventArgs.documentList = new List<DocumentReference>();

            relateFiles.Add(eventArgs);
            // NotifyInvoke receives the type and the one-element args list, so Add and Delete go
            // through the same event path.
            NotifyInvoke(type, relateFiles);

            return ResultCode.Success;
        }

        #endregion

        #region サブフォルダ共通設定操作

        /// <summary>
        /// サブフォルダ操作クラスをコンストラクトさせる
        /// </summary>
        /// <returns></returns>
        internal ResultCode SubFolderCommandFromOption(SubFolderCommandRequest request)
        {

            // A null request returns -99997 and leaves the stored request as it was.
            if (request == null)
            {
                return unchecked((ResultCode)(-99997));
            }

            // A copy made with the copy constructor replaces any request stored earlier in
            // subFolderRequest.
            subFolderRequest = new SubFolderCommandRequest(request);
            return ResultCode.Success;
        }

        #endregion

        /// <summary>
        /// Applies the edited properties of targetDictationRef to the stored dictation in its
        /// parent folder. The work runs under the root lock and the folder's item lock. After the
        /// locks are released, the method raises ChangeItem and sync notices and maps header errors
        /// to result codes. If UpdateDictationInfo reports a finished-state change or an author
        /// change, it then moves the dictation.
        /// </summary>
        internal ResultCode EditDictation(DictationReference targetDictationRef, bool fromEditJobData, out CommandSpecification commandSpec)
        {
            // As in the folder methods, the command specification is set before any check.
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            // IDString must be non-null, because both the parent-folder lookup and the WorkItems
            // key come from it.
            if ((targetDictationRef == null) || (targetDictationRef.IDString == null))
            {
                Logging.Error(CLASSNAME, "EditDictation", unchecked((ResultCode)(-99997)).ToString());
                return unchecked((ResultCode)(-99997));
            }

            Folder parentFolder = null;
            WorkItemProperties wip = null;
            DictationReference destItem = null;

            Logging.Info(CLASSNAME, "EditDictation", Logging.Args(new object[] { targetDictationRef.FileName }));

            ResultCode retCode = (ResultCode)DSS.DssFormat.DssHeaderResult.OK;

            DssHeaderResult retHeader = DssHeaderResult.OK;
            // These are filled by UpdateDictationInfo and read after the locks are released.
            // srcFolderPath is captured while locked, for MoveDictationOnFinished.
            bool moveOfFinished = false;
            bool changeAuthorID = false;
            string srcFolderPath = "";

            // Lock
            lock (PCFolderRootSync)
            {
                // The parent folder is found from the directory part of the ID. For example,
                // "C:\Dict\Inbox\a.dss" gives "C:\Dict\Inbox".
                parentFolder = GetFolder(Path.GetDirectoryName(targetDictationRef.IDString));

                if (parentFolder == null)
                {
                    Logging.Error(CLASSNAME, "EditDictation", "Get source folder:" + Logging.Str(targetDictationRef.IDString));
                    // Returning from inside the lock statement releases PCFolderRootSync.
                    return unchecked((ResultCode)(-99995));
                }
                srcFolderPath = parentFolder.TargetPath;
                // The locks are always taken in the order PCFolderRootSync, then workItemSync.
                // Other code that takes both should keep this order so the two do not block each
                // other.
                lock (parentFolder.workItemSync)
                {
                    // The item must be present under the same ID in WorkItems and must be
                    // non-null; otherwise the method returns -99995.
                    if (!parentFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out wip) || wip == null)
                    {
                        Logging.Error(CLASSNAME, "EditDictation", "Get item:" + Logging.Str(targetDictationRef.IDString));
                        retCode = unchecked((ResultCode)(-99995));
                        return retCode;
                    }

                    // destItem is a new DictationReference built from the stored wip, and it is
                    // the object UpdateDictationInfo edits. If the edit fails, wip is handed back
                    // to the folder.
                    destItem = new DictationReference(wip);

                    // EditJobによる更新時にWatcherからの通知が発生する場合があるためWatcherの動作を一時停止
                    bool oldFlag = DssHeaderControl.EnableThrowException;
                    // Header exceptions are switched off and the watcher is paused together. The
                    // outer finally restores both, whichever branch runs or throws.
                    DssHeaderControl.EnableThrowException = false;
                    parentFolder.SuspendWatch();
                    try
                    {

                    // ネットワーク先フォルダがオフライン状態
                    if ((Folder.IsNetworkFolder(targetDictationRef.FolderPath) == true && Folder.IsOnline(targetDictationRef.FolderPath, true) == false) ||
                    // 音声が削除されている
                        File.Exists(targetDictationRef.FilePath) == false)
                    {
                        // An offline network folder or a missing audio file gives -99986. The
                        // header and XML are not touched, and the failure branch after the locks
                        // reports the error.
                        retCode = unchecked((ResultCode)(-99986));
                    }
                    else
                    {
                        // 部内管理ファイルの更新
                        var manageFile = new DictationXML(targetDictationRef.IDString);
                        // The management file stays locked while the header and XML are updated.
                        // It is unlocked only after UpdateDictationInfo has finished.
                        manageFile.Lock();
                        try
                        {
                            // The management data is loaded only after Lock, so
                            // UpdateDictationInfo works on the locked, current contents.
                            manageFile.LoadFromManageFile();

                            // 音声の更新
                            retCode = UpdateDictationInfo(targetDictationRef, destItem, manageFile, out moveOfFinished, out changeAuthorID, fromEditJobData, out retHeader);
                        }
                        finally
                        {
                            // Unlock is in a finally, so an exception from loading or updating
                            // still releases the management file.
                            manageFile.Unlock();
                        }
                        // DeviceFlush receives the original wip, not destItem. It runs whenever
                        // the audio file existed, even if UpdateDictationInfo failed.
                        DeviceFlush(wip);
                    }
                    }
                    finally
                    {
                        // The previous EnableThrowException value is restored rather than set to
                        // true, so an earlier caller's setting is kept.
                        DssHeaderControl.EnableThrowException = oldFlag;
                        parentFolder.ResumeWatch();
                    }
                }
            }

            // The edited copy goes to the folder only when both the result code and the header
            // result succeeded and both objects exist.
            if ((retCode == ResultCode.Success) && (retHeader == DssHeaderResult.OK) && (destItem != null) && (parentFolder != null))
            {
                parentFolder.ChangeItem(destItem, Folder.EventType.Innner);
                SyncNotify notice = new SyncNotify();
                notice.ChangedItemNotice();
            }
            else
            {
                // On failure the folder gets the original wip back instead of the edited copy. A
                // changed-item notice is still sent.
                if ((parentFolder != null) && (wip != null))
                {
                    parentFolder.ChangeItem(wip, Folder.EventType.Innner);
                }
                SyncNotify notice = new SyncNotify();
                notice.ChangedItemNotice();

                // The header result overrides the code: a sharing or lock violation becomes
                // -99983, and any other non-OK result becomes -99990. With OK, the code stays as
                // it is, for example -99986 or -99995. A locked dictation refused inside
                // UpdateDictationInfo arrives here as LockViolation with Success and leaves as
                // -99983.
                switch (retHeader)
                {
                    case DssHeaderResult.OK:
                        break;
                    case DssHeaderResult.SharingViolation:
                    case DssHeaderResult.LockViolation:
                        retCode = unchecked((ResultCode)(-99983));
                        break;
                    default:
                        retCode = unchecked((ResultCode)(-99990));
                        break;
                }
                // The error is reported with the final, remapped retCode and the original wip.
                NotifySyncCommandError(retCode, wip);
            }
            // The move runs outside both locks whenever either flag came back true, even on the
            // failure path. If the move fails, the edited copy is put back into the source folder.
            if (moveOfFinished || changeAuthorID)
            {
                if (MoveDictationOnFinished(srcFolderPath, destItem, false) != ResultCode.Success)
                {
                    if (parentFolder != null && destItem != null)
                    {
                        parentFolder.ChangeItem(destItem, Folder.EventType.Innner);
                    }
                }
                // A changed-item notice follows the move attempt whatever its result.
                SyncNotify notice = new SyncNotify();
                notice.ChangedItemNotice();
            }

            return retCode;
        }

        /// <summary>
        /// Compares targetItem (the requested values) with destItem (the current values) field by
        /// field. For each difference it queues a history entry, copies the value into destItem,
        /// seeds headerInfo or optionalInfo from the current header, and calls the matching
        /// UpdateDictationXxx with readOK and manageFile. It works in two phases: first lock,
        /// priority, author and process/status through DssHeaderInfo, then priority status, work
        /// type, option items and notes through DssOptionalInfo. Switching the lock on is deferred
        /// to the very end.
        /// </summary>
        internal ResultCode UpdateDictationInfo(WorkItemProperties targetItem, WorkItemProperties destItem, DictationXML manageFile, out bool moveOfFinished, out bool changeAuthorID, bool fromEditJobData, out DssHeaderResult retHeader)
        {
            retHeader = DssHeaderResult.OK;
            moveOfFinished = false;
            changeAuthorID = false;
            if (targetItem == null || destItem == null || manageFile == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationInfo", unchecked((ResultCode)(-99997)).ToString());
                return unchecked((ResultCode)(-99997));
            }

            bool hasHeader = false; // 音声からヘッダを取得できたか
            bool readOK = false;    // ヘッダ全体の取得に成功したか
            bool headerChanged = false; // 更新対象のヘッダ情報が有るか
            bool lockChanged = false; // ヘッダの排他情報を変更するか
            // isFinished is set only when the item is changing from unlocked to locked, so the
            // lock is applied after every other edit.
            bool isFinished = false; // ロックの設定を他の更新の後に行うか
            bool editHistoryFlag = false; // 優先度を変更したか
            bool jobFinished = false; // 進捗・状態を変更したか

            // ヘッダ変更要求ログ追加
            if (destItem.EditHistory == null)
            {
                destItem.EditHistory = new Queue<EditJobHistory>();
            }
            // One timestamp is shared by every history entry from this call, so one edit can be
            // grouped by its EditDate.
            DateTime editDate = DateTime.Now;

            // headerControl can be null. Every use of it below is guarded by hasHeader, or by
            // readOK, which is only true when hasHeader is true.
            using (DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(destItem.FilePath, false))
            {
                hasHeader = (headerControl != null);

                DssHeaderInfo headerInfo;
                headerInfo = new DssHeaderInfo();

                // ヘッダ情報を取得する
                if (hasHeader == true && headerControl.HasHeader == true)
                {
                    // LicenseID is copied whenever a header exists. readOK also requires LastError
                    // to be NoError.
                    headerInfo.LicenseID = (DssLicenseID)headerControl.LicenseID;
                    if (headerControl.LastError == DssHeaderResult.NoError)
                    {
                        readOK = true;
                    }
                }

                // 変更パターン
                // 
                // (1) AttributeFlag changed. (Lock <-> Unlock)
                //    
                //     Ok : NG : ErrorOK
                //    ==============
                //     Ok : NG :  NG
                //     NG : NG :  NG    IsLocked is not change, new value is not the same as old one.
                //     NG : NG :  Ok    IsLocked is not change.
                //     Ok : Ok :  NG    update IsLocked only, but value is not the same as old one.
                //     Ok : Ok :  Ok    normal update IsLocked

                if (destItem.IsLocked != targetItem.IsLocked)
                {
                    // ログ作成
                    EditJobHistory log = CreateJobHistory(editDate, EditJobHistory.HistoryKind.Setting,
                        EditJobHistory.JobKind.LinesOted, null, null);
                    // Lock-change history entries carry no old or new value; both are null.
                    destItem.EditHistory.Enqueue(log);
                    manageFile.EditHistory = destItem.EditHistory;
                    // Unlocking is applied at once in phase one. Locking only sets isFinished and
                    // waits for the block at the end. lockChanged is set only in this unlock case.
                    if (targetItem.IsLocked == false)
                    {
                        destItem.IsLocked = targetItem.IsLocked;
                        if (hasHeader == true && headerControl.HasHeader == true)
                        {
                            // headerInfo takes the header's current AttributeFlag before the
                            // update call receives it by ref. Without a readable header,
                            // headerChanged stays false and no header write follows.
                            headerInfo.AttributeFlag = headerControl.AttributeFlag;
                        }
                        UpdateDictationLockStatus(destItem, readOK, ref headerInfo, true, manageFile);
                        if (readOK == true)
                        {
                            headerChanged = true;
                        }
                        lockChanged = true;
                    }
                    else
                    {
                        isFinished = true;
                    }
                }

                // (2) PriorityLevel changed
                //    
                //     Ok : NG : ErrorOK
                //    ==============
                //     Ok : NG :  NG
                //     NG : NG :  NG    PriorityLevel is not change, new value is not the same as old one.
                //     NG : NG :  Ok    PriorityLevel is not change.
                //     Ok : Ok :  NG    update PriorityLevel only, but value is not the same as old one.
                //     Ok : Ok :  Ok    normal update PriorityLevel
                if (destItem.PriorityLevel != targetItem.PriorityLevel)
                {
                    // ログ作成
                    EditJobHistory log = CreateJobHistory(editDate, EditJobHistory.HistoryKind.Setting,
                        EditJobHistory.JobKind.Priority, destItem.PriorityLevel, targetItem.PriorityLevel);
                    // Unlike the lock entry, this entry records the old and new priority levels.
                    destItem.EditHistory.Enqueue(log);
                    manageFile.EditHistory = destItem.EditHistory;

                    destItem.PriorityLevel = targetItem.PriorityLevel;
                    if (hasHeader == true && headerControl.HasHeader == true)
                    {
                        headerInfo.PriorityLevel = headerControl.PriorityLevel;
                    }
                    UpdateDictationPriorityLevel(destItem, readOK, ref headerInfo, true, manageFile);
                    if (readOK == true)
                    {
                        headerChanged = true;
                    }
                    // editHistoryFlag is handed to SetUpdatedHeaderInfoToHeaderControl as the
                    // priority-changed flag.
                    editHistoryFlag = true;
                }

                // (3) AuthorID changed

                // バッチJOB連携のため書き換え
                if (destItem.AuthorID == null || destItem.AuthorID.CompareTo(targetItem.AuthorID) != 0)
                {
                    // ログ作成
                    EditJobHistory log = CreateJobHistory(editDate, EditJobHistory.HistoryKind.Setting,
                        EditJobHistory.JobKind.Author, destItem.AuthorID, targetItem.AuthorID);
                    // A null AuthorID on destItem always counts as a change. A non-null author
                    // with a null target also differs, because a string compared with null returns
                    // a non-zero value.
                    destItem.EditHistory.Enqueue(log);
                    manageFile.EditHistory = destItem.EditHistory;

                    destItem.AuthorID = targetItem.AuthorID;
                    if (hasHeader == true && headerControl.HasHeader == true)
                    {
                        headerInfo.AuthorID = headerControl.AuthorID;
                    }
                    UpdateDictationAuthorID(destItem, readOK, ref headerInfo, true, manageFile);
                    if (readOK == true)
                    {
                        headerChanged = true;
                    }
                    // changeAuthorID goes back to EditDictation and causes a move there, even when
                    // the header could not be read.
                    changeAuthorID = true;
                }

                // (4) DictationProcess,DictationStatus changed
                //    (非内部項目 但し、TRCごとにRebuildManageFileの内容が異なる)
                // 
                //     Ok : NG : ErrorOK
                //    ==============
                //     Ok : XX : XX
                //     NG : XX : XX    ProcessWord, StatusWord is not change, new value is not the same as old one.
                //     NG : XX : Ok    ProcessWord, StatusWord is not change.
                //     Ok : Ok : XX    update ProcessWord, StatusWord only, but value is not the same as old one.
                //     Ok : Ok : Ok    normal update ProcessWord, StatusWord
                if (destItem.DictationProcess != targetItem.DictationProcess || destItem.DictationStatus != targetItem.DictationStatus)
                {
                    // The history text is "Process/Status", for example "Work/Finished". VRWork is
                    // written as "Voice recognition/" followed by the status.
                    string destdictationStatus = "";
                    string targetdictationStatus = "";
                    if (destItem.DictationProcess == DictationProcess.VRWork)
                    {
                        destdictationStatus = "Voice recognition/" + destItem.DictationStatus.ToString();
                    }
                    else
                    {
                        destdictationStatus = destItem.DictationProcess.ToString() + "/" + destItem.DictationStatus.ToString();
                    }
                    if (targetItem.DictationProcess == DictationProcess.VRWork)
                    {
                        targetdictationStatus = "Voice recognition/" + targetItem.DictationStatus.ToString();
                    }
                    else
                    {
                        targetdictationStatus = targetItem.DictationProcess.ToString() + "/" + targetItem.DictationStatus.ToString();
                    }

                    // ログ作成
                    EditJobHistory log = CreateJobHistory(editDate, EditJobHistory.HistoryKind.Setting,
                        EditJobHistory.JobKind.Status, destdictationStatus, targetdictationStatus);
                    destItem.EditHistory.Enqueue(log);
                    manageFile.EditHistory = destItem.EditHistory;

                }

                // A CreateProcess rebuild marker on the XML or on destItem becomes CreateStatus
                // when the process changes or the requested process is not Untreated. For example,
                // Untreated to Untreated with only a status change leaves the marker alone. This
                // runs before the values are copied, so it sees the old process.
                if (destItem.DictationProcess != targetItem.DictationProcess || targetItem.DictationProcess != DictationProcess.Untreated)
                {
                    if (manageFile.RebuildManagefile == (int)RebuildManageFile.CreateProcess)
                    {
                        manageFile.RebuildManagefile = (int)RebuildManageFile.CreateStatus;
                    }
                    if (destItem.RebuildManagefile == (int)RebuildManageFile.CreateProcess)
                    {
                        destItem.RebuildManagefile = (int)RebuildManageFile.CreateStatus;
                    }
                }
                if (destItem.DictationProcess != targetItem.DictationProcess || destItem.DictationStatus != targetItem.DictationStatus)
                {
                    // Process and status are copied together. jobFinished records that either one
                    // changed and is passed on to the header writer.
                    destItem.DictationProcess = targetItem.DictationProcess;
                    destItem.DictationStatus = targetItem.DictationStatus;
                    if (hasHeader == true && headerControl.HasHeader == true)
                    {
                        headerInfo.ProcessWord = headerControl.ProcessWord;
                        headerInfo.StatusWord = headerControl.StatusWord;
                    }
                    UpdateDictationProcessStatus(destItem, readOK, ref headerInfo, true, manageFile);
                    if (readOK == true)
                    {
                        headerChanged = true;
                    }
                    jobFinished = true;
                }

                // (5) 日時の反映
                if (jobFinished == true && destItem.DictationStatus == DictationStatus.Finished)
                {
                    DateTime now = DateTime.Now;

                    // For an Untreated dictation being finished, a missing CreatedDate sets both
                    // the created and completed dates to now. An existing CreatedDate only fills a
                    // missing CompletedDate.
                    if (destItem.DictationProcess == DictationProcess.Untreated)
                    {
                        if (destItem.CreatedDate == System.DateTime.MinValue)
                        {
                            destItem.CreatedDate = now;   // 入力開始
                            destItem.CompletedDate = now; // 入力完了
                            manageFile.CreatedDate = now;
                            manageFile.CompletedDate = now;
                        }
                        else if (destItem.CompletedDate == System.DateTime.MinValue)
                        {
                            destItem.CompletedDate = now; // 入力完了
                            manageFile.CompletedDate = now;
                        }
                    }
                    else if (destItem.DictationProcess == DictationProcess.Work || destItem.DictationProcess == DictationProcess.VRWork)
                    {
                        // For Work or VRWork, the transcription start and end dates are filled
                        // only when unset, so earlier values are kept.
                        if (destItem.TranscriptionStartedDate == System.DateTime.MinValue)
                        {
                            destItem.TranscriptionStartedDate = now; // 清書開始
                            manageFile.TranscriptionStartedDate = now;
                        }
                        if (destItem.TranscriptionCompletedDate == System.DateTime.MinValue)
                        {
                            destItem.TranscriptionCompletedDate = now; // 清書完了
                            manageFile.TranscriptionCompletedDate = now;

                            // Without a TypistID, the local machine and user become the
                            // transcriptionist, in both destItem and the XML.
                            if (string.IsNullOrEmpty(destItem.TypistID))
                            {
                                // TypistIDがない場合は、完了にした端末情報を入力
                                UserInfo userInfo = new UserInfo(DSS.UtilityLib.AppEnvironment.GetMachineName(),
                                                                  DSS.UtilityLib.AppEnvironment.GetUserName());
                                destItem.Transcriptionist = userInfo;
                                destItem.TypistID = userInfo.UserName;
                                manageFile.Transcriptionist = userInfo;
                                manageFile.TypistID = userInfo.UserName;
                            }

                        }
                    }
                }

                // 「リンク文書のファイル移動を行うかどうかの判定」を移動
                // 編集された内容に連動してフォルダ移動を行うため
                if (destItem.DictationStatus == DictationStatus.Finished && destItem.DictationProcess == DictationProcess.Work)
                {
                    // The move flag depends only on the final state, Finished with Work (VRWork
                    // does not count), and not on whether anything changed in this call.
                    moveOfFinished = true;
                }

                if (readOK && headerChanged)
                {
                    // DssHeader情報の書き換え
                    // 内部呼び出しライブラリに依存するObserverのイベントハンドラ処理による読み取り専用解除処理をスキップするため読み取り専用を一時解除
                    bool readOnlyReleased = false;
                    // The read-only flag is cleared only for an unlock, and only when the file is
                    // currently read-only. It is restored to attrPrev after the write, whatever
                    // the result.
                    FileAttributes attrPrev = File.GetAttributes(destItem.FilePath);

                    if (lockChanged && ((attrPrev & FileAttributes.ReadOnly) != 0))
                    {
                        FileAttributes attrTemp = attrPrev & ~FileAttributes.ReadOnly;
                        File.SetAttributes(destItem.FilePath, attrTemp);
                        readOnlyReleased = true;
                    }
                    retHeader = SetUpdatedHeaderInfoToHeaderControl(headerControl, headerInfo, lockChanged, editHistoryFlag, changeAuthorID, jobFinished);
                    // ヘッダ書き換え成功or失敗どちらでも読み取り専用を再設定しておく
                    if (readOnlyReleased)
                    {
                        File.SetAttributes(destItem.FilePath, attrPrev);
                    }
                    // A failed header write clears both move flags, so EditDictation skips the
                    // move. The XML is not saved.
                    if (retHeader != DssHeaderResult.OK)
                    {
                        moveOfFinished = false;
                        changeAuthorID = false;
                    }
                    else
                    {
                        // The XML is saved only after the header write succeeded, so the file and
                        // the XML stay in step.
                        manageFile.ValidateDictationXML("UpdateDictationInfo -1");
                        manageFile.Save(destItem);
                    }
                }
                else
                {
                    // Lock値が保存前のままになってしまう不具合修正
                    if (!lockChanged && destItem.IsLocked)
                    {
                        // With no header write and no unlock, a dictation that stays locked gets
                        // LockViolation and nothing is saved. For example, a locked item with only
                        // its notes changed ends here, and every later edit is skipped.
                        retHeader = DssHeaderResult.LockViolation;
                    }
                    else
                    {
                        manageFile.ValidateDictationXML("UpdateDictationInfo -2");
                        manageFile.Save(destItem);
                    }
                }
                // Phase two runs only when phase one ended OK.
                if (retHeader == DssHeaderResult.OK)
                {
                    // オプション項目,備考の編集
                    DssOptionalInfo optionalInfo;
                    optionalInfo = new DssOptionalInfo();
                    // readOK is computed again for phase two: it needs a header with the DSS
                    // license, but not LastError NoError. headerChanged is reset so that only
                    // phase-two changes count.
                    readOK = false;
                    headerChanged = false;
                    if (hasHeader && headerInfo.LicenseID == DssLicenseID.DSS && headerControl.HasHeader)
                    {
                        readOK = true;
                    }

                    bool priorityStatusChanged = (destItem.PriorityStatus != targetItem.PriorityStatus);
                    if (priorityStatusChanged)
                    {
                        // ログ作成
                        EditJobHistory log = CreateJobHistory(editDate, EditJobHistory.HistoryKind.Setting,
                            EditJobHistory.JobKind.PriorityStatus, destItem.PriorityStatus, targetItem.PriorityStatus);
                        // Priority status changes are logged with the old and new values before
                        // destItem is updated.
                        destItem.EditHistory.Enqueue(log);
                        manageFile.EditHistory = destItem.EditHistory;

                        destItem.PriorityStatus = targetItem.PriorityStatus;
                        if (hasHeader == true && headerControl.HasHeader == true)
                        {
                            optionalInfo.PriorityStatus = headerControl.PriorityStatus;
                        }
                        UpdateDictationPriorityStatus(destItem, readOK, ref optionalInfo, true, manageFile);
                        if (readOK == true)
                        {
                            headerChanged = true;
                        }
                    }

                    // 作業タイプの編集
                    var workTypeChanged = destItem.WorkTypeID.CompareTo(targetItem.WorkTypeID) != 0;
                    if (workTypeChanged)
                    {
                        // ログ作成
                        EditJobHistory log = CreateJobHistory(editDate, EditJobHistory.HistoryKind.Setting,
                            EditJobHistory.JobKind.WorkType, destItem.WorkTypeID, targetItem.WorkTypeID);
                        // The work-type history keeps both IDs. workTypeChanged also controls how
                        // the last-input option items are refreshed below.
                        destItem.EditHistory.Enqueue(log);
                        manageFile.EditHistory = destItem.EditHistory;

                        destItem.WorkTypeID = targetItem.WorkTypeID;
                        if (hasHeader == true && headerControl.HasHeader == true)
                        {
                            optionalInfo.WorkTypeID = headerControl.WorkTypeID;
                        }
                        UpdateDictationWorkTypeID(destItem, readOK, ref optionalInfo, true, manageFile);
                        if (readOK == true)
                        {
                            headerChanged = true;
                        }
                    }

                    // オプション項目の編集 (WorkTypeID変更有無に関わらず処理する)
                    bool optionItemChanged = FileOperationUtilities.IsOptionItemChanged(destItem.OptionItemData, targetItem.OptionItemData);
                    if (optionItemChanged)
                    {
                        try
                        {

                            // Both arrays have CONNECT_PROMPT slots. Slots beyond a queue's length
                            // keep their default value, and a queue longer than the array makes
                            // CopyTo throw, which is caught below.
                            DssOptionItem[] arrSrcOptionItems = new DssOptionItem[CONNECT_PROMPT];
                            DssOptionItem[] arrDestOptionItems = new DssOptionItem[CONNECT_PROMPT];
                            if (destItem.OptionItemData != null)
                            {
                                destItem.OptionItemData.CopyTo(arrSrcOptionItems, 0);
                            }
                            if (targetItem.OptionItemData != null)
                            {
                                targetItem.OptionItemData.CopyTo(arrDestOptionItems, 0);
                            }


                            for (int i = 0; i < arrSrcOptionItems.Length; i++)
                            {
                                // A slot is checked when either side has an Id. A history entry is
                                // added only when the Ids differ, and its AdditionalValue is the
                                // 1-based slot number, for example "3" for the third slot.
                                if (!string.IsNullOrEmpty(arrSrcOptionItems[i].Id) || !string.IsNullOrEmpty(arrDestOptionItems[i].Id))
                                {
                                    if (arrSrcOptionItems[i].Id != arrDestOptionItems[i].Id)
                                    {
                                        // WorkTypを更新していない場合はOption最終入力を新しい内容で更新する
                                        if (!workTypeChanged)
                                        {
                                            // With the same work type, only changed slots refresh
                                            // the last input, with false. With a new work type,
                                            // the loop below refreshes every slot with true,
                                            // whether it changed or not.
                                            UpdateLastInputOptionItem(targetItem.WorkTypeID, arrDestOptionItems[i].Name, arrDestOptionItems[i].Id, false, fromEditJobData);
                                        }
                                        // ログ作成(変更があったアイテムのみログ作成対象とする)
                                        EditJobHistory log2 = CreateJobHistory(editDate, EditJobHistory.HistoryKind.Setting,
                                          EditJobHistory.JobKind.OptionItem, arrSrcOptionItems[i], arrDestOptionItems[i]);
                                        log2.AdditionalValue = string.Format("{0}", ((i + 1))); //展開後のID
                                        destItem.EditHistory.Enqueue(log2);
                                        manageFile.EditHistory = destItem.EditHistory;
                                    }
                                }

                                // WorkTypeが変わったら新しいTypeに関連づいたOption最終入力を更新する
                                if (workTypeChanged)
                                {
                                    UpdateLastInputOptionItem(targetItem.WorkTypeID, arrDestOptionItems[i].Name, arrDestOptionItems[i].Id, true, fromEditJobData);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            // An exception while comparing slots is only logged. The option items
                            // are still copied and written below.
                            Logging.Error(CLASSNAME, "UpdateDictationInfo", ex.ToString());
                        }

                        // 文書編集に書いてあった処理を移動
                        if (targetItem.OptionItemData != null)
                        {
                            // destItem gets a separate queue filled from the target's items, or
                            // null when the target has none.
                            destItem.OptionItemData = new Queue<DssOptionItem>(targetItem.OptionItemData);
                        }
                        else
                        {
                            destItem.OptionItemData = null;
                        }

                        if (hasHeader && headerControl.HasHeader)
                        {
                            optionalInfo.OptionItems = headerControl.OptionItems;
                        }

                        UpdateDictationOptionItem(destItem, readOK, ref optionalInfo, true, manageFile);
                        if (readOK)
                        {
                            headerChanged = true;
                        }
                    }

                    // Notes changes are logged without values, like lock changes.
                    var notesChanged = destItem.Notes.CompareTo(targetItem.Notes) != 0;
                    if (notesChanged)
                    {
                        // ログ作成
                        EditJobHistory log = CreateJobHistory(editDate, EditJobHistory.HistoryKind.Setting,
                            EditJobHistory.JobKind.Note, null, null);
                        destItem.EditHistory.Enqueue(log);
                        manageFile.EditHistory = destItem.EditHistory;

                        destItem.Notes = targetItem.Notes;
                        if (hasHeader && headerControl.HasHeader)
                        {
                            optionalInfo.Notes = headerControl.Notes;
                        }
                        UpdateDictationNotes(destItem, readOK, ref optionalInfo, true, manageFile);
                        if (readOK == true)
                        {
                            headerChanged = true;
                        }
                    }

                    // The optional header is written only if a phase-two field changed and a DSS
                    // header is readable. The XML is saved only when that write succeeds.
                    if (headerChanged && readOK == true)
                    {
                        // OptionalInfo情報の書き換え
                        retHeader = SetUpdatedOptionalHeaderInfoToHeaderControl(headerControl, optionalInfo,
                                                                                priorityStatusChanged, workTypeChanged,
                                                                                optionItemChanged, notesChanged);
                        if (retHeader == DssHeaderResult.OK)
                        {
                            manageFile.ValidateDictationXML("UpdateDictationInfo -3");
                            manageFile.Save(destItem);
                        }
                    }
                    else
                    {
                        manageFile.ValidateDictationXML("UpdateDictationInfo -4");
                        // Without an optional header write, the XML is saved directly with the
                        // phase-two values.
                        manageFile.Save(destItem);
                    }

                    // The instruction comment is synced after phase two, whether or not the
                    // optional write succeeded.
                    SyncHeaderToInstructionComment(destItem);
                }
                // The deferred lock runs only when phase two also ended OK. It uses the phase-two
                // readOK, which means a DSS license is required for the header to be written here.
                if (isFinished && (int)retHeader == (int)DssHeaderResult.OK)
                {
                    destItem.IsLocked = targetItem.IsLocked;
                    if (hasHeader && headerControl.HasHeader)
                    {
                        headerInfo.AttributeFlag = headerControl.AttributeFlag;
                    }
                    UpdateDictationLockStatus(destItem, readOK, ref headerInfo, true, manageFile);
                    if (readOK == true)
                    {
                        headerChanged = true;
                    }
                    lockChanged = true;
                    if (headerChanged && readOK == true)
                    {
                        // DssHeader情報の書き換え
                        // 内部呼び出しライブラリに依存するObserverのイベントハンドラ処理による読み取り専用解除処理をスキップするため読み取り専用を一時解除
                        bool readOnlyReleased = false;
                        FileAttributes attrPrev = File.GetAttributes(destItem.FilePath);

                        if ((attrPrev & FileAttributes.ReadOnly) != 0)
                        {
                            FileAttributes attrTemp = attrPrev & ~FileAttributes.ReadOnly;
                            File.SetAttributes(destItem.FilePath, attrTemp);
                            readOnlyReleased = true;
                        }
                        // The header is rewritten with every phase-one flag again, and headerInfo
                        // still holds the phase-one values, now with lockChanged set to true.
                        retHeader = SetUpdatedHeaderInfoToHeaderControl(headerControl, headerInfo, lockChanged, editHistoryFlag, changeAuthorID, jobFinished);
                        if (retHeader == DssHeaderResult.OK)
                        {
                            manageFile.ValidateDictationXML("UpdateDictationInfo -5");
                            manageFile.Save(destItem);
                        }
                        // ヘッダ書き換え成功or失敗どちらでも読み取り専用を再設定しておく
                        if (readOnlyReleased)
                        {
                            // Here the XML is saved before the read-only attribute is restored,
                            // the reverse of the phase-one order.
                            File.SetAttributes(destItem.FilePath, attrPrev);
                        }
                    }
                    else
                    {
                        manageFile.ValidateDictationXML("UpdateDictationInfo -6");
                        manageFile.Save(destItem);
                    }
                }
            }
            // The linked-document move runs after the header control is disposed. It works on a
            // WorkItemProperties copy of destItem.
            if (moveOfFinished)
            {
                var dstItemProperties = new WorkItemProperties(destItem);
                // Only the value -99999 from MoveLinkDocumentForRouting is passed on as a failure.
                // Any other result counts as success.
                if ((int)MoveLinkDocumentForRouting(ref dstItemProperties, "") == -99999)
                {
                    return unchecked((ResultCode)(-99999));
                }
                destItem = new DictationReference(dstItemProperties);
            }
            return ResultCode.Success;
        }

        /// <summary>
        /// Builds one history entry stamped with the given date, the current machine and user name,
        /// the category, the kind and both values. Values are stored as objects, for example
        /// priority levels, author strings or option items, or null for lock and notes entries.
        /// </summary>
        internal EditJobHistory CreateJobHistory(DateTime editDate, EditJobHistory.HistoryKind historyKind,
                                                                     EditJobHistory.JobKind jobKind,
                                                                     object origValue, object afterValue)
        {
            // ログ作成
            EditJobHistory log = new EditJobHistory();
            // The editor comes from Environment.MachineName and Environment.UserName, while the
            // typist fallback above uses AppEnvironment.
            log.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
            log.EditDate = editDate;
            log.Category = historyKind;
            log.Kind = jobKind;
            log.OriginalValue = origValue;
            log.AfterValue = afterValue;
            return log;
        }


        #endregion
    }

    #endregion
}
