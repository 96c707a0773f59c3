/*
 * After a network folder becomes reachable again, rebuilds the managed folders under the path
 * passed to ThreadFunc and relocates work items still marked as local. AddNetworkItems first
 * replaces each online folder that has no server item with a freshly loaded one holding both the
 * old and the online items. GetAllLocalItems then gathers the items marked OnLocal, and the worker
 * loop either finishes each through MoveDictationOnFinished, deletes a leftover duplicate, or
 * converts it into the folder and swaps the folder's entry. Progress counters are shared with
 * UpdateProgressNotify through Interlocked, failures are gathered into a warning list for the
 * completion notice, and the transcription module only logs the gathered items.
 */
using DSS.DictationLib;
using DSS.FileOperationLib;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using OptionManagement;
using System;
using System.Collections.Generic;
using System.Threading;

namespace DSS.FileOperationLib.CommandProc
{
	// ネットワークフォルダ復旧後処理のクラス
	internal sealed class RestorationNetwokStatusCommand : CommandBase
	{
		private const string className = "RestorationNetwokStatusCommand";

		/// <summary>
		/// progresMax is the number of local items to move and progresCurrent the number finished;
		/// the worker writes them through Interlocked and UpdateProgressNotify reads them the same
		/// way.
		/// </summary>
		private long progresMax;
		private long progresCurrent;
		/// <summary>
		/// Name of the item being processed, sent as the progress message; it stays empty until the
		/// first item is reached.
		/// </summary>
		private string fileName = "";

		internal RestorationNetwokStatusCommand(DateTime started)
			: base(AsyncCommand.RestorationNetwokStatus, started, new TimeSpan(0, 0, 0, 1))
		{
			Logging.Debug(className, "Constructor", Logging.Args(started));
		}
		internal override bool IsEndProgress()
		{
			return true;
		}

		public sealed override void UpdateProgressNotify()
		{
			// プログレスバーの更新通知(途中経過)
			long progres = 0;
			long max = Interlocked.Read(ref progresMax);
			long current = Interlocked.Read(ref progresCurrent);
			// The percentage is current divided by max, truncated: 3 of 8 items gives 37. While
			// max is still 0 the bar stays at 0 instead of dividing by zero.
			if(0 < max)
			{
				progres = (long)(((double)current / (double)max) * 100);
			}
			UpdateProgressEventArgs args = new UpdateProgressEventArgs();
			args.Message.Enqueue(fileName);
			args.progress = progres;
			args.waitTimeout = IsProgressWaitTimeout();
			// The UI handler may set Cancel on the args, which is checked as soon as this call
			// returns.
			FileOperation.Instance.UpdateProgressUploadToServerInvoke(args);
			if(args.Cancel)
			{
				// Cancelを通知するタイミングでバー消失しない場合があるため（テスト実施時にまれに再現確認）、
				// 通知（バー消去）を先に送信するように修正
				EndProgress();
				Cancele();
			}
		}
		
		/// <summary>
		/// Pairs a work item marked OnLocal with the target path of the managed folder it was found
		/// in; that path is later used to look the folder up again and as the move destination.
		/// </summary>
		struct LocalItem
		{
			public string FolderPath;
			public WorkItemProperties Item;
		}

