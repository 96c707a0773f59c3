using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;

using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.DssFormat;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.PlayerLib;
using OptionManagement;

namespace DSS.FileOperationLib
{
    /// <summary>
    /// FileOperationモジュールの処理本体を行うプロセッサークラス.
    /// </summary>
    /// <remarks>
    /// 他のクラスからは、このクラスのインスタンスのコマンド実行メソッドを呼び出す事で
    /// 各処理を実行する.
    /// </remarks>
    internal partial class FileOperationProcessor
    {
        #region 文書終了処理

        /// <summary>
        /// DNS編集でのEndTranscription専用処理.
        /// </summary>
        /// <param name="targetDictationRef">入力音声.</param>
        /// <param name="status">文書状態.</param>
        /// <param name="dictationPassword">再生時に使用するデコードキー</param>
        /// <param name="adaptationDataItem">Adaptation.Dataのアイテム.</param>
        /// <param name="commandSpec">状態記録コマンド</param>
        /// <param name="tarnscriptionFinishTime">Finished, UserCancelled, SystemErrorの日付時刻(UTC)</param>
        /// <returns>処理結果コード</returns>
        /// <remarks>
        /// 入力文書のVRWorkDoc、LinkFilePath が設定されているはずなので、未設定の場合は変更を
        /// 保存しない。
        /// </remarks>
        public ResultCode EndTranscription_ForDNS_ForFinished(
            ref DictationReference targetDictationRef,
            DictationStatus status,
            string dictationPassword,
            out WorkItemProperties adaptationDataItem,
            out CommandSpecification commandSpec,
            DateTime tarnscriptionFinishTime)
        {
            // The method is meant for the Finished status only; the constant is compared against
            // the caller's status below.
            const DictationStatus TODE_STATUS = DictationStatus.Finished;

            // Out parameters are assigned first so that every early return leaves them defined.
            // adaptationDataItem stays null unless the Adaptation copy later in the method
            // produces an item.
            adaptationDataItem = null;
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            DateTime jobCompletedDate;
            // A status other than Finished is only logged; processing continues with the given
            // status, so later branches such as the edit-history switch can still see other
            // values.
            if (status != TODE_STATUS)
            {
                Logging.Error(CLASSNAME, "EndTranscription_ForDNS_ForFinished", "Finished専用関数です");
            }

            //---------------------------
            // 入力ファイルの確認
            //---------------------------
            if (targetDictationRef == null)
            {
                // A null reference returns before anything dereferences it, so no log line with a
                // file name is written in that case.
                Logging.Error(CLASSNAME, "EndTranscription_ForDNS_ForFinished", ResultCode.FO_ERR_INVALID_PARAM.ToString());
                return ResultCode.FO_ERR_INVALID_PARAM;
            }

            Logging.Info(CLASSNAME, "EndTranscription_ForDNS_ForFinished", string.Format("EndTranscription_ForDNSを開始 : {0}", targetDictationRef.FileName));

            // A missing audio file is reported both in the log and with a modal message box, so
            // the call blocks until the user closes the box and then returns
            // FO_ERR_NOT_EXIST_INPUTOBJ.
            if (!File.Exists(targetDictationRef.FilePath))
            {
                Logging.Error(CLASSNAME, "EndTranscription_ForDNS_ForFinished", ResultCode.FO_ERR_NOT_EXIST_INPUTOBJ.ToString());

                MessageBox.Show(Glossary.GetString(3396), Glossary.GetString(1158), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);

                return ResultCode.FO_ERR_NOT_EXIST_INPUTOBJ;
            }

            Logging.Info(CLASSNAME, "EndTranscription_ForDNS_ForFinished", Logging.Args(new object[] { targetDictationRef.FilePath, status }));

            // DateTime.MinValue means that no finish time was given. For example, passing MinValue
            // makes the completion date DateTime.Now, while any other value is used unchanged as
            // the completion date and history date.
            jobCompletedDate = (tarnscriptionFinishTime != DateTime.MinValue
                ? tarnscriptionFinishTime
                : DateTime.Now);

            //---------------------------
            // SayItLater, Adaptation.Data, MyDocumentでの操作
            //---------------------------

            FolderReference folder;
            CommandSpecification associateSpec;
            CreateFolderReference(out folder, targetDictationRef.FolderPath);
            // Document association runs before any status change. It can create the linked
            // document or change its path, which is why the reference is refreshed right after.
            AssociateDocument_ForDNS(targetDictationRef.VRWorkDoc, folder, targetDictationRef, out associateSpec);

            //リンク文書作成されてからLinkFilePathが変更されている可能性がある。
            //そのため最新の状態を取得
            GetLatestDictation(ref targetDictationRef);

            //---------------------------
            // 入力されたファイルを、現在のフォルダで情報を更新
            //---------------------------
            Logging.Info(CLASSNAME, "EndTranscription_ForDNS_ForFinished", "音声ファイルを、現在のフォルダで情報を更新");

            // PCFolderRootSync is taken before the folder's workItemSync; the later move and
            // routing stages nest the two locks in the same order.
            lock (this.PCFolderRootSync)
            {
                // retVal starts as Normal and only changes when the header is actually written, so
                // with no synced header the rollback branch below is skipped.
                DssHeaderResult retVal = DssHeaderResult.Normal;
                Folder srcFolder = null;
                string filePath = "";
                WorkItemProperties workItem = null;
                //source取得
                srcFolder = GetFolder(targetDictationRef.FolderPath);
                // Returning here leaves the lock through the lock statement; nothing has been
                // suspended or loaded yet.
                if (srcFolder == null)
                {
                    Logging.Error(CLASSNAME, "EndTranscription_ForDNS_ForFinished", "Get source folder:" + Logging.Str(targetDictationRef.IDString));
                    return ResultCode.FO_ERR_NOT_FOUND_WORKITEM;
                }

                lock (srcFolder.workItemSync)
                {
                    //source Item取得
                    if (!srcFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out workItem) || workItem == null)
                    {
                        // The item is looked up by the reference's IDString; a missing or null
                        // entry ends the method with FO_ERR_NOT_FOUND_WORKITEM before watching is
                        // suspended.
                        Logging.Error(CLASSNAME, "EndTranscription_ForDNS_ForFinished", "Get item:" + Logging.Str(targetDictationRef.IDString));
                        return ResultCode.FO_ERR_NOT_FOUND_WORKITEM;
                    }

                    // Watching is suspended while the item, the manage file and the header are
                    // rewritten, so the folder does not react to these writes. It is resumed after
                    // ChangeItem below.
                    srcFolder.SuspendWatch();

                    // Header exceptions are turned off so that header failures show up through
                    // LastError, which the write sequence below checks step by step;
                    // saveHeaderStatus keeps the previous setting.
                    bool saveHeaderStatus = DssHeaderControl.EnableThrowException;
                    DssHeaderControl.EnableThrowException = false;
                    // headerStatusSynced becomes true only when a header exists and reading it
                    // left LastError Normal. Only then are header fields written back, both here
                    // and in the rollback.
                    bool headerStatusSynced = false;
                    filePath = workItem.FilePath;
                    // The manage file is locked and loaded so that each change below can be set on
                    // both the in-memory work item and the file data, keeping the two in step
                    // until Save.
                    DictationXML dictationXml = new DictationXML(filePath);
                    dictationXml.Lock();
                    dictationXml.LoadFromManageFile();
                    // The transcription timer is stopped for this status, and the measured
                    // duration is copied to both the item and the manage file.
                    TranscriptionDurationCounter.Finish(status);
                    workItem.TranscriptionDuration = TranscriptionDurationCounter.Duration;
                    dictationXml.TranscriptionDuration = TranscriptionDurationCounter.Duration;
                    using (DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(filePath, false))
                    {
                        DssHeaderInfo headerInfo = new DssHeaderInfo();
                        if (headerControl != null && headerControl.HasHeader)
                        {
                            headerInfo.TypistID = headerControl.TypistID;
                            headerInfo.StatusWord = headerControl.StatusWord;
                            headerInfo.ProcessWord = headerControl.ProcessWord;

                            if (headerControl.LastError == DssHeaderResult.Normal)
                            {
                                headerStatusSynced = true;
                            }
                        }
                        // Records whether the header carries the attribute flag, so it can be
                        // cleared for writing and set again afterwards.
                        bool savedFileAttributeFlag = (headerControl != null && headerControl.AttributeFlag == DssAttributeFlag.With) ? true : false;
                        bool wasReadOnly = false;
                        System.IO.FileAttributes attr;
                        // If the attributes cannot be read, wasReadOnly stays false and the
                        // read-only attribute is left untouched during the header writes.
                        if (FileOperationUtilities.GetFileFileAttributes(filePath, out attr) == true)
                        {
                            wasReadOnly = (attr & System.IO.FileAttributes.ReadOnly) == System.IO.FileAttributes.ReadOnly;
                        }
                        workItem.TranscriptionCompletedDate = jobCompletedDate;
                        dictationXml.TranscriptionCompletedDate = workItem.TranscriptionCompletedDate;
                        // Only a rebuild marker of 1 is changed, to 9; any other value is saved as
                        // it is.
                        if (dictationXml.RebuildManagefile == 1)
                        {
                            //管理ファイル再生成
                            dictationXml.RebuildManagefile = 9;
                        }
                        // ステータス
                        workItem.DictationProcess = DictationProcess.InProgress;
                        // Process is set to InProgress and status to the given value, then
                        // UpdateDictationProcessStatus gets headerInfo by ref. The StatusWord and
                        // ProcessWord left in headerInfo are what get written to the header below.
                        workItem.DictationStatus = status;
                        UpdateDictationProcessStatus(workItem, headerStatusSynced, ref headerInfo, true, dictationXml);
                        // 編集履歴
                        if (workItem.EditHistory == null)
                        {
                            // Items can arrive without an edit history, so a queue is created
                            // before the new entry is enqueued.
                            workItem.EditHistory = new Queue<EditJobHistory>();
                        }
                        EditJobHistory history = new EditJobHistory();
                        history.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
                        history.EditDate = jobCompletedDate;
                        // Finished records DictationCompleted. Any other status, which gets here
                        // only when the caller passed a non-Finished status, records
                        // DictationUserCanceled.
                        switch (status)
                        {
                            // 原稿作成終了
                            case DictationStatus.Finished:
                                history.Kind = EditJobHistory.JobKind.DictationCompleted;
                                break;
                            // 原稿作成異常終了
                            default:
                                history.Kind = EditJobHistory.JobKind.DictationUserCanceled;
                                break;
                        }
                        history.Category = EditJobHistory.HistoryKind.Normal;
                        workItem.EditHistory.Enqueue(history);
                        // 編集履歴
                        dictationXml.EditHistory = workItem.EditHistory;
                        // The header is written in order: drop read-only, clear the attribute
                        // flag, write StatusWord, then ProcessWord and TypistID only while
                        // LastError stays Normal, then restore the flag and read-only. For
                        // example, if the StatusWord write fails, the other two fields are skipped
                        // and retVal takes that error.
                        if (headerStatusSynced == true)
                        {
                            if (wasReadOnly == true)
                            {
                                FileOperationUtilities.RemoveReadOnlyAttribute(filePath);
                            }
                            if (savedFileAttributeFlag == true)
                            {
                                headerControl.AttributeFlag = DssAttributeFlag.Without;
                            }
                            headerControl.StatusWord = headerInfo.StatusWord;
                            if (headerControl.LastError == DssHeaderResult.Normal)
                            {
                                headerControl.ProcessWord = headerInfo.ProcessWord;
                                if (headerControl.LastError == DssHeaderResult.Normal)
                                {
                                    headerControl.TypistID = headerInfo.TypistID;
                                    if (headerControl.LastError != DssHeaderResult.Normal)
                                    {
                                    }
                                }
                            }
                            // retVal keeps the last header error, and that value decides below
                            // whether the status change is rolled back.
                            retVal = headerControl.LastError;
                            if (savedFileAttributeFlag == true)
                            {
                                headerControl.AttributeFlag = DssAttributeFlag.With;
                            }
                            if (wasReadOnly == true)
                            {
                                FileOperationUtilities.AddReadOnlyAttribute(filePath);
                            }
                        }

                        // A failed header write leaves the file header out of step with the new
                        // item state, so the item and manage file are set back. With no synced
                        // header this block never runs.
                        if (retVal != DssHeaderResult.Normal)
                        {
                            // When the saved previous state refers to the same file name, process,
                            // status, start date, transcriptionist and typist ID are restored from
                            // it, each on both the item and the manage file.
                            if (previousDictationInfo != null && previousDictationInfo.FileName == targetDictationRef.FileName)
                            {
                                // secretarySyncにより発生した変化であるとわかるので、変化直前の状態に戻しておく。
                                workItem.DictationProcess = previousDictationInfo.Process;
                                workItem.DictationStatus = previousDictationInfo.Status;
                                UpdateDictationProcessStatus(workItem, headerStatusSynced, ref headerInfo, true, dictationXml);
                                workItem.TranscriptionStartedDate = previousDictationInfo.TranscriptionStartedDate;
                                dictationXml.TranscriptionStartedDate = workItem.TranscriptionStartedDate;
                                workItem.Transcriptionist = previousDictationInfo.Transcriptionist;
                                dictationXml.Transcriptionist = workItem.Transcriptionist;
                                workItem.TypistID = previousDictationInfo.TypistID;
                                UpdateDictationTypsitID(workItem, headerStatusSynced, ref headerInfo, true, dictationXml);
                            }
                            else
                            {
                                // secretarySync以外の方法でセットした変化か、どんな変化かわからないので、特定の値に到達としておく。
                                // 念のため 原稿作成終了・ユーザ取消・を状態にする.
                                workItem.DictationProcess = DictationProcess.UnAttended;
                                // With no matching previous state, fixed values are used:
                                // UnAttended and Finished, no start date, the current machine and
                                // user as transcriptionist, and an empty typist ID.
                                workItem.DictationStatus = DictationStatus.Finished;
                                UpdateDictationProcessStatus(workItem, headerStatusSynced, ref headerInfo, true, dictationXml);
                                workItem.TranscriptionStartedDate = DateTime.MinValue;
                                dictationXml.TranscriptionStartedDate = workItem.TranscriptionStartedDate;
                                workItem.Transcriptionist = new UserInfo(Environment.MachineName, Environment.UserName);
                                dictationXml.Transcriptionist = workItem.Transcriptionist;
                                workItem.TypistID = string.Empty;
                                UpdateDictationTypsitID(workItem, headerStatusSynced, ref headerInfo, true, dictationXml);
                            }
                            // 編集履歴
                            if (workItem.EditHistory == null)
                            {
                                workItem.EditHistory = new Queue<EditJobHistory>();
                            }
                            // A second history entry of kind DictationUserCanceled follows the one
                            // added above, so after a failed header write the queue holds both
                            // entries in that order.
                            EditJobHistory history2 = new EditJobHistory();
                            history2.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
                            history2.EditDate = jobCompletedDate;
                            history2.Kind = EditJobHistory.JobKind.DictationUserCanceled;
                            history2.Category = EditJobHistory.HistoryKind.Normal;
                            workItem.EditHistory.Enqueue(history2);
                            // 編集履歴
                            dictationXml.EditHistory = workItem.EditHistory;
                            // The reverted values go through the same guarded header write
                            // sequence. retVal is overwritten by this second attempt, so the error
                            // logged later comes from the rollback write.
                            if (headerStatusSynced == true)
                            {
                                if (wasReadOnly == true)
                                {
                                    FileOperationUtilities.RemoveReadOnlyAttribute(filePath);
                                }
                                if (savedFileAttributeFlag == true)
                                {
                                    headerControl.AttributeFlag = DssAttributeFlag.Without;
                                }
                                headerControl.StatusWord = headerInfo.StatusWord;
                                if (headerControl.LastError == DssHeaderResult.Normal)
                                {
                                    headerControl.ProcessWord = headerInfo.ProcessWord;
                                    if (headerControl.LastError == DssHeaderResult.Normal)
                                    {
                                        headerControl.TypistID = headerInfo.TypistID;
                                        if (headerControl.LastError != DssHeaderResult.Normal)
                                        {
                                        }
                                    }
                                }
                                retVal = headerControl.LastError;
                                if (savedFileAttributeFlag == true)
                                {
                                    headerControl.AttributeFlag = DssAttributeFlag.With;
                                }
                                if (wasReadOnly == true)
                                {
                                    FileOperationUtilities.AddReadOnlyAttribute(filePath);
                                }
                                // Only this rollback path, with a synced header, copies the header
                                // state to the instruction comment.
                                SyncHeaderToInstructionComment(workItem);
                            }
                        }

                        // The manage file is validated and saved with the work item before its
                        // lock is released, so the file lock covers the whole update.
                        dictationXml.ValidateDictationXML("EndTranscription -2");
                        dictationXml.Save(workItem);
                        dictationXml.Unlock();
                        DeviceFlush(workItem);
                    }

                    // The folder is told about the changed item as an inner change, which runs its
                    // own refresh of the item, before watching resumes.
                    srcFolder.ChangeItem(workItem, Folder.EventType.Innner);                        //命名規則、オーナー情報、アラーム、表示形式情報、同期

                    srcFolder.ResumeWatch();
                }

                //エラーがあるとき
                if (retVal != DssHeaderResult.Normal)
                {
                    // A header failure is only logged. The method still goes on to the document,
                    // Adaptation and move stages and can still return Success.
                    string logmsg = string.Format("{0} はヘッダの書き換えに失敗しました. Ret:{1}", workItem.FileName, retVal.ToString());
                    Logging.Error(CLASSNAME, "EndTranscription_ForDNS_ForFinished", logmsg);
                }
            }

