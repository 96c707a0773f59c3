/*
 * Moves a registered folder to a new path and keeps the folder registry, links, offline copies and
 * listeners in step with the move. ChangeFolderPathForProperty validates the reference and looks
 * up its management info, then closes the folder's dictations in every player. For outbox and
 * download-tray types it only rewrites the stored path and recurses into their sub folders. For
 * other types it works under the PCFolderRootSync lock and either moves the files
 * (MyChangeFolderPath, then MoveFileToNewFolder) or re-registers the folder at the new location
 * without moving them. Every path past the early returns ends at the END label, which terminates
 * unregistered folders and sends the sync and transcription-tray notices.
 * GetMoveFileCountOfChangeFolderPath counts the files a move would carry beforehand, and
 * MoveOfflineFileToNewFolder carries the offline copies of network folders.
 */
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Runtime.InteropServices;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FileOperationLib.FolderAttributes;
using DSS.FolderLib;
using DSS.FolderXMLLib;
using DSS.PlayerLib;
using DSS.UtilityLib;
using Path = System.IO.Path;

using DSS.FileOperationLib.Log;
using System;

namespace DSS.FileOperationLib
{
	/// <summary>
	/// Summary description for FileOperationProcessor.
	/// ファイル操作の主管理クラスです。
	/// </summary>
	internal partial class FileOperationProcessor
	{
		#region internal methods
		#region フォルダー操作API
		/// <summary>
		/// Changes the folder path.
		/// </summary>
		/// <param name="targetFolderRef">The information of a folder which you want to change of location.</param>
		/// <param name="afterOptionSetting">if set to <c>true</c> [after option setting].</param>
		/// <param name="shiftFiles">仮実装</param>
		/// <param name="callback">ファイルコピーコールバック</param>
		/// <returns>result code</returns>
		internal ResultCode ChangeFolderPathForProperty(FolderLib.FolderReference targetFolderRef, bool afterOptionSetting, bool shiftFiles, IFileCopyCallback callback, out CommandSpecification commandSpec, bool govern)
		{
			// The out parameter is set before any check so that every return path, including the
			// early error returns, leaves it assigned; the recursive sub folder calls below
			// overwrite it.
			commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

			// A missing reference, target path or PathIs is rejected with FreeError before
			// anything is logged as info or touched on disk.
			if (targetFolderRef == null || targetFolderRef.TargetPath == null || targetFolderRef.TargetPath.PathIs == null)
			{
				Logging.Error(CLASSNAME, "ChangeFolderPath", ResultCode.FreeError.ToString());
				return ResultCode.FreeError;
			}

			// Folder types that IsPathChangeableFolder refuses return NotRegistered; the log text
			// calls them virtual folders.
			if (IsPathChangeableFolder(targetFolderRef.FolderType) == false)
			{
				Logging.Error(CLASSNAME, "ChangeFolderPath", "Virtual Folder");
				return ResultCode.NotRegistered;
			}

			// A lock on either the reference or its path stops the change; this return, like the
			// ones above it, skips END, so no notifications are sent.
			if (targetFolderRef.Locked || targetFolderRef.TargetPath.Locked)
			{
				return ResultCode.StatementLocked;
			}

			Logging.Info(CLASSNAME,
				"ChangeFolderPath",
				Logging.Args(Logging.Str(targetFolderRef.TargetPath),
				afterOptionSetting));

			// Virtual folders are looked up by their type, real folders by a string key.
			var currentFolder = default(FolderManageInfo);
			if (IsVirtualFolder(targetFolderRef.FolderType))//仮想フォルダのため
			{
				currentFolder = folderDesignFacade.GetFolder(targetFolderRef.FolderType);
			}
			else//実フォルダーのため
			{
				// With afterOptionSetting the requested path in TargetPath.PathIs is used as the
				// key; otherwise the reference's current IDString is.
				var lookupId = afterOptionSetting ? targetFolderRef.TargetPath.PathIs : targetFolderRef.IDString;
				currentFolder = folderDesignFacade.GetFolder(lookupId);
			}

			if (currentFolder == null)
			{
				Logging.Error(CLASSNAME, "ChangeFolderPath", $"Get folder:{Logging.Str(targetFolderRef.TargetPath)}");
				return ResultCode.PathNotFound;
			}

			// A copy of the reference whose target path is replaced by the stored current path,
			// with Enabled and Locked carried over and the ID string recomputed; it is what
			// ChangedFolderNotice reports at END unless GetPCFolderReference later replaces it.
			var beforeFolderReference = new FolderReference(targetFolderRef);
			var idAfterChanging = new FolderAttributes.Path();
			idAfterChanging.Enabled = beforeFolderReference.TargetPath.Enabled;
			idAfterChanging.Locked = beforeFolderReference.TargetPath.Locked;
			idAfterChanging.PathIs = currentFolder.FolderPath;
			beforeFolderReference.TargetPath = idAfterChanging;
			beforeFolderReference.UpdateIDString();

			var dictationReferenceListBeforeMoveInTranscriptionTray = new List<DictationReference>();
			var dictationReferenceListAfterMoveInTranscriptionTray = new List<DictationReference>();
			var removeFolderReferenceList = new List<FolderReference>();
			bool changedItem = false;
			var oldFolderPath = targetFolderRef.IDString; // 変更前のフォルダ
			// Trim(' ') strips only spaces at both ends, so "  D:\Work " becomes "D:\Work" while
			// tabs or other whitespace stay.
			var newFolderPath = targetFolderRef.TargetPath.PathIs.Trim(' '); // 新しいフォルダ
			var unregisterFolderList = new List<Folder>();
			var status = ResultCode.Successful;

			// Because && binds tighter than ||, this reads as A || (adaptation && B); the checks
			// inside run only when IsExistsOnlyOneself reports false for the new and old path, or
			// when the adaptation variant does so for adaptation types.
			if (NameAndPathCheck.IsExistsOnlyOneself(newFolderPath, oldFolderPath, true) == false
			 || NameAndPathCheck.IsAdaptation(targetFolderRef.FolderType) && NameAndPathCheck.IsExistsOnlyOneselfForAdaptation(newFolderPath, oldFolderPath, true) == false)
			{
				//改定統合DS1対策：改定統合DS1の初期値がからなので処理をしない
				if (!govern && NameAndPathCheck.IsNullOrEmpty(newFolderPath, targetFolderRef.FolderType))
				{
					// Each failure in this block sets status and jumps to END, so the notices
					// still go out, carrying the unchanged beforeFolderReference.
					Logging.Error(CLASSNAME, "ChangeFolderPath", ResultCode.FreeError.ToString());
					status = ResultCode.FreeError;
					goto END;
				}

				// Only the length check also applies when govern is true; the empty-path,
				// existence, overlap and network-outbox checks are skipped for governed calls.
				if (NameAndPathCheck.IsFolderPathTooLong(newFolderPath))
				{
					Logging.Error(CLASSNAME, "ChangeFolderPath", ResultCode.FolderPathTooLong.ToString());
					status = ResultCode.FolderPathTooLong;
					goto END;
				}

				if (!govern && NameAndPathCheck.IsPathNotExist(newFolderPath))
				{
					Logging.Error(CLASSNAME, "ChangeFolderPath", $"Get source folder:{Logging.Str(targetFolderRef.IDString)}");
					status = ResultCode.NotRegistered;
					goto END;
				}

				// Overlap is tested against other folders of the same type; for example, a path
				// already used elsewhere ends here with FolderPathOverlapping.
				if (!govern && IsOverlapPath(newFolderPath, targetFolderRef.FolderType))
				{
					status = ResultCode.FolderPathOverlapping;
					goto END;
				}

				//検索インデックス作成できないフォルダの場合エラーを返す
				if (!govern && NameAndPathCheck.IsOutBox(targetFolderRef.FolderType) && NameAndPathCheck.IsNetworkPath(newFolderPath))
				{
					Logging.Error(CLASSNAME, "ChangeFolderPath", ResultCode.NotRegistered.ToString());
					status = ResultCode.NotRegistered;
					goto END;
				}
			}

			//まず、対象ファイルをプレーヤーで開いていた場合にCloseする
			Player.CloseDictationWithAllPlayer(oldFolderPath);

			//移動元にあるディクテーションファイルを取得しておく
			GetDictationOfTranscriptionTray(oldFolderPath, out dictationReferenceListBeforeMoveInTranscriptionTray);
			// The container types handled here never reach the lock below: they store the new path
			// and finish through goto END, which also disposes this OptionUsing.
			using (var ou = new OptionUsing())
			{
				if (targetFolderRef.FolderType == FolderType.DictationOutBox ||
					targetFolderRef.FolderType == FolderType.DocumentOutBox ||
					targetFolderRef.FolderType == FolderType.DownloadTray)
				{
					// The stored path is written even when newFolderPath is empty, but sub folders
					// are updated only for a non-empty path.
					currentFolder.Folder.strPath = PathToOption(newFolderPath);
					folderDesignFacade.SetFolder(currentFolder.Folder);
					if (string.IsNullOrEmpty(newFolderPath) == false)
					{
						for (int i = 0; i < targetFolderRef.SubFolders.Count; i++)
						{
							FolderReference subFolderRef = targetFolderRef.SubFolders[i];
							if (subFolderRef != null &&
								subFolderRef.TargetPath != null &&
								subFolderRef.TargetPath.PathIs != null)
							{
								var beforeFolderPath = subFolderRef.TargetPath.PathIs;
								// The sub folder's new path is the parent path plus the name for
								// the sub folder's type, adding a backslash only if needed:
								// "D:\Out" and name "X" give "D:\Out\X", and "D:\Out\" gives the
								// same.
								var afterFolderPath = targetFolderRef.TargetPath.PathIs;
								var folderName = NameAndPathCheck.GetSubFolderName(subFolderRef.FolderType);
								if (targetFolderRef.TargetPath.PathIs.EndsWith("\\"))
								{
									afterFolderPath += folderName;
								}
								else
								{
									afterFolderPath = afterFolderPath + "\\" + folderName;
								}

								// A sub folder already at the computed path (compared
								// case-insensitively) is skipped, so repeated calls do not recurse
								// needlessly.
								if (false == afterFolderPath.Equals(beforeFolderPath, StringComparison.CurrentCultureIgnoreCase))
								{
									subFolderRef.TargetPath.PathIs = afterFolderPath;
									// The recursive call passes govern=true, which skips most of
									// the validation above; its result code is ignored, and it
									// overwrites commandSpec.
									ChangeFolderPathForProperty(subFolderRef, false, shiftFiles, callback, out commandSpec, true);
								}
							}
						}
					}
					// beforeFolderReference is rebuilt from the updated state so the change notice
					// at END reports the new path.
					GetPCFolderReference(out beforeFolderReference, currentFolder.FolderType, true);
					goto END;
				}
			}

			// Everything below holds PCFolderRootSync; each goto END leaves the lock and releases
			// it before the notices are sent.
			lock (this.PCFolderRootSync)
			{
				// The folder is looked up by the old ID string; if it is not registered, the
				// change stops with NotRegistered.
				Folder targetFolder = GetFolder(targetFolderRef.IDString);
				if (targetFolder == null)
				{
					Logging.Error(CLASSNAME, "ChangeFolderPath", $"Get source folder:{Logging.Str(targetFolderRef.IDString)}");
					status = ResultCode.NotRegistered;
					goto END;
				}
				//変更対象フォルダがオフライン時は、バッグにある一時ファイルで上書きされ
				//新フォルダにも反映されるのでファイルの移動を行わない
				if (FolderAccessChecker.GetInstance().IsOnline(oldFolderPath) == false)
				{
					// When the old folder is offline, the file move is turned off for the rest of
					// this call, as the Japanese comment explains.
					shiftFiles = false;
				}

				using (var ou = new OptionUsing())
				{
					bool applySubfolders;
					// MyChangeFolderPath updates the registry recursively and rewrites links and
					// original locations to the new path; its result code is not checked here.
					if (shiftFiles == true)
					{
						//ファイルを移動
						MyChangeFolderPath(currentFolder.FolderType, newFolderPath, oldFolderPath, ref changedItem);
					}
					else
					{
						//ファイルを移動しない
						//このフォルダ以下は削除して、新しい場所に入れなおす

						//移動先フォルダを作成する
						try
						{
							// In the no-move branch the target directory must exist first; failure
							// to create it ends with PathNotFound.
							Directory.CreateDirectory(newFolderPath);
						}
						catch (Exception e)
						{
							Logging.Error(CLASSNAME, "ChangeFolderPath", string.Empty, e);
							status = ResultCode.PathNotFound;
							goto END;
						}

						//移動先にフォルダがあった場合、それも削除
						MyGetRemoveList(currentFolder.FolderType, ref removeFolderReferenceList);
						for (int i = 0; i < removeFolderReferenceList.Count; i++)
						{
							folderDesignFacade.RemoveFolder(removeFolderReferenceList[i].IDString, false);

							bool linkChanged = false;
							UpdateLinkedItemTargetPath(removeFolderReferenceList[i].IDString, string.Empty, false, out linkChanged);
							bool locationChanged = false;
							UpdateOriginalLocation(removeFolderReferenceList[i].IDString, string.Empty, false, out locationChanged);
							if (linkChanged || locationChanged)
							{
								changedItem = true;
							}
						}

						//フォルダー名の同期設定がONの場合はフォルダ名も変える
						if (targetFolderRef.SyncFolderName != null &&
							targetFolderRef.SyncFolderName.Enabled == true &&
							targetFolderRef.TargetName != null &&
							targetFolderRef.TargetName.Locked == false &&
							targetFolderRef.FolderType != FolderType.DownloadTray)
						{
							// With name sync on, the folder takes the last segment of the new
							// path, so "D:\Work\Reports" gives "Reports"; a custom folder whose
							// name clashes with a management folder keeps its old name.
							bool isValidName = true;
							var folderNameIs = System.IO.Path.GetFileName(newFolderPath);

							if (targetFolderRef.FolderType == FolderType.CustomFolder && ExistsFolderNameInManagementFolder(folderNameIs))
							{
								Logging.Info(CLASSNAME, "ChangeFolderPathForProperty",
									ResultCode.DupFolderNameWasRegisterd.ToString());
								isValidName = false;
							}

							if (isValidName)
							{
								currentFolder.Folder.strName = folderNameIs;
							}
						}
						else
						{
							// Without name sync, SubFolder types still take the last path segment,
							// while every other type keeps the name in TargetName.NameIs.
							currentFolder.Folder.strName = targetFolderRef.FolderType == FolderType.SubFolder ?
								Path.GetFileName(newFolderPath) : targetFolderRef.TargetName.NameIs;
						}
						//パスを変える
						currentFolder.Folder.strPath = PathToOption(newFolderPath);
						// For real folders, an attribute file already present at the new location
						// supplies the encryption and ownership flags, stored as 1 or 0.
						if (IsVirtualFolder(currentFolder.InnerType) == false)
						{
							//新しい場所にある属性ファイルをロードしておく
							var attrXml = new FolderAttributeXml(newFolderPath);
							if (attrXml.IsExist)
							{
								attrXml.Load();
								//暗号化の設定を取得
								currentFolder.Folder.uiEncryption = (uint)(attrXml.Encryption ? 1 : 0);

								//共有フォルダの設定を取得
								currentFolder.Folder.uiOwnership = (uint)(attrXml.Ownership ? 1 : 0);
							}
						}
						// The folder record is saved once, after its name, path and flags are set;
						// links and original locations that pointed at the old path are then
						// cleared.
						folderDesignFacade.SetFolder(currentFolder.Folder);
						bool linkChanged2 = false;
						UpdateLinkedItemTargetPath(oldFolderPath, string.Empty, false, out linkChanged2);
						bool locationChanged2 = false;
						UpdateOriginalLocation(oldFolderPath, string.Empty, false, out locationChanged2);
						if (linkChanged2 || locationChanged2)
						{
							changedItem = true;
						}
					}

					// Adaptation types have no sub folders, so only the folder itself is
					// unregistered and the file move below does not descend into sub directories.
					applySubfolders = true;
					if (currentFolder.InnerType == FolderType.Adaptation ||
						currentFolder.InnerType == FolderType.AdaptationForwarded)
					{
						//改定統合はサブフォルダーは存在しないので登録解除はおこなわない
						UnregistFolder(oldFolderPath, !shiftFiles, afterOptionSetting, unregisterFolderList);
						applySubfolders = false;
					}
					else
					{
						// Other types unregister the sub folders under the old path; the no-move
						// flag is passed as !shiftFiles, and the new path is passed as well.
						UnregistSubFolders(oldFolderPath, true, !shiftFiles, afterOptionSetting, unregisterFolderList,
							newFolderPath);
					}

					if (shiftFiles == true)
					{
						//ネットワークフォルダからローカルフォルダへの変更でない場合のみファイルの移動を行う
						if (Folder.IsNetworkFolder(oldFolderPath) == false || Folder.IsNetworkFolder(newFolderPath))
						{
							status = MoveFileToNewFolder(targetFolder.TargetType, oldFolderPath, newFolderPath, callback, applySubfolders);
						}
					}
					// Off-Line-Inへの処理
					MoveOfflineFileToNewFolder(oldFolderPath, newFolderPath, callback);

					// Sub folders are re-registered for the folder type, and the access-check
					// folder list is refreshed once the paths have settled.
					folderDesignFacade.RegisterAllSubFolders(currentFolder.FolderType);
					UpdateAccessCheckFolder();
				}
				//ルートフォルダ（PCフォルダ）にフォルダを登録する
				EntryFoldersToPCFolderRoot(currentFolder.FolderType);
				// The PC folder reference is built for this folder unless the parent handling
				// below switches it to the parent container.
				uint folderTypeForPC = currentFolder.FolderType;
				if (govern == false)
				{
					using (var ou = new OptionUsing())
					{
						FolderManageInfo fmanager = null;
						// When not governed and the parent converts to one of the three container
						// types, an unlocked parent has its stored path cleared and becomes the
						// folder that the PC reference is built from.
						switch (ConvertFolderTypes(currentFolder.ParentType))
						{
							case FolderType.DownloadTray:
								fmanager = folderDesignFacade.GetFolder(FolderType.DownloadTray);
								break;
							case FolderType.DictationOutBox:
								fmanager = folderDesignFacade.GetFolder(FolderType.DictationOutBox);
								break;
							case FolderType.DocumentOutBox:
								fmanager = folderDesignFacade.GetFolder(FolderType.DocumentOutBox);
								break;
						}
						if (fmanager != null)
						{
							FolderReference cfref = null;
							if (CreateFolderReference(out cfref, fmanager.FolderType) == ResultCode.Successful &&
								cfref != null && cfref.TargetPath != null && cfref.Locked == false && cfref.TargetPath.Locked == false)
							{
								fmanager.Folder.strPath = string.Empty;
								folderDesignFacade.SetFolder(fmanager.Folder);
								folderTypeForPC = fmanager.FolderType;
							}
						}
					}
				}
				// The notice reference is rebuilt from the final registry state for the chosen
				// folder type.
				GetPCFolderReference(out beforeFolderReference, folderTypeForPC, true);
				// Dictations at the new path are collected only for an enabled folder; otherwise
				// the Add list stays empty.
				if (currentFolder != null && currentFolder.Folder != null && currentFolder.Folder.uiEnabled != 0)
				{
					//移動先にディクテーションファイルを取得しておく
					GetDictationOfTranscriptionTray(newFolderPath, out dictationReferenceListAfterMoveInTranscriptionTray);
				}
			}

		// Every path through the method except the early returns at its top reaches this point,
		// including validation failures.
		END:
			//登録解除したら破棄
			foreach (var folder in unregisterFolderList)
			{
				// Folders collected during unregistration are terminated only after the lock is
				// released.
				folder.Terminate();
			}

			var folderList = new List<FolderReference>();
			folderList.Add(beforeFolderReference);
			SyncNotify syncNotify = new SyncNotify();
			if (removeFolderReferenceList.Count > 0)
			{
				syncNotify.DeleteFolderNotice(removeFolderReferenceList);
			}
			// The change notice is always sent, while the delete notice is sent only when
			// descendants were removed in the no-move branch.
			syncNotify.ChangedFolderNotice(folderList);

			//深向きのあるリンクファイル、元位置不明ファイルを差し替える
			if (changedItem)
			{
				syncNotify.ChangedItemNotice();
			}
			// Dictations found at the old path are announced as deleted and those at the new path
			// as added; either list may be empty.
			NotifyTranscriptionTray(dictationReferenceListBeforeMoveInTranscriptionTray, NotifyType.Delete);
			NotifyTranscriptionTray(dictationReferenceListAfterMoveInTranscriptionTray, NotifyType.Add);

			return status;
		}

