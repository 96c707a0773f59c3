/*
 * Reads a DVR recorder's core and recording-support capabilities through the recorder SDK's device
 * and capability interfaces, and caches each result. The public getters check their cache field
 * and fill it on first use. Filling it calls a private reader that validates the device (present,
 * of DVR type, with capabilities) and copies each capability value into a new info object. The
 * getters then hand the caller the Clone of the cached object, and a failed read caches nothing,
 * so a later call tries again. ModelName must be set before the first successful core info read,
 * because the cached object keeps whatever value it had then. Playback, icon, folder and display
 * queries always report NotSupported.
 */
using System;
using System.Reflection;

namespace DSS.DeviceOperation
{
    /// <summary>
    /// Holds one device's two SDK interfaces and two result caches; the cache fields are set by
    /// whichever call first reads successfully and are never cleared afterwards.
    /// </summary>
    public class RecorderInformation
    {
        // IOADeviceの実装
        private interop.SoltaRel.IOADevice ioaDevice;
        // IOADvrCapabilitiesの実装
        private interop.SoltaRel.IOADvrCapabilities2 dvrCapabilities;
        // RecorderCoreInfoのキャッシュ領域
        private RecorderCoreInfo keepRecorderCoreInfo;
        // RecordSupportInfoのキャッシュ領域
        private RecordSupportInfo keepRecordSupportInfo;

