/*
 * Builds the list of usable dictation folders for a device that exposes version 3 system
 * information, and reports download completion back to it. The inherited factory calls
 * SetEnabledDictationFolderList, which runs while holding the device's critical section. It reads
 * the folder count, the folder-property and work-type lists, and the active media from
 * system3Info. It then resolves a drive path and keeps only the enabled folders that exist on
 * disk. ShowCompleteDownload takes the same lock to set the device's progress to 100.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using DSS.DeviceOperation;

namespace DSS.App.FileDownloader
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    /// <summary>
    /// ODI v3のデバイスを扱うクラスStorageDeviceを継承しています。
    /// </summary>
    public class OdiVersion3Device : StorageDevice
    {
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OdiVersion3Device(Device device, string modelName, string authorID)
            : base(device, modelName, authorID)
        {

        }

        /// <summary>
        ///  SetEnabledDictationFolderList
        /// </summary>
        /// <returns>true(成功), false(失敗)</returns>        
        protected override bool SetEnabledDictationFolderList(DSS.DeviceOperation.StorageDevice storageDevice)
        {
            // The lock is released when the using block ends, on every return and throw. If it
            // cannot be taken, the method throws instead of returning false, so the factory call
            // fails rather than skipping the device.
            using (AutoCriticalSection acs = new AutoCriticalSection(storageDevice))
            {
                if (!acs.IsEnable())
                {
                    DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "acs.IsEnable()=[{0}]", acs.IsEnable().ToString());
                    throw new ApplicationException("acs.IsEnable() = " + acs.IsEnable().ToString());
                }

                ushort dictationFolderCount = 0;

                // デバイスで指定されている最大フォルダ数を取得
                dictationFolderCount = GetMaxDictationFolderCount(storageDevice.odiDev);
                // A device that reports zero folders in both of its folder-count sources is
                // treated as having no dictation folders, so it gets no folder list.
                if (0 == dictationFolderCount)
                {
                    return false;
                }

                FolderPropertyList folderPropertyList = null;
                WorkTypeList workTypeList = null;
                // Both out values stay null when system3Info is absent.
                GetOdiInformation(storageDevice.odiDev.systemInfo, out folderPropertyList, out workTypeList);
                // This calls the private GetActiveDriveIndex of this class, which reads
                // system3Info. It is not the base version, which reads classicSystemInfo. It
                // yields 1 for in-memory media and 0 otherwise.
                int tryDriveIndex = GetActiveDriveIndex(storageDevice.odiDev.systemInfo);

                int fixedDriveIndex;
                // DrivePath is assigned before the check, so on failure it holds the empty string.
                // The corrected index is not used here.
                this.DrivePath = GetValidDrivePath(storageDevice, tryDriveIndex, out fixedDriveIndex);
                if (this.DrivePath == string.Empty)
                {
                    return false;
                }

                // Turns a bare volume name into a folder prefix, for example "E" becomes "E:\", so
                // folder names can be appended to it directly.
                string validatedDrivePath = AddBackslash(this.DrivePath);
                List<DeviceDictationFolder> eanabledFolderList = GetEnabledDictationFolderList(validatedDrivePath, folderPropertyList, workTypeList);
                // On an empty result the previous EnabledFolderList is left unchanged and the
                // method reports failure.
                if (0 == eanabledFolderList.Count)
                {
                    return false;
                }

                this.EnabledFolderList = eanabledFolderList;
                return true;
            }
        }
  
        /// <summary>
        /// 有効となっているフォルダを取得する
        /// </summary>
        /// <param name="drivePath">ドライブパス</param>
        /// <param name="folderPropertyList">フォルダプロパティ</param>
        /// <param name="workTypeList">作業分類</param>
        /// <returns>フォルダ一覧</returns>
        private List<DeviceDictationFolder> GetEnabledDictationFolderList(string drivePath, FolderPropertyList folderPropertyList, WorkTypeList workTypeList)
        {
            DebugLogWritter.Info(System.Reflection.MethodBase.GetCurrentMethod(), "IN");

            // Entry i of the device's folder-property list is paired with entry i of
            // OldDeviceFolderNameTable. The table must have at least numOfEntry entries.
            int count = folderPropertyList.numOfEntry;
            List<DeviceDictationFolder> enabledFolderList = new List<DeviceDictationFolder>(count);
            for (int i = 0; i < count; i++)
            {
                // Any setting other than Disable counts as enabled.
                if (EnableSetting.Disable != folderPropertyList.folderPropertyList[i])
                {
                    StringBuilder pathBuilder = new StringBuilder(drivePath);
                    pathBuilder.Append(DeviceDictationFolder.OldDeviceFolderNameTable[i].Name);
                    
                    string checkFolderPath = pathBuilder.ToString();
                    bool existsFolder = false;
                    // A folder that is enabled in the device settings but missing on the drive is
                    // silently left out.
                    existsFolder = Directory.Exists(checkFolderPath);

                    if (existsFolder)
                    {
                        DeviceDictationFolder ddf = new DeviceDictationFolder(DeviceDictationFolder.OldDeviceFolderNameTable[i].Type, checkFolderPath);
                        enabledFolderList.Add(ddf);
                    }
                }
            }

            return enabledFolderList;
        }

        /// <summary>
        /// ODI情報を取得する
        /// </summary>
        /// <param name="systemInfo">システム情報</param>
        /// <param name="folderPropertyList">フォルダプロパティ</param>
        /// <param name="workTypeList">作業分類</param>
        private void GetOdiInformation(SystemInformation systemInfo, out FolderPropertyList folderPropertyList, out WorkTypeList workTypeList)
        {
            folderPropertyList = null;
            workTypeList = null;
            if (null == systemInfo || null == systemInfo.system3Info)
            {
                return;
            }

            // These calls fill the lists the caller passed by out, replacing the nulls set above.
            systemInfo.system3Info.GetFolderPropertyList(out folderPropertyList);
            systemInfo.system3Info.GetWorkTypeList(out workTypeList);
        }

        /// <summary>
        /// 選択しているドライブを取得する
        /// </summary>
        /// <param name="systemInfo">System情報</param>
        /// <returns>アクティブメディア</returns>
        private int GetActiveDriveIndex(SystemInformation systemInfo)
        {
            if (null == systemInfo || null == systemInfo.system3Info)
            {
                // Default
                return 0;
            }

            BasicGeneralSetting bsetting;
            systemInfo.system3Info.GetBasicGeneralSetting(out bsetting);
            // A missing setting falls back to index 0, the same as any media other than InMemory.
            if (null != bsetting && MediaSetting.InMemory == bsetting.activeMediaSetting)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }
        

        /// <summary>
        /// ダウンロード完了表示を行う
        /// </summary>
        public override void ShowCompleteDownload()
        {
            using (AutoCriticalSection acs = new AutoCriticalSection(this.ConnectedStorageDevice))
            {
                if (!acs.IsEnable())
                {
                    DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "AutoCriticalSection.IsEnable()=[{0}]", acs.IsEnable().ToString());
                    throw new ApplicationException("AutoCriticalSection.IsEnable() = false");
                }

                // A progress value of 100 is what signals completion to the device. Any result
                // other than Success is logged and raised as an exception while the lock is still
                // held.
                ResultCode result = ConnectedStorageDevice.SetDownloadProgress(100);
                if (ResultCode.Success != result)
                {
                    DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "storageDevice.SetDownloadProgress() result=[{0}]", result.ToString());
                    throw new ApplicationException("storageDevice.SetDownloadProgress() result = " + result.ToString());
                }
            }
        }
    }
}
