/*
 * Translates one recorder's stored configuration records into the settings that the option dialog
 * edits: the basic display, the advanced general settings, the advanced display and the author
 * profile list. Each reader maps numeric codes to enum values through explicit if/else chains, so
 * stored numbers and enum members need not line up one to one. An unrecognised code clears the
 * reader's completeness flag and leaves the target value as it was, and reading then goes on to
 * the next field. Beside each value, a lock state is derived from whether a group or user name is
 * present. Three readers write into fields of this class, and the general reader writes into a
 * structure that the caller passes by ref.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Design;

using WordController;

using DSS.DeviceOperation;

using OptionManagement;


namespace DSS.GUIControlLib.OptionDialog
{
    public partial class DeviceInformationManager
    {
        /// <summary>
        /// Copies the recorder's basic display settings from the stored data into
        /// ds7000BasicDisplayWndInfo. blnReadComp becomes false if any value falls outside its
        /// known codes. In that case the field keeps its previous value instead of falling back to
        /// a default, and the remaining settings are still read.
        /// </summary>
        private void ReadDS7000BasicDisplaySettingFromXMLData(CfgDvElmtCmnDisplayForDS7000 xmlDeviceData, out bool blnReadComp)
        {
            // The value starts as true, and each check below can only clear it. One bad field
            // therefore marks the whole read incomplete without stopping the other fields.
            blnReadComp = true;

            //Lighting time
            if (xmlDeviceData.uiLightingTime == 0)
            {
                // Code 0 selects the always-lit option. Codes 1 to 5 select 30 seconds, 1, 3, 5
                // and 10 minutes, in that order.
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting = LightingTimeSetting.EnableFixAlwaysLighted;
            }
            else if (xmlDeviceData.uiLightingTime == 1)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting = LightingTimeSetting.LightingTimeSetting30Seconds;
            }
            else if (xmlDeviceData.uiLightingTime == 2)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting = LightingTimeSetting.LightingTimeSetting1Min;
            }
            else if (xmlDeviceData.uiLightingTime == 3)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting = LightingTimeSetting.LightingTimeSetting3Minutes;
            }
            else if (xmlDeviceData.uiLightingTime == 4)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting = LightingTimeSetting.LightingTimeSetting5Minutes;
            }
            else if (xmlDeviceData.uiLightingTime == 5)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting = LightingTimeSetting.LightingTimeSetting10Minutes;
            }
            else
            {
                // Any code other than 0 to 5 lands here. The previous lightingTimeSetting stays,
                // so the dialog shows whatever the field held before this call.
                blnReadComp = false;
            }

            // A setting counts as locked when either a group name or a user name is recorded
            // against it. Null and empty strings both mean there is no lock.
            if (!String.IsNullOrEmpty(xmlDeviceData.strLightingTimeGroup) || !String.IsNullOrEmpty(xmlDeviceData.strLightingTimeUser))
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.lightingTimeLockSetting = LockSetting.Lock;
            }
            else
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.lightingTimeLockSetting = LockSetting.Unlock;
            }

            //Dim settings
            if (xmlDeviceData.uiDimLightTime == 0)
            {
                // The dim time table stops at code 4, with no 10 minute step. For example, code 5
                // is valid for lighting time but marks this read incomplete.
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting = DimLightTimeSetting.Disable;
            }
            else if (xmlDeviceData.uiDimLightTime == 1)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting = DimLightTimeSetting.DisplayTransitionTime30Seconds;
            }
            else if (xmlDeviceData.uiDimLightTime == 2)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting = DimLightTimeSetting.DisplayTransitionTime1Min;
            }
            else if (xmlDeviceData.uiDimLightTime == 3)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting = DimLightTimeSetting.DisplayTransitionTime3Minutes;
            }
            else if (xmlDeviceData.uiDimLightTime == 4)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting = DimLightTimeSetting.DisplayTransitionTime5Minutes;
            }
            else
            {
                // An invalid dim code leaves dimLightTimeSetting unchanged, but the lock state
                // just below is still recomputed.
                blnReadComp = false;
            }

            // A user name alone is enough to lock. A group name alone also locks. Only when both
            // are null or empty does the setting unlock.
            if (!String.IsNullOrEmpty(xmlDeviceData.strDimLightTimeGroup) || !String.IsNullOrEmpty(xmlDeviceData.strDimLightTimeUser))
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeLockSetting = LockSetting.Lock;
            }
            else
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeLockSetting = LockSetting.Unlock;
            }

            //Brightness
            if (xmlDeviceData.uiBrightness == 1)
            {
                // Brightness is stored starting at 1 and kept starting at 0. Stored 1, 2 and 3
                // become 0, 1 and 2, so a stored 0 is not accepted.
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.brightnessSetting = 0;
            }
            else if (xmlDeviceData.uiBrightness == 2)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.brightnessSetting = 1;
            }
            else if (xmlDeviceData.uiBrightness == 3)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.brightnessSetting = 2;
            }
            else
            {
                // Stored 0, 4 or any higher value ends here, and brightnessSetting keeps its
                // earlier number.
                blnReadComp = false;
            }

            if (!String.IsNullOrEmpty(xmlDeviceData.strBrightnessGroup) || !String.IsNullOrEmpty(xmlDeviceData.strBrightnessUser))
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.brightnessLockSetting = LockSetting.Lock;
            }
            else
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.brightnessLockSetting = LockSetting.Unlock;
            }

            //LED mode
            if (xmlDeviceData.uiLEDMode == 0)
            {
                // The LED mode maps each value explicitly, with 0 to off and 1 to on. No cast from
                // the stored number is used.
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.ledModeSetting = OnOffSetting.OffSetting;
            }
            else if (xmlDeviceData.uiLEDMode == 1)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.ledModeSetting = OnOffSetting.OnSetting;
            }
            else
            {
                blnReadComp = false;
            }

            if (!String.IsNullOrEmpty(xmlDeviceData.strLEDModeGroup) || !String.IsNullOrEmpty(xmlDeviceData.strLEDModeUser))
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.ledModeLockSetting = LockSetting.Lock;
            }
            else
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.ledModeLockSetting = LockSetting.Unlock;
            }

            //Format
            if (xmlDeviceData.uiFormat == 2)
            {
                // The checks run from 2 down to 0, but the mapping is fixed: 0 is year first, 1 is
                // month first and 2 is day first.
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = DateFormat.DDMMYYYY;
            }
            else if (xmlDeviceData.uiFormat == 1)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = DateFormat.MMDDYYYY;
            }
            else if (xmlDeviceData.uiFormat == 0)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = DateFormat.YYYYMMDD;
            }
            else
            {
                blnReadComp = false;
            }

            // The use-PC-time flag shares the date format's lock below, because it has no lock
            // entry of its own.
            if (xmlDeviceData.uiUsePCSetting == 0)
            {
                // This flag lives on ds7000BasicDisplayWndInfo itself rather than on
                // basicDisplayInfo, so code that copies basicDisplayInfo alone does not carry it.
                this.ds7000BasicDisplayWndInfo.usePCTimeSetting = false;
            }
            else if (xmlDeviceData.uiUsePCSetting == 1)
            {
                this.ds7000BasicDisplayWndInfo.usePCTimeSetting = true;
            }
            else
            {
                blnReadComp = false;
            }

            // This lock is computed after both the date format and the use-PC-time flag, and it is
            // stored once, in dateFormatLockSetting.
            if (!String.IsNullOrEmpty(xmlDeviceData.strDateFormatGroup) || !String.IsNullOrEmpty(xmlDeviceData.strDateFormatUser))
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.dateFormatLockSetting = LockSetting.Lock;
            }
            else
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.dateFormatLockSetting = LockSetting.Unlock;
            }

            //Clock format
            if (xmlDeviceData.uiClockFormat == 0)
            {
                // 0 selects the 12-hour clock and 1 selects the 24-hour clock. Any other value
                // keeps timeFormatSetting.
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.timeFormatSetting = TimeFormat.ClockHour12;
            }
            else if (xmlDeviceData.uiClockFormat == 1)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.timeFormatSetting = TimeFormat.ClockHour24;
            }
            else
            {
                blnReadComp = false;
            }
            if (!String.IsNullOrEmpty(xmlDeviceData.strClockFormatGroup) || !String.IsNullOrEmpty(xmlDeviceData.strClockFormatUser))
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.timeFormatLockSetting = LockSetting.Lock;
            }
            else
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.timeFormatLockSetting = LockSetting.Unlock;
            }

            //Language
            if (xmlDeviceData.uiLanguage == 1)
            {
                // Language codes have gaps. 0 is Japanese, 1 to 3 are English, German and French,
                // 5 is Taiwanese, 6 is Chinese, and 7 to 11 follow. Code 4 has no branch.
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.LanguageEn;
            }
            else if (xmlDeviceData.uiLanguage == 2)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.LanguageDe;
            }
            else if (xmlDeviceData.uiLanguage == 3)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.LanguageFr;
            }
            else if (xmlDeviceData.uiLanguage == 0)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.LanguageJapanese;
            }
            else if (xmlDeviceData.uiLanguage == 6)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.LanguageChinese;
            }
            else if (xmlDeviceData.uiLanguage == 5)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.LanguageTaiwanese;
            }
            else if (xmlDeviceData.uiLanguage == 7)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.LanguageIt;
            }
            else if (xmlDeviceData.uiLanguage == 8)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.LanguageEs;
            }
            else if (xmlDeviceData.uiLanguage == 9)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.LanguagePtRBrazil;
            }
            else if (xmlDeviceData.uiLanguage == 10)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.LanguageTh;
            }
            else if (xmlDeviceData.uiLanguage == 11)
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.language = LanguageSetting.LanguageKorean;
            }
            else
            {
                // Code 4 and any code above 11 reach this branch, so the language shown stays
                // whatever it was before the read.
                blnReadComp = false;
            }

            // The language lock is evaluated even when the language code was rejected, so a bad
            // code can still come with a locked state.
            if (!String.IsNullOrEmpty(xmlDeviceData.strLanguageGroup) || !String.IsNullOrEmpty(xmlDeviceData.strLanguageUser))
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.languageLockSetting = LockSetting.Lock;
            }
            else
            {
                this.ds7000BasicDisplayWndInfo.basicDisplayInfo.languageLockSetting = LockSetting.Unlock;
            }
        }

        /// <summary>
        /// Unlike its siblings, this method writes into the caller's AdvancedGeneralSetting and
        /// returns the completeness flag instead of using an out parameter. Fields whose stored
        /// value is invalid keep whatever the caller passed in.
        /// </summary>
        private bool ReadDS7000AdvancedGeneralSettingFromXMLData(CfgDvElmtAdmGeneral xmlDeviceData, ref AdvancedGeneralSetting advancedGeneralInfo)
        {
            // Every field below is processed before the single return at the end, so one bad value
            // never hides the state of later fields.
            bool blnReadComp = true;

            //Permission
            if (xmlDeviceData.uiPermissionFileDelete == 0)
            {
                // Each of the three permission flags uses 0 for disallowed and 1 for allowed, and
                // they are checked independently of one another.
                advancedGeneralInfo.fileDeletePermissionSetting = EditFlag.EditDisallowed;
            }
            else if (xmlDeviceData.uiPermissionFileDelete == 1)
            {
                advancedGeneralInfo.fileDeletePermissionSetting = EditFlag.EditAllowed;
            }
            else
            {
                // An invalid file-delete flag keeps the value the caller passed in through
                // advancedGeneralInfo.
                blnReadComp = false;
            }

            // The menu setting permission follows the same 0 and 1 mapping, and a failure here
            // does not affect the file-delete result above.
            if (xmlDeviceData.uiPermissionMenuSetting == 0)
            {
                advancedGeneralInfo.menuSetPermissionSetting = EditFlag.EditDisallowed;
            }
            else if (xmlDeviceData.uiPermissionMenuSetting == 1)
            {
                advancedGeneralInfo.menuSetPermissionSetting = EditFlag.EditAllowed;
            }
            else
            {
                blnReadComp = false;
            }

            // The same mapping applies to the rewind button permission.
            if (xmlDeviceData.uiPermissionRewButton == 0)
            {
                advancedGeneralInfo.rewSetPermissionSetting = EditFlag.EditDisallowed;
            }
            else if (xmlDeviceData.uiPermissionRewButton == 1)
            {
                advancedGeneralInfo.rewSetPermissionSetting = EditFlag.EditAllowed;
            }
            else
            {
                blnReadComp = false;
            }

            // One lock covers all three permission flags. Locking cannot be set per flag here.
            if (!String.IsNullOrEmpty(xmlDeviceData.strPermissionGroup) || !String.IsNullOrEmpty(xmlDeviceData.strPermissionUser))
            {
                advancedGeneralInfo.permissionLockSetting = LockSetting.Lock;
            }
            else
            {
                advancedGeneralInfo.permissionLockSetting = LockSetting.Unlock;
            }

            //Message on SplashDialog
            if (xmlDeviceData.uiSplashMessageValue == 0)
            {
                // 0 means no splash message and 1 means a custom message. Other values keep the
                // caller's splashMessageSetting.
                advancedGeneralInfo.splashMessageSetting = SplashMessage.SplashMsgNone;
            }
            else if (xmlDeviceData.uiSplashMessageValue == 1)
            {
                advancedGeneralInfo.splashMessageSetting = SplashMessage.SplashMsgCustom;
            }
            else
            {
                blnReadComp = false;
            }
            // The custom text is copied whatever the message mode is, so a "none" setting can
            // still carry text, and the text may be null.
            advancedGeneralInfo.splashMessageStr = xmlDeviceData.strSplashMessageCustom;

            // The splash lock depends only on the group and user names, not on whether any custom
            // text is present.
            if (!String.IsNullOrEmpty(xmlDeviceData.strSplashMessageGroup) || !String.IsNullOrEmpty(xmlDeviceData.strSplashMessageUser))
            {
                advancedGeneralInfo.splashMessageLockSetting = LockSetting.Lock;
            }
            else
            {
                advancedGeneralInfo.splashMessageLockSetting = LockSetting.Unlock;
            }

            //SwitchGuide
            if (xmlDeviceData.uiSlideSwitchGuide == 0)
            {
                // The switch guide maps 0 to off and 1 to on, in the same way as the LED mode.
                advancedGeneralInfo.slideSwitchGuideSetting = OnOffSetting.OffSetting;
            }
            else if (xmlDeviceData.uiSlideSwitchGuide == 1)
            {
                advancedGeneralInfo.slideSwitchGuideSetting = OnOffSetting.OnSetting;
            }
            else
            {
                blnReadComp = false;
            }

            // The switch guide has its own lock, separate from the permission lock.
            if (!String.IsNullOrEmpty(xmlDeviceData.strSlideSwitchGuideGroup) || !String.IsNullOrEmpty(xmlDeviceData.strSlideSwitchGuideUser))
            {
                advancedGeneralInfo.slideSwitchGuideLockSetting = LockSetting.Lock;
            }
            else
            {
                advancedGeneralInfo.slideSwitchGuideLockSetting = LockSetting.Unlock;
            }

            //AlarmSound
            ushort beepEventTypeSetting = 0;
            // Each alarm flag adds one bit: error 0x0001, pre-end 0x0002, general 0x0004,
            // important 0x0010 and recording 0x0020. Bit 0x0008 is never set here. Example: error
            // 1 and recording 1, with the rest 0, give 0x0021.
            if (xmlDeviceData.uiAlarmError == 1)
            {
                beepEventTypeSetting |= 0x0001;
            }
            else if (xmlDeviceData.uiAlarmError != 0)
            {
                // Unlike the enum fields, an invalid alarm flag does not keep an earlier value.
                // Its bit stays clear in a mask that starts at 0, so that alarm ends up turned
                // off.
                blnReadComp = false;
            }

            // The general alarm maps to 0x0004. The bits are combined with OR, so the order of
            // these checks does not change the result.
            if (xmlDeviceData.uiAlarmGeneral == 1)
            {
                beepEventTypeSetting |= 0x0004;
            }
            else if (xmlDeviceData.uiAlarmGeneral != 0)
            {
                blnReadComp = false;
            }

            // The important alarm takes 0x0010, which skips 0x0008.
            if (xmlDeviceData.uiAlarmImportant == 1)
            {
                beepEventTypeSetting |= 0x0010;
            }
            else if (xmlDeviceData.uiAlarmImportant != 0)
            {
                blnReadComp = false;
            }

            // The pre-end alarm is read fourth but takes 0x0002, so the bit order does not follow
            // the order of the checks.
            if (xmlDeviceData.uiAlarmPreend == 1)
            {
                beepEventTypeSetting |= 0x0002;
            }
            else if (xmlDeviceData.uiAlarmPreend != 0)
            {
                blnReadComp = false;
            }

            // The recording alarm takes 0x0020, the highest bit this method sets. The largest
            // possible mask is therefore 0x0037.
            if (xmlDeviceData.uiAlarmRecording == 1)
            {
                beepEventTypeSetting |= 0x0020;
            }
            else if (xmlDeviceData.uiAlarmRecording != 0)
            {
                blnReadComp = false;
            }

            // The mask is always assigned, even when it is zero, which replaces any earlier alarm
            // setting.
            advancedGeneralInfo.beepEventTypeSetting = beepEventTypeSetting;

            // A single lock covers the whole alarm mask. All five alarms lock or unlock together.
            if (!String.IsNullOrEmpty(xmlDeviceData.strAlarmGroup) || !String.IsNullOrEmpty(xmlDeviceData.strAlarmUser))
            {
                advancedGeneralInfo.beepEventTypeLockSetting = LockSetting.Lock;
            }
            else
            {
                advancedGeneralInfo.beepEventTypeLockSetting = LockSetting.Unlock;
            }

            // The result is true only if every permission, splash, switch guide and alarm value
            // was 0 or 1. Lock names never affect it.
            return blnReadComp;
        }

        /// <summary>
        /// Reads the assignment for each of the three screen areas into ds7000AdvancedDisplayInfo.
        /// All three areas use the same code table, so any change to that table must be made in all
        /// three blocks.
        /// </summary>
        private void ReadDS7000AdvancedDisplaySettingFromXMLData(CfgDvElmtAdmDisplay xmlDeviceData, out bool blnReadComp)
        {
            // Starts true. Only an unrecognised area code clears it, and the lock names never do.
            blnReadComp = true;

            //UpperArea
            if (xmlDeviceData.uiUpperArea == 0xFF)
            {
                // 0xFF selects the mixed setting. Apart from it, only 1, 2 and 5 to 14 are
                // accepted, so 0, 3, 4 and 15 to 254 are rejected.
                this.ds7000AdvancedDisplayInfo.upperAreaSetting = DisplayAreaSetting.AreaMixedSetting;
            }
            else if (xmlDeviceData.uiUpperArea == 1)
            {
                // Codes 1 and 2 are followed by a gap. Codes 3 and 4 have no branch in any of the
                // three areas.
                this.ds7000AdvancedDisplayInfo.upperAreaSetting = DisplayAreaSetting.AreaAuthorImageIdSetting;
            }
            else if (xmlDeviceData.uiUpperArea == 2)
            {
                this.ds7000AdvancedDisplayInfo.upperAreaSetting = DisplayAreaSetting.AreaRecorderInfoSetting;
            }
            else if (xmlDeviceData.uiUpperArea == 5)
            {
                this.ds7000AdvancedDisplayInfo.upperAreaSetting = DisplayAreaSetting.AreaWorkflowStatusSetting;
            }
            else if (xmlDeviceData.uiUpperArea == 6)
            {
                this.ds7000AdvancedDisplayInfo.upperAreaSetting = DisplayAreaSetting.AreaModeIconReviewingSetting;
            }
            else if (xmlDeviceData.uiUpperArea == 7)
            {
                this.ds7000AdvancedDisplayInfo.upperAreaSetting = DisplayAreaSetting.AreaModeIconRecordingSetting;
            }
            else if (xmlDeviceData.uiUpperArea == 8)
            {
                this.ds7000AdvancedDisplayInfo.upperAreaSetting = DisplayAreaSetting.AreaDateTimeSetting;
            }
            else if (xmlDeviceData.uiUpperArea == 9)
            {
                this.ds7000AdvancedDisplayInfo.upperAreaSetting = DisplayAreaSetting.AreaIconWorkflowModeSetting;
            }
            else if (xmlDeviceData.uiUpperArea == 10)
            {
                this.ds7000AdvancedDisplayInfo.upperAreaSetting = DisplayAreaSetting.AreaBatteryStatusSetting;
            }
            else if (xmlDeviceData.uiUpperArea == 11)
            {
                this.ds7000AdvancedDisplayInfo.upperAreaSetting = DisplayAreaSetting.AreaTempIcon;
            }
            else if (xmlDeviceData.uiUpperArea == 12)
            {
                this.ds7000AdvancedDisplayInfo.upperAreaSetting = DisplayAreaSetting.AreaMemoryRemainingIconSetting;
            }
            else if (xmlDeviceData.uiUpperArea == 13)
            {
                this.ds7000AdvancedDisplayInfo.upperAreaSetting = DisplayAreaSetting.AreaRecognitionResultInformationSetting;
            }
            else if (xmlDeviceData.uiUpperArea == 14)
            {
                this.ds7000AdvancedDisplayInfo.upperAreaSetting = DisplayAreaSetting.AreaAudioErrorStatusIconSetting;
            }
            else
            {
                // An invalid upper code keeps upperAreaSetting, and the middle and lower areas are
                // still read.
                blnReadComp = false;
            }

            // Each area has its own group and user names, so the three areas can be locked
            // separately.
            if (!String.IsNullOrEmpty(xmlDeviceData.strUpperAreaGroup) || !String.IsNullOrEmpty(xmlDeviceData.strUpperAreaUser))
            {
                this.ds7000AdvancedDisplayInfo.upperAreaLockSetting = LockSetting.Lock;
            }
            else
            {
                this.ds7000AdvancedDisplayInfo.upperAreaLockSetting = LockSetting.Unlock;
            }

            //MiddleArea
            if (xmlDeviceData.uiMiddleArea == 0xFF)
            {
                // The middle area repeats the upper table exactly. The same code can therefore be
                // assigned to more than one area, and nothing here checks for duplicates across
                // areas.
                this.ds7000AdvancedDisplayInfo.middleAreaSetting = DisplayAreaSetting.AreaMixedSetting;
            }
            else if (xmlDeviceData.uiMiddleArea == 1)
            {
                this.ds7000AdvancedDisplayInfo.middleAreaSetting = DisplayAreaSetting.AreaAuthorImageIdSetting;
            }
            else if (xmlDeviceData.uiMiddleArea == 2)
            {
                this.ds7000AdvancedDisplayInfo.middleAreaSetting = DisplayAreaSetting.AreaRecorderInfoSetting;
            }
            else if (xmlDeviceData.uiMiddleArea == 5)
            {
                this.ds7000AdvancedDisplayInfo.middleAreaSetting = DisplayAreaSetting.AreaWorkflowStatusSetting;
            }
            else if (xmlDeviceData.uiMiddleArea == 6)
            {
                this.ds7000AdvancedDisplayInfo.middleAreaSetting = DisplayAreaSetting.AreaModeIconReviewingSetting;
            }
            else if (xmlDeviceData.uiMiddleArea == 7)
            {
                this.ds7000AdvancedDisplayInfo.middleAreaSetting = DisplayAreaSetting.AreaModeIconRecordingSetting;
            }
            else if (xmlDeviceData.uiMiddleArea == 8)
            {
                this.ds7000AdvancedDisplayInfo.middleAreaSetting = DisplayAreaSetting.AreaDateTimeSetting;
            }
            else if (xmlDeviceData.uiMiddleArea == 9)
            {
                this.ds7000AdvancedDisplayInfo.middleAreaSetting = DisplayAreaSetting.AreaIconWorkflowModeSetting;
            }
            else if (xmlDeviceData.uiMiddleArea == 10)
            {
                this.ds7000AdvancedDisplayInfo.middleAreaSetting = DisplayAreaSetting.AreaBatteryStatusSetting;
            }
            else if (xmlDeviceData.uiMiddleArea == 11)
            {
                this.ds7000AdvancedDisplayInfo.middleAreaSetting = DisplayAreaSetting.AreaTempIcon;
            }
            else if (xmlDeviceData.uiMiddleArea == 12)
            {
                this.ds7000AdvancedDisplayInfo.middleAreaSetting = DisplayAreaSetting.AreaMemoryRemainingIconSetting;
            }
            else if (xmlDeviceData.uiMiddleArea == 13)
            {
                this.ds7000AdvancedDisplayInfo.middleAreaSetting = DisplayAreaSetting.AreaRecognitionResultInformationSetting;
            }
            else if (xmlDeviceData.uiMiddleArea == 14)
            {
                this.ds7000AdvancedDisplayInfo.middleAreaSetting = DisplayAreaSetting.AreaAudioErrorStatusIconSetting;
            }
            else
            {
                // An invalid middle code keeps middleAreaSetting but does not undo an upper area
                // that was already read successfully.
                blnReadComp = false;
            }

            // The middle area lock is derived only from its own group and user names.
            if (!String.IsNullOrEmpty(xmlDeviceData.strMiddleAreaGroup) || !String.IsNullOrEmpty(xmlDeviceData.strMiddleAreaUser))
            {
                this.ds7000AdvancedDisplayInfo.middleAreaLockSetting = LockSetting.Lock;
            }
            else
            {
                this.ds7000AdvancedDisplayInfo.middleAreaLockSetting = LockSetting.Unlock;
            }

            //LowerArea
            if (xmlDeviceData.uiLowerArea == 0xFF)
            {
                // The lower area uses the same table again, with 0xFF for mixed and 1, 2 and 5 to
                // 14 for single items.
                this.ds7000AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.AreaMixedSetting;
            }
            else if (xmlDeviceData.uiLowerArea == 1)
            {
                this.ds7000AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.AreaAuthorImageIdSetting;
            }
            else if (xmlDeviceData.uiLowerArea == 2)
            {
                this.ds7000AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.AreaRecorderInfoSetting;
            }
            else if (xmlDeviceData.uiLowerArea == 5)
            {
                this.ds7000AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.AreaWorkflowStatusSetting;
            }
            else if (xmlDeviceData.uiLowerArea == 6)
            {
                this.ds7000AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.AreaModeIconReviewingSetting;
            }
            else if (xmlDeviceData.uiLowerArea == 7)
            {
                this.ds7000AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.AreaModeIconRecordingSetting;
            }
            else if (xmlDeviceData.uiLowerArea == 8)
            {
                this.ds7000AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.AreaDateTimeSetting;
            }
            else if (xmlDeviceData.uiLowerArea == 9)
            {
                this.ds7000AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.AreaIconWorkflowModeSetting;
            }
            else if (xmlDeviceData.uiLowerArea == 10)
            {
                this.ds7000AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.AreaBatteryStatusSetting;
            }
            else if (xmlDeviceData.uiLowerArea == 11)
            {
                this.ds7000AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.AreaTempIcon;
            }
            else if (xmlDeviceData.uiLowerArea == 12)
            {
                this.ds7000AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.AreaMemoryRemainingIconSetting;
            }
            else if (xmlDeviceData.uiLowerArea == 13)
            {
                this.ds7000AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.AreaRecognitionResultInformationSetting;
            }
            else if (xmlDeviceData.uiLowerArea == 14)
            {
                this.ds7000AdvancedDisplayInfo.lowerAreaSetting = DisplayAreaSetting.AreaAudioErrorStatusIconSetting;
            }
            else
            {
                // An invalid lower code keeps lowerAreaSetting. blnReadComp reports that at least
                // one of the three areas was rejected, not which one.
                blnReadComp = false;
            }

            // The lower area lock is computed last. All three lock states are set on every call,
            // whatever the area codes were.
            if (!String.IsNullOrEmpty(xmlDeviceData.strLowerAreaGroup) || !String.IsNullOrEmpty(xmlDeviceData.strLowerAreaUser))
            {
                this.ds7000AdvancedDisplayInfo.lowerAreaLockSetting = LockSetting.Lock;
            }
            else
            {
                this.ds7000AdvancedDisplayInfo.lowerAreaLockSetting = LockSetting.Unlock;
            }
        }

        /// <summary>
        /// Fills the author profile settings from the stored list. The author IDs come from
        /// xmlAuthorData, while the active author and the prompt come from xmlDeviceData. On
        /// return, authorIDList and priorityLevelList always hold numOfAuthorProfileList entries as
        /// counted from the stored list, even when a later step changes the count.
        /// </summary>
        private void ReadDS7000AuthorProfileListFromXMLData(CfgDvElmtAdmAuthorList xmlDeviceData, CfgWfAuthor xmlAuthorData, out bool blnReadComp)
        {
            // Starts true. A missing list, an out-of-range priority or an out-of-range display
            // value can clear it.
            blnReadComp = true;

            // A null record or a null list counts as no authors and marks the read incomplete. An
            // empty non-null list also gives a count of 0 but keeps blnReadComp true.
            if (xmlAuthorData != null && xmlAuthorData.arrAuthorIDList != null)
            {
                // The count is truncated to ushort. A list of 65536 entries would give 0 here,
                // while the loop below still walks the full list and would write past the arrays.
                this.ds7000AuthorProfileInfo.numOfAuthorProfileList = (ushort)(xmlAuthorData.arrAuthorIDList.Count);
            }
            else
            {
                // A missing author section leaves empty arrays instead of null, so callers can
                // index by the count without a null check.
                this.ds7000AuthorProfileInfo.numOfAuthorProfileList = 0;
                // Marking the read incomplete here does not stop the method, so the lock and
                // prompt settings below are still read from xmlDeviceData.
                blnReadComp = false;
            }

            // The arrays are sized from the count before the loop fills them. Entry i in both
            // arrays belongs to the same author.
            this.ds7000AuthorProfileInfo.authorIDList = new string[this.ds7000AuthorProfileInfo.numOfAuthorProfileList];
            // Both arrays are allocated anew on every call, so entries from an earlier read are
            // replaced, not merged.
            this.ds7000AuthorProfileInfo.priorityLevelList = new byte[this.ds7000AuthorProfileInfo.numOfAuthorProfileList];

            // 0xFFFF means no author is active. It stays at that value when no author ID matches
            // strAuthorListPrimaryAuthor, or when the list is missing.
            this.ds7000AuthorProfileInfo.activeAuthorProfileList = 0xFFFF;
            // The same null test is repeated, so the loop runs only when the arrays were sized
            // from a real list.
            if (xmlAuthorData != null && xmlAuthorData.arrAuthorIDList != null)
            {
                // Index i addresses the source list and both arrays at once, which keeps each ID
                // next to its priority.
                for (int i = 0; i < xmlAuthorData.arrAuthorIDList.Count; i++)
                {
                    // The list holds untyped elements. Any entry that is not a CfgWfAuthorID
                    // throws InvalidCastException here.
                    CfgWfAuthorID authorID= ((CfgWfAuthorID)xmlAuthorData.arrAuthorIDList[i]); 
                    // The ID is stored as it comes, with no check for null, empty or repeated
                    // values.
                    this.ds7000AuthorProfileInfo.authorIDList[i] = authorID.strId;
                    // uiPriority is unsigned, so the ">= 0" test always holds. The valid range is
                    // 0 to 15. Any other value is stored as 7 and marks the read as incomplete,
                    // for example 20 becomes 7.
                    if (authorID.uiPriority >= 0 && authorID.uiPriority <= 15)
                    {
                        // A priority inside the range is narrowed to a byte unchanged. For
                        // example, 3 is stored as 3.
                        this.ds7000AuthorProfileInfo.priorityLevelList[i] = ((byte)(authorID.uiPriority));
                    }
                    else
                    {
                        // The fallback of 7 replaces only this entry, and later authors are still
                        // read with their own priorities.
                        this.ds7000AuthorProfileInfo.priorityLevelList[i] = 7;
                        blnReadComp = false;
                    }

                    // This is an ordinal-insensitive, culture-aware string comparison. If the same
                    // ID appears more than once, the last match wins. A null
                    // strAuthorListPrimaryAuthor throws here, but only when at least one author
                    // exists.
                    if (xmlDeviceData.strAuthorListPrimaryAuthor.CompareTo(authorID.strId) == 0)
                    {
                        // CompareTo returns 0 for strings that the current culture ranks as equal.
                        // The matching position i becomes the active index; for example, a match
                        // at the third author stores 2.
                        this.ds7000AuthorProfileInfo.activeAuthorProfileList = (ushort)i;
                    }
                }
            }

            // The setup lock for the author list is derived from its own group and user names,
            // separately from the prompt lock further down.
            if (!String.IsNullOrEmpty(xmlDeviceData.strAuthorListSetupGroup) || !String.IsNullOrEmpty(xmlDeviceData.strAuthorListSetupUser))
            {
                this.ds7000AuthorProfileInfo.authorProfileLockSetting = LockSetting.Lock;
            }
            else
            {
                this.ds7000AuthorProfileInfo.authorProfileLockSetting = LockSetting.Unlock;
            }

            // Only 0 and 1 are cast. This relies on OnOffSetting having OffSetting = 0 and
            // OnSetting = 1, which matches the explicit mapping used for the LED mode and the
            // switch guide.
            if (xmlDeviceData.uiAuthorListDisplay >= 0 && xmlDeviceData.uiAuthorListDisplay <= 1)
            {
                // The prompt value is accepted only when it is 0 or 1. Any other value leaves
                // promptSetting as it was.
                this.ds7000AuthorProfileInfo.promptSetting = (OnOffSetting)xmlDeviceData.uiAuthorListDisplay;
            }
            else
            {
                // An out-of-range display value resets the stored count to zero, but it leaves the
                // already filled authorIDList and priorityLevelList unchanged. Readers that trust
                // the count will see an empty list, and readers that use the array length will see
                // every author.
                this.ds7000AuthorProfileInfo.numOfAuthorProfileList = 0;
                // The active author index is not reset here, so it can point at an entry beyond
                // the reported count of 0.
                blnReadComp = false;
            }

            // The prompt lock is evaluated even when the prompt value was rejected, and it is
            // independent of the list setup lock.
            if (!String.IsNullOrEmpty(xmlDeviceData.strAuthorListDisplayGroup) || !String.IsNullOrEmpty(xmlDeviceData.strAuthorListDisplayUser))
            {
                this.ds7000AuthorProfileInfo.promptLockSetting = LockSetting.Lock;
            }
            else
            {
                this.ds7000AuthorProfileInfo.promptLockSetting = LockSetting.Unlock;
            }
        }
    }
}
