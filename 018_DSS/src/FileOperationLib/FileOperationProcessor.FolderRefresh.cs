/*
 * Keeps the in-memory tree of PC folders and their work items in step with the disk, builds
 * FolderReference snapshots of that tree, and follows folder renames reported by the folder
 * watcher. RefreshFolder reloads one folder's work items and then hands off to
 * RefreshFolder_Register, which walks subfolders recursively, registers directories found on disk
 * and unregisters registered ones that have gone. Both fill add and remove lists that become
 * SyncNotify notices only after the walk ends. Shared state is guarded by PCFolderRootSync and
 * each Folder's workItemSync, taken in that order, and manual-refresh start and end notices are
 * raised outside the root lock. The extensions used to filter loaded files come from
 * GetSupportExtensions, which reads option settings; an encryption helper swaps a document item
 * for its encrypted copy while folder watching is paused.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

using DSS;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using DSS.DictationLib;
using DSS.FolderLib;
using DSS.DictationXMLLib;
using DSS.FileOperationLib.Log;

using OptionManagement;
using System.Linq;


namespace DSS.FileOperationLib
{
	internal partial class FileOperationProcessor
	{
		#region publicメソッド
		/// <summary>
		/// Encrypts one document item by running FileCopyAutoConvert with the password, then puts
		/// the encrypted copy in the original's place inside docFolder. Watching on docFolder is
		/// suspended first, so the folder's own file changes are not reported back as watcher
		/// events. Every exit after SuspendWatch calls ResumeWatch: the reference failure, the
		/// exception path, the failed result and the success branch. A null or empty password
		/// returns Success and changes nothing.
		/// </summary>
		private ResultCode EncryptForSpecifiedDocumentFile(WorkItemProperties documentItem, string encryptPassword, Folder docFolder)
		{
			ResultCode result;

			// 引数チェック
			if (documentItem == null) return ResultCode.InvalidArgument;
			if (docFolder == null) return ResultCode.InvalidArgument;
			if (string.IsNullOrEmpty(encryptPassword))
			{
				// パスワードの指定無し
				return ResultCode.Success;
			}

			// フォルダ変更通知を停止する
			docFolder.SuspendWatch();

			// フォルダ情報格納用オブジェクト生成
			FolderReference targetFolderReference = null;
			// Only the single folder is needed here, so subFolder is false; if no reference can be
			// built, the watch is resumed here because SuspendWatch has already run.
			GetPCFolderReference(out targetFolderReference, docFolder, false);
			if (targetFolderReference == null)
			{
				docFolder.ResumeWatch();
				return ResultCode.GeneralError;
			}

			// WorkItem, Document, そしてDocument本体用FileCopyAutoConvertオブジェクト生成
			FileCopyAutoConvert copyItem = new FileCopyAutoConvert(targetFolderReference, documentItem);
			copyItem.UpdateProgress = null;	// ループで呼ばれるので進捗表示処理は行わない
			copyItem.EncryptPassword = encryptPassword;
			copyItem.ConvertFormat = AudioFormat.DS2;	// This is a tentative treatment

			// The previous cursor is saved so both the exception path and the normal end can put
			// it back after the wait cursor.
			Cursor cur = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			WorkItemProperties copyedTargetItem;
			WorkItemProperties copyedExtScriptItem;
			try
			{
				// Execute returns the encrypted copy and, when present, a linked external script
				// item; both out values are read only when the result is Success.
				result = copyItem.Execute(false, out copyedTargetItem, out copyedExtScriptItem);
			}
			catch
			{
				// フォルダ変更通知を再開する
				docFolder.ResumeWatch();
				Cursor.Current = cur;
				// The exception is rethrown after watch and cursor are restored, so the caller
				// still sees the original failure.
				throw;
			}
			// A failed copy resumes watching at once; on success it is resumed only after the item
			// swap, so the swap is never seen by the watcher.
			if (result != ResultCode.Success)
			{
				// フォルダ変更通知を再開する
				docFolder.ResumeWatch();
			}
			if (result == ResultCode.Success)
			{
				// ディクテーション暗号化完了処理
				FileOperation.Instance.Processor.OperationLog.ItemEncrypted(documentItem);

				// Delete and add run under the folder's workItemSync, so readers of WorkItems
				// never see the folder with both or neither of the old and encrypted items.
				lock (docFolder.workItemSync)
				{
					// ディクテーション音ファイル有リンク先書類ファイル削除
					if (copyedExtScriptItem != null)
					{
						docFolder.DeleteItem(copyedExtScriptItem, Folder.EventType.Innner);
					}

					// 暗号化前ディクテーション音ファイル及び書類ファイル削除
					docFolder.DeleteItem(documentItem, Folder.EventType.Innner);
					// The encrypted copy is added only after the original and its script item are
					// removed from the folder.
					docFolder.AddItem(copyedTargetItem, Folder.EventType.Innner);

					// 自身を参照するディクテーション情報を更新する
					bool isDictationInfoFileChanged;
					// Items that link to the original document are pointed at the encrypted copy's
					// file path; the changed flag is not used here.
					UpdateLinkedItemTargetFile(documentItem, copyedTargetItem.FilePath, out isDictationInfoFileChanged);
				}
				// フォルダ変更通知を再開する
				docFolder.ResumeWatch();

				if (result == ResultCode.Success)
				{
					// フォルダ変更通知(更新)
					SyncNotify notify = new SyncNotify();
					// The item-changed notice is sent only after ResumeWatch, once the folder's
					// contents are final.
					notify.ChangedItemNotice();
				}
			}
			Cursor.Current = cur;
			// The result of Execute decides whether the item is swapped and the notices are sent,
			// and is returned, so a failed copy is not reported as an encrypted file.
			return result;
		}

		/// ******************************************************************
		/// <summary>
		///		フォルダツリーを新規生成し返却します。
		/// </summary>
		/// <param name="folderList">返却用(新フォルダツリー)</param>
		/// <returns>true 成功、false 失敗</returns>
		/// ******************************************************************
		internal bool GetAllPCFolderReferences(out List<FolderReference> folderList)
		{
			Logging.Debug(CLASSNAME, "GetAllPCFolderReferences", Logging.Args());

			//------------------
			// 前提Object有無チェック
			//------------------
			folderList = null;
			// Without the root tree no references can be built, so folderList stays null and false
			// is returned.
			if (myPCFolderRoot == null)
			{
				Logging.Error(CLASSNAME, "GetAllPCFolderReferences", "myPCFolderRoot is null");
				return false;
			}

			//------------------
			// フォルダツリー作成
			//------------------
			MakeFolderReferenceTree(out folderList);

			//------------------
			// 返却
			//------------------
			return true;
		}

		/// ******************************************************************
		/// <summary>
		///		指定FolderTypeのPCツリーにおけるフォルダ情報を取得し返却します。
		/// </summary>
		/// <param name="folder">返却用(フォルダ情報)</param>
		/// <param name="type">返却用(目的のFolderType)</param>
		/// <param name="subFolder">返却用(サブフォルダを含めて取得するか判定するFlag)</param>
		/// <returns>true 成功、false 失敗</returns>
		/// ******************************************************************
		internal bool GetPCFolderReference(out FolderReference folder, FolderType type, bool subFolder)
		{
			// Maps the public FolderType to the option-manager uint type and delegates to the uint
			// overload.
			uint cfgFolderType = ConvertFolderTypes(type);
			return GetPCFolderReference(out folder, cfgFolderType, subFolder);
		}

		/// ******************************************************************
		/// <summary>
		///		FolderReference（public用）からPC用FolderReferenceを取得返却します。
		/// </summary>
		/// <param name="folder">返却用(PC用のフォルダ情報)</param>
		/// <param name="srcFolder">目的のパブリック用フォルダ情報</param>
		/// <param name="subFolder">返却用(サブフォルダを含めて取得するか判定するFlag)</param>
		/// <returns>true 成功、false 失敗</returns>
		/// ******************************************************************
		internal bool GetPCFolderReference(out FolderReference folder, FolderReference srcFolder, bool subFolder)
		{
			folder = null;
			if (srcFolder == null)
			{
				return false;
			}
			// Custom and sub folders cannot be identified by FolderType alone, so their
			// option-manager type is looked up by the reference's ID string; every other type goes
			// through the FolderType overload.
			if (srcFolder.FolderType == FolderType.CustomFolder || srcFolder.FolderType == FolderType.SubFolder)
			{
				uint cfgFolderType = this.folderDesignFacade.FindFolderType(srcFolder.IDString);
				return GetPCFolderReference(out folder, cfgFolderType, subFolder);
			}
			else
			{
				return GetPCFolderReference(out folder, srcFolder.FolderType, subFolder);
			}
		}

		/// ******************************************************************
		/// <summary>
		///		指定FolderTypeのPCツリーにおけるフォルダ情報を取得し返却します。
		/// </summary>
		/// <param name="folderRef">返却用(フォルダ情報)</param>
		/// <param name="cfgFolderType">OptionManager用FolderType</param>
		/// <param name="subFolder">返却用(サブフォルダを含めて取得するか判定するFlag)</param>
		/// <returns>true 成功、false 失敗</returns>
		/// ******************************************************************
		internal bool GetPCFolderReference(out FolderReference folderRef, uint cfgFolderType, bool subFolder)
		{
			// folderRef is cleared first so that every false return leaves it null.
			folderRef = null;

			//-------------------
			// 前提Object有無チェック
			//-------------------
			if (myPCFolderRoot == null)
			{
				return false;
			}

			bool ret = false;

			//-------------------
			// 取得処理
			//-------------------
			if (subFolder)
			{
				//---------------
				// subFolder取得
				//---------------
				List<FolderReference> folderTree = null;
				// With subFolder true, a tree rooted at the requested type is built and its first
				// entry returned with its subfolders filled; a null or empty tree gives false.
				MakeFolderReferenceTree(out folderTree, cfgFolderType);
				if (folderTree != null && folderTree.Count > 0)
				{
					folderRef = folderTree[0];
					ret = true;
				}
			}
			else
			{
				//---------------
				// 単純取得
				//---------------
				bool createReturn = CreateFolderReference(out folderRef, cfgFolderType) == ResultCode.Success;
				// With subFolder false, only the single reference is created and filled by
				// SetFolderGeneralData.
				if (createReturn)
				{
					SetFolderGeneralData(folderRef, false);
					ret = true;
				}
			}

			if (ret == false)
			{
				// Either failure path logs one warning carrying the requested type and flag.
				Logging.Warn(CLASSNAME, "GetPCFolderReference", Logging.ResArgs(ResultCode.CanNotGetFolderReference, cfgFolderType, subFolder));
			}

			return (ret);
		}

		/// ******************************************************************
		/// <summary>
		///		指定FolderTypeのPCツリーにおけるフォルダ情報を取得し返却します。
		/// </summary>
		/// <param name="folderRef">返却用(フォルダ情報)</param>
		/// <param name="folder">指定FolderReference</param>
		/// <param name="subFolder">返却用(サブフォルダを含めて取得するか判定するFlag)</param>
		/// <returns>true 成功、false 失敗</returns>
		/// ******************************************************************
		internal bool GetPCFolderReference(out FolderReference folderRef, Folder folder, bool subFolder)
		{
			// Same flow as the uint overload, but the tree is built from the Folder's TargetPath
			// and the single reference from the Folder object itself.
			folderRef = null;
			//-------------------
			// 前提Object有無チェック
			//-------------------
			if (myPCFolderRoot == null)
			{
				return false;
			}

			bool ret = false;

			//-------------------
			// 取得処理
			//-------------------
			if (subFolder)
			{
				//---------------
				// subFolder取得
				//---------------
				List<FolderReference> folderTree = null;
				MakeFolderReferenceTree(out folderTree, folder.TargetPath);
				if (folderTree != null && folderTree.Count > 0)
				{
					folderRef = folderTree[0];
					ret = true;
				}
			}
			else
			{
				//---------------
				// 単純取得
				//---------------
				bool createReturn = CreateFolderReference(out folderRef, folder) == ResultCode.Success;
				if (createReturn)
				{
					SetFolderGeneralData(folderRef, false);
					ret = true;
				}
			}

			if (ret == false)
			{
				// folder is dereferenced here and in the subfolder branch, so this overload needs
				// a non-null Folder.
				Logging.Warn(CLASSNAME, "GetPCFolderReference", Logging.ResArgs(ResultCode.CanNotGetFolderReference, folder.MyFolderType, subFolder));
			}

			return (ret);
		}

		/// ******************************************************************
		/// <summary>
		///		フォルダパスより該当するPCツリーにおけるフォルダ情報を取得し返却します。
		/// </summary>
		/// <param name="folderRef">返却用(フォルダ情報)</param>
		/// <param name="selectFolder">フォルダ名</param>
		/// <returns>true 成功、false 失敗</returns>
		/// ******************************************************************
		internal bool GetPCFolderReferenceFromSelectFolder(out FolderReference folderRef, string selectFolder)
		{

			folderRef = null;
			// The select-folder name is resolved through the folder design facade; an unknown name
			// leaves folderRef null and gives false.
			FolderManageInfo folder = folderDesignFacade.GetSelectFolder(selectFolder);
			if (folder != null)
			{
				// The result code is not checked; success is judged only by whether folderRef was
				// set.
				CreateFolderReference(out folderRef, folder.FolderType);
			}

			if (folderRef == null)
			{
				return false;
			}

			return true;
		}

		/// ******************************************************************
		/// <summary>
		///		FolderReferenceの子FolderReferenceから指定タイプのものを探し返却します.
		/// </summary>
		/// <param name="folder">検索対象元FolderReference</param>
		/// <param name="type">検索対象FolderType</param>
		/// <returns>発見したFolderReference</returns>
		/// ******************************************************************
		internal FolderReference FindSubFolder(FolderReference folder, FolderType type)
		{
			if (folder == null || folder.SubFolders == null)
			{
				return null;
			}

			FolderReference result = null;
			// Direct children are scanned first, so a match one level down wins over a deeper
			// match under an earlier sibling.
			for (int i = 0; i < folder.SubFolders.Count; i++)
			{
				if (folder.SubFolders[i] != null && folder.SubFolders[i].FolderType == type)
				{
					result = folder.SubFolders[i];
					break;
				}
			}

			if (result == null)
			{
				// Only when no direct child matches does the search recurse into each child in
				// order and return the first hit; null children are handled by the null check at
				// the top of the recursive call.
				for (int i = 0; i < folder.SubFolders.Count; i++)
				{
					result = FindSubFolder(folder.SubFolders[i], type);
					if (result != null)
					{
						break;
					}
				}
			}

			return result;
		}

		/// ******************************************************************
		/// <summary>
		///		FolderReferenceの子FolderReferenceから指定パスのものを探し返却します.
		/// </summary>
		/// <param name="folder">検索対象元FolderReference</param>
		/// <param name="path">対象のパス</param>
		/// <returns>発見したFolderReference</returns>
		/// ******************************************************************
		internal FolderReference FindSubFolder(FolderReference folder, string path)
		{
			// Same two-phase search as the FolderType overload, but matching on TargetPath.PathIs;
			// a null path returns null.
			if (folder == null || folder.SubFolders == null || path == null)
			{
				return null;
			}

			FolderReference result = null;
			for (int i = 0; i < folder.SubFolders.Count; i++)
			{
				// The comparison uses ToLower on both sides, so "C:\Data\Sub" matches
				// "c:\data\SUB"; no other normalization is done, so a trailing separator on one
				// side does not match.
				if (folder.SubFolders[i] != null
					&& folder.SubFolders[i].TargetPath != null
					&& folder.SubFolders[i].TargetPath.PathIs != null
					&& folder.SubFolders[i].TargetPath.PathIs.ToLower() == path.ToLower())
				{
					result = folder.SubFolders[i];
					break;
				}
			}

			if (result == null)
			{
				for (int i = 0; i < folder.SubFolders.Count; i++)
				{
					result = FindSubFolder(folder.SubFolders[i], path);
					if (result != null)
					{
						break;
					}
				}
			}

			return result;
		}

		/// ******************************************************************
		/// <summary>
		///		指定フォルダとそのサブフォルダをリフレッシュする
		/// </summary>
		/// <param name="targetFolder">更新したいフォルダ</param>
		/// <returns>実行結果</returns>
		/// ******************************************************************
		internal ResultCode RefreshFolder(FolderReference targetFolder, ProcessCanceler cancelFunc)
		{

			//---------------
			// 前処理
			//---------------
			if (myPCFolderRoot == null)
			{
				Logging.Error(CLASSNAME, "RefreshFolder", "myPCFolderRoot is null");
				return ResultCode.GeneralError;
			}

			// A reference without a path cannot be mapped to a Folder, so it is rejected before
			// any lock is taken or notice raised.
			if ((null == targetFolder) || (null == targetFolder.TargetPath) || (null == targetFolder.TargetPath.PathIs))
			{
				Logging.Error(CLASSNAME, "RefreshFolder", ResultCode.InvalidArgument.ToString());
				return (ResultCode.InvalidArgument);
			}
			Logging.Debug(CLASSNAME, "RefreshFolder", Logging.Args(Logging.Str(targetFolder.TargetPath)));

			// Virtual folder types return Success at once; nothing is reloaded and no refresh
			// notices are raised.
			if (IsVirtualFolder(targetFolder.FolderType))
			{
				//仮想フォルダは即returnする。
				return ResultCode.Success;
			}

			//--------------
			// 取扱注意フォルダの処理
			//--------------
			if (IsDeviceFolder(targetFolder.TargetPath.PathIs))
			{
				//--------------
				// 取扱注意フォルダなら情報を取得して返す
				//--------------
				List<DictationReference> innerFile;
				// Device folders are not scanned here; their items are read through the device
				// cache, the returned list is discarded, and no start or end notice is raised.
				GetDeviceFolderItemsListFromCache(targetFolder, null, out innerFile, true);
				return ResultCode.Success;
			}

			//--------------
			// 各パラメタ用意
			//--------------
			FolderAccessChecker.GetInstance().IsOnline(targetFolder.TargetPath.PathIs);
			// These lists are filled by RefreshFolder_Register and the attribute check below, and
			// become SyncNotify notices at the end.
			List<FolderReference> addFolderList = new List<FolderReference>();
			List<FolderReference> changedFolderList = new List<FolderReference>();
			List<FolderReference> removeFolderList = new List<FolderReference>();

			RefreshFolderEventArgs args = new RefreshFolderEventArgs();
			ArrayList extentionList = null;
			Folder folder = null;
			Folder parentFolder = null;
			ResultCode result = ResultCode.GeneralError;

			Object lockObject;
			lockObject = this.PCFolderRootSync;
			// Folder lookup, parent resolution, extension list and the start-notice arguments are
			// all prepared under the root lock; the notice itself is raised after the lock is
			// released.
			lock (lockObject)
			{
				//-----------------
				// 対象フォルダを取得する
				//-----------------
				folder = this.GetFolder(targetFolder.IDString);
				if (folder == null)
				{
					Logging.Error(CLASSNAME, "RefreshFolder", "Get folder:" + Logging.Str(targetFolder.IDString));
					// Early returns inside this lock come before the start notice, so no end
					// notice is owed on these paths.
					return ResultCode.FolderWatchIsNotFound;
				}

				//-----------------
				// 親フォルダを取得する
				//-----------------
				// SubFolderなら親の親、そうでなければ親を見る
				parentFolder = (folder.MyFolderType == FolderType.SubFolder) ?
					FileOperationUtilities.GetSubfoldersParent(folder, true) : folder;
				// parentFolder is used only for the online check that picks between the two
				// branches below.
				if (parentFolder == null)
				{
					Logging.Error(CLASSNAME, "RefreshFolder", "Get folder:" + Logging.Str(targetFolder.IDString));
					return ResultCode.FolderWatchIsNotFound;
				}


				//-----------------
				// 対象とする拡張子を取得する
				//-----------------
				if (!GetSupportExtensions(folder.TargetType, out extentionList))
				{
					Logging.Error(CLASSNAME, "RefreshFolder", "GetSupportExtensions");
					return ResultCode.GeneralError;
				}
				//-----------------
				// フォルダ更新通知発行(Start)
				//-----------------

				SetRefreshFolderEventArgs(ref args, folder);
				// The start notice is typed Manual, matching the end notice raised at the bottom
				// with endRefresh set.
				args.type = RefreshFolderEventArgs.RefreshType.Manual;
			}

			// Raised outside PCFolderRootSync, so listeners can take that lock without waiting on
			// this thread.
			FileOperation.Instance.ManualRefreshFolderNoticeInvoke(args);

			//-----------------
			// 対象フォルダが見つからない場合と中止された場合は終了
			//-----------------
			if (Folder.IsOnline(parentFolder.TargetPath, true))
			{
				// Online branch: if the folder's directory is gone, the nearest ancestor that
				// still exists is refreshed instead of the folder.
				if (!Directory.Exists(folder.TargetPath))
				{
					// 通常フォルダが削除されていたら
					// 親がいるときは親まで追っていき存在するもので更新する
					folder = folder.ParentFolder;
					// Walks up ParentFolder until a directory exists; if none exists, folder ends
					// as null and is passed on as such.
					for (; folder != null; folder = folder.ParentFolder)
					{
						if (Directory.Exists(folder.TargetPath))
						{
							break;
						}
					}
					FolderReference removedFolderRef = null;
					CreateFolderReference(out removedFolderRef, folder);
					// Only the ancestor's subfolder tree is re-registered; its own work items are
					// not reloaded, and subfolders that vanished land in removeFolderList.
					if (RefreshFolder_Register(removedFolderRef, addFolderList, removeFolderList, cancelFunc) == ResultCode.Aborted)
					{
						result = ResultCode.Aborted;
					}
					else
					{
						// Any result from RefreshFolder_Register other than Aborted, errors
						// included, counts as Success here.
						result = ResultCode.Success;
					}


				}
				else
				{
					//-----------------
					// 自フォルダを更新
					//-----------------
					lockObject = this.PCFolderRootSync;
					// Lock order is PCFolderRootSync then the folder's workItemSync, the same
					// order used elsewhere in this file.
					lock (lockObject)
					{
						lock (folder.workItemSync)
						{
							// The current items are set aside and an empty dictionary installed,
							// so LoadAllWorkItems fills a fresh set; if the load fails the saved
							// dictionary is put back and the folder keeps its old contents.
							Dictionary<string, WorkItemProperties> tempWorkItems = folder.WorkItems;
							folder.WorkItems = new Dictionary<string, WorkItemProperties>();

							result = LoadAllWorkItems(
								folder,
								null,
								folder.TargetType,
								extentionList,
								LoadItemTarget.All,
								cancelFunc);

							if (result != ResultCode.Success)
							{
								folder.WorkItems = tempWorkItems;
							}

							if (result == ResultCode.Success)
							{
								// ネットワークフォルダの場合はここで接続して来たか調べて通知する
								if (targetFolder.IsNetworkFolder)
								{
									// For an online network folder that still holds an item marked
									// Offline after the reload, ChangeOnlineStatus runs once for
									// the folder; the loop stops at the first such item.
									if (folder.OnlineStatus && folder.WorkItems != null)
									{
										foreach (KeyValuePair<string, WorkItemProperties> item in folder.WorkItems)
										{
											if (item.Value.Location == LocationStatus.Offline)
											{
												//オンラインになったフォルダがあったので、オンラインルールを通す
												this.ChangeOnlineStatus(folder);
												break;
											}
										}
									}
								}
							}

							//-----------------
							// アダプテーションデータ振り分けルールの通知
							//-----------------
							// 振り分け親フォルダだった場合
							if (folder.MyFolderType == FolderType.Adaptation)
							{
								// Adaptation folders request a redistribution refresh after every
								// reload, whether the load succeeded or not.
								SyncNotify notify = new SyncNotify();
								notify.AdaptationDataRedirectRequest(AdaptationDataRedirectRequestEventArgs.RequestCommand.Refresh);
							}
						}

						// 更新日を変更したので、[フォルダ]フォルダをその親フォルダと配下のフォルダ
						// を再取得する
						if (CheckChangeFolderAttribute(folder.TargetPath))
						{
							// When CheckChangeFolderAttribute reports a change, the folder is
							// re-read with its subtree and queued for a changed-folder notice.
							FolderReference _FolderRef = null;
							GetPCFolderReference(out _FolderRef, folder, true);
							if (_FolderRef != null)
							{
								changedFolderList.Add(_FolderRef);
							}
						}
					}

					//-----------------
					// サブフォルダを更新
					//-----------------
					if (result == ResultCode.Success)
					{
						// Subfolders are registered only after the folder's own items loaded;
						// RefreshFolder_Register rebuilds targetFolder with its subfolders before
						// walking it.
						if (RefreshFolder_Register(targetFolder, addFolderList, removeFolderList, cancelFunc) == ResultCode.Aborted)
						{
							result = ResultCode.Aborted;
						}
					}
				}
			}
			else
			{
				//-----------------
				// 自フォルダを更新
				//-----------------
				lockObject = this.PCFolderRootSync;
				// Offline branch: the same reload as above, but without checking whether the
				// directory still exists.
				lock (lockObject)
				{
					lock (folder.workItemSync)
					{
						Dictionary<string, WorkItemProperties> tempWorkItems = folder.WorkItems;
						folder.WorkItems = new Dictionary<string, WorkItemProperties>();

						result = LoadAllWorkItems(
							folder,
							null,
							folder.TargetType,
							extentionList,
							LoadItemTarget.All,
							cancelFunc);

						if (result != ResultCode.Success)
						{
							folder.WorkItems = tempWorkItems;
						}

						if (result == ResultCode.Success)
						{
							// ネットワークフォルダの場合はここで接続して来たか調べて通知する
							if (targetFolder.IsNetworkFolder)
							{
								if (folder.OnlineStatus && folder.WorkItems != null)
								{
									foreach (KeyValuePair<string, WorkItemProperties> item in folder.WorkItems)
									{
										if (item.Value.Location == LocationStatus.Offline)
										{
											//オンラインになったフォルダがあったので、オンラインルールを通す
											this.ChangeOnlineStatus(folder);
											break;
										}
									}
								}
							}
						}

						//-----------------
						// アダプテーションデータ振り分けルールの通知
						//-----------------
						// 振り分け親フォルダだった場合
						if (folder.MyFolderType == FolderType.Adaptation)
						{
							SyncNotify notify = new SyncNotify();
							notify.AdaptationDataRedirectRequest(AdaptationDataRedirectRequestEventArgs.RequestCommand.Refresh);
						}
					}

					// 更新日を変更したので、[フォルダ]フォルダをその親フォルダと配下のフォルダ
					// を再取得する
					if (CheckChangeFolderAttribute(folder.TargetPath))
					{
						FolderReference _FolderRef = null;
						GetPCFolderReference(out _FolderRef, folder, true);
						if (_FolderRef != null)
						{
							changedFolderList.Add(_FolderRef);
						}
					}
				}

				//-----------------
				// サブフォルダを更新 
				//-----------------
				if (result == ResultCode.Success)
				{
					if (RefreshFolder_Register(targetFolder, addFolderList, removeFolderList, cancelFunc) == ResultCode.Aborted)
					{
						result = ResultCode.Aborted;
					}
				}
			}


			//-----------------
			// フォルダ更新通知発行(add,changed,remove)
			//-----------------
			// フォルダ変更通知(更新)
			SyncNotify notify2 = new SyncNotify();
			// When any folder was added, AddFolderNotice is the only notice sent; the delete and
			// change lists go out only when nothing was added.
			if (addFolderList.Count > 0)
			{
				//フォルダの新規登録が起こったので、FolderReferenceを作りなおして通知
				notify2.AddFolderNotice();
			}
			else
			{
				// 更新日を変更した場合は削除と更新は同時に通知することは出来ない通知内容が違う
				if (removeFolderList.Count > 0)
				{
					// Delete and change notices can both be sent in one refresh, delete first.
					notify2.DeleteFolderNotice(removeFolderList);
				}
				if (changedFolderList.Count > 0)
				{
					notify2.ChangedFolderNotice(changedFolderList);
				}
			}

			//-----------------
			// フォルダ更新通知発行(End)
			//-----------------
			args = new RefreshFolderEventArgs();
			// The end notice carries only the Manual type and endRefresh; it is raised on every
			// path that raised the start notice.
			args.type = RefreshFolderEventArgs.RefreshType.Manual;
			args.endRefresh = true;
			FileOperation.Instance.ManualRefreshFolderNoticeInvoke(args);


			// Aborted when cancelFunc fired during the walk; otherwise the load result or Success
			// from the vanished-folder path.
			return (result);
		}

		/// ******************************************************************
		/// <summary>
		///		指定フォルダ配下のサブフォルダに対してPCフォルダツリーの更新を行う。
		/// </summary>
		/// <param name="parentFolderRef">更新したいフォルダ</param>
		/// <param name="addList">追加されたフォルダのFolderReferenceを詰めて返却します。</param>
		/// <param name="removeList">削除されたフォルダのFolderReferenceを詰めて返却します。</param>
		/// <param name="cancelFunc">中断判定</param>
		/// <returns>実行結果</returns>
		/// ******************************************************************
		private ResultCode RefreshFolder_Register(FolderReference parentFolderRef, List<FolderReference> addList, List<FolderReference> removeList, ProcessCanceler cancelFunc)
		{
			// The caller's reference is replaced by a freshly built tree with subfolders, so the
			// SubFolders walked below reflect the current registration; if that fails the out
			// value is null and InvalidArgument is returned.
			GetPCFolderReference(out parentFolderRef, parentFolderRef, true);
			if (parentFolderRef == null || parentFolderRef.TargetPath == null || parentFolderRef.TargetPath.PathIs == null || addList == null || removeList == null)
			{
				return ResultCode.InvalidArgument;
			}
			// The live Folder supplies the target type and parent for any subfolder registered
			// below.
			Folder parentFolder = GetFolder(parentFolderRef.IDString);
			if (parentFolder == null)
			{
				return ResultCode.FolderWatchIsNotFound;
			}

			//-----------------
			// Extensionを求める
			//-----------------
			ArrayList extentionList = null;
			// The extension group follows the reference's FolderType: the five document types use
			// document extensions, the two adaptation types the fixed log extension, all others
			// dictation extensions. For example, a DocumentOutBox folder filters by the option's
			// supported document types.
			FoldersTargetFile targetFile = FoldersTargetFile.Dictation;
			if (parentFolderRef.FolderType == FolderType.MyDocument ||
				parentFolderRef.FolderType == FolderType.DocumentTray ||
				parentFolderRef.FolderType == FolderType.DocumentEMail ||
				parentFolderRef.FolderType == FolderType.DocumentFTP ||
				parentFolderRef.FolderType == FolderType.DocumentOutBox)
			{
				targetFile = FoldersTargetFile.Document;
			}
			else if (parentFolderRef.FolderType == FolderType.Adaptation ||
				parentFolderRef.FolderType == FolderType.AdaptationForwarded)
			{
				targetFile = FoldersTargetFile.Log;
			}
			if (!GetSupportExtensions(targetFile, out extentionList))
			{
				Logging.Error(CLASSNAME, "RefreshFolder_Register", "GetSupportExtensions");
				return ResultCode.GeneralError;
			}

			//------------------
			// 配下のSubFolder(Pathでは発見できなかったがPC構造に登録されているもの)を調査する
			//------------------
			ResultCode retGetFiles;
			// Registered children of type SubFolder are refreshed recursively, depth first, before
			// the parent's directory is listed; children without a path are skipped, and Aborted
			// from any level stops the walk at once.
			if (parentFolderRef.SubFolders != null)
			{
				foreach (FolderReference subFolderRef in parentFolderRef.SubFolders)
				{
					if (subFolderRef.FolderType == FolderType.SubFolder)
					{
						//-----------------
						// nullチェック
						//-----------------
						if ((null == subFolderRef.TargetPath) || (null == subFolderRef.TargetPath.PathIs))
						{
							continue;
						}
						//------------------
						// 中断フラグチェック
						//------------------
						retGetFiles = RefreshFolder_Register(subFolderRef, addList, removeList, cancelFunc);
						if (retGetFiles == ResultCode.Aborted)
						{
							//------------------
							// 中断フラグに基づく返却値の変更
							//------------------
							return ResultCode.Aborted;
						}
					}
				}
			}


			// An offline parent returns PathIsNotOnline without listing; the recursion into
			// registered subfolders above has already run.
			if (!Folder.IsOnline(parentFolderRef.TargetPath.PathIs))
			{
				return ResultCode.PathIsNotOnline;
			}

			//-----------------
			// サブフォルダに関して調査する
			//-----------------
			retGetFiles = ResultCode.Success;
			try
			{
				// EnumerateDirectories is lazy, so each Contains call below and the later loop
				// list the directory again.
				IEnumerable<String> subFolders = Directory.EnumerateDirectories(parentFolderRef.TargetPath.PathIs);

				//-----------------
				// PC構造に登録されているが実際には存在しないフォルダを
				// 削除フォルダリストに追加する
				//-----------------
				List<string> unregistSubFolderPath = null;

				// Registered paths under the parent are compared with the directories on disk;
				// each one that is neither the parent nor found on disk is queued for removal and
				// unregistered along with its subfolders.
				GetContainedUnderTargetFolder(parentFolderRef.TargetPath.PathIs, true, out unregistSubFolderPath);
				if (unregistSubFolderPath != null && unregistSubFolderPath.Count > 0)
				{
					// The parent check compares lowercased strings, while Contains against the
					// listed directories is an exact string match.
					foreach (string unregistfolder in unregistSubFolderPath)
					{

						// 同じフォルダ、もしくは見つかったフォルダの場合は処理しない
						if (parentFolderRef.TargetPath.PathIs.ToLower() == unregistfolder.ToLower() ||
							subFolders.Contains(unregistfolder))
						{
							continue;
						}

						Folder unregIstFolder = this.GetFolder(unregistfolder);
						if (unregIstFolder != null)
						{
							FolderReference unregIstFolderRef = null;
							// The reference is built before UnregistSubFolders runs, so the remove
							// notice still describes the folder.
							CreateFolderReference(out unregIstFolderRef, unregIstFolder);
							if (unregIstFolderRef != null)
							{
								removeList.Add(unregIstFolderRef);
							}
							this.UnregistSubFolders(unregIstFolder.TargetPath, true, true, false);
						}

					}
				}

				// Cancel is checked once per directory before any work on it; a cancel sets
				// Aborted and ends the loop.
				foreach (String subFolder in subFolders)
				{
					//------------------
					// 中断フラグチェック
					//------------------
					if (cancelFunc != null && cancelFunc())
					{
						retGetFiles = ResultCode.Aborted;
						break;
					}
					//------------------
					// 登録可能なら登録する
					//!!このif文をlock外に出すとDeadLockになる
					//------------------
					if (this.GetFolderAutoJudge(null, Path2.Combine(subFolder, "dummy.dat")) == null)
					{
						// Registration goes ahead only when GetFolderAutoJudge returns null for a
						// file path inside the directory.
						RefreshFolderEventArgs args = new RefreshFolderEventArgs();
						FolderManageInfo folderinfo = null;
						Folder subFolderObject = null;
						FolderReference subFolderRefObject;
						Object lockObject;

						lockObject = this.PCFolderRootSync;
						lock (lockObject)
						{
							//-----------------
							// サブフォルダの登録
							//-----------------
							uint optionFolderType = OPTIONMNG_FOLDER_TYPE_INVALID;
							// The returned type is not used; the info is read back by path and its
							// FolderType used for the reference below.
							folderDesignFacade.AddFolder(out optionFolderType, subFolder);
							//-----------------							
							// 追加したサブフォルダのFolderManageInfoを取得
							// AddFolder の戻り値のoptionFolderTypeが0の場合がある
							//-----------------
							folderinfo = folderDesignFacade.GetFolder(subFolder);
							// Skipping to the next directory here leaves the lock, and the
							// directory stays registered with the option manager without a Folder
							// object.
							if (folderinfo == null) continue;
							//-----------------
							// Folder情報作成
							//-----------------
							if (!MakePCFolderObject(subFolder, parentFolder.TargetType, FolderType.SubFolder, parentFolder, extentionList, true, out subFolderObject))
							{
								// If the Folder object cannot be made, the directory is skipped
								// and no notice is raised for it.
								continue;
							}
							//-----------------
							// フォルダ更新通知発行(Start)
							//-----------------
							SetRefreshFolderEventArgs(ref args, subFolderObject);
							args.type = RefreshFolderEventArgs.RefreshType.Manual;

						}
						//!!この処理はlock外に出すとDeadLockになる
						FileOperation.Instance.ManualRefreshFolderNoticeInvoke(args);

						// If reference building below fails, this stays null and the recursive
						// call returns InvalidArgument for it, which does not stop the loop.
						subFolderRefObject = null;
						lockObject = this.PCFolderRootSync;
						lock (lockObject)
						{
							//-----------------
							// WorkItemに登録
							//-----------------
							if (LoadAllWorkItems(
								subFolderObject,
								parentFolder,
								parentFolder.TargetType,
								extentionList,
								LoadItemTarget.All,
								cancelFunc) == ResultCode.Aborted)
							{
								// An Aborted load is recorded, but the folder is still set as
								// managed and given a reference; the loop stops at the next cancel
								// check.
								retGetFiles = ResultCode.Aborted;
							}
							//-----------------
							// 生きているフォルダに設定する
							//-----------------
							this.SetManagedFolder(subFolderObject);

							//-----------------
							// 取得したフォルダをFolderReferenceに詰め、返却用のFolderReferenceに突っ込む
							//-----------------
							CreateFolderReference(out subFolderRefObject, folderinfo.FolderType);

							// Only a filled reference is added to the parent's SubFolders and to
							// addList, which the callers turn into AddFolderNotice.
							if (GetSubFolderReference(folderinfo.FolderType, subFolderRefObject) == ResultCode.Success)
							{
								if (parentFolderRef.SubFolders == null)
								{
									parentFolderRef.SubFolders = new List<FolderReference>();
								}
								parentFolderRef.SubFolders.Add(subFolderRefObject);
								addList.Add(subFolderRefObject);
							}
						}



						//------------------
						// 中断フラグチェック
						//------------------
						if (RefreshFolder_Register(subFolderRefObject, addList, removeList, cancelFunc) == ResultCode.Aborted)
						{
							//------------------
							// 中断フラグに基づく返却値の変更
							//------------------
							return (ResultCode.Aborted);
						}
					}
				}
			}
			catch (Exception ex)
			{
				// Exceptions from listing or registering are logged and swallowed; retGetFiles
				// keeps its value, so the method can still return Success.
				Logging.Error(CLASSNAME, "RefreshFolder_Register", "GetDirectories", string.Empty, ex);
			}

			// Success, or Aborted set by a cancel check or a load inside the loop.
			return (retGetFiles);
		}


		/// ******************************************************************
		/// <summary>
		///		指定フォルダに対してPCフォルダツリーの直下Folderである[TranscriptionTray]の
		///		リフレッシュを行う。
		/// </summary>
		/// <returns>実行結果</returns>
		/// ******************************************************************
		internal ResultCode RefreshFolderOnTranscriptionTray(ProcessCanceler cancelFunc)
		{
			//-------------
			// 前提Object有無チェック
			//-------------
			if (myPCFolderRoot == null)
			{
				Logging.Error(CLASSNAME, "RefreshFolderOnTranscriptionTray", "myPCFolderRoot is null");
				return ResultCode.GeneralError;
			}
			Logging.Debug(CLASSNAME, "RefreshFolderOnTranscriptionTray", string.Empty);

			//-------------
			// ダイアログ表示
			//-------------
			if (MessageBox.Show(
				Glossary.GetString(3291),
				Glossary.GetString(2784),
				MessageBoxButtons.OKCancel, MessageBoxIcon.Warning) == DialogResult.Cancel)
			{
				// Cancelling the confirmation dialog returns Aborted without refreshing anything.
				return ResultCode.Aborted;
			}

			//-------------
			// 調査処理
			//-------------
			ResultCode result = ResultCode.Success;
			// Each managed folder is checked; a subfolder is classed by the type of the parent
			// returned by GetSubfoldersParent, and keeps its own type if none is found.
			Folder[] folders = GetFolders();

			foreach (Folder folder in folders)
			{
				FolderType checkFolderType = folder.MyFolderType;

				if (checkFolderType == FolderType.SubFolder)
				{
					//---------------------
					// 自身がSubFolderの場合は親フォルダのFolderTypeを参照する
					//---------------------
					Folder parentFolder = FileOperationUtilities.GetSubfoldersParent(folder, true);
					if (parentFolder != null)
					{
						checkFolderType = parentFolder.MyFolderType;
					}
				}

				// Only the folder types FolderA to FolderG, DictationInbox and CustomFolder, or
				// subfolders under them, are refreshed, and only when their reference reports
				// Enabled.
				if (checkFolderType == FolderType.FolderA
					|| checkFolderType == FolderType.FolderB
					|| checkFolderType == FolderType.FolderC
					|| checkFolderType == FolderType.FolderD
					|| checkFolderType == FolderType.FolderE
					|| checkFolderType == FolderType.FolderF
					|| checkFolderType == FolderType.FolderG
					|| checkFolderType == FolderType.DictationInbox
					|| checkFolderType == FolderType.CustomFolder
					)
				{
					//----------------
					// フォルダリフレッシュ
					//----------------
					FolderReference folderRef = null;
					CreateFolderReference(out folderRef, folder);
					if (folderRef != null && folderRef.Enabled != null && folderRef.Enabled.Enabled)
					{
						// Aborted stops the whole loop; any other result from RefreshFolder is
						// ignored and the loop goes on.
						if (RefreshFolder(folderRef, cancelFunc) == ResultCode.Aborted)
						{
							result = ResultCode.Aborted;
							break;
						}
					}
				}
			}
			return (result);
		}

		/// ******************************************************************
		/// <summary>
		///		フォルダの追加、削除、フォルダ名の変更を検出したFolderWatcherからの
		///		通知を受けたとき、単一フォルダを走査して変更検出し、変更更新
		/// </summary>
		/// <param name="folderPath">フォルダパス</param>
		/// <returns>実行結果</returns>
		/// ******************************************************************
		internal ResultCode RefreshFolderFromFolderWatcher(string folderPath)
		{

			//---------------
			// 前処理
			//---------------
			if (string.IsNullOrEmpty(folderPath))
			{
				return ResultCode.InvalidArgument;
			}

			// 各パラメタ用意
			List<FolderReference> addFolderList = new List<FolderReference>();
			List<FolderReference> removeFolderList = new List<FolderReference>();

			// Starts as GeneralError and stays so when an exception is thrown before a refresh
			// returns.
			ResultCode result = ResultCode.GeneralError;

			Cursor cursor = Cursor.Current;
			Cursor.Current = Cursors.WaitCursor;

			try
			{
				FolderReference parentFolderRef = null;
				// A known subfolder re-registers its parent directory's subtree, a known top
				// folder gets a full RefreshFolder, and an unknown path re-registers its parent
				// directory. For example, a new directory C:\In\New has no Folder, so C:\In is
				// re-registered and New ends up in addFolderList.
				Folder folder = this.GetFolder(folderPath);
				if (folder != null)
				{
					if (folder.MyFolderType == FolderType.SubFolder)
					{
						//---------------
						// SubFolder
						//---------------

						FileOperation.Instance.Processor.CreateFolderReference(out parentFolderRef, Path.GetDirectoryName(folderPath));

						result = FileOperation.Instance.Processor.RefreshFolder_Register(parentFolderRef, addFolderList, removeFolderList, null);
					}
					else
					{
						//---------------
						// Folder
						//---------------
						FileOperation.Instance.Processor.CreateFolderReference(out parentFolderRef, folderPath);

						// RefreshFolder raises its own notices; the local lists stay empty on this
						// path.
						result = FileOperation.Instance.Processor.RefreshFolder(parentFolderRef, null);
					}
				}
				else
				{
					//---------------
					// Folderがなければ親
					//---------------
					FileOperation.Instance.Processor.CreateFolderReference(out parentFolderRef, Path.GetDirectoryName(folderPath));

					result = FileOperation.Instance.Processor.RefreshFolder_Register(parentFolderRef, addFolderList, removeFolderList, null);
				}

			}
			catch (Exception ex)
			{
				Logging.Error(CLASSNAME, "RefreshFolderFromFolderWatcher", string.Empty, ex);
			}
			Cursor.Current = cursor;

			//-----------------
			// フォルダ更新通知発行(add,changed,remove)
			//-----------------

			// フォルダ変更通知(更新)
			SyncNotify notify = new SyncNotify();
			// Here a delete notice can be sent together with the add notice, delete first.
			if (removeFolderList.Count > 0)
			{
				notify.DeleteFolderNotice(removeFolderList);
			}
			if (addFolderList.Count > 0)
			{
				notify.AddFolderNotice();
			}
			return result;
		}


		/// ******************************************************************
		/// <summary>
		///		フォルダの変更を検出したFolderWatcherからの
		///		通知を受けたとき、単一フォルダの変更を追跡する
		/// </summary>
		/// <param name="oldFolderPath">フォルダパス</param>
		/// <param name="newFolderPath">フォルダパス</param>
		/// <returns>実行結果</returns>
		/// ******************************************************************
		internal ResultCode RenameFolderFromFolderWatcher(string oldFolderPath, string newFolderPath)
		{
			if (string.IsNullOrEmpty(oldFolderPath) || string.IsNullOrEmpty(newFolderPath))
			{
				return ResultCode.InvalidArgument;
			}

			Folder folder = GetFolder(oldFolderPath);
			if (folder == null)
			{
				return ResultCode.NotFound;
			}

			// For anything but a subfolder, no move is tracked: the folder is refreshed through a
			// reference built from the old path and that result returned.
			if (folder.MyFolderType != FolderType.SubFolder)
			{
				//---------------
				// SubFolder以外はとりあえず全部リフレッシュする感じで返す
				//---------------
				FolderReference target = null;
				FileOperation.Instance.Processor.CreateFolderReference(out target, oldFolderPath);
				return FileOperation.Instance.Processor.RefreshFolder(target, null);
			}

			List<string> allChildFolderPath = null;
			ResultCode result = ResultCode.Success;

			// The registered paths under the old path drive the rebuild below; an empty list
			// returns NotFound before anything has changed.
			GetContainedUnderTargetFolder(oldFolderPath, out allChildFolderPath);
			if (allChildFolderPath == null || allChildFolderPath.Count == 0)
			{
				return ResultCode.NotFound;
			}

			// The offline cache copy follows the rename, moved within its own parent to the new
			// last path segment; a failed move is logged and the rename goes on.
			if (!string.IsNullOrEmpty(folder.OfflinePath) && Directory.Exists(folder.OfflinePath))
			{
				//-----------------
				// オフラインキャッシュに存在するSubFolderも実際のフォルダと
				// 合わせて移動させる
				//-----------------
				//Offlineフォルダが存在しているか
				try
				{
					DirectoryInfo folderInfo = new DirectoryInfo(folder.OfflinePath);
					string movedOfflinePath = Path2.Combine(Path.GetDirectoryName(folder.OfflinePath), Path.GetFileName(newFolderPath));
					// Example: renaming "sub" to "SUB" compares equal after ToLower, so the cache
					// directory is moved to a random name in the same parent first and then to the
					// target name.
					if (newFolderPath.ToLower() == oldFolderPath.ToLower())
					{
						//-----------------
						// 大文字小文字の変更だけでは変わらない
						// 一時階層に移動させて戻す
						//-----------------
						folderInfo.MoveTo(Path.Combine(Path.GetDirectoryName(movedOfflinePath), Path.GetRandomFileName()));

						folderInfo.MoveTo(movedOfflinePath);
					}
					else
					{
						folderInfo.MoveTo(movedOfflinePath);
					}
				}
				catch (Exception ex)
				{
					Logging.Error(CLASSNAME, "RenameFolderFromFolderWatcher", "Move Offline Folder", ex);

				}
			}


			//------------------
			// 変更したフォルダ名と配下のフォルダのFolderReferenceを
			// 通知に使用する為用意しておく
			//------------------
			FolderReference removeFolderref = null;
			// The old folder and its subtree are captured before any change, for the delete notice
			// sent at the end.
			GetPCFolderReference(out removeFolderref, folder, true);
			try
			{
				//-----------------
				// フォルダ変更前の処理
				//-----------------
				using (OptionUsing usedOption = new OptionUsing())
				{
					// The option registration is switched to the new path first, inside an
					// OptionUsing scope.
					uint folderType = folderDesignFacade.FindFolderType(oldFolderPath);
					folderDesignFacade.ChangeFolderPath(folderType, newFolderPath, false, true);

				}

				folder.Terminate();

				//-----------------
				// フォルダ変更前のフォルダにあるFolderWatcherを解放する
				//-----------------

				SubFoldersFolderWatch(oldFolderPath, true);

				bool isDictItemPathChanged = false;
				// Linked-item targets and original-location records under the old path are
				// rewritten to the new one; the change flags are not used here.
				UpdateLinkedItemTargetPath(oldFolderPath, newFolderPath, true, out isDictItemPathChanged);

				bool isDictItemDirChanged = false;
				UpdateOriginalLocation(oldFolderPath, newFolderPath, true, out isDictItemDirChanged);

				//-----------------
				// ネットワークフォルダ：WorkItemを更新
				//-----------------     
				bool isNetworkFolder = Folder.IsNetworkFolder(newFolderPath);

				//-----------------
				// フォルダ変更前の項目を持つフォルダに対して新規フォルダで
				// フォルダオブジェクトとフォルダ以下のフォルダオブジェクトを作成し直す
				//-----------------
				foreach (string childFolderPath in allChildFolderPath)
				{
					// Each folder is looked up by its old path, terminated, rebuilt under the new
					// path and swapped into the managed set together with its work items; a path
					// with no Folder is logged and skipped.
					folder = GetFolder(childFolderPath);
					if (folder == null)
					{
						Logging.Error(CLASSNAME, "RenameFolderFromFolderWatcher", "Get source folder:" + childFolderPath);
						continue;
					}
					//-----------------
					// 荒っぽく解除していく
					//-----------------

					folder.Terminate();



					//-----------------
					// 変更を適用
					//-----------------
					lock (this.PCFolderRootSync)
					{
						//---------------
						// 新規フォルダとして扱って生成
						//---------------

						string newFolderPathIs = newFolderPath + folder.TargetPath.Substring(oldFolderPath.Length);
						// The new path is the new root plus the tail after the old root:
						// C:\A\Old\X with the old root C:\A\Old and the new root C:\A\New gives
						// C:\A\New\X.
						Folder newFolderObject = null;
						// The rebuilt folder keeps the old one's target type, folder type, parent
						// and extensions; the return value is not checked.
						MakePCFolderObject(newFolderPathIs, folder.TargetType, folder.MyFolderType, folder.ParentFolder, folder.Extentions, true, out newFolderObject);

						lock (folder.workItemSync)
						{
							//---------------
							// 変更前のフォルダが持っていたWorkItemを新規フォルダに詰める
							//---------------
							if (folder.WorkItems != null)
							{
								// Each item is changed in place: FolderPath is set to the new
								// folder, and for non-network folders its dictation XML is
								// reloaded under Lock, given the new FolderPath, validated and
								// saved; network folders get only the in-memory change.
								newFolderObject.WorkItems = new Dictionary<string, WorkItemProperties>();
								foreach (KeyValuePair<string, WorkItemProperties> pair in folder.WorkItems)
								{
									pair.Value.FolderPath = newFolderObject.TargetPath;

									if (!isNetworkFolder)
									{
										//---------------
										// フォルダパス修正の為ファイルを再読込して保存している
										// ネットワークフォルダの場合は行わない
										//---------------
										DictationXML dictationMetaXml = new DictationXML(pair.Value.FilePath);
										dictationMetaXml.Lock();
										if (dictationMetaXml.LoadFromManageFile())
										{
											dictationMetaXml.FolderPath = pair.Value.FolderPath;
											dictationMetaXml.ValidateDictationXML("RenameFolderFromFolderWatcher");
											dictationMetaXml.Save(pair.Value);
										}
										dictationMetaXml.Unlock();
									}
									// Items are keyed with GetHashKey, read after FolderPath was
									// changed.
									newFolderObject.WorkItems[pair.Value.GetHashKey()] = pair.Value;
								}
							}
						}
						//-----------------
						// 更新前フォルダの終わりに適用
						//-----------------
						RemoveManagedFolder(folder);
						// The old folder is removed from the managed set before the new one is
						// added.
						SetManagedFolder(newFolderObject);
					}
				}
			}
			catch (Exception ex)
			{
				Logging.Error(CLASSNAME, "RenameFolderFromFolderWatcher", string.Empty, ex);
				// An exception part way leaves the folders already handled in their moved state;
				// the notices below are still sent.
				result = ResultCode.GeneralError;
			}

			//-----------------
			// フォルダ更新通知発行
			//-----------------
			SyncNotify notify = new SyncNotify();
			if (removeFolderref != null)
			{
				List<FolderReference> removeNoticeList = new List<FolderReference>();
				removeNoticeList.Add(removeFolderref);
				notify.DeleteFolderNotice(removeNoticeList);
			}
			// An add notice is always sent, even when the rename failed or no old reference was
			// captured.
			notify.AddFolderNotice();
			return (result);
		}

		/// ******************************************************************
		/// <summary>
		///		指定されたディクテーションファイル拡張子のチェックをして
		///		対象の拡張子を返却する
		/// </summary>
		/// <param name="additionalExtensyons">対象とする追加音声ファイルのデータ拡張子</param>
		/// <param name="extentionList">対象となる拡張子をString型のArrayListに詰めて返却する</param>
		/// ******************************************************************
		internal static void GetSupportDictationExt(string additionalExtensyons, out ArrayList extentionList)
		{

			//-----------------
			// 拡張子パラメタの文字列を配列にする
			//-----------------
			extentionList = new ArrayList();
			String[] extentions = null;
			// Example: "*.wav;mp3" becomes ".WAV" and ".MP3", and each default extension not
			// already present is then appended; null or empty input gives the defaults only.
			if (additionalExtensyons != null && additionalExtensyons != "")
			{
				extentions = additionalExtensyons.Split(';');

				//-----------------
				// "*.DSS"を".DSS"に直す
				//-----------------
				for (int i = 0; i < extentions.Length; i++)
				{
					// TrimStart removes every leading '*', and a dot is added when missing; spaces
					// are not trimmed, so " wav" becomes ". WAV".
					extentions[i] = extentions[i].TrimStart('*');
					if (!extentions[i].StartsWith("."))
					{
						extentions[i] = extentions[i].Insert(0, ".");
					}
					extentions[i] = extentions[i].ToUpper();
				}
			}
			if (extentions != null)
			{
				extentionList = new ArrayList(extentions);
			}
			else
			{
				extentionList = new ArrayList();
			}

			//-----------------
			// デフォルトの拡張子を追加
			//-----------------
			for (int i = 0; i < DEFAULT_SUPPORT_EXT.Length; i++)
			{
				if (!extentionList.Contains(DEFAULT_SUPPORT_EXT[i]))
				{
					extentionList.Add(DEFAULT_SUPPORT_EXT[i]);
				}
			}
		}

		/// ******************************************************************
		/// <summary>
		///		指定された参照書類ファイル拡張子のチェックをして
		///		対象の拡張子を返却する
		/// </summary>
		/// <param name="extensyons">対象とする参照書類データ拡張子</param>
		/// <param name="extentionList">対象となる拡張子をString型のArrayListに詰めて返却する</param>
		/// ******************************************************************
		internal static void GetSupportDocumentExt(string extensyons, out ArrayList extentionList)
		{
			//-----------------
			// 拡張子パラメタの文字列を配列にする
			//-----------------
			extentionList = new ArrayList();
			// Null or empty input yields an empty list; unlike dictation, no default extensions
			// are added.
			if (extensyons == null || extensyons == "")
			{
				return;
			}
			String[] extentions = extensyons.Split(';');

			//-----------------
			// "*.DSS"を".DSS"に直す
			//-----------------
			for (int i = 0; i < extentions.Length; i++)
			{
				extentions[i] = extentions[i].TrimStart('*');
				if (!extentions[i].StartsWith("."))
				{
					extentions[i] = extentions[i].Insert(0, ".");
				}
				extentions[i] = extentions[i].ToUpper();
			}

			List<string> validationExt = new List<string>();
			for (int i = 0; i < extentions.Length; i++)
			{
				// Each '$' form has '$' inserted right after the dot, so ".DOC" gives ".$DOC"; n
				// configured entries return 2n, plain forms first.
				string validationExtention = (string)extentions[i].Clone();
				validationExtention = validationExtention.Insert(1, "$");
				validationExt.Add(validationExtention);
			}
			//-----------------
			// AddRangeで参照拡張子と暗号化参照拡張子を返します
			//-----------------
			if (extentions != null)
			{
				extentionList = new ArrayList(extentions);
			}
			if (validationExt != null)
			{
				extentionList.AddRange(validationExt);
			}
		}

		/// ******************************************************************
		/// <summary>
		///		指定されたFoldersTargetFileからTitleExtentionを返却します。
		/// </summary>
		/// <param name="foldersTarget">調査対象ターゲットタイプ</param>
		/// <param name="extentionList">返却用(拡張子)</param>
		/// ******************************************************************
		internal bool GetSupportExtensions(FoldersTargetFile foldersTarget, out ArrayList extentionList)
		{
			extentionList = new ArrayList();
			// Returns false only when option settings cannot be read, leaving extentionList as the
			// empty list created above.
			if (foldersTarget == FoldersTargetFile.Dictation)		//ディクテーションファイルの場合
			{
				UsrOtherSettings subUsrSettings = null;
				if (MyOptionmanager.GetUsrOtherSettings(out subUsrSettings) != Return.Success || subUsrSettings == null)
				{
					return false;
				}
				GetSupportDictationExt(subUsrSettings.strAdditionalFormat, out extentionList);
			}
			else if (foldersTarget == FoldersTargetFile.Log)
			{
				// ディクテーションファイル以外の場合はもうここまで来たら振り分け用の処理
				// 振り分けファイルの拡張子は固定xmlのみ
				extentionList = new ArrayList();
				extentionList.Add(ADAPTATION_FWD_SUPPORT_EXT);
			}
			else	//書類ファイルの場合
			{
				CfgFdFolder cfgFdFolder = null;
				// Document extensions come from the MyDocument folder configuration on a Recorder
				// module and from DocumentTray otherwise.
				OptionManagement.FolderType type = (MyModuleType == ModuleType.Recorder) ? OptionManagement.FolderType.MyDocument : OptionManagement.FolderType.DocumentTray;
				if (((IOptionManager)MyOptionmanager).GetCfgFdFolder((uint)type, false, out cfgFdFolder) != Return.Success || cfgFdFolder == null)
				{
					return false;
				}
				GetSupportDocumentExt(cfgFdFolder.strSupprotDocumentType, out extentionList);
			}
			return true;
		}


		#endregion
	}
}
