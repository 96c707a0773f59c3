/*
 * Finds the dictation folders on a recorder that reports its folder layout through ODI.
 * SetEnabledDictationFolderList holds the device's AutoCriticalSection, reads the folder count and
 * RecorderFolderStructure from the ODI device, and resolves the drive path. It asks the device for
 * each folder name to fill a ClassicDeviceInfo. It then probes one lettered folder per counted
 * entry under the path built from the structure, and the existing folders become
 * EnabledFolderList. A finished download shows no message.
 */
using System;
using System.IO;
using System.Text;
using DSS.DeviceOperation;
using System.Collections.Generic;
using System.Reflection;

namespace DSS.App.FileDownloader
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    public class RfsoOdiDevice : StorageDevice
    {
        /// <summary>
        /// このクラスのインスタンスを初期化します。
        /// </summary>
        /// <param name="device">デバイスオペレーションのデバイスオブジェクト</param>
        /// <param name="modelName">機器モデル名</param>
        /// <param name="authorID">手書き認証番号</param>
        public RfsoOdiDevice(Device device, string modelName, string authorID) : base(device, modelName, authorID)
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
            using(var acs = new AutoCriticalSection(storageDevice))
            {
                // 排他制御
                if(!acs.IsEnable() )
                {
                    // Failure to enter the critical section is raised as an ApplicationException
                    // rather than returned as false.
                    DebugLogWritter.Error(MethodInfo.GetCurrentMethod(), "AutoCriticalSection.IsEnable()=[{0}]",acs.IsEnable().ToString());
                    throw new ApplicationException("AutoCriticalSection.IsEnable() is false");
                }
                ushort folderCount = 0;                
                // A zero folder count from ODI ends the lookup with false before the folder
                // structure is read.
                folderCount = GetMaxDictationFolderCount( storageDevice.odiDev );
                if(folderCount == 0)
                {
                    return false;
                }
                RecorderFolderStructure odiInfo = null;
                // ODIを使用するIC recorderのときのみフォルダ情報ODIを設定する。
                // ODIインスタンスからODI情報を取得
                odiInfo = GetOdiInformation( storageDevice.odiDev );   
                // When GetOdiInformation returns null, for instance without recorder information,
                // the lookup is aborted with an exception rather than returning false.
                if(odiInfo == null)
                {
                    throw new ApplicationException("RfsoOdiDevice.GetOdiInformation() is null");
                }
            
                // ドライブのidx番号を取得
                // ダウンロード演算で使用                    
                int driveIndex = GetActiveDriveIndex( storageDevice.odiDev.systemInfo );
                // ドライブパス（[機器またはカード名]）を取得
                // ダウンロード・削除演算で使用
                int driveType;
                this.DrivePath =  GetValidDrivePath( storageDevice, driveIndex, out driveType );
                if(this.DrivePath == string.Empty)
                {
                    return false;
                }

                string drivePath = AddBackslash(this.DrivePath);
                // ドライブパス＋\℃\voice\<変数部分> 
                // 存在するのdictationTrayDevice(G1&R1向け機器)

                ClassicDeviceInfo classicFolderInfo = null;
                // deviceVoiceFolderNo starts at FolderA and advances once per pass, so pass i asks
                // for the i-th folder enum value on the drive type returned by GetValidDrivePath.
                DeviceVoiceFolderNo deviceVoiceFolderNo = DeviceVoiceFolderNo.FolderA;                
                classicFolderInfo = new ClassicDeviceInfo( folderCount );
                for(int i = 0; i < folderCount ; ++i )
                {
                    string folderName = "";
                    ResultCode result = storageDevice.GetFolderName( deviceVoiceFolderNo, 
                                                                    (byte)driveType, 
                                                                    ref folderName );
                    // Only a successful, non-empty name is passed to AddFolderName; a failed or
                    // empty one is skipped without stopping the loop.
                    if(result == ResultCode.SUCCESS && (folderName!="" && folderName != null))
                    {
                        classicFolderInfo.AddFolderName( folderName ); 
                    }
                    ++deviceVoiceFolderNo;
                }

                var folderList = GetEnabledDictationFolderList(drivePath, odiInfo, classicFolderInfo);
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
        ///  フォルダ構造は3通りあり、
        ///  デバイスオペレーションの「音声フォルダ構造取得」演算に応じた
        ///  音声データフォルダの一覧を返却する。
        /// </remarks>
        /// <param name="drivePath">ドライブパス</param>
        /// <param name="folderStructure">音声フォルダ構成情報</param>
        /// <param name="classicFolderInfo">G1&R1フォルダ構成情報</param>
        /// <returns>一覧</returns>
        private List<DeviceDictationFolder> GetEnabledDictationFolderList(string drivePath, RecorderFolderStructure folderStructure, ClassicDeviceInfo classicFolderInfo)
        {
            // The loop bound is EnabledFolderConut of the ClassicDeviceInfo, not the ODI folder
            // count, and letters are assigned from A in order, so a value of 3 probes folders A, B
            // and C only.
            int maxFolderCount = classicFolderInfo.EnabledFolderConut;
            var folderPathFormat = GetDictationFolderPathFormat(drivePath, folderStructure);
            var results = new List<DeviceDictationFolder>(maxFolderCount);

            for(int i = 0; i < maxFolderCount ; ++i )
            {
                var strB = new StringBuilder(folderPathFormat);
                // フォルダ名を作成する。
                char folderAlphabet = (char)((int)'A' + i);
                // Numbering format 1 selects lower-case letters, e.g. pass 2 appends "c" instead
                // of "C"; any other value keeps upper case.
                if(folderStructure.voiceFolderNumberingFormat == 1)
                {
                    folderAlphabet = char.ToLower(folderAlphabet);
                }
                // The letter is appended directly after the name format, with no separator.
                strB.Append(folderAlphabet);
                var path = strB.ToString();
                bool isExists = false;

                // 新フォルダ構成にチェックを行う
                isExists = Directory.Exists(path);
                // フォルダ構成が見つかった場合はフォルダ一覧に追加を行う
                if(isExists)
                {
                    // DictationTrayフォルダは固定なので、定数で渡す
                    var folderInfo = new DeviceDictationFolder(DeviceDictationFolder.OldDeviceFolderNameTable[i].Type,path);
                    // The folder type comes from entry i of OldDeviceFolderNameTable, so the i-th
                    // letter is paired with the i-th old-layout type.
                    results.Add(folderInfo);
                }
            }
            return results;
        }


        /// <summary>
        /// ODI情報を取得します。
        /// </summary>
        /// <param name="odiDevice">ODIインスタンス</param>
        /// <returns>音声フォルダ構成情報</returns>
        public static RecorderFolderStructure GetOdiInformation(ODIDevice odiDevice)
        {
            // Returns null when recorderInfo is null. A result other than SUCCESS is only logged
            // as a warning, and whatever the call left in recorderFolderInfo is returned.
            RecorderFolderStructure recorderFolderInfo = null;
            if(odiDevice.recorderInfo != null)
            {
                var result = odiDevice.recorderInfo.GetRecorderFolderStructure(ref recorderFolderInfo);
                if(result != ResultCode.SUCCESS)
                {
                    DebugLogWritter.Warn(MethodInfo.GetCurrentMethod(), "result=[{0}]",result.ToString());
                }
            }
            return recorderFolderInfo;
        }

        /// <summary>
        /// 音声フォルダ構成に合わせたドライブパスに対する相対パスのフォーマットを取得します。
        /// </summary>
        /// <param name="drivePath">ドライブパス</param>
        /// <param name="recorderFolderInfo">フォルダ構成情報</param>
        /// <returns>フォールダ名のフォーマット文字列[ドライブパス]\[音声フォルダパス]\[音声フォルダ名];[書式指定]</returns>
        private string GetDictationFolderPathFormat(string drivePath, RecorderFolderStructure recorderFolderInfo)
        {
            // Leading backslashes are trimmed because drivePath already ends with one. E.g. E:\
            // with voice folder path \VOICE and name format FOLDER gives E:\VOICE\FOLDER, to which
            // the caller appends a letter.
            var trimedVoiceFolderPath = recorderFolderInfo.voiceFolderPath.TrimStart(new char[] {'\\'});
            return drivePath + trimedVoiceFolderPath + @"\" + recorderFolderInfo.voiceFolderNameFormat;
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
