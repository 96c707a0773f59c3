/*
 * Stores files received by mail or by another transfer route, and adds them to their destination
 * work folders. SaveReceiveFile first takes each received management file, identified by
 * DictationXML.MANAGE_FILE_EXT, together with the data, instruction-comment and VR work-doc files
 * it names. It restores their original names and copies the set into a routing or Adaptation
 * folder through FileCopyAutoConvert. It then writes delivery data and edit history into the
 * destination management data and adds the item to the folder. Files left over afterwards are
 * either deleted or given new properties and copied the same way. AnalyzeFileFormat strips GUID
 * prefixes from received names, and GetSequentialName picks a free "name~N" destination name.
 * AdjustOptionSetting_DM_ReceiveExtention merges the supported document extensions into the
 * receive option list.
 */
using System;
using System.Collections;
using System.IO;
using System.Text;
using System.Collections.Generic;
using System.Linq;

using OptionManagement;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FolderLib;

namespace DSS.FileOperationLib
{
	/// <summary>
	/// ファイル操作ロジック用クラス
	/// </summary>
	internal partial class FileOperationProcessor
	{
		/// <summary>
		/// 電子メールで受信したファイルを保存し、
		/// 管理ファイルが無かった場合、生成する
		/// </summary>
		/// <param name="isMail">メール受信の場合true</param>
		/// <param name="receivedFileInfo">保存するファイルのパス</param>
		/// <param name="arySaveFile">保存したファイルのパス</param>
		/// <param name="aryErrorFile">保存できなかったファイルのパス 管理ファイルが存在した場合</param>
		/// <param name="saveFileWorkItem">保存したアイテムリスト</param>
		/// <returns>結果コード</returns>
		internal ResultCode SaveReceiveFile(
			bool isMail, List<ReceivedFiles> receivedFileInfo,
			out string[] arySaveFile, ref List<TransferOperationLib.TransferErrorData> aryErrorFile,
			ref List<WorkItemProperties> saveFileWorkItem)
		{
			// SaveReceiveFile runs in two phases. The first handles each received management file
			// with the companion files it names. The second handles whatever is still in
			// receivedFileInfo afterwards, i.e. files for which no management file was processed.
			// saveFileList collects the destination path of every successful copy and becomes
			// arySaveFile. saveFileWorkItem collects the reloaded destination items, and is
			// created here when the caller passes null so the later Add calls work.
			List<string> saveFileList = new List<string>();
			if (saveFileWorkItem == null)
			{
				saveFileWorkItem = new List<WorkItemProperties>();
			}

			// Starts as failure and becomes Success only when a loop body completes; with an empty
			// receivedFileInfo neither phase runs and FailInternal is returned.
			var retCode = ResultCode.FailInternal;

			logEmailFTP.Info(CLASSNAME, "SaveReceiveFile", INFO_METHOD_START);

			// Management files are gathered into a separate list because the loop below removes
			// entries from receivedFileInfo, and removing from a List<T> while a foreach walks it
			// throws InvalidOperationException. The extension match ignores case.
			List<ReceivedFiles> wkSaveFileList = new List<ReceivedFiles>();

			foreach (ReceivedFiles receiveFileObj in receivedFileInfo)
			{
				if (receiveFileObj.receivedFile.EndsWith(DictationXML.MANAGE_FILE_EXT, StringComparison.CurrentCultureIgnoreCase))
				{
					wkSaveFileList.Add(receiveFileObj);
				}
			}

			foreach (ReceivedFiles fileSave in wkSaveFileList)
			{
				// These hold the received entries matched to the item's main file, instruction
				// comment and VR work doc. They stay as fresh objects when nothing matches, and
				// the cleanup at the end of the loop tests their receivedFile with IsNullOrEmpty
				// before deleting anything.
				var properties = new ReceivedFiles();
				var instructionComment = new ReceivedFiles();
				var vrWorkDoc = new ReceivedFiles();
				DictationXML dictXML = null;

				// Drops the last extension from the management file's path to get the path of the
				// file it describes; the block below runs only when that file is also on disk.
				string manageFile = fileSave.receivedFile.Substring(0,
					fileSave.receivedFile.Length - Path.GetExtension(fileSave.receivedFile).Length);
				if (File.Exists(manageFile))
				{
					//管理ファイルの拡張子等をチェック ファイル名が一致しない
					WorkItemProperties item = null;
					dictXML = new DictationXML(manageFile);
					// This lock is held until the Save further down, or released at the continue
					// when no item can be obtained.
					dictXML.Lock();
					var analyzeResult = dictXML.LoadFromManageFileEx(out item);
					// When the management data yields no item, properties are built from the data
					// file itself and the XML is reloaded. In the transcription module, a
					// NotApplicable analysis result also adds an ETraFailedXMLCaution entry for
					// this file to aryErrorFile and sets RebuildManagefile to 1; any other result
					// sets it to 0.
					if (item == null)
					{
						// ここで逐次破損エラーを設定
						CrateNewManageFile(manageFile, out item, DSSLicenseIDCheck.None);
						if (item != null)
						{
							dictXML.LoadFromManageFile();
							if (MyModuleType == ModuleType.TranscriptionModule)
							{
								if (analyzeResult == DictationXML.LoadXMLFileType.NotApplicable)
								{
									aryErrorFile.Add(new TransferOperationLib.TransferErrorData(TransferOperationLib.EnumDSSTransfer.ETraFailedXMLCaution, Path.GetFileName(manageFile)));
									dictXML.RebuildManagefile = 1;
								}
								else
								{
									dictXML.RebuildManagefile = 0;
								}
							}
						}
					}
					// If there is still no item after rebuilding, this management file skips the
					// cleanup at the end of the loop. It and its companion files therefore stay in
					// receivedFileInfo and reach the second phase.
					if (item == null)
					{
						dictXML.Unlock();
						//管理ファイルは初めからなかったのだから、作成に失敗したのだろう。
						logEmailFTP.Info(CLASSNAME, "SaveReceiveFile", "管理ファイルは存在するが取得できなかった");
						continue;
					}

					//受信したファイル名のコンバート

					foreach (ReceivedFiles rfobj in receivedFileInfo)
					{
						// Every received file is compared, ignoring case, with the three names
						// recorded in the item. A match whose name carries a GUID prefix is
						// renamed on disk to the name AnalyzeFileFormat returns. The entry's
						// receivedFile is updated to the new path so later steps and the cleanup
						// use it.
						string fileName = Path.GetFileName(rfobj.receivedFile);
						string originalName;
						//Dnoteファイル
						if (!string.IsNullOrEmpty(item.FileName) && string.Compare(fileName, item.FileName, true) == 0)
						{
							//原本ファイルの名前とファイル名が異なる場合にファイルをコピー
							if (AnalyzeFileFormat(isMail, fileName, out originalName) && string.Compare(fileName, originalName, true) != 0)
							{
								//NOTE[adaptation][for mail transmit]
								if (item.IsAdaptationData)
								{
									// For adaptation data the ".odmsavo" suffix is also removed;
									// string.Replace is case-sensitive, so only the all-lower and
									// all-upper forms are matched.
									originalName = originalName.Replace(".odmsavo".ToLower(), string.Empty);
									originalName = originalName.Replace(".odmsavo".ToUpper(), string.Empty);
								}
								string newPath = Path.Combine(Path.GetDirectoryName(rfobj.receivedFile), originalName);
								// File.Move throws when the destination exists, so an older file
								// with the target name is deleted first and the received file
								// takes its place.
								if (File.Exists(newPath))
								{
									File.Delete(newPath);
								}
								File.Move(rfobj.receivedFile, newPath);
								rfobj.receivedFile = newPath;
							}
							properties = rfobj;
						} // Instruction Ciommentファイル
						else if (!string.IsNullOrEmpty(item.InstructionCommentName) && string.Compare(fileName, item.InstructionCommentName, true) == 0)
						{
							//原本ファイルの名前とファイル名が異なる場合にファイルをコピー
							if (AnalyzeFileFormat(isMail, fileName, out originalName) && string.Compare(fileName, originalName, true) != 0)
							{
								//NOTE[adaptation][for mail transmit]
								if (item.IsAdaptationData)
								{
									originalName = originalName.Replace(".odmsavo".ToLower(), string.Empty);
									originalName = originalName.Replace(".odmsavo".ToUpper(), string.Empty);
								}
								string newPath = Path.Combine(Path.GetDirectoryName(rfobj.receivedFile), originalName);
								if (File.Exists(newPath))
								{
									File.Delete(newPath);
								}
								File.Move(rfobj.receivedFile, newPath);
								rfobj.receivedFile = newPath;
							}
							instructionComment = rfobj;
						} // VR WorkDocファイル
						else if (!string.IsNullOrEmpty(item.VRWorkDoc) && string.Compare(fileName, Path.GetFileName(item.VRWorkDoc), true) == 0)
						{
							//原本ファイルの名前とファイル名が異なる場合にファイルをコピー
							if (AnalyzeFileFormat(isMail, fileName, out originalName) && string.Compare(fileName, originalName, true) != 0)
							{
								//NOTE[adaptation][for mail transmit]
								if (item.IsAdaptationData)
								{
									// The VR work doc follows the same steps, except that
									// ".odmsdad" is the suffix removed for adaptation data.
									originalName = originalName.Replace(".odmsdad".ToLower(), string.Empty);
									originalName = originalName.Replace(".odmsdad".ToUpper(), string.Empty);
								}
								string newPath = Path.Combine(Path.GetDirectoryName(rfobj.receivedFile), originalName);
								if (File.Exists(newPath))
								{
									File.Delete(newPath);
								}
								File.Move(rfobj.receivedFile, newPath);
								rfobj.receivedFile = newPath;
							}
							vrWorkDoc = rfobj;
						}
					}

					// Writes the possibly renamed file names back into the management data so they
					// match the files on disk before it is saved.
					if (!string.IsNullOrEmpty(properties.receivedFile))
					{//NOTE fix - 管理ファイルにDnoteファイル名が記載されていない問題の修正
						dictXML.FileName = Path.GetFileName(properties.receivedFile);
					}

					if (!string.IsNullOrEmpty(instructionComment.receivedFile))
					{
						dictXML.InstructionCommentName = Path.GetFileName(instructionComment.receivedFile);
					}

					//音声認識用RTFファイルのみ(*.odmsdad)はメール等で受信できないので名称を元に戻す必要はない
					dictXML.VRWorkDoc = vrWorkDoc.receivedFile; 

                    // Validated and saved with the item obtained above, then unlocked; the
                    // management file itself is renamed only after the lock is released.
                    dictXML.ValidateDictationXML("SaveReceiveFile");
					dictXML.Save(item);
					dictXML.Unlock();

					//管理ファイルの名前が原本ファイルと異なる場合はファイルをコピー
					var fileName1 = Path.GetFileName(fileSave.receivedFile);
					string originalName1;
					AnalyzeFileFormat(isMail, fileName1, out originalName1);

					if (string.Compare(fileName1, originalName1) != 0)
					{
                        if (item.IsAdaptationData)
                        {
                            originalName1 = originalName1.Replace(".odmsavo".ToLower(), string.Empty);
                            originalName1 = originalName1.Replace(".odmsavo".ToUpper(), string.Empty);
                        }

                        string newPath1 = Path.Combine(Path.GetDirectoryName(fileSave.receivedFile), originalName1);
						if (File.Exists(newPath1))
						{
							File.Delete(newPath1);
						}
						File.Move(fileSave.receivedFile, newPath1);
						fileSave.receivedFile = newPath1;
					}
				}

				// 管理ファイルが入ってくる前に作られたRTFファイル（先にRTFが生成され、後で管理ファイルが生成されるケースを想定していると思われ）
				// ここに来るのが、mail or ftpsによりODMSAから受信した場合は、
				// ミラーサーバー上のファイル（拡張子odmsdad、やodmsavo）の"mail受
				// 信分名前を戻された"ものとなるため、拡張子ごとチェックして
				// 有効な管理ファイルとリンクさせて、再度元の場所にmoveして、あとは管理
				// ファイルありの分岐に該当するようにする。

				string manageFile1 = fileSave.receivedFile.Substring(0,
					fileSave.receivedFile.Length - Path.GetExtension(fileSave.receivedFile).Length);
				if (File.Exists(manageFile1))
				{
					//管理ファイルの拡張子等をチェック ファイル名が一致しない
					WorkItemProperties item = null;
					dictXML = new DictationXML(manageFile1);
					dictXML.Lock();
					// A second, separate load reads the management data just saved; the lock is
					// released right after, before any copying starts.
					bool analyzeResult = dictXML.LoadFromManageFile(out item);
					dictXML.Unlock();

					// 管理情報中の拡張子も"mail受信分名前戻し"で使われる管理情報ファイル生成時と同じパス名にする。
					if (analyzeResult)
					{
						// On a successful load, FolderPath is set to the receive directory that
						// actually holds the files.
						item.FolderPath = Path.GetDirectoryName(manageFile1);
					}

					// 保存先ファイル
					TransferOperationLib.RoutingFolder outputRouting = null;

					// ミラーサーバー向け調整ONの場合は、Adaptationフォルダ、OFFの場合は指定された経由ルートのフォルダとする。
					if (item.IsAdaptationData)
 				    {
						FolderReference target = null;
						FileOperation.Instance.Processor.GetPCFolderReference(out target, FolderType.Adaptation, false);
						if (target != null)
						{
                            outputRouting = new TransferOperationLib.RoutingFolder();
                            outputRouting.Path = target.TargetPath.PathIs;
                            outputRouting.Encryption = target.AutoEncryption == null ? false : target.AutoEncryption.Enabled;
                        }
					}
					else
					{
                        TransferOperationLib.TransferOperationExec.myInstance.GetRouting(fileSave.FtpProfile != string.Empty ? fileSave.FtpProfile : fileSave.mailFrom, out outputRouting);
                    }

					// In the transcription module, a file identical to one already at the
					// destination cancels the copy by nulling outputRouting. The received files
					// are still deleted at the end of the loop.
					if (MyModuleType == ModuleType.TranscriptionModule)
					{
						//すでにあるファイルと同じなら受信処理を終了する。(すでにファイルがある前提で受信処理を行わない)
						FolderReference alreadyRoutingFolder = null;

						FileOperation.Instance.Processor.CreateFolderReference(out alreadyRoutingFolder, outputRouting.Path);

						string alreadyFilePath = Path.Combine(outputRouting.Path, item.FileName);
						bool result;
						if (FileOperation.Instance.Processor.IsSameFile(item.FilePath, alreadyFilePath, alreadyRoutingFolder, out result))
						{
							string infoMassage = $"同一ファイルが存在しています(1)。 受信ファイル:{item.FileName}, 出力先:{alreadyFilePath}";
							logEmailFTP.Info(CLASSNAME, "SaveReceiveFile", infoMassage);

							// 保存先指示なし
							outputRouting = null;
						}
					}

					// With the folder watch suspended, the item is copied in, its destination
					// management data is rewritten and the item is added to the folder. The
					// ResumeWatch below is reached after both the success and the failure branch
					// of the copy.
					if (outputRouting != null)
					{
						FolderLib.Folder folder = GetFolder(outputRouting.Path);
						folder.SuspendWatch();

						string dest = string.Empty;
						StringBuilder sbFolder = new StringBuilder(folder.TargetPath);
						// The destination name comes from the received main file's name and is
						// made unique by GetSequentialName; e.g. "memo.dss" becomes "memo~1.dss"
						// when "memo.dss" already exists there.
						sbFolder.Append(Path.DirectorySeparatorChar).Append(Path.GetFileName(properties.receivedFile));

						GetSequentialName(out dest, sbFolder.ToString());
						Delivery filerecvInfo = new Delivery();
						// This one timestamp is reused below as the delivery date, the download
						// date and the edit-history date, so all three agree.
						filerecvInfo.DelivDate = DateTime.Now;
						item.ReceiveInfo = filerecvInfo;

                        FileCopyAutoConvert fileCopyAutoConvert = new FileCopyAutoConvert(new FolderLib.FolderReference(folder.TargetPath, folder.MyFolderType), item);

						// 親フォルダが書き換え対象なら書き換えに使う、カスタマイズパスを送る 
						CfgWfReceive optionWFReceive = null;
						((IOptionManager)myOptionmanager).GetCfgWfReceive(out optionWFReceive);
						// The rename format from the receive options is applied only when uiRename
						// is 1 and this is the transcription module.
						if (
							(optionWFReceive != null)
							&& (optionWFReceive.uiRename == 1)
							&& (MyModuleType == ModuleType.TranscriptionModule)
							)
						{
							fileCopyAutoConvert.RenameFormat = optionWFReceive.arrRenameFormat;
							fileCopyAutoConvert.RenameFormatSeparator = optionWFReceive.uiRenameFormatSeparator;
						}

						fileCopyAutoConvert.NewName = Path.GetFileName(dest);

						// The first out value is the item at the destination; its FilePath is what
						// gets recorded and reopened below.
						if (fileCopyAutoConvert.Execute(false, out WorkItemProperties srcItem, out WorkItemProperties newItem) != ResultCode.Success)
						{
							logEmailFTP.Error(CLASSNAME, "SaveReceiveFile", "file moved error");
						}
						else
						{
							var destPath = srcItem.FilePath;
							saveFileList.Add(destPath);
							if (item != null)
							{
								WorkItemProperties dictionItem = null;

								// The folder's workItemSync lock and the DictationXML lock on the
								// destination are both held while the management data is rewritten
								// and the item is added.
								object lockerObject = folder.workItemSync;
								lock (lockerObject)
								{
									DictationXML dictationxml = new DictationXML(destPath);
									dictationxml.Lock();
									if (dictationxml.LoadFromManageFile())
									{
										Delivery del = new Delivery();
										// The delivery record is FTP when the received entry has a
										// non-null, non-empty FTP profile; otherwise it is mail,
										// carrying the sender, recipients, subject and body.
										if ((fileSave.FtpProfile != null) && (fileSave.FtpProfile != string.Empty))
										{
											del.FTP = new FTPData();
											del.FTP.Profiles = new FTPProfileList(fileSave.FtpProfile);
										}
										else
										{
											del.EMail = new EMailData();
											del.EMail.From = fileSave.mailFrom;
											del.EMail.To = new EMailAddressList(fileSave.MailTo);
											del.EMail.Cc = new EMailAddressList(fileSave.MailCc);
											del.EMail.Subject = fileSave.mailSubject;
											del.EMail.Body = fileSave.mailBody;
										}
										del.DelivDate = filerecvInfo.DelivDate;

										//ダウンロード予約時と受信時の差を確保
										if (dictationxml.SendReservationInfo != null)
										{
											dictationxml.SendReservationInfo = null;
										}
										//ダウンロード
										if (dictationxml.ReceiveInfo == null)
										{
											dictationxml.ReceiveInfo = new Delivery();
										}
										dictationxml.ReceiveInfo = del;

										dictationxml.DownloadDate = dictationxml.ReceiveInfo.DelivDate;

										// RoutingAttributeが設定されていない場合は作成する
										if (dictationxml.RoutingAttribute == null)
										{
											dictationxml.RoutingAttribute = new ReplyEncryption();
										}

										// プラグインから設定された経由を入れる
										if (properties.routingAttribute != null)
										{
											dictationxml.RoutingAttribute = properties.routingAttribute;
										}

                                        // Appends a ReceiveByTransfer job-history entry edited by
                                        // the current machine and user and carrying the delivery
                                        // record; a missing history queue is created first.
                                        var ejh = new EditJobHistory();
										ejh.Editor = new UserInfo(System.Environment.MachineName, System.Environment.UserName);
										ejh.Kind = EditJobHistory.JobKind.ReceiveByTransfer;
										ejh.Category = EditJobHistory.HistoryKind.Job;
										ejh.EditDate = del.DelivDate;
										ejh.AdditionalValue = del;
										var editHistoy = dictationxml.EditHistory;
										editHistoy = editHistoy ?? new Queue<EditJobHistory>();
										editHistoy.Enqueue(ejh);
										dictationxml.EditHistory = editHistoy;

                                        dictationxml.ValidateDictationXML("SaveReceiveFile -1");
                                        // Only when both the save and the reload succeed is the
                                        // item post-processed and added to the folder; otherwise
                                        // dictionItem can remain null.
                                        if (dictationxml.Save() && dictationxml.LoadFromManageFile(out dictionItem))
										{
											// 指示メイト
											if (!DssFormat.DssCryptMulti.IsEncrypted(destPath, false) &&
												outputRouting.Encryption)
											{
                                                FolderReference pcFolder = null;
												if (GetPCFolderReference(out pcFolder, folder, false)
													&& pcFolder != null)
												{
                                            		WorkItemProperties src, dest1;
													FileCopyAutoConvert encryption = new FileCopyAutoConvert(pcFolder, dictionItem);
													if (encryption.Execute(false, out dest1, out src) == ResultCode.Success)
													{
														dictionItem = dest1;
													}
												}
											}

											//受信ファイルを追加する
											folder.AddItem(dictionItem, Folder.EventType.Innner);
										}
									}
									dictationxml.Unlock();
								}

								// The process status follows the recognition state: adaptation
								// data gets VRAdjustmentReceived, other recognised items
								// VRSetReceived, and the rest None, all with status Finished.
								if (dictionItem.RecognitionDone)
								{
									if (dictionItem.IsAdaptationData)
									{
										logEmailFTP.Info(CLASSNAME, "SaveReceiveFile", "Adaptationデータを受信");
										FileOperationUtilities.ChangeDictationProcessStatus(dictionItem, DictationProcess.VRAdjustmentReceived, DictationStatus.Finished, false, true);
									}
									else
									{
										logEmailFTP.Info(CLASSNAME, "SaveReceiveFile", "音声認識セットを受信");
										FileOperationUtilities.ChangeDictationProcessStatus(dictionItem, DictationProcess.VRSetReceived, DictationStatus.Finished, false, true);
									}
								}
								else
								{
									FileOperationUtilities.ChangeDictationProcessStatus(dictionItem, DictationProcess.None, DictationStatus.Finished, false, true);
								}
								// Logs the item read from the received management file, together
								// with the destination item's receive info when dictionItem
								// exists.
								FileOperation.Instance.Processor.OperationLog.ItemReceived(item, folder, (dictionItem != null) ? dictionItem.ReceiveInfo : null);

								saveFileWorkItem.Add(dictionItem);
							}

							//派生原本欠落チェック開始
							//Adaptationデータの場合 派生原本欠落チェックを行わない
							if (MyModuleType == ModuleType.DocWorksModule && !item.IsAdaptationData)
							{
                                FolderReference foldref = null;
								GetFolderFromType(FolderType.SentItem);
								FileOperation.Instance.GetFolder(out foldref, FolderType.SentItem);

								List<DictationReference> allDictations = null;
								FileOperation.Instance.GetAllDictations(foldref, null, out allDictations);
								foreach (DictationReference oneDict in allDictations)
								{       //派生原本探す
									if (oneDict.GUID == item.GUID)//派生原本を見つけた場合は、派生ファイルを含めての自動関連付け処理を行う
									{
                                        CommandSpecification lastCommandSpec = null;
										AssociateDocument(destPath, foldref, oneDict, true, out lastCommandSpec);
										break;
									}
								}
							}
						}

						if (folder != null)
						{
							folder.ResumeWatch();
						}
					}
				}

				// Cleanup runs whether or not a copy happened. The received management file and
				// every matched companion file are deleted from the receive location and removed
				// from receivedFileInfo, so the second phase sees only unmatched files.
				File.Delete(fileSave.receivedFile);
				receivedFileInfo.Remove(fileSave);

				if (!string.IsNullOrEmpty(properties.receivedFile))
				{
					File.Delete(properties.receivedFile);
					receivedFileInfo.Remove(properties);
				}

				if (!string.IsNullOrEmpty(instructionComment.receivedFile))
				{
					File.Delete(instructionComment.receivedFile);
					receivedFileInfo.Remove(instructionComment);
				}

				if (!string.IsNullOrEmpty(vrWorkDoc.receivedFile))
				{
					File.Delete(vrWorkDoc.receivedFile);
					receivedFileInfo.Remove(vrWorkDoc);
				}

				// A management file that reaches this point counts as success even if its copy
				// failed above; copy failures show only through arySaveFile and saveFileWorkItem.
				retCode = ResultCode.Success;
			}

			#region 管理ファイルがない分受信ファイルがある場合の処理（RTFのみ）
			//管理ファイルがない分受信ファイルがある場合 ServerSyncに対応するロックは不要
			if (receivedFileInfo.Count > 0)
			{
				retCode = ResultCode.FailInternal;

				foreach (ReceivedFiles fileSave in receivedFileInfo)
				{
					bool isUnnecessaryFile = false;

                    // 管理ファイルの無いRTFは、共有に移動しない。（ここでないと消せない）
                    if (MyModuleType == ModuleType.TranscriptionModule && string.Compare(Path.GetExtension(fileSave.receivedFile), ".RTF", true) == 0)
                    {
                        logEmailFTP.Warn(CLASSNAME, "SaveReceiveFile", "管理ファイルの無いRTFファイル削除");
                        isUnnecessaryFile = true;
                    }
                    // 音声認識用前後原本
					if (string.Compare(Path.GetExtension(fileSave.receivedFile), ".odmsavo", true) == 0
						||
						string.Compare(Path.GetExtension(fileSave.receivedFile), ".odmsdad", true) == 0)
                    {
                        logEmailFTP.Warn(CLASSNAME, "SaveReceiveFile", "管理ファイルの無い音声認識用ファイル削除");
						isUnnecessaryFile = true;
                    }

                    //ファイルを削除するだけ。
                    if (isUnnecessaryFile)
					{
						try
						{
                            File.Delete(fileSave.receivedFile);
							continue;
						}
						catch
                        {
                            continue;
						}
					}

					//受信したファイル名のコンバート
					var fileName = Path.GetFileName(fileSave.receivedFile);
					//原本ファイルの名前とファイル名が異なる場合にファイルをコピー
					bool wkRet = AnalyzeFileFormat(isMail, fileName, out string wkGUID, out string _, out string wkFormattedName);
                    
					// 音書は、Transフォルダで管理していて、
					// EDIT（Windows事故用）・MirrorServerから管理情報ファイルと共に受信すると思われるので、
					// 管理ファイルが無くてもここには来ないと思われ。
					// 現在は、音声認識用前後原本とRTFファイルが主にここに来ると思われるが、
					// 正規の手順を踏んでいることが多分想定できるため、気にしなくてもよいかも？
					if (wkRet && string.Compare(fileName, wkFormattedName, true) != 0)
					{
						string newPath = Path.Combine(Path.GetDirectoryName(fileSave.receivedFile), wkFormattedName);
						if (File.Exists(newPath))
						{
							File.Delete(newPath);
						}
						File.Move(fileSave.receivedFile, newPath);
						fileSave.receivedFile = newPath;
					}

					TransferOperationLib.TransferOperationExec inst = TransferOperationLib.TransferOperationExec.myInstance;
					TransferOperationLib.RoutingFolder outputRouting = null;
					// Same routing rule as in the first phase: the FTP profile unless it is the
					// empty string, otherwise the sender.
					inst.GetRouting(fileSave.FtpProfile != string.Empty ? fileSave.FtpProfile : fileSave.mailFrom, out outputRouting);
					WorkItemProperties properties = null;

					if (MyModuleType == ModuleType.TranscriptionModule)
					{
						//すでに存在しているファイルと同じなら処理を終了する
						FolderReference alreadyRoutingFolder = null;
						FileOperation.Instance.Processor.CreateFolderReference(out alreadyRoutingFolder, outputRouting.Path);

						// The duplicate check compares against a file with the received name in
						// the routing folder, before any sequential renaming.
						string alreadyFilePath = Path.Combine(outputRouting.Path, Path.GetFileName(fileSave.receivedFile));

						//同じファイルが存在しているか確認する(File.Existsでは、Fileがロック状態だとエラーになるため使用しない)
						bool result;
						if (FileOperation.Instance.Processor.IsSameFile(fileSave.receivedFile, alreadyFilePath, alreadyRoutingFolder, out result))
						{
							string infoMassage = $"同一ファイルが存在しています(2)。 受信ファイル:{Path.GetFileName(fileSave.receivedFile)}, 出力先:{alreadyFilePath}";
							logEmailFTP.Info(CLASSNAME, "SaveReceiveFile", infoMassage);

							// 保存先指示なし
							outputRouting = null;
						}
					}

					if (outputRouting != null)
					{
						FolderLib.Folder folder = GetFolder(outputRouting.Path);
						List<string> list = new List<string>();
						// The list holds the file's own extension, upper-cased with its dot; e.g.
						// "report.doc" gives ".DOC".
						list.Add(Path.GetExtension(fileSave.receivedFile).ToUpper());
						if (MyModuleType == ModuleType.DocWorksModule)
						{
							//受信時は原本ドキュメントの情報を入れた原本特性を作成しないと、読み上げできないため、派生なのか原本なのかの判定が必要
							MakeNewWorkItemPropertyFromOriginalFile(fileSave.receivedFile, FoldersTargetFile.Document, list, true, out properties);
						}
						else if (MyModuleType == ModuleType.TranscriptionModule)
						{
							//受信時は音声認識フラグを元に戻したものを舞台に利用するため、派生ファイルでもファイル情報を入れて特性を作成する
							MakeNewWorkItemPropertyFromOriginalFile(fileSave.receivedFile, FoldersTargetFile.Dictation, list, true, out properties, false, DSSLicenseIDCheck.None, false);
						}

						folder.SuspendWatch();

						string dest = string.Empty;
						StringBuilder sbFolder = new StringBuilder(folder.TargetPath);
						sbFolder.Append(Path.DirectorySeparatorChar).Append(Path.GetFileName(fileSave.receivedFile));

						GetSequentialName(out dest, sbFolder.ToString());
						Delivery filerecvInfo = new Delivery();
						filerecvInfo.DelivDate = DateTime.Now;
						properties.ReceiveInfo = filerecvInfo;

                        FileCopyAutoConvert fileCopyAutoConvert = new FileCopyAutoConvert(new FolderLib.FolderReference(folder.TargetPath, folder.MyFolderType), properties);

						// 親フォルダが書き換え対象なら書き換えに使う、カスタマイズパスを送る 
						CfgWfReceive optionWFReceive = null;
						((IOptionManager)myOptionmanager).GetCfgWfReceive(out optionWFReceive);
						if (
							(optionWFReceive != null)
							&& (optionWFReceive.uiRename == 1)
							&& (MyModuleType == ModuleType.TranscriptionModule)
							)
						{
							fileCopyAutoConvert.RenameFormat = optionWFReceive.arrRenameFormat;
							fileCopyAutoConvert.RenameFormatSeparator = optionWFReceive.uiRenameFormatSeparator;
						}

						fileCopyAutoConvert.NewName = Path.GetFileName(dest);

						if (fileCopyAutoConvert.Execute(false, out WorkItemProperties srcItem, out WorkItemProperties newItem) != ResultCode.Success)
						{
							logEmailFTP.Info(CLASSNAME, "SaveReceiveFile", "file moved error");
						}
						else
						{
							var destPath = srcItem.FilePath;
							saveFileList.Add(destPath);
							WorkItemProperties dictionItem = null;

							object lockerObject = folder.workItemSync;
							lock (lockerObject)
							{
								// The management data is opened at the destination folder path
								// combined with the copied file's name.
								DictationXML dictationxml = new DictationXML(Path.Combine(folder.TargetPath, Path.GetFileName(destPath)));
								dictationxml.Lock();
								if (dictationxml.LoadFromManageFile())
								{
									// A GUID taken from the received name's prefix replaces the
									// one in the newly created management data.
									if (!string.IsNullOrEmpty(wkGUID))
									{
										//Flow【音声認識解析結果受領経由】でのODMSAからの受信時はGUIDを元に戻す
										dictationxml.GUID = new Guid(wkGUID);
									}
									// An existing send reservation is reused as the delivery
									// record, with only its date overwritten; otherwise a record
									// is built from the FTP profile or the mail fields.
									Delivery del = dictationxml.SendReservationInfo;

									//送信予約がない場合は受信方法を判定する
									if (del == null)
									{
										del = new Delivery();

										if (fileSave.FtpProfile != null && fileSave.FtpProfile != string.Empty)
										{
											del.FTP = new FTPData();
											del.FTP.Profiles = new FTPProfileList(fileSave.FtpProfile);
										}
										else
										{
											del.EMail = new EMailData();
											del.EMail.From = fileSave.mailFrom;
											del.EMail.To = new EMailAddressList(fileSave.MailTo);
											del.EMail.Cc = new EMailAddressList(fileSave.MailCc);
											del.EMail.Subject = fileSave.mailSubject;
											del.EMail.Body = fileSave.mailBody;
										}
									}

									del.DelivDate = filerecvInfo.DelivDate;

									//ダウンロード
									if (dictationxml.ReceiveInfo == null)
									{
										dictationxml.ReceiveInfo = new Delivery();
									}
									dictationxml.ReceiveInfo = del;

									dictationxml.DownloadDate = dictationxml.ReceiveInfo.DelivDate;

									// RoutingAttributeが設定されていない場合は作成する
									if (dictationxml.RoutingAttribute == null)
									{
										dictationxml.RoutingAttribute = new ReplyEncryption();
									}

									// プラグインから設定された経由を入れる
									if (fileSave.routingAttribute != null)
									{
										dictationxml.RoutingAttribute = fileSave.routingAttribute;
									}

									EditJobHistory ejh = new EditJobHistory();
									ejh.Editor = new UserInfo(System.Environment.MachineName, System.Environment.UserName);
									ejh.Kind = EditJobHistory.JobKind.ReceiveByTransfer;
									ejh.Category = EditJobHistory.HistoryKind.Job;
									ejh.EditDate = del.DelivDate;
									ejh.AdditionalValue = del;
									Queue<EditJobHistory> editHistory = dictationxml.EditHistory;
									editHistory = editHistory ?? new Queue<EditJobHistory>();
									editHistory.Enqueue(ejh);
									dictationxml.EditHistory = editHistory;

                                    dictationxml.ValidateDictationXML("SaveReceiveFile -2");
                                    if (dictationxml.Save() && dictationxml.LoadFromManageFile(out dictionItem))
									{
										// 指示メイト
										if (!DssFormat.DssCryptMulti.IsEncrypted(destPath, false) &&
											outputRouting.Encryption)
                                        {
                                            FolderReference pcFolder = null;
											if (GetPCFolderReference(out pcFolder, folder, false)
												&& pcFolder != null)
											{
 												WorkItemProperties src, dest1;
												FileCopyAutoConvert encryption = new FileCopyAutoConvert(pcFolder, dictionItem);
												if (encryption.Execute(false, out dest1, out src) == ResultCode.Success)
												{
													dictionItem = dest1;
                                            	}
											}
										}

										//受信ファイルを追加する
										folder.AddItem(dictionItem, Folder.EventType.Innner);
									}
								}
								dictationxml.Unlock();
							}
							// Unlike the first phase, the process status is set to None and
							// Finished whatever the recognition state.
							FileOperationUtilities.ChangeDictationProcessStatus(dictionItem, DictationProcess.None, DictationStatus.Finished, false, true);
							saveFileWorkItem.Add(dictionItem);

							//原本受領時に派生原本欠落チェックを実行
							if (MyModuleType == ModuleType.DocWorksModule)//アプリケーションが原本アプリ
							{
								// Document module only: the first SentItem dictation with the same
								// GUID is associated, using the dest name produced by
								// GetSequentialName.
								FolderReference foldref = null;
								GetFolderFromType(FolderType.SentItem);
								FileOperation.Instance.GetFolder(out foldref, FolderType.SentItem);

								List<DictationReference> allDictations = null;
								FileOperation.Instance.GetAllDictations(foldref, null, out allDictations);
								foreach (DictationReference oneDict in allDictations)
								{       //派生原本探す
									if (oneDict.GUID == dictionItem.GUID)//派生原本を見つけた場合は、派生ファイルを含めての自動関連付け処理を行う
									{
                                        CommandSpecification lastCommandSpec = null;
										AssociateDocument(dest, foldref, oneDict, true, out lastCommandSpec);
										break;
									}
								}
							}
						}

						if (folder != null)
						{
							folder.ResumeWatch();
						}

						// file not received many case
						if (System.IO.File.Exists(DictationXML.GetManagementFileName(fileSave.receivedFile)))
						{
							System.IO.File.Delete(DictationXML.GetManagementFileName(fileSave.receivedFile));
						}
						if (!fileSave.receivedFile.Equals(string.Empty))
						{
							System.IO.File.Delete(fileSave.receivedFile);
						}
					}
				}
				retCode = ResultCode.Success;
			}
			#endregion

			// Destination paths appear in processing order, first-phase files before second-phase
			// files.
			arySaveFile = saveFileList.ToArray();
			logEmailFTP.Info(CLASSNAME, "SaveReceiveFile", INFO_METHOD_END);

			return retCode;
		}