		/// <summary>
		/// My change folder path.
		/// </summary>
		/// <param name="uiFolderType">Type of the UI folder.</param>
		/// <param name="newPath">The new path.</param>
		/// <param name="oldPath">The old path.</param>
		/// <param name="changed">if set to <c>true</c> [changed].</param>
		/// <returns>addin's return value.</returns>
		private ResultCode MyChangeFolderPath(uint uiFolderType, string newPath, string oldPath, ref bool changed)
		{
			// The registry path change comes first; if it fails, its code is returned at once, and
			// names, links and sub folders are left untouched.
			ResultCode Ret = ResultCode.Successful;
			Ret = folderDesignFacade.ChangeFolderPath(uiFolderType, newPath);
			if (Ret != ResultCode.Successful)
			{
				return Ret;
			}

			try
			{
				//フォルダ名の同期処理
				switch (uiFolderType)
				{
					// MyDocument and DownloadTray fall through to the same break, so they never
					// take part in folder name sync.
					case (uint)FolderType.MyDocument:
					//ファイル名同期対象外
					case (uint)FolderType.DownloadTray:
						//ファイル名同期対象外
						break;
					default:

						//フォルダ名の同期設定が "ON" であった場合にフォルダ名変更を行う。
						var wkFolderManageInfo = this.folderDesignFacade.GetFolder(uiFolderType);
						// The name is synced only when the sync flag is exactly 1 and both the
						// group and the user name fields are empty.
						if (wkFolderManageInfo != null && wkFolderManageInfo.Folder != null &&
							wkFolderManageInfo.Folder.uiSyncFolderName == 1 &&
							string.IsNullOrEmpty(wkFolderManageInfo.Folder.strNameGroup) &&
							string.IsNullOrEmpty(wkFolderManageInfo.Folder.strNameUser))
						{
							bool isValidName = true;
							var folderNameIs = System.IO.Path.GetFileName(newPath);

							//カスタムフォルダに 管理フォルダ名と同名のフォルダを作った場合は改名しない
							if (wkFolderManageInfo.InnerType == FolderType.CustomFolder &&
								this.ExistsFolderNameInManagementFolder(folderNameIs))
							{
								Logging.Info(CLASSNAME, "MyChangeFolderPath",
									ResultCode.DupFolderNameWasRegisterd.ToString());

								isValidName = false;
							}

							if (isValidName)
							{
								wkFolderManageInfo.Folder.strName = folderNameIs;
								this.folderDesignFacade.SetFolder(wkFolderManageInfo.Folder);
							}
						}

						break;
				}
			}
			catch (Exception e)
			{
				// Exceptions during name sync are only logged, so the link updates and the sub
				// folder recursion still run.
				Logging.Error(CLASSNAME, "MyChangeFolderPath", "フォルダ名の同期処理中に例外発生", e);
			}

			//深向きリンクをオリジナルファイルの新しい場所に見つけて差し替える
			//元位置不明ファイルを見つけて、新しい現在位置を記録する
			var linkChanged = false;
			// Ret takes the link update's result, and that is what the method returns; the
			// original-location result only feeds the changed flag.
			Ret = UpdateLinkedItemTargetPath(oldPath, newPath, false, out linkChanged);
			var locationChanged = false;
			UpdateOriginalLocation(oldPath, newPath, false, out locationChanged);
			if (linkChanged || locationChanged)
			{
				changed = true;
			}

			// For each sub folder the new path is newPath plus the last segment of its old path,
			// with any trailing backslash removed first: old "C:\Old\A\" under new "D:\New"
			// becomes "D:\New\A".
			var subFolderManageInfoArray = folderDesignFacade.GetSubFolders(uiFolderType);
			for (int i = 0; i < subFolderManageInfoArray.Length; i++)
			{
				string subPath = Path.Combine(newPath,
						Path.GetFileName(subFolderManageInfoArray[i].FolderPath.TrimEnd('\\')));
				// The recursion shares the changed flag, so a link change at any depth reaches the
				// caller; the sub folders' result codes are discarded.
				MyChangeFolderPath(subFolderManageInfoArray[i].FolderType, subPath, subFolderManageInfoArray[i].FolderPath, ref changed);
			}

			return Ret;
		}

