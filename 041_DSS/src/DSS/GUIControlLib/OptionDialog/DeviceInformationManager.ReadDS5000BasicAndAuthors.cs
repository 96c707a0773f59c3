/*
 * Converts DS5000 device configuration read from XML into the option dialog's setting structures,
 * with one method per settings group: basic general, playback, recording, display, advanced
 * general, advanced display, security and author list. Each method walks the fields of its XML
 * element in turn. It translates each raw numeric code into the matching DefineCommon value, cast
 * to the dialog's enum type, and derives a lock flag from the setting's paired group and user
 * strings: if either is non-empty the flag is UNLOCK_ON, and if both are null or empty it is
 * UNLOCK_OFF. An unrecognised code clears the method's success flag but does not stop the walk, so
 * later fields are still filled in and the unmatched field keeps whatever the target already held.
 * Most methods fill a structure passed by ref and return the flag; the advanced general reader
 * instead writes the class field ds5000AdvancedGeneralInfo and reports through an out parameter.
 */
using System;

using OptionManagement;
using COMM_DEFINE = OptionManagement.DsCommon.DeviceDefine100.COMM_DEFINE;
using DEV_DEFINE = OptionManagement.DsCommon.DeviceDefine100.DEV_DEFINE;
using DSS.DeviceOperation;

