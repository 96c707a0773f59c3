/*
 * Builds WorkItemProperties records for dictation files and handles device-side folder work for
 * FileOperationProcessor. The three MakeNewDictationProperty overloads chain down to one worker.
 * That worker opens the file's DSS header with exceptions switched off, filters by header-error
 * mode and license ID, and copies header fields or falls back to file-system data. It can then
 * write a DictationXML management file. MakeNewDictationProperty_DeviceVpn and
 * MakeNewDictationPropertyWithoutIndex follow the same pattern for paths reached through
 * ClientDeviceFile and for files whose index marks and verbal comments are not read.
 * GetDeviceFolderItemsList_VPN scans a folder and feeds matching files to the VPN builders.
 * DeviceFlush reduces a folder or work item to a drive root and flushes it, and
 * GetDeviceFolderReference builds a device FolderReference from cached device info.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using System.Reflection;

using DSS;
using DSS.CFAWrapperLib;
using DSS.DictationLib;
using DSS.DictationXMLLib;
using DSS.FileOperationLib.Log;
using DSS.FileOperationLib.DiskVolumeFlush;
using DSS.FolderLib;
using DSS.DeviceOperation;
using OptionManagement;


namespace DSS.FileOperationLib
{
    /// <summary>
    /// ファイル操作依頼処理のプロセスを実行する機能
    /// </summary>
    internal partial class FileOperationProcessor
    {
        /// <summary>
        /// VPN経由でデバイスフォルダ内のファイルリストを取得する
        /// </summary>
        /// <param name="folderPath">対象フォルダのパス</param>
        /// <param name="itemList">作成されたDictationProperty</param>
        /// <param name="indexmark">true: IndexMark有り, false: IndexMark無し(1行10秒)</param>
        /// <returns></returns>
        static bool GetDeviceFolderItemsList_VPN(string folderPath, out List<WorkItemProperties> itemList, bool indexmark)
        {
            // itemList is created before any check, so callers get an empty, non-null list on
            // every false return as well as on success.
            itemList = new List<WorkItemProperties>();

            // A null or empty path fails at once with ERROR_PARAMETER logged; nothing on the
            // device is queried.
            if (String.IsNullOrEmpty(folderPath))
            {
                Logging.Error(CLASSNAME, "GetDeviceFolderItemsList_VPN", ResultCode.ERROR_PARAMETER.ToString());
                return false;
            }

            // Existence is checked through ClientDeviceDirectory, which is also used to list the
            // files below, rather than through System.IO.
            if (ClientDeviceDirectory.Exists(folderPath) == false)
            {
                Logging.Error(CLASSNAME, "GetDeviceFolderItemsList_VPN", ResultCode.ERROR_EXECUTE_DEVICE_NOT_EXIST_DIRECTORY.ToString());
                return false;
            }

            UsrOtherSettings otherSettings = null;
            // The settings come from the option manager reached through the FileOperation
            // singleton; only strAdditionalFormat is used from them here.
            FileOperation.Instance.Processor.MyOptionmanager.GetUsrOtherSettings(out otherSettings);
            // Without settings the accepted formats cannot be known, so the scan stops with false
            // and an empty list.
            if (otherSettings == null)
            {
                Logging.Error(CLASSNAME, "GetDeviceFolderItemsList_VPN", "GetUsrOtherSettings");
                return false;
            }

            //取り込むべきファイル形式が指定されているかを確認
            ArrayList dictations;
            // Builds the list of accepted extensions from the additional-format setting; every
            // file whose extension is not in this list is ignored.
            GetSupportDictationExt(otherSettings.strAdditionalFormat, out dictations);

            // Each entry is a path string, which is passed straight to the VPN builders, since
            // FileInfo is not used for these files.
            string[] files = ClientDeviceDirectory.GetFiles(folderPath);
            foreach (string file in files)
            {
                // The extension is upper-cased with its leading dot, so "memo.dss" is tested as
                // ".DSS"; list entries must be in that form to match.
                if (dictations.Contains(Path.GetExtension(file).ToUpper()))
                {
                    WorkItemProperties workItem = null;
                    bool made = false;

                    // indexmark picks the builder: with index marks the header is read in full by
                    // MakeNewDictationProperty_DeviceVpn, without them the file goes to the
                    // no-index VPN builder.
                    if (indexmark)
                    {
                        // The third argument true is the isHeaderError mode, so this builder drops
                        // files with no header control and DSS files that are unencrypted or
                        // report zero channels.
                        made = MakeNewDictationProperty_DeviceVpn(file, out workItem, true);
                    }
                    else
                    {
                        made = MakeNewDictationPropertyWithoutIndex_DeviceVpn(file, out workItem, true);
                    }

                    // A file that fails to build or yields no work item is skipped without logging
                    // here, and the scan carries on with the next file.
                    if (made && workItem != null)
                    {
                        itemList.Add(workItem);
                    }
                }
            }

            // true only means the folder was readable and settings were found; the list can be
            // empty when no file matched or every build failed.
            return true;
        }

        /// <summary>
        /// 指定フォルダーが配置されているドライブのデバイスに対してディスクフラッシュを行う
        /// </summary>
        /// <param name="targetFolder">フォルダー</param>
        /// <returns>結果コード</returns>
        internal ResultCode DeviceFlush(FolderReference targetFolder)
        {
            // With a null folder, TargetPath or PathIs this default is returned and nothing is
            // flushed.
            ResultCode resultCode = ResultCode.SUCCESS;

            if (targetFolder != null && targetFolder.TargetPath != null && targetFolder.TargetPath.PathIs != null)
            {
                // Reduces the folder path to its drive root and hands it to the string overload,
                // which decides whether a flush happens.
                resultCode = DeviceFlush(Path2.GetDrivePath(targetFolder.TargetPath.PathIs));
            }

            return resultCode;
        }

        /// <summary>
        /// 指定データが配置されているドライブのデバイスに対してディスクフラッシュを行う
        /// </summary>
        /// <param name="workItem">データ</param>
        /// <returns>結果コード</returns>
        internal ResultCode DeviceFlush(WorkItemProperties workItem)
        {
            // A null work item or FolderPath returns SUCCESS without flushing.
            ResultCode resultCode = ResultCode.SUCCESS;

            if (workItem != null && workItem.FolderPath != null)
            {
                // Same reduction as the folder overload, using the folder that holds the work
                // item's file.
                resultCode = DeviceFlush(Path2.GetDrivePath(workItem.FolderPath));
            }

            return resultCode;
        }

        /// <summary>
        /// 指定ドライブのデバイスに対してディスクフラッシュを行う
        /// </summary>
        /// <param name="pathRoot">ドライブルート文字列（ex. "F:"）</param>
        /// <returns>結果コード</returns>
        internal ResultCode DeviceFlush(string pathRoot)
        {
            ResultCode resultCode = ResultCode.SUCCESS;

            // Only non-empty roots that IsDeviceFolder accepts are flushed; any other root returns
            // SUCCESS without action.
            if (pathRoot != null && pathRoot.Length > 0 && IsDeviceFolder(pathRoot))
            {
                // Only the first character is examined: "F:" goes on to the flush, while
                // "\\server\share" is skipped and still returns SUCCESS.
                if (pathRoot.Substring(0, 1) != "\\") //パスの先頭が'\\'の場合はネットワークフォルダを表す
                {
                    // The drive letter alone is passed, so "F:" flushes drive 'F'; any non-zero
                    // return is reported as ERROR_IF_GET_OS_SUPPORT_FIREWARE.
                    if (FileOperationDiskVolumeFlush.Exec(pathRoot[0]) != 0)
                    {
                        resultCode = ResultCode.ERROR_IF_GET_OS_SUPPORT_FIREWARE;
                    }
                }
            }

            return resultCode;
        }

        /// <summary>
        /// デバイスフォルダ環境のフォルダ参照を取得する
        /// </summary>
        /// <param name="deviceFolderRef">フォルダー参照</param>
        /// <param name="targetFolder">既存フォルダー参照的</param>
        /// <returns>結果コード</returns>
        internal ResultCode GetDeviceFolderReference(out FolderReference deviceFolderRef, Folder targetFolder)
        {
            // deviceFolderRef is null on every error return and after a failed storage read below.
            deviceFolderRef = null;

            if (targetFolder == null)
            {
                return ResultCode.ERROR_PARAMETER;
            }

            // myDeviceInfo holds the devices known to this processor; with none cached no device
            // reference can be built.
            if (myDeviceInfo == null || myDeviceInfo.Count == 0)
            {
                return ResultCode.ERROR_NO_DEVICE_INFORMATION;
            }

            // ターゲットフォルダがデバイス上のパスかをチェック
            FileOperationDeviceInfo info = GetDeviceInfoFromDrive(Path2.GetDrivePath(targetFolder.TargetPath));
            // A drive that matches no cached device means the target folder is not on a known
            // device.
            if (info == null)
            {
                return ResultCode.ERROR_NO_DEVICE_INFORMATION;
            }

            // The switch maps folder type to a zero-based slot, FolderA to 0 through FolderG to 6;
            // any other type is rejected before the folder ID is looked up.
            uint folder = 0;
            switch (targetFolder.MyFolderType)
            {
                case FolderType.FolderA:
                    folder = 0;
                    break;
                case FolderType.FolderB:
                    folder = 1;
                    break;
                case FolderType.FolderC:
                    folder = 2;
                    break;
                case FolderType.FolderD:
                    folder = 3;
                    break;
                case FolderType.FolderE:
                    folder = 4;
                    break;
                case FolderType.FolderF:
                    folder = 5;
                    break;
                case FolderType.FolderG:
                    folder = 6;
                    break;
                default:
                    return ResultCode.ERROR_NOT_CURRENT_FORMAT_TYPE;
            }

            // A folder ID of 0 is treated as not found and ends the method with
            // ERROR_NO_DEVICE_INFORMATION.
            int folderId = GetFolderID(targetFolder.TargetPath);
            if (folderId == 0)
            {
                return ResultCode.ERROR_NO_DEVICE_INFORMATION;
            }

            // フォルダーIDが取れたのでフォルダ参照を作成する
            deviceFolderRef = new FolderReference(targetFolder.TargetPath, targetFolder.MyFolderType, folderId, true);

            if (deviceFolderRef != null)
            { 
                // 現在のDSSデバイスからデバイスフォルダのセキュリティなどの情報を解析する

                if (info.devicePropertyInfo == null && info.workTypeList == null)
                {
                    // デバイス情報がだれも持っていないので、非同期コマンド監視処理中（デバイスファイルがふられているなど）ではないとして
                    // クリティカルセクションに入って解析する
                    Device device = GetDeviceFromDrive(Path2.GetDrivePath(targetFolder.TargetPath));
                    // The critical section is taken on the device's storage object; if IsEnable
                    // reports false the read is skipped and deviceFolderRef keeps only what its
                    // constructor set.
                    using (AutoCriticalSection cs = new AutoCriticalSection(device, DeviceObjectKind.STORAGE))
                    {
                        if (cs.IsEnable())
                        {
                            // This overload takes the one-based slot 1 + folder, so FolderC (2)
                            // reads slot 3; a failed read sets deviceFolderRef to null.
                            if (SetFolderInfoFromFolderProperty(device.storageDev, 1 + folder, ref deviceFolderRef) == false)
                            {
                                deviceFolderRef = null;
                            }
                        }
                    }
                }
                else
                {
                    // The cached-data overload gets the zero-based folder value directly, unlike
                    // the storage overload above, and its return value is not checked.
                    SetFolderInfoFromFolderProperty(info.devicePropertyInfo, info.workTypeList, info.oldDevicePropertyInfo, folder, ref deviceFolderRef);
                }

                // Runs on both paths, including after the storage read has set the reference to
                // null.
                SetFolderGeneralData(deviceFolderRef, false);
            }
            
            // SUCCESS is returned even when the storage read cleared deviceFolderRef, so callers
            // must test the out value for null as well as the code.
            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// 指定したDSSデバイスより、WCSデータを取り込む
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <param name="wdSettings">無線設定</param>
        /// <param name="showComplete">完了時にメッセージボックス表示するか</param>
        /// <returns>結果コード</returns>
        ResultCode ExecuteWCSDownloadFromDevice(Device device, AdvancedWirelessDownloadEx wdSettings, bool showComplete)
        {
            // The WCSDownload command and the current time are handed to WCSDownloadItems, whose
            // result code becomes this method's result.
            ResultCode resultCode = WCSDownloadItems(AsyncCommand.WCSDownload, device, wdSettings, DateTime.Now);

            // The code is handed to Logging.FailedError whatever its value and then returned
            // unchanged.
            Logging.FailedError(resultCode, CLASSNAME, "ExecuteWCSDownloadFromDevice", resultCode.ToString());

            return resultCode;
        }

        /// <summary>
        /// 新規ディクテーションプロパティ作成処理デフォルト
        /// </summary>
        /// <param name="fileInfo">対象ファイル情報</param>
        /// <param name="workItem">作成されたW/Iデータ</param>
        /// <param name="outputManageFile">管理ファイルを出力するか</param>
        /// <returns>成否</returns>
        internal static bool MakeNewDictationProperty(FileInfo fileInfo, out WorkItemProperties workItem, bool outputManageFile)
        {
            // Fills in isHeaderError false and isUpdateDownloadDate false; the next overload then
            // adds the MinozaOnly license check.
            return MakeNewDictationProperty(fileInfo, out workItem, outputManageFile, false, false);
        }

        /// <summary>
        /// 新規ディクテーションプロパティ作成処理
        /// </summary>
        /// <param name="fileInfo">対象ファイル情報</param>
        /// <param name="workItem">作成されたW/Iデータ</param>
        /// <param name="outputManageFile">管理ファイルを出力するか</param>
        /// <param name="isHeaderError">ヘッダエラーファイルか</param>
        /// <param name="isUpdateDownloadDate">取り込み日時を更新するか</param>
        /// <returns>成否</returns>
        internal static bool MakeNewDictationProperty(FileInfo fileInfo, out WorkItemProperties workItem, bool outputManageFile, bool isHeaderError, bool isUpdateDownloadDate = false)
        {
            // The license check defaults to MinozaOnly.
            return MakeNewDictationProperty(fileInfo, out workItem, outputManageFile, isHeaderError, DSSLicenseIDCheck.MinozaOnly, isUpdateDownloadDate);
        }

        /// <summary>
        /// 新規ディクテーションプロパティ作成処理
        /// </summary>
        /// <param name="fileInfo">対象ファイル情報</param>
        /// <param name="workItem">作成されたW/Iデータ</param>
        /// <param name="outputManageFile">管理ファイルを出力するか</param>
        /// <param name="isHeaderError">ヘッダエラーファイルか</param>
        /// <param name="licenseIDCheck">ライセンスIDチェックモード</param>
        /// <param name="isUpdateDownloadDate">取り込み日時を更新するか</param>
        /// <returns>成否</returns>
        internal static bool MakeNewDictationProperty(FileInfo fileInfo, out WorkItemProperties workItem,
                                                        bool outputManageFile, bool isHeaderError, DSSLicenseIDCheck licenseIDCheck, bool isUpdateDownloadDate = false)
        {
            // Captured once so every log entry below names this overload.
            MethodBase methodName = MethodInfo.GetCurrentMethod();
            workItem = null;

            FileOperation fop = FileOperation.Instance;
            // While an abort of add-dictation-property processing is requested, the processing
            // flag is cleared and no file is read, so each call returns false with workItem null.
            if (fop != null && fop.IsAbortAddDictationProperty == true)
            {
                fop.IsAddDictationpropertyProcessing = false;
                Logging.Info(methodName, "AddDictationpropertyProcessing aborted");
                return false;
            }

            // A null FileInfo fails before the header flag is touched, so no restore is needed on
            // this return.
            if (fileInfo == null)
            {
                Logging.Error(methodName, ResultCode.ERROR_PARAMETER.ToString());
                return false;
            }

            // A file that has vanished is logged with its full path and rejected.
            if (fileInfo.Exists == false)
            {
                Logging.Error(methodName, Logging.ResArgs(ResultCode.ERROR_EXECUTE_CANT_ACCESS_FILE, fileInfo.FullName));
                return false;
            }

            bool result = false;

            // Header reads are switched to report failures instead of throwing. The previous
            // setting is kept in btmp and put back before the method returns.
            bool btmp = DSS.DssFormat.DssHeaderControl.EnableThrowException;

            // Set before GetHeaderControl so a bad header yields null or error codes instead of
            // throwing; the outer finally restores the saved value on every exit.
            DSS.DssFormat.DssHeaderControl.EnableThrowException = false;
            DSS.DssFormat.DssHeaderInfo header = default(DSS.DssFormat.DssHeaderInfo);
            try
            {
            // cnt can be null for an unreadable header; the code below handles both cases, and the
            // using disposes cnt on every return inside it.
            using (DSS.DssFormat.DssHeaderControl cnt = DSS.DssFormat.DssHeaderControl.GetHeaderControl(fileInfo.FullName, false))
            {
                // In header-error mode only files with a header control are kept, and DSS files
                // must also be encrypted with a nonzero channel count; other formats pass this
                // filter.
                if (isHeaderError == true)
                {
                    if (cnt == null)
                    {
                        return false;
                    }

                    if (cnt.FileFormat == DSS.DssFormat.DssFileFormat.DSS)
                    {
                        if ((cnt.EncryptionStatus == DSS.DssFormat.DssEncryptStatus.UNENCRYPTED) || (cnt.QualityDetail.Channels == 0))
                        {
                            return false;
                        }
                    }
                }

                // The license ID is checked only for RES and AWS files. None skips the check, and
                // MinozaOnly rejects any other license ID.
                if (licenseIDCheck != DSSLicenseIDCheck.None && cnt != null)
                {
                    // Files of other formats, including DSS, pass the license check whatever their
                    // license ID.
                    if (cnt.FileFormat == DSS.DssFormat.DssFileFormat.RES || cnt.FileFormat == DSS.DssFormat.DssFileFormat.AWS)
                    {
                        if (licenseIDCheck == DSSLicenseIDCheck.MinozaOnly)
                        {
                            if (cnt.LicenseID != DSS.DssFormat.DssLicenseID.MINOZA)
                            {
                                return false;
                            }
                        }
                    }
                }
            
                // The work item is created only after the filters pass, so a false return from
                // them leaves workItem null.
                workItem = new WorkItemProperties(WorkItemKind.Dictation);

                // Starts an empty option-item queue with capacity 10; GetOptionItemData below adds
                // the header's items to it.
                workItem.OptionItemData = new System.Collections.Generic.Queue<DSS.DssFormat.DssOptionItem>(10);

                if (cnt != null)
                {
                    workItem.FileFormat = cnt.FileFormat;
                    // For an encrypted DSS file the stored format is taken from the file name
                    // instead of the header.
                    if (workItem.FileFormat == DSS.DssFormat.DssFileFormat.DSS && cnt.EncryptionStatus == DSS.DssFormat.DssEncryptStatus.ENCRYPTED)
                    {
                        workItem.FileFormat = FileOperationUtilities.GetEncryptedFileFormatFromPath(fileInfo.Name);
                    }
                }
                else
                {
                    // With no header control the item is still built, as DSS, with none of the
                    // header-derived fields set.
                    workItem.FileFormat = DSS.DssFormat.DssFileFormat.DSS;
                }

                // Exceptions from here on are caught and logged and make the method return false;
                // anything thrown earlier, such as by the format lookup, leaves the method after
                // the finally restores the flag.
                try
                {
                    if (cnt != null)
                    {
                        // The header path needs both a header and a zero return from
                        // GetHeaderInfo; otherwise the fields are derived from file-system data.
                        if (cnt.HasHeader == true && 0 == cnt.GetHeaderInfo(out header))
                        {
                            DictationProcess process;
                            DictationStatus status;

                            // The management-file flag also selects which conversion turns the
                            // header's process and status words into DictationProcess and
                            // DictationStatus.
                            if (outputManageFile == true)
                            {
                                FileOperationUtilities.ConvertDictationProcessStatus(header.ProcessWord, header.StatusWord, out process, out status);
                            }
                            else
                            {
                                FileOperationUtilities.ConvertDictationProcessStatusWithoutManagefile(header.ProcessWord, header.StatusWord, out process, out status);
                            }

                            workItem.AuthorID = header.AuthorID;
                            workItem.CompletedDate = header.RecEndDateTime;

                            workItem.CreatedDate = header.RecStartDateTime;
                            workItem.DictationProcess = process;
                            workItem.DictationStatus = status;

                            // IndexMark is assigned only when the header holds at least one mark.
                            if (header.IndexMarks != null && header.IndexMarks.Length > 0)
                            {
                                workItem.IndexMark = new List<int>((IEnumerable<int>)header.IndexMarks);
                            }
                            workItem.IsLocked = (header.AttributeFlag == DSS.DssFormat.DssAttributeFlag.LOCK);
                            workItem.LicenseID = header.LicenseID;
                            workItem.ObjectWord = header.ObjectWord;
                            workItem.PriorityLevel = header.PriorityLevel;
                            workItem.TypistID = header.TypistID;
                            workItem.JobNumber = header.JobNumber;
                        }
                        else
                        {
                            // RecTimeLength is taken as milliseconds: 90000 gives a CompletedDate
                            // 1 minute 30 seconds after the file's last write time.
                            TimeSpan recTimeLength = new TimeSpan(0, 0, 0, 0, cnt.RecTimeLength);
                            workItem.CreatedDate = fileInfo.LastWriteTime;
                            workItem.CompletedDate = workItem.CreatedDate + recTimeLength;

                            workItem.DictationProcess = DictationProcess.NoProcess;
                            workItem.DictationStatus = DictationStatus.NoStatus;
                            workItem.IsLocked = (fileInfo.IsReadOnly == true);
                            // Items without a usable header always get priority level 7, whatever
                            // the file holds.
                            workItem.PriorityLevel = 7;
                        }

                        // Recording time and encryption state come from the header control on both
                        // paths above.
                        workItem.RecordingTime = cnt.RecTimeLength;
                        workItem.IsEncrypted = (cnt.EncryptionStatus == DSS.DssFormat.DssEncryptStatus.ENCRYPTED);

                        try
                        {
                            // Writes the lock state back as the file's read-only attribute so the
                            // two agree; a failure is logged at debug level and does not stop the
                            // build.
                            fileInfo.IsReadOnly = workItem.IsLocked;
                        }
                        catch (Exception e)
                        {
                            Logging.Debug(methodName, string.Empty, e);
                        }

                        workItem.Notes = cnt.Notes;
                        workItem.PlaybackPosition = cnt.PlaybackPosition;
                        workItem.PriorityStatus = cnt.PriorityStatus;
                        workItem.QualityDetail = cnt.QualityDetail;

                        // Copies the header's option items into the work item's OptionItemData
                        // queue created above.
                        FileOperationUtilities.GetOptionItemData(cnt.OptionItems, workItem);

                        workItem.WorkTypeID = cnt.WorkTypeID;

                        DSS.DssFormat.DssHeaderVerbalComments comments = cnt.VerbalComments;
                        // Verbal comments are copied into a new list, so the work item does not
                        // hold the header control's collection after cnt is disposed.
                        workItem.VerbalComment = new System.Collections.Generic.List<DSS.DssFormat.DssVerbalComment>((IEnumerable<DSS.DssFormat.DssVerbalComment>)comments.Items);
                        
                        if (cnt.AutoVoiceRecognition == DSS.DssFormat.DssAutoVoiceRecognition.ENABLED)
                        {
                            workItem.EnablesAutoVoiceRecognition = true;
                        }
                        else
                        {
                            workItem.EnablesAutoVoiceRecognition = false;
                        }                               
                    }

                    // HeaderControlから取得できない情報
                    workItem.Author = new UserInfo(Environment.MachineName, Environment.UserName);

                    workItem.BackupDate = DateTime.MinValue;
                    workItem.DeletedDate = DateTime.MinValue;

                    if (isUpdateDownloadDate == true)
                    {
                        // 新規に音声取りこみが行われたため、現在時刻をセットする
                        workItem.DownloadDate = DateTime.Now;
                    }
                    else
                    {
                        // DssMoveFileControl.GetUniqueName()内ではCreationTime（ファイルの作成日時）を
                        // Updateに取込日時としていた。
                        //　取り込み時の日時が欲しいので、Recordデータとして記録された作成日時から取るように修正する。
                        workItem.DownloadDate = fileInfo.CreationTime;
                    }

                    // LastMovedDate is always the build time, even when DownloadDate keeps the
                    // file's creation time.
                    workItem.LastMovedDate = DateTime.Now;
                    workItem.EditHistory = null;
                    workItem.FileName = fileInfo.Name;
                    workItem.FileSize = fileInfo.Length;
                    // The folder path is everything before the last separator (a backslash on Windows), so "F:\A\x.dss"
                    // gives "F:\A".
                    workItem.FolderPath = fileInfo.FullName.Substring(0, fileInfo.FullName.LastIndexOf(Path.DirectorySeparatorChar));
                    // Each build gets a fresh GUID, so building the same file twice yields two
                    // distinct identities.
                    workItem.GUID = Guid.NewGuid();
                    workItem.InstructionCommentName = "";
                    workItem.LastSentInfo = null;
                    workItem.LinkFilePath = "";
                    workItem.VRWorkDoc = "";
                    workItem.OriginalLocation = "";
                    workItem.ReceiveInfo = null;
                    workItem.TranscriptionCompletedDate = DateTime.MinValue;
                    workItem.Transcriptionist = null;
                    workItem.TranscriptionStartedDate = DateTime.MinValue;
                    workItem.TranscriptionDuration = 0;
                    // VoiceRecognition is derived before NA is normalized below, so it reflects
                    // the converted process value.
                    workItem.VoiceRecognition = (workItem.DictationProcess == DictationProcess.VoiceRecognition);
                    workItem.RecognitionDone = false;
                    workItem.IsAdaptationData = false;

                    // An NA in either field resets both, e.g. process VoiceRecognition with status
                    // NA becomes NoProcess with NoStatus while VoiceRecognition above stays true.
                    if ((workItem.DictationProcess == DictationProcess.NA) ||
                        (workItem.DictationStatus == DictationStatus.NA))
                    {
                        workItem.DictationProcess = DictationProcess.NoProcess;
                        workItem.DictationStatus = DictationStatus.NoStatus;
                    }

                    // 現在のFolderModel.TargetPathがネットワークフォルダであるか、を与える
                    if (Folder.IsNetworkFolder(workItem.FolderPath))
                    {
                        // Location is changed only for network folders; otherwise it keeps the
                        // value the constructor set.
                        workItem.Location = LocationStatus.NetworkFolder;
                    }

                    // result is set and the flag restored before the management file is written,
                    // so an exception from DictationXML is logged below but the method still
                    // returns true.
                    result = true;
                    DSS.DssFormat.DssHeaderControl.EnableThrowException = btmp;

                    if (outputManageFile == true)
                    {
                        // The management file is tied to the dictation's full path and written
                        // between Lock and Unlock.
                        DictationXML dicXml = new DictationXML(fileInfo.FullName, workItem.ObjectKind);
                        dicXml.Lock();
                        dicXml.SaveAll(workItem);
                        dicXml.Unlock();
                    }

                }
                catch (Exception e)
                {
                    Logging.Error(methodName, string.Empty, e);
                }

                // false here means the inner catch fired; the built workItem is still passed out
                // in that case.
                return result;
            }
            }
            finally
            {
                // Runs on every exit, including the early returns inside the using, so the shared
                // flag is always put back before this method returns.
                DSS.DssFormat.DssHeaderControl.EnableThrowException = btmp;
            }
        }

        /// <summary>
        /// 新規ディクテーションプロパティ作成処理(デバイスVPN用)
        /// 
        /// HeaderControlクラス関数が使用できないため、DictationPropertyの作成処理を流用し
        /// 引数のパラメータを変更して作成する。
        /// </summary>
        /// <param name="file">対象ファイル情報</param>
        /// <param name="workItem">作成されたW/Iデータ</param>
        /// <param name="isHeaderError">ヘッダエラーファイルか</param>
        /// <param name="isUpdateDownloadDate">取り込み日時を更新するか</param>
        /// <returns>成否</returns>
        internal static bool MakeNewDictationProperty_DeviceVpn(string file, out WorkItemProperties workItem, bool isHeaderError, bool isUpdateDownloadDate = false)
        {
            // workItem is null on every false return before the header is opened.
            workItem = null;

            if (String.IsNullOrEmpty(file))
            {
                Logging.Error(CLASSNAME, "MakeNewDictationProperty_DeviceVpn", ResultCode.ERROR_PARAMETER.ToString());
                return false;
            }

            // Every file-system query in this method goes through ClientDeviceFile with the path
            // string, not through FileInfo.
            if (ClientDeviceFile.Exists(file) == false)
            {
                Logging.Error(CLASSNAME, "MakeNewDictationProperty_DeviceVpn", Logging.ResArgs(ResultCode.ERROR_EXECUTE_CANT_ACCESS_FILE, file));
                return false;
            }

            // Timestamps, attributes and length are read once up front; any failure ends the
            // method with false before the header is opened.
            DateTime lastWriteTime = new DateTime();
            DateTime creationTime = new DateTime();
            FileAttributes fileAttributes = FileAttributes.Normal;
            long length = 0;
            try
            {
                lastWriteTime = ClientDeviceFile.GetLastWriteTime(file);
                // creationTime later becomes DownloadDate: the current time when
                // isUpdateDownloadDate is set, otherwise the file's creation time.
                if (isUpdateDownloadDate == true)
                {
                    creationTime = DateTime.Now;
                }
                else
                {
                    // DssMoveFileControl.GetUniqueName()内ではCreationTime（ファイルの作成日時）を
                    // Updateに取込日時としていた。
                    //　取り込み時の日時が欲しいので、Recordデータとして記録された作成日時から取るように修正する。
                    creationTime = ClientDeviceFile.GetCreationTime(file);
                }
                // The attributes read here feed both the lock fallback and the attribute
                // comparison further down.
                fileAttributes = ClientDeviceFile.GetAttributes(file);
                length = ClientDeviceFile.Length(file);
            }
            catch (Exception)
            {
                Logging.Error(CLASSNAME, "MakeNewDictationProperty_DeviceVpn", String.Format("ファイル属性の取得に失敗({0}", file));
                return false;
            }


            bool result = false;

            bool btmp = DSS.DssFormat.DssHeaderControl.EnableThrowException;
            DSS.DssFormat.DssHeaderControl.EnableThrowException = false;   // 例外発行無し
            // Cfa.Device外使用不可のため、FileオブジェクトをDssFormatで使えない
            DSS.DssFormat.DssHeaderInfo header = default(DSS.DssFormat.DssHeaderInfo);
            try
            {
            // The header is opened by path with true as the second argument, where the
            // FileInfo-based builders pass false.
            using (DSS.DssFormat.DssHeaderControl cnt = DSS.DssFormat.DssHeaderControl.GetHeaderControl(file, true))
            {
                // Same header-error filter as MakeNewDictationProperty: no control, or an
                // unencrypted or zero-channel DSS file, is rejected.
                if (isHeaderError == true)
                {
                    if (cnt == null)
                    {
                        return false;
                    }

                    if (cnt.FileFormat == DSS.DssFormat.DssFileFormat.DSS)
                    {
                        if ((cnt.EncryptionStatus == DSS.DssFormat.DssEncryptStatus.UNENCRYPTED) || (cnt.QualityDetail.Channels == 0))
                        {
                            return false;
                        }
                    }
                }

                // VPD環境ではLicenseIDチェックは行わない。

                workItem = new WorkItemProperties(WorkItemKind.Dictation);

                // Starts an empty option-item queue with capacity 10 that GetOptionItemData fills
                // later.
                workItem.OptionItemData = new System.Collections.Generic.Queue<DSS.DssFormat.DssOptionItem>(10);

                if (cnt != null)
                {
                    workItem.FileFormat = cnt.FileFormat;
                    if (workItem.FileFormat == DSS.DssFormat.DssFileFormat.DSS && cnt.EncryptionStatus == DSS.DssFormat.DssEncryptStatus.ENCRYPTED)
                    {
                        // Unlike the FileInfo builder, the full path is passed here rather than
                        // only the file name.
                        workItem.FileFormat = FileOperationUtilities.GetEncryptedFileFormatFromPath(file);
                    }
                }
                else
                {
                    workItem.FileFormat = DSS.DssFormat.DssFileFormat.DSS;
                }

                // As in the FileInfo builder, exceptions from here on are logged and give false.
                try
                {
                    if (cnt != null)
                    {
                        // The header path needs a header and a zero return from GetHeaderInfo;
                        // otherwise file data read earlier is used.
                        if (cnt.HasHeader == true && 0 == cnt.GetHeaderInfo(out header))
                        {
                            DictationProcess process;
                            DictationStatus status;

                            // VPD環境では管理ファイルの出力は行わない。
                            FileOperationUtilities.ConvertDictationProcessStatusWithoutManagefile(header.ProcessWord, header.StatusWord, out process, out status);

                            workItem.AuthorID = header.AuthorID;
                            workItem.CompletedDate = header.RecEndDateTime;

                            workItem.CreatedDate = header.RecStartDateTime;
                            workItem.DictationProcess = process;
                            workItem.DictationStatus = status;

                            if (header.IndexMarks != null && header.IndexMarks.Length > 0)
                            {
                                workItem.IndexMark = new List<int>((IEnumerable<int>)header.IndexMarks);
                            }
                            workItem.IsLocked = (header.AttributeFlag == DSS.DssFormat.DssAttributeFlag.LOCK);
                            workItem.LicenseID = header.LicenseID;
                            workItem.ObjectWord = header.ObjectWord;
                            workItem.PriorityLevel = header.PriorityLevel;
                            workItem.TypistID = header.TypistID;
                            workItem.JobNumber = header.JobNumber;
                        }
                        else
                        {
                            // RecTimeLength is taken as milliseconds, so 90000 gives a
                            // CompletedDate 90 seconds after lastWriteTime.
                            TimeSpan recTimeLength = new TimeSpan(0, 0, 0, 0, cnt.RecTimeLength);
                            workItem.CreatedDate = lastWriteTime;
                            workItem.CompletedDate = workItem.CreatedDate + recTimeLength;

                            workItem.DictationProcess = DictationProcess.NoProcess;
                            workItem.DictationStatus = DictationStatus.NoStatus;
                            // Only the ReadOnly flag is tested, so ReadOnly combined with Archive or
                            // any other flag counts as locked too.
                            workItem.IsLocked = (((fileAttributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly) == true);
                            // Items without a usable header get priority level 7, as in the other
                            // builders.
                            workItem.PriorityLevel = 7;
                        }

                        workItem.RecordingTime = cnt.RecTimeLength;
                        workItem.IsEncrypted = (cnt.EncryptionStatus == DSS.DssFormat.DssEncryptStatus.ENCRYPTED);

                        try
                        {
                            // The target is exactly ReadOnly or Normal, so other flags are
                            // dropped: a locked file with ReadOnly and Archive differs from
                            // ReadOnly and is rewritten to ReadOnly alone.
                            FileAttributes currAttrb = FileAttributes.Normal;
                            if (workItem.IsLocked)
                            {
                                currAttrb = FileAttributes.ReadOnly;
                            }

                            // The write is skipped when the attributes already match, e.g. an
                            // unlocked file that is already Normal.
                            if (fileAttributes != currAttrb)
                            {
                                ClientDeviceFile.SetAttributes(file, currAttrb);
                            }
                        }
                        catch (Exception)
                        {
                            // A failed attribute write is logged as an error and the build
                            // continues.
                            Logging.Error(CLASSNAME, "MakeNewDictationProperty_DeviceVpn", String.Format("ファイル属性の設定に失敗({0})", file));
                        }

                        workItem.Notes = cnt.Notes;
                        workItem.PlaybackPosition = cnt.PlaybackPosition;
                        workItem.PriorityStatus = cnt.PriorityStatus;
                        workItem.QualityDetail = cnt.QualityDetail;

                        FileOperationUtilities.GetOptionItemData(cnt.OptionItems, workItem);

                        workItem.WorkTypeID = cnt.WorkTypeID;

                        DSS.DssFormat.DssHeaderVerbalComments comments = cnt.VerbalComments;
                        // Verbal comments are copied into a new list before cnt is disposed.
                        workItem.VerbalComment = new System.Collections.Generic.List<DSS.DssFormat.DssVerbalComment>((IEnumerable<DSS.DssFormat.DssVerbalComment>)comments.Items);

                        if (cnt.AutoVoiceRecognition == DSS.DssFormat.DssAutoVoiceRecognition.ENABLED)
                        {
                            workItem.EnablesAutoVoiceRecognition = true;
                        }
                        else
                        {
                            workItem.EnablesAutoVoiceRecognition = false;
                        }
                    }

                    // HeaderControlから取得できない情報
                    workItem.Author = new UserInfo(Environment.MachineName, Environment.UserName);

                    workItem.BackupDate = DateTime.MinValue;
                    workItem.DeletedDate = DateTime.MinValue;

                    // DssMoveFileControl.GetUniqueName()内ではCreationTime（ファイルの作成日時）を
                    // Updateに取込日時としていた。
                    // ここではDevice内のファイルに対して処理された時刻になるので、取込時刻とみなして良い。
                    workItem.DownloadDate = creationTime;

                    workItem.LastMovedDate = DateTime.Now;
                    workItem.EditHistory = null;
                    workItem.FileName = Path.GetFileName(file);
                    workItem.FileSize = length;
                    // Path.GetDirectoryName is used here instead of the substring of the FileInfo
                    // builders; it also gives "F:\A" for "F:\A\x.dss".
                    workItem.FolderPath = Path.GetDirectoryName(file);
                    // A new GUID per build, so each scan of the same folder produces new
                    // identities.
                    workItem.GUID = Guid.NewGuid();
                    workItem.InstructionCommentName = "";
                    workItem.LastSentInfo = null;
                    workItem.LinkFilePath = "";
                    workItem.VRWorkDoc = "";
                    workItem.OriginalLocation = "";
                    workItem.ReceiveInfo = null;
                    workItem.TranscriptionCompletedDate = DateTime.MinValue;
                    workItem.Transcriptionist = null;
                    workItem.TranscriptionStartedDate = DateTime.MinValue;
                    workItem.TranscriptionDuration = 0;
                    workItem.VoiceRecognition = (workItem.DictationProcess == DictationProcess.VoiceRecognition);

                    // An NA in either field resets both to NoProcess and NoStatus, as in the
                    // FileInfo builder.
                    if ((workItem.DictationProcess == DictationProcess.NA) ||
                        (workItem.DictationStatus == DictationStatus.NA))
                    {
                        workItem.DictationProcess = DictationProcess.NoProcess;
                        workItem.DictationStatus = DictationStatus.NoStatus;
                    }

                    // 現在のFolderModel.TargetPathがネットワークフォルダであるか、を与える
                    if (Folder.IsNetworkFolder(workItem.FolderPath))
                    {
                        // Location changes only for network folders and otherwise keeps its
                        // constructor value.
                        workItem.Location = LocationStatus.NetworkFolder;
                    }

                    // No management file is written here, so setting result and restoring the flag
                    // are the last steps of a successful build.
                    result = true;
                    DSS.DssFormat.DssHeaderControl.EnableThrowException = btmp;
                }
                catch (Exception e)
                {
                    Logging.Error(CLASSNAME, "MakeNewDictationProperty_DeviceVpn", string.Empty, e);
                }

                return result;
            }
            }
            finally
            {
                // Restores the shared flag on every exit, including the early returns in the
                // header-error filter.
                DSS.DssFormat.DssHeaderControl.EnableThrowException = btmp;
            }
        }

        /// <summary>
        /// 新規ディクテーションプロパティ作成処理
        /// </summary>
        /// <param name="fileInfo">対象ファイル情報</param>
        /// <param name="workItem">作成されたW/Iデータ</param>
        /// <param name="outputManageFile">管理ファイルを出力するか</param>
        /// <param name="isHeaderError">ヘッダエラーファイルか</param>
        /// <param name="isUpdateDownloadDate">取り込み日時を更新するか</param>
        /// <returns>成否</returns>
        internal static bool MakeNewDictationPropertyWithoutIndex(FileInfo fileInfo, out WorkItemProperties workItem,
                                                    bool outputManageFile, bool isHeaderError, bool isUpdateDownloadDate = false)
        {
            // Captured once so log entries name this method.
            MethodBase methodName = MethodInfo.GetCurrentMethod();
            workItem = null;

            // This builder has no abort check and no license ID check; it starts with the
            // parameter and existence tests only.
            if (fileInfo == null)
            {
                Logging.Error(methodName, ResultCode.ERROR_PARAMETER.ToString());
                return false;
            }

            if (fileInfo.Exists == false)
            {
                Logging.Error(methodName, Logging.ResArgs(ResultCode.ERROR_EXECUTE_CANT_ACCESS_FILE, fileInfo.FullName));
                return false;
            }

            bool result = false;

            bool btmp = DSS.DssFormat.DssHeaderControl.EnableThrowException;
            // Switched off before the header is opened and restored by the finally below on every
            // exit.
            DSS.DssFormat.DssHeaderControl.EnableThrowException = false;
            try
            {
            using (DSS.DssFormat.DssHeaderControl cnt = DSS.DssFormat.DssHeaderControl.GetHeaderControl(fileInfo.FullName, false))
            {
                if (isHeaderError == true)
                {
                    // In header-error mode this builder keeps only non-null controls whose format
                    // is not DSS, so an encrypted DSS file is rejected here though
                    // MakeNewDictationProperty would keep it.
                    if (cnt == null || cnt.FileFormat == DSS.DssFormat.DssFileFormat.DSS)
                    {
                        return false;
                    }
                }

                // Created only after the filter passes, so a rejected file leaves workItem null.
                workItem = new WorkItemProperties(WorkItemKind.Dictation);

                workItem.OptionItemData = new System.Collections.Generic.Queue<DSS.DssFormat.DssOptionItem>(10);

                // A null control leaves the item built as DSS with no header fields.
                if (cnt != null)
                {
                    workItem.FileFormat = cnt.FileFormat;
                    // For encrypted DSS the format is taken from the file name, matching the full
                    // builder.
                    if (workItem.FileFormat == DSS.DssFormat.DssFileFormat.DSS)
                    {
                        if (cnt.EncryptionStatus == DSS.DssFormat.DssEncryptStatus.ENCRYPTED)
                        {
                            workItem.FileFormat = FileOperationUtilities.GetEncryptedFileFormatFromPath(fileInfo.Name);
                        }
                    }

                }
                else
                {
                    workItem.FileFormat = DSS.DssFormat.DssFileFormat.DSS;
                }

                try
                {
                    if (cnt != null)
                    {
                        // Only HasHeader is required; the fields are read straight from the header
                        // control rather than through GetHeaderInfo, so no zero-result test
                        // applies.
                        if (cnt.HasHeader == true)
                        {
                            DictationProcess process;
                            DictationStatus status;

                            // The management-file flag picks the process and status conversion, as
                            // in the full builder.
                            if (outputManageFile == true)
                            {
                                FileOperationUtilities.ConvertDictationProcessStatus(cnt.ProcessWord, cnt.StatusWord, out process, out status);
                            }
                            else
                            {
                                FileOperationUtilities.ConvertDictationProcessStatusWithoutManagefile(cnt.ProcessWord, cnt.StatusWord, out process, out status);
                            }

                            workItem.AuthorID = cnt.AuthorID;
                            workItem.CompletedDate = cnt.RecEndDateTime;
                            workItem.CreatedDate = cnt.RecStartDateTime;
                            workItem.DictationProcess = process;
                            workItem.DictationStatus = status;
                            workItem.IsLocked = (cnt.AttributeFlag == DSS.DssFormat.DssAttributeFlag.LOCK);
                            workItem.LicenseID = cnt.LicenseID;
                            workItem.ObjectWord = cnt.ObjectWord;
                            workItem.PriorityLevel = cnt.PriorityLevel;
                            workItem.TypistID = cnt.TypistID;
                            workItem.JobNumber = cnt.JobNumber;
                        }
                        else
                        {
                            // Fallback timing: RecTimeLength in milliseconds is added to the last
                            // write time, e.g. 90000 puts CompletedDate 90 seconds later.
                            TimeSpan recTimeLength = new TimeSpan(0, 0, 0, 0, cnt.RecTimeLength);
                            workItem.CreatedDate = fileInfo.LastWriteTime;
                            workItem.CompletedDate = workItem.CreatedDate + recTimeLength;
                            workItem.DictationProcess = DictationProcess.NoProcess;
                            workItem.DictationStatus = DictationStatus.NoStatus;
                            // Without a header the lock comes from the file's read-only attribute.
                            workItem.IsLocked = (fileInfo.IsReadOnly == true);
                            workItem.PriorityLevel = 7;
                        }

                        workItem.RecordingTime = cnt.RecTimeLength;
                        workItem.IsEncrypted = (cnt.EncryptionStatus == DSS.DssFormat.DssEncryptStatus.ENCRYPTED);

                        try
                        {
                            // Writes the lock state back to the read-only attribute; a failure is
                            // logged at debug level and ignored.
                            fileInfo.IsReadOnly = workItem.IsLocked;
                        }
                        catch (Exception e)
                        {
                            Logging.Debug(methodName, string.Empty, e);
                        }

                        workItem.Notes = cnt.Notes;
                        workItem.PlaybackPosition = cnt.PlaybackPosition;
                        workItem.PriorityStatus = cnt.PriorityStatus;
                        workItem.QualityDetail = cnt.QualityDetail;

                        // Option items from the header are copied into the queue created above.
                        FileOperationUtilities.GetOptionItemData(cnt.OptionItems, workItem);

                        workItem.WorkTypeID = cnt.WorkTypeID;

                        if (cnt.AutoVoiceRecognition == DSS.DssFormat.DssAutoVoiceRecognition.ENABLED)
                        {
                            workItem.EnablesAutoVoiceRecognition = true;
                        }
                        else
                        {
                            workItem.EnablesAutoVoiceRecognition = false;
                        }
                    }

                    // HeaderControlから取得できない情報
                    workItem.Author = new UserInfo(Environment.MachineName, Environment.UserName);

                    workItem.BackupDate = DateTime.MinValue;
                    workItem.DeletedDate = DateTime.MinValue;

                    // DownloadDate is the current time for a fresh download and the file's
                    // creation time otherwise.
                    if (isUpdateDownloadDate == true)
                    {
                        // 新規に音声取りこみが行われたため、現在時刻をセットする
                        workItem.DownloadDate = DateTime.Now;
                    }
                    else
                    {
                        // DssMoveFileControl.GetUniqueName()内ではCreationTime（ファイルの作成日時）を
                        // Updateに取込日時としていた。
                        //　取り込み時の日時が欲しいので、Recordデータとして記録された作成日時から取るように修正する。
                        workItem.DownloadDate = fileInfo.CreationTime;
                    }

                    workItem.LastMovedDate = DateTime.Now;
                    workItem.EditHistory = null;
                    workItem.FileName = fileInfo.Name;
                    workItem.FileSize = fileInfo.Length;
                    workItem.FolderPath = fileInfo.FullName.Substring(0, fileInfo.FullName.LastIndexOf(Path.DirectorySeparatorChar));
                    workItem.GUID = Guid.NewGuid();
                    // Index marks are not read from the file; the item always gets an empty list.
                    workItem.IndexMark = new List<int>();
                    workItem.InstructionCommentName = string.Empty;
                    workItem.LastSentInfo = null;
                    workItem.LinkFilePath = string.Empty;
                    workItem.VRWorkDoc = string.Empty;
                    workItem.OriginalLocation = string.Empty;
                    workItem.ReceiveInfo = null;
                    workItem.TranscriptionCompletedDate = DateTime.MinValue;
                    workItem.Transcriptionist = null;
                    workItem.TranscriptionStartedDate = DateTime.MinValue;
                    workItem.TranscriptionDuration = 0;
                    // Verbal comments are not read either; an empty list is set so the property is
                    // never null for these items.
                    workItem.VerbalComment = new System.Collections.Generic.List<DSS.DssFormat.DssVerbalComment>();
                    workItem.VoiceRecognition = (workItem.DictationProcess == DictationProcess.VoiceRecognition);

                    // An NA in either field resets both to NoProcess and NoStatus.
                    if ((workItem.DictationProcess == DictationProcess.NA) ||
                        (workItem.DictationStatus == DictationStatus.NA))
                    {
                        workItem.DictationProcess = DictationProcess.NoProcess;
                        workItem.DictationStatus = DictationStatus.NoStatus;
                    }

                    // 現在のFolderModel.TargetPathがネットワークフォルダであるか、を与える
                    if (Folder.IsNetworkFolder(workItem.FolderPath))
                    {
                        workItem.Location = LocationStatus.NetworkFolder;
                    }

                    // result is set and the flag restored before the management file is written,
                    // so an XML exception is logged but true is still returned.
                    result = true;
                    DSS.DssFormat.DssHeaderControl.EnableThrowException = btmp;

                    if (outputManageFile == true)
                    {
                        // The management file is tied to the file's full path and written between
                        // Lock and Unlock.
                        DictationXML dicXml = new DictationXML(fileInfo.FullName, workItem.ObjectKind);
                        dicXml.Lock();
                        dicXml.SaveAll(workItem);
                        dicXml.Unlock();
                    }
                }
                catch (Exception e)
                {
                    Logging.Error(methodName, string.Empty, e);
                }

                // false here means the inner catch fired after the work item was created.
                return result;
            }
            }
            finally
            {
                // Restores the shared flag on every exit, including the early return in
                // header-error mode.
                DSS.DssFormat.DssHeaderControl.EnableThrowException = btmp;
            }
        }
    }
}