            //---------------------------
            // MyDocumentでの操作
            //---------------------------
            //リンク先文書作成されてからLinkFilePathが変更されている可能性がある。
            //そのため最新の状態を取得
            GetLatestDictation(ref targetDictationRef);
            Logging.Info(CLASSNAME, "EndTranscription_ForDNS_ForFinished", "MyDocumentに置いた状態で、ドキュメントの情報を更新");

            // The document's folder comes from the directory of LinkFilePath, and the document
            // item is looked up by the full LinkFilePath. A missing folder skips this stage
            // silently, and a missing item only logs an error.
            Folder linkFolder = GetFolderFromPath(Path.GetDirectoryName(targetDictationRef.LinkFilePath));
            if (linkFolder != null)
            {
                linkFolder.SuspendWatch();
                lock (linkFolder.workItemSync)
                {
                    WorkItemProperties documentWorkItem = null;
                    if (!linkFolder.WorkItems.TryGetValue(targetDictationRef.LinkFilePath, out documentWorkItem) || documentWorkItem == null)
                    {
                        Logging.Error(CLASSNAME, "EndTranscription_ForDNS_ForFinished", "Get item:" + Logging.Str(targetDictationRef.LinkFilePath));
                    }
                    else
                    {
                        // ドキュメントの情報を最新の音声ファイルの情報で更新.
                        UpdateDocumentFromDictation(documentWorkItem, targetDictationRef);
                        // The document item takes its new values from the refreshed dictation
                        // reference before the folder is notified of the inner change.
                        linkFolder.ChangeItem(documentWorkItem, Folder.EventType.Innner);
                    }
                }
                linkFolder.ResumeWatch();

                //変更を通知
                SyncNotify syncNotify = new SyncNotify();
                // A change notice is sent whenever the link folder was found, even if the document
                // item was not.
                syncNotify.ChangedItemNotice();
            }

