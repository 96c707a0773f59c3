/*
 * Splits one dictation into two files in a chosen audio format, writing both into the source
 * folder, on a worker thread. The whole operation runs under the processor's PC folder root lock.
 * It resolves the folder and its output directory, checks decryption with password prompts, and
 * settles name collisions for both outputs by an overwrite prompt or a sequential name. It then
 * polls a SplitControler until it finishes. On success it replaces overwritten entries, saves each
 * part's management XML with a new job number and adds both parts to the folder. Progress is
 * shared through progresMax and progresCurrent, and a completion notification follows unless the
 * command was aborted.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.IO;
using System.Text;
using System.Windows.Forms;
using System.Diagnostics;

using DSS.DictationLib;
using DSS.FileOperationLib.CommandParams;
using DSS.FileOperationLib.Log;
using GUIResource = DSS.GUIResourceLib.Glossary;
using DSS.DictationXMLLib;
using DSS.FolderLib;
using DSS.UtilityLib;
using DSS.PlayerLib;
using Microsoft.Win32;
using DSS.CommonGUILib;
using DSS.DssFormat;

namespace DSS.FileOperationLib.CommandProc
{
	/// <summary>
	/// 書き起こしデータコマンド　分割
	/// </summary>
    internal sealed class SplitDictationCommand : CommandBase
	{
		#region 定数
		/// <summary>
		/// Used as the source name in every log call and as the worker thread's name.
		/// </summary>
		private const string className = "SplitDictationCommand";

        const bool NonVPN = false;
        #endregion //定数

		#region メンバー変数
		/// <summary>
		/// Written by the worker with Interlocked.Exchange and read with Interlocked.Read in
		/// UpdateProgressNotify. The maximum is 100, and the current value runs up to 99 while
		/// splitting and is set to 100 at the end.
		/// </summary>
		long progresMax;
        long progresCurrent;
        /// <summary>
        /// Shown in the progress display as the folder's name and the source file's name.
        /// </summary>
        string folderName = "";
        string orgFileName = "";
		#endregion //メンバー変数
        #region コンストラクタ
		/// <summary>
		/// 書き起こしデータコマンド　分割　コンストラクタ
		/// </summary>
		/// <param name="started">処理開始日時</param>
		internal SplitDictationCommand(DateTime started)
            : base(AsyncCommand.SplitDictation, started, new TimeSpan(0, 0, 0, 1))
		{
			Logging.Debug(className, "Constructor", Logging.Args(started));
		}
        #endregion //コンストラクタ

        #region プロパティ
        /// <summary>
        /// Turns the counters into a truncated percentage, for example 42 of 100 gives 42. While
        /// the maximum is still 0 the result stays 0.
        /// </summary>
        public override void UpdateProgressNotify()
        {
            long per = 0;
            long max = Interlocked.Read(ref progresMax);
            long cur = Interlocked.Read(ref progresCurrent);

            if (0 < max)
            {
                per = (long)(((double)cur / (double)max) * 100.0);
            }
            SetProgress((int)(per), folderName, orgFileName, 0);
        }
        #endregion //プロパティ

		#region パブリックメソッド
		#region ThreadFunc
		/// <summary>
		/// 分割実行コマンドスレッド関数
		/// </summary>
		/// <param name="param">Param</param>
		public override void ThreadFunc(object param)
		{
            // A thread's name can be set only once, so a thread that already carries a name keeps
            // it.
            if (Thread.CurrentThread.Name == null)
                Thread.CurrentThread.Name = className;

			Logging.Info(className, "ThreadFunc", Logging.Args(param));

			SplitDictationParam thParam = param as SplitDictationParam;
			bool bCancel = false;
			bool bAbort = false;
			ResultCode rCode = 0;
			List<ERROR_WORKITEM> errorItems = null;

			// FileNames must hold at least two names, because entries 0 and 1 are read below
			// without a count check.
			if (null == thParam || null == thParam.Folder ||
				null == thParam.Dictation || null == thParam.FileNames)
			{
				Logging.Warn(className, "ThreadFunc", ResultCode.WARN_PARAM.ToString());
				EndProgress();
				AfterProcess(this);	//後始末
				return;
			}
            // Everything, including the dialogs and the polling loop, runs while this lock is
            // held.
            lock (FileOperation.Instance.Processor.PCFolderRootSync)
            {
                string destDir = null;
                Folder targetFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(thParam.Folder, thParam.Dictation.FilePath);
                // If the folder is missing or inaccessible, destDir stays null and nothing is
                // split. The code then falls through to a completion notification with no errors.
                if (targetFolder == null || targetFolder.WorkItems == null)
                {
                    Logging.Error(className, "ThreadFunc", "Get folder:" + Logging.Str(thParam.Folder.TargetPath));
                }
                else if (CheckFolderAccess(targetFolder.TargetPath))
                {
                    destDir = targetFolder.TargetPath;
                    // An offline folder falls back to the processor's offline path.
                    if (!Folder.IsOnline(destDir))
                    {
                        destDir = FileOperation.Instance.Processor.GetOfflinePath(targetFolder);
                    }
                }

                if (false == String.IsNullOrEmpty(destDir))
                {
                    // The extension depends on both the target format and whether the source is
                    // encrypted.
                    String extension = AudioUtilities.GetAudioFormatExtension(thParam.AudioFormat, thParam.Dictation.IsEncrypted);

                    folderName = thParam.Folder.TargetName.NameIs;
                    orgFileName = thParam.Dictation.FileName;

                    // Setting the maximum and notifying shows 0% before the password check.
                    Interlocked.Exchange(ref progresMax, 100);
                    UpdateProgressNotify();

                    string srcPasswd = null;
                    // 規定ﾊﾟｽﾜｰﾄﾞを取得する
                    FileOperation.Instance.Processor.GetDefaultDecryptPassword(thParam.Dictation, out srcPasswd);

                    if (thParam.Dictation.IsEncrypted)
                    {
                        // 復号化できるか確認する
                        DssHeaderResult ret = DssCryptMulti.DecryptTest(thParam.Dictation.FilePath, srcPasswd, false);
                        // Keeps prompting until a password passes the decrypt test or the user
                        // cancels. A cancel skips the split, and the command then completes
                        // normally.
                        while (ret != DssHeaderResult.OK)
                        {
                            DecryptDialog decryptDialog = new DecryptDialog();
                            decryptDialog.FileName = orgFileName;

                            if (ProgressWindow.ShowForm(decryptDialog) == DialogResult.Cancel)
                            {
                                // Cancel/x
                                bCancel = true;
                                break;
                            }

                            srcPasswd = decryptDialog.inputPassword;
                            ret = DssCryptMulti.DecryptTest(thParam.Dictation.FilePath, srcPasswd, false);
                            if (ret != DssHeaderResult.OK)
                                // 復号化できない旨のメッセージ
                                ProgressWindow.ShowMessageBox(
                                    String.Format(GUIResource.GetString(DSS.GUIResourceLib.Strings.MessageCode.MSG6155), thParam.Dictation.FileName),
                                    GUIResource.GetString(DSS.GUIResourceLib.Strings.DictationScreenGroup.DETAIL_SCR_TITLE), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
//#       復号化が出来ないとき以外はやる
                    if (bCancel == false)
                    {
                        // Every path below resumes this watching: the abort and cancel branch, or
                        // the normal end.
                        targetFolder.SuspendWatch();

                        // This copy of the names is rewritten when a part has to be renamed, and
                        // later gives the log and the output items their names.
                        string[] splitFileNames = thParam.FileNames.ToArray();

                        // ファイル生成チェック
                        WorkItemProperties[] destWorkItemArray = new WorkItemProperties[2];

                        // Collects the sequential names made for earlier parts and is passed to
                        // the generator, so the second part does not get the name chosen for the
                        // first, which is not on disk yet.
                        List<String> newFilePathList = new List<String>();

                        // For each part the path is the name without its extension plus the
                        // format's extension. An existing file either keeps its name, with its
                        // cached entry remembered for replacement, or gets a sequential name.
                        for (int i = 0; i < 2; i++)
                        {
                            String destPath = Path2.Combine(destDir, Path.GetFileNameWithoutExtension(splitFileNames[i]) + extension);
                            destWorkItemArray[i] = null;

                            // ファイルが存在場合は上書きを確認する
                            if (File.Exists(destPath))
                            {
                                // フォルダのアイテムに存在していれば上書き確認する
                                if (ProgressWindow.ShowMessageBox(
                                    String.Format(GUIResource.GetString(DSS.GUIResourceLib.Strings.MessageCode.MSG6153), Path.GetFileName(destPath))
                                    , GUIResource.GetStringTrimAccesskey(DSS.GUIResourceLib.Strings.DictationScreenGroup.DETAIL_SCR_TITLE)
                                    , MessageBoxButtons.YesNo
                                    , MessageBoxIcon.Question) == DialogResult.Yes)
                                {
									if (targetFolder != null)
										destWorkItemArray[i] = FileOperationProcessor.GetWorkItemPropertiesFromCache(targetFolder, destPath);
                                }
                                // ファイル名を変更する
                                else
                                {
                                    FilenameGenerater.GetSequentialName(out destPath, destPath, newFilePathList);
                                    newFilePathList.Add(destPath);

                                    splitFileNames[i] = System.IO.Path.GetFileName(destPath);
                                }
                            }
                        }

                        // The two outputs carry only a folder and a file name, built from the
                        // names as they stand after any renaming.
                        WorkItemProperties[] destWorkItemList = new WorkItemProperties[2] { new WorkItemProperties(), new WorkItemProperties() };
                        destWorkItemList[0].FolderPath = destDir;
                        destWorkItemList[0].FileName = Path.GetFileNameWithoutExtension(splitFileNames[0]) + extension;
                        destWorkItemList[1].FolderPath = destDir;
                        destWorkItemList[1].FileName = Path.GetFileNameWithoutExtension(splitFileNames[1]) + extension;

                        // Passed to the controller as the expected outputs, and replaced by the
                        // controller's own references once it reports Complete.
                        DictationReference[] assumedDestDictations = new DictationReference[2] {
							new DictationReference(destWorkItemList[0]),
							new DictationReference(destWorkItemList[1])};

                        SplitControler splitControler = new SplitControler();
                        rCode = splitControler.Preparation(assumedDestDictations[0], assumedDestDictations[1], thParam.Dictation, srcPasswd, thParam.SplitPosition, thParam.AudioFormat);
                        if (ResultCode.SUCCESS == rCode)
                        {
                            ConverterStatus convStat = ConverterStatus.Unprocessing;
                            // An encrypted source gives encrypted parts with the same password.
                            splitControler.EncryptPassword = thParam.Dictation.IsEncrypted ? srcPasswd : null;
                            splitControler.Start();
                            // 音声圧縮復元中
                            while (true)
                            {
                                splitControler.GetStatus(out convStat);
                                if (convStat == ConverterStatus.Interruption)
                                {
                                    break;
                                }
                                if (convStat == ConverterStatus.Complete)
                                {
                                    assumedDestDictations = splitControler.assumedDestDictations;
                                    break;
                                }

                                bAbort = IsAborted();
                                bCancel = IsCanceled();
                                // On abort or cancel the controller is stopped and the loop ends.
                                // The flags checked after disposal then take over, so no error is
                                // recorded.
                                if (bAbort || bCancel)
                                {
                                    splitControler.Stop();
                                    break;
                                }

                                //進捗表示
                                int progres = 0;
                                splitControler.GetProgress(out progres);
                                // Scaling by 99/100 keeps the bar below 100 until the split has
                                // finished, for example 100 becomes 99.
                                progres = progres * 99 / 100;
                                Interlocked.Exchange(ref progresCurrent, progres);
                                UpdateProgressNotify();
                                Thread.Sleep(100);
                            }

                            if (convStat == ConverterStatus.Interruption)
                            {
                                rCode = ResultCode.ERROR_DLLCALL_FAILURE;
                            }
                        }
                        // The controller is disposed whether Preparation succeeded or not.
                        splitControler.Dispose();
                        splitControler = null;

                        bAbort = IsAborted();
                        bCancel = IsCanceled();
                        // An abort or cancel only resumes watching: no log entry, no error entry
                        // and no final progress update follow.
                        if (bAbort || bCancel)
                        {
                            targetFolder.ResumeWatch();
                        }
                        else
                        {
                            if (rCode == ResultCode.SUCCESS)
                            {
                                // ワーク生成成功
                                // イベント出力
                                FileOperation.Instance.Processor.OperationLog.ItemSplitted(thParam.Dictation, splitFileNames[0], splitFileNames[1]);

                                // Under the folder's item lock, entries of files the user agreed
                                // to overwrite are removed before the new parts are added.
                                lock (targetFolder.workItemSync)
                                {
                                    // ワーク削除
                                    targetFolder.DeleteItem(destWorkItemArray[0], Folder.EventType.Innner);
                                    targetFolder.DeleteItem(destWorkItemArray[1], Folder.EventType.Innner);

                                    // Each part is marked system-only on network folders, then its
                                    // XML is saved under lock. A job number is assigned next, and
                                    // finally the part is added to the folder.
                                    foreach (DictationReference rf in assumedDestDictations)
                                    {
                                        // ワーク生成
										WorkItemProperties work = rf;

                                        // ネットワークフォルダの場合は Location プロパティをシステムのみに更新する
                                        if (Folder.IsNetworkFolder(work.FolderPath))
                                        {
                                            work.Location = LocationStatus.System;
                                        }

                                        DictationXML dwk = new DictationXML(rf.FilePath, work.ObjectKind);
                                        dwk.Lock();
                                        dwk.SaveAll(work);
                                        dwk.Unlock();
                                        // ジョブ番号を付与する
                                        FileOperationUtilities.SetNewJobNumber(work, true, true);

                                        // 出力
                                        targetFolder.AddItem(work, Folder.EventType.Innner);
                                    }
                                }
                            }
                            else
                            {
                                // エラー出力
                                if (errorItems == null)
                                    errorItems = new List<ERROR_WORKITEM>();
                                ERROR_WORKITEM errItm;
                                errItm.code = rCode;
                                // The error entry points to the source item's cached entry, not to
                                // the parts.
                                errItm.item = FileOperationProcessor.GetWorkItemPropertiesFromCache(targetFolder, thParam.Dictation.FilePath);
                                errItm.strFolderName = "";
                                errorItems.Add(errItm);
                            }
                            Logging.FailedError(rCode, className, "ThreadFunc", rCode.ToString());

                            // Progress shows 100 after both success and failure.
                            Interlocked.Exchange(ref progresCurrent, 100);
                            UpdateProgressNotify();

                            targetFolder.ResumeWatch();
                            // Read again so that an abort arriving during the final steps
                            // suppresses the notifications below.
                            bAbort = IsAborted();
                        }
                    }
                }
            }
            // Unless aborted, the item list is refreshed and the progress display closed. A
            // partial failure is reported if an error was collected, otherwise success.
            // AfterProcess runs in every case.
            if (!bAbort)
            {
                // アイテム一覧更新通知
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
	}
}
