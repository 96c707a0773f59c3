/*
 * Runs file-operation commands shared by server and client. It uploads dictations to a device,
 * restores dictation and document items from holding folders (backup, FTP, e-mail, recycle box) to
 * where they came from, and starts, cancels or signals background voice-recognition jobs. Upload
 * and recognition requests are validated, handed to an asynchronous command object, and registered
 * in workingCommand under workingCommandSync; the stop and notify methods scan that same
 * collection by AsyncCommand kind. Restores run synchronously under PCFolderRootSync. Each item
 * goes through FileCopyAutoConvert with folder watching suspended, the folder caches are updated,
 * and other nodes are notified once at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using OptionManagement;
using DSS.FolderLib;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.CommonGUILib;
using DSS.FileOperationLib.CommandParams;
using DSS.FileOperationLib.CommandProc;
using DSS.FileOperationLib.Log;
using DSS.GUIResourceLib;
using DSS.UtilityLib;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// 各種ファイル操作命令を実行するクラス
    /// <remarks>サーバ／クライアント共通部分のコマンドを扱う</remarks>
    /// </summary>
    internal partial class FileOperationProcessor
    {
        #region パブリック メソッド
        // デバイスへのアップロード
        public ResultCode UploadItems(FolderReference srcFolder,
            List<DictationReference> dictationList, List<string> fileList,
            FolderReference destFolder, CopyEffect effect, DateTime started,
            out CommandSpecification commandSpec)
        {
            // Assigned first so every early return leaves the out parameter set; a spec is only
            // created once all checks have passed.
            commandSpec = null;

            // One of the two lists may be null, but not both. For example, a null dictationList
            // with a fileList of two paths passes, while a null destFolder always fails.
            if ((dictationList == null && fileList == null) || destFolder == null)
            {
                Logging.Error(CLASSNAME, nameof(UploadItems), ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }
            // A virtual destination is not a parameter error, so it is reported as CannotOperate
            // rather than InvalidParameter.
            if (IsVirtualFolder(destFolder.FolderType))
            {
                Logging.Error(CLASSNAME, nameof(UploadItems), msgVirtualFolder);
                return ResultCode.CannotOperate;
            }

            // Only one UploadToDevice command may be active; a second request while IsWorking
            // reports one returns CannotOperate without starting anything.
            if (IsWorking(AsyncCommand.UploadToDevice))
            {
                Logging.Warn(CLASSNAME, nameof(UploadItems), msgWorking);
                return ResultCode.CannotOperate;
            }

            // srcFolder is not validated and may be null; in that case the call is simply not
            // logged, and the null source is still passed on in param.
            if (srcFolder != null)
            {
                Logging.Info(CLASSNAME, nameof(UploadItems), Logging.Args(Logging.Str(srcFolder.TargetPath),
                    dictationList, fileList, Logging.Str(destFolder.TargetPath), started));
            }

            // 実行情報
            commandSpec = new CommandSpecification(false, AsyncCommand.UploadToDevice);

            // Bundles the inputs for the asynchronous upload command; the lists are passed as
            // references, not copied here.
            UploadDictationParam param = new UploadDictationParam();
            param.SourceFolder = srcFolder;
            param.DestFolder = destFolder;
            param.DictationList = dictationList;
            param.FileList = fileList;
            param.Effect = effect;

            // If the option manager yields no general settings, AutoRename keeps whatever default
            // UploadDictationParam gives it.
            CfgWfGeneral cfgWfGeneral = null;
            MyOptionmanager.GetCfgWfGeneral(out cfgWfGeneral);

            if (cfgWfGeneral != null)
            {
                // Only the option value 1 turns on automatic renaming; 0 or any other value leaves
                // it off. The same mapping is used in both restore methods.
                param.AutoRename = cfgWfGeneral.uiResolveFilename == 1 ? true : false;
            }

            UploadDictationCommand command = new UploadDictationCommand(started);
            // The second argument here is true, whereas the recognition commands below pass false.
            // On failure the command is not registered, yet commandSpec has already been created
            // and stays non-null.
            if (command.Start(param, true) == false)
            {
                Logging.Error(CLASSNAME, nameof(UploadItems), msgAsyncCommandStartError);
                return ResultCode.AsyncCommandError;
            }
            // Registration happens under workingCommandSync because the stop and notify methods
            // enumerate workingCommand under the same lock; adding outside it could change the
            // collection mid-enumeration.
            lock (workingCommandSync)
            {
                // 非同期コマンドに格納する
                workingCommand.Add(command, AsyncCommand.UploadToDevice);
            }

            // Success means the command was started and registered, not that the upload has
            // finished.
            return ResultCode.Success;
        }

        /// <summary>
        /// ゴミ箱一覧画面からのテキストファイルリストア処理可不可判断
        /// <param name="workItem"></param>
        /// <returns>true:リストア処理可　false:リストア処理不可</returns>
        /// </summary>
        public bool IsEnabledRestore(WorkItemProperties workItem)
        {
            // The lookup below decides whether a restore target is known; only folder registration
            // is checked here, not the disk or the folder kind.
            Folder parentFolder;

            // Adaptation data always goes back into the single Adaptation-type folder, whatever
            // its OriginalLocation says.
            if (workItem.IsAdaptationData)
            {
                parentFolder = this.GetFolderFromType(FolderType.Adaptation);
            }
            else
            {
                // Without an original location there is nowhere to restore to, so the item is
                // disabled quietly without a log entry.
                if (string.IsNullOrEmpty(workItem.OriginalLocation))
                {
                    return false;
                }
                // The parent directory of the original path is the lookup key, e.g.
                // OriginalLocation "C:\Work\Tray\a.dss" looks up "C:\Work\Tray".
                parentFolder = this.GetFolder(Path.GetDirectoryName(workItem.OriginalLocation));
            }

            if (parentFolder == null)
            {
                // For adaptation data OriginalLocation may be empty; Path.GetDirectoryName then
                // returns null or throws on an empty string, so this message is only safe to build
                // when the path is set.
                Logging.Info(MethodInfo.GetCurrentMethod(), "Restore command is disabled:" + Path.GetDirectoryName(workItem.OriginalLocation));
                return false;
            }
            // RestoreItems additionally rejects device folders and directories missing on disk, so
            // an item enabled here can still fail per item at restore time.
            return true;
        }

        public ResultCode RestoreItems(FolderReference parentFolder,
            List<DictationReference> dictationList,
            DateTime started, out CommandSpecification commandSpec)
        {
            // Restore never runs as an asynchronous command, so commandSpec is left null on every
            // path.
            commandSpec = null;

            // 引数チェック
            if (parentFolder == null || dictationList == null)
            {
                Logging.Error(CLASSNAME, nameof(RestoreItems), ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }
            // Only Backup, DictationFTP, DictationEmail and RecycleBox sources are accepted; any
            // other type returns NotSupportedFolder before any folder is touched.
            if (parentFolder.FolderType != FolderType.Backup && parentFolder.FolderType != FolderType.DictationFTP && parentFolder.FolderType != FolderType.DictationEmail && parentFolder.FolderType != FolderType.RecycleBox)
            {
                Logging.Error(CLASSNAME, nameof(RestoreItems), ResultCode.NotSupportedFolder.ToString());
                return ResultCode.NotSupportedFolder;
            }

            Logging.Info(CLASSNAME, nameof(RestoreItems), Logging.Args(Logging.Str(parentFolder.TargetPath),
                dictationList, started));

            // Set once any item has been restored; it decides whether other nodes are told about
            // changes after the lock is released.
            bool sync = false;

            // Collects per-item failures so they can be shown together after the loop instead of
            // stopping the batch.
            List<CommandProc.ERROR_WORKITEM> errorList = new List<CommandProc.ERROR_WORKITEM>();

            // PCフォルダ操作の排他制御
            lock (FileOperation.Instance.Processor.PCFolderRootSync)
            {
                // The whole restore loop runs inside PCFolderRootSync, including the user prompts
                // below. Returning here exits the lock, and no watch has been suspended yet, so
                // nothing needs resuming.
                Folder folder = GetFolder(parentFolder.IDString);
                if (folder == null || folder.WorkItems == null)
                {
                    Logging.Error(CLASSNAME, nameof(RestoreItems),
                        "Get source folder:" + Logging.Str(parentFolder.TargetPath));
                    return ResultCode.UnexpectedError;
                }

                // 自ノードのファイル更新を抑止する
                folder.SuspendWatch();

                // The rename option is only consulted for non-recycle-box sources; the recycle box
                // has its own overwrite question below and ignores the option.
                bool isAutoRename = false;
                if (folder.MyFolderType != FolderType.RecycleBox)
                {
                    CfgWfGeneral cfgWfGeneral = null;
                    MyOptionmanager.GetCfgWfGeneral(out cfgWfGeneral);

                    if (cfgWfGeneral != null)
                    {
                        isAutoRename = cfgWfGeneral.uiResolveFilename == 1 ? true : false;
                    }
                }

                // Items are processed independently; each failure ends with continue, so one bad
                // item does not stop the rest.
                foreach (DictationReference dictation in dictationList)
                {
                    // Items missing from the cache or without an original location are only logged
                    // as warnings and never added to errorList, so the user is not told about
                    // them.
                    WorkItemProperties workItem = GetWorkItemPropertiesFromCache(folder, dictation.FilePath);

                    if (workItem == null || string.IsNullOrEmpty(workItem.OriginalLocation))
                    {
                        Logging.Warn(CLASSNAME, nameof(RestoreItems),  "No OriginalLocation.");
                        continue;
                    }

                    Folder restoreFolder;

                    // Adaptationデータ以外のデータはOriginalLocationに保存
                    if (workItem.IsAdaptationData)
                    {
                        // Adaptation data ignores its stored directory and is always sent to the
                        // Adaptation folder, mirroring IsEnabledRestore.
                        Logging.Info(CLASSNAME, nameof(RestoreItems), "対象はAdaptationデータ");

                        // Adaptationデータ
                        restoreFolder = GetFolderFromType(FolderType.Adaptation);
                    }
                    else
                    {
                        // The destination must be a folder already known to the processor; an
                        // unregistered directory yields null.
                        restoreFolder = GetFolder(Path.GetDirectoryName(workItem.OriginalLocation));
                    }

                    // Every per-item failure below is recorded with FailToConnectServer, whatever
                    // the actual cause.
                    if (restoreFolder == null)
                    {
                        Logging.Warn(CLASSNAME, nameof(RestoreItems),
                            "Get dest folder :" + Path.GetDirectoryName(workItem.OriginalLocation));
                        AddErrorItemList(ref errorList, workItem, ResultCode.FailToConnectServer);
                        continue;
                    }

                    // 移動先がAdaptationの場合は、Adaptation以外のファイルを移動できないようにする
                    if (restoreFolder.MyFolderType == FolderType.Adaptation && !workItem.IsAdaptationData)
                    {
                        // The Adaptation folder only accepts adaptation data; this happens when a
                        // normal item's OriginalLocation points into that folder.
                        Logging.Error(CLASSNAME, nameof(RestoreItems), "Adaptationフォルダに不正なデータをRestoreしようとしました :" + Path.GetDirectoryName(workItem.OriginalLocation));
                        AddErrorItemList(ref errorList, workItem, ResultCode.FailToConnectServer);
                        continue;
                    }

                    // Device folders are never restore targets, even when they are registered.
                    if (restoreFolder is DeviceFolder)
                    {
                        Logging.Warn(CLASSNAME, nameof(RestoreItems),
                            "Dest folder is Device. :" + Path.GetDirectoryName(restoreFolder.TargetPath));
                        AddErrorItemList(ref errorList, workItem, ResultCode.FailToConnectServer);
                        continue;
                    }

                    // The folder may be registered while its directory is gone on disk; that case
                    // is rejected here, before watching is suspended.
                    if (!Directory.Exists(restoreFolder.TargetPath))
                    {
                        Logging.Warn(CLASSNAME, nameof(RestoreItems),
                            "Dest folder is not exists. :" + restoreFolder.TargetPath);
                        AddErrorItemList(ref errorList, workItem, ResultCode.FailToConnectServer);
                        continue;
                    }

                    // ゴミ箱に残す
                    restoreFolder.SuspendWatch();
                    // The destination watch was just suspended. From here every exit from the
                    // iteration (cancel, failed copy, success) calls restoreFolder.ResumeWatch.
                    // The output is converted to GP format under the original file name, with
                    // renaming off until a collision decides otherwise.
                    FileCopyAutoConvert autoConvert = new FileCopyAutoConvert(new FolderReference(restoreFolder.TargetPath, restoreFolder.MyFolderType), workItem);
                    autoConvert.ConvertFormat = AudioFormat.GP;
                    autoConvert.AutoRename = false;
                    autoConvert.NewName = Path.GetFileName(workItem.OriginalLocation);

                    // Read once the target folder, format and name are set; the path is used both
                    // for the collision check and later for the management XML.
                    string outputPath = autoConvert.OutputPath;
                    bool isCanceled = false;
                    // A name collision is resolved in one of three ways: a yes/no question for the
                    // recycle box, silent renaming when the option is automatic, or the
                    // rename/overwrite dialog otherwise.
                    if (File.Exists(outputPath))
                    {
                        // ゴミ箱の場合は自動リネームは必ず別名保存を選択されるため、処理しない
                        if (folder.MyFolderType == FolderType.RecycleBox)
                        {
                            // Yes keeps AutoRename false, which overwrites the existing file; No
                            // cancels just this item.
                            if (MessageBox.Show(string.Format(Glossary.GetString(StringId.Str_W_1333), Path.GetFileName(outputPath)), Glossary.GetStringTrimAccesskey(StringId.Str_W_1671), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                autoConvert.AutoRename = false;
                            }
                            else
                            {
                                isCanceled = true;
                            }
                        }
                        // オプション画面のリネーム設定が自動ならOK
                        else if (isAutoRename)
                        {
                            // With the option set to automatic, the copy takes a new name without
                            // asking.
                            autoConvert.AutoRename = true;
                        }
                        // 手動の場合
                        else
                        {
                            // 確認ダイアログを表示する
                            PromptFileRenameOverwite prompt = new PromptFileRenameOverwite(Path.GetFileName(outputPath));
                            // The dialog is modal. Only AutoRename and Overwrite proceed; any
                            // other result, such as closing the dialog, cancels this item.
                            prompt.ShowDialog();

                            if (prompt.SelectedAction == PromptFileRenameOverwite.SelectAction.AutoRename)
                            {
                                autoConvert.AutoRename = true;
                            }
                            else if (prompt.SelectedAction == PromptFileRenameOverwite.SelectAction.Overwrite)
                            {
                                autoConvert.AutoRename = false;
                            }
                            else
                            {
                                isCanceled = true;
                            }
                        }
                    }

                    // A cancelled item resumes the destination watch and is skipped without an
                    // error entry.
                    if (isCanceled)
                    {
                        restoreFolder.ResumeWatch();
                        continue;
                    }

                    // Given the source types accepted above, only a Backup source passes true;
                    // recycle box, e-mail and FTP sources pass false.
                    bool isMovedFile = folder.MyFolderType == FolderType.RecycleBox || folder.MyFolderType == FolderType.DictationEmail || folder.MyFolderType == FolderType.DictationFTP ? false : true;
                    WorkItemProperties newWorkItem = null;
                    WorkItemProperties deleteWorkItem = null;
                    // Execute returns the item created at the destination and, when an existing
                    // item was replaced, the one to remove. A failed copy is skipped without an
                    // error entry.
                    if (autoConvert.Execute(isMovedFile, out newWorkItem, out deleteWorkItem) != ResultCode.Success)
                    {
                        restoreFolder.ResumeWatch();
                        continue;
                    }

                    // Recorded only after a successful copy, with both the source and the
                    // destination folder.
                    FileOperation.Instance.Processor.OperationLog.ItemRestored(workItem, folder, restoreFolder);

                    // Recycle-box restores also get a Recover history entry and a reset workflow
                    // state, which are written to the management XML.
                    if (folder.MyFolderType == FolderType.RecycleBox)
                    {
                        // 編集履歴を設定（リストア）
                        EditJobHistory editHistory = new EditJobHistory();
                        // The entry records the local machine and user as the editor, with the
                        // current local time.
                        editHistory.Category = EditJobHistory.HistoryKind.FileOperation;
                        editHistory.Kind = EditJobHistory.JobKind.Recover;
                        editHistory.EditDate = DateTime.Now;
                        editHistory.Editor = new UserInfo(System.Environment.MachineName, System.Environment.UserName);
                        editHistory.AdditionalValue = "";
                        // Items that have never been edited may have no history queue yet, so one
                        // is created before enqueueing.
                        if (newWorkItem.EditHistory == null)
                        {
                            newWorkItem.EditHistory = new Queue<EditJobHistory>();
                        }
                        newWorkItem.EditHistory.Enqueue(editHistory);

                        // For example, a restore into RecordingTray of an item with
                        // RecognitionDone set gives Authorized and NeedAdaptation; into any other
                        // folder without recognition it gives Inprogress and NotStarted0.
                        DictationStatus status = restoreFolder.MyFolderType == FolderType.RecordingTray ? DictationStatus.Authorized : DictationStatus.Inprogress;
                        DictationProcess process = newWorkItem.RecognitionDone ? DictationProcess.NeedAdaptation : DictationProcess.NotStarted0;
                        FileOperationUtilities.ChangeDictationProcessStatus(newWorkItem, process, status, true, false);

                        // The XML is locked for the load, edit and save and unlocked afterwards.
                        // If loading fails nothing is saved and WCS is not updated, though
                        // newWorkItem has already been changed in memory.
                        DictationXMLLib.DictationXML dictationXML = new DictationXML(outputPath, newWorkItem.ObjectKind);
                        dictationXML.Lock();
                        if (dictationXML.LoadFromManageFile())
                        {
                            dictationXML.DictationProcess = newWorkItem.DictationProcess;
                            dictationXML.DictationStatus = newWorkItem.DictationStatus;
                            dictationXML.EditHistory = newWorkItem.EditHistory;
                            dictationXML.ValidateDictationXML(nameof(RestoreItems));
                            dictationXML.Save(newWorkItem);
                            // Called only after a successful save, with the new file name and the
                            // state just written.
                            FileOperationUtilities.WCSChangeProcessStatus(workItem.FolderPath, newWorkItem.FileName, newWorkItem.DictationProcess, newWorkItem.DictationStatus);
                        }
                        dictationXML.Unlock();
                    }

                    // Runs after the recycle-box block, so adaptation data restored from the
                    // recycle box is written twice and ends as Inprogress with WaitingForInput.
                    if (restoreFolder.MyFolderType == FolderType.Adaptation)
                    {
                        Logging.Info(CLASSNAME, nameof(RestoreItems), "対象はAdaptationフォルダ");

                        // Adaptationフォルダは入力待ちに変更する
                        newWorkItem.DictationStatus = DictationStatus.Inprogress;
                        newWorkItem.DictationProcess = DictationProcess.WaitingForInput;
                        // The status is set on the item directly and again through the helper, so
                        // both the cached item and its process state hold WaitingForInput.
                        FileOperationUtilities.ChangeDictationProcessStatus(newWorkItem, newWorkItem.DictationProcess, newWorkItem.DictationStatus, true, false);
                        // Same lock, load, save and unlock sequence as above, persisting the
                        // waiting-for-input state.
                        DictationXMLLib.DictationXML dictationXML = new DictationXML(outputPath, newWorkItem.ObjectKind);
                        dictationXML.Lock();
                        if (dictationXML.LoadFromManageFile())
                        {
                            dictationXML.DictationProcess = newWorkItem.DictationProcess;
                            dictationXML.DictationStatus = newWorkItem.DictationStatus;
                            dictationXML.EditHistory = newWorkItem.EditHistory;
                            dictationXML.ValidateDictationXML(nameof(RestoreItems));
                            dictationXML.Save(newWorkItem);
                            FileOperationUtilities.WCSChangeProcessStatus(workItem.FolderPath, newWorkItem.FileName, newWorkItem.DictationProcess, newWorkItem.DictationStatus);
                        }
                        dictationXML.Unlock();

                    }

                    // リストアしたアイテムを格納する
                    lock (restoreFolder.workItemSync)
                    {
                        // Under the destination's item lock, the replaced item is removed before
                        // the new one is added, so the cache ends with one entry for the output
                        // file.
                        if (deleteWorkItem != null)
                        {
                            restoreFolder.DeleteItem(deleteWorkItem, Folder.EventType.Innner);
                        }
                        // Innner marks the change as made by this process rather than one picked
                        // up from the file system.
                        restoreFolder.AddItem(newWorkItem, Folder.EventType.Innner);
                    }

                    // ゴミ箱の情報を更新する
                    if (folder.MyFolderType == FolderType.RecycleBox)
                    {
                        // Only the recycle box drops the restored item from its own cache; Backup,
                        // FTP and e-mail sources keep theirs here.
                        lock (folder.workItemSync)
                        {
                            folder.DeleteItem(workItem, Folder.EventType.Innner);

                            // その他リストアされたゴミ箱のアイテムを参照しているファイルがあれば更新する
                            this.UpdateLinkedItemTargetFile(workItem, newWorkItem.FilePath, out _);
                        }
                    }

                    // Marked only after a successful restore; resuming the destination watch
                    // closes the suspend made before the copy.
                    sync = true;
                    restoreFolder.ResumeWatch();
                }

                // 自ノードのファイル更新を有効にする
                folder.ResumeWatch();
            }

            // 他ノードに変更を通知する
            if (sync)
            {
                // Sent once per call, after PCFolderRootSync is released, and only if at least one
                // item was restored.
                SyncNotify syncProcess = new SyncNotify();
                syncProcess.ChangedItemNotice();
            }

            // エラーとなったファイルがある場合は、メッセージボックスを表示する
            ShowErrorItemList(errorList, ResultCode.CannotOperate);

            // Success is returned even when items failed, were skipped or were cancelled; per-item
            // outcomes reach the user only through the error list shown above.
            return ResultCode.Success;
        }

        /// <summary>
        /// 文書アイテムのリストア処理
        /// </summary>
        /// <remarks>ログオン中に使うことはない</remarks>
        /// <param name="parentFolder"></param>
        /// <param name="documentList"></param>
        /// <param name="started"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
       public ResultCode RestoreItemsForDocuments(FolderReference parentFolder,
            List<DocumentReference> documentList,
            DateTime started, out CommandSpecification commandSpec)
        {
            // Like RestoreItems, this runs synchronously, so commandSpec always stays null.
            commandSpec = null;

            // 引数チェック
            if (parentFolder == null || documentList == null)
            {
                Logging.Error(CLASSNAME, nameof(RestoreItemsForDocuments), ResultCode.InvalidParameter.ToString());
                return ResultCode.InvalidParameter;
            }
            // Only document e-mail and document FTP sources are accepted; dictation holding
            // folders go through RestoreItems.
            if (parentFolder.FolderType != FolderType.DocumentEMail && parentFolder.FolderType != FolderType.DocumentFTP)
            {
                Logging.Error(CLASSNAME, nameof(RestoreItemsForDocuments), ResultCode.NotSupportedFolder.ToString());
                return ResultCode.NotSupportedFolder;
            }


            Logging.Info(CLASSNAME, nameof(RestoreItemsForDocuments), Logging.Args(Logging.Str(parentFolder.TargetPath),
                documentList, started));

            // Set after any successful restore so other nodes are notified once, outside the lock.
            bool sync = false;

            // Failures are gathered per item and shown together after the loop.
            List<CommandProc.ERROR_WORKITEM> errorList = new List<CommandProc.ERROR_WORKITEM>();

            // PCフォルダ操作の排他制御
            lock (FileOperation.Instance.Processor.PCFolderRootSync)
            {
                // The whole loop holds PCFolderRootSync, including the rename dialog; returning
                // here happens before any watch is suspended.
                Folder folder = GetFolder(parentFolder.IDString);
                if (folder == null || folder.WorkItems == null)
                {
                    Logging.Error(CLASSNAME, nameof(RestoreItemsForDocuments),
                        "Get source folder:" + Logging.Str(parentFolder.TargetPath));
                    return ResultCode.UnexpectedError;
                }

                // 自ノードのファイル更新を抑止する
                folder.SuspendWatch();

                // Unlike RestoreItems, there is no recycle-box case, so the rename option always
                // applies.
                bool isAutoRename = false;
                CfgWfGeneral cfgWfGeneral = null;
                MyOptionmanager.GetCfgWfGeneral(out cfgWfGeneral);

                if (cfgWfGeneral != null)
                {
                    isAutoRename = cfgWfGeneral.uiResolveFilename == 1 ? true : false;
                }

                foreach (DocumentReference document in documentList)
                {
                    // Items that are uncached or have no original location are skipped with a
                    // warning only and are not reported to the user.
                    WorkItemProperties workItem = GetWorkItemPropertiesFromCache(folder, document.FilePath);

                    if (workItem == null || string.IsNullOrEmpty(workItem.OriginalLocation))
                    {
                        Logging.Warn(CLASSNAME, nameof(RestoreItemsForDocuments), "No OriginalLocation.");
                        continue;
                    }

                    // Documents have no adaptation case; the destination is always the registered
                    // folder of the original directory.
                    Folder folderOriginalLocation = GetFolder(Path.GetDirectoryName(workItem.OriginalLocation));

                    if (folderOriginalLocation == null)
                    {
                        Logging.Warn(CLASSNAME, nameof(RestoreItemsForDocuments),
                            "Get dest folder :" + Path.GetDirectoryName(workItem.OriginalLocation));
                        AddErrorItemList(ref errorList, workItem, ResultCode.FailToConnectServer);
                        continue;
                    }

                    // Device folders are rejected as destinations, as in RestoreItems.
                    if (folderOriginalLocation is DeviceFolder)
                    {
                        Logging.Warn(CLASSNAME, nameof(RestoreItemsForDocuments),
                            "Dest folder is Device. :" + Path.GetDirectoryName(workItem.OriginalLocation));
                        AddErrorItemList(ref errorList, workItem, ResultCode.FailToConnectServer);
                        continue;
                    }

                    // The check uses the original directory path itself rather than the folder's
                    // TargetPath.
                    if (!Directory.Exists(Path.GetDirectoryName(workItem.OriginalLocation)))
                    {
                        Logging.Warn(CLASSNAME, nameof(RestoreItemsForDocuments),
                            "Dest folder is not exists. :" + Path.GetDirectoryName(workItem.OriginalLocation));
                        AddErrorItemList(ref errorList, workItem, ResultCode.FailToConnectServer);
                        continue;
                    }

                    // ゴミ箱に残す
                    folderOriginalLocation.SuspendWatch();
                    // The destination watch is now suspended, and each exit from the iteration
                    // below resumes it. The copy keeps the original file name and starts with
                    // renaming off.
                    FileCopyAutoConvert autoConvert = new FileCopyAutoConvert(new FolderReference(folderOriginalLocation.TargetPath, folderOriginalLocation.MyFolderType), workItem);
                    autoConvert.ConvertFormat = AudioFormat.GP;
                    autoConvert.AutoRename = false;
                    autoConvert.NewName = Path.GetFileName(workItem.OriginalLocation);

                    // Computed from the settings above; only used here to detect an existing file
                    // at the destination.
                    string outputPath = autoConvert.OutputPath;
                    bool isCanceled = false;
                    // A collision is renamed silently when the option is automatic; otherwise the
                    // user chooses between renaming, overwriting and cancelling.
                    if (File.Exists(outputPath))
                    {
                        // オプション画面のリネーム設定が自動ならOK
                        if (isAutoRename)
                        {
                            autoConvert.AutoRename = true;
                        }
                        // 手動の場合
                        else
                        {
                            // 確認ダイアログを表示する
                            PromptFileRenameOverwite prompt = new PromptFileRenameOverwite(Path.GetFileName(outputPath));
                            // Any result other than AutoRename or Overwrite, including closing the
                            // dialog, cancels this document.
                            prompt.ShowDialog();

                            if (prompt.SelectedAction == PromptFileRenameOverwite.SelectAction.AutoRename)
                            {
                                autoConvert.AutoRename = true;
                            }
                            else if (prompt.SelectedAction == PromptFileRenameOverwite.SelectAction.Overwrite)
                            {
                                autoConvert.AutoRename = false;
                            }
                            else
                            {
                                isCanceled = true;
                            }
                        }
                    }

                    // Cancelling resumes the destination watch and moves on without an error
                    // entry.
                    if (isCanceled)
                    {
                        folderOriginalLocation.ResumeWatch();
                        continue;
                    }

                    // Since only DocumentEMail and DocumentFTP pass the check at the top, this is
                    // always false here.
                    bool isMovedFile = folder.MyFolderType == FolderType.DocumentEMail || folder.MyFolderType == FolderType.DocumentFTP ? false : true;
                    WorkItemProperties newWorkItem = null;
                    WorkItemProperties deleteWorkItem = null;
                    // A failed copy resumes the watch and skips the document without adding it to
                    // errorList.
                    if (autoConvert.Execute(isMovedFile, out newWorkItem, out deleteWorkItem) != ResultCode.Success)
                    {
                        folderOriginalLocation.ResumeWatch();
                        continue;
                    }

                    // Logged only after a successful copy; there is no history or status update
                    // for documents.
                    FileOperation.Instance.Processor.OperationLog.ItemRestored(workItem, folder, folderOriginalLocation);

                    // リストアしたアイテムを格納する
                    lock (folderOriginalLocation.workItemSync)
                    {
                        // Under the destination's item lock, a replaced item is removed first,
                        // then the new item is added with the Innner event type.
                        if (deleteWorkItem != null)
                        {
                            folderOriginalLocation.DeleteItem(deleteWorkItem, Folder.EventType.Innner);
                        }
                        folderOriginalLocation.AddItem(newWorkItem, Folder.EventType.Innner);
                    }

                    // The source folder's cache is not changed for documents; only the destination
                    // gains the item.
                    sync = true;
                    folderOriginalLocation.ResumeWatch();
                }

                // 自ノードのファイル更新を有効にする
                folder.ResumeWatch();
            }

            // 他ノードに変更を通知する
            if (sync)
            {
                // One change notice per call, after the lock is released, only if something was
                // restored.
                SyncNotify syncProcess = new SyncNotify();
                syncProcess.ChangedItemNotice();
            }

            // エラーとなったファイルがある場合は、メッセージボックスを表示する
            ShowErrorItemList(errorList, ResultCode.CannotOperate);

            // Always Success once the folder is found; individual failures were reported through
            // the error list.
            return ResultCode.Success;
        }
        
        /// <summary>
        /// 音声認識優先度一括設定
        /// </summary>
        /// <param name="dictationList"></param>
        /// <param name="started"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode BackgroundVRItems(List<VoiceRecognitionItem> dictationList, DateTime started, out CommandSpecification commandSpec)
        {
            // On an early return the caller gets a null spec; it is created only after the busy
            // check.
            commandSpec = null;

            // 引数チェック
            if (dictationList == null)
            {
                // Unlike UploadItems, invalid input and the busy state are returned without
                // logging.
                return ResultCode.InvalidParameter;
            }


            // 処理中の場合
            if (IsWorking(AsyncCommand.StartBackgroundVR))
            {
                // At most one StartBackgroundVR command is started while IsWorking reports one
                // active.
                return ResultCode.CannotOperate;
            }

            List<CommandProc.ERROR_WORKITEM> errorList = new List<CommandProc.ERROR_WORKITEM>();
            // 実行情報
            commandSpec = new CommandSpecification(false, AsyncCommand.StartBackgroundVR);

            // The recognition items are passed to the command by reference.
            DNSDictationParam param = new DNSDictationParam();
            param.DictationList = dictationList;

            BackgroundVRCommand command = new BackgroundVRCommand(started);
            // Started with false as its second argument. On failure nothing is registered, though
            // commandSpec is already set.
            if (command.Start(param, false) == false)
            {
                return ResultCode.AsyncCommandError;
            }
            // Registered under StartBackgroundVR, the key that StopBackgroundVRItems and
            // NotifyVRManagerCleanUpFinish search for.
            lock (workingCommandSync)
            {
                // 非同期コマンドに格納する
                workingCommand.Add(command, AsyncCommand.StartBackgroundVR);

            }

            // Means only that the background job was started.
            return ResultCode.Success;
        }

        /// <summary>
        /// 音声認識優先度一括設定バックグラウンド処理中止
        /// </summary>
        /// <returns></returns>
        public ResultCode StopBackgroundVRItems()
        {
            // The lock keeps commands from being added while workingCommand is enumerated. Entries
            // are matched by their kind value, and the cast guards against a different command
            // object under that kind.
            lock (workingCommandSync)
            {
                try
                {
                    if (workingCommand != null)
                    {
                        foreach (var key in workingCommand)
                        {
                            // 音声認識優先度一括設定バックグラウンド処理中止処理
                            if (key.Value == AsyncCommand.StartBackgroundVR)
                            {
                                BackgroundVRCommand value = key.Key as BackgroundVRCommand;

                                if (value != null)
                                {
                                    // Cancellation is only requested; the entry stays registered
                                    // here, and no wait for the command to stop is made.
                                    value.Cancel();
                                }
                            }
                        }
                    }
                }
                // exceptionは握りつぶす
                catch (Exception ex)
                {
                    // An exception from enumerating or from Cancel ends the loop, so later entries
                    // are not cancelled; it is logged under the Terminate method name.
                    Logging.Error(CLASSNAME, nameof(Terminate), string.Empty, ex);
                }
            }

            // Returns Success even when no background recognition command was registered.
            return ResultCode.Success;
        }
        /// <summary>
        /// 音声認識優先度一括設定バックグランド処理完了の通知
        /// </summary>
        /// <returns></returns>
        public ResultCode NotifyVRManagerCleanUpFinish()
        {
            // Forwards the clean-up-finished signal to every registered StartBackgroundVR command,
            // under the same lock its start and stop paths use.
            lock (workingCommandSync)
            {
                try
                {
                    if (workingCommand != null)
                    {
                        foreach (var key in workingCommand)
                        {
                            // 音声認識優先度一括設定バックグラウンド処理完了の通知
                            if (key.Value == AsyncCommand.StartBackgroundVR)
                            {
                                BackgroundVRCommand value = key.Key as BackgroundVRCommand;

                                if (value != null)
                                {
                                    // Each matching command gets the signal; other command kinds
                                    // are ignored.
                                    value.NotifyVRManagerCleanUpFinish();
                                }
                            }
                        }
                    }
                }
                // exceptionは握りつぶす
                catch (Exception ex)
                {
                    // Exceptions are logged and swallowed, so a failure on one command leaves
                    // later ones unsignalled.
                    Logging.Error(MethodInfo.GetCurrentMethod(), nameof(Terminate), string.Empty, ex);
                }
            }

            // Success is returned whether or not any command received the signal.
            return ResultCode.Success;
        }

        /// <summary>
        /// 音響学習バックグラウンド処理中止
        /// </summary>
        /// <returns></returns>
        public ResultCode StopAcousticcAdaptItems()
        {
            // Cancels every command registered under StartAcoAdaptation, as registered by
            // AcoAdaptationItems.
            lock (workingCommandSync)
            {
                try
                {
                    if (workingCommand != null)
                    {
                        foreach (var key in workingCommand)
                        {
                            // 音響学習バックグラウンド処理中止処理
                            if (key.Value == AsyncCommand.StartAcoAdaptation)
                            {
                                // The cast skips entries under this kind that are not acoustic
                                // adaptation commands.
                                AcoAdaptationCommand value = key.Key as AcoAdaptationCommand;

                                if (value != null)
                                {
                                    value.Cancel();
                                }
                            }
                        }
                    }
                }
                // exceptionは握りつぶす
                catch (Exception ex)
                {
                    // Exceptions stop the loop and are logged under the Terminate name; the method
                    // still reports Success.
                    Logging.Error(CLASSNAME, nameof(Terminate), string.Empty, ex);
                }
            }

            return ResultCode.Success;
        }

        

        /// <summary>
        /// 音声認識認識語句登録バックグランド完了
        /// </summary>
        /// <returns></returns>
        public ResultCode NotifyVRManagerCleanUpFinishForVocAdaptation()
        {
            // Signals clean-up completion to the vocabulary adaptation commands registered by
            // VocAdaptationItems.
            lock (workingCommandSync)
            {
                try
                {
                    if (workingCommand != null)
                    {
                        foreach (var key in workingCommand)
                        {
                            // 音声認識語句登録バックグラウンド処理完了の通知
                            if (key.Value == AsyncCommand.StartVocAdaptation)
                            {
                                VocAdaptationCommand value = key.Key as VocAdaptationCommand;

                                if (value != null)
                                {
                                    // Only entries of kind StartVocAdaptation that really are
                                    // VocAdaptationCommand objects are signalled.
                                    value.NotifyVRManagerCleanUpFinish();
                                }
                            }
                        }
                    }
                }
                // exceptionは握りつぶす
                catch (Exception ex)
                {
                    // Errors are logged and not rethrown, so the caller always receives Success.
                    Logging.Error(MethodInfo.GetCurrentMethod(), nameof(Terminate), string.Empty, ex);
                }
            }

            return ResultCode.Success;
        }
        /// <summary>
        /// 音声認識語句登録優先度一括設定バックグラウンド処理中止
        /// </summary>
        /// <returns></returns>
        public ResultCode StopVocAdaptItems()
        {
            // Requests cancellation of every registered vocabulary adaptation command under
            // workingCommandSync.
            lock (workingCommandSync)
            {
                try
                {
                    if (workingCommand != null)
                    {
                        foreach (var key in workingCommand)
                        {
                            // 音声認識語句登録バックグラウンド処理中止処理
                            if (key.Value == AsyncCommand.StartVocAdaptation)
                            {
                                VocAdaptationCommand value = key.Key as VocAdaptationCommand;

                                if (value != null)
                                {
                                    // This only asks the command to stop; its registration in
                                    // workingCommand is not removed here.
                                    value.Cancel();
                                }
                            }
                        }
                    }
                }
                // exceptionは握りつぶす
                catch (Exception ex)
                {
                    // A thrown exception ends the scan early and is logged rather than returned.
                    Logging.Error(CLASSNAME, nameof(Terminate), string.Empty, ex);
                }
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// 音響学習バックグランド処理完了の通知
        /// </summary>
        /// <returns></returns>
        public ResultCode NotifyVRManagerCleanUpFinishForAcoAdaptation()
        {
            // Signals clean-up completion to registered acoustic adaptation commands, the
            // counterpart to StopAcousticcAdaptItems.
            lock (workingCommandSync)
            {
                try
                {
                    if (workingCommand != null)
                    {
                        foreach (var key in workingCommand)
                        {
                            // 音響学習バックグラウンド処理完了の通知
                            if (key.Value == AsyncCommand.StartAcoAdaptation)
                            {
                                AcoAdaptationCommand value = key.Key as AcoAdaptationCommand;

                                if (value != null)
                                {
                                    // Each matching command is signalled once per call; calling
                                    // again signals them again.
                                    value.NotifyVRManagerCleanUpFinish();
                                }
                            }
                        }
                    }
                }
                // exceptionは握りつぶす
                catch (Exception ex)
                {
                    // Exceptions are swallowed after logging, so Success does not prove every
                    // command was signalled.
                    Logging.Error(MethodInfo.GetCurrentMethod(), nameof(Terminate), string.Empty, ex);
                }
            }

            return ResultCode.Success;
        }


        /// <summary>
        /// 単語集登録バックグラウンド処理中止
        /// </summary>
        /// <returns></returns>
        public ResultCode StopVocExtensionItems()
        {
            // Cancels every command registered under StartVocExtention, as started by
            // VocExtentionItems.
            lock (workingCommandSync)
            {
                try
                {
                    if (workingCommand != null)
                    {
                        foreach (var key in workingCommand)
                        {
                            // 単語集登録バックグラウンド処理中止処理
                            if (key.Value == AsyncCommand.StartVocExtention)
                            {
                                VocExtentionCommand value = key.Key as VocExtentionCommand;

                                if (value != null)
                                {
                                    // Only objects of VocExtentionCommand type are cancelled;
                                    // anything else under that kind is skipped.
                                    value.Cancel();
                                }
                            }
                        }
                    }
                }
                // exceptionは握りつぶす
                catch (Exception ex)
                {
                    // Exceptions end the loop and are logged; the method still returns Success.
                    Logging.Error(CLASSNAME, nameof(Terminate), string.Empty, ex);
                }
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// 音響学習
        /// </summary>
        /// <param name="dictationList"></param>
        /// <param name="started"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode AcoAdaptationItems(List<AdaptationItem> dictationList, DateTime started, out CommandSpecification commandSpec)
        {
            // The spec stays null unless the command passes the checks below.
            commandSpec = null;

            // 引数チェック
            if (dictationList == null)
            {
                return ResultCode.InvalidParameter;
            }


            // 処理中の場合
            if (IsWorking(AsyncCommand.StartBackgroundVR))
            {
                // Acoustic adaptation is refused while a StartBackgroundVR command is reported
                // working.
                return ResultCode.CannotOperate;
            }

            List<CommandProc.ERROR_WORKITEM> errorList = new List<CommandProc.ERROR_WORKITEM>();
            // 実行情報
            commandSpec = new CommandSpecification(false, AsyncCommand.StartAcoAdaptation);

            // AdaptationParam is shared with VocAdaptationItems; only the command type and
            // registered kind differ.
            AdaptationParam param = new AdaptationParam();
            param.DictationList = dictationList;

            AcoAdaptationCommand command = new AcoAdaptationCommand(started);
            // A failed start is not registered, so the stop and notify methods for this kind will
            // not find it.
            if (command.Start(param, false) == false)
            {
                return ResultCode.AsyncCommandError;
            }
            // Registered as StartAcoAdaptation for StopAcousticcAdaptItems and
            // NotifyVRManagerCleanUpFinishForAcoAdaptation to find.
            lock (workingCommandSync)
            {
                // 非同期コマンドに格納する
                workingCommand.Add(command, AsyncCommand.StartAcoAdaptation);

            }

            // Success means the background job was started, not completed.
            return ResultCode.Success;
        }

        /// <summary>
        /// 音声認識語句登録優先度一括設定
        /// </summary>
        /// <param name="dictationList"></param>
        /// <param name="started"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode VocAdaptationItems(List<AdaptationItem> dictationList, DateTime started, out CommandSpecification commandSpec)
        {
            // commandSpec is only created once the list and the busy check pass.
            commandSpec = null;

            // 引数チェック
            if (dictationList == null)
            {
                return ResultCode.InvalidParameter;
            }


            // 処理中の場合
            if (IsWorking(AsyncCommand.StartVocAdaptation))
            {
                // Only one StartVocAdaptation command may be active at a time.
                return ResultCode.CannotOperate;
            }

            List<CommandProc.ERROR_WORKITEM> errorList = new List<CommandProc.ERROR_WORKITEM>();
            // 実行情報
            commandSpec = new CommandSpecification(false, AsyncCommand.StartVocAdaptation);

            // Uses the same parameter type as acoustic adaptation, filled with the same item list.
            AdaptationParam param = new AdaptationParam();
            param.DictationList = dictationList;

            VocAdaptationCommand command = new VocAdaptationCommand(started);
            // If the start fails, the command is not registered and AsyncCommandError is returned
            // with the spec already set.
            if (command.Start(param, false) == false)
            {
                return ResultCode.AsyncCommandError;
            }
            // Stored under StartVocAdaptation so StopVocAdaptItems can cancel it and the clean-up
            // notice can reach it.
            lock (workingCommandSync)
            {
                // 非同期コマンドに格納する
                workingCommand.Add(command, AsyncCommand.StartVocAdaptation);

            }

            // Returned as soon as the background command has been started and registered.
            return ResultCode.Success;
        }


        /// <summary>
        /// 音声認識単語集
        /// </summary>
        /// <param name="wordList"></param>
        /// <param name="started"></param>
        /// <param name="commandSpec"></param>
        /// <returns></returns>
        public ResultCode VocExtentionItems(List<vocAdaptWord> wordList, DateTime started, out CommandSpecification commandSpec)
        {
            // The word list is the only input; null returns InvalidParameter with no spec.
            commandSpec = null;

            // 引数チェック
            if (wordList == null)
            {
                return ResultCode.InvalidParameter;
            }


            // 処理中の場合
            if (IsWorking(AsyncCommand.StartVocExtention))
            {
                // A second vocabulary extension request is refused while one is reported working.
                return ResultCode.CannotOperate;
            }

            List<CommandProc.ERROR_WORKITEM> errorList = new List<CommandProc.ERROR_WORKITEM>();
            // 実行情報
            commandSpec = new CommandSpecification(false, AsyncCommand.StartVocExtention);

            // The word list is passed to the command as-is, by reference.
            DNSVocExtParm param = new DNSVocExtParm();
            param.WordList = wordList;

            VocExtentionCommand command = new VocExtentionCommand(started);
            // Started with false as its second argument, like the other recognition commands.
            if (command.Start(param, false) == false)
            {
                return ResultCode.AsyncCommandError;
            }
            // Registered under StartVocExtention, the kind that StopVocExtensionItems looks for.
            lock (workingCommandSync)
            {
                // 非同期コマンドに格納する
                workingCommand.Add(command, AsyncCommand.StartVocExtention);

            }

            // Success reports only that the word-list job was started and registered.
            return ResultCode.Success;
        }


        #endregion パブリック メソッド
    }
}