            //---------------------------------
            // Adaptation.Dataフォルダへのコピー
            //--------------------------------
            GetLatestDictation(ref targetDictationRef);

            //Addaptation.Dataへのコピー
            {
                // mes decides whether Adaptation data is made. On DSClient both uiEnableVR and
                // uiDoAdaptation must be 1, on other module types only uiDoAdaptation; if the
                // settings cannot be read, mes stays false. For example, uiEnableVR 0 with
                // uiDoAdaptation 1 gives false on DSClient and true elsewhere.
                bool mes = false;
                CfgWfVRGeneral general = null;
                ((IOptionManager)myOptionmanager).GetCfgWfVRGeneral(out general);
                if (general != null)
                {
                    if (this.myModuleType == ModuleType.DSClient)
                    {
                        mes = (general.uiEnableVR == 1 && general.uiDoAdaptation == 1);
                    }
                    else
                    {
                        mes = ((uint)general.uiDoAdaptation == 1);
                    }
                }

                Logging.Info(CLASSNAME, "EndTranscription_ForDNS_ForFinished", string.Format("Adaptationデータ作成条件 : {0}", mes));
                if (mes)
                {
                    // The copy is repeated for as long as the user answers Retry. Cancel leaves
                    // adaptationDataItem null and continues with the move stage without failing
                    // the method.
                    bool retry;
                    do
                    {
                        retry = false;
                        // The Adaptation folder is looked up again on each attempt, so a retry
                        // uses whatever folder object is current at that time.
                        Folder adapFolder = GetFolderFromType(FolderType.Adaptation);

                        // SayItLater,Adaptation.Data,MyDocumentの各フォルダの情報はここで変更しているわけではない.
                        if (CopyDictationSetAsAdaptationData(adapFolder, targetDictationRef, out adaptationDataItem) != ResultCode.Success)
                        {
                            // Adaptation.Data に音声・文書をCopy出来なかったらリトライ.
                            // Adaptation.Data は、Secretaryの事前処理の音声登録で重複登録で確認する為、重複登録分
                            // のデータは存在している必要がある.
                            // 予期せず移動できなかった場合(DSSの処理や、ネットワークの断線等)にも
                            // リトライさせる.
                            adaptationDataItem = null;
                            // The message box blocks until the user answers; only the Retry result
                            // sets retry to true.
                            retry = (System.Windows.Forms.MessageBox.Show(Glossary.GetStringTrimAccesskey(4283), Glossary.GetStringTrimAccesskey(1038), MessageBoxButtons.RetryCancel, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Retry);
                        }

                    } while (retry);
                }
            }

            //--------------------------------------
            //音声フォルダ→Finishedフォルダへ移動+FileChange通知
            //--------------------------------------
            GetLatestDictation(ref targetDictationRef);

            // For the move stage, the folder and item are looked up again from the refreshed
            // reference, because the earlier stages may have changed them.
            lock (this.PCFolderRootSync)
            {
                ResultCode retVal = ResultCode.Success;
                Folder source = null;
                WorkItemProperties sourceWorkItem = null;
                //source取得
                source = GetFolder(targetDictationRef.FolderPath);
                if (source == null)
                {
                    Logging.Error(CLASSNAME, "EndTranscription_ForDNS_ForFinished", "Get source folder:" + Logging.Str(targetDictationRef.IDString));
                    return ResultCode.FO_ERR_NOT_FOUND_WORKITEM;
                }

                lock (source.workItemSync)
                {
                    //source Item取得
                    if (!source.WorkItems.TryGetValue(targetDictationRef.IDString, out sourceWorkItem) || sourceWorkItem == null)
                    {
                        Logging.Error(CLASSNAME, "EndTranscription_ForDNS_ForFinished", "Get item:" + Logging.Str(targetDictationRef.IDString));
                        return ResultCode.FO_ERR_NOT_FOUND_WORKITEM;
                    }
                    source.SuspendWatch();

                    // Items already in the Finished folder, or whose status did not end up as
                    // Finished, are not moved. In both cases the reference is still rebuilt from
                    // the current item and watching resumes.
                    if (source.MyFolderType != FolderType.Finished)
                    {
                        if (sourceWorkItem.DictationStatus == DictationStatus.Finished)
                        {
                            //移動実行
                            WorkItemProperties moveResultItem = null;
                            // The move gets the source folder path and the item. On success
                            // moveResultItem, when not null, is the item at its new location.
                            ResultCode moveResult = MoveDictationOnFinishedForDNS(source.TargetPath, sourceWorkItem, out moveResultItem, true);
                            if (moveResult == ResultCode.Success)
                            {
                                Logging.Info(CLASSNAME, "EndTranscription_ForDNS_ForFinished", string.Format("{0} を Finishedフォルダへ移動しました.", sourceWorkItem.FileName));

                                // Dictationの元になる音声Queueを参照するようにする. 
                                // Queueに移動前の音声を参照している場合は、参照先変更の通知はしない.　
                                if (moveResultItem != null)
                                {
                                    // Listeners are told that the old file path now maps to the
                                    // moved item. sourceWorkItem then switches to it, so the
                                    // reference built below points at the new location.
                                    ChangedFile newFile = new ChangedFile(sourceWorkItem.FilePath, moveResultItem);
                                    List<ChangedFile> changedFiles = new List<ChangedFile>();
                                    changedFiles.Add(newFile);
                                    FileOperation.Instance.NotifyChangeCompleted(changedFiles, ChangeCompletedEventArgs.CommandType.AutoCorrection);
                                    sourceWorkItem = moveResultItem;
                                }
                                retVal = moveResult;
                            }
                            else if (moveResult == ResultCode.FO_ERR_INVALID_OWNERSHIP)
                            {
                                // エラーを通知しない
                                // 所有権不一致またはAutoCollectionがOff等の条件により、移動できないだけなので
                                Logging.Warn(CLASSNAME, "EndTranscription_ForDNS_ForFinished",
                                    string.Format("{0} は 「Ownershipによる移動制限」または「AutoCollectionがOff」のため移動しませんでした.", sourceWorkItem.FileName));

                                // ▼sourceのItemは「Change」のedit状態になっているので「Innner」状態に戻す
                                if (source != null && sourceWorkItem != null)
                                {
                                    source.ChangeItem(sourceWorkItem, Folder.EventType.Innner);      //命名規則、オーナー情報、アラーム、表示形式情報、同期
                                }
                                // An ownership or auto-collection refusal counts as success, so
                                // the method goes on to routing with the item still in its source
                                // folder.
                                retVal = ResultCode.Success;
                            }
                            else
                            {
                                Logging.Error(CLASSNAME, "EndTranscription_ForDNS_ForFinished",
                                    string.Format("{0} は Finishedフォルダへ移動できませんでした.　Err:{1}",
                                    sourceWorkItem.FileName, moveResult.ToString()));

                                // ▼sourceのItemは「Change」のedit状態になっているので「Innner」状態に戻す
                                if (source != null && sourceWorkItem != null)
                                {
                                    source.ChangeItem(sourceWorkItem, Folder.EventType.Innner);      //命名規則、オーナー情報、アラーム、表示形式情報、同期
                                }
                                // Any other move error is returned below once watching has
                                // resumed, and routing is skipped.
                                retVal = moveResult;
                            }

                            //変更を通知
                            SyncNotify syncNotify = new SyncNotify();
                            // The change notice is sent after any move attempt, whether it
                            // succeeded or not.
                            syncNotify.ChangedItemNotice();
                        }
                        else
                        {
                            // Finishedに変更できていない
                            Logging.Warn(CLASSNAME, "EndTranscription_ForDNS_ForFinished", string.Format("{0} は Finishedステータスに変更できていません", sourceWorkItem.FileName));
                        }
                    }
                    // The caller's reference is replaced here, so the caller and the later stages
                    // see the item after any move.
                    targetDictationRef = new DictationReference(sourceWorkItem);
                    // ▼フォルダ監視再開
                    source.ResumeWatch();           // 同じフォルダ監視があっても、内部で二重では動かない仕組み.
                }

                // 移動でエラーの場合。
                if (retVal != ResultCode.Success)
                {
                    // This return comes after ResumeWatch, so a failed move does not leave the
                    // folder suspended.
                    return retVal;
                }
            }

            //MyDocから移動していない場合も考慮
            WorkItemProperties msgWorkitem = null;
            lock (this.PCFolderRootSync)
            {
                // The item is read again from the cache by the file path of the possibly moved
                // reference, which also covers the case where nothing was moved.
                Folder source = GetFolder(targetDictationRef.FolderPath);
                lock (source.workItemSync)
                {
                    msgWorkitem = GetWorkItemPropertiesFromCache(source, targetDictationRef.FilePath);
                }
            }

            if (msgWorkitem == null)
            {
                Logging.Error(CLASSNAME, "EndTranscription_ForDNS_ForFinished", "tempItemがnullです.");
                // Without a cached item, routing cannot run and the method fails, even though the
                // status and any move have already been applied.
                return ResultCode.FO_ERR_NOT_FOUND_WORKITEM;
            }

            //---------------------------
            // Routingの実施
            // ※EncryptM-SPの場合に、
            //   メニュー状態記録時のFinishedフォルダへの移動が終了してから、
            //   Routingフローを開始する必要がある
            //---------------------------
            bool linkMessageMoveOK = false;
            // The routing move runs only when the item has a link path and is not locked. A
            // routing failure is ignored, and the method still returns Success.
            if (!string.IsNullOrEmpty(msgWorkitem.LinkFilePath) && !msgWorkitem.IsLocked)
            {
                ResultCode err = MoveLinkDocumentForRouting(ref msgWorkitem, dictationPassword);
                if (err == ResultCode.Success)
                {
                    linkMessageMoveOK = true;
                }
                else
                {
                    //移動失敗しても終了する
                }
            }

            //---------------------------------
            // 移動したので、新しいパスで保存しておく
            //--------------------------------
            if (linkMessageMoveOK)
            {
                // After a successful routing move, the new LinkFilePath and VRWorkDoc reported in
                // msgWorkitem are copied to the dictation item and its manage file so that both
                // point at the moved document.
                Folder source = null;
                WorkItemProperties sourceWorkItem = null;

                lock (this.PCFolderRootSync)
                {
                    //source取得
                    source = GetFolder(targetDictationRef.FolderPath);
                    if (source == null)
                    {
                        Logging.Error(CLASSNAME, "EndTranscription_ForDNS_ForFinished", "Get source folder:" + Logging.Str(targetDictationRef.IDString));
                        return ResultCode.FO_ERR_NOT_FOUND_WORKITEM;
                    }

                    lock (source.workItemSync)
                    {
                        //source Item取得
                        if (!source.WorkItems.TryGetValue(targetDictationRef.IDString, out sourceWorkItem) || sourceWorkItem == null)
                        {
                            Logging.Error(CLASSNAME, "EndTranscription_ForDNS_ForFinished", "Get item:" + Logging.Str(targetDictationRef.IDString));
                            return ResultCode.FO_ERR_NOT_FOUND_WORKITEM;
                        }
                    }

                    source.SuspendWatch();

                    // The manage file is locked and loaded again here because the earlier save has
                    // already released it.
                    DictationXML dictationXml = new DictationXML(sourceWorkItem.FilePath);
                    dictationXml.Lock();
                    dictationXml.LoadFromManageFile();

                    //文書情報の変更
                    sourceWorkItem.LinkFilePath = msgWorkitem.LinkFilePath;
                    dictationXml.LinkFilePath = msgWorkitem.LinkFilePath;

                    sourceWorkItem.VRWorkDoc = msgWorkitem.VRWorkDoc;
                    dictationXml.VRWorkDoc = msgWorkitem.VRWorkDoc;

                    //ファイル情報の変更
                    dictationXml.Save(sourceWorkItem);
                    dictationXml.Unlock();

                    DeviceFlush(sourceWorkItem);
                    source.ChangeItem(sourceWorkItem, Folder.EventType.Innner);
                    source.ResumeWatch();
                }
            }

            // Success is returned even when the header write, the document update, the Adaptation
            // copy or the routing move failed, since those are only logged or shown to the user.
            return ResultCode.Success;
        }
        #endregion

