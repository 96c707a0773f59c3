/*
 * Flags sent dictations whose transcription deadline has passed, tracks online and offline state
 * of PC folders and their offline mirror paths, and copies or moves items into managed folders
 * with optional format conversion. The overdue check reads its option through GetOverdueSetting,
 * filters items with GetOverdueDictations and marks them in CheckOverdueDictation. Status changes
 * come either from FolderAccessCheck or from the FolderAccessChecker event, and both lead into
 * ChangeOnlineStatus, which pushes the status to contained folders, expands or empties item lists
 * and notifies listeners. PCFolderRootSync guards the folder tree and each Folder's workItemSync
 * guards its item list; where both are held, the root lock is taken first. Copy and conversion
 * suspend folder watching around the file work and update the item lists directly with Innner
 * events.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using OptionManagement;
using DSS.CommonGUILib;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.DssFormat;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.PlayerLib;
using DSS.UtilityLib;

namespace DSS.FileOperationLib
{
	/// <summary>
	/// ファイル操作処理クラスです。
	/// </summary>
	partial class FileOperationProcessor
	{
		#region "Privateメソッド"
		
		/// <summary>
		/// 送信済みDictationのトランスクリプション期限切れ通知
		/// </summary>
		private void NoticeOverdueDictation()
		{
			Logging.Info(CLASSNAME, "NoticeOverdueDictation", "送信済みDictaionのTranscription期限切れチェックを行います");
			Folder folderSentItem = null;
			// The sent-items folder is fetched under the root lock, but the check itself runs
			// after that lock is released.
			lock (PCFolderRootSync)
			{
				folderSentItem = GetFolderFromType(FolderType.SentItem);
				if (folderSentItem == null)
				{
					return;
				}
			}
			// Passing true makes each overdue item also raise a ChangeItem event, not just get its
			// flag set.
			CheckOverdueDictation(folderSentItem, true);

			Logging.Info(CLASSNAME, "NoticeOverdueDictation", "送信済みDictaionのTranscription期限切れチェックを終了します");
		}

		/// <summary>
		/// 送信済みDictationのトランスクリプション期限切れ外部通知
		/// </summary>
		internal void CheckOverdueDictation(Folder folderSentItem)
		{
			// Only the dictation module runs this entry; every other module type logs and returns
			// without touching items.
			if (MyModuleType == ModuleType.DictationModule)
			{
				// DictationModuleの場合は 送信済みDictationのトランスクリプション期限切れ外部通知対象
				Logging.Info(CLASSNAME, "CheckOverdueDictation", "「送信済みDictaionのTranscription期限切れチェック」の対象モジュールです");
			}
			else
			{
				Logging.Info(CLASSNAME, "CheckOverdueDictation", "「送信済みDictaionのTranscription期限切れチェック」の対象外モジュールです");
				return;
			}
			Logging.Info(CLASSNAME, "CheckOverdueDictation", "送信済みDictaionのTranscription期限切れチェックを行います");
			// Passing false sets the Overdue flag on each overdue item but raises no ChangeItem
			// event for it.
			CheckOverdueDictation(folderSentItem, false);

			Logging.Info(CLASSNAME, "CheckOverdueDictation", "送信済みDictaionのTranscription期限切れチェックを終了します");
		}
		

		/// <summary>
		/// 送信済みDictationのトランスクリプション期限切れチェック
		/// </summary>
		/// <param name="folderSentItem">送信済みフォルダ</param>
		/// <param name="isNotice">True：期限切れアイテムに対して<br/>
		/// 通知あり</param>
		private void CheckOverdueDictation(Folder folderSentItem, Boolean isNotice)
		{
			// 送信済みフォルダのチェック
			if (null == folderSentItem)
			{
				Logging.Error(CLASSNAME, "CheckOverdueDictation", "Folderにnullが指定されています");
				return;
			}

			// Only the sent-items folder is checked; any other folder type is logged and ignored.
			if (folderSentItem.MyFolderType != FolderType.SentItem)
			{
				Logging.Warn(CLASSNAME, "CheckOverdueDictation", string.Format("FolderTypeがSentItemではありません。FolderType : {0}", folderSentItem.MyFolderType));
				return;
			}

			// トランスクリプション期限切れチェック設定を取得
			uint dueHours;
			// GetOverdueSetting returns false both when the option can't be read and when the
			// check is switched off, so in either case nothing is flagged.
			if (GetOverdueSetting(out dueHours) == false)
			{
				return;
			}

			// Watching stays suspended for the whole scan and flag update and is resumed after the
			// item lock is released.
			folderSentItem.SuspendWatch();
			lock (folderSentItem.workItemSync)
			{

				// GetOverdueDictations takes this same workItemSync again; C# lock is re-entrant
				// on the same thread, so the nested lock does not block.
				ArrayList aryOverdueDictations;
				// Workを取得
				// 送信済みアイテムで、かつ期限切れのアイテムのみ取得する
				GetOverdueDictations(folderSentItem, dueHours, out aryOverdueDictations);

				// 期限切れアイテムを取得した場合
				for (int i = 0; i < aryOverdueDictations.Count; i++)
				{
					WorkItemProperties workItem = (WorkItemProperties)aryOverdueDictations[i];

					// 期限切れフラグをTrueにする
					workItem.Overdue = true;

					// Without notice the flag is set silently and listeners learn of it only when
					// they next read the item.
					if (isNotice)
					{
						folderSentItem.ChangeItem(workItem, Folder.EventType.Innner);
					}
				}
			}
			folderSentItem.ResumeWatch();
		}
		

		#region トランスクリプション期限切れチェック

		/// <summary>
		/// トランスクリプション期限切れチェック設定を取得
		/// </summary>
		/// <param name="dueHours">トランスクリプション期限切れ時間</param>
		/// <returns>True : 取得成功<br/>
		/// False : 取得失敗</returns>
		internal Boolean GetOverdueSetting(out uint dueHours)
		{
			// トランスクリプション期限切れ時間を0とする
			dueHours = 0;

			// 要求送信オプションを取得
			CfgWfReceive cfgWfReceive;
			// A non-SCS return code and a null config are both treated as a failed read.
			if (MyOptionmanager.GetCfgWfReceive(out cfgWfReceive) != OptionManagement.Return.SCS
				|| cfgWfReceive == null)
			{
				Logging.Error(CLASSNAME, "GetOverdueSetting", "「送信済みDictaionのTranscription期限切れチェック」の設定を正常に取得できません");
				return false;
			}

			// トランスクリプション期限切れを確認する設定を確認
			if (cfgWfReceive.uiOverdueTranscription == 0)
			{
				// uiOverdueTranscription acts as an on/off switch: 0 means disabled, the hours
				// value is then ignored and dueHours stays 0.
				Logging.Info(CLASSNAME, "GetOverdueSetting", "「送信済みDictaionのTranscription期限切れチェック」が設定されていません");
				return false;
			}

			// Hours are used as they are; a value of 0 makes every valid sent dictation with a
			// delivery date not in the future overdue at once.
			dueHours = cfgWfReceive.uiOverdueTranscriptionHours;
			return true;
		}


		/// <summary>
		/// 有効な送信済みのDictationかチェック
		/// </summary>
		/// <param name="workItem">チェックするドキュメント</param>
		/// <returns>True : チェッククリア<br/>
		/// False : チェックエラー</returns>
		internal Boolean IsValidSentDictation(WorkItemProperties workItem)
		{

			// ドキュメントの場合
			if (workItem.ObjectKind != WorkItemKind.Dictation)
			{
				return false;
			}

			// リンクファイルの場合
			if (!String.IsNullOrEmpty(workItem.LinkFilePath))
			{
				return false;
			}

			// 送信情報がない場合
			if (null == workItem.LastSentInfo)
			{
				return false;
			}
			
			// 送信動作が失敗の場合
			if (workItem.LastSentInfo.Failed)
			{
				return false;
			}

			// 送信日が空白の場合
			if (workItem.LastSentInfo.DelivDate == DateTime.MinValue)
			{
				return false;
			}

			// Reached only when the item is a dictation, is not a link, has a non-null and
			// non-failed last send record, and has a delivery date other than DateTime.MinValue,
			// which marks an unset date.
			return true;
		}


		/// <summary>
		/// 送信済みフォルダからトランスクリプション期限切れアイテムを取得
		/// </summary>
		/// <param name="folderSentItem">送信済みフォルダ</param>
		/// <param name="dueHours">トランスクリプション期限切れ時間</param>
		/// <param name="aryOverdueDictations">ドキュメント情報アレイリスト</param>
		internal void GetOverdueDictations(Folder folderSentItem, uint dueHours, out ArrayList aryOverdueDictations)
		{
			// 返却用
			aryOverdueDictations = new ArrayList();

			// The item lock is held while WorkItems is enumerated, so other holders of
			// workItemSync can't change the dictionary mid-loop.
			lock (folderSentItem.workItemSync)
			{

				// 送信済みフォルダを走査
				foreach (KeyValuePair<string, WorkItemProperties> wp in folderSentItem.WorkItems)
				{
					// ドキュメントか
					WorkItemProperties workItem = wp.Value;
					// Example: with dueHours 24, an item delivered 30.5 hours ago gives
					// totalSpentHours 30.5, which is at least 24, so it is added; one delivered
					// 23.9 hours ago is skipped. Elapsed time uses local DateTime.Now against
					// DelivDate.
					if (this.IsValidSentDictation(workItem))
					{
						
						// 送信日からトランスクリプション期限時間が過ぎているか
						double totalSpentHours = (DateTime.Now - workItem.LastSentInfo.DelivDate).TotalHours;
						// 送信済みドキュメントの経過時間(時間単位)がトランスクリプション期限切れ時間と同じかそれ以上か
						if (totalSpentHours >= dueHours)
						{
							aryOverdueDictations.Add(workItem);
						}
					}
				}
			}

			// チェック完了
			if (aryOverdueDictations == null || aryOverdueDictations.Count == 0)
			{
				// Only logs whether anything was found; the caller reads the returned list itself.
				Logging.Info(CLASSNAME, "GetOverdueDictations", "送信済みDictaionのTranscription期限切れアイテムはありません");
			}
			else
			{
				Logging.Info(CLASSNAME, "GetOverdueDictations", "送信済みDictaionのTranscription期限切れアイテムがあります");
			}
		}
		#endregion
		#endregion //"Privateメソッド"

		#region "内部メソッド"

		/// <summary>
		/// アクセス可能かのチェック
		/// </summary>
		/// <param name="targetFolderRef">対象フォルダ</param>
		/// <returns>結果コード</returns>		
		internal ResultCode FolderAccessCheck(FolderReference targetFolderRef)
		{
			if (null == targetFolderRef)
			{
				Logging.Error(CLASSNAME, "FolderAccessCheck", ResultCode.INCORRECT_PARAMETER.ToString());
				return ResultCode.INCORRECT_PARAMETER;
			}

			// Virtual folders and device folders both return CHK_STS_VIRTUAL_FOLDER, so callers
			// can't tell them apart by result code.
			if (this.IsVirtualFolder(targetFolderRef.FolderType))
			{
				Logging.Error(CLASSNAME, "FolderAccessCheck", "Virtual Folder");
				return ResultCode.CHK_STS_VIRTUAL_FOLDER;
			}
			if (IsDeviceFolder(targetFolderRef.IDString))
			{
				Logging.Error(CLASSNAME, "FolderAccessCheck", "Device Folder");
				return ResultCode.CHK_STS_VIRTUAL_FOLDER;
			}

			Logging.Info(CLASSNAME, "FolderAccessCheck", Logging.Args(Logging.Str(targetFolderRef.TargetPath)));

			Folder folder = null;
			// autoRefreshPriorityFolder is set from the target's ID before the folder lookup, so
			// it is updated even when the lookup then fails.
			lock (PCFolderRootSync)
			{
				// 自動更新を行わない対象フォルダ
				autoRefreshPriorityFolder = folderDesignFacade.FindFolderType(targetFolderRef.IDString);

				folder = GetFolder(targetFolderRef.IDString);
				if (null == folder)
				{
					Logging.Error(CLASSNAME, "FolderAccessCheck", "Get folder:" + Logging.Str(targetFolderRef.IDString));
					return ResultCode.CHK_STS_ERROR_OCCURRED_FOLDER_UPDATE;
				}
				// The previous status is kept so ChangeOnlineStatus runs only on a real
				// transition, and it runs while PCFolderRootSync is still held.
				Boolean preOnlineStatus = folder.OnlineStatus;
				folder.OnlineStatus = FolderAccessChecker.GetInstance().IsOnline(folder.TargetPath);

				if (preOnlineStatus != folder.OnlineStatus)
				{
					ChangeOnlineStatus(folder);
				}
			}

			// SUCCESS means the check ran, not that the folder is online; folder.OnlineStatus
			// holds that.
			return ResultCode.SUCCESS;
		}

		/// <summary>
		/// オフライン時の参照先パスの取得
		/// </summary>
		/// <param name="targetFolder">対象フォルダ</param>
		/// <returns>オフライン時の参照先パス(ネットワーク未使用の場合はnullを返却)</returns>
		internal String GetOfflinePath(Folder targetFolder)
		{
			if (null == targetFolder)
			{
				Logging.Error(CLASSNAME, "GetOfflinePath", ResultCode.INCORRECT_PARAMETER.ToString());
				return null;
			}

			String offlinePath = null;
			// An empty OfflinePath returns null. Otherwise the directory is created if absent and
			// the path returned; if creation throws, the error is logged and null returned, the
			// same as having no offline path.
			if (!String.IsNullOrEmpty(targetFolder.OfflinePath))
			{
				try
				{
					Directory.CreateDirectory(targetFolder.OfflinePath);
					offlinePath = targetFolder.OfflinePath;
				}
				catch (Exception e)
				{
					Logging.Error(CLASSNAME, "GetOfflinePath", String.Empty, e);
				}
			}
			return offlinePath;
		}
		/// <summary>
		/// オフライン参照先フォルダのフルパスを作成
		/// </summary>
		/// <param name="folderPath">検索するフォルダパス</param>
		/// <returns>作成したオフライン参照先フォルダのフルパス null:なしor失敗</returns>
		internal String CreateOfflinePath(string folderPath)
		{
			if (String.IsNullOrEmpty(folderPath))
			{
				Logging.Error(CLASSNAME, "CreateOfflinePath", ResultCode.INCORRECT_PARAMETER.ToString());
				return null;
			}

			// The transcription module never gets an offline path.
			if (this.MyModuleType == ModuleType.TranscriptionModule)
			{
				return null;
			}

			FolderManageInfo baseFolder = null;
			string offlinePath = null;
			
			//基底フォルダを自動取得する
			baseFolder = folderDesignFacade.GetBaseFolder(folderPath, true);
			// With no base folder for this path, or a base of a type not in the list below, null
			// is returned.
			if (baseFolder != null)
			{
				//根底フォルダが許容リストにあるタイプか？
				if (baseFolder.InnerType == FolderType.FolderA
					|| baseFolder.InnerType == FolderType.FolderB
					|| baseFolder.InnerType == FolderType.FolderC
					|| baseFolder.InnerType == FolderType.FolderD
					|| baseFolder.InnerType == FolderType.FolderE
					|| baseFolder.InnerType == FolderType.FolderF
					|| baseFolder.InnerType == FolderType.FolderG
					|| baseFolder.InnerType == FolderType.CustomFolder)
				{
					string folderPath_Base = null;
					string offline_Base = null;
					//基底フォルダのユーザ設定があるか
					if (baseFolder.Folder != null
						&& baseFolder.Folder.strOfflinePath != null
						&& baseFolder.Folder.strOfflinePath.Length > 0)
					{
						//あったらそれを使用
						folderPath_Base = PathFromOption(baseFolder.Folder.strPath);
						offline_Base = PathFromOption(baseFolder.Folder.strOfflinePath);
					}
					//なかったら基底フォルダパス＋＋Offline で代用
					else if (baseFolder.Folder != null)
					{
						// With no user offline path, the mirror root is
						// DictationModuleOfflineBasePath, a separator and the base folder's
						// FolderType as text.
						folderPath_Base = PathFromOption(baseFolder.Folder.strPath);
						//仮代入
						offline_Base = PathFromOption(DictationModuleOfflineBasePath
							+ Path.DirectorySeparatorChar + baseFolder.FolderType);
					}
					if (folderPath_Base != null && offline_Base != null)
					{
						// Trailing separators are trimmed from both roots before substitution.
						// Example: roots C:\Work\Tray\ and D:\Off\ become C:\Work\Tray and D:\Off,
						// and folderPath C:\Work\Tray\Sub becomes D:\Off\Sub. String.Replace is
						// case-sensitive and substitutes every occurrence; if the base text is not
						// found, folderPath comes back unchanged.
						folderPath_Base = folderPath_Base.TrimEnd(Path.DirectorySeparatorChar);
						offline_Base = offline_Base.TrimEnd(Path.DirectorySeparatorChar);
						offlinePath = folderPath.Replace(folderPath_Base, offline_Base);
					}
				}
			}
			return offlinePath;
		}
		/// <summary>
		/// 可用性チェック対象フォルダの更新
		/// </summary>
		/// <returns>成功時True</returns>
		internal bool UpdateAccessCheckFolder()
		{
			// 初期化未了で呼出された場合
			if (folderDesignFacade == null)
			{
				return false;
			}
			// 手持ちの登録状態
			FolderAccessChecker checker = FolderAccessChecker.GetInstance();
			// The registered list is copied so the register and unregister calls below don't alter
			// the collection being compared.
			List<string> oldFolders = new List<string>(checker.RegisterdFolder);

			//全フォルダ情報を取得
			FolderManageInfo[] dic_folder = folderDesignFacade.GetAllFolders();

			//登録すべきもの
			List<string> newFolders = new List<string>();
			foreach (FolderManageInfo fmi in dic_folder)
			{
				// Trays, outboxes, speech recognition folders, subfolders, device and root nodes
				// and Unknown are skipped; every other type with a non-empty path is monitored.
				if (fmi.InnerType == FolderType.DictationTray ||
					fmi.InnerType == FolderType.TranscriptionistTray ||
					fmi.InnerType == FolderType.DownloadTray ||
					fmi.InnerType == FolderType.DocumentTray ||
					fmi.InnerType == FolderType.DictationOutBox ||
					fmi.InnerType == FolderType.DocumentOutBox ||
					fmi.InnerType == FolderType.SpeechRecognition ||
					fmi.InnerType == FolderType.SpeechRecognitionQueue ||
					fmi.InnerType == FolderType.SpeechRecognitionFinished ||
					fmi.InnerType == FolderType.SubFolder ||
					fmi.InnerType == FolderType.DeviceManager ||
					fmi.InnerType == FolderType.DeviceRoot ||
					fmi.InnerType == FolderType.PCRoot ||
					fmi.InnerType == FolderType.Unknown)
				{

				}
				else
				{
					if (!String.IsNullOrEmpty(fmi.FolderPath))
					{
						newFolders.Add(fmi.FolderPath);
					}
				}
			}

			//不要になったものを削除
			foreach (String oldF in oldFolders)
			{
				// Only the difference is applied, using exact case-sensitive string equality.
				// Example: old {A, B} and new {B, C} unregisters A, registers C and leaves B
				// alone.
				if (!newFolders.Contains(oldF))
				{
					checker.UnregistFolder(oldF);
				}
			}

			//新規登録
			foreach (String newF in newFolders)
			{
				if (!oldFolders.Contains(newF))
				{
					checker.RegistFolder(newF);
				}
			}

			return true;
		}
		/// <summary>
		/// オン/オフライン状態変化に対応した表示フォルダの切り替え、ログ出力
		/// </summary>
		/// <param name="folder">状態変化時の対象フォルダ</param>
		/// <returns>true:成功 false:処理を行わない</returns>
		internal bool ChangeOnlineStatus(Folder folder)
		{

			// ネットワーク状態の変更に対する処理が行われないケースの考慮
			if (folder.WorkItems == null)
			{
				// この場合はネットワーク状態の変更に対する処理は不要と判断
				return false;
			}

			//自分がベースフォルダならState状態変更は配下のフォルダに及ぶ
			FolderManageInfo baseFolder = folderDesignFacade.GetBaseFolder(folder.TargetPath, true);
			// When GetBaseFolder finds a base for this path, the new status is pushed to
			// everything under the base's path; otherwise to everything under the folder's own
			// path.
			if (baseFolder != null)
			{
				ChangeSubFolderOnlineStatus(baseFolder.FolderPath, folder.OnlineStatus);
			}
			else
			{
				ChangeSubFolderOnlineStatus(folder.TargetPath, folder.OnlineStatus);
			}

			//変化先の状態に基づく処理
			if (folder.OnlineStatus)	//オフライン->オンライン
			{
				// The log names FolderAccessCheck even when the change came from the checker
				// event.
				Logging.Info(CLASSNAME, "FolderAccessCheck", "Status change to Online");

				//属性変更の更新（OffLine->OnLine）
				CheckChangeFolderAttribute(folder.TargetPath);

                
				//オンラインにしたフォルダの配下になるサブフォルダについて
				//オンラインであるならばフォルダツリーの情報を展開しなおす
				ExpandOnlineSubFolder(folder);

				//ネットワーク状態の復旧処理を開始
				CommandProc.RestorationNetwokStatusCommand processInstance = new CommandProc.RestorationNetwokStatusCommand(DateTime.Now);
				// The restoration command is tracked in workingCommand only if Start accepted it;
				// a rejected start is dropped.
				if (processInstance.Start(folder.TargetPath, true))
				{
					lock (workingCommandSync)
					{
						workingCommand.Add(processInstance, AsyncCommand.RestorationNetwokStatus);
					}
				}
			}
			else						//オンライン->オフライン
			{
				// Going offline, contained folders that are still offline have their item lists
				// emptied.
				Logging.Info(CLASSNAME, "FolderAccessCheck", "Status change to Offline");

				//ネットワークアイテムの配下リスト情報を削除する
				DeleteNetworkItem(folder);
			}

			FolderReference targetFolderRef;
			// Listeners get a changed-folder notice for this folder in both directions, provided a
			// PC folder reference can be built for it.
			GetPCFolderReference(out targetFolderRef, folder, true);
			if (targetFolderRef != null)
			{
				List<FolderReference> errorFolders = new List<FolderReference>();
				errorFolders.Add(targetFolderRef);
				// 変化通知
				SyncNotify syncNotify = new SyncNotify();
				syncNotify.ChangedFolderNotice(errorFolders);
			}
			return true;
		}
		
		/// <summary>
		/// オンラインの場合の配下フォルダの展開
		/// </summary>
		/// <param name="folder">対象フォルダ</param>
		private void ExpandOnlineSubFolder(Folder folder)
		{
			FolderManageInfo fmInfo = folderDesignFacade.GetFolder(folder.TargetPath);
			// Registration runs only when the folder is known and has no subfolders recorded yet,
			// so repeated online transitions don't register them twice. The count is checked again
			// after RegisterAllSubFolders because the tree may still have none.
			if (fmInfo == null || fmInfo.SubFolders.Count > 0)
			{
				return;
			}
			folderDesignFacade.RegisterAllSubFolders(fmInfo.FolderType);
			if (fmInfo.SubFolders.Count > 0)
			{

				FolderReference folderRef = null;
				CreateFolderReference(out folderRef, folder);
				foreach (uint subFolderId in fmInfo.SubFolders)
				{
					FolderManageInfo subFm = folderDesignFacade.GetFolder(subFolderId);
					if (subFm != null)
					{
						RegisterNewFolder(folderRef, FolderType.SubFolder, subFm.FolderName, subFm.FolderPath, false, true);
					}
				}
			}
		}
		
		/// <summary>
		/// オフライン時にネットワークアイテムの配下リスト情報を削除する
		/// </summary>
		/// <param name="folder">対象フォルダ</param>
		private void DeleteNetworkItem(Folder folder)
		{
			// 存在しなければスキップ
			if (null == folder)
			{
				return;
			}
			
			List<string> containedFolders;
			GetContainedUnderTargetFolder(folder.TargetPath, out containedFolders);
			if (null != containedFolders)
			{
				// コレクションのロックを使いたいけどデッドロックになる可能性を排除できないのでコレクションだけロックしてアイテムは使用しない
				foreach (string subPath in containedFolders)
				{
					Folder subFolder = GetFolder(subPath);
					// Only contained folders still marked offline are emptied; one that is online
					// again keeps its items.
					if (!subFolder.OnlineStatus)
					{
						// Lock order is root first, then the folder's item lock, matching the
						// other nested use in this class.
						lock(PCFolderRootSync)
						{
							lock (subFolder.workItemSync)
							{
								// Items are copied out first because deleting from the dictionary
								// while enumerating it would throw InvalidOperationException.
								List<WorkItemProperties> deletedItem = new List<WorkItemProperties>();
								foreach (KeyValuePair<string, WorkItemProperties> pair in subFolder.WorkItems)
								{
									deletedItem.Add(pair.Value);
								}
								foreach (WorkItemProperties workItem in deletedItem)
								{
									subFolder.DeleteItem(workItem, Folder.EventType.Innner);
								}
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// 指定フォルダ配下の状態を更新する
		/// </summary>
		/// <param name="folderPath">対象フォルダ</param>
		/// <param name="online">更新後の状態</param>
		private void ChangeSubFolderOnlineStatus(string folderPath, bool online)
		{
			List<string> containedFolders;
			GetContainedUnderTargetFolder(folderPath, out containedFolders);
			if (null != containedFolders)
			{
				foreach(string subPath in containedFolders)
				{
					Folder subFolder = GetFolder(subPath);
					if (subFolder != null)
					{
						// Each contained path that resolves to a Folder gets the status and an
						// attribute refresh right after; unresolved paths are skipped, and no root
						// lock is taken here.
						subFolder.OnlineStatus = online;
						CheckChangeFolderAttribute(subFolder.TargetPath);
					}
				}
			}
		}
		/// <summary>
		/// アクセスチェック可不可の変化通知
		/// </summary>
		/// <param name="sender">通知元</param>
		/// <param name="e">変化したフォルダとオンライン状態</param>
		private void FolderAccessChecker_StatusChanged(object sender, FolderAccessEventArgs e)
		{
			Folder folder = GetFolder(e.FolderPath);
			if (folder != null)
			{
				// Unlike FolderAccessCheck, this stores the reported status and calls
				// ChangeOnlineStatus without comparing to the old value and without holding
				// PCFolderRootSync; unknown paths are ignored.
				folder.OnlineStatus = e.IsOnline;
				ChangeOnlineStatus(folder);
			}
		}

		/// <summary>
		/// Prunes empty directories from the offline mirror root under the folder-tree lock; the
		/// root itself is removed too if it ends up empty.
		/// </summary>
		private void DeleteUnusedOfflineFolder()
		{
			lock (PCFolderRootSync)
			{
				DeleteUnusedOfflineSubFolders(DictationModuleOfflineBasePath);
			}
		}

		/// <summary>
		/// Works bottom-up, children first, so a chain of empty directories collapses in one pass.
		/// Example: Off\A\B with no files removes B, then A, then Off.
		/// </summary>
		private void DeleteUnusedOfflineSubFolders(string folderPath)
		{
			// 存在しなければスキップ
			if (String.IsNullOrEmpty(folderPath) || !Directory.Exists(folderPath))
			{
				return;
			}
			try
			{
				// 配下にサブフォルダがあるか
				IEnumerable<string> subFolders = Directory.EnumerateDirectories(folderPath);
				foreach (string subFolderPath in subFolders)
				{
					DeleteUnusedOfflineSubFolders(subFolderPath);
				}
				// 配下にファイルがいるか
				IEnumerable<string> subFiles = Directory.EnumerateFiles(folderPath);
				// EnumerateDirectories and EnumerateFiles are lazy, so Any() reads the directory
				// again here and sees the state after the child deletions above.
				if (!subFolders.Any() && !subFiles.Any())
				{
					Directory.Delete(folderPath, true);
				}
			}
			catch (Exception ex)
			{
				// A failure is logged and ends work on that directory only; the parent's loop
				// continues with its siblings.
				Logging.Error(CLASSNAME, "DeleteUnusedOfflineSubFolders", String.Empty, ex);
			}
		}

		#endregion //"内部メソッド"
		#region "ファイル転送"
		#region "コピー系"

		/// <summary>
		/// PCフォルダへのファイルコピー処理
		/// </summary>
		/// <param name="destFolder">コピー先フォルダオブジェクト</param>
		/// <param name="workItem">対象ファイル情報</param>
		/// <param name="copy">True : コピー/False : 移動</param>
		/// <param name="autoRename">True : リネーム実施/False : 上書き</param>
		/// <param name="newItem">ドキュメント情報(コピー先)</param>
		/// <param name="isEndTranscription">True : 正規化から停止状態に遷移<br/>
		/// False : 指定された内容でファイル出力</param>
		/// <returns>結果</returns>
		internal ResultCode CopyToManageFolder(Folder destFolder, WorkItemProperties workItem, Boolean copy, Boolean autoRename, out WorkItemProperties newItem, Boolean isEndTranscription)
		{
			Logging.Debug(CLASSNAME, "CopyToManageFolder", Logging.Args(destFolder, workItem, copy));
			newItem = null;
			if (null == destFolder
				|| null == destFolder.WorkItems
				|| null == workItem)
			{
				Logging.Error(CLASSNAME, "CopyToManageFolder", ResultCode.INCORRECT_PARAMETER.ToString());
				return ResultCode.INCORRECT_PARAMETER;
			}
			ResultCode result = ResultCode.SUCCESS;
			try
			{
				// The source Folder is found from the item's file path; it may be null, and then
				// only the destination list is updated.
				Folder orgData = FileOperation.Instance.Processor.GetFolderAutoJudge(null, workItem.FilePath);
				FolderReference folderRef = null;
				CreateFolderReference(out folderRef, destFolder);

				FileCopyAutoConvert move = new FileCopyAutoConvert(folderRef, workItem);
				move.displayEncryptDialog += new FileCopyAutoConvert.DisplayEnprypDialogEventHandler(FileCopyAutoConvert_DisplayEncryptDialog);

				move.ConvertFormat = AudioFormat.NONE;
				move.CheckEncryptPassword();
				move.AutoRename = autoRename;

				// OutputPath reflects the caller's autoRename at this point, so a name clash is
				// only detected against that name.
				string fullPath = move.OutputPath;
				// ファイル名に応じた動作
				Boolean isProcess = true;
				if (File.Exists(fullPath))
				{
					//ファイルリネームがあるか?
					
					CfgWfGeneral general = null;
					MyOptionmanager.GetCfgWfGeneral(out general);
					if (general != null)
					{
						// When the target exists, the option uiResolveFilename overrides the
						// autoRename argument: 1 renames, any other value asks the user. If the
						// option can't be read, the argument is kept.
						autoRename = (general.uiResolveFilename == 1) ? true : false;
					}
					
					if (autoRename)
					{
						move.AutoRename = true;
					}
					else
					{
						// Rename and overwrite set AutoRename; any other answer stops the
						// operation with result still SUCCESS and no file touched.
						PromptFileRenameOverwite dialog = new PromptFileRenameOverwite(Path.GetFileName(fullPath));
						dialog.ShowDialog();

						// ファイル置き換え
						if (dialog.SelectedAction == PromptFileRenameOverwite.SelectAction.Rename_ChangeFileName)
						{
							// 強制リネーム
							move.AutoRename = true;
						}
						// ファイル上書き
						else if (dialog.SelectedAction == PromptFileRenameOverwite.SelectAction.Overwrite_ContinueSaveProcessing)
						{
							// 強制上書き
							move.AutoRename = false;
						}
						// 終了
						else
						{
							// 処理終了
							isProcess = false;
						}
					}
					// OutputPath is read again because changing AutoRename may change the output
					// name.
					fullPath = move.OutputPath;
				}
				// 処理続行ならばファイル移動
				if (isProcess)
				{
					// Both folders' watchers stay suspended through Execute and the list updates
					// below, then are resumed.
					destFolder.SuspendWatch();
					if (orgData != null)
					{
						orgData.SuspendWatch();
					}
					WorkItemProperties renameCheckItem=null;
					// renameCheckItem comes back when an existing destination item was replaced;
					// it is removed from the list before newItem is added so the list doesn't hold
					// both.
					result = move.Execute(copy, out newItem, out renameCheckItem, isEndTranscription);

					if (result == ResultCode.SUCCESS)
					{
						if (copy)
						{
							FileOperation.Instance.Processor.OperationLog.ItemCreated(newItem, destFolder);
						}
						else
						{
							FileOperation.Instance.Processor.OperationLog.ItemMoved(workItem, orgData, destFolder);
						}


						lock (destFolder.workItemSync)
						{
							//移動先にすでにあったドキュメントをアイテムリストから削除
							if (renameCheckItem != null)
							{
								destFolder.DeleteItem(renameCheckItem, Folder.EventType.Innner);
							}
							destFolder.AddItem(newItem, Folder.EventType.Innner);
						}
						// On a move the item leaves the source list; on a copy it stays.
						if (orgData != null && !copy)
						{
							lock (orgData.workItemSync)
							{
								orgData.DeleteItem(workItem, Folder.EventType.Innner);
							}
						}
						// 暗号化オブジェクトの取得
						FileCopyAutoConvert.EncryptType encType;
						String encPass;
						// Encryption logs apply only when the new item is encrypted and the
						// converter reports an encryption; manual encryption also logs the
						// password used.
						if (newItem.IsEncrypted)
						{
							if (move.IsEncrypted(out encType, out encPass))
							{
								WorkItemProperties encItem = new WorkItemProperties(WorkItemKind.Dictation);
								encItem.FileName = move.EncryptedFileName;
								//暗号化オブジェクトログの出力
								FileOperation.Instance.Processor.OperationLog.ItemEncrypted(encItem);
								//手動暗号化の場合の手動暗号化ログの出力
								if (encType == FileCopyAutoConvert.EncryptType.Manual)
								{
									FileOperation.Instance.Processor.OperationLog.ManualEncrypted(newItem.FileName, encPass);
								}
							}
						}
						//最後にリンク先を修正する　ファイル移動のみ
						if (!copy)
						{
							//リンクアイテムの参照ファイルを修正
							bool DummyWCSTrans = false;
							// For moves, link items pointing at the old file are redirected to
							// newItem.FilePath and WCS is told the old and new location; the out
							// flag from the link update is not read.
							FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(workItem, newItem.FilePath, out DummyWCSTrans);
							//WCSへの通知
							FileOperationUtilities.WCSChangeFolderPath(workItem.FolderPath, workItem.FileName, newItem.FolderPath, newItem.FileName);
						}
						//フォーマット変換フォルダならフォーマット変換を実施
						if (folderRef.AutoConversion != null
							&& folderRef.AutoConversion.Enabled
							&& folderRef.AutoConversion.Format != AudioFormat.NONE)
						{
							// Conversion runs on the newly placed item; its result and converted
							// item are not passed back, so this method still reports the copy
							// result.
							WorkItemProperties FConvItem = null;
							CopyToManageFolder_FormatConvert(destFolder, newItem, move.EncryptPassword, autoRename, out FConvItem);
						}
					}
					destFolder.ResumeWatch();
					if (orgData != null)
					{
						orgData.ResumeWatch();
					}
					Logging.FailedError(result, CLASSNAME, "CopyToManageFolder", result.ToString());
				}
			}
			catch (Exception ex)
			{
				Logging.Error(CLASSNAME, "CopyToManageFolder", String.Empty, ex);
				// Any exception becomes DANGER; newItem may already be set if it happened after
				// Execute.
				result = ResultCode.DANGER;
			}
			return result;
		}

		/// <summary>
		/// 自動フォーマット変換
		/// </summary>
		/// <param name="destFolder">コピー先フォルダオブジェクト</param>
		/// <param name="workItem">ドキュメント情報</param>
		/// <param name="password">パスワード</param>
		/// <param name="autoRename">リネーム状態</param>
		/// <param name="newItem">変換後のドキュメント情報</param>
		/// <returns>変換結果</returns>
		///   <retval>ResultCode.SUCCESS:正常終了</retval>
		protected ResultCode CopyToManageFolder_FormatConvert(Folder destFolder, WorkItemProperties workItem, String password, Boolean autoRename, out WorkItemProperties newItem)
		{
			newItem = null;
			if (null == destFolder
				|| null == workItem)
			{
				return ResultCode.INCORRECT_PARAMETER;
			}
			ResultCode result = ResultCode.DANGER;
			FolderReference folderRef = null;

			CreateFolderReference(out folderRef, destFolder);

			//ファイル変換終了
			if (folderRef == null
				|| folderRef.AutoConversion == null
				|| !folderRef.AutoConversion.Enabled
				|| folderRef.AutoConversion.Format == AudioFormat.NONE)
			{
				// Non-conversion folders get a dedicated code rather than SUCCESS.
				return ResultCode.FILEOPERATION_FOCUS_NONConversionFolder;
			}
			
			//ファイル形式比較
			AUDIOFORMAT struFormat = new AUDIOFORMAT(
				(byte)workItem.FileFormat,
				(byte)workItem.QualityDetail.Quality,
				(ushort)0,
				(ushort)workItem.QualityDetail.Channels,
				(uint)workItem.QualityDetail.SamplesPerSec,
				(uint)workItem.QualityDetail.BitsPerSec,
				(ushort)workItem.QualityDetail.BitsPerSample);

			// The item's format fields are packed into AUDIOFORMAT, with the third field fixed at
			// 0, and mapped to a format id; an id equal to the folder's target format means
			// nothing to convert.
			AudioFormat baseFormat = AudioFormatTable.FormatToId(struFormat);

			//形式が同じなら変換しない
			if (baseFormat == folderRef.AutoConversion.Format)
			{
				return ResultCode.SUCCESS;
			}
			try
			{
				//暗号化解除
				if (workItem.IsEncrypted)
				{
					//パスワードが設定されていない場合はデフォルトパスワード を取得
					if (String.IsNullOrEmpty(password))
					{
						// A missing password falls back to the default decrypt password for the
						// item.
						FileOperation.Instance.Processor.GetDefaultDecryptPassword(workItem, out password);
					}
					Boolean isCancel = false;
					DssHeaderResult hresult = DssCryptMulti.DecryptTest(workItem.FilePath, password, false);
					// DecryptTest is retried with each password the user types until it reports
					// Normal; every wrong entry shows a warning and the dialog again, and Cancel
					// aborts with AUTHENTICATION_REQUEST_REJECTED.
					while (hresult != DssHeaderResult.Normal)
					{
						DecryptDialog decryptDlg = new DecryptDialog();
						decryptDlg.FileName = workItem.FileName;
						if (decryptDlg.ShowDialog() == DialogResult.Cancel)
						{
							isCancel = true;
							break;
						}
						password = decryptDlg.inputPassword;
						hresult = DssCryptMulti.DecryptTest(workItem.FilePath, password, false);
						if (hresult != DssHeaderResult.Normal)
						{
							MessageBox.Show(
								string.Format(Glossary.GetString(2944), workItem.FileName)
								, Glossary.GetStringTrimAccesskey(1071)
								, MessageBoxButtons.OK
								, MessageBoxIcon.Warning);
						}
					}
					if (isCancel)
					{
						//処理キャンセル
						return ResultCode.AUTHENTICATION_REQUEST_REJECTED;
					}
				}

				FileCopyAutoConvert converter = new FileCopyAutoConvert(folderRef, workItem);
				converter.AutoRename = autoRename;
				// Encrypted items are decrypted and re-encrypted with the same password; plain
				// items use empty strings for both.
				converter.DecryptPassword = (workItem.IsEncrypted) ? password : String.Empty;
				converter.EncryptPassword = (workItem.IsEncrypted) ? password : String.Empty;

				string fullPath = converter.OutputPath;
				// ファイル名に応じた動作
				Boolean isProcess = true;
				if (File.Exists(fullPath))
				{
					// ファイルが存在していた場合、置き換えるかどうかを選択させる
					DialogResult replaceAnswer = MessageBox.Show(
						string.Format(Glossary.GetString(1333), Path.GetFileName(fullPath))
						, Glossary.GetString(2934)
						, MessageBoxButtons.YesNo
						, MessageBoxIcon.Question);
					// Answering No switches to an auto-renamed output; Yes keeps the current name
					// and overwrites.
					if (replaceAnswer == DialogResult.No)
					{
						converter.AutoRename = true;
						fullPath = converter.OutputPath;
					}
					else if (replaceAnswer == DialogResult.Cancel)
					{
						isProcess = false;
					}
				}
				// 変換処理
				if (isProcess)
				{
					WorkItemProperties newWorkItem = null;
					WorkItemProperties FConvItem = null;
					// Execute runs in copy mode, so the original file remains until the
					// OriginalDeletion step below.
					result = converter.Execute(true, out newWorkItem, out FConvItem);
					newItem = newWorkItem;
					//変換先インスタンスにDictationProcessを取得する。
					if (result == ResultCode.SUCCESS)
					{
						DictationXML workItemXml = new DictationXML(newWorkItem.FilePath, newWorkItem.ObjectKind);
						// The new item's XML is locked while the source item's process and status
						// are copied in and saved; Unlock follows the load whether or not it
						// succeeded.
						workItemXml.Lock();
						if (workItemXml.LoadFromManageFile())
						{
							newWorkItem.DictationProcess = workItem.DictationProcess;
							newWorkItem.DictationStatus = workItem.DictationStatus;
							workItemXml.DictationProcess = newWorkItem.DictationProcess;
							workItemXml.DictationStatus = newWorkItem.DictationStatus;
							workItemXml.ValidateDictationXML("CopyToManageFolder_FormatConvert");
							workItemXml.Save(newWorkItem);
							//WCSへの通知
							FileOperationUtilities.WCSChangeProcessStatus(workItem.FolderPath, workItem.FileName, workItem.DictationProcess, workItem.DictationStatus);
						}
						workItemXml.Unlock();

						FileOperation.Instance.Processor.OperationLog.ItemConverted(workItem, newItem.FileName);
						lock (destFolder.workItemSync)
						{
							//フォーマット変更でリストには残るaddに更新を使用するのでフォーマット前の物を削除
							if (FConvItem != null)
							{
								// FConvItem, when returned, is an existing destination item that
								// is removed before the converted item is added.
								destFolder.DeleteItem(FConvItem, Folder.EventType.Innner);
							}
							//変換後のドキュメントをアイテムリストに追加
							destFolder.AddItem(newWorkItem, Folder.EventType.Innner);
						}
						// 自動変換の場合、元ファイルを削除する(オプションに従う)
						if (folderRef.AutoConversion.OriginalDeletion)
						{
							// The original's file set is deleted only when the option asks for it,
							// and the item leaves the list only when that delete succeeds.
							if (FileOperationUtilities.DeleteItemFileSet(workItem) == ResultCode.SUCCESS)
							{
								FileOperation.Instance.Processor.OperationLog.ItemDeleted(workItem);
								lock (destFolder.workItemSync)
								{
									destFolder.DeleteItem(workItem, Folder.EventType.Innner);
								}
							}
						}
					}
				}
				else
				{
					//結果ステータスがおかしいので結果は成功で返す
					result = ResultCode.SUCCESS;
				}
			}
			catch (Exception ex)
			{
				// An exception is logged; result is then DANGER unless Execute had already set
				// another value.
				Logging.Error(CLASSNAME, "CopyToManageFolder_FormatConvert", String.Empty, ex);
			}
			return result;
		}
		
		/// <summary>
		///	暗号化パスワード入力ダイアログを表示する
		/// </summary>
		/// <param name="passward">入力されたパスワード</param>
		/// <param name="encryptFormat">選択された暗号化形式</param>
		/// <param name="name">ファイル名</param>
		/// <param name="fileFormat">ファイル形式</param>
		/// <returns>True : 入力確定/False : キャンセル</returns>
		private bool FileCopyAutoConvert_DisplayEncryptDialog(out string passward, out EncryptionFormatType encryptFormat, string name, DssFileFormat fileFormat)
		{
			// Defaults are set first so a cancelled dialog returns false with an empty password
			// and format 0.
			passward = String.Empty;
			encryptFormat = 0;
			bool ret = false;
			EncryptionPasswordDialog encryptionPasswordDialog = null;
			// Pro format files get the Pro variant of the dialog; the rest of the flow is the same
			// for both.
			if (fileFormat == DssFileFormat.Pro)
			{
				encryptionPasswordDialog = new EncryptionProPasswordDialog();
			}
			else
			{
				encryptionPasswordDialog = new EncryptionPasswordDialog();
			}

			encryptionPasswordDialog.FileName = name;
			if (encryptionPasswordDialog.ShowDialog() == DialogResult.OK)
			{
				ret = true;
				passward = encryptionPasswordDialog.Password;
				encryptFormat = (EncryptionFormatType)encryptionPasswordDialog.EncryptionFormat;
			}

			return ret;
		}

		#endregion //"コピー系"
		#endregion "ファイル転送"
	}
}
