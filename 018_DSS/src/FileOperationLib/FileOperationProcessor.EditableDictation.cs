/*
 * Prepares a dictation for editing and hands back a reference to it. GetEditableDictation works in
 * two ways. With no target, it builds a new in-memory item named for the recording tray. With a
 * target, it checks the dictation is online, valid for the edit command and confirmed by the user,
 * then marks it Editing. When the dictation lives outside the tray, it copies it there, then
 * writes status and edit history to its management XML and picks a default save folder.
 * GetEditableDictationForCapture builds a new in-memory item with a caller-given name in a folder
 * looked up by path. Each path appends an EditJobHistory entry stamped with machine name, user
 * name and current time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using DSS.WCSCommunicator;
using DSS.WorkflowLib;
using OptionManagement;
using Path = System.IO.Path;

namespace DSS.FileOperationLib
{
	/// <summary>
	/// ファイルレベルの各種処理
	/// </summary>
	internal partial class FileOperationProcessor
	{
	    #region メソッド

		#region ディクテーション編集・書式変換

		/// <summary>
		/// ディクテーションの編集を開始する
		/// 編集可能ディクテーションを返す
		/// </summary>
		/// <param name="targetDictation">対象ディクテーション</param>
		/// <param name="editableDictation">編集用ディクテーション</param>
		/// <param name="defaultSaveFolder">編集してコピーを作成するボタン押下時の保存先フォルダ</param>
		/// <param name="voiceRecognition">入力作業（D.E.V）の場合はtrue</param>
		/// <returns>実施結果</returns>
		internal ResultCode GetEditableDictation(
			DictationReference targetDictation,
			out DictationReference editableDictation, out FolderReference defaultSaveFolder,
			bool voiceRecognition)
		{
			// Both outputs start as null, so every early error or cancel return hands back null;
			// defaultSaveFolder is only assigned in the save-folder selection near the end.
			editableDictation = null;
			defaultSaveFolder = null;

			// DSSでは録音トレイをフォーカスフォルダとして取得する。他の種別の場合エラーを返す
			Folder focusFolder = GetFolderFromType(FolderType.RecordingTray);
			Folder folder = null;
			if (MyModuleType != ModuleType.DSS)
			{
				const string LOG_METHODNAME = "GetEditableDictation";

				Logging.Error(CLASSNAME, LOG_METHODNAME, ResultCode.DSSMODULETYPE_ERROR.ToString());
				return ResultCode.DSSMODULETYPE_ERROR;
			}
			if (focusFolder == null)
			{
				const string LOG_METHODNAME = "GetEditableDictation";

				Logging.Error(CLASSNAME, LOG_METHODNAME, ResultCode.ERR_INVALID_PATH.ToString());
				return ResultCode.ERR_INVALID_PATH;
			}

			// オフラインの場合は編集できないので中断する
			if (targetDictation != null && !FolderAccessChecker.GetInstance().IsOnline(targetDictation.FolderPath))
			{
				// The online check only applies to an existing dictation; creating a new one skips
				// it.
				NotifySyncCommandError(ResultCode.DICTATION_EDIT_SYNC_OFFLINE, (WorkItemProperties)targetDictation);
				return ResultCode.DICTATION_EDIT_SYNC_OFFLINE;
			}

			// A null path is passed when creating a new dictation. The using block releases the
			// authority on exit, but the edit path also disposes it earlier, before the file is
			// copied.
			FileAccessAuthority authority_target = FileAccessAuthority.GetAuthority(targetDictation == null ? null : targetDictation.FilePath);
			using (authority_target)
			{
				// The reference is passed by ref so the call can replace it; the null test below
				// runs on whatever reference it leaves.
				GetLatestDictation(ref targetDictation);
				FolderReference folderRef = null;
				if (targetDictation != null)
				{
					// 実行可能なディクテーションであるかを判定する
					ResultCode execCmdStatus = CreateFolderReference(out folderRef, targetDictation.FolderPath);
					// Command validation only runs if a folder reference could be built; a failure
					// of either step leads into the rejection block.
					if (execCmdStatus == ResultCode.SUCCESS)
					{
						execCmdStatus = ValidateExecuteCommand.ValidateCommnad((WorkItemProperties)targetDictation, folderRef, MainCommand.DictationEdit, MyModuleType);
					}
					if (execCmdStatus != ResultCode.SUCCESS)
					{
						// On rejection, access is released and the item is re-read from the folder
						// named by the directory of IDString. It is then pushed back as changed,
						// and sync listeners are told. The specific code goes to
						// NotifySyncCommandError while the caller receives DSSMODULETYPE_ERROR.
						authority_target.Dispose();

						WorkItemProperties item = null;
						DictationReference dictationRef = null;
						Folder invalidFolder = GetFolder(Path.GetDirectoryName(targetDictation.IDString));
						invalidFolder.WorkItems.TryGetValue(targetDictation.IDString, out item);
						dictationRef = new DictationReference(item);
						invalidFolder.ChangeItem(dictationRef, Folder.EventType.Innner);
						SyncNotify notify = new SyncNotify();
						notify.ChangedItemNotice();

						NotifySyncCommandError(execCmdStatus, (WorkItemProperties)targetDictation);
						return ResultCode.DSSMODULETYPE_ERROR;
					}

					// （編集中転）実行不可能なステータスの場合は確認ダイアログを表示する
					if (ValidateExecuteCommand.IsShowDialogOfUnacceptableStatus(targetDictation, folderRef, MainCommand.DictationEdit, MyModuleType))
					{
						// The message shows the file name and current status. OK changes the
						// dictation to Editing with process None before continuing; Cancel returns
						// with nothing changed.
						string message = string.Format(Glossary.GetString(3057), targetDictation.FileName, targetDictation.DictationStatus);
						StringBuilder sb = new StringBuilder();
						sb.Append(message);
						sb.Append(Environment.NewLine);
						sb.Append(Glossary.GetString(3058));
						if (MessageBox.Show(sb.ToString(), Glossary.GetString(2784), MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation) == DialogResult.Cancel)
						{
							return ResultCode.COMMAND_CANCELED;
						}
						else
						{
							CommandSpecification cmd = null;

							ChangeDictationProcessStatus(targetDictation, DictationProcess.None, DictationStatus.Editing, out cmd);
						}
					}
					// （他人ディクテーションの編集）確認ダイアログを表示する
					if (ValidateExecuteCommand.IsShowDialogOfOthersTranscription(targetDictation, folderRef, MainCommand.DictationEdit, MyModuleType))
					{
						// This check runs after the status dialog, so both dialogs can appear in
						// turn; No cancels before any file or folder change.
						if (MessageBox.Show(string.Format(Glossary.GetString(3056), targetDictation.FileName, targetDictation.TypistID), Glossary.GetString(2784), MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No)
						{
							return ResultCode.COMMAND_CANCELED;
						}
					}
				}

				Logging.Info(CLASSNAME, "GetEditableDictation", Logging.Args(targetDictation == null ? null : Logging.Str(targetDictation.FileName)));

				// 編集履歴を作る
				EditJobHistory history = new EditJobHistory();
				history.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
				// Kind is Create when no target was given and Edit otherwise; the same entry is
				// appended to the new or existing item's history.
				history.Kind = targetDictation == null ? EditJobHistory.JobKind.JobKind_Create : EditJobHistory.JobKind.JobKind_Edit;
				history.Category = EditJobHistory.HistoryKind.History_DSS;
				history.EditDate = DateTime.Now;

				// フォルダの監視を停止
				focusFolder.SuspendWatch();

				// ディクテーション（ファイル）が指定されていない場合、新規ディクテーションを作成する。
				if (targetDictation == null)
				{
					// ファイル読み込みを行わずに新規にWorkItemPropertiesを生成する
					WorkItemProperties workItem = new WorkItemProperties(WorkItemKind.Dictation);

					// 編集履歴
					workItem.EditHistory = new Queue<EditJobHistory>();
					workItem.EditHistory.Enqueue(history);

					editableDictation = new DictationReference(workItem);		// 編集可能ディクテーション情報の生成

					// （認識中ディクテーションの編集）認識中ディクテーションの場合は拡張子や見出しセットを変える
					if (voiceRecognition)
					{
						// Voice-recognition input gets a ".dra" extension; otherwise the extension
						// comes from GetNewRecordingExtension. Both names come from the generator
						// with the current time passed twice.
						editableDictation.FileName = fleNameGenerator.GetFileName(null, workItem.PriorityStatus, DateTime.Now, DateTime.Now, true) + ".dra";
					}
					else
					{
						editableDictation.FileName = fleNameGenerator.GetFileName(null, workItem.PriorityStatus, DateTime.Now, DateTime.Now, false) + GetNewRecordingExtension();
					}
					editableDictation.FolderPath = focusFolder.TargetPath;
					string fielname = editableDictation.FilePath;
					// PlasticMaxPath may rewrite the path in place; when it returns true the file
					// name is re-read from the adjusted path.
					if (Path2.PlasticMaxPath(ref fielname))
					{
						editableDictation.FileName = Path.GetFileName(fielname);          // ファイル名変更時にプラスチック化された場合、ファイル名がかわっているので再取得する
					}

					// On a collision with an existing file, the next sequential name is used; if
					// that lookup fails the colliding name is kept.
					if (File.Exists(editableDictation.FilePath))
					{
						// 既存ファイルと同じファイル名をもつ新規ファイルが生成された場合は
						// ファイル名末尾に連番を付与する。（本来入り込む余地は無い）
						string nextFileName = string.Empty;
						if(FilenameGenerater.GetSequentialName(out nextFileName, editableDictation.FilePath) == ResultCode.SUCCESS)
						{
							editableDictation.FileName = Path.GetFileName(nextFileName);
						}
					}
				}
				else// ディクテーションを編集する（元ディクテーションを置換える）
				{
					// ムーブ処理実行中、編集開始してはならない。
					WorkItemProperties targetWorkItem = null;
					// Aが他のフォルダに対して、ムーブ処理をかけている場合。編集開始させない。
					lock (PCFolderRootSync)
					{
						// The source folder is resolved from the file path; a missing folder or a
						// null item table ends with ERR_INVALID_PATH.
						folder = GetFolderAutoJudge(null, targetDictation.FilePath);
						if (folder == null)
						{
							Logging.Error(CLASSNAME, "GetEditableDictation", "Get source folder:" + Logging.Str(targetDictation.IDString));

							focusFolder.ResumeWatch();

							return ResultCode.ERR_INVALID_PATH;
						}
						if (folder.WorkItems == null)
						{
							Logging.Error(CLASSNAME, "GetEditableDictation", "No Workitems");

							focusFolder.ResumeWatch();

							return ResultCode.ERR_INVALID_PATH;
						}
						FileInfo fi;
						// The file must pass the pre-delete check before any state changes; its
						// failure code is returned unchanged.
						ResultCode ret = FileOperationUtilities.FilePreCheckDelete(targetDictation.FilePath, out fi);
						if (ret != ResultCode.SUCCESS)
						{
							Logging.Warn(CLASSNAME, "GetEditableDictation", "FileAccessCheck Fail" + ret.ToString());
							focusFolder.ResumeWatch();
							return ret;
						}
						// The folder's item lock is held while the item is read and changed; the
						// item must exist under IDString and be non-null.
						lock (folder.workItemSync)
						{
							if (!folder.WorkItems.TryGetValue(targetDictation.IDString, out targetWorkItem) || targetWorkItem == null)
							{
								Logging.Error(CLASSNAME, "GetEditableDictation", "Get item:" + Logging.Str(targetDictation.IDString));
								focusFolder.ResumeWatch();
								return ResultCode.ERR_INVALID_PATH;
							}

							// Snapshots the target before any change into a field shared with the
							// rest of the class.
							previousDictationInfo = new PreviousDictationInfo((WorkItemProperties)targetDictation);

							// The editable reference wraps the folder's own item. Process becomes
							// DEV for voice recognition and None otherwise, and status becomes
							// Editing.
							editableDictation = new DictationReference(targetWorkItem);		// 編集可能ディクテーション情報の生成
							if (voiceRecognition)
							{
								editableDictation.DictationProcess = DictationProcess.DEV;	// ディクテーション処理状態
							}
							else
							{
								editableDictation.DictationProcess = DictationProcess.None;	// ディクテーション処理状態
							}

							editableDictation.DictationStatus = DictationStatus.Editing;	// ディクテーション状態
							//ここにEdit History
							if (editableDictation.EditHistory == null)
							{
								((WorkItemProperties)editableDictation).EditHistory = new Queue<EditJobHistory>();
							}
							((WorkItemProperties)editableDictation).EditHistory.Enqueue(history);

							// 認識状態、編集状態(JME では FolderPathは録音フォルダにする)
							if (!IsDeviceFolder(targetDictation.FolderPath))
							{
								// The new process and status are written back to the original
								// dictation only when it is not in a device folder.
								FileOperationUtilities.ChangeDictationProcessStatus(targetDictation, editableDictation.DictationProcess, editableDictation.DictationStatus, false, true);
							}

							// ディクテーション（ファイル）アクセス権限を解除する
							authority_target.Dispose();

							// 移動元がPC用フォルダのとき　（PC用フォルダ -> 録音フォルダへ移動する）
							if (folder.MyFolderType != FolderType.RecordingTray)
							{
								// 移動後のフォルダ内に重複する同名ファイルがある場合は処理を中断する
								string strOutputFileNmae = string.Empty;
								// Resolves a name clash in the tray. Stop or an empty name cancels
								// and nulls the output. Overwrite first points the editable item
								// at the tray name and deletes the file set already there. None or
								// Rename continue with the resolved name.
								FileOperationUtilities.ResolveFileAction ret2
									 = FileOperationUtilities.GetResolveFileName(Path2.Combine(focusFolder.TargetPath, targetWorkItem.FileName), out strOutputFileNmae, true);
								if (ret2 == FileOperationUtilities.ResolveFileAction.Stop || string.IsNullOrEmpty(strOutputFileNmae))
								{
									Logging.Info(CLASSNAME, "GetEditableDictation", "Resolve filenameによる処理中断");
									editableDictation = null;
									focusFolder.ResumeWatch();
									return ResultCode.COMMAND_CANCELED;
								}
								if (ret2 == FileOperationUtilities.ResolveFileAction.Overwrite)
								{
									editableDictation.FolderPath = focusFolder.TargetPath;
									editableDictation.FileName = Path.GetFileName(strOutputFileNmae);
									FileOperationUtilities.DeleteItemFileSet((WorkItemProperties)editableDictation);
								}

								// ディクテーションを録音トレイに移動（録音状態・プロセスを省いた、編集状態の値のディクテーションが移動される）
								folder.SuspendWatch();

								FolderReference destFolder = new FolderReference(focusFolder.TargetPath, FolderType.RecordingTray);

								// A device source is copied with conversion to DssSP and
								// auto-rename when Rename was chosen, and the source item stays. A
								// PC-folder source is copied under the resolved name.
								bool bDevice = IsDeviceFolder(targetWorkItem.FilePath);
								if (bDevice)
								{
									FileCopyAutoConvert fc = new FileCopyAutoConvert(destFolder, targetWorkItem);
									if (ret2 == FileOperationUtilities.ResolveFileAction.Rename)
									{
										fc.AutoRename = true;
									}
									else
									{
										fc.AutoRename = false;
									}
									fc.ConvertFormat = AudioFormat.DssSP;
									WorkItemProperties copiedWorkItem;
									WorkItemProperties renamedWorkItem;
									fc.Execute(true, out copiedWorkItem, out renamedWorkItem);
								}
								else
								{
									//上書きしない場合はRename処理を行う
									FileCopyAutoConvert fc = new FileCopyAutoConvert(destFolder, targetWorkItem)
									{
										NewName = Path.GetFileName(strOutputFileNmae)
									};

									WorkItemProperties copiedWorkItem;
									WorkItemProperties renamedWorkItem;
									fc.Execute(false, out copiedWorkItem, out renamedWorkItem);
								}

								folder.ResumeWatch();

								// For a PC-folder source, the item is removed from the source
								// folder's list and WCS is told the new folder and name.
								if (!bDevice)
								{
									// PC用フォルダは移動する
									folder.DeleteItem(targetWorkItem, Folder.EventType.Innner);
									FileOperationUtilities.WCSChangeFolderPath(targetWorkItem.FolderPath, targetWorkItem.FileName, focusFolder.TargetPath, Path.GetFileName(strOutputFileNmae));
								}

								// Original Locationを元に戻す
								DictationXML dic_xml = new DictationXML(strOutputFileNmae);
								dic_xml.Lock();
								try
								{
									if (dic_xml.LoadFromManageFile())
									{
										editableDictation.FolderPath = dic_xml.FolderPath;
										editableDictation.FileName = dic_xml.FileName;
										editableDictation.LastMovedDate = dic_xml.LastMovedDate;
										((WorkItemProperties)editableDictation).OriginalLocation = targetDictation.FilePath;

										dic_xml.OriginalLocation = targetDictation.FilePath;

										dic_xml.ValidateDictationXML("GetEditableDictation -1");
										dic_xml.Save((WorkItemProperties)editableDictation);
									}
									else
									{
										editableDictation.FolderPath = focusFolder.TargetPath;
										((WorkItemProperties)editableDictation).OriginalLocation = targetDictation.FilePath;
									}
								}
								finally
								{
									dic_xml.Unlock();
								}

								// フォーカスフォルダにディクテーション情報を登録
								// （フォルダリストビュー上にも反映する）
								if (ret2 == FileOperationUtilities.ResolveFileAction.None ||
									ret2 == FileOperationUtilities.ResolveFileAction.Rename)
								{
									focusFolder.AddItem(editableDictation, Folder.EventType.Innner);
								}
								else
								{
									focusFolder.ChangeItem(editableDictation, Folder.EventType.Innner);
								}

								// Logs the move from the source folder to the tray.
								FileOperation.Instance.Processor.OperationLog.ItemMoved(targetWorkItem, folder, focusFolder);
							}
							else
							{
								// 移動しない場合（録音トレイ -> 録音トレイへ） フォルダリストビュー上のステータス表示のみ反映する
								focusFolder.ChangeItem(editableDictation, Folder.EventType.Innner);
							}

							// ディクテーションファイルヘッダの編集情報項目を編集した情報で更新する
							UpdateHeaderEditInfo(editableDictation, targetWorkItem);

							// DictationXMLにディクテーション処理状態を設定し、保存する
							DictationXML dxml = new DictationXML(editableDictation.FilePath);
							dxml.Lock();
							try
							{
								dxml.LoadFromManageFile();
								dxml.DictationProcess = editableDictation.DictationProcess;
								dxml.DictationStatus = editableDictation.DictationStatus;
								dxml.EditHistory = editableDictation.EditHistory;

								dxml.ValidateDictationXML("GetEditableDictation -2");
								dxml.Save((WorkItemProperties)editableDictation);
							}
							finally
							{
								dxml.Unlock();
							}

							// WCSにディクテーション処理状態を通知する
							FileOperationUtilities.WCSChangeProcessStatus(editableDictation.FolderPath, editableDictation.FileName, editableDictation.DictationProcess, editableDictation.DictationStatus);
						}

						// The default save folder depends on where the item came from. A non-tray
						// source gives that PC folder. A tray item with an OriginalLocation gives
						// the folder found from it. Otherwise the direct-recording destination
						// from the options is used. If none resolves, the output stays null.
						if (editableDictation != null)
						{
							if (folder.MyFolderType != FolderType.RecordingTray)
							{
								GetPCFolderReference(out defaultSaveFolder, folder, false);
							}
							else if (!string.IsNullOrEmpty(editableDictation.OriginalLocation))
							{
								// 純粋な編集の場合、Original Locationどこにセーブする
								Folder orgFolder = GetFolderAutoJudge(null, editableDictation.OriginalLocation);
								if (orgFolder != null)
								{
									GetPCFolderReference(out defaultSaveFolder, orgFolder, false);
								}
							}
							else//Original Locationは空の場合
							{
								CfgWfDirectRecording cfgWfDR = null;
								FolderManageInfo folderInfo = null;
								((IOptionManager)MyOptionmanager).GetCfgWfDirectRecording(out cfgWfDR);
								if (cfgWfDR != null)
								{
									folderInfo = folderDesignFacade.GetSelectFolder(cfgWfDR.strDestinationFolder);
								}
								if (folderInfo != null)
								{
									GetPCFolderReference(out defaultSaveFolder, folderInfo.FolderType, false);
								}
							}
						}

						// Sync listeners are notified once the work inside the lock has finished.
						SyncNotify notify = new SyncNotify();
						notify.ChangedItemNotice();
					}
				}
			}

			// In the create branch nothing has been written to disk; the returned item only
			// carries a generated name and the tray path.
			return ResultCode.SUCCESS;
		}//GetEditableDictation()

		/// <summary>
		/// キャプチャの編集を開始する
		/// 編集可能ディクテーションを返す
		/// </summary>
		/// <param name="targetFolderRef">編集対象フォルダ</param>
		/// <param name="fileName">編集対象ファイル名</param>
		/// <param name="editableDictationRef">編集中ディクテーションのDictationReference</param>
		/// <returns>実施結果</returns>
		internal ResultCode GetEditableDictationForCapture(FolderReference targetFolderRef, string fileName, out DictationReference editableDictationRef)
		{
			editableDictationRef = null;
			WorkItemProperties editableWorkItem = null;

			// 入力チェック
			if (targetFolderRef == null || targetFolderRef.TargetPath == null || targetFolderRef.TargetPath.PathIs == null || fileName == null)
			{
				const string LOG_METHODNAME = "GetEditableDictationForCapture";

				Logging.Error(CLASSNAME, LOG_METHODNAME, ResultCode.ERR_INVALID_ARGUMENT.ToString());
				return ResultCode.ERR_INVALID_ARGUMENT;
			}

			Logging.Info(CLASSNAME, "GetEditableDictationForCapture", Logging.Args(Logging.Str(targetFolderRef.TargetPath)));

			//　編集履歴を作る
			EditJobHistory history = new EditJobHistory();
			history.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
			// Capture always records a Create entry, since the item is new.
			history.Kind = EditJobHistory.JobKind.JobKind_Create;
			history.Category = EditJobHistory.HistoryKind.History_DSS;
			history.EditDate = DateTime.Now;

			lock (PCFolderRootSync)
			{
				// The folder is looked up by path under the shared root lock; if it is missing,
				// the method returns ERR_INVALID_PATH before watching is suspended.
				Folder folder = GetFolderFromPath(targetFolderRef.TargetPath.PathIs);
				if (folder == null)
				{
					Logging.Error(CLASSNAME, "GetEditableDictationForCapture", "Get folder:" + Logging.Str(targetFolderRef.TargetPath));
					return ResultCode.ERR_INVALID_PATH;
				}

				//フォルダの監視を停止
				folder.SuspendWatch();

				// ファイル読み込みを行わずに新規にWorkItemPropertiesを生成する
				editableWorkItem = new WorkItemProperties(WorkItemKind.Dictation);

				// 編集履歴
				editableWorkItem.EditHistory = new Queue<EditJobHistory>();
				editableWorkItem.EditHistory.Enqueue(history);

				// The name is used as given, but the folder path comes from the folder found, not
				// from the reference. The item starts as Editing with process None.
				editableWorkItem.FileName = fileName;
				editableWorkItem.FolderPath = folder.TargetPath;
				editableWorkItem.DictationProcess = DictationProcess.None;	// ディクテーション処理状態
				editableWorkItem.DictationStatus = DictationStatus.Editing;	// ディクテーション状態

				// 同名があれば連番を付与する（本来入り込む余地は無い）
				if (File.Exists(editableWorkItem.FilePath))
				{
					string nextFileName = string.Empty;
					// On a collision, the next sequential name replaces it; if that lookup fails
					// the colliding name is kept.
					if(FilenameGenerater.GetSequentialName(out nextFileName, editableWorkItem.FilePath) == ResultCode.SUCCESS)
					{
						editableWorkItem.FileName = Path.GetFileName(nextFileName);
					}
				}

				// The returned reference wraps an item that exists only in memory; no file is
				// created here.
				editableDictationRef = new DictationReference(editableWorkItem);		// 編集可能ディクテーション情報の生成
			}
			return ResultCode.SUCCESS;
		}//GetEditableDictationForCapture()

		#endregion ディクテーション初期登録

		#endregion メソッド
	}
}
