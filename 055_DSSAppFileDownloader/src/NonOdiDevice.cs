/*
 * Finds the dictation folders on a storage device without using ODI folder data.
 * SetEnabledDictationFolderList runs under the device's AutoCriticalSection and resolves the drive
 * path. It then probes the seven old-layout folders under that path and keeps those that exist as
 * EnabledFolderList. ShowCompleteDownload is overridden to show nothing when a download finishes.
 */
using System;
using System.IO;
using System.Text;
using DSS.DeviceOperation;
using System.Collections.Generic;
using System.Reflection;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// このクラスはODIを使用しない機器を扱います。
    /// </summary>
    public class NonOdiDevice : StorageDevice
    {
        /// <summary>
        /// このクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="device">デバイスオペレーションのデバイスオブジェクト</param>
        /// <param name="modelName">機器モデル名</param>
        /// <param name="authorID">手書き認証番号</param>
        public NonOdiDevice(Device device, string modelName, string authorID) : base(device, modelName, authorID)
        {
        }
        /// <summary>
        /// 音声フォルダの情報を取得し、後続処理（ダウンロードなど）で参照されるEnabledDictationFolderListを取得します。
        /// </summary>
        /// <param name="storageDevice">デバイスオペレーションのストレージデバイスオブジェクト</param>
        /// <returns>
        /// 成功した場合はtrue、失敗した場合はfalseを返却する。
        /// </returns>
        protected override bool SetEnabledDictationFolderList(DSS.DeviceOperation.StorageDevice storageDevice)
        {
            // The critical section on storageDevice is held for the whole lookup and released when
            // the using block ends, also on an early return or an exception.
            using(var acs = new AutoCriticalSection(storageDevice))
            {
                // 排他制御
                if(!acs.IsEnable() )
                {
                    // When the section cannot be taken, the error is logged and thrown as an
                    // ApplicationException instead of being returned as false.
                    DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "acs.IsEnable()=[{0}]",acs.IsEnable().ToString());
                    throw new ApplicationException("acs.IsEnable() = " + acs.IsEnable().ToString());
                }

                ushort folderCount = 0;
                // With an ODI device, a folder count of zero ends the lookup with false; without
                // one, a fixed count of 7 is used.
                if(storageDevice.odiDev != null )
                {               
                    folderCount = GetMaxDictationFolderCount( storageDevice.odiDev );
                    if(folderCount == 0)
                    {
                        return false;
                    }
                }
                else
                {
                    // LS-P1
                    // ODIなし機
                    // アクティブドライブ　1
                    // 固定値としてセットする
                    // GetMaxDictationFolderCount(device,drivePath)が帰してくる値と同値
                    folderCount = 7;
                }
                // ドライブのidx番号を取得
                // ダウンロード演算で使用                    
                int driveIndex = 0;
                // Without ODI system information, the drive index stays 0.
                if(storageDevice.odiDev != null && storageDevice.odiDev.systemInfo != null  )
                {
                    driveIndex = GetActiveDriveIndex( storageDevice.odiDev.systemInfo );               
                }
                // ドライブパス（[機器またはカード名]）を取得
                // ダウンロード・削除演算で使用
                int driveType;
                this.DrivePath =  GetValidDrivePath( storageDevice, driveIndex, out driveType );
                // An empty drive path means no usable drive, and the method fails without touching
                // EnabledFolderList.
                if(this.DrivePath == string.Empty)
                {
                    return false;
                }

                // The backslash-appended form is used only for building folder paths, while
                // DrivePath keeps the value from GetValidDrivePath.
                string drivePath = AddBackslash(this.DrivePath);               

                var folderList = GetEnabledDictationFolderList(drivePath, storageDevice);
                // An empty list counts as failure, so EnabledFolderList is replaced only when at
                // least one folder exists.
                if(folderList.Count == 0)
                {
                    return false;
                }
                EnabledFolderList = folderList;
            }            
            return true;
        }
        /// <summary>
        /// 音声データフォルダの一覧を取得します。
        /// </summary>
        /// <remarks>
        ///  旧フォルダ構成の各フォルダの有無を確認し、
        ///  音声データが保存されているフォルダの一覧を返却する。
        /// </remarks>
        /// <param name="drivePath">ドライブパス</param>
        /// <param name="device">ストレージデバイスインスタンス(G1&R1向けはDictationTrayDeviceを指定する)</param>
        /// <returns>一覧</returns>
        private List<DeviceDictationFolder> GetEnabledDictationFolderList(string drivePath, DSS.DeviceOperation.StorageDevice device)
        {
            // フォルダ A-Gまでの7個の旧フォルダチェックを行う
            var maxAlphabetFolderCount = 7;
            // Entry i of OldDeviceFolderNameTable supplies both the relative folder name appended
            // to the drive path and the folder type, so only its first seven entries are used.
            var results = new List<DeviceDictationFolder>(maxAlphabetFolderCount);
            
            for(int i = 0; i < maxAlphabetFolderCount; ++i)
            {
                // 旧構成
                var strB = new StringBuilder(drivePath);                    
                // ドライブパス + \DSSPlayer\FolderA
                strB.Append(DeviceDictationFolder.OldDeviceFolderNameTable[i].Name);
                var path = strB.ToString();
                bool isExists = false;
                // 旧フォルダ構成にチェックを行う
                // キューまで
                isExists = Directory.Exists(path);
                // フォルダ構成が見つかった場合はフォルダ一覧に追加を行う
                if(isExists)
                {
                    // DictationTrayフォルダは固定なので、定数で渡す
                    var folderInfo = new DeviceDictationFolder(DeviceDictationFolder.OldDeviceFolderNameTable[i].Type,path);
                    // Folders that do not exist are skipped without error, and the results keep
                    // the table order.
                    results.Add(folderInfo);
                }
            }
            return results;
        }
        /// <summary>
        /// ダウンロード完了時ダイアログ表示/メッセージボックス表示を行います。
        /// </summary>
        public override void ShowCompleteDownload()
        {
            // この機器はダウンロード完了時メッセージには非相当
        }
    }
}