		/// <summary>
		/// My get remove list.
		/// </summary>
		/// <param name="uiFolderType">Type of the UI folder.</param>
		/// <param name="removeList">The remove list.</param>
		/// <returns>addin's return value</returns>
		private ResultCode MyGetRemoveList(uint uiFolderType, ref List<FolderReference> removeList)
		{
			// The walk is depth-first pre-order: each sub folder is added before its own
			// descendants, and descendants are still visited when a reference cannot be created.
			// Results are appended to the caller's list, and the return value is always
			// Successful.
			var subFolderManageInfoArray = folderDesignFacade.GetSubFolders(uiFolderType);
			for (int i = 0; i < subFolderManageInfoArray.Length; i++)
			{
				FolderReference fref;
				CreateFolderReference(out fref, subFolderManageInfoArray[i].FolderType);
				if (fref != null)
				{
					removeList.Add(fref);
				}
				MyGetRemoveList(subFolderManageInfoArray[i].FolderType, ref removeList);
			}
			return ResultCode.Successful;
		}

		/// <summary>
		/// 指定した管理部品に設定されているパスを再帰的にルートフォルダへ登録する
		/// </summary>
		/// <param name="type"></param>
		/// <returns></returns>
		internal ResultCode EntryFoldersToPCFolderRoot(uint type)
		{
			//処理対象のフォルダを取得
			var folder = folderDesignFacade.GetFolder(type);
			// An unregistered type returns NotRegistered; otherwise the folder and then each sub
			// folder are entered recursively, and the sub folders' results are ignored.
			if (null == folder)
			{
				return ResultCode.NotRegistered;
			}

			//ルートフォルダにフォルダを登録
			EntryToPCFolderRoot(folder.FolderPath, int.MinValue);

			//サブフォルダを再帰的に登録する
			FolderManageInfo[] subFolderManageInfoArray = folderDesignFacade.GetSubFolders(type);
			foreach (var subFolder in subFolderManageInfoArray)
			{
				EntryFoldersToPCFolderRoot(subFolder.FolderType);
			}
			return ResultCode.Successful;
		}

