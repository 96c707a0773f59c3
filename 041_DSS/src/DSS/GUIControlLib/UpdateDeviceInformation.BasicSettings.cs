/*
 * Builds, for each settings group of a storage device, an update object that starts from the
 * device's current values, overlays values from an options configuration, and is returned only
 * when at least one value differs. Each builder finds a configuration element of the needed type
 * in optDevice.hstElementList and takes an AutoCriticalSection on targetDevice.storageDev. It then
 * reads the current settings from the device, clones them as a baseline, overwrites each field
 * whose transfer value passes IsTransfer, and compares it with the baseline. The lock lives only
 * inside the using block and is released on every exit, including early returns. A null result can
 * mean a missing element, a failed lock, a null device read or no difference, and callers cannot
 * tell these apart from the return value.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;

using Common;
using DssFormat_NET;
using OptionManagement;
using DSS.DeviceOperation;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// 機器情報更新クラス
    /// </summary>
    partial class UpdateDeviceInformation
    {
        /// <summary>
        /// 転送有効チェック
        /// </summary>
        /// <param name="transfer">転送値</param>
        /// <returns>転送可　…　true</returns>
        private bool IsTransfer(uint transfer)
        {
            // Only values other than 2147483647 and 0 allow a transfer. For example, 1 gives true,
            // while 0 and 2147483647 both give false. Every field overlay in the builders below is
            // gated on this result.
            if( transfer == 2147483647u )
            {
                return false;
            }
            if( transfer != 0u )
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 【メニュー　作者ID】機器情報作成処理
        /// </summary>
        /// <param name="targetDevice">変更対象機器情報</param>
        /// <param name="optDevice">オプション機器情報</param>
        /// <returns>機器情報</returns>
        private BasicAuthorInfo CreateUpdateBasicAuthorInfo( Device targetDevice, CfgDvDevice optDevice )
        {
            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateBasicAuthorInfo", "GetXMLData");
            CfgDvElmtBasic optElement = null;
            // An entry matches only when its runtime type is exactly CfgDvElmtBasic; a derived
            // type would not match. If several entries match, the first one the enumeration yields
            // is used.
            foreach( System.Collections.DictionaryEntry de in optDevice.hstElementList)
            {
                if( de.Value.GetType() == typeof( CfgDvElmtBasic ) )
                {
                    optElement = (CfgDvElmtBasic)de.Value;
                    break;
                }
            }
            // Without a basic element there is nothing to transfer, so the method returns before
            // it touches the device or takes the lock.
            if (optElement == null)
            {
                // 取得情報なし
                return null;
            }

            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateBasicAuthorInfo", "GetDeviceData");
            // The lock object is disposed when this block exits by any path, including the returns
            // inside it. All device reads and comparisons below happen while it is held.
            using( AutoCriticalSection autokey = new AutoCriticalSection( targetDevice.storageDev ) )
            {
                // IsEnable returning false means the lock was not obtained. The null returned here
                // looks the same to the caller as "nothing changed".
                if( autokey.IsEnable() == false )
                {
                    // 排他に失敗しているためエラー
                    return null;
                }

                // 機器から情報取得
                BasicAuthorInfo devicdBasicAuthorInfo = new BasicAuthorInfo();
                string strAuthorID = string.Empty;
                // The author ID currently on the device is written into the update object, so that
                // object starts out equal to the device state.
                targetDevice.storageDev.GetAuthorID( out strAuthorID );
                devicdBasicAuthorInfo.AuthorID = strAuthorID;

                Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateBasicAuthorInfo", "CreateUpdateData");
                bool                    isChange            = false;
                // The clone is taken before any override, so it keeps the device's value as the
                // baseline. devicdBasicAuthorInfo is the object that gets modified and may be
                // returned.
                BasicAuthorInfo         basicAuthorInfo     = (BasicAuthorInfo)devicdBasicAuthorInfo.Clone();

                // 【メニュー　作者ID】作者ID
                if( IsTransfer( optElement.uiAuthorIDTransferValue ) )
                {
                    // 転送対象
                    devicdBasicAuthorInfo.AuthorID = optElement.strAuthorID;

                    // This is plain string inequality, so a difference in case alone, such as
                    // "abc" against "ABC", counts as a change.
                    if( basicAuthorInfo.AuthorID != devicdBasicAuthorInfo.AuthorID )
                    {
                        // 変更
                        isChange    = true;
                    }
                }

                // A null result tells the caller that the configured author ID is not transferable
                // or already matches the device, so there is nothing to write.
                if( isChange )
                {
                    // 更新データ作成
                    return devicdBasicAuthorInfo;
                }
                else
                {
                    // 更新なし
                    return null;
                }
            }
        }

        /// <summary>
        /// 【メニュー　フォルダ】機器情報作成処理
        /// </summary>
        /// <param name="targetDevice">変更対象機器情報</param>
        /// <param name="optDevice">オプション機器情報</param>
        /// <returns>機器情報</returns>
        private BasicFolderInfo CreateUpdateBasicFolderInfo( Device targetDevice, CfgDvDevice optDevice )
        {
            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateBasicFolderInfo", "GetXMLData");
            CfgDvElmtBasic optElement = null;
            foreach( System.Collections.DictionaryEntry de in optDevice.hstElementList)
            {
                // As in the author ID builder, the folder names come from the exact CfgDvElmtBasic
                // element, namely the first one the enumeration yields.
                if( de.Value.GetType() == typeof( CfgDvElmtBasic ) )
                {
                    optElement = (CfgDvElmtBasic)de.Value;
                    break;
                }
            }
            // A missing basic element ends the method before the device is read.
            if (optElement == null)
            {
                // 取得情報なし
                return null;
            }

            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateBasicFolderInfo", "GetDeviceData");
            // The device reads and the comparison below run while the lock on storageDev is held;
            // it is released when the block exits, including on the returns inside it.
            using( AutoCriticalSection autokey = new AutoCriticalSection( targetDevice.storageDev ) )
            {
                if( autokey.IsEnable() == false )
                {
                    // 排他に失敗しているためエラー
                    return null;
                }

                // 機器から情報取得
                BasicFolderInfo devicdBasicFolderInfo = new BasicFolderInfo();
                // There are seven slots, filled from device folder numbers 1 through 7 while idx
                // runs from 0 to 6. Folder number 1 lands in slot 0 and folder 7 in slot 6.
                devicdBasicFolderInfo.folderNameList = new string[7];
                int idx = 0;
                for( int i = 1; i <= 7; ++i )
                {
                    string strFolderName = "";
                    // The loop counter is cast directly to DeviceVoiceFolderNo, so the numbers 1
                    // to 7 must be values that GetFolderName accepts.
                    targetDevice.storageDev.GetFolderName((DeviceVoiceFolderNo)i, out strFolderName );
                    devicdBasicFolderInfo.folderNameList[idx++] = strFolderName;
                }

                Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateBasicFolderInfo", "CreateUpdateData");
                bool                    isChange            = false;
                // The baseline clone holds the seven names as read from the device. The comparison
                // below checks each configured slot against it.
                BasicFolderInfo         basicFolderInfo     = (BasicFolderInfo)devicdBasicFolderInfo.Clone();

                // A null folder list in the configuration leaves all seven names as read, so
                // isChange stays false and the method returns null.
                if( optElement.arrFolderList != null )
                {
                    // オプション情報ありの場合
                    for( int i = 0; i < Math.Min( 7, optElement.arrFolderList.Count ); ++i )
                    {
                        // Only the first min(7, Count) configuration entries are used, and entry i
                        // maps to slot i. With 10 entries, entries 7 to 9 are ignored; with 3
                        // entries, slots 3 to 6 keep their device names. The cast throws
                        // InvalidCastException for a non-null entry of another type.
                        CfgDvFolderBasic optFolder = (CfgDvFolderBasic)optElement.arrFolderList[i];
                        // A null entry is skipped, and its slot keeps the name read from the
                        // device.
                        if( optFolder != null )
                        {
                            // 【メニュー　フォルダ】フォルダ名
                            if( IsTransfer( optFolder.uiFolderNameTransferValue ) )
                            {
                                // 転送対象
                                devicdBasicFolderInfo.folderNameList[i] = optFolder.strFolderName;

                                // string.Compare without options uses a culture-sensitive
                                // comparison. Any nonzero result marks a change, and a null name
                                // against a non-null one also compares as different.
                                if( string.Compare( basicFolderInfo.folderNameList[i], devicdBasicFolderInfo.folderNameList[i] ) != 0 )
                                {
                                    // 変更
                                    isChange    = true;
                                }
                            }
                        }
                    }
                }
                if( isChange )
                {
                    // 更新データ作成
                    return devicdBasicFolderInfo;
                }
                else
                {
                    // 更新なし
                    return null;
                }
            }
        }

        /// <summary>
        /// 【メニュー　一般】機器情報作成処理
        /// </summary>
        /// <param name="targetDevice">変更対象機器情報</param>
        /// <param name="optDevice">オプション機器情報</param>
        /// <returns>機器情報</returns>
        private GeneralMenuInfo CreateUpdateGeneralMenuInfo( Device targetDevice, CfgDvDevice optDevice )
        {
            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateGeneralMenuInfo", "GetXMLData");
            CfgDvElmtGeneral optElement = null;
            foreach( System.Collections.DictionaryEntry de in optDevice.hstElementList)
            {
                // The general menu uses its own element type, CfgDvElmtGeneral, matched by exact
                // runtime type.
                if( de.Value.GetType() == typeof( CfgDvElmtGeneral ) )
                {
                    optElement = (CfgDvElmtGeneral)de.Value;
                    break;
                }
            }
            // With no general element, none of the six menu fields can be transferred.
            if (optElement == null)
            {
                // 取得情報なし
                return null;
            }

            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateGeneralMenuInfo", "GetDeviceData");
            // The device read, the six field overlays and the comparisons all run while the lock
            // is held.
            using( AutoCriticalSection autokey = new AutoCriticalSection( targetDevice.storageDev ) )
            {
                if( autokey.IsEnable() == false )
                {
                    // 排他に失敗しているためエラー
                    return null;
                }

                // 機器から情報取得
                GeneralMenuInfo devicdGeneralMenuInfo = null;
                // This read goes through odiDev.systemInfo.classicSystemInfo and can leave the out
                // value null. A null read ends the method with no update.
                targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetGeneralMenuInfo( out devicdGeneralMenuInfo );
                if (devicdGeneralMenuInfo == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateGeneralMenuInfo", "CreateUpdateData");
                bool                    isChange    = false;
                // The clone is the baseline for all six fields below; only devicdGeneralMenuInfo
                // is modified.
                GeneralMenuInfo         generalMenu = (GeneralMenuInfo)devicdGeneralMenuInfo.Clone();

                // 【メニュー　一般】ビープ音の種類
                if( devicdGeneralMenuInfo.beepSetting != BeepSoundSetting.UnSupportedValue )
                {
                    // A field that the device reports as UnSupportedValue is skipped entirely, so
                    // a configured value is never written to it. The configured beep number is
                    // cast directly to BeepSoundSetting, so the configuration must use the enum's
                    // numeric values.
                    if( IsTransfer( optElement.uiBeepSoundTransferValue ) )
                    {
                        // 転送対象
                        devicdGeneralMenuInfo.beepSetting = (BeepSoundSetting)optElement.uiBeepSound;

                        if( generalMenu.beepSetting != devicdGeneralMenuInfo.beepSetting )
                        {
                            // 変更
                            isChange    = true;
                        }
                    }
                }

                // 【メニュー　一般】バックライト
                if( devicdGeneralMenuInfo.backlightSetting != OnOffSetting.UnSupportedValue )
                {
                    // Only a configured 0 means Off; any other number, for example 2, becomes
                    // OnValue.
                    if( IsTransfer( optElement.uiBacklightTransferValue ) )
                    {
                        // 転送対象
                        if( optElement.uiBacklight == 0u )
                        {
                            // OFF
                            devicdGeneralMenuInfo.backlightSetting = OnOffSetting.OffValue;
                        }
                        else
                        {
                            // ON
                            devicdGeneralMenuInfo.backlightSetting = OnOffSetting.OnValue;
                        }

                        if( generalMenu.backlightSetting != devicdGeneralMenuInfo.backlightSetting )
                        {
                            // 変更
                            isChange    = true;
                        }
                    }
                }

                // 【メニュー　一般】ディスプレイのコントラスト値
                if( devicdGeneralMenuInfo.lcdContrastSetting != 250 )
                {
                    // Contrast is skipped when the device reads 250. When the field is
                    // transferred, the cast to byte keeps only the low 8 bits in an unchecked
                    // context, so a configured 300 would be written as 44.
                    if( IsTransfer( optElement.uiContrastTransferValue ) )
                    {
                        // 転送対象
                        devicdGeneralMenuInfo.lcdContrastSetting = (byte)optElement.uiContrast;

                        if( generalMenu.lcdContrastSetting != devicdGeneralMenuInfo.lcdContrastSetting )
                        {
                            // 変更
                            isChange    = true;
                        }
                    }
                }

                // 【メニュー　一般】日付形式
                if( devicdGeneralMenuInfo.dateDispMode != DateFormat.UnSupportedValue )
                {
                    // Configuration codes map 2 to YMD, 1 to MDY and 0 to DMY. Any other code
                    // leaves dateDispMode as read, so that code alone can never raise isChange.
                    if( IsTransfer( optElement.uiDateFormatTransferValue ) )
                    {
                        // 転送対象
                        if( optElement.uiDateFormat == 2u )
                        {
                            // YMD
                            devicdGeneralMenuInfo.dateDispMode = DateFormat.YMDValue;
                        }
                        else if( optElement.uiDateFormat == 1u )
                        {
                            // MDY
                            devicdGeneralMenuInfo.dateDispMode = DateFormat.MDYValue;
                        }
                        else if( optElement.uiDateFormat == 0u )
                        {
                            // DMY
                            devicdGeneralMenuInfo.dateDispMode = DateFormat.DMYValue;
                        }
                        else
                        {
                            // 取得できない値
                        }

                        if( generalMenu.dateDispMode != devicdGeneralMenuInfo.dateDispMode )
                        {
                            // 変更
                            isChange    = true;
                        }
                    }
                }

                // 【メニュー　一般】時刻形式
                if( devicdGeneralMenuInfo.timeDispMode != TimeFormat.UnSupportedValue )
                {
                    // Clock codes map 0 to the 12-hour value and 1 to the 24-hour value. Other
                    // codes keep the device setting, so no change is flagged for them.
                    if( IsTransfer( optElement.uiClockFormatTransferValue ) )
                    {
                        // 転送対象
                        if( optElement.uiClockFormat == 0u )
                        {
                            // 12時間制
                            devicdGeneralMenuInfo.timeDispMode = TimeFormat.TwelveValue;
                        }
                        else if( optElement.uiClockFormat == 1u )
                        {
                            // 24時間制
                            devicdGeneralMenuInfo.timeDispMode = TimeFormat.TwentyFourValue;
                        }
                        else
                        {
                            // 取得できない値
                        }

                        if( generalMenu.timeDispMode != devicdGeneralMenuInfo.timeDispMode )
                        {
                            // 変更
                            isChange    = true;
                        }
                    }
                }

                // 【メニュー　一般】cradle充電
                if( devicdGeneralMenuInfo.usbChargeEnable != OnOffSetting.UnSupportedValue )
                {
                    // The cradle charge option drives the usbChargeEnable field. As with the
                    // backlight, any nonzero configured value turns it on.
                    if( IsTransfer( optElement.uiCradleChargeTransferValue ) )
                    {
                        // 転送対象
                        if( optElement.uiCradleCharge == 0u )
                        {
                            // OFF
                            devicdGeneralMenuInfo.usbChargeEnable = OnOffSetting.OffValue;
                        }
                        else
                        {
                            // ON
                            devicdGeneralMenuInfo.usbChargeEnable = OnOffSetting.OnValue;
                        }

                        if( generalMenu.usbChargeEnable != devicdGeneralMenuInfo.usbChargeEnable )
                        {
                            // 変更
                            isChange    = true;
                        }
                    }
                }

                // isChange gathers results across all six fields. When even one field differs, the
                // whole object is returned with every transferred value applied, not only the one
                // that differed.
                if( isChange )
                {
                    // 更新データ作成
                    return devicdGeneralMenuInfo;
                }
                else
                {
                    // 更新なし
                    return null;
                }
            }
        }

        /// <summary>
        /// 【メニュー　録音】機器情報作成処理
        /// </summary>
        /// <param name="targetDevice">変更対象機器情報</param>
        /// <param name="optDevice">オプション機器情報</param>
        /// <returns>機器情報</returns>
        private VoiceRecordInfo CreateUpdateVoiceRecordInfo( Device targetDevice, CfgDvDevice optDevice )
        {
            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateVoiceRecordInfo", "GetXMLData");
            CfgDvElmtRecording optElement = null;
            foreach( System.Collections.DictionaryEntry de in optDevice.hstElementList)
            {
                // Recording settings come from the CfgDvElmtRecording element; without one, the
                // method returns null before the device is read.
                if( de.Value.GetType() == typeof( CfgDvElmtRecording ) )
                {
                    optElement = (CfgDvElmtRecording)de.Value;
                    break;
                }
            }
            if (optElement == null)
            {
                // 取得情報なし
                return null;
            }

            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateVoiceRecordInfo", "GetDeviceData");
            // The lock on storageDev is held while the recording settings are read, overlaid and
            // compared.
            using( AutoCriticalSection autokey = new AutoCriticalSection( targetDevice.storageDev ) )
            {
                if( autokey.IsEnable() == false )
                {
                    // 排他に失敗しているためエラー
                    return null;
                }

                // 機器から情報取得
                VoiceRecordInfo devicdVoiceRecordInfo = null;
                // The recording settings come from classicSystemInfo; a null result ends the
                // method before any comparison.
                targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetVoiceRecordInfo( out devicdVoiceRecordInfo );
                if (devicdVoiceRecordInfo == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateVoiceRecordInfo", "CreateUpdateData");
                bool                    isChange        = false;
                // The baseline clone keeps the device's mode, sensitivity and VCVA values before
                // any overlay.
                VoiceRecordInfo         voiceRecordInfo = (VoiceRecordInfo)devicdVoiceRecordInfo.Clone();

                // 【メニュー　録音】DSS録音モード
                if( devicdVoiceRecordInfo.voiceRecMode != RecMode.UnSupportedValue )
                {
                    // Code 0 maps to StandardRecordValue and 1 to LPRecordValue; other codes keep
                    // the device mode. The field is skipped when the device reports it
                    // unsupported.
                    if( IsTransfer( optElement.uiDSSRecordingModeTransferValue ) )
                    {
                        // 転送対象
                        if( optElement.uiDSSRecordingMode == 0u )
                        {
                            // STANDARD
                            devicdVoiceRecordInfo.voiceRecMode = RecMode.StandardRecordValue;
                        }
                        else if( optElement.uiDSSRecordingMode == 1u )
                        {
                            // LP
                            devicdVoiceRecordInfo.voiceRecMode = RecMode.LPRecordValue;
                        }
                        else
                        {
                            // 取得できない値
                        }

                        if( voiceRecordInfo.voiceRecMode != devicdVoiceRecordInfo.voiceRecMode )
                        {
                            // 変更
                            isChange    = true;
                        }
                    }
                }

                // 【メニュー　録音】マイク感度
                if( devicdVoiceRecordInfo.recSensitivity != RecSensitivity.UnSupportedValue )
                {
                    // Code 0 maps to LowValue and 1 to HighValue. Any other code leaves
                    // recSensitivity unchanged and raises no change.
                    if( IsTransfer( optElement.uiMicrophoneSensitivityTransferValue ) )
                    {
                        // 転送対象
                        if( optElement.uiMicrophoneSensitivity == 0u )
                        {
                            // LOW
                            devicdVoiceRecordInfo.recSensitivity = RecSensitivity.LowValue;
                        }
                        else if( optElement.uiMicrophoneSensitivity == 1u )
                        {
                            // HIGH
                            devicdVoiceRecordInfo.recSensitivity = RecSensitivity.HighValue;
                        }
                        else
                        {
                            // 取得できない値
                        }

                        if( voiceRecordInfo.recSensitivity != devicdVoiceRecordInfo.recSensitivity )
                        {
                            // 変更
                            isChange    = true;
                        }
                    }
                }

                // 【メニュー　録音】VCVAモード
                if( devicdVoiceRecordInfo.vcvaMode != OnOffSetting.UnSupportedValue )
                {
                    // Only 0 turns VCVA off; every other configured value, including large ones,
                    // turns it on.
                    if( IsTransfer( optElement.uiVCVAModeTransferValue ) )
                    {
                        // 転送対象
                        if( optElement.uiVCVAMode == 0u )
                        {
                            // OFF
                            devicdVoiceRecordInfo.vcvaMode = OnOffSetting.OffValue;
                        }
                        else
                        {
                            // ON
                            devicdVoiceRecordInfo.vcvaMode = OnOffSetting.OnValue;
                        }

                        if( voiceRecordInfo.vcvaMode != devicdVoiceRecordInfo.vcvaMode )
                        {
                            // 変更
                            isChange    = true;
                        }
                    }
                }

                // The result is returned only when mode, sensitivity or VCVA differs from the
                // baseline. For example, a configured LP mode on a device already in LP mode, with
                // the other fields untransferred, yields null.
                if( isChange )
                {
                    // 更新データ作成
                    return devicdVoiceRecordInfo;
                }
                else
                {
                    // 更新なし
                    return null;
                }
            }
        }

        /// <summary>
        /// 【メニュー　再生・表示】機器情報作成処理
        /// </summary>
        /// <param name="targetDevice">変更対象機器情報</param>
        /// <param name="optDevice">オプション機器情報</param>
        /// <returns>機器情報</returns>
        private VoiceDisplayInfo CreateUpdateVoiceDisplayInfo( Device targetDevice, CfgDvDevice optDevice )
        {
            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateVoiceDisplayInfo", "GetXMLData");
            CfgDvElmtDisplay optElement = null;
            foreach( System.Collections.DictionaryEntry de in optDevice.hstElementList)
            {
                // Display settings are taken from the first CfgDvElmtDisplay entry.
                if( de.Value.GetType() == typeof( CfgDvElmtDisplay ) )
                {
                    optElement = (CfgDvElmtDisplay)de.Value;
                    break;
                }
            }
            if (optElement == null)
            {
                // 取得情報なし
                return null;
            }

            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateVoiceDisplayInfo", "GetDeviceData");
            // The lock covers the display read and the comparison; failing to obtain it returns
            // null.
            using( AutoCriticalSection autokey = new AutoCriticalSection( targetDevice.storageDev ) )
            {
                if( autokey.IsEnable() == false )
                {
                    // 排他に失敗しているためエラー
                    return null;
                }

                // 機器から情報取得
                VoiceDisplayInfo devicdVoiceDisplayInfo = null;
                // A null display read from classicSystemInfo ends the method with no update.
                targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetVoiceDisplayInfo( out devicdVoiceDisplayInfo );
                if (devicdVoiceDisplayInfo == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateVoiceDisplayInfo", "CreateUpdateData");
                bool                    isChange            = false;
                // The baseline clone keeps modePlay and modeRec as read, for the two comparisons
                // below.
                VoiceDisplayInfo        voiceDisplayInfo    = (VoiceDisplayInfo)devicdVoiceDisplayInfo.Clone();

                // 【メニュー　再生・表示】停止モードの再生音声表示切り替え
                if( devicdVoiceDisplayInfo.modePlay != DispModePlay.UnSupportedValue )
                {
                    // The stop/play display codes are sparse: only 2, 5, 7, 8, 9, 10 and 11 are
                    // mapped. Any other code, such as 0, 3 or 6, leaves modePlay as read, so no
                    // change is flagged for it.
                    if( IsTransfer( optElement.uiDisplayItemStopPlayTransferValue ) )
                    {
                        // 転送対象
                        if( optElement.uiDisplayItemStopPlay == 2u )
                        {
                            // NAME
                            devicdVoiceDisplayInfo.modePlay = DispModePlay.NameValue;
                        }
                        else if( optElement.uiDisplayItemStopPlay == 5u )
                        {
                            // PRIORITY
                            devicdVoiceDisplayInfo.modePlay = DispModePlay.PriorityValue;
                        }
                        else if( optElement.uiDisplayItemStopPlay == 7u )
                        {
                            // WORKTYPEID
                            devicdVoiceDisplayInfo.modePlay = DispModePlay.WorkTypeIdValue;
                        }
                        else if( optElement.uiDisplayItemStopPlay == 8u )
                        {
                            // AUTHORID
                            devicdVoiceDisplayInfo.modePlay = DispModePlay.AuthorIdValue;
                        }
                        else if( optElement.uiDisplayItemStopPlay == 9u )
                        {
                            // NAME＆DATE
                            devicdVoiceDisplayInfo.modePlay = DispModePlay.NameAndDateValue;
                        }
                        else if( optElement.uiDisplayItemStopPlay == 10u )
                        {
                            // NAME＆LENGTH
                            devicdVoiceDisplayInfo.modePlay = DispModePlay.NameAndLenValue;
                        }
                        else if( optElement.uiDisplayItemStopPlay == 11u )
                        {
                            // NAME＆TIME
                            devicdVoiceDisplayInfo.modePlay = DispModePlay.NameAndTimeValue;
                        }
                        else
                        {
                            // 取得できない値
                        }

                        if( voiceDisplayInfo.modePlay != devicdVoiceDisplayInfo.modePlay )
                        {
                            // 変更
                            isChange    = true;
                        }
                    }
                }

                // 【メニュー　再生・表示】録音中の表示項目
                if( devicdVoiceDisplayInfo.modeRec != DispModeRec.UnSupportedValue )
                {
                    // Code 0 maps to TimeValue and 1 to RemainValue; other codes keep the
                    // recording display value.
                    if( IsTransfer( optElement.uiDisplayItemRecordingTransferValue ) )
                    {
                        // 転送対象
                        if( optElement.uiDisplayItemRecording == 0u )
                        {
                            // TIME
                            devicdVoiceDisplayInfo.modeRec = DispModeRec.TimeValue;
                        }
                        else if( optElement.uiDisplayItemRecording == 1u )
                        {
                            // REMAIN
                            devicdVoiceDisplayInfo.modeRec = DispModeRec.RemainValue;
                        }
                        else
                        {
                            // 取得できない値
                        }

                        if( voiceDisplayInfo.modeRec != devicdVoiceDisplayInfo.modeRec )
                        {
                            // 変更
                            isChange    = true;
                        }
                    }
                }

                // Either display field differing is enough to return the whole modified object.
                if( isChange )
                {
                    // 更新データ作成
                    return devicdVoiceDisplayInfo;
                }
                else
                {
                    // 更新なし
                    return null;
                }
            }
        }

        /// <summary>
        /// 【メニュー　一時JOBデータ】JOBデータベース情報作成処理
        /// </summary>
        /// <param name="targetDevice">変更対象機器情報</param>
        /// <param name="optDevice">オプション機器情報</param>
        /// <returns>機器情報</returns>
        private JobDatabaseInfo CreateUpdateJobDatabaseInfo( Device targetDevice, CfgDvDevice optDevice )
        {
            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateJobDatabaseInfo", "GetXMLData");
            CfgDvElmtTmpJobData optElement = null;
            foreach( System.Collections.DictionaryEntry de in optDevice.hstElementList)
            {
                // This builder, CreateUpdateAuthorIDTable and CreateUpdateWorkTypeIDTable all read
                // the same CfgDvElmtTmpJobData element, each looking it up on its own.
                if( de.Value.GetType() == typeof( CfgDvElmtTmpJobData ) )
                {
                    optElement = (CfgDvElmtTmpJobData)de.Value;
                    break;
                }
            }
            if (optElement == null)
            {
                // 取得情報なし
                return null;
            }

            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateJobDatabaseInfo", "GetDeviceData");
            // The lock is held while the job database record is read and its three field groups
            // are updated.
            using( AutoCriticalSection autokey = new AutoCriticalSection( targetDevice.storageDev ) )
            {
                if( autokey.IsEnable() == false )
                {
                    // 排他に失敗しているためエラー
                    return null;
                }

                // 機器から情報取得
                JobDatabaseInfo devicdJobDatabaseInfo = null;
                // The job database record comes from classicSystemInfo; a null record means no
                // update.
                targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetJobDatabaseInfo( out devicdJobDatabaseInfo );
                if (devicdJobDatabaseInfo == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateJobDatabaseInfo", "CreateUpdateData");
                bool                    isChange            = false;
                // The baseline clone is taken before any overlay, so each comparison below sees
                // the value read from the device.
                JobDatabaseInfo         jobDatabaseInfo     = (JobDatabaseInfo)devicdJobDatabaseInfo.Clone();

                // 【メニュー　一時JOBデータ】優先度番号
                if( devicdJobDatabaseInfo.priorityLevel != 250 )
                {
                    // Each of the three fields here is skipped when the device value is 250. The
                    // configured priority is cast to byte, so only its low 8 bits are written.
                    if( IsTransfer( optElement.uiPriorityLevelTransferValue ) )
                    {
                        // 転送対象
                        devicdJobDatabaseInfo.priorityLevel = (byte)optElement.uiPriorityLevel;

                        if( jobDatabaseInfo.priorityLevel != devicdJobDatabaseInfo.priorityLevel )
                        {
                            // 変更
                            isChange    = true;
                        }
                    }
                }

                // 【メニュー　一時JOBデータ】作者ID番号
                if( devicdJobDatabaseInfo.authorIDNumber != 250 )
                {
                    if( IsTransfer( optElement.uiAuthorIdListTransferValue ) )
                    {
                        // 転送対象
                        int     enableIdx   = -1;
                        // enableIdx holds the position of the first entry whose uiIdEnable equals
                        // 1; later enabled entries are ignored. A null list leaves it at -1.
                        if( optElement.arrAuthorIdList != null )
                        {
                            for( int i = 0; i < optElement.arrAuthorIdList.Count; ++i )
                            {
                                // Entries are expected to be non-null CfgDvId objects, since each
                                // is cast and its uiIdEnable read directly.
                                CfgDvId authorID    = (CfgDvId)optElement.arrAuthorIdList[i];
                                if( authorID.uiIdEnable == 1u )
                                {
                                    // 有効なもののインデックス
                                    enableIdx   = i;
                                    break;
                                }
                            }
                        }

                        // For example, enable flags [0, 1, 1] give authorIDNumber 1. A list with
                        // no enabled entry, or a null list, gives byte.MaxValue (255). This index
                        // refers to the same list order that CreateUpdateAuthorIDTable copies into
                        // the author ID table.
                        if( enableIdx != -1 )
                        {
                            // 有効なものがあった場合
                            devicdJobDatabaseInfo.authorIDNumber = (byte)enableIdx;
                        }
                        else
                        {
                            // 有効なものがなかった場合
                            devicdJobDatabaseInfo.authorIDNumber = byte.MaxValue;
                        }

                        if( jobDatabaseInfo.authorIDNumber != devicdJobDatabaseInfo.authorIDNumber )
                        {
                            // 変更
                            isChange    = true;
                        }
                    }
                }

                // 【メニュー　一時JOBデータ】作業タイプID番号
                if( devicdJobDatabaseInfo.workTypeIDNumber != 250 )
                {
                    // The work type fields are gated by uiWorkTypeIdListTransferValue, the same
                    // value that gates CreateUpdateWorkTypeIDTable.
                    if( IsTransfer( optElement.uiWorkTypeIdListTransferValue ) )
                    {
                        // 転送対象
                        string  enableIdString  = string.Empty;
                        // Alongside the index, the loop keeps the strId of that same first enabled
                        // entry, so the number and the text always describe one entry.
                        int     enableIdx       = -1;
                        if( optElement.arrWorkTypeIdList != null )
                        {
                            for( int i = 0; i < optElement.arrWorkTypeIdList.Count; ++i )
                            {
                                CfgDvId workTypeID    = (CfgDvId)optElement.arrWorkTypeIdList[i];
                                if( workTypeID.uiIdEnable == 1u )
                                {
                                    // 有効なもののインデックス
                                    enableIdx        = i;
                                    enableIdString   = workTypeID.strId;
                                    break;
                                }
                            }
                        }

                        // With flags [0, 0, 1] and IDs ["A", "B", "C"], workTypeIDNumber becomes 2
                        // and workTypeID becomes "C". With no enabled entry they become 255 and an
                        // empty string.
                        if( enableIdx != -1 )
                        {
                            // 有効なものがあった場合
                            devicdJobDatabaseInfo.workTypeIDNumber  = (byte)enableIdx;
                            devicdJobDatabaseInfo.workTypeID        = enableIdString;
                        }
                        else
                        {
                            // 有効なものがなかった場合
                            devicdJobDatabaseInfo.workTypeIDNumber  = byte.MaxValue;
                            devicdJobDatabaseInfo.workTypeID        = string.Empty;
                        }

                        // The number and the string are checked separately. An ID whose text was
                        // edited at the same index still counts as a change, and so does a moved
                        // index with the same text.
                        if( jobDatabaseInfo.workTypeIDNumber != devicdJobDatabaseInfo.workTypeIDNumber )
                        {
                            // 変更
                            isChange    = true;
                        }
                        // As in the folder builder, this culture-sensitive string.Compare treats
                        // any nonzero result as a difference.
                        if( string.Compare( jobDatabaseInfo.workTypeID, devicdJobDatabaseInfo.workTypeID ) != 0 )
                        {
                            // 変更
                            isChange    = true;
                        }
                    }
                }

                // When any of priority, author ID number or work type differs, the whole modified
                // record is returned.
                if( isChange )
                {
                    // 更新データ作成
                    return devicdJobDatabaseInfo;
                }
                else
                {
                    // 更新なし
                    return null;
                }
            }
        }

        /// <summary>
        /// 【メニュー　一時JOBデータ】作者ID情報作成処理
        /// </summary>
        /// <param name="targetDevice">変更対象機器情報</param>
        /// <param name="optDevice">オプション機器情報</param>
        /// <returns>機器情報</returns>
        private AuthorIDTable CreateUpdateAuthorIDTable( Device targetDevice, CfgDvDevice optDevice )
        {
            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAuthorIDTable", "GetXMLData");
            CfgDvElmtTmpJobData optElement = null;
            foreach( System.Collections.DictionaryEntry de in optDevice.hstElementList)
            {
                // The author ID list is read from the same CfgDvElmtTmpJobData element that
                // CreateUpdateJobDatabaseInfo uses for the author ID number.
                if( de.Value.GetType() == typeof( CfgDvElmtTmpJobData ) )
                {
                    optElement = (CfgDvElmtTmpJobData)de.Value;
                    break;
                }
            }
            if (optElement == null)
            {
                // 取得情報なし
                return null;
            }

            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAuthorIDTable", "GetDeviceData");
            using( AutoCriticalSection autokey = new AutoCriticalSection( targetDevice.storageDev ) )
            {
                if( autokey.IsEnable() == false )
                {
                    // 排他に失敗しているためエラー
                    return null;
                }

                // 機器から情報取得
                AuthorIDTable devicdAuthorIDTable = null;
                // The author ID table is read while the lock is held; a null table ends the
                // method.
                targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetAuthorIDTable( out devicdAuthorIDTable );
                if (devicdAuthorIDTable == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAuthorIDTable", "CreateUpdateData");
                bool                    isChange            = false;
                // This clone keeps the device's authorIDList and authorIDEntry as the baseline for
                // the count and element checks.
                AuthorIDTable           authorIDTable       = (AuthorIDTable)devicdAuthorIDTable.Clone();

                // 【メニュー　一時JOBデータ】作者ID
                if( IsTransfer( optElement.uiAuthorIdListTransferValue ) )
                {
                    // 転送対象
                    List<string> authorIDList   = new List<string>();
                    // Every configured entry is copied in order, whether enabled or not. A null
                    // list produces an empty table with an entry count of 0.
                    if( optElement.arrAuthorIdList != null )
                    {
                        foreach( CfgDvId tmpID in optElement.arrAuthorIdList )
                        {
                            // strId is taken as it is; the loop itself does not check whether it
                            // is empty or null.
                            authorIDList.Add( tmpID.strId );
                        }
                    }
                    devicdAuthorIDTable.authorIDList    = authorIDList.ToArray();
                    // The entry count is the list length cast to UInt16, and it is set together
                    // with the new array so the two stay in step.
                    devicdAuthorIDTable.authorIDEntry   = (UInt16)authorIDList.Count;

                    // Counts are compared first. For example, 3 IDs on the device against 4
                    // configured marks a change at once, without checking the elements.
                    if( authorIDTable.authorIDEntry != devicdAuthorIDTable.authorIDEntry )
                    {
                        // 変更
                        isChange    = true;
                    }
                    else
                    {
                        // This loop runs only when the counts are equal and compares position by
                        // position, so the same IDs in another order count as a change. It reads
                        // the baseline authorIDList up to the new count, so that array must be at
                        // least as long as its authorIDEntry.
                        for( int i = 0; i < authorIDList.Count; ++i )
                        {
                            if( string.Compare( authorIDTable.authorIDList[i], devicdAuthorIDTable.authorIDList[i] ) != 0 )
                            {
                                // 変更
                                isChange    = true;
                                break;
                            }
                        }
                    }
                }

                // A null result means the transfer flag was off, or the configured list matched
                // the device list in count, order and text.
                if( isChange )
                {
                    // 更新データ作成
                    return devicdAuthorIDTable;
                }
                else
                {
                    // 更新なし
                    return null;
                }
            }
        }

        /// <summary>
        /// 【メニュー　一時JOBデータ】作業タイプID情報作成処理
        /// </summary>
        /// <param name="targetDevice">変更対象機器情報</param>
        /// <param name="optDevice">オプション機器情報</param>
        /// <returns>機器情報</returns>
        private WorkTypeIDTable CreateUpdateWorkTypeIDTable( Device targetDevice, CfgDvDevice optDevice )
        {
            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateWorkTypeIDTable", "GetXMLData");
            CfgDvElmtTmpJobData optElement = null;
            foreach( System.Collections.DictionaryEntry de in optDevice.hstElementList)
            {
                // The work type table uses the shared CfgDvElmtTmpJobData element, matched by
                // exact type.
                if( de.Value.GetType() == typeof( CfgDvElmtTmpJobData ) )
                {
                    optElement = (CfgDvElmtTmpJobData)de.Value;
                    break;
                }
            }
            if (optElement == null)
            {
                // 取得情報なし
                return null;
            }

            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateWorkTypeIDTable", "GetDeviceData");
            using( AutoCriticalSection autokey = new AutoCriticalSection( targetDevice.storageDev ) )
            {
                if( autokey.IsEnable() == false )
                {
                    // 排他に失敗しているためエラー
                    return null;
                }

                // 機器から情報取得
                WorkTypeIDTable devicdWorkTypeIDTable = null;
                // The work type table is read from classicSystemInfo under the lock; a null table
                // ends the method.
                targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetWorkTypeIDTable( out devicdWorkTypeIDTable );
                if (devicdWorkTypeIDTable == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateWorkTypeIDTable", "CreateUpdateData");
                bool                    isChange                = false;
                // authorIDTable here holds the WorkTypeIDTable clone that serves as the baseline
                // for the checks below.
                WorkTypeIDTable         authorIDTable           = (WorkTypeIDTable)devicdWorkTypeIDTable.Clone();

                // 【メニュー　一時JOBデータ】作業タイプID
                if( IsTransfer( optElement.uiWorkTypeIdListTransferValue ) )
                {
                    // 転送対象
                    List<string> workTypeIDList   = new List<string>();
                    // Every configured work type entry is copied in order regardless of its enable
                    // flag. A null list gives an empty table.
                    if( optElement.arrWorkTypeIdList != null )
                    {
                        foreach( CfgDvId tmpID in optElement.arrWorkTypeIdList )
                        {
                            workTypeIDList.Add( tmpID.strId );
                        }
                    }
                    devicdWorkTypeIDTable.workTypeIDList    = workTypeIDList.ToArray();
                    // The entry count is taken from the same list as the new array, cast to
                    // UInt16.
                    devicdWorkTypeIDTable.workTypeIDEntry   = (UInt16)workTypeIDList.Count;

                    // A difference in entry count alone is enough to mark a change.
                    if( authorIDTable.workTypeIDEntry != devicdWorkTypeIDTable.workTypeIDEntry )
                    {
                        // 変更
                        isChange    = true;
                    }
                    else
                    {
                        // With equal counts, the IDs are compared by position, so reordering
                        // counts as a change. The baseline workTypeIDList is read up to the new
                        // count.
                        for( int i = 0; i < workTypeIDList.Count; ++i )
                        {
                            if( string.Compare( authorIDTable.workTypeIDList[i], devicdWorkTypeIDTable.workTypeIDList[i] ) != 0 )
                            {
                                // 変更
                                isChange    = true;
                                break;
                            }
                        }
                    }
                }

                // The modified table is returned only when the configured work type list differs
                // from the one read from the device.
                if( isChange )
                {
                    // 更新データ作成
                    return devicdWorkTypeIDTable;
                }
                else
                {
                    // 更新なし
                    return null;
                }
            }
        }
    }
}
