/*
 * Copies the work item of one dictation into a destination folder as WAV, writes a log for it into
 * the AdaptationForwarded folder, and then deletes the source item set without using the recycle
 * box. ThreadFunc runs the job on the command's worker thread while holding the PC folder root
 * lock. The copy reports progress through FileCopyProgress, which updates counters shared with
 * UpdateProgressNotify through Interlocked, and that method turns them into a percentage for
 * SetProgress. Every path through ThreadFunc ends in AfterProcess, and only a run that is not
 * aborted reports a completion result.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FileOperationLib.CommandParams;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.GUIResourceLib;

using OptionManagement;

namespace DSS.FileOperationLib.CommandProc
{
	/// <summary>
	/// アダプテーションデータ送信処理
	/// </summary>
	internal sealed class ExportAdaptationDataCommand : CommandBase
	{
		private const string className = "ExportAdaptationDataCommand";

		// variables for progress report.
		private long currentItem;
		/// <summary>
		/// progresMax is the item count times 100. progresCurrent is currentItem times 100 plus the
		/// current file's copy percentage, so with one item copied to 40%, progresCurrent is 40
		/// against a maximum of 100.
		/// </summary>
		private long progresMax;
		private long progresCurrent;
		private string fileName = "";

		// コンストラクタ
		internal ExportAdaptationDataCommand(DateTime started)
			: base(AsyncCommand.ExportAdaptationData, started, new TimeSpan(0, 0, 0, 1, 0))
		{
			Logging.Debug(className,
				"Constructor", Logging.Args(started));
		}

		/// <summary>コンストラクタ</summary>
		/// <param name="started">処理開始時刻</param>
		/// <param name="command">複合コマンドの場合の派生コマンド</param>
		internal ExportAdaptationDataCommand(DateTime started, AsyncCommand command)
			: base(command, started, new TimeSpan(0, 0, 0, 1, 0))
		{
			Logging.Debug(className,
				"Constructor", Logging.Args(started, command));
		}

		/// <summary>進捗状態を非同期に通知する</summary>
		public override sealed void UpdateProgressNotify()
		{
			long progres = 0;
			long max = Interlocked.Read(ref this.progresMax);
			long current = Interlocked.Read(ref this.progresCurrent);
			// Until ThreadFunc sets the maximum it is 0, and this guard keeps the division from
			// running, so 0% is reported; with current 150 and max 200 the result is 75.
			if (0 < max)
			{
				progres = (long)((double)current / (double)max * 100.0);
			}

			base.SetProgress((int)progres, this.fileName);
		}

		/// <summary>処理目的スレッドの実行関数の挿げ替え用関数</summary>
		/// <param name="param">処理目的パラメータ</param>
		public override sealed void ThreadFunc(object param)
		{
			// Only an unnamed thread is renamed, so a name the caller has already set is kept.
			if (System.Threading.Thread.CurrentThread.Name == null)
			{	// entrance point of the thread.
				System.Threading.Thread.CurrentThread.Name = className;
			}
			Logging.Info(className,
				"ThreadFunc", Logging.Args(param));

			ExportAdaptationDataParam p = param as ExportAdaptationDataParam;
			bool isCanceled = false;
			bool isAborted = false;
			ResultCode ret = 0;
			List<ERROR_WORKITEM> failures = null;

			// When the parameter is invalid, progress is closed and AfterProcess is called without
			// sending any completion notification.
			if (p == null || p.SourceDictationRef == null || p.DestFolderPath == null)
			{
				Logging.Warn(className,
					"ThreadFunc", ((ResultCode)(-99998)).ToString());

				EndProgress();
				AfterProcess(this);
				return;
			}

			// This flag aims describing that note is showed or not.
			bool ngToDeliver = false;

			// The lock stays held for the whole job, including the copy and any retry dialogs
			// shown below.
			lock (FileOperation.Instance.Processor.PCFolderRootSync)
			{
				// If either lookup of the Adaptation folder fails, control jumps to L2, where
				// completion is still reported because the failure list is empty.
				if (FileOperation.Instance.Processor.GetFolderFromType(FolderType.Adaptation) == null)
				{
					Logging.Error(className,
					   "MoveAdaptationData", string.Format("AdaptationDataフォルダが取得できなかった"));

					goto L2;
				}

				FolderReference adaptFolderRef = null;
				FileOperation.Instance.GetFolder(out adaptFolderRef, FolderType.Adaptation);

				if (adaptFolderRef == null)
				{
					Logging.Error(className,
					   "MoveAdaptationData", string.Format("adaptFolderRefが取得できなかった"));

					goto L2;
				}

				// Creating source list
				List<WorkItemProperties> workItems = new List<WorkItemProperties>();
				// The cached folder is found from the directory part of the dictation's file path,
				// because the item's properties are looked up in that folder's cache.
				Folder parentFolder = FileOperation.Instance.Processor.GetFolderFromPath(Path.GetDirectoryName(p.SourceDictationRef.FilePath));
				if (parentFolder == null || parentFolder.WorkItems == null)
				{
					goto L2;
				}

				WorkItemProperties source = FileOperationProcessor.GetWorkItemPropertiesFromCache(
					parentFolder, p.SourceDictationRef.FilePath);
				if (source != null)
				{
					workItems.Add(source);
				}

				// The list holds at most the single source item, so an empty list means the
				// dictation was not in the cache.
				if (workItems.Count == 0)
				{
					Logging.Error(className,
						"ThreadFunc", ((ResultCode)(-99996)).ToString());
					goto L2;
				}

				Interlocked.Exchange(ref this.progresMax, workItems.Count * 100);

				foreach (WorkItemProperties source2 in workItems)
				{
					// Abort and cancel are checked before each item; a break leaves the item
					// uncopied and untouched.
					isAborted = this.IsAborted();
					isCanceled = this.IsCanceled();
					if (isAborted || isCanceled)
					{
						break;
					}

					Folder sourceFolder = FileOperation.Instance.Processor.GetFolderFromPath(source2.FolderPath);
					if (sourceFolder == null || sourceFolder.WorkItems == null)
					{
						Logging.Error(className,
							"ThreadFunc", "Get source folder:" + Logging.Str(source2.FolderPath));
						continue;
					}

					// Folder watching is suspended while this command copies and deletes in the
					// source folder, and it is resumed at the end of the item's pass.
					sourceFolder.SuspendWatch();

					FileCopyAutoConvert copyParam = new FileCopyAutoConvert(
						new FolderReference(p.DestFolderPath, FolderType.Unknown), source2);
					copyParam.UpdateProgress = this.FileCopyProgress;
					copyParam.EncryptPassword = null;
					copyParam.ConvertFormat = AudioFormat.WAV; // local saving as wav logic
					copyParam.IsImportExportProcess = false;
					copyParam.AutoRename = true;

					string strDestPath = copyParam.OutputPath;

					this.fileName = source2.FileName;

					// The first notification shows the new file name before any copy progress
					// comes in.
					this.UpdateProgressNotify();

					WorkItemProperties mainMediaFile = null;
					WorkItemProperties originalMediaFile = null;

					//Copy to adaptation data folder
					ret = copyParam.Execute(true, out mainMediaFile, out originalMediaFile);
					isAborted = this.IsAborted();
					isCanceled = this.IsCanceled();

					if (ret == 0)
					{
						Logging.Info(className,
						   "MoveAdaptationData", "フォルダ移動 - 成功");

						//Copy to adaptationbackup folder
						Folder adaptBackupFolder = FileOperation.Instance.Processor.GetFolderFromType(FolderType.AdaptationForwarded);
						// Without a usable AdaptationForwarded folder the item is skipped, and the
						// copied source is not deleted.
						if (adaptBackupFolder == null || string.IsNullOrEmpty(adaptBackupFolder.TargetPath))
						{
							Logging.Warn(className, "MoveAdaptationData",
										 "AdaptationForwardedフォルダが取得できなかった");
							continue;
						}


						LogXML logXML = new LogXML();
						bool bRet = false;
						bool useShare = false;
						// The first save passes useShare false. Each time the user chooses Retry,
						// the save is tried again with useShare true. Cancel leaves the loop with
						// the log unsaved, and the source is still deleted after that.
						do
						{
							// Export log.
							bRet = logXML.Save(adaptBackupFolder.TargetPath, mainMediaFile, useShare);
							if (bRet == false)
							{
								// Progress is ended only once, before the first error dialog, and
								// ngToDeliver records this so that progress can be restarted after
								// the loop.
								if (ngToDeliver == false)
								{
									// Notice to raise reliability.
									this.EndProgress();
									ngToDeliver = true;
								}

								// notice to retry log transportation.
								if (MessageBox.Show(this.GetParentForm(),
										Glossary.GetString(4287),
										Glossary.GetString(1038),
										MessageBoxButtons.RetryCancel,
										MessageBoxIcon.Error) == DialogResult.Cancel)
								{
									break;
								}
								
								useShare = true;
							}
						} while (bRet == false);

						if (ngToDeliver == true)
						{
							this.RestartProgress();
							ngToDeliver = false;
						}

						//Delete flow (AD data things been deleted wihtout moving to trash folder)
						lock (sourceFolder.workItemSync)
						{
							//Delete Original
							ret = FileOperationUtilities.DeleteItemFileSet(source2);

							//If Deletion success, remove file from cache.
							if (ret == ResultCode.RESULT_SUCCESS)
							{
								// The item is removed from the folder cache only when the files
								// were actually deleted.
								sourceFolder.DeleteItem(source2, Folder.EventType.Innner);
							}
						}
					}
					else
					{
						// The list is created on the first failure; any entry makes the final
						// result COPY_FINISHED_WITH_ERROR.
						if (failures == null)
						{
							failures = new List<ERROR_WORKITEM>();
						}
						ERROR_WORKITEM failed;
						failed.code = ret;
						failed.item = source2;
						failed.strFolderName = string.Empty;
						failures.Add(failed);
					}

					sourceFolder.ResumeWatch();

					// Moving to the next item makes FileCopyProgress start from the next block of
					// 100.
					Interlocked.Increment(ref this.currentItem);

					//アダプテーションデータ送信中は、プログレスを１回表示する。
					if (ngToDeliver == false)
					{
						this.UpdateProgressNotify();
					}
				}

				isAborted = this.IsAborted();
				if (isAborted)
				{
					goto L2;
				}

				isCanceled = this.IsCanceled();

			}
		L2:
			if (!isAborted)
			{
				// Notice that all WorkItems is updated.
				FileOperation.Instance.Processor.NotifyAllWorkItems();

				if (ngToDeliver == false)
				{
					EndProgress();
				}

				// tell the result of async command asynchronously.
				if (failures != null && 0 < failures.Count)
				{
					FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(base.CommandType, ResultCode.COPY_FINISHED_WITH_ERROR, failures);
				}
				else
				{
					FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(base.CommandType, ResultCode.RESULT_SUCCESS, failures);
				}
			}

			base.AfterProcess(this);
		}

		// Get MainForm for showing messageBox once.
		private Form GetParentForm()
		{
			// The main form is the open form whose text equals the process's main window title. If
			// none matches, null is returned and the dialog is shown without that owner.
			using (Process currentProc = Process.GetCurrentProcess())
			{
				FormCollection forms = Application.OpenForms;

				// Extract MainForm
				foreach (Form form in forms)
				{
					if (form.Text == currentProc.MainWindowTitle)
					{
						return form;
					}
				}
			}
			return null;
		}

		/// <summary>コピーのプログレス表示用コールバック用</summary>
		/// <returns>ファイルコピーを中断させたい場合にはtrue</returns>
		internal bool FileCopyProgress(int progress)
		{
			// The overall position is the finished items times 100 plus this file's percentage:
			// with item 0 at 57%, prog is 57. Only a change triggers a notification, and returning
			// true asks the copy to stop on abort or cancel.
			long current = Interlocked.Read(ref this.currentItem);
			long saved = Interlocked.Read(ref this.progresCurrent);
			long prog = current * 100 + progress;
			if (saved != prog)
			{
				Interlocked.Exchange(ref this.progresCurrent, prog);
				this.UpdateProgressNotify();
			}

			// judge whether do not cancel or abort.
			if (this.IsAborted() || this.IsCanceled())
			{
				return true;
			}
			return false;
		}
	}
}