        #region 指定パスからの音声情報取得

        /// <summary>
        /// 指定のファイルパスから、音声情報を取得.
        /// </summary>
        /// <param name="filePath">ファイルパス</param>
        /// <param name="dictationReference">音声ファイル参照情報</param>
        /// <param name="licenseIDCheck">鍵券IDチェック方法.</param>
        /// <returns>処理結果コード</returns>
        internal static ResultCode GetDictationFromPath(
            string filePath,
            out DictationReference dictationReference,
            DSSLicenseIDCheck licenseIDCheck)
        {
            // dictationReference is null on every failure path.
            dictationReference = null;
            WorkItemProperties workItem = null;
            FileInfo fileInfo = null;

            // A null path returns FO_ERR_INVALID_PARAM, while an empty or nonexistent path returns
            // FO_ERR_INVALID_OUT_PATH.
            if (filePath == null)
            {
                Logging.Error(CLASSNAME, "GetDictationFromPath", ResultCode.FO_ERR_INVALID_OUT_PATH.ToString());
                return ResultCode.FO_ERR_INVALID_PARAM;
            }
            if ((filePath == "") || !File.Exists(filePath))
            {
                Logging.Error(CLASSNAME, "GetDictationFromPath", ResultCode.FO_ERR_INVALID_OUT_PATH.ToString());
                return ResultCode.FO_ERR_INVALID_OUT_PATH;
            }
            Logging.Info(CLASSNAME, "GetDictationFromPath", Logging.Args(new object[] { filePath }));

            try
            {
                // The FileInfo constructor can throw on a malformed path; that case is logged and
                // returned as FO_ERR_NOT_FOUND_WORKITEM.
                fileInfo = new FileInfo(filePath);
            }
            catch (Exception ec)
            {
                Logging.Error(CLASSNAME, "GetDictationFromPath", "new FileInfo()", ec);
                return ResultCode.FO_ERR_NOT_FOUND_WORKITEM;
            }

            //管理ファイルの情報から作成
            MakeNewDictationPropertyFromManageInfo(fileInfo, out workItem);
            // Manage-file data is tried first. Only when it yields no item is one built from the
            // audio file itself, using licenseIDCheck.
            if (workItem == null)
            {
                //音声ファイルあり,管理ファイルなし
                MakeNewDictationProperty(fileInfo, out workItem, false, false, licenseIDCheck, false);
            }

            //何も作成されなかった.
            if (workItem == null)
            {
                Logging.Error(CLASSNAME, "GetDictationFromPath", ResultCode.FO_ERR_NOT_FOUND_WORKITEM.ToString());
                return ResultCode.FO_ERR_NOT_FOUND_WORKITEM;
            }

            //文書から必要な情報のみ抽出
            dictationReference = new DictationReference(workItem);
            // The reference is built from the item just created, not from any cached folder item.
            return ResultCode.Success;
        }