		/// <summary>
		/// 管理情報プロパティを新規で作成する
		/// </summary>
		/// <param name="receivedFile"></param>
		/// <param name="targetItem"></param>
		/// <returns></returns>
		/// <remarks>他のファイルを参照する場合はAfterSaveを実行して管理情報のプロパティを保存する</remarks>
		private bool CrateNewManageFile(string receivedFile, out WorkItemProperties targetItem, DSSLicenseIDCheck licenseIDCheck)
		{
			// Builds fresh properties for a file from its upper-cased extension: as a Document in
			// the document module, or as a Dictation using the given licence check in the
			// transcription module. Any other module type returns false with a null item.
			var result = false;
			List<string> extList = new List<string>();
			extList.Add(Path.GetExtension(receivedFile).ToUpper());

			if (MyModuleType == ModuleType.DocWorksModule)
			{
				result = MakeNewWorkItemPropertyFromOriginalFile(receivedFile, FoldersTargetFile.Document, extList, true, out targetItem);
			}
			else if (MyModuleType == ModuleType.TranscriptionModule)
			{
				result = MakeNewWorkItemPropertyFromOriginalFile(receivedFile, FoldersTargetFile.Dictation, extList, true, out targetItem, false, licenseIDCheck, false);
			}
			else
			{
				targetItem = null;
				result = false;
			}
			return result;
		}

