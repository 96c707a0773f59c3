/*
 * Runs one asynchronous file command on its own worker thread, with a second thread that shows a
 * progress window only if the command runs longer than a set delay. Start creates per-run abort
 * and cancel manual-reset events and the ShowProgress window, then starts both threads. ThreadFunc
 * and the wait thread poll IsAborted, IsCanceled and the endProgress flag, while SetProgress,
 * EndProgress and RestartProgress drive the window and that flag. The class also gives subclasses
 * helpers for checking a work item before a command (with confirmation dialogs), editing or
 * copying job data, auto-converting audio, renaming with sequential names and asking for an
 * encryption password. AfterProcess ends a run by removing the command from the processor's
 * working list, releasing the adaptation-export waiter and disposing the window.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DSS.CommonGUILib;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.DssFormat;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using OptionManagement;
using System.Xml.Serialization;
using DSS.PlayerLib;

//Sevice ManagementConsole関連
using WorkItemProperties = DSS.DictationLib.WorkItemProperties;
using static DSS.CommonGUILib.EditJobDataCommonDialog;

namespace DSS.FileOperationLib.CommandProc
{
	/// <summary>
	/// コマンド処理の基本interfact です。
	/// 各処理をコマンドごとに実装クラスを作成し、新しい処理を追加しやすくします。
	/// </summary>
	internal abstract class CommandBase
	{
		#region 定数
		private const bool	NonVPN				=	false;
		protected const string	className				=	"CommandBase";	//	仮設定
		/// <summary>
		/// Polling period in milliseconds for the wait thread, also used as the final pause in
		/// EndProgress.
		/// </summary>
		private	 const int		CHECK_STATE_INTERVAL	=	100;
		protected const int		WAIT_CHECK_STATE		=	200;
		#endregion

		#region メンバ
		protected FileOperation			fileOperation;
		private readonly AsyncCommand	myCommandType;
		private readonly DateTime		startedTime;
		/// <summary>
		/// Delay before the progress window appears; zero, the default and what the one-argument
		/// constructor leaves, marks a command that never shows the window.
		/// </summary>
		internal readonly TimeSpan		progressWait			=	new TimeSpan(0);
		#endregion

		#region 待機ハンドル
		/// <summary>
		/// Indices into waitHandles; WaitHandleNum is not an event but the array length, 2.
		/// </summary>
		protected enum WaitHandleKind { Abort, Cancel, WaitHandleNum };
		/// <summary>
		/// Manual-reset events: once set they stay signalled, so every later poll in the same run
		/// sees the abort or cancel; Start replaces them and Terminate nulls them.
		/// </summary>
		protected System.Threading.ManualResetEvent[] waitHandles;
		/// <summary>
		/// Serializes Set calls against the WaitOne polls so a poll never races a setter on the
		/// same event.
		/// </summary>
		protected object waitSync = new object();
		#endregion

		#region オンラインファイル更新
		/// <summary>
		/// Set by SetProgress when the user cancels in the window and by EndProgress; the wait
		/// thread stops on it; only RestartProgress clears it.
		/// </summary>
		internal bool endProgress = false;
		#endregion

		#region 抽象メソッド
		public abstract void ThreadFunc(object param);
		public abstract void UpdateProgressNotify();
		#endregion

		#region 実装メソッド
		protected Thread		myCommandThread;
		protected	Thread	myProgressWaitThread;
		protected ShowProgress	showProgress;
		/// <summary>
		/// startedTime is the point the progress delay is measured from, so it should be the moment
		/// the command was queued or started.
		/// </summary>
		internal CommandBase(AsyncCommand myCommandType, DateTime startedTime, TimeSpan progressWait)
		{
			this.myCommandType = myCommandType;
			this.startedTime = startedTime;
			this.progressWait = progressWait;
			fileOperation = FileOperation.Instance;
		}
		/// <summary>
		/// Leaves progressWait at zero, so IsProgressDisplayCommand is false and the wait thread
		/// never opens the window.
		/// </summary>
		internal CommandBase(AsyncCommand myCommandType)
		{
			this.myCommandType = myCommandType;
		}
		#endregion

		#region プロパティ
		protected ShowProgress ProgressWindow { get { return showProgress; } }
		internal AsyncCommand CommandType { get { return myCommandType; } }
		internal DateTime StartedTime { get { return startedTime; } }
		internal TimeSpan ProgressWait { get { return progressWait; } }
		#endregion

		#region 実装メソッド

		internal bool IsProgressDisplayCommand()
		{
			// CompareTo returns 0 only for an exactly zero delay; any nonzero delay, even
			// negative, counts as a display command.
			if (ProgressWait.CompareTo(new TimeSpan(0)) == 0)
				return false;
			else
				return true;
		}
		internal virtual bool IsEndProgress()
		{
			return endProgress;
		}
		internal virtual bool IsProgressWaitTimeout()
		{
			if (!IsProgressDisplayCommand())
				return false;
			// Example: with a 2 s delay, a start at 10:00:00 and the clock at 10:00:03, the
			// elapsed 3 s exceeds 2 s, so this returns true.
			if (ProgressWait < DateTime.Now - StartedTime )
				return true;
			else
				return false;
		}
		/// <summary>
		/// Body of the wait thread: it polls every CHECK_STATE_INTERVAL until the run is aborted,
		/// cancelled or ended, or until the delay passes, and then it exits.
		/// </summary>
		public void ProgressWaitThread()
		{
			while (true)
			{
				// 中止？キャンセル？終了？
				if (IsAborted() ||
					IsCanceled() ||
					IsEndProgress())
					break;

				// 進捗ウィンドウ開く
				if (IsProgressWaitTimeout())
				{
					// 進捗ウィンドウが無い場合は開かない
					if (showProgress == null)
						break;
					
					// The window is shown at most once per wait thread, because the loop exits
					// right after showing it.
					showProgress.Visible = true;
					break;
				}

				// 瞬停
				Thread.Sleep(CHECK_STATE_INTERVAL);
			}
			// Clearing the reference lets RestartProgress tell that this thread has finished and
			// start a new one.
			myProgressWaitThread = null;
		}

		public bool Start(object parem, bool isBackground)
		{
			// A non-null thread means a run is still active; AfterProcess and Terminate clear it,
			// so a command object can be started again only after one of them.
			if (myCommandThread != null)
				return false;
			Logging.Debug(className, "Start", Logging.Args(parem, isBackground));
			// 待機ハンドルを用意する
			waitHandles = new ManualResetEvent[(int)WaitHandleKind.WaitHandleNum];
			for (int i=0; i<(int)WaitHandleKind.WaitHandleNum; i++)
				waitHandles[i] = new ManualResetEvent(false);
			myCommandThread = new Thread(new ParameterizedThreadStart(ThreadFunc));
			myCommandThread.IsBackground = isBackground;
			myProgressWaitThread = new Thread(new ThreadStart(ProgressWaitThread));
			myProgressWaitThread.Name = "CommandBase - ProgressWaitThread";
			try
			{
				// The window is created before either thread starts, so the wait thread sees a
				// non-null window during this run.
				showProgress = new ShowProgress(CommandType);
				// Subclass hook that runs on the caller's thread after the window exists and
				// before either thread starts; an exception here is caught below and cancels the
				// start.
				ProcessBeforeThreadStart();
				myProgressWaitThread.Start();
				myCommandThread.Start(parem);
			}
			catch (Exception ex)
			{
				Logging.Error(className, "Start", string.Empty, ex);
				// Dropping the references after a failure lets a later Start pass the running
				// check.
				Terminate();
				return false;
			}
			return true;
		}
		protected virtual void ProcessBeforeThreadStart()
		{
		}

		/// <summary>
		/// After this, IsAborted and IsCanceled hit null events and return false through their
		/// caught exceptions, and Cancele silently does nothing.
		/// </summary>
		internal void Terminate()
		{
			Logging.Debug(className, "Terminate", Logging.Args());
			myCommandThread = null;
			myProgressWaitThread = null;
			for (int i=0; i<waitHandles.Length; i++)
				waitHandles[i] = null;
		}

		/// <summary>
		/// Signals abort and, if join is set, blocks until the wait thread and then the command
		/// thread finish; the result is always true.
		/// </summary>
		internal bool SafeAbort(bool join)
		{
			Logging.Debug(className, "SafeAbort", Logging.Args(join));
			// 	信号を状態遷移にしてしまうとResetが抜けたケースでビジーループになります
			lock (waitSync)
			{
				waitHandles[(int)WaitHandleKind.Abort].Set();
			}
			// With join set, this must not be called from either of the two threads, because
			// Thread.Join on the current thread never returns.
			if (join)
			{
				if (myProgressWaitThread != null)
				{
				Logging.Warn(className, "SafeAbort", string.Format("myProgressWaitThread(Name:{0}) を終了待機します", myProgressWaitThread.Name));
					myProgressWaitThread.Join();
					Logging.Warn(className, "SafeAbort", "myProgressWaitThread が終了しました");
				}

				if (myCommandThread != null)
				{
					Logging.Warn(className, "SafeAbort", string.Format("myCommandThread(Name:{0}) を終了待機します", myCommandThread.Name));
					myCommandThread.Join();
					Logging.Warn(className, "SafeAbort", "myCommandThread が終了しました");
				}
			}
			return true;
		}
		/// <summary>
		/// Signals cancel; the command and wait threads observe it on their next poll.
		/// </summary>
		internal void Cancele()
		{
			Logging.Debug(className, "Cancele", Logging.Args());
			// 	信号を状態遷移にしてしまうとResetが抜けたケースでビジーループになります
			lock (waitSync)
			{
				try			// 終了済みの場合に備えて例外を無視する
				{
					waitHandles[(int)WaitHandleKind.Cancel].Set();
				}
				catch (Exception)
				{
				}
			}
		}
		internal bool IsAborted()
		{
			bool result = false;
			lock (waitSync)
			{
				try			// 終了済みの場合に備えて例外を無視する
				{
					// A zero timeout makes WaitOne a non-blocking test of whether the event is
					// signalled.
					result = waitHandles[(int)WaitHandleKind.Abort].WaitOne(0, false);	
				}
				catch (Exception)
				{
				}
			}
			return result;
		}
		internal bool IsCanceled()
		{
			bool result = false;
			lock (waitSync)
			{
				try			// 終了済みの場合に備えて例外を無視する
				{
					result = waitHandles[(int)WaitHandleKind.Cancel].WaitOne(0, false);
				}
				catch (Exception)
				{
				}
			}
			return result;
		}

		/// <summary>
		/// 内部コマンド実行前データアクセスチェック
		/// </summary>
		/// <param name="folderPath"></param>
		/// <returns></returns>
		protected bool CheckFolderAccess(string folderPath)
		{
			// A null or empty path is treated as inaccessible without asking the folder checker.
			if (folderPath == null || folderPath == string.Empty)
			{
				return false;
			}

			bool bresult = false;
			// A folder counts as usable if it is online or, failing that, if the processor reports
			// a non-empty offline path for it.
			if (FolderAccessChecker.GetInstance().IsOnline(folderPath, true))
			{
				bresult = true;
			}
			else
			{
				Folder folder = FileOperation.Instance.Processor.GetFolder(folderPath);
				if (!String.IsNullOrEmpty(FileOperation.Instance.Processor.GetOfflinePath(folder)))
				{
					bresult = true;
				}
			}
			return bresult;
		}

		/// <summary>
		/// データ操作可能かどうかを判定する
		/// </summary>
		/// <param name="targetWorkItem"></param>
		/// <param name="targetFolder"></param>
		/// <param name="command"></param>
		/// <param name="moduleType"></param>
		/// <returns></returns>
		protected ResultCode IsValidateExecuteWorkItemProperties(DictationLib.WorkItemProperties targetWorkItem, out DictationLib.WorkItemProperties newTargetWorkItem, FolderReference targetFolder,
			MainCommand command, ModuleType myModuleType)
		{
			// paramWorkItem may be replaced by the latest copy through the ref call below, while
			// newTargetWorkItem is the same object as the caller's targetWorkItem, so the status
			// changes below alter the caller's item.
			var paramWorkItem = targetWorkItem;
			newTargetWorkItem = targetWorkItem;

			FileOperation.Instance.Processor.GetLatestWorkitem(ref paramWorkItem);

			// Any non-success validation result is returned as is, before any dialog is shown.
			ResultCode resultCode = ValidateExecuteCommand.ValidateCommnad(paramWorkItem, targetFolder, command, myModuleType);
			if (resultCode != ResultCode.SUCCESS)
			{
				// 処理の取消
				return resultCode;
			}

			// 作業中確認メッセージ
			if (ValidateExecuteCommand.IsShowDialogOfUnacceptableStatus(paramWorkItem, targetFolder, command, myModuleType))
			{
				// The message uses the latest item's file name and status, not the caller's
				// possibly stale copy.
				string m1 = String.Format(Glossary.GetString(3057), paramWorkItem.FileName , paramWorkItem.DictationStatus );

				string m2 =  Glossary.GetString(3058);
				System.Text.StringBuilder mb = new System.Text.StringBuilder();
				mb.Append(m1);
				mb.Append("\n");
				mb.Append(m2);

				// showProgress must exist here, so this helper is only usable between Start and
				// AfterProcess; answering No cancels the whole operation.
				if (showProgress.ShowMessageBox(mb.ToString(), Glossary.GetString(2784),
					MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
				{
					// 処理の取消
					return ResultCode.VALIDATE_CANCEL_ALL;
				}

				// 作業をリセットに設定する
				switch (command)
				{
				    // After a Yes, the listed commands force a specific process and status pair on
				    // the item; commands not listed leave it unchanged.
				    case MainCommand.DownloadOKCustom:
					case MainCommand.RecieveDictationCustom:
					case MainCommand.Remove:
					case MainCommand.RemoveOKCustom:
					case MainCommand.RemoveOKAll:
					case MainCommand.LoadFolderData:
					case MainCommand.MoveToDictation:
					case MainCommand.MoveToFinish:
					case MainCommand.MoveToInprocess:
                    case MainCommand.MoveToPause:
					case MainCommand.MoveToSummary:
					case MainCommand.MoveToToRevised:
					case MainCommand.MoveToFixing:
						newTargetWorkItem.DictationProcess = DictationProcess.None;
						newTargetWorkItem.DictationStatus  = DictationStatus.Finished ;
						break;
					case MainCommand.MoveToInprocessJustice:
					case MainCommand.ProgressJustice:
						newTargetWorkItem.DictationProcess = DictationProcess.ProgressRec;
						newTargetWorkItem.DictationStatus = DictationStatus.Accepted ;
						break;
					case MainCommand.MoveToInserted:
						newTargetWorkItem.DictationProcess = DictationProcess.Recieved;
						newTargetWorkItem.DictationStatus = DictationStatus.Accepted ;
						break;
					case MainCommand.MoveToProgressRecJustice:
						newTargetWorkItem.DictationProcess = DictationProcess.Recieved;
						newTargetWorkItem.DictationStatus = DictationStatus.Pending ;
						break;
					case MainCommand.Back:
						newTargetWorkItem.DictationProcess = DictationProcess.Finished;
						newTargetWorkItem.DictationStatus = DictationStatus.Finished ;
						break;
					case MainCommand.MoveToProgressHJJustice:
						newTargetWorkItem.DictationProcess = DictationProcess.ProgressHJ;
						newTargetWorkItem.DictationStatus = DictationStatus.Pending ;
						break;
				}
			}
			// ひとのもの
			if (ValidateExecuteCommand.IsShowDialogOfOthersTranscription(paramWorkItem, targetFolder, command, myModuleType))
			{
				// This check is independent of the status check above, so one item can raise both
				// dialogs; Yes to every dialog shown yields SUCCESS.
				string mb = String.Format(Glossary.GetString(3056), paramWorkItem.FileName, paramWorkItem.TypistID);

				if (showProgress.ShowMessageBox(mb, Glossary.GetString(2784),
					MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
				{
					// 処理の取消
					return ResultCode.VALIDATE_CANCEL_ALL;
				}

			}

			return ResultCode.SUCCESS;
		}

		/// <summary>
		/// Shows the job-data edit dialog for one item, copies the accepted values back into the
		/// item and, if save is set, writes them to the item's management XML.
		/// </summary>
		protected ResultCode JobDataEdit(WorkItemProperties workItem, StyleType styleType, string deviceDrive, string password, bool save)
		{
			if (workItem == null)
				return ResultCode.INVALID_ARGUMENT;

			ResultCode result = ResultCode.UNEXPECTED_ERROR;
			try
			{
				Logging.Info(className, "JobDataEdit", "ShowEditJob");
				ShowEditJob showEditJob = new ShowEditJob();
				showEditJob.Dictation = new DictationReference(workItem);
				showEditJob.Password = password;
				showEditJob.StyleType = styleType;
				showEditJob.DeviceDrive = deviceDrive;
				// The dialog is opened through the progress window so it is shown on that window's
				// UI side.
				if (ProgressWindow.ShowForm(new ShowDialogMethod(showEditJob.ShowDialog)) == DialogResult.OK)
				{
					// Field updates are made under the processor's PC folder lock so other holders
					// of that lock don't see a half-updated item.
					lock(FileOperation.Instance.Processor.PCFolderRootSync)
					{
						Logging.Info(className, "ImportDictation", "ShowEditJob : DialogResult OK");
						workItem.EditedFileName = showEditJob.FileName;
						workItem.PriorityStatus = showEditJob.Priority;
						workItem.PriorityLevel = showEditJob.PriorityLevel;
						workItem.IsLocked = showEditJob.Locked;
						workItem.AuthorID = showEditJob.AuthorID;
						// The work type counts as changed on any ordinal difference, including
						// case.
						bool isWorkTypeIDChanged = workItem.WorkTypeID.CompareTo(showEditJob.WorkTypeID) != 0;
						if (isWorkTypeIDChanged)
						{
							workItem.WorkTypeID = showEditJob.WorkTypeID;
						}
						if (FileOperationUtilities.IsOptionItemChanged(workItem.OptionItemData, showEditJob.OptionItemData))
						{
							try
							{
								// 設問/属性項目が変更されたら、必要なものを last_input にセットしておく
								DssOptionItem[] origItems = new DssOptionItem[16];
								DssOptionItem[] editJobItems = new DssOptionItem[16];
								if (workItem.OptionItemData != null)
									workItem.OptionItemData.CopyTo(origItems, 0);
								if (showEditJob.OptionItemData != null)
									showEditJob.OptionItemData.CopyTo(editJobItems, 0);
								for (int i = 0; i < origItems.Length; i++)
								{
									if (!String.IsNullOrEmpty(origItems[i].Id) || !String.IsNullOrEmpty(editJobItems[i].Id))
									{
										if (origItems[i].Id != editJobItems[i].Id && !isWorkTypeIDChanged)
										{// 変更前と内容が異なり、workTypeIDが変更されていない場合
											FileOperation.Instance.Processor.UpdateLastInputOptionItem(showEditJob.WorkTypeID, editJobItems[i].Name, editJobItems[i].Id, false, true);
										}
									}
									// When the work type changed, every one of the 16 slots is
									// written to last_input, including slots whose Id did not
									// change.
									if (isWorkTypeIDChanged)
									{// workTypeIDが変更されている場合はどの属性も、設問も
										FileOperation.Instance.Processor.UpdateLastInputOptionItem(showEditJob.WorkTypeID, editJobItems[i].Name, editJobItems[i].Id, true, true);
									}
								}
							}
							catch (Exception e)
							{
								Logging.Error(className, "JobDataEdit", string.Empty, e);
							}

							// The new option data is assigned even if the last_input updates above
							// threw, because that exception is only logged.
							workItem.OptionItemData = showEditJob.OptionItemData;
						}

						workItem.Notes = showEditJob.Notes;
					}
				}

				// This block runs whether the dialog returned OK or not, so a cancelled dialog
				// with save set still rewrites the file with the unchanged values.
				lock(FileOperation.Instance.Processor.PCFolderRootSync)
				{
					if (save)
					{
						DictationXML dictationXML = new DictationXML(workItem.FilePath, workItem.ObjectKind);
						// The XML is locked around load and save; if loading fails, nothing is
						// written but the lock is still released.
						dictationXML.Lock();
						if (dictationXML.LoadFromManageFile())
						{
							dictationXML.AuthorID = workItem.AuthorID;
							dictationXML.WorkTypeID = workItem.WorkTypeID;
							dictationXML.OptionItemData = workItem.OptionItemData;
							dictationXML.Notes = workItem.Notes;
							dictationXML.FileName = workItem.FileName;
							dictationXML.PriorityStatus = workItem.PriorityStatus;
							dictationXML.PriorityLevel = workItem.PriorityLevel;
							dictationXML.IsLocked = workItem.IsLocked;
							dictationXML.ValidateDictationXML("JobDataEdit");
							dictationXML.Save(workItem);
						}
						dictationXML.Unlock();
					}
				}

				// SUCCESS also covers a cancelled dialog; only an exception leaves
				// UNEXPECTED_ERROR.
				result = ResultCode.SUCCESS;
			}
			catch(Exception e)
			{
				Logging.Error(className, "JobDataEdit", string.Empty, e);
			}
			return result;
		}

		/// <summary>
		/// Copies job data from origItem onto workItem's file and management XML via
		/// UpdateDictationInfo and returns that call's result.
		/// </summary>
		protected  ResultCode CopyJobData(WorkItemProperties workItem, WorkItemProperties origItem, StyleType styleType, string deviceDrive)
		{
			if (workItem == null)
				return ResultCode.INVALID_ARGUMENT;

			ResultCode result = ResultCode.UNEXPECTED_ERROR;
			DssHeaderResult headerResult = DssHeaderResult.SUCCESS;
			try
			{
				DictationXML dictationXML = new DictationXML(workItem.FilePath, workItem.ObjectKind);
				dictationXML.Lock();
				dictationXML.LoadFromManageFile();
				bool originalOperation = false;
				bool unchecked_t = false;

				try
				{
					// When both items are locked, the target file's read-only attribute and header
					// attribute flags are cleared first so the copy can overwrite it; a failure
					// here is logged and the copy is still tried.
					if (workItem.IsLocked && origItem.IsLocked)
					{
						FileAttributes attrib = File.GetAttributes(workItem.FilePath);
						attrib &= ~FileAttributes.ReadOnly;		// 上書きする本体がRead-Onlyだったら、ここで一旦、解除しておく
						File.SetAttributes(workItem.FilePath, attrib);
						DssHeaderControl.GetHeaderControl(workItem.FilePath, false).AttributeFlag = default(DssAttributeFlag);
						workItem.IsLocked = false;
					}
				}
				catch (Exception e)
				{
					Logging.Error(className, "CopyJobData", string.Empty, e);
				}

				// originalOperation, unchecked_t and headerResult are received but not used.
				result = FileOperation.Instance.Processor.UpdateDictationInfo(origItem, workItem, dictationXML, out originalOperation, out unchecked_t, true, out headerResult);
				dictationXML.Unlock();
			}
			catch(Exception e)
			{
				Logging.Error(className, "CopyJobData", string.Empty, e);
			}
			return result;
		}

		/// <summary>
		/// Converts one item into its folder's auto-conversion format, asking for a decrypt
		/// password and overwrite or rename choices as needed, then updates the folder's item list
		/// and optionally deletes the source.
		/// </summary>
		protected ResultCode ConvertItem(out WorkItemProperties newItem, Folder folder, WorkItemProperties workItem, string password, bool autoRename, bool deleteOrigin, FileCopyAutoConvert.ProgressCallback callback, bool bUseTempFolder, bool bOverwrite)
		{
			newItem = null;
			if (folder == null || workItem == null)
				return ResultCode.INVALID_ARGUMENT;

			FolderReference folderRef = null;
			ResultCode result = ResultCode.UNEXPECTED_ERROR;
			FileOperation.Instance.Processor.GetPCFolderReference(out folderRef, folder, false);
			// Conversion needs the folder to have an enabled rule with a concrete target format;
			// anything else returns AUTO_CONVERT_INVALID_RULE before any dialog.
			if (folderRef == null || folderRef.AutoConversion == null || !folderRef.AutoConversion.Enabled || folderRef.AutoConversion.Format == AudioFormat.NotSpecified)
				return ResultCode.AUTO_CONVERT_INVALID_RULE;

			// The source format is taken from the item's stored format and quality so it can be
			// compared to the target format below.
			AUDIOFORMAT srcFormat = new AUDIOFORMAT((byte)workItem.FileFormat, (byte)workItem.QualityDetail.Quality, 0, (ushort)workItem.QualityDetail.Channels, (uint)workItem.QualityDetail.SamplesPerSec, (uint)workItem.QualityDetail.BitsPerSec, (ushort)workItem.QualityDetail.BitsPerSample);

			try
			{
				// 暗号化ファイルの場合は、パスワードの確認をする
				if (workItem.IsEncrypted)
				{
					// With no password given, the processor's default decrypt password is tried
					// first.
					if (String.IsNullOrEmpty(password))
					{
						// パスワード取得
						FileOperation.Instance.Processor.GetDefaultDecryptPassword(workItem, out password);
					}
					// 復号化テスト
					bool isCancel = false;
					// The password is retested after each dialog entry until decryption succeeds;
					// each failure shows an error, and only Cancel in the dialog leaves the loop
					// without success.
					DssHeaderResult testResult = DssCryptMulti.DecryptTest(workItem.FilePath, password, false);
					while (testResult != DssHeaderResult.SUCCESS)
					{
						// パスワード入力ダイアログ表示
						DecryptDialog dialog = new DecryptDialog();
						dialog.FileName = workItem.FileName;
						// Cancel here ends the whole operation with VALIDATE_CANCEL_ALL.
						if(ProgressWindow.ShowForm(dialog) == DialogResult.Cancel)
						{
							// ユーザーキャンセル
							isCancel = true;
							break;
						}
						password = dialog.inputPassword;
						testResult = DssCryptMulti.DecryptTest(workItem.FilePath, password, false);
						if ( testResult != DssHeaderResult.SUCCESS )
						{
							// 復号化失敗です。
							ProgressWindow.ShowMessageBox(String.Format(Glossary.GetString(2944), workItem.FileName), Glossary.GetStringTrimAccesskey(1071), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
						}
					}
					if (isCancel)
						return ResultCode.VALIDATE_CANCEL_ALL;
				}

				FileCopyAutoConvert cmd = new FileCopyAutoConvert(folderRef, workItem);
				cmd.UpdateProgress			= callback;
				cmd.AutoRename				= autoRename;
				// The same password decrypts the source and encrypts the output; unencrypted items
				// get empty passwords.
				cmd.DecryptPassword			= workItem.IsEncrypted ? password : string.Empty;
				cmd.EncryptPassword			= workItem.IsEncrypted ? password : string.Empty;
				// Example: if the temp folder is used and the rule's target type equals the item's
				// own file format, the output name would collide with the source, so a rename is
				// forced.
				if (bUseTempFolder && ((byte)AudioFormatTable.IdToType(folderRef.AutoConversion.Format) == (byte)workItem.FileFormat))		// 変換先フォーマットと元ファイルのフォーマットが同一の場合、強制リネームを発生させる
					cmd.ForceRename = true;
				string outputPath = cmd.OutputPath;

				bool bContinue = true;
				// The user is asked when the output exists and overwriting is not allowed, or when
				// a rename is forced but auto-rename is off.
				if ((!bOverwrite && File.Exists(outputPath)) || (cmd.ForceRename && !autoRename))
				{
					string title = string.Empty;
					// The dialog title depends on the command type; export, upload and unlisted
					// commands keep an empty title.
					switch (this.CommandType)
					{
						case AsyncCommand.PasteFile:
						case AsyncCommand.FileDrop:
							title = Glossary.GetString(1302);
							break;
						case AsyncCommand.ImportFile:
							title = Glossary.GetString(1304);
							break;
						case AsyncCommand.DownloadFromDevice:
						case AsyncCommand.DownloadFilesFromDevice:
						case AsyncCommand.AutoDownloadFromDevice:
						case AsyncCommand.WCSDownload:
							title = Glossary.GetString(1298);
							break;
						case AsyncCommand.ExportDictationFile:
						case AsyncCommand.ExportDocumentFile:
						case AsyncCommand.UploadToDevice:
							break;
					}

					DialogResult dialogResult = ProgressWindow.ShowMessageBox(string.Format(Glossary.GetString(1333), Path.GetFileName(outputPath)),
						title, MessageBoxButtons.YesNo, MessageBoxIcon.Question);
					// No switches to auto-rename and rereads the output path; Yes keeps the
					// existing path and overwrites.
					if (dialogResult == DialogResult.No)
					{
						cmd.AutoRename = true;
						outputPath = cmd.OutputPath;
					}
					else if (dialogResult == DialogResult.Cancel)
					{
						bContinue = false;
					}
				}
				if (bContinue)
				{
					WorkItemProperties outWorkItem = null;
					// When the source already has the target format id, the command is flagged so
					// it does not re-encode the audio.
					AudioFormat newFmt = AudioFormatTable.FormatToId(srcFormat);
					if ( newFmt == folderRef.AutoConversion.Format )
					{
						cmd.SetSameFormatFlg();
					}
					// On success, outWorkItem is the existing item that the output replaced, if
					// any.
					result = cmd.Execute(true, out newItem, out outWorkItem);
					if (result == ResultCode.SUCCESS)
					{
						FileOperation.Instance.Processor.OperationLog.ItemConverted(workItem, newItem.FileName);
						// Under the folder's item lock, the replaced item is removed before the
						// new one is added, so the list never holds both.
						lock (folder.workItemSync)
						{
							if (outWorkItem != null)
							{
								folder.DeleteItem(outWorkItem, Folder.EventType.Innner);
							}
							folder.AddItem(newItem, Folder.EventType.Innner);
						}

						// The source is dropped from the folder list only if deleting its file set
						// succeeded.
						if (deleteOrigin && FileOperationUtilities.DeleteItemFileSet(workItem) == ResultCode.SUCCESS)
						{
							FileOperation.Instance.Processor.OperationLog.ItemDeleted(workItem);
							lock (folder.workItemSync)
							{
								folder.DeleteItem(workItem, Folder.EventType.Innner);
							}
						}
					}
				}
				else
				{
					// ユーザーキャンセル
					result = ResultCode.SUCCESS;
				}
			}
			catch (Exception e)
			{
				Logging.Error(className, "ConvertItem", string.Empty, e);
			}
			return result;
		}

		/// <summary>
		/// Renames targetItem by a rename format built from orgItem's name; if the name is taken,
		/// it either picks a free sequential name or overwrites, and on success it replaces
		/// targetItem through the ref parameter.
		/// </summary>
		protected ResultCode CustomRenameItem(ref WorkItemProperties targetItem, WorkItemProperties orgItem, bool autoRename, ArrayList renameFormat, uint renameFormatSeparator)
		{
			if (targetItem == null || orgItem == null || renameFormat == null)
				return ResultCode.INVALID_ARGUMENT;

			ResultCode result = ResultCode.UNEXPECTED_ERROR;
			try
			{
				FolderReference folderRef = new FolderReference(targetItem.FolderPath, FolderType.SubFolder);
				// A temporary copy carries orgItem's file name so the rename format is applied to
				// the original name without changing targetItem.
				WorkItemProperties temp = new WorkItemProperties(targetItem);
				temp.FileName = orgItem.FileName;
				FileCopyAutoConvert cmd = new FileCopyAutoConvert(folderRef, temp);
				cmd.RenameFormat = renameFormat;
				cmd.RenameFormatSeparator = renameFormatSeparator;
				string outputPath = cmd.OutputPath;

				bool bContinue = true;
				// If the formatted name equals the current name ignoring case, there is nothing to
				// rename and the method returns SUCCESS.
				if (Path.GetFileName(outputPath).ToLower() == targetItem.FileName.ToLower())
					bContinue = false;
				else if (File.Exists(outputPath))
				{
					// 上書きかリネームの選択ダイアログ表示
					bool selectResult = false;
					// autoRename skips the dialog and always takes the sequential-rename path.
					if (autoRename)
						selectResult = true;
					else
					{
						PromptFileRenameOverwite dialog = new PromptFileRenameOverwite(Path.GetFileName(outputPath));
						ProgressWindow.ShowForm(dialog);
						// Rename takes the sequential path, Overwrite keeps outputPath, and any
						// other choice stops with SUCCESS.
						if (dialog.SelectedAction == PromptFileRenameOverwite.SelectAction.ActionRename)
							selectResult = true;
						else if (dialog.SelectedAction != PromptFileRenameOverwite.SelectAction.ActionOverwrite)
							bContinue = false;
					}

					// リネームが選択された場合、連番付きの空いているファイル名を探す
					if (selectResult)
					{
						try
						{
							string fileName = Path.GetFileName(outputPath);
							// Tries suffix numbers 1 through 9998 and takes the first candidate
							// that does not exist, or one that matches the item's own path.
							for (int i = 1; i < 9999; i++)
							{
								string newFileName = FilenameGenerater.CreateSequentialFormatName(fileName, i);
								string newPath = Path.Combine(targetItem.FolderPath, newFileName);
								// A candidate equal to the item's own path ignoring case is its
								// own file, not a conflict.
								if (newPath.ToLower() == targetItem.FilePath.ToLower())
								{
									// An exact match means the item already has this name, so
									// nothing is done; a case-only difference is kept so the
									// rename changes only letter case.
									if (newPath == targetItem.FilePath)
									{
										bContinue = false;
										break;
									}
									else
									{
										cmd.RenameFormat = null;
										cmd.NewName = newFileName;
										outputPath = cmd.OutputPath;
										break;
									}
								}
								else if (!File.Exists(newPath))
								{
									// The rename format is dropped so NewName alone decides the
									// output file name.
									cmd.RenameFormat = null;
									cmd.NewName = newFileName;
									outputPath = cmd.OutputPath;
									break;
								}
							}
						}
						catch (Exception e)
						{
							Logging.Error(className, "CustomRenameItem", string.Empty, e);
						}
					}
				}

				if (bContinue)
				{
					WorkItemProperties newItem = null;
					WorkItemProperties outWorkItem = null;
					// A new command is built on the real item, not the temporary copy, so the
					// actual file is renamed to the chosen name.
					cmd = new  FileCopyAutoConvert(folderRef, targetItem);
					cmd.NewName = Path.GetFileName(outputPath);
					// False selects renaming without conversion, in contrast to the true passed in
					// ConvertItem.
					result = cmd.Execute(false, out newItem, out outWorkItem);
					if (result == ResultCode.SUCCESS)
					{
						FileOperation.Instance.Processor.OperationLog.ItemRenamed(targetItem, newItem.FileName);
						// An overwritten item is removed from its folder's list so it does not
						// stay beside the renamed one.
						if (outWorkItem != null)
						{
							Folder outFolder = FileOperation.Instance.Processor.GetFolder(targetItem.FolderPath);
							if (outFolder != null)
							{
								lock (outFolder.workItemSync)
								{
									outFolder.DeleteItem(outWorkItem, Folder.EventType.Innner);
								}
							}
						}
						targetItem = newItem;
					}
				}
				else
					result = ResultCode.SUCCESS;
			}
			catch (Exception e)
			{
				Logging.Error(className, "CustomRenameItem", string.Empty, e);
			}

			return result;
		}

		protected ResultCode ChangeDictationProcessStatus(WorkItemProperties targetItem, DictationProcess process, DictationStatus status, bool history, bool saveManageInfo)
		{
			return FileOperationUtilities.ChangeDictationProcessStatus(targetItem, process, status, history, saveManageInfo);
		}

		/// <summary>
		/// 音声認識処理：進捗状態と進捗管理情報を変更する.
		/// </summary>
		/// <param name="targetItem"></param>
		/// <param name="process"></param>
		/// <param name="status"></param>
		/// <param name="history"></param>
		/// <param name="saveManageInfo"></param>
		/// <returns></returns>
		protected ResultCode ChangeDictationProcessStatus_ForDNS(WorkItemProperties targetItem, DictationProcess process, DictationStatus status, bool history, bool saveManageInfo)
		{
			return FileOperationUtilities.ChangeDictationProcessStatus_ForDNS_BKVR(targetItem, process, status, history, saveManageInfo);
		}

        /// <summary>
        /// 音声認識処理：自動音声認識済みフラグを変更する.
        /// </summary>
        /// <param name="targetItem"></param>
        /// <param name="isdone"></param>
        /// <param name="history"></param>
        /// <param name="saveManageInfo"></param>
        /// <returns></returns>
        protected ResultCode ChangeVoiceRecognitionDoneStatus(WorkItemProperties targetItem, bool isdone, bool history, bool saveManageInfo)
        {
            return FileOperationUtilities.ChangeVoiceRecognitionDoneStatus(targetItem, isdone, history, saveManageInfo);
        }

		/// <summary>
		/// Shows the encryption password dialog for one file and returns true with the password and
		/// format only if the user pressed OK; otherwise the outputs stay empty and None.
		/// </summary>
		protected bool FileCopyAutoConvert_DisplayEncryptDialog(out string passward, out EncryptionFormatType encryptFormat, string name, DssFileFormat fileFormat)
		{
			passward = string.Empty;
			encryptFormat = EncryptionFormatType.None;
			bool result = false;
			EncryptionPasswordDialog dialog = null;
			// DSS Pro files get the Pro variant of the password dialog.
			if (fileFormat == DssFileFormat.DSS_PRO)
			{
				dialog = new EncryptionProPasswordDialog ();
			}
			else
			{
				dialog = new EncryptionPasswordDialog ();
			}
			dialog.FileName = name;

			if (ProgressWindow.ShowForm(dialog) == DialogResult.OK)
			{
				result = true;
				passward = dialog.Password;
				encryptFormat = (EncryptionFormatType)dialog.EncryptionFormat;
			}
			return result;
		}

		/// <summary>
		/// Pushes progress to the window, or, if the user pressed cancel in the window, stops
		/// updating and turns that press into the cancel signal and endProgress.
		/// </summary>
		protected void SetProgress(int progress, string from, string to = null, long remain = 0)
		{
			if (showProgress != null)
			{
				// After a cancel, later calls set endProgress and signal cancel again, which is
				// harmless because the event is manual-reset.
				if (!showProgress.Cancel)
				{
					showProgress.Progress = progress;
					showProgress.From = from;
					showProgress.To = to;
					showProgress.Remain = remain;
					showProgress.UpdateWindow();
				}
				else
				{
					endProgress = true;
					Cancele();
				}
			}
		}
		/// <summary>
		/// Setting endProgress first stops the wait thread, so a window not yet shown never
		/// appears.
		/// </summary>
		protected void EndProgress()
		{
			endProgress = true;
			if (showProgress != null)
			{
				if (showProgress.Visible)
				{
					showProgress.UpdateWindow();
					// A visible window gets a final repaint and a short pause so its last state
					// can be seen before it is hidden.
					Thread.Sleep(CHECK_STATE_INTERVAL);
				}
				showProgress.Visible = false;
			}
		}
		/// <summary>
		/// Reopens progress after EndProgress or a user cancel by clearing the window's cancel flag
		/// and progress and starting a new wait thread if the old one has exited.
		/// </summary>
		protected void RestartProgress()
		{
			if (endProgress && showProgress != null)
			{
				showProgress.Cancel = false;
				showProgress.Progress = 0;
				endProgress = false;
				if (myProgressWaitThread == null)
				{
					// The delay is still measured from the original StartedTime, so after a
					// restart past the delay the window appears at the first poll.
					myProgressWaitThread = new Thread(new ThreadStart(ProgressWaitThread));
					myProgressWaitThread.Name = "CommandProc - ProgressWaitThread";
					myProgressWaitThread.Start();
				}
			}
		}
		/// <summary>
		/// Lists a failed item with its code, making the list on the first failure.
		/// </summary>
		protected static void AddErrorItem(ref System.Collections.Generic.List<ERROR_WORKITEM> errorItems, WorkItemProperties item, ResultCode code)
		{
			if (errorItems == null)
			{
				errorItems = new System.Collections.Generic.List<ERROR_WORKITEM>();
			}
			errorItems.Add(new ERROR_WORKITEM() { code = code, item = item, strFolderName = string.Empty });
		}
		/// <summary>
		/// 一つのコマンド実行が終了した後に行う後処理
		/// </summary>
		/// <param name="commandObject">実行中コマンド一覧から取り除くコマンド</param>
		protected void AfterProcess(object commandObject)
		{
			// Must run once at the end of each run; clearing myCommandThread here lets Start
			// accept this command object again.
			Logging.Debug(className, "AfterProcess", Logging.Args(commandObject));
			lock(FileOperation.Instance.Processor.workingCommandSync)
			{
				try
				{
					// Removal happens under the working-command lock so it doesn't race other
					// changes to that list.
					FileOperation.Instance.Processor.workingCommand.Remove(commandObject);
					myCommandThread = null;
				}
				catch (Exception e)
				{
					Logging.Error(className, "AfterProcess", e.Message);
				}
				finally
				{
					// The adaptation-export event is set in finally, so its waiter is released
					// even if the removal above throws.
					if (fileOperation.WaitForAdaptationExport != null)
					{
						fileOperation.WaitForAdaptationExport.Set();
					}
				}
			}

			// The window is hidden, disposed and cleared, so later SetProgress and EndProgress
			// calls do nothing until a new Start creates another.
			if (showProgress != null)
			{
				showProgress.Visible = false;
				showProgress.Dispose();
				showProgress = null;
			}
		}
		#endregion
	}
}