        /// <summary>
        /// Only read while building the core info, so changing it after that info has been cached
        /// has no effect on what GetRecorderCoreInfo returns.
        /// </summary>
        internal string ModelName { private get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="ioaDevice">デバイスインターフェース</param>
        /// <param name="dvrCapabilities">DVR機器情報</param>
        internal RecorderInformation(interop.SoltaRel.IOADevice ioaDevice, interop.SoltaRel.IOADvrCapabilities2 dvrCapabilities)
        {
            // Both interfaces are kept for the object's lifetime; each reader checks them for null
            // on every attempt, which is what lets the parameterless constructor leave them unset.
            this.ioaDevice = ioaDevice;
            this.dvrCapabilities = dvrCapabilities;
        }

        /// <summary>
        /// An empty instance, for a device that has none: every read reports that no device is
        /// present.
        /// </summary>
        internal RecorderInformation()
        {
        }

        /// <summary>
        /// Playback support information. The recorder SDK's capabilities hold none (they were read
        /// through the older device manager), so this reports NotSupported with no information.
        /// </summary>
        public ResultCode GetPlaybackSupportInfo(out PlaybackSupportInfo playbackInfo)
        {
            // The out value is always null alongside NotSupported, so callers must check the code
            // before using the object.
            playbackInfo = null;
            return ResultCode.NotSupported;
        }

        /// <summary>
        /// The recorder's icons: none in the recorder SDK's capabilities, as for playback.
        /// </summary>
        public ResultCode GetRecordIconData(out RecordIconData iconData)
        {
            iconData = null;
            return ResultCode.NotSupported;
        }

        /// <summary>
        /// The recorder's folder structure (RFSO): none in the recorder SDK's capabilities, as for
        /// playback.
        /// </summary>
        public ResultCode GetRecorderFolderStructure(ref RecorderFolderStructure folderStructure)
        {
            // Unlike the other getters this takes a ref parameter, so whatever the caller passed
            // in is overwritten with null here.
            folderStructure = null;
            return ResultCode.NotSupported;
        }

        /// <summary>
        /// Display support information: none in the recorder SDK's capabilities, as for playback.
        /// </summary>
        public ResultCode GetDisplaySupportInfo(out DisplaySupportInfo displayInfo)
        {
            displayInfo = null;
            return ResultCode.NotSupported;
        }

        /// <summary>
        /// 製品IDの取得
        /// </summary>
        /// <returns>
        /// ・0で有効な値は返ってこない
        ///  0以外であれば製品IDが返ってくる
        /// </returns>
        internal UInt64 GetProductID() {
            // Without a device, 0 is returned, the value marked above as not valid; an instance
            // made by the parameterless constructor always lands here.
            if (this.ioaDevice != null) {
                return Device.GetProductID(this.ioaDevice);
            }
            return 0x0;
        }
        
        /// <summary>
        /// 本体情報の取得（キャッシュ優先）
        /// </summary>
        /// <param name="coreInfo">対象レコーダー情報（更新先）</param>
        /// <returns>ResultCode</returns>
        public ResultCode GetRecorderCoreInfo(out RecorderCoreInfo coreInfo)
        {
            coreInfo = null;
            ResultCode rc = ResultCode.OK;

            // Only an OK result is cached. On failure the field stays null, coreInfo stays null
            // and the error code is returned, so the next call reads the device again. Once the
            // field is set, later calls return OK without touching the device.
            if (this.keepRecorderCoreInfo == null)
            {
                RecorderCoreInfo tmpInfo = null;
                rc = GetKeepRecordCoreInfo(out tmpInfo);
                if (rc == ResultCode.OK)
                {
                    // 更新完了のデータをキープ
                    this.keepRecorderCoreInfo = tmpInfo;
                }
            }

            // プロパティに保存されているデータを返却
            if (this.keepRecorderCoreInfo != null)
            {
                // The caller receives the result of Clone rather than the cached reference itself.
                coreInfo = (RecorderCoreInfo)this.keepRecorderCoreInfo.Clone();
            }
            return rc;
        }

        /// <summary>
        /// 本体情報の取得（キャッシュ無視して取得）
        /// </summary>
        /// <param name="coreInfo">対象レコーダー情報（更新先）</param>
        /// <returns>ResultCode</returns>
        private ResultCode GetKeepRecordCoreInfo(out RecorderCoreInfo coreInfo)
        {
            // Passed to every log call below so each entry names this method.
            var method = MethodBase.GetCurrentMethod();
            coreInfo = null;

            // IOADeviceがない場合は処理しない
            if (this.ioaDevice == null)
            {
                // An instance built with the parameterless constructor fails here on every call,
                // and since nothing gets cached it retries each time.
                Logger.LogError(method, "this.ioaDevice == null");
                return ResultCode.DSSLibraryException;
            }
            // DVRじゃない場合は処理しない
            if (this.ioaDevice.DeviceType != interop.SoltaRel.oaDeviceType.OA_DEVICE_DVR)
            {
                // The type check runs before the capabilities check, so a non-DVR device is
                // reported as such even when its capabilities are also missing.
                Logger.LogError(method, "Invalid DeviceType, DeviceType=[{0}]", this.ioaDevice.DeviceType.ToString());
                return ResultCode.DSSLibraryException;
            }
            // 機器情報が取得できてない場合は処理しない
            if (this.dvrCapabilities == null)
            {
                Logger.LogError(method, "this.dvrCapabilities == null");
                return ResultCode.DSSLibraryException;
            }

            try
            {
                // The object is created before any capability is read, so an exception part-way
                // leaves it half filled; GetRecorderCoreInfo then discards it because it caches
                // only OK results.
                coreInfo = new RecorderCoreInfo();

                // 機器情報から格納先
                var devDvr = (interop.SoltaRel.IOADvrDevice)this.ioaDevice;
                // The device is cast to the DVR device interface to read Destination, which
                // becomes the Country value; if that cast or any later read throws, the catch
                // below turns it into DSSLibraryException.
                coreInfo.recorderCountry = (Country)devDvr.Destination;
                coreInfo.maxFile = (ushort)this.dvrCapabilities.Menu_General_File_FileMaxCount;
                coreInfo.maxVoiceFolder = (ushort)this.dvrCapabilities.Advanced_FolderPropertyList_FolderCount;

                // 機種名
                coreInfo.modelName = this.ModelName;

                // シリアル
                coreInfo.serialNumber = Device.GetSerialNumber(this.ioaDevice);

                // Vender ID
                coreInfo.venderID = (ushort)(Device.GetVendorID(this.ioaDevice));

                // Product ID
                coreInfo.productIDMain = (ushort)(Device.GetProductID(this.ioaDevice));

                // フォルダ名種別
                coreInfo.voiceFolderFormatEx = (UInt32)this.dvrCapabilities.Menu_General_VoiceFolderFormats_Supported;

                // LCDコントラスト最大値
                coreInfo.maxLCDContrast = (byte)this.dvrCapabilities.Menu_General_LCDContrast_MaxValue;
                // A reported maximum of 0 is replaced with 250, so a capability value of 0 gives
                // maxLCDContrast 250, while any other value, such as 10, is kept as read.
                if (coreInfo.maxLCDContrast == 0)
                {
                    coreInfo.maxLCDContrast = 250;
                }

                // 音量最大値
                coreInfo.maxVolume = (byte)this.dvrCapabilities.Menu_Playback_Volume_MaxValue;
                // 節電タイマー値
                coreInfo.saveTimer = (UInt16)this.dvrCapabilities.Menu_General_PowerSaveModes_Supported;
                // 対応言語種別
                coreInfo.language = (UInt16)this.dvrCapabilities.Menu_Display_Languages_Supported;

                // ボタンタイプ
                if (Device.GetButtonType(this.ioaDevice) == ButtonType.ButtonType)
                {
                    // Only an exact ButtonType result is kept; every other value returned by
                    // Device.GetButtonType is recorded as SliderType.
                    coreInfo.buttonType = ButtonType.ButtonType;
                }
                else
                {
                    coreInfo.buttonType = ButtonType.SliderType;
                }

                // スライダ―種別
                coreInfo.supportSliderType = (UInt16)this.dvrCapabilities.Advanced_FunctionButton_SliderTypes_Supported;
                // 対応DSS種別
                coreInfo.supportDSS = (UInt16)this.dvrCapabilities.Advanced_Dictation_DSSModes_Supported;
                // 対応USB種別
                coreInfo.supportUSB = (UInt16)this.dvrCapabilities.Menu_General_USBModes_Supported;
                // メディア切替種別
                coreInfo.supportMediaChange = (UInt16)this.dvrCapabilities.Menu_General_MediaTypes_Supported;
                // ビープ種別
                coreInfo.beepEvent = (UInt16)this.dvrCapabilities.Advanced_General_BeepEventTypes_Supported;
                // ダウンロードファイル種別
                coreInfo.supportDownloadFileType = (byte)this.dvrCapabilities.Advanced_Dictation_DownloadFileTypes_Supported;
                // PINパーミッションタイミング種別
                coreInfo.supportPinPermissionTiming = (byte)this.dvrCapabilities.Advanced_Security_Authentication_PINAuthModes_Supported;
                // PINパーミッション最大回数
                coreInfo.maxPinPermission = (byte)this.dvrCapabilities.Advanced_Security_Authentication_PINAuthTry_MaxCount;
            }
            catch (Exception ex)
            {
                // The exception itself is logged, and the caller sees only DSSLibraryException,
                // the same code as for a missing or non-DVR device.
                Logger.LogError(method, ex);
                return ResultCode.DSSLibraryException;
            }

            return ResultCode.OK;
        }

        /// <summary>
        /// 録音設定情報の取得（キャッシュ優先）
        /// </summary>
        /// <param name="recordInfo">対象情報格納先（更新先）</param>
        /// <returns>ResultCode</returns>
        public ResultCode GetRecordSupportInfo(out RecordSupportInfo recordInfo)
        {
            recordInfo = null;
            ResultCode rc = ResultCode.OK;

            // Same cache rule as for the core info: the field is filled only on OK, and until then
            // every call reads the device again.
            if (this.keepRecordSupportInfo == null)
            {
                RecordSupportInfo tmpInfo = null;
                rc = GetKeepRecordSupportInfo(out tmpInfo);
                if (rc == ResultCode.OK)
                {
                    // 更新完了のデータをキープ
                    this.keepRecordSupportInfo = tmpInfo;
                }
            }

            // プロパティに保存されているデータを返却
            if (this.keepRecordSupportInfo != null)
            {
                recordInfo = (RecordSupportInfo)this.keepRecordSupportInfo.Clone();
            }
            return rc;
        }
        
        /// <summary>
        /// 録音設定情報の取得
        /// </summary>
        /// <param name="recordInfo">対象情報格納先（更新先）</param>
        /// <returns>ResultCode</returns>
        private ResultCode GetKeepRecordSupportInfo(out RecordSupportInfo recordInfo)
        {
            var method = MethodBase.GetCurrentMethod();
            recordInfo = null;

            // IOADeviceがない場合は処理しない
            if (this.ioaDevice == null)
            {
                // The three guards repeat the core info checks in the same order, so both readers
                // fail alike for the empty instance or a non-DVR device.
                Logger.LogError(method, "this.ioaDevice == null");
                return ResultCode.DSSLibraryException;
            }
            // DVRじゃない場合は処理しない
            if (this.ioaDevice.DeviceType != interop.SoltaRel.oaDeviceType.OA_DEVICE_DVR)
            {
                Logger.LogError(method, "Invalid DeviceType, DeviceType=[{0}]", this.ioaDevice.DeviceType.ToString());
                return ResultCode.DSSLibraryException;
            }
            // 機器情報が取得できてない場合は処理しない
            if (this.dvrCapabilities == null)
            {
                Logger.LogError(method, "this.dvrCapabilities == null");
                return ResultCode.DSSLibraryException;
            }

            // As in the core info read, an exception thrown by these capability reads is logged
            // and turned into DSSLibraryException.
            try
            {
            // As with the core info, a half-filled object left by an exception is dropped by
            // GetRecordSupportInfo, which caches only OK results.
            recordInfo = new RecordSupportInfo();

            // 録音モード
            var tmpRecordMode = RecordSupportInfo.ToRecordingMode(this.dvrCapabilities.Menu_Recording_Formats_Supported);
            // The supported recording formats go through ToRecordingMode, and the converted value
            // is stored as a uint.
            recordInfo.recMode = (uint)tmpRecordMode;

            // 録音感度モード
            var tmpRecordSensitivity = RecordSupportInfo.ToMicrophoneSensitivity(this.dvrCapabilities.Menu_Recording_MicrophoneSensitivity_Supported);
            // The supported sensitivities go through ToMicrophoneSensitivity, and its result is
            // stored without a further cast.
            recordInfo.recSensitivityMode = tmpRecordSensitivity;

            // ダイレクト録音機能
            recordInfo.recFunction = (byte)this.dvrCapabilities.Advanced_Dictation_RecordingOperations_Supported;
            }
            catch (Exception ex)
            {
                Logger.LogError(method, ex);
                return ResultCode.DSSLibraryException;
            }

            // OK is returned only after every field above has been read without an exception.
            return ResultCode.OK;
        }
    }
}
