/*
 * Moves transcriptions that have reached Transcription/Finished into their finished folder,
 * decrypts an encrypted work item's document, and starts a transcription or correction by updating
 * the item and opening its template, linked file or application. Each method takes
 * PCFolderRootSync before any folder's workItemSync, and the item moves are bracketed by
 * SuspendWatch/ResumeWatch on the folders involved. Every transfer goes through
 * MoveDictationOnStatusFinished or its DNS twin, which filter items before calling
 * CopyToManageFolder. StartTranscription and StartCorrection_ReadOnlyMode call DecryptDocument
 * only after leaving their locks, because DecryptDocument takes the same locks itself. SyncNotify
 * notices are sent last, outside every lock.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Threading;
using System.Security.Principal;
using System.Collections.Generic;
using OptionManagement;
using DSS.FolderLib;
using DSS.UtilityLib;
using DSS.DssFormat;
using DSS.FileOperationLib.Log;
using DSS.CommonGUILib;
using DSS.GUIResourceLib;
using DSS.DictationLib;
using DSS.DeviceOperation;

namespace DSS.FileOperationLib
{
    internal partial class FileOperationProcessor
    {
        #region <<公開メソッド>>


        /// <summary>
        /// 指定フォルダ内のStstus=Finishidのものを完了フォルダへ移動する
        /// </summary>
        /// <param name="folderPath">チェック対象フォルダ</param>
        /// <param name="targetItemArray">移動候補アイテム</param>
        /// <param name="bNotify">ステルス移動以外の場合にTrue</param>
        /// <returns></returns>
        internal bool MoveDictationArrayOnStatusChanged(string folderPath, List<WorkItemProperties> targetItemArray, bool bNotify)
        {
            // A null folderPath fails before any lock is taken. A null targetItemArray is allowed:
            // it makes every item currently cached in the source folder a candidate further down.
            if (folderPath == null)
            {
                Logging.Error(CLASSNAME, "MoveDictationsOnStatusChanged", (ResultCode.ErrorArgumentIsNull).ToString());
                return false;
            }

            // Becomes true once any single item is moved. It drives both the return value and the
            // change notice.
            bool bModified = false;
            string finishedFolder = "";

            if (targetItemArray != null)
            {
                // With an explicit list, the destination comes from the first item for which
                // GetFinishedFolder leaves finishedFolder non-empty. Later items are only logged,
                // so every item in the list is moved to that one folder.
                foreach (WorkItemProperties item in targetItemArray)
                {
                    Logging.Info(CLASSNAME, "MoveDictationsOnStatusChanged", Logging.Args(folderPath, item.FileName));

                    // メールの受信等で最初の完了先フォルダ名が取れない場合は管理フォルダの中から探す
                    if (String.IsNullOrEmpty(finishedFolder))
                    {
                        GetFinishedFolder(item, out finishedFolder);
                    }
                }
                // With an explicit list, an unresolved destination ends the call here. The search
                // through the source folder's cache below is therefore reached only when
                // targetItemArray is null.
                if (String.IsNullOrEmpty(finishedFolder)) { return false; }
            }
            else
            {
                Logging.Info(CLASSNAME, "MoveDictationsOnStatusChanged", Logging.Args(folderPath));
            }

            // Lookup, filtering and all moves run under one hold of PCFolderRootSync, so no other
            // path taking that lock runs in between.
            lock (PCFolderRootSync)
            {
                // 移動元、完了フォルダ設定不正の場合は、移動しない
                Folder srcFolder = GetFolder(folderPath);
                if (srcFolder == null)
                {
                    Logging.Error(CLASSNAME, "MoveDictationsOnStatusChanged", "Get source folder:" + Logging.Str(folderPath));
                    return false;
                }

                // 自動振分けフォルダ以外は対象外
                if (!IsValidFolderForAutoCollection(srcFolder.MyFolderType))
                {
                    // Folders failing IsValidFolderForAutoCollection return false silently,
                    // without logging and without moving anything.
                    return false;
                }
                Folder destFolder;
                
                if (string.IsNullOrEmpty(finishedFolder))
                {
                    lock (srcFolder.workItemSync)
                    {
                        // Fallback: the cache is scanned under workItemSync and stops at the first
                        // item for which GetFinishedFolder returns Normal.
                        foreach (KeyValuePair<string, WorkItemProperties> pair in srcFolder.WorkItems)
                        {
                            if (GetFinishedFolder(pair.Value, out finishedFolder) == ResultCode.Normal) { break; }
                        }
                    }

                    if (String.IsNullOrEmpty(finishedFolder))
                    {
                        return false;
                    }
                }

                {
                    // finishedFolder holds a path, so it is resolved with GetFolderFromPath. The
                    // source folder, by contrast, was looked up with GetFolder.
                    destFolder = GetFolderFromPath(finishedFolder);
                    if (destFolder == null)
                    {
                        Logging.Error(CLASSNAME, "MoveDictationsOnStatusChanged", "Get dest folder:" + Logging.Str(finishedFolder));
                        return false;
                    }
                }

                // Both folders stay suspended for the whole batch. They are resumed in the reverse
                // order afterwards.
                srcFolder.SuspendWatch();
                destFolder.SuspendWatch();

                if (targetItemArray == null)
                {
                    lock (srcFolder.workItemSync)
                    {
                        // The cached values are copied into a new list while workItemSync is held.
                        // The loop then walks this snapshot instead of srcFolder.WorkItems, which
                        // the moves may change.
                        targetItemArray = new List<WorkItemProperties>(srcFolder.WorkItems.Values);
                    }
                }
                foreach (WorkItemProperties queueItem in targetItemArray)
                {
                    // MoveDictationOnStatusFinished filters each item again
                    // (Transcription/Finished, own typist, distinct folders). Unfinished or
                    // foreign items therefore just leave bModified unchanged.
                    if (MoveDictationOnStatusFinished(queueItem, ref srcFolder, ref destFolder, false) == ResultCode.Normal)
                    {
                        bModified = true;
                    }
                }
                destFolder.ResumeWatch();
                srcFolder.ResumeWatch();
            }


            // The notice is sent after the lock is released, and only when bNotify is true and at
            // least one item moved. With bNotify false the move happens without any notice.
            if (bNotify && bModified)
            {
                SyncNotify sNotify = new SyncNotify();
                sNotify.ChangedItemNotice();
            }
            return bModified;
        }

        /// <summary>
        /// リストのアイテムのフォルダパスは統一されていないのでそれぞれリストアップする
        /// </summary>
        /// <param name="targetItemArray">リストアップされたフォルダに対して実施する</param>
        /// <param name="bNotify"></param>
        /// <returns></returns>
        internal bool MoveDictationArrayOnStatusChanged2(List<WorkItemProperties> targetItemArray, bool bNotify)
        {
            // An empty list is rejected the same way as null. Here every item is resolved against
            // its own FolderPath and its own finished folder, unlike
            // MoveDictationArrayOnStatusChanged.
            if (targetItemArray == null || targetItemArray.Count == 0)
            {
                Logging.Error(CLASSNAME, "MoveDictationArrayOnStatusChanged2", (ResultCode.ErrorArgumentIsNull).ToString());
                return false;
            }

            bool bModified = false;

            foreach(WorkItemProperties item in targetItemArray)
            {
                // The root lock is taken once per item, so other work holding PCFolderRootSync can
                // run between two items.
                lock (PCFolderRootSync)
                {
                    // 移動元、完了フォルダ設定不正の場合は、移動しない
                    Folder srcFolder = GetFolder(item.FolderPath);
                    if (srcFolder == null)
                    {
                        Logging.Error(CLASSNAME, "MoveDictationArrayOnStatusChanged2", "Get source folder:" + Logging.Str(item.FolderPath));
                        // A missing source folder ends the whole call with false. Later items stay
                        // untouched, and no notice is sent even if earlier items were already
                        // moved.
                        return false;
                    }

                    // 自動処理のあるフォルダ以外は対象外
                    if (!IsValidFolderForAutoCollection(srcFolder.MyFolderType))
                    {
                        // A folder without automatic collection only skips this item, and so does
                        // an item whose finished folder cannot be resolved.
                        continue;
                    }

                    string finishedFolderPath = "";
                    // 完了フォルダの取得
                    if (GetFinishedFolder(item, out finishedFolderPath) != ResultCode.Normal) continue;

                    Folder destFolder = GetFolderFromPath(finishedFolderPath);
                    if (destFolder == null)
                    {
                        Logging.Error(CLASSNAME, "MoveDictationsOnStatusChanged2", "Get dest folder:" + Logging.Str(finishedFolderPath));
                        // An unresolved destination folder ends the whole call with false instead
                        // of skipping, like a missing source folder.
                        return false;
                    }

                    // Watching is suspended around this single item's move only.
                    srcFolder.SuspendWatch();
                    destFolder.SuspendWatch();

                    if (MoveDictationOnStatusFinished(item, ref srcFolder, ref destFolder, false) == ResultCode.Normal)
                    {
                        bModified = true;
                    }

                    destFolder.ResumeWatch();
                    srcFolder.ResumeWatch();
                }
            }

            // Same notice rule as MoveDictationArrayOnStatusChanged: only with bNotify set and at
            // least one item moved.
            if (bNotify && bModified)
            {
                SyncNotify sNotify = new SyncNotify();
                sNotify.ChangedItemNotice();
            }
            return bModified;
        }

        /// <summary>
        /// アイテムを完了フォルダへ移動する (Query)
        /// </summary>
        /// <param name="targetItem"></param>
        /// <param name="srcFolder"></param>
        /// <param name="destFolder"></param>
        /// <param name="isEndTranscription">発注=> 編集 のように入力作業を終了するのかどうか</param>
        /// <returns></returns>
        private ResultCode MoveDictationOnStatusFinished(WorkItemProperties targetItem, ref Folder srcFolder, ref Folder destFolder,
            bool isEndTranscription)
        {
            // Checks run in a fixed order, each with its own code: null arguments give
            // ErrorArgumentIsNull, identical folders give ErrorCancel, and a wrong process, status
            // or typist gives ErrorWrongSource. Nothing is copied and the cursor is untouched
            // until all checks pass.
            if (targetItem == null || srcFolder == null || destFolder == null)
            {
                Logging.Error(CLASSNAME, "MoveDictationOnStatusFinished",
                    string.Format("Ret:{0}, MoveItemFileSet:{1}",
                        ResultCode.ErrorArgumentIsNull, Logging.Str(targetItem?.FileName)));
                return ResultCode.ErrorArgumentIsNull;
            }

            // 完了、印刷フォルダ設定がない場合キャンセル
            if (srcFolder.TargetPath.ToLower() == destFolder.TargetPath.ToLower())
            {
                Logging.Error(CLASSNAME, "MoveDictationOnStatusFinished",
                    string.Format("Ret:{0}, MoveItemFileSet:{1}",
                        ResultCode.ErrorCancel, Logging.Str(targetItem.FileName)));
                return ResultCode.ErrorCancel;
            }

            // Transcriptionの終了以外はリターンする
            if (targetItem.DictationProcess != DictationProcess.Transcription || targetItem.DictationStatus != DictationStatus.Finished)
            {
                Logging.Warn(CLASSNAME, "MoveDictationOnStatusFinished",
                    string.Format("'{0}'は、Transcription.Finishedではない", Logging.Str(targetItem.FileName)));
                return ResultCode.ErrorWrongSource; // 移動しない
            }

            // In the record module IsMyTypistID always returns true, so there only the
            // process/status check filters items.
            if (!IsMyTypistID(targetItem))
            {
                Logging.Warn(CLASSNAME, "MoveDictationOnStatusFinished",
                    string.Format("'{0}'は、他人がタイプしたもの", Logging.Str(targetItem.FileName)));
                return ResultCode.ErrorWrongSource; // 移動しない
            }

            // The wait cursor covers the copy. The saved cursor is restored before returning, on
            // success and on failure alike.
            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            Thread.Sleep(100);

            // The return value of IsOnline is not used; the copy is attempted either way.
            Folder.IsOnline(destFolder.TargetPath, true);
            // ここではAudioは更新しない
            WorkItemProperties newItem;
            // CopyToManageFolder performs the actual transfer into destFolder. Its result code is
            // returned unchanged, and the new item it produces is dropped here.
            ResultCode result = CopyToManageFolder(destFolder, targetItem, false, true, out newItem, isEndTranscription);
            if (result != ResultCode.Normal)
            {
                Logging.Error(CLASSNAME, "MoveDictationOnStatusFinished",
                    "MoveItemFileSet:" + Logging.Str(targetItem.FileName));
            }

            Cursor.Current = saveCursor;
            return result;
        }

        /// <summary>
        /// アイテムを完了フォルダへ移動する (DNSホットキー用)
        /// </summary>
        /// <param name="targetItem"></param>
        /// <param name="srcFolder"></param>
        /// <param name="destFolder"></param>
        /// <param name="newItem"></param>
        /// <param name="isEndTranscription">発注 => 編集 のように入力作業を終了するのかどうか</param>
        /// <returns></returns>
        private ResultCode MoveDictationOnStatusFinishedForDNS(WorkItemProperties targetItem, ref Folder srcFolder, ref Folder destFolder,
            out WorkItemProperties newItem, bool isEndTranscription)
        {
            // 新しい遷移先アイテムが欲しい
            newItem = null;
            // Same checks, cursor handling and copy as MoveDictationOnStatusFinished. The
            // difference is that the item created in the finished folder is handed back through
            // newItem, which stays null on every early return.
            if (targetItem == null || srcFolder == null || destFolder == null)
            {
                Logging.Error(CLASSNAME, "MoveDictationOnStatusFinished",
                    string.Format("Ret:{0}, MoveItemFileSet:{1}",
                        ResultCode.ErrorArgumentIsNull, Logging.Str(targetItem?.FileName)));
                return ResultCode.ErrorArgumentIsNull;
            }

            // 完了、印刷フォルダ設定がない場合キャンセル
            if (srcFolder.TargetPath.ToLower() == destFolder.TargetPath.ToLower())
            {
                Logging.Error(CLASSNAME, "MoveDictationOnStatusFinished",
                    string.Format("Ret:{0}, MoveItemFileSet:{1}",
                        ResultCode.ErrorCancel, Logging.Str(targetItem.FileName)));
                return ResultCode.ErrorCancel;
            }

            // Transcriptionの終了以外はリターンする
            if (targetItem.DictationProcess != DictationProcess.Transcription || targetItem.DictationStatus != DictationStatus.Finished)
            {
                Logging.Warn(CLASSNAME, "MoveDictationOnStatusFinished",
                    string.Format("'{0}'は、Transcription.Finishedではない", Logging.Str(targetItem.FileName)));
                return ResultCode.ErrorWrongSource; // 移動しない
            }

            if (!IsMyTypistID(targetItem))
            {
                Logging.Warn(CLASSNAME, "MoveDictationOnStatusFinished",
                    string.Format("'{0}'は、他人がタイプしたもの", Logging.Str(targetItem.FileName)));
                return ResultCode.ErrorWrongSource; // 移動しない
            }

            Cursor saveCursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;
            Thread.Sleep(100);

            // newItem is whatever CopyToManageFolder sets, whether or not the result is Normal.
            Folder.IsOnline(destFolder.TargetPath, true);
            // ここではAudioは更新しない
            ResultCode result = CopyToManageFolder(destFolder, targetItem, false, true, out newItem, isEndTranscription);
            if (result != ResultCode.Normal)
            {
                Logging.Error(CLASSNAME, "MoveDictationOnStatusFinished",
                    "MoveItemFileSet:" + Logging.Str(targetItem.FileName));
            }

            Cursor.Current = saveCursor;
            return result;
        }

        /// <summary>
        /// Decides whether the current Windows user is the item's typist.
        /// </summary>
        private bool IsMyTypistID(WorkItemProperties item)
        {
            // 録音モジュールは処理しない
            if (myModuleType == ModuleType.RecordModule) return true;

            // Outside the record module, a null item or an item without a TypistID never counts as
            // the user's own.
            if (item == null) return false;
            if (String.IsNullOrEmpty(item.TypistID)) return false;

            string username = Environment.UserName;
            // The normalisation uses the same character set and CONNECT_PROMPT argument that
            // StartTranscription applies to the name it passes on as stUser.
            username = FileOperationUtilities.RegulateSingleByteString(username, "/\\?*:|\"<>. ", CONNECT_PROMPT);

            // String.Compare with two arguments is case-sensitive and culture-aware, so a TypistID
            // that differs only in letter case does not match.
            return (String.Compare(item.TypistID, username) == 0);
        }

        /// <summary>
        /// Decrypts the item's document through FileCopyAutoConvert and swaps the folder's cache
        /// entries. On success, filePath is replaced by the decrypted file's path and docPassword
        /// by the password that worked. Returns Normal without changes for an item that is not
        /// encrypted, ErrorNotCollect when the folder or item is unknown, and ErrorCancel when the
        /// user declines.
        /// </summary>
        internal ResultCode DecryptDocument(ref string filePath, ref string docPassword)
        {
            WorkItemProperties targetItem;
            WorkItemProperties linkedItem = null;
            DecryptDialog dlg = null;

            // The folder is resolved from the file's directory, and the item from the cache by its
            // full path.
            lock (PCFolderRootSync)
            {
                string path = Path.GetDirectoryName(filePath);
                Folder folder = GetFolderFromPath(path);
                if (folder == null)
                {
                    Logging.Error(CLASSNAME, "DecryptDocument", "Get folder:" + Logging.Str(path));
                    return ResultCode.ErrorNotCollect;
                }

                lock (folder.workItemSync)
                {
                    targetItem = GetWorkItemPropertiesFromCache(folder, filePath);
                    if (targetItem == null)
                    {
                        Logging.Error(CLASSNAME, "DecryptDocument", "Get item:" + filePath);
                        return ResultCode.ErrorNotCollect;
                    }

                    if (!targetItem.IsEncrypted)
                    {
                        Logging.Info(CLASSNAME, "DecryptDocument", "復号の必要なし");
                        return ResultCode.Normal;
                    }

                    // リンクファイルの場合は暗号化アプリケーション用のパスワードを使用する
                    if (!String.IsNullOrEmpty(targetItem.LinkFilePath))
                    {
                        // The linked item is looked up under its own folder's workItemSync, nested
                        // inside the outer locks. If it cannot be found, the method only logs and
                        // continues with linkedItem null, which skips the linked-password source.
                        string linkedPath = Path.GetDirectoryName(targetItem.LinkFilePath);
                        Folder linkedFolder = GetFolder(linkedPath);
                        if (linkedFolder == null)
                        {
                            Logging.Error(CLASSNAME, "DecryptDocument", "Get source folder:" + Logging.Str(targetItem.LinkFilePath));
                        }
                        else
                        {
                            lock (linkedFolder.workItemSync)
                            {
                                if (!linkedFolder.WorkItems.TryGetValue(targetItem.LinkFilePath, out linkedItem) || linkedItem == null)
                                {
                                    Logging.Error(CLASSNAME, "DecryptDocument", "Get item:" + Logging.Str(targetItem.LinkFilePath));
                                }
                            }
                        }
                    }

                    string password = String.Empty;
                    // Records which source the current password came from: 3 the argument, 2 the
                    // linked item's default, 1 the target item's default, 0 the dialog. The retry
                    // loop uses it to step to the next source after a failure.
                    uint useSoftenPassword = 3;

                    // パスワードの取得順：引数→リンクファイルのパスワード→リンク元ファイルのパスワード→メッセージ→入力ダイアログ

                    if (!String.IsNullOrEmpty(docPassword))
                    {
                        useSoftenPassword = 3;
                        password = docPassword;
                    }

                    // A later source is used only when the earlier ones left password empty. For
                    // example, with no docPassword and no linked item, the value goes from 3
                    // straight to 1.
                    if (String.IsNullOrEmpty(password) && linkedItem != null)
                    {
                        useSoftenPassword = 2;
                        GetDefaultDecryptPassword(linkedItem, out password);
                    }

                    if (String.IsNullOrEmpty(password))
                    {
                        useSoftenPassword = 1;
                        GetDefaultDecryptPassword(targetItem, out password);
                    }

                    // The dialog is shown before the first attempt only when no stored password is
                    // available. Cancelling it disposes the dialog and returns ErrorCancel.
                    if (String.IsNullOrEmpty(password))
                    {
                        useSoftenPassword = 0;
                        // The dialog is created at most once and reused for every later prompt in
                        // the retry loop.
                        dlg = dlg ?? new DecryptDialog();
                        dlg.FileName = Path.GetFileName(filePath);
                        if (dlg.ShowDialog() == DialogResult.OK)
                        {
                            password = dlg.inputPassword;
                        }
                        else
                        {
                            dlg.Dispose();
                            return ResultCode.ErrorCancel;
                        }
                    }

                    var folderRef = new FolderReference(path, folder.MyFolderType);
                    if (folderRef.AutoEncryption != null && folderRef.AutoEncryption.Enabled)
                    {
                        // 連携用ファイルの暗号化パスワードと干渉するため暗号化して保存させない
                        folderRef.AutoEncryption.Enabled = false;
                    }

                    FileCopyAutoConvert FileCopy = new FileCopyAutoConvert(folderRef, targetItem);

                    // No renaming, no format conversion and no encryption: the copy only applies
                    // DecryptPassword.
                    FileCopy.AutoRename = false;
                    FileCopy.ConvertFormat = AudioFormat.Unknown;
                    FileCopy.EncryptPassword = null;
                    FileCopy.DecryptPassword = password;

                    // 文字起こし用に復号化する場合
                    string decryptedName = Path.GetFileNameWithoutExtension(targetItem.FileName);
                    // Example: "memo_OLMENC.doc" gives pos 4, and 4 + 7 = 11 equals the stem
                    // length, so NewName becomes "memo.doc". "_olmenc.doc" (pos 0) and
                    // "memo_OLMENC1.doc" (suffix not at the end) keep their names.
                    int pos = decryptedName.ToUpper().LastIndexOf("_OLMENC");
                    if (pos > 0 && pos + "_OLMENC".Length == decryptedName.Length)
                    {
                        FileCopy.NewName = decryptedName.Remove(pos) + Path.GetExtension(targetItem.FileName);
                    }

                    string outputPath = FileCopy.OutputPath;

                    DialogResult ret = DialogResult.Yes;
                    // When the output is a different file (compared case-insensitively) that
                    // already exists, the user gets a yes/no question, and anything but Yes
                    // cancels. When output and input are the same file, no question is asked.
                    if (filePath.ToUpper() != outputPath.ToUpper() && File.Exists(outputPath))
                    {
                        ret = MessageBox.Show(string.Format(Glossary.GetString(1333), Path.GetFileName(outputPath)), Glossary.GetString(1296), MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                    }
                    if (ret != DialogResult.Yes)
                    {
                        if (dlg != null) dlg.Dispose();
                        return ResultCode.ErrorCancel;
                    }

                    WorkItemProperties oldItem = null;
                    WorkItemProperties newItem = null;
                    ResultCode result = ResultCode.ErrorUnknown;
                    // Repeats until Execute returns Normal or the user cancels the dialog. There
                    // is no attempt limit, so a wrong typed password just brings the dialog back.
                    do
                    {
                        // An empty DecryptPassword skips Execute and leaves result non-Normal.
                        // This moves straight on to the next password source, for instance when
                        // the linked item has no default password.
                        if (!string.IsNullOrEmpty(FileCopy.DecryptPassword))
                        {
                            result = FileCopy.Execute(false, out oldItem, out newItem);
                        }

                        if (result == ResultCode.Normal)
                        {
                            // The caller receives the working password, whichever source it came
                            // from.
                            docPassword = password;
                            SetEncryptedLocation(oldItem, false);
                            OperationLog.ItemDecrypted(targetItem);

                            // workItemSync is already held by this thread; a C# lock is
                            // re-entrant, so this nested lock does not block.
                            lock (folder.workItemSync)
                            {
                                //refresh時にoldItemが内部構成変更でProblemを復帰することを考慮
                                if (newItem != null)
                                {
                                    // The cache is rebuilt as internal events: any newItem and the
                                    // encrypted targetItem are removed, and oldItem is added.
                                    // UpdateLinkedItemTargetFile is then pointed at outputPath,
                                    // and its modified flag is not used.
                                    folder.DeleteItem(newItem, Folder.EventType.Innner);
                                }
                                folder.DeleteItem(targetItem, Folder.EventType.Innner);
                                folder.AddItem(oldItem, Folder.EventType.Innner);

                                bool modified;
                                // リンク処理
                                UpdateLinkedItemTargetFile(targetItem, outputPath, out modified);
                            }

                            // From here filePath names the decrypted file. StartTranscription
                            // launches the path it gets back here.
                            filePath = outputPath;
                        }
                        else if (useSoftenPassword > 1)
                        {
                            // Trace with docPassword given and a linked item: a failure steps to 2
                            // and loads the linked default, a further failure steps to 1 and loads
                            // the target default, and then the dialog follows. Without a linked
                            // item, 3 fails to 2 with neither branch taken, so the same password
                            // is tried once more before 1 is reached.
                            useSoftenPassword--;

                            if (linkedItem != null && useSoftenPassword > 1)
                            {
                                useSoftenPassword = 2;
                                GetDefaultDecryptPassword(linkedItem, out password);
                            }
                            else if (useSoftenPassword == 1)
                            {
                                useSoftenPassword = 1;
                                GetDefaultDecryptPassword(targetItem, out password);
                            }

                            FileCopy.DecryptPassword = password;
                        }
                        else
                        {
                            // The warning appears only after a password typed into the dialog
                            // (source 0) has failed. A failing stored password goes to the dialog
                            // without a warning.
                            if (useSoftenPassword == 0)
                            {
                                MessageBox.Show(string.Format(Glossary.GetString(2944), Path.GetFileName(filePath)), Glossary.GetString(1296), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            }

                            useSoftenPassword = 0;
                            dlg = dlg ?? new DecryptDialog();
                            // Retry prompts show the output file's name, while the first prompt
                            // showed the name from filePath.
                            dlg.FileName = Path.GetFileName(outputPath);
                            if (dlg.ShowDialog() == DialogResult.OK)
                            {
                                FileCopy.DecryptPassword = dlg.inputPassword;
                                password = dlg.inputPassword;
                            }
                            else
                            {
                                if (dlg != null) dlg.Dispose();
                                return ResultCode.ErrorCancel;
                            }
                        }
                    } while (result != ResultCode.Normal);

                }
            }

            // The dialog, if one was created, is disposed on the success path as well as on every
            // cancel path.
            if (dlg != null) dlg.Dispose();
            return ResultCode.Normal;
        }

        #endregion

        #region < PCFolders 遷移ロジック汎用部分 >

        /// <summary>
        /// 指定フォルダにある候補に対し、編集の開始処理を試みる
        /// </summary>
        /// <param name="targetDictationRef"></param>
        /// <param name="docPassword"></param>
        /// <returns></returns>
        internal ResultCode StartTranscription(DictationReference targetDictationRef, out CommandSpecification commandSpec, ref string docPassword)
        {
            // Uses update true and textCorrection false: the item is refreshed first and the
            // prepared document is opened.
            return StartTranscription(targetDictationRef, out commandSpec, ref docPassword, true, false);
        }

        /// <summary>
        /// 指定フォルダにある候補に対し、編集の開始処理を試みる
        /// </summary>
        /// <param name="targetDictationRef"></param>
        /// <param name="docPassword"></param>
        /// <returns></returns>
        internal ResultCode StartTranscription(DictationReference targetDictationRef, out CommandSpecification commandSpec, ref string docPassword, 
            bool update, bool textCorrection)
        {
            // commandSpec gets the same new CommandSpecification(true, Unknown) on every path and
            // is not changed afterwards.
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
            FolderReference folderRef = null;

            // Outside the transcription module the call is refused unless textCorrection is set,
            // which bypasses this check.
            if (MyModuleType != ModuleType.TranscriptionModule && !textCorrection)
            {
                Logging.Error(CLASSNAME, "StartTranscription", (ResultCode.ErrorWrongSource).ToString());
                return ResultCode.ErrorWrongSource;
            }
            if (targetDictationRef == null)
            {
                Logging.Error(CLASSNAME, "StartTranscription", (ResultCode.ErrorArgumentIsNull).ToString());
                return ResultCode.ErrorArgumentIsNull;
            }
            // The offline check runs before any authority or lock is taken, and it reports the
            // error through NotifySyncCommandError.
            if (!FolderAccessChecker.GetInstance().IsOnline(targetDictationRef.FolderPath))
            {
                NotifySyncCommandError(ResultCode.ErrorFolderIsOffline, (WorkItemProperties)targetDictationRef);
                return ResultCode.ErrorFolderIsOffline;
            }

            CreateFolderReference(out folderRef, targetDictationRef.FolderPath);

            bool convertTemplateOrLinkedFile = false;
            string convertedFilePath = "";
            uint notifyStatus = 0; // No Notice

            // The file access authority is held while the item is refreshed, rewritten and its
            // document prepared. It is released before decryption and launching.
            using (FileAccessAuthority.GetAuthority(targetDictationRef.FilePath))
            {
                if (update)
                {
                    // GetLatestDictation may replace targetDictationRef, since it is passed by
                    // ref, before its IDString is used for the cache lookup.
                    GetLatestDictation(ref targetDictationRef);
                }

                Logging.Info(CLASSNAME, "StartTranscription", Logging.Args(targetDictationRef.FilePath));

                string stUser = Environment.UserName;
                // Same normalisation as in IsMyTypistID, so the name handed on to the update
                // matches the form IsMyTypistID compares against.
                stUser = FileOperationUtilities.RegulateSingleByteString(stUser, "/\\?*:|\"<>. ", CONNECT_PROMPT);

                // One timestamp is shared by the managed-file update and the template preparation.
                DateTime now = DateTime.Now;
                // 注意：ctor.でFinishedをTranscriptionに変更しているので、ここではもう一度StantusをTypingに変更する必要が無い
                WorkItemProperties item = null;

                lock (PCFolderRootSync)
                {
                    Folder sourceFolder = GetFolder(targetDictationRef.FolderPath);
                    if (sourceFolder == null)
                    {
                        Logging.Error(CLASSNAME, "StartTranscription", "Get source folder:" + Logging.Str(targetDictationRef.IDString));
                        return ResultCode.ErrorNotCollect;
                    }

                    lock (sourceFolder.workItemSync)
                    {
                        if (!sourceFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out item) || item == null)
                        {
                            Logging.Error(CLASSNAME, "StartTranscription", "Get item:" + Logging.Str(targetDictationRef.IDString));
                            return ResultCode.ErrorNotCollect;
                        }

                        // 入力ゲーP側での校正り要求前の情報（主に文字起発ファイルPasswordの入れ替えをするため）を記憶しとくの部分
                        if (item.ReplyEncryption != null && item.ReplyEncryption.EncryptionType == ReplyEncryption.EncryptionPlace.Reply
                            && !string.IsNullOrEmpty(docPassword))
                        {
                            item.ReplyEncryption.Password = docPassword;
                        }

                        // previousDictationInfo and TranscriptionDurationCounter are instance
                        // fields overwritten by each call, so they describe the most recently
                        // started item.
                        previousDictationInfo = new PreviousDictationInfo(item);

                        // useNow is true only in the transcription module, so a textCorrection
                        // start from another module creates the counter with false.
                        bool useNow = (MyModuleType == ModuleType.TranscriptionModule);
                        TranscriptionDurationCounter = new TranscriptionDuration(item.TranscriptionDuration, useNow);

                        // The global DssHeaderControl flag is switched off for the managed-file
                        // update and its previous value is restored afterwards.
                        bool okToThrowException = DssHeaderControl.EnableThrowException;
                        DssHeaderControl.EnableThrowException = false;

                        sourceFolder.SuspendWatch();
                        // The update may replace item through ref and sets bits in notifyStatus
                        // that select the notices sent at the end. Watching is paused around it,
                        // and ChangeItem records the result as an internal event.
                        UpdateManagedFileForStartTranscription(targetDictationRef, stUser, now, ref notifyStatus, ref item);

                        // ファイル操作系で更新。即時通知系ではないため遅らせる
                        Thread.Sleep(50);

                        sourceFolder.ChangeItem(item, Folder.EventType.Innner);
                        sourceFolder.ResumeWatch();

                        DssHeaderControl.EnableThrowException = okToThrowException;

                        BootType boot;
                        // All three boot types set the flag, and Template and LinkedFile also
                        // prepare convertedFilePath. Any other boot type, or a non-Normal result,
                        // leaves nothing to decrypt or open.
                        if (SelectTemplateApprication(item, out convertedFilePath, out boot) == ResultCode.Normal)
                        {
                            if (boot == BootType.Template)
                            {
                                ReadyToTemplate(ref convertedFilePath, item, sourceFolder, now,
                                    stUser, ref notifyStatus);
                                convertTemplateOrLinkedFile = true;
                            }
                            else if (boot == BootType.LinkedFile)
                            {
                                ReadyToLinkedFile(ref convertedFilePath);
                                convertTemplateOrLinkedFile = true;
                            }
                            else if (boot == BootType.Application)
                            {
                                convertTemplateOrLinkedFile = true;
                            }
                        }
                    }
                }

            }    // <- IOAccessAuthorityのブロック

            // This runs outside all locks because DecryptDocument takes PCFolderRootSync itself.
            if (convertTemplateOrLinkedFile)
            {
                // 文字起こし用に復号化する
                ResultCode result = DecryptDocument(ref convertedFilePath, ref docPassword);
                // Only ErrorCancel stops here. Other results fall through, and convertedFilePath
                // is changed to the decrypted file only when decryption succeeded.
                if (result == ResultCode.ErrorCancel)
                {
                    return result;
                }

                ProcessStartInfo startInfo = new ProcessStartInfo();
                startInfo.FileName = convertedFilePath;
                // With textCorrection the document is decrypted but not opened, and an empty path
                // is not opened either.
                if (!String.IsNullOrEmpty(startInfo.FileName) && !textCorrection)
                {
                    try
                    {
                        // The Process object is disposed at once and the started application is
                        // not waited for. A start failure is only logged, and the method still
                        // returns Normal.
                        using (Process.Start(startInfo)) { }
                    }
                    catch (Exception e)
                    {
                        Logging.Error(CLASSNAME, "StartTranscription", "Process.Start()", e);
                    }
                }
            }

            // Bit 2 requests the immediate folder notice. For example, notifyStatus 2 or 3 sends
            // it, while 1 or 5 does not.
            if ((notifyStatus & 2) != 0) //SyncCommand.QueueNotice.Add
            {
                SyncNotify syncNotify = new SyncNotify();

                //ここではフォルダの即時通知を実施
                syncNotify.AddFolderNotice();
            }

            // (notifyStatus & 3) == 1 means bit 1 is set without bit 2. Traces: 1 sends the change
            // notice, 3 does not, 5 and 7 do because of bit 4, and 7 sends both notices.
            if ((notifyStatus & 3) == 1 || (notifyStatus & 4) != 0) //1：SyncCommand.QueueNotice.Update、4：Status.Changed
            {
                SyncNotify syncNotify = new SyncNotify();
                syncNotify.ChangedItemNotice();
            }

            return ResultCode.Normal;
        }


        /// <summary>
        /// 指定フォルダにある候補に対し、編集の開始処理を試みる
        /// </summary>
        /// <param name="targetDictationRef"></param>
        /// <param name="docPassword"></param>
        /// <returns></returns>
        internal ResultCode StartCorrection_ReadOnlyMode(DictationReference targetDictationRef, out CommandSpecification commandSpec, ref string docPassword,
            bool update)
        {
            // Read-only variant: no module check, no managed-file update, no watch suspension, no
            // notices and no launch. It only records previousDictationInfo and decrypts the linked
            // file when one is found.
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            if (targetDictationRef == null)
            {
                Logging.Error(CLASSNAME, "StartTranscription", (ResultCode.ErrorArgumentIsNull).ToString());
                return ResultCode.ErrorArgumentIsNull;
            }
            // The offline handling is the same as in StartTranscription.
            if (!FolderAccessChecker.GetInstance().IsOnline(targetDictationRef.FolderPath))
            {
                NotifySyncCommandError(ResultCode.ErrorFolderIsOffline, (WorkItemProperties)targetDictationRef);
                return ResultCode.ErrorFolderIsOffline;
            }

            FolderReference folderRef = null;
            CreateFolderReference(out folderRef, targetDictationRef.FolderPath);

            bool convertTemplateOrLinkedFile = false;
            string convertedFilePath = "";

            using (FileAccessAuthority.GetAuthority(targetDictationRef.FilePath))
            {
                if (update)
                {
                    GetLatestDictation(ref targetDictationRef);
                }

                Logging.Info(CLASSNAME, "StartTranscription", Logging.Args(targetDictationRef.FilePath));

                // 注意：ctor.でFinishedをTranscriptionに変更しているので、ここではもう一度StantusをTypingに変更する必要が無い
                WorkItemProperties item = null;

                lock (PCFolderRootSync)
                {
                    Folder sourceFolder = GetFolder(targetDictationRef.FolderPath);
                    if (sourceFolder == null)
                    {
                        Logging.Error(CLASSNAME, "StartTranscription", "Get source folder:" + Logging.Str(targetDictationRef.IDString));
                        return ResultCode.ErrorNotCollect;
                    }

                    lock (sourceFolder.workItemSync)
                    {
                        if (!sourceFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out item) || item == null)
                        {
                            Logging.Error(CLASSNAME, "StartTranscription", "Get item:" + Logging.Str(targetDictationRef.IDString));
                            return ResultCode.ErrorNotCollect;
                        }

                        // 校正側の入力側での校正り要求前の情報保存。入力側において校正側から返ってきた文字起こしファイルの
                        // Passwordを入力側においてアプデする時に、この情報が必要なので記憶するように修正。
                        if (item.ReplyEncryption != null && item.ReplyEncryption.EncryptionType == ReplyEncryption.EncryptionPlace.Reply
                            && !string.IsNullOrEmpty(docPassword))
                        {
                            item.ReplyEncryption.Password = docPassword;
                        }

                        previousDictationInfo = new PreviousDictationInfo(item);

                        // Only the linked file is considered here; templates and applications are
                        // not.
                        if (GetLinkedFilePath(item, out convertedFilePath) == ResultCode.Normal)
                        {
                            convertTemplateOrLinkedFile = true;
                        }
                    }
                }
            }    // <- IOAccessAuthorityのブロック

            if (convertTemplateOrLinkedFile)
            {
                // 文字起こし用に復号化する
                ResultCode result = DecryptDocument(ref convertedFilePath, ref docPassword);
                if (result == ResultCode.ErrorCancel)
                {
                    return result;
                }
            }

            // Normal is also returned when there is no linked file, or when DecryptDocument failed
            // with a code other than ErrorCancel.
            return ResultCode.Normal;
        }

        #endregion
    }
}