		/// <summary>
		/// Moves the file from OLD location to NEW location.
		/// </summary>
		/// <param name="targetType">Type of the target.</param>
		/// <param name="oldFolderPath">The old folder path.</param>
		/// <param name="newFolderPath">The new folder path.</param>
		/// <param name="callback">The callback.</param>
		/// <param name="applySubfolder">Apply subfolders when moving subfolders</param>
		/// <returns>result code</returns>
		internal ResultCode MoveFileToNewFolder(FoldersTargetFile targetType, string oldFolderPath,
			string newFolderPath, IFileCopyCallback callback, bool applySubfolder)
		{
			// Null paths return FreeError; empty strings are not rejected here.
			if (oldFolderPath == null || newFolderPath == null)
			{
				return ResultCode.FreeError;
			}

			// Supported extensions are upper-cased so that the extension match below ignores case,
			// for example ".abc" and ".ABC".
			ArrayList extensions;
			var extensionsUpper = new List<string>();
			GetSupportExtensions(targetType, out extensions);
			foreach (string ext in extensions)
			{
				extensionsUpper.Add(ext.ToUpper());
			}

			try
			{
				// A failure to create the target directory returns DirectoryMoveFailure before any
				// file is touched.
				Directory.CreateDirectory(newFolderPath);
			}
			catch (Exception e)
			{
				Logging.Error(CLASSNAME, "ShiftFileToNewFolder", $"CreateDirectory:{newFolderPath}", e);
				return ResultCode.DirectoryMoveFailure;
			}

			// Only files directly in the old folder with a supported extension are handled here;
			// sub directories follow after the loop.
			foreach (string file in Directory.EnumerateFiles(oldFolderPath))
			{
				if (extensionsUpper.Contains(Path.GetExtension(file).ToUpper()))
				{
					try
					{
						WorkItemProperties workItemProperties = null;
						// Log files get their properties built from a FileInfo, and all other
						// target types from the management info.
						if (targetType == FoldersTargetFile.Log)
						{
							MakeNewLogProperty(new System.IO.FileInfo(file), out workItemProperties);
						}
						else
						{
							MakeNewWorkItemPropertyFromManageInfo(file, targetType, out workItemProperties);
						}
						if (workItemProperties != null)
						{
							string newPath = Path.Combine(newFolderPath, Path.GetFileName(file));
							bool isSameFile = false;
							// A file for which IsSameFile returns true is left where it is;
							// otherwise it is copied through FileCopyAutoConvert with AutoRename
							// on.
							if (FileOperation.Instance.Processor.IsSameFile(file, newPath, null, out isSameFile) == false)
							{
								//移動
								WorkItemProperties aftItemProperties = null;
								WorkItemProperties outProperties = null;
								var destFolderRef = new FolderReference(newFolderPath, FolderType.SubFolder);

								var autoConvert = new FileCopyAutoConvert(destFolderRef, workItemProperties);
								autoConvert.AutoRename = true;
								// The callback, when present, receives the source and output paths
								// and is wired up as the progress handler before Execute runs.
								if (callback != null)
								{
									callback.From = workItemProperties.FilePath;
									callback.To = autoConvert.OutputPath;
									autoConvert.UpdateProgress = callback.CallbackPercentage;
								}
								autoConvert.Execute(false, out aftItemProperties, out outProperties);
							}
						}
					}
					catch (Exception e)
					{
						// A failure on one file is logged and the loop goes on; the method still
						// returns Successful.
						Logging.Error(CLASSNAME, "ShiftFileToNewFolder", $"File Move:{file}", e);
					}
				}
			}

			// Sub directories are recursed into only when applySubfolder is set, and each
			// recursive call passes true.
			if (applySubfolder)
			{
				// サブフォルダ内を確認する。
				foreach (string subDir in Directory.EnumerateDirectories(oldFolderPath))
				{
					// 移動先と一緒なら処理しない。
					if (subDir == newFolderPath)
					{
						// The skip uses an exact string comparison, so a new folder placed
						// directly inside the old one is not moved into itself.
						continue;
					}
					var newPath = Path.Combine(newFolderPath, Path.GetFileName(subDir));
					MoveFileToNewFolder(targetType, subDir, newPath, callback, true);
				}
			}
			return ResultCode.Successful;
		}
		#endregion

