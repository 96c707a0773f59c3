/*
 * Converts a list of dictation files to another audio format on a worker thread and reports
 * progress and errors to the processor. ThreadFunc takes the references one at a time, holding the
 * processor's PC folder root lock for each one. For each it resolves the source and destination
 * folders, validates the item, suspends folder watching and settles any name collision. It then
 * calls ConvertProc, which handles decryption passwords, polls the FormatConverter and saves the
 * new item's management XML. On success the converted item joins the destination folder, and the
 * original may be deleted or moved to the recycle box. The progresMax and progresCurrent counters
 * are shared with UpdateProgressNotify, and collected errors are reported in one completion
 * notification.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Windows.Forms;
using OptionManagement;

using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FileOperationLib.CommandParams;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.UtilityLib;
using GUIResource = DSS.GUIResourceLib.Glossary;
using DSS.PlayerLib;
using DSS.CommonGUILib;
using DSS.DssFormat;

namespace DSS.FileOperationLib.CommandProc
{
	/// <summary>
	/// 書き起こしデータコマンド　変換
	/// </summary>
	internal sealed class ConvertDictationCommand : CommandBase
	{
		#region 定数
		/// <summary>
		/// Used as the source name in every log call and as the worker thread's name.
		/// </summary>
		private const string className = "ConvertDictationCommand";

        const bool NonVPN = false;
        #endregion //定数

		#region メンバー変数
		/// <summary>
		/// Written by the worker with Interlocked.Exchange and read with Interlocked.Read in
		/// UpdateProgressNotify. The maximum is set to 100 for each item, and the current value
		/// runs from 0 to 99 while converting.
		/// </summary>
		long progresMax;
        long progresCurrent;
        /// <summary>
        /// Shown as the source and target names in the progress display. They are set for each item
        /// just before it is converted, and toFileName changes again if the target is renamed.
        /// </summary>
        String fromFileName = "";
        String toFileName = "";
		#endregion //メンバー変数
        #region コンストラクタ
		/// <summary>
		/// 書き起こしデータコマンド　変換　コンストラクタ
		/// </summary>
		/// <param name="started">処理開始日時</param>
        internal ConvertDictationCommand(DateTime started)
            : base(AsyncCommand.ConvertDictation, started, new TimeSpan(0, 0, 0, 1))
		{
			Logging.Debug(className, "Constructor", Logging.Args(started));
		}
        #endregion //コンストラクタ

        #region プロパティ
        /// <summary>
        /// Turns the counters into a truncated percentage. For example, current 37 and maximum 100
        /// give 37, and current 0 with maximum 100 gives 0.
        /// </summary>
        public override void UpdateProgressNotify()
        {
            long per = 0;
            long max = Interlocked.Read(ref progresMax);
            long cur = Interlocked.Read(ref progresCurrent); 

            // Before the first item sets the maximum it is still 0, so this guard keeps the
            // percentage at 0 instead of dividing by zero.
            if (0 < max)
            {
                per = (long)(((double)cur / (double)max) * 100.0);
            }
            SetProgress((int)(per), fromFileName, toFileName, 0);
        }
        #endregion //プロパティ

		#region パブリックメソッド
		#region ThreadFunc
		/// <summary>
		/// 変換実行コマンドスレッド関数
		/// </summary>
		/// <param name="param">CopyParam</param>
		public override void ThreadFunc(object param)
		{
            // A thread's name can be set only once, so a thread that already carries a name keeps
            // it.
            if (Thread.CurrentThread.Name == null)
                Thread.CurrentThread.Name = className;

			Logging.Info(className, "ThreadFunc", Logging.Args(param));

			// A parameter of any other type becomes null here, and the guard below then treats it
			// like missing input.
			ConvertDictationParam thParam = param as ConvertDictationParam;
			WorkItemProperties item = null;
			bool bCancel = false;
			bool bAbort = false;
			ResultCode rCode = 0;
			List<ERROR_WORKITEM> errorItems = null;
			// Each field is assigned before every Add. Because the entry is filled field by field
			// without new, each Add stores the values current at that moment.
			ERROR_WORKITEM errItm;

			// If there is no parameter, no parent folder or an empty list, the progress display is
			// closed and cleanup runs. No completion notification is sent in this case.
			if (null == thParam || null == thParam.ParentFolder ||
				 null == thParam.DictationList || 0 == thParam.DictationList.Count)
			{
				Logging.Warn(className, "ThreadFunc", ResultCode.WARN_PARAM.ToString());
				EndProgress();
				AfterProcess(this);	//後始末
				return;
			}

			Folder destFolder = null;
			Folder targetFolder = null;
            ModuleType mType = FileOperation.Instance.Processor.MyModuleType;
			// Abort and cancel are checked before each item and again at the end of each pass, so
			// at most one item is processed after a request arrives.
			foreach (DictationReference rfr in thParam.DictationList)
			{
				bAbort = IsAborted();
				bCancel = IsCanceled();
				if (bAbort || bCancel)
					break;

                // The lock is held for the whole of one item, including the overwrite and password
                // dialogs and the conversion polling loop.
                lock (FileOperation.Instance.Processor.PCFolderRootSync)
                {
                    // A source folder that cannot be resolved ends the loop for all remaining
                    // items, not just this one.
                    targetFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(thParam.ParentFolder, rfr.FilePath);
                    if (targetFolder == null || targetFolder.WorkItems == null)
                    {
                        Logging.Error(className, "ThreadFunc", "Get source folder:" + Logging.Str(thParam.ParentFolder.TargetPath));
                        break;
                    }
    				// The maximum is reset for each item, so the percentage shown always refers to
    				// the current file.
    				Interlocked.Exchange(ref progresMax, 100);
    				UpdateProgressNotify();
                    // First case: a destination path is given that differs from the parent path,
                    // ignoring case. The folder object may be missing, so the reference is then
                    // typed as unknown and destFolder stays null. Second case: the parent has no
                    // path, so the processor builds a reference to the source folder. Otherwise
                    // the item is converted into the parent folder itself.
                    FolderReference copyInto1 = null;
                    if (null != thParam.ParentFolder.TargetPath &&
                        null != thParam.DestPath &&
                        thParam.ParentFolder.TargetPath.PathIs.ToUpper() != thParam.DestPath.ToUpper())
                    {
                        destFolder = FileOperation.Instance.Processor.GetFolder(thParam.DestPath);
                        if (destFolder != null)
                        {
                            copyInto1 = new FolderReference(thParam.DestPath, destFolder.MyFolderType);
                        }
                        else
                        {
                            copyInto1 = new FolderReference(thParam.DestPath, FolderType.Unknown);
                        }
                    }
                    else if (thParam.ParentFolder.TargetPath == null)
                    {
                        destFolder = targetFolder;
                        FileOperation.Instance.Processor.GetPCFolderReference(out copyInto1, destFolder, false);
                    }
                    else
                    {
                        destFolder = targetFolder;
                        copyInto1 = thParam.ParentFolder;
                    }
                    // An inaccessible destination skips the item without adding an error entry.
                    // This happens before watching is suspended, so nothing needs resuming.
                    if (false == CheckFolderAccess(copyInto1.TargetPath.PathIs))
                    {
                        continue;
                    }
                    // An offline destination falls back to the processor's offline path. If that
                    // is empty, the item is skipped without an error entry.
                    string destDir = copyInto1.TargetPath.PathIs;
                    //It confirms that there is destination directory.
                    if (!Folder.IsOnline(destDir))
                    {
                        destDir = FileOperation.Instance.Processor.GetOfflinePath(destFolder);
                    }
                    if (String.IsNullOrEmpty(destDir))
                    {
                        continue;
                    }
                    
                    WorkItemProperties originalItem = null;

                    // ERROR_DLL_NOT_FOUND skips the item silently. Any other failure is recorded
                    // against the reference and reported as a partial failure at the end.
                    ResultCode code = IsValidateExecuteWorkItemProperties(rfr, out originalItem, copyInto1, MainCommand.ConvertAudioFormat, mType);
                    if (code == ResultCode.ERROR_DLL_NOT_FOUND)
                    {
                        continue;
                    }
                    else if (code != ResultCode.SUCCESS)
                    {
                        if (errorItems == null)
                            errorItems = new List<ERROR_WORKITEM>();
                        errItm.code = code;
                        errItm.item = rfr;
                        errItm.strFolderName = "";
                        errorItems.Add(errItm);
                        continue;
                    }

                    DSS.FileOperationLib.CommandSpecification spec;
                    // Passes the item's current process and status as they were found during
                    // validation.
                    FileOperation.Instance.Processor.ChangeDictationProcessStatus(rfr, originalItem.DictationProcess, originalItem.DictationStatus, out spec);

                    // フォルダは監視を停止しておく
                    targetFolder.SuspendWatch();
                    // Watching is suspended only after every skip path above, so the matching
                    // resume at the end of this block always follows. The one exception is the
                    // recycle-box break, which resumes watching itself. destFolder may be the same
                    // object as targetFolder.
                    if (destFolder != null)
                    {
                        destFolder.SuspendWatch();
                    }

                    // If the item is not in the cache, nothing is converted, but watching is still
                    // resumed below.
                    item = FileOperationProcessor.GetWorkItemPropertiesFromCache(targetFolder, rfr.FilePath);
                    if (null != item)
                    {
                        String extension = AudioUtilities.GetAudioFormatExtension(thParam.AudioFormat, item.IsEncrypted);

                        // Keeps the source's base name and swaps in the target format's extension,
                        // so memo.abc becomes memo plus the new extension.
                        String fileName = Path.GetFileNameWithoutExtension(item.FileName) + extension;
                        string destPath = Path2.Combine(destDir, fileName);

                        // 同一ファイル名の場合は、同フォルダから連番を生成する
                        if (destPath.ToLower() == rfr.FilePath.ToLower())
                        {
                            // When the new name equals the source path, ignoring case, a
                            // sequential name is generated so the conversion does not write over
                            // its own input.
                            FilenameGenerater.GetSequentialName(out destPath, destPath);
                        }

                        fromFileName = item.FileName;
                        toFileName = System.IO.Path.GetFileName(destPath);

                        // Resets the bar for this file before the converter starts.
                        Interlocked.Exchange(ref progresCurrent, 0);
                        UpdateProgressNotify();

                        // Holds the cached entry of a file the user agreed to overwrite, so that
                        // entry can be replaced after a successful conversion.
                        WorkItemProperties destFromCache = null;
                        // ファイルが存在する場合は、すでに存在するアイテムかアプリの監視が捉えていないファイルなのかを検査する
                        if (File.Exists(destPath))
                        {
                            // フォルダのアイテムに存在していれば上書き確認する
                            if (ProgressWindow.ShowMessageBox(
                                String.Format(GUIResource.GetString(DSS.GUIResourceLib.Strings.MessageCode.MSG6153), Path.GetFileName(destPath)),
                                GUIResource.GetStringTrimAccesskey(DSS.GUIResourceLib.Strings.MessageCode.MSG3195),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question) == DialogResult.Yes)
                            {
                                // Answering Yes keeps destPath and overwrites the file. The old
                                // entry is looked up only when a destination folder object exists.
                                if (destFolder != null)
                                {
                                    destFromCache = FileOperationProcessor.GetWorkItemPropertiesFromCache(destFolder, destPath);
                                }
                            }
                            // ファイル名を変更する
                            else
                            {
                                // Answering No renames the target. The progress label is updated
                                // only when a non-empty name comes back.
                                FilenameGenerater.GetSequentialName(out destPath, destPath);
                                if (!String.IsNullOrEmpty(destPath))
                                {
                                    toFileName = System.IO.Path.GetFileName(destPath);
                                    UpdateProgressNotify();
                                }
                            }
                        }

                        WorkItemProperties converted = null;
                        // 変換
                        rCode = ConvertProc(item, destPath, thParam.AudioFormat, out converted);

                        // These flags are read after conversion; they decide whether a failure
                        // counts as an error and feed the loop's exit checks.
                        bAbort = IsAborted();
                        bCancel = IsCanceled();
                        if (rCode == ResultCode.SUCCESS)
                        {
							// From here, converted is the new file. In the recycle-box branch
							// below it is reassigned to the recycle copy of the original.
							FileOperation.Instance.Processor.OperationLog.ItemConverted(item, converted.FileName);

                            // ネットワークフォルダの場合は Location プロパティをシステムのみに更新する
                            if (Folder.IsNetworkFolder(converted.FolderPath))
                            {
                                converted.Location = LocationStatus.System;
                            }

                            if (destFolder != null)
                            {
                                // Under the folder's item lock, any overwritten entry is removed
                                // before the converted item is added, so the folder does not list
                                // the same file twice.
                                lock (destFolder.workItemSync)
                                {
                                    if (destFromCache != null)
                                    {
                                        destFolder.DeleteItem(destFromCache, Folder.EventType.Innner);
                                    }
                                    destFolder.AddItem(converted, Folder.EventType.Innner);
                                }
                            }

                            //元データの削除
                            if (thParam.OriginalDelete)
                            {
                                // 音声圧縮復元中アイテムの場合はごみ箱を介さすに直接削除する
                                DeleteKinds deleteKind = item.IsAdaptationData ? DeleteKinds.Deletecompletely : thParam.DeleteKind;

                                // Adaptation data always takes this path whatever DeleteKind the
                                // caller chose. Note that rCode keeps the conversion result here,
                                // so the source entry is removed below even when the same-path
                                // guard skipped deleting the file.
                                if (deleteKind == DeleteKinds.Deletecompletely)
                                {
                                    // 変換(ソース)削除にて、変換先ファイルの名前が
                                    // 変換(ソース)が既存しているといったエラーになる場合がある
                                    // 同じ場合は削除しない
                                    if (rfr.FilePath.ToUpper() != destPath.ToUpper())
                                    {
                                        FileOperationUtilities.DeleteItemFileSet(item);
                                        FileOperation.Instance.Processor.OperationLog.ItemDeleted(item);
                                    }
                                }
                                else
                                {
                                    String recyclePath = FileOperation.Instance.Processor.GetFolderPathFromType(FolderType.RecycleBox);
                                    Folder recycle = FileOperation.Instance.Processor.GetFolderFromPath(recyclePath);
                                    if (recycle == null || recycle.WorkItems == null)
                                    {
                                        Logging.Error(className, "ThreadFunc", "Get folder:" + Logging.Str(recyclePath));
                                        // A missing recycle box ends the whole loop. Watching of
                                        // the source and destination folders of this item is
                                        // resumed before the break.
                                        targetFolder.ResumeWatch();
                                        if (destFolder != null)
                                        {
                                            destFolder.ResumeWatch();
                                        }
                                        break;
                                    }
                                    // The recycle box is not watched while the copy is written
                                    // into it, so the folder's own events do not pick the file up.
                                    recycle.SuspendWatch();
                                    FolderReference copyInto = new FolderReference(recyclePath, recycle.MyFolderType);

                                    WorkItemProperties toriginalItem = null;
                                    // AutoRename resolves any name collision inside the recycle
                                    // box. rCode and converted are overwritten by this copy's
                                    // result.
                                    FileCopyAutoConvert fc = new FileCopyAutoConvert(copyInto, item);
                                    fc.AutoRename = true;
                                    rCode = fc.Execute(false, out converted, out toriginalItem);
                                    if (rCode == ResultCode.SUCCESS)
                                    {
                                        // ソースフォルダからは削除する
                                        targetFolder.DeleteItem(item, Folder.EventType.Innner);
                                        FileOperation.Instance.Processor.OperationLog.ItemMoved(item, targetFolder, recycle);

                                        //新規保存へ変換前のファイルに対してのごみ箱への変更
                                        //「新規保存」自体は
                                        //「別ファイル名にて保存」「削除」を実行したとイベントとして
                                        //処理をする．何も編集していないため変更情報は作成しない
                                        //ので，自前で履歴をセットし保存状態へ変更する
                                        //　この理由は変換後ファイルだけを保存したこととし，variableファイルが
                                        //変換後ファイルへ更新されるのを防ぐためである．

                                        EditJobHistory editHistory = new EditJobHistory();

                                        //--------------------------------------------
                                        DateTime deleteTime = DateTime.Now;

                                        //カテゴリー
                                        editHistory.Category = EditJobHistory.HistoryKind.Status;
                                        //処理
                                        editHistory.Kind = EditJobHistory.JobKind.ST_DELETE;
                                        //処理日時
                                        editHistory.EditDate = deleteTime;
                                        //内容
                                        editHistory.Editor = new UserInfo(System.Environment.MachineName, System.Environment.UserName);
                                        //実処理
                                        editHistory.AdditionalValue = "";

                                        // The copy may come without a history queue, so one is
                                        // created before the deletion entry is added.
                                        if (converted.EditHistory == null)
                                        {
                                            // 新規オブジェクトを作成した場合は直接addHistoryする
                                            converted.EditHistory = new Queue<EditJobHistory>();
                                        }
                                        converted.EditHistory.Enqueue(editHistory);

                                        // 削除用プロパティをセットした後保存する
                                        converted.FolderPath = recyclePath;
                                        converted.OriginalLocation = item.FilePath;
                                        converted.DeletedDate = deleteTime;

                                        ChangeDictationProcessStatus(converted, DictationProcess.INPUT, DictationStatus.Deleted, true, false);

                                        //現状では削除item４パラの末尾は new Queue<EditJobHistory>() が入っている
                                        //ため上記のhistoryを付加セーブしても良い
                                        DictationXML deleteXml = new DictationXML(Path2.Combine(recyclePath, converted.FileName), converted.ObjectKind);
                                        deleteXml.Lock();
                                        if (deleteXml.LoadFromManageFile())
                                        {
                                            deleteXml.FolderPath = converted.FolderPath;
                                            deleteXml.OriginalLocation = converted.OriginalLocation;
                                            deleteXml.DeletedDate = converted.DeletedDate;
                                            deleteXml.DictationProcess = converted.DictationProcess;
                                            deleteXml.DictationStatus = converted.DictationStatus;
                                            deleteXml.EditHistory = converted.EditHistory;

                                            deleteXml.ValidateDictationXML("ConvertDictationCommand - ThreadFunc");
                                            deleteXml.Save(converted);
                                          
                                            // WCS に反映する
                                            FileOperationUtilities.WCSChangeProcessStatus(item.FolderPath,
                                                converted.FileName, converted.DictationProcess, converted.DictationStatus);
                                        }
                                        // Unlock is reached whether or not the load succeeded. The
                                        // copy is then added to the recycle box in both cases.
                                        deleteXml.Unlock();
                                        recycle.AddItem(converted, Folder.EventType.Innner);
                                    }

                                    recycle.ResumeWatch();
                                }

                                // Runs after a complete deletion, or after the recycle copy
                                // succeeds. It removes the source entry and retargets linked
                                // items: to nothing for complete deletion, and to the recycle
                                // copy's path otherwise.
                                if (rCode == ResultCode.SUCCESS)
                                lock (targetFolder.workItemSync)
                                {
                                    targetFolder.DeleteItem(item, Folder.EventType.Innner);

                                    bool bNotify;
                                    if (deleteKind == DeleteKinds.Deletecompletely)
                                    {
                                        FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(item, String.Empty, out bNotify);
                                    }
                                    else
                                    {
                                        FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(item, converted.FilePath, out bNotify);
                                    }
                                }
                            }

							// Reported for every successful conversion, using the source folder
							// path and the two progress labels.
							FileOperationUtilities.WCSChangeFileName(item.FolderPath, fromFileName, toFileName);
                        }
                        else if (rCode != ResultCode.USER_CANCEL && false == bAbort && false == bCancel)
                        {
                            if (errorItems == null)
                                errorItems = new List<ERROR_WORKITEM>();
                            errItm.code = rCode;
                            errItm.item = item;
                            errItm.strFolderName = "";
                            errorItems.Add(errItm);
                        }
                        // Called with this item's result code whatever the outcome.
                        Logging.FailedError(rCode, className, "ThreadFunc", rCode.ToString());
                    }
                    #region 後処理
                    // 生成されるアイテムの監視を再開する
                    targetFolder.ResumeWatch();
                    if (destFolder != null)
                    {
                        destFolder.ResumeWatch();
                    }
                    #endregion //後処理
                }
			
				// 繰り返し処理継続確認
				bAbort = IsAborted();
				if (bAbort)
					break;
				bCancel = IsCanceled();
				if (bCancel)
					break;
			}

			// After an abort, no item refresh or completion notification is sent and the progress
			// display is not closed here. AfterProcess runs in every case.
			if (!bAbort)
			{
                FileOperation.Instance.Processor.NotifyAllWorkItems();
                // Progress画面消去
				EndProgress();
                if (errorItems != null && 0 < errorItems.Count)
                {
                    //通知
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(this.CommandType, ResultCode.ERROR_PARTIAL_FAILURE, errorItems);
                }
                else
                {
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(this.CommandType, 0, errorItems);
                }
			}
			AfterProcess(this);	//後始末
		}
        #endregion
		#endregion

		#region プライベートメソッド
        /// <summary>
        /// Returns ERROR_INVALID_ARGS for a null item or path, and USER_CANCEL if the password
        /// dialog is cancelled. Otherwise it returns Preparation's code, or ERROR_DLLCALL_FAILURE
        /// when the converter is interrupted or stopped. newItem is set only after the converter
        /// reports Complete, and then its management XML is saved and it gets a job number.
        /// </summary>
        private ResultCode ConvertProc(WorkItemProperties workItem, string destPath, AudioFormat format, out WorkItemProperties newItem)
        {
            newItem = null;
            if (workItem == null || destPath == null)
            {
                return ResultCode.ERROR_INVALID_ARGS;
            }

            ResultCode rCode = ResultCode.UNKNOWN_ERROR;

            string srcPath = workItem.FilePath;
            string srcPassword = null;
            bool bCancel = false;
					
            // 規定ﾊﾟｽﾜｰﾄﾞを取得する
            FileOperation.Instance.Processor.GetDefaultDecryptPassword(workItem, out srcPassword);

            DictationReference source1;
            DictationReference dest1;
            if (workItem.IsEncrypted)
            {
                // 復号化できるか確認する
                DssHeaderResult ret = DssCryptMulti.DecryptTest(srcPath, srcPassword, false);
                // Keeps prompting until a password passes the decrypt test or the user cancels.
                // Each wrong password shows a warning before the dialog opens again.
                while (ret != DssHeaderResult.OK)
                {
                    DecryptDialog decryptDialog = new DecryptDialog();
                    decryptDialog.FileName = workItem.FileName;
							
                    if (ProgressWindow.ShowForm(decryptDialog) == DialogResult.Cancel)
                    {
                        bCancel = true;
                        break;
                    }

                    srcPassword = decryptDialog.inputPassword;
                    ret = DssCryptMulti.DecryptTest(srcPath, srcPassword, false);
                    if (ret != DssHeaderResult.OK)
                    {
                        // 復号化できない旨のメッセージ
                        ProgressWindow.ShowMessageBox(
                            String.Format(GUIResource.GetString(DSS.GUIResourceLib.Strings.MessageCode.MSG6155), workItem.FileName),
                            GUIResource.GetStringTrimAccesskey(DSS.GUIResourceLib.Strings.MessageCode.MSG3195),
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
                    }
                }
            }
            if (bCancel)
            {
                return ResultCode.USER_CANCEL;
            }
            // 復号化が出来ないとき以外はやる
            {
                // Only the folder and file name of the target are set. The converter's own result
                // item later supplies the full properties.
                WorkItemProperties destItem = new WorkItemProperties();
                destItem.FolderPath = Path.GetDirectoryName(destPath);
                destItem.FileName = Path.GetFileName(destPath);

                source1 = new DictationReference(workItem);
                dest1 = new DictationReference(destItem);

                FormatConverter formatConverter = new FormatConverter();

                rCode = formatConverter.Preparation(dest1, source1, srcPassword, format);
                if (ResultCode.SUCCESS == rCode)
                {
                    // An encrypted source produces an output encrypted with the same password that
                    // decrypted it.
                    formatConverter.EncryptPassword = workItem.IsEncrypted ? srcPassword : null;
                    formatConverter.Start();
                    ConverterStatus convStat = ConverterStatus.Unprocessing;

                    // 音声圧縮復元中
                    while (true)
                    {
                        formatConverter.GetStatus(out convStat);
                        if (convStat == ConverterStatus.Interruption)
                        {
                            break;
                        }
                        if (convStat == ConverterStatus.Complete)
                        {
                            // A single conversion yields one output, which is taken from the first
                            // slot of the converter's result list.
                            newItem = formatConverter.assumedDestDictations[0];
                            break;
                        }

                        bool abort = IsAborted();
                        bool cancel = IsCanceled();
                        if (abort || cancel)
                        {
                            // Forcing Interruption makes an abort or cancel return
                            // ERROR_DLLCALL_FAILURE. The caller then sees its own abort or cancel
                            // flags and does not record that code as an error.
                            convStat = ConverterStatus.Interruption;
                            formatConverter.Stop();
                            break;
                        }

                        //進捗表示
                        int progres = 0;
                        formatConverter.GetProgress(out progres);
                        // Scaling by 99/100 keeps the bar below 100 while converting. For example,
                        // 100 becomes 99 and 50 becomes 4950/100 = 49 with integer division.
                        progres = progres * 99 / 100;
                        Interlocked.Exchange(ref progresCurrent, progres);
                        UpdateProgressNotify();
                        // Polls the converter every 100 ms.
                        Thread.Sleep(100);
                    }

                    if (convStat == ConverterStatus.Interruption)
                    {
                        rCode = ResultCode.ERROR_DLLCALL_FAILURE;
                    }
                }
                // The converter is disposed whether Preparation succeeded or not.
                formatConverter.Dispose();
                formatConverter = null;
            }

            if (newItem != null)
            {
                // Clears the link and VR work references so the new file does not carry the
                // source's, then writes all properties to its management XML under lock before
                // assigning a job number.
                newItem.LinkFilePath = String.Empty;
                newItem.VRWorkDoc = String.Empty;
                DictationXML dx = new DictationXML(newItem.FilePath, newItem.ObjectKind);
                dx.Lock();
                dx.SaveAll(newItem);
                dx.Unlock();
                // ジョブ番号を付与する
                FileOperationUtilities.SetNewJobNumber(newItem, true, true);
            }
            return rCode;
        }
		#endregion
	}
}
