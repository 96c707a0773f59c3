/*
 * Keeps a dictation's metadata consistent between two stores: the header inside the audio file,
 * reached through DssHeaderControl or the DssHeaderInfo and DssOptionalInfo structures, and the
 * per-dictation manage file wrapped by DictationXML. ChangeDictationVoiceRecognition and
 * CopyDictationManagedInfo run a whole cycle themselves: they lock the manage file, load it,
 * change it, validate it, save it, unlock it, and then flush to the device. Each UpdateDictationX
 * method copies only one property from a WorkItemProperties into a header structure and/or a
 * manage file object that the caller supplies, so the caller loads, locks and saves. Header writes
 * clear AttributeFlag first and set it again last, and the private helpers build fixed-length
 * option arrays and mirror the dictation header onto its instruction comment track.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.IO;
using System.Threading;
using DSS.FolderLib;
using DSS.FileOperationLib;
using DSS.DictationLib;
using DSS.FileOperationLib.Log;
using DSS.DictationXMLLib;
using DSS.DssFormat;

namespace DSS.FileOperationLib
{
    internal partial class FileOperationProcessor
    {
        #region "JobListPanel"
        /// <summary>
        /// 文書の音声認識使用フラグを更新する
        /// </summary>
        /// <param name="targetDictationRef">対象文書</param>
        /// <param name="value">設定値</param>
        /// <param name="commandSpec">非同期コマンド仕様</param>
        /// <returns>終了コード</returns>
        internal ResultCode ChangeDictationVoiceRecognition(DictationReference targetDictationRef,
                                                                 bool value,
                                                                 out CommandSpecification commandSpec)
        {
            // The out parameter is assigned before any check because every return path, including
            // the early error returns, has to leave commandSpec set.
            commandSpec = new CommandSpecification(true, AsyncCommand.Unknown);

            // ret begins as Success and only failure paths overwrite it; the item-change
            // notification after FINALLY_PROC runs only while it is still Success.
            ResultCode ret = ResultCode.Success;

            if (targetDictationRef == null)
            {
                Logging.Error(CLASSNAME, "ChangeDictationVoiceRecognition", ResultCode.ArgumentError.ToString());

                return ResultCode.ArgumentError;
            }

            WorkItemProperties targetItem = null;
            Folder targetFolder = null;

            #region "対象文書のロックチェック"

            // A locked dictation is turned away before any lock is taken or file is touched, and
            // it is reported as a warning (ItemLockedWarn) rather than an error.
            if (targetDictationRef.IsLocked)
            {
                Logging.Warn(CLASSNAME, "ChangeDictationVoiceRecognition", ResultCode.ItemLockedWarn.ToString());

                return ResultCode.ItemLockedWarn;
            }

            #endregion

            // PCFolderRootSync is held for both the folder lookup and the whole update, and the
            // folder's workItemSync is nested inside it; the lock order here is root first, then
            // folder.
            lock (PCFolderRootSync)
            {
                // Folders are looked up by the directory part of IDString, so IDString has to be a
                // full file path, e.g. "C:\Jobs\a.dss" looks up the folder "C:\Jobs".
                targetFolder = GetFolder(System.IO.Path.GetDirectoryName(targetDictationRef.IDString));
                if (targetFolder == null)
                {
                    Logging.Error(CLASSNAME, "ChangeDictationVoiceRecognition", "Get source folder:" + Logging.Str(targetDictationRef.IDString));

                    // フォルダ取得失敗
                    ret = ResultCode.FolderGetError;

                    // Jumping to FINALLY_PROC leaves the lock block, which releases the monitor,
                    // and skips the notification because ret now holds an error.
                    goto FINALLY_PROC;
                }

                lock (targetFolder.workItemSync)
                {
                    #region "対象文書の取得"

                    // WorkItems is keyed by the same IDString; when the key is missing,
                    // TryGetValue leaves targetItem null and the item failure is reported with the
                    // same FolderGetError code used for a missing folder.
                    targetFolder.WorkItems.TryGetValue(targetDictationRef.IDString, out targetItem);

                    if (targetItem == null)
                    {
                        Logging.Error(CLASSNAME, "ChangeDictationVoiceRecognition", "Get item:" + Logging.Str(targetDictationRef.IDString));

                        // 文書取得失敗
                        ret = ResultCode.FolderGetError;

                        goto FINALLY_PROC;
                    }

                    #endregion

                    // The folder watch is suspended while this code writes the item's files, and
                    // ResumeWatch below sits outside the try, so it is reached after an exception
                    // as well, because the catch logs the exception and does not rethrow it.
                    targetFolder.SuspendWatch();

                    #region "オブジェクトに設定"

                    try
                    {
                        // The header control is only used here as a gate and then disposed; no
                        // header field is written by this method. If it comes back null, the whole
                        // update is skipped while ret remains Success.
                        DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(targetDictationRef.IDString, false);
                        if (headerControl != null)
                        {
                            #region "更新"

                            if (ret == ResultCode.Success)
                            {
                                #region "ヘッダ部"

                                // Both flags get the same value, so switching recognition on also
                                // marks it done, and switching it off clears both.
                                targetItem.VoiceRecognition = value;
                                targetItem.RecognitionDone = value;

                                #endregion

                                #region "マネージファイル"

                                // The manage file is locked before it is loaded, and Unlock sits
                                // in the finally so the lock is released even if loading,
                                // validation or saving throws.
                                DictationXML manageFile = new DictationXML(targetDictationRef.IDString);
                                manageFile.Lock();
                                try
                                {
                                    // When loading fails, the in-memory item keeps its new values,
                                    // the manage file is left as it was, and no error code is set.
                                    if (manageFile.LoadFromManageFile() == true)
                                    {
                                        manageFile.VoiceRecognition = targetItem.VoiceRecognition;
                                        manageFile.RecognitionDone = targetItem.RecognitionDone;

                                        // The validation call gets the operation name, and Save
                                        // receives the item whose values were just copied.
                                        manageFile.ValidateDictationXML("ChangeDictationVoiceRecognition");
                                        manageFile.Save(targetItem);
                                    }
                                }
                                finally
                                {
                                    manageFile.Unlock();
                                }

                                #endregion
                            }

                            // The flush runs after the manage file step, whether or not that file
                            // loaded, and before the header control is disposed.
                            DeviceFlush(targetItem);

                            headerControl.Dispose();

                            #endregion
                        }
                    }
                    catch (Exception ex)
                    {
                        // An exception is logged here and ret is not changed, so the notification
                        // after FINALLY_PROC still depends only on the lookup results.
                        Logging.Error(CLASSNAME, "ChangeDictationVoiceRecognition", string.Empty, ex);
                    }

                    targetFolder.ResumeWatch();

                    #endregion
                }
            }

        // This label is reached either by a goto from a failed lookup or by falling through once
        // both locks are released, so the notification below runs outside the locks.
        FINALLY_PROC:

            // 更新が成功した場合
            if (ResultCode.Success == ret)
            {
                #region "アイテム情報更新通知"

                // Here targetFolder and targetItem are both non-null, because each lookup failure
                // sets ret to an error before jumping.
                targetFolder.ChangeItem(targetItem, Folder.EventType.Innner);

                SyncNotify s = new SyncNotify();
                s.ChangedItemNotice();

                #endregion
            }

            return ret;
        }
        #endregion

        /// <summary>
        /// Pushes workItem.IsLocked to four places: the caller's header structure, the manage file
        /// object, the operation log, and the ReadOnly attribute of the file on disk. Only the file
        /// attribute is written here; the caller must still write the header and save the manage
        /// file.
        /// </summary>
        internal ResultCode UpdateDictationLockStatus(
            WorkItemProperties workItem,
            bool updateHeader,
            ref DssHeaderInfo dssHeaderInfo,
            bool updateManageFile,
            DictationXML manageFile)
        {
            // workItem is always required, while manageFile may be null only when updateManageFile
            // is false; dssHeaderInfo is not checked.
            if (workItem == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationLockStatus", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }
            if (updateManageFile == true && manageFile == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationLockStatus", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }

            Logging.Debug(CLASSNAME, "UpdateDictationLockStatus", Logging.Args(workItem.FileName, updateHeader, dssHeaderInfo,
                updateManageFile, manageFile));

            if (updateHeader == true)
            {
                // This replaces the whole attribute flag value rather than setting or clearing one
                // bit: locked becomes DssAttributeFlag.Lock and unlocked becomes 0.
                dssHeaderInfo.AttributeFlag = workItem.IsLocked ? DssAttributeFlag.Lock : 0;
            }
            if (updateManageFile == true)
            {
                manageFile.IsLocked = workItem.IsLocked;
            }
            // A lock or unlock entry is logged on every call, whether or not the lock state
            // actually changed.
            if (workItem.IsLocked == true)
            {
                opearionLog.ItemLocked(workItem);
            }
            else
            {
                opearionLog.ItemUnlocked(workItem);
            }

            // 属性
            string filePath;
            // The path is FolderPath and FileName joined by a backslash, e.g. "C:\Jobs" and
            // "a.dss" give "C:\Jobs\a.dss".
            StringBuilder sb = new StringBuilder(workItem.FolderPath);
            sb.Append(@"\");
            sb.Append(workItem.FileName);
            filePath = sb.ToString();

            try
            {
                // The attributes are read, changed and written back so that only the ReadOnly bit
                // moves, e.g. Archive|ReadOnly becomes Archive when the item is unlocked, and
                // Archive becomes Archive|ReadOnly when it is locked.
                System.IO.FileAttributes attr = System.IO.File.GetAttributes(filePath);
                if (workItem.IsLocked == true)
                {
                    attr = attr | System.IO.FileAttributes.ReadOnly;
                }
                else
                {
                    attr = attr & ~System.IO.FileAttributes.ReadOnly;
                }
                System.IO.File.SetAttributes(filePath, attr);
            }
            catch (Exception ex)
            {
                Logging.Error(CLASSNAME, "UpdateDictationLockStatus", string.Empty, ex);

                // The header structure, the manage file object and the operation log have already
                // been changed by the time this error is returned.
                return ResultCode.FolderGetError;
            }


            return ResultCode.Success;
        }

        //ロックステータスのチェックは呼び出し元でおこなってメソッドを呼び出すこと
        internal ResultCode UpdateDictationPriorityLevel(
            WorkItemProperties workItem,
            bool updateHeader,
            ref DssHeaderInfo dssHeaderInfo,
            bool updateManageFile,
            DictationXML manageFile)
        {
            // Same shape as the other UpdateDictationX methods: check the arguments, then copy one
            // property into whichever targets the two flags select. Nothing is read from or
            // written to disk, and the caller sees the header change through the ref parameter.
            if (workItem == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationPriorityLevel", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }
            if (updateManageFile == true && manageFile == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationPriorityLevel", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }

            Logging.Debug(CLASSNAME, "UpdateDictationPriorityLevel", Logging.Args(workItem.FileName, updateHeader, dssHeaderInfo,
                updateManageFile, manageFile));

            if (updateHeader == true)
            {
                // The value is copied unchanged, with no range check, from the work item into the
                // header field.
                dssHeaderInfo.PriorityLevel = workItem.PriorityLevel;
            }
            if (updateManageFile == true)
            {
                manageFile.PriorityLevel = workItem.PriorityLevel;
            }

            return ResultCode.Success;
        }

        //ロックステータスのチェックは呼び出し元でおこなってメソッドを呼び出すこと
        internal ResultCode UpdateDictationAuthorID(
            WorkItemProperties workItem,
            bool updateHeader,
            ref DssHeaderInfo dssHeaderInfo,
            bool updateManageFile,
            DictationXML manageFile)
        {
            // workItem must be non-null, and manageFile must be non-null when updateManageFile is
            // true; in both failure cases nothing is modified.
            if (workItem == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationAuthorID", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }
            if (updateManageFile == true && manageFile == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationAuthorID", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }

            Logging.Debug(CLASSNAME, "UpdateDictationAuthorID", Logging.Args(workItem.FileName, updateHeader, dssHeaderInfo,
                updateManageFile, manageFile));

            if (updateHeader == true)
            {
                // The author ID is copied as-is into the header structure; persisting it is left
                // to the caller.
                dssHeaderInfo.AuthorID = workItem.AuthorID;
            }
            if (updateManageFile == true)
            {
                manageFile.AuthorID = workItem.AuthorID;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Mirrors UpdateDictationAuthorID for the typist ID, writing to the same two kinds of
        /// target under the same argument rules.
        /// </summary>
        internal ResultCode UpdateDictationTypsitID(
            WorkItemProperties workItem,
            bool updateHeader,
            ref DssHeaderInfo dssHeaderInfo,
            bool updateManageFile,
            DictationXML manageFile)
        {
            if (workItem == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationTypsitID", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }
            if (updateManageFile == true && manageFile == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationTypsitID", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }

            Logging.Debug(CLASSNAME, "UpdateDictationTypsitID", Logging.Args(workItem.FileName, updateHeader, dssHeaderInfo,
                updateManageFile, manageFile));

            if (updateHeader == true)
            {
                dssHeaderInfo.TypistID = workItem.TypistID;
            }
            if (updateManageFile == true)
            {
                manageFile.TypistID = workItem.TypistID;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// The header takes ProcessWord and StatusWord converted from DictationProcess and
        /// DictationStatus, and the conversion chosen depends on whether the item sits in a device
        /// folder. The manage file takes the raw process and status values, and the WCS side is
        /// notified right away.
        /// </summary>
        internal ResultCode UpdateDictationProcessStatus(
            WorkItemProperties workItem,
            bool updateHeader,
            ref DssHeaderInfo dssHeaderInfo,
            bool updateManageFile,
            DictationXML manageFile)
        {
            if (workItem == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationProcessStatus", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }
            if (updateManageFile == true && manageFile == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationProcessStatus", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }

            Logging.Debug(CLASSNAME, "UpdateDictationProcessStatus", Logging.Args(workItem.FileName, updateHeader, dssHeaderInfo,
                updateManageFile, manageFile));

            if (updateHeader == true)
            {
                #region "ProcessWord, StatusWord"

                // Both out values are assigned by whichever conversion branch runs below, so they
                // are always set before being stored in the header.
                DssProcessWord outProcessWord;
                DssStatusWord outStatusWord;

                // 装置フォルダの場合
                if (IsDeviceFolder(workItem.FolderPath) == true)
                {
                    // マネージファイルを更新しない
                    FileOperationUtilities.ConvertDictationProcessStatusWithoutManagefile(workItem.DictationProcess,
                                                                                          workItem.DictationStatus,
                                                                                          out outProcessWord,
                                                                                          out outStatusWord);
                }
                else
                {
                    // マネージファイルを更新する
                    FileOperationUtilities.ConvertDictationProcessStatus(workItem.DictationProcess,
                                                                                        workItem.DictationStatus,
                                                                                        out outProcessWord,
                                                                                        out outStatusWord);
                }

                // Both words are stored together, so the header never holds a process word from
                // one conversion and a status word from another.
                dssHeaderInfo.ProcessWord = outProcessWord;
                dssHeaderInfo.StatusWord = outStatusWord;

                #endregion
            }
            if (updateManageFile == true)
            {
                // The manage file keeps the unconverted enum values, unlike the header.
                manageFile.DictationProcess = workItem.DictationProcess;
                manageFile.DictationStatus = workItem.DictationStatus;

                // This notification fires as soon as updateManageFile is true, before the caller
                // saves the manage file, and it does not depend on whether that save later
                // succeeds.
                FileOperationUtilities.WCSChangeProcessStatus(workItem.FolderPath, workItem.FileName, workItem.DictationProcess, workItem.DictationStatus);
            }

            return ResultCode.Success;
        }


        /// <summary>
        /// 優先ステータス（優先度）更新
        /// </summary>
        /// <param name="workItem"></param>
        /// <param name="updateHeader"></param>
        /// <param name="dssOptionHeaderInfo"></param>
        /// <param name="updateManageFile"></param>
        /// <param name="manageFile"></param>
        /// <returns></returns>
        internal ResultCode UpdateDictationPriorityStatus(
            WorkItemProperties workItem,
            bool updateHeader,
            ref DssOptionalInfo dssOptionHeaderInfo,
            bool updateManageFile,
            DictationXML manageFile)
        {
            // Unlike the methods above, this one and the three that follow write into the optional
            // header block (DssOptionalInfo) rather than the main header structure.
            if (workItem == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationPriorityStatus", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }
            if (updateManageFile == true && manageFile == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationPriorityStatus", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }

            Logging.Debug(CLASSNAME, "UpdateDictationPriorityStatus", Logging.Args(workItem.FileName, updateHeader, dssOptionHeaderInfo,
                updateManageFile, manageFile));

            if (updateHeader == true)
            {
                // PriorityStatus goes unchanged into both targets; no conversion is done, unlike
                // the process and status words.
                dssOptionHeaderInfo.PriorityStatus = workItem.PriorityStatus;
            }
            if (updateManageFile == true)
            {
                manageFile.PriorityStatus = workItem.PriorityStatus;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Copies the work type ID into the optional header block and/or the manage file, under the
        /// same argument rules as the other update methods.
        /// </summary>
        internal ResultCode UpdateDictationWorkTypeID(
            WorkItemProperties workItem,
            bool updateHeader,
            ref DssOptionalInfo dssOptionHeaderInfo,
            bool updateManageFile,
            DictationXML manageFile)
        {
            if (workItem == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationWorkTypeID", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }
            if (updateManageFile == true && manageFile == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationWorkTypeID", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }

            Logging.Debug(CLASSNAME, "UpdateDictationWorkTypeID", Logging.Args(workItem.FileName, updateHeader, dssOptionHeaderInfo,
                updateManageFile, manageFile));

            if (updateHeader == true)
            {
                dssOptionHeaderInfo.WorkTypeID = workItem.WorkTypeID;
            }
            if (updateManageFile == true)
            {
                manageFile.WorkTypeID = workItem.WorkTypeID;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// The header side goes through ConvertHeaderOptionItems, which pads or trims the item list
        /// to the header's fixed slot count. The manage file takes OptionItemData directly, without
        /// that conversion.
        /// </summary>
        internal ResultCode UpdateDictationOptionItem(
            WorkItemProperties workItem,
            bool updateHeader,
            ref DssOptionalInfo dssOptionHeaderInfo,
            bool updateManageFile,
            DictationXML manageFile)
        {
            if (workItem == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationOptionItem", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }
            if (updateManageFile == true && manageFile == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationOptionItem", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }

            Logging.Debug(CLASSNAME, "UpdateDictationOptionItem", Logging.Args(workItem.FileName, updateHeader, dssOptionHeaderInfo,
                updateManageFile, manageFile));

            if (updateHeader == true)
            {
                // A null OptionItemData sets the header's OptionItems to null instead of an array
                // of empty slots.
                if (workItem.OptionItemData != null)
                {
                    dssOptionHeaderInfo.OptionItems = ConvertHeaderOptionItems(workItem);
                }
                else
                {
                    dssOptionHeaderInfo.OptionItems = null;
                }
            }
            if (updateManageFile == true)
            {
                manageFile.OptionItemData = workItem.OptionItemData;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// Notes are copied into the optional header block and/or the manage file with no length or
        /// content check.
        /// </summary>
        internal ResultCode UpdateDictationNotes(
            WorkItemProperties workItem,
            bool updateHeader,
            ref DssOptionalInfo dssOptionHeaderInfo,
            bool updateManageFile,
            DictationXML manageFile)
        {
            if (workItem == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationNotes", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }
            if (updateManageFile == true && manageFile == null)
            {
                Logging.Error(CLASSNAME, "UpdateDictationNotes", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }

            Logging.Debug(CLASSNAME, "UpdateDictationNotes", Logging.Args(workItem.FileName, updateHeader, dssOptionHeaderInfo,
                updateManageFile, manageFile));

            if (updateHeader == true)
            {
                dssOptionHeaderInfo.Notes = workItem.Notes;
            }
            if (updateManageFile == true)
            {
                manageFile.Notes = workItem.Notes;
            }

            return ResultCode.Success;
        }

        /// <summary>
        /// 録音時間を更新する
        /// </summary>
        /// <param name="path"></param>
        /// <param name="time"></param>
        /// <returns></returns>
        internal ResultCode SaveDictationRecordingTime(string path, int time)
        {
            // An empty path or a recording time of zero or less is rejected with InvalidParameter,
            // and nothing is logged.
            if (string.IsNullOrEmpty(path) == true || time <= 0)
            {
                return ResultCode.InvalidParameter;
            }

            // ret stays SaveManagefileFail unless the file loads and Save returns normally, so a
            // load failure and a caught exception both report SaveManagefileFail.
            ResultCode ret = ResultCode.SaveManagefileFail;

            try
            {
                // This method takes no folder lock and does not suspend the folder watch, unlike
                // ChangeDictationVoiceRecognition; only the manage file's own lock is held.
                DictationXML manageFile = new DictationXML(path);

                manageFile.Lock();
                try
                {
                    if (manageFile.LoadFromManageFile() == true)
                    {
                        manageFile.RecordingTime = time;
                        manageFile.ValidateDictationXML("SaveDictationRecordingTime");
                        // Unlike the other saves in this code, Save is called here without a work
                        // item.
                        manageFile.Save();
                        ret = ResultCode.Success;
                    }
                }
                finally
                {
                    manageFile.Unlock();
                }
            }
            catch (Exception ex)
            {
                Logging.Error(CLASSNAME, "SaveDictationRecordingTime", string.Empty, ex);
            }

            return ret;
        }


        /// <summary>
        /// マネージファイルの内容をコピーする
        /// </summary>
        /// <param name="srcDictation"></param>
        /// <param name="destDictation"></param>
        /// <returns></returns>
        internal ResultCode CopyDictationManagedInfo(DictationReference srcDictation,
                                                    DictationReference destDictation)
        {
            // Copies a dictation's metadata from srcDictation onto destDictation. It first sets
            // the fields in memory, then writes the destination header, its recording start time
            // and its instruction comment track, then its manage file, and finally flushes to the
            // device.
            if (srcDictation == null || destDictation == null)
            {
                Logging.Error(CLASSNAME, "CopyDictationManagedInfo", ResultCode.ArgumentError.ToString());
                return ResultCode.ArgumentError;
            }

            Logging.Debug(CLASSNAME, "CopyDictationManagedInfo", Logging.Args(srcDictation.FilePath, destDictation.FilePath));

            // The field assignments below are made on item, which is obtained from destDictation,
            // and the header and manage file writes later read their values back from item.
            WorkItemProperties item = destDictation;
            // ret becomes Success only at the end of the header-control block; a null header
            // control or any exception leaves it at SaveManagefileFail.
            ResultCode ret = ResultCode.SaveManagefileFail;
            try
            {
                item.XmlDoc = srcDictation.XmlDoc;
                item.Author = srcDictation.Author;
                item.AuthorID = srcDictation.AuthorID;
                item.BackupDate = srcDictation.BackupDate;
                item.CompletedDate = srcDictation.CompletedDate;
                item.CreatedDate = srcDictation.CreatedDate;
                item.DeletedDate = srcDictation.DeletedDate;
                item.DictationProcess = srcDictation.DictationProcess;
                item.DictationStatus = srcDictation.DictationStatus;
                item.DownloadDate = srcDictation.DownloadDate;
                // The edit history is rebuilt entry by entry into new EditJobHistory objects, so
                // the destination queue holds its own entries. When the source history is null,
                // the destination keeps whatever history it had.
                if (srcDictation.EditHistory != null)
                {
                    EditJobHistory[] srcEditHisotry = srcDictation.EditHistory.ToArray();
                    Queue<EditJobHistory> destEditHistory = new Queue<EditJobHistory>();
                    for (int counter = 0; counter < srcEditHisotry.Length; counter++)
                    {
                        EditJobHistory editJob = new EditJobHistory();
                        editJob.AdditionalValue = srcEditHisotry[counter].AdditionalValue;
                        editJob.AfterValue = srcEditHisotry[counter].AfterValue;
                        editJob.Category = srcEditHisotry[counter].Category;
                        editJob.EditDate = srcEditHisotry[counter].EditDate;
                        editJob.Editor = srcEditHisotry[counter].Editor;
                        editJob.Kind = srcEditHisotry[counter].Kind;
                        editJob.OriginalValue = srcEditHisotry[counter].OriginalValue;
                        destEditHistory.Enqueue(editJob);
                    }
                    item.EditHistory = destEditHistory;
                }
                item.ForwardDate = srcDictation.ForwardDate;
                item.IsLocked = srcDictation.IsLocked;
                // IndexMark, OptionItemData and VerbalComment get new collections built from the
                // source arrays, and a null source gives an empty collection; because of this, the
                // ToArray calls further down always have a list to read.
                item.IndexMark = srcDictation.IndexMark != null ? new List<Int32>(srcDictation.IndexMark.ToArray()) : new List<Int32>();
                item.ForwardDate = srcDictation.ForwardDate;
                item.JobNumber = srcDictation.JobNumber;
                item.LastSentInfo = srcDictation.LastSentInfo;
                item.LinkFilePath = srcDictation.LinkFilePath;
                item.VRWorkDoc = srcDictation.VRWorkDoc;
                item.Location = srcDictation.Location;
                item.Notes = srcDictation.Notes;
                item.ObjectWord = srcDictation.ObjectWord;
                item.OptionItemData = srcDictation.OptionItemData != null ? new Queue<DssOptionItem>(srcDictation.OptionItemData.ToArray()) : new Queue<DssOptionItem>(0);
                item.OriginalLocation = srcDictation.OriginalLocation;
                item.PriorityLevel = srcDictation.PriorityLevel;
                item.PriorityStatus = srcDictation.PriorityStatus;
                item.ReceiveInfo = srcDictation.ReceiveInfo;
                item.ReplyEncryption = srcDictation.ReplyEncryption;
                item.SendReservationInfo = srcDictation.SendReservationInfo;
                item.TranscriptionCompletedDate = srcDictation.TranscriptionCompletedDate;
                item.Transcriptionist = srcDictation.Transcriptionist;
                item.TranscriptionStartedDate = srcDictation.TranscriptionStartedDate;
                item.TranscriptionDuration = srcDictation.TranscriptionDuration;
                item.TypistID = srcDictation.TypistID;
                item.VerbalComment = srcDictation.VerbalComment != null ? 
                    new List<DssVerbalComment>(srcDictation.VerbalComment.ToArray()) : new List<DssVerbalComment>();
                item.VoiceRecognition = srcDictation.VoiceRecognition;
                item.RecognitionDone = srcDictation.RecognitionDone;
                item.IsAdaptationData = srcDictation.IsAdaptationData;
                item.EncryptedLocation = srcDictation.EncryptedLocation;
                item.WorkTypeID = srcDictation.WorkTypeID;
                item.RebuildManagefile = srcDictation.RebuildManagefile;
                item.EnablesAutoVoiceRecognition = srcDictation.EnablesAutoVoiceRecognition;

                // The header control is opened on the destination file; if it cannot be obtained,
                // neither the header nor the manage file is written.
                DssHeaderControl headerControl = DssHeaderControl.GetHeaderControl(destDictation.IDString, false);
                if (headerControl != null)
                {
                    // Header fields are written only when the file has a header, but the manage
                    // file and the device flush still run when it does not.
                    if (headerControl.HasHeader == true)
                    {
                        DssProcessWord outProcessWord;
                        DssStatusWord outStatusWord;
                        // This uses the conversion meant for non-device folders, whatever folder
                        // the destination is in.
                        FileOperationUtilities.ConvertDictationProcessStatus(item.DictationProcess, item.DictationStatus,
                            out outProcessWord, out outStatusWord);

                        // The attribute flag is cleared before the field writes. After those
                        // writes and the recording start time are done, the flag is set from
                        // item.IsLocked, and then the instruction comment track is synced with its
                        // result ignored.
                        headerControl.AttributeFlag = 0;
                        headerControl.AuthorID = item.AuthorID;
                        headerControl.IndexMarks.Items = item.IndexMark.ToArray();
                        headerControl.JobNumber = item.JobNumber;
                        headerControl.Notes = item.Notes;
                        headerControl.ObjectWord = item.ObjectWord;
                        headerControl.OptionItems = ConvertHeaderOptionItems(item);
                        headerControl.PriorityLevel = item.PriorityLevel;
                        headerControl.PriorityStatus = item.PriorityStatus;
                        headerControl.ProcessWord = outProcessWord;
                        // The header's recording end time is taken from CompletedDate.
                        headerControl.RecEndDateTime = item.CompletedDate;
                        headerControl.StatusWord = outStatusWord;
                        headerControl.TypistID = item.TypistID;
                        headerControl.VerbalComments.Items = item.VerbalComment.ToArray();
                        headerControl.WorkTypeID = item.WorkTypeID;

                        // 作成日時制御対応
                        uint nId = 0;
                        // The file is opened a second time through the native wrapper just to set
                        // the recording start time; a handle of 0 means the open failed, and this
                        // step is then skipped silently.
                        DssFormatHiddenWrapper.OpenFileW(out nId, destDictation.IDString, false);

                        if (nId > 0)
                        {
                            DssFormatHiddenWrapper.DSSTIME time;
                            // CreatedDate is split into fields down to whole seconds, and
                            // sub-second parts are dropped, e.g. a time of 10:15:30.500 gives Hour
                            // 10, Minute 15 and Second 30.
                            time.Year = (ushort)item.CreatedDate.Year;
                            time.Month = (ushort)item.CreatedDate.Month;
                            time.Day = (ushort)item.CreatedDate.Day;
                            time.Hour = (ushort)item.CreatedDate.Hour;
                            time.Minute = (ushort)item.CreatedDate.Minute;
                            time.Second = (ushort)item.CreatedDate.Second;
                            DssFormatHiddenWrapper.SetRecStartDateTime(nId, ref time, false);
                            // The native handle is closed right after the single write, before the
                            // header control is used again.
                            DssFormatHiddenWrapper.CloseFile(nId, false);
                        }

                        // 排他属性は最後に更新しないと破損した場合に書き込めない
                        headerControl.AttributeFlag = item.IsLocked ? DssAttributeFlag.Lock : 0;

                        // ヘッダの注釈トラックのWTやオプション情報をヘッダと同じに更新
                        SyncHeaderToInstructionComment(item);
                    }

                    // メンテナンス・ファイル
                    DictationXML manageFile = new DictationXML(destDictation.IDString);
                    // Here Lock is inside the try, so the finally calls Unlock even when Lock
                    // itself throws.
                    try
                    {
                        manageFile.Lock();
                        if (manageFile.LoadFromManageFile() == true)
                        {
                            // The manage file takes its values from item rather than from
                            // srcDictation, so the header and the manage file are filled from the
                            // same source.
                            manageFile.Author = item.Author;
                            manageFile.AuthorID = item.AuthorID;
                            manageFile.BackupDate = item.BackupDate;
                            manageFile.CompletedDate = item.CompletedDate;
                            manageFile.DeletedDate = item.DeletedDate;
                            manageFile.CreatedDate = item.CreatedDate;
                            manageFile.DictationProcess = item.DictationProcess;
                            manageFile.DictationStatus = item.DictationStatus;
                            manageFile.DownloadDate = item.DownloadDate;
                            manageFile.EditHistory = item.EditHistory;
                            manageFile.ForwardDate = item.ForwardDate;
                            manageFile.IndexMark = item.IndexMark;
                            manageFile.IsLocked = item.IsLocked;
                            manageFile.JobNumber = item.JobNumber;
                            manageFile.LastSentInfo = item.LastSentInfo;
                            manageFile.LinkFilePath = item.LinkFilePath;
                            manageFile.VRWorkDoc = item.VRWorkDoc;
                            manageFile.Location = item.Location;
                            manageFile.Notes = item.Notes;
                            manageFile.ObjectWord = item.ObjectWord;
                            manageFile.OptionItemData = item.OptionItemData;
                            manageFile.OriginalLocation = item.OriginalLocation;
                            manageFile.PriorityLevel = item.PriorityLevel;
                            manageFile.PriorityStatus = item.PriorityStatus;
                            manageFile.ReceiveInfo = item.ReceiveInfo;
                            manageFile.SendReservationInfo = item.SendReservationInfo;
                            manageFile.TranscriptionCompletedDate = item.TranscriptionCompletedDate;
                            manageFile.Transcriptionist = item.Transcriptionist;
                            manageFile.TranscriptionStartedDate = item.TranscriptionStartedDate;
                            manageFile.TranscriptionDuration = item.TranscriptionDuration;
                            manageFile.TypistID = item.TypistID;
                            manageFile.VerbalComment = item.VerbalComment;
                            manageFile.VoiceRecognition = item.VoiceRecognition;
                            manageFile.RecognitionDone = item.RecognitionDone;
                            manageFile.IsAdaptationData = item.IsAdaptationData;
                            manageFile.WorkTypeID = item.WorkTypeID;

                            // ユーザーのファイル操作時に保存
                            manageFile.ValidateDictationXML("CopyDictationManagedInfo");
                            // The manage file is validated before it is saved, and Save receives
                            // item. The WCS update that follows runs only after a successful load.
                            manageFile.Save(item);

                            // WCS
                            FileOperationUtilities.WCSChangeProcessStatus(item.FolderPath, item.FileName, item.DictationProcess, item.DictationStatus);
                        }
                    }
                    finally
                    {
                        manageFile.Unlock();
                    }

                    // The flush runs after the manage file has been unlocked and before the header
                    // control is disposed.
                    DeviceFlush(item);

                    headerControl.Dispose();

                    // Reaching this line means every step above returned without throwing, even if
                    // the header was missing or the manage file did not load.
                    ret = ResultCode.Success;
                }

            }
            catch (Exception ex)
            {
                Logging.Error(CLASSNAME, "CopyDictationManagedInfo", string.Empty, ex);
            }

            return ret;
        }

        #region"Helper"


        /// <summary>
        /// 文書情報からヘッダ情報にオプション情報を変換する
        /// </summary>
        /// <param name="workItem"></param>
        /// <returns></returns>
        private static DssOptionItem[] ConvertHeaderOptionItems(WorkItemProperties workItem)
        {
            // A null item gives an empty array rather than null, so callers can assign the result
            // to a header without a null check.
            if (workItem == null)
            {
                return new DssOptionItem[0];
            }

            // オプションアイテム数の決定
            Int32 optionItemLength = workItem.FileFormat == DssFileFormat.DSSShortDictationFile ? 10 : 3;

            // WumプロトコルリモートJobListでは3次元配列を想定
            if (workItem.FileFormat == DssFileFormat.WumProtocolDictationFile ||
                workItem.FileFormat == DssFileFormat.WumProtocolPartialDictationFile)
            {
                // For the two Wum formats the slot count is read from the file's existing header
                // instead of the 10-or-3 rule, and that header is disposed right after its length
                // is read.
                DssHeaderControl header = DssHeaderControl.GetHeaderControl(workItem.FilePath, false);
                optionItemLength = header.OptionItems.Length;
                header.Dispose();
            }

            // オプション情報配列を作成する
            DssOptionItem[] dssOptionItems = new DssOptionItem[optionItemLength];

            // 文書情報からオプション情報を取り込んでいく
            DssOptionItem[] destOptionItems = workItem.OptionItemData != null ?
                workItem.OptionItemData.ToArray()
                : new DssOptionItem[0];
            // Each slot i takes source item i when one exists and otherwise gets empty strings;
            // extra source items are dropped. For example, 3 slots with 5 source items keep the
            // first 3, and 10 slots with 2 source items give 2 filled slots and 8 empty ones.
            for (Int32 i = 0; i < dssOptionItems.Length; i++)
            {
                // オプション文書情報が無い場合は、オプション情報に空(String.empty)を設定する
                dssOptionItems[i].Name = i < destOptionItems.Length ? destOptionItems[i].Name : string.Empty;
                dssOptionItems[i].Id = i < destOptionItems.Length ? destOptionItems[i].Id : string.Empty;
            }

            return dssOptionItems;
        }

        /// <summary>
        /// 注釈トラックのWTとオプション情報を、ヘッダと同じに更新する
        /// </summary>
        /// <param name="workItem">対象のアイテム</param>
        /// <returns>異常終了する（正常終了しない）場合は0以外の値が返る</returns>
        internal static ResultCode SyncHeaderToInstructionComment(WorkItemProperties workItem)
        {

            // The result codes are: ArgumentError for a null item; InvalidParameter when FilePath
            // or InstructionCommentName is empty; ItemNotFoundError for any format other than the
            // three DSS formats, or when the dictation has no header; ItemGetError when either
            // header cannot be opened; SaveManagefileFail on an exception; and Success once the
            // copy is done.
            if (workItem == null)
            {
                Logging.Error(CLASSNAME, "SyncHeaderToInstructionComment", ResultCode.ArgumentError.ToString());

                return ResultCode.ArgumentError;
            }

            if (string.IsNullOrEmpty(workItem.FilePath) == true ||
                string.IsNullOrEmpty(workItem.InstructionCommentName) == true)
            {
                Logging.Error(CLASSNAME, "SyncHeaderToInstructionComment", ResultCode.InvalidParameter.ToString());

                return ResultCode.InvalidParameter;
            }

            // Only the three DSS dictation formats go on to the copy; any other format returns
            // ItemNotFoundError here, without logging.
            switch (workItem.FileFormat)
            {
                case DssFileFormat.DSSDictationFile:
                case DssFileFormat.DSSShortDictationFile:
                case DssFileFormat.DSSStartupDictationFile:
                    break;

                default:
                    return ResultCode.ItemNotFoundError;
            }

            ResultCode ret = ResultCode.SaveManagefileFail;

            try
            {
                //注釈トラックのハンドルを取得
                DssHeaderControl headerControl =
                    DssHeaderControl.GetHeaderControl(Path2.Combine(workItem.FolderPath, workItem.InstructionCommentName), false);
                // The instruction comment track is a separate file: FolderPath combined with
                // InstructionCommentName.
                if (headerControl != null)
                {
                    DssHeaderControl dictationHeader = DssHeaderControl.GetHeaderControl(workItem.FilePath, false);
                    if (dictationHeader != null)
                    {
                        if (dictationHeader.HasHeader == true)
                        {
                            // The comment track's own attribute flag is saved, cleared for the
                            // field writes and then restored, so its lock state is kept rather
                            // than taken from the dictation.
                            DssAttributeFlag attributeFlag = headerControl.AttributeFlag;
                            headerControl.AttributeFlag = 0;
                            headerControl.AuthorID = dictationHeader.AuthorID;
                            headerControl.DssStatus = dictationHeader.DssStatus;
                            headerControl.JobNumber = dictationHeader.JobNumber;
                            headerControl.Notes = dictationHeader.Notes;
                            headerControl.ObjectWord = dictationHeader.ObjectWord;
                            // The option items and process and status words are copied as the
                            // dictation header already holds them, with no conversion; DssStatus
                            // is copied too.
                            headerControl.OptionItems = dictationHeader.OptionItems;
                            headerControl.PriorityLevel = dictationHeader.PriorityLevel;
                            headerControl.PriorityStatus = dictationHeader.PriorityStatus;
                            headerControl.ProcessWord = dictationHeader.ProcessWord;
                            headerControl.StatusWord = dictationHeader.StatusWord;
                            headerControl.TypistID = dictationHeader.TypistID;
                            headerControl.WorkTypeID = dictationHeader.WorkTypeID;
                            // 排他属性は最後に更新しないと破損した場合に書き込めない
                            headerControl.AttributeFlag = attributeFlag;
                            ret = ResultCode.Success;
                        }
                        else
                        {
                            ret = ResultCode.ItemNotFoundError;
                        }
                        // The dictation header is disposed before the comment track header, and
                        // both disposals happen only on the non-exception path.
                        dictationHeader.Dispose();
                    }
                    else
                    {
                        ret = ResultCode.ItemGetError;
                    }

                    headerControl.Dispose();
                }
                else
                {
                    ret = ResultCode.ItemGetError;
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and swallowed, which leaves ret at SaveManagefileFail; the
                // log entry carries the CopyDictationManagedInfo name rather than this method's.
                Logging.Error(CLASSNAME, "CopyDictationManagedInfo", string.Empty, ex);
            }

            return ret;
        }
        #endregion
    }//エンドクラス
}//エンドネームスペース
