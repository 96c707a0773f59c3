/*
 * Gives the partial Player class its device and notification handling. It finds a recording device
 * by microphone or speaker name and reads or writes microphone sensitivity under a per-device
 * critical section. It switches the system default speaker for a while and restores it, and keeps
 * the speaker volume, mute and device fields in step with the current play control. Events are
 * raised through Call helpers that log and swallow handler exceptions. Index-mark and
 * verbal-comment navigation work out target positions with optional wrap-around, seek start and
 * stop drive cue, review, rewind and fast-forward, and OnNotification routes audio-layer callbacks
 * into state updates and those events.
 */
using System;
using DSS;
using System.Runtime.InteropServices;
using System.Reflection;
using System.Windows.Forms;
using System.Media;
using DSS.UtilityLib;
using UtilityLib = DSS.UtilityLib;
using DSS.DeviceOperation;
using OptionManagement;
using HeaderHistory = DSS.PlayerLib.HeaderHistory;

// 再生を容易にするためのライブラリ(ver.3)
namespace DSS.PlayerLib
{
    /// <summary>
    /// DSSPlayerSDK.cppのPlayerクラスに相当。
    /// </summary>
    public sealed partial class Player : IDisposable
    {
        #region マイク感度のget/set

        /// <summary>
        /// マイクの感度を取得する。
        /// </summary>
        /// <param name="sense">感度</param>
        /// <returns></returns>
        private ResultCode GetMicrophoneSense(out AudioRecSense sense)
        {
            // The result starts as SYSTEM_ERROR, so an exception thrown before any assignment
            // still reports failure. The catch block below turns a SUCCESS left by an earlier step
            // into ABNORMAL_ERROR.
            ResultCode ret = ResultCode.SYSTEM_ERROR;
            // The out value is set to NoSupport before anything else, so every failure path hands
            // the caller a defined sense.
            sense = AudioRecSense.NoSupport;

            try
            {
                Device device = null;
                // The lookup uses the stored microphoneName field with matching set to true, so
                // devices whose microphone query fails are skipped. A null name comes back as
                // INVALID_ARG and nothing further runs.
                ret = FindDeviceFromMicrohpne(out device, microphoneName, true);
                if (ret == ResultCode.SUCCESS)
                {
                    // The critical section is taken on the audio-device kind of the found device.
                    // If IsEnable is false the read is skipped, ret keeps SUCCESS from the lookup
                    // and sense keeps NoSupport.
                    using (AutoCriticalSection sl = new AutoCriticalSection(device, DeviceObjectKind.AUDIO_DEVICE))
                    {
                        if (sl.IsEnable())
                        {
                            // The device's integer status is cast straight to ResultCode and
                            // becomes the method's result.
                            ret = (ResultCode)device.audioDev.GetMicSense(out sense);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                // Only a SUCCESS is replaced. A failure code set before the exception, such as one
                // from the lookup, is kept as it is.
                if (ret == ResultCode.SUCCESS)
                {
                    ret = ResultCode.ABNORMAL_ERROR;
                }
            }

            // The final code is handed to the logger on every path. The getter uses the warning
            // variant, while the setter and the lookups use the error variant.
            PlayerLog.FailedWarn(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }

        /// <summary>
        /// マイクの感度設定をする。
        /// </summary>
        /// <returns></returns>
        private ResultCode SetMicrophoneSense()
        {
            // Applies the stored recSens to the stored microphoneName. Both fields must be set
            // before the call, because a null name makes the lookup return INVALID_ARG.
            return this.SetMicrophoneSense(this.recSens, microphoneName);
        }

        /// <summary>
        /// マイクの感度を設定する。
        /// </summary>
        /// <param name="recSense">感度</param>
        /// <param name="microphoneName">マイクデバイス名</param>
        /// <returns></returns>
        private ResultCode SetMicrophoneSense(AudioRecSense recSense, string microphoneName)
        {
            // Follows the same flow as GetMicrophoneSense: find the device by name, lock its audio
            // part, then write, with the same SYSTEM_ERROR start and ABNORMAL_ERROR promotion.
            ResultCode ret = ResultCode.SYSTEM_ERROR;
            try
            {
                Device device = null;
                ret = FindDeviceFromMicrohpne(out device, microphoneName, true);
                if (ret == ResultCode.SUCCESS)
                {
                    using (AutoCriticalSection sl = new AutoCriticalSection(device, DeviceObjectKind.AUDIO_DEVICE))
                    {
                        if (sl.IsEnable())
                        {
                            // The device's integer status is cast to ResultCode. If the critical
                            // section is not enabled, no write happens and the SUCCESS from the
                            // lookup is returned.
                            ret = (ResultCode)device.audioDev.SetMicSense(recSense);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                if (ret == ResultCode.SUCCESS)
                {
                    ret = ResultCode.ABNORMAL_ERROR;
                }
            }

            // Failures here are logged at error level, unlike the warning used by the getter.
            PlayerLog.FailedError(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }

        /// <summary>
        /// Walks the controller's device list in order and returns the first device whose
        /// microphone name equals name with ordinal string equality. If nothing matches, device
        /// stays null and the result stays SYSTEM_ERROR; no devices and no controller count as
        /// nothing matching.
        /// </summary>
        private ResultCode FindDeviceFromMicrohpne(out Device device, string name, bool matching)
        {
            device = null;

            // Only null is rejected here. An empty string passes and is compared like any other
            // name.
            if (name == null)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.INVALID_ARG.ToString());
                return ResultCode.INVALID_ARG;
            }

            ResultCode ret = ResultCode.SYSTEM_ERROR;
            string itemName = null;

            try
            {
                // A missing controller is treated as an empty device list, so the loop does
                // nothing and the method ends with SYSTEM_ERROR instead of throwing.
                DeviceController controller = DeviceController.GetInstance(false);

                Device[] devices;
                if (controller != null)
                {
                    controller.GetDeviceList(out devices);
                }
                else
                {
                    devices = new Device[0];
                }

                for (int i = 0; i < devices.Length; i++)
                {
                    // Each device is locked on its own with the default object kind. A device
                    // whose lock is not enabled is skipped and does not fail the search.
                    using (AutoCriticalSection sl = new AutoCriticalSection(devices[i]))
                    {
                        if (sl.IsEnable() == false) { continue; }

                        ResultCode result = (ResultCode)devices[i].GetMicrophone(out itemName);

                        // With matching true, a device whose GetMicrophone result is not SUCCESS
                        // cannot be chosen, even if itemName happens to hold the wanted text.
                        if (matching && result != ResultCode.SUCCESS) { continue; }

                        // The first match wins. The break leaves the using block, so the device
                        // lock is released before the method returns.
                        if (itemName != null && itemName == name)
                        {
                            device = devices[i];
                            ret = ResultCode.SUCCESS;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                if (ret == ResultCode.SUCCESS)
                {
                    ret = ResultCode.ABNORMAL_ERROR;
                }
            }

            // When no device matches, SYSTEM_ERROR is logged at error level on each call.
            PlayerLog.FailedError(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }

        /// <summary>
        /// Same search as FindDeviceFromMicrohpne, but it compares each device's speaker name from
        /// GetSpeaker. It has the same null, empty-list and first-match rules.
        /// </summary>
        private ResultCode FindDeviceFromSpeaker(out Device device, string name, bool matching)
        {
            device = null;

            if (name == null)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.INVALID_ARG.ToString());
                return ResultCode.INVALID_ARG;
            }

            ResultCode ret = ResultCode.SYSTEM_ERROR;
            string itemName = null;

            try
            {
                DeviceController controller = DeviceController.GetInstance(false);

                Device[] devices;
                if (controller != null)
                {
                    controller.GetDeviceList(out devices);
                }
                else
                {
                    devices = new Device[0];
                }

                for (int i = 0; i < devices.Length; i++)
                {
                    using (AutoCriticalSection sl = new AutoCriticalSection(devices[i]))
                    {
                        if (sl.IsEnable() == false) { continue; }

                        ResultCode result = (ResultCode)devices[i].GetSpeaker(out itemName);

                        if (matching && result != ResultCode.SUCCESS) { continue; }

                        if (itemName != null && itemName == name)
                        {
                            device = devices[i];
                            ret = ResultCode.SUCCESS;
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                if (ret == ResultCode.SUCCESS)
                {
                    ret = ResultCode.ABNORMAL_ERROR;
                }
            }

            PlayerLog.FailedError(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }

        /// <summary>
        /// Any failure of the support query is read as "not supported". The check then tests a
        /// single flag: for example, 0x0C gives 0x0C &amp; 0x08 = 0x08 and returns true, while 0x04
        /// gives 0 and returns false.
        /// </summary>
        private bool IsSupportedCloseTalk()
        {
            byte sense;
            if (this.GetSupportedMicrophoneSense(out sense) != ResultCode.SUCCESS)
            {
                return false;
            }

            // クローズトーク対応ビット
            if ((sense & 0x08) == 0)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Reads recSensitivityMode from the recorder's record-support info on the device found by
        /// microphone name. The path goes through storageDev, odiDev and recorderInfo, and each
        /// link is null-checked.
        /// </summary>
        private ResultCode GetSupportedMicrophoneSense(out byte sense)
        {
            ResultCode ret = ResultCode.SYSTEM_ERROR;
            sense = 0;
            try
            {
                Device device = null;
                ret = FindDeviceFromMicrohpne(out device, this.microphoneName, true);
                if (ret == ResultCode.SUCCESS)
                {
                    using (AutoCriticalSection sl = new AutoCriticalSection(device, DeviceObjectKind.AUDIO_DEVICE))
                    {
                        if (sl.IsEnable())
                        {
                            // If any link in this chain is null, the method still returns SUCCESS
                            // with sense 0, which IsSupportedCloseTalk reads as close talk not
                            // supported.
                            if (device.storageDev != null
                                && device.storageDev.odiDev != null
                                && device.storageDev.odiDev.recorderInfo != null)
                            {
                                RecordSupportInfo supportInfo;
                                device.storageDev.odiDev.recorderInfo.GetRecordSupportInfo(out supportInfo);
                                // GetRecordSupportInfo may leave supportInfo null. In that case
                                // sense keeps 0.
                                if (supportInfo != null)
                                {
                                    sense = supportInfo.recSensitivityMode;
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                if (ret == ResultCode.SUCCESS)
                {
                    ret = ResultCode.ABNORMAL_ERROR;
                }
            }

            PlayerLog.FailedWarn(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }

        #endregion

        #region 一時標準デバイス

        /// <summary>
        /// PC統合用の再生デバイスに一時的に変更する。
        /// </summary>
        /// <returns></returns>
        private ResultCode ChangeTemporarySpeaker()
        {

            // Without a pcSpeaker name there is nothing to switch to, so the method returns
            // SYSTEM_ERROR without touching the operating system's default device.
            if (this.pcSpeaker == null)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), ResultCode.SYSTEM_ERROR.ToString());
                return ResultCode.SYSTEM_ERROR;
            }

            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());

            // ret starts as SUCCESS and nothing below changes it. Once pcSpeaker is set, the
            // method reports SUCCESS even if it switched nothing or logged an exception.
            ResultCode ret = ResultCode.SUCCESS;
            try
            {
                // The standard audio device object comes from AudioProcWrapper and is handed back
                // with AudioProcWrapper.Release after use. A null object means nothing is
                // switched.
                IStandardAudioDevice dev = AudioProcWrapper.GetStandardAudioDevice();
                if (dev != null)
                {
                    string dummyDevice;
                    dev.GetSpeaker(out dummyDevice);
                    // The default speaker is swapped only when it is a Minoza audio device; the
                    // old name is kept, so a later restore has something to put back.
                    if (DeviceController.IsMinozaAudio(dummyDevice))
                    {
                        // SetSpeaker runs before the backup is stored. If it throws,
                        // backupStandardSpeaker keeps its previous value and the old default name
                        // is not recorded.
                        dev.SetSpeaker(this.pcSpeaker);
                        this.backupStandardSpeaker = dummyDevice;
                    }
                    AudioProcWrapper.Release(dev);
                    dev = null;
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }

            PlayerLog.FailedError(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }

        /// <summary>
        /// 標準のデバイスを元に戻す。
        /// </summary>
        /// <returns></returns>
        private ResultCode RestoreTemporarySpeaker()
        {
            // A null backup means no switch is pending, so the method returns SUCCESS with no
            // logging and no device calls.
            if (this.backupStandardSpeaker == null)
            {
                return ResultCode.SUCCESS;
            }

            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args());

            ResultCode ret = ResultCode.SUCCESS;
            try
            {
                IStandardAudioDevice dev = AudioProcWrapper.GetStandardAudioDevice();
                if (dev != null)
                {
                    string dummyDevice;
                    dev.GetSpeaker(out dummyDevice);
                    // The backup goes back only while the default is still pcSpeaker. For example,
                    // if the user changed the default to another device after the switch, that
                    // choice is left in place.
                    if (this.pcSpeaker == dummyDevice)
                    {
                        dev.SetSpeaker(this.backupStandardSpeaker);
                    }
                    // The backup is cleared whether or not it was applied, so a second restore
                    // call returns early at the null check.
                    this.backupStandardSpeaker = null;
                    AudioProcWrapper.Release(dev);
                    dev = null;
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }

            PlayerLog.FailedError(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }
        #endregion

        #region スピーカーデバイス
        /// <summary>
        /// 指定したスピーカーデバイスが有効かどうかを取得する。
        /// </summary>
        /// <param name="speakerName"></param>
        /// <returns></returns>
        /// <remarks>
        /// デバイス有効状態をOS APIで取ってくることも考慮しなければならない。
        /// この場合、一度取得してある場合、
        /// それをクラスメンバーに保持してスピーカー変更通知で更新することでﾊﾟﾌｫｰﾏﾝｽ向上が見込まれる。
        /// しかし、Windowsからのイベントを取得できないケースもあるため、定期的に再チェックが必要かもしれない。
        /// </remarks>
        private bool IsAvailableSpeaker(string speakerName)
        {
            // A null or empty name is never available and needs no enumeration.
            if (string.IsNullOrEmpty(speakerName))
            {
                return false;
            }

            string[] namelist = new string[0];
            // Availability means an exact, case-sensitive match in the list of all speaker device
            // names. If enumeration fails, the answer is false.
            if (this.GetSpeakerDevices(out namelist, DeviceType.All) == ResultCode.SUCCESS)
            {
                if (Array.IndexOf(namelist, speakerName) >= 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// システム規定のPCスピーカー名を取得する。
        /// </summary>
        /// <returns></returns>
        private string GetDefaultPCSpeaker()
        {
            // Picks a speaker in this order: the system default, unless it is empty or
            // IsMinozaAudio says so; otherwise the first DeviceType.Other speaker; otherwise null.
            // For example, a default that IsMinozaAudio accepts is passed over in favour of
            // list[0].
            string deviceName = null;
            // システム規定のデバイスがある場合はシステム規定のデバイスを採用する。
            if (this.GetDefaultSpeakerName(out deviceName) == ResultCode.SUCCESS
                && string.IsNullOrEmpty(deviceName) == false
                && DeviceController.IsMinozaAudio(deviceName) == false)
            {
                return deviceName;
            }

            string[] list = new string[0];
            // The return code of GetSpeakerDevices is not checked. Only the length of the list it
            // produces decides the fallback.
            GetSpeakerDevices(out list, DeviceType.Other);
            if (list.Length > 0)
            {
                return list[0];
            }

            return null;
        }
        #endregion

        #region スピーカー音量・ミュート設定

        /// <summary>
        /// スピーカー音量設定を同期する。
        /// </summary>
        /// <param name="volume"></param>
        private void SyncSpeakerVolume(int volume)
        {
            // Values outside 0 to 100 are ignored silently; for example, 101 or -1 change nothing
            // and raise no event. Setting the same value again also does nothing.
            if (volume >= 0 && volume <= 100)
            {
                if (speakerVolume != volume)
                {
                    // The field is updated before the play control, so UpdateVolume reports the
                    // new value even when no play control exists.
                    speakerVolume = volume;

                    // 音量を設定
                    try
                    {
                        if (objCurrentPlayControl != null)
                        {
                            objCurrentPlayControl.SetVolume(volume);
                        }

                        // The event always carries both the current volume and the current mute
                        // flag, so handlers get the full state from either sync method.
                        CallUpdateVolume(speakerVolume, speakerMute);
                    }
                    catch (Exception ex)
                    {
                        PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }
                }
            }
        }

        /// <summary>
        /// ミュート設定を同期する。
        /// </summary>
        /// <param name="mute">ミュート設定</param>
        private void SyncSpeakerMute(bool mute)
        {
            // Only a real change does anything. The field is set first, then the play control if
            // one exists, then UpdateVolume is raised with the stored volume.
            if (speakerMute != mute)
            {
                speakerMute = mute;

                // ミュート設定
                try
                {
                    if (objCurrentPlayControl != null)
                    {
                        objCurrentPlayControl.SetMute(mute);
                    }

                    CallUpdateVolume(speakerVolume, speakerMute);
                }
                catch (Exception ex)
                {
                    PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                }
            }
        }

        /// <summary>
        /// スピーカー設定を同期する
        /// </summary>
        /// <param name="DeviceName">スピーカー名称 ※"（null or 未存在）"の場合はシステム規定コンポーネントを使用</param>
        private void SyncSpeakerDevice(string DeviceName)
        {
            // The comparison uses string equality, so null to null is a no-op. The field is
            // updated even when IsExecuteChangeSpeakerDevice is false; then speakerName reports
            // the new name while the play control keeps its old device.
            if (speakerName != DeviceName)
            {
                speakerName = DeviceName;
                // スピーカー設定
                try
                {
                    if (objCurrentPlayControl != null)
                    {
                        if (this.IsExecuteChangeSpeakerDevice())
                        {
                            objCurrentPlayControl.SetSpeakerDevice(DeviceName);
                        }
                    }

                    // UpdateDevice is raised for every change, whether or not the play control was
                    // switched.
                    CallUpdateDevice();
                }
                catch (Exception ex)
                {
                    PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                }
            }
        }
        #endregion

        #region イベントステート発行処理
        /// <summary>
        /// OpenProgressイベント通知処理
        /// </summary>
        /// <param name="progress">進捗状態</param>
        private void CallOpenProgress(int progress)
        {
            // Every Call helper follows this pattern: skip when there are no subscribers,
            // otherwise invoke, and catch and log any handler exception so callers such as
            // OnNotification keep running. If one handler throws, the handlers after it in the
            // same delegate are not called.
            try
            {
                if (OpenProgress != null)
                {
                    NumericValueEventArgs e = new NumericValueEventArgs(progress);
                    OpenProgress(this, e);
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// SaveProgressイベント通知処理
        /// </summary>
        /// <param name="progress">進捗状態</param>
        private void CallSaveProgress(int progress)
        {
            try
            {
                if (SaveProgress != null)
                {
                    NumericValueEventArgs e = new NumericValueEventArgs(progress);
                    SaveProgress(this, e);
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// OpenProcessEndedイベント通知処理
        /// </summary>
        private void CallOpenProcessEnded()
        {
            try
            {
                if (OpenProcessEnded != null)
                {
                    EventArgs e = new EventArgs();
                    OpenProcessEnded(this, e);
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// UpdateDurationイベント通知処理
        /// </summary>
        /// <param name="duration">ファイルの長さ</param>
        private void CallUpdateDuration(long duration)
        {
            try
            {
                if (UpdateDuration != null)
                {
                    // Duration is passed as a long, and OnNotification passes uint positions the
                    // same way.
                    NumericValueEventArgs e = new NumericValueEventArgs(duration);
                    UpdateDuration(this, e);
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// UpdatePositionイベント通知処理
        /// </summary>
        /// <param name="position">ファイルの位置</param>
        private void CallUpdatePosition(long position)
        {
            try
            {
                if (UpdatePosition != null)
                {
                    NumericValueEventArgs e = new NumericValueEventArgs(position);
                    UpdatePosition(this, e);
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// UpdateVolumeイベント通知処理
        /// </summary>
        /// <param name="volume">ボリューム (0～100%)</param>
        /// <param name="mute">ミュート</param>
        private void CallUpdateVolume(int volume, bool mute)
        {
            try
            {
                if (UpdateVolume != null)
                {
                    UpdateVolumeEventArgs e = new UpdateVolumeEventArgs(volume, mute);
                    UpdateVolume(this, e);
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// マイクレベルイベント通知処理
        /// </summary>
        /// <param name="level">マイクレベル</param>
        private void CallUpdateMicrophoneLevel(int level)
        {
            try
            {
                if (UpdateMicrophoneLevel != null)
                {
                    // Microphone level reuses the volume event arguments, with mute always false.
                    UpdateVolumeEventArgs e = new UpdateVolumeEventArgs(level, false);
                    UpdateMicrophoneLevel(this, e);
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// UpdateLevelイベント通知処理
        /// </summary>
        private void CallUpdateLevel(bool clear)
        {
            try
            {
                if (UpdateLevel != null)
                {
                    // 再生の場合はクリア
                    int peakL = 0, peakR = 0;
                    // With clear true, both peaks are sent as 0 to reset the meter. With clear
                    // false, the peaks are read from objCurrentPlayControl; if that is null, the
                    // exception is caught here and no event is raised.
                    if (!clear)
                        objCurrentPlayControl.GetPeakLevel(out peakL, out peakR);

                    UpdateLevelEventArgs e = new UpdateLevelEventArgs(peakL, peakR);

                    UpdateLevel(this, e);
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// UpdateStateイベント通知処理
        /// </summary>
        private void CallUpdateState()
        {
            try
            {
                if (UpdateState != null)
                {
                    // The event carries playerState as it is at call time, so callers set the
                    // state before calling this.
                    UpdateStateEventArgs e = new UpdateStateEventArgs(playerState);
                    UpdateState(this, e);
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// UpdateDeviceイベント通知処理
        /// </summary>
        private void CallUpdateDevice()
        {
            try
            {
                if (UpdateDevice != null)
                {
                    EventArgs e = new EventArgs();
                    UpdateDevice(this, e);
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// インデックスマークイベント通知処理
        /// </summary>
        private void CallUpdateIndexMark()
        {
            try
            {
                if (UpdateIndexMark != null)
                {
                    EventArgs e = new EventArgs();
                    UpdateIndexMark(this, e);
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// 口述登録イベント通知処理
        /// </summary>
        private void CallUpdateVerbalComment()
        {
            try
            {
                if (UpdateVerbalComment != null)
                {
                    EventArgs e = new EventArgs();
                    UpdateVerbalComment(this, e);
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
        }

        /// <summary>
        /// 指示メッセージ再生登録イベント通知処理
        /// </summary>
        private void CallUpdateInstructionCommentPlay()
        {
            try
            {
                if (UpdateInstructionCommentPlay != null)
                {
                    EventArgs e = new EventArgs();
                    UpdateInstructionCommentPlay(this, e);
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
        }
        #endregion

        #region ファイル位置マーク処理
        /// <summary>
        /// 次のインデックスマークの位置を取得する
        /// </summary>
        /// <param name="position">位置格納</param>
        /// <returns>実行結果</returns>
        public ResultCode GetNextIndexMark(out int position, bool loop)
        {
            // Starts from the current Position. If at the very end with loop on, it wraps to 0 and
            // beeps, then moves to the first mark unless that mark is at 0. If at the end with
            // loop off, it returns NO_CUR_INDEX and stays at the end.
            ResultCode ret = ResultCode.NO_CUR_INDEX;

            position = this.Position;

            // 現在の位置を取得する
            int duration = Duration;
            if (position == duration)
            {
                if (loop)
                {
                    position = 0;  // 移動
                    SystemSounds.Beep.Play(); // 移動出力
                    // 同位置にマークがある場合はスキップ
                    if (mainHistory.IndexMark[0] != 0)
                    {
                        // When the first mark is at 0 the position stays at 0, which is that mark.
                        // Otherwise Next advances to the first mark after 0.
                        mainHistory.IndexMark.Next(ref position);
                    }
                    ret = ResultCode.SUCCESS;
                }
            }
            else
            {
                // 再生時間と位置を取得し次のペースを求める
                ret = mainHistory.IndexMark.Next(ref position);
                if (ret != ResultCode.SUCCESS)
                {
                    position = duration;  // 移動
                    ret = ResultCode.SUCCESS;
                }
                else
                {
                    // A mark found past the end is clamped to the duration, so the caller never
                    // gets a position beyond the file.
                    position = Math.Min(position, duration);
                }
            }

            return ret;
        }

        /// <summary>
        /// 前のインデックスマークの位置を取得する
        /// </summary>
        /// <param name="position">位置格納</param>
        /// <returns>実行結果</returns>
        public ResultCode GetPreviousIndexMark(out int position, bool loop)
        {
            // Mirror of GetNextIndexMark. At position 0 with loop on, it wraps to the duration and
            // steps back to the last mark unless that mark already sits at the end. At 0 with loop
            // off, it returns ABNORMAL_ERROR with position 0.
            ResultCode ret = ResultCode.ABNORMAL_ERROR;

            position = this.Position;

            // 現在の位置を取得する
            int duration = Duration;
            if (position == 0)
            {
                if (loop)
                {
                    position = duration;  // 移動
                    SystemSounds.Beep.Play(); // 移動出力
                    // 同位置にマークがある場合はスキップ
                    if (mainHistory.IndexMark[mainHistory.IndexMark.Count - 1] != duration)
                    {
                        mainHistory.IndexMark.Previous(ref position);
                    }
                    ret = ResultCode.SUCCESS;
                }
            }
            else
            {
                // 再生時間と位置を取得し次のペースを求める
                int currentPos = position;
                ret = mainHistory.IndexMark.Previous(ref position);
                if (ret != ResultCode.SUCCESS)
                {
                    position = 0;  // 移動
                    ret = ResultCode.SUCCESS;
                }

                // Only during Play or CUE, a mark fewer than 250 behind the start is skipped for
                // the one before it. Example: at 5100 with marks at 2000 and 5000, the first step
                // gives 5000, the gap 100 is under 250, so the result is 2000. In Stop the same
                // call returns 5000.
                if (position > 0)
                {
                    if (playerState == DSS.PlayerLib.PlayerState.Play || playerState == DSS.PlayerLib.PlayerState.CUE)
                    {
                        // 4バイト演算で計算するため大丈夫
                        if ((currentPos - position) >= 0
                            && (currentPos - position) < 250)
                        {
                            // 終端から0.25秒以内の場合は手前のポイントから再取得
                            // 現在ポイントが0.25以内も手前のポイントも0.25秒以内との対応
                            ret = mainHistory.IndexMark.Previous(ref position);
                            if (ret != ResultCode.SUCCESS)
                            {
                                position = 0;  // 移動
                                ret = ResultCode.SUCCESS;
                            }
                        }
                    }
                }
            }

            return ret;
        }
        #endregion

        #region 登録ラベル（口述情報）
        /// <summary>
        /// 次の口述マークの位置を取得する
        /// </summary>
        /// <param name="position">位置格納</param>
        /// <returns>実行結果</returns>
        public ResultCode GetNextVerbalComment(out int position, bool loop)
        {
            // Same flow as GetNextIndexMark, but it uses the StartTime of verbal comments and
            // passes true to Next. At the end with loop off it returns ABNORMAL_ERROR, not
            // NO_CUR_INDEX.
            ResultCode ret = ResultCode.ABNORMAL_ERROR;

            position = this.Position;

            // 現在の位置を取得する
            int duration = Duration;
            if (position == duration)
            {
                if (loop)
                {
                    position = 0;  // 移動
                    SystemSounds.Beep.Play(); // 移動出力
                    // 同位置にマークがある場合はスキップ
                    if (mainHistory.VerbalComment[0].StartTime != 0)
                    {
                        // If the first comment starts at 0 the position stays at 0. Otherwise Next
                        // moves to the first comment start.
                        mainHistory.VerbalComment.Next(ref position, true);
                    }
                    ret = ResultCode.SUCCESS;
                }
            }
            else
            {
                // 再生時間と位置を取得し次のペースを求める
                ret = mainHistory.VerbalComment.Next(ref position, true);
                if (ret != ResultCode.SUCCESS)
                {
                    position = duration;  // 移動
                    ret = ResultCode.SUCCESS;
                }
                else
                {
                    position = Math.Min(position, duration);
                }
            }

            return ret;
        }

        /// <summary>
        /// 前の口述マークの位置を取得する
        /// </summary>
        /// <param name="position">位置格納</param>
        /// <returns>実行結果</returns>
        public ResultCode GetPreviousVerbalComment(out int position, bool loop)
        {
            // Same flow as GetPreviousIndexMark, applied to the StartTime of verbal comments,
            // including the wrap to the duration and the 250 rule during Play or CUE.
            ResultCode ret = ResultCode.ABNORMAL_ERROR;

            position = this.Position;

            // 現在の位置を取得する
            int duration = Duration;
            if (position == 0)
            {
                if (loop)
                {
                    position = duration;  // 移動
                    SystemSounds.Beep.Play(); // 移動出力
                    // 同位置にマークがある場合はスキップ
                    if (mainHistory.VerbalComment[mainHistory.VerbalComment.Count - 1].StartTime != duration)
                    {
                        // If the last comment already starts at the duration, the wrapped position
                        // is left on it. Otherwise Previous steps back to the last comment start.
                        mainHistory.VerbalComment.Previous(ref position, true);
                    }
                    ret = ResultCode.SUCCESS;
                }
            }
            else
            {
                // 再生時間と位置を取得し次のペースを求める
                int currentPos = position;
                ret = mainHistory.VerbalComment.Previous(ref position, true);
                if (ret != ResultCode.SUCCESS)
                {
                    position = 0;  // 移動
                    ret = ResultCode.SUCCESS;
                }

                // Example: at 8200 during Play with comments starting at 3000 and 8100, the first
                // step gives 8100, the gap 100 is under 250, so the result becomes 3000.
                if (position > 0)
                {
                    if (playerState == DSS.PlayerLib.PlayerState.Play || playerState == DSS.PlayerLib.PlayerState.CUE)
                    {
                        // 4バイト演算で計算するため大丈夫
                        if ((currentPos - position) >= 0
                            && (currentPos - position) < 250)
                        {
                            // 終端から0.25秒以内の場合は手前のポイントから再取得
                            // 現在ポイントが0.25以内も手前のポイントも0.25秒以内との対応
                            ret = mainHistory.VerbalComment.Previous(ref position, true);
                            if (ret != ResultCode.SUCCESS)
                            {
                                position = 0;  // 移動
                                ret = ResultCode.SUCCESS;
                            }
                        }
                    }
                }
            }
            return ret;
        }
        #endregion

        #region マウスドラッグ・キーボードの←→による頭出し処理
        /// <summary>
        /// enable true starts a seek in the direction given by state. enable false ends any running
        /// seek and resumes Play only when state is Play. Both paths update playerState, the play
        /// timer and the plugin events together.
        /// </summary>
        private ResultCode SetSeekCommnad(bool enable, DSS.PlayerLib.PlayerState state)
        {
            PlayerLog.Info(MethodBase.GetCurrentMethod(), PlayerLog.Args(enable, state));

            // 実行結果
            ResultCode ret = ResultCode.ABNORMAL_ERROR;

            try
            {
                // 頭出し開始
                if (enable)
                {
                    // A seek requested while still Loading first waits for the open with the
                    // argument 3000 and finishes it through OpenEndProcess. A failed wait throws
                    // to the catch, and the non-SUCCESS code from WaitOpen is returned.
                    if (playerState == PlayerState.Loading)
                    {
                        // Openの終了想定
                        ret = ApError.ToResultCode(objCurrentPlayControl.WaitOpen(3000));

                        if (ret == ResultCode.SUCCESS)
                        {
                            ret = this.OpenEndProcess();
                        }
                        else
                        {
                            throw new Exception();
                        }
                    }

                    // Every seek starts at Level1Rate and records its start time. Both fields are
                    // set before the direction command is issued.
                    this.seekStartTime = DateTime.Now;

                    this.seekSpeed = this.windingSpeed.Level1Rate;
                    this.objCurrentPlayControl.SetSeekSpeed(this.seekSpeed);

                    int result = -1;

                    // Mapping: REV with enableCueRev calls Review, CUE with enableCueRev calls
                    // Cue, REV without it or REW calls Rewind, and CUE without it or FF calls
                    // FastForward. Any other state leaves result at -1, so nothing changes.
                    if (state == PlayerState.REV && enableCueRev)
                    {
                        result = objCurrentPlayControl.Review();
                    }
                    else if (state == PlayerState.CUE && enableCueRev)
                    {
                        result = objCurrentPlayControl.Cue();
                    }
                    else if (state == PlayerState.REW || state == PlayerState.REV)
                    {
                        result = objCurrentPlayControl.Rewind();
                    }
                    else if (state == PlayerState.CUE || state == PlayerState.FF)
                    {
                        result = objCurrentPlayControl.FastForward();
                    }

                    // A non-negative return counts as success. Only then are the state, the timer
                    // and the notifications updated.
                    if (result >= 0)
                    {
                        // 実行結果を詰める
                        playerState = state;

                        timerPlay.Enabled = true;

                        this.PlayStateChangedProcess();

                        // プラグイン通知
                        CallUpdateState();
                        CallUpdatePosition(this.Position);

                        ret = ResultCode.SUCCESS;
                    }
                }
                // 頭出し終了
                else
                {
                    // Only a running seek state is ended here. Any other state returns SUCCESS
                    // with nothing changed.
                    if (playerState == DSS.PlayerLib.PlayerState.REW || playerState == DSS.PlayerLib.PlayerState.FF ||
                        playerState == DSS.PlayerLib.PlayerState.REV || playerState == DSS.PlayerLib.PlayerState.CUE)
                    {
                        // 停止しておかないとスピード変更前の速さに戻ってしまう
                        objCurrentPlayControl.Stop();

                        // 再生中に操作したときはそのまま再生
                        if (state == DSS.PlayerLib.PlayerState.Play && objCurrentPlayControl.Play() >= 0)
                        {
                            playerState = DSS.PlayerLib.PlayerState.Play;
                            timerPlay.Enabled = true;
                        }
                        else
                        {
                            // Reached when resuming was not requested or Play failed. The second
                            // Stop, the disabled timer and the cleared meter leave the player
                            // fully stopped.
                            objCurrentPlayControl.Stop();

                            playerState = DSS.PlayerLib.PlayerState.Stop;
                            timerPlay.Enabled = false;
                            CallUpdateLevel(true);
                        }

                        PlayStateChangedProcess();

                        // プラグイン通知
                        CallUpdateState();
                        CallUpdatePosition(this.Position);

                        ret = ResultCode.SUCCESS;
                    }
                    else
                    {
                        ret = ResultCode.SUCCESS;
                    }
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                if (ret == ResultCode.SUCCESS)
                {
                    ret = ResultCode.ABNORMAL_ERROR;
                }
            }

            PlayerLog.FailedError(ret, MethodBase.GetCurrentMethod(), ret.ToString());
            return ret;
        }
        #endregion

        /// <summary>
        /// AudioProc.dllからのCallback
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void OnNotification(object sender, ApNotifyEventArgs args)
        {
            // Device add and remove notifications are handled first, inside their own try, and
            // then fall through. Open and save progress return early and work without a play
            // control. Every other notification type needs objCurrentPlayControl.
            MethodBase baseMethod = MethodBase.GetCurrentMethod();
            PlayerLog.Info(baseMethod, args.NotifyType.ToString());

            #region デバイス変更検出処理
            try
            {
                //  スピーカー変更 or プラグアウト
                //  マイク    変更 or プラグアウト
                if (args.NotifyType == ApNotifyType.NotifySpeakerAdded
                    || args.NotifyType == ApNotifyType.NotifySpeakerRemoved)
                {
                    // IPlayerSDKからスピーカー変更検出通知（概要）以下の処理
                    // スピーカー設定が"（null or 未存在）"の場合は、PCデフォルト値を使用するように変更。
                    string defaultSpeakerName = null;
                    this.GetDefaultSpeakerName(out defaultSpeakerName);
                    // With no speakers counted or no stored name, the default speaker is taken,
                    // which may be null if that lookup failed. On removal with a stored name, the
                    // device the play control now uses is read back instead. On an add with a
                    // stored name, the name is kept.
                    if (speakerDeviceCount == 0 || speakerName == null)
                    {
                        speakerName = defaultSpeakerName;
                    }
                    //標準スピーカーが取れなくなった場合で取ろうとしてエラー出るのを防ぐ
                    else if (args.NotifyType == ApNotifyType.NotifySpeakerRemoved && this.objCurrentPlayControl != null)
                    {
                        this.objCurrentPlayControl.GetSpeakerDevice(out speakerName);
                    }

                    if (string.IsNullOrEmpty(speakerName) == false && this.objCurrentPlayControl != null)
                    {
                        // The shared setting is written only when there is a name and a play
                        // control, so a null default never overwrites it.
                        DSS.UtilityLib.SpeakerSetting.SpeakerName = speakerName;
                        PlayerLog.Info(MethodBase.GetCurrentMethod(), "{0}イベントにより{1}に切り替え", args.NotifyType.ToString(), speakerName);
                    }

                    // プラグイン向けデバイス変更通知
                    CallUpdateDevice();
                    // This handler is invoked directly, not through a Call helper. An exception
                    // from it is caught by the surrounding try and logged. The microphone branch
                    // does not raise it.
                    if (SpeakerNotificationEventHandler != null)
                    {
                        SpeakerNotificationEventHandler(this, EventArgs.Empty);
                    }
                }
                else if (args.NotifyType == ApNotifyType.NotifyMicrophoneAdded
                        || args.NotifyType == ApNotifyType.NotifyMicrophoneRemoved)
                {
                    // マイク設定が"（null or 未存在）"の場合は、PCデフォルト値を使用するように変更。
                    string defaultMicrophoneName = null;
                    this.GetDefaultMicrophoneName(out defaultMicrophoneName);
                    if (microphoneDeviceCount == 0 || microphoneName == null)
                    {
                        microphoneName = defaultMicrophoneName;
                    }
                    //標準マイクが取れなくなった場合で取ろうとしてエラー出るのを防ぐ
                    else if (args.NotifyType == ApNotifyType.NotifyMicrophoneRemoved && this.objCurrentPlayControl != null)
                    {
                        // The as-cast leaves microphoneName unchanged when the play control is not
                        // an IRecControl.
                        IRecControl recControl = this.objCurrentPlayControl as IRecControl;
                        if (recControl != null)
                        {
                            recControl.GetMicrophoneDevice(out microphoneName);
                        }
                    }

                    // プラグイン向けデバイス変更通知
                    CallUpdateDevice();
                }
            }
            catch (Exception ex)
            {
                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
            }
            #endregion

            // オープン進捗通知
            if (args.NotifyType == ApNotifyType.NotifyOpenProgress)
            {
                CallOpenProgress(args.Progress);
                return;
            }

            // セーブ進捗通知
            if (args.NotifyType == ApNotifyType.NotifySaveProgress)
            {
                CallSaveProgress(args.Progress);
                return;
            }

            // Without a play control the remaining notification types are dropped with no events
            // raised.
            if (objCurrentPlayControl == null)
            {
                return;
            }

            switch (args.NotifyType)
            {
                // オープン完了通知
                case ApNotifyType.NotifyOpenProcessEnded:
                    OpenEndProcess();
                    break;

                // 再生停止イベント
                case ApNotifyType.NotifyPlayStoped:
                    // In Rec state a play-stop notification is handed to Stop, and none of the
                    // handling below runs.
                    if (playerState == PlayerState.Rec)
                    {
                        // IsPlaying直してからはリモコン削除と一連です
                        this.Stop();
                        break;
                    }

                    uint position = 0;

                    // プレイヤー内部でEOFを検出して、
                    // 状態をFALSEにして再生終了イベントを発行した直後に
                    // リモコンの停止等の後処理をしたい人が状態を見に来た時に
                    // 再生中のままだと何もしないので、それを防ぐため状態変更しているが、
                    // その辺を大事にしたい機能が出来るまであってもいいと思われる
                    try
                    {
                        IPlayState state;
                        objCurrentPlayControl.GetState(out state);

                        // A null state object or a state value of zero marks the player as stopped
                        // with the timer off. Any other value keeps playerState as it was.
                        if (state == null || (int)state.GetState() == 0)
                        {
                            playerState = PlayerState.Stop;
                            timerPlay.Enabled = false;
                        }

                        AudioProcWrapper.Release(state);

                        // If GetState or GetPosition throws, position stays 0 and UpdatePosition
                        // reports 0.
                        objCurrentPlayControl.GetPosition(out position);
                    }
                    catch (Exception ex)
                    {
                        PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }

                    this.PlayStateChangedProcess();

                    // プラグイン通知
                    CallUpdateState();
                    CallUpdatePosition(position);
                    CallUpdateLevel(true);   // メーター表示のリセット
                    // Header info is written after the plugin events, on every non-recording play
                    // stop.
                    this.WriteHeaderInfo();
                    break;

                // スピーカー音量イベント
                case ApNotifyType.NotifyVolumeChanged:
                    {
                        int volume = 0;
                        bool mute = false;

                        try
                        {
                            // A return of 0 counts as success here. On failure the field keeps its
                            // old value, but the event below still sends the local value, which is
                            // 0 for volume or false for mute.
                            if (objCurrentPlayControl.GetVolume(out volume) == 0)
                            {
                                speakerVolume = volume;
                            }
                            if (objCurrentPlayControl.GetMute(out mute) == 0)
                            {
                                speakerMute = mute;
                            }
                        }
                        catch (Exception ex)
                        {
                            PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                        }

                        // プラグイン通知
                        CallUpdateVolume(volume, mute);
                    }
                    break;

                // マイクレベルイベント
                case ApNotifyType.NotifyMicrophoneLevelChanged:
                    {
                        int level = 0;

                        // Microphone level is only read and reported in Edit and EditDirect modes.
                        // In other modes the notification raises no event.
                        if (this.openMode == OpenMode.Edit ||
                            this.openMode == OpenMode.EditDirect)
                        {
                            // マイクの音量を取得して、GUIに設定
                            try
                            {
                                // The direct cast throws if the play control is not an
                                // IRecControl. The exception is logged and the event still fires
                                // with level 0.
                                if (((IRecControl)objCurrentPlayControl).GetMicrophoneLevel(out level) == 0)
                                {
                                    microphoneLevel = level;
                                }
                            }
                            catch (Exception ex)
                            {
                                PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                            }

                            // プラグイン通知
                            CallUpdateMicrophoneLevel(level);
                        }
                    }
                    break;

                // スピーカーデバイス変更
                case ApNotifyType.NotifySpeakerChanged:
                    try
                    {
                        string changedSpeaker;
                        // Here any non-negative return counts as success, unlike the test against
                        // 0 used for volume. On failure speakerName keeps its old value, and
                        // UpdateDevice is still raised.
                        if (objCurrentPlayControl.GetSpeakerDevice(out changedSpeaker) >= 0)
                        {
                            speakerName = changedSpeaker;
                            DSS.UtilityLib.SpeakerSetting.SpeakerName = speakerName;
                            PlayerLog.Info(MethodBase.GetCurrentMethod(), "NotifySpeakerChangedイベントにより{0}に切り替え", speakerName);
                        }
                    }
                    catch (Exception ex)
                    {
                        PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                    }

                    // プラグイン向けデバイス変更通知
                    CallUpdateDevice();
                    break;

                // マイクデバイス変更
                case ApNotifyType.NotifyMicrophoneChanged:
                    // A microphone change does not read the device back from the play control. It
                    // applies the operating system's default microphone to the recorder and stores
                    // that name. This only happens in Edit and EditDirect modes.
                    if (this.openMode == OpenMode.Edit ||
                        this.openMode == OpenMode.EditDirect)
                    {
                        // OSデフォルトの録音マイク指定
                        try
                        {
                            IRecControl control = (IRecControl)objCurrentPlayControl;
                            string microphone;
                            // If the default microphone lookup fails, neither the recorder nor
                            // microphoneName changes, but UpdateDevice is still raised.
                            if (this.GetDefaultMicrophoneName(out microphone) == ResultCode.SUCCESS)
                            {
                                control.SetMicrophoneDevice(microphone);
                                microphoneName = microphone;
                            }
                        }
                        catch (Exception ex)
                        {
                            PlayerLog.Error(MethodBase.GetCurrentMethod(), string.Empty, ex);
                        }

                        // プラグイン向けデバイス変更通知
                        CallUpdateDevice();
                    }
                    break;
            }
        }

        /// <summary>
        /// 新規録音時の録音モードを取得・設定する。
        /// </summary>
        public AudioFormat NewRecordingAudioFormat
        {
            get
            {
                return newRecordingAudioFormat;
            }
            set
            {
                // The check works on the integer value: 1 to 27 are accepted except 15 and 17, and
                // anything else is dropped silently. For example, 0 and 28 are ignored, 16 is
                // stored, and 15 is ignored.
                int format = (int)value;
                // 対象外の録音モードは無視する
                if (format < 1 || format > 27 || format == 15 || format == 17)
                {
                    return;
                }
                newRecordingAudioFormat = value;
            }
        }
    }
}