		public sealed override void ThreadFunc(object param)
		{
			// The name is set only when the thread has none yet.
			if(Thread.CurrentThread.Name == null)
			{
				Thread.CurrentThread.Name = "RestorationNetworkStatusCommand";
			}
			FileOperationTrashCleaner.CleanRecordedTrashFiles();

			// A missing or non-string parameter ends the command at once: the bar is closed and
			// AfterProcess runs, but neither a started nor a completed notification is sent.
			if(param == null || !(param is string))
			{
				const string msg = "ThreadFunc";
				Logging.Error(className, msg, ResultCode.InvalidInput.ToString());
				EndProgress();
				AfterProcess(this);
				return;
			}

			const string func = "ThreadFunc";
			string networkPath = param as string;
			Logging.Info(className, func, Logging.Args(networkPath));

			bool isCanceled = false;
			bool isAborted = false;
			ResultCode code = ResultCode.Success;
			List<ERROR_WORKITEM> errorItems = null;

			EndProgress();
			FileOperation.Instance.Processor.NotifyAsyncCommandStarted(CommandType);

			List<LocalItem> localItems = new List<LocalItem>();
			FolderReference folderRef = null;
			// Items are rebuilt and collected only when the path resolves to a folder reference;
			// otherwise localItems stays empty and the command goes straight on to a Success
			// completion.
			ResultCode result = FileOperation.Instance.GetFolderReferenceFromPath(out folderRef, networkPath, true);
			if (ResultCode.Success == result && null != folderRef)
			{
				lock (FileOperation.Instance.Processor.PCFolderRootSync)
				{
					// AddNetworkItems runs first, so GetAllLocalItems scans the rebuilt folders;
					// each step holds PCFolderRootSync, and the lock is released in between for
					// NotifyAllWorkItems.
					AddNetworkItems(folderRef);
				}
				FileOperation.Instance.Processor.NotifyAllWorkItems();

				lock (FileOperation.Instance.Processor.PCFolderRootSync)
				{
					// ローカル物理移動対象ファイルを取得し、マネージャからは除く
					GetAllLocalItems(ref localItems, folderRef);
				}
			}

			if (null != folderRef && FolderType.AdaptationWaitingList == folderRef.FolderType)
			{
				// 適正化待ちリストの適正化中のファイルのアクセスステータス復旧処理直後に、開始待ちの音声適正化を開始しないように、画面を抑止
				SyncNotify sync = new SyncNotify();
				sync.AdaptationDataRedirectRequest(AdaptationDataRedirectRequestEventArgs.RequestCommand.AccessStatusChanged);
			}

			// In the transcription module the gathered items are only reported, at most 30 of them
			// (45 items give the count line and 30 detail lines). Nothing is moved, and the
			// progress bar is never set up.
			if (ModuleType.TranscriptionModule == FileOperation.Instance.Processor.MyModuleType)
			{
				// この処理の前に、TMがネットワークフォルダ配下のWorkItemおよびffページファイルを不正にローカルと認識するケースが見つかった
				// ⇒エラー発生要因を特定しメンテナンスしたが、以下に、念のためWarnログ出力し、さらにオンデマンドダウンロードも行わないようにする。
				int countLocalItems = localItems.Count;
				Logging.Warn(className, "RestorationNetworkStatusCommand", string.Format("不正なLocation情報(Local)のWorkItemが、{0}個あります", countLocalItems));

				for (int i = 0; i < countLocalItems && i < 30; i++)
				{
					LocalItem localItem = localItems[i];
					Logging.Warn(className, "RestorationNetworkStatusCommand", string.Format("No.{0}, フォルダパス:{1}, WorkItem:{2}", i + 1, localItem.FolderPath, localItem.Item.FilePath));
				}
			}
			else if (0 < localItems.Count)
			{
				// The maximum is set before the first notification, so the bar starts at 0 of N.
				Interlocked.Exchange(ref progresMax, localItems.Count);
				UpdateProgressNotify();

				foreach (LocalItem localItem in localItems)
				{
					// Abort and cancel are checked both before and after each item, so a request
					// made during an item lets that item finish first.
					isAborted = IsAborted();
					isCanceled = IsCanceled();
					if (isAborted || isCanceled)
					{
						break;
					}

					// プログレスバーの更新
					fileName = localItem.Item.FileName;
					UpdateProgressNotify();

					lock (FileOperation.Instance.Processor.PCFolderRootSync)
					{
						// 移動先のフォルダを取得
						Folder folder = FileOperation.Instance.Processor.GetFolder(localItem.FolderPath);
						// A folder that can no longer be found under this path is skipped.
						if (null == folder || null == folder.WorkItems)
						{
							Logging.Error(className, "ThreadFunc", "Get folder:" + Logging.Str(localItem.Item.FolderPath));
							continue;
						}

						// Watching stays suspended while files in the folder change and must be
						// resumed on every way out of this block, which is why each continue below
						// calls ResumeWatch first.
						folder.SuspendWatch();

						// フォルダの転送済み配下のファイルを削除・転送済みフォルダ以下からコピー
						if (ResultCode.Success == FileOperation.Instance.Processor.MoveDictationOnFinished(localItem.Item.FolderPath, localItem.Item, localItem.FolderPath, false))
						{
							folder.ResumeWatch();
							continue;
						}

						FileCopyAutoConvert task = new FileCopyAutoConvert(new FolderReference(folder.TargetPath, folder.MyFolderType), localItem.Item);
						bool same = false;
						// IsSameFile compares the local file with the path the conversion would
						// write; its answer chooses between deleting and converting below.
						var isDuplicated = FileOperation.Instance.Processor.IsSameFile(localItem.Item.FilePath, task.OutputPath, null, out same);
						if (!Folder.IsOnline(localItem.FolderPath, true))
						{
							// ネットワークドライブにアクセスできない
							Logging.Warn(className, "RestorationNetworkStatusCommand", string.Format("フォルダパス:{0}がオフラインになっている", localItem.FolderPath));
							folder.ResumeWatch();
							continue; // foreach
						}

						WorkItemProperties inItem = null;
						WorkItemProperties outItem = null;
						ERROR_WORKITEM errorItem;
						if (isDuplicated && string.Compare(localItem.Item.FilePath, task.OutputPath) != 0)
						{
							// 物理削除失敗したWorkItemの復旧ケース(変換元と変換先が別ファイルで、かつ変換先と別パスのWorkItemの場合)
							code = FileOperationUtilities.DeleteItemFileSet(localItem.Item);
							// errorItem is filled in both branches, so it is assigned before it
							// may be added to errorItems. In the delete case inItem stays null, so
							// on success the item is only removed from the folder.
							errorItem.code = code;
							errorItem.item = localItem.Item;
							errorItem.strFolderName = "";
						}
						else
						{
							// 変換送り
							task.AutoRename = true;

							task.TrashInfo = new TrashDictationInfo();
							// Execute returns in inItem the item that, on success, replaces the
							// local one in the folder.
							code = task.Execute(false, out inItem, out outItem);
							if (code != ResultCode.Success)
							{
								// A failed conversion first cleans the trash recorded for this
								// task; if that cleanup fails, its code replaces the conversion's
								// code.
								if (!FileOperationTrashCleaner.CleanTrash(task.TrashInfo))
								{
									code = ResultCode.CLEAN_DDSTRASH_FAILURE_INFFERBITAL;
								}
								else if (ResultCode.CONVERT_CANCEL == code || ResultCode.INPUT_FILE_NOT_FOUND == code)
								{
									// ネットワーク切断で、gdへの変換のコピー処理が失敗したケースを想定し、ここでエラーにしておく
									code = ResultCode.FILE_COPY_FAILURE;
								}
							}
							errorItem.code = code;
							// On failure the error names inItem when Execute produced one,
							// otherwise the original local item.
							errorItem.item = inItem == null ? localItem.Item : inItem;
							errorItem.strFolderName = folderRef != null ? folderRef.TargetName.NameIs : "";
						}

						if (ResultCode.Success == code)
						{
							bool transfered;
							// The linked target file is pointed at the new file, or cleared with
							// an empty path when there is no replacement item; the swap in the
							// folder's list is done under workItemSync.
							if (inItem != null)
							{
								inItem.Location = LocationStatus.OnServer;
								// 転送済みからコピーしたファイルとWorkItemを追加
								FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(localItem.Item, inItem.FilePath, out transfered);
								lock (folder.workItemSync)
								{
									folder.DeleteItem(localItem.Item, Folder.EventType.Innner);
									folder.AddItem(inItem, Folder.EventType.Innner);
								}
							}
							else
							{
								FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(localItem.Item, string.Empty, out transfered);
								lock (folder.workItemSync)
								{
									folder.DeleteItem(localItem.Item, Folder.EventType.Innner);
								}
							}
						}
						else if (ResultCode.UNDEBUG_CONVERSION_MODULE != code)
						{
							if (null == errorItems)
							{
								errorItems = new List<ERROR_WORKITEM>();
							}
							errorItems.Add(errorItem);
						}
						folder.ResumeWatch();
					}

					// The result code of each item that gets this far is passed to FailedError.
					Logging.FailedError(code, className, "ThreadFunc", code.ToString());

					Interlocked.Increment(ref progresCurrent);
					UpdateProgressNotify();

					isAborted = IsAborted();
					if (isAborted)
					{
						break;
					}
					isCanceled = IsCanceled();
					if (isCanceled)
					{
						break;
					}
				}
			}
			// After an abort nothing is notified and only AfterProcess runs. Otherwise the lists
			// and bar are refreshed and completion is sent as a warning with the error list, or as
			// Success; in the warning case AfterProcess comes before the notice, otherwise after
			// it.
			if (!isAborted)
			{
				FileOperation.Instance.Processor.NotifyAllWorkItems();
				EndProgress();

				if (null != errorItems && 0 < errorItems.Count)
				{
					AfterProcess(this);
					FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(CommandType, ResultCode.NetworkStatusRestorationWarning, errorItems);
					return;
				}
				else
				{
					FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(CommandType, ResultCode.Success, errorItems);
				}
			}

			AfterProcess(this);
		}

