/*
 * Validates requests from the caller and starts asynchronous jobs that split, join, encrypt,
 * decrypt and download dictation files. It also walks a configured folder tree to encrypt every
 * work item in it. Each entry point follows the same path. It rejects null arguments, virtual
 * folders other than the transcriptionist tray, and device folders. It then runs per-item checks
 * and confirmation dialogs, refuses when IsWorking reports a job of that kind, fills a parameter
 * object and starts the matching command. A started command is added to the shared workingCommand
 * table under the workingCommandSync lock, together with its command kind.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text;
using OptionManagement;
using Logging = DSS.FileOperationLib.Log.Logging;
using DSS.FileOperationLib.CommandProc;
using DSS.FileOperationLib.CommandParams;
using DSS.CommonGUILib;
using System.Windows.Forms;
using DSS.DictationLib;
using DSS.GUIResourceLib;
using DSS.FolderLib;

namespace DSS.FileOperationLib
{
    internal partial class FileOperationProcessor
    {
        /// <summary>
        /// Starts an asynchronous split of one dictation at splitPosition into the two names queued
        /// in fileNames, in the given audioFormat. Returns SCP_OK once the job is running and
        /// E_ABORT when the user cancels a dialog. Returns E_INVALIDARG or E_INVALID_PARAM for bad
        /// arguments and E_FAIL for a rejected folder, failed validation or a split already
        /// running. Returns E_ERROR when the command cannot start.
        /// </summary>
        internal ResultCode SplitItems(FolderReference parentFolder, DictationReference targetDictation, Queue<string> fileNames, int splitPosition, AudioFormat audioFormat, DateTime started, out CommandSpecification commandSpec)
        {
            commandSpec = null;

            // Only the reference arguments are checked here; splitPosition and audioFormat are
            // passed to the job unchecked.
            if (parentFolder == null || targetDictation == null || fileNames == null)
            {
                Logging.Error(CLASSNAME, "SplitItems", ResultCode.E_INVALIDARG.ToString());
                return ResultCode.E_INVALIDARG;
            }

            // Of the virtual folder types, only the transcriptionist tray is allowed through.
            if (this.IsVirtualFolder(parentFolder.FolderType) && parentFolder.FolderType != FolderType.TranscriptionistTray)
            {
                Logging.Error(CLASSNAME, "SplitItems", msgVirtualFolder);
                return ResultCode.E_FAIL;
            }

            // The dictation's own FolderPath decides the device check, not the path of
            // parentFolder.
            if (IsDeviceFolder(targetDictation.FolderPath))
            {
                Logging.Error(CLASSNAME, "SplitItems", "DeviceFile");
                return ResultCode.E_FAIL;
            }

            //指定の口述を最新の状態に更新する。
            this.GetLatestDictation(ref targetDictation);

            //コマンド実行の事前確認
            ResultCode result = ValidateExecuteCommand.ValidateCommnad(targetDictation, parentFolder, MainCommand.Split, MyModuleType);
            // Validation runs on the refreshed reference. On failure the specific code is reported
            // once through NotifySyncCommandError as a one-item error list, and the method returns
            // E_FAIL.
            if (result != ResultCode.SCP_OK)
            {
                //エラーメッセージを表示する。
                List<ERROR_WORKITEM> errorList = new List<ERROR_WORKITEM>();
                ERROR_WORKITEM errorWorkItem = new ERROR_WORKITEM();
                errorWorkItem.item = targetDictation;
                errorWorkItem.code = result;
                errorList.Add(errorWorkItem);
                this.NotifySyncCommandError(ResultCode.E_FAIL, errorList);

                return ResultCode.E_FAIL; //すでにユーザーへの通知を行っているので該当の文字列は表示しないようにE_FAIL（-99992）とする
            }

            //確認メッセージの表示

            //再生中、Checking、TranscriptionReturned時は「再生中です」、「Checking中です」、「他者へ差し戻し中です」と警告し、続けるか確認する。//
            if (ValidateExecuteCommand.IsShowDialogOfUnacceptableStatus(targetDictation, parentFolder, MainCommand.Split, MyModuleType))
            {
                // The warning is formatted with the file name and the current status, followed by
                // a newline and the continue prompt. Cancel returns before any status is changed.
                string msg1 = string.Format(Glossary.GetString(ResourceID.Err_Work_item_Unacceptable_Status_MESSAGE), targetDictation.FileName, targetDictation.DictationStatus);
                StringBuilder sb = new StringBuilder();
                sb.Append(msg1);
                sb.Append("\n");
                sb.Append(Glossary.GetString(ResourceID.Err_Work_item_Unacceptable_Status_Continue_MESSAGE));
                if (MessageBox.Show(sb.ToString(), Glossary.GetString(ResourceID.DSSProductNameEN), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                {
                    return ResultCode.E_ABORT;
                }

                //Validate(CheckPointを通過した場合にはステータスを指定のものに変更する)
                CommandSpecification spec;
                // After OK the dictation is moved to Checkout through the Validate process, and
                // the returned spec is discarded. This change is made before the file-name count
                // and busy checks below, so it has already happened if either of them returns
                // early.
                ChangeDictationProcessStatus(targetDictation, DictationProcess.Validate, DictationStatus.Checkout, out spec);//	Status = CheckOut
            }
            //他人の口述の場合には、「他のタイピストの口述ファイルです。続行しますか？」と確認し続行するならばダウンロードする。//
            if (ValidateExecuteCommand.IsShowDialogOfOthersTranscription(targetDictation, parentFolder, MainCommand.Split, MyModuleType))
            {
                // The warning is filled with the file name and the typist ID. No aborts, and Yes
                // continues with the same reference.
                if (MessageBox.Show(string.Format(Glossary.GetString(ResourceID.Warning_Work_item_Not_own_error_MESSAGE), targetDictation.FileName, targetDictation.TypistID), Glossary.GetString(ResourceID.DSSProductNameEN), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                {
                    return ResultCode.E_ABORT;
                }
            }

            // Exactly two output names are required, one per part. For example, a queue holding
            // three names returns E_INVALID_PARAM after the dialogs have already been shown.
            if(fileNames.Count != 2)
            {
                Logging.Error(CLASSNAME, "SplitItems", ResultCode.E_INVALID_PARAM.ToString());
                return ResultCode.E_INVALID_PARAM;
            }

            // The busy check uses the fixed SplitDictation kind, so a split of any dictation
            // already in progress blocks this one.
            if (this.IsWorking(AsyncCommand.SplitDictation))
            {
                Logging.Warn(CLASSNAME, "SplitItems", msgWorking);
                return ResultCode.E_FAIL;
            }
            Logging.Info(CLASSNAME, "SplitItems", Logging.Args(Logging.Str(parentFolder.TargetPath), targetDictation.FileName, fileNames, splitPosition, audioFormat, started));

            // commandSpec is assigned before the command starts, so a caller that gets E_ERROR
            // still receives a non-null spec.
            commandSpec = new CommandSpecification(false, AsyncCommand.SplitDictation);

            SplitDictationParam param = new SplitDictationParam();
            param.Folder = parentFolder;
            param.Dictation = targetDictation;
            param.FileNames = fileNames;
            param.SplitPosition = splitPosition;
            param.AudioFormat = audioFormat;

            SplitDictationCommand commad = new SplitDictationCommand(started);
            // A false return means the job never began, and it is not added to the working table.
            bool isStart = commad.Start(param, true);
            if (!isStart)
            {
                Logging.Error(CLASSNAME, "SplitItems", msgAsyncCommandStartError);
                return ResultCode.E_ERROR;
            }

            // The job is recorded under the lock with SplitDictation as its kind, next to the
            // other commands started in this file.
            lock (workingCommandSync)
            {
                this.workingCommand.Add(commad, AsyncCommand.SplitDictation);
            }

            return ResultCode.SCP_OK;
        }


        /// <summary>
        /// Starts an asynchronous join of every dictation in dictationList into one file named
        /// fileName. Each item is refreshed, validated and confirmed in turn. Validation failures
        /// are collected and reported together, but a cancel on any dialog stops the loop at once
        /// and returns E_ABORT.
        /// </summary>
        internal ResultCode JoinItems(FolderReference parentFolder, List<DictationReference> dictationList, string fileName, AudioFormat audioFormat, DateTime started, out CommandSpecification  commandSpec)
        {
            commandSpec = null;

            if (parentFolder == null || dictationList == null || fileName == null )
            {
                Logging.Error(CLASSNAME, "JoinItems", ResultCode.E_INVALIDARG.ToString());
                return ResultCode.E_INVALIDARG;
            }

            if (this.IsVirtualFolder(parentFolder.FolderType) && parentFolder.FolderType != FolderType.TranscriptionistTray)
            {
                Logging.Error(CLASSNAME, "JoinItems", msgVirtualFolder);
                return ResultCode.E_FAIL;
            }

            // Only the first dictation's folder is tested. Element 0 is read before the count
            // check below, so the list must not be empty at this point.
            if (IsDeviceFolder(dictationList[0].FolderPath))
            {
                Logging.Error(CLASSNAME, "JoinItems", "DeviceFile");
                return ResultCode.E_FAIL;
            }

            List<ERROR_WORKITEM> errors = new List<ERROR_WORKITEM>();
            bool isCancel = false;

            List<DictationReference> execDictationList = new List<DictationReference>();

            //各口述のステータスチェックなど
            foreach (DictationReference dictation_ in dictationList)
            {
                // A local copy is needed because a foreach iteration variable cannot be passed by
                // ref to GetLatestDictation.
                DictationReference dictation = dictation_;

                //指定の口述を最新の状態に更新する。
                this.GetLatestDictation(ref dictation);

                //コマンド実行の事前確認
                ResultCode result = ValidateExecuteCommand.ValidateCommnad(dictation, parentFolder, MainCommand.Join, MyModuleType);
                // A failed item is recorded and skipped, and the loop goes on to validate and
                // prompt for the remaining items.
                if (result != ResultCode.SCP_OK)
                {
                    //エラーメッセージを表示する。
                    ERROR_WORKITEM errorWorkItem = new ERROR_WORKITEM();
                    errorWorkItem.item = dictation;
                    errorWorkItem.code = result;
                    errors.Add(errorWorkItem);
                    continue;
                }

                //確認メッセージの表示

                //再生中、Checking、TranscriptionReturned時は「再生中です」、「Checking中です」、「他者へ差し戻し中です」と警告し、続けるか確認する。//
                if (ValidateExecuteCommand.IsShowDialogOfUnacceptableStatus(dictation, parentFolder, MainCommand.Join, MyModuleType))
                {
                    string msg1 = string.Format(Glossary.GetString(ResourceID.Err_Work_item_Unacceptable_Status_MESSAGE), dictation.FileName, dictation.DictationStatus);
                    StringBuilder sb = new StringBuilder();
                    sb.Append(msg1);
                    sb.Append("\n");
                    sb.Append(Glossary.GetString(ResourceID.Err_Work_item_Unacceptable_Status_Continue_MESSAGE));
                    if (MessageBox.Show(sb.ToString(), Glossary.GetString(ResourceID.DSSProductNameEN), MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
                    {
                        // Cancelling on any item ends the whole join. Items earlier in the loop
                        // may already have been moved to Checkout.
                        isCancel = true;
                        break;
                    }
                    //Validate(CheckPointを通過した場合にはステータスを指定のものに変更する)
                    CommandSpecification spec;
                    ChangeDictationProcessStatus(dictation, DictationProcess.Validate, DictationStatus.Checkout, out spec);//	Status = CheckOut
                }
                //他人の口述の場合には、「他のタイピストの口述ファイルです。続行しますか？」と確認し続行するならばダウンロードする。//
                if (ValidateExecuteCommand.IsShowDialogOfOthersTranscription(dictation, parentFolder, MainCommand.Join, MyModuleType))
                {
                    if (MessageBox.Show(string.Format(Glossary.GetString(ResourceID.Warning_Work_item_Not_own_error_MESSAGE), dictation.FileName, dictation.TypistID), Glossary.GetString(ResourceID.DSSProductNameEN), MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No)
                    {
                        isCancel = true;
                        break;
                    }
                }

                // Only items that passed validation and every prompt reach execDictationList. Its
                // length is compared with the input's length below.
                execDictationList.Add(dictation);
            }

            if (isCancel)
            {
                return ResultCode.E_ABORT;
            }

            // Any shortfall means at least one item failed validation, so the whole join is
            // refused. For example, three dictations with one failure give counts 3 and 2; the one
            // collected error is shown and E_FAIL is returned.
            if (dictationList.Count != execDictationList.Count)
            {
                if (errors != null && errors.Count > 0)
                {
                    this.NotifySyncCommandError(ResultCode.E_FAIL, errors);
                }
                return ResultCode.E_FAIL;
            }

            // This minimum runs after the per-item checks, so a one-item list still goes through
            // validation and the dialogs before it gets E_INVALID_PARAM.
            if(dictationList.Count < 2)
            {
                Logging.Error(CLASSNAME, "JoinItems", ResultCode.E_INVALID_PARAM.ToString());
                return ResultCode.E_INVALID_PARAM;
            }

            if (this.IsWorking(AsyncCommand.JoinDictation))
            {
                Logging.Warn(CLASSNAME, "JoinItems", msgWorking);
                return ResultCode.E_FAIL;
            }
            Logging.Info(CLASSNAME, "JoinItems", Logging.Args(Logging.Str(parentFolder.TargetPath), dictationList, fileName, audioFormat, started));

            commandSpec = new CommandSpecification(false, AsyncCommand.JoinDictation);

            JoinDictationParam param = new JoinDictationParam();
            param.Folder = parentFolder;
            // The job receives the caller's dictationList, not execDictationList, which holds the
            // refreshed references.
            param.DictationList = dictationList;
            param.FileName = fileName;
            param.AudioFormat = audioFormat;

            JoinDictationCommand commad = new JoinDictationCommand(started);
            bool isStart = commad.Start(param, true);
            if (!isStart)
            {
                Logging.Error(CLASSNAME, "JoinItems", msgAsyncCommandStartError);
                return ResultCode.E_ERROR;
            }

            lock (workingCommandSync)
            {
                this.workingCommand.Add(commad, AsyncCommand.JoinDictation);
            }

            return ResultCode.SCP_OK;
        }

        /// <summary>
        /// Delegates to the shared check and passes its own name as the label for log entries.
        /// </summary>
        private ResultCode IsValidFolderToEncrypt(FolderReference targetFolder)
        {
            return IsValidFolderToEncryptOrDecrypt(targetFolder, "IsValidFolderToEncrypt");
        }

        /// <summary>
        /// Same shared check as for encryption; only the log label differs.
        /// </summary>
        private ResultCode IsValidFolderToDecrypt(FolderReference targetFolder)
        {
            return IsValidFolderToEncryptOrDecrypt(targetFolder, "IsValidFolderToDecrypt");
        }

        /// <summary>
        /// Shared folder check for encrypt and decrypt, where message only labels the log entries.
        /// Returns E_INVALIDARG for null and E_FAIL for a non-tray virtual folder or a device
        /// folder. Returns E_DATA_INVALID for a folder with no path, and SCP_OK otherwise.
        /// </summary>
        private ResultCode IsValidFolderToEncryptOrDecrypt(FolderReference targetFolder,string message)
        {
            if (targetFolder == null)
            {
                Logging.Error(CLASSNAME, message, ResultCode.E_INVALIDARG.ToString());
                return ResultCode.E_INVALIDARG;
            }

            // （仮想）フォルダのチェック
            if (this.IsVirtualFolder(targetFolder.FolderType) && targetFolder.FolderType != FolderType.TranscriptionistTray)
            {
                Logging.Error(CLASSNAME, message, msgVirtualFolder);
                return ResultCode.E_FAIL;
            }

            // デバイスフォルダー
            if( !this.IsVirtualFolder(targetFolder.FolderType ) || targetFolder.FolderType != FolderType.TranscriptionistTray )
            {
                // A null TargetPath or an empty PathIs is reported as invalid data rather than as
                // a plain failure.
                if (targetFolder.TargetPath == null || string.IsNullOrEmpty(targetFolder.TargetPath.PathIs))
                {
                    Logging.Error(CLASSNAME, message, "Folder path is null");
                    return ResultCode.E_DATA_INVALID;
                }
                if (IsDeviceFolder(targetFolder.TargetPath.PathIs))
                {
                    Logging.Error(CLASSNAME, message, "Device Folder");
                    return ResultCode.E_FAIL;
                }
            }
            return ResultCode.SCP_OK;
        }


        /// <summary>
        /// Starts an encryption job for the given dictations and/or documents in targetFolder. The
        /// caller's command, not a fixed kind, is used for the busy check, for the
        /// EncryptFileCommand and for the working-table entry.
        /// </summary>
        internal ResultCode EncryptItems(AsyncCommand command, FolderReference targetFolder, List<DictationReference> dictationList, List<DocumentReference> documentList, DateTime started, out CommandSpecification commandSpec)
        {
            commandSpec = null;

            // Either list may be null but not both, and empty lists are not rejected here.
            if (dictationList == null && documentList == null)
            {
                Logging.Error(CLASSNAME, "EncryptItems", ResultCode.E_INVALIDARG.ToString());
                return ResultCode.E_INVALIDARG;
            }

            // A folder problem is returned with the code from the shared check; for example, a
            // folder without a path gives E_DATA_INVALID.
            ResultCode ret = this.IsValidFolderToEncrypt(targetFolder);
            if (ret != ResultCode.SCP_OK)
            {
                Logging.Error(CLASSNAME, "EncryptItems", "Invalid folder to encrypt.");
                return ret;
            }

            if (this.IsWorking(command))
            {
                Logging.Warn(CLASSNAME, "EncryptItems", msgWorking);
                return ResultCode.E_FAIL;
            }

            Logging.Info(CLASSNAME, "EncryptItems", Logging.Args(command, Logging.Str(targetFolder.TargetPath), dictationList, documentList, started));

            // As in the other entry points, the spec is set before the start attempt, so it is
            // non-null even when E_ERROR is returned.
            commandSpec = new CommandSpecification(false, command);

            EncryptFileParam param = new EncryptFileParam();
            param.Folder = targetFolder;
            param.DictationList = dictationList;
            param.DocumentList = documentList;


            var commad = new EncryptFileCommand(started, command);
            // スレッドを開始してキューが操作可能になるまで戻ってこないようにする。
            bool isStart = commad.Start(param, true);
            if (!isStart)
            {
                Logging.Error(CLASSNAME, "EncryptItems", msgAsyncCommandStartError);
                return ResultCode.E_ERROR;
            }

            lock (workingCommandSync)
            {
                workingCommand.Add(commad, command);
            }
            return ResultCode.SCP_OK;
        }

        /// <summary>
        /// 指定したフォルダと、その全サブフォルダに存在するファイルに対して暗号化を実行
        /// </summary>
        private bool EncryptItemInFolder(CfgFdFolder cfgFdFolder)
        {
            // Builds a folder reference from the configuration entry, attaches its subfolders,
            // then hands the tree to the recursive walk. False means the reference could not be
            // built; true only means the walk ran, not that any job started.
            if(cfgFdFolder == null)
            {
                return false;
            }
            FolderReference targetFolderRef;
            if (CreateFolderReference(out targetFolderRef, cfgFdFolder) != ResultCode.SCP_OK || targetFolderRef == null)
            {
                return false;
            }
            // Subfolders must be attached first, because CallEncryptItemInFolder descends only
            // through SubFolders.
            GetSubFolderReference(cfgFdFolder.uiType, targetFolderRef);
            return this.CallEncryptItemInFolder(targetFolderRef);
        }

        /// <summary>
        /// 指定したフォルダに存在するファイルに対して暗号化を実行
        /// </summary>
        private bool EncryptItemInFolder(FolderReference targetFolderRef)
        {
            // Every step below can end with false: an invalid or disabled folder, a missing folder
            // object or one with no work items, the user declining, or a target type that is
            // neither dictation nor document.
            if (IsValidFolderToEncrypt(targetFolderRef) != ResultCode.SCP_OK)
            {
                Logging.Error(CLASSNAME, "EncryptItemInFolder", "Invalid folder to encrypt.");
                return false;
            }

            if (!targetFolderRef.Enabled.Enabled)
            {
                return false;
            }
            Folder targetFolder;
            // Sub and custom folders are looked up by their ID string, and every other folder type
            // by its type.
            if (targetFolderRef.FolderType == FolderType.SubFolder || targetFolderRef.FolderType == FolderType.CustomFolder)
            {
                targetFolder = GetFolder(targetFolderRef.IDString);
            }
            else
            {
                targetFolder = GetFolderFromType(targetFolderRef.FolderType);
            }
            if (targetFolder == null || targetFolder.WorkItems.Count == 0)
            {
                return false;
            }
            // The confirmation is shown once per folder, so a tree of three non-empty folders asks
            // three times.
            if (MessageBox.Show(string.Format(Glossary.GetString(ResourceID.Confirm_Encrypt_Corfoler_MESSAGE), targetFolderRef.TargetName.NameIs),
                Glossary.GetString(ResourceID.Confirm_Encrypt_Corfoler_TITLE),
                MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
            {
                return false;
            }
            AsyncCommand command = AsyncCommand.Unknown;
            List<DictationReference> dictationList = null;
            List<DocumentReference> documentList = null;
            if (targetFolder.TargetType == FoldersTargetFile.Dictation)
            {
                dictationList = new List<DictationReference>();
                foreach (var workItem in targetFolder.WorkItems)
                {
                    // Each work item is wrapped in a new reference, so the job gets either a
                    // dictation list or a document list, with the other left null as EncryptItems
                    // allows.
                    dictationList.Add(new DictationReference(workItem.Value));
                }
                command = AsyncCommand.DoEncryptDictationFile;
            }
            else if (targetFolder.TargetType == FoldersTargetFile.Document)
            {
                documentList = new List<DocumentReference>();
                foreach (var workItem in targetFolder.WorkItems)
                {
                    documentList.Add(new DocumentReference(workItem.Value));
                }
                command = AsyncCommand.DoEncryptDocumentFile;
            }
            else
            {
                return false;
            }
            CommandSpecification commandSpec = null;
            // Each folder starts its own job with the same command, so this waits until the
            // previous folder's job has finished before starting the next one.
            while (this.IsWorking(command))
            {
                // DoEvents keeps the message loop running during the wait. The loop polls every
                // 100 ms and has no time limit.
                Application.DoEvents();
                System.Threading.Thread.Sleep(100);
            }
            // Each folder's job is stamped with the current time as its start, and a non-SCP_OK
            // result, such as a start failure, becomes false.
            if (EncryptItems(command, targetFolderRef, dictationList, documentList, DateTime.Now, out commandSpec) == ResultCode.SCP_OK)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Depth-first walk in which each folder is handled before its subfolders. The recursion
        /// continues whatever EncryptItemInFolder returned, so the subfolders of a declined or
        /// empty folder are still visited, and any non-null folder yields true.
        /// </summary>
        private bool CallEncryptItemInFolder(FolderReference targetFolder)
        {
            if (targetFolder == null)
            {
                return false;
            }
            EncryptItemInFolder(targetFolder);
            if (targetFolder.SubFolders == null)
            {
                return true;
            }
            for (int i = 0; i < targetFolder.SubFolders.Count; i++)
            {
                CallEncryptItemInFolder(targetFolder.SubFolders[i]);
            }
            return true;
        }

        /// <summary>
        /// Counterpart of EncryptItems built on DecryptFileParam and DecryptFileCommand. It applies
        /// the same null, folder and busy checks in the same order and returns the same codes.
        /// </summary>
        internal ResultCode DecryptItems(AsyncCommand command, FolderReference targetFolder, List<DictationReference> dictationList, List<DocumentReference> documentList, DateTime started, out CommandSpecification commandSpec)
        {
            commandSpec = null;

            if (dictationList == null && documentList == null)
            {
                Logging.Error(CLASSNAME, "DecryptItems", ResultCode.E_INVALIDARG.ToString());
                return ResultCode.E_INVALIDARG;
            }

            // Uses the same shared folder rules as encryption, so the transcriptionist tray is
            // allowed here as well.
            ResultCode ret = this.IsValidFolderToDecrypt(targetFolder);
            if (ret != ResultCode.SCP_OK)
            {
                Logging.Error(CLASSNAME, "DecryptItems", "Invalid folder to decrypt.");
                return ret;
            }

            if (this.IsWorking(command))
            {
                Logging.Warn(CLASSNAME, "DecryptItems", msgWorking);
                return ResultCode.E_FAIL;
            }

            Logging.Info(CLASSNAME, "DecryptItems", Logging.Args(command, Logging.Str(targetFolder.TargetPath), dictationList, documentList, started));

            commandSpec = new CommandSpecification(false, command);

            DecryptFileParam param = new DecryptFileParam();
            param.Folder = targetFolder;
            param.DictationList = dictationList;
            param.DocumentList = documentList;


            // The command kind given by the caller is passed to the command and later used as its
            // working-table kind.
            var commad = new DecryptFileCommand(started, command);
            // スレッドを開始してキューが操作可能になるまで戻ってこないようにする。
            bool isStart = commad.Start(param, true);
            if (!isStart)
            {
                Logging.Error(CLASSNAME, "DecryptItems", msgAsyncCommandStartError);
                return ResultCode.E_ERROR;
            }

            lock (workingCommandSync)
            {
                workingCommand.Add(commad, command);
            }
            return ResultCode.SCP_OK;
        }


        /// <summary>
        /// 口述ファイルをデバイス→PC、デバイス→デバイス、PC→PCへ転送する
        /// </summary>
        /// <param name="command">コマンド識別子</param>
        /// <param name="srcFolderList">転送元フォルダ情報リスト</param>
        /// <param name="destFolderList">転送先フォルダ情報リスト</param>
        /// <param name="dictationList">口述ファイルリスト</param>
        /// <param name="effect">CopyEffect</param>
        /// <param name="disableAdvancedDownload">高度なダウンロードが設定されていても強制的に無効化する</param>
        /// <param name="showComplete">完了通知のダイアログを表示するかどうか</param>
        /// <param name="started">開始時刻</param>
        /// <param name="commandSpec">コマンド情報</param>
        /// <returns>処理結果</returns>
        public ResultCode DownloadItems(AsyncCommand command, List<FolderReference> srcFolderList, List<FolderReference> destFolderList, List<DictationReference> dictationList, CopyEffect effect, bool disableAdvancedDownload, bool showComplete, DateTime started, bool enablesDataLossPrevention, out CommandSpecification commandSpec)
        {
            // Starts a download job. It checks the arguments, refuses while any download-type job
            // is running, logs the arguments, copies the saved download options into the job
            // parameters, then starts and registers the command.
            commandSpec = null;

            MethodBase mb = MethodBase.GetCurrentMethod();

            if (srcFolderList == null || destFolderList == null)
            {
                Logging.Error(mb, ResultCode.E_INVALIDARG.ToString());
                return ResultCode.E_INVALIDARG;
            }
            // Only DownloadFilesFromDevice requires an explicit dictation list; the other download
            // commands may pass null.
            if (command == AsyncCommand.DownloadFilesFromDevice && dictationList == null)
            {
                Logging.Error(mb, ResultCode.E_INVALIDARG.ToString());
                return ResultCode.E_INVALIDARG;
            }

            // ダウンロード系の操作は重複を認めない、別フォルダで実行でも重複できないようにAsynCommandを分けない。
            if (this.IsWorking(AsyncCommand.DownloadFromDevice) || this.IsWorking(AsyncCommand.DownloadFilesFromDevice) || this.IsWorking(AsyncCommand.AutoDownloadFromDevice) || this.IsWorking(AsyncCommand.WCSDownload))
            {
                Logging.Warn(mb, msgWorking);
                return ResultCode.E_FAIL;
            }

            // The argument dump reads TargetPath.PathIs for every source and destination folder,
            // so each entry needs a non-null TargetPath.
            StringBuilder sbLog = new StringBuilder();
            sbLog.AppendLine(Environment.NewLine + "Args ---------->");
            sbLog.AppendFormat("\t<AsyncCommand> : {0}" + Environment.NewLine, command);
            sbLog.AppendFormat("\t<CopyEffect> : {0}" + Environment.NewLine, effect);
            sbLog.AppendFormat("\t<disableAdvancedDownload> : {0}" + Environment.NewLine, disableAdvancedDownload);
            foreach (FolderReference item in srcFolderList)
            {
                sbLog.AppendFormat("\t<Source Folder> : FolderType : {0}, Path : {1}" + Environment.NewLine, item.FolderType, item.TargetPath.PathIs);
            }
            foreach (FolderReference item in destFolderList)
            {
                sbLog.AppendFormat("\t<Dest Folder> : FolderType : {0}, Path : {1}" + Environment.NewLine, item.FolderType, item.TargetPath.PathIs);
            }
            if (dictationList == null)
            {
                sbLog.AppendLine("\t<Dictation> : null");
            }
            else
            {
                foreach (DictationReference item in dictationList)
                {
                    sbLog.AppendFormat("\t<Dictation> : Name : {0}" + Environment.NewLine, item.FileName);
                }
            }
            sbLog.Append("Args <----------");
            Logging.Debug(mb, sbLog.ToString());

            CfgWfGeneral cfgGeneral = null;
            CfgWfDownload cfgDoanload = null;
            CfgWfAdvancedDownload cfgAdvDownload = null;

            // Each option block below is applied only when its getter returned a non-null object;
            // otherwise those parameter fields keep their defaults.
            MyOptionmanager.GetCfgWfGeneral(out cfgGeneral);
            MyOptionmanager.GetCfgWfDownload(out cfgDoanload);
            MyOptionmanager.GetCfgWfAdvancedDownload(out cfgAdvDownload);

            DownloadDictationParam param = new DownloadDictationParam();
            param.SourceFolderList = srcFolderList;
            param.DestFolderList = destFolderList;
            param.DictationList = dictationList;
            param.Effect = effect;
            param.ShowComplete = showComplete;

            // ローカルログ出力
            StringBuilder sbLogOptions = new StringBuilder();
            sbLogOptions.AppendLine(Environment.NewLine + "Options ---------->");

            // 自動変名
            if (cfgGeneral != null)
            {
                // Only the stored value 1 turns auto-rename on; for example, 0 or 2 both leave it
                // false.
                param.AutoRename = (cfgGeneral.uiResolveFilename == 1 ? true : false);//4.0.0.2 対策-ファイル名解決方法が適用されていない。
                sbLogOptions.AppendFormat("\t自動変名 : [{0}]" + Environment.NewLine, param.AutoRename);
            }

            // 転送タブ
            if (cfgDoanload != null)
            {
                // For these download flags any nonzero stored value means true, so 2 enables
                // JobDataEdit just as 1 does.
                param.JobDataEdit = (cfgDoanload.uiDisplayJobDataPromptForDataEveryTimeAFileIsDownloaded == 0 ? false : true);
                sbLogOptions.AppendFormat("\tJobDataEdit : [{0}]" + Environment.NewLine, param.JobDataEdit);
                // 削除：デバイス上の元指示データをPCに転送後削除する
                param.OriginalDelete = (cfgDoanload.uiDeleteDeleteOriginal == 0 ? false : true);//4.0.0.3 更新履歴対策-削除の動作
                // DataLossPrevention comes from the caller's enablesDataLossPrevention argument
                // rather than from the options, but it is set only when the download options were
                // loaded.
                sbLogOptions.AppendFormat("\tOriginalDelete : [{0}]" + Environment.NewLine, param.OriginalDelete);
                // 口読デバイスからのデータの削除確認メッセージを表示する
                param.DataLossPrevention = enablesDataLossPrevention;
                // 口読デバイスからのデータの削除確認 (AES対応)
                sbLogOptions.AppendFormat("\tDataLossPrevention : [{0}]" + Environment.NewLine, param.DataLossPrevention);

                param.OriginalDeleteConfirm = (cfgDoanload.uiDeleteDisplayConfirmationDialog == 0 ? false : true);
                sbLogOptions.AppendFormat("\tOriginalDeleteConfirm : [{0}]" + Environment.NewLine, param.OriginalDeleteConfirm);

                // ロックファイルも削除
                param.DeleteLockedFile = (cfgDoanload.uiDeleteDeleteLockedDSSFile == 0 ? false : true);
                sbLogOptions.AppendFormat("\tDeleteLockedFile : [{0}]" + Environment.NewLine, param.DeleteLockedFile);

                // DL時のリネーム
                if (cfgDoanload.uiRename == 1)
                {
                    // The rename format and separator are passed only when renaming is stored as
                    // exactly 1; otherwise they stay unset.
                    sbLogOptions.AppendLine("\tDL時のリネーム : 有効");
                    param.RenameFormat = cfgDoanload.arrRenameFormat;
                    param.RenameFormatSeparator = cfgDoanload.uiRenameFormatSeparator; //4.0.0.3 転送時のリネームのお知らせ
                }

                // As with auto-rename, only the value 1 enables the file-selection prompt for auto
                // download.
                param.SelectDictationWithAutoDownload = (cfgDoanload.uiAutoDownloadOptionPromptForSelectingTheFileToDownload == 1 ? true : false);
                sbLogOptions.AppendFormat("\tSelectDictationWithAutoDownload : [{0}]" + Environment.NewLine, param.SelectDictationWithAutoDownload);
            }

            // 高度なダウンロードタブ
            if (cfgAdvDownload != null)
            {
                sbLogOptions.AppendFormat("\tuiAdvancedDownload : [{0}]" + Environment.NewLine, cfgAdvDownload.uiAdvancedDownload);
                // Advanced download needs the option stored as 1 and the caller not disabling it.
                // uiAdvancedDownloadValue then picks a fixed folder (1) or rule-based routing (2).
                // Any other value sets neither, but the job is still marked advanced.
                if (cfgAdvDownload.uiAdvancedDownload == 1 && (!disableAdvancedDownload))
                {
                    if (cfgAdvDownload.uiAdvancedDownloadValue == 1)
                    {
                        //　3.0.5 22.63 D.Request 2243 高度なダウンロード-ダウンロード先
                        FolderReference targetFolderRef = null;
                        // If the configured folder cannot be resolved, SpecificFolder stays unset
                        // and its log line is skipped.
                        GetPCFolderReferenceFromSelectFolder(out targetFolderRef, cfgAdvDownload.strAdvancedDownloadFolder);
                        if (targetFolderRef != null)
                        {
                            param.SpecificFolder = targetFolderRef;
                            sbLogOptions.AppendFormat("\tDownlaod先 : Type : [{0}], Path [{1}]" + Environment.NewLine, targetFolderRef.FolderType, targetFolderRef.TargetPath.PathIs);
                        }
                    }
                    else if (cfgAdvDownload.uiAdvancedDownloadValue == 2)
                    {
                        // 振り分けルールは高度なダウンロード時のみ（通常ダウンロードは高度なダウンロードオブジェクト自体が作成されないため）。
                        param.RuleList = cfgAdvDownload.cntRule;
                        sbLogOptions.AppendLine("\tDownlaod先 : AuthorIDとWorktypeIDによる振り分け");
                    }

                    // デバイスからの起動フラグ
                    param.AdvancedDownload = true;

                    // デバイスのオートダウンロードも有効な場合はデバイスから全て下げる
                    CfgFdFolder cfgFdFolder = null;
                    // The box entry read depends on the model type: a transcriptionist model reads
                    // the transfer box entry, and any other model reads the my-box entry.
                    uint deviceType = (uint)(MyOptionmanager.uiModelType == (uint)UiModelType.Transcriptionist ? CfgFdFolder.CfgFolderType.TRANSFERBOX : CfgFdFolder.CfgFolderType.MYBOX);
                    MyOptionmanager.GetCfgFdFolder(deviceType, out cfgFdFolder);
                    // DownloadAllFiles is set only when that box entry also has auto-download
                    // turned on.
                    if (cfgFdFolder != null && cfgFdFolder.uiAutoDownload == (uint)CfgFdFolder.ECfgFdFolderAutoDownload.ACTIONON)
                    {
                        param.DownloadAllFiles = true;
                    }
                }
            }

            sbLogOptions.Append("Options <----------");
            Logging.Info(mb, sbLogOptions.ToString());

            // The job registers under the caller's command, while the busy check above covers all
            // four download commands together.
            DownloadDictationCommand commad = new DownloadDictationCommand(started, command);
            bool isStart = commad.Start(param, true);
            if (!isStart)
            {
                Logging.Error(mb, msgAsyncCommandStartError);
                return ResultCode.E_ERROR;
            }

            lock (workingCommandSync)
            {
                this.workingCommand.Add(commad, command);
            }

            return ResultCode.SCP_OK;
        }
    }
}
