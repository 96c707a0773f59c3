/*
 * Ends a transcription on a dictation file, either completing it (status Hold) or putting it back
 * in an open state. The result is written to the cached work item, its management XML file and the
 * DSS header of the audio file. For Hold, the working document is first associated, the linked
 * document gets a completion date and may be routed away, and the dictation is afterwards moved
 * into the Finished folder. Folders are locked in order, PCFolderRootSync then each folder's
 * workItemSync, and watching is suspended around writes and resumed after a 50 ms sleep. On paths
 * that get past the item lookup, the caller's reference is rebuilt from the updated item.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DSS;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.DssFormat;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.GUIResourceLib;
namespace DSS.FileOperationLib;

internal partial class FileOperationProcessor
{
	public ResultCode EndTranscription_ForDNS(ref DictationReference targetDictationRef, DictationStatus status, string dictationPassword, out CommandSpecification commandSpec)
	{
		// The out parameter is set before any early return, so every exit leaves it assigned;
		// early returns leave targetDictationRef unchanged.
		commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);
		if (targetDictationRef == null)
		{
			Logging.Error("FileOperationProcessor", "EndTranscription_ForDNS", ResultCode.DNS_DICTATION_REF_IS_NULL.ToString());
			return ResultCode.DNS_DICTATION_REF_IS_NULL;
		}
		Logging.Info("FileOperationProcessor", "EndTranscription_ForDNS", $"EndTranscription_ForDNSを開始 : {targetDictationRef.FileName}");
		// A missing file shows a message box and returns before any folder, XML or header state is
		// touched.
		if (!File.Exists(targetDictationRef.FilePath))
		{
			Logging.Error("FileOperationProcessor", "EndTranscription_ForDNS", ResultCode.FAIL_NOT_FOUND.ToString());
			MessageBox.Show(Glossary.GetString(3396), Glossary.GetString(1158), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			return ResultCode.FAIL_NOT_FOUND;
		}
		Logging.Info("FileOperationProcessor", "EndTranscription_ForDNS", Logging.Args(targetDictationRef.FilePath, status));
		// One timestamp is shared by both completion dates and the history entries, so the
		// dictation and its linked document record the same time.
		DateTime now = DateTime.Now;
		// These link values are written into the item and XML in the NA/Hold branch; for Hold they
		// are re-read after association and again from the cached item.
		string linkFilePath = targetDictationRef.LinkFilePath;
		string vrWorkDoc = targetDictationRef.VRWorkDoc;
		bool linkDocumentMoved = false;
		if (status == DictationStatus.Hold)
		{
			// Association can change LinkFilePath and VRWorkDoc on the reference, which is why
			// they are read again right after.
			CreateFolderReference(out var folderReference, targetDictationRef.FolderPath);
			AssociateDocument_ForDNS(targetDictationRef.VRWorkDoc, folderReference, targetDictationRef, out var associateCommandSpec);
			linkFilePath = targetDictationRef.LinkFilePath;
			vrWorkDoc = targetDictationRef.VRWorkDoc;
		}
		// A locked dictation skips the linked-document update and routing and keeps the link
		// values from the association step.
		if (status == DictationStatus.Hold && !targetDictationRef.IsLocked)
		{
			WorkItemProperties workItemProperties = null;
			lock (PCFolderRootSync)
			{
				Folder folder = GetFolder(targetDictationRef.FolderPath);
				if (folder == null)
				{
					Logging.Error("FileOperationProcessor", "EndTranscription_ForDNS", "Get source folder:" + Logging.Str(targetDictationRef.IDString));
					return ResultCode.FAIL_INVALID_ARG;
				}
				lock (folder.workItemSync)
				{
					// The cache is looked up by file path; a null result aborts with
					// FAIL_INVALID_ARG before any file is written.
					workItemProperties = GetWorkItemPropertiesFromCache(folder, targetDictationRef.FilePath);
				}
			}
			if (workItemProperties == null)
			{
				Logging.Error("FileOperationProcessor", "EndTranscription_ForDNS", "tempItemがnullです.");
				return ResultCode.FAIL_INVALID_ARG;
			}
			if (!string.IsNullOrEmpty(workItemProperties.LinkFilePath))
			{
				Folder folderFromPath = GetFolderFromPath(Path.GetDirectoryName(workItemProperties.LinkFilePath));
				if (folderFromPath != null)
				{
					folderFromPath.SuspendWatch();
					lock (folderFromPath.workItemSync)
					{
						WorkItemProperties linkedItem = null;
						if (folderFromPath.WorkItems.TryGetValue(workItemProperties.LinkFilePath, out linkedItem) && linkedItem != null)
						{
							DictationXML dictationXML = new DictationXML(workItemProperties.LinkFilePath, WorkItemKind.Document);
							if (dictationXML != null)
							{
								// The XML stays locked from load until unlock even when loading
								// fails; the completion date is written only after a successful
								// load, but ChangeItem is raised either way.
								dictationXML.Lock();
								if (dictationXML.LoadFromManageFile())
								{
									linkedItem.TranscriptionCompletedDate = now;
									dictationXML.TranscriptionCompletedDate = now;
									dictationXML.ValidateDictationXML("EndTranscription -1");
									dictationXML.Save(linkedItem);
								}
								dictationXML.Unlock();
							}
							folderFromPath.ChangeItem(linkedItem, Folder.EventType.Innner);
						}
						else
						{
							Logging.Error("FileOperationProcessor", "EndTranscription_ForDNS", "Get item:" + Logging.Str(workItemProperties.LinkFilePath));
						}
					}
					System.Threading.Thread.Sleep(50);
					folderFromPath.ResumeWatch();
					SyncNotify syncNotify = new SyncNotify();
					syncNotify.ChangedItemNotice();
				}
				// SUCCESS sets linkDocumentMoved so the linked document is not updated again near
				// the end. A user cancel turns status into NA, so the dictation gets no completion
				// date, a DSS_END history entry and no move to Finished. Other codes leave status
				// as Hold.
				ResultCode resultCode = MoveLinkDocumentForRouting(ref workItemProperties, dictationPassword);
				if (resultCode == ResultCode.SUCCESS)
				{
					linkDocumentMoved = true;
				}
				else if (resultCode == ResultCode.DNS_OPERATION_CANCEL_WHEN_USER_ASKED)
				{
					status = DictationStatus.NA;
				}
			}
			// Read back from workItemProperties, which the routing call receives by reference.
			linkFilePath = workItemProperties.LinkFilePath;
			vrWorkDoc = workItemProperties.VRWorkDoc;
		}
		DssHeaderResult dssHeaderResult = DssHeaderResult.SUCCESS;
		ResultCode ret = ResultCode.SUCCESS;
		lock (PCFolderRootSync)
		{
			Folder folder2 = GetFolder(targetDictationRef.FolderPath);
			if (folder2 == null)
			{
				Logging.Error("FileOperationProcessor", "EndTranscription_ForDNS", "Get source folder:" + Logging.Str(targetDictationRef.IDString));
				return ResultCode.FAIL_INVALID_ARG;
			}
			WorkItemProperties item = null;
			lock (folder2.workItemSync)
			{
				if (!folder2.WorkItems.TryGetValue(targetDictationRef.IDString, out item) || item == null)
				{
					Logging.Error("FileOperationProcessor", "EndTranscription_ForDNS", "Get item:" + Logging.Str(targetDictationRef.IDString));
					return ResultCode.FAIL_INVALID_ARG;
				}
				// Header exceptions are switched off until the matching restore after ResumeWatch;
				// no return occurs in between.
				bool enableThrowException = DssHeaderControl.EnableThrowException;
				DssHeaderControl.EnableThrowException = false;
				folder2.SuspendWatch();
				// True only when a header exists and was read without error; it gates every header
				// write below.
				bool isRewirted = false;
				string filePath = item.FilePath;
				DictationXML dictationXML2 = new DictationXML(filePath);
				dictationXML2.Lock();
				dictationXML2.LoadFromManageFile();
				// Duration is fixed at end time and stored in both the cached item and the
				// management file so the two agree. Only a started transcription counts one (the
				// recognition editor of the dictation module starts none; its dictation keeps its duration).
				if (TranscriptionDurationCounter != null)
				{
					TranscriptionDurationCounter.Finish(status);
					item.TranscriptionDuration = TranscriptionDurationCounter.Duration;
					dictationXML2.TranscriptionDuration = TranscriptionDurationCounter.Duration;
				}
				using (DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(filePath, false))
				{
					// Without a readable header this stays default, and the process and status
					// updates still fill it by reference.
					DssHeaderInfo header = default(DssHeaderInfo);
					if (headerControl != null && headerControl.HasHeader)
					{
						header.TypistID = headerControl.TypistID;
						header.StatusWord = headerControl.StatusWord;
						header.ProcessWord = headerControl.ProcessWord;
						if (headerControl.LastError == DssHeaderResult.SUCCESS)
						{
							isRewirted = true;
						}
					}
					// headerControl is checked for null here as above.
					bool attributeReadOnly = headerControl != null && headerControl.AttributeFlag == DssAttributeFlag.AttrReadOnly;
					bool isFileReadonly = false;
					// If the attributes cannot be read, the file is treated as not read-only.
					if (FileOperationUtilities.GetFileFileAttributes(filePath, out var attrs))
					{
						isFileReadonly = (attrs & FileAttributes.ReadOnly) == FileAttributes.ReadOnly;
					}
					if (status == DictationStatus.NA || status == DictationStatus.Hold)
					{
						if (status == DictationStatus.Hold)
						{
							item.TranscriptionCompletedDate = now;
							dictationXML2.TranscriptionCompletedDate = item.TranscriptionCompletedDate;
						}
						item.LinkFilePath = linkFilePath;
						dictationXML2.LinkFilePath = linkFilePath;
						item.VRWorkDoc = vrWorkDoc;
						dictationXML2.VRWorkDoc = vrWorkDoc;
						if (dictationXML2.RebuildManagefile == 1)
						{
							dictationXML2.RebuildManagefile = 9;
						}
						item.DictationProcess = DictationProcess.End;
						item.DictationStatus = status;
						// The header goes in by reference, and the StatusWord, ProcessWord and
						// TypistID later written to the file are taken from it.
						UpdateDictationProcessStatus(item, isRewirted, ref header, true, dictationXML2);
						if (item.EditHistory == null)
						{
							item.EditHistory = new Queue<EditJobHistory>();
						}
						EditJobHistory editJobHistory = new EditJobHistory();
						editJobHistory.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
						editJobHistory.EditDate = now;
						// Hold records a DSS_SAVED entry; NA, including a cancelled routing,
						// records DSS_END.
						if (status == DictationStatus.Hold)
						{
							editJobHistory.Kind = EditJobHistory.JobKind.DSS_SAVED;
						}
						else
						{
							editJobHistory.Kind = EditJobHistory.JobKind.DSS_END;
						}
						editJobHistory.Category = EditJobHistory.HistoryKind.DSS_DICTATION;
						item.EditHistory.Enqueue(editJobHistory);
						dictationXML2.EditHistory = item.EditHistory;
						// The file's read-only attribute and a read-only header flag are lifted
						// (to WriteOnce) and restored after the writes, even when a write fails.
						// The three fields are written in order and stop at the first error, whose
						// LastError becomes dssHeaderResult.
						if (isRewirted)
						{
							if (isFileReadonly)
							{
								FileOperationUtilities.RemoveReadOnlyAttribute(filePath);
							}
							if (attributeReadOnly)
							{
								headerControl.AttributeFlag = DssAttributeFlag.AttrWriteOnce;
							}
							headerControl.StatusWord = header.StatusWord;
							if (headerControl.LastError == DssHeaderResult.SUCCESS)
							{
								headerControl.ProcessWord = header.ProcessWord;
								if (headerControl.LastError == DssHeaderResult.SUCCESS)
								{
									headerControl.TypistID = header.TypistID;
									_ = headerControl.LastError;
								}
							}
							dssHeaderResult = headerControl.LastError;
							if (attributeReadOnly)
							{
								headerControl.AttributeFlag = DssAttributeFlag.AttrReadOnly;
							}
							if (isFileReadonly)
							{
								FileOperationUtilities.AddReadOnlyAttribute(filePath);
							}
						}
					}
					// Reached for any status other than NA or Hold, or when the header write above
					// failed. For example, Hold with a failed header write rolls the item back
					// here and later skips the move to Finished.
					if ((status != DictationStatus.NA && status != DictationStatus.Hold) || dssHeaderResult != DssHeaderResult.SUCCESS)
					{
						// Saved state is restored only when it belongs to the same file name.
						// Otherwise the item falls back to Transcription/Hold with no start date,
						// the current machine user as transcriptionist and an empty typist ID.
						if (previousDictationInfo != null && previousDictationInfo.FileName == targetDictationRef.FileName)
						{
							item.DictationProcess = previousDictationInfo.Process;
							item.DictationStatus = previousDictationInfo.Status;
							UpdateDictationProcessStatus(item, isRewirted, ref header, true, dictationXML2);
							item.TranscriptionStartedDate = previousDictationInfo.TranscriptionStartedDate;
							dictationXML2.TranscriptionStartedDate = item.TranscriptionStartedDate;
							item.Transcriptionist = previousDictationInfo.Transcriptionist;
							dictationXML2.Transcriptionist = item.Transcriptionist;
							item.TypistID = previousDictationInfo.TypistID;
							UpdateDictationTypsitID(item, isRewirted, ref header, true, dictationXML2);
						}
						else
						{
							item.DictationProcess = DictationProcess.Transcription;
							item.DictationStatus = DictationStatus.Hold;
							UpdateDictationProcessStatus(item, isRewirted, ref header, true, dictationXML2);
							item.TranscriptionStartedDate = DateTime.MinValue;
							dictationXML2.TranscriptionStartedDate = item.TranscriptionStartedDate;
							item.Transcriptionist = new UserInfo(Environment.MachineName, Environment.UserName);
							dictationXML2.Transcriptionist = item.Transcriptionist;
							item.TypistID = string.Empty;
							UpdateDictationTypsitID(item, isRewirted, ref header, true, dictationXML2);
						}
						if (item.EditHistory == null)
						{
							item.EditHistory = new Queue<EditJobHistory>();
						}
						EditJobHistory editJobHistory2 = new EditJobHistory();
						editJobHistory2.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
						editJobHistory2.EditDate = now;
						editJobHistory2.Kind = EditJobHistory.JobKind.DSS_END;
						editJobHistory2.Category = EditJobHistory.HistoryKind.DSS_DICTATION;
						item.EditHistory.Enqueue(editJobHistory2);
						dictationXML2.EditHistory = item.EditHistory;
						if (isRewirted)
						{
							if (isFileReadonly)
							{
								FileOperationUtilities.RemoveReadOnlyAttribute(filePath);
							}
							if (attributeReadOnly)
							{
								headerControl.AttributeFlag = DssAttributeFlag.AttrWriteOnce;
							}
							headerControl.StatusWord = header.StatusWord;
							if (headerControl.LastError == DssHeaderResult.SUCCESS)
							{
								headerControl.ProcessWord = header.ProcessWord;
								if (headerControl.LastError == DssHeaderResult.SUCCESS)
								{
									headerControl.TypistID = header.TypistID;
									_ = headerControl.LastError;
								}
							}
							// The first header error is kept, so an earlier failure is not
							// overwritten by a later success.
							if (dssHeaderResult == DssHeaderResult.SUCCESS)
							{
								dssHeaderResult = headerControl.LastError;
							}
							if (attributeReadOnly)
							{
								headerControl.AttributeFlag = DssAttributeFlag.AttrReadOnly;
							}
							if (isFileReadonly)
							{
								FileOperationUtilities.AddReadOnlyAttribute(filePath);
							}
							SyncHeaderToInstructionComment(item);
						}
					}
					// The XML is validated and saved once, after both branches, then unlocked and
					// flushed to the device.
					dictationXML2.ValidateDictationXML("EndTranscription -2");
					dictationXML2.Save(item);
					dictationXML2.Unlock();
					DeviceFlush(item);
					// For a successful Hold the change event is left to the move step below, which
					// raises it on the paths where the item stays in place.
					if (status != DictationStatus.Hold || dssHeaderResult != DssHeaderResult.SUCCESS)
					{
						folder2.ChangeItem(item, Folder.EventType.Innner);
					}
				}
				System.Threading.Thread.Sleep(50);
				folder2.ResumeWatch();
				DssHeaderControl.EnableThrowException = enableThrowException;
			}
			// These default to the current location and are replaced by the new one when the move
			// to Finished returns a property.
			string folderPath = item.FolderPath;
			string fileName = item.FileName;
			if (ret == ResultCode.SUCCESS && dssHeaderResult == DssHeaderResult.SUCCESS)
			{
				if (status == DictationStatus.Hold && folder2.MyFolderType != FolderType.Finished)
				{
					WorkItemProperties newProperty = null;
					// A move blocked by settings is logged as a warning and turned into SUCCESS,
					// with the item left in place; any other error is logged, raises a change
					// event and is returned further down.
					if ((ret = MoveDictationOnFinishedForDNS(folder2.TargetPath, item, out newProperty, true)) == ResultCode.SUCCESS)
					{
						Logging.Info("FileOperationProcessor", "EndTranscription_ForDNS", $"{item.FileName} を Finishedフォルダへ移動しました.");
						if (newProperty != null)
						{
							folderPath = newProperty.FolderPath;
							fileName = newProperty.FileName;
						}
					}
					else if (ret == ResultCode.DNS_DICTATION_CANT_MOVE_DEPEND_ON_SETTING)
					{
						Logging.Warn("FileOperationProcessor", "EndTranscription_ForDNS", $"{item.FileName} は 「Ownershipによる移動制限」または「AutoCollectionがOff」のため移動しませんでした.");
						if (folder2 != null && item != null)
						{
							folder2.ChangeItem(item, Folder.EventType.Innner);
						}
						ret = ResultCode.SUCCESS;
					}
					else
					{
						Logging.Error("FileOperationProcessor", "EndTranscription_ForDNS", $"{item.FileName} は Finishedフォルダへ移動できませんでした.　Err:{ret}");
						if (folder2 != null && item != null)
						{
							folder2.ChangeItem(item, Folder.EventType.Innner);
						}
					}
					SyncNotify syncNotify = new SyncNotify();
					syncNotify.ChangedItemNotice();
				}
				else
				{
					Logging.Info("FileOperationProcessor", "EndTranscription_ForDNS", $"{item.FileName} は Finishedステータスでないか、元々Finishedフォルダのため移動不要です.");
					if (folder2 != null && item != null)
					{
						folder2.ChangeItem(item, Folder.EventType.Innner);
					}
				}
			}
			// A header failure is only logged here; ret can still be SUCCESS, so the caller gets
			// SUCCESS even though the item was rolled back.
			if (dssHeaderResult != DssHeaderResult.SUCCESS)
			{
				string headerMessage = $"{item.FileName} はヘッダの書き換えに失敗しました. Ret:{dssHeaderResult}";
				Logging.Error("FileOperationProcessor", "EndTranscription_ForDNS", headerMessage);
			}
			if (ret != ResultCode.SUCCESS)
			{
				string failureMessage = $"{item.FileName} は失敗しました. Ret:{ret}";
				Logging.Error("FileOperationProcessor", "EndTranscription_ForDNS", failureMessage);
			}
			// Rebuilt before the failure check, so the caller's reference reflects the updated
			// item even when ret is an error, pointing at the moved folder and file name when a
			// move happened.
			targetDictationRef = new DictationReference(item);
			if (targetDictationRef.FolderPath != folderPath)
			{
				targetDictationRef.FolderPath = folderPath;
			}
			if (targetDictationRef.FileName != fileName)
			{
				targetDictationRef.FileName = fileName;
			}
			if (ret != ResultCode.SUCCESS)
			{
				return ret;
			}
			// The linked document is looked up again only for NA or Hold. If routing already moved
			// it, it is not updated, but a failed lookup still sets FAIL.
			if (!string.IsNullOrEmpty(targetDictationRef.LinkFilePath))
			{
				if (status == DictationStatus.NA || status == DictationStatus.Hold)
				{
					// The source folder's lock is held while the linked folder's lock is taken, so
					// locks go source first, linked second.
					lock (folder2.workItemSync)
					{
						WorkItemProperties linkedDocument = null;
						string directoryName = Path.GetDirectoryName(targetDictationRef.LinkFilePath);
						Folder folderFromPath = GetFolderFromPath(directoryName);
						if (folderFromPath == null)
						{
							ret = ResultCode.FAIL;
						}
						else
						{
							folderFromPath.SuspendWatch();
							lock (folderFromPath.workItemSync)
							{
								if (!folderFromPath.WorkItems.TryGetValue(targetDictationRef.LinkFilePath, out linkedDocument) || linkedDocument == null)
								{
									Logging.Error("FileOperationProcessor", "EndTranscription_ForDNS", "Get item:" + Logging.Str(targetDictationRef.LinkFilePath));
									ret = ResultCode.FAIL;
								}
								else if (!linkDocumentMoved)
								{
									UpdateDocumentFromDictation(linkedDocument, item);
									folderFromPath.ChangeItem(linkedDocument, Folder.EventType.Innner);
								}
							}
							System.Threading.Thread.Sleep(50);
							folderFromPath.ResumeWatch();
						}
					}
					// The change notification is sent only when the linked folder and item were
					// both found; otherwise FAIL is returned below.
					if (ret == ResultCode.SUCCESS)
					{
						SyncNotify syncNotify2 = new SyncNotify();
						syncNotify2.ChangedItemNotice();
					}
				}
			}
			else
			{
				// With no linked document, only a warning is logged and the result stays as it
				// was.
				Logging.Warn("FileOperationProcessor", "EndTranscription_ForDNS", "Get item:" + Logging.Str(targetDictationRef.LinkFilePath));
			}
		}
		return ret;
	}
}
