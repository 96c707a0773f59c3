/*
 * Serves as the abstract base for a connected recorder seen as a storage drive, and as the factory
 * that builds the right subclass. CreateSrorageDevice holds the device lock while it checks the
 * device mode and resets its settings. It reads the model name and author ID, picks a subclass
 * from the kind of ODI information the device exposes, loads an icon, and lets the subclass fill
 * EnabledFolderList and DrivePath. It returns null when any of these stages fails. Helpers shared
 * with subclasses read the folder count, resolve a volume path with a fallback, and normalize that
 * path. Public members filter the enabled folders, pass requests through to the connected Device,
 * and collect wireless-download settings and target files.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using interop.SoltaRel;
using System.Text;
using System.IO;
using DSS.DeviceOperation;
using System.Drawing;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// StorageDeviceのAbstractクラス
    /// </summary>
    public abstract class StorageDevice
    {
        /// <summary>
        /// ODI方式の種類
        /// </summary>
        public enum OdiType
        {
            /// <summary>不明</summary>
            Unknown,
            /// <summary>ODIでない</summary>
            NonOdi,
            /// <summary>RFSO ODI</summary>
            RfsoOdi,
            /// <summary>ODI v3</summary>
            OdiVersion3,
            /// <summary>Classic ODI</summary>
            ClassicOdi
        }

        /// <summary>
        /// IsRemovableDrive compares the model name against this name, ignoring case.
        /// </summary>
        private const string RemovableDriveName = "Removable Drive";

        /// <summary>モデル名</summary>
        private string modelName = string.Empty;
        /// <summary>作者ID</summary>
        private string authorID = string.Empty;
        /// <summary>ストレージデバイス名</summary>
        private string deviceName = string.Empty;
        /// <summary>ストレージデバイスID</summary>
        private Guid deviceID = Guid.NewGuid();
        /// <summary>シリアル番号</summary>
        private string serialNumber = string.Empty;
        /// <summary>ファームウェアVersion</summary>
        private int firmwareVersion = -1;

        /// <summary>ストレージデバイスパス</summary>
        private string drivePath = string.Empty;
        /// <summary>ストレージデバイス下にあるフォルダ一覧のリスト</summary>
        private List<DeviceDictationFolder> enabledFolderList = new List<DeviceDictationFolder>();

        /// <summary>接続されたデバイス</summary>
        private Device connectedDevice;

        /// <summary>アイコン画像</summary>
        private Icon iconImage;

        /// <summary>
        /// ストレージデバイス名
        /// </summary>
        public string DeviceName
        {
            get { return this.deviceName; }
        }

        /// <summary>
        /// ストレージデバイスのモデル名（作者ID除く）
        /// </summary>
        public string ModelName
        {
            get { return this.modelName; }
        }

        /// <summary>
        /// ストレージデバイスID
        /// </summary>
        public Guid DeviceID
        {
            get { return this.deviceID; }
            set { this.deviceID = value; }
        }

        /// <summary>
        /// シリアル番号
        /// </summary>
        public string SerialNumber
        {
            get { return this.serialNumber; }
        }

        /// <summary>
        /// ファームウェアVersion
        /// </summary>
        public int FirmwareVersion
        {
            get { return this.firmwareVersion; }
        }

        /// <summary>
        /// ストレージデバイスパス
        /// </summary>
        public string DrivePath
        {
            get { return this.drivePath; }
            protected set { this.drivePath = value; }
        }

        /// <summary>
        /// ストレージデバイス下にあるフォルダ一覧のリスト
        /// </summary>
        public List<DeviceDictationFolder> EnabledFolderList
        {
            get { return this.enabledFolderList; }
            protected set { this.enabledFolderList = value; }
        }

        /// <summary>
        /// ストレージデバイスのアイコン画像
        /// </summary>
        public Icon IconImage
        {
            get { return this.iconImage; }
        }

        /// <summary>
        /// The device lock and the file and progress calls made by subclasses go through this
        /// object, which belongs to the Device passed at construction.
        /// </summary>
        protected DSS.DeviceOperation.StorageDevice ConnectedStorageDevice
        {
            get { return this.connectedDevice.storageDev; }
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <param name="modelName">モデル名</param>
        /// <param name="authorID">作者ID</param>
        protected StorageDevice(Device device, string modelName, string authorID)
        {
            this.connectedDevice = device;
            this.modelName = modelName;
            this.authorID = authorID;
            
            // DeviceName
            StringBuilder builder = new StringBuilder(modelName);
            if (!string.IsNullOrEmpty(authorID))
            {
                builder.Append("(");
                builder.Append(authorID);
                builder.Append(")");
            }
            this.deviceName = builder.ToString();

            DeviceInfo devInfo;
            device.GetDeviceInformation(out devInfo);
            // When no information comes back, the serial number stays empty and the firmware
            // version stays -1.
            if (null != devInfo)
            {                
                this.serialNumber = devInfo.serialNumber;
                this.firmwareVersion = (int)devInfo.version;
            }

            DebugLogWritter.Info(
                System.Reflection.MethodBase.GetCurrentMethod(),
                "DeviceName=[{0}], SerialNumber=[{1}], FirmwareVersion=[{2}]",
                this.deviceName,
                this.serialNumber,
                this.firmwareVersion.ToString());            
        }

        /// <summary>
        /// StorageDeviceのインスタンスを作成する
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <returns>StorageDeviseのインスタンス</returns>
        public static StorageDevice CreateSrorageDevice(Device device)
        {
            // The whole creation sequence runs under one lock on the device. If the lock cannot be
            // taken, the method throws instead of returning null.
            using (AutoCriticalSection acs = new AutoCriticalSection(device))
            {
                if (!acs.IsEnable())
                {
                    DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "new AutoCriticalSection.IsEnable()=[{0}]", acs.IsEnable().ToString());
                    throw new ApplicationException("new AutoCriticalSection() is disable.");
                }

                // Errand(tasks)やFinder(前回のボイス)を判別するため
                // ボイスレコーダーの機能しかついていないかどうかを判別する
                if (!CanHaveDictationFile(device))
                {
                    DebugLogWritter.Info(System.Reflection.MethodBase.GetCurrentMethod(), "StorageDevice.CanHaveDictationFile(device) = true");
                    return null;
                }

                // デバイスの設定をリセットする
                device.ResetDeviceSettingForFileDownloader();

                string modelName;
                // モデル名を取得する
                device.GetModelName(out modelName);
                // A null author ID is accepted. Only a null model name stops creation.
                if (null == modelName)
                {
                    DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "modelName = null", (Exception)null);
                    throw new ApplicationException("Device.GetModelName() is null.");
                }

                string authorID;
                // 作者IDを取得する
                device.GetAuthorID(out authorID);

                // ODIの種類判別
                OdiType odiType = GetOdiType(device.storageDev.odiDev);

                StorageDevice newStorageDevice;
                // Both Unknown and NonOdi fall to NonOdiDevice in the final branch.
                if (OdiType.RfsoOdi == odiType)
                {
                    newStorageDevice = new RfsoOdiDevice(device, modelName, authorID);
                }
                else if (OdiType.OdiVersion3 == odiType)
                {
                    newStorageDevice = new OdiVersion3Device(device, modelName, authorID);
                }
                else if (OdiType.ClassicOdi == odiType)
                {
                    newStorageDevice = new ClassicOdiDevice(device, modelName, authorID);
                }
                else
                {
                    newStorageDevice = new NonOdiDevice(device, modelName, authorID);
                }

                // The icon is fetched before the folder list, so it is set even on a device that
                // is later rejected.
                newStorageDevice.iconImage = newStorageDevice.GetIconImage(device.storageDev);

                // 共通部分
                bool ret = newStorageDevice.SetEnabledDictationFolderList(device.storageDev);
                if (ret)
                {
                    // Each folder is linked back to the raw Device only on success. Folders of a
                    // rejected device are never linked.
                    newStorageDevice.EnabledFolderList.ForEach(folder => folder.Device = device);
                    return newStorageDevice;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// デバイスにボイスファイルの属性項目があるか判定する
        /// </summary>
        /// <param name="device">デバイス</param>
        /// <returns>true=ボイスファイルの属性項目あり  false=ボイスファイルの属性項目なし</returns>
        /// <remarks>Errand(tasks)など一部のデバイスにボイスファイルの属性項目がなく、
        /// Storage.odiDev.systemInfo.system3Info.GetFolderPropertyList(out fpl);で返答値12が帰ってきて
        /// NullPointerの例外で強制終了する対処を行なう</remarks>
        private static bool CanHaveDictationFile(Device device)
        {
            using (AutoCriticalSection acs = new AutoCriticalSection(device))
            {
                if (!acs.IsEnable())
                {
                    return false;
                }

                uint mode;
                device.GetMode(out mode);
                // Only bit 0 of the mode is tested. For example, mode 3 gives true and mode 2
                // gives false. A failed lock also gives false, which makes the factory return
                // null.
                if (1u == (mode & 1u))
                {
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// デバイスの最大フォルダ数を取得する
        /// </summary>
        /// <param name="odiDevice">ODIデバイス</param>
        /// <returns>デバイスの最大フォルダ数</returns>
        protected ushort GetMaxDictationFolderCount(ODIDevice odiDevice)
        {
            if (null == odiDevice)
            {
                return 0;
            }

            // S5/S6系デバイスの場合はFunctionCustomizeInfoに
            // maxVoiceFolderの情報がある
            if (null != odiDevice.dealerOptionInfo)
            {
                FunctionCustomizeInfo funcInfo;
                odiDevice.dealerOptionInfo.GetFunctionCustomizeInfo(out funcInfo);
                if (null != funcInfo)
                {
                    return funcInfo.maxVoiceFolder;
                }
            }

            // S4系デバイスの場合はRecorderCoreInfoにmaxVoiceFolderの情報がある
            if (null != odiDevice.recorderInfo)
            {
                RecorderCoreInfo recorderInfo;
                odiDevice.recorderInfo.GetRecorderCoreInfo(out recorderInfo);
                if (null != recorderInfo)
                {
                    return recorderInfo.maxVoiceFolder;
                }
            }
            
            // Zero means neither source supplied a count. Callers treat that as no usable folders.
            return 0;
        }

        /// <summary>
        /// ストレージデバイスにあるODI方式の種類を取得する
        /// </summary>
        /// <param name="odiDevice">ODIデバイス</param>
        /// <returns>ODI方式の種類</returns>
        private static OdiType GetOdiType(ODIDevice odiDevice)
        {
            if (null == odiDevice)
            {
                return OdiType.NonOdi;
            }

            // The order of the checks decides the type. A device that exposes both system3Info and
            // classicSystemInfo is classed as OdiVersion3, and the RFSO check runs only when there
            // is no version 3 information.
            if (null != odiDevice.systemInfo && null != odiDevice.systemInfo.system3Info)
            {
                // v3のODIであることを確認する
                return OdiType.OdiVersion3;
            }

            RecorderFolderStructure folderStructure = null;
            folderStructure = RfsoOdiDevice.GetOdiInformation(odiDevice);
            if (null != folderStructure)
            {
                // RFSO ODIのデバイスであることを確認する
                return OdiType.RfsoOdi;
            }

            if (null != odiDevice.systemInfo && null != odiDevice.systemInfo.classicSystemInfo)
            {
                // Classic ODIのデバイスであることを確認する
                return OdiType.ClassicOdi;
            }

            // Reaching here means there was an ODI device but no recognizable information. The
            // factory handles this the same as NonOdi.
            return OdiType.Unknown;
        }

        /// <summary>
        /// 正しいフォルダパスを取得する
        /// </summary>
        /// <param name="device">ストレージデバイス</param>
        /// <param name="triedDriveIndex">試行するドライブの番号</param>
        /// <param name="fixedDriveIndex">補正したドライブの番号</param>
        /// <returns>フォルダパス。正しいパスが存在しなかった場合は空の文字列。</returns>
        protected string GetValidDrivePath(DSS.DeviceOperation.StorageDevice device, int triedDriveIndex, out int fixedDriveIndex)
        {
            // This starts as the requested index and changes only if the fallback search picks
            // another volume.
            fixedDriveIndex = triedDriveIndex;
            string[] volumeNames = null;
            using (AutoCriticalSection acs = new AutoCriticalSection(device))
            {
                // If the lock cannot be taken, volumeNames stays null and the method returns an
                // empty string below.
                if (acs.IsEnable())
                {
                    device.GetVolumeName(out volumeNames);
                }
            }

            if (null == volumeNames)
            {
                DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "volumeNames = null", (Exception)null);
                return string.Empty;
            }
            // An index past the end of the volume list returns an empty string rather than
            // throwing.
            if (volumeNames.Length <= triedDriveIndex)
            {
                DebugLogWritter.Error(
                    System.Reflection.MethodBase.GetCurrentMethod(), 
                    "triedDriveIndex[{0}] >= volumeNames.Length[{1}]",
                    triedDriveIndex.ToString(),
                    volumeNames.Length.ToString());

                return string.Empty;
            }

            // The path is kept as the device names it: a file system that tells case apart (not
            // Windows') would not find it upper-cased.
            string drivePath = volumeNames[triedDriveIndex];
            bool existsVolumePath = false;
            if (Directory.Exists(drivePath))
            {
                existsVolumePath = true;
            }
            else
            {
                DebugLogWritter.Info(
                    System.Reflection.MethodBase.GetCurrentMethod(),
                    "[{0}] is not exit", 
                    drivePath);                

                // 選択されたドライブにはフォルダがない場合、
                // ほかのドライブに同じドライブネームのフォルダが存在するかを確認する
                for (int i = 0; i < volumeNames.Length; i++)
                {
                    if (i != triedDriveIndex)
                    {
                        drivePath = volumeNames[i];
                        if (Directory.Exists(drivePath))
                        {
                            existsVolumePath = true;
                            fixedDriveIndex = i;
                            break;
                        }
                    }
                }
            }

            if (!existsVolumePath)
            {
                DebugLogWritter.Error(System.Reflection.MethodBase.GetCurrentMethod(), "existsVolumePath = false", (Exception)null);
                // When no volume exists, the empty string is the failure value that callers test
                // for.
                return string.Empty;
            }

            return drivePath;
        }

        /// <summary>
        /// 選択しているドライブを取得する
        /// </summary>
        /// <param name="systemInfo">System情報</param>
        /// <returns>アクティブメディア</returns>
        protected int GetActiveDriveIndex(SystemInformation systemInfo)
        {
            // Without classic information the default is 0. Index 1 is returned only when the
            // device reports InMemory as the active media.
            if (null == systemInfo || null == systemInfo.classicSystemInfo)
            {
                // Default
                return 0;
            }

            MediaSetting ms = (MediaSetting)250;
            systemInfo.classicSystemInfo.GetActiveMedia(out ms);
            if (250 != (int)ms && MediaSetting.InMemory == ms)
            {
                return 1;
            }
            else
            {
                return 0;
            }
        }

        /// <summary>
        /// フォルダパスにバックスラッシュを加える
        /// </summary>
        /// <param name="path">フォルダパス</param>
        /// <returns>バックスラッシュを加えたフォルダパス</returns>
        protected string AddBackslash(string path)
        {
            string modifyPath = path;
            // The path must not be empty, because its last character is read. A path that already
            // ends in a backslash is returned unchanged.
            if ('\\' != path[path.Length - 1])
            {
                // A drive named by its folder (a mount point, where there are no drive letters)
                // gets no ":" either.
                if ('\\' != path[0] && !Path.IsPathRooted(path) &&
                    ':' != path[path.Length - 1])
                {
                    modifyPath += ":";
                }
                modifyPath += "\\";
            }

            return modifyPath;
        }

        /// <summary>
        /// 指定したフォルダ名が存在するかどうか
        /// </summary>
        /// <param name="folderType">ボイスフォルダ名</param>
        /// <returns>true=ある false=ない</returns>               
        public bool EnablesFolder(DictationFolder.FolderType folderType)
        {
            bool enablesFolder = false;

            // A linear search that stops at the first folder of the requested type.
            foreach (DeviceDictationFolder ddf in this.enabledFolderList)
            {
                if (ddf.Type == folderType)
                {
                    enablesFolder = true;
                    break;
                }
            }

            return enablesFolder;
        }

        /// <summary>
        /// 指定のフォルダ種別のフォルダ一覧を取得する
        /// </summary>
        /// <param name="folderTypeList">フォルダ種別リスト</param>
        /// <returns>フォルダ一覧</returns>
        public List<DeviceDictationFolder> GetEnableFolderList(List<DictationFolder.FolderType> folderTypeList)
        {
            List<DeviceDictationFolder> enableSettingFolderList = new List<DeviceDictationFolder>();
            // Results follow the order of enabledFolderList, not the order of the requested types.
            // A type listed twice adds its folders twice.
            foreach (DeviceDictationFolder ddf in this.enabledFolderList)
            {
                foreach (DictationFolder.FolderType type in folderTypeList)
                {
                    if (ddf.Type == type)
                    {
                        enableSettingFolderList.Add(ddf);
                    }
                }
            }
            return enableSettingFolderList;
        }

        /// <summary>
        /// The methods below pass the call through to the connected Device and return its result
        /// unchanged.
        /// </summary>
        public bool IsDS9500()
        {
            return this.connectedDevice.IsDS9500();
        }

        public bool GetReadOnlyAttrAccess(out bool readOnlyAttr)
        {
            return this.connectedDevice.GetReadOnlyAttrAccess(out readOnlyAttr);
        }

        public bool SetReadOnlyAttrAccess(bool readOnlyAttr)
        {
            return this.connectedDevice.SetReadOnlyAttrAccess(readOnlyAttr);
        }

        /// <summary>
        /// デバイスの音声管理DB（Dictation.db）を指定したパスにコピーする
        /// </summary>
        public bool GetDictationManageDB(string outputPath)
        {
            return this.connectedDevice.GetDictationManageDB(outputPath);
        }

        /// <summary>
        /// デバイスのワイヤレスダウンロード設定（WCSの接続先、フォルダごとの保存先など）を取得する
        /// </summary>
        public bool GetWirelessDownloadSettings(out WirelessDownloadSettings settings)
        {
            // The settings start from the default value, so on a false return the caller still
            // receives an initialized struct.
            settings = default(WirelessDownloadSettings);
            SystemInformation systemInfo = this.ConnectedStorageDevice.odiDev == null ? null : this.ConnectedStorageDevice.odiDev.systemInfo;
            AdvancedWirelessDownload download;
            // This fails when there is no ODI device, no version 3 information, a result other
            // than Success, or no data, checked in that order.
            if (systemInfo == null || systemInfo.system3Info == null
                || systemInfo.system3Info.GetAdvancedWirelessDownload(out download) != DSS.DeviceOperation.ResultCode.Success || download == null)
            {
                return false;
            }
            settings.wcsSettings.hostName = download.hostName;
            settings.wcsSettings.port = download.port;
            string path;
            // A folder with no configured path is reported as an empty string, not null.
            settings.downloadPath.folderA = download.downloadPath.TryGetValue(DeviceVoiceFolderNo.FolderA, out path) ? path : string.Empty;
            settings.downloadPath.folderB = download.downloadPath.TryGetValue(DeviceVoiceFolderNo.FolderB, out path) ? path : string.Empty;
            settings.downloadPath.folderC = download.downloadPath.TryGetValue(DeviceVoiceFolderNo.FolderC, out path) ? path : string.Empty;
            settings.downloadPath.folderD = download.downloadPath.TryGetValue(DeviceVoiceFolderNo.FolderD, out path) ? path : string.Empty;
            settings.downloadPath.folderE = download.downloadPath.TryGetValue(DeviceVoiceFolderNo.FolderE, out path) ? path : string.Empty;
            settings.downloadPath.folderF = download.downloadPath.TryGetValue(DeviceVoiceFolderNo.FolderF, out path) ? path : string.Empty;
            settings.downloadPath.folderG = download.downloadPath.TryGetValue(DeviceVoiceFolderNo.FolderG, out path) ? path : string.Empty;
            // Only On maps to true. Any other value disables renaming or WAV conversion.
            settings.renameSettings.enable = (download.renameDownload == OnOffSetting.On);
            settings.wavConversionSettings.enable = (download.wavConversion == OnOffSetting.On);
            return true;
        }

        /// <summary>
        /// WCSでダウンロードする対象のファイル（フォルダごとに指定された名前で、ダウンロードGUIDのないもの）を取得する
        /// </summary>
        /// <param name="targetFileNames">フォルダごとの対象ファイル名</param>
        /// <param name="copyAllFiles">trueなら録音中のファイルも対象にする</param>
        public List<WCSDownloadTargetDictationFile> GetWCSDownloadTargetFiles(Dictionary<DictationFolder.FolderType, IReadOnlyList<string>> targetFileNames, bool copyAllFiles)
        {
            List<WCSDownloadTargetDictationFile> targetFiles = new List<WCSDownloadTargetDictationFile>();
            foreach (KeyValuePair<DictationFolder.FolderType, IReadOnlyList<string>> entry in targetFileNames)
            {
                // Keys outside folders A to G, null lists and empty lists are skipped without
                // querying the device.
                if (!DictationFolder.IsFolderAToG(entry.Key) || entry.Value == null || entry.Value.Count == 0)
                {
                    continue;
                }
                // The device folder is found by offset from FolderA. For example, FolderC becomes
                // DeviceVoiceFolderNo.FolderA plus 2, which is then cast to oaDeviceFolder.
                oaDeviceFolder folder = (oaDeviceFolder)(DeviceVoiceFolderNo.FolderA + (entry.Key - DictationFolder.FolderType.FolderA));
                IOAEnumDvrFile files = this.ConnectedStorageDevice.GetFiles(folder, oaMediaType.OA_MEDIATYPE_CURRENTACTIVE);
                // The enumerator is advanced exactly Count times. A null result from GetFiles
                // contributes no files.
                for (int i = 0; files != null && i < files.Count; i++)
                {
                    IOADeviceFile file = files.Next();
                    IOAFile audioFile = (IOAFile)file;
                    // Names are matched ignoring case. A file that already carries a download GUID
                    // is excluded whatever its name.
                    if (!entry.Value.Contains(audioFile.FileName, StringComparer.OrdinalIgnoreCase)
                        || !string.IsNullOrEmpty(((IOAManufacturerFile2)file).DssDownloadGUID))
                    {
                        continue;
                    }
                    // Without copyAllFiles, only files whose dictation status is
                    // recording-finished are taken.
                    if (copyAllFiles || audioFile.DssDictationStatus == oaDssDictationStatus.OA_DSS_DICTATION_STATUS_RECORDING_FINISHED)
                    {
                        targetFiles.Add(new WCSDownloadTargetDictationFile(file));
                    }
                }
            }
            return targetFiles;
        }

        /// <summary>
        /// このストレージデバイスのコネクトデバイスが指定しているデバイスか比較する
        /// </summary>
        /// <param name="comparedDevice"></param>
        /// <returns></returns>
        public bool EqualsDevice(Device comparedDevice)
        {
            // The match depends entirely on Device.Equals. No other field of this object takes
            // part.
            if(this.connectedDevice.Equals(comparedDevice))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// アイコン画像を取得する
        /// </summary>
        /// <param name="storageDevice">ストレージデバイス</param>
        /// <returns>アイコン画像</returns>
        private Icon GetIconImage(DSS.DeviceOperation.StorageDevice storageDevice)
        {           
            using (AutoCriticalSection acs = new AutoCriticalSection(storageDevice))
            {
                if (!acs.IsEnable())
                {
                    return null;
                }

                ODIDevice device = storageDevice.odiDev;
                if (null == device || null == device.recorderInfo)
                {
                    return null;
                }

                RecordIconData iconData = null;
                device.recorderInfo.GetRecordIconData(out iconData);
                // A missing recorder info, icon data or icon list, or an empty list, all give a
                // null icon. Otherwise the first icon in the list is used.
                if (null == iconData || null == iconData.iconList || 0 >= iconData.iconList.Length)
                {
                    return null;
                }

                return iconData.iconList[0];
            }
        }        
        
        /// <summary>
        ///  SetEnabledDictationFolderList
        /// </summary>  
        ///<returns>true(成功), false(失敗)</returns>    
        protected abstract bool SetEnabledDictationFolderList(DSS.DeviceOperation.StorageDevice storageDevice);

        /// <summary>
        /// ダウンロード完了表示を行う
        /// </summary>
        public abstract void ShowCompleteDownload();

        /// <summary>
        /// デバイスが RemovableDriveであるか判定する
        /// </summary>
        /// <returns>true(RemovableDriveである) / false(RemovableDriveではない)</returns>
        public bool IsRemovableDrive()
        {
            // The comparison uses the current culture and ignores case.
            return modelName.Equals(RemovableDriveName, StringComparison.CurrentCultureIgnoreCase);
        }

        /// <summary>
        /// classicODIな機器の固有情報を格納するclass
        /// </summary>
        protected class ClassicDeviceInfo
        {
            private int enabledFolderCount;
            private List<string> folderNameList = new List<string>();

            /// <summary>
            /// フォルダ数
            /// </summary>
            public int EnabledFolderConut
            {
                get { return enabledFolderCount; }
            }

            /// <summary>
            /// The folder count is fixed at construction. Names added later do not change it.
            /// </summary>
            public ClassicDeviceInfo(int enabledFolderCount)
            {
                this.enabledFolderCount = enabledFolderCount;
            }

            public void AddFolderName(string folderName)
            {
                folderNameList.Add(folderName);
            }
        }
    }
}