		#region Off-Line-In 対応

		/// <summary>
		/// Off-Line-In 移行処理
		/// </summary>
		/// <param name="oldFolderPath"></param>
		/// <param name="newFolderPath"></param>
		/// <param name="callback"></param>
		/// <returns></returns>
		internal ResultCode MoveOfflineFileToNewFolder(string oldFolderPath, string newFolderPath, IFileCopyCallback callback)
		{
			// Both paths must be non-empty, and for any module type other than M the method
			// returns InternalError.
			if (string.IsNullOrEmpty(oldFolderPath) || string.IsNullOrEmpty(newFolderPath))
			{
				return ResultCode.FreeError;
			}
			if (MyModuleType != ModuleType.M)
			{
				return ResultCode.InternalError;
			}
			// Only a network source folder has offline copies; for a local one there is nothing to
			// do and the method returns Successful.
			if (!FolderAccessChecker.GetInstance().IsNetwork(oldFolderPath))
			{
				return ResultCode.Successful;
			}
			// 登録されていない場合は処理に関わらないフォルダだと判断する
			FolderManageInfo folder = folderDesignFacade.GetFolder(newFolderPath);
			if (folder == null)
			{
				return ResultCode.NotRegistered;
			}


			// Only FolderA to FolderG and custom folders support offline copies; every other type
			// gets OfflineNotSupport.
			if (folder.InnerType != FolderType.FolderA &&
				folder.InnerType != FolderType.FolderB &&
				folder.InnerType != FolderType.FolderC &&
				folder.InnerType != FolderType.FolderD &&
				folder.InnerType != FolderType.FolderE &&
				folder.InnerType != FolderType.FolderF &&
				folder.InnerType != FolderType.FolderG &&
				folder.InnerType != FolderType.CustomFolder)
			{
				return ResultCode.OfflineNotSupport;
			}

			// これはオフラインから同期できるフォルダ
			string optionStr;

			// A stored offline path wins; otherwise the default is the module offline base path
			// plus a backslash and the folder type formatted as a number.
			if (folder.Folder != null && string.IsNullOrEmpty(folder.Folder.strOfflinePath) == false)
			{
				// 最新情報
				optionStr = folder.Folder.strOfflinePath;
			}
			else
			{
				if (folder.Folder != null)
				{
					// オフラインフォルダのパスの既定値
					optionStr = DictationModuleOfflineBasePath + "\\" + folder.FolderType;
				}
				else
				{
					return ResultCode.InternalError;
				}
			}

			// The option-form path is converted back to a file-system path, and an empty result is
			// treated as InternalError.
			string oldOfflinePath = PathFromOption(optionStr);
			if (string.IsNullOrEmpty(oldOfflinePath))
			{
				return ResultCode.InternalError;
			}

			var status = ResultCode.Successful;

			// Work happens only when the old offline folder exists: its dictations are moved to
			// the new folder, then the unused sub folders are deleted; any exception becomes
			// InternalError.
			try
			{
				//移動元フォルダがある場合に処理を行う。
				if (Directory.Exists(oldOfflinePath))
				{
					// 旧設定用フォルダ内のディクテーションのXMLを新パスに変更する
					MoveOfflineFileToNewFolderSub(FoldersTargetFile.Dictation, oldOfflinePath, newFolderPath, callback);

					// 不要なフォルダを削除する。
					DeleteUnusedOfflineSubFolders(oldOfflinePath);
				}
			}
			catch (Exception e)
			{
				Logging.Error(CLASSNAME, "MoveOfflineFileToNewFolder", string.Empty, e);
				status = ResultCode.InternalError;
			}

			return status;
		}

