/*
 * Binds two device menu display choices to two groups of radio buttons: the item shown while
 * stopped or playing, and the item shown while recording. These choices move between the screen
 * and three stores. When the parent is exactly a DeviceSettingUC in customization tool mode,
 * LoadOptions and WriteBackOptions exchange a VoiceDisplayInfo with the parent's
 * DeviceInfoManager, chosen by comparing DeviceName with two localized device names. Otherwise
 * they read and write the first CfgDvElmtDisplay in the cached device's element table and submit
 * the device to the option manager. LoadDataFromDevice, UpdateDataToDevice and ResetData talk to a
 * connected Device under an AutoCriticalSection, and most radio buttons report changes through
 * InputValue_Changed to ApplySetting.
 */
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;

using OptionManagement;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class DeviceMenuDisplayDetailUC : SettingDetailUC
    {
        /// <summary>
        /// キャッシュしているデバイス情報
        /// </summary>
        private CfgDvElmtDisplay cacheDeviceDisplay = null;
        /// <summary>
        /// キャッシュしているキー
        /// </summary>
        private string casheElementKey = null;

        /// <summary>
        /// デバイスカスタマイズツールのデータ
        /// </summary>
        private VoiceDisplayInfo voiceDisplayDataInfo = null;

        /// <summary>
        /// The designer builds the controls with English captions and Level Meter checked;
        /// SetControls and LoadOptions replace these later.
        /// </summary>
        public DeviceMenuDisplayDetailUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 画面に表示する名称を各言語のリソースから取得し、設定する。
        /// </summary>
        private void SetControls()
        {
            // Captions come from the Glossary for the current language, set in the same
            // top-to-bottom order as the designer layout: seven choices for stop/play and two for
            // recording.
            grpDisplayItem.Text = Glossary.GetString(GlossaryIndex.DisplayItemAtStopPlayTitle);
            rbtFileLength.Text = Glossary.GetString(GlossaryIndex.DisplayItemAtStopPlayLengthTitle);
            rbtRecDate.Text = Glossary.GetString(GlossaryIndex.DisplayItemAtStopPlayRecDateTitle);
            rbtDateTime.Text = Glossary.GetString(GlossaryIndex.DisplayItemAtStopPlayRecDateTimeTitle);
            rbtComment.Text = Glossary.GetString(GlossaryIndex.DisplayItemAtStopPlayCommentTitle);
            rbtRemaining.Text = Glossary.GetString(GlossaryIndex.DisplayItemAtStopPlayRemainingTitle);
            rbtWorkType.Text = Glossary.GetString(GlossaryIndex.DisplayItemAtStopPlayWorkTypeTitle);
            rbtTime.Text = Glossary.GetString(GlossaryIndex.DisplayItemAtStopPlayTimeTitle);

            grpDisplayItemRecording.Text = Glossary.GetString(GlossaryIndex.DisplayItemAtRecordingTitle);
            rbtLevelMeter.Text = Glossary.GetString(GlossaryIndex.DisplayItemAtStopLevelMeterTitle);
            rbtMemory.Text = Glossary.GetString(GlossaryIndex.DisplayItemAtStopMemoryTitle);
        }

        /// <summary>
        /// デバイス情報をキャッシュオブジェクトに格納する
        /// </summary>
        /// <returns>格納に成功したか</returns>
        public override bool WriteBackOptions()
        {
            // The base class decides first; if it rejects the write, neither the device info
            // manager nor the option manager is touched.
            if (!base.WriteBackOptions())
            {
                return false;
            }

            // The type test is exact, so a parent that only derives from DeviceSettingUC falls
            // through to the option manager path below.
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;
                if (deviceSettingUC.IsDeviceCustomizationTool == true)
                {
                    // Only modePlay and modeRec of the held VoiceDisplayInfo are overwritten from
                    // the radio buttons; if LoadOptions never filled the field it is still null
                    // and WriteDeviceInfoData leaves it so.
                    this.WriteDeviceInfoData(ref this.voiceDisplayDataInfo);

                    // The device is picked by comparing DeviceName with localized glossary
                    // strings: the DS2430 name is stored through the DS4000 setter and the DS2300
                    // name through the DS3300 setter.
                    if (this.DeviceName == Glossary.GetString(GlossaryIndex.deviceDS2430))
                    {
                        deviceSettingUC.DeviceInfoManager.SetDS4000VoiceDisplayInfo(this.voiceDisplayDataInfo);
                    }
                    else if (this.DeviceName == Glossary.GetString(GlossaryIndex.deviceDS2300))
                    {
                        deviceSettingUC.DeviceInfoManager.SetDS3300VoiceDisplayInfo(this.voiceDisplayDataInfo);
                    }
                    else
                    {
                        // Any other device name in tool mode reports failure and skips the option
                        // manager path entirely.
                        return false;
                    }
                    return true;
                }
            }

            // Outside tool mode the result stays false unless a cached device exists, a
            // CacheOptionManager exists and SetCfgDvDevice returns NORMAL.
            bool ret = false;
            if (this.cacheDevice != null)
            {
                // If LoadOptions found no display element, the cached device is still submitted to
                // the option manager, just without the screen's choices.
                if (this.cacheDeviceDisplay != null)
                {
                    this.SetDataToCacheDeviceDisplay();
                    // The edited element is stored back under the key LoadOptions recorded, and
                    // the table is then reassigned through the hstElementList property rather than
                    // only changed in place.
                    Hashtable ht = this.cacheDevice.hstElementList;
                    ht[this.casheElementKey] = this.cacheDeviceDisplay;
                    this.cacheDevice.hstElementList = ht;
                }

                if (this.CacheOptionManager != null)
                {
                    ret = (((IOptionManager)this.CacheOptionManager).SetCfgDvDevice(this.cacheDevice) == OptionManagement.Return.NORMAL);
                }
            }
            return ret;
        }

        /// <summary>
        /// キャッシュしたデバイスの表示に画面のデバイス設定情報を反映する
        /// </summary>
        private void SetDataToCacheDeviceDisplay()
        {
            // Same guards as SetDataFromCacheDeviceDisplay; with no cached device or display
            // element the method changes nothing.
            if (this.cacheDevice != null && cacheDeviceDisplay != null)
            {
                // Radio buttons in one group box exclude each other, so at most one branch runs
                // per group; if none is checked the stored value is left unchanged.
                if (this.rbtFileLength.Checked == true)
                {
                    // A transfer value is cleared only when the selection actually changes: stored
                    // REC_DATE with File Length now checked sets
                    // uiDisplayItemStopPlayTransferValue to 0 and then FILE_LENGTH, while saving
                    // FILE_LENGTH over FILE_LENGTH keeps the existing transfer value.
                    if (cacheDeviceDisplay.uiDisplayItemStopPlay != (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.FILE_LENGTH)
                    {
                        cacheDeviceDisplay.uiDisplayItemStopPlayTransferValue = 0;
                    }

                    cacheDeviceDisplay.uiDisplayItemStopPlay = (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.FILE_LENGTH;
                }
                else if (this.rbtRecDate.Checked == true)
                {
                    if (cacheDeviceDisplay.uiDisplayItemStopPlay != (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.REC_DATE)
                    {
                        cacheDeviceDisplay.uiDisplayItemStopPlayTransferValue = 0;
                    }

                    cacheDeviceDisplay.uiDisplayItemStopPlay = (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.REC_DATE;
                }
                else if (this.rbtDateTime.Checked == true)
                {
                    if (cacheDeviceDisplay.uiDisplayItemStopPlay != (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.REC_TIME)
                    {
                        cacheDeviceDisplay.uiDisplayItemStopPlayTransferValue = 0;
                    }

                    cacheDeviceDisplay.uiDisplayItemStopPlay = (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.REC_TIME;
                }
                else if (this.rbtComment.Checked == true)
                {
                    if (cacheDeviceDisplay.uiDisplayItemStopPlay != (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.COMMENT)
                    {
                        cacheDeviceDisplay.uiDisplayItemStopPlayTransferValue = 0;
                    }

                    cacheDeviceDisplay.uiDisplayItemStopPlay = (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.COMMENT;
                }
                else if (this.rbtRemaining.Checked == true)
                {
                    if (cacheDeviceDisplay.uiDisplayItemStopPlay != (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.REMAINING_TIME)
                    {
                        cacheDeviceDisplay.uiDisplayItemStopPlayTransferValue = 0;
                    }

                    cacheDeviceDisplay.uiDisplayItemStopPlay = (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.REMAINING_TIME;
                }
                else if (this.rbtWorkType.Checked == true)
                {
                    if (cacheDeviceDisplay.uiDisplayItemStopPlay != (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.WORK_TYPE)
                    {
                        cacheDeviceDisplay.uiDisplayItemStopPlayTransferValue = 0;
                    }

                    cacheDeviceDisplay.uiDisplayItemStopPlay = (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.WORK_TYPE;
                }
                else if (this.rbtTime.Checked == true)
                {
                    if (cacheDeviceDisplay.uiDisplayItemStopPlay != (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.TIME)
                    {
                        cacheDeviceDisplay.uiDisplayItemStopPlayTransferValue = 0;
                    }

                    cacheDeviceDisplay.uiDisplayItemStopPlay = (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.TIME;
                }

                // The recording item follows the same rule with its own transfer value and the
                // OptionManager enum: switching Level_Meter to Memory zeroes
                // uiDisplayItemRecordingTransferValue, keeping Memory leaves it alone.
                if (this.rbtLevelMeter.Checked == true)
                {
                    if (cacheDeviceDisplay.uiDisplayItemRecording != (uint)OptionManager.DisplayItemRecordingDef.Level_Meter)
                    {
                        cacheDeviceDisplay.uiDisplayItemRecordingTransferValue = 0;
                    }

                    cacheDeviceDisplay.uiDisplayItemRecording = (uint)OptionManager.DisplayItemRecordingDef.Level_Meter;
                }
                else if (this.rbtMemory.Checked == true)
                {
                    if (cacheDeviceDisplay.uiDisplayItemRecording != (uint)OptionManager.DisplayItemRecordingDef.Memory)
                    {
                        cacheDeviceDisplay.uiDisplayItemRecordingTransferValue = 0;
                    }

                    cacheDeviceDisplay.uiDisplayItemRecording = (uint)OptionManager.DisplayItemRecordingDef.Memory;
                }
            }
        }

        /// <summary>
        /// 画面を名称を各言語のリソースから取得し、設定する。
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            // The only per-profile setup for this page is localizing its captions.
            SetControls();
        }

        /// <summary>
        /// OptionManagerよりアイテム情報を取得して画面に表示する
        /// </summary>
        protected override void LoadOptions()
        {
            // The loading flag is raised while radio buttons are set from stored data and lowered
            // again before every return below.
            this._blnDataLoading = true;
            // Clearing the cached element first means a device without a display element makes
            // WriteBackOptions skip the element update instead of reusing one from an earlier
            // load.
            cacheDeviceDisplay = null;

            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC deviceSettingUC = (DeviceSettingUC)this.parentSettingUC;
                // In tool mode data comes from the DeviceInfoManager; a device name matching
                // neither glossary entry loads nothing and leaves the buttons as they were, and
                // base.LoadOptions is not called on this path.
                if (deviceSettingUC.IsDeviceCustomizationTool == true)
                {
                    if (this.DeviceName == Glossary.GetString(GlossaryIndex.deviceDS2430))
                    {
                        // The out parameter replaces voiceDisplayDataInfo, the field
                        // WriteBackOptions later fills from the screen and hands back to the
                        // manager.
                        deviceSettingUC.DeviceInfoManager.GetDS4000VoiceDisplayInfo(out this.voiceDisplayDataInfo);
                        this.LoadDeviceInfoData(this.voiceDisplayDataInfo);
                    }
                    else if (this.DeviceName == Glossary.GetString(GlossaryIndex.deviceDS2300))
                    {
                        deviceSettingUC.DeviceInfoManager.GetDS3300VoiceDisplayInfo(out this.voiceDisplayDataInfo);
                        this.LoadDeviceInfoData(this.voiceDisplayDataInfo);
                    }
                    this._blnDataLoading = false;
                    return;
                }
            }

            // With no cached device there is nothing to show; this return also skips
            // base.LoadOptions.
            if (this.cacheDevice == null)
            {
                this._blnDataLoading = false;
                return;
            }

            // Only the first value whose exact type is CfgDvElmtDisplay is used, and its key is
            // remembered so WriteBackOptions can store it under the same key; with several such
            // entries, the one picked depends on Hashtable enumeration order.
            foreach (DictionaryEntry hs in this.cacheDevice.hstElementList)
            {
                if (hs.Value.GetType() == typeof(CfgDvElmtDisplay))
                {
                    this.cacheDeviceDisplay = (CfgDvElmtDisplay)hs.Value;
                    this.casheElementKey = hs.Key.ToString();
                    break;
                }
            }

            if (this.cacheDeviceDisplay != null)
            {
                this.SetDataFromCacheDeviceDisplay();
            }
            else
            {
                // A missing display element is logged as an error with the device name, and the
                // radio buttons keep their current state.
                Log.Output(Log.LogType.Error, "DeviceMenuDisplayDetailUC", "LoadOptions",
                    string.Format("OptionManagerに/Device/{0}/ElementType=8のXML情報がない", this.DeviceName));
            }

            this._blnDataLoading = false;
            // base.LoadOptions runs only on this path, after the flag has been lowered.
            base.LoadOptions();
        }

        /// <summary>
        /// デバイス情報を画面に表示する
        /// </summary>
        private void SetDataFromCacheDeviceDisplay()
        {
            // A stored value outside the listed cases checks no button, so that group keeps
            // whatever was checked before; checking a button clears the others in its group and
            // raises CheckedChanged.
            if (this.cacheDevice != null && this.cacheDeviceDisplay != null)
            {
                // 停止・再生中の表示
                if (cacheDeviceDisplay.uiDisplayItemStopPlay == (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.FILE_LENGTH)
                {
                    // ファイル長
                    rbtFileLength.Checked = true;
                }
                else if (cacheDeviceDisplay.uiDisplayItemStopPlay == (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.REC_DATE)
                {
                    // 録音日時
                    rbtRecDate.Checked = true;
                }
                else if (cacheDeviceDisplay.uiDisplayItemStopPlay == (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.REC_TIME)
                {
                    // 録音日開始時刻
                    rbtDateTime.Checked = true;
                }
                else if (cacheDeviceDisplay.uiDisplayItemStopPlay == (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.COMMENT)
                {
                    // コメント
                    rbtComment.Checked = true;
                }
                else if (cacheDeviceDisplay.uiDisplayItemStopPlay == (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.REMAINING_TIME)
                {
                    // 残量
                    rbtRemaining.Checked = true;
                }
                else if (cacheDeviceDisplay.uiDisplayItemStopPlay == (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.WORK_TYPE)
                {
                    // ワークタイプ
                    rbtWorkType.Checked = true;
                }
                else if (cacheDeviceDisplay.uiDisplayItemStopPlay == (uint)CfgDvElmtDisplay.uiDisplayItemStopPlayDef.TIME)
                {
                    // 時刻
                    rbtTime.Checked = true;
                }

                // 録音中の表示
                if (cacheDeviceDisplay.uiDisplayItemRecording == (uint)OptionManager.DisplayItemRecordingDef.Level_Meter)
                {
                    // レベルメーター
                    rbtLevelMeter.Checked = true;
                }
                else if (cacheDeviceDisplay.uiDisplayItemRecording == (uint)OptionManager.DisplayItemRecordingDef.Memory)
                {
                    // メモリーバー
                    rbtMemory.Checked = true;
                }
            }
        }

        public override void CallLoadOptions()
        {
            // Public entry so code outside the class hierarchy can reload the page from its
            // current source.
            this.LoadOptions();
        }

        /// <summary>
        /// The missing-input check adds nothing to the base class; every choice on this page is a
        /// radio button.
        /// </summary>
        protected override bool CheckForLack()
        {
            // 未入力チェック
            return base.CheckForLack();
        }

        /// <summary>
        /// Range checking is likewise left to the base class.
        /// </summary>
        protected override bool CheckValue()
        {
            // 値範囲チェック
            return base.CheckValue();
        }

        /// <summary>
        /// デバイス情報をキャッシュオブジェクトに格納する
        /// </summary>
        /// <param name="voiceDisplay">メニュ表示情報</param>
        private void WriteDeviceInfoData(ref VoiceDisplayInfo voiceDisplay)
        {
            // A null target is left untouched; otherwise only modePlay and modeRec are assigned,
            // and a group with nothing checked leaves its field at the incoming value.
            if (voiceDisplay == null)
            {
                return;
            }
            // 停止・再生中の表示
            if (this.rbtFileLength.Checked == true)
            {
                // ファイル長
                voiceDisplay.modePlay = DispModePlay.fileLength;
            }
            else if (this.rbtRecDate.Checked == true)
            {
                // 録音日時
                voiceDisplay.modePlay = DispModePlay.recdate;
            }
            else if (this.rbtDateTime.Checked == true)
            {
                // 録音日開始時刻
                voiceDisplay.modePlay = DispModePlay.recdateTime;
            }
            else if (this.rbtComment.Checked == true)
            {
                // コメント
                voiceDisplay.modePlay = DispModePlay.comment;
            }
            else if (this.rbtRemaining.Checked == true)
            {
                // 残量
                voiceDisplay.modePlay = DispModePlay.remainTime;
            }
            else if (this.rbtWorkType.Checked == true)
            {
                // ワークタイプ
                voiceDisplay.modePlay = DispModePlay.worktype;
            }
            else if (this.rbtTime.Checked == true)
            {
                // 時刻
                voiceDisplay.modePlay = DispModePlay.currentTime;
            }

            // 録音中の表示
            if (this.rbtLevelMeter.Checked == true)
            {
                // レベルメーター
                voiceDisplay.modeRec = DispModeRec.levelMeter;
            }
            else if (this.rbtMemory.Checked == true)
            {
                // メモリーバー
                voiceDisplay.modeRec = DispModeRec.memoryBar;
            }
        }

        /// <summary>
        /// デバイス情報を画面に表示する
        /// </summary>
        /// <param name="voiceDisplay">メニュ表示情報</param>
        private void LoadDeviceInfoData(VoiceDisplayInfo voiceDisplay)
        {
            // Same mapping as SetDataFromCacheDeviceDisplay but read from DispModePlay and
            // DispModeRec; a null argument or an unmatched mode leaves the buttons unchanged.
            if (voiceDisplay == null)
            {
                return;
            }
            // 停止・再生中の表示
            if (voiceDisplay.modePlay == DispModePlay.fileLength)
            {
                // ファイル長
                rbtFileLength.Checked = true;
            }
            else if (voiceDisplay.modePlay == DispModePlay.recdate)
            {
                // 録音日時
                rbtRecDate.Checked = true;
            }
            else if (voiceDisplay.modePlay == DispModePlay.recdateTime)
            {
                // 録音日開始時刻
                rbtDateTime.Checked = true;
            }
            else if (voiceDisplay.modePlay == DispModePlay.comment)
            {
                // コメント
                rbtComment.Checked = true;
            }
            else if (voiceDisplay.modePlay == DispModePlay.remainTime)
            {
                // 残量
                rbtRemaining.Checked = true;
            }
            else if (voiceDisplay.modePlay == DispModePlay.worktype)
            {
                // ワークタイプ
                rbtWorkType.Checked = true;
            }
            else if (voiceDisplay.modePlay == DispModePlay.currentTime)
            {
                // 時刻
                rbtTime.Checked = true;
            }

            // 録音中の表示
            if (voiceDisplay.modeRec == DispModeRec.levelMeter)
            {
                // レベルメーター
                rbtLevelMeter.Checked = true;
            }
            else if (voiceDisplay.modeRec == DispModeRec.memoryBar)
            {
                // メモリーバー
                rbtMemory.Checked = true;
            }
        }

        #region デバイスのデータロード／アップデート処理
        /// <summary>
        /// デバイスからデータを取得する
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <returns></returns>
        private VoiceDisplayInfo GetDeviceInformation(Device targetDevice)
        {
            // The critical section over the voice device is held only for this read and is
            // released by the using block on every return.
            using (AutoCriticalSection autoCS = new AutoCriticalSection(targetDevice, DeviceObjectKind.VOICE_DEVICE))
            {
                // If the device cannot be locked, the null result tells callers to abandon the
                // load or update.
                if (!autoCS.IsEnable())
                {
                    return null;
                }

                // デバイス情報取得
                if (targetDevice.storageDev.odiDev == null)
                {
                    return null;
                }

                // Each further link down to classicSystemInfo is checked in turn, so a missing
                // layer yields null instead of a NullReferenceException.
                if (targetDevice.storageDev.odiDev.systemInfo == null)
                {
                    return null;
                }

                if (targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, "DeviceMenuDisplayDetailUC", "GetDeviceInformation", "Menu - Display情報をデバイスから取得する");
                // This instance is replaced by the out argument of GetVoiceDisplayInfo.
                VoiceDisplayInfo voiceDisplay = new VoiceDisplayInfo();
                // When the read fails, the failure is logged and null is returned, so callers
                // neither show nor write what GetVoiceDisplayInfo left in voiceDisplay.
                ResultCode result = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetVoiceDisplayInfo(out voiceDisplay);
                if (result != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceMenuDisplayDetailUC", "GetDeviceInformation", "Menu - Display情報の取得に失敗");
                    return null;
                }
                return voiceDisplay;
            }
        }

        /// <summary>
        /// デバイスから情報を取得して画面へ情報を表示する
        /// </summary>
        /// <param name="targetDevice"></param>
        public void LoadDataFromDevice(Device targetDevice)
        {
            // A null result from locking or reading ends the load here, leaving both screen and
            // cache untouched.
            VoiceDisplayInfo voiceDisplay = GetDeviceInformation(targetDevice);
            if (voiceDisplay == null)
            {
                return;
            }

            // データの格納・取得はMKIは分けるように作っているが、DS2から流用しているため、あまり意味はない
            LoadDeviceInfoData(voiceDisplay);
            // Once the device values are on screen, they are pushed into whichever store
            // WriteBackOptions targets, so that store matches the device.
            WriteBackOptions();
        }

        /// <summary>
        /// 情報をデバイスへ書き込む
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            // Reading first means every field of VoiceDisplayInfo other than modePlay and modeRec
            // is written back with the device's current value.
            VoiceDisplayInfo voiceDisplay = GetDeviceInformation(targetDevice);
            if (voiceDisplay == null)
            {
                return null;
            }

            WriteDeviceInfoData(ref voiceDisplay);

            Log.Output(Log.LogType.Info, "DeviceMenuDisplayDetailUC", "UpdateDataToDevice", "Menu - Display情報をデバイスに設定する");
            ResultCode result = ResultCode.SUCCESS;
            // The lock is taken again for the write; it is not held between the read above and
            // this write.
            using (AutoCriticalSection autoCS = new AutoCriticalSection(targetDevice, DeviceObjectKind.VOICE_DEVICE))
            {
                if (!autoCS.IsEnable())
                {
                    // A lock failure takes the same path as a failed write and is only logged.
                    result = ResultCode.DVOP_E_DEVICE_CAN_NOT_RW;
                }
                else
                {
                    result = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.SetVoiceDisplayInfo(voiceDisplay, option);
                }
            }

            if (result != ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Error, "DeviceMenuDisplayDetailUC", "UpdateDataToDevice", "Menu - Display情報の設定に失敗");
            }
            // Success and failure both return null; the outcome shows only in the log.
            return null;
        }

        /// <summary>
        /// 工場出荷リセット値を画面と引数de渡された機器に設定する
        /// </summary>
        /// <remarks>
        /// 規約に違反しているが、仕方ない
        /// </remarks>
        /// <param name="targetDevice">リセット対象の機器情報</param>
        /// <param name="option">更新時のオプションを指定</param>
        public void ResetData(Device targetDevice, UpdateOption option)
        {
            // Factory defaults come from the parent's DeviceInfoManager; if the parent is not
            // exactly a DeviceSettingUC, the screen keeps its current choices and those are what
            // get written.
            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC deviceSettingUC = (DeviceSettingUC)this.parentSettingUC;

                VoiceDisplayInfo voiceDisplay = new VoiceDisplayInfo();
                deviceSettingUC.DeviceInfoManager.GetInitVoiceDisplayInfo(ref voiceDisplay);

                this.LoadDeviceInfoData(voiceDisplay);
            }

            // The device write reads the radio buttons, so it must follow LoadDeviceInfoData;
            // WriteBackOptions then brings the cache in line with the same values.
            UpdateDataToDevice(targetDevice, option);
            WriteBackOptions();
        }
        #endregion

        #region 画面操作時にパラメータチェックを行い適切な値がセットされるように制御
        /// <summary>
        /// 正しい値がセットされているかのチェック
        /// </summary>
        private void InputValue_Changed(object sender, EventArgs e)
        {
            // Raised by CheckedChanged on the radio buttons wired in the designer, both on user
            // clicks and when load code sets Checked.
            ApplySetting();
        }
        #endregion
    }
}