		/// <summary>
		/// ファイル名の解析 guid_stat_filename.orgをguid と filename.orgに分離する
		/// </summary>
		/// <param name="isMail">電子メール</param>
		/// <param name="fileName">打診したファイルのファイル名 X:C内部では、GUIDをつけないので、くるっと取ることは多分ない</param>
		/// <param name="originalName">受信ファイル名</param>
		/// <returns>解析に失敗した場合false</returns>
		/// <remarks>音声認識解析結果受領の場合はstatを取る</remarks>
		private bool AnalyzeFileFormat(bool isMail, string fileName, out string originalName)
		{
            // Wraps the five-value overload and discards the GUID and the one-letter field.
            return AnalyzeFileFormat(isMail, fileName, out _, out _, out originalName);
        }

		private bool AnalyzeFileFormat(bool isMail, string fileName, out string guid, out string stat, out string originalName)
		{
			// The outputs start as null and the unchanged name, so a name that does not match, or
			// a failure, leaves originalName equal to fileName.
			guid = null;
			stat = null;
			originalName = fileName;

			try
			{
				// Mail names must start with a hex GUID in 8-4-4-4-12 groups, then "_" and at
				// least one more character. E.g. "12345678-90ab-cdef-1234-567890abcdef_memo.dss"
				// gives that GUID and originalName "memo.dss". Names without the prefix return
				// true unchanged.
				if (isMail)
				{
					//Eメール経由
					// fileName をチェック。　{GUID}_{FILENAME}の形式かチェックする。
					// 閉じられている音声データ受領等メール以外ではODMSAから"mail経由風な"ケースはこない。（10以前では、音声認識解析結果受領経由で整合性チェック中に来るケースがあったが）
					if (!System.Text.RegularExpressions.Regex.IsMatch(fileName, "^[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}_.+"))
					{
						originalName = fileName;
						return true;
					}

					var pos = 0;
					//１つ目を検索し、１つ目より前の領域を取得する
					pos = fileName.IndexOf('_');
					guid = fileName.Substring(0, pos);
					//GUIDとアンダースコアを消す
					fileName = fileName.Remove(0, pos + 1);
					// Mail経由の音声データ受領先の音声データ受信分及び音声データ受領分（音声データ受領経由の128asとWMV feature versionを含む）の
					// {GUID}_{FILENAME} 形式のファイルがここに入るが念のため、SetsではないGUIDつきのファイルがここに来た場合に備えて、MakeNewWorkItemPropertyFromOriginalFilesの
					// 内部で管理ファイルチェックを入れてあるため、ここでチェックはしない。

					//名称もGUIDが除かれる
					originalName = fileName;
				}
				else
				{
					//X:C経由
                    // fileName をチェック。　{GUID}_{1文字}_{FILENAME}の形式かチェックする（音声認識解析結果受領経由は詳細な分類までチェックしない）
					if (! System.Text.RegularExpressions.Regex.IsMatch(fileName, "^[0-9a-fA-F]{8}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{4}-[0-9a-fA-F]{12}_[a-zA-Z]{1}_.+"))
					{
                        originalName = fileName;
                        return true;
					}

					// Other routes need one extra letter and an underscore after the GUID:
					// "{GUID}_A_memo.dss" yields the GUID, stat "A" and "memo.dss".
					var pos = 0;
					pos = fileName.IndexOf('_');
					guid = fileName.Substring(0, pos);
					fileName = fileName.Remove(0, pos + 1);

					pos = fileName.IndexOf('_');
					stat = fileName.Substring(0, pos);
					fileName = fileName.Remove(0, pos + 1);

					//X:Cからの受信の場合のみ、statが付属するのでGUIDとstatを削除
					originalName = fileName;
				}
				// Both branches report true; only an exception, such as Regex.IsMatch receiving a
				// null name, returns false.
				return true;
			}
			catch (Exception)
			{   //考えられるのは、アンダースコアがない→ ない場合、GUID等がなかったという事だから、
				//                                       そもそもここでファイル名の整形はしてはならない。
				return false;
			}
		}

