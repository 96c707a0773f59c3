/*
 * Copies or moves dictation audio files onto a device folder on a worker thread, taking them
 * either from a known user folder's cached work items or from a plain list of file paths.
 * ThreadFunc checks the parameter, hands off to one of two helpers, and then reports completion
 * with a result that depends on whether any per-file errors were collected. Each helper checks
 * items against the device's supported formats, settles name clashes, checks free space, copies
 * with a progress callback, and updates the destination folder's item cache under its lock.
 * Progress passes from UploadProgress through shared fields into UpdateProgressNotify.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using DSS.FileOperationLib.Log;

namespace DSS.FileOperationLib.CommandProc
{
    /// <summary>
    ///   ユーザフォルダー内の指定した口述データアイコンをデバイスにコピーまたは移動します。
    /// </summary>
    sealed class UploadDictationCommand : CommandBase
    {
        /// <summary>
        /// このクラスの名前
        /// </summary>
        private const string className = "UploadDictationCommand";

        /// <summary>オーディオデータのファイルサイズ</summary>
        private long fileSize;

        /// <summary>オーディオデータの転送データのサイズ</summary>
        private long remainSize;

        /// <summary>
        /// Maximum of the progress scale: 0 until a helper sets it to 100, after which
        /// progresCurrent is read as a percentage of it.
        /// </summary>
        private long progresMax;
        /// <summary>
        /// Current progress as a whole percentage (0 to 100) of the file being copied, written by
        /// UploadProgress.
        /// </summary>
        private long progresCurrent;
        /// <summary>
        /// Name of the file whose progress is being reported, passed to SetProgress on each
        /// notification.
        /// </summary>
        private string fileName = "";



        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="started">開始時刻</param>
        internal UploadDictationCommand(System.DateTime started)
#pragma warning disable 612
            : base(AsyncCommand.UploadToDevice, started, new System.TimeSpan(0, 0, 0, 1, 0))
#pragma warning restore 612
        {
            Logging.Debug(className, "Constructor", Logging.Args(started));
        }

        /// <summary>
        /// スレッド内で実行する処理 転送中の進捗情報更新用
        /// </summary>
        public sealed override void UpdateProgressNotify()
        {
            long newPercentage = 0;
            // Both counters are read through Interlocked to match the Interlocked writes in the
            // helpers and UploadProgress, so each read is a whole 64-bit value.
            long progresMaxWork = System.Threading.Interlocked.Read(ref progresMax);
            long progresCurrentWork = System.Threading.Interlocked.Read(ref progresCurrent);
            // While progresMax is still 0, before a helper sets it, the percentage stays 0 and no
            // division takes place.
            if (0 < progresMaxWork)
            {
                // With progresMax at 100, the result equals progresCurrent; for example current 25
                // of max 100 gives 25.
                newPercentage = (long)(((double)progresCurrentWork / (double)progresMaxWork) * 100.0);
            }
            // remainSize is the number of bytes still to copy, set from the file size and then
            // reduced by UploadProgress.
            this.SetProgress((int)newPercentage, fileName, null, remainSize);
        }

        /// <summary>
        /// スレッド内で実行する処理
        /// </summary>
        /// <param name="param">パラメータ</param>
        public sealed override void ThreadFunc(object param)
        {
            // Thread.Name can be assigned only once, so it is set only while the thread has no
            // name yet.
            if(System.Threading.Thread.CurrentThread.Name == null)
            {
                System.Threading.Thread.CurrentThread.Name = className;
            }
            Logging.Info(className, "ThreadFunc", Logging.Args(param));

            CommandParams.UploadDictationParam uploadParam = param as CommandParams.UploadDictationParam;
            List<ERROR_WORKITEM> errorItems = null;
            // Rejected when the parameter is absent, has neither a source folder nor a dictation
            // list, has no destination, or has neither a dictation list nor a file list; progress
            // is then ended and cleanup runs, but no completion result is sent.
            if((uploadParam == null) ||
                ((uploadParam.SourceFolder == null && uploadParam.DictationList == null) ||
                 (uploadParam.DestFolder == null || (uploadParam.DictationList == null && uploadParam.FileList == null))))
            {
                Logging.Warn(className, "ThreadFunc", ResultCode.INVALID_PARAMERTER.ToString());
                this.EndProgress();
                this.AfterProcess(this);
                return;
            }

            // A source folder selects the path that works from that folder's cached dictation
            // references; without one, the raw FileList paths are used.
            if ((uploadParam.SourceFolder) != null)
            {
                this.UploadDictationHelper(uploadParam, ref errorItems);
            }
            else
            {
                this.UploadDictationFromUnknownHelper(uploadParam, ref errorItems);
            }

            // After an abort, the work-item and completion notifications are skipped; a cancel
            // still reaches them, because the helpers only return on cancel.
            if (!IsAborted())
            {
                FileOperation.Instance.Processor.NotifyAllWorkItems();
                this.EndProgress();
                // Any collected per-item error turns the overall result into
                // HAVE_RECERVED_SANITY_CHECK and passes the error list along; otherwise SUCCEED is
                // reported.
                if (errorItems != null && 0 < errorItems.Count)
                {
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(
                        this.CommandType, ResultCode.HAVE_RECERVED_SANITY_CHECK, errorItems);
                }
                else
                {
                    FileOperation.Instance.Processor.NotifyAsyncCommandCompleted(
                        this.CommandType, ResultCode.SUCCEED, errorItems);
                }
            }
            // AfterProcess runs on every path out of ThreadFunc, including an abort and the early
            // return for an invalid parameter.
            this.AfterProcess(this);
        }

        /// <summary>
        /// 口述データが転送可能な状態かどうかを確認します。
        /// </summary>
        /// <param name="dictationReference">確認する口述データ</param>
        /// <param name="sourceFolder">移動・コピー元</param>
        /// <param name="newWorkItem">最新の口述データ情報</param>
        /// <param name="errorItems">エラーが発生したときのエラー情報を格納する配列</param>
        /// <returns>転送可能な場合はtrue</returns>
        private bool CheckUpdateDictation(DictationLib.DictationReference dictationReference, FolderLib.FolderReference sourceFolder,
            out DictationLib.WorkItemProperties newWorkItem,
            ref List<ERROR_WORKITEM> errorItems)
        {
            bool retResult = true;
            newWorkItem = null;

            // Validates the reference against the source folder for a copy upload and returns its
            // latest properties through newWorkItem.
            ResultCode code = IsValidateExecuteWorkItemProperties(dictationReference, out newWorkItem, sourceFolder,
                MainCommand.COPY_UPLOAD, FileOperation.Instance.Processor.MyModuleType);
            switch (code)
            {
                // RESERVE_BUILD_DATA skips the item without recording an error.
                case ResultCode.RESERVE_BUILD_DATA:
                    retResult = false;
                    break;

                case ResultCode.SUCCEED:
                    break;

                // Every other code skips the item and records it, with the original reference, in
                // errorItems.
                default:
                    retResult = false;
                    // The error list is created lazily, so it stays null when nothing fails;
                    // ThreadFunc relies on that when it picks SUCCEED.
                    if(errorItems == null)
                    {
                        errorItems = new List<ERROR_WORKITEM>();
                    }
                    ERROR_WORKITEM item;
                    item.code = code;
                    item.item = dictationReference;
                    item.strFolderName = "";
                    errorItems.Add(item);
                    break;
            }

            return retResult;
        }

        /// <summary>
        /// ユーザフォルダから指定したフォルダに口述データを移動・コピーします。
        /// </summary>
        /// <param name="uploadParam">移動・コピーのパラメータ</param>
        /// <param name="errorItems">エラーが発生したときのエラー情報を格納する配列</param>
        private void UploadDictationHelper(CommandParams.UploadDictationParam uploadParam,
            ref List<ERROR_WORKITEM> errorItems)
        {
            Logging.Debug(className, "UploadDictationHelper", Logging.Args(uploadParam, errorItems));

            DictationLib.WorkItemProperties source = null; 
            // The destination folder is looked up outside the lock and may be null; in that case
            // files are still copied, but no destination cache entries are added.
            FolderLib.Folder destFolder = FileOperation.Instance.Processor.GetFolder(uploadParam.DestFolder.IDString);
            // The PC folder root lock is held for the whole loop, across format checks, the rename
            // prompt and every copy.
            lock (FileOperation.Instance.Processor.PCFolderRootSync)
            {
                FolderLib.Folder sourceFolder = FileOperation.Instance.Processor.GetFolder(uploadParam.SourceFolder.IDString);
                // A missing source folder or item list ends the helper without adding an error
                // entry.
                if (sourceFolder == null || sourceFolder.WorkItems == null)
                {
                    Logging.Error(className, "ThreadFunc", "Get source folder:" + Logging.Str(uploadParam.SourceFolder.IDString));
                    return;
                }

                if(!this.CheckFolderAccess(sourceFolder.TargetPath))
                {
                    return;
                }

                // Setting the maximum to 100 makes the percentage calculation in
                // UpdateProgressNotify active, starting from 0.
                System.Threading.Interlocked.Exchange(ref this.progresMax, 100);
                this.UpdateProgressNotify();

                // The supported formats are determined from the destination path, and every item
                // is checked against them before copying.
                DeviceSupportFormat supportData = new DeviceSupportFormat(uploadParam.DestFolder.TargetPath.PathIs);
                for (int i = 0; i < uploadParam.DictationList.Count; i++)
                {
                    DictationLib.DictationReference dictationReference = uploadParam.DictationList[i];

                    // An abort breaks out of the loop and a cancel returns; either way the helper
                    // ends, and ThreadFunc tells the two apart through IsAborted.
                    if (this.IsAborted())
                    {
                        break;
                    }
                    else if (this.IsCanceled())
                    {
                        return;
                    }

                    DictationLib.WorkItemProperties newWorkItem = null;
                    // Items that fail validation are skipped; otherwise the refreshed properties
                    // replace the reference for the checks that follow.
                    if (this.CheckUpdateDictation(dictationReference, uploadParam.SourceFolder, out newWorkItem, ref errorItems) == false)
                    {
                        continue;
                    }
                    else
                    {
                        dictationReference = newWorkItem as DictationLib.DictationReference;
                    }

                    // The source entry comes from the folder's cache by file path, and items not
                    // found there are skipped without an error entry.
                    source = FileOperationProcessor.GetWorkItemPropertiesFromCache(sourceFolder, dictationReference.FilePath);
                    if (source == null)
                    {
                        continue;
                    }

                    // An unsupported format, quality or encryption state is recorded as
                    // REMOTE_FILE_CHECK_ERROR against the cached source entry.
                    if (supportData.IsSupport(dictationReference.FileFormat, dictationReference.QualityDetail.Quality,
                        dictationReference.IsEncrypted, dictationReference.FileName) == false)
                    {
                        if (errorItems == null)
                        {
                            errorItems = new List<ERROR_WORKITEM>();
                        }

                        ERROR_WORKITEM item;
                        item.code = ResultCode.REMOTE_FILE_CHECK_ERROR;
                        item.item = source;
                        item.strFolderName = string.Empty;
                        errorItems.Add(item);
                        continue;
                    }

                    // 進捗バーを初期化するためにファイルサイズの取得します.
                    this.fileName = source.FileName;
                    this.fileSize = source.FileSize;
                    this.remainSize = source.FileSize;
                    // The percentage is reset for each file so that the bar restarts at 0 before
                    // UploadProgress advances it.
                    this.progresCurrent = 0;
                    this.UpdateProgressNotify();

                    /// 進捗バーの更新が見て分かるように 50msec待つ
                    System.Threading.Thread.Sleep(50);

                    // The source path is built from the cached folder path and file name, not from
                    // the reference's FilePath.
                    string srcPath = Path2.Combine(source.FolderPath, source.FileName);
                    string dstPath = Path2.Combine(uploadParam.DestFolder.TargetPath.PathIs, source.FileName);
                    // For an encrypted source, ".$" in the extension becomes "." on the
                    // destination name; for example ".$abc" becomes ".abc".
                    if(source.IsEncrypted)
                    {
                        string extension = Path.GetExtension(dstPath);
                        extension = extension.Replace(".$", ".");
                        dstPath = Path.ChangeExtension(dstPath, extension);
                    }
                    bool isSettingDstPath = true;
                    bool isRename = false;
                    // When the destination already exists, the clash is settled by comparison, by
                    // automatic renaming, or by asking the user.
                    if (File.Exists(dstPath))
                    {
                        bool isSame = false;
                        // If IsSameFile returns true, the copy goes ahead only when isSame is
                        // true, and then as an overwrite that replaces the cached destination
                        // entry.
                        if (FileOperation.Instance.Processor.IsSameFile(
                            Path2.Combine(source.FolderPath, source.FileName), dstPath, null, out isSame))
                        {
                            isSettingDstPath = isSame;
                            isRename = true;
                        }
                        else
                        {
                            // With AutoRename, a sequential name derived from dstPath replaces it,
                            // so a new cache entry is added and nothing is removed.
                            if (uploadParam.AutoRename)
                            {
                                isRename = false;
                                DSS.UtilityLib.FilenameGenerater.GetSequentialName(out dstPath, dstPath);
                            }
                            else
                            {
                                // The rename/overwrite prompt is shown through ProgressWindow; a
                                // choice other than Rename or Overwrite skips this item without an
                                // error.
                                Form promptForm = new CommonGUILib.PromptFileRenameOverwite(Path.GetFileName(dstPath));
                                ProgressWindow.ShowForm(promptForm);
                                if (((CommonGUILib.PromptFileRenameOverwite)promptForm).SelectedAction
                                    == CommonGUILib.PromptFileRenameOverwite.SelectAction.Rename)
                                {
                                    isRename = false;
                                    DSS.UtilityLib.FilenameGenerater.GetSequentialName(out dstPath, dstPath);
                                }
                                else if (((CommonGUILib.PromptFileRenameOverwite)promptForm).SelectedAction
                                    == CommonGUILib.PromptFileRenameOverwite.SelectAction.Overwrite)
                                {
                                    isRename = true;
                                }
                                else
                                {
                                    isSettingDstPath = false;
                                }
                            }
                        }
                    }

                    if (isSettingDstPath)
                    {
                        // The copy starts only when CheckFreeSpace returns SUCCEED; otherwise its
                        // code becomes the result for this item.
                        ResultCode retSpaceCode = this.CheckFreeSpace(srcPath, dstPath);
                        var result = retSpaceCode;
                        if(retSpaceCode == ResultCode.SUCCEED)
                        {
                            result = FileCopyWithProgress.Copy(dstPath, srcPath, this.UploadProgress);
                            // The destination volume is flushed after each copy, using the first
                            // character of dstPath, which is the drive letter for a path like
                            // "E:\...".
                            DSS.FileOperationLib.DiskVolumeFlush.FileOperationDiskVolumeFlush.Exec(dstPath[0]);
                        }

                        // On success, a copy of the source properties pointing at the final
                        // destination folder and name is added to the destination cache.
                        if (result == ResultCode.SUCCEED)
                        {
                            DictationLib.WorkItemProperties newProp = new DictationLib.WorkItemProperties(source);
                            newProp.FolderPath = Path.GetDirectoryName(dstPath);
                            newProp.FileName = Path.GetFileName(dstPath);
                            if (destFolder != null)
                            {
                                lock (destFolder.workItemSync)
                                {
                                    // For an overwrite, the existing cached entry at dstPath is
                                    // removed first, so the folder holds a single item for that
                                    // path.
                                    if (isRename)
                                    {
                                        DictationLib.WorkItemProperties existWorkItem
                                            = FileOperationProcessor.GetWorkItemPropertiesFromCache(destFolder, dstPath);
                                        destFolder.DeleteItem(existWorkItem, FolderLib.Folder.EventType.Innner);
                                    }
                                    destFolder.AddItem(newProp, FolderLib.Folder.EventType.Innner);
                                }
                            }
                            // For a move, the source is removed through sourceFolder.DeleteItem
                            // only after a successful copy.
                            if (uploadParam.Effect == CopyEffect.EFFECT_MOVE)
                            {
                                sourceFolder.DeleteItem(source, FolderLib.Folder.EventType.Innner);
                            }
                        }
                        else if (result != ResultCode.RESERVE_BUILD_DATA)
                        {
                            // Any failure other than RESERVE_BUILD_DATA, including a free-space
                            // result, is recorded against the source entry.
                            if (errorItems == null)
                            {
                                errorItems = new List<ERROR_WORKITEM>();
                            }

                            ERROR_WORKITEM item;
                            item.code = result;
                            item.item = source;
                            item.strFolderName = "";
                            errorItems.Add(item);
                        }
                        Logging.FailedError(result, className, "ThreadFunc",
                            result.ToString());
                    }
                }
            }
        }

        /// <summary>
        /// 口述データファイルパス指定
        /// </summary>
        private void UploadDictationFromUnknownHelper(CommandParams.UploadDictationParam uploadParam,
            ref List<ERROR_WORKITEM> errorItems)
        {
            Logging.Debug(className, "UploadDictationFromUnknownHelper", Logging.Args(uploadParam, errorItems));

            // FileList is checked here because ThreadFunc's validation lets it be null when a
            // dictation list is present.
            if (uploadParam.FileList == null)
            {
                return;
            }

            // As in the folder-based path, a null destination folder means copies still run but
            // the cache is not updated.
            FolderLib.Folder destFolder = FileOperation.Instance.Processor.GetFolder(uploadParam.DestFolder.IDString);

            System.Threading.Interlocked.Exchange(ref this.progresMax, 100);
            this.UpdateProgressNotify();

            DeviceSupportFormat supportData = new DeviceSupportFormat(uploadParam.DestFolder.TargetPath.PathIs);
            foreach (string dictationPath in uploadParam.FileList)
            {
                if (this.IsAborted())
                {
                    break;
                }
                else if (this.IsCanceled())
                {
                    return;
                }

                DictationLib.WorkItemProperties source = null;
                FileInfo fileInfo = null;
                // A path that FileInfo rejects is logged and skipped without an error entry.
                try
                {
                    fileInfo = new FileInfo(dictationPath);
                }
                catch(Exception exp)
                {
                    Logging.Error(className, "UploadDictationFromUnknownHelper", string.Empty, exp);
                    continue;
                }
                // Properties are built from the file itself, since these paths are not in any
                // cached folder; when none result, the path is skipped silently.
                FileOperationProcessor.MakeNewDictationProperty(fileInfo, out source, false);

                if (source == null)
                {
                    continue;
                }

                // The format check passes the full path as the file name, unlike the folder-based
                // path, which passes only the name.
                if (supportData.IsSupport(source.FileFormat, source.QualityDetail.Quality,
                    source.IsEncrypted, dictationPath) == false)
                {
                    if (errorItems == null)
                    {
                        errorItems = new List<ERROR_WORKITEM>();
                    }

                    ERROR_WORKITEM item;
                    item.code = ResultCode.REMOTE_FILE_CHECK_ERROR;
                    item.item = source;
                    item.strFolderName = string.Empty;
                    errorItems.Add(item);
                    continue;
                }

                // 進捗バーを初期化するためにファイルサイズの取得します.
                this.fileName = source.FileName;

                this.fileSize = source.FileSize;
                this.remainSize = source.FileSize;
                this.UpdateProgressNotify();

                string srcPath = dictationPath;
                // The destination name is the source file name unchanged, with no extension
                // rewrite for encrypted files.
                string dstPath = Path2.Combine(uploadParam.DestFolder.TargetPath.PathIs, Path.GetFileName(dictationPath));
                bool isSettingDstPath = true;
                bool isRename = false;
                if (File.Exists(dstPath))
                {
                    bool isSame = false;
                    if (FileOperation.Instance.Processor.IsSameFile(srcPath, dstPath, null, out isSame))
                    {
                        isSettingDstPath = isSame; 
                        isRename = true;
                    }
                    else
                    {
                        if (uploadParam.AutoRename)
                        {
                            isRename = false;
                            DSS.UtilityLib.FilenameGenerater.GetSequentialName(out dstPath, dstPath);
                        }
                        else
                        {
                            Form promptForm = new CommonGUILib.PromptFileRenameOverwite(Path.GetFileName(dstPath));
                            ProgressWindow.ShowForm(promptForm);
                            if (((CommonGUILib.PromptFileRenameOverwite)promptForm).SelectedAction
                                                == CommonGUILib.PromptFileRenameOverwite.SelectAction.Rename)
                            {
                                isRename = false; 
                                DSS.UtilityLib.FilenameGenerater.GetSequentialName(out dstPath, dstPath);
                            }
                            else if (((CommonGUILib.PromptFileRenameOverwite)promptForm).SelectedAction
                                                == CommonGUILib.PromptFileRenameOverwite.SelectAction.Overwrite)
                            {
                                isRename = true;
                            }
                            else
                            {
                                isSettingDstPath = false;
                            }
                        }
                    }
                }

                // The result starts as SUCCEED, so a skipped clash, where the user chose neither
                // option, keeps SUCCEED; the success branch below also requires that a copy was made.
                ResultCode result = ResultCode.SUCCEED;
                if (isSettingDstPath)
                {
                    // A failed free-space check clears isSettingDstPath, so no copy runs and the
                    // failing code falls through to the error branch.
                    result = this.CheckFreeSpace(srcPath, dstPath);
                    if (result != ResultCode.SUCCEED)
                    {
                        isSettingDstPath = false;
                    }
                }

                if (isSettingDstPath)
                {
                    result = FileCopyWithProgress.Copy(dstPath, srcPath, this.UploadProgress);
                    DSS.FileOperationLib.DiskVolumeFlush.FileOperationDiskVolumeFlush.Exec(dstPath[0]);
                }

                // Both conditions are needed, because a skipped clash leaves result at SUCCEED
                // without any copy having been made.
                if (result == ResultCode.SUCCEED && isSettingDstPath)
                {
                    DictationLib.WorkItemProperties newProp = new DictationLib.WorkItemProperties(source);
                    newProp.FolderPath = Path.GetDirectoryName(dstPath);
                    newProp.FileName = Path.GetFileName(dstPath);
                    if (destFolder != null)
                    {
                        lock (destFolder.workItemSync)
                        {
                            if (isRename)
                            {
                                DictationLib.WorkItemProperties existWorkItem
                                    = FileOperationProcessor.GetWorkItemPropertiesFromCache(destFolder, dstPath);
                                destFolder.DeleteItem(existWorkItem, FolderLib.Folder.EventType.Innner);
                            }
                            destFolder.AddItem(newProp, FolderLib.Folder.EventType.Innner);
                        }
                    }
                    // A move deletes the source file directly, and only after a successful copy.
                    if (uploadParam.Effect == CopyEffect.EFFECT_MOVE)
                    {
                        File.Delete(srcPath);
                    }
                }
                else if (result != ResultCode.SUCCEED && result != ResultCode.RESERVE_BUILD_DATA)
                {
                    // Errors are recorded with the properties built from the file and an empty
                    // folder name.
                    if (errorItems == null)
                    {
                        errorItems = new List<ERROR_WORKITEM>();
                    }

                    ERROR_WORKITEM item;
                    item.code = result;
                    item.item = source;
                    item.strFolderName = "";
                    errorItems.Add(item);
                }
                Logging.FailedError(result, className, "ThreadFunc",
                    result.ToString());
            }
        }

        /// <summary>
        /// 空き容量をチェックする
        /// </summary>
        private ResultCode CheckFreeSpace(string srcPath, string dstPath)
        {
            // An empty or null path returns INVALID_PARAMERTER before touching the file system.
            if (string.IsNullOrEmpty(srcPath) || string.IsNullOrEmpty(dstPath))
            {
                return ResultCode.INVALID_PARAMERTER;
            }

            // PROCESS_FAILED remains the result when an exception is thrown or when the free-space
            // query returns false.
            ResultCode result = ResultCode.PROCESS_FAILED;
            try
            {
                FileInfo srcFileInfo = new FileInfo(srcPath);
                if (srcFileInfo.Exists)
                {
                    //上書き前のファイル容量を考慮して空き容量計算
                    FileInfo dstFileInfo = new FileInfo(dstPath);
                    long copySize = srcFileInfo.Length;
                    // An existing destination is counted as space to be freed, since it is
                    // overwritten; for example a 10 MB source over a 4 MB file needs 6 MB free.
                    long beforeOverWriteFileSize = dstFileInfo.Exists ? dstFileInfo.Length : 0;

                    // When the source is no larger than the file it replaces, SUCCEED is returned
                    // without asking the disk.
                    if (copySize > beforeOverWriteFileSize)
                    {
                        UInt64 freeBytes;
                        UInt64 totalNumberOfBytes; // Unused.
                        UInt64 totalNumberOfFreeBytes; // Unused.
                        // The free bytes available are read for the destination's directory; the
                        // two totals are not used.
                        if (UtilityLib.Win32.GetDiskFreeSpaceEx(dstFileInfo.DirectoryName, out freeBytes, out totalNumberOfBytes, out totalNumberOfFreeBytes))
                        {
                            // Example: 5 MB free against a 6 MB shortfall gives
                            // CANNOT_UPLOAD__FREE_AREA.
                            if ((long)freeBytes >= copySize - beforeOverWriteFileSize)
                            {
                                result = ResultCode.SUCCEED;
                            }
                            else
                            {
                                result = ResultCode.CANNOT_UPLOAD__FREE_AREA;
                            }
                        }
                    }
                    else
                    {
                        result = ResultCode.SUCCEED;
                    }
                }
                else
                {
                    // 転送元ファイルが存在していません
                    result = ResultCode.CANNOT_UPLOAD__SRC_IS_NOT_EXIST;
                }
            }
            catch (Exception exp)
            {
                // Exceptions from file access or the disk query are logged, and the method returns
                // PROCESS_FAILED.
                Logging.Error(className, "CheckFreeSpace", string.Empty, exp);
            }

            return result;
        }

        /// <summary>
        /// 音声ファイルコピー時の進捗状況を更新するコールバックです
        /// </summary>
        private bool UploadProgress(long copySize, long totalSize)
        {
            long progresCurrentWork = System.Threading.Interlocked.Read(ref this.progresCurrent);
            // Integer percentage of the bytes copied; for example 512 of 2048 bytes gives 25.
            long newPercentage = (copySize * 100) / totalSize;

            // Shared state is updated and a notification sent only when the whole percentage
            // changes, not on every callback.
            if(progresCurrentWork != newPercentage)
            {
                System.Threading.Interlocked.Exchange(ref this.remainSize, totalSize - copySize);
                System.Threading.Interlocked.Exchange(ref this.progresCurrent, newPercentage);
                this.UpdateProgressNotify();
            }

            // Returns true when an abort or cancel has been requested, and false otherwise; this
            // is the value handed back to FileCopyWithProgress.Copy.
            if (this.IsAborted() || this.IsCanceled())
            {
                return true;
            }
            return false;
        }
    }
}
