/*
 * Finds the volumes and voice folders a connected recorder exposes, stores that per-device
 * information in the processor's shared tables, and lists or auto-downloads the dictation files in
 * those folders. GetActiveMedia reads the device's media setting and passes a drive index to
 * GetValidDeviceFolderPath, which checks that index and may move it to another volume.
 * SetDeviceInformation stores the resulting drive list in myDeviceInfo, keyed by the first drive's
 * path. The GetDeviceSubFolders variants build FolderReference children from
 * DEVICE_FOLDER_NAME_TABLE and fill their attributes through the SetFolderInfoFromFolderProperty
 * overloads. ExecuteAutoDownload collects the folders on a stored device's active drive and hands
 * them to ExecuteAutoDownloadFromDevice, which pairs them with PC folders FolderA onward.
 * DeviceIntoRootSync guards device entries, PCFolderRootSync guards managed folders, and each
 * folder's workItemSync guards its cached items.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using DSS.FileOperationLib.Log;
using DSS.DeviceOperation;
using DSS.WorkflowLib;
using OptionManagement;
using DSS.DictationLib;
using DSS.FolderLib;
using DSS.CFAWrapperLib;
using System.Text;
using System.Linq;

namespace DSS.FileOperationLib
{
    #region Core

    /// <summary>
    /// ファイル操作ライブラリの中核を受け持つクラス
    /// </summary>
    internal partial class FileOperationProcessor
    {
        /// <summary>
        /// 対象機器で有効なフォルダパスリストを取得する
        /// </summary>
        /// <param name="targetDevice">対象機器のデバイスオブジェクト</param>
        /// <param name="targetDriveList">取得したフォルダパスリスト</param>
        /// <param name="activeDriveNo">指定ドライブNO</param>
        /// <returns></returns>
        private int GetValidDeviceFolderPath(Device targetDevice, out List<string> targetDriveList, int activeDriveNo)
        {
            // Returns the index of a volume that exists, or -1 when no volume is usable and -2
            // when the existence check fails in some other way. On success targetDriveList holds
            // every reported volume, each ending in a backslash, even the volumes that were not
            // found.
            string[] sourceDriveList = null;
            int tempActiveDriveNo = activeDriveNo;
            string checkTrgetDrive = null;

            //ドライブマスター
            targetDriveList = new List<string>();

            // Both values are read only while the device critical section is enabled. Otherwise
            // driveCount stays 0 and sourceDriveList stays null, so the method returns -1 at the
            // next check.
            uint driveCount = 0;
            //リムーバブル以外パスは存在しない前提とする
            using (AutoCriticalSection ac = new AutoCriticalSection(targetDevice, DeviceObjectKind.DeviceOperation))
            {
                if (ac.IsEnable())
                {
                    //ドライブ数を求める
                    targetDevice.storageDev.GetVolumeNum(out driveCount);
                    //パスのリストを求める
                    targetDevice.storageDev.GetVolumeName(out sourceDriveList);
                }
            }
            //ドライブが取れない場合
            if (sourceDriveList == null || sourceDriveList.Length == 0)
            {
                Logging.Error(CLASSNAME, "GetValidDeviceFolderPath", "no drive");
                return -1;
            }

            // With a single volume the requested index is ignored and volume 0 is used, so a
            // caller asking for index 1 still gets a valid drive.
            if (driveCount == 1)
            {//本体メモリのみの機器
                //対象ドライブを本体メモリに変更
                activeDriveNo = 0;
                tempActiveDriveNo = activeDriveNo;
            }
            //選択対象が最大値を超えている場合
            if (activeDriveNo >= driveCount || activeDriveNo >= sourceDriveList.Length || sourceDriveList.Length > driveCount)
            {
                // Example: driveCount 2 with three names, or activeDriveNo 2 with two names, is
                // rejected here before any indexing into sourceDriveList.
                Logging.Error(CLASSNAME, "GetValidDeviceFolderPath", "drive range over");
                return -1;
            }

            //ドライブが取れているので、ルートフォルダの作成
            // The drive is kept as the device names it: a file system that tells case apart (not
            // Windows') would not find it upper-cased.
            checkTrgetDrive = sourceDriveList[activeDriveNo];
            // The search below runs at most five passes. A pass ends early as soon as any volume
            // answers Found.
            bool foundDrive = false;

            //ドライブ接続されていない状態を配慮して、連続でエラーになったら有効なドライブを探す処理を入れる
            //連続エラーは５回まで
            for (int i = 0; i < 5; ++i)
            {
                // FolderExistForNetwork is the only existence test used here, so the same check
                // covers local and remote sessions.
                ResultDirectryFind rdf = FolderExistForNetwork(checkTrgetDrive);
                if (rdf == ResultDirectryFind.Found)
                {
                    foundDrive = true;
                    break;
                }
                // Only a plain not-found result leads to a fallback search. Any other result
                // aborts at once with -2, which callers can tell apart from -1.
                if (rdf != ResultDirectryFind.ErrorNotfound)
                {
                    return -2;
                }
                Logging.Info(CLASSNAME, "GetValidDeviceFolderPath", "ResultDirectryFind.ErrorNotfound");
                // Scans every volume except the requested one, in the order the device reports
                // them. The first volume that is found becomes the new active index.
                for (uint j = 0; j < sourceDriveList.Length; ++j)
                {//本体のドライブはドライブトレーマスターの先頭
                    checkTrgetDrive = sourceDriveList[j];
                    // Example: names ["D","E"] with activeDriveNo 1. If E is not found but D is,
                    // activeDriveNo becomes 0 and the method returns 0.
                    if (j != activeDriveNo && FolderExistForNetwork(checkTrgetDrive) == ResultDirectryFind.Found)
                    {
                        foundDrive = true;
                        activeDriveNo = (int)j;
                        break;
                    }
                }
                if (foundDrive)
                {
                    break;
                }
            }

            // All five passes ended without any volume answering Found.
            if (!foundDrive)
            {
                Logging.Error(CLASSNAME, "GetValidDeviceFolderPath", "no found");
                return -1;
            }

            // The list is built from the raw names only after a volume has been confirmed, so a
            // failed call leaves targetDriveList empty.
            for (int i = 0; i < sourceDriveList.Length; ++i)
            {
                checkTrgetDrive = sourceDriveList[i];
                AddBackslash(ref checkTrgetDrive);
                targetDriveList.Add(checkTrgetDrive);
            }

            // This may differ from the requested index when a fallback volume was chosen. Callers
            // must use the returned value and not their argument.
            return activeDriveNo;
        }

        /// <summary>
        /// Makes pathName end with a backslash and expects a non-empty string. A bare name gets ":"
        /// first: "D" becomes "D:\\", "D:" becomes "D:\\", and "\\\\srv\\share" only gains the
        /// trailing backslash. A path that already ends in a backslash is left unchanged.
        /// </summary>
        internal void AddBackslash(ref string pathName)
        {
            if (pathName[pathName.Length - 1] != '\\')
            {
                // A drive named by its folder (a mount point, where there are no drive letters)
                // gets no ":" either.
                if (pathName[0] != '\\' && !Path.IsPathRooted(pathName) && pathName[pathName.Length - 1] != ':')
                {
                    pathName = pathName + ":";
                }
                pathName = pathName + "\\";
            }
        }

        /// <summary>
        /// 対象機器で使用するメディアを取得する
        /// </summary>
        /// <param name="targetDevice">対象機器のデバイスオブジェクト</param>
        /// <param name="targetMediaSetting">アクティブメディア</param>
        /// <returns>true=正常　false=異常</returns>
        private bool GetActiveMedia(Device targetDevice, out MediaSetting targetMediaSetting)
        {
            // Maps the device's configured media to DeviceMainMemory or SD, based on which volume
            // index GetValidDeviceFolderPath settles on. It returns false when the critical
            // section is unavailable, when the device type is neither Debian nor General, or when
            // any required setting is missing.
            DeviceTypeKind deviceType = default(DeviceTypeKind);

            BasicGeneralSetting basicSetting = null;
            int activeDriveNo = 0;

            targetMediaSetting = MediaSetting.NonSetting;
            // デバイスからフォルダ位置情報を取得。
            using (AutoCriticalSection ac = new AutoCriticalSection(targetDevice, DeviceObjectKind.DeviceOperation))
            {
                if (!ac.IsEnable())
                {
                    return false;
                }
                // The device type decides where the media setting comes from: system3Info for
                // Debian devices, and the storage device's own query for General devices.
                targetDevice.GetType(out deviceType);
                //ODI？
                if (deviceType == DeviceTypeKind.Debian)
                {
                    // A Debian device with no valid folders is rejected before its system
                    // information is read.
                    if (GetValidDeviceFolderCount(targetDevice) == 0)
                    {
                        return false;
                    }
                    //ODIシステム情報
                    if (targetDevice.storageDev.odiDev.systemInfo != null && targetDevice.storageDev.odiDev.systemInfo.system3Info != null)
                    {
                        //フォルダ属性を取得する
                        targetDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting(out basicSetting);
                        if (basicSetting != null)
                        {
                            // Requested index 1 stands for main memory and index 0 for the other
                            // medium. Any setting other than DeviceMainMemory keeps index 0.
                            if (basicSetting.activeMediaSetting == MediaSetting.DeviceMainMemory)
                            {
                                activeDriveNo = 1;
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                    else
                    {
                        return false;
                    }
                }
                //ODI以外？
                else if (deviceType == DeviceTypeKind.General)
                {
                    // For a General device an empty or missing folder path list means there is
                    // nothing to manage, so no media is reported.
                    string[] tempFolderPathList = null;
                    //フォルダリストを取得する
                    targetDevice.storageDev.GetFolderPathList(out tempFolderPathList);
                    if (tempFolderPathList == null || tempFolderPathList.Length == 0)
                    {
                        return false;
                    }

                    MediaSetting tempTempMediaSetting = MediaSetting.NonSetting;
                    //汎用デバイスで使用するメディアを取得する
                    targetDevice.storageDev.GetActiveMedia(out tempTempMediaSetting);
                    if (tempTempMediaSetting == MediaSetting.DeviceMainMemory)
                    {
                        activeDriveNo = 1;
                    }
                }
                else
                {
                    // Any other device type yields false and leaves targetMediaSetting at
                    // NonSetting.
                    return false;
                }
            }

            // This call sits outside the using block because GetValidDeviceFolderPath opens its
            // own critical section on the same device.
            List<string> targetDriveList = null;

            //フォルダタイプ、フォルダパス取得
            activeDriveNo = GetValidDeviceFolderPath(targetDevice, out targetDriveList, activeDriveNo);

            //取得失敗したか？
            if (activeDriveNo < 0)
            {
                // Both -1 and -2 are treated as failure here.
                return false;
            }

            //該当ドライブがメモリにある場合
            if (activeDriveNo == 1)
            {//メモリにある場合
                // Only a final index of exactly 1 counts as main memory, and every other index
                // maps to SD. With a one-volume device the index is forced to 0, so the result is
                // SD.
                targetMediaSetting = MediaSetting.DeviceMainMemory;
            }
            else
            {
                targetMediaSetting = MediaSetting.SD;
            }

            return true;
        }

        /// <summary>
        /// 指定されたデバイス情報からフォルダ階層を生成
        /// </summary>
        /// <param name="device">対象デバイス</param>
        /// <param name="rootFolder">対象フォルダルート</param>
        /// <param name="downLoad">自動ダウンロードフラグ</param>
        /// <param name="callback">キャンセルコールバック</param>
        /// <returns></returns>
        private ResultCode MakeDeviceFolderReferenceTree(Device device, FolderReference rootFolder, bool downLoad, bool enablesDataLossPrevention, IsCancelProc callback)
        {
            // Registers each device subfolder as a managed DeviceFolder, then starts either a WCS
            // download or a local auto download. The returned code describes only the registration
            // step. The result of the download calls is not checked.
            Logging.Info(CLASSNAME, "MakeDeviceFolderReferenceTree", "Args: []", Logging.Args(rootFolder, downLoad));

            if (rootFolder == null || rootFolder.SubFolders == null)
            {
                return ResultCode.GeneralErrorDeviceInformationParameterIsNull;
            }

            ResultCode retCode = ResultCode.ErrorUnknown;
            // When rootFolder has no subfolders, retCode stays ErrorUnknown, yet the download step
            // below still runs.
            if (rootFolder.SubFolders.Count > 0)
            {
                // The extension list is read once, with no additional formats, and shared by every
                // DeviceFolder built in the loop.
                ArrayList arrExt = new ArrayList();

                // サポートの音声拡張子リストを取得
                GetSupportDictationExt(null, out arrExt);

                retCode = ResultCode.SUCCESS;

                foreach (FolderReference subFolder in rootFolder.SubFolders)
                {

                    if (callback != null)
                    {
                        // Cancellation is polled before each subfolder. Folders registered before
                        // the cancel stay registered, and the download step below still runs.
                        if (callback())
                        {
                            // キャンセルされたが、返り値はINTERRUPT
                            retCode = ResultCode.GeneralErrorCommandTerminatedByInterrupt;
                            break;
                        }
                    }
                    if (subFolder.TargetPath != null && subFolder.TargetPath.PathIs != null)
                    {

                        // Subfolders without a target path are skipped silently. Each DeviceFolder
                        // is built for dictation files and takes the subfolder's folder type.
                        Folder pcFolderPropertyInfo = new DeviceFolder(null, subFolder.TargetPath.PathIs, FoldersTargetFile.Dictation, subFolder.FolderType);

                        pcFolderPropertyInfo.Initialize(arrExt);

                        // SetManagedFolder and SetFolderGeneralData are called together under
                        // PCFolderRootSync, so other code holding that lock never sees the folder
                        // registered without its general data.
                        lock (PCFolderRootSync)
                        {
                            SetManagedFolder(pcFolderPropertyInfo);
                            SetFolderGeneralData(subFolder, false);
                        }
                    }
                }
            }
            // The WCS option is checked first and wins over the downLoad flag. A device that
            // qualifies for WCS download is never auto-downloaded locally here.
            CfgWfDownload cwd = null;
            ((IOptionManager)FileOperation.Instance.Processor.MyOptionmanager).GetCfgWfDownload(out cwd);
            DS9500DonwloadDestination isAutoWCSDownload = cwd.uiAutoDownloadOptionDownloadViaWCS;
            AdvancedWirelessDownloadEx advWLDeviceSetting = null;
            // IsTargetDeviceForWCSDownload also supplies advWLDeviceSetting, so it has to run
            // before ExecuteWCSDownloadFromDevice.
            if (isAutoWCSDownload == DS9500DonwloadDestination.WCS && FileOperation.Instance.IsTargetDeviceForWCSDownload(device, out advWLDeviceSetting))
            {
                // WCS経由で落とす場合
                ExecuteWCSDownloadFromDevice(device, advWLDeviceSetting, true);
            }
            else if (downLoad)
            {
                // ローカル経由でダウンロード
                ExecuteAutoDownloadFromDevice(rootFolder, true, enablesDataLossPrevention);
            }

            return retCode;
        }

        /// <summary>
        /// デバイス情報を管理用変数へ格納
        /// </summary>
        private void SetDeviceInformation(Device targetDevice, FileOperationDeviceInfo.OldDeviceInfo oldFolderProperty, FolderPropertyList folderPropertyList, WorkTypeList workTypeList, List<string> targetDriveList, MediaSetting targetMediaSetting)
        {
            // Builds a FileOperationDeviceInfo and stores it in myDeviceInfo under
            // DeviceIntoRootSync. It also adds the device's drives to the shared
            // Path2.RecorderDrives set under that set's own lock.
            lock (DeviceIntoRootSync)
            {
                FileOperationDeviceInfo info = new FileOperationDeviceInfo();
                info.targetDevice = targetDevice;

                info.oldDevicePropertyInfo = oldFolderProperty;
                info.devicePropertyInfo = folderPropertyList;

                info.workTypeList = workTypeList;

                info.driveList.AddRange(targetDriveList);
                // UnionWith ignores drives that are already present, so registering the same
                // device again does not add duplicates to the shared set.
                lock (Path2.RecorderDrives) Path2.RecorderDrives.UnionWith(targetDriveList);
                // The numeric value of targetMediaSetting is used as a drive index. When it is not
                // below the drive count, drive 0 is used instead.
                if (targetDriveList.Count <= (int)targetMediaSetting)
                {
                    info.activeDriveNo = 0;
                }
                else
                {
                    info.activeDriveNo = (int)targetMediaSetting;
                }

                bool find = false;
                // A device already stored under any key keeps its managementDeviceID, so
                // re-registration after a rescan does not issue a new ID.
                foreach (var item in myDeviceInfo)
                {
                    if (item.Value.targetDevice.Equals(targetDevice))
                    {
                        info.managementDeviceID = item.Value.managementDeviceID;
                        find = true;
                        break;
                    }
                }
                // Only a device not found in myDeviceInfo takes the next value of the
                // managementDeviceID counter. The entry is then stored under the drive path of
                // targetDriveList[0], which must therefore be non-empty.
                if (find == false)
                {
                    //デバイスルートフォルダ情報管理(アペンド)用オブジェクトをロックしてから呼ぶ
                    ++managementDeviceID;
                    info.managementDeviceID = managementDeviceID;
                }
                //丸ごと退避
                myDeviceInfo[Path2.GetDrivePath(targetDriveList[0])] = info;
            }
        }

        /// <summary>
        /// デバイスの指定されたフォルダ以下のすべてのファイルを自動ダウンロードする
        /// </summary>
        /// <param name="device"></param>
        /// <returns></returns>
        internal ResultCode ExecuteAutoDownload(Device device)
        {
            // Auto-downloads every managed folder that lies on the device's active drive. It
            // returns an error code when the device is null, not stored, or has no such folders.
            if (device == null)
            {
                Logging.Error(CLASSNAME, "ExecuteAutoDownloadFromDevice", ResultCode.GeneralErrorDeviceInformationParameterIsNull.ToString());
                return ResultCode.GeneralErrorDeviceInformationParameterIsNull;
            }

            // 該当デバイスが格納されているドライブを探す
            string drivepath = string.Empty;
            // An exception during the lookup is only logged. drivepath then stays empty and the
            // call ends with the not-connected code below.
            lock (DeviceIntoRootSync)
            {
                try
                {
                    foreach (var item in myDeviceInfo)
                    {
                        if (item.Value.targetDevice.Equals(device))
                        {
                            drivepath = Path2.GetDrivePath(item.Value.driveList[item.Value.activeDriveNo]);
                            break;
                        }
                    }
                }
                catch (Exception rex)
                {
                    // Both a missing device and a failed lookup lead here with an empty drive
                    // path.
                    Logging.Error(CLASSNAME, "ExecuteAutoDownloadFromDevice", string.Empty, rex);
                }
            }

            if (string.IsNullOrEmpty(drivepath))
            {
                Logging.Error(CLASSNAME, "ExecuteAutoDownloadFromDevice", ResultCode.DevReturnParamsErrorSelectedDeviceIsNotConnectedWeb.ToString());
                return ResultCode.DevReturnParamsErrorSelectedDeviceIsNotConnectedWeb;
            }

            // Dictationのデバイスパスのみ全て探索する
            var deviceRootFolder = new FolderReference(FolderType.DeviceRoot);
            deviceRootFolder.SubFolders = new List<FolderReference>();

            lock (PCFolderRootSync)
            {
                List<string> subfolderpaths = new List<string>();

                // Drive paths are compared after ToLower, so "D:\\" and "d:\\" count as the same
                // drive.
                foreach (Folder folder in GetFolders())
                {
                    if (drivepath.ToLower() == Path2.GetDrivePath(folder.TargetPath).ToLower())
                    {
                        subfolderpaths.Add(folder.TargetPath);
                    }
                }

                // Dictationはフォルダ名でソートする
                subfolderpaths.Sort();

                // The paths are sorted first because ExecuteAutoDownloadFromDevice pairs subfolder
                // i with destination FolderA plus i, so this order decides which PC folder each
                // device folder feeds. Folders for which GetDeviceFolderReference returns null are
                // left out.
                foreach (string subfolderpath in subfolderpaths)
                {
                    FolderReference subfolder = null;
                    // デバイスパスのみ探索したい場合はFalse
                    GetDeviceFolderReference(out subfolder, GetFolder(subfolderpath));

                    if (subfolder != null)
                    {
                        deviceRootFolder.SubFolders.Add(subfolder);
                    }
                }
            }

            if (deviceRootFolder.SubFolders.Count == 0)
            {
                Logging.Error(CLASSNAME, "ExecuteAutoDownloadFromDevice", ResultCode.ErrorFolderNotFound.ToString());
                return ResultCode.ErrorFolderNotFound;
            }

            // The read-only mode of the device is passed on as the data-loss-prevention flag.
            // showComplete is false for this manual path.
            bool enaglesDataLossPrevention = device.EnablesReadOnlyMode();
            return ExecuteAutoDownloadFromDevice(deviceRootFolder, false, enaglesDataLossPrevention);
        }

        /// <summary>
        /// デバイス自動ダウンロードの実行
        /// </summary>
        private ResultCode ExecuteAutoDownloadFromDevice(FolderReference srcFolder, bool showComplete, bool enaglesDataLossPrevention)
        {
            // Copies up to seven device subfolders into PC folders FolderA onward through
            // DownloadItems, taking only files newer than or equal to the current time stamp as
            // DownloadItems interprets it.
            if (srcFolder == null || srcFolder.SubFolders == null)
            {
                Logging.Error(CLASSNAME, "ExecuteAutoDownloadFromDevice", ResultCode.GeneralErrorDeviceInformationParameterIsNull.ToString());
                return ResultCode.GeneralErrorDeviceInformationParameterIsNull;
            }

            FolderReference dst = null;
            CommandSpecification resultSpec = null;

            List<FolderReference> dstList = new List<FolderReference>();
            List<FolderReference> srcList = new List<FolderReference>();

            int count = srcFolder.SubFolders.Count;
            // At most seven pairs are made. Example: nine subfolders yield only the first seven,
            // and the eighth and ninth are not downloaded.
            if (count > 7)
            {
                count = 7;
            }
            //ダウンロード元、ダウンロード先用のリストを作成
            for (int i = 0; i < count; ++i)
            {
                // The destination for source index i is folder type FolderA plus i. When that
                // folder is unavailable, the source is dropped too, which keeps srcList and
                // dstList the same length and aligned.
                FileOperation.Instance.GetFolder(out dst, FolderType.FolderA + i);
                if (dst != null)
                {
                    dstList.Add(dst);
                    srcList.Add(srcFolder.SubFolders[i]);
                }
            }

            ResultCode result = ResultCode.SUCCESS;

            // The current time is handed to DownloadItems as its starting time value for this run.
            DateTime fromDatetime = DateTime.Now;

            // No effect and no extra options are used. resultSpec is received but not used after
            // the call.
            result = DownloadItems(AsyncCommand.AutoDownloadFromDevice, srcList, dstList, null, CopyEffect.EFFECT_NONE, false, showComplete, fromDatetime, enaglesDataLossPrevention, out resultSpec);

            Logging.FailedError(result, CLASSNAME, "ExecuteAutoDownloadFromDevice", result.ToString());

            return result;
        }

        /// <summary>
        /// デバイスの下位フォルダの情報(ディクテーションフォルダ/作業指示フォルダ/オートブックフォルダ ...)を取得する。汎用デバイスで使用する。
        /// </summary>
        /// <param name="targetDrive">デバイスのドライブ(ex. "D:"など)</param>
        /// <param name="strdev">ストレージデバイス</param>
        /// <param name="rootFolderRef">ルートフォルダRef</param>
        /// <returns></returns>
        // 事前にターゲットドライブ名を付与しておく TargetDriveはデバイスフォルダの存在チェックにも使われてる
        private bool GetDeviceSubFoldersForNoneOdi(string targetDrive, StorageDevice strdev, FolderReference rootFolderRef)
        {
            //フォルダ数分ループ
            for (int i = 0; i <= (int)(DeviceVoiceFolderNo.FolderG - DeviceVoiceFolderNo.FolderA); i++)
            {
                // For General devices, checks each voice folder slot FolderA through FolderG by
                // plain string concatenation, so targetDrive must already end in a separator. It
                // always returns true and adds only the folders that exist and whose name the
                // device reports.
                StringBuilder sb = new StringBuilder(targetDrive);
                sb.Append(DEVICE_FOLDER_NAME_TABLE[(int)DEVICE_FOLDER_NO.DICTATION01 + i].folderName);
                string path = sb.ToString();

                bool existFolder = false;
                // In a VPN session, existence is checked through ClientDeviceDirectory instead of
                // the local file system.
                if (RemoteSession.IsVpnMode)
                {
                    // ファイルの場合は使用しません
                    existFolder = ClientDeviceDirectory.Exists(path);
                }
                else
                {
                    existFolder = System.IO.Directory.Exists(path);
                }
                if (existFolder)
                {
                    // The ID is looked up by the folder's full path before the FolderReference is
                    // built.
                    int id = GetFolderID(path);
                    FolderReference fr = new FolderReference(path, DEVICE_FOLDER_NAME_TABLE[(int)DEVICE_FOLDER_NO.DICTATION01 + i].folderType, id, true);

                    // A folder whose name cannot be read from the device is not added, even though
                    // it exists on disk.
                    if (SetFolderInfoFromFolderProperty(strdev, (uint)DeviceVoiceFolderNo.FolderA + (uint)i, ref fr))
                    {
                        if (rootFolderRef.SubFolders == null)
                        {//フォルダフォルダ参照リストがまだ作られてなかったら作る
                            rootFolderRef.SubFolders = new List<FolderReference>();
                        }
                        //フォルダ参照リストに追加
                        rootFolderRef.SubFolders.Add(fr);
                    }
                }
            }
            // The result is true even when no folder was found. Callers check
            // rootFolderRef.SubFolders, which stays null in that case.
            return true;
        }

        /// <summary>
        /// 非ODI OLD仕様
        /// </summary>
        /// <param name="targetDrive"></param>
        /// <param name="folderPathList"></param>
        /// <param name="oldFolderProperty"></param>
        /// <param name="rootFolderRef"></param>
        /// <returns></returns>
        private bool GetDeviceSubFoldersForGeneral(string targetDrive, string[] folderPathList, FileOperationDeviceInfo.OldDeviceInfo oldFolderProperty, FolderReference rootFolderRef)
        {

            //フォルダ参照リスト
            FolderReference fr = null;
            // Older General devices list their own folder paths. Each path is joined to the drive
            // and mapped to DEVICE_FOLDER_NAME_TABLE entry i by position.
            string path = null;
            //フォルダ数分ループ
            for (int i = 0; i < folderPathList.Length; i++)
            {
                // Path2.Combine handles the separator here, unlike the concatenation used by the
                // other two variants.
                path = Path2.Combine(targetDrive, folderPathList[i]);
                bool existFolder = false;
                if (RemoteSession.IsVpnMode)
                {
                    // ファイルの場合は使用しません
                    existFolder = ClientDeviceDirectory.Exists(path);
                }
                else
                {
                    existFolder = System.IO.Directory.Exists(path);
                }
                if (existFolder)
                {
                    int id = GetFolderID(path);
                    // The folder type comes from table index i without the DICTATION01 offset, so
                    // the order of folderPathList decides each folder's type.
                    fr = new FolderReference(path, DEVICE_FOLDER_NAME_TABLE[i].folderType, id, true);
                    // With a null property list the overload takes its old-device branch, which
                    // reads oldFolderProperty. That argument must therefore be non-null whenever a
                    // folder exists.
                    SetFolderInfoFromFolderProperty(null, null, oldFolderProperty, (uint)i, ref fr);

                    if (rootFolderRef.SubFolders == null)
                    {//フォルダフォルダ参照リストがまだ作られてなかったら作る
                        rootFolderRef.SubFolders = new List<FolderReference>();
                    }
                    //フォルダ参照リストに追加
                    rootFolderRef.SubFolders.Add(fr);
                }
            }
            // The result is always true, and every existing folder is added whatever its
            // attributes say.
            return true;
        }

        /// <summary>
        /// デバイスの下位フォルダの情報(ディクテーションフォルダ/作業指示フォルダ/オートブックフォルダ ...)を取得する。
        /// </summary>
        /// <param name="targetDrive">デバイスのドライブ(ex. "D:"など)</param>
        /// <param name="rootFolderRef">ルートフォルダRef</param>
        private bool GetDeviceSubFolders(string targetDrive, FileOperationDeviceInfo.OldDeviceInfo oldFolderProperty, FolderPropertyList folderPropertyList, WorkTypeList workTypeList, FolderReference rootFolderRef)
        {
            //フォルダ参照リスト
            FolderReference fr = null;
            //デバイスに認識されているフォルダの数 (ディクテーションフォルダ/作業指示フォルダ/オートブックフォルダ ..etc のこと)

            int devFolderCount = 7;


            // The number of slots checked is seven by default. The new property list wins over the
            // old one when both are given. Example: numOfEntry 4 checks table entries 0 to 3 only.
            if (folderPropertyList != null)
            {
                devFolderCount = folderPropertyList.numOfEntry;
            }
            else if (oldFolderProperty != null)
            {
                devFolderCount = (int)oldFolderProperty.folderNum;
            }

            //フォルダ数分ループ
            string path = null;
            // When both lists are null, the loop still runs seven times. Any existing folder would
            // then need oldFolderProperty in SetFolderInfoFromFolderProperty, so callers pass at
            // least one of the two lists.
            for (int i = 0; i < devFolderCount; i++)
            {
                // targetDrive is concatenated directly, so it must already end with a backslash,
                // as the drives stored by GetValidDeviceFolderPath do.
                StringBuilder sb = new StringBuilder(targetDrive);
                sb.Append(DEVICE_FOLDER_NAME_TABLE[i].folderName);
                path = sb.ToString();

                bool existFolder = false;
                if (RemoteSession.IsVpnMode)
                {
                    // ファイルの場合は使用しません
                    existFolder = ClientDeviceDirectory.Exists(path);
                }
                else
                {
                    existFolder = System.IO.Directory.Exists(path);
                }
                if (existFolder)
                {
                    int id = GetFolderID(path);
                    fr = new FolderReference(path, DEVICE_FOLDER_NAME_TABLE[i].folderType, id, true);

                    // Unlike the General-device variant, a folder is added whatever attributes it
                    // receives, including a disabled state.
                    SetFolderInfoFromFolderProperty(folderPropertyList, workTypeList, oldFolderProperty, (uint)i, ref fr);

                    if (rootFolderRef.SubFolders == null)
                    {//フォルダフォルダ参照リストがまだ作られてなかったら作る
                        rootFolderRef.SubFolders = new List<FolderReference>();
                    }
                    //フォルダ参照リストに追加
                    rootFolderRef.SubFolders.Add(fr);
                }
            }
            return true;
        }

        /// <summary>
        /// FolderPropertyのLogic設定に従って、フォルダを作成する
        /// </summary>
        internal bool SetFolderInfoFromFolderProperty(StorageDevice strdev, uint setFolderCount, ref FolderReference deviceFolderRef)
        {
            // Marks the folder unlocked and enabled with an editable name, then takes the name
            // from the device's folder slot. The reference keeps these attribute changes even when
            // the method returns false.
            deviceFolderRef.Locked = false;
            deviceFolderRef.Enabled = new FolderAttributes.EnableStatus();
            deviceFolderRef.Enabled.Enabled = true;
            deviceFolderRef.Enabled.Locked = deviceFolderRef.Locked;
            deviceFolderRef.TargetName = new FolderAttributes.Name();
            deviceFolderRef.TargetName.Enabled = true;
            deviceFolderRef.TargetName.Locked = deviceFolderRef.Locked;
            string folderName = null;
            // strdev must be non-null. setFolderCount is cast to DeviceVoiceFolderNo, so callers
            // pass a value starting at FolderA.
            if (strdev.GetFolderName((DeviceVoiceFolderNo)setFolderCount, out folderName) == DeviceOperation.ResultCode.SUCCESS)
            {
                if (!string.IsNullOrEmpty(folderName))
                {
                    deviceFolderRef.TargetName.NameIs = folderName;
                }
                else
                {
                    // An empty name counts as failure, the same as a non-success result from the
                    // device.
                    return false;
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// FolderPropertyから格納情報を作成する
        /// </summary>
        internal void SetFolderInfoFromFolderProperty(FolderPropertyList folderPropertyList, WorkTypeList workTypeList, FileOperationDeviceInfo.OldDeviceInfo oldFolderProperty, uint setFolderCount, ref FolderReference deviceFolderRef)
        {
            // Fills every folder attribute from the device's property lists, using setFolderCount
            // as the index into each list. Each list used must therefore have more than
            // setFolderCount entries.
            if (folderPropertyList != null)
            {
                // The folder's lock state is copied into the Locked flag of every attribute set
                // below, so a locked folder locks all of them together.
                deviceFolderRef.Locked = folderPropertyList.folderPropertyLockSettingList[(int)setFolderCount] == LockSetting.LOCK;
                deviceFolderRef.Enabled = new FolderAttributes.EnableStatus();
                deviceFolderRef.Enabled.Enabled = !(folderPropertyList.folderPropertyList[(int)setFolderCount] == EnableSetting.DISABLE);
                deviceFolderRef.Enabled.Locked = deviceFolderRef.Locked;
                deviceFolderRef.TargetName = new FolderAttributes.Name();
                deviceFolderRef.TargetName.Enabled = true;
                deviceFolderRef.TargetName.Locked = deviceFolderRef.Locked;
                deviceFolderRef.TargetName.NameIs = folderPropertyList.folderNameList[(int)setFolderCount];
                deviceFolderRef.WorkTypeID = new FolderAttributes.WorkTypeID();
                deviceFolderRef.WorkTypeID.Enabled = true;
                deviceFolderRef.WorkTypeID.Locked = deviceFolderRef.Locked;
                // The work type is set only when the assigned index falls in [0,
                // workTypeListEntry). Example: index 3 with three entries leaves WorkTypeIDIs
                // unset, while WorkTypeID itself is still created and enabled.
                if (workTypeList != null && folderPropertyList.assignedWorkTypeList[(int)setFolderCount] >= 0 && folderPropertyList.assignedWorkTypeList[(int)setFolderCount] < workTypeList.workTypeListEntry)
                {
                    deviceFolderRef.WorkTypeID.WorkTypeIDIs = workTypeList.workTypeNameList[folderPropertyList.assignedWorkTypeList[(int)setFolderCount]];
                }
                deviceFolderRef.AutoLock = new FolderAttributes.AutoLock();
                deviceFolderRef.AutoLock.Enabled = folderPropertyList.folderPropertyLockSettingList[(int)setFolderCount] == LockSetting.LOCK;
                deviceFolderRef.AutoLock.Locked = deviceFolderRef.Locked;
                deviceFolderRef.AutoEncryption = new FolderAttributes.AutoEncryption();
                deviceFolderRef.AutoEncryption.Enabled = folderPropertyList.encryptionflgList[(int)setFolderCount] == OnOffSetting.ON;
                deviceFolderRef.AutoEncryption.Locked = deviceFolderRef.Locked;
                deviceFolderRef.Password = new FolderAttributes.Password();
                deviceFolderRef.Password.Enabled = true;
                deviceFolderRef.Password.Locked = deviceFolderRef.Locked;
            }
            else
            {
                // The old-device branch sets only enable state and name. Lock, work type,
                // auto-lock, encryption and password attributes are left as they were on the
                // reference.
                deviceFolderRef.Locked = false;
                deviceFolderRef.Enabled = new FolderAttributes.EnableStatus();
                // A slot is enabled only when its index is below folderNum. Example: folderNum 3
                // enables slots 0 to 2.
                deviceFolderRef.Enabled.Enabled = setFolderCount < oldFolderProperty.folderNum;
                deviceFolderRef.Enabled.Locked = deviceFolderRef.Locked;
                deviceFolderRef.TargetName = new FolderAttributes.Name();
                deviceFolderRef.TargetName.Enabled = true;
                deviceFolderRef.TargetName.Locked = deviceFolderRef.Locked;
                deviceFolderRef.TargetName.NameIs = oldFolderProperty.folderNameList[(int)setFolderCount];
            }
        }

        /// <summary>
        /// 指定デバイスフォルダ内のデータ名称を格納したFileReferenceのリストを取得
        /// </summary>
        internal static bool GetDeviceFolderItemsList(FolderReference targetFolder, out List<DictationReference> dictationList, bool indexmark)
        {
            // Wraps each item read from the folder in a DictationReference. When the read succeeds
            // but finds no items, dictationList stays null rather than an empty list, so callers
            // must handle null.
            dictationList = null;

            if (targetFolder == null || targetFolder.TargetPath == null || targetFolder.TargetPath.PathIs == null)
            {
                Logging.Error(CLASSNAME, "GetDeviceFolderItemsList", ResultCode.ParameterErrorOnFolderReferenceInformation.ToString());
                return false;
            }

            List<WorkItemProperties> itemList;

            // indexmark is passed through unchanged and chooses between full item properties and
            // the lighter read without index data.
            if (GetDeviceFolderItemsList(targetFolder.TargetPath.PathIs, out itemList, indexmark))
            {
                if (itemList == null)
                {
                    Logging.Debug(CLASSNAME, "GetDeviceFolderItemsList", string.Format("デバイスフォルダ( {0} ) から 0件(null) のアイテムを取得しました", targetFolder.FolderType));
                }
                else
                {
                    Logging.Debug(CLASSNAME, "GetDeviceFolderItemsList", string.Format("デバイスフォルダ( {0} ) から {1}件 のアイテムを取得しました", targetFolder.FolderType, itemList.Count));
                }
            }
            else
            {
                Logging.Error(CLASSNAME, "GetDeviceFolderItemsList", "デバイスからアイテムリストを取得できませんでした");
                return false;
            }
            // The string overload returns false on failure, so a non-null list is what this loop
            // relies on.
            foreach (WorkItemProperties it in itemList)
            {
                if (dictationList == null)
                {
                    dictationList = new List<DictationReference>();
                }
                dictationList.Add(new DictationReference(it));
            }
            return true;
        }

        /// <summary>
        /// 指定デバイスフォルダ内のデータ名称を格納したFileReferenceのリストを取得
        /// </summary>
        internal static bool GetDeviceFolderItemsListFromCache(FolderReference targetFolder, UsrWcMainWindowListView filterSetting, out List<DictationReference> dictationList, bool refresh)
        {
            // Returns the filtered items of a device folder. It uses the managed folder's
            // WorkItems cache when that cache has entries, and otherwise reads the device and
            // refills the cache.
            dictationList = null;

            if (targetFolder == null || targetFolder.TargetPath == null || targetFolder.TargetPath.PathIs == null)
            {
                Logging.Error(CLASSNAME, "GetDeviceFolderItemsList", ResultCode.ParameterErrorOnFolderReferenceInformation.ToString());
                return false;
            }

            Folder srcFolder = null;
            //マスターの参照を取得する
            lock (FileOperation.Instance.Processor.PCFolderRootSync)
            {
                // A path that is not a managed folder, or a folder with no WorkItems table, makes
                // the method read the device without caching the result.
                srcFolder = FileOperation.Instance.Processor.GetFolder(targetFolder.TargetPath.PathIs);

                if (srcFolder == null || srcFolder.WorkItems == null)
                {
                    srcFolder = null;
                }
                else
                {
                    // refresh only empties the cache here. The now-empty cache then sends the
                    // method to the device read below in the same call.
                    if (refresh)
                    {
                        lock (srcFolder.workItemSync)
                        {
                            srcFolder.WorkItems.Clear();
                        }
                    }
                }
            }


            // The filter is built once from the view settings, the folder type and the
            // path-to-name table, and is applied to both the cached and the fresh paths.
            WorkItemFilter filter = new WorkItemFilter(filterSetting, targetFolder.FolderType, FileOperation.Instance.Processor.GetFolderPathToNameTable());

            // Only items that pass the filter are returned from the cache. The return sits inside
            // the lock, so the lock is released as the method exits.
            if (srcFolder != null && srcFolder.WorkItems.Count > 0)
            {
                lock (srcFolder.workItemSync)
                {
                    //データ部分のキャッシュ情報をリストに登録
                    foreach (var it in srcFolder.WorkItems)
                    {
                        if (filter.IsFiltering(it.Value))
                        {
                            if (dictationList == null)
                            {
                                dictationList = new List<DictationReference>();
                            }
                            dictationList.Add(new DictationReference(it.Value));
                        }
                    }
                    return true;
                }
            }
            else
            {
                // A fresh read always requests index data, whatever the caller's own settings are.
                List<WorkItemProperties> itemList;
                //最新の情報を取得する
                if (!GetDeviceFolderItemsList(targetFolder.TargetPath.PathIs, out itemList, true))
                {
                    return false;
                }
                // When there is no managed folder, the local item list is used as the lock object,
                // because lock needs some non-null reference.
                lock (srcFolder != null ? srcFolder.workItemSync : itemList)
                {
                    //データ部分のキャッシュ情報をリストに登録
                    foreach (var it in itemList)
                    {
                        if (filter.IsFiltering(it))
                        {

                            if (dictationList == null)
                            {
                                dictationList = new List<DictationReference>();
                            }
                            dictationList.Add(new DictationReference(it));
                        }
                        // Every item is cached under its hash key, including items the filter
                        // rejected, so a later call with different filter settings can use the
                        // cache. Items with an empty key are returned but not cached.
                        if (srcFolder != null)
                        {//フォルダレベルでWorkItemの管理を行う
                            string hashKey = it.GetHashKey();
                            if (!string.IsNullOrEmpty(hashKey))
                            {
                                // The indexer replaces an entry with the same hash key, so a
                                // concurrent refill of the same cache does not throw.
                                srcFolder.WorkItems[hashKey] = it;
                            }
                        }
                    }
                    return true;
                }
            }
        }

        /// <summary>
        /// 指定デバイスフォルダ内のデータ名称を格納したFileReferenceのリストを取得
        /// </summary>
        /// <param name="folderPath">フォルダのパス</param>
        /// <param name="itemList">格納したDictationデータ名リスト</param>
        /// <returns>成否</returns>
        internal static bool GetDeviceFolderItemsList(string folderPath, out List<WorkItemProperties> itemList, bool indexmark)
        {
            // The VPN reader is used only when the path is a registered device folder and a VPN
            // session is active. Every other case reads the local file system.
            if (FileOperation.Instance.Processor.IsDeviceFolder(folderPath) && RemoteSession.IsVpnMode)
            {
                return GetDeviceFolderItemsList_VPN(folderPath, out itemList, indexmark);
            }
            else
            {
                return GetDeviceFolderItemsList_NonVPN(folderPath, out itemList, indexmark);
            }
        }
        /// <summary>
        /// Builds a WorkItemProperties entry for each supported dictation file directly in
        /// folderPath, without descending into subfolders. Errors in setup return false, while an
        /// enumeration failure returns true with an empty list.
        /// </summary>
        private static bool GetDeviceFolderItemsList_NonVPN(string folderPath, out List<WorkItemProperties> itemList, bool indexmark)
        {
            // The list is created before any check, so itemList is never null when the method
            // returns, even on failure.
            itemList = new List<WorkItemProperties>();

            if (string.IsNullOrEmpty(folderPath))
            {
                Logging.Error(CLASSNAME, "GetDeviceFolderItemsList_NonVPN", ResultCode.ParameterErrorOnFolderReferenceInformation.ToString());
                return false;
            }

            WorkItemProperties workItem = null;
            ArrayList supportExtList = null;

            UsrOtherSettings osModel = null;
            // The user's additional formats are read from the options and merged into the
            // supported extension list. Missing settings make the read fail.
            FileOperation.Instance.Processor.MyOptionmanager.GetUsrOtherSettings(out osModel);

            if (osModel == null)
            {
                Logging.Error(CLASSNAME, "GetDeviceFolderItemsList_NonVPN", "GetUsrOtherSettings");
                return false;
            }

            // サポートの音声拡張子リストを取得
            GetSupportDictationExt(osModel.strAdditionalFormat, out supportExtList);

            DirectoryInfo di = null;

            // 情報収集
            try
            {
                // The DirectoryInfo constructor can throw on an invalid path, and that case is
                // reported as failure.
                di = new DirectoryInfo(folderPath);
            }
            catch (Exception ex)
            {
                Logging.Error(CLASSNAME, "GetDeviceFolderItemsList_NonVPN", string.Empty, ex);
                return false;
            }

            if (!di.Exists)
            {
                Logging.Error(CLASSNAME, "GetDeviceFolderItemsList_NonVPN", ResultCode.ErrorFolderNotFound.ToString());
                return false;
            }

            IEnumerable<FileSystemInfo> arrAllInfo = null;

            try
            {
                // A failure here is treated as an empty folder and not as an error result.
                arrAllInfo = di.EnumerateFileSystemInfos();
            }
            catch
            {
                arrAllInfo = null;
            }
            if (arrAllInfo == null)
            {
                Logging.Error(CLASSNAME, "GetDeviceFolderItemsList_NonVPN", "FileSystemInfo[]が取得できなかった");
                // The caller receives true with an empty list, the same outcome as for a folder
                // that really is empty.
                return true;
            }
            if (!arrAllInfo.Any())
            {
                Logging.Debug(CLASSNAME, "GetDeviceFolderItemsList_NonVPN", "このフォルダ中に、ファイルあるいはフォルダは存在しない");
                return true;
            }

            // Directories and files with unsupported extensions both go to the warning branch. The
            // match compares the upper-cased extension, dot included, against supportExtList with
            // case-sensitive Equals, so the list must hold entries in that form.
            foreach (FileSystemInfo fi in arrAllInfo)
            {
                // ディレクトリの場合はスルー
                if (fi is FileInfo && supportExtList.Contains(fi.Extension.ToUpper()))
                {
                    // indexmark true reads full properties including index data. Otherwise the
                    // lighter reader is used.
                    if (indexmark)
                    {
                        // 情報を取得しReferenceに収める
                        MakeNewDictationProperty(fi as FileInfo, out workItem, false, true, DSSLicenseIDCheck.None, false);
                    }
                    else
                    {
                        MakeNewDictationPropertyWithoutIndex(fi as FileInfo, out workItem, false, true, false);
                    }

                    // A file whose properties cannot be built is logged and skipped, and the
                    // remaining files are still read.
                    if (workItem == null)
                    {
                        Logging.Error(CLASSNAME, "GetDeviceFolderItemsList_NonVPN", string.Format("{0} は workItemが取得できなかった", fi.Name));
                        continue;
                    }
                    itemList.Add(workItem);
                }
                else
                {
                    // Entries that are not supported files are only logged, so they do not affect
                    // the result.
                    Logging.Warn(CLASSNAME, "GetDeviceFolderItemsList_NonVPN", string.Format("{0} は 対象外の拡張子", fi.Name));
                }
            }
            // The result is true here even when no file matched, and callers get an empty list in
            // that case.
            return true;
        }

    }
#endregion
}