		/// <summary>
		/// 管理ファイルの拡張子が .xml.xml だった場合、チェックする。
		/// 誤動作で解凍物ファイルそのものが管理ファイルとなり
		/// WorkItemProperty 双方向になり無限ループになるため
		/// </summary>
		/// <param name="strFilename">管理ファイル名</param>
		/// <returns>true:正常 false:拡張子不正</returns>
		private static bool CheckManagementFileSuffix(string strFilename)
		{
			// Rejects names ending in ".xml.xml" in any letter case.
			if (strFilename.Length >= ".xml.xml".Length
				&& strFilename.EndsWith(".xml.xml", true, null))
			{
				return false;
			}
			return true;
		}

		/// <summary>
		/// 指定されたファイルパスに対して、連続した名称を生成します。
		/// </summary>
		/// <param name="dest">受け取り用文字列</param>
		/// <param name="source">生成元ファイルパス計</param>
		/// <returns>結果コード</returns>
		/// <remarks>生成規則は原本一覧にファイルを追加する時と同様です。</remarks>
		private static ResultCode GetSequentialName(out string dest, string source)
		{
			// dest starts equal to source and keeps that value when the plain name is free or when
			// no numbered name is found.
			dest = source;
			if (source == null)
			{
				return ResultCode.FailInternal;
			}

			string strDir = Path.GetDirectoryName(source);
			string strFile = Path.GetFileNameWithoutExtension(source);
			string strExt = Path.GetExtension(source);
			string strNewName;

			strNewName = (strFile + strExt);
			if (!File.Exists(Path.Combine(strDir, strNewName)))
			{
				return ResultCode.Success;
			}

			ResultCode retCode = ResultCode.FailInternal;
			// Tries "name~1.ext" up to "name~999998.ext" in the same directory and takes the first
			// that does not exist. E.g. with "memo.dss" and "memo~1.dss" present, dest becomes
			// "memo~2.dss". If every name exists, FailInternal is returned.
			for (int i = 1; i < 999999; i++)
			{
				string strTmpNewName = string.Format("{0}~{1}{2}", strFile, i, strExt);
				string strFileFullPath = Path.Combine(strDir, strTmpNewName);
				if (!File.Exists(strFileFullPath))
				{
					dest = strFileFullPath;
					retCode = ResultCode.Success;
					break;
				}
			}

			return retCode;
		}