using DSS.GUIControlLib.OptionDialog;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class DeviceInformationManager
    {
        #region method

        /// <summary>
        /// Fills the basic general settings (beep, sleep mode, USB class and active media) and the
        /// removable-media part of the advanced general settings from one common general XML
        /// element. Both structures are passed by ref, so the caller sees the writes. A field whose
        /// code matches none of the listed values is left as it was on entry, so callers need to
        /// seed these structures with usable defaults. Lock flags are always written because they
        /// have no invalid case.
        /// </summary>
        private bool ReadDS5000BasicGeneralSettingFromXMLData(CfgDvElmtCmnGeneral xmlDeviceData,
            ref BasicGeneralSetting basicGeneralInfo, ref AdvancedGeneralSetting advancedGeneralInfo)
        {
            // Starts true and is only ever lowered, so one bad field makes the whole read report
            // failure while the other fields are still copied. For example, a sleep mode code
            // outside the five listed values leaves sleepModeSetting untouched, yet the beep, USB
            // and media settings are still set.
            bool blnReadComp = true;

            //basicGeneralInfo
            //beepEnableSetting
            if (xmlDeviceData.uiBeepSound == (uint)COMM_DEFINE.DEF_BEEP_DIS)
                basicGeneralInfo.beepEnableSetting = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_BEEP_DIS;
            else if (xmlDeviceData.uiBeepSound == (uint)COMM_DEFINE.DEF_BEEP_ENA)
                basicGeneralInfo.beepEnableSetting = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_BEEP_ENA;
            else
                blnReadComp = false;
            //beepLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strBeepSoundGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strBeepSoundUser)))
                basicGeneralInfo.beepLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                basicGeneralInfo.beepLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            //sleepModeSetting
            if (xmlDeviceData.uiSleepMode == (uint)COMM_DEFINE.DEF_BACKLIGHT_SLEEP_NONE)
                basicGeneralInfo.sleepModeSetting = (SleepMode)DSS.DeviceOperation.DefineCommon.DEF_BACKLIGHT_SLEEP_NONE;
            else if (xmlDeviceData.uiSleepMode == (uint)COMM_DEFINE.DEF_BACKLIGHT_SLEEP_30)
                basicGeneralInfo.sleepModeSetting = (SleepMode)DSS.DeviceOperation.DefineCommon.DEF_BACKLIGHT_SLEEP_30;
            else if (xmlDeviceData.uiSleepMode == (uint)COMM_DEFINE.DEF_BACKLIGHT_SLEEP_60)
                basicGeneralInfo.sleepModeSetting = (SleepMode)DSS.DeviceOperation.DefineCommon.DEF_BACKLIGHT_SLEEP_60;
            else if (xmlDeviceData.uiSleepMode == (uint)COMM_DEFINE.DEF_BACKLIGHT_SLEEP_600)
                basicGeneralInfo.sleepModeSetting = (SleepMode)DSS.DeviceOperation.DefineCommon.DEF_BACKLIGHT_SLEEP_600;
            else if (xmlDeviceData.uiSleepMode == (uint)COMM_DEFINE.DEF_BACKLIGHT_SLEEP_1200)
                basicGeneralInfo.sleepModeSetting = (SleepMode)DSS.DeviceOperation.DefineCommon.DEF_BACKLIGHT_SLEEP_1200;
            else
                blnReadComp = false;
            //sleepModeLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strSleepModeGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strSleepModeUser)))
                basicGeneralInfo.sleepModeLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                basicGeneralInfo.sleepModeLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            //usbModeSetting
            if (xmlDeviceData.uiUSBClass == (uint)COMM_DEFINE.DEF_USB_CLASS_MEMORY)
                basicGeneralInfo.usbModeSetting = (SetModeKind)DSS.DeviceOperation.DefineCommon.USB_CLASS_MSC;
            else if (xmlDeviceData.uiUSBClass == (uint)COMM_DEFINE.DEF_USB_CLASS_AUDIO)
                basicGeneralInfo.usbModeSetting = (SetModeKind)DSS.DeviceOperation.DefineCommon.USB_CLASS_AUDIO;
            else
                blnReadComp = false;
            //usbModeLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strUSBClassGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strUSBClassUser)))
                basicGeneralInfo.usbModeLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                basicGeneralInfo.usbModeLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            //activeMediaSetting
            if (xmlDeviceData.uiCardSerect == 0)
                basicGeneralInfo.activeMediaSetting = (MediaSetting)0;
            else if (xmlDeviceData.uiCardSerect == 1)
                basicGeneralInfo.activeMediaSetting = (MediaSetting)1;
            else
                blnReadComp = false;
            //activeMediaLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strCardSelectGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strCardSelectUser)))
                basicGeneralInfo.activeMediaLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                basicGeneralInfo.activeMediaLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            //advancedGeneralInfo

            //enableRemovableMedia
            if (xmlDeviceData.uiDisableSDCardSlot == (uint)COMM_DEFINE.DEF_ENABLE)
                advancedGeneralInfo.enableRemovableMedia = (EnableSetting)DSS.DeviceOperation.DefineCommon.DEF_ENABLE;
            else if (xmlDeviceData.uiDisableSDCardSlot == (uint)COMM_DEFINE.DEF_DISABLE)
                advancedGeneralInfo.enableRemovableMedia = (EnableSetting)DSS.DeviceOperation.DefineCommon.DEF_DISABLE;
            else
                blnReadComp = false;
            //enableRemovableMediaLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strDisableSDCardSlotGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strDisableSDCardSlotUser)))
                advancedGeneralInfo.enableRemovableMediaLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                advancedGeneralInfo.enableRemovableMediaLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            // False means at least one of the five coded fields held a value outside its accepted
            // set: beep, sleep mode, USB class, card selection (only 0 or 1 is accepted) or SD
            // card slot.
            return blnReadComp;
        }
        /// <summary>
        /// Reads the playback settings (cue/review sound on or off, its speed, and the sound's lock
        /// flag) from the same common general element type that the general reader uses.
        /// </summary>
        private bool ReadDS5000BasicPlaybackSettingFromXMLData(CfgDvElmtCmnGeneral xmlDeviceData, ref BasicPlaybackSetting basicPlaybackInfo)
        {
            // Follows the same contract as the other readers: it is lowered on any rejected value
            // and is never raised again.
            bool blnReadComp = true;
            // The sound code is checked against the DS5000-specific device constants rather than
            // the common ones, and is then translated to the DefineCommon playback review values.
            if (xmlDeviceData.uiCueReviewSound == (uint)DEV_DEFINE.DEF_DS5000_CUE_REVIEW_SOUND_ON )
            {
            //cueReviewSoundSetting
                basicPlaybackInfo.cueReviewSoundSetting = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_CUE_PB_REVIEW_ON;
            }
            else if (xmlDeviceData.uiCueReviewSound == (uint)DEV_DEFINE.DEF_DS5000_CUE_REVIEW_SOUND_OFF)
            {
                basicPlaybackInfo.cueReviewSoundSetting = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_CUE_PB_REVIEW_OFF;
            }
            else
                blnReadComp = false;

            //cueReviewSpeedSetting
            if (xmlDeviceData.uiCueReviewSpeed >= 1 && xmlDeviceData.uiCueReviewSpeed <= 5)
                basicPlaybackInfo.cueReviewSpeedSetting = (byte)xmlDeviceData.uiCueReviewSpeed;
            else
                blnReadComp = false;
            //cueReviewSoundLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strCueReviewSoundGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strCueReviewSoundUser)))
                basicPlaybackInfo.cueReviewSoundLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                basicPlaybackInfo.cueReviewSoundLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            // Speed is accepted only in the inclusive range 1 to 5 and is copied unchanged as a
            // byte, so 3 is stored as 3. A value of 0 or 6 leaves cueReviewSpeedSetting as it was
            // and makes this return false, as does a sound code that is neither the on nor the off
            // constant.
            return blnReadComp;

        }
        /// <summary>
        /// Reads the recording settings (format, microphone sensitivity and voice activation mode),
        /// each with its own lock flag. The dictationInfo argument is only read: its DSS mode
        /// decides whether the XML recording format is consulted at all, so it must be populated
        /// before this method is called.
        /// </summary>
        private bool ReadDS5000BasicRecordingSettingFromXMLData(CfgDvElmtCmnRecording xmlDeviceData,
            DictationSetting dictationInfo, ref BasicRecordingSetting basicRecordingInfo)
        {
            // Lowered by an unrecognised format, sensitivity or voice activation code; the lock
            // flags never affect it.
            bool blnReadComp = true;

            //recordingFormatSetting
            if (dictationInfo.dssModeSetting == (DSSMode)DSS.DeviceOperation.DefineCommon.DEF_REC_DSS_DS1)
            {
                // In DS1 mode the format is forced to DS1, and uiRecordingFormat is neither
                // checked nor able to fail the read, even when it holds an unknown code.
                basicRecordingInfo.recordingFormatSetting = (RecMode)DSS.DeviceOperation.DefineCommon.DEF_REC_DSS_DS1;
            }
            else
            {
                // The XML format code matters only outside DS1 mode, where each of the two known
                // codes maps to one DS2-family record mode.
                if (xmlDeviceData.uiRecordingFormat == (uint)DEV_DEFINE.DEF_RECORDING_FORMAT_WAV )
                {
                    // The WAV format code becomes the 48k WAV record mode.
                    basicRecordingInfo.recordingFormatSetting = (RecMode)DSS.DeviceOperation.DefineCommon.DEF_REC_DS2_WAV_48k;
                }
                else if (xmlDeviceData.uiRecordingFormat == (uint)DEV_DEFINE.DEF_RECORDING_FORMAT_DS2)
                {
                    // The DS2 format code becomes the SP record mode; no other DS2 record mode is
                    // ever produced from the XML here.
                    basicRecordingInfo.recordingFormatSetting = (RecMode)DSS.DeviceOperation.DefineCommon.DEF_REC_DS2_SP;
                }
                else
                    blnReadComp = false;
            }
            //recordingFormatLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strRecordingFormatGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strRecordingFormatUser)))
                basicRecordingInfo.recordingFormatLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                basicRecordingInfo.recordingFormatLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            //microphoneSensitivitySetting
            if (xmlDeviceData.uiMicrophoneSensitivity == (uint)COMM_DEFINE.DEF_MIC_LOW )
            {
                // Low, mid and high sensitivity map one to one from the common device constants to
                // DefineCommon; any other code falls through to the failure branch and leaves the
                // previous sensitivity in place.
                basicRecordingInfo.microphoneSensitivitySetting = (RecSensitivity)DSS.DeviceOperation.DefineCommon.DEF_MIC_LOW;
            }
            else if (xmlDeviceData.uiMicrophoneSensitivity == (uint)COMM_DEFINE.DEF_MIC_MID)
            {
                basicRecordingInfo.microphoneSensitivitySetting = (RecSensitivity)DSS.DeviceOperation.DefineCommon.DEF_MIC_MID;
            }
            else if (xmlDeviceData.uiMicrophoneSensitivity == (uint)COMM_DEFINE.DEF_MIC_HIGH)
            {
                basicRecordingInfo.microphoneSensitivitySetting = (RecSensitivity)DSS.DeviceOperation.DefineCommon.DEF_MIC_HIGH;
            }
            else
                blnReadComp = false;

            //microphoneSensitivityLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strMicrophoneSensitivityGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strMicrophoneSensitivityUser)))
                basicRecordingInfo.microphoneSensitivityLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                basicRecordingInfo.microphoneSensitivityLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            //vcvaModeSetting
            if (xmlDeviceData.uiVCVAMode == 0)
            {
                // Voice activation mode is stored in the XML as a bare 0 or 1 rather than a named
                // constant: 0 becomes DEF_VCVA_OFF, 1 becomes DEF_VCVA_ON, and anything else fails
                // the read.
                basicRecordingInfo.vcvaModeSetting = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_VCVA_OFF;
            }
            else if (xmlDeviceData.uiVCVAMode == 1)
            {
                basicRecordingInfo.vcvaModeSetting = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_VCVA_ON;
            }
            else
                blnReadComp = false;

            //vcvaModeLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strVCVAModeGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strVCVAModeUser)))
                basicRecordingInfo.vcvaModeLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                basicRecordingInfo.vcvaModeLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            // False if the format (outside DS1 mode), the sensitivity or the voice activation code
            // was not recognised.
            return blnReadComp;
        }
        /// <summary>
        /// Reads the display settings into the window data structure. Backlight, LED mode,
        /// contrast, date format, time format and language go into the nested basicDisplayInfo,
        /// while the use-PC-time flag sits on the outer structure. For LED mode, the off case tests
        /// the common off code but the on case tests the DS5000-specific blink code, and the pair
        /// is stored as the low-power off and on values.
        /// </summary>
        private bool ReadDS5000BasicDisplaySettingFromXMLData(CfgDvElmtCmnDisplay xmlDeviceData, ref BasicDisplayWndData basicDisplayWndInfo)
        {
            // Lowered by any unrecognised display code; the lock flags never affect it.
            bool blnReadComp = true;

            //basicDisplayInfo

            //backlightSetting
            if (xmlDeviceData.uiBacklight == (uint)COMM_DEFINE.DEF_BACKLIGHT_OFF)
                basicDisplayWndInfo.basicDisplayInfo.backlightSetting = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_BACKLIGHT_OFF;
            else if (xmlDeviceData.uiBacklight == (uint)COMM_DEFINE.DEF_BACKLIGHT_ON)
                basicDisplayWndInfo.basicDisplayInfo.backlightSetting = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_BACKLIGHT_ON;
            else
                blnReadComp = false;
            //backlightLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strBacklightGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strBacklightUser)))
                basicDisplayWndInfo.basicDisplayInfo.backlightLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                basicDisplayWndInfo.basicDisplayInfo.backlightLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            //ledModeSetting
            if (xmlDeviceData.uiLEDMode == (uint)COMM_DEFINE.DEF_LED_MODE_OFF )
                basicDisplayWndInfo.basicDisplayInfo.ledModeSetting = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_LOW_POWER_OFF;
            else if (xmlDeviceData.uiLEDMode == (uint)DEV_DEFINE.DEF_DS5000_LED_MODE_BLINK)
                basicDisplayWndInfo.basicDisplayInfo.ledModeSetting = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_LOW_POWER_ON;
            else
                blnReadComp = false;
            //ledModeLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strLEDModeGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strLEDModeUser)))
                basicDisplayWndInfo.basicDisplayInfo.ledModeLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                basicDisplayWndInfo.basicDisplayInfo.ledModeLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            //contrastSetting
            if (xmlDeviceData.uiContrast >= 1 && xmlDeviceData.uiContrast <= contrastMaxValue)
                basicDisplayWndInfo.basicDisplayInfo.contrastSetting = (byte)xmlDeviceData.uiContrast;
            else
                blnReadComp = false;
            //contrastLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strContrastGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strContrastUser)))
                basicDisplayWndInfo.basicDisplayInfo.contrastLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                basicDisplayWndInfo.basicDisplayInfo.contrastLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            //dateFormatSetting
            if (xmlDeviceData.uiFormat == (uint)COMM_DEFINE.DEF_VERSION)
                basicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = (DateFormat)DSS.DeviceOperation.DefineCommon.DEF_VERSION;
            else if (xmlDeviceData.uiFormat == (uint)COMM_DEFINE.DEF_MONTH_DAY)
                basicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = (DateFormat)DSS.DeviceOperation.DefineCommon.DEF_MONTH_DAY;
            else if (xmlDeviceData.uiFormat == (uint)COMM_DEFINE.DEF_DAY_MONTH)
                basicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = (DateFormat)DSS.DeviceOperation.DefineCommon.DEF_DAY_MONTH;
            else
                blnReadComp = false;

            //usePCSetting
            if (xmlDeviceData.uiUsePCSetting == (uint)COMM_DEFINE.DEF_UNUSE)
                basicDisplayWndInfo.usePCTimeSetting = false;
            else if (xmlDeviceData.uiUsePCSetting == (uint)COMM_DEFINE.DEF_USE)
                basicDisplayWndInfo.usePCTimeSetting = true;
            else
                blnReadComp = false;
            //dateFormatLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strDateFormatGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strDateFormatUser)))
                basicDisplayWndInfo.basicDisplayInfo.dateFormatLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                basicDisplayWndInfo.basicDisplayInfo.dateFormatLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            //timeFormatSetting
            if (xmlDeviceData.uiClockFormat == (uint)COMM_DEFINE.DEF_12_HOUR)
                basicDisplayWndInfo.basicDisplayInfo.timeFormatSetting = (TimeFormat)DSS.DeviceOperation.DefineCommon.DEF_12_HOUR;
            else if (xmlDeviceData.uiClockFormat == (uint)COMM_DEFINE.DEF_24_HOUR)
                basicDisplayWndInfo.basicDisplayInfo.timeFormatSetting = (TimeFormat)DSS.DeviceOperation.DefineCommon.DEF_24_HOUR;
            else
                blnReadComp = false;

            //timeFormatLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strClockFormatGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strClockFormatUser)))
                basicDisplayWndInfo.basicDisplayInfo.timeFormatLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                basicDisplayWndInfo.basicDisplayInfo.timeFormatLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            //language
            if (xmlDeviceData.uiLanguage == (uint)COMM_DEFINE.DEF_LANGUAGE_ENG) 
                basicDisplayWndInfo.basicDisplayInfo.language = (LanguageSetting)DSS.DeviceOperation.DefineCommon.DEF_LANGUAGE_ENG;
            else if (xmlDeviceData.uiLanguage == (uint)COMM_DEFINE.DEF_LANGUAGE_FRA)
                basicDisplayWndInfo.basicDisplayInfo.language = (LanguageSetting)DSS.DeviceOperation.DefineCommon.DEF_LANGUAGE_FRA;
            else if (xmlDeviceData.uiLanguage == (uint)COMM_DEFINE.DEF_LANGUAGE_DEU)
                basicDisplayWndInfo.basicDisplayInfo.language = (LanguageSetting)DSS.DeviceOperation.DefineCommon.DEF_LANGUAGE_DEU;
            else if (xmlDeviceData.uiLanguage == (uint)COMM_DEFINE.DEF_LANGUAGE_ITA)
                basicDisplayWndInfo.basicDisplayInfo.language = (LanguageSetting)DSS.DeviceOperation.DefineCommon.DEF_LANGUAGE_ITA;
            else if (xmlDeviceData.uiLanguage == (uint)COMM_DEFINE.DEF_LANGUAGE_JPN)
                basicDisplayWndInfo.basicDisplayInfo.language = (LanguageSetting)DSS.DeviceOperation.DefineCommon.DEF_LANGUAGE_JPN;
            else if (xmlDeviceData.uiLanguage == (uint)COMM_DEFINE.DEF_LANGUAGE_RUS)
                basicDisplayWndInfo.basicDisplayInfo.language = (LanguageSetting)DSS.DeviceOperation.DefineCommon.DEF_LANGUAGE_RUS;
            else if (xmlDeviceData.uiLanguage == (uint)COMM_DEFINE.DEF_LANGUAGE_SPA)
                basicDisplayWndInfo.basicDisplayInfo.language = (LanguageSetting)DSS.DeviceOperation.DefineCommon.DEF_LANGUAGE_SPA;
            else if (xmlDeviceData.uiLanguage == (uint)COMM_DEFINE.DEF_LANGUAGE_NLD)
                basicDisplayWndInfo.basicDisplayInfo.language = (LanguageSetting)DSS.DeviceOperation.DefineCommon.DEF_LANGUAGE_NLD;
            else if (xmlDeviceData.uiLanguage == (uint)COMM_DEFINE.DEF_LANGUAGE_PTB)
                basicDisplayWndInfo.basicDisplayInfo.language = (LanguageSetting)DSS.DeviceOperation.DefineCommon.DEF_LANGUAGE_PTB;
            else if (xmlDeviceData.uiLanguage == (uint)COMM_DEFINE.DEF_LANGUAGE_SVE)
                basicDisplayWndInfo.basicDisplayInfo.language = (LanguageSetting)DSS.DeviceOperation.DefineCommon.DEF_LANGUAGE_SVE;
            else if (xmlDeviceData.uiLanguage == (uint)COMM_DEFINE.DEF_LANGUAGE_CHS)
                basicDisplayWndInfo.basicDisplayInfo.language = (LanguageSetting)DSS.DeviceOperation.DefineCommon.DEF_LANGUAGE_CHS;
            else if (xmlDeviceData.uiLanguage == 11)
                basicDisplayWndInfo.basicDisplayInfo.language = (LanguageSetting)12;
            else
                blnReadComp = false;

            //languageLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strLanguageGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strLanguageUser)))
                basicDisplayWndInfo.basicDisplayInfo.languageLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                basicDisplayWndInfo.basicDisplayInfo.languageLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            // False if any of backlight, LED mode, contrast, date format, PC-time use, clock
            // format or language was out of range. Contrast is accepted from 1 up to the class
            // member contrastMaxValue inclusive and copied as a byte. Language accepts the listed
            // named codes plus a raw 11, which is stored as setting 12 rather than as the same
            // number.
            return blnReadComp;
        }
        /// <summary>
        /// Reads the administrator general settings (file delete, menu and rewind permissions,
        /// splash message, slide switch guide and the beep event mask) into the class field
        /// ds5000AdvancedGeneralInfo rather than into a parameter. The result is therefore visible
        /// to other members of the partial class once this method returns, and success is reported
        /// through the out parameter instead of a return value.
        /// </summary>
        private void ReadDS5000AdvancedGeneralSettingFromXMLData(CfgDvElmtAdmGeneral xmlDeviceData, out bool blnReadComp)
        {
            // As an out parameter it must be assigned before the method ends; it starts true and
            // each rejected code lowers it.
            blnReadComp = true;

            //ds5000AdvancedGeneralInfo

            //fileDeletePermissionSetting
            if (xmlDeviceData.uiPermissionFileDelete == 0)
                ds5000AdvancedGeneralInfo.fileDeletePermissionSetting = (EditFlag)DSS.DeviceOperation.DefineCommon.DEF_PERMISSION_NG;
            else if (xmlDeviceData.uiPermissionFileDelete == 1)
                ds5000AdvancedGeneralInfo.fileDeletePermissionSetting = (EditFlag)DSS.DeviceOperation.DefineCommon.DEF_PERMISSION_OK;
            else
                blnReadComp = false;

            //menuSetPermissionSetting
            if (xmlDeviceData.uiPermissionMenuSetting == 0)
                ds5000AdvancedGeneralInfo.menuSetPermissionSetting = (EditFlag)DSS.DeviceOperation.DefineCommon.DEF_PERMISSION_NG;
            else if (xmlDeviceData.uiPermissionMenuSetting == 1)
                ds5000AdvancedGeneralInfo.menuSetPermissionSetting = (EditFlag)DSS.DeviceOperation.DefineCommon.DEF_PERMISSION_OK;
            else
                blnReadComp = false;

            //rewSetPermissionSetting
            if (xmlDeviceData.uiPermissionRewButton == 0)
                ds5000AdvancedGeneralInfo.rewSetPermissionSetting = (EditFlag)DSS.DeviceOperation.DefineCommon.DEF_PERMISSION_NG;
            else if (xmlDeviceData.uiPermissionRewButton == 1)
                ds5000AdvancedGeneralInfo.rewSetPermissionSetting = (EditFlag)DSS.DeviceOperation.DefineCommon.DEF_PERMISSION_OK;
            else
                blnReadComp = false;

            //permissionLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strPermissionGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strPermissionUser)))
                ds5000AdvancedGeneralInfo.permissionLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                ds5000AdvancedGeneralInfo.permissionLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            //splashMessageSetting

            if (xmlDeviceData.uiSplashMessageValue == (uint)DEV_DEFINE.DEF_INFOMATION_LOGO_ON)
                ds5000AdvancedGeneralInfo.splashMessageSetting = (SplashMessage)DSS.DeviceOperation.DefineCommon.DEF_LOGO_ON;
            else if (xmlDeviceData.uiSplashMessageValue == (uint)DEV_DEFINE.DEF_INFOMATION_LOGO_CUSTOM)
                ds5000AdvancedGeneralInfo.splashMessageSetting = (SplashMessage)DSS.DeviceOperation.DefineCommon.DEF_LOGO_CUSTOM;
            else
                blnReadComp = false;

            // The custom splash text is copied as is, whatever the splash mode is, even when the
            // mode code itself was rejected just above.
            ds5000AdvancedGeneralInfo.splashMessageStr = xmlDeviceData.strSplashMessageCustom;

            //splashMessageLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strSplashMessageGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strSplashMessageUser)))
                ds5000AdvancedGeneralInfo.splashMessageLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;                
            else
                ds5000AdvancedGeneralInfo.splashMessageLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            //slideSwitchGuideSetting

            if (xmlDeviceData.uiSlideSwitchGuide == 0)
                ds5000AdvancedGeneralInfo.slideSwitchGuideSetting = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_SLIDE_GUIDE_OFF;
            else if (xmlDeviceData.uiSlideSwitchGuide == 1)
                ds5000AdvancedGeneralInfo.slideSwitchGuideSetting = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_SLIDE_GUIDE_ON;
            else
                blnReadComp = false;

            //slideSwitchGuideLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strSlideSwitchGuideGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strSlideSwitchGuideUser)))
                ds5000AdvancedGeneralInfo.slideSwitchGuideLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                ds5000AdvancedGeneralInfo.slideSwitchGuideLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            //beepEventTypeSetting
            ushort uiBeepEventTypeInfoTemp = 0;

            // Builds the beep event type bitmask from four 0/1 XML flags: error sets 0x01, pre-end
            // sets 0x02, general sets 0x04 and important sets 0x10. Each bit is added at most
            // once, so the additions act like a bitwise OR. For example, error=1 and important=1
            // with the others 0 give 0x11, which is 17.
            if (xmlDeviceData.uiAlarmError == 1)
                uiBeepEventTypeInfoTemp += 1;//0x01
            else if (xmlDeviceData.uiAlarmError != 0)
                blnReadComp = false;

            if (xmlDeviceData.uiAlarmGeneral == 1)
                uiBeepEventTypeInfoTemp += 4;//0x04
            else if (xmlDeviceData.uiAlarmGeneral != 0)
                blnReadComp = false;

            if (xmlDeviceData.uiAlarmImportant == 1)
                uiBeepEventTypeInfoTemp += 0x10;//0x10
            else if (xmlDeviceData.uiAlarmImportant != 0)
                blnReadComp = false;

            // A flag other than 0 or 1 adds nothing to the mask and marks the read as incomplete,
            // but the remaining flags are still evaluated, so the mask still carries the valid
            // bits.
            if (xmlDeviceData.uiAlarmPreend == 1)
                uiBeepEventTypeInfoTemp += 2;//0x02
            else if (xmlDeviceData.uiAlarmPreend != 0)
                blnReadComp = false;

            // Unlike the enum fields, the mask is always written, so rejected flags do not
            // preserve earlier bits: they overwrite them with 0.
            ds5000AdvancedGeneralInfo.beepEventTypeSetting = uiBeepEventTypeInfoTemp;

            //beepEventTypeLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strAlarmGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strAlarmUser)))
                ds5000AdvancedGeneralInfo.beepEventTypeLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                ds5000AdvancedGeneralInfo.beepEventTypeLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;
        }
        /// <summary>
        /// Reads which item the DS5000 display shows in its upper and lower areas, each with its
        /// own lock flag.
        /// </summary>
        private bool ReadDS5000AdvancedDisplaySettingFromXMLData(CfgDvElmtAdmDisplay xmlDeviceData, ref AdvancedDisplaySetting advancedDisplayInfo)
        {
            // Lowered when either area code is unrecognised.
            bool blnReadComp = true;

            //upperAreaSetting
            if (xmlDeviceData.uiUpperArea == (uint)COMM_DEFINE.DEF_ELAPSED_TIME)
                advancedDisplayInfo.upperAreaSetting = (DisplayAreaSetting)DSS.DeviceOperation.DefineCommon.DEF_ELAPSED_TIME;
            else if (xmlDeviceData.uiUpperArea == (uint)COMM_DEFINE.DEF_REMAINING_TIME)
                advancedDisplayInfo.upperAreaSetting = (DisplayAreaSetting)DSS.DeviceOperation.DefineCommon.DEF_REMAINING_TIME;
            else if (xmlDeviceData.uiUpperArea == (uint)COMM_DEFINE.DEF_TITLE)
                advancedDisplayInfo.upperAreaSetting = (DisplayAreaSetting)DSS.DeviceOperation.DefineCommon.DEF_TITLE;
            else
                blnReadComp = false;

            //upperAreaLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strUpperAreaGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strUpperAreaUser)))
                advancedDisplayInfo.upperAreaLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                advancedDisplayInfo.upperAreaLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            //lowerAreaSetting
            if (xmlDeviceData.uiLowerArea == (uint)COMM_DEFINE.DEF_ELAPSED_TIME)
                advancedDisplayInfo.lowerAreaSetting = (DisplayAreaSetting)DSS.DeviceOperation.DefineCommon.DEF_ELAPSED_TIME;
            else if (xmlDeviceData.uiLowerArea == (uint)COMM_DEFINE.DEF_REMAINING_TIME)
                advancedDisplayInfo.lowerAreaSetting = (DisplayAreaSetting)DSS.DeviceOperation.DefineCommon.DEF_REMAINING_TIME;
            else if (xmlDeviceData.uiLowerArea == 3)
                advancedDisplayInfo.lowerAreaSetting = (DisplayAreaSetting)3;
            else if (xmlDeviceData.uiLowerArea == 4)
                advancedDisplayInfo.lowerAreaSetting = (DisplayAreaSetting)4;
            else if (xmlDeviceData.uiLowerArea == (uint)COMM_DEFINE.DEF_TITLE)
                advancedDisplayInfo.lowerAreaSetting = (DisplayAreaSetting)DSS.DeviceOperation.DefineCommon.DEF_TITLE;
            else
                blnReadComp = false;

            //lowerAreaLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strLowerAreaGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strLowerAreaUser)))
                advancedDisplayInfo.lowerAreaLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                advancedDisplayInfo.lowerAreaLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            // The upper area accepts elapsed time, remaining time or title. The lower area accepts
            // those three plus raw codes 3 and 4, which are stored unchanged as DisplayAreaSetting
            // values. Any other code returns false and leaves that area's setting as it was.
            return blnReadComp;
        }
        /// <summary>
        /// Reads the PIN authentication settings (whether PIN use is on, when authentication
        /// happens, the mistake count and whether UIN unlock is enabled) plus a single lock flag
        /// that covers all of them.
        /// </summary>
        private bool ReadDS5000SecuritySettingFromXMLData(CfgDvElmtAdmSecurity xmlDeviceData, ref SecuritySetting securityInfo)
        {
            // Lowered only by the three 0/1 coded fields.
            bool blnReadComp = true;

            //supportPINAuthentication
            if (xmlDeviceData.uiAuthenticationPINcode == 0)
                securityInfo.supportPINAuthentication = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_PINUSE_NOUSE;
            else if (xmlDeviceData.uiAuthenticationPINcode == 1)
                securityInfo.supportPINAuthentication = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_PINUSE_USED;
            else
                blnReadComp = false;

            //pinAuthenticationTiming
            if (xmlDeviceData.uiAuthenticationTiming == 0)
                securityInfo.pinAuthenticationTiming = (Timing)DSS.DeviceOperation.DefineCommon.DEF_AUTH_START;
            else if (xmlDeviceData.uiAuthenticationTiming == 1)
                securityInfo.pinAuthenticationTiming = (Timing)DSS.DeviceOperation.DefineCommon.DEF_AUTH_BACKSTART;
            else
                blnReadComp = false;

            //pinAuthenticationCount
            securityInfo.pinAuthenticationCount = (byte)xmlDeviceData.uiMistakeCount;

            //enableUINUnlock
            if (xmlDeviceData.uiUINUnlock == 0)
                securityInfo.enableUINUnlock = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_AUTH_UNLOCK_OFF;
            else if (xmlDeviceData.uiUINUnlock == 1)
                securityInfo.enableUINUnlock = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_AUTH_UNLOCK_ON;
            else
                blnReadComp = false;

            //authenticationLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strAuthenticationGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strAuthenticationUser)))
                securityInfo.authenticationLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                securityInfo.authenticationLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            // The mistake count takes no part in the result because it is copied as a byte without
            // a branch. Only the PIN-use, timing and UIN-unlock codes can make this return false.
            return blnReadComp;
        }
        /// <summary>
        /// Builds the author profile list from two sources: the workflow author data supplies the
        /// IDs and priorities, and the device author list element supplies the primary author,
        /// display prompt and lock strings. Fresh arrays sized to the author count are allocated,
        /// so any earlier lists in authorProfileInfo are replaced.
        /// </summary>
        private bool ReadDS5000AuthorProfileListFromXMLData(CfgDvElmtAdmAuthorList xmlDeviceData,
            CfgWfAuthor xmlAuthorData, ref AuthorProfileList authorProfileInfo)
        {
            // Lowered when author data is missing or the prompt code is unrecognised.
            bool blnReadComp = true;

            // The count comes from the workflow author list; a null author object or a null list
            // is treated as zero authors.
            if ((xmlAuthorData != null) && (xmlAuthorData.arrAuthorIDList != null))
                authorProfileInfo.numOfAuthorProfileList = (ushort)xmlAuthorData.arrAuthorIDList.Count;
            else
            {
                authorProfileInfo.numOfAuthorProfileList = 0;
                // With no author data the arrays below are created empty and the read is reported
                // as incomplete, but the prompt and lock settings are still filled in.
                blnReadComp = false;
            }

            // Both arrays have the same length, so index i in authorIDList and index i in
            // priorityLevelList describe the same author.
            authorProfileInfo.authorIDList = new string[authorProfileInfo.numOfAuthorProfileList];
            authorProfileInfo.priorityLevelList = new byte[authorProfileInfo.numOfAuthorProfileList];
            // 0xFFFF means no author matched the primary author. It stays at that value when the
            // list is empty or when no ID equals strAuthorListPrimaryAuthor.
            authorProfileInfo.activeAuthorProfileList = 0xFFFF;

            // The null check is repeated because the count branch above does not return early.
            if ((xmlAuthorData != null) && (xmlAuthorData.arrAuthorIDList != null))
            {
                for (int i = 0; i < xmlAuthorData.arrAuthorIDList.Count; i++)
                {
                    // Each entry is cast to CfgWfAuthorID, so the list must hold only that type.
                    CfgWfAuthorID AuthorData = (CfgWfAuthorID)xmlAuthorData.arrAuthorIDList[i];
                    // IDs are stored as read, with no trimming or validation.
                    authorProfileInfo.authorIDList[i] = AuthorData.strId;

                    // Priorities from 0 to 15 are kept as bytes; any larger value is replaced by 7
                    // (for example, 20 becomes 7). The replacement does not mark the read as
                    // incomplete.
                    if (AuthorData.uiPriority >= 0 && AuthorData.uiPriority <= 0xF)
                        authorProfileInfo.priorityLevelList[i] = (byte)AuthorData.uiPriority;
                    else
                        authorProfileInfo.priorityLevelList[i] = 7;


                    // String.CompareTo compares using the current culture, and a result of 0
                    // counts as a match. The loop keeps running after a match, so if several IDs
                    // equal the primary author, the last matching index wins.
                    if (xmlDeviceData.strAuthorListPrimaryAuthor.CompareTo(AuthorData.strId) == 0)
                    {
                        authorProfileInfo.activeAuthorProfileList = (ushort)i;
                    }
                }
            }

            //authorProfileLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strAuthorListSetupGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strAuthorListSetupUser)))
                authorProfileInfo.authorProfileLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                authorProfileInfo.authorProfileLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            //promptSetting
            if (xmlDeviceData.uiAuthorListDisplay == 0)
                authorProfileInfo.promptSetting = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_LIST_NODISPLAY;
            else if (xmlDeviceData.uiAuthorListDisplay == 1)
                authorProfileInfo.promptSetting = (OnOffSetting)DSS.DeviceOperation.DefineCommon.DEF_LIST_DISPLAY;
            else
                blnReadComp = false;

            //promptLockSetting
            if ((!string.IsNullOrEmpty(xmlDeviceData.strAuthorListDisplayGroup)) || (!string.IsNullOrEmpty(xmlDeviceData.strAuthorListDisplayUser)))
                authorProfileInfo.promptLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_ON;
            else
                authorProfileInfo.promptLockSetting = (LockSetting)DSS.DeviceOperation.DefineCommon.UNLOCK_OFF;

            // False if there was no author data or the prompt code was not 0 or 1. Replaced
            // priorities and a primary author that matches no ID do not count as failures.
            return blnReadComp;
        }
        #endregion
    }
}
