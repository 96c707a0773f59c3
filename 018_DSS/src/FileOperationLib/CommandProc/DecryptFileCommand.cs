/*
 * Decrypts a batch of encrypted dictation and document work items on a worker thread, writes each
 * as a decrypted copy and swaps the copy into the folder's cached item table. ThreadFunc first
 * collects the encrypted items from the parameter's two lists while holding the PC folder root
 * lock. For each item it then resolves the destination folder, validates the item, gathers
 * candidate passwords and runs FileCopyAutoConvert, retrying while the password is wrong. The
 * passwords come from the item itself, from a linked job item or from a prompt. FileCopyProgress
 * receives each file's percentage from the converter and folds it into the overall progress shared
 * through currentItem and progresCurrent. Failed items are collected and reported together in one
 * completion notice.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using OptionManagement;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.CommonGUILib;                 // LIB:CommonGUI (DSS.CommonGUILib)
using DSS.FileOperationLib.CommandParams;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.GUIResourceLib;					// LIB:GUIResource (DSS.GUIResourceLib)
using DSS.PlayerLib;						// LIB:AudioLib (DSS.PlayerLib)
using DSS.WorkflowLib;						// LIB:WorkflowControll (DSS.WorkflowLib)


// BSProcess

namespace DSS.FileOperationLib.CommandProc
{
    /// <summary>復号処理</summary>
    internal sealed class DecryptFileCommand : CommandBase
    {
        /// <summary>
        /// Used as the log source name, and as the worker thread name when the thread has none.
        /// </summary>
        private const string className = "DecryptFileCommand";

        // String definition
        private static readonly string olmencName = "_OLMENC";

        /// <summary>
        /// Zero-based index of the item being processed; FileCopyProgress multiplies it by 100, so
        /// each item owns a 100-unit slice of progresMax.
        /// </summary>
        private long currentItem;
        /// <summary>
        /// Total progress units, set to the item count times 100; this and progresCurrent are read
        /// and written through Interlocked.
        /// </summary>
        private long progresMax;
        /// <summary>
        /// Progress units done so far; only FileCopyProgress sets it.
        /// </summary>
        private long progresCurrent;

        // parameter
        string fromFileName = "";
        string toFileName = "";

        /// <summary>メンバーを作成する</summary>
        internal DecryptFileCommand(DateTime started)
            : base(AsyncCommand.DoDecryptDictationFile, started, new TimeSpan(0, 0, 0, 1))
        {
            Logging.Debug(className, "Constructor", Logging.Args(started));
        }

        /// <summary>メンバーを作成する</summary>
        internal DecryptFileCommand(DateTime started, AsyncCommand command)
            : base(command, started, new TimeSpan(0, 0, 0, 1))
        {
            Logging.Debug(className, "Constructor", Logging.Args(started, command));
        }

        #region progress
        /// <summary>
        /// Updating the progress status for Player progress notice.
        /// Overridden in heritance class
        /// </summary>
        /// <remarks>
        /// 更新したプログレスの状態をプレイヤーのプログレスに通知します。
        /// 継承したクラス側でオーバライドしてください。
        /// </remarks>
        public sealed override void UpdateProgressNotify()
        {
            // Percentage is current over max. With max 300 (three items) and current 140, the
            // result is 46.67, truncated to 46. While max is still zero, 0 is reported instead of
            // dividing.
            long porgress = 0;
            long max = Interlocked.Read(ref progresMax);
            long current = Interlocked.Read(ref progresCurrent);
            if (0 < max)
                porgress = (long)(((double)current / max) * 100.0);

            SetProgress((int)porgress, fromFileName, toFileName);
        } 
        #endregion

        #region ThreadFunc
        /// <summary>スレッド内で処理を呼び出す</summary>
        public sealed override void ThreadFunc(object param)
        {
            // Names the worker thread only once; a thread that already has a name keeps it.
            if (Thread.CurrentThread.Name == null)
                Thread.CurrentThread.Name = className;

            Logging.Info(className, "ThreadFunc", Logging.Args(param));

            DecryptFileParam decryptParam = param as DecryptFileParam;
            bool isCanceled = false;
            bool isAborted = false;
            ResultCode errorCode = ResultCode.NORMAL;
            List<ERROR_WORKITEM> errorItems = null;

            #region チェック
            // At least one of the two lists must be present. Without a parameter or a target
            // folder, the command ends its progress and runs AfterProcess without sending a
            // completion notice.
            if (decryptParam == null || decryptParam.Folder == null ||
                (decryptParam.DictationList == null && decryptParam.DocumentList == null))
            {
                Logging.Warn(className, "ThreadFunc", ResultCode.PARAMETER_ERROR_98998.ToString());
                EndProgress();
                AfterProcess(this);
                return;
            }
            #endregion

            // The root lock is held for the whole collection and decryption loop, including the
            // password and overwrite dialogs, so other code taking PCFolderRootSync waits until
            // the batch finishes.
            lock (FileOperation.Instance.Processor.PCFolderRootSync)
            {
                // Make a working list of encrypted work items
                List<WorkItemProperties> workItemsList = new List<WorkItemProperties>();
                // Only items whose cached properties are flagged encrypted are kept, and
                // references not found in the cache are dropped silently. If a reference's folder
                // or item table is missing, collection from that list stops at that reference.
                if (decryptParam.DictationList != null)
                {
                    foreach (DictationReference dicRef in decryptParam.DictationList)
                    {                        
                        Folder dicFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(decryptParam.Folder, dicRef.FilePath);
                        if(dicFolder == null)
                            break;
                        if(dicFolder.WorkItems == null)
                            break;
                        
                        WorkItemProperties item = FileOperationProcessor.GetWorkItemPropertiesFromCache(dicFolder, dicRef.FilePath);
                        if (item != null && item.IsEncrypted)
                            workItemsList.Add(item);
                    }
                }
                if (decryptParam.DocumentList != null)
                {
                    foreach (DocumentReference docRef in decryptParam.DocumentList)
                    {
                        Folder docFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(decryptParam.Folder, docRef.FilePath);
                        if (docFolder == null)
                            break;
                        if (docFolder.WorkItems == null)
                            break;
                        
                        WorkItemProperties item = FileOperationProcessor.GetWorkItemPropertiesFromCache(docFolder, docRef.FilePath);
                        if (item != null && item.IsEncrypted)
                            workItemsList.Add(item);
                    }
                }
                // An empty working list is only logged; unless the run is aborted, completion is
                // still reported as NORMAL below.
                if (workItemsList.Count == 0)
                {
                    Logging.Warn(className, "ThreadFunc", ResultCode.SUCCESS_NOTHING_TO_PROCESS_99996.ToString());
                }
                else
                {
                    // Each item gets 100 progress units, so three items give a maximum of 300.
                    Interlocked.Exchange(ref progresMax, workItemsList.Count * 100);
                    UpdateProgressNotify();

                    MainCommand cmd = MainCommand.DECRYPT_ITEM_14;
                    ModuleType decModule = FileOperation.Instance.Processor.MyModuleType;

                    for (int i = 0; i < workItemsList.Count; i++)
                    {
                        // Abort and cancel are checked before each item; a stop leaves the
                        // remaining items untouched.
                        isAborted = IsAborted();
                        isCanceled = IsCanceled();
                        if (isAborted || isCanceled)
                            break;

                        Folder destFolder = null;
                        // If the parameter folder has no target path or no ID, the destination is
                        // resolved from each item's own path, and items whose folder cannot be
                        // found are skipped. Otherwise every item goes to the folder looked up by
                        // the ID.
                        if (decryptParam.Folder.TargetPath == null || decryptParam.Folder.IDString == null)
                        {
                            destFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(decryptParam.Folder, workItemsList[i].FilePath);
                            if (destFolder == null || destFolder.WorkItems == null)
                                continue;
                        }
                        else
                        {
                            //Get a folder from ID
                            destFolder = FileOperation.Instance.Processor.GetFolder(decryptParam.Folder.IDString);
                        }
                        // A missing destination at this point ends the whole batch rather than
                        // skipping a single item.
                        if (destFolder == null || destFolder.WorkItems == null)
                        {
                            Logging.Error(className, "ThreadFunc", "Get dest folder:" + Logging.Str(decryptParam.Folder.IDString));
                            break;
                        }
                        FolderReference destRef;
                        FileOperation.Instance.Processor.GetPCFolderReference(out destRef, destFolder, false);
                        if (destRef == null)
                            break;

                        // Items whose destination path fails the access check are skipped without
                        // an error entry.
                        if (CheckFolderAccess(destRef.TargetPath.PathIs) == false)
                            continue;

                        WorkItemProperties srcItem = null;
                        // validate WorkItem
                        ResultCode code = IsValidateExecuteWorkItemProperties(workItemsList[i], out srcItem, decryptParam.Folder, cmd, decModule);
                        if (code == ResultCode.BS_SETTINGS_FOLDER_CANNOT_CONSTRAINTS_198)
                            continue;
                        if (code != ResultCode.NORMAL)
                        {
                            if (errorItems == null)
                                errorItems = new List<ERROR_WORKITEM>();
                            errorItems.Add(new ERROR_WORKITEM() { code = code, item = workItemsList[i], strFolderName = "" });
                            continue;
                        }
                        else
                            workItemsList[i] = srcItem;

                        string decPassword = null;
                        // For a document body, the password comes from its linked job item, looked
                        // up in the parent folder's item table under that folder's lock. Lookup
                        // failures are only logged and leave decPassword null.
                        if (workItemsList[i].ObjectKind == WorkItemKind.Document)
                        {
                            // When the work item is the document body, it is decoded using the password of the job item.
                            WorkItemProperties pairWorkItem = null;
                            if (!string.IsNullOrEmpty(workItemsList[i].LinkFilePath))
                            {
                                string parentPath = Path.GetDirectoryName(workItemsList[i].LinkFilePath);
                                Folder parentFolder = FileOperation.Instance.Processor.GetFolder(parentPath);
                                if (parentFolder == null)
                                    Logging.Error(className, "ThreadFunc", "Get source folder:" + Logging.Str(workItemsList[i].LinkFilePath));

                                else
                                {
                                    lock (parentFolder.workItemSync)
                                    {
                                        if (!parentFolder.WorkItems.TryGetValue(workItemsList[i].LinkFilePath, out pairWorkItem) || pairWorkItem == null)
                                            Logging.Error(className, "ThreadFunc", "Get item:" + Logging.Str(workItemsList[i].LinkFilePath));
                                    }
                                }
                            }
                            if (pairWorkItem != null)
                                FileOperation.Instance.Processor.GetDefaultDecryptPassword(pairWorkItem, out decPassword);
                        }

                        List<string> decPasswords;
                        // These are the default passwords stored for the item itself. The dialog
                        // appears only when neither this list nor the linked password supplies
                        // anything. An OK with an empty entry is still tried, but is marked
                        // isEmptyPW so that its failure is not recorded as an error.
                        FileOperation.Instance.Processor.GetDefaultDecryptPassword(workItemsList[i], out decPasswords);
                        bool isInputed = false;
                        bool isEmptyPW = false;
                        if (decPasswords.Count == 0 && string.IsNullOrEmpty(decPassword))
                        {
                            using (DecryptDialog dlg = new DecryptDialog())
                            {
                                dlg.FileName = workItemsList[i].FileName;
                                if (ProgressWindow.ShowForm(dlg) == System.Windows.Forms.DialogResult.OK)
                                {
                                    decPasswords.Add(dlg.inputPassword);
                                    isInputed = true;
                                    if (string.IsNullOrEmpty(dlg.inputPassword))
                                        isEmptyPW = true;
                                }
                            }
                        }
                        // Decryption proceeds only with some password; if the prompt was
                        // cancelled, the item is skipped and only the item index advances.
                        if (decPasswords.Count > 0 || !string.IsNullOrEmpty(decPassword))
                        {
                            // 再変換処理用に元のフォルダクラスの監視を止める
                            destFolder.SuspendWatch();

                            FileCopyAutoConvert converter = new FileCopyAutoConvert(destRef, workItemsList[i]);
                            // set progress delegate
                            converter.UpdateProgress = new FileCopyAutoConvert.ProgressCallback(this.FileCopyProgress);

                            // The linked job item's password takes precedence over the item's own
                            // first default password.
                            if (!string.IsNullOrEmpty(decPassword))
                                converter.DecryptPassword = decPassword;
                            else
                                converter.DecryptPassword = decPasswords[0];
                            converter.EncryptPassword = null;          // no encryption
                            converter.ConvertFormat = AudioFormat.NONE_1; // file copy without conversion
                            // 新しい名前を付ける
                            string orgName = Path.GetFileNameWithoutExtension(workItemsList[i].FileName);
                            // The suffix is stripped only when it ends the base name and is not
                            // the whole name. For example, "REC_OLMENC.ds2" becomes "REC.ds2",
                            // while "_OLMENC.ds2" (index 0) keeps its name. The match ignores case
                            // because both sides are upper-case.
                            int index = orgName.ToUpper().LastIndexOf(olmencName);
                            if (index > 0 && index + olmencName.Length == orgName.Length)
                                converter.NewName = orgName.Remove(index) + Path.GetExtension(workItemsList[i].FileName);
                            //                                new physics file path
                            string source = workItemsList[i].FilePath, destName = converter.OutputPath;
                            fromFileName = workItemsList[i].FileName;
                            toFileName = Path.GetFileName(destName);
                            UpdateProgressNotify();
                            System.Windows.Forms.DialogResult dlgRet = System.Windows.Forms.DialogResult.Yes;
                            // The overwrite prompt appears only when the output path differs from
                            // the source path (ignoring case) and already exists; answering No
                            // skips the item without an error.
                            if (source.ToUpper() != destName.ToUpper() && File.Exists(destName))
                                dlgRet = ProgressWindow.ShowMessageBox(
                                                     string.Format(Glossary.GetString(ResultCode.UIWarningDlg_FIlE_TARGET_NAME_ALREADY_EXIST_1333), Path.GetFileName(destName)),
                                                     Glossary.GetString(ResultCode.UIWarningDlg_TITLE_SIMPLE_CHANGE_1296), System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Question);

                            if (dlgRet == System.Windows.Forms.DialogResult.Yes)
                            {
                                WorkItemProperties newItem = null; // 新ファイルのワークアイテム
                                WorkItemProperties oldItem = null; // 元ファイルのワークアイテム
                                // オートパスワードの場合、落ちないように複数回試す
                                int loop = 0;
                                // The loop retries while the converter reports a wrong password.
                                // With linked password P and defaults [A, B], the order is P, then
                                // B (index 1), then A once decPassword is cleared, then the user
                                // is prompted until success or cancel. With defaults only, each
                                // default is tried in order before prompting.
                                do
                                {
                                    errorCode = converter.Execute(false, out newItem, out oldItem);
                                    if (errorCode == ResultCode.SB_VALIDTION_ERROR_FILE_PASSWORD_81981)
                                    {
                                        loop++;
                                        if (loop < decPasswords.Count)
                                            converter.DecryptPassword = decPasswords[loop];
                                        else if (!string.IsNullOrEmpty(decPassword) && decPasswords.Count > 0 && !string.IsNullOrEmpty(decPasswords[0]))
                                        {
                                            //file password fail ->Use the cast address password
                                            decPassword = null;
                                            converter.DecryptPassword = decPasswords[0];
                                        }
                                        else
                                        {
                                            // The wrong-password warning appears only after a
                                            // password was typed into the dialog. Cancelling the
                                            // dialog keeps the password error code and leaves the
                                            // loop.
                                            if (isInputed)
                                                ProgressWindow.ShowMessageBox(string.Format(Glossary.GetString(ResultCode.UIWarningDlg_FIlE_DEFAULT_PASSWORD_WRONG_2944), workItemsList[i].FileName), Glossary.GetString(ResultCode.UIWarningDlg_TITLE_SIMPLE_CHANGE_1296), System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                                            using (DecryptDialog dlg = new DecryptDialog())
                                            {
                                                dlg.FileName = workItemsList[i].FileName;
                                                if (ProgressWindow.ShowForm(dlg) == System.Windows.Forms.DialogResult.OK)
                                                {
                                                    converter.DecryptPassword = dlg.inputPassword;
                                                    isInputed = true;
                                                    if (string.IsNullOrEmpty(dlg.inputPassword))
                                                        isEmptyPW = true;
                                                }
                                                else
                                                {
                                                    errorCode = ResultCode.SB_VALIDTION_ERROR_FILE_PASSWORD_81981;
                                                    break;
                                                }
                                            }
                                        }
                                    }
                                } while (errorCode == ResultCode.SB_VALIDTION_ERROR_FILE_PASSWORD_81981);

                                // These are re-read after the conversion, so a cancel during the
                                // copy suppresses error recording and stops the batch once the
                                // watch is resumed.
                                isAborted = IsAborted();
                                isCanceled = IsCanceled();

                                if (errorCode == ResultCode.NORMAL)
                                {
                                    // add 暗号化先を記録
                                    FileOperation.Instance.Processor.SetEncryptedLocation(newItem, false);

                                    // When the routing encryption is placed in the attachment, the
                                    // password that succeeded is saved for the new item.
                                    if (newItem.ReplyEncryption != null &&
                                        newItem.ReplyEncryption.EncryptionType == ReplyEncryption.EncryptionPlace.Attachment)
                                    {
                                        FileOperation.Instance.Processor.SaveRoutingPassword(newItem, converter.DecryptPassword);
                                    }
                                    // ログ
                                    FileOperation.Instance.Processor.OperationLog.ItemDecrypted(workItemsList[i]);
                                    // コールバックを許可してファイルの入れ替え
                                    lock (destFolder.workItemSync)
                                    {
                                        // Under the folder's item lock, any replaced output item
                                        // and the encrypted source item are removed and the new
                                        // item is added. Links that pointed at the source are then
                                        // redirected to the new file path.
                                        if (oldItem != null)
                                            destFolder.DeleteItem(oldItem, Folder.EventType.Innner);
                                        destFolder.DeleteItem(workItemsList[i], Folder.EventType.Innner);
                                        destFolder.AddItem(newItem, Folder.EventType.Innner);

                                        bool isLinkItemChanged;
                                        FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(workItemsList[i], newItem.FilePath, out isLinkItemChanged);
                                    }
                                }
                                else if (errorCode != ResultCode.SB_VALIDTION_ERROR_FILE_PASSWORD_81981 && !isEmptyPW && !isAborted && !isCanceled)
                                {
                                    // Password failures, empty-password attempts and aborted or
                                    // cancelled items are not recorded as errors; other conversion
                                    // failures are.
                                    if (errorItems == null)
                                        errorItems = new List<ERROR_WORKITEM>();
                                    errorItems.Add(new ERROR_WORKITEM() { code = errorCode, item = workItemsList[i], strFolderName = "" });
                                }
                                
                                Logging.FailedError(errorCode, className, "ThreadFunc", errorCode.ToString());
                            }

                            // レジューム
                            destFolder.ResumeWatch();
                            // Abort or cancel stops the batch only after ResumeWatch, so the
                            // folder is not left suspended.
                            if (isAborted || isCanceled)
                                break;
                        }
                        // 次のファイルへ
                        Interlocked.Increment(ref currentItem);
                        UpdateProgressNotify();
                    }

                    // Cancel is read only when the run was not aborted.
                    isAborted = IsAborted();
                    if (!isAborted)
                        isCanceled = IsCanceled();
                }
            }
            // An aborted run skips the item refresh, EndProgress and the completion notice, but
            // AfterProcess still runs.
            if(!isAborted)
            {
                FileOperation.Instance.Processor.NotifyAllWorkItems();
                EndProgress();
                // Any recorded failure makes the completion code the folder-not-exist code, with
                // the error items attached; otherwise NORMAL is reported.
                if (errorItems != null && 0 < errorItems.Count)
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(this.CommandType, ResultCode.BS_SETTINGS_FOLDER_NOT_EXIST_99965, errorItems);
                else
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(this.CommandType, ResultCode.NORMAL, errorItems);
            }
            AfterProcess(this);
        }
        #endregion

        #region commad method
        /// <summary>
        /// This is the converter's progress callback; progress is the current file's percentage,
        /// placed within that item's 100-unit slice. For the second item (currentItem 1) at 40,
        /// current becomes 140. The shared value and the display are updated only when the value
        /// changes. The method returns true once abort or cancel has been requested.
        /// </summary>
        internal bool FileCopyProgress(int progress)
        {
            long md, track, current;
            md = Interlocked.Read(ref currentItem);
            track = Interlocked.Read(ref progresCurrent);
            current = md * 100 + progress;
            if (track != current)
            {
                Interlocked.Exchange(ref progresCurrent, current);
                UpdateProgressNotify();
            }
            if (IsAborted() || IsCanceled())
                return true;

            return false;
        }
        #endregion
    }

}
