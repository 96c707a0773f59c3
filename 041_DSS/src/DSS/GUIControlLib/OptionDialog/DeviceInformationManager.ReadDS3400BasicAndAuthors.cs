/*
 * Reads the DS-3400 linked-mode settings from parsed XML configuration objects into the private
 * ds3400 fields that this part of DeviceInformationManager declares. Each reader method maps raw
 * integer codes from one XML element onto enum, byte or bool members of one field. For each
 * setting it also derives a LOCK or UNLOCK state from that setting's group and user strings. Each
 * method reports through blnReadComp, which starts true and is cleared by any unrecognized code
 * while the remaining settings are still read. The recording reader depends on
 * ds3400DictationInfo, so dictation data must be set before it runs.
 */
using System;
using OptionManagement;
using DSS.DeviceOperation;
using Microsoft.Win32;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// デバイス情報管理クラスです。
    /// </summary>
    public partial class DeviceInformationManager
    {
        ////////DS-3000共通設定情報

        #region 基本設定

        /// <summary>
        /// (基本設定/一般)(連動)
        /// </summary>
        private BasicGeneralSetting    ds3400BasicGeneralInfo;

        /// <summary>
        /// (基本設定/再生)(連動)
        /// </summary>
        private BasicPlaybackSetting   ds3400BasicPlaybackInfo;

        /// <summary>
        /// (基本設定/録音)(連動)
        /// </summary>
        private BasicRecordingSetting  ds3400BasicRecordingInfo;

        /// <summary>
        /// (基本設定/表示)(連動)
        /// </summary>
        private BasicDisplayWndData    ds3400BasicDisplayWndInfo;

        /// <summary>
        /// (詳細表示/一般)(連動)
        /// </summary>
        private AdvancedGeneralSetting ds3400AdvancedGeneralInfo;

        /// <summary>
        /// (詳細表示/画面)(連動)
        /// </summary>
        private AdvancedDisplaySetting ds3400AdvancedDisplayInfo;

        /// <summary>
        /// (詳細表示/セキュリティ)(連動)
        /// </summary>
        private SecuritySetting        ds3400SecurityInfo;

        #endregion

        ///////DS-3400固有設定情報

        /// <summary>
        /// (オーサーリストプロファイル)(連動)
        /// </summary>
        private AuthorProfileList     ds3400AuthorProfileInfo;

        #region DS-3400連動時用

        /// <summary>
        /// (ディクテーション)(連動)
        /// </summary>
        private DictationSetting      ds3400DictationInfo;

        #endregion

        #region 基本設定

        #region 一般

        /// <summary>
        /// 基本設定/一般(連動)用XMLファイルデータを読み込みます。
        /// </summary>
        /// <param name="xmlDeviceData">XMLファイルデータ</param>
        private void ReadDS3400BasicGeneralSettingFromXMLData( CfgDvElmtCmnGeneral xmlDeviceData, out bool blnReadComp )
        {
            // The flag is only ever cleared after this point, never set back to true. One bad code
            // therefore marks the whole call incomplete, but every later setting in the element is
            // still read. A setting whose code is rejected is not assigned, so it keeps whatever
            // value the field held before the call.
            blnReadComp = true;
            //ビープ音設定読み込み
            if ( xmlDeviceData.uiBeepSound == (int)OnOffSetting.OFF )
            {
                // Each accepted code is compared with the enum member cast to int and stored as
                // that same member. The numeric value passes through unchanged.
                ds3400BasicGeneralInfo.beepEnableSetting = OnOffSetting.OFF;
            }
            else if ( xmlDeviceData.uiBeepSound == (int)OnOffSetting.ON )
            {
                ds3400BasicGeneralInfo.beepEnableSetting = OnOffSetting.ON;
            }
            else
            {
                // Any code other than OFF or ON lands here. beepEnableSetting is left as it was,
                // and only the completion flag records the problem.
                blnReadComp = false;
            }
            //ビープ音音量制御設定
            string  grpStr, userStr;
            // Lock rule used for every setting in this file: LOCK when either the group string or
            // the user string is non-empty, with null and "" both counting as absent. Example:
            // group null and user "abc" gives LOCK, while group "" and user null gives UNLOCK.
            grpStr  = xmlDeviceData.strBeepSoundGroup;
            userStr = xmlDeviceData.strBeepSoundUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                // The lock is derived only from the two strings, so it is set even when the beep
                // code above was rejected.
                ds3400BasicGeneralInfo.beepLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400BasicGeneralInfo.beepLockSetting = LockSetting.UNLOCK;
            }

            //スリープモード設定読み込み
            if ( xmlDeviceData.uiSleepMode == (int)DSS.DeviceOperation.SleepMode.AUTSLEEP5M )
            {
                // Only these five automatic-sleep codes are accepted, each stored as the matching
                // SleepMode member.
                ds3400BasicGeneralInfo.sleepModeSetting = DSS.DeviceOperation.SleepMode.AUTSLEEP5M;
            }
            else if ( xmlDeviceData.uiSleepMode == (int)DSS.DeviceOperation.SleepMode.AUTSLEEP15M )
            {
                ds3400BasicGeneralInfo.sleepModeSetting = DSS.DeviceOperation.SleepMode.AUTSLEEP15M;
            }
            else if ( xmlDeviceData.uiSleepMode == (int)DSS.DeviceOperation.SleepMode.AUTSLEEP60M )
            {
                ds3400BasicGeneralInfo.sleepModeSetting = DSS.DeviceOperation.SleepMode.AUTSLEEP60M;
            }
            else if ( xmlDeviceData.uiSleepMode == (int)DSS.DeviceOperation.SleepMode.AUTSLEEP240M )
            {
                ds3400BasicGeneralInfo.sleepModeSetting = DSS.DeviceOperation.SleepMode.AUTSLEEP240M;
            }
            else if ( xmlDeviceData.uiSleepMode == (int)DSS.DeviceOperation.SleepMode.AUTSLEEP480M )
            {
                ds3400BasicGeneralInfo.sleepModeSetting = DSS.DeviceOperation.SleepMode.AUTSLEEP480M;
            }
            else
            {
                // Any sleep code other than the five listed leaves sleepModeSetting unchanged and
                // clears the flag.
                blnReadComp = false;
            }
            //スリープモード設定
            grpStr  = xmlDeviceData.strSleepModeGroup;
            userStr = xmlDeviceData.strSleepModeUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                ds3400BasicGeneralInfo.sleepModeLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400BasicGeneralInfo.sleepModeLockSetting = LockSetting.UNLOCK;
            }

            //USBクラス設定読み込み
            if ( xmlDeviceData.uiUSBClass == (int)CfgDvElmtCmnGeneral.USBClass.TRANSFER )
            {
                // The XML uses its own CfgDvElmtCmnGeneral.USBClass codes, which are translated by
                // name into the separate SetModeKind enum. TRANSFER becomes RECORD_TRANSFER, so
                // the stored numeric value need not equal the XML code.
                ds3400BasicGeneralInfo.usbModeSetting = SetModeKind.RECORD_TRANSFER;
            }
            else if ( xmlDeviceData.uiUSBClass == (int)CfgDvElmtCmnGeneral.USBClass.MASS_STORAGE )
            {
                // MASS_STORAGE in the XML is stored as SetModeKind.MASSSTORAGE.
                ds3400BasicGeneralInfo.usbModeSetting = SetModeKind.MASSSTORAGE;
            }
            else
            {
                // A USB class code matching neither USBClass member leaves usbModeSetting as it
                // was.
                blnReadComp = false;
            }
            //USBクラス設定
            grpStr  = xmlDeviceData.strUSBClassGroup;
            userStr = xmlDeviceData.strUSBClassUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                ds3400BasicGeneralInfo.usbModeLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400BasicGeneralInfo.usbModeLockSetting = LockSetting.UNLOCK;
            }

            //使用メディア設定読み込み
            if ( xmlDeviceData.uiCardSerect == (int)DSS.DeviceOperation.MediaSetting.INTERNAL )
            {
                // The media code is read from the member named uiCardSerect; only INTERNAL and
                // EXTERNAL are accepted.
                ds3400BasicGeneralInfo.activeMediaSetting = DSS.DeviceOperation.MediaSetting.INTERNAL;
            }
            else if ( xmlDeviceData.uiCardSerect == (int)DSS.DeviceOperation.MediaSetting.EXTERNAL )
            {
                ds3400BasicGeneralInfo.activeMediaSetting = DSS.DeviceOperation.MediaSetting.EXTERNAL;
            }
            else
            {
                blnReadComp = false;
            }
            //使用メディア設定
            grpStr  = xmlDeviceData.strCardSelectGroup;
            userStr = xmlDeviceData.strCardSelectUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                // The media lock comes from the card-select group and user strings.
                ds3400BasicGeneralInfo.activeMediaLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400BasicGeneralInfo.activeMediaLockSetting = LockSetting.UNLOCK;
            }
        }
        
        #endregion

        #region 再生

        /// <summary>
        /// 基本設定/再生(連動)用XMLファイルデータを読み込みます。
        /// </summary>
        /// <param name="xmlDeviceData">XMLファイルデータ</param>
        private void ReadDS3400BasicPlaybackSettingFromXMLData( CfgDvElmtCmnGeneral xmlDeviceData, out bool blnReadComp )
        {
            // Playback values come from the same CfgDvElmtCmnGeneral element type as the general
            // settings, but they go into ds3400BasicPlaybackInfo. The flag here is independent of
            // the one returned by the general reader.
            blnReadComp = true;
            //キュー/レビュースピード設定読み込み
            if ( ( xmlDeviceData.uiCueReviewSound == (int)OnOffSetting.OFF ) )
            {
                // Cue/review sound accepts only OFF or ON.
                ds3400BasicPlaybackInfo.cueReviewSoundSetting = OnOffSetting.OFF;
            }
            else if ( ( xmlDeviceData.uiCueReviewSound == (int)OnOffSetting.ON ) )
            {
                ds3400BasicPlaybackInfo.cueReviewSoundSetting = OnOffSetting.ON;
            }
            else
            {
                blnReadComp = false;
            }
            //キュー/レビュースピード設定値読み込み
            if ( ( xmlDeviceData.uiCueReviewSpeed >= 1 ) && ( xmlDeviceData.uiCueReviewSpeed <= 5 ) )
            {
                // The speed is accepted only from 1 through 5 inclusive, so the cast to byte keeps
                // the value exactly. Example: 3 is stored as 3, while 0 or 6 leaves the previous
                // speed and clears the flag.
                ds3400BasicPlaybackInfo.cueReviewSpeedSetting = (byte)xmlDeviceData.uiCueReviewSpeed;
            }
            else
            {
                blnReadComp = false;
            }
            //キュー/レビュー音制御設定
            string  grpStr, userStr;
            // A single lock pair covers cue/review. It is read from the sound strings and is
            // applied only to cueReviewSoundLockSetting; no separate speed lock is read here.
            grpStr  = xmlDeviceData.strCueReviewSoundGroup;
            userStr = xmlDeviceData.strCueReviewSoundUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                ds3400BasicPlaybackInfo.cueReviewSoundLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400BasicPlaybackInfo.cueReviewSoundLockSetting = LockSetting.UNLOCK;
            }
        }

        #endregion

        #region 録音

        /// <summary>
        /// 基本設定/録音(連動)用XMLファイルデータを読み込みます。
        /// </summary>
        /// <param name="xmlDeviceData">XMLファイルデータ</param>
        private void ReadDS3400BasicRecordingSettingFromXMLData( CfgDvElmtCmnRecording xmlDeviceData, out bool blnReadComp )
        {
            // When ds3400DictationInfo is in DSS_DICTATION mode, the format is forced to DSSPRO_SP
            // and the XML format code is neither read nor validated, so it cannot clear the flag.
            // The result therefore depends on the dictation info having been filled before this
            // call.
            blnReadComp = true;
            //ディクテーション有効時
            if ( ds3400DictationInfo.dssModeSetting == DSSMode.DSS_DICTATION )
            {
                //録音フォーマットは、DSS(SP)に固定
                ds3400BasicRecordingInfo.recordingFormatSetting = RecMode.DSSPRO_SP; 
            }
            else
            {
                //録音フォーマット設定読み込み
                if ( xmlDeviceData.uiRecordingFormat == (int)RecMode.DS2QP )
                {
                    // Outside dictation mode, a DS2QP code is stored as DS2QP.
                    ds3400BasicRecordingInfo.recordingFormatSetting = RecMode.DS2QP;
                }
                else if ( xmlDeviceData.uiRecordingFormat == (int)RecMode.DSS )
                {
                    // The XML DSS code is stored as DSSPRO_SP, the same value the dictation branch
                    // forces. Any code other than DS2QP or DSS clears the flag.
                    ds3400BasicRecordingInfo.recordingFormatSetting = RecMode.DSSPRO_SP;
                }
                else
                {
                    blnReadComp = false;
                }
            }
            //録音フォーマット
            string  grpStr, userStr;
            // The format lock is read in both branches, so it still reflects the XML strings while
            // dictation forces the format.
            grpStr  = xmlDeviceData.strRecordingFormatGroup;
            userStr = xmlDeviceData.strRecordingFormatUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                ds3400BasicRecordingInfo.recordingFormatLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400BasicRecordingInfo.recordingFormatLockSetting = LockSetting.UNLOCK;
            }

            //マイク感度設定読み込み
            if ( xmlDeviceData.uiMicrophoneSensitivity == (int)RecSensitivity.LOW )
            {
                // Microphone sensitivity accepts only LOW or HIGH.
                ds3400BasicRecordingInfo.microphoneSensitivitySetting = RecSensitivity.LOW;
            }
            else if ( xmlDeviceData.uiMicrophoneSensitivity == (int)RecSensitivity.HIGH )
            {
                ds3400BasicRecordingInfo.microphoneSensitivitySetting = RecSensitivity.HIGH;
            }
            else
            {
                blnReadComp = false;
            }
            //マイク感度設定
            string  msgrpStr, msuserStr;
            // These locals differ in name only; the non-empty group-or-user rule is the same.
            msgrpStr  = xmlDeviceData.strMicrophoneSensitivityGroup;
            msuserStr = xmlDeviceData.strMicrophoneSensitivityUser;
            if ( ( !string.IsNullOrEmpty( msgrpStr ) ) || ( !string.IsNullOrEmpty( msuserStr ) ) )
            {
                ds3400BasicRecordingInfo.microphoneSensitivityLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400BasicRecordingInfo.microphoneSensitivityLockSetting = LockSetting.UNLOCK;
            }

            //VCVA設定読み込み
            if ( xmlDeviceData.uiVCVAMode == (int)OnOffSetting.OFF )
            {
                // VCVA mode accepts only OFF or ON.
                ds3400BasicRecordingInfo.vcvaModeSetting = OnOffSetting.OFF;
            }
            else if ( xmlDeviceData.uiVCVAMode == (int)OnOffSetting.ON )
            {
                ds3400BasicRecordingInfo.vcvaModeSetting = OnOffSetting.ON;
            }
            else
            {
                blnReadComp = false;
            }
            //VCVA設定
            string  vcvagrpStr, vcvauserStr;
            // The VCVA lock comes from the VCVA group and user strings.
            vcvagrpStr  = xmlDeviceData.strVCVAModeGroup;
            vcvauserStr = xmlDeviceData.strVCVAModeUser;
            if ( ( !string.IsNullOrEmpty( vcvagrpStr ) ) || ( !string.IsNullOrEmpty( vcvauserStr ) ) )
            {
                ds3400BasicRecordingInfo.vcvaModeLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400BasicRecordingInfo.vcvaModeLockSetting = LockSetting.UNLOCK;
            }
        }

        #endregion

        #region 表示

        /// <summary>
        /// 基本設定/表示(連動)用XMLファイルデータを読み込みます。
        /// </summary>
        /// <param name="xmlDeviceData">XMLファイルデータ</param>
        private void ReadDS3400BasicDisplaySettingFromXMLData(CfgDvElmtCmnDisplay xmlDeviceData, out bool blnReadComp)
        {
            // Most display values go into the nested basicDisplayInfo member. The one exception is
            // the PC-clock flag, which is stored on ds3400BasicDisplayWndInfo itself.
            blnReadComp = true;
            //バックライト設定読み込み
            if ( xmlDeviceData.uiBacklight == (int)OnOffSetting.OFF )
            {
                // Backlight accepts only OFF or ON.
                ds3400BasicDisplayWndInfo.basicDisplayInfo.backlightSetting = OnOffSetting.OFF;
            }
            else if ( xmlDeviceData.uiBacklight == (int)OnOffSetting.ON )
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.backlightSetting = OnOffSetting.ON;
            }
            else
            {
                blnReadComp = false;
            }
            //バックライト設定
            string  grpStr, userStr;
            grpStr  = xmlDeviceData.strBacklightGroup;
            userStr = xmlDeviceData.strBacklightUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.backlightLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.backlightLockSetting = LockSetting.UNLOCK;
            }

            //LEDモード設定読み込み
            if ( xmlDeviceData.uiLEDMode == (int) OnOffSetting.OFF )
            {
                // LED mode uses the same OFF/ON codes as the backlight.
                ds3400BasicDisplayWndInfo.basicDisplayInfo.ledModeSetting = OnOffSetting.OFF;
            }
            else if ( xmlDeviceData.uiLEDMode == (int) OnOffSetting.ON )
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.ledModeSetting = OnOffSetting.ON;
            }
            else
            {
                blnReadComp = false;
            }
            //LEDモード設定
            grpStr  = xmlDeviceData.strLEDModeGroup;
            userStr = xmlDeviceData.strLEDModeUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.ledModeLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.ledModeLockSetting = LockSetting.UNLOCK;
            }

            //コントラスト設定読み込み
            if ( ( xmlDeviceData.uiContrast >= 1 ) && ( xmlDeviceData.uiContrast <= 12 ) )
            {
                // Contrast is accepted only from 1 through 12 inclusive and stored as a byte.
                // Example: 12 is stored, while 13 or 0 keeps the previous contrast and clears the
                // flag.
                ds3400BasicDisplayWndInfo.basicDisplayInfo.contrastSetting = (byte)xmlDeviceData.uiContrast;
            }
            else
            {
                blnReadComp = false;
            }
            //コントラスト設定
            grpStr  = xmlDeviceData.strContrastGroup;
            userStr = xmlDeviceData.strContrastUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.contrastLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.contrastLockSetting = LockSetting.UNLOCK;
            }

            //日付フォーマット読み込み
            if ( xmlDeviceData.uiFormat == (int)DateFormat.YYYY_MM_DD )
            {
                // Date format accepts three orderings: YYYY_MM_DD, MM_DD_YYYY and DD_MM_YYYY.
                ds3400BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = DateFormat.YYYY_MM_DD;
            }
            else if ( xmlDeviceData.uiFormat == ( int )DateFormat.MM_DD_YYYY )
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = DateFormat.MM_DD_YYYY;
            }
            else if ( xmlDeviceData.uiFormat == ( int )DateFormat.DD_MM_YYYY )
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = DateFormat.DD_MM_YYYY;
            }
            else
            {
                blnReadComp = false;
            }

            //本体PC時計に合わせる設定
            if ( xmlDeviceData.uiUsePCSetting == ( int )OnOffSetting.OFF )
            {
                // The PC-clock setting is turned into a bool: OFF gives false and ON gives true.
                // Any other code leaves the bool unchanged and clears the flag.
                ds3400BasicDisplayWndInfo.usePCTimeSetting = false;
            }
            else if ( xmlDeviceData.uiUsePCSetting == ( int )OnOffSetting.ON )
            {
                ds3400BasicDisplayWndInfo.usePCTimeSetting = true;
            }
            else
            {
                blnReadComp = false;
            }
            //日付フォーマット設定
            grpStr  = xmlDeviceData.strDateFormatGroup;
            // The PC-clock flag has no lock strings of its own. The pair read here sets only
            // dateFormatLockSetting.
            userStr = xmlDeviceData.strDateFormatUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.dateFormatLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.dateFormatLockSetting = LockSetting.UNLOCK;
            }

            //時間表示設定読み込み
            if ( xmlDeviceData.uiClockFormat == (int) TimeFormat.Hour24 )
            {
                // Clock format accepts Hour24 or Hour12AMPM.
                ds3400BasicDisplayWndInfo.basicDisplayInfo.timeFormatSetting = TimeFormat.Hour24;
            }
            else if ( xmlDeviceData.uiClockFormat == (int) TimeFormat.Hour12AMPM )
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.timeFormatSetting = TimeFormat.Hour12AMPM;
            }
            else
            {
                blnReadComp = false;
            }
            //時間表示設定
            grpStr  = xmlDeviceData.strClockFormatGroup;
            userStr = xmlDeviceData.strClockFormatUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.timeFormatLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.timeFormatLockSetting = LockSetting.UNLOCK;
            }

            //言語設定読み込み
            if ( xmlDeviceData.uiLanguage == (int) LanguageSetting.ENGLISH )
            {
                // Seven language codes are accepted, OTHERS among them. Anything else leaves
                // language unchanged.
                ds3400BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.ENGLISH;
            }
            else if ( xmlDeviceData.uiLanguage == (int) LanguageSetting.GERMAN )
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.GERMAN;
            }
            else if ( xmlDeviceData.uiLanguage == ( int )LanguageSetting.SPANISH )
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.SPANISH;
            }
            else if ( xmlDeviceData.uiLanguage == ( int )LanguageSetting.FRENCH )
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.FRENCH;
            }
            else if ( xmlDeviceData.uiLanguage == ( int )LanguageSetting.ITALIAN )
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.ITALIAN;
            }
            else if ( xmlDeviceData.uiLanguage == ( int )LanguageSetting.OTHERS )
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.OTHERS;
            }
            else if ( xmlDeviceData.uiLanguage == ( int )LanguageSetting.JAPANESE )
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.JAPANESE;
            }
            else
            {
                blnReadComp = false;
            }
            //言語ガイド設定
            grpStr  = xmlDeviceData.strLanguageGroup;
            // The language lock is read from the language group and user strings.
            userStr = xmlDeviceData.strLanguageUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.languageLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400BasicDisplayWndInfo.basicDisplayInfo.languageLockSetting = LockSetting.UNLOCK;
            }
        }

        #endregion

        #endregion

        #region 詳細表示

        #region 一般

        /// <summary>
        /// 詳細表示/一般(連動)用XMLファイルデータを読み込みます。
        /// </summary>
        /// <param name="xmlDeviceData">XMLファイルデータ</param>
        private void ReadDS3400AdvancedGeneralSettingFromXMLData(CfgDvElmtAdmGeneral xmlDeviceData, out bool blnReadComp)
        {
            // Three permission flags, the splash message, the slide-switch guide and a beep event
            // mask are read into ds3400AdvancedGeneralInfo.
            blnReadComp = true;
            //ファイル削除可否読み込み
            if ( xmlDeviceData.uiPermissionFileDelete == (int)EditFlag.PROHIBITION )
            {
                // File-delete permission accepts PROHIBITION or PERMISSION.
                ds3400AdvancedGeneralInfo.fileDeletePermissionSetting = EditFlag.PROHIBITION;
            }
            else if ( xmlDeviceData.uiPermissionFileDelete == (int)EditFlag.PERMISSION )
            {
                ds3400AdvancedGeneralInfo.fileDeletePermissionSetting = EditFlag.PERMISSION;
            }
            else
            {
                blnReadComp = false;
            }
            //メニューボタン編集可否読み込み
            if ( xmlDeviceData.uiPermissionMenuSetting == (int)EditFlag.PROHIBITION )
            {
                // Menu-button editing uses the same PROHIBITION/PERMISSION codes.
                ds3400AdvancedGeneralInfo.menuSetPermissionSetting = EditFlag.PROHIBITION;
            }
            else if ( xmlDeviceData.uiPermissionMenuSetting == (int)EditFlag.PERMISSION )
            {
                ds3400AdvancedGeneralInfo.menuSetPermissionSetting = EditFlag.PERMISSION;
            }
            else
            {
                blnReadComp = false;
            }
            //REW/FFボタン編集可否読み込み
            if ( xmlDeviceData.uiPermissionRewButton == (int)EditFlag.PROHIBITION )
            {
                // REW/FF button editing is read into rewSetPermissionSetting.
                ds3400AdvancedGeneralInfo.rewSetPermissionSetting = EditFlag.PROHIBITION;
            }
            else if ( xmlDeviceData.uiPermissionRewButton == (int)EditFlag.PERMISSION )
            {
                ds3400AdvancedGeneralInfo.rewSetPermissionSetting = EditFlag.PERMISSION;
            }
            else
            {
                blnReadComp = false;
            }
            //アクセス禁止の編集に関するロック
            string  grpStr, userStr;
            // One shared permission lock pair sets permissionLockSetting, which covers the three
            // permission flags read above.
            grpStr  = xmlDeviceData.strPermissionGroup;
            userStr = xmlDeviceData.strPermissionUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                ds3400AdvancedGeneralInfo.permissionLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400AdvancedGeneralInfo.permissionLockSetting = LockSetting.UNLOCK;
            }

            //ロック時スプラッシュメッセージ読み込み
            if ( xmlDeviceData.uiSplashMessageValue == (int)SplashMessage.DEFAULTSTR )
            {
                // The splash selector accepts DEFAULTSTR or USERSTR.
                ds3400AdvancedGeneralInfo.splashMessageSetting = SplashMessage.DEFAULTSTR;
            }
            else if ( xmlDeviceData.uiSplashMessageValue == (int)SplashMessage.USERSTR )
            {
                ds3400AdvancedGeneralInfo.splashMessageSetting = SplashMessage.USERSTR;
            }
            else
            {
                blnReadComp = false;
            }
            //ロック時スプラッシュメッセージ文字列
            ds3400AdvancedGeneralInfo.splashMessageStr = xmlDeviceData.strSplashMessageCustom;
            //ロック時スプラッシュメッセージに関するロック設定
            grpStr  = xmlDeviceData.strSplashMessageGroup;
            // The custom splash text copied just above is stored whichever selector was read,
            // including DEFAULTSTR or an unrecognized code. It does not affect the flag.
            userStr = xmlDeviceData.strSplashMessageUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                ds3400AdvancedGeneralInfo.splashMessageLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400AdvancedGeneralInfo.splashMessageLockSetting = LockSetting.UNLOCK;
            }

            //スライドスイッチガイド機能読み込み
            if ( xmlDeviceData.uiSlideSwitchGuide == (int)OnOffSetting.OFF )
            {
                // The slide-switch guide accepts only OFF or ON.
                ds3400AdvancedGeneralInfo.slideSwitchGuideSetting = OnOffSetting.OFF;
            }
            else if ( xmlDeviceData.uiSlideSwitchGuide == (int)OnOffSetting.ON )
            {
                ds3400AdvancedGeneralInfo.slideSwitchGuideSetting = OnOffSetting.ON;
            }
            else
            {
                blnReadComp = false;
            }
            //スライドスイッチガイド機能に関するロック
            grpStr  = xmlDeviceData.strSlideSwitchGuideGroup;
            userStr = xmlDeviceData.strSlideSwitchGuideUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                ds3400AdvancedGeneralInfo.slideSwitchGuideLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400AdvancedGeneralInfo.slideSwitchGuideLockSetting = LockSetting.UNLOCK;
            }

            //BEEPイベント種別読み込み
            ushort  beepEventType;
            // The beep mask starts empty and gains one BeepEventType bit for each alarm flag that
            // is ON. OFF adds nothing, and any other code adds nothing but clears the flag.
            // Example: Error ON, General OFF, Important ON and Preend OFF give Error | Notice.
            beepEventType = 0;
            if ( xmlDeviceData.uiAlarmError == (int)OnOffSetting.ON )
            {
                //エラーBEEP
                beepEventType |= (int)BeepEventType.Error;
            }
            else if ( xmlDeviceData.uiAlarmError == ( int )OnOffSetting.OFF )
            {
                //処理なし
            }
            else
            {
                blnReadComp = false;
            }
            // The general alarm flag sets the TermSign bit, not a bit named after the flag.
            if ( xmlDeviceData.uiAlarmGeneral == (int)OnOffSetting.ON )
            {
                //終端BEEP
                beepEventType |= (int)BeepEventType.TermSign;
            }
            else if ( xmlDeviceData.uiAlarmGeneral == ( int )OnOffSetting.OFF )
            {
                //処理なし
            }
            else
            {
                blnReadComp = false;
            }
            // The important alarm flag sets the Notice bit.
            if ( xmlDeviceData.uiAlarmImportant == (int)OnOffSetting.ON )
            {
                //重要BEEP
                beepEventType |= (int)BeepEventType.Notice;
            }
            else if ( xmlDeviceData.uiAlarmImportant == ( int )OnOffSetting.OFF )
            {
                //処理なし
            }
            else
            {
                blnReadComp = false;
            }
            // The pre-end alarm flag sets the PreEnd bit.
            if ( xmlDeviceData.uiAlarmPreend == (int)OnOffSetting.ON )
            {
                //プリエンドBEEP
                beepEventType |= (int)BeepEventType.PreEnd;
            }
            else if ( xmlDeviceData.uiAlarmPreend == ( int )OnOffSetting.OFF )
            {
                //処理なし
            }
            else
            {
                blnReadComp = false;
            }
            // The mask is stored even when some alarm codes were rejected, so a rejected flag ends
            // up treated as off here rather than keeping an earlier value.
            ds3400AdvancedGeneralInfo.beepEventTypeSetting = beepEventType;
            //BEEPイベント種別に関するロック
            grpStr  = xmlDeviceData.strAlarmGroup;
            // A single alarm lock pair covers the whole beep mask.
            userStr = xmlDeviceData.strAlarmUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                ds3400AdvancedGeneralInfo.beepEventTypeLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400AdvancedGeneralInfo.beepEventTypeLockSetting = LockSetting.UNLOCK;
            }

        }

        #endregion

        #region 画面

        /// <summary>
        /// 詳細表示/画面(連動)用XMLファイルデータを読み込みます。
        /// </summary>
        /// <param name="xmlDeviceData">XMLファイルデータ</param>
        private void ReadDS3400AdvancedDisplaySettingFromXMLData(CfgDvElmtAdmDisplay xmlDeviceData, out bool blnReadComp)
        {
            // The upper area accepts only OWNER_ID, ELAPSE_TIME or DATE_TIME.
            blnReadComp = true;
            //上部表示領域設定読み込み
            if ( xmlDeviceData.uiUpperArea == (int)DisplayAreaSetting.OWNER_ID )
            {
                ds3400AdvancedDisplayInfo.upperAreaSetting = DisplayAreaSetting.OWNER_ID;
            }
            else if ( xmlDeviceData.uiUpperArea == (int)DisplayAreaSetting.ELAPSE_TIME )
            {
                ds3400AdvancedDisplayInfo.upperAreaSetting = DisplayAreaSetting.ELAPSE_TIME;
            }
            else if ( xmlDeviceData.uiUpperArea == ( int )DisplayAreaSetting.DATE_TIME )
            {
                ds3400AdvancedDisplayInfo.upperAreaSetting = DisplayAreaSetting.DATE_TIME;
            }
            else
            {
                blnReadComp = false;
            }
            //上部表示領域設定設定
            string  grpStr, userStr;
            // The upper-area lock is read from its own group and user strings.
            grpStr  = xmlDeviceData.strUpperAreaGroup;
            userStr = xmlDeviceData.strUpperAreaUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                ds3400AdvancedDisplayInfo.upperAreaLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400AdvancedDisplayInfo.upperAreaLockSetting = LockSetting.UNLOCK;
            }

            //下部表示領域設定読み込み
            if ( xmlDeviceData.uiLowerArea == (int)DisplayAreaSetting.OWNER_ID )
            {
                // The lower area accepts a different set: OWNER_ID, ELAPSE_TIME, REMAIN_TIME,
                // MARK_COUNT or REC_TIME. DATE_TIME is rejected here, and REMAIN_TIME, MARK_COUNT
                // and REC_TIME are rejected for the upper area.
                ds3400AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.OWNER_ID;
            }
            else if ( xmlDeviceData.uiLowerArea == (int)DisplayAreaSetting.ELAPSE_TIME )
            {
                ds3400AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.ELAPSE_TIME;
            }
            else if ( xmlDeviceData.uiLowerArea == ( int )DisplayAreaSetting.REMAIN_TIME )
            {
                ds3400AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.REMAIN_TIME;
            }
            else if ( xmlDeviceData.uiLowerArea == ( int )DisplayAreaSetting.MARK_COUNT )
            {
                ds3400AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.MARK_COUNT;
            }
            else if ( xmlDeviceData.uiLowerArea == ( int )DisplayAreaSetting.REC_TIME )
            {
                ds3400AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.REC_TIME;
            }
            else
            {
                blnReadComp = false;
            }
            //下部表示領域設定設定
            grpStr  = xmlDeviceData.strLowerAreaGroup;
            // The lower-area lock is independent of the upper-area lock.
            userStr = xmlDeviceData.strLowerAreaUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                ds3400AdvancedDisplayInfo.lowerAreaLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400AdvancedDisplayInfo.lowerAreaLockSetting = LockSetting.UNLOCK;
            }
        }

        #endregion

        #region セキュリティ

        /// <summary>
        /// 詳細表示/セキュリティ(連動)用XMLファイルデータを読み込みます。
        /// </summary>
        /// <param name="xmlDeviceData">XMLファイルデータ</param>
        private void ReadDS3400SecuritySettingFromXMLData(CfgDvElmtAdmSecurity xmlDeviceData, out bool blnReadComp)
        {
            // PIN authentication on/off, timing, mistake count and unlock permission are read into
            // ds3400SecurityInfo.
            blnReadComp = true;
            //暗証番号による認証設定読み込み
            if ( xmlDeviceData.uiAuthenticationPINcode == (int)OnOffSetting.OFF )
            {
                ds3400SecurityInfo.supportPINAuthentication = OnOffSetting.OFF;
            }
            else if ( xmlDeviceData.uiAuthenticationPINcode == (int)OnOffSetting.ON )
            {
                ds3400SecurityInfo.supportPINAuthentication = OnOffSetting.ON;
            }
            else
            {
                blnReadComp = false;
            }
            //暗証番号による認証タイミング読み込み
            if ( xmlDeviceData.uiAuthenticationTiming == (int)Timing.ALWAYS )
            {
                // Authentication timing accepts ALWAYS or OnceOnly.
                ds3400SecurityInfo.pinAuthenticationTiming = Timing.ALWAYS;
            }
            else if ( xmlDeviceData.uiAuthenticationTiming == (int)Timing.OnceOnly )
            {
                ds3400SecurityInfo.pinAuthenticationTiming = Timing.OnceOnly;
            }
            else
            {
                blnReadComp = false;
            }
            //暗証番号による認証回数読み込み
            ds3400SecurityInfo.pinAuthenticationCount = ( byte )xmlDeviceData.uiMistakeCount;
            //暗証番号による認証解除要求許可設定読み込み
            if ( xmlDeviceData.uiUINUnlock == (int)OnOffSetting.OFF )
            {
                // The mistake count stored just above is cast to byte with no range check and
                // never clears the flag. In the default unchecked context, a value such as 256
                // keeps only its low 8 bits and becomes 0.
                ds3400SecurityInfo.enableUINUnlock = OnOffSetting.OFF;
            }
            else if ( xmlDeviceData.uiUINUnlock == (int)OnOffSetting.ON )
            {
                ds3400SecurityInfo.enableUINUnlock = OnOffSetting.ON;
            }
            else
            {
                blnReadComp = false;
            }
            //ユーザ認証設定
            string  grpStr, userStr;
            // One authentication lock pair covers every security setting in this method.
            grpStr  = xmlDeviceData.strAuthenticationGroup;
            userStr = xmlDeviceData.strAuthenticationUser;
            if ( ( !string.IsNullOrEmpty( grpStr ) ) || ( !string.IsNullOrEmpty( userStr ) ) )
            {
                ds3400SecurityInfo.authenticationLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400SecurityInfo.authenticationLockSetting = LockSetting.UNLOCK;
            }
        }

        #endregion

        #region オーサーリストプロファイル

        /// <summary>
        /// オーサーリストプロファイル(連動)用XMLファイルデータを読み込みます。
        /// </summary>
        /// <param name="xmlDeviceData">XMLファイルデータ</param>
        private void ReadDS3400AuthorProfileListFromXMLData( CfgDvElmtAdmAuthorList xmlDeviceData, CfgWfAuthor xmlAuthorData, out bool blnReadComp )
        {
            // Uses both the device element, for display, lock and primary-author values, and the
            // workflow author object, for the ID list.
            blnReadComp = true;
            //オーサーリスト
            if ( ( null != xmlAuthorData ) && ( null != xmlAuthorData.arrAuthorIDList ) )
            {
                //件数
                ds3400AuthorProfileInfo.numOfAuthorProfileList = (ushort)xmlAuthorData.arrAuthorIDList.Count;
            }
            else
            {
                //件数
                ds3400AuthorProfileInfo.numOfAuthorProfileList = 0;
                // A null author object or list gives a count of 0 and an incomplete read. The
                // arrays below are still allocated with length zero, so later readers get empty
                // arrays instead of null.
                blnReadComp = false;
            }
            //オーサーリスト
            ds3400AuthorProfileInfo.authorIDList = new string[ ds3400AuthorProfileInfo.numOfAuthorProfileList ];
            //事前登録リストの優先度
            ds3400AuthorProfileInfo.priorityLevelList = new byte[ ds3400AuthorProfileInfo.numOfAuthorProfileList ];
            //アクティブ事前登録オーサーリスト番号 番号指定ではなく、プライマリーオーサーによる直接指定変更
            ds3400AuthorProfileInfo.activeAuthorProfileList = 0xFFFF;
            // The active index starts at 0xFFFF and stays there when no listed ID matches the
            // primary author.
            if ( null != xmlAuthorData )
            {
                if ( null != xmlAuthorData.arrAuthorIDList )
                {
                    // Entry cc of the author list fills slot cc in both arrays, so IDs and
                    // priorities stay aligned by index.
                    for ( int cc = 0; cc < xmlAuthorData.arrAuthorIDList.Count; cc++ )
                    {
                        CfgWfAuthorID objAuthorID;
                        // Each element is cast to CfgWfAuthorID, so an element of any other type
                        // throws InvalidCastException and ends the read.
                        objAuthorID = ( CfgWfAuthorID )xmlAuthorData.arrAuthorIDList[ cc ];
                        //オーサーリスト
                        ds3400AuthorProfileInfo.authorIDList[ cc ] = objAuthorID.strId;
                        //事前登録リストの優先度
                        if ( ( objAuthorID.uiPriority >= 0 ) && ( objAuthorID.uiPriority <= 15 ) )
                        {
                            // Priorities from 0 through 15 are stored as given.
                            ds3400AuthorProfileInfo.priorityLevelList[ cc ] = ( byte )objAuthorID.uiPriority;
                        }
                        else
                        {
                            // An out-of-range priority is stored as 7 rather than left unset, and
                            // the read is marked incomplete. Example: a priority of 20 is stored
                            // as 7.
                            ds3400AuthorProfileInfo.priorityLevelList[ cc ] = 7;
                            blnReadComp = false;
                        }
                        //アクティブ事前登録オーサーリスト番号
                        if ( xmlDeviceData.strAuthorListPrimaryAuthor.CompareTo( objAuthorID.strId ) == 0 )
                        {
                            // CompareTo is called on strAuthorListPrimaryAuthor, so it must be
                            // non-null whenever the list has entries. The comparison follows
                            // culture rules, not ordinal ones. Because later matches overwrite
                            // earlier ones, duplicate IDs resolve to the last: for IDs A, B, A
                            // with primary A, the index becomes 2.
                            ds3400AuthorProfileInfo.activeAuthorProfileList = (ushort)cc;
                        }
                    }
                }
            }
            //オーサーリスト設定
            string  apGrpStr, apUserStr;
            // The author-list setup lock sets authorProfileLockSetting and is read whether or not
            // the list itself was present.
            apGrpStr  = xmlDeviceData.strAuthorListSetupGroup;
            apUserStr = xmlDeviceData.strAuthorListSetupUser;
            if ( ( !string.IsNullOrEmpty( apGrpStr ) ) || ( !string.IsNullOrEmpty( apUserStr ) ) )
            {
                ds3400AuthorProfileInfo.authorProfileLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400AuthorProfileInfo.authorProfileLockSetting = LockSetting.UNLOCK;
            }

            //オーサーリスト表示設定読み込み
            if ( xmlDeviceData.uiAuthorListDisplay == (int)OnOffSetting.OFF )
            {
                // The author-list display flag is stored as promptSetting and accepts only OFF or
                // ON.
                ds3400AuthorProfileInfo.promptSetting = OnOffSetting.OFF;
            }
            else if ( xmlDeviceData.uiAuthorListDisplay == (int)OnOffSetting.ON )
            {
                ds3400AuthorProfileInfo.promptSetting = OnOffSetting.ON;
            }
            else
            {
                blnReadComp = false;
            }
            //オーサーリスト表示設定
            string  alGrpStr, alUserStr;
            // The display flag has its own lock pair, which sets promptLockSetting independently
            // of the setup lock.
            alGrpStr  = xmlDeviceData.strAuthorListDisplayGroup;
            alUserStr = xmlDeviceData.strAuthorListDisplayUser;
            if ( ( !string.IsNullOrEmpty( alGrpStr ) ) || ( !string.IsNullOrEmpty( alUserStr ) ) )
            {
                ds3400AuthorProfileInfo.promptLockSetting = LockSetting.LOCK;
            }
            else
            {
                ds3400AuthorProfileInfo.promptLockSetting = LockSetting.UNLOCK;
            }
        }

        #endregion

        #endregion
    }
}