        #endregion

        #region コマンドの有効性を検証する

        /// <summary>
        /// コマンドの有効性を検証する
        /// </summary>
        /// <param name="targetWorkItem">対象アイテム</param>
        /// <param name="targetFolder">対象フォルダ</param>
        /// <param name="command">コマンド</param>
        /// <param name="type">モジュールタイプ</param>
        /// <returns>処理結果コード</returns>
        internal ResultCode ValidateCommnad(WorkItemProperties targetWorkItem, FolderReference targetFolder, MainCommand command, ModuleType type)
        {
            // This overload always refreshes the item before validating by passing update as true.
            return this.ValidateCommnad(targetWorkItem, targetFolder, command, type, true);
        }

        /// <summary>
        /// コマンドの有効性を検証する
        /// </summary>
        /// <param name="targetWorkItem">対象アイテム</param>
        /// <param name="targetFolder">対象フォルダ</param>
        /// <param name="command">コマンド</param>
        /// <param name="type">モジュールタイプ</param>
        /// <param name="update">アイテム情報ファイルの最新化処理を行う場合は true</param>
        /// <returns>処理結果コード</returns>
        internal ResultCode ValidateCommnad(WorkItemProperties targetWorkItem, FolderReference targetFolder, MainCommand command, ModuleType type, bool update)
        {
            // The access authority is taken for the item's file path, or for null when there is no
            // item, and is disposed only after both the refresh and the validation.
            FileAccessAuthority access = FileAccessAuthority.GetAuthority(targetWorkItem != null ? targetWorkItem.FilePath : null);
            ResultCode returnCode = ResultCode.Success;
            using (access)
            {
                if (update == true)
                {
                    // The refresh only replaces the local parameter; the caller's variable is
                    // untouched, because the parameter is not passed by ref.
                    GetLatestWorkitem(ref targetWorkItem);
                }
                returnCode = ValidateExecuteCommand.ValidateCommnad(targetWorkItem, targetFolder, command, type);
            }
            return returnCode;
        }