		/// <summary>
		/// ディクテーションファイル移動
		/// </summary>
		/// <param name="targetType">Type of the target.</param>
		/// <param name="oldFolderPath">The old folder path.</param>
		/// <param name="newFolderPath">The new folder path.</param>
		/// <param name="callback">The callback.</param>
		/// <returns>result code</returns>
		internal ResultCode MoveOfflineFileToNewFolderSub(FoldersTargetFile targetType, string oldFolderPath, string newFolderPath, IFileCopyCallback callback)
		{
			if (string.IsNullOrEmpty(oldFolderPath) || string.IsNullOrEmpty(newFolderPath))
			{
				return ResultCode.FreeError;
			}
			// A missing source folder counts as success with nothing to move.
			if (Directory.Exists(oldFolderPath) == false)
			{
				return ResultCode.Successful;
			}

			var extensions = new ArrayList();
			var extensionsUpper = new List<string>();
			GetSupportExtensions(targetType, out extensions);
			foreach (string ext in extensions)
			{
				extensionsUpper.Add(ext.ToUpper());
			}

			foreach (string file in Directory.EnumerateFiles(oldFolderPath))
			{
				//識別子通りのファイルの場合に処理
				if (extensionsUpper.Contains(Path.GetExtension(file).ToUpper()))
				{
					try
					{
						WorkItemProperties workItemProperties = null;
						MakeNewWorkItemPropertyFromManageInfo(file, targetType, out workItemProperties);
						if (workItemProperties != null)
						{
							string newPath = Path.Combine(newFolderPath, Path.GetFileName(file));
							bool isSameFile = false;

							// 重複の場合は移動しない
							if (FileOperation.Instance.Processor.IsSameFile(file, newPath, null, out isSameFile) == true)
							{
								// 不要
								FileOperationUtilities.DeleteItemFileSet(workItemProperties);
								if (callback != null)
								{
									callback.From = workItemProperties.FilePath;
									callback.To = string.Empty;
									callback.CallbackPercentage(0);
									callback.CallbackPercentage(100);
								}
							}
							else
							{
								//移動
								WorkItemProperties aftItemProperties = null;
								WorkItemProperties outProperties = null;
								var destFolderRef = new FolderReference(newFolderPath, FolderType.SubFolder);

								// Other files are copied with AutoRename on, as in
								// MoveFileToNewFolder.
								var autoConvert = new FileCopyAutoConvert(destFolderRef, workItemProperties);
								autoConvert.AutoRename = true;
								if (callback != null)
								{
									callback.From = workItemProperties.FilePath;
									callback.To = autoConvert.OutputPath;
									autoConvert.UpdateProgress = callback.CallbackPercentage;
								}
								autoConvert.Execute(false, out aftItemProperties, out outProperties);
							}
						}
					}
					catch (Exception e)
					{
						// Per-file failures are logged and skipped, so the method returns
						// Successful even if some files were not moved.
						Logging.Error(CLASSNAME, "MoveOfflineFileToNewFolderSub", $"File Move:{file}", e);
					}
				}
			}

			// サブフォルダ内を確認する。
			foreach (string subDir in Directory.EnumerateDirectories(oldFolderPath))
			{
				var newPath = Path.Combine(newFolderPath, Path.GetFileName(subDir));
				MoveOfflineFileToNewFolderSub(targetType, subDir, newPath, callback);
			}

			return ResultCode.Successful;
		}

