/*
 * Ends a transcription session on a dictation and records the outcome in the item cache, the
 * management XML and the DSS audio header. For a Finished, unlocked dictation with a linked
 * document, it first stamps the completion date on the linked document and calls
 * MoveLinkDocumentForRouting. It then takes PCFolderRootSync and the source folder's workItemSync,
 * sets the process and status fields, and adds an edit-history entry. If the status is not
 * Finished or Incomplete, or the header write fails, it rolls the item back. Finished items are
 * then moved to the Finished folder, and any linked document is brought in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DSS.DssFormat;
using DSS.DictationXMLLib;
using DSS.DictationLib;
using DSS.FolderLib;
using DSS.FileOperationLib.Log;
using DSS.WCSCommunicator;
using DSS.GUIResourceLib;
using RebuildCode = DSS.FileOperationLib.RebuildManageFile;

namespace DSS.FileOperationLib
{
    internal partial class FileOperationProcessor
    {
        /// <summary>
        /// Returns a ResultCode and never throws for lookup failures. commandSpec is assigned at
        /// entry and is not changed again in this method. The status argument can be lowered from
        /// Finished to Incomplete by the routing step.
        /// </summary>
        public ResultCode EndTranscription(DictationReference targetDictationRef, DictationStatus status, string dictationPassword, out CommandSpecification commandSpec)
        {
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            // The null check must come before the log call below, because that call reads
            // FileName.
            if (targetDictationRef == null)
            {
                Logging.Error(CLASSNAME, "EndTranscription", ResultCode.Dte_TargetProcess_Failed.ToString());
                return ResultCode.Dte_TargetProcess_Failed;
            }

            // Only a transcription module may end a transcription. Every other module type gets
            // ClientType_Failed without any logging of the file.
            if (MyModuleType != ModuleType.TranscriptionModule)
            {
                Logging.Error(CLASSNAME, "EndTranscription", ResultCode.ClientType_Failed.ToString());
                return ResultCode.ClientType_Failed;
            }

            Logging.Info(CLASSNAME, "EndTranscription", "EndTranscriptionを開始 : " + targetDictationRef.FileName);

            // 終了する原稿がServer内に存在しているかを確認
            if (!File.Exists(targetDictationRef.FilePath))
            {
                Logging.Error(CLASSNAME, "EndTranscription", ResultCode.TargetProcessStd_NotFile.ToString());

                // MessageBox.Show is modal, so the caller's thread stays here until the user
                // dismisses the warning. The texts come from Glossary by number.
                string message = Glossary.GetString(3396);
                MessageBox.Show(message, Glossary.GetString(1158), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return ResultCode.TargetProcessStd_NotFile;
            }

            Logging.Info(CLASSNAME, "EndTranscription", Logging.Args(targetDictationRef.FilePath, status));

            // One timestamp is taken so the linked document, the item's completion date and the
            // edit-history entry all carry the same value.
            DateTime now = DateTime.Now;

            // Becomes true only when MoveLinkDocumentForRouting succeeds. Near the end it stops
            // the linked document from being updated a second time.
            bool autoMove = false;
            ResultCode res = ResultCode.SUCCESS_OK;

            // The routing pre-step runs only for Finished items that are not locked. Incomplete or
            // locked items go straight to the main update.
            if (status == DictationStatus.Finished &&
                !targetDictationRef.IsLocked)
            {
                WorkItemProperties data = null;
                // Locks are taken as PCFolderRootSync first, then the folder's workItemSync. The
                // main update below uses the same order, so keep it when adding locks.
                lock (PCFolderRootSync)
                {
                    var folder = this.GetFolder(targetDictationRef.FolderPath);
                    lock (folder.workItemSync)
                    {
                        data = GetWorkItemPropertiesFromCache(folder, targetDictationRef.FilePath);
                    }
                }
                // A missing cache entry ends the call before any file or header is touched.
                if (data == null)
                {
                    Logging.Error(CLASSNAME, "EndTranscription", "tempItemがnullです.");
                    return ResultCode.Dte_GetTargetProcess_Failed;
                }

                if (!String.IsNullOrEmpty(data.LinkFilePath))
                {
                    //原稿マスタのデータを取得する
                    Folder ftf = this.GetFolderFromPath(Path.GetDirectoryName(data.LinkFilePath));
                    if (ftf != null)
                    {
                        // Watching is suspended so this method's own write is not picked up as an
                        // outside change. It is resumed only after the short sleep below.
                        ftf.SuspendWatch();
                        lock (ftf.workItemSync)
                        {
                            WorkItemProperties template = null;
                            // The linked folder's items are keyed by full path. A missing or null
                            // entry is only logged, and the routing move below still runs.
                            if (!ftf.WorkItems.TryGetValue(data.LinkFilePath, out template) || template == null)
                            {
                                Logging.Error(CLASSNAME, "EndTranscription", "Get item:" + Logging.Str(data.LinkFilePath));
                            }
                            else
                            {
                                DictationXML xml = new DictationXML(data.LinkFilePath, WorkItemKind.Document);
                                if (xml != null)
                                {
                                    // The XML stays locked from here until Unlock. The completion
                                    // date is written and saved only if LoadFromManageFile
                                    // succeeds, so a failed load leaves the manage file unchanged.
                                    xml.Lock();
                                    if (xml.LoadFromManageFile())
                                    {
                                        template.TranscriptionCompletedDate = now;

                                        xml.TranscriptionCompletedDate = now;

                                        xml.ValidateDictationXML("EndTranscription -1");
                                        xml.Save(template);
                                    }
                                    xml.Unlock();
                                }

                                // The entry is published to the folder even when the XML load
                                // failed.
                                ftf.ChangeItem(template, Folder.EventType.Innner);
                            }
                        }
                        // The 50 ms pause lets the watcher events for the write above arrive while
                        // watching is still suspended.
                        Thread.Sleep(50);
                        ftf.ResumeWatch();

                        // Tells other listeners that an item changed, after the linked folder is
                        // watched again.
                        SyncNotify notify = new SyncNotify();
                        notify.ChangedItemNotice();
                    }

                    // data is passed by ref, so it may describe the moved document afterwards.
                    // Dte_Server_Exclusion lowers status to Incomplete, so the dictation is closed
                    // without being finished. Any other failure keeps status at Finished.
                    res = MoveLinkDocumentForRouting(ref data, dictationPassword);
                    if (res == ResultCode.SUCCESS_OK)
                    {
                        autoMove = true;
                    }
                    else if (res == ResultCode.Dte_Server_Exclusion)
                    {
                        status = DictationStatus.Incomplete;
                    }

                    // The reference is rebuilt from data whatever the move result was. From here
                    // on, FolderPath, IDString and LinkFilePath come from it.
                    targetDictationRef = new DictationReference(data);


                }
            }

            // Changes only when the header is actually written. When tryToWrite stays false,
            // headerResult remains SUCCESS_OK and the XML is still saved.
            DssHeaderResult headerResult = DssHeaderResult.SUCCESS_OK;
            // Changes only through the Finished-folder move or the linked-document lookup below.
            ResultCode retVal = ResultCode.SUCCESS_OK;
            Folder sourceFolder = null;
            string dictationPath = "";
            WorkItemProperties itemTemp = null;

            lock (this.PCFolderRootSync)
            {
                // PCFolderRootSync is held until the end of the method, including the
                // linked-document sync.
                sourceFolder = GetFolder(targetDictationRef.FolderPath);
                if (sourceFolder == null)
                {
                    Logging.Error(CLASSNAME, "EndTranscription", "Get source folder:" + Logging.Str(targetDictationRef.IDString));
                    return ResultCode.Dte_GetTargetProcess_Failed;
                }

                lock (sourceFolder.workItemSync)
                {
                    // The source folder's items are looked up by IDString. A missing entry returns
                    // before any write.
                    if (!sourceFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out itemTemp) || itemTemp == null)
                    {
                        Logging.Error(CLASSNAME, "EndTranscription", "Get item:" + Logging.Str(targetDictationRef.IDString));
                        return ResultCode.Dte_GetTargetProcess_Failed;
                    }

                    // The flag is read and set through the type itself, so the change applies to
                    // every header use in the process until it is restored. While it is off,
                    // header errors show up through LastError, which every write step below
                    // checks.
                    bool enableThrowException = DssHeaderControl.EnableThrowException;
                    DssHeaderControl.EnableThrowException = false;

                    // Watching stays suspended for the whole update and is resumed after the 50 ms
                    // pause below.
                    sourceFolder.SuspendWatch();

                    bool tryToWrite = false;
                    dictationPath = itemTemp.FilePath;

                    // This XML object stays locked until Unlock after the save, whatever branch
                    // runs.
                    DictationXML xml = new DictationXML(dictationPath);
                    xml.Lock();
                    xml.LoadFromManageFile();

                    // The counter is finished with the final status. Its Duration then goes both
                    // to the cache item and to the XML, so the two agree.
                    TranscriptionDurationCounter.Finish(status);
                    itemTemp.TranscriptionDuration = TranscriptionDurationCounter.Duration;
                    xml.TranscriptionDuration = TranscriptionDurationCounter.Duration;

                    // GetHeaderControl can return null, and hControlAvailable guards every read.
                    // tryToWrite needs a header and a clean LastError after the reads. Every later
                    // header write depends on it.
                    using (DssHeaderControl hControl = DssHeaderControl.GetHeaderControl(dictationPath, false))
                    {
                        bool hControlAvailable = (hControl != null);
                        // Holds the header's current typist ID, status word and process word. It
                        // is passed by ref to the update helpers, so the values written back to
                        // the header are whatever those calls leave in it.
                        DssHeaderInfo orgValue = new DssHeaderInfo();
                        if (hControlAvailable && hControl.HasHeader)
                        {
                            orgValue.TypistID = hControl.TypistID;
                            orgValue.StatusWord = hControl.StatusWord;
                            orgValue.ProcessWord = hControl.ProcessWord;

                            if (hControl.LastError == DssHeaderResult.SUCCESS_OK)
                            {
                                tryToWrite = true;
                            }
                        }
                        // The attribute flag and the read-only attribute are noted here so each
                        // write block can clear them before writing and set them back afterwards.
                        bool attributeFlag = hControlAvailable && (hControl.AttributeFlag == DssAttributeFlag.ON);
                        bool fileIsReadOnly = false;
                        FileAttributes fileattr;
                        if (FileOperationUtilities.GetFileFileAttributes(dictationPath, out fileattr))
                        {
                            fileIsReadOnly = ((fileattr & FileAttributes.ReadOnly) == FileAttributes.ReadOnly);
                        }
                        if (status == DictationStatus.Finished ||
                            status == DictationStatus.Incomplete)
                        {
                            if (status == DictationStatus.Finished)
                            {
                                itemTemp.TranscriptionCompletedDate = now;

                                xml.TranscriptionCompletedDate = itemTemp.TranscriptionCompletedDate;

                                // After a routing move, this link path comes from the rebuilt
                                // reference.
                                itemTemp.LinkFilePath = targetDictationRef.LinkFilePath;
                                xml.LinkFilePath = itemTemp.LinkFilePath;
                            }

                            // Only TextNormal is promoted to TextComplete. Every other rebuild
                            // code is left as it is.
                            if (xml.RebuildManagefile == (int)RebuildCode.TextNormal)
                            {
                                xml.RebuildManagefile = (int)RebuildCode.TextComplete;
                            }

                            // Both Finished and Incomplete set the process to Incomplete. Only the
                            // status tells them apart.
                            itemTemp.DictationProcess = DictationProcess.Incomplete;
                            itemTemp.DictationStatus = status;
                            UpdateDictationProcessStatus(itemTemp, tryToWrite, ref orgValue, true, xml);

                            #region Edit Job Historyを作る
                            if (itemTemp.EditHistory == null)
                            {
                                itemTemp.EditHistory = new Queue<EditJobHistory>();
                            }

                            // The entry kind is CloseComplete for Finished and Close for
                            // Incomplete. Editor and date come from this machine's user and the
                            // shared timestamp.
                            var editJobHistory = new EditJobHistory();

                            editJobHistory.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
                            editJobHistory.EditDate = now;

                            if (status == DictationStatus.Finished)
                            {
                                editJobHistory.Kind = EditJobHistory.JobKind.CloseComplete;
                            }
                            else
                            {
                                editJobHistory.Kind = EditJobHistory.JobKind.Close;
                            }

                            editJobHistory.Category = EditJobHistory.HistoryKind.Normal;
                            //XMLファイルにEdit Job Historyを保存
                            itemTemp.EditHistory.Enqueue(editJobHistory);
                            xml.EditHistory = itemTemp.EditHistory;

                            #endregion

                            // The three header fields are written in order. Each write happens
                            // only if the one before it left LastError clean, and headerResult
                            // takes the last LastError. For example, if the StatusWord write
                            // fails, ProcessWord and TypistID are skipped, and the failure sends
                            // the item into the rollback block below.
                            if (tryToWrite)
                            {
                                if (fileIsReadOnly)
                                {
                                    FileOperationUtilities.RemoveReadOnlyAttribute(dictationPath);
                                }

                                if (attributeFlag)
                                {
                                    hControl.AttributeFlag = DssAttributeFlag.OFF;
                                }

                                hControl.StatusWord = orgValue.StatusWord;
                                if (hControl.LastError == DssHeaderResult.SUCCESS_OK)
                                {
                                    hControl.ProcessWord = orgValue.ProcessWord;
                                    if (hControl.LastError == DssHeaderResult.SUCCESS_OK)
                                    {
                                        hControl.TypistID = orgValue.TypistID;
                                        var lastError = hControl.LastError;
                                    }
                                }
                                headerResult = hControl.LastError;

                                if (attributeFlag)
                                {
                                    hControl.AttributeFlag = DssAttributeFlag.ON;
                                }
                                if (fileIsReadOnly)
                                {
                                    // ReadOnlyをもとに戻す
                                    FileOperationUtilities.AddReadOnlyAttribute(dictationPath);
                                }
                            }
                        }

                        // Runs for any status other than Finished or Incomplete, and also when the
                        // header write above failed. A Finished item with a failed header
                        // therefore passes through both blocks: the second block overrides the
                        // first block's fields, and headerResult is recomputed from its own write.
                        if ((status != DictationStatus.Finished && status != DictationStatus.Incomplete) || headerResult != DssHeaderResult.SUCCESS_OK)
                        {
                            // A saved previous state that matches this file by name restores the
                            // process, status, start date, transcriptionist and typist ID. Without
                            // a match, the item goes back to a fresh, unassigned state.
                            if (previousDictationInfo != null &&
                                previousDictationInfo.FileName == targetDictationRef.FileName)
                            {
                                itemTemp.DictationProcess = previousDictationInfo.Process;
                                itemTemp.DictationStatus = previousDictationInfo.Status;

                                UpdateDictationProcessStatus(itemTemp, tryToWrite, ref orgValue, true, xml);

                                itemTemp.TranscriptionStartedDate = previousDictationInfo.TranscriptionStartedDate;

                                xml.TranscriptionStartedDate = itemTemp.TranscriptionStartedDate;

                                itemTemp.Transcriptionist = previousDictationInfo.Transcriptionist;
                                xml.Transcriptionist = itemTemp.Transcriptionist;

                                itemTemp.TypistID = previousDictationInfo.TypistID;
                                UpdateDictationTypsitID(itemTemp, tryToWrite, ref orgValue, true, xml);
                            }
                            else
                            {
                                // 文字起こし待ちまで戻す
                                itemTemp.DictationProcess = DictationProcess.WaitingForTranscription;
                                // The reset pairs WaitingForTranscription with status Finished.
                                itemTemp.DictationStatus = DictationStatus.Finished;

                                UpdateDictationProcessStatus(itemTemp, tryToWrite, ref orgValue, true, xml);

                                // DateTime.MinValue clears the start date in both the cache item
                                // and the XML.
                                itemTemp.TranscriptionStartedDate = DateTime.MinValue;

                                xml.TranscriptionStartedDate = itemTemp.TranscriptionStartedDate;

                                itemTemp.Transcriptionist = new UserInfo(Environment.MachineName, Environment.UserName);

                                xml.Transcriptionist = itemTemp.Transcriptionist;

                                // An empty typist ID is passed through UpdateDictationTypsitID so
                                // the header can be brought in line with it.
                                itemTemp.TypistID = string.Empty;

                                UpdateDictationTypsitID(itemTemp, tryToWrite, ref orgValue, true, xml);
                            }

                            #region Edit Job Historyを作る
                            if (itemTemp.EditHistory == null)
                            {
                                itemTemp.EditHistory = new Queue<EditJobHistory>();
                            }

                            // This entry is always Close. A Finished item whose header write
                            // failed therefore ends up with two entries: CloseComplete, then
                            // Close.
                            EditJobHistory editJobHistory = new EditJobHistory();

                            editJobHistory.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
                            editJobHistory.EditDate = now;

                            editJobHistory.Kind = EditJobHistory.JobKind.Close;

                            editJobHistory.Category = EditJobHistory.HistoryKind.Normal;
                            //XMLファイルにEdit Job Historyを保存
                            itemTemp.EditHistory.Enqueue(editJobHistory);
                            xml.EditHistory = itemTemp.EditHistory;

                            #endregion

                            if (tryToWrite)
                            {

                                if (fileIsReadOnly)
                                {
                                    FileOperationUtilities.RemoveReadOnlyAttribute(dictationPath);
                                }

                                if (attributeFlag)
                                {
                                    hControl.AttributeFlag = DssAttributeFlag.OFF;
                                }

                                hControl.StatusWord = orgValue.StatusWord;
                                if (hControl.LastError == DssHeaderResult.SUCCESS_OK)
                                {
                                    hControl.ProcessWord = orgValue.ProcessWord;
                                    if (hControl.LastError == DssHeaderResult.SUCCESS_OK)
                                    {
                                        hControl.TypistID = orgValue.TypistID;
                                        var lastError = hControl.LastError;
                                    }
                                }
                                headerResult = hControl.LastError;

                                if (attributeFlag)
                                {
                                    hControl.AttributeFlag = DssAttributeFlag.ON;
                                }
                                if (fileIsReadOnly)
                                {
                                    // ReadOnlyをもとに戻す
                                    FileOperationUtilities.AddReadOnlyAttribute(dictationPath);
                                }

                                // Runs only in the rollback path, and only when the header could
                                // be written.
                                SyncHeaderToInstructionComment(itemTemp);
                            }
                        }

                        // The XML is saved only when the header write succeeded, or when no header
                        // write was tried. On failure the XML edits are not saved, but itemTemp
                        // keeps them and is still published.
                        if (headerResult == DssHeaderResult.SUCCESS_OK)
                        {
                            xml.ValidateDictationXML("EndTranscription -2");
                            xml.Save(itemTemp);
                        }

                        xml.Unlock();
                        // Runs after Unlock on every path through this block, whether or not the
                        // save happened.
                        DeviceFlush(itemTemp);

                        // Items that end Finished with a good header are published later, after
                        // the move attempt.
                        if (status != DictationStatus.Finished || headerResult != DssHeaderResult.SUCCESS_OK)
                        {
                            sourceFolder.ChangeItem(itemTemp, Folder.EventType.Innner);
                        }
                    }
                    DssHeaderControl.EnableThrowException = enableThrowException;
                    Thread.Sleep(50);   //WatcherのRenamed通知が来るまで待つ
                    sourceFolder.ResumeWatch();
                }

                // retVal has not changed since it was set at the start, so this branch depends
                // only on headerResult.
                if (retVal == ResultCode.SUCCESS_OK && headerResult == DssHeaderResult.SUCCESS_OK)
                {
                    // 成功したら、ステータスによっては原稿を移動
                    if (status == DictationStatus.Finished && sourceFolder.MyFolderType != FolderType.Finished)   // 未確定原稿は移動しない
                    {
                        // The move starts from the source folder's TargetPath using the updated
                        // cache item.
                        ResultCode moveResult = this.MoveDictationOnFinished(sourceFolder.TargetPath, itemTemp, true);
                        if (moveResult == ResultCode.SUCCESS_OK)
                        {
                            Logging.Info(CLASSNAME, "EndTranscription", string.Format("{0} を Finishedフォルダへ移動しました.", itemTemp.FileName));
                            retVal = moveResult;
                        }
                        else if (moveResult == ResultCode.Dte_Server_Exclusion)
                        {
                            // Dte_Server_Exclusion counts as success. The item stays where it is
                            // and is republished in place.
                            Logging.Warn(CLASSNAME, "EndTranscription", string.Format("{0} は 「Ownershipによる移動制限」または「AutoCollectionがOff」のため移動しませんでした.", itemTemp.FileName));
                            if (sourceFolder != null && itemTemp != null)
                            {
                                sourceFolder.ChangeItem(itemTemp, Folder.EventType.Innner);
                            }
                            retVal = ResultCode.SUCCESS_OK;
                        }
                        else
                        {
                            // Finished下に移動できず
                            Logging.Error(CLASSNAME, "EndTranscription", string.Format("{0} は Finishedフォルダへ移動できませんでした.　Err:{1}", itemTemp.FileName, moveResult.ToString()));
                            if (sourceFolder != null && itemTemp != null)
                            {
                                sourceFolder.ChangeItem(itemTemp, Folder.EventType.Innner);
                            }
                            // Any other move error is logged below and returned. The
                            // linked-document sync is then skipped.
                            retVal = moveResult;
                        }

                        // The change notice is sent after every move attempt, whatever the result.
                        SyncNotify notify = new SyncNotify();
                        notify.ChangedItemNotice();
                    }
                    else
                    {
                        // This covers items that are not Finished, and Finished items already in
                        // the Finished folder. Both are republished in place.
                        Logging.Info(CLASSNAME, "EndTranscription", string.Format("{0} は Finishedステータスでないか、元々Finishedフォルダのため移動不要です.", itemTemp.FileName));
                        if (sourceFolder != null && itemTemp != null)
                        {
                            sourceFolder.ChangeItem(itemTemp, Folder.EventType.Innner);
                        }
                    }
                }
                // A header failure is only logged here. It does not change retVal, so the method
                // can still return SUCCESS_OK.
                if (headerResult != DssHeaderResult.SUCCESS_OK)
                {
                    string errorMsg = string.Format("{0} はヘッダの書き換えに失敗しました. Ret:{1}", itemTemp.FileName, headerResult.ToString());
                    Logging.Error(CLASSNAME, "EndTranscription", errorMsg);
                }

                if (retVal != ResultCode.SUCCESS_OK)
                {
                    string errorMsg = string.Format("{0} は失敗しました. Ret:{1}", itemTemp.FileName, retVal.ToString());
                    Logging.Error(CLASSNAME, "EndTranscription", errorMsg);
                }

                // A failed move returns here, before the linked document is touched.
                if (retVal != ResultCode.SUCCESS_OK)
                {
                    return retVal;
                }

                // 対訳原稿がある場合は、ステータスを同期
                if (!String.IsNullOrEmpty(targetDictationRef.LinkFilePath))
                {
                    // Only Finished and Incomplete reach the linked document. Rolled-back statuses
                    // leave it as it is.
                    if (status == DictationStatus.Finished || status == DictationStatus.Incomplete)
                    {
                        // The source folder's lock is taken before the linked folder's lock, and
                        // both are nested inside PCFolderRootSync, which is still held.
                        lock (sourceFolder.workItemSync)
                        {
                            WorkItemProperties retItem = null;
                            Folder ftf = null;

                            string parentPath = Path.GetDirectoryName(targetDictationRef.LinkFilePath);
                            ftf = GetFolderFromPath(parentPath);
                            // A linked folder that cannot be found turns the result into
                            // Error_Unknown.
                            if (ftf == null)
                            {
                                retVal = ResultCode.Error_Unknown;
                            }
                            else
                            {
                                ftf.SuspendWatch();
                                lock (ftf.workItemSync)
                                {
                                    // The linked folder's items are keyed by full path. A missing
                                    // entry also gives Error_Unknown.
                                    if (!ftf.WorkItems.TryGetValue(targetDictationRef.LinkFilePath, out retItem) || retItem == null)
                                    {
                                        Logging.Error(CLASSNAME, "EndTranscription", "Get item:" + Logging.Str(targetDictationRef.LinkFilePath));
                                        retVal = ResultCode.Error_Unknown;
                                    }
                                    else if (autoMove == false)
                                    {
                                        // This runs only when routing did not already move the
                                        // linked document. The linked entry is updated with the
                                        // dictation entry and then republished.
                                        UpdateDocumentFromDictation(retItem, itemTemp);

                                        ftf.ChangeItem(retItem, Folder.EventType.Innner);
                                    }
                                }
                                Thread.Sleep(50);   //WatcherのRenamed通知が来るまで待つ
                                ftf.ResumeWatch();
                            }
                        }
                        // The change notice is sent only when the linked-folder lookups succeeded.
                        // Otherwise Error_Unknown is returned without a notice.
                        if (retVal == ResultCode.SUCCESS_OK)
                        {
                            SyncNotify notify = new SyncNotify();
                            notify.ChangedItemNotice();
                        }
                    }
                }
                else
                {
                    Logging.Error(CLASSNAME, "EndTranscription", "Get item:" + Logging.Str(targetDictationRef.LinkFilePath));
                }
            }
            // SUCCESS_OK is returned even after a header failure. Move failures and Error_Unknown
            // are passed back to the caller.
            return retVal;
        }
    }
}