        #endregion

        #region 文書に指示コメントファイル関連付け

        /// <summary>
        /// 文書に指示コメントファイルを関連付ける
        /// </summary>
        /// <param name="dictation">対象音声</param>
        /// <returns>処理結果コード</returns>
        internal ResultCode AssociateInstructionComment(DictationReference dictation)
        {
            if (dictation == null)
            {
                Logging.Error(CLASSNAME, "AssociateInstructionComment", ResultCode.FO_ERR_INVALID_PARAM.ToString());
                return ResultCode.FO_ERR_INVALID_PARAM;
            }

            // The comment file name is derived from the audio path. If that file does not exist,
            // nothing is changed and FO_ERR_INSTRUCTION_COMMENT_NOT_FOUND is returned.
            string commentFilePath = FileOperationUtilities.GetInstructionCommentFileName(dictation.FilePath);
            if (File.Exists(commentFilePath) == false)
            {
                Logging.Error(CLASSNAME, "AssociateInstructionComment", ResultCode.FO_ERR_INSTRUCTION_COMMENT_NOT_FOUND.ToString());
                return ResultCode.FO_ERR_INSTRUCTION_COMMENT_NOT_FOUND;
            }

            Logging.Debug(CLASSNAME, "AssociateInstructionComment", Logging.Args(new object[] { dictation.FilePath }));

            Folder folder = null;
            WorkItemProperties workItem = null;

            // The folder is found under PCFolderRootSync, but the item lookup and update happen
            // after that lock is released, with only the folder's workItemSync held for the
            // update.
            lock (this.PCFolderRootSync)
            {
                folder = GetFolderFromPath(dictation.FolderPath);
                if (folder == null)
                {
                    Logging.Error(CLASSNAME, "AssociateInstructionComment", "Get folder:" + Logging.Str(dictation.FolderPath));
                    return ResultCode.FO_ERR_NO_SUCH_FOLDER;
                }
            }

            workItem = GetWorkItemPropertiesFromCache(folder, dictation.IDString);
            if (workItem == null)
            {
                Logging.Error(CLASSNAME, "AssociateInstructionComment", "Get item:" + Logging.Str(dictation.IDString));
                // A missing item returns FO_ERR_NO_SUCH_FOLDER, the same code as a missing folder.
                return ResultCode.FO_ERR_NO_SUCH_FOLDER;
            }

            lock (folder.workItemSync)
            {
                // Only the file name of the comment is stored, not its path; removal joins it with
                // the dictation's folder path.
                workItem.InstructionCommentName = Path.GetFileName(commentFilePath);
                DictationXML dictationXml = new DictationXML(dictation.IDString);
                dictationXml.Lock();
                // If the manage file does not load, only the in-memory item gets the name, but
                // ChangeItem still runs and the method returns Success.
                if (dictationXml.LoadFromManageFile())
                {
                    dictationXml.InstructionCommentName = workItem.InstructionCommentName;
                    dictationXml.ValidateDictationXML("AssociateInstructionComment");
                    dictationXml.Save(workItem);
                }
                dictationXml.Unlock();
                folder.ChangeItem(workItem, Folder.EventType.Innner);
            }

            return ResultCode.Success;
        }

