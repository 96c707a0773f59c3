/*
 * Exports the selected dictation and document work items from a source folder into a destination
 * folder, converting audio to WAV, and can then delete the originals or move them to the recycle
 * box. ThreadFunc gathers the items while holding the PC folder root lock; dictations first pass
 * validation and have their status changed, while documents are taken straight from the folder
 * cache. Each item is then copied with FileCopyAutoConvert, with a prompt before overwriting, and
 * its original is handled according to the parameter flags. FileCopyProgress and
 * UpdateProgressNotify share progress counters through Interlocked. At the end, the removed paths
 * are reported through NotifyChangeCompleted, even after an abort, and the result is then reported
 * unless the run was aborted.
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
	/// プログレス表示でファイルコピーし、変換実行する処理
	/// </summary>
	internal sealed class ExportFileCommand : CommandBase
	{
		private const string className = "ExportFileCommand";

		private long currentItem;
		/// <summary>
		/// Progress uses the same scale: the maximum is the item count times 100, and the current
		/// value is the finished items times 100 plus the running file's copy percentage.
		/// </summary>
		private long progresMax;
		private long progresCurrent;
		private string fileName = string.Empty;

		/// <summary>コンストラクタ</summary>
		/// <param name="started">処理開始時刻</param>
		internal ExportFileCommand(DateTime started)
			: base(AsyncCommand.ExportDictationFile, started, new TimeSpan(0, 0, 0, 1, 0))
		{
			Logging.Debug(className,
				"Constructor", Logging.Args(started));
		}

		/// <summary>コンストラクタ</summary>
		/// <param name="started">処理開始時刻</param>
		/// <param name="command">複合コマンドの場合の派生コマンド</param>
		internal ExportFileCommand(DateTime started, AsyncCommand command)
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
			// The guard keeps the division from running while the maximum is still 0; with current
			// 250 and max 400, 62% is reported.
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
			if (System.Threading.Thread.CurrentThread.Name == null)
			{	// entrance point of the thread.
				System.Threading.Thread.CurrentThread.Name = className;
			}
			Logging.Info(className,
				"ThreadFunc", Logging.Args(param));

			ExportFileParam p = param as ExportFileParam;
			bool isCanceled = false;
			bool isAborted = false;
			ResultCode ret = 0;
			List<ERROR_WORKITEM> failures = null;

			// Either list may be null, but not both; without a source folder, a destination, or
			// any list, the command ends with no completion result.
			if (p == null
			|| p.SourceFolder == null
			|| (p.SourceDictationList == null && p.SourceDocumentList == null)
			|| p.DestFolder == null)
			{
				Logging.Warn(className,
					"ThreadFunc", ((ResultCode)(-99998)).ToString());

				EndProgress();
				AfterProcess(this);
				return;
			}

			// Paths removed from their source folder are collected here and reported once, after
			// the lock has been released.
			List<ChangedFile> deletedItems = new List<ChangedFile>();
			lock (FileOperation.Instance.Processor.PCFolderRootSync)
			{
				List<WorkItemProperties> workItems = new List<WorkItemProperties>();
				ModuleType type = FileOperation.Instance.Processor.MyModuleType;
				if (p.SourceDictationList != null)
				{
					foreach (DictationReference refDict in p.SourceDictationList)
					{
						Folder sourceFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(
							p.SourceFolder, refDict.FilePath);
						if (sourceFolder != null
						&&  sourceFolder.WorkItems != null)
						{
							WorkItemProperties source = FileOperationProcessor.GetWorkItemPropertiesFromCache(
								sourceFolder, refDict.FilePath);
							if (source != null)
							{
								WorkItemProperties judge;
								// RESULT_NONE_ASSIGNED drops the item silently and any other
								// nonzero code records it as a failure. Only a code of 0 applies
								// the validated process and status and puts the validated
								// properties, judge, on the list in place of the cached ones.
								ResultCode eJudge = this.IsValidateExecuteWorkItemProperties(
									source, out judge, p.SourceFolder, MainCommand.Export, type);
								if (eJudge != ResultCode.RESULT_NONE_ASSIGNED)
								{
									if (eJudge != 0)
									{
										AddErrorItem(ref failures, source, eJudge);
									}
									else
									{

										if (refDict != null && judge != null)
										{
											CommandSpecification spec = null;
											FileOperation.Instance.Processor.ChangeDictationProcessStatus(refDict,
												judge.DictationProcess, judge.DictationStatus, out spec);
										}
										source = judge;
										workItems.Add(source);
									}
								}
							}
						}
					}
				}

				if (p.SourceDocumentList != null)
				{
					foreach (DocumentReference refDoc in p.SourceDocumentList)
					{
						Folder sourceFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(
							p.SourceFolder, refDoc.FilePath);
						if (sourceFolder != null
						&&  sourceFolder.WorkItems != null)
						{
							// Documents are taken from the cache without the validation that
							// dictations go through.
							WorkItemProperties source = FileOperationProcessor.GetWorkItemPropertiesFromCache(
								sourceFolder, refDoc.FilePath);
							if (source != null)
							{
								workItems.Add(source);
							}
						}
					}
				}

				// With nothing to export, control jumps to N_Exit, which reports an empty deletion
				// list and a successful result.
				if (workItems.Count == 0)
				{
					Logging.Error(className,
						"ThreadFunc", ((ResultCode)(-99996)).ToString());
					goto N_Exit;
				}

				Interlocked.Exchange(ref this.progresMax, workItems.Count * 100);

				foreach (WorkItemProperties source in workItems)
				{
					isAborted = this.IsAborted();
					isCanceled = this.IsCanceled();
					if (isAborted || isCanceled)
					{
						break;
					}

					// The folder is found again for each item, because the items may come from
					// different folders under the source folder.
					Folder sourceFolder = FileOperation.Instance.Processor.GetFolderAutoJudge(
						p.SourceFolder, source.FilePath);
					if (sourceFolder == null || sourceFolder.WorkItems == null)
					{
						Logging.Error(className,
							"ThreadFunc", "Get source folder:" + Logging.Str(p.SourceFolder.TargetPath));
						continue;
					}

					// For items in a device folder, no SendData history entry is written when the
					// originals are kept.
					bool isDeleteTarget = FileOperation.Instance.Processor.IsDeviceFolder(sourceFolder);

					sourceFolder.SuspendWatch();

					FileCopyAutoConvert copyParam = new FileCopyAutoConvert(
						new FolderReference(p.DestFolder, FolderType.Unknown), source);
					copyParam.UpdateProgress = this.FileCopyProgress;
					copyParam.EncryptPassword = null;
					copyParam.ConvertFormat = AudioFormat.WAV; // local saving as wav logic
					copyParam.IsImportExportProcess = true;
					string strDestPath = copyParam.OutputPath;

					this.fileName = source.FileName;
					this.UpdateProgressNotify();

					bool desired = true;
					// If the target already exists and the user answers No, the item is skipped
					// without being recorded as a failure, but the item counter still moves
					// forward.
					if (File.Exists(strDestPath)
						&& ProgressWindow.ShowMessageBox(
							string.Format(Glossary.GetString(1333), Path.GetFileName(strDestPath)),
							Glossary.GetString(1299),
							MessageBoxButtons.YesNo,
							MessageBoxIcon.Question) == DialogResult.No
					)
					{
						desired = false;
					}

					if (desired)
					{
						WorkItemProperties mainMediaFile = null;
						WorkItemProperties originalMediaFile = null;
						ret = copyParam.Execute(true, out mainMediaFile, out originalMediaFile);

						isAborted = this.IsAborted();
						isCanceled = this.IsCanceled();

						if (ret == 0)
						{
							FileOperation.Instance.Processor.OperationLog.ItemExported(source);

							// Originals are handled only when deletion was requested and the item
							// is not locked.
							if (p.OriginalDelete && source.IsLocked == false)
							{
								// Adaptation data is always deleted completely, whatever delete
								// kind was requested.
								DeleteKinds deleteKind = source.IsAdaptationData ? DeleteKinds.Deletecompletely : p.DeleteKind;
								lock (sourceFolder.workItemSync)
								{
									// Items already in the recycle box are deleted outright, not
									// moved into it again.
									if (deleteKind == DeleteKinds.Deletecompletely || sourceFolder.MyFolderType == FolderType.RecycleBox)
									{
										//Delete Original
										ret = FileOperationUtilities.DeleteItemFileSet(source);

										//If Deletion success, remove file from cache.
										if (ret == ResultCode.RESULT_SUCCESS)
										{
											sourceFolder.DeleteItem(source, Folder.EventType.Innner);
											FileOperation.Instance.Processor.OperationLog.ItemDeleted(source);

											//Remove LinkedItem's TargetFile
											bool isChangedLinkedItem;
											FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(source, string.Empty, out isChangedLinkedItem);

											//WCS Update
											FileOperationUtilities.WCSChangeProcessStatus(source.FolderPath, source.FileName, DictationProcess.ApplicationProcessEnded, DictationStatus.Deleted);

											// A ChangedFile with null properties marks the path as
											// removed in the change notification.
											ChangedFile deleted = new ChangedFile(source.FilePath, (WorkItemProperties)null);
											deletedItems.Add(deleted);
										}
									}
									else
									{
										//trash folder
										string strTrashPath = FileOperation.Instance.Processor.GetFolderPathFromType(FolderType.RecycleBox);
										Folder trashFolder = FileOperation.Instance.Processor.GetFolderFromPath(strTrashPath);
										// Without the recycle box folder the item is counted as
										// failed, and its original stays where it is.
										if (trashFolder == null || trashFolder.WorkItems == null)
										{
											Logging.Error(className,
												"ThreadFunc", "Get folder:" + Logging.Str(strTrashPath));

											ret = ResultCode.COPY_FINISHED_WITH_ERROR;
											AddErrorItem(ref failures, source, ret);
										}
										else
										{

										trashFolder.SuspendWatch();
										FolderReference destRef = new FolderReference(strTrashPath, trashFolder.MyFolderType);
										WorkItemProperties destSrc = null;
										// The move is a copy into the recycle box with
										// auto-rename, and mainMediaFile is reassigned to describe
										// the new file there. On success the source entry is then
										// removed from the source folder's cache.
										ret = new FileCopyAutoConvert(destRef, source) { AutoRename = true }.
											Execute(false, out mainMediaFile, out destSrc);
										if (ret == ResultCode.RESULT_SUCCESS)
										{
											sourceFolder.DeleteItem(source, Folder.EventType.Innner);
											FileOperation.Instance.Processor.OperationLog.ItemMoved(source, sourceFolder, trashFolder);

											//Trash folder changed
											EditJobHistory editHistory = new EditJobHistory();
											// One timestamp is used for both the history entry and
											// DeletedDate, so the two match.
											DateTime now = System.DateTime.Now;
											editHistory.Category = EditJobHistory.HistoryKind.Modify;
											editHistory.Kind = EditJobHistory.JobKind.MoveToRecycleBin;
											editHistory.EditDate = now;
											editHistory.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
											editHistory.AdditionalValue = string.Empty;
											if (mainMediaFile.EditHistory == null)
											{
												mainMediaFile.EditHistory = new System.Collections.Generic.Queue<EditJobHistory>();
											}
											mainMediaFile.EditHistory.Enqueue(editHistory);

											mainMediaFile.FolderPath = strTrashPath;
											mainMediaFile.OriginalLocation = source.FilePath;
											mainMediaFile.DeletedDate = now;

											this.ChangeDictationProcessStatus(mainMediaFile, DictationProcess.ApplicationProcessEnded, DictationStatus.Deleted, true, false);

											//Save dictation_xml
											DictationXML xmlManager = new DictationXML(Path2.Combine(strTrashPath, mainMediaFile.FileName), mainMediaFile.ObjectKind);
											// The manage file is updated only if it loads, and the
											// lock is released either way; the moved item is still
											// added to the recycle box cache after that.
											xmlManager.Lock();
											if (xmlManager.LoadFromManageFile())
											{
												xmlManager.FolderPath = mainMediaFile.FolderPath;
												xmlManager.OriginalLocation = mainMediaFile.OriginalLocation;
												xmlManager.DeletedDate = mainMediaFile.DeletedDate;
												xmlManager.DictationProcess = mainMediaFile.DictationProcess;
												xmlManager.DictationStatus = mainMediaFile.DictationStatus;
												xmlManager.EditHistory = mainMediaFile.EditHistory;
												xmlManager.ValidateDictationXML("ExportFileCommand - ThreadFunc -1");
												xmlManager.Save(mainMediaFile);
												FileOperationUtilities.WCSChangeProcessStatus(source.FolderPath, mainMediaFile.FileName, mainMediaFile.DictationProcess, mainMediaFile.DictationStatus);
											}
											xmlManager.Unlock();

											// WorkItemQueue with new source.
											trashFolder.AddItem(mainMediaFile, Folder.EventType.Innner);

											//Update LinkedItem's TargetFile
											bool isChangedLinkedItem;
											FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(source, mainMediaFile.FilePath, out isChangedLinkedItem);

											//WCS Update
											FileOperationUtilities.WCSChangeFolderPath(source.FolderPath, source.FileName, mainMediaFile.FolderPath, mainMediaFile.FileName);

											ChangedFile deleted = new ChangedFile(source.FilePath, (WorkItemProperties)null);
											deletedItems.Add(deleted);
										}
										// Watching of the recycle box resumes whether or not the
										// move succeeded.
										trashFolder.ResumeWatch();
										}
									}
								}
							}
							else if (isDeleteTarget == false)
							{
								//LogXML(keep ADdata log)
								EditJobHistory editHistory = new EditJobHistory();
								editHistory.Category = EditJobHistory.HistoryKind.Operation;
								editHistory.Kind = EditJobHistory.JobKind.SendData;
								editHistory.EditDate = System.DateTime.Now;
								editHistory.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
								editHistory.AdditionalValue = strDestPath;
								if (source.EditHistory == null)
								{
									source.EditHistory = new System.Collections.Generic.Queue<EditJobHistory>();
								}
								source.EditHistory.Enqueue(editHistory);

								//Save dictation_xml
								DictationXML xmlManager = new DictationXML(source.FilePath, source.ObjectKind);
								xmlManager.Lock();
								if (xmlManager.LoadFromManageFile())
								{
									xmlManager.EditHistory = source.EditHistory;
									xmlManager.ValidateDictationXML("ExportFileCommand - ThreadFunc -2");
									xmlManager.Save(source);
								}
								xmlManager.Unlock();
							}
						}
						else
						{
							AddErrorItem(ref failures, source, ret);
						}
						// ret may hold the result of the delete or move, not of the copy, when the
						// original was processed.
						Logging.FailedError(ret, className,
							"ThreadFunc", ret.ToString());
					}

					sourceFolder.ResumeWatch();

					// The item counter moves forward for skipped items too, which keeps the
					// progress scale at 100 per listed item.
					Interlocked.Increment(ref this.currentItem);

					this.UpdateProgressNotify();
				}

				isAborted = this.IsAborted();
				if (isAborted)
				{
					goto N_Exit;
				}

				isCanceled = this.IsCanceled();
			}

		// The removed paths are reported even after an abort, because those files are already
		// gone.
		N_Exit:
			FileOperation.Instance.NotifyChangeCompleted(deletedItems, ChangeCompletedEventArgs.CommandType.Delete);

			// An aborted run skips the refresh, the end of progress and the result notification,
			// and goes only to AfterProcess.
			if (!isAborted)
			{
				// Notice that all WorkItems is updated.
				FileOperation.Instance.Processor.NotifyAllWorkItems();

				EndProgress();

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
		
		/// <summary>コピーのプログレス表示用コールバック用</summary>
		/// <returns>ファイルコピーを中断させたい場合にはtrue</returns>
		internal bool FileCopyProgress(int progress)
		{
			// With two items finished and the third at 30%, prog is 230. A notification is sent
			// only when the value changes, and true is returned to stop the copy on abort or
			// cancel.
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
