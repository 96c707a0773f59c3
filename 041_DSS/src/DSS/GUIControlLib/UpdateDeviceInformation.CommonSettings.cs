/*
 * Builds device update objects for four groups of settings (general, playback, recording and
 * display) and writes them back to the device. Each Create method finds the matching option
 * element in the option device's element list. It then reads the current values from the device
 * while holding an AutoCriticalSection and clones them. It overlays lock flags and option values
 * onto the read object and returns it only if a field comparer finds a difference from the clone;
 * otherwise it returns null. The matching Update…LockInfo method takes such an object and sends it
 * to the device with UpdateOption.Lock under the same kind of critical section.
 */
using System;
using DSS.Common;
using DSS.Data;
using DSS.DeviceOperation;
using System.Collections;
using OptionManagement;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// デバイスのアップデート処理内のCommon部分管理クラス
    /// </summary>
    internal partial class UpdateDeviceInformation
    {
        /// <summary>
        /// アップデート処理Common情報 一般設定情報生成処理
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <param name="optDevice">オプションの情報</param>
        private BasicGeneralSetting CreateUpdateCommonGeneralInfo(Device targetDevice, CfgDvDevice optDevice)
        {
            // The three log entries in this method mark its stages: reading the option element,
            // reading the device and building the update data. A log therefore shows how far the
            // method got before any early null return.
            Log.Output(Log.LogType.Info, this.CLASSNAME, "CreateUpdateCommonGeneralInfo", "GetXMLData");

            // Stays null unless the loop finds an option element whose runtime type is exactly
            // CfgDvElmtCmnGeneral.
            CfgDvElmtCmnGeneral xmlData = null;
            // XMLデータの中に一般設定データが取得できたかリストを回して確認する。
            foreach (DictionaryEntry element in optDevice.hstElementList)
            {
                // The exact type comparison means an element of a type derived from
                // CfgDvElmtCmnGeneral is not matched. If several entries match, the first one
                // reached in the dictionary's enumeration order is used.
                if (element.Value.GetType() == typeof(CfgDvElmtCmnGeneral))
                {
                    xmlData = (CfgDvElmtCmnGeneral)element.Value;
                    // Stopping at the first match means any later element of the same type is
                    // ignored.
                    break;
                }
            }

            // With no general element in the options there is nothing to apply, so the method
            // returns before it opens the critical section or reads the device. Callers get the
            // same null as when nothing changed.
            if (xmlData == null)
            {
                return null;
            }

            Log.Output(Log.LogType.Info, this.CLASSNAME, "CreateUpdateCommonGeneralInfo", "GetDeviceData");

            // The using statement disposes the AutoCriticalSection on every exit path, including
            // the three returns inside the block. The device read, the overlay and the comparison
            // all happen within it.
            using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice.storageDev))
            {
                // When IsEnable reports false the device is not read and null is returned, which
                // callers cannot tell apart from "no update needed".
                if (!critical.IsEnable())
                {
                    return null;
                }

                // デバイスから一般設定情報を取得
                BasicGeneralSetting deviceData = null;
                // The current device settings come back through the out parameter. This same
                // object is changed in place below and, if anything differs, becomes the return
                // value.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting(out deviceData);
                // A null result from the device read produces no update object.
                if (deviceData == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, this.CLASSNAME, "CreateUpdateCommonGeneralInfo", "CreateUpdateData");

                // 比較用に取得した一般設定情報のコピー作成
                BasicGeneralSetting copyDeviceData = (BasicGeneralSetting)deviceData.Clone();

                // isLock is reassigned from IsLocked at the start of each setting's section, so a
                // lock result never carries over from one setting to the next.
                bool isLock = false;

                // Beep sound
                isLock = this.IsLocked(xmlData.strBeepSoundGroup, xmlData.strBeepSoundUser);
                // The lock flag is rewritten only when the device reports a usable value. A flag
                // already INVALID stays INVALID and so never counts as a change. The flag follows
                // IsLocked whether or not the value itself is transferred.
                if (deviceData.beepLockSetting != LockSetting.INVALID)
                {
                    // For example, if the device holds ON and IsLocked now returns false, the flag
                    // becomes OFF and the comparison later reports an update.
                    deviceData.beepLockSetting = isLock ? LockSetting.ON : LockSetting.OFF;
                }

                // The value is left alone when the device reports INVALID, even if the option
                // would lock it.
                if (deviceData.beepEnableSetting != OnOffSetting.INVALID)
                {
                    // A locked setting always takes the option value. An unlocked one keeps the
                    // device value unless IsTransfer accepts the transfer value for this setting.
                    if (isLock || this.IsTransfer(xmlData.uiBeepSoundTransferValue))
                    {
                        // 0 maps to OFF and any other number to ON, so an option value of 2 turns
                        // the beep on.
                        deviceData.beepEnableSetting = xmlData.uiBeepSound == 0 ? OnOffSetting.OFF : OnOffSetting.ON;
                    }
                }

                // Sleep mode
                isLock = this.IsLocked(xmlData.strSleepModeGroup, xmlData.strSleepModeUser);
                // Same lock-flag rule as for the beep: only a non-INVALID flag is replaced by the
                // IsLocked result.
                if (deviceData.sleepModeLockSetting != LockSetting.INVALID)
                {
                    deviceData.sleepModeLockSetting = isLock ? LockSetting.ON : LockSetting.OFF;
                }

                // The sleep mode value is considered only when the device reports something other
                // than SleepMode.INVALID.
                if (deviceData.sleepModeSetting != SleepMode.INVALID)
                {
                    if (isLock || this.IsTransfer(xmlData.uiSleepModeTransferValue))
                    {
                        // Option codes 0 to 6 each map to one SleepMode, and the timed codes are
                        // not in ascending order of minutes: 3 is 5 min, 4 is 10 min, 5 is 15 min,
                        // 2 is 30 min and 6 is 60 min. Any other code, for example 7, leaves the
                        // device value unchanged.
                        if (xmlData.uiSleepMode == 0)
                        {
                            deviceData.sleepModeSetting = SleepMode.AutoSleepModeOn;
                        }
                        else if (xmlData.uiSleepMode == 1)
                        {
                            deviceData.sleepModeSetting = SleepMode.AutoSleepModeOff;
                        }
                        else if (xmlData.uiSleepMode == 2)
                        {
                            deviceData.sleepModeSetting = SleepMode.SleepTime30min;
                        }
                        else if (xmlData.uiSleepMode == 3)
                        {
                            deviceData.sleepModeSetting = SleepMode.SleepTime5min;
                        }
                        else if (xmlData.uiSleepMode == 4)
                        {
                            deviceData.sleepModeSetting = SleepMode.SleepTime10min;
                        }
                        else if (xmlData.uiSleepMode == 5)
                        {
                            deviceData.sleepModeSetting = SleepMode.SleepTime15min;
                        }
                        else if (xmlData.uiSleepMode == 6)
                        {
                            deviceData.sleepModeSetting = SleepMode.SleepTime60min;
                        }
                    }
                }

                // USB mode
                isLock = this.IsLocked(xmlData.strUSBClassGroup, xmlData.strUSBClassUser);
                // The USB mode lock flag follows the same rule as the other lock flags.
                if (deviceData.usbModeLockSetting != LockSetting.INVALID)
                {
                    deviceData.usbModeLockSetting = isLock ? LockSetting.ON : LockSetting.OFF;
                }

                // Unlike the other settings, the guard here is that the stored usbModeSetting is a
                // named SetModeKind member. A numeric value outside the enum skips the value
                // update, while the lock flag above is still written.
                if (Enum.IsDefined(typeof(SetModeKind), deviceData.usbModeSetting))
                {
                    if (isLock || this.IsTransfer(xmlData.uiUSBClassTransferValue))
                    {
                        // Codes 0 to 3 map to AutoRouting, MassStorage, Audio and Camera in that
                        // order. Any other code keeps the device's current mode.
                        if (xmlData.uiUSBClass == 0)
                        {
                            deviceData.usbModeSetting = SetModeKind.AutoRouting;
                        }
                        else if (xmlData.uiUSBClass == 1)
                        {
                            deviceData.usbModeSetting = SetModeKind.MassStorage;
                        }
                        else if (xmlData.uiUSBClass == 2)
                        {
                            deviceData.usbModeSetting = SetModeKind.Audio;
                        }
                        else if (xmlData.uiUSBClass == 3)
                        {
                            deviceData.usbModeSetting = SetModeKind.Camera;
                        }
                    }
                }

                // Card select
                isLock = this.IsLocked(xmlData.strCardSelectGroup, xmlData.strCardSelectUser);

                // The card select lock flag is set from its own IsLocked call, independent of the
                // USB result.
                if (deviceData.activeMediaLockSetting != LockSetting.INVALID)
                {
                    deviceData.activeMediaLockSetting = isLock ? LockSetting.ON : LockSetting.OFF;
                }

                // The media setting is only touched when the device reports something other than
                // MediaSetting.INVALID.
                if (deviceData.activeMediaSetting != MediaSetting.INVALID)
                {
                    // The transfer check reads uiCardSerectTransferValue, and the code check below
                    // reads uiCardSerect.
                    if (isLock || this.IsTransfer(xmlData.uiCardSerectTransferValue))
                    {
                        // 0 selects MediaSlot1 and 1 selects MediaSlot2. Any other code leaves the
                        // active media as read.
                        if (xmlData.uiCardSerect == 0)
                        {
                            deviceData.activeMediaSetting = MediaSetting.MediaSlot1;
                        }
                        else if (xmlData.uiCardSerect == 1)
                        {
                            deviceData.activeMediaSetting = MediaSetting.MediaSlot2;
                        }
                    }
                }

                // 比較
                Log.Output(Log.LogType.Info, this.CLASSNAME, "CreateUpdateCommonGeneralInfo", "StartCompareData");
                // The clone made before the overlay holds the values as read, so a difference can
                // only come from the steps above. The modified object is returned as soon as any
                // of the eight compared fields differs.
                if (this.IsUpdateBasicGeneralSetting(copyDeviceData, deviceData))
                {
                    return deviceData;
                }
            }

            // Reached when the comparison finds nothing to change. The caller sees the same null
            // as for a missing option element, a disabled section or a failed device read.
            return null;
        }

        /// <summary>
        /// 一般設定の取得情報と作成情報を比較して更新が必要かを戻す
        /// </summary>
        /// <param name="compareData1">比較情報1</param>
        /// <param name="compareData2">比較情報2</param>
        private bool IsUpdateBasicGeneralSetting(BasicGeneralSetting compareData1, BasicGeneralSetting compareData2)
        {
            // Only the eight lock and value fields that CreateUpdateCommonGeneralInfo sets are
            // compared, in lock/value pairs, and the first difference returns true. A true result
            // says only that some field differs, not which one.
            if (compareData1.beepLockSetting != compareData2.beepLockSetting)
            {
                return true;
            }

            if (compareData1.beepEnableSetting != compareData2.beepEnableSetting)
            {
                return true;
            }

            if (compareData1.sleepModeLockSetting != compareData2.sleepModeLockSetting)
            {
                return true;
            }

            if (compareData1.sleepModeSetting != compareData2.sleepModeSetting)
            {
                return true;
            }

            if (compareData1.usbModeLockSetting != compareData2.usbModeLockSetting)
            {
                return true;
            }

            if (compareData1.usbModeSetting != compareData2.usbModeSetting)
            {
                return true;
            }

            if (compareData1.activeMediaLockSetting != compareData2.activeMediaLockSetting)
            {
                return true;
            }

            if (compareData1.activeMediaSetting != compareData2.activeMediaSetting)
            {
                return true;
            }

            // False means all eight fields match, so the device already holds what the options ask
            // for.
            return false;
        }

        /// <summary>
        /// アップデート情報 共通情報 一般設定 ロック情報の更新処理
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <param name="basicGeneral">一般設定情報</param>
        private void UpdateCommonGeneralLockInfo(Device targetDevice, BasicGeneralSetting basicGeneral)
        {
            // Writes the given general settings object to the device inside a critical section.
            // Nothing is returned, so the caller gets no indication of whether the write took
            // place.
            using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice.storageDev))
            {
                // A null settings object, which is what the Create method returns when nothing
                // changed, makes this call do nothing.
                if (targetDevice == null || basicGeneral == null)
                {
                    return;
                }

                Log.Output(Log.LogType.Info, this.CLASSNAME, "UpdateCommonGeneralLockInfo", "UpdateData");

                // If the critical section is not enabled, the write is skipped without any error.
                if (!critical.IsEnable())
                {
                    return;
                }

                // The whole object is sent with UpdateOption.Lock. When it comes from
                // CreateUpdateCommonGeneralInfo, fields that method did not change still hold the
                // values read from the device, so they go back unchanged.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicGeneralSetting(basicGeneral, UpdateOption.Lock);
            }
        }

        /// <summary>
        /// アップデート処理Common情報 再生設定情報生成処理
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <param name="optDevice">オプションの情報</param>
        private BasicPlaybackSetting CreateUpdateCommonGeneralPlaybackInfo(Device targetDevice, CfgDvDevice optDevice)
        {
            // Playback settings are built from the same CfgDvElmtCmnGeneral option element as the
            // general settings, not from a separate playback element.
            Log.Output(Log.LogType.Info, this.CLASSNAME, "CreateUpdateCommonGeneralPlaybackInfo", "GetXMLData");

            // Remains null unless an element of exactly type CfgDvElmtCmnGeneral is in the list.
            // The first match in enumeration order is used.
            CfgDvElmtCmnGeneral xmlData = null;
            // XMLデータの中に一般設定データが取得できたかリストを回して確認する。
            foreach (DictionaryEntry element in optDevice.hstElementList)
            {
                if (element.Value.GetType() == typeof(CfgDvElmtCmnGeneral))
                {
                    xmlData = (CfgDvElmtCmnGeneral)element.Value;
                    break;
                }
            }

            // Without a general element there is nothing to apply, so no device read is attempted.
            if (xmlData == null)
            {
                return null;
            }

            Log.Output(Log.LogType.Info, this.CLASSNAME, "CreateUpdateCommonGeneralPlaybackInfo", "GetDeviceData");

            // Dispose runs when the block is left by any of its returns.
            using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice.storageDev))
            {
                // A disabled section returns null before the playback settings are read.
                if (!critical.IsEnable())
                {
                    return null;
                }

                // デバイスから再生設定情報を取得
                BasicPlaybackSetting deviceData = null;
                // The object read here is the one modified and, if changed, returned.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicPlaybackSetting(out deviceData);
                // A null device read ends the method with no update.
                if (deviceData == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, this.CLASSNAME, "CreateUpdateCommonGeneralPlaybackInfo", "CreateUpdateData");

                // 比較用に取得した再生設定情報のコピー作成
                BasicPlaybackSetting copyDeviceData = (BasicPlaybackSetting)deviceData.Clone();

                // One lock result, taken from the cue review sound group and user, governs both
                // playback values below.
                bool isLock = false;

                // Cue review sound
                isLock = this.IsLocked(xmlData.strCueReviewSoundGroup, xmlData.strCueReviewSoundUser);
                // The cue review sound lock flag is replaced only when it is not INVALID.
                if (deviceData.cueReviewSoundLockSetting != LockSetting.INVALID)
                {
                    deviceData.cueReviewSoundLockSetting = isLock ? LockSetting.ON : LockSetting.OFF;
                }

                // The sound value is considered only when the device reports something other than
                // OnOffSetting.INVALID.
                if (deviceData.cueReviewSoundSetting != OnOffSetting.INVALID)
                {
                    if (isLock || this.IsTransfer(xmlData.uiCueReviewSoundTransferValue))
                    {
                        // Only 1 maps to ON, and 0, 2 or any other code maps to OFF. This is the
                        // reverse of the beep rule, where only 0 means OFF.
                        if (xmlData.uiCueReviewSound == 1)
                        {
                            deviceData.cueReviewSoundSetting = OnOffSetting.ON;
                        }
                        else
                        {
                            deviceData.cueReviewSoundSetting = OnOffSetting.OFF;
                        }
                    }
                }
                // A stored speed of 250 skips the speed update. There is no separate speed lock,
                // so the isLock value from the cue review sound section decides whether a locked
                // speed is forced. The transfer check uses the speed's own transfer value.
                if (deviceData.cueReviewSpeedSetting != 250)
                {
                    if (isLock || this.IsTransfer(xmlData.uiCueReviewSpeedTransferValue))
                    {
                        // The cast keeps only the low eight bits in an unchecked context, so an
                        // option value of 300 would be written as 44.
                        deviceData.cueReviewSpeedSetting = (byte)xmlData.uiCueReviewSpeed;
                    }
                }

                // 比較
                Log.Output(Log.LogType.Info, this.CLASSNAME, "CreateUpdateCommonGeneralPlaybackInfo", "StartCompareData");
                // The three compared fields are the only ones this method sets. Any difference
                // returns the modified device object.
                if (this.IsUpdateBasicPlaybackSetting(copyDeviceData, deviceData))
                {
                    return deviceData;
                }
            }

            return null;
        }

        /// <summary>
        /// 再生設定の取得情報と作成情報を比較して更新が必要かを戻す
        /// </summary>
        /// <param name="compareData1">比較情報1</param>
        /// <param name="compareData2">比較情報2</param>
        private bool IsUpdateBasicPlaybackSetting(BasicPlaybackSetting compareData1, BasicPlaybackSetting compareData2)
        {
            // Compares the cue review lock flag, sound setting and speed in that order, returning
            // true at the first difference.
            if (compareData1.cueReviewSoundLockSetting != compareData2.cueReviewSoundLockSetting)
            {
                return true;
            }

            if (compareData1.cueReviewSoundSetting != compareData2.cueReviewSoundSetting)
            {
                return true;
            }

            if (compareData1.cueReviewSpeedSetting != compareData2.cueReviewSpeedSetting)
            {
                return true;
            }

            // False only when all three playback fields match.
            return false;
        }

        /// <summary>
        /// アップデート情報 共通情報 再生設定 ロック情報の更新処理
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <param name="basicPlayback">再生設定情報</param>
        private void UpdateCommonGeneralPlaybackLockInfo(Device targetDevice, BasicPlaybackSetting basicPlayback)
        {
            // Sends a playback settings object to the device with UpdateOption.Lock inside a
            // critical section. No result is returned.
            using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice.storageDev))
            {
                // A null settings object, as produced when nothing changed, returns without a
                // write.
                if (targetDevice == null || basicPlayback == null)
                {
                    return;
                }

                Log.Output(Log.LogType.Info, this.CLASSNAME, "UpdateCommonGeneralPlaybackLockInfo", "UpdateData");

                // With the section not enabled, the playback write is skipped silently.
                if (!critical.IsEnable())
                {
                    return;
                }

                // The full object is written, including the speed that the Create method may have
                // left at its read value.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicPlaybackSetting(basicPlayback, UpdateOption.Lock);
            }
        }

        /// <summary>
        /// アップデート処理Common情報 録音設定情報生成処理
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <param name="optDevice">オプションの情報</param>
        private BasicRecordingSetting CreateUpdateCommonRecordingInfo(Device targetDevice, CfgDvDevice optDevice)
        {
            // Recording settings come from their own option element type, CfgDvElmtCmnRecording,
            // not from the general element.
            Log.Output(Log.LogType.Info, this.CLASSNAME, "CreateUpdateCommonRecordingInfo", "GetXMLData");

            // Only an element whose runtime type is exactly CfgDvElmtCmnRecording is picked, and
            // the first in enumeration order wins.
            CfgDvElmtCmnRecording xmlData = null;
            // XMLデータの中に録音設定データが取得できたかリストを回して確認する。
            foreach (DictionaryEntry element in optDevice.hstElementList)
            {
                if (element.Value.GetType() == typeof(CfgDvElmtCmnRecording))
                {
                    xmlData = (CfgDvElmtCmnRecording)element.Value;
                    break;
                }
            }

            // Without a recording element the method returns null before touching the device.
            if (xmlData == null)
            {
                return null;
            }

            Log.Output(Log.LogType.Info, this.CLASSNAME, "CreateUpdateCommonRecordingInfo", "GetDeviceData");

            // The device read and overlay run inside the critical section, which is disposed on
            // every return.
            using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice.storageDev))
            {
                // A disabled section yields null before any read.
                if (!critical.IsEnable())
                {
                    return null;
                }

                // デバイスから録音設定情報を取得
                BasicRecordingSetting deviceData = null;
                // The read object receives the changes and is returned if they differ from the
                // clone.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicRecordingSetting(out deviceData);
                // A null read gives no update.
                if (deviceData == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, this.CLASSNAME, "CreateUpdateCommonRecordingInfo", "CreateUpdateData");

                // 比較用に取得した録音設定情報のコピー作成
                BasicRecordingSetting copyDeviceData = (BasicRecordingSetting)deviceData.Clone();

                // isLock is refreshed for each of the three recording settings below.
                bool isLock = false;

                // Recording format
                isLock = this.IsLocked(xmlData.strRecordingFormatGroup, xmlData.strRecordingFormatUser);
                // The format lock flag mirrors IsLocked unless the device reports INVALID.
                if (deviceData.recordingFormatLockSetting != LockSetting.INVALID)
                {
                    deviceData.recordingFormatLockSetting = isLock ? LockSetting.ON : LockSetting.OFF;
                }

                // The format is considered only when the device reports a format other than
                // RecMode.INVALID.
                if (deviceData.recordingFormatSetting != RecMode.INVALID)
                {
                    if (isLock || this.IsTransfer(xmlData.uiRecordingFormatTransferValue))
                    {
                        // Only the codes 0, 6, 48, 49, 65 and 69 are recognised, mapping to WAV,
                        // MP3, WMAS, WMAH, AAC and AACPLUS. Any other code, for example 1, keeps
                        // the device's format.
                        if (xmlData.uiRecordingFormat == 0)
                        {
                            deviceData.recordingFormatSetting = RecMode.WAV;
                        }
                        else if (xmlData.uiRecordingFormat == 6)
                        {
                            deviceData.recordingFormatSetting = RecMode.MP3;
                        }
                        else if (xmlData.uiRecordingFormat == 48)
                        {
                            deviceData.recordingFormatSetting = RecMode.WMAS;
                        }
                        else if (xmlData.uiRecordingFormat == 49)
                        {
                            deviceData.recordingFormatSetting = RecMode.WMAH;
                        }
                        else if (xmlData.uiRecordingFormat == 65)
                        {
                            deviceData.recordingFormatSetting = RecMode.AAC;
                        }
                        else if (xmlData.uiRecordingFormat == 69)
                        {
                            deviceData.recordingFormatSetting = RecMode.AACPLUS;
                        }
                    }
                }

                // Microphone sensitivity
                isLock = this.IsLocked(xmlData.strMicrophoneSensitivityGroup, xmlData.strMicrophoneSensitivityUser);
                // The microphone sensitivity lock flag is handled like the other lock flags.
                if (deviceData.microphoneSensitivityLockSetting != LockSetting.INVALID)
                {
                    deviceData.microphoneSensitivityLockSetting = isLock ? LockSetting.ON : LockSetting.OFF;
                }

                // The sensitivity value is considered only when the device reports something other
                // than RecSensitivity.INVALID.
                if (deviceData.microphoneSensitivitySetting != RecSensitivity.INVALID)
                {
                    if (isLock || this.IsTransfer(xmlData.uiMicrophoneSensitivityTransferValue))
                    {
                        // 0 maps to HIGH, 1 to MID and 3 to LOW. Code 2 or any unlisted code
                        // leaves the sensitivity as read.
                        if (xmlData.uiMicrophoneSensitivity == 0)
                        {
                            deviceData.microphoneSensitivitySetting = RecSensitivity.HIGH;
                        }
                        else if (xmlData.uiMicrophoneSensitivity == 1)
                        {
                            deviceData.microphoneSensitivitySetting = RecSensitivity.MID;
                        }
                        else if (xmlData.uiMicrophoneSensitivity == 3)
                        {
                            deviceData.microphoneSensitivitySetting = RecSensitivity.LOW;
                        }
                    }
                }

                // VCVA mode
                isLock = this.IsLocked(xmlData.strVCVAModeGroup, xmlData.strVCVAModeUser);
                // The VCVA lock flag is rewritten only when it is not INVALID.
                if (deviceData.vcvaModeLockSetting != LockSetting.INVALID)
                {
                    deviceData.vcvaModeLockSetting = isLock ? LockSetting.ON : LockSetting.OFF;
                }

                // The VCVA value is considered only when the device reports something other than
                // OnOffSetting.INVALID.
                if (deviceData.vcvaModeSetting != OnOffSetting.INVALID)
                {
                    if (isLock || this.IsTransfer(xmlData.uiVCVAModeTransferValue))
                    {
                        // 0 maps to OFF and every other code to ON.
                        if (xmlData.uiVCVAMode == 0)
                        {
                            deviceData.vcvaModeSetting = OnOffSetting.OFF;
                        }
                        else
                        {
                            deviceData.vcvaModeSetting = OnOffSetting.ON;
                        }
                    }
                }

                // 比較
                Log.Output(Log.LogType.Info, this.CLASSNAME, "CreateUpdateCommonRecordingInfo", "StartCompareData");
                // Six fields are compared. If any differs, the modified device object is returned
                // for writing.
                if (this.IsUpdateBasicRecordingSetting(copyDeviceData, deviceData))
                {
                    return deviceData;
                }
            }

            // Reached when the recording settings already match the options.
            return null;
        }

        /// <summary>
        /// 録音設定の取得情報と作成情報を比較して更新が必要かを戻す
        /// </summary>
        /// <param name="compareData1">比較情報1</param>
        /// <param name="compareData2">比較情報2</param>
        private bool IsUpdateBasicRecordingSetting(BasicRecordingSetting compareData1, BasicRecordingSetting compareData2)
        {
            // Compares the format, sensitivity and VCVA fields as lock/value pairs, in the order
            // they are set, and stops at the first difference.
            if (compareData1.recordingFormatLockSetting != compareData2.recordingFormatLockSetting)
            {
                return true;
            }

            if (compareData1.recordingFormatSetting != compareData2.recordingFormatSetting)
            {
                return true;
            }

            if (compareData1.microphoneSensitivityLockSetting != compareData2.microphoneSensitivityLockSetting)
            {
                return true;
            }

            if (compareData1.microphoneSensitivitySetting != compareData2.microphoneSensitivitySetting)
            {
                return true;
            }

            if (compareData1.vcvaModeLockSetting != compareData2.vcvaModeLockSetting)
            {
                return true;
            }

            if (compareData1.vcvaModeSetting != compareData2.vcvaModeSetting)
            {
                return true;
            }

            // False means no recording field needs to change.
            return false;
        }

        /// <summary>
        /// アップデート情報 共通情報 録音設定 ロック情報の更新処理
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <param name="basicRecording">録音設定情報</param>
        private void UpdateCommonRecordingLockInfo(Device targetDevice, BasicRecordingSetting basicRecording)
        {
            // Sends a recording settings object to the device with UpdateOption.Lock inside a
            // critical section.
            using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice.storageDev))
            {
                // A null settings object ends the call with no write.
                if (targetDevice == null || basicRecording == null)
                {
                    return;
                }

                // Here the log entry comes after the enable check, so it is written only when the
                // write is actually attempted.
                if (!critical.IsEnable())
                {
                    return;
                }

                Log.Output(Log.LogType.Info, this.CLASSNAME, "UpdateCommonRecordingLockInfo", "UpdateData");

                // The whole recording object is written back in one call.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(basicRecording, UpdateOption.Lock);
            }
        }

        /// <summary>
        /// アップデート処理Common情報 表示設定情報生成処理
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <param name="optDevice">オプションの情報</param>
        private BasicDisplaySetting CreateUpdateCommonDisplayInfo(Device targetDevice, CfgDvDevice optDevice)
        {
            // Display settings use their own option element type, CfgDvElmtCmnDisplay.
            Log.Output(Log.LogType.Info, this.CLASSNAME, "CreateUpdateCommonDisplayInfo", "GetXMLData");

            // Stays null unless an element of exactly this type is found. The first one in
            // enumeration order is used.
            CfgDvElmtCmnDisplay xmlData = null;
            // XMLデータの中に表示設定データが取得できたかリストを回して確認する。
            foreach (DictionaryEntry element in optDevice.hstElementList)
            {
                if (element.Value.GetType() == typeof(CfgDvElmtCmnDisplay))
                {
                    xmlData = (CfgDvElmtCmnDisplay)element.Value;
                    break;
                }
            }

            // No display element means no update and no device access.
            if (xmlData == null)
            {
                return null;
            }

            Log.Output(Log.LogType.Info, this.CLASSNAME, "CreateUpdateCommonDisplayInfo", "GetDeviceData");

            // All six display settings are read, overlaid and compared within this one critical
            // section.
            using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice.storageDev))
            {
                // A disabled section returns null before the read.
                if (!critical.IsEnable())
                {
                    return null;
                }

                // デバイスから表示設定情報を取得
                BasicDisplaySetting deviceData = null;
                // The returned object is modified in place below.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicDisplaySetting(out deviceData);
                // A null read ends the method without an update.
                if (deviceData == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, this.CLASSNAME, "CreateUpdateCommonDisplayInfo", "CreateUpdateData");

                // 比較用に取得した表示設定情報のコピー作成
                BasicDisplaySetting copyDeviceData = (BasicDisplaySetting)deviceData.Clone();

                // Each of the six display sections below reassigns isLock from its own group and
                // user.
                bool isLock = false;

                // Backlight
                isLock = this.IsLocked(xmlData.strBacklightGroup, xmlData.strBacklightUser);
                // The backlight lock flag follows IsLocked unless it is INVALID.
                if (deviceData.backlightLockSetting != LockSetting.INVALID)
                {
                    deviceData.backlightLockSetting = isLock ? LockSetting.ON : LockSetting.OFF;
                }

                // The backlight value is considered only when the device reports something other
                // than OnOffSetting.INVALID.
                if (deviceData.backlightSetting != OnOffSetting.INVALID)
                {
                    if (isLock || this.IsTransfer(xmlData.uiBacklightTransferValue))
                    {
                        // 0 maps to OFF and any other code to ON.
                        if (xmlData.uiBacklight == 0)
                        {
                            deviceData.backlightSetting = OnOffSetting.OFF;
                        }
                        else
                        {
                            deviceData.backlightSetting = OnOffSetting.ON;
                        }
                    }
                }

                // LED mode
                isLock = this.IsLocked(xmlData.strLEDModeGroup, xmlData.strLEDModeUser);
                // The LED lock flag follows the same rule.
                if (deviceData.ledModeLockSetting != LockSetting.INVALID)
                {
                    deviceData.ledModeLockSetting = isLock ? LockSetting.ON : LockSetting.OFF;
                }

                // The LED value is considered only when the device reports something other than
                // OnOffSetting.INVALID.
                if (deviceData.ledModeSetting != OnOffSetting.INVALID)
                {
                    if (isLock || this.IsTransfer(xmlData.uiLEDModeTransferValue))
                    {
                        // 0 maps to OFF and any other code to ON, as for the backlight.
                        if (xmlData.uiLEDMode == 0)
                        {
                            deviceData.ledModeSetting = OnOffSetting.OFF;
                        }
                        else
                        {
                            deviceData.ledModeSetting = OnOffSetting.ON;
                        }
                    }
                }

                // Contrast
                isLock = this.IsLocked(xmlData.strContrastGroup, xmlData.strContrastUser);
                // The contrast has its own lock flag, unlike the playback speed.
                if (deviceData.contrastLockSetting != LockSetting.INVALID)
                {
                    deviceData.contrastLockSetting = isLock ? LockSetting.ON : LockSetting.OFF;
                }

                // A stored contrast of 250 skips the contrast update, while the lock flag above is
                // still written.
                if (deviceData.contrastSetting != 250)
                {
                    if (isLock || this.IsTransfer(xmlData.uiContrastTransferValue))
                    {
                        // Only the low eight bits of the option value are kept in an unchecked
                        // context, so an option value of 260 would be written as 4.
                        deviceData.contrastSetting = (byte)xmlData.uiContrast;
                    }
                }

                // Date format
                isLock = this.IsLocked(xmlData.strDateFormatGroup, xmlData.strDateFormatUser);
                // The date format lock flag is replaced only when it is not INVALID.
                if (deviceData.dateFormatLockSetting != LockSetting.INVALID)
                {
                    deviceData.dateFormatLockSetting = isLock ? LockSetting.ON : LockSetting.OFF;
                }

                // The date format value is considered only when the device reports something other
                // than DateFormat.INVALID.
                if (deviceData.dateFormatSetting != DateFormat.INVALID)
                {
                    // The transfer check for the date format reads uiFormatTransferValue, and the
                    // code below reads uiFormat.
                    if (isLock || this.IsTransfer(xmlData.uiFormatTransferValue))
                    {
                        // 2 maps to YMD, 1 to DMY and 0 to MDY. Any other code keeps the device's
                        // date format.
                        if (xmlData.uiFormat == 2)
                        {
                            deviceData.dateFormatSetting = DateFormat.YMD;
                        }
                        else if (xmlData.uiFormat == 1)
                        {
                            deviceData.dateFormatSetting = DateFormat.DMY;
                        }
                        else if (xmlData.uiFormat == 0)
                        {
                            deviceData.dateFormatSetting = DateFormat.MDY;
                        }
                    }
                }

                // Clock format
                isLock = this.IsLocked(xmlData.strClockFormatGroup, xmlData.strClockFormatUser);
                // The clock format lock goes into timeFormatLockSetting.
                if (deviceData.timeFormatLockSetting != LockSetting.INVALID)
                {
                    deviceData.timeFormatLockSetting = isLock ? LockSetting.ON : LockSetting.OFF;
                }

                // The clock format value is considered only when the device reports something
                // other than TimeFormat.INVALID.
                if (deviceData.timeFormatSetting != TimeFormat.INVALID)
                {
                    if (isLock || this.IsTransfer(xmlData.uiClockFormatTransferValue))
                    {
                        // 0 selects twelve-hour time and 1 twenty-four-hour time. Other codes
                        // leave it unchanged.
                        if (xmlData.uiClockFormat == 0)
                        {
                            deviceData.timeFormatSetting = TimeFormat.TwelveHours;
                        }
                        else if (xmlData.uiClockFormat == 1)
                        {
                            deviceData.timeFormatSetting = TimeFormat.TwentyfourHours;
                        }
                    }
                }

                // Language
                isLock = this.IsLocked(xmlData.strLanguageGroup, xmlData.strLanguageUser);
                // The language lock flag follows IsLocked unless it is INVALID.
                if (deviceData.languageLockSetting != LockSetting.INVALID)
                {
                    deviceData.languageLockSetting = isLock ? LockSetting.ON : LockSetting.OFF;
                }

                // The language value is considered only when the device reports something other
                // than LanguageSetting.INVALID.
                if (deviceData.language != LanguageSetting.INVALID)
                {
                    if (isLock || this.IsTransfer(xmlData.uiLanguageTransferValue))
                    {
                        // Codes 0 to 11 each map to exactly one language, so the order of the
                        // tests does not affect the result. For example, 5 gives Japanese, 9 gives
                        // Rumanian and 11 gives TraditionalChinese. Code 12 or above keeps the
                        // device language.
                        if (xmlData.uiLanguage == 1)
                        {
                            deviceData.language = LanguageSetting.German;
                        }
                        else if (xmlData.uiLanguage == 2)
                        {
                            deviceData.language = LanguageSetting.Spanish;
                        }
                        else if (xmlData.uiLanguage == 3)
                        {
                            deviceData.language = LanguageSetting.French;
                        }
                        else if (xmlData.uiLanguage == 4)
                        {
                            deviceData.language = LanguageSetting.Italian;
                        }
                        else if (xmlData.uiLanguage == 0)
                        {
                            deviceData.language = LanguageSetting.English;
                        }
                        else if (xmlData.uiLanguage == 6)
                        {
                            deviceData.language = LanguageSetting.Korean;
                        }
                        else if (xmlData.uiLanguage == 5)
                        {
                            deviceData.language = LanguageSetting.Japanese;
                        }
                        else if (xmlData.uiLanguage == 11)
                        {
                            deviceData.language = LanguageSetting.TraditionalChinese;
                        }
                        else if (xmlData.uiLanguage == 8)
                        {
                            deviceData.language = LanguageSetting.Swedish;
                        }
                        else if (xmlData.uiLanguage == 10)
                        {
                            deviceData.language = LanguageSetting.SimpleChinese;
                        }
                        else if (xmlData.uiLanguage == 9)
                        {
                            deviceData.language = LanguageSetting.Rumanian;
                        }
                        else if (xmlData.uiLanguage == 7)
                        {
                            deviceData.language = LanguageSetting.Russian;
                        }
                    }
                }

                // 比較
                Log.Output(Log.LogType.Info, this.CLASSNAME, "CreateUpdateCommonDisplayInfo", "StartCompareData");
                // Twelve fields are compared. The modified object is returned as soon as any
                // differs.
                if (this.IsUpdateBasicDisplaySetting(copyDeviceData, deviceData))
                {
                    return deviceData;
                }
            }

            // Reached when every display field already matches the options.
            return null;
        }

        /// <summary>
        /// 表示設定の取得情報と作成情報を比較して更新が必要かを戻す
        /// </summary>
        /// <param name="compareData1">比較情報1</param>
        /// <param name="compareData2">比較情報2</param>
        private bool IsUpdateBasicDisplaySetting(BasicDisplaySetting compareData1, BasicDisplaySetting compareData2)
        {
            // Checks backlight, LED, contrast, date format, clock format and language as
            // lock/value pairs, in the order the Create method sets them.
            if (compareData1.backlightLockSetting != compareData2.backlightLockSetting)
            {
                return true;
            }

            if (compareData1.backlightSetting != compareData2.backlightSetting)
            {
                return true;
            }

            if (compareData1.ledModeLockSetting != compareData2.ledModeLockSetting)
            {
                return true;
            }

            if (compareData1.ledModeSetting != compareData2.ledModeSetting)
            {
                return true;
            }

            if (compareData1.contrastLockSetting != compareData2.contrastLockSetting)
            {
                return true;
            }

            if (compareData1.contrastSetting != compareData2.contrastSetting)
            {
                return true;
            }

            if (compareData1.dateFormatLockSetting != compareData2.dateFormatLockSetting)
            {
                return true;
            }

            if (compareData1.dateFormatSetting != compareData2.dateFormatSetting)
            {
                return true;
            }

            if (compareData1.timeFormatLockSetting != compareData2.timeFormatLockSetting)
            {
                return true;
            }

            if (compareData1.timeFormatSetting != compareData2.timeFormatSetting)
            {
                return true;
            }

            if (compareData1.languageLockSetting != compareData2.languageLockSetting)
            {
                return true;
            }

            if (compareData1.language != compareData2.language)
            {
                return true;
            }

            // False only when all twelve display fields match.
            return false;
        }

        /// <summary>
        /// アップデート情報 共通情報 表示設定 ロック情報の更新処理
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <param name="basicDisplay">表示設定情報</param>
        private void UpdateCommonDisplayLockInfo(Device targetDevice, BasicDisplaySetting basicDisplay)
        {
            // Sends a display settings object to the device with UpdateOption.Lock inside a
            // critical section.
            using (AutoCriticalSection critical = new AutoCriticalSection(targetDevice.storageDev))
            {
                // A null settings object returns without any device write.
                if (targetDevice == null || basicDisplay == null)
                {
                    return;
                }

                Log.Output(Log.LogType.Info, this.CLASSNAME, "UpdateCommonDisplayLockInfo", "UpdateData");

                // A disabled section skips the write silently.
                if (!critical.IsEnable())
                {
                    return;
                }

                // All display fields are written in one call, including any the Create method left
                // at their read values.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicDisplaySetting(basicDisplay, UpdateOption.Lock);
            }
        }
    }
}