        #endregion

        #region 文書の指示コメントファイル関連付け解除

        /// <summary>
        /// 文書の指示コメントファイルの関連付けを解除する
        /// </summary>
        /// <param name="dictation">対象音声</param>
        /// <returns>処理結果コード</returns>
        internal ResultCode RemoveAssociateInstructionComment(DictationReference dictation)
        {
            if (dictation == null)
            {
                Logging.Error(CLASSNAME, "RemoveAssociateInstructionComment", ResultCode.FO_ERR_INVALID_PARAM.ToString());
                return ResultCode.FO_ERR_INVALID_PARAM;
            }

            Logging.Debug(CLASSNAME, "RemoveAssociateInstructionComment", Logging.Args(new object[] { dictation.FilePath }));

            // An empty comment name means nothing is associated, so the call succeeds without
            // touching the folder or any file.
            if (dictation.InstructionCommentName.Length == 0)
            {
                // 何もしない
                return ResultCode.Success;
            }

            WorkItemProperties workItem = null;
            Folder folder = null;

            lock (this.PCFolderRootSync)
            {
                folder = GetFolderFromPath(dictation.FolderPath);
                if (folder == null)
                {
                    Logging.Error(CLASSNAME, "RemoveAssociateInstructionComment", "Get folder:" + Logging.Str(dictation.FolderPath));
                    return ResultCode.FO_ERR_NO_SUCH_FOLDER;
                }
            }

            workItem = GetWorkItemPropertiesFromCache(folder, dictation.IDString);
            if (workItem == null)
            {
                Logging.Error(CLASSNAME, "RemoveAssociateInstructionComment", "Get item:" + Logging.Str(dictation.IDString));
                return ResultCode.FO_ERR_NO_SUCH_FOLDER;
            }

            lock (folder.workItemSync)
            {
                // The comment file is deleted from the dictation's folder before the name is
                // cleared. File.Delete does not throw when the file itself no longer exists.
                File.Delete(Path2.Combine(dictation.FolderPath, workItem.InstructionCommentName));
                workItem.InstructionCommentName = "";
                DictationXML dictationXml = new DictationXML(dictation.IDString);
                dictationXml.Lock();
                // As when associating, a manage file that does not load leaves only the in-memory
                // item updated.
                if (dictationXml.LoadFromManageFile())
                {
                    dictationXml.InstructionCommentName = workItem.InstructionCommentName;
                    dictationXml.ValidateDictationXML("RemoveAssociateInstructionComment");
                    dictationXml.Save(workItem);
                }
                dictationXml.Unlock();
                folder.ChangeItem(workItem, Folder.EventType.Innner);
            }

            return ResultCode.Success;
        }