		#endregion

		/// <summary>
		/// Gets the file count.
		/// </summary>
		/// <param name="targetFolder">The target folder.</param>
		/// <param name="newFolderPath">The new folder path.</param>
		/// <param name="fileCount">The file count.</param>
		/// <param name="offlineCount">The offline count.</param>
		/// <returns>ResultCode</returns>
		internal ResultCode GetMoveFileCountOfChangeFolderPath(FolderReference targetFolder, string newFolderPath, ref int fileCount, ref int offlineCount)
		{
			// The reference, its path and the new path must all be non-empty; otherwise the method
			// returns FreeError without changing the counters.
			if (targetFolder == null || targetFolder.TargetPath == null ||
				string.IsNullOrEmpty(targetFolder.TargetPath.PathIs) || string.IsNullOrEmpty(newFolderPath))
			{
				return ResultCode.FreeError;
			}

			var status = ResultCode.Successful;
			// Container types count nothing themselves; each sub folder whose new path (last
			// segment under newFolderPath) differs case-insensitively is counted recursively, and
			// status holds the last recursive result.
			if (targetFolder.FolderType == FolderType.DictationOutBox ||
				targetFolder.FolderType == FolderType.DocumentOutBox ||
				targetFolder.FolderType == FolderType.DownloadTray)
			{
				if (targetFolder.SubFolders != null)
				{
					foreach (FolderReference subFolder in targetFolder.SubFolders)
					{
						try
						{
							string subFolderName = Path.GetFileName(subFolder.TargetPath.PathIs);
							string subFolderNewPath = Path.Combine(newFolderPath, subFolderName);

							if (subFolder.TargetPath.PathIs.ToLower() != subFolderNewPath.ToLower())
							{
								status = this.GetMoveFileCountOfChangeFolderPath(subFolder, subFolderNewPath, ref fileCount, ref offlineCount);
							}
						}
						catch (Exception e)
						{
							Logging.Error(CLASSNAME, "GetMoveFileCountOfChangeFolderPath", string.Empty, e);
						}
					}
				}
				return status;
			}

			var folder = GetFolder(targetFolder.IDString);
			if (folder == null)
			{
				return ResultCode.NotRegistered;
			}
			// A move to the same path, compared case-insensitively, adds nothing to the counts.
			if (folder.TargetPath.ToLower() == newFolderPath.ToLower())
			{
				return ResultCode.Successful;
			}

			GetFolders();
			var extensions = new ArrayList();
			var extensionsUpper = new List<string>();
			GetSupportExtensions(folder.TargetType, out extensions);
			foreach (string ext in extensions)
			{
				extensionsUpper.Add(ext.ToUpper());
			}

			//識別子通りのファイルの個数のカウント
			var dictationFileCount = 0;
			//オフライン時のファイルの個数のカウント
			var dictationFileCountOffline = 0;
			try
			{
				// Online files are counted only when the folder is online and the move is not from
				// network to local, the same rule MoveFileToNewFolder relies on.
				if (Folder.IsOnline(folder.TargetPath))
				{
					if (Folder.IsNetworkFolder(folder.TargetPath) == false || Folder.IsNetworkFolder(newFolderPath))
					{
						var files = Directory.EnumerateFiles(folder.TargetPath);
						foreach (var file in files)
						{
							if (extensionsUpper.Contains(Path.GetExtension(file).ToUpper()))
							{
								// A file with a supported extension is counted only if its
								// management file name appears among the folder's own files,
								// compared case-insensitively; three such files where two have
								// their management file present add 2.
								string managementFileName = DictationXML.GetManagementFileName(file);
								foreach (string i in files)
								{
									if (managementFileName.ToLower() == i.ToLower())
									{
										dictationFileCount++;
										break;
									}
								}
							}
						}
					}
				}

				//オフライン時のディクテーションファイルの個数のカウント
				if (Directory.Exists(folder.OfflinePath))
				{
					var files = Directory.EnumerateFiles(folder.OfflinePath);
					foreach (string file in files)
					{
						if (extensionsUpper.Contains(Path.GetExtension(file).ToUpper()))
						{
							string managementFileName = DictationXML.GetManagementFileName(file);
							foreach (string i in files)
							{
								if (managementFileName.ToLower() == i.ToLower())
								{
									dictationFileCountOffline++;
									break;
								}
							}
						}
					}
				}
				//再起カウント
				List<string> containedArray;
				// Contained registered folders are counted recursively into the local counters;
				// each is given the new path of its last segment directly under newFolderPath.
				GetContainedUnderTargetFolder(folder.TargetPath, true, out containedArray);
				if (containedArray != null)
				{
					foreach (string containedPath in containedArray)
					{
						if (folder.TargetPath != containedPath)
						{
							var containedFolder = GetFolder(containedPath);
							if (containedFolder != null)
							{
								var fref = new FolderReference(containedFolder.TargetPath, FolderType.SubFolder);
								var newContainedFolderName = Path.GetFileName(containedFolder.TargetPath);
								var newContainedFolderPath = Path.Combine(newFolderPath, newContainedFolderName);
								status = this.GetMoveFileCountOfChangeFolderPath(fref, newContainedFolderPath, ref dictationFileCount, ref dictationFileCountOffline);
							}
						}
					}
				}
			}
			catch (Exception e)
			{
				Logging.Error(CLASSNAME, "GetMoveFileCountOfChangeFolderPath", "Counter", e);
				status = ResultCode.InternalError;
			}

			// Counts are added to the caller's totals even after an exception, so InternalError
			// may come with partial counts.
			fileCount = fileCount + dictationFileCount;
			offlineCount = offlineCount + dictationFileCountOffline;

			return status;
		}

		/// <summary>
		/// DeleteFile後にMoveFileが行われない対応
		/// </summary>
		/// <param name="isMove"></param>
		internal void MoveFileOnPathChange(bool isMove)
		{
			// Only stores the flag; this method itself performs no move.
			this.isFileMove = isMove;
		}
		#endregion internal methods
	}
}
