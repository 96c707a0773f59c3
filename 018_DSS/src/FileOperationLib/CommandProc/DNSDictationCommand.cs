/*
 * Runs speech recognition on a batch of dictation files on a worker thread and moves each file
 * through the dictation workflow states. Start launches an STA thread that runs ThreadFunc.
 * ThreadFunc picks the items it can start, asking for passwords for encrypted files, and marks
 * them HANDLING. It then converts each item to a temporary OMF file and hands the converted files
 * to DragonSpeech. The engine's UpdateDSProcess events reach speech_UpdateDSProcess, which moves
 * the head of processItemList from HANDLING to OPERATING to Finished. Items that fail go back to
 * Waiting and are reported through NotifyAsyncCommandCompleted. Workflow state and the folder
 * cache are only touched while holding PCFolderRootSync.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Threading;
using OptionManagement;
using DSS.DictationLib;
using DSS.FileOperationLib.CommandParams;
using DSS.DictationXMLLib;
using DSS.FolderLib;
using DSS.PlayerLib;
using DSS.FileOperationLib.Log;
using DSS.UtilityLib;
using System.Runtime.InteropServices;
using DSS.GUIResourceLib;
using DSS.DssFormat;
using DSS.CommonGUILib;
using System.Windows.Forms;
using System.Drawing;
using OpcType = DSS.FileOperationLib.ModuleType;

namespace DSS.FileOperationLib.CommandProc
{
	/// <summary>
	/// DNS開始（音声認識開始）コマンドの処理
	/// </summary>
	internal sealed class DNSDictationCommand : CommandBase
	{
		private delegate ResultCode DnsInvoker();
        /// <summary>
        /// Used as the class tag in every Logging call made by this command.
        /// </summary>
        private const string className = "DNSDictationCommand";

		#region variables
        /// <summary>
        /// Total for the progress fraction. It is first set to the number of requested items, then
        /// reset to the number of items that were converted. It is written and read with
        /// Interlocked because the event handler runs apart from the worker thread.
        /// </summary>
        private long progresMax = 0;
        /// <summary>
        /// Count of items that have left processItemList. It is incremented only by
        /// speech_UpdateDSProcess.
        /// </summary>
        private long progresCurrent = 0;
        /// <summary>
        /// Items given to the speech engine, in the same order as its file list. The event handler
        /// always treats element 0 as the file currently reported and removes it once that file is
        /// done or cannot start.
        /// </summary>
        private List<WorkItemProperties> processItemList = new List<WorkItemProperties>();
		#endregion

        /// <summary>
        /// Registers the command as AsyncCommand.StartDNS with its start time. It passes a
        /// one-second TimeSpan to the base: 1000 × TicksPerMillisecond = 10,000,000 ticks.
        /// </summary>
        internal DNSDictationCommand(DateTime started)
            : base(
                AsyncCommand.StartDNS,
                started,
                new TimeSpan((long) 1000 * TimeSpan.TicksPerMillisecond) // 1秒
            )
        {
            string methodName = "Constructor";
            Logging.Debug(className, methodName, Logging.Args(started));
        }


        /// <summary>
        /// Returns false when a command thread already exists. Otherwise it creates the wait
        /// handles and a thread that receives parem as ThreadFunc's argument. The thread is a
        /// background thread unless foreground is true.
        /// </summary>
        public bool Start(object parem, bool foreground)
        {
            //  すでに処理中ならダメ
            if (this.myCommandThread  != null)
            { return false; }

            string methodName = "Start";
            Logging.Debug(className, methodName, Logging.Args(parem, foreground));

            //  Waitハンドルの作成
            this.waitHandles = new ManualResetEvent[2];
            // Both handles start unsignaled.
            for (int i = 0; i < 2; i++)
            {
                this.waitHandles[i] = new ManualResetEvent(false);
            }

            //  スレッドを作成
            this.myCommandThread = new Thread(new ParameterizedThreadStart(ThreadFunc));
            // A background thread does not keep the process alive when the application exits.
            this.myCommandThread.IsBackground = !foreground;

            // The thread shows modal WinForms dialogs, which expect a single-threaded apartment.
            // The apartment must be set before Start, or the call throws.
            this.myCommandThread.SetApartmentState(ApartmentState.STA);

            try
            {
                // A thread that fails to start is logged. The command is then torn down with
                // Terminate, and the caller sees false.
                this.myCommandThread.Start(parem);
            }
            catch (Exception e)
            {
                Logging.Error(className, "Start", string.Empty, e);
                Terminate();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads both 64-bit counters atomically. It computes the completed fraction only when the
        /// total is positive, which avoids dividing by zero. For example, 3 of 4 gives 0.75.
        /// </summary>
        public sealed override void UpdateProgressNotify()
        {
            long max = Interlocked.Read(ref progresMax);
            long current = Interlocked.Read(ref progresCurrent);
            if (0 < max)
            {
                double percent = (double)current / (double)max;
            }
        }

        // 非同期処理のスレッド本体
        public sealed override void ThreadFunc(object param)
        {
            string methodName = "ThreadFunc";
            Logging.Info(className, methodName, Logging.Args(param));

            // A parameter of the wrong type becomes null here and takes the invalid-parameter path
            // below.
            DNSDictationParam prm = param as DNSDictationParam;
            bool aborted = false;
            bool canceled = false;
            ResultCode ret = ResultCode.SUCCESS;
            List<ERROR_WORKITEM> errorList = null;

            // Invalid input logs a warning, closes the progress display and frees thread
            // resources. It returns without sending a completion notification.
            if (prm == null || prm.DictationList == null)
            {
                Logging.Warn(className, methodName, ResultCode.COMMANDPARAM_INVALID_ERROR.ToString());
                EndProgress();
                AfterProcess(this);
                return;
            }

            //  何かエラーが発生しても、進捗ダイアログを表から消しておく（次の処理を妨げない）
            EndProgress();

            #region 開始作業部分。処理中でなければ、状態遷移させる
            //  開始
            //  処理開始状態に遷移してないアイテムでふるい、開始できるアイテム、処理フォルダパスを記録
            List<WorkItemProperties> allItemList = new List<WorkItemProperties>();
            // Temporary converted files handed to the engine. After failed conversions are
            // removed, each index matches allItemList.
            List<string> fileList = new List<string>();
            // Holds the password for each selected item, null when the file is not encrypted, at
            // the same index as that item in allItemList. Preparation uses it when converting.
            List<string> tmpFileList = new List<string>();
            // The last password that passed DecryptTest. When an encrypted file has no default
            // password, this one is tried first, so a batch sharing one password prompts only
            // once.
            string currentCachedPassword = null;

            CfgWfVoiceRecognition voiceRecOption = null;
            ((IOptionManager)FileOperation.Instance.Processor.MyOptionmanager).GetCfgWfVoiceRecognition(out voiceRecOption);
            bool voiceRecRangeSpecified = false;
            bool voiceRecUseNoiseCancel = false;
            if (voiceRecOption != null)
            {
                // The selected-area setting makes the conversion below limit each file to its
                // index marks.
                voiceRecRangeSpecified = 
                    voiceRecOption.uiRange == (uint)WfOptionVoiceRecognitionRange.SELECTION_AREA;
                // An option value of 1 turns on NC1 noise cancellation for the conversion.
                voiceRecUseNoiseCancel = 
                    voiceRecOption.uiOthersUseNoiseCancellation == (uint)1;
                bool voiceRecAutoPlayback = voiceRecOption.uiOthersAutomaticPlayback == (uint)1;
            }

            bool myModuleTypeIsDracon = false;

            // PCフォルダルート（アイテムのキャッシュを含む）にアクセスするためロックをかける
            lock (FileOperation.Instance.Processor.PCFolderRootSync)
            {
                // The progress total starts as the number of requested items.
                Interlocked.Exchange(ref progresMax, prm.DictationList.Count);
                UpdateProgressNotify();


                myModuleTypeIsDracon = FileOperation.Instance.Processor.MyModuleType == OpcType.DRACON;

                #region 処理開始できるアイテムを選別する
                // Requested items with no resolvable folder, or not found in the folder cache, are
                // skipped without any error entry.
                foreach(VoiceRecognitionItem vrItem in prm.DictationList)
                {
                    Folder parentFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(
                        null,
                        vrItem.dictationPath);

                    WorkItemProperties wip = null;

                    if (parentFolder != null)
                    {
                        FolderReference folderPCref;
                        FileOperation.Instance.Processor.GetPCFolderReference(
                            out folderPCref,
                            parentFolder,
                            false);

                        string password = null;

                        wip = FileOperationProcessor.GetWorkItemPropertiesFromCache(
                            parentFolder,
                            vrItem.dictationPath);

                        if (wip != null)
                        {
                            DictationReference dictRef = new DictationReference(wip);
                            #region パスワードチェック（暗号化の場合）
                            // Password order: the default decrypt password, then the cached one,
                            // then repeated prompts until DecryptTest succeeds or the user
                            // cancels.
                            if (dictRef.IsEncrypted)
                            {
                                FileOperation.Instance.Processor.GetDefaultDecryptPassword(
                                    dictRef, out password);
								if (string.IsNullOrEmpty(password))
								{
									password = currentCachedPassword;
								}

                                DssHeaderResult decryptTestResult = DssCryptMulti.DecryptTest(
                                    dictRef.FilePath, password);

                                while (decryptTestResult != DssHeaderResult.SUCCESS)
                                {
                                    DecryptDialog decryptDialog = new DecryptDialog();

                                    decryptDialog.FileName = dictRef.FileName;

                                    // 最前面且つセンタリングする
                                    decryptDialog.StartPosition = FormStartPosition.Manual;
                                    // The dialog is placed where ShowProgress centres windows of
                                    // its size and is kept topmost, because it is shown from this
                                    // worker thread.
                                    decryptDialog.Location = ShowProgress.GetStartPosition(decryptDialog.Size);
                                    decryptDialog.TopMost = true;

                                    // Cancel leaves the prompt loop. canceled stays true for the
                                    // rest of the selection, so this item and every later item are
                                    // not added.
                                    if (decryptDialog.ShowDialog() == DialogResult.Cancel)
                                    {
                                        canceled = true;
                                        break;
                                    }

                                    password = decryptDialog.inputPassword;
                                    decryptTestResult = DssCryptMulti.DecryptTest(
                                        dictRef.FilePath, password);

                                    if (decryptTestResult != DssHeaderResult.SUCCESS)
                                    {
                                        // The warning is owned by the dialog so it appears above
                                        // it. After the warning the loop prompts again.
                                        MessageBox.Show(
                                            decryptDialog, // 最前面にする
                                            String.Format(Glossary.GetString(ReasonCode.INVALID_PASSWORD), dictRef.FileName),
                                            Glossary.GetString(ReasonCode.COMMON_ERROR_TITLE),
                                            MessageBoxButtons.OK,
                                            MessageBoxIcon.Warning
                                            );
                                    }
                                }
                                // Remembers the last password that was tried, so the next
                                // encrypted file can try it first.
                                currentCachedPassword = password;
                            }
                            #endregion
                            
                            // A startable item is marked HANDLE_DICTATION/HANDLING, with history
                            // and management info saved. The folder is notified, and the item and
                            // its password are added at matching positions.
                            if ( !canceled ) 
                            {
                                //  処理を開始可能アイテムなら、所属を記憶しておく
                                FileOperationUtilities.ChangeDictationProcessStatus(
                                    wip,
                                    DictationProcess.HANDLE_DICTATION,
                                    DictationStatus.HANDLING,
                                    history: true, saveManageInfo: true);
                                parentFolder.ChangeItem(
                                    wip, Folder.EventType.Innner );
                                allItemList.Add(wip);
								tmpFileList.Add(password);
                            }
                        }     
                    }
                }
                #endregion

            }
            #endregion

            // When nothing was selected, the code jumps to the end. aborted is still false and
            // errorList is null, so SUCCESS is reported.
            if (allItemList.Count == 0)
            {
                goto terminateDictation;
            }
            // Tells listeners about the HANDLING states set above before the slow conversion
            // starts.
            FileOperation.Instance.Processor.NotifyAllWorkItems();

            //  cleanup用ファイルリスト
            List<string> cleanupWorkFileList = new List<string>();

            lock (FileOperation.Instance.Processor.PCFolderRootSync)
            {
                // Converted files go under a subfolder of the user temp path. CreateDirectory does
                // nothing if the folder already exists.
                String tempFolder = Path2.Combine( Path.GetTempPath(), "Minoza\\dns");
                Directory.CreateDirectory(tempFolder);
                            
                //  ループして、音声認識の簡易フォーマット変換を開始させる
                for (int i = 0; i < allItemList.Count; i++)
                {
                    Folder parentFolder = FileOperation.Instance.Processor.GetFolder(allItemList[i].FolderPath);

                    #region 音声認識ストリームの簡易フォーマット変換の処理を実行する
                    // Abort and cancel are checked before each conversion. Breaking out leaves the
                    // unconverted items in allItemList, and the check after the loop handles them.
                    aborted = IsAborted();
                    canceled = IsCanceled();
                    if (aborted || canceled)
                    {
                        break;
                    }

                    //  発行ごとに違う名前
                    string tmpfile = Path2.Combine(tempFolder, String.Format("{0}_", i) + Path.GetRandomFileName() + FileUtil.GetExtension(FileType.OMF));

                    //  対象ファイルから音声認識用ストリーム作成
                    FormatConverter formatChg = new FormatConverter();

                    // The destination reference is built only from the temp path. For item 2 the
                    // file name is "2_", then a random name, then the OMF extension, which keeps
                    // names unique within a run.
                    WorkItemProperties workForDnsDest = new WorkItemProperties();
                    workForDnsDest.FolderPath = Path.GetDirectoryName(tmpfile);
                    workForDnsDest.FileName = Path.GetFileName(tmpfile);
                    DictationReference dictItemForDnsDest = new DictationReference(workForDnsDest);
                    DictationReference dictItemForDnsSrc = new DictationReference(allItemList[i]);
                    
                    // Converts the source to LPCM16_22, decrypting it with the password at the
                    // same index.
                    ret = formatChg.Preparation(
                        dictItemForDnsDest,
                        dictItemForDnsSrc,
                        tmpFileList[i],
                        OptionManagement.AudioFormat.LPCM16_22);

                    if ( ret == ResultCode.SUCCESS )
                    {
                        // Instruction comments are left out and verbal comments are removed from
                        // the converted stream.
                        formatChg.ExcludeInstructionComment = true;
                        formatChg.DeleteVerbalComment = true;
                        formatChg.NoiseCancelSetting = (voiceRecUseNoiseCancel)? NCParam.NC1: NCParam.NONE;

                        // With range selection, one index mark converts from that mark to the end
                        // (int.MaxValue). Two or more marks use the first two, so marks [1200,
                        // 5400] give {1200, 5400}. With no marks, or a null list, the whole file
                        // is converted.
                        if ( voiceRecRangeSpecified && allItemList[i].IndexMark != null)
                        {
                            if (allItemList[i].IndexMark.Count == 1)
                            {
                                formatChg.SelectRange = new int[]{
                                    allItemList[i].IndexMark[0], int.MaxValue
                                };
                            }
                            else if (2 <= allItemList[i].IndexMark.Count)
                            {
                                formatChg.SelectRange = new int[]{
                                    allItemList[i].IndexMark[0], allItemList[i].IndexMark[1]
                                };
                            }
                        }

                        ret = formatChg.Start(true);
                    }
                    // The converter is disposed whether Preparation or Start succeeded or not.
                    formatChg.Dispose();
                    formatChg = null;

                    //  正常にコンバートできたら、DNSのファイルリストに記憶し、中途経過ファイルリストにも記憶
                    if (ret == ResultCode.SUCCESS)
                    {
                        // Converted files are recorded both for the engine and for deletion
                        // afterwards.
                        fileList.Add(tmpfile);
                        cleanupWorkFileList.Add(tmpfile);
                    }
                    else
                    {//  途中で異常終了したら、処理中リストから外し、書式を戻す
                        // A failed conversion puts the item back to Waiting and records an error
                        // with the converter's result code.
                        FileOperationUtilities.ChangeDictationProcessStatus(
                            allItemList[i],
                            DictationProcess.HANDLE_DICTATION, DictationStatus.Waiting,
                            history: true, saveManageInfo: true);
                        parentFolder.ChangeItem(allItemList[i], Folder.EventType.Innner);

                        if (null == errorList)
                        {
                            errorList = new List<ERROR_WORKITEM>();
                        }
                        ERROR_WORKITEM errItem = new ERROR_WORKITEM();
                        errItem.code = ret;
                        errItem.item = allItemList[i];
                        errorList.Add(errItem);

                        // Removing the failed item keeps allItemList aligned with fileList, which
                        // the engine processes in order; the index is stepped back so the next
                        // item, now at this index, is not skipped. tmpFileList is shortened too,
                        // so its passwords stay aligned with allItemList.
                        tmpFileList.RemoveAt(i);
                        allItemList.Remove(allItemList[i]);//正常にコンバートできなったものは、
                        i--;//リストから外すので、インデクスも補正
                    }
                    #endregion
                }
                // After the loop, an abort, a cancel, or no converted files deletes the temp
                // files. It returns every item still in allItemList to Waiting and jumps to the
                // end. Failed items were already reset and removed inside the loop.
                aborted = IsAborted();
                canceled = IsCanceled();
                if ( aborted || canceled || allItemList.Count == 0 )
                {//  中断で削除
                    foreach (string fileName in cleanupWorkFileList)
                    {
                        FileOperationUtilities.DeleteFile(
                        	new FileInfo(fileName) );
                    }
                    foreach (WorkItemProperties wip in allItemList )
                    {
                         FileOperationUtilities.ChangeDictationProcessStatus(
                             wip,
                             DictationProcess.HANDLE_DICTATION,
                             DictationStatus.Waiting,
                             history: true, saveManageInfo: true );
                    }
                    goto terminateDictation;
                }
               
                // Progress now counts only the items that will reach the engine.
                Interlocked.Exchange(ref progresMax, allItemList.Count);
                UpdateProgressNotify();
            }

            //  処理中リスト
            int dictationCount = allItemList.Count;
            // A separate copy, so the handler removing finished entries does not shorten
            // allItemList. The failure path below still indexes allItemList.
            processItemList = new List<WorkItemProperties>(allItemList.ToArray());

            //  音声認識実行
            DragonSpeech speech = new DragonSpeech();
            // The file order matches processItemList, which the handler relies on to pair each
            // event with an item.
            speech.SetFileList(fileList.ToArray());
            speech.UpdateDSProcess += new UpdateDSProcessEventHandler(speech_UpdateDSProcess);
            try
            {
            	// When Start succeeds, the engine state refines the result. Complete keeps
            	// SUCCESS, Interruption becomes DNSDICTATION_FOREIGN_TERMINATED_MODULE_ERROR, and
            	// any other state keeps the returned code.
            	ret = speech.Start(true);
                if (ret == ResultCode.SUCCESS)
                {
                    //  Speech開始後正常だったのになにか見えない不具合で終了していたら、
                    //  成功を返す想定
                    DragonSpeechState dsResult = speech.State;
                    if (dsResult == DragonSpeechState.Complete)
                    {
                        ret = ResultCode.SUCCESS;
                    }
                    else if (dsResult == DragonSpeechState.Interruption)
                    {//  中断なら独自のリターンを返す
                        ret = ResultCode.DNSDICTATION_FOREIGN_TERMINATED_MODULE_ERROR;
                    }
                }

                // The remainder length is taken as the number of files not processed, counted from
                // the end of the list.
                string[] remainderList = new string[0];
                speech.GetRemainderList(out remainderList);
                dictationCount = (int)remainderList.Length;
            }
            catch (Exception e)
            {
                // Any engine exception becomes DNSDICTATION_ERROR. If it is thrown before
                // GetRemainderList, dictationCount still equals the whole batch, so every item is
                // restored below.
                Logging.Error(className, "DnsStart", string.Empty, e);
                ret = ResultCode.DNSDICTATION_ERROR;
            }
            // The engine is released and the temp files are deleted on both success and failure.
            speech.Dispose();
            //プロセス結果を確認する。成功なら、アイテムの状態を移行する。
            //失敗なら、アイテムの状態を元に戻す。
            foreach (string fileName in cleanupWorkFileList)
            {
                FileOperationUtilities.DeleteFile(
                	new FileInfo(fileName) );
            }
            // On failure, only the last dictationCount items are reverted. With 5 items and 2
            // remaining, indices 3 and 4 go back to Waiting and are logged as Restore jobs with an
            // error entry each.
            if (ret != ResultCode.SUCCESS )
            {
                #region 中途終了。 処理中リストからも削除
                lock (FileOperation.Instance.Processor.PCFolderRootSync)
                {
                    for (int i = 0; i < dictationCount; i++)
                    {
                        WorkItemProperties workItem = allItemList[allItemList.Count - dictationCount + i];
                        Folder parentFolder = FileOperation.Instance.Processor.GetFolder(workItem.FolderPath);

                        FileOperationUtilities.ChangeDictationProcessStatus(
                            workItem,
                            DictationProcess.HANDLE_DICTATION,
                            DictationStatus.Waiting,
                            history: true, saveManageInfo: true);
                        EntryEditJob(
                            workItem,
                            EditJobHistory.JobKind.Restore);
                        parentFolder.ChangeItem(
                            workItem, Folder.EventType.Innner);

                        if (null == errorList)
                        {
                            errorList = new List<ERROR_WORKITEM>();
                        }
                        ERROR_WORKITEM errItem = new ERROR_WORKITEM();
                        errItem.code = ret;
                        errItem.item = workItem;
                        errorList.Add(errItem);
                    }

                }
                #endregion
            }
            // After an abort, cancel is not checked. An aborted run skips the notification below.
            aborted = IsAborted();
            if (!aborted)
            {
                canceled = IsCanceled();
            }

        //  終了の作業部分
        terminateDictation:
            if (!aborted)
            {
                // Unless aborted, the command reports DNSDICTATION_ERROR when any item failed,
                // otherwise SUCCESS, and closes the progress display. AfterProcess runs in every
                // case.
                FileOperation.Instance.Processor.NotifyAllWorkItems();

                if (errorList != null && 0 < errorList.Count)
                { FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(this.CommandType, ResultCode.DNSDICTATION_ERROR, errorList); }
                else
                { FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(this.CommandType, ResultCode.SUCCESS, errorList); }

                // 進捗ダイアログを消す
                EndProgress();
            }

            // スレッド関係のリソースを解放する
            AfterProcess(this);
        }

        /// <summary>
        /// Handles engine progress events against the head of processItemList. A Processing event
        /// with a path moves the head from HANDLING to OPERATING and returns true. If the move
        /// cannot happen, the head is dropped, counted toward progress, and false is returned. A
        /// Processed event moves OPERATING to Finished, marks the item as recognized, and always
        /// drops the head. Events are ignored once the list is empty.
        /// </summary>
        private bool speech_UpdateDSProcess(object sender, DSS.UtilityLib.UpdateDSProcessEventArgs e)
        {
            bool ret = true;
            if (e != null && this.processItemList != null && 0 < this.processItemList.Count)
            {
                if (e.State == DragonSpeechState.Processing && e.FilePath != string.Empty)
                {   //  処理開始
                    lock (FileOperation.Instance.Processor.PCFolderRootSync)
                    {
                        Folder parentFolder = FileOperation.Instance.Processor.GetFolder(processItemList[0].FolderPath);

                        // Starts as false, so a missing folder or an unexpected cached state is
                        // treated as an item that could not start.
                        ret = false;

                        if (parentFolder != null)
                        {
                            #region アイテムを処理中にする（音声認識作業中からOPERATING）
                            WorkItemProperties wip = null;

                            wip = FileOperationProcessor.GetWorkItemPropertiesFromCache(
                                parentFolder,
                                processItemList[0].FilePath);

                            // The transition happens only while the cached item is still in the
                            // state this command set, so an item changed elsewhere meanwhile is
                            // left alone.
                            if (wip != null && 
                            	wip.DictationProcess == DictationProcess.HANDLE_DICTATION && 
                            	wip.DictationStatus == DictationStatus.HANDLING)
                            {
                                FileOperationUtilities.ChangeDictationProcessStatus(
                                    processItemList[0],
                                    DictationProcess.HANDLE_DICTATION,
                                    DictationStatus.OPERATING,
                                    history: true, saveManageInfo: true);
                                EntryEditJob(
                                    processItemList[0],
                                    EditJobHistory.JobKind.ProcExec);
                                parentFolder.ChangeItem(
                                    processItemList[0], Folder.EventType.Innner);

                                ret = true;
                            }
                            #endregion
                        }
                    }
                    #region 処理中リストから外す
                    // An item that could not start is removed here, so the next Processing event
                    // pairs with the next file.
                    if (!ret)
                    {
                        processItemList.RemoveAt(0);
                        Interlocked.Increment(ref progresCurrent);
                    }
                    #endregion

                }
                else if (e.State == DragonSpeechState.Processed)
                {   //  処理完了。リストから外す。

                    //  工程管理ファイルを更新するためロックをかける
                    lock (FileOperation.Instance.Processor.PCFolderRootSync)
                    {
                        Folder parentFolder = FileOperation.Instance.Processor.GetFolder(processItemList[0].FolderPath);
                        if (parentFolder != null)
                        {

                            #region アイテムを処理完了にする（OPERATINGからFINISHED）
                            WorkItemProperties wip = null;

                            wip = FileOperationProcessor.GetWorkItemPropertiesFromCache(
                                parentFolder,
                                processItemList[0].FilePath);

                            // Finishing requires the OPERATING state set by the Processing event
                            // for the same head item.
                            if ( wip != null &&
                                wip.DictationProcess == DictationProcess.HANDLE_DICTATION && 
                                wip.DictationStatus == DictationStatus.OPERATING)
                            {
                                FileOperationUtilities.ChangeDictationProcessStatus(
                                    processItemList[0],
                                    DictationProcess.HANDLE_DICTATION,
                                    DictationStatus.Finished,
                                    history: true, saveManageInfo: true);
                                // The recognized flag is set once, on both the in-memory item and
                                // the management file. The file is locked and saved only if it
                                // loads.
                                if ( !processItemList[0].VoiceRecognition )
                                {
                                    processItemList[0].VoiceRecognition = true;

                                    DictationXML dicxml = new DictationXML(
                                         processItemList[0].FilePath,
                                         processItemList[0].ObjectKind);
                                    dicxml.Lock();
                                    if (dicxml.LoadFromManageFile())
                                    {
                                        dicxml.VoiceRecognition = true;
                                        dicxml.Save();
                                    }
                                    dicxml.Unlock();
                                }
                                EntryEditJob(
                                    processItemList[0],
                                    EditJobHistory.JobKind.ProcFinish);
                                parentFolder.ChangeItem(
                                    processItemList[0], Folder.EventType.Innner);
                            }
                            #endregion
                        }

                    }
                    // The head is removed even when its state did not match, so later events stay
                    // aligned with later files.
                    processItemList.RemoveAt(0);
                    Interlocked.Increment(ref progresCurrent);
                }
                // Listeners are refreshed after every event handled while items remain.
                FileOperation.Instance.Processor.NotifyAllWorkItems();
            }
            return ret;
        }

        /// <summary>
        /// Returns DNSDICTATION_COMMAND_ARG_INVALID_ERROR for a null item. Otherwise it locks the
        /// item's management file, saves it back only if it loads, unlocks it, and returns SUCCESS
        /// even when loading fails.
        /// </summary>
        private ResultCode EntryEditJob(WorkItemProperties workItem, EditJobHistory.JobKind jobKind)
        {
            if (workItem == null)
            {
                return ResultCode.DNSDICTATION_COMMAND_ARG_INVALID_ERROR;
            }

            DictationXML dicxml = new DictationXML(
               workItem.FilePath,
               workItem.ObjectKind);
            dicxml.Lock();
            if (dicxml.LoadFromManageFile())
            {
                dicxml.Save();
            }
            dicxml.Unlock();

            return ResultCode.SUCCESS;
            
        }
    }
}
