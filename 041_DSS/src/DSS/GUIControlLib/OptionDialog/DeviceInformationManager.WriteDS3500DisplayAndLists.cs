/*
 * Copies the DS-3500 settings held in this manager's ds3500* fields into configuration objects
 * that the caller passes by ref. Each method reads one settings block and writes enum-coded uint
 * values to the matching fields of its target. Every setting has a lock flag: when locked, the
 * setting's User field receives targetDeviceName; otherwise its Group and User fields are both
 * cleared to "". The two list methods also build ArrayLists of author or worktype entries and
 * assign them to a second ref object. No method here calls another, and none reads anything
 * another writes, so they can run in any order.
 */
using DSS.DeviceOperation;
using OptionManagement;
using System;
using System.Collections;
using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class DeviceInformationManager
    {
		/// <summary>
		/// Fills the recording block: recording format, microphone sensitivity and VCVA mode, each
		/// followed by its own lock owner. Values go through the ref parameter, so the caller's
		/// object receives them.
		/// </summary>
		private void WriteDS3500BasicRecordingSettingToXMLData(string targetDeviceName,ref CfgDvElmtCmnRecording xmlDeviceData)
		{

			// DS-3500, DS-8000
			// Recording Format
			if (ds3500BasicRecordingInfo.recordingFormatSetting == RecMode.Recmode_DSS_PRO)
			{
				// The five RecMode values map one-to-one onto RecordingFormat members. No else
				// branch exists, so any other RecMode leaves uiRecordingFormat at whatever the
				// caller passed in.
				xmlDeviceData.uiRecordingFormat = (uint)CfgDvElmtCmnRecording.RecordingFormat.DSSPro;
			}
			else if (ds3500BasicRecordingInfo.recordingFormatSetting == RecMode.Recmode_LP)
			{
				xmlDeviceData.uiRecordingFormat = (uint)CfgDvElmtCmnRecording.RecordingFormat.LP;
			}
			else if (ds3500BasicRecordingInfo.recordingFormatSetting == RecMode.Recmode_QP)
			{
				xmlDeviceData.uiRecordingFormat = (uint)CfgDvElmtCmnRecording.RecordingFormat.QP;
			}
			else if (ds3500BasicRecordingInfo.recordingFormatSetting == RecMode.Recmode_SP)
			{
				xmlDeviceData.uiRecordingFormat = (uint)CfgDvElmtCmnRecording.RecordingFormat.SP;
			}
			else if (ds3500BasicRecordingInfo.recordingFormatSetting == RecMode.Recmode_MP)
			{
				xmlDeviceData.uiRecordingFormat = (uint)CfgDvElmtCmnRecording.RecordingFormat.MP;
			}


			
			// The lock rule used throughout: when locked, only the User field is written with the
			// device name and the Group field keeps its incoming value; when unlocked, both Group
			// and User are set to "".
			if (ds3500BasicRecordingInfo.recordingFormatLockSetting == LockSetting.LockSetting_Lock)
			{
				xmlDeviceData.strRecordingFormatUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strRecordingFormatGroup = "";
				xmlDeviceData.strRecordingFormatUser = "";
			}


			// Recording Sensitivity
			// DS-3500
			if (ds3500BasicRecordingInfo.microphoneSensitivitySetting == RecSensitivity.RecSensitivity_2CH)
			{
				// Only 2CH and 4CH are recognised; any other sensitivity leaves
				// uiMicrophoneSensitivity unchanged.
				xmlDeviceData.uiMicrophoneSensitivity = (uint)CfgDvElmtCmnRecording.MicrophoneSensitivity.CH2;	// 「２ｃｈ」に設定
			}
			else if (ds3500BasicRecordingInfo.microphoneSensitivitySetting == RecSensitivity.RecSensitivity_4CH)
			{
				xmlDeviceData.uiMicrophoneSensitivity = (uint)CfgDvElmtCmnRecording.MicrophoneSensitivity.CH4;	// 「４ｃｈ」に設定
			}

			// Microphone Sensitivity Lock Setting
			// DS-3500
			if (ds3500BasicRecordingInfo.microphoneSensitivityLockSetting == LockSetting.LockSetting_Lock)
			{
				// The sensitivity lock is kept apart from the format lock, so either can be locked
				// without the other.
				xmlDeviceData.strMicrophoneSensitivityUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strMicrophoneSensitivityGroup = "";
				xmlDeviceData.strMicrophoneSensitivityUser = "";
			}

			// VCVA Mode
			// DS-3500
			if (ds3500BasicRecordingInfo.vcvaModeSetting == OnOffSetting.OnOffSetting_On)
			{
				// VCVA has an else branch, so every value other than On, including undefined ones,
				// is written as Off. The format and sensitivity fields above have no such
				// fallback.
				xmlDeviceData.uiVCVAMode = (uint)CfgDvElmtCmnRecording.VCVAMode.On;
			}
			else
			{
				// DS-3500
				xmlDeviceData.uiVCVAMode = (uint)CfgDvElmtCmnRecording.VCVAMode.Off;
			}

			// VCVA Mode Lock Setting
			// DS-3500
			if (ds3500BasicRecordingInfo.vcvaModeLockSetting == LockSetting.LockSetting_Lock)
			{
				// Same lock rule, applied to the VCVA Group and User fields.
				xmlDeviceData.strVCVAModeUser = targetDeviceName;
			}
			else
			{
				// DS-3500
				xmlDeviceData.strVCVAModeGroup = "";
				xmlDeviceData.strVCVAModeUser = "";
			}
		}


		/// <summary>
		/// Fills the display block from ds3500BasicDisplayWndInfo.basicDisplayInfo: lighting time,
		/// dim time, brightness, LED, date and clock format, and language, each with its own lock.
		/// Only the use-PC-time flag comes straight from ds3500BasicDisplayWndInfo itself. Settings
		/// with no matching branch leave their target field unchanged.
		/// </summary>
		private void WriteDS3500BasicDisplaySettingToXMLData(string targetDeviceName, ref CfgDvElmtCmnDisplayForDS7000 xmlDeviceData)
		{
			// DS-7000
			// Lighting Time
			// DS-3500
			if (ds3500BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting == LightingTimeSetting.LightingTimeSetting_1s)
			{
				// Six lighting times are recognised: 1s, 2s, 10s, 20s, 30s and always-on. Any
				// other value leaves uiLightingTime as passed in.
				xmlDeviceData.uiLightingTime = (uint)CfgDvElmtCmnDisplayForDS7000.LightingTime._1s;
			}
			else if (ds3500BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting == LightingTimeSetting.LightingTimeSetting_2s)
			{
				xmlDeviceData.uiLightingTime = (uint)CfgDvElmtCmnDisplayForDS7000.LightingTime._2s;
			}
			else if (ds3500BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting == LightingTimeSetting.LightingTimeSetting_10s)
			{
				xmlDeviceData.uiLightingTime = (uint)CfgDvElmtCmnDisplayForDS7000.LightingTime._10s;
			}
			else if (ds3500BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting == LightingTimeSetting.LightingTimeSetting_20s)
			{
				xmlDeviceData.uiLightingTime = (uint)CfgDvElmtCmnDisplayForDS7000.LightingTime._20s;
			}
			else if (ds3500BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting == LightingTimeSetting.LightingTimeSetting_30s)
			{
				xmlDeviceData.uiLightingTime = (uint)CfgDvElmtCmnDisplayForDS7000.LightingTime._30s;
			}
			else if (ds3500BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting == LightingTimeSetting.LightingTimeSetting_On)
			{
				xmlDeviceData.uiLightingTime = (uint)CfgDvElmtCmnDisplayForDS7000.LightingTime.On;
			}

			// Lighting-time lock; when unlocked it clears strLightingTimeGroup and
			// strLightingTimeUser.
			if (ds3500BasicDisplayWndInfo.basicDisplayInfo.lightingTimeLockSetting == LockSetting.LockSetting_Lock)
			{
				xmlDeviceData.strLightingTimeUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strLightingTimeGroup = "";
				xmlDeviceData.strLightingTimeUser = "";
			}

			// DS-7000
			// Dim Lighting Time
			// DS-3500
			if (ds3500BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting == DimLightTimeSetting.DimLightTimeSetting_15s)
			{
				// Five dim-light times are recognised, from 15s to 30min. A value outside them
				// leaves uiDimLightTime unchanged.
				xmlDeviceData.uiDimLightTime = (uint)CfgDvElmtCmnDisplayForDS7000.DimLightTime._15s;
			}
			else if (ds3500BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting == DimLightTimeSetting.DimLightTimeSetting_30s)
			{
				xmlDeviceData.uiDimLightTime = (uint)CfgDvElmtCmnDisplayForDS7000.DimLightTime._30s;
			}
			else if (ds3500BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting == DimLightTimeSetting.DimLightTimeSetting_1min)
			{
				xmlDeviceData.uiDimLightTime = (uint)CfgDvElmtCmnDisplayForDS7000.DimLightTime._1min;
			}
			else if (ds3500BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting == DimLightTimeSetting.DimLightTimeSetting_5min)
			{
				xmlDeviceData.uiDimLightTime = (uint)CfgDvElmtCmnDisplayForDS7000.DimLightTime._5min;
			}
			else if (ds3500BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting == DimLightTimeSetting.DimLightTimeSetting_30min)
			{
				xmlDeviceData.uiDimLightTime = (uint)CfgDvElmtCmnDisplayForDS7000.DimLightTime._30min;
			}

			if (ds3500BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeLockSetting == LockSetting.LockSetting_Lock)
			{
				// Dim-time lock owner; it works independently of the lighting-time lock.
				xmlDeviceData.strDimLightTimeUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strDimLightTimeGroup = "";
				xmlDeviceData.strDimLightTimeUser = "";
			}

			// DS-7000
			// Brightness
			// DS-3500
			if (ds3500BasicDisplayWndInfo.basicDisplayInfo.brightnessSetting == 0)
			{
				// brightnessSetting is compared with the raw integers 0, 1 and 2 rather than with
				// an enum. For example, 1 writes Middle, while 3 or -1 matches no branch and
				// leaves uiBrightness unchanged.
				xmlDeviceData.uiBrightness = (uint)CfgDvElmtCmnDisplayForDS7000.Brightness.Dark;
			}
			else if (ds3500BasicDisplayWndInfo.basicDisplayInfo.brightnessSetting == 1)
			{
				xmlDeviceData.uiBrightness = (uint)CfgDvElmtCmnDisplayForDS7000.Brightness.Middle;
			}
			else if (ds3500BasicDisplayWndInfo.basicDisplayInfo.brightnessSetting == 2)
			{
				xmlDeviceData.uiBrightness = (uint)CfgDvElmtCmnDisplayForDS7000.Brightness.Bright;
			}

			if (ds3500BasicDisplayWndInfo.basicDisplayInfo.brightnessLockSetting == LockSetting.LockSetting_Lock)
			{
				// Brightness lock owner, handled by the same lock rule.
				xmlDeviceData.strBrightnessUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strBrightnessGroup = "";
				xmlDeviceData.strBrightnessUser = "";
			}
			
			// DS-7000
			// LED Mode
			// DS-3500
			if (ds3500BasicDisplayWndInfo.basicDisplayInfo.ledModeSetting == OnOffSetting.OnOffSetting_On)
			{
				// The LED mode is On only for OnOffSetting_On; every other value writes Off.
				xmlDeviceData.uiLEDMode = (uint)CfgDvElmtCmnDisplayForDS7000.LEDMode.On;
			}
			else
			{
				xmlDeviceData.uiLEDMode = (uint)CfgDvElmtCmnDisplayForDS7000.LEDMode.Off;
			}

			if (ds3500BasicDisplayWndInfo.basicDisplayInfo.ledModeLockSetting == LockSetting.LockSetting_Lock)
			{
				// LED lock owner, independent of the brightness lock.
				xmlDeviceData.strLEDModeUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strLEDModeGroup = "";
				xmlDeviceData.strLEDModeUser = "";
			}
			
			// DS-7000
			// Date/Time Format
			// DS-3500
			if (ds3500BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting == DateFormat.DateFormat_yyyymmdd)
			{
				// Three date orders are recognised. An unrecognised order leaves uiFormat
				// unchanged, but the use-PC flag below is still written.
				xmlDeviceData.uiFormat = (uint)CfgDvElmtCmnDisplayForDS7000.Format.yyyymmdd;
			}
			else if (ds3500BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting == DateFormat.DateFormat_mmddyyyy)
			{
				xmlDeviceData.uiFormat = (uint)CfgDvElmtCmnDisplayForDS7000.Format.mmddyyyy;
			}
			else if (ds3500BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting == DateFormat.DateFormat_ddmmyyyy)
			{
				xmlDeviceData.uiFormat = (uint)CfgDvElmtCmnDisplayForDS7000.Format.ddmmyyyy;
			}

			// usePCTimeSetting is a plain bool, so exactly one of On or Off is always written. It
			// is placed between the date format and the date-format lock, and it has no lock of
			// its own in this method.
			if (ds3500BasicDisplayWndInfo.usePCTimeSetting == true)
			{
				xmlDeviceData.uiUsePCSetting = (uint)CfgDvElmtCmnDisplayForDS7000.UsePCSetting.On;
			}
			else
			{
				xmlDeviceData.uiUsePCSetting = (uint)CfgDvElmtCmnDisplayForDS7000.UsePCSetting.Off;
			}

			if (ds3500BasicDisplayWndInfo.basicDisplayInfo.dateFormatLockSetting == LockSetting.LockSetting_Lock)
			{
				// Date-format lock owner; the lock governs strDateFormatGroup and
				// strDateFormatUser.
				xmlDeviceData.strDateFormatUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strDateFormatGroup = "";
				xmlDeviceData.strDateFormatUser = "";
			}
			
			// DS-7000
			// Clock Format
			// DS-3500
			if (ds3500BasicDisplayWndInfo.basicDisplayInfo.timeFormatSetting == TimeFormat.TimeFormat_24h)
			{
				// Only 24h and 12h are recognised; other values leave uiClockFormat unchanged.
				xmlDeviceData.uiClockFormat = (uint)CfgDvElmtCmnDisplayForDS7000.ClockFormat._24h;
			}
			else if (ds3500BasicDisplayWndInfo.basicDisplayInfo.timeFormatSetting == TimeFormat.TimeFormat_12h)
			{
				xmlDeviceData.uiClockFormat = (uint)CfgDvElmtCmnDisplayForDS7000.ClockFormat._12h;
			}

			if (ds3500BasicDisplayWndInfo.basicDisplayInfo.timeFormatLockSetting == LockSetting.LockSetting_Lock)
			{
				// Clock-format lock owner, handled by the same lock rule.
				xmlDeviceData.strClockFormatUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strClockFormatGroup = "";
				xmlDeviceData.strClockFormatUser = "";
			}
			
			// DS-7000
			// Language
			switch (ds3500BasicDisplayWndInfo.basicDisplayInfo.language)
			{
				// DS-3500
				case LanguageSetting.LanguageSetting_Japanese:
					// Eleven LanguageSetting cases are mapped one-to-one. For example,
					// LanguageSetting_シンプル中国語 writes Language.ChineseSimple. The default branch
					// does nothing, so an unlisted language keeps the incoming uiLanguage.
					xmlDeviceData.uiLanguage = (uint)CfgDvElmtCmnDisplayForDS7000.Language.Japanese;
					break;
				case LanguageSetting.LanguageSetting_English:
					xmlDeviceData.uiLanguage = (uint)CfgDvElmtCmnDisplayForDS7000.Language.English;
					break;
				case LanguageSetting.LanguageSetting_French:
					xmlDeviceData.uiLanguage = (uint)CfgDvElmtCmnDisplayForDS7000.Language.French;
					break;
				case LanguageSetting.LanguageSetting_Deutsch:
					xmlDeviceData.uiLanguage = (uint)CfgDvElmtCmnDisplayForDS7000.Language.Deutsch;
					break;
				case LanguageSetting.LanguageSetting_シンプル中国語:
					xmlDeviceData.uiLanguage = (uint)CfgDvElmtCmnDisplayForDS7000.Language.ChineseSimple;
					break;
				case LanguageSetting.LanguageSetting_Italiano:
					xmlDeviceData.uiLanguage = (uint)CfgDvElmtCmnDisplayForDS7000.Language.Italian;
					break;
				// DS-3500
				case LanguageSetting.LanguageSetting_PortugueseBrazil:
					xmlDeviceData.uiLanguage = (uint)CfgDvElmtCmnDisplayForDS7000.Language.PortugueseBrazil;
					break;
				// DS-3500
				case LanguageSetting.LanguageSetting_Hungarian:
					xmlDeviceData.uiLanguage = (uint)CfgDvElmtCmnDisplayForDS7000.Language.Hungarian;
					break;
				// DS-3500
				case LanguageSetting.LanguageSetting_SpanishLatinAmerica:
					xmlDeviceData.uiLanguage = (uint)CfgDvElmtCmnDisplayForDS7000.Language.SpanishLatinAmerica;
					break;
				case LanguageSetting.LanguageSetting_Polish:
					xmlDeviceData.uiLanguage = (uint)CfgDvElmtCmnDisplayForDS7000.Language.Polish;
					break;
				// DS-3500
				case LanguageSetting.LanguageSetting_FrenchCanada:
					xmlDeviceData.uiLanguage = (uint)CfgDvElmtCmnDisplayForDS7000.Language.FrenchCanada;
					break;
				default:
					break;
			}

			if (ds3500BasicDisplayWndInfo.basicDisplayInfo.languageLockSetting == LockSetting.LockSetting_Lock)
			{
				// Language lock owner; it is applied even when the switch above wrote nothing.
				xmlDeviceData.strLanguageUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strLanguageGroup = "";
				xmlDeviceData.strLanguageUser = "";
			}
		}


		/// <summary>
		/// Fills the general admin block from ds3500AdvancedGeneralInfo. It covers three permission
		/// flags that share one lock, the splash message, the slide-switch guide, and five alarm
		/// flags decoded from one bitmask under one lock.
		/// </summary>
		private void WriteDS3500AdvancedGeneralSettingToXMLData(string targetDeviceName, ref CfgDvElmtAdmGeneral xmlDeviceData)
		{	
			// DS-3500
			// File Delete Permission Setting
			if (ds3500AdvancedGeneralInfo.fileDeletePermissionSetting == EditFlag.EditFlag_On)
			{
				// Only EditFlag_On gives Enabled; every other value gives Disabled. The menu and
				// REW permissions below follow the same two-way rule.
				xmlDeviceData.uiPermissionFileDelete = (uint)CfgDvElmtAdmGeneral.PermissionFileDelete.Enabled;
			}
			else
			{
				xmlDeviceData.uiPermissionFileDelete = (uint)CfgDvElmtAdmGeneral.PermissionFileDelete.Disabled;
			}

			// Menu Setting Permission Setting
			// DS-3500
			if (ds3500AdvancedGeneralInfo.menuSetPermissionSetting == EditFlag.EditFlag_On)
			{
				xmlDeviceData.uiPermissionMenuSetting = (uint)CfgDvElmtAdmGeneral.PermissionMenuSetting.Enabled;
			}
			else
			{
				xmlDeviceData.uiPermissionMenuSetting = (uint)CfgDvElmtAdmGeneral.PermissionMenuSetting.Disabled;
			}

			// REW Setting Permission Setting
			// DS-3500
			if (ds3500AdvancedGeneralInfo.rewSetPermissionSetting == EditFlag.EditFlag_On)
			{
				xmlDeviceData.uiPermissionRewButton = (uint)CfgDvElmtAdmGeneral.PermissionRewButton.Enabled;
			}
			else
			{
				xmlDeviceData.uiPermissionRewButton = (uint)CfgDvElmtAdmGeneral.PermissionRewButton.Disabled;
			}

			// Permission Lock Setting
			// DS-3500
			if (ds3500AdvancedGeneralInfo.permissionLockSetting == LockSetting.LockSetting_Lock)
			{
				// One lock, permissionLockSetting, covers all three permission fields: file
				// delete, menu setting and the REW button.
				xmlDeviceData.strPermissionUser = targetDeviceName;
			}
			else
			{
				// DS-3500
				xmlDeviceData.strPermissionGroup = "";
				xmlDeviceData.strPermissionUser = "";
			}

			// Splash Message Setting
			// DS-3500
			if (ds3500AdvancedGeneralInfo.splashMessageSetting == SplashMessage.SplashMessage_Default)
			{
				// Default and Custom are recognised; any other value leaves uiSplashMessageValue
				// unchanged.
				xmlDeviceData.uiSplashMessageValue = (uint)CfgDvElmtAdmGeneral.SplashMessageValue.Default;
			}
			else if (ds3500AdvancedGeneralInfo.splashMessageSetting == SplashMessage.SplashMessage_Custom) // custom
			{
				// The custom text is copied right after this choice whichever mode is chosen, so a
				// Default setting still carries the stored splashMessageStr in
				// strSplashMessageCustom.
				xmlDeviceData.uiSplashMessageValue = (uint)CfgDvElmtAdmGeneral.SplashMessageValue.Custom;
			}

			// DS-3500
			xmlDeviceData.strSplashMessageCustom = ds3500AdvancedGeneralInfo.splashMessageStr;


			// Splash Message Lock Setting
			// DS-3500
			if (ds3500AdvancedGeneralInfo.splashMessageLockSetting == LockSetting.LockSetting_Lock)
			{
				// Splash-message lock owner, separate from the permission lock.
				xmlDeviceData.strSplashMessageUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strSplashMessageGroup = "";
				xmlDeviceData.strSplashMessageUser = "";
			}

			// Slide Switch Guide Setting
			// DS-3500
			if (ds3500AdvancedGeneralInfo.slideSwitchGuideSetting == OnOffSetting.OnOffSetting_On)
			{
				// The guide is On only for OnOffSetting_On; anything else writes Off.
				xmlDeviceData.uiSlideSwitchGuide = (uint)CfgDvElmtAdmGeneral.SlideSwitchGuide.On;	// SlideSwitchGuideオン
			}
			else
			{
				// DS-3500
				xmlDeviceData.uiSlideSwitchGuide = (uint)CfgDvElmtAdmGeneral.SlideSwitchGuide.Off;	// SlideSwitchGuideオフ
			}

			// Slide Switch Guide Lock Setting
			// DS-3500
			if (ds3500AdvancedGeneralInfo.slideSwitchGuideLockSetting == LockSetting.LockSetting_Lock)
			{
				// Slide-switch-guide lock owner, handled by the same lock rule.
				xmlDeviceData.strSlideSwitchGuideUser = targetDeviceName;
			}
			else
			{
				// DS-3500
				xmlDeviceData.strSlideSwitchGuideGroup = "";
				xmlDeviceData.strSlideSwitchGuideUser = "";
			}

			// Checker bit value for Beep Event Settings listed below
			// These 'Beep' settings are the 'alarm' settings
			//		0x00000001 = error alert tone
			//		0x00000002 = pre-end alert tone
			//		0x00000004 = general end alert tone
			//		0x00000010 = important end alert tone
			//		0x00000020 = recording stop alert tone

			// Alarm Error Setting
			// DS-3500
			if ((ds3500AdvancedGeneralInfo.beepEventTypeSetting & 0x00000001) != 0)
			{
				// Each alarm field tests one bit of beepEventTypeSetting on its own. For example,
				// 0x15 (0x10 + 0x04 + 0x01) turns error, general and important On and leaves
				// pre-end and recording Off.
				xmlDeviceData.uiAlarmError = (uint)CfgDvElmtAdmGeneral.AlarmError.On;	// Error Alarmオン
			}
			else
			{
				// DS-3500
				xmlDeviceData.uiAlarmError = (uint)CfgDvElmtAdmGeneral.AlarmError.Off;	// Error Alarmオフ
			}

			// Alarm General Setting
			// DS-3500
			if ((ds3500AdvancedGeneralInfo.beepEventTypeSetting & 0x00000004) != 0)
			{
				// The general alarm tests bit 0x04, skipping bit 0x02, which the pre-end alarm
				// reads further down.
				xmlDeviceData.uiAlarmGeneral = (uint)CfgDvElmtAdmGeneral.AlarmGeneral.On;	// General Alarmオン
			}
			else
			{
				// DS-3500
				xmlDeviceData.uiAlarmGeneral = (uint)CfgDvElmtAdmGeneral.AlarmGeneral.Off;	// General Alarmオフ
			}

			// Alarm Important Setting
			// DS-3500
			if ((ds3500AdvancedGeneralInfo.beepEventTypeSetting & 0x00000010) != 0)
			{
				// The important alarm tests bit 0x10; bit 0x08 is read by none of these checks.
				xmlDeviceData.uiAlarmImportant = (uint)CfgDvElmtAdmGeneral.AlarmImportant.On;	// Important Alarmオン
			}
			else
			{
				// DS-3500
				xmlDeviceData.uiAlarmImportant = (uint)CfgDvElmtAdmGeneral.AlarmImportant.Off;	// Important Alarmオフ
			}

			// Alarm PreEnd Setting
			// DS-3500
			if ((ds3500AdvancedGeneralInfo.beepEventTypeSetting & 0x00000002) != 0)
			{
				// The pre-end alarm tests bit 0x02, although it is written after the 0x10 check,
				// so the source order does not follow the bit order.
				xmlDeviceData.uiAlarmPreend = (uint)CfgDvElmtAdmGeneral.AlarmPreend.On;	// PreEnd Alarmオン
			}
			else
			{
				// DS-3500
				xmlDeviceData.uiAlarmPreend = (uint)CfgDvElmtAdmGeneral.AlarmPreend.Off;	// PreEnd Alarmオフ
			}

			// Alarm Recording Setting
			// DS-3500
			if ((ds3500AdvancedGeneralInfo.beepEventTypeSetting & 0x00000020) != 0)
			{
				// The recording alarm tests bit 0x20. Bits 0x08 and anything above 0x20 have no
				// effect on the target.
				xmlDeviceData.uiAlarmRecording = (uint)CfgDvElmtAdmGeneral.AlarmRecording.On;	// Recording Alarmオン
			}
			else
			{
				// DS-3500
				xmlDeviceData.uiAlarmRecording = (uint)CfgDvElmtAdmGeneral.AlarmRecording.Off;	// Recording Alarmオフ
			}

			// Beep(Event Type) Lock Setting
			// DS-3500
			if (ds3500AdvancedGeneralInfo.beepEventTypeLockSetting == LockSetting.LockSetting_Lock)
			{
				// A single lock, beepEventTypeLockSetting, governs all five alarm fields together.
				xmlDeviceData.strAlarmUser = targetDeviceName;
			}
			else
			{
				// DS-3500
				xmlDeviceData.strAlarmGroup = "";
				xmlDeviceData.strAlarmUser = "";
			}
		}


		/// <summary>
		/// Maps the upper, middle and lower display areas from ds3500AdvancedDisplayInfo. Each area
		/// uses the same thirteen-case switch with no default, and each area has its own lock.
		/// </summary>
		private void WriteDS3500AdvancedDisplaySettingToXMLData(string targetDeviceName, ref CfgDvElmtAdmDisplay xmlDeviceData)
		{
			// Upper Area
			switch (ds3500AdvancedDisplayInfo.upperAreaSetting)
			{
				// DS-3500
				case DisplayAreaSetting.DisplayAreaSetting_Index:
					// A DisplayAreaSetting outside these thirteen cases leaves uiUpperArea
					// unchanged.
					xmlDeviceData.uiUpperArea = (uint)CfgDvElmtAdmDisplay.UpperArea.Index;
					break;
				// DS-3500
				case DisplayAreaSetting.DisplayAreaSetting_Counter:
					xmlDeviceData.uiUpperArea = (uint)CfgDvElmtAdmDisplay.UpperArea.Counter;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_Count:
					xmlDeviceData.uiUpperArea = (uint)CfgDvElmtAdmDisplay.UpperArea.Count;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_FileNo:
					xmlDeviceData.uiUpperArea = (uint)CfgDvElmtAdmDisplay.UpperArea.FileNo;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_Level2:
					xmlDeviceData.uiUpperArea = (uint)CfgDvElmtAdmDisplay.UpperArea.Level2;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_Level:
					xmlDeviceData.uiUpperArea = (uint)CfgDvElmtAdmDisplay.UpperArea.Level;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_Time:
					xmlDeviceData.uiUpperArea = (uint)CfgDvElmtAdmDisplay.UpperArea.Time;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_RemainTime:
					xmlDeviceData.uiUpperArea = (uint)CfgDvElmtAdmDisplay.UpperArea.RemainTime;
					break;
				// DS-3500
				case DisplayAreaSetting.DisplayAreaSetting_RemainTime2:
					xmlDeviceData.uiUpperArea = (uint)CfgDvElmtAdmDisplay.UpperArea.RemainTime2;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_None:
					// DisplayAreaSetting_None maps to the Null member of UpperArea. The middle and
					// lower switches do the same with their own Null members.
					xmlDeviceData.uiUpperArea = (uint)CfgDvElmtAdmDisplay.UpperArea.Null;
					break;
				// DS-3500
				case DisplayAreaSetting.DisplayAreaSetting_Elapesd:
					xmlDeviceData.uiUpperArea = (uint)CfgDvElmtAdmDisplay.UpperArea.Elapesd;
					break;
				// DS-3500
				case DisplayAreaSetting.DisplayAreaSetting_PlayTime:
					xmlDeviceData.uiUpperArea = (uint)CfgDvElmtAdmDisplay.UpperArea.PlayTime;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_Date:
					xmlDeviceData.uiUpperArea = (uint)CfgDvElmtAdmDisplay.UpperArea.Date;
					break;
			}

			if (ds3500AdvancedDisplayInfo.upperAreaLockSetting == LockSetting.LockSetting_Lock)
			{
				// Upper-area lock owner, handled by the same lock rule.
				xmlDeviceData.strUpperAreaUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strUpperAreaGroup = "";
				xmlDeviceData.strUpperAreaUser = "";
			}


			// Middle Area
			switch (ds3500AdvancedDisplayInfo.middleAreaSetting)
			{
				case DisplayAreaSetting.DisplayAreaSetting_Index:
					// The middle area repeats the upper area's case list. A new DisplayAreaSetting
					// value needs a case in all three switches, or the area that lacks it keeps
					// its prior value.
					xmlDeviceData.uiMiddleArea = (uint)CfgDvElmtAdmDisplay.MiddleArea.Index;
					break;
				// DS-3500
				case DisplayAreaSetting.DisplayAreaSetting_Counter:
					xmlDeviceData.uiMiddleArea = (uint)CfgDvElmtAdmDisplay.MiddleArea.Counter;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_Count:
					xmlDeviceData.uiMiddleArea = (uint)CfgDvElmtAdmDisplay.MiddleArea.Count;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_FileNo:
					xmlDeviceData.uiMiddleArea = (uint)CfgDvElmtAdmDisplay.MiddleArea.FileNo;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_Level2:
					xmlDeviceData.uiMiddleArea = (uint)CfgDvElmtAdmDisplay.MiddleArea.Level2;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_Level:
					xmlDeviceData.uiMiddleArea = (uint)CfgDvElmtAdmDisplay.MiddleArea.Level;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_Time:
					xmlDeviceData.uiMiddleArea = (uint)CfgDvElmtAdmDisplay.MiddleArea.Time;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_RemainTime:
					xmlDeviceData.uiMiddleArea = (uint)CfgDvElmtAdmDisplay.MiddleArea.RemainTime;
					break;
				// DS-3500
				case DisplayAreaSetting.DisplayAreaSetting_RemainTime2:
					xmlDeviceData.uiMiddleArea = (uint)CfgDvElmtAdmDisplay.MiddleArea.RemainTime2;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_None:
					xmlDeviceData.uiMiddleArea = (uint)CfgDvElmtAdmDisplay.MiddleArea.Null;
					break;
				// DS-3500
				case DisplayAreaSetting.DisplayAreaSetting_Elapesd:
					xmlDeviceData.uiMiddleArea = (uint)CfgDvElmtAdmDisplay.MiddleArea.Elapesd;
					break;
				// DS-3500
				case DisplayAreaSetting.DisplayAreaSetting_PlayTime:
					xmlDeviceData.uiMiddleArea = (uint)CfgDvElmtAdmDisplay.MiddleArea.PlayTime;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_Date:
					xmlDeviceData.uiMiddleArea = (uint)CfgDvElmtAdmDisplay.MiddleArea.Date;
					break;
			}

			if (ds3500AdvancedDisplayInfo.middleAreaLockSetting == LockSetting.LockSetting_Lock)
			{
				// Middle-area lock owner, independent of the upper and lower locks.
				xmlDeviceData.strMiddleAreaUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strMiddleAreaGroup = "";
				xmlDeviceData.strMiddleAreaUser = "";
			}


			// Lower Area
			switch (ds3500AdvancedDisplayInfo.lowerAreaSetting)
			{
				// DS-3500
				case DisplayAreaSetting.DisplayAreaSetting_Index:
					// The lower area uses the same mapping again, written into uiLowerArea.
					xmlDeviceData.uiLowerArea = (uint)CfgDvElmtAdmDisplay.LowerArea.Index;
					break;
				// DS-3500
				case DisplayAreaSetting.DisplayAreaSetting_Counter:
					xmlDeviceData.uiLowerArea = (uint)CfgDvElmtAdmDisplay.LowerArea.Counter;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_Count:
					xmlDeviceData.uiLowerArea = (uint)CfgDvElmtAdmDisplay.LowerArea.Count;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_FileNo:
					xmlDeviceData.uiLowerArea = (uint)CfgDvElmtAdmDisplay.LowerArea.FileNo;
					break;
				// DS-3500
				case DisplayAreaSetting.DisplayAreaSetting_Level2:
					xmlDeviceData.uiLowerArea = (uint)CfgDvElmtAdmDisplay.LowerArea.Level2;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_Level:
					xmlDeviceData.uiLowerArea = (uint)CfgDvElmtAdmDisplay.LowerArea.Level;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_Time:
					xmlDeviceData.uiLowerArea = (uint)CfgDvElmtAdmDisplay.LowerArea.Time;
					break;
				// DS-3500
				case DisplayAreaSetting.DisplayAreaSetting_RemainTime:
					xmlDeviceData.uiLowerArea = (uint)CfgDvElmtAdmDisplay.LowerArea.RemainTime;
					break;
				// DS-3500
				case DisplayAreaSetting.DisplayAreaSetting_RemainTime2:
					xmlDeviceData.uiLowerArea = (uint)CfgDvElmtAdmDisplay.LowerArea.RemainTime2;
					break;
				// DS-3500
				case DisplayAreaSetting.DisplayAreaSetting_None:
					xmlDeviceData.uiLowerArea = (uint)CfgDvElmtAdmDisplay.LowerArea.Null;
					break;
				// DS-3500
				case DisplayAreaSetting.DisplayAreaSetting_Elapesd:
					xmlDeviceData.uiLowerArea = (uint)CfgDvElmtAdmDisplay.LowerArea.Elapesd;
					break;
				// DS-3500
				case DisplayAreaSetting.DisplayAreaSetting_PlayTime:
					xmlDeviceData.uiLowerArea = (uint)CfgDvElmtAdmDisplay.LowerArea.PlayTime;
					break;
				case DisplayAreaSetting.DisplayAreaSetting_Date:
					xmlDeviceData.uiLowerArea = (uint)CfgDvElmtAdmDisplay.LowerArea.Date;
					break;
			}

			if (ds3500AdvancedDisplayInfo.lowerAreaLockSetting == LockSetting.LockSetting_Lock)
			{
				// Lower-area lock owner; this is the last write of the method.
				xmlDeviceData.strLowerAreaUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strLowerAreaGroup = "";
				xmlDeviceData.strLowerAreaUser = "";
			}
		}


		/// <summary>
		/// Builds the author ID list for xmlAuthorData from ds3500AuthorProfileInfo. It also writes
		/// the primary author, the list lock, the prompt display flag and the prompt lock into
		/// xmlDeviceData.
		/// </summary>
		private void WriteDS3500AuthorProfileListToXMLData(string targetDeviceName, ref CfgDvElmtAdmAuthorList xmlDeviceData, ref CfgWfAuthor xmlAuthorData)
		{	
			// A fresh list is filled and then assigned to arrAuthorIDList, so the result replaces
			// any earlier list instead of adding to it.
			ArrayList authorIDListWork = new ArrayList();

			// Author ID List
			for ((int authorIDCount, int authorArrayCount) = (0, 0); authorIDCount < ds3500AuthorProfileInfo.numOfAuthorProfileList && authorArrayCount < ds3500AuthorProfileInfo.authorIDList.Length; ++authorIDCount, ++authorArrayCount)
			{
				// Both loop counters start at 0 and advance together, so they are always equal.
				// The loop runs min(numOfAuthorProfileList, authorIDList.Length) times: a count of
				// 3 with 10 IDs gives indices 0 to 2, a count of 12 stops at 10, and a count of 0
				// or less gives an empty list.
				CfgWfAuthorID authorIdXmlData = new CfgWfAuthorID();

				// cfgDssWfAuthorInfo->sAuthorID[i].strId
				authorIdXmlData.strId = ds3500AuthorProfileInfo.authorIDList[authorArrayCount];

				// cfgDssWfAuthorInfo->sAuthorID[i].uiPriority
				if (authorArrayCount < ds3500AuthorProfileInfo.priorityLevelList.Length)
				{
					// The priority comes from priorityLevelList when that list is long enough;
					// otherwise the Level7 member of CfgWfWorktypeID.Priority is used. For
					// example, 5 authors with 3 priorities give entries 3 and 4 the Level7 value.
					authorIdXmlData.uiPriority = (uint)ds3500AuthorProfileInfo.priorityLevelList[authorArrayCount];
				}
				else
				{
					authorIdXmlData.uiPriority = (uint)CfgWfWorktypeID.Priority.CfgWfAuthorIDPriority_Level7;
				}

				// Every author entry written here is marked TransferToDevice.On.
				authorIdXmlData.uiTransferToDevice = (uint)CfgWfAuthorID.TransferToDevice.On;

				//Primary Author and Worktype List
				if (authorArrayCount == ds3500AuthorProfileInfo.activeAuthorProfileList)
				{
					// The primary author is set only when activeAuthorProfileList equals an index
					// the loop visits. If it is negative or beyond the loop's range,
					// strAuthorListPrimaryAuthor keeps its incoming value.
					xmlDeviceData.strAuthorListPrimaryAuthor = ds3500AuthorProfileInfo.authorIDList[authorArrayCount];
				}

				authorIDListWork.Add(authorIdXmlData);
			}

			// The list is assigned even when it is empty.
			xmlAuthorData.arrAuthorIDList = authorIDListWork;

			if (ds3500AuthorProfileInfo.authorProfileLockSetting == LockSetting.LockSetting_Lock)
			{
				// Author-list lock owner, handled by the same lock rule.
				xmlDeviceData.strAuthorListSetupUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strAuthorListSetupGroup = "";
				xmlDeviceData.strAuthorListSetupUser = "";
			}

			if (ds3500AuthorProfileInfo.promptSetting == OnOffSetting.OnOffSetting_On)
			{
				// The prompt is Enabled only for OnOffSetting_On; anything else gives Disabled.
				xmlDeviceData.uiAuthorListDisplay = (uint)CfgDvElmtAdmAuthorList.AuthorListDisplay.Enabled;	// Author Prompt Display ON
			}
			else
			{
				xmlDeviceData.uiAuthorListDisplay = (uint)CfgDvElmtAdmAuthorList.AuthorListDisplay.Disabled;	// Author Prompt Display OFF
			}

			if (ds3500AuthorProfileInfo.promptLockSetting == LockSetting.LockSetting_Lock)
			{
				// Prompt lock owner, separate from the author-list lock.
				xmlDeviceData.strAuthorListDisplayUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strAuthorListDisplayGroup = "";
				xmlDeviceData.strAuthorListDisplayUser = "";
			}
		}


		/// <summary>
		/// Builds the worktype ID list for xmlWorktypeData from ds3500WorkytpeWndInfo, including up
		/// to ten option items per worktype. It also writes the primary worktype, the list lock,
		/// the prompt display flag and the prompt lock into xmlDeviceData.
		/// </summary>
		private void WriteDS3500WorktypeListToXMLData(string targetDeviceName, ref CfgDvElmtAdmWorktypeList xmlDeviceData, ref CfgWfWorktype xmlWorktypeData)
		{	
			// configure members of CFGDVELMTADMWORKTYPELIST
			ArrayList worktypeIDListWork = new ArrayList();

			// Worktype ID List
			for ((int worktypeAssigned, int worktypeArrayCount) = (0, 0); worktypeAssigned < ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry && worktypeArrayCount < ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeNameList.Length; ++worktypeAssigned, ++worktypeArrayCount)
			{
				// The loop bounds follow the author list: both counters move together and the loop
				// runs min(workTypeListEntry, workTypeNameList.Length) times.
				CfgWfWorktypeID worktypeIdXmlData = new CfgWfWorktypeID();

				// cfgDssWfWorktypeInfo->sWorktypeID[i].strId
				worktypeIdXmlData.strId = ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeNameList[worktypeArrayCount];

				// cfgDssWfWorktypeInfo->sWorktypeID[i].strDescription
				if (worktypeArrayCount < ds3500WorkytpeWndInfo.worktypeDescriptionList.Length)
				{
					// Descriptions are matched by index; a worktype beyond the end of
					// worktypeDescriptionList gets "".
					worktypeIdXmlData.strDescription = ds3500WorkytpeWndInfo.worktypeDescriptionList[worktypeArrayCount];
				}
				else
				{
					worktypeIdXmlData.strDescription = "";
				}

				// cfgDssWfWorktypeInfo->sWorktypeID[i].uiBarcode
				if (worktypeArrayCount < ds3500WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList.Length)
				{
					// If barcodeOptionList is too short, Off is written. If the index is in range
					// but the value is neither Off nor Encode, uiBarcode keeps whatever the new
					// CfgWfWorktypeID holds.
					if (ds3500WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList[worktypeArrayCount] == BarcodeOption.BarcodeOption_Off)
					{
						worktypeIdXmlData.uiBarcode = (uint)CfgWfWorktypeID.Barcode.Off;
					}
					else if (ds3500WorkytpeWndInfo.worktypeDataInfo.barcodeOptionList[worktypeArrayCount] == BarcodeOption.BarcodeOption_Encode)
					{
						// DS-3500
						worktypeIdXmlData.uiBarcode = (uint)CfgWfWorktypeID.Barcode.Encode;
					}
				}
				else
				{
					// Default value
					worktypeIdXmlData.uiBarcode =(uint) CfgWfWorktypeID.Barcode.Off;
				}

				// cfgDssWfWorktypeInfo->sWorktypeID[i].uiTransferToDevice
				worktypeIdXmlData.uiTransferToDevice = (uint)CfgWfWorktypeID.TransferToDevice.On;


				//Primary Author and Worktype List
				if (worktypeArrayCount == ds3500WorkytpeWndInfo.worktypeDataInfo.activeWorkTypeList)
				{
					// The primary worktype is set only when activeWorkTypeList matches an index
					// the loop visits; otherwise strWorktypeListPrimaryWorktype is left unchanged.
					xmlDeviceData.strWorktypeListPrimaryWorktype = ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeNameList[worktypeArrayCount];
				}


				//configure members of CFGWFOPTIONITEM[]
				ArrayList optionItemListWork = new ArrayList();
				// The option data is read at the same index as the worktype name, so
				// optionItemDataList must line up entry for entry with workTypeNameList.
				OptionItemData optionItemData = ds3500WorkytpeWndInfo.worktypeDataInfo.optionItemDataList[worktypeArrayCount];

				// There are always ten slots, indexed 0 to 9, so each per-slot list must hold at
				// least ten entries. Slots whose label is null or empty are skipped and the output
				// is packed, so labels in slots 0 and 3 give two items, with slot 3's item at
				// position 1.
				for (int optionItemCount = 0; optionItemCount < 10; optionItemCount++)
				{
					if (string.IsNullOrEmpty(optionItemData.labelList[optionItemCount]) == false)
					{
						CfgWfOptionItem cfgOptionItemWork = new CfgWfOptionItem();

						// cfgDssWfWorktypeInfo->sWorktypeID[i].sOptionItem[j].strLabel
						cfgOptionItemWork.strLabel = optionItemData.labelList[optionItemCount];

						// cfgDssWfWorktypeInfo->sWorktypeID[i].sOptionItem[j].strDefault
						cfgOptionItemWork.strDefault = optionItemData.defaultList[optionItemCount];

						// cfgDssWfWorktypeInfo->sWorktypeID[i].sOptionItem[j].uiEnable
						if (optionItemData.inputList[optionItemCount] == OnOffSetting.OnOffSetting_On)
						{
							// The item is enabled only when its input flag is OnOffSetting_On;
							// otherwise Off.
							cfgOptionItemWork.uiEnable = (uint)CfgWfOptionItem.Enable.On;
						}
						else
						{
							cfgOptionItemWork.uiEnable = (uint)CfgWfOptionItem.Enable.Off;
						}

						// cfgDssWfWorktypeInfo->sWorktypeID[i].sOptionItem[j].uiInitDisplay
						if (optionItemData.inputButtonDefaultList[optionItemCount] == InputButtonDefault.InputButton_Null)
						{
							// Null, Notcertified and Certified are mapped; any other value also
							// falls back to Null.
							cfgOptionItemWork.uiInitDisplay = (uint)CfgWfOptionItem.InitDisplay.Null;
						}
						else if (optionItemData.inputButtonDefaultList[optionItemCount] == InputButtonDefault.InputButton_Notcertified)
						{
							cfgOptionItemWork.uiInitDisplay = (uint)CfgWfOptionItem.InitDisplay.Notcertified;
						}
						else if (optionItemData.inputButtonDefaultList[optionItemCount] == InputButtonDefault.InputButton_Certified)
						{
							cfgOptionItemWork.uiInitDisplay = (uint)CfgWfOptionItem.InitDisplay.Certified;
						}
						else
						{
							cfgOptionItemWork.uiInitDisplay = (uint)CfgWfOptionItem.InitDisplay.Null;
						}

						// cfgDssWfWorktypeInfo->sWorktypeID[i].sOptionItem[j].uiScanStart
						cfgOptionItemWork.uiScanStart = (uint)optionItemData.barcordStartDigitsList[optionItemCount];

						// cfgDssWfWorktypeInfo->sWorktypeID[i].sOptionItem[j].uiScanEnd
						cfgOptionItemWork.uiScanEnd = (uint)optionItemData.barcordStopDigitsList[optionItemCount];

						// Only labelled slots get here, each carrying its default text, enable
						// flag, initial display and scan start and end digits.
						optionItemListWork.Add(cfgOptionItemWork);
					}
				}

				// cfgDssWfWorktypeInfo->sWorktypeID[i].sOptionItem
				worktypeIdXmlData.arrOptionItemList = optionItemListWork;

				// Each worktype is added even when none of its slots had a label; its
				// arrOptionItemList is then an empty list.
				worktypeIDListWork.Add(worktypeIdXmlData);
			}
			// This replaces the previous arrWorktypeIDList, as the author list does in the method
			// above.
			xmlWorktypeData.arrWorktypeIDList = worktypeIDListWork;

			if (ds3500WorkytpeWndInfo.worktypeDataInfo.workTypeLockSetting == LockSetting.LockSetting_Lock)
			{
				// Worktype-list lock owner, handled by the same lock rule.
				xmlDeviceData.strWorktypeListSetupUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strWorktypeListSetupGroup = "";
				xmlDeviceData.strWorktypeListSetupUser = "";
			}

			if (ds3500WorkytpeWndInfo.worktypeDataInfo.promptSetting == OnOffSetting.OnOffSetting_On)
			{
				// The prompt is Enabled only for OnOffSetting_On; anything else gives Disabled.
				xmlDeviceData.uiWorktypeListDisplay = (uint)CfgDvElmtAdmWorktypeList.WorktypeListDisplay.Enabled;		// Worktype Prompt Display ON
			}
			else
			{
				xmlDeviceData.uiWorktypeListDisplay = (uint)CfgDvElmtAdmWorktypeList.WorktypeListDisplay.Disabled;		// Worktype Prompt Display OFF
			}

			if (ds3500WorkytpeWndInfo.worktypeDataInfo.promptLockSetting == LockSetting.LockSetting_Lock)
			{
				// Prompt lock owner, separate from the worktype-list lock.
				xmlDeviceData.strWorktypeListDisplayUser = targetDeviceName;
			}
			else
			{
				xmlDeviceData.strWorktypeListDisplayGroup = "";
				xmlDeviceData.strWorktypeListDisplayUser = "";
			}
		}
	}
}