        /// <summary>
        /// ファイル受信で使う受信ファイル拡張子をオプション設定から書き換えます。
        /// 2文字目が$の拡張子は無視する
        /// </summary>
        internal ResultCode AdjustOptionSetting_DM_ReceiveExtention()
        {
            // The transcription module and a missing option manager return FailInternal; missing
            // supported extensions or missing option data return FailNotFound.
            if (MyModuleType == ModuleType.TranscriptionModule)
            {
                return ResultCode.FailInternal;
            }

            if (MyOptionmanager == null)
            {
                return ResultCode.FailInternal;
            }

            // 現在のモジュールがサポートしている拡張子を取り出します。
            ArrayList aryExt;
            GetSupportExtensions(FoldersTargetFile.Document, out aryExt);

            if (aryExt == null || aryExt.Count == 0)
            {
                // 取得できなかった場合はここまで
                return ResultCode.FailNotFound;
            }

            // 次に、オプションマネージャから受信拡張子を取得するです。
            CfgWfReceive cfgReceive = null;
            ((IOptionManager)MyOptionmanager).GetCfgWfReceive(out cfgReceive);

            if (cfgReceive == null || cfgReceive.cntReceivedDocumentExtensionList == null)
            {
                // 取得できなかった場合はここまで
                return ResultCode.FailNotFound;
            }

            // ちゃんとCfgReceive も取り出せた物とします。
            List<string> fileExtWk = new List<string>();
            foreach (string oneExt in aryExt)
            {
                // Entries shorter than two characters, or whose second character is "$", are
                // skipped. The rest lose their first character (the dot) and are upper-cased, e.g.
                // ".doc" becomes "DOC".
                if (string.IsNullOrEmpty(oneExt) || oneExt.Length < 2)
                {
                    continue;
                }
                if (oneExt.Substring(1, 1) == "$")
                {
                    continue;
                }
                // ドットも除外します。
                fileExtWk.Add(oneExt.Substring(1).ToUpper()); // ファイル名比較するときにドットをつけるので必要なし
            }

            ArrayList receiveExtListWk = new ArrayList();
            // 可変文字指定のみオプションへの追加は行いません。
            foreach (CfgWfExtension oneOption in cfgReceive.cntReceivedDocumentExtensionList)
            {
                // Every existing option entry is kept; an extension already present, compared
                // upper-cased, is dropped from the pending list so it is not added twice.
                if (fileExtWk.Contains(oneOption.strName.ToUpper()))
                {
                    // 引数は配られた拡張子セットに指定されているかどうかで判定です。
                    // 既にリストにある物は除きます。
                    fileExtWk.Remove(oneOption.strName.ToUpper());
                }
                receiveExtListWk.Add(oneOption);
            }
            // With nothing left to add, Success is returned without writing the options.
            if (fileExtWk.Count == 0)
            {
                // 全部オプションに既に含まれている時はそのまま終わります。
                return ResultCode.Success;
            }

            // 新規で追加する物を有効にしてリストに加えます。
            foreach (var oneExt in fileExtWk)
            {
                // Each missing extension is appended as enabled and the whole list is written
                // back; a failed write returns FailInternal. E.g. supported ".DOC", ".RTF" and
                // ".$TM" with an existing "doc" entry adds only "RTF".
                var newOK = new CfgWfExtension();
                newOK.strName = oneExt;
                newOK.uiEnable = 1u;
                receiveExtListWk.Add(newOK);
            }

            cfgReceive.cntReceivedDocumentExtensionList = receiveExtListWk;
            if (this.MyOptionmanager.SetCfgWfReceive(cfgReceive) != OptionManagement.Return.Success)
            {
                return ResultCode.FailInternal;
            }

            return ResultCode.Success;
        }
    }
}
