/*
 * Manages the processor's view of folders and connected recorders. CheckBackupedFolderTree
 * reconciles the managed folder roots with the configured folder list, and the auto-send methods
 * turn file lists into dictation references before handing them on for sending. When a device
 * connects, RegisterStorageDeviceInfo first records its drives and folders, and
 * RegisterStorageDeviceFolder then builds the folder tree and raises added or changed events.
 * UnRegisterStorageDeviceFolder drops the device's entry and its managed folders. Device lookups
 * share myDeviceInfo under DeviceIntoRootSync, and folder changes share myPCFolderRoot under
 * PCFolderRootSync. Network paths may prompt for a Windows login before the folder is checked.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using DSS.CFAWrapperLib;
using DSS.DeviceOperation;
using DSS.DictationLib;
using DSS.FileOperationLib.Log;
using DSS.FolderLib;

using DSS.FileOperationLib.FolderAttributes;
using DSS.WorkflowLib;
using DSS.FileOperationLib.CommandParams;
using DSS.GUIResourceLib;

#nullable enable

namespace DSS.FileOperationLib;

internal partial class FileOperationProcessor
{
    #region CheckBackupedFolderTree
    /// <summary>
    /// Returns true after reconciling myPCFolderRoot with the configured folders, or false if there
    /// was nothing to reconcile or a step threw. On a throw, every managed folder is terminated and
    /// the root is replaced with an empty dictionary, so callers see no partial state.
    /// </summary>
    internal bool CheckBackupedFolderTree()
    {
        // A missing or empty root is an error; the method does no reconciliation from nothing.
        if (myPCFolderRoot == null || myPCFolderRoot.Count <= 0)
        {
            DSS.FileOperationLib.Log.Logging.Error(CLASSNAME, "CheckBackupedFolderTree", "myPCFolderRoot is null");
            return false;
        }

        DSS.FolderLib.Folder oldFolder = null;
        List<string> exceptFolders = null;

        // check folder list
        Dictionary<string, DSS.FolderLib.Folder> SupplyFolder = new Dictionary<string, DSS.FolderLib.Folder>();

        // The sorted order decides the order in which missing folders are entered into the root.
        FolderManageInfo[] folderListInfo = folderDesignFacade.GetAllFolders();

        folderListInfo = folderDesignFacade.SortFolder(folderListInfo);

        bool ret = true;
        // Device folders are removed in a separate pass because removing entries from a dictionary
        // while enumerating it would throw.
        lock (PCFolderRootSync)
        {
            try
            {
                // 破棄されているデバイスの仮想フォルダを削除
                List<string> IDs = new List<string>();
                foreach (KeyValuePair<string, Folder> pair in myPCFolderRoot)
                {
                    if (IsDeviceFolder(pair.Value))
                    {
                        IDs.Add(pair.Key);
                    }
                }
                foreach (var ID in IDs)
                {
                    myPCFolderRoot.Remove(ID);
                }

                // SupplyFolder starts as every remaining managed folder, keyed by TargetPath. Each
                // configured folder that is found is struck off, so whatever is left at the end is
                // managed but no longer configured.
                foreach (KeyValuePair<string, Folder> pair in myPCFolderRoot)
                {
                    SupplyFolder[pair.Value.TargetPath] = pair.Value;
                }

                // 設定ファイルの中身を比較
                foreach (FolderManageInfo setting in folderListInfo)
                {
                    // Virtual folders and settings without a path have no managed folder to match,
                    // so they are skipped.
                    if (IsVirtualFolder(setting.FolderType))
                    {
                        continue;
                    }

                    if (string.IsNullOrEmpty(setting.FolderPath))
                    {
                        continue;
                    }

                    // root
                    oldFolder = GetFolderFromPath(setting.FolderPath);
                    // A configured folder with no managed counterpart is entered as a new root. It
                    // was not in SupplyFolder, so it is never removed below.
                    if (oldFolder == null)
                    {
                        // 新規フォルダを追加
                        Log.Logging.Info(CLASSNAME, "CheckBackupedFolderTree", "Call EntryToPCFolderRoot");
                        EntryToPCFolderRoot(setting.FolderPath, 1);
                        continue;
                    }

                    // 現在の管理中
                    SupplyFolder.Remove(oldFolder.TargetPath);
                }

                // 設定ファイルの中にないフォルダを削除
                foreach (KeyValuePair<string, Folder> pair in SupplyFolder)
                {
                    // A folder left over is not removed directly: each folder that
                    // GetContainedUnderTargetFolder lists for its path is removed when it is still
                    // registered.
                    GetContainedUnderTargetFolder(pair.Value.TargetPath, out exceptFolders);
                    if (exceptFolders != null && 0 < exceptFolders.Count)
                    {
                        foreach (string except in exceptFolders)
                        {
                            // RootFolderIDに登録されているか
                            oldFolder = GetFolderFromPath(except);
                            if (oldFolder != null)
                            {
                                myPCFolderRoot.Remove(oldFolder.TargetPath);
                            }
                        }
                    }
                }
                // Re-initialising with each folder's own extensions refreshes mode-dependent type
                // information on every folder that survived the reconciliation.
                SupplyFolder.Clear();

                // OfflineModeかエンタープライズモードのタイプかWorkgroupのタイプ情報を更新する
                foreach (KeyValuePair<string, Folder> pair in myPCFolderRoot)
                {
                    pair.Value.Initialize(pair.Value.Extentions);
                }
            }
            catch (Exception e)
            {
                Logging.Error(CLASSNAME, "CheckBackupedFolderTree", string.Empty, e);
                ret = false;
            }
        }
        if (ret == false)
        {
            foreach (KeyValuePair<string, Folder> pair in myPCFolderRoot)
            {
                pair.Value.Terminate();
            }
            myPCFolderRoot = new Dictionary<string, Folder>();
        }
        return ret;
    }

    #endregion

    /// <summary>
    /// Resolves each given file against the folder's target path and returns a reference for each
    /// file whose properties are in the cache. A file whose lookup throws is skipped. If
    /// GetFolderAutoJudge finds no folder, the references gathered so far are returned and the
    /// remaining files are not looked at.
    /// </summary>
    internal List<DictationReference> GetDictationReferenceList(FolderReference folder, string[] filepathList)
    {
        List<DictationReference> lstRef = new List<DictationReference>();
        DSS.FolderLib.Folder tempFolder = null;

        foreach (string filePath in filepathList)
        {
            try
            {
                // Only the file name of each entry is used; it is recombined with the folder's
                // target path. For example, a target path D:\Work and the entry X:\tmp\a.dss give
                // D:\Work\a.dss.
                string parentPath = folder.TargetPath.PathIs;
                string fileName = System.IO.Path.GetFileName(filePath);
                string sourcePath = Path2.Combine(parentPath, fileName);

                tempFolder = GetFolderAutoJudge(folder, sourcePath);
                if (tempFolder == null)
                {
                    return lstRef;
                }

                WorkItemProperties srcProp = GetWorkItemPropertiesFromCache(tempFolder, sourcePath);
                if (srcProp == null)
                {
                    // On a cache miss, the same file name is tried under the folder's offline
                    // path, but only if that path is set and non-empty.
                    if ((tempFolder.OfflinePath == null) == false && tempFolder.OfflinePath.Length > 0)
                    {
                        // Offline Folderを見る
                        sourcePath = Path2.Combine(tempFolder.OfflinePath, fileName);
                        srcProp = GetWorkItemPropertiesFromCache(tempFolder, sourcePath);
                    }
                }

                if (srcProp != null)
                {
                    DictationReference dictationReference = new DictationReference(srcProp);
                    lstRef.Add(dictationReference);
                }
            }
            catch (Exception) { /* 何もしない */}
        }

        return lstRef;
    }

    #region 自動送信機能
    /// <summary>
    /// Sends are only built for folders whose auto-send type is DictationFTP or DictationEmail. For
    /// any other type the result stays EXCEPTION_ERROR and commandSpec stays the default PasteFile
    /// specification.
    /// </summary>
    internal ResultCode FolderAutoSend(FolderReference srcFolder, string[] srcFileList, out CommandSpecification commandSpec)
    {
        // 戻り値
        ResultCode resultCode = ResultCode.EXCEPTION_ERROR;

        // 指示
        commandSpec = new CommandSpecification(false, AsyncCommand.PasteFile);

        FolderType srcFolderType = GetFolderAutoSendOutFolderType(srcFolder);

        if (srcFolderType == FolderType.DictationFTP || srcFolderType == FolderType.DictationEmail)
        {
            List<DictationReference> lstRef = GetDictationReferenceList(srcFolder, srcFileList);
            resultCode = FolderAutoSendExec(srcFolder, lstRef, srcFolderType, out commandSpec);
        }

        return resultCode;
    }

    /// <summary>
    /// Merges entries that target the same folder ID, comparing case-insensitively, and keeps the
    /// order of first appearance. Files of later entries are appended to the earlier entry with
    /// that ID. For example, [A:{x}, B:{y}, a:{z}] becomes [A:{x,z}, B:{y}].
    /// </summary>
    internal static List<AutoSendParam> saitekika(List<AutoSendParam> srcParamList)
    {
        List<AutoSendParam> ret = new List<AutoSendParam>();
        bool find = false;
        foreach (AutoSendParam param in srcParamList)
        {
            find = false;
            foreach (AutoSendParam rety in ret)
            {
                if (string.Compare(param.Folder.IDString, rety.Folder.IDString, true) == 0)
                {
                    for (int number = 0; number < param.FileList.Count; number++)
                    {
                        string newFile = param.FileList[number];
                        rety.FileList.Add(newFile);
                    }
                    find = true;
                    break;
                }
            }

            if (find == false)
            {
                ret.Add(param);
            }
        }

        return ret;
    }

    /// <summary>
    /// Accepts a copy parameter, an import parameter or a list of AutoSendParam. A list is merged
    /// by folder first, so each destination folder is sent once.
    /// </summary>
    internal ResultCode FolderAutoSend(object param)
    {
        // 戻り値
        ResultCode resultCode = ResultCode.EXCEPTION_ERROR;

        // 処理対象の抽出
        List<AutoSendParam> lstParams = new List<AutoSendParam>();
        CommandSpecification commandSpec = null;
        // Any other parameter type leaves the list empty, so the method returns EXCEPTION_ERROR
        // without sending anything.
        if(param is CopyDictationParam)
        {
            CopyDictationParam parameter = (CopyDictationParam)param;
            AutoSendParam p = new AutoSendParam(parameter.DestFolder, parameter.SourceFileList);
            lstParams.Add(p);
        }
        else if(param is ImportDictationParam)
        {
            ImportDictationParam parameter = (ImportDictationParam)param;
            AutoSendParam p = new AutoSendParam(parameter.DestFolder, parameter.SourceFileList);
            lstParams.Add(p);
        }
        else if(param is List<AutoSendParam>)
        {
            lstParams = (List<AutoSendParam>) param;
            List<AutoSendParam> nlist = saitekika(lstParams);
            lstParams = nlist;
        }

        // Full paths are cut to file names here because GetDictationReferenceList rebuilds each
        // path from the destination folder.
        foreach (AutoSendParam tmpP in lstParams)
        {
            // CommandParams関係
            // 送信先フォルダ、送信元ファイルリスト
            // このままだとフルパスです。
            string[] fileList = new string[tmpP.FileList.Count];
            for (int number = 0; number < fileList.Length; number++)
            {
                fileList[number] = System.IO.Path.GetFileName(tmpP.FileList[number]);
            }

            // Each folder is sent in turn and resultCode is overwritten each time, so the return
            // value reflects only the last folder.
            resultCode = FolderAutoSend(tmpP.Folder, fileList, out commandSpec);
        }

        return resultCode;
    }
    #endregion

    #region Register And Unregister Folder
    /// <summary> Add the device information to the device information table. </summary>
    ///
    /// <param name="connectedDevice"> Connected  Device </param>
    /// <param name="downloadEnable">  ダウンロード開始</param>
    /// <param name="propChange">      propChange </param>
    /// <param name="media">           media </param>
    /// <returns> ResultCode(ErrorNo) </returns>
    internal ResultCode ConnectedToDevice(Device connectedDevice, bool downloadEnable, bool propChange, out MediaSetting media)
    {
        string modelName = string.Empty;
        connectedDevice.GetModelName(out modelName);
        Logging.Info(CLASSNAME, "ConnectedToDevice", Logging.Args(modelName, downloadEnable, propChange));

        // Connection handling and the active media come from deviceConnet; this method only logs
        // the model name and arguments.
        ResultCode ret = deviceConnet.Connect(connectedDevice, downloadEnable, propChange, out media);
        return ret;
    }

    /// <summary> デバイス切断時にデバイス情報テーブルからデバイス情報を削除する </summary>
    ///
    /// <param name="connectedDevice"> Connected Device </param>
    /// <returns> ResultCode(ErrorNo) </returns>
    public ResultCode DisconnectedToDevice(Device connectedDevice)
    {
        string modelName = string.Empty;
        connectedDevice.GetModelName(out modelName);
        Logging.Info(CLASSNAME, "DisconnectedToDevice", Logging.Args(modelName));

        // Removal is delegated to deviceConnet; the result code is passed through unchanged.
        ResultCode ret = deviceConnet.Disconnect(connectedDevice);
        return ret;
    }

    /// <summary> Device storage Folder Retister to PC Folder Root.</summary>
    ///
    /// <param name="device">   Target Device </param>
    /// <param name="propChange">   Property Changed </param>
    /// <param name="rootFolder"> Device Root folder </param>
    /// <param name="media">    activemedia </param>
    /// <returns> ResultCode(ErrorNo)  </returns>
    internal ResultCode RegisterStorageDeviceInfo(Device device, bool propChange, out FolderReference rootFolder, out MediaSetting media)
    {
        // Collects folder and media information for a newly connected device, records it with
        // SetDeviceInformation and fills rootFolder with the device's subfolders. media stays
        // UNKNOWN unless the device reports an active medium. ERR_COM is returned when the device
        // is busy or reports no folders, and also when no subfolders could be read.
        ResultCode ret;

        DSS.DeviceOperation.DeviceTypeKind kind = default;

        Logging.Info(CLASSNAME, "RegisterStorageDeviceInfo", "Args: [{0}]", Logging.Args(device, propChange));

        // rootFolder is created as an enabled DeviceRoot before any check, so callers get a
        // non-null reference on most early returns.
        rootFolder = new FolderReference(FolderType.DeviceRoot);
        EnableStatus enable = new EnableStatus();
        enable.Enabled = true;
        rootFolder.Enabled = enable;

        media = MediaSetting.UNKNOWN;
        // The storage critical section is held for the whole registration; if it cannot be taken,
        // the device is treated as unreachable.
        using (AutoCriticalSection ac = new AutoCriticalSection(device, DeviceObjectKind.STORAGE))
        {
            if (ac.IsEnable() == false)
            {
                ret = ResultCode.ERR_COM;
                Logging.Error(CLASSNAME, "RegisterStorageDeviceInfo", ret.ToString());
                return ret;
            }

            string modelName = string.Empty;
            device.GetModelName(out modelName);
            Logging.Info(CLASSNAME, "RegisterStorageDeviceInfo", Logging.Args(modelName));

            if (device == null)
            {
                Logging.Error(CLASSNAME, "RegisterStorageDeviceInfo", ResultCode.INVALIDARG.ToString());
                rootFolder = null;
                return ResultCode.INVALIDARG;
            }


            BasicGeneralSetting basicGeneralSetting = null;

            // Devices matching neither branch below keep the full folder-name table length as
            // their folder count and take the non-ODI path for subfolders.
            int deviceFolderNum = DEVICE_FOLDER_NAME_TABLE.Length;
            int activeDevFolder = 0;
            bool basicSetting = false;
            List<string> folderList = new List<string>();
            FileOperationDeviceInfo.OldDeviceInfo oldDeviceInfo = null;
            FolderPropertyList folderPropertyList = null;
            WorkTypeList workTypeList = null;
            string[] folderPath = null;

            device.GetType(out kind);

            // ODI devices with system information give their folder count, folder properties,
            // media setting and work types directly.
            if (device.storageDev.odiDev is { } storageOdiDev &&
                storageOdiDev.systemInfo is { } odiSystemInfo &&
                odiSystemInfo.system3Info != null)
            {
                // GetValidDeviceFolderCount returns 0 when the device cannot be locked, and that
                // count ends registration with ERR_COM.
                deviceFolderNum = GetValidDeviceFolderCount(device);
                if (deviceFolderNum == 0)
                {
                    ret = ResultCode.ERR_COM;
                    return ret;
                }
                // The property list may come back null. In that case the subfolders are read by
                // GetDeviceSubFoldersForNoneOdi further down.
                device.storageDev.odiDev.systemInfo.system3Info.GetFolderPropertyList(out folderPropertyList); //This request may me failed.

                device.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting(out basicGeneralSetting);
                if (basicGeneralSetting != null)
                {
                    basicSetting = true;
                    // activeDevFolder is an index into the drive list. 0 is the default and 1
                    // selects the SD drive, so SD media turns it to 1.
                    if (basicGeneralSetting.activeMediaSetting == MediaSetting.SD)
                    {
                        activeDevFolder = 1;
                    }
                }
                device.storageDev.odiDev.systemInfo.system3Info.GetWorkTypeList(out workTypeList);

                if (workTypeList != null)
                {
                    Logging.Info(CLASSNAME, "workTypeList.Length", (workTypeList.workTypeListEntry).ToString());
                }
                else
                {
                    Logging.Info(CLASSNAME, "workTypeList.Length", "workTypeList is null");
                }

            }
            else if (kind == DeviceTypeKind.SONY_WMPlayer_v2_Device)//ICレコーダ
            {
                // This recorder kind gives its folders as a path list. An empty or null list means
                // there is nothing to register.
                device.storageDev.GetFolderPathList(out folderPath);
                if (folderPath == null || folderPath.Length == 0)
                {
                    ret = ResultCode.ERR_COM;
                    return ret;
                }

                deviceFolderNum = folderPath.Length;
                MediaSetting medi = MediaSetting.UNKNOWN;
                device.storageDev.GetActiveMedia(out medi);
                if (medi != MediaSetting.UNKNOWN)
                {
                    basicSetting = true;
                    if (medi == MediaSetting.SD)
                    {
                        activeDevFolder = 1;
                    }
                }
                oldDeviceInfo = new FileOperationDeviceInfo.OldDeviceInfo();
                oldDeviceInfo.folderNum = deviceFolderNum;

                // Folder names are looked up through DEVICE_FOLDER_NAME_TABLE by position, so the
                // table needs at least deviceFolderNum entries. Failed or empty names are left
                // out.
                for (int incrFolderNumber = 0; incrFolderNumber < deviceFolderNum; incrFolderNumber++)
                {
                    string folderName = null;

                    if (device.storageDev.GetFolderName(DEVICE_FOLDER_NAME_TABLE[incrFolderNumber].folderNo, out folderName) == DeviceOperation.ResultCode.SUCCESS)
                    {
                        if (string.IsNullOrEmpty(folderName) == false)
                        {
                            oldDeviceInfo.folderNameList.Add(folderName);
                        }
                    }
                }
            }

            // Get Root folder CFA path.
            List<string> driveList = null;
            // The returned value is the drive index to use. -1 means no usable media, and -2 means
            // access was denied. For example, an SD preference of 1 that is returned as 1 uses
            // driveList[1] as the root below.
            activeDevFolder = GetValidDeviceFolderPath(device, out driveList, activeDevFolder);

            if (activeDevFolder == -1)
            {
                ret = ResultCode.ERR_COM; //No media (It's possible to be able to connect only to Standard)
                return ret;
            }
            else if (activeDevFolder == -2)
            {
                ret = ResultCode.ERR_ACCESS_DENIED;
                return ret;
            }

            // Media is reported only when the device gave a setting. Index 1 maps to SD and any
            // other valid index maps to MicroSD.
            if (basicSetting)
            {
                if (activeDevFolder == 1)
                {
                    Logging.Info(CLASSNAME, "RegisterStorageDeviceInfo", "ActiveMedia : SD");
                    media = MediaSetting.SD;
                }
                else
                {
                    Logging.Info(CLASSNAME, "RegisterStorageDeviceInfo", "ActiveMedia : MicroSD");
                    media = MediaSetting.MICROSD;
                }

                //ICレコーダ
                if (oldDeviceInfo != null && oldDeviceInfo.folderNameList.Count == 0)//GetFolderNameに失敗していた場合
                {
                    // If every folder-name lookup failed earlier, the names are read once more now
                    // that the drive has been resolved.
                    if (device.storageDev != null)
                    {
                        oldDeviceInfo.folderNameList.Clear();

                        for (int incrFolderNumber = 0; incrFolderNumber < deviceFolderNum; incrFolderNumber++)
                        {
                            string folderName = null;

                            if (device.storageDev.GetFolderName(DEVICE_FOLDER_NAME_TABLE[incrFolderNumber].folderNo, out folderName) == DeviceOperation.ResultCode.SUCCESS)
                            {
                                if (string.IsNullOrEmpty(folderName) == false)
                                {
                                    oldDeviceInfo.folderNameList.Add(folderName);
                                }
                            }
                        }
                    }
                }

            }

            // Device information is recorded before the subfolders are read, so drive lookups such
            // as IsDeviceFolder already find this device.
            SetDeviceInformation(device, oldDeviceInfo, folderPropertyList, workTypeList, driveList, media);

            bool getFolderResult = false;

            // Three subfolder readers exist. Devices with a folder path list use the general one.
            // Devices with old-style info or a property list use the ODI one. All others use the
            // non-ODI one.
            if (folderPath != null && oldDeviceInfo != null) //ICレコーダ
            {
                getFolderResult = GetDeviceSubFoldersForGeneral(driveList[activeDevFolder], folderPath, oldDeviceInfo, rootFolder);
            }
            else
            {
                if (oldDeviceInfo != null || folderPropertyList != null)
                {
                    getFolderResult = GetDeviceSubFolders(driveList[activeDevFolder], oldDeviceInfo, folderPropertyList, workTypeList, rootFolder);
                }
                else if (folderPropertyList == null)
                {
                    getFolderResult = GetDeviceSubFoldersForNoneOdi(driveList[activeDevFolder], device.storageDev, rootFolder);
                }
            }


            folderList.AddRange(driveList);
            // The result depends only on whether the subfolders could be read;
            // SetDeviceInformation has already run either way.
            ret = getFolderResult ? ResultCode.SUCCESS : ResultCode.ERR_COM;
        }

        return ret;
    }

    /// <summary> Device storage Folder Registre to PC Folder Root.</summary>
    ///
    /// 
    /// <param name="device">   Target Device </param>
    /// <param name="media">    ActiveMedia </param>
    /// <param name="rootFolder"> Device Root folder </param>
    /// <param name="propChange">   Property Changed </param>
    /// <param name="download">     Is Download Start </param>
    /// <param name="syncNotify">   true : allchange notify,defalut:false </param>
    /// <param name="callback">   check callback function </param>
    /// <returns> ResultCode(ErrorNo)  </returns>
    internal ResultCode RegisterStorageDeviceFolder(Device device, MediaSetting media, FolderReference rootFolder, bool download, bool propChange, bool syncNotify, IsCancelProc? callback)
    {
        // Builds the reference tree under rootFolder and then announces it. propChange selects an
        // AllChange event and otherwise an AddFolder event. syncNotify raises the event on the
        // caller's thread instead of a background thread.
        Logging.Info(CLASSNAME, "RegisterStorageDeviceFolder", "Args: [{0}]", Logging.Args(device, media, rootFolder, download, propChange));

        // Change device status event data create
        DeviceFolderStatusChangedEventArgs devChangeEvent = new DeviceFolderStatusChangedEventArgs();
        devChangeEvent.targetDevice = device;
        devChangeEvent.targerMediaSetting = media;
        devChangeEvent.targetFolders = new List<FolderReference>();
        devChangeEvent.targetFolders.Add(rootFolder);

        //Prop情報取得
        bool isReadOnlyMode = device.EnablesReadOnlyMode();

        // The read-only mode comes from the device and is passed on to every folder reference in
        // the tree.
        ResultCode ret = MakeDeviceFolderReferenceTree(device, rootFolder, download, isReadOnlyMode, callback);

        if (ret != ResultCode.SUCCESS)
        {
            return ret;
        }
        //ICのレコーダ改修で見つかった問題に対応
        //改修４の一括登録の所で問題発生が発見されたのでチェックを入れる
        //一括登録の途中中止の際に、device登録が中止されないように対応する。

        if (callback != null)
        {
            // The cancel check comes only after the tree is built, so a cancel during a bulk
            // registration does not interrupt the device registration itself. No event is raised
            // after a cancel.
            if (callback.Invoke())
            {
                return ResultCode.CANCELLED;
            }
        }
        if (propChange == true)
        {
            // All Change
            devChangeEvent.changeType = FolderStatusChangedType.AllChange;
            if (syncNotify == true)
            {
                RaiseDeviceFolderStatusChangeNofityTread(devChangeEvent);

            }
            else
            {
                Thread receiveThread = new Thread(new ParameterizedThreadStart(RaiseDeviceFolderStatusChangeNofityTread));
                receiveThread.Name = "FileOperationProcessor - RaiseDeviceFolderStatusChangeNofityTread";

                if (receiveThread == null)
                {
                    Logging.Error(CLASSNAME, "RegisterStorageDeviceFolder", "new Thread");
                    return ResultCode.ERR_MEMORY;
                }

                // Background threads do not keep the process alive, so a pending notification
                // cannot hold up shutdown.
                receiveThread.IsBackground = true;
                receiveThread.Start(devChangeEvent);
            }
        }
        else
        {
            // AddFolder
            devChangeEvent.changeType = FolderStatusChangedType.AddFolder;
            if (syncNotify == true)
            {
                RaiseAddDeviceNotifyThread(devChangeEvent);
            }
            else
            {
                Thread receiveThread = new Thread(new ParameterizedThreadStart(RaiseAddDeviceNotifyThread));
                receiveThread.Name = "FileOperationProcessor - RaiseAddDeviceNotifyThread";
                if (receiveThread == null)
                {
                    Logging.Error(CLASSNAME, "RegisterStorageDeviceFolder", "new Thread");
                    return ResultCode.ERR_MEMORY;
                }

                receiveThread.IsBackground = true;
                receiveThread.Start(devChangeEvent);
            }
        }

        return ret;
    }
    /// <summary>デバイスフォルダ更新通知</summary>
    private void RaiseDeviceFolderStatusChangeNofityTread(object obj)
    {
        // The argument arrives as object because the handler also serves as a
        // ParameterizedThreadStart; any other type is ignored.
        if (obj is not DeviceFolderStatusChangedEventArgs devChangeEvent)
        {
            return;
        }
        // The event is raised only while the FileOperation singleton has it enabled; otherwise the
        // notification is dropped.
        if (FileOperation.Instance.IsEnableDeviceFolderChangedEvent())
        {
            FileOperation.Instance.DeviceFolderChangedInvoke(devChangeEvent);
        }
    }

    /// <summary>デバイスフォルダ復活通知</summary>
    private void RaiseAddDeviceNotifyThread(object obj)
    {
        // Same guards as the change notifier, but for the added-folder event.
        if (obj is not DeviceFolderStatusChangedEventArgs devChangeEvent)
        {
            return;
        }
        if (FileOperation.Instance.IsEnableDeviceFolderAddedEvent())
        {
            FileOperation.Instance.DeviceFolderAddedInvoke(devChangeEvent);
        }
    }

    /// <summary> Unregister device folder form PC Folder Root </summary>
    ///
    /// <param name="connectedDevice"></param>
    /// <returns> ResultCode(ErrorNo)</returns>
    internal ResultCode UnRegisterStorageDeviceFolder(Device connectedDevice)
    {
        // Removes the device's entry and every managed folder on its drives, and always returns
        // SUCCESS once the device could be locked. If the device has no entry, its drive list
        // stays empty and nothing else changes.
        List<string> driveList;

        string modelName;
        ResultCode ret;
        // The critical section only confirms that the device is reachable; the removal below runs
        // after it has been released.
        using (AutoCriticalSection ac = new AutoCriticalSection(connectedDevice))
        {
            if (ac.IsEnable() == false)
            {
                ret = ResultCode.ERR_COM;
                Logging.Error(CLASSNAME, "UnRegisterStorageDeviceFolder", ret.ToString());
                return ret;
            }

            modelName = string.Empty;
            connectedDevice.GetModelName(out modelName);
            Logging.Info(CLASSNAME, "UnRegisterStorageDeviceFolder", Logging.Args(modelName));

            driveList = new List<string>();
        }
        lock (DeviceIntoRootSync)
        {
            try
            {
                foreach (KeyValuePair<string, FileOperationDeviceInfo> p in myDeviceInfo)
                {
                    // Leaving the loop right after Remove is required, because continuing to
                    // enumerate a dictionary that has been modified would throw.
                    if (p.Value.targetDevice.Equals(connectedDevice) == true)
                    {
                        driveList.AddRange(p.Value.driveList);
                        myDeviceInfo.Remove(p.Key);
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Error(CLASSNAME, "UnRegisterStorageDeviceFolder", string.Empty, e);
            }
        }

        // Drive paths are compared case-insensitively, so a folder under e:\ matches the device
        // drive E:\.
        lock (PCFolderRootSync)
        {
            //Destroy Process.///////////////////////////////////////////////////////
            for (int incrnumber = 0; incrnumber < driveList.Count; incrnumber++)
            {
                foreach (DSS.FolderLib.Folder folder in GetFolders())
                {
                    //Find Fullpath reference.
                    if (driveList[incrnumber].ToLower() == Path2.GetDrivePath(folder.TargetPath).ToLower())
                    {
                        RemoveManagedFolder(folder);
                    }
                }
            }
        }
        // The recorder drive set is shared, so it is locked while the device's drives are removed
        // from it.
        lock (Path2.RecorderDrives) Path2.RecorderDrives.ExceptWith(driveList);
        return ResultCode.SUCCESS;
    }

    /// <summary>
    /// Raises the folder-deleted event with the same type and enable checks as the other notifiers.
    /// </summary>
    void RaiseRemoveDeviceNotifyThread(object obj)
    {
        if (obj is not DeviceFolderStatusChangedEventArgs devChangeEvent)
        {
            return;
        }

        if (FileOperation.Instance.IsEnableDeviceFolderDeletedEvent())
        {
            FileOperation.Instance.DeviceFolderDeletedInvoke(devChangeEvent);
        }
    }
    #endregion

    #region Absolute method

    /// <summary>
    /// Reads the device's current media and raises the media-change event on a background thread.
    /// The method returns SUCCESS without waiting for the listeners to finish. ERR_MEMORY is
    /// returned when the media cannot be read.
    /// </summary>
    internal ResultCode SetActiveMedia(Device targetDevice)
    {
        Logging.Info(CLASSNAME, "SetActiveMedia", string.Empty);

        MediaSetting medi;
        if (GetActiveMedia(targetDevice, out medi) == false)
        {
            Logging.Error(CLASSNAME, "SetActiveMedia", "ERR GetActiveMedia");
            return ResultCode.ERR_MEMORY;
        }

        DeviceStatusChangeEventArgs devChangeEvent = new DeviceStatusChangeEventArgs();
        devChangeEvent.targetDevice = targetDevice;
        devChangeEvent.targerMediaSetting = medi;

        Thread receiveThread = new Thread(new ParameterizedThreadStart(RaiseChangeDeviceMediaNotifyThread));
        receiveThread.Name = "FileOperationProcessor - RaiseChangeDeviceMediaNotifyThread";
        {
            if (receiveThread == null)
            {
                Logging.Error(CLASSNAME, "RaiseChangeDeviceMediaNotifyThread", "new Thread");
                return ResultCode.ERR_MEMORY;
            }

            receiveThread.IsBackground = true;
            receiveThread.Start(devChangeEvent);
        }

        return ResultCode.SUCCESS;
    }

    private void RaiseChangeDeviceMediaNotifyThread(object obj)
    {
        if (obj is not DeviceStatusChangeEventArgs devChangeEvent)
        {
            return;
        }

        if (FileOperation.Instance.IsEnableDeviceChangeMediaEvent())
        {
            FileOperation.Instance.DeviceChangeMediaInvoke(devChangeEvent);
        }
    }

    /// <summary> Check whether the specified drive path is a device folder and is in the device list.</summary>
    ///
    /// <param name="folderName"> Target device folder path </param>
    /// <returns> Verification result (True:Device folder)</returns>
    ///
    internal bool IsDeviceFolder(string folderName)
    {
        Device device;
        return IsDeviceFolder(folderName, out device);
    }

    /// <summary>
    /// Returns true and sets device to the first registered device whose drive list contains the
    /// drive of folderName. Drives are compared in upper case, and the match follows the
    /// dictionary's enumeration order. A lookup that throws is logged and reported as false.
    /// </summary>
    internal bool IsDeviceFolder(string folderName, out Device device)
    {
        device = null;

        lock (DeviceIntoRootSync)
        {
            try
            {
                string strDrive = Path2.GetDrivePath(folderName).ToUpper();
                foreach (KeyValuePair<string, FileOperationDeviceInfo> p in myDeviceInfo)
                {
                    for (int i = 0; i < p.Value.driveList.Count; i++)
                    {
                        string tmpDrive = Path2.GetDrivePath(p.Value.driveList[i]).ToUpper();
                        if (strDrive.ToUpper().CompareTo(tmpDrive) == 0)
                        {
                            device = p.Value.targetDevice;
                            return true;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Error(CLASSNAME, "IsDeviceFolder", string.Empty, e);
            }
        }

        return false;
    }

    /// <summary>
    /// Only the runtime type is checked; the device table is not consulted, unlike the path
    /// overloads.
    /// </summary>
    internal bool IsDeviceFolder(Folder folder)
    {
        return folder is DeviceFolder;
    }

    /// <summary> Get device information for the specified drive path</summary>
    ///
    /// <param name="driveName"> Target Drive</param>
    /// <returns> Device Information</returns>
    internal Device GetDeviceFromDrive(string driveName)
    {
        Device device = null;
        // The argument is reduced to its drive first, so a full path such as F:\DSS\Folder A finds
        // the device mounted at F:.
        driveName = Path2.GetDrivePath(driveName);
        lock (DeviceIntoRootSync)
        {
            try
            {

                // Returns the first device whose drive list holds the drive, or null when none
                // does or the lookup throws.
                foreach (KeyValuePair<string, FileOperationDeviceInfo> p in myDeviceInfo)
                {
                    for (int i = 0; i < p.Value.driveList.Count; i++)
                    {
                        string tmpDrive = Path2.GetDrivePath(p.Value.driveList[i]).ToUpper();
                        if (driveName.ToUpper().CompareTo(tmpDrive) == 0)
                        {
                            device = myDeviceInfo[p.Key].targetDevice;
                            break;
                        }
                    }

                    if (device != null)
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Error(CLASSNAME, "GetDeviceFromDrive", string.Empty, e);
            }
        }

        return device;
    }

    /// <summary> Get device information for the specified drive path</summary>
    ///
    /// <param name="driveName"> Target Drive</param>
    /// <returns> Device Information</returns>
    internal FileOperationDeviceInfo GetDeviceInfoFromDrive(string driveName)
    {
        FileOperationDeviceInfo deviceInfo = null;
        // Same matching as GetDeviceFromDrive, but returns the whole information entry rather than
        // just the device.
        driveName = Path2.GetDrivePath(driveName);
        lock (DeviceIntoRootSync)
        {
            try
            {
                bool findFlag = false;
                foreach (KeyValuePair<string, FileOperationDeviceInfo> p in myDeviceInfo)
                {
                    for (int i = 0; i < p.Value.driveList.Count; i++)
                    {
                        string tmpDrive = Path2.GetDrivePath(p.Value.driveList[i]).ToUpper();
                        if (driveName.ToUpper().CompareTo(tmpDrive) == 0)
                        {
                            deviceInfo = myDeviceInfo[p.Key];
                            findFlag = true;
                            break;
                        }
                    }
                    if (findFlag)
                    {
                        break;
                    }
                }
            }
            catch (Exception e)
            {
                Logging.Error(CLASSNAME, "GetDeviceInfoFromDrive", string.Empty, e);
            }
        }

        return deviceInfo;
    }
    #endregion

    #region device related
    /// <summary> Count the number of folders supported by the attached device</summary>
    ///
    /// <param name="targetDevice"></param>
    /// <returns> Number of connected device folders</returns>
    private int GetValidDeviceFolderCount(Device targetDevice)
    {
        // Device status change is exclusive
        using (AutoCriticalSection ac = new AutoCriticalSection(targetDevice, DeviceObjectKind.STORAGE))
        {
            // Returns 0 when the device cannot be locked; RegisterStorageDeviceInfo treats that as
            // a communication error.
            if (ac.IsEnable() == false)
            {
                return 0;
            }

            // The recorder's own core information gives the maximum voice folder count when it is
            // available.
            if (targetDevice.storageDev.odiDev.recorderInfo != null)
            {
                RecorderCoreInfo recorderCoreInfo = null;
                targetDevice.storageDev.odiDev.recorderInfo.GetRecorderCoreInfo(out recorderCoreInfo);
                if (recorderCoreInfo != null)
                {
                    return recorderCoreInfo.maxVoiceFolder;
                }
            }
        }

        // Without core information, the count falls back to the value of this enum member.
        return (int)DictationFolder.NO_8_MASTER; // Standard devices are four pcs. (MicroSd unsupported)

    }

    /// <summary>
    /// Connects to a network share through WNetUseConnection and returns the Win32 result code,
    /// with 0 meaning success. An empty path returns ERROR_BAD_NET_NAME without any call.
    /// </summary>
    private int ShowLogin(string remotePath)
    {
        Logging.Info(CLASSNAME, "ShowLogin", Logging.Args(remotePath));
        // This check also ensures the trailing-character index below is valid.
        if (remotePath.Length == 0)
        {
            return ERROR_BAD_NET_NAME;
        }

        int capacity = 64;
        uint resultFlags = 0;
        uint mapFlags = 0x00000008;

        StringBuilder sb = new StringBuilder(capacity);

        NETRESOURCE NetRes = new NETRESOURCE();
        NetRes.dwType = 0x00000001; // RESOURCETYPE_DISK;
        NetRes.lpLocalName = null;
        NetRes.lpRemoteName = remotePath;
        // The remote name is passed without its trailing backslash, for example \\srv\share\
        // becomes \\srv\share. The original path is still used for the existence check.
        if (remotePath[remotePath.Length - 1] == '\\')
        {
            // Remove trailing backslash
            NetRes.lpRemoteName = remotePath.Substring(0, remotePath.Length - 1);
        }
        NetRes.lpProvider = null;

        // Any login dialog needs an owner window. When this process has no main window, the first
        // process found that has one is used.
        IntPtr intPtrWindowHandle = Process.GetCurrentProcess().MainWindowHandle;
        if (intPtrWindowHandle.Equals(IntPtr.Zero))
        {
            Process[] pArray = Process.GetProcesses();
            foreach (var p in pArray)
            {
                if (p.MainWindowHandle.Equals(IntPtr.Zero) == false)
                {
                    intPtrWindowHandle = p.MainWindowHandle;
                    break;
                }
            }
        }
        int ret = WNetUseConnection(intPtrWindowHandle, ref NetRes, "", "", mapFlags, sb, ref capacity, out resultFlags);

        // If the first interactive attempt fails for any reason other than a cancel, or the share
        // is still not visible, the connection is retried with a forced prompt.
        if ((ret != 0 && ret != ERROR_CANCELLED)
            || System.IO.Directory.Exists(remotePath) == false
        )
        {
            //Prompt request
            mapFlags =
                0x00000008 | //CONNECT_INTERACTIVE
                0x00000010;  //CONNECT_PROMPT

            ret = WNetUseConnection(intPtrWindowHandle, ref NetRes, "", "", mapFlags, sb, ref capacity, out resultFlags);
        }

        return ret;
    }

    /// <summary>
    /// Reports whether remotePath exists as found, not found, cancelled or refused. For UNC paths
    /// outside VPN mode, it may show login prompts and message boxes before answering.
    /// </summary>
    private ResultDirectryFind FolderExistForNetwork(string remotePath)
    {
        // In VPN mode, existence is checked through ClientDeviceDirectory. An exception counts as
        // not found and no login is attempted.
        if (RemoteSession.IsVpnMode)
        {
            Logging.Info(CLASSNAME, "FolderExistForNetwork", "VPN");

            try
            {
                if (ClientDeviceDirectory.Exists(remotePath))
                {
                    Logging.Info(CLASSNAME, "FolderExistForNetwork", "VPN Drive");
                    return ResultDirectryFind.SuccessFound;
                }
            }
            catch (Exception) { /* 何もしない */}
        }
        else
        {
            if (Directory.Exists(remotePath))
            {
                Logging.Info(CLASSNAME, "FolderExistForNetwork", "Local Drive");
                return ResultDirectryFind.SuccessFound;
            }

            Logging.Info(CLASSNAME, "FolderExistForNetwork", "Network Drive");

            // Only paths starting with a backslash are treated as network shares and trigger
            // login; other missing paths are reported as not found.
            if (string.IsNullOrEmpty(remotePath) == false && remotePath[0] == '\\')
            {
                // The loop ends only on a successful login, a cancel or a result of 5. Any other
                // failure shows a message and prompts again.
                while (true)
                {
                    int res = ShowLogin(remotePath);
                    if (res == 0)
                    {
                        if (Directory.Exists(remotePath) == true)
                        {
                            return ResultDirectryFind.SuccessFound;
                        }

                        Logging.Info(CLASSNAME, "FolderExistForNetwork", "Success But Not Found");
                        return ResultDirectryFind.ErrorNotfound;
                    }
                    if (res == ERROR_CANCELLED)
                    {
                        Logging.Info(CLASSNAME, "FolderExistForNetwork", "Cancelled ");
                        return ResultDirectryFind.ErrorCanceled;
                    }
                    // The code treats result 5 as access denied: it shows a message and stops
                    // asking.
                    if (res == 5)
                    {
                        MessageBox.Show(Glossary.GetString(3239));
                        Logging.Info(CLASSNAME, "FolderExistForNetwork", "Access Denied ");
                        return ResultDirectryFind.ErrorCertification;
                    }
                    MessageBox.Show(Glossary.GetString(3498));
                }
            }
        }
        // Reached in VPN mode when the folder is missing or the check threw, and outside VPN mode
        // for missing paths that are not UNC.
        Logging.Info(CLASSNAME, "FolderExistForNetwork", "Not Found");
        return ResultDirectryFind.ErrorNotfound;
    }
    #endregion
}
