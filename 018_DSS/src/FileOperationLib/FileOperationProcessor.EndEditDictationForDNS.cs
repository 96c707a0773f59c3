/*
 * Ends an editing or recording session on a dictation file and commits the result to a folder.
 * EndEditDictation_ForDNS checks its arguments, then, under the PCFolderRootSync lock, copies the
 * file into the save folder, builds the work item's status, dates and edit history, writes the
 * header and the management XML, and updates the folders' item maps. After that it runs optional
 * follow-ups: associating documents, auto backup, auto encryption, adaptation and auto send.
 * UpdateHeaderEditInfo and displayEncryptDialog_forEndEditDictation serve that flow. The
 * MoveDictationOnFinished overloads move a finished transcription typed by this user from an
 * auto-collection folder to its finished folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;

using DSS.DictationLib;
using DSS.DssFormat;
using DSS.DictationXMLLib;
using DSS.WCSCommunicator;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;
using DSS.UtilityLib;
using DSS.GUIResourceLib;

namespace DSS.FileOperationLib
{
    internal partial class FileOperationProcessor
    {
        /// <summary>
        /// Used by Nuance DNS product to end speech recognition
        /// </summary>
        internal ResultCode EndEditDictation_ForDNS(ref DictationReference targetDictationRef,
                                                    DictationReference originalDictationRef,
                                                    DictationStatus status,
                                                    FolderReference saveFolderRef,
                                                    string saveFileName,
                                                    bool newDictation,
                                                    bool isTextCorrected,
                                                    bool autoSend,
                                                    DateTime tarnscriptionFinishTime)
        {
            Folder srcFolder, dstFolder;
            WorkItemProperties workItem;
            DictationXML dictationXML;
            ResultCode result;

            // The reference must carry both a folder path and a file path; later steps compare and
            // combine these paths without further null checks.
            if (targetDictationRef == null ||
                targetDictationRef.FolderPath == null || targetDictationRef.FilePath == null)
            {
                Logging.Error(CLASSNAME, "EndEditDictation_ForDNS", ResultCode.INVALID_PARAMETER_VALUE_99997.ToString());
                return ResultCode.INVALID_PARAMETER_VALUE_99997;
            }

            // Only three statuses are accepted. Further down, Recording and Finished write the
            // work item's state into the XML, while DICTATION_RECORD_STAND_BY restores the
            // previous state instead.
            if (status != DictationStatus.Finished &&
                status != DictationStatus.Recording &&
                status != DictationStatus.DICTATION_RECORD_STAND_BY)
            {
                Logging.Error(CLASSNAME, "EndEditDictation_ForDNS", ResultCode.ORVALID_PARAMETER_99998.ToString());
                return ResultCode.ORVALID_PARAMETER_99998;
            }

            // The save folder is resolved in three ways. With no save folder, a dictation in the
            // Recording Tray gets the folder that ConvertFolderTypes maps it to, and any other
            // location leaves it null so the next check rejects the call. With a save folder that
            // has a TargetPath, the reference is rebuilt from that path.
            if (saveFolderRef == null)
            {
                if (string.Compare(targetDictationRef.FolderPath, GetFolderPathFromType(FolderType.RecordingTray), true) == 0)
                {
                    //Converts Recording Tray to Pendng Tray.
                    CreateFolderReference(out saveFolderRef, ConvertFolderTypes(FolderType.RecordingTray));
                }
            }
            else if (saveFolderRef.TargetPath != null)
            {
                CreateFolderReference(out saveFolderRef, saveFolderRef.TargetPath.PathIs);
            }

            if (saveFolderRef == null)
            {
                Logging.Error(CLASSNAME, "EndEditDictation_ForDNS", ResultCode.INVALID_PARAMETER_VALUE_99997.ToString());
                return ResultCode.INVALID_PARAMETER_VALUE_99997;
            }

            // Virtual folders have no physical location to save into, so they are rejected with
            // the same code as an invalid status.
            if (IsVirtualFolder(saveFolderRef.FolderType))
            {
                Logging.Error(CLASSNAME, "EndEditDictation_ForDNS", "Virtual Folder");
                return ResultCode.ORVALID_PARAMETER_99998;
            }

            // The dictation must have an ID for the work item lookups below, and its file must
            // still exist on disk as the copy source.
            if (targetDictationRef.IDString == null || !File.Exists(targetDictationRef.FilePath))
            {
                Logging.Error(CLASSNAME, "EndEditDictation", ResultCode.NO_SEVEN_PARENT_99986.ToString());
                return ResultCode.NO_SEVEN_PARENT_99986;
            }

            // A disabled save folder is enabled and its attributes are saved before the copy, so
            // the item lands in an active folder.
            if (saveFolderRef != null && saveFolderRef.Enabled != null && !saveFolderRef.Enabled.Enabled)
            {
                saveFolderRef.Enabled.Enabled = true;
                UpdateFolderAttributes(saveFolderRef);
            }

            srcFolder = null;
            dstFolder = null;
            workItem = null;
            dictationXML = null;

            // At this point the status can only be Recording, Finished or stand-by. So stand-by,
            // or an empty save name, keeps the dictation's current file name.
            if ((status != DictationStatus.Recording && status != DictationStatus.Finished) || string.IsNullOrEmpty(saveFileName))
            {
                //Use targetDictationRef.FileName instead of saveFileName
                saveFileName = targetDictationRef.FileName;
            }

            // Every folder map change below happens under PCFolderRootSync, the same lock the
            // MoveDictationOnFinished methods take. Failures found before the watches are
            // suspended jump straight to EXIT.
            lock (PCFolderRootSync)
            {
                dstFolder = GetFolder(saveFolderRef.IDString);
                if (dstFolder == null)
                {
                    Logging.Error(CLASSNAME, "EndEditDictation_ForDNS", "Get dest folder:" + Logging.Str(saveFolderRef.TargetPath));
                    result = ResultCode.UN_EXPECTED_99995;
                    goto EXIT;
                }

                // An offline destination is written through its offline path. If neither path is
                // available, the call fails with DATA_ERROR_99964.
                String dstFolderTargetPath = dstFolder.TargetPath;
                if (!Folder.IsOnline(dstFolderTargetPath))
                {
                    dstFolderTargetPath = GetOfflinePath(dstFolder);
                }

                if (dstFolderTargetPath == null)
                {
                    Logging.Error(CLASSNAME, "EndEditDictation_ForDNS", ResultCode.DATA_ERROR_99964.ToString());
                    result = ResultCode.DATA_ERROR_99964;
                    goto EXIT;
                }

                String saveFilePath = Path2.Combine(dstFolderTargetPath, saveFileName);

                String targetFolderPath = targetDictationRef.FolderPath;
                // The comparison ignores case, so "C:\A" and "c:\a" count as the same folder. The
                // source folder is looked up in every case but is only required when the folders
                // differ.
                Boolean isDifferetnFolder = (0 != targetFolderPath.ToUpper().CompareTo(dstFolderTargetPath.ToUpper()));
                srcFolder = GetFolderFromPath(targetFolderPath);
                if (isDifferetnFolder && srcFolder == null)
                {
                    Logging.Error(CLASSNAME, "EndEditDictation_ForDNS", "Get source folder:" + Logging.Str(targetFolderPath));
                    result = ResultCode.UN_EXPECTED_99995;
                    goto EXIT;
                }

                //Log Start...
                workItem = new WorkItemProperties(WorkItemKind.Dictation);
                workItem.FileName = saveFileName;
                //Log End...
                if (newDictation)
                {
                    FileOperation.Instance.Processor.OperationLog.ItemCreatedWithVRE(workItem, srcFolder);
                }
                else
                {
                    FileOperation.Instance.Processor.OperationLog.ItemEditedWithVRE(workItem);
                }

                // From here on, every exit has to pass through DO_FINALIZE so that both watches
                // are resumed. Only the source watch depends on isDifferetnFolder.
                if (isDifferetnFolder)
                {
                    srcFolder.SuspendWatch();
                }
                dstFolder.SuspendWatch();

                FileInfo fileInfo = null;
                ResultCode resvResult = ResultCode.NORMAL;
                // A management reservation file is created beside the target path only for a move
                // between folders. DO_FINALIZE deletes it again whether the steps in between
                // succeed or fail.
                if (isDifferetnFolder)
                {
                    resvResult = FileOperationUtilities.CreateManageResevFile(FileOperationUtilities.GetManagementResvFileName(saveFilePath), out fileInfo);
                    if (resvResult != ResultCode.NORMAL)
                    {
                        Logging.Error(CLASSNAME, "EndEditDictation_ForDNS", "CreateManageResevFile");
                        goto DO_FINALIZE;
                    }

                    WorkItemProperties workItemProperties = null;
                    // For a move, the item is taken from the source folder's map and a new
                    // WorkItemProperties is built from it. In the same folder, the item edited
                    // below is the entry stored in the destination map itself.
                    if (!srcFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out workItemProperties) || workItemProperties == null)
                    {
                        Logging.Error(CLASSNAME, "EndEditDictation_ForDNS", "Get item:" + Logging.Str(targetDictationRef.IDString));
                        resvResult = ResultCode.UN_EXPECTED_99995;
                        goto DO_FINALIZE;
                    }
                    workItem = new WorkItemProperties(workItemProperties);
                }
                else if (!dstFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out workItem) || workItem == null)
                {
                    Logging.Error(CLASSNAME, "EndEditDictation_ForDNS", "Get item:" + Logging.Str(targetDictationRef.IDString));
                    resvResult = ResultCode.UN_EXPECTED_99995;
                    goto DO_FINALIZE;
                }

                // OriginalLocation is read before any changes. It is used only when the dictation
                // is not finished, unless a direct-recording destination folder replaces it.
                String originalLocation = targetDictationRef.OriginalLocation;
                //Quickly save to the work area of the destination folder.
                resvResult = new FileCopyAutoConvert(new FolderReference(dstFolderTargetPath, dstFolder.MyFolderType), workItem) { NewName = saveFileName }.Execute(                    false, out _, out _);
                // Saving in place under the same name copies nothing; Execute reports that as PathNameIsBad.
                if (resvResult == ResultCode.PathNameIsBad && String.Compare(workItem.FilePath, saveFilePath, true) == 0)
                {
                    resvResult = ResultCode.NORMAL;
                }
                // Any copy failure other than the same-file case above skips all item and XML
                // updates. The error is returned only after cleanup.
                if (resvResult != ResultCode.NORMAL)
                {
                    Logging.Error(CLASSNAME, "EndEditDictation_ForDNS", "FileCopyAutoConvert");
                    goto DO_FINALIZE;
                }

                // For a move, the new copy's management file provides the folder path, move date,
                // link path and VR work document. If that file cannot be loaded, the item is
                // simply pointed at the destination path.
                if (isDifferetnFolder)
                {
                    dictationXML = new DictationXML(Path2.Combine(dstFolderTargetPath, saveFileName));
                    //Interruption of copy in middle of copy can cause file lock during EndEditDictation Op
                    dictationXML.Lock();

                    if (dictationXML.LoadFromManageFile())
                    {
                        workItem.FolderPath = dictationXML.FolderPath;
                        workItem.LastMovedDate = dictationXML.LastMovedDate;
                        workItem.LinkFilePath = dictationXML.LinkFilePath;
                        workItem.VRWorkDoc = dictationXML.VRWorkDoc;
                    }
                    else
                    {
                        workItem.FolderPath = dstFolderTargetPath;
                    }
                    dictationXML.Unlock();

                    //Log Start...
                    FileOperation.Instance.Processor.OperationLog.ItemMoved(workItem, srcFolder, dstFolder);
                    //Log End...
                }

                // The item takes the save name, which may differ from the source name. Further
                // down, that difference decides between ChangeItem and a delete-then-add.
                workItem.FileName = saveFileName;

                //Fixed Bug of Light Bulb Coloring.
                workItem.IsLocked = targetDictationRef.IsLocked;

                // To logic optimization which involved in modifying the work item so that it can be invoded by
                // current method alone which previous method need invoke EndEditDictation method twice.
                workItem.DictationStatus = status;
                // Modified this for fixing the bug that the msg tone is not implemented
                workItem.CompletedDate = status == DictationStatus.Finished ? tarnscriptionFinishTime != DateTime.MinValue ? tarnscriptionFinishTime : DateTime.Now : DateTime.MinValue;
                // Items in network folders have their Location set to Network, as the WCS status
                // table expects.
                if (Folder.IsNetworkFolder(workItem.FolderPath))
                {
                    // So to change the Location value to NETWORK based on the new WcsProcessingStatus table definition.
                    workItem.Location = LocationStatus.Network;
                }
                // A finished transcription records the current machine and user as
                // transcriptionist and typist. The transcription start date is the dictation's
                // creation date, and the completion date matches the item's.
                if (targetDictationRef.DictationProcess == DictationProcess.Transcription &&
                    status == DictationStatus.Finished)
                {
                    //Record Transcription Info...
                    UserInfo user = new UserInfo(AppEnvironment.GetMachineName(), AppEnvironment.GetUserName());
                    workItem.Transcriptionist = user;
                    workItem.TypistID = user.UserName;
                    workItem.TranscriptionStartedDate = targetDictationRef.CreatedDate;
                    workItem.TranscriptionCompletedDate = workItem.CompletedDate;
                }

                // Queue<T> does not override Equals, so this is a reference comparison. Any
                // non-empty history on the reference that is a different object replaces the
                // item's history with a copy of it.
                if (workItem.EditHistory == null)
                {
                    workItem.EditHistory = new Queue<EditJobHistory>();
                }
                if (targetDictationRef.EditHistory != null)
                {
                    if (0 < targetDictationRef.EditHistory.Count)
                    {
                        if (!targetDictationRef.EditHistory.Equals(workItem.EditHistory))
                        {
                            //Duplicated History Log in DSR, when DNS and WSO are editing the dictaiton.
                            workItem.EditHistory = new Queue<EditJobHistory>(targetDictationRef.EditHistory.ToArray());
                        }
                    }
                }

                //Fixed Bug of no Final Edit Logged for the transcription type of MO...
                if (workItem.EditHistory.Count == 0)
                {   //MO dictation or the edited dictation maybe don't have final edit logged...
                    EditJobHistory firstHistoryRecord = new EditJobHistory();
                    firstHistoryRecord.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
                    firstHistoryRecord.Kind = EditJobHistory.JobKind.JOB_CREATE_DICTATION_ENCRYPTION_KEY;
                    firstHistoryRecord.Category = EditJobHistory.HistoryKind.JOB_CREATE;
                    firstHistoryRecord.EditDate = targetDictationRef.CreatedDate; ;
                    workItem.EditHistory.Enqueue(firstHistoryRecord);
                }

                // All edit records from this call share one timestamp, nowTime, which the final
                // record uses as well.
                DateTime nowTime = DateTime.Now;
                // Field-by-field change records are made only when an existing dictation is
                // re-edited and its original reference was supplied. A new dictation gets only the
                // final creation record.
                if (!newDictation && null != originalDictationRef)
                {
                    if (originalDictationRef.PriorityStatus != targetDictationRef.PriorityStatus)
                    {
                        EditJobHistory historyRecord2;
                        historyRecord2 = CreateJobHistory(nowTime, EditJobHistory.HistoryKind.JOB_EDIT,
                                                            EditJobHistory.JobKind.JOB_PRIORITY_STATUS_TURNON,
                                                            originalDictationRef.PriorityStatus,
                                                            targetDictationRef.PriorityStatus);
                        workItem.EditHistory.Enqueue(historyRecord2);
                    }

                    if (originalDictationRef.PriorityLevel != targetDictationRef.PriorityLevel)
                    {
                        EditJobHistory historyRecord2;
                        historyRecord2 = CreateJobHistory(nowTime, EditJobHistory.HistoryKind.JOB_EDIT,
                                                            EditJobHistory.JobKind.JOB_PRIORITY_LEVEL,
                                                            originalDictationRef.PriorityLevel,
                                                            targetDictationRef.PriorityLevel);
                        workItem.EditHistory.Enqueue(historyRecord2);
                    }

                    if (originalDictationRef.AuthorID != targetDictationRef.AuthorID)
                    {
                        EditJobHistory historyRecord2;
                        historyRecord2 = CreateJobHistory(nowTime, EditJobHistory.HistoryKind.JOB_EDIT,
                                                            EditJobHistory.JobKind.JOB_AUTHOR,
                                                            originalDictationRef.AuthorID,
                                                            targetDictationRef.AuthorID);
                        workItem.EditHistory.Enqueue(historyRecord2);
                    }

                    if (originalDictationRef.WorkTypeID != targetDictationRef.WorkTypeID)
                    {
                        EditJobHistory historyRecord2;
                        historyRecord2 = CreateJobHistory(nowTime, EditJobHistory.HistoryKind.JOB_EDIT,
                                                            EditJobHistory.JobKind.JOB_WORK_TYPE,
                                                            originalDictationRef.WorkTypeID,
                                                            targetDictationRef.WorkTypeID);
                        workItem.EditHistory.Enqueue(historyRecord2);
                    }

                    // Both option lists are copied into arrays of CONNECT_PROMPT slots, with
                    // unused slots left at their defaults. Slots are then compared by Id. Any
                    // exception, such as a source list longer than the array, is logged and ends
                    // only this option comparison; the other edit records are still written.
                    if (FileOperationUtilities.IsOptionItemChanged(originalDictationRef.OptionItemData, targetDictationRef.OptionItemData))
                    {
                        try
                        {
                            DssOptionItem[] originalOptionItemData = new DssOptionItem[CONNECT_PROMPT];
                            DssOptionItem[] targetOptionItemData = new DssOptionItem[CONNECT_PROMPT];
                            if (null != originalDictationRef.OptionItemData)
                            {
                                originalDictationRef.OptionItemData.CopyTo(originalOptionItemData, 0);
                            }
                            if (null != targetDictationRef.OptionItemData)
                            {
                                targetDictationRef.OptionItemData.CopyTo(targetOptionItemData, 0);
                            }
                            for (int i = 0; i < originalOptionItemData.Length; ++i)
                            {
                                // Slots where both Ids are empty are skipped. Any other Id
                                // mismatch is recorded with a 1-based slot number; for example, a
                                // change at index 2 stores "3" as AdditionalValue.
                                if (!((string.IsNullOrEmpty(originalOptionItemData[i].Id)) && (string.IsNullOrEmpty(targetOptionItemData[i].Id))))
                                {
                                    if (originalOptionItemData[i].Id != targetOptionItemData[i].Id)
                                    {
                                        EditJobHistory historyRecord2;
                                        historyRecord2 = CreateJobHistory(nowTime, EditJobHistory.HistoryKind.JOB_EDIT,
                                                                            EditJobHistory.JobKind.JOB_DICTATION_OPTION,
                                                                            originalOptionItemData[i],
                                                                            targetOptionItemData[i]);
                                        historyRecord2.AdditionalValue = string.Format("{0}", i + 1);
                                        workItem.EditHistory.Enqueue(historyRecord2);
                                    }
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                            Logging.Error(CLASSNAME, "UpdateDictationInfo", ex.ToString());
                        }
                    }

                    // A change in notes is logged without its old or new text.
                    if (originalDictationRef.Notes != targetDictationRef.Notes)
                    {
                        EditJobHistory historyRecord2;
                        historyRecord2 = CreateJobHistory(nowTime, EditJobHistory.HistoryKind.JOB_EDIT,
                                                            EditJobHistory.JobKind.JOB_NOTES,
                                                            null, null);
                        workItem.EditHistory.Enqueue(historyRecord2);
                    }
                }

                // The closing record's kind depends on two things. It is a "create" kind for a new
                // dictation and an "end" kind for an edit, and each has a finished or an
                // unfinished variant chosen by status.
                EditJobHistory historyRecord = new EditJobHistory();
                historyRecord.Editor = new UserInfo(Environment.MachineName, Environment.UserName);
                historyRecord.Category = EditJobHistory.HistoryKind.JOB_CREATE;
                historyRecord.EditDate = nowTime;
                if (newDictation)
                {
                    historyRecord.Kind = status == DictationStatus.Finished ? EditJobHistory.JobKind.JOB_CREATE_DICTATION_RECORDING_FINISHED : EditJobHistory.JobKind.JOB_CREATE_DICTATION_RECORDING;
                }
                else
                {
                    historyRecord.Kind = status == DictationStatus.Finished ? EditJobHistory.JobKind.JOB_END_DICTATION_RECORDING_FINISHED : EditJobHistory.JobKind.JOB_END_DICTATION_RECORDING;
                }
                workItem.EditHistory.Enqueue(historyRecord);
                // This writes the process and status words into the audio header, but only if they
                // differ from those on the incoming reference.
                UpdateHeaderEditInfo(workItem, targetDictationRef);

                //Make and update XML definition file.
                dictationXML = new DictationXML(saveFilePath);
                //Interruption of copy in middle of copy can cause file lock during EndEditDictation Op
                dictationXML.Lock();
                dictationXML.LoadFromManageFile();
                // For stand-by, the process, status and dates are restored from
                // previousDictationInfo, which is shared state set outside this method. This
                // overrides the status set on the work item above.
                if (status == DictationStatus.Recording ||
                    status == DictationStatus.Finished)
                {
                    dictationXML.DictationProcess = workItem.DictationProcess;
                    dictationXML.DictationStatus = workItem.DictationStatus;
                    dictationXML.EditHistory = workItem.EditHistory;
                    dictationXML.IsLocked = workItem.IsLocked;
                    dictationXML.Transcriptionist = workItem.Transcriptionist;
                    dictationXML.TypistID = workItem.TypistID;
                    dictationXML.TranscriptionStartedDate = workItem.TranscriptionStartedDate;
                    dictationXML.TranscriptionCompletedDate = workItem.TranscriptionCompletedDate;
                }
                else
                {
                    //Fixed Bug of: A mistake occurs when DNS activates certain dictation and dictates
                    //text into it in the Recording Tray.
                    dictationXML.DictationProcess = previousDictationInfo.Process;
                    dictationXML.DictationStatus = previousDictationInfo.Status;
                    dictationXML.CreatedDate = previousDictationInfo.CreatedDate;
                    dictationXML.CompletedDate = previousDictationInfo.CompletedDate;

                    workItem.DictationProcess = previousDictationInfo.Process;
                    workItem.DictationStatus = previousDictationInfo.Status;
                    workItem.CreatedDate = previousDictationInfo.CreatedDate;
                    workItem.CompletedDate = previousDictationInfo.CompletedDate;
                }

                // An unfinished dictation keeps an original location. For a new dictation, that
                // location is the direct-recording destination folder plus the file name, but only
                // when that option exists and its folder resolves; otherwise the incoming
                // OriginalLocation is kept.
                if (status != DictationStatus.Finished)
                {
                    if (newDictation)
                    {
                        // To Apply the current folder as original location. Not Used Connect Prompt or Cfg WF Adaptation.
                        OptionManagement.CfgWfDirectRecording cfg = null;
                        ((OptionManagement.IOptionManager)MyOptionmanager).GetCfgWfDirectRecording(out cfg);
                        FolderManageInfo folderInfo = null;
                        if (null != cfg)
                        {
                            folderInfo = this.folderDesignFacade.GetSelectFolder(cfg.strDestinationFolder);
                        }
                        if (null != folderInfo)
                        {
                            originalLocation = Path2.Combine(folderInfo.FolderPath, workItem.FileName);
                        }
                    }
                    workItem.OriginalLocation = originalLocation;

                    dictationXML.OriginalLocation = workItem.OriginalLocation;
                }
                // CreatedDate is always taken from the reference, which also overwrites the value
                // restored from previousDictationInfo in the stand-by case. CompletedDate follows
                // the work item.
                dictationXML.CreatedDate = targetDictationRef.CreatedDate;
                dictationXML.CompletedDate = workItem.CompletedDate;
                dictationXML.ValidateDictationXML("EndEditDictation_ForDNS");
                dictationXML.Save(workItem);
                //Interruption of copy in middle of copy can cause file lock during EndEditDictation Op
                dictationXML.Unlock();

                //Synchra Work Item Status...
                FileOperationUtilities.WCSChangeProcessStatus(workItem.FolderPath, workItem.FileName, workItem.DictationProcess, workItem.DictationStatus);

            // Every path after the watches were suspended lands here, on success or on a
            // reservation, lookup or copy failure. The code below releases the reservation file and resumes the
            // watches in the reverse order they were suspended, and only then decides the result.
            DO_FINALIZE:
                Thread.Sleep(50);
                if (fileInfo != null)
                {
                    fileInfo.Delete();
                    fileInfo = null;
                }

                dstFolder.ResumeWatch();
                if (isDifferetnFolder)
                {
                    srcFolder.ResumeWatch();
                }

                // On failure, the result comes from the reservation, lookup or copy step. The
                // folder maps are left untouched, and targetDictationRef is returned unchanged.
                if (resvResult != ResultCode.NORMAL)
                {
                    result = resvResult;
                    goto EXIT;
                }

                // The folder maps are brought in line with the disk. A move removes the item from
                // the source and adds it to the destination; in the same folder, the item is
                // changed in place or, if renamed, removed and added again.
                if (isDifferetnFolder)
                {
                    srcFolder.DeleteItem(targetDictationRef, Folder.EventType.Innner);
                    dstFolder.AddItem(workItem, Folder.EventType.Innner);
                }
                else
                {
                    //fixed a bug in here, the file couldn't be refresh when it is moved to My Folder, WatchFolder
                    if (targetDictationRef.FileName == workItem.FileName)
                    {
                        dstFolder.ChangeItem(workItem, Folder.EventType.Innner);
                    }
                    else
                    {
                        dstFolder.DeleteItem(targetDictationRef, Folder.EventType.Innner);
                        dstFolder.AddItem(workItem, Folder.EventType.Innner);
                    }
                }
                
                // When recognized text was corrected, the reference is rebuilt from the saved item
                // and the VR work document is associated with it.
                if (isTextCorrected)
                {
                    targetDictationRef = new DictationReference(workItem);
                    CommandSpecification commSpec = null;
                    AssociateDocument_ForDNS(workItem.VRWorkDoc, saveFolderRef, targetDictationRef, out commSpec);
                }

                // A backup is made only when the dictation becomes Finished for the first time,
                // meaning it is new or its original was not finished, and the save folder has auto
                // backup enabled.
                if (status == DictationStatus.Finished)
                {
                    if (newDictation || (originalDictationRef != null && originalDictationRef.DictationStatus != DictationStatus.Finished))
                    {
                        if (saveFolderRef.AutoBackup != null && saveFolderRef.AutoBackup.Enabled)
                        {
                            FileOperationUtilities.BackupItem(dstFolder, workItem, null, false, null, null);
                        }
                    }
                }

                FolderReference savedFolder = null;
                CreateFolderReference(out savedFolder, dstFolder);
                // None of the steps from here on changes the return value. The call still returns
                // NORMAL if encryption, link updates, adaptation or auto send fail.
                if (null != savedFolder)
                {
                    //Disabled the auto encryption at Recording Tray when recording...
                    if (savedFolder.AutoEncryption != null && savedFolder.AutoEncryption.Enabled && status == DictationStatus.Finished)
                    {
                        // Auto encryption converts to DSS format and may ask for a password
                        // through displayEncryptDialog_forEndEditDictation. If it succeeds, the
                        // encrypted item replaces the old one in the destination map, and its name
                        // is what auto send uses below.
                        FileCopyAutoConvert fileCopyAutoConvert = new FileCopyAutoConvert(savedFolder, workItem);
                        fileCopyAutoConvert.displayEncryptDialog += new FileCopyAutoConvert.DisplayEnprypDialogEventHandler(displayEncryptDialog_forEndEditDictation);
                        fileCopyAutoConvert.ConvertFormat = OptionManagement.AudioFormat.AUDIO_DSS;
                        fileCopyAutoConvert.CheckEncryptPassword();
                        WorkItemProperties encryptedItem = null;
                        WorkItemProperties newWorkItem = null;
                        if (ResultCode.NORMAL == fileCopyAutoConvert.Execute(false, out newWorkItem, out encryptedItem))
                        {
                            saveFileName = newWorkItem.FileName;
                            dstFolder.DeleteItem(workItem, Folder.EventType.Innner);
                            dstFolder.AddItem(newWorkItem, Folder.EventType.Innner);
                            //To prevent from duplicated adding.
                            workItem = newWorkItem;
                        }
                    }
                    Boolean resul;
                    FileOperation.Instance.Processor.UpdateLinkedItemTargetFile(workItem, workItem.FilePath, out resul);
                    // Adaptation runs only for a finished dictation with corrected text. The
                    // DSS_APP module needs VR and adaptation both enabled, while other modules
                    // need only adaptation.
                    if (status == DictationStatus.Finished & isTextCorrected)
                    {
                        Boolean isEnabledAutoAdaptation = false;
                        OptionManagement.CfgWfVRGeneral cfgVRGeneral = null;
                        ((OptionManagement.IOptionManager)this.myOptionmanager).GetCfgWfVRGeneral(out cfgVRGeneral);
                        if (null != cfgVRGeneral)
                        {
                            if (this.myModuleType == ModuleType.DSS_APP)
                            {
                                isEnabledAutoAdaptation = ((cfgVRGeneral.uiEnableVR == 1) && (cfgVRGeneral.uiDoAdaptation == 1));
                            }
                            else
                            {
                                isEnabledAutoAdaptation = (cfgVRGeneral.uiDoAdaptation == 1);
                            }
                        }
                        if (isEnabledAutoAdaptation)
                        {   //Set Folder Attributes-->Disable VR...Even if the File type has Automatic VR Enabled.
                            Boolean infinitLoop = false;
                            // If copying to the Adaptation folder fails, the user is asked to
                            // retry. Each Retry looks up the folder and copies again, and Cancel
                            // gives up without any error being returned.
                            do
                            {
                                infinitLoop = false;
                                Folder adaptationFolder = GetFolderFromType(FolderType.Adaptation);
                                if (ResultCode.NORMAL != CopyDictationSetAsAdaptationData(adaptationFolder, workItem, out _))
                                {
                                    infinitLoop = System.Windows.Forms.MessageBox.Show(
                                            Glossary.GetStringTrimAccesskey(4283),
                                            Glossary.GetStringTrimAccesskey(1038),
                                            System.Windows.Forms.MessageBoxButtons.RetryCancel,
                                            System.Windows.Forms.MessageBoxIcon.Hand,
                                        System.Windows.Forms.MessageBoxDefaultButton.Button1) == System.Windows.Forms.DialogResult.Retry;
                                }
                            } while (infinitLoop);
                        }
                    }
                    // Auto send runs only when the caller asks for it and the saved folder has
                    // e-mail or FTP auto submit enabled. It sends the single saved file name, and
                    // its result is discarded.
                    if (autoSend)
                    {
                        if ((savedFolder.AutoSubmitForEMail != null && savedFolder.AutoSubmitForEMail.Enabled) ||
                            (savedFolder.AutoSubmitForFTP != null && savedFolder.AutoSubmitForFTP.Enabled))
                        {
                            String[] files = new String[] { saveFileName };
                            _ = this.FolderAutoSend(saveFolderRef, files, out _);
                        }
                    }
                }
            }
            // On success, the caller's reference is replaced with one built from the final work
            // item, which may be the encrypted one. A UI refresh is then signalled.
            targetDictationRef = new DictationReference(workItem);

            //Sync to refresh the UI of Active Folder System.
            SyncNotify syncFileChanged = new SyncNotify();
            syncFileChanged.ChangedItemNotice();

            return ResultCode.NORMAL;

        // This point is reached only from failures, and the result holds the failing code.
        EXIT:
            return result;
        }

        /// <summary>
        /// Picks the Pro password dialog for DSSPRO files and the standard one otherwise, and shows
        /// it over the first visible form that contains focus. If no such form exists or the user
        /// does not press OK, it returns false with an empty password and DSS_FORMAT.
        /// </summary>
        private Boolean displayEncryptDialog_forEndEditDictation(out String passward, out OptionManagement.EncryptionFormatType encryptFormat,
            String name, DssFileFormat fileFormat)
        {
            passward = String.Empty;
            encryptFormat = OptionManagement.EncryptionFormatType.DSS_FORMAT;
            Boolean resul = false;
            CommonGUILib.EncryptionPasswordDialog dialog = null;
            if (fileFormat == DssFileFormat.DSSPRO)
            {
                dialog = new CommonGUILib.EncryptionProPasswordDialog();
            }
            else
            {
                dialog = new CommonGUILib.EncryptionPasswordDialog();
            }
            dialog.FileName = name;
            System.Windows.Forms.FormCollection currentForms = System.Windows.Forms.Application.OpenForms;
            for (Int32 index = 0; index < currentForms.Count; ++index)
            {
                if (currentForms[index].Visible && currentForms[index].ContainsFocus)
                {
                    if (dialog.ShowDialog(currentForms[index]) != System.Windows.Forms.DialogResult.OK)
                    {
                        break;
                    }
                    resul = true;
                    passward = dialog.Password;
                    encryptFormat = (OptionManagement.EncryptionFormatType)dialog.EncryptionFormat;
                    break;
                }
            }
            return resul;
        }

        /// <summary>
        /// Returns false only for null arguments. It returns true even when there is no header, the
        /// header cannot be read, or nothing changed. The header, the instruction comment and the
        /// device flush are touched only when the process or the status differ between the two
        /// items.
        /// </summary>
        internal Boolean UpdateHeaderEditInfo(WorkItemProperties newWorkItem, WorkItemProperties oldWorkItem)
        {
            if (newWorkItem == null || oldWorkItem == null)
            {
                Logging.Error(CLASSNAME, "UpdateHeaderEditInfo", ResultCode.INVALID_PARAMETER_VALUE_99997.ToString());
                return false;
            }

            Logging.Info(CLASSNAME, "UpdateHeaderEditInfo", Logging.Args(newWorkItem.FileName, oldWorkItem.FileName));

            Boolean hasModified = false;
            // Header exceptions are turned off for the duration of this call. The finally block
            // restores the previous setting even if reading or writing throws.
            Boolean revertOldValue = DssHeaderControl.EnableThrowException;
            DssHeaderControl.EnableThrowException = false;
            // The file path is built as FolderPath + "\" + FileName. For example, "C:\Dict" and
            // "a.dss" give "C:\Dict\a.dss".
            System.Text.StringBuilder filePath = new System.Text.StringBuilder(newWorkItem.FolderPath);
            filePath.Append("\\");
            filePath.Append(newWorkItem.FileName);
            try
            {
                DssHeaderInfo headerInfo = new DssHeaderInfo();
                using (DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(filePath.ToString(), false))
                {
                    if (headerControl != null && headerControl.HasHeader)
                    {
                        if (headerControl.GetHeaderInfo(out headerInfo) == DssHeaderResult.Normal)
                        {
                            if (newWorkItem.DictationProcess != oldWorkItem.DictationProcess ||
                                newWorkItem.DictationStatus != oldWorkItem.DictationStatus)
                            {
                                FileOperationUtilities.ConvertDictationProcessStatus(newWorkItem.DictationProcess, newWorkItem.DictationStatus,
                                    out DssProcessWord newProcessWord, out DssStatusWord newStatusWord);
                                headerInfo.ProcessWord = newProcessWord;
                                headerInfo.StatusWord = newStatusWord;
                                hasModified = true;
                            }
                            if (hasModified)
                            {
                                headerControl.SetHeaderInfo(headerInfo);
                                //Make sure Instruction Comment info only if header modified...

                                SyncHeaderToInstructionComment(newWorkItem);

                                this.DeviceFlush(newWorkItem);
                            }
                        }
                    }
                }
            }
            finally
            {
                DssHeaderControl.EnableThrowException = revertOldValue;
            }
            return true;
        }

        /// <summary>
        /// This overload uses the item's own FolderPath as the source folder passed to
        /// GetFinishedFolder.
        /// </summary>
        internal ResultCode MoveDictationOnFinished(String folderPath, WorkItemProperties targetItem,
            Boolean isEndTranscription)
        {
            return this.MoveDictationOnFinished(folderPath, targetItem, targetItem.FolderPath, isEndTranscription);
        }
        internal ResultCode MoveDictationOnFinished(String folderPath, WorkItemProperties targetItem, String targetSourceFolder,
            Boolean isEndTranscription)
        {   //targetItem: Changed to target folder item properties.
            // Items that are not finished transcriptions, were typed by another user, or sit in a
            // folder outside auto collection get NOT_PROCESS_BY_ME_GOOD_99992. No error is logged
            // for these, unlike the lookup failures.
            if (folderPath == null || targetItem == null)
            {
                Logging.Error(CLASSNAME, "MoveDictationOnFinished", ResultCode.INVALID_PARAMETER_VALUE_99997.ToString());
                return ResultCode.INVALID_PARAMETER_VALUE_99997;
            }

            if ((targetItem.DictationProcess != DictationProcess.Transcription) ||
                (targetItem.DictationStatus != DictationStatus.Finished))
            {
                return ResultCode.NOT_PROCESS_BY_ME_GOOD_99992;
            }

            if (IsMyTypistID(targetItem) == false)
            {
                return ResultCode.NOT_PROCESS_BY_ME_GOOD_99992;
            }

            ResultCode result = ResultCode.NORMAL;
            lock (this.PCFolderRootSync)
            {
                Folder srcFolder = GetFolder(folderPath);
                if (srcFolder == null)
                {
                    Logging.Error(CLASSNAME, "MoveDictationOnFinished", "Get source folder:" + Logging.Str(folderPath));
                    return ResultCode.UN_EXPECTED_99995;
                }

                if (IsValidFolderForAutoCollection(srcFolder.MyFolderType) == false)
                {
                    return ResultCode.NOT_PROCESS_BY_ME_GOOD_99992;
                }
                String targetFolderPath = string.Empty;
                // GetFinishedFolder chooses the destination from the item and its source folder.
                // Its error code is returned as it stands.
                ResultCode err = this.GetFinishedFolder(targetItem, targetSourceFolder, out targetFolderPath);
                if (err == ResultCode.NORMAL)
                {
                    Folder destFolder = GetFolderFromPath(targetFolderPath);
                    if (destFolder == null)
                    {
                        Logging.Error(CLASSNAME, "MoveDictationOnFinished", "Get dest folder:" + Logging.Str(targetFolderPath));
                        return ResultCode.UN_EXPECTED_99995;
                    }

                    // Both watches are suspended around the move and resumed in reverse order, all
                    // under PCFolderRootSync.
                    srcFolder.SuspendWatch();
                    destFolder.SuspendWatch();
                    result = MoveDictationOnStatusFinished(targetItem, ref srcFolder, ref destFolder, isEndTranscription);
                    destFolder.ResumeWatch();
                    srcFolder.ResumeWatch();
                    return result;
                }
                else
                {
                    return err;
                }
            }
        }
        /// <summary>
        /// This overload uses the item's own FolderPath as the source folder and otherwise behaves
        /// like the full ForDNS overload.
        /// </summary>
        internal ResultCode MoveDictationOnFinishedForDNS(String folderPath, WorkItemProperties targetItem,
            out WorkItemProperties newItem, Boolean isEndTranscription)
        {
            return this.MoveDictationOnFinishedForDNS(folderPath, targetItem, targetItem.FolderPath, out newItem, isEndTranscription);
        }
        internal ResultCode MoveDictationOnFinishedForDNS(String folderPath, WorkItemProperties targetItem, String targetSourceFolder,
                    out WorkItemProperties newItem, Boolean isEndTranscription)
        {   //targetItem: Changed to target folder item properties.
            // newItem is cleared first, so it stays null on every early return. Only
            // MoveDictationOnStatusFinishedForDNS sets it.
            newItem = null;
            if (folderPath == null || targetItem == null)
            {
                Logging.Error(CLASSNAME, "MoveDictationOnFinishedForDNS", ResultCode.INVALID_PARAMETER_VALUE_99997.ToString());
                return ResultCode.INVALID_PARAMETER_VALUE_99997;
            }

            if ((targetItem.DictationProcess != DictationProcess.Transcription) ||
                (targetItem.DictationStatus != DictationStatus.Finished))
            {
                return ResultCode.NOT_PROCESS_BY_ME_GOOD_99992;
            }

            if (IsMyTypistID(targetItem) == false)
            {
                return ResultCode.NOT_PROCESS_BY_ME_GOOD_99992;
            }

            ResultCode result = ResultCode.NORMAL;
            lock (this.PCFolderRootSync)
            {
                Folder srcFolder = GetFolder(folderPath);
                if (srcFolder == null)
                {
                    Logging.Error(CLASSNAME, "MoveDictationOnFinishedForDNS", "Get source folder:" + Logging.Str(folderPath));
                    return ResultCode.UN_EXPECTED_99995;
                }

                if (IsValidFolderForAutoCollection(srcFolder.MyFolderType) == false)
                {
                    return ResultCode.NOT_PROCESS_BY_ME_GOOD_99992;
                }
                String targetFolderPath = string.Empty;
                ResultCode err = this.GetFinishedFolder(targetItem, targetSourceFolder, out targetFolderPath);
                if (err == ResultCode.NORMAL)
                {
                    Folder destFolder = GetFolderFromPath(targetFolderPath);
                    if (destFolder == null)
                    {
                        Logging.Error(CLASSNAME, "MoveDictationOnFinishedForDNS", "Get dest folder:" + Logging.Str(targetFolderPath));
                        return ResultCode.UN_EXPECTED_99995;
                    }

                    srcFolder.SuspendWatch();
                    destFolder.SuspendWatch();
                    result = MoveDictationOnStatusFinishedForDNS(targetItem, ref srcFolder, ref destFolder, out newItem, isEndTranscription);
                    destFolder.ResumeWatch();
                    srcFolder.ResumeWatch();
                    return result;
                }
                else
                {
                    return err;
                }
            }
        }

        //To solve the problem that we didn't want to decrypt the record when transcription finishes in pending tray.
        private Boolean IsValidFolderForAutoCollection(FolderType folderType)
        {
            // Folder types whose numeric values lie from 6 to 14 inclusive qualify, as does
            // DictationInbox. For example, value 14 returns true, while value 5 returns false
            // unless it is DictationInbox.
            const int firstAutoCollectionFolderType = 6;
            const int lastAutoCollectionFolderType = 14;
            int folderTypeValue = (int)folderType;
            if ((folderTypeValue < firstAutoCollectionFolderType || folderTypeValue > lastAutoCollectionFolderType) &&
                (folderType != FolderType.DictationInbox))
            {
                return false;
            }

            return true;
        }
    }
}