        #endregion

        #region Recovery処理

        /// <summary>
        /// Recovery処理
        /// </summary>
        /// <returns>処理結果コード</returns>
        internal ResultCode RecoveryDictation(out CommandSpecification commandSpec, List<string> otherFunctionRecoveryFilesList)
        {
            RecordingFileRecover fileRecover = new RecordingFileRecover();
            ResultCode ret = ResultCode.Success;

            // commandSpec is assigned before any other step, so it is always defined for the
            // caller.
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            Logging.Debug(CLASSNAME, "RecoveryDictation", Logging.Args(new object[] { }));

            //Play中音声のリカバリ
            List<string> recoveryFilesList = new List<string>();
            string[] resultFiles = null;
            // Recovery runs only when the recoverer reports a working file. Its result becomes the
            // return value, and its files are added only on success.
            if (fileRecover.IsWorkingFile())
            {
                ret = fileRecover.Recovery(out resultFiles);
                if (ret == ResultCode.Success)
                {
                    recoveryFilesList.AddRange(resultFiles);
                }
            }

            // otherFunctionRecoveryFilesList must not be null, since AddRange throws on null. Its
            // files are always reported, whatever the local recovery result.
            recoveryFilesList.AddRange(otherFunctionRecoveryFilesList);

            if (recoveryFilesList.Count > 0)
            {
                // Only the file names are joined, separated by ", ". For example, paths ending in
                // A and B become "A, B", which is put into the localized message.
                string filePath = "";
                foreach (string file in recoveryFilesList)
                {
                    if (filePath.Length > 0)
                    {
                        filePath += ", ";
                    }
                    filePath += Path.GetFileName(file);
                }
                MessageBox.Show(String.Format(Glossary.GetString(1400), filePath), //音声とドキュメントの不整合を修復しました。 \n\n%1
                    Glossary.GetString(1404),                                     // 修復完了
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }

            // A failed local recovery still shows the message when other files were recovered, and
            // its failure code is returned.
            return ret;
        }
        #endregion

    }
}