		/// <summary>
		/// Walks the reference tree depth first, each reference before its sub folders. It appends
		/// the items of online managed folders that are marked OnLocal and whose FolderPath differs
		/// from the folder's target path. Offline or unmanaged references add nothing, but their
		/// sub folders are still walked. The list is only appended to, and true is returned unless
		/// the reference is null.
		/// </summary>
		private bool GetAllLocalItems(ref List<LocalItem> localItems, FolderReference folderRef)
		{
			if (null == folderRef)
			{
				Logging.Error(className, "GetAllLocalItems", ResultCode.INVALID_PARAMETER.ToString());
				return false;
			}
			FolderAccessChecker checker = FolderAccessChecker.GetInstance();

			if (!string.IsNullOrEmpty(folderRef.IDString) && folderRef.IsOnline)
			{
				Folder folder = FileOperation.Instance.Processor.GetFolder(folderRef.IDString);
				if (null != folder && null != folder.WorkItems)
				{
					lock (folder.workItemSync)
					{
						// フォルダ中のWorkItemに対して順に処理する
						foreach (var it in folder.WorkItems)
						{
							if(it.Value.Location == LocationStatus.OnLocal && it.Value.FolderPath != folder.TargetPath)
							{	// フォルダ直下のメタファイルを削除対象から除外
								LocalItem item;
								item.FolderPath = folderRef.TargetPath.PathIs;
								item.Item = it.Value;
								localItems.Add(item);
							}
						}
					}
				}
			}

			if (null != folderRef.SubFolders)
			{
				foreach (FolderReference reference in folderRef.SubFolders)
				{
					GetAllLocalItems(ref localItems, reference);
				}
			}
			return true;
		}

