/*
 * Builds the list of dictation folders that really exist on an older device's storage drive, while
 * holding the device's lock. SetEnabledDictationFolderList gets the device's folder capacity and
 * resolves the active drive path. It then gathers each readable folder name into a
 * ClassicDeviceInfo and passes that to GetEnabledDictationFolderList, which checks the file system
 * for the matching entries of the fixed old-device folder table. EnabledFolderList is replaced
 * only when at least one folder is found; every earlier exit returns false and leaves it as it
 * was.
 */
using System;
using System.Collections.Generic;
using System.IO;
using DSS.DeviceOperation;
using System.Text;
using System.Reflection;

namespace DSS.App.FileDownloader
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using VoiceFolder = DSS.DeviceOperation.DeviceVoiceFolderNo;
    public class ClassicOdiDevice : StorageDevice
    {
        #region constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ClassicOdiDevice(DSS.DeviceOperation.Device device, string modelName, string authorID)
            : base(device, modelName, authorID)
        {

        }
        #endregion // constructor

        #region mehod

        /// <summary>
        /// 録音フォルダ一覧を作成
        /// </summary>
        /// <param name="storageDevice">デバイス</param>
        /// <returns>結果</returns>
        protected override bool SetEnabledDictationFolderList(DSS.DeviceOperation.StorageDevice storageDevice)
        {
            // Declared outside the loop and passed by ref, so one variable is reused for every
            // folder lookup.
            string tmpFolderName = default(string);
            // The using block releases the lock on every exit, including the early false returns
            // and the throw below.
            using (AutoCriticalSection acs = new AutoCriticalSection(storageDevice))
            {
                if (!acs.IsEnable())
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "acs.IsEnable()=[{0}]", acs.IsEnable());
                    // Failing to get the lock throws instead of returning false, so callers can
                    // tell it apart from a device that has no usable folders.
                    throw new ApplicationException("acs.IsEnable() = " + acs.IsEnable());
                }

                // 0フォルダ対応
                ushort mdfc = default(ushort);
                mdfc = GetMaxDictationFolderCount(storageDevice.odiDev);
                // A device that reports zero folders has nothing to enumerate, so the method stops
                // before reading any drive information.
                if (mdfc == 0)
                {
                    return false;
                }

                // 各デバイスのドライブ情報を取得
                int activeDriveIndex = GetActiveDriveIndex(storageDevice.odiDev.systemInfo);
                int validDriveNum;
                // DrivePath is stored on the instance even when it comes back empty; validDriveNum
                // is the drive number later passed to GetFolderName.
                DrivePath = GetValidDrivePath(storageDevice, activeDriveIndex, out validDriveNum);
                // ドライブパスが"空"なら終了
                if (DrivePath == string.Empty)
                {
                    return false;
                }

                // drivePath, not DrivePath, is the form that folder names are appended to in
                // GetEnabledDictationFolderList.
                string drivePath = AddBackslash(DrivePath);

                ClassicDeviceInfo classicDeviceInfo = null;
                classicDeviceInfo = new ClassicDeviceInfo(mdfc);

                DeviceVoiceFolderNo folderNum = (DeviceVoiceFolderNo)VoiceFolder.FolderA;
                // folderNum advances once per pass whether or not the lookup succeeds, so with
                // mdfc = 4, folder A and the next three numbers are queried and any failed one is
                // left out.
                for (int i = 0; i < mdfc; i++)
                {
                    ResultCode resultCode;
                    resultCode = storageDevice.GetFolderName(folderNum, (byte)validDriveNum, ref tmpFolderName);
                    // フォルダ名取得に失敗した場合はスキップ
                    if (resultCode == ResultCode.Result_OK &&
                        ! string.IsNullOrEmpty(tmpFolderName))
                    {
                        classicDeviceInfo.AddFolderName(tmpFolderName);
                    }
                    folderNum = (folderNum + 1);
                }
                // Only the number of collected names is used there, not the names themselves.
                List<DeviceDictationFolder> deviceDictationFolderList = GetEnabledDictationFolderList(drivePath, classicDeviceInfo);
                if (deviceDictationFolderList.Count == 0)
                {
                    return false;
                }

                // Reached only with a non-empty list, so a failed refresh never clears an earlier
                // result.
                EnabledFolderList = deviceDictationFolderList;
            }
            return true;
        }

        /// <summary>
        /// 旧Classic機種のフォルダ一覧
        /// </summary>
        /// <param name="drivePath">ドライブパス</param>
        /// <param name="classicDeviceInfo">機種ごとのデバイス情報</param>
        /// <returns>録音フォルダリスト</returns>
        private List<DeviceDictationFolder> GetEnabledDictationFolderList(string drivePath, ClassicDeviceInfo classicDeviceInfo)
        {
            DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");

            // The count picks the leading entries of OldDeviceFolderNameTable: with a count of 3,
            // entries 0, 1 and 2 are checked under drivePath, so the table must have at least that
            // many entries.
            int maxFolderCount = classicDeviceInfo.EnabledFolderConut;
            List<DeviceDictationFolder> deviceDictationFolderList = new List<DeviceDictationFolder>(maxFolderCount);

            for (int i = 0; i < maxFolderCount; i++)
            {
                StringBuilder tempStringBuilder = new StringBuilder(drivePath);
                tempStringBuilder.Append(DeviceDictationFolder.OldDeviceFolderNameTable[i].Name);
                string fullPath = tempStringBuilder.ToString();

                bool currentDirectoryExistsResult = false;
                DirectoryInfo d = new DirectoryInfo(fullPath);
                // A missing folder is skipped, so the result can be shorter than the count or
                // empty.
                if (d.Exists)
                {
                    currentDirectoryExistsResult = true;
                }
                if (currentDirectoryExistsResult)
                {
                    DeviceDictationFolder deviceDictationFolder = new DeviceDictationFolder(DeviceDictationFolder.OldDeviceFolderNameTable[i].Type, fullPath);
                    deviceDictationFolderList.Add(deviceDictationFolder);
                }
            }
            return deviceDictationFolderList;
        }

        #region 処理後のDeviceオブジェクトの処理
        /// <summary>
        /// 演算終了後、使用したDeviceに対して必要な処理を行う
        /// </summary>
        public override void ShowCompleteDownload()
        {
        }
        #endregion
        #endregion // method
    }
}