		/// <summary>
		/// For each online managed folder in the tree with no item marked OnServer, builds a new
		/// Folder for the same target and loads the online work items into it. It then moves the
		/// index from the old folder to the new one, gives the new folder the old item dictionary
		/// plus the freshly loaded items, and registers it as the managed folder. A folder that
		/// already holds an OnServer item is left as it is, and sub folders are visited either way.
		/// </summary>
		private bool AddNetworkItems(FolderReference folderRef)
		{
			if (null == folderRef)
			{
				Logging.Error(className, "GetAllLocalItems", ResultCode.INVALID_PARAMETER.ToString());
				return false;
			}
			FolderAccessChecker checker = FolderAccessChecker.GetInstance();

			if (!string.IsNullOrEmpty(folderRef.IDString) && folderRef.IsOnline)
			{
				Folder folder = FileOperation.Instance.Processor.GetFolder(folderRef.IDString);
				if (null != folder && null != folder.WorkItems)
				{
					bool bOffline = false;
					lock (folder.workItemSync)
					{
						foreach (var it in folder.WorkItems)
						{
							if (it.Value.Location == LocationStatus.OnServer)
							{
								bOffline = true;
								break;
							}
						}
					}
					if (!bOffline)
					{
						Folder folderServer;
						//ネットワークフォルダを確保する
						if (FileOperationProcessor.MakePCFolderObject(folder.TargetPath, folder.TargetType, folder.MyFolderType, folder.ParentFolder, folder.Extentions, false, out folderServer))
						{
							FileOperation.Instance.Processor.LoadAllWorkItems(folderServer, folderServer.ParentFolder, folderServer.TargetType, folderServer.Extentions, LoadItemTarget.Online, null);
							folder.Terminate();     // 索引を解除
							folderServer.Initialize(folder.Extentions);   // 索引を張る

							Dictionary<string, WorkItemProperties> localItems = folderServer.WorkItems;
							// The new folder takes over the old dictionary, and the freshly loaded
							// online items are then added into it with watching suspended.
							folderServer.WorkItems = folder.WorkItems;
							if (null != localItems && localItems.Count > 0)
							{
								folderServer.SuspendWatch();
								foreach (KeyValuePair<string, WorkItemProperties> kvp in localItems)
								{
									folderServer.AddItem(kvp.Value, Folder.EventType.Innner);
								}
								folderServer.ResumeWatch();
							}
							FileOperation.Instance.Processor.SetManagedFolder(folderServer);
						}
					}
				}
			}

			if (null != folderRef.SubFolders)
			{
				foreach (FolderReference reference in folderRef.SubFolders)
				{
					AddNetworkItems(reference);
				}
			}
			
			return true;
		}



	}
}
