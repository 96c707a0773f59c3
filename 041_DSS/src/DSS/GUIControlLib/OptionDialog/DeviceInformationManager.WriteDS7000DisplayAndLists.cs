/*
 * Copies the DS-7000 option dialog state into configuration objects for XML output, with one
 * writer method for each dialog screen: basic display, advanced general, advanced display areas,
 * author list, worktype list and folder properties. Each writer reads dialog-side enums, flags and
 * arrays, either from a field of this class or from a parameter. It turns them into the uint codes
 * and strings of the target object, which every writer receives by ref so the field writes reach
 * the caller's object. Every lock setting follows one pattern: when locked, the User field gets
 * targetDeviceName; when unlocked, both the User and Group fields are cleared. The folder writer
 * resolves worktype names from the ds7000WorkytpeWndInfo field, not from the worktype data passed
 * to the worktype writer.
 */
using System.Collections;
using DSS;
using DSS.DeviceOperation;
using OptionManagement;
using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class DeviceInformationManager
    {
        #region ボタン操作オプションダイアログに表示する、Getter,Setterを行う

        /// <summary>
        /// Reads everything from ds7000BasicDisplayWndInfo and writes it into the display element.
        /// Most if/else-if chains here have no final else, so a setting value outside the listed
        /// cases leaves that uint field at whatever the caller's object already held. The codes
        /// follow branch position, not enum values: for example LightingTimeSetting.Min5 is written
        /// as 3 and AlwaysOn as 5.
        /// </summary>
        private void WriteDS7000BasicDisplaySettingToXMLData(string targetDeviceName, ref CfgDvElmtCmnDisplayForDS7000 xmlDeviceData)
        {
            //バックライト点灯・CTLの「バックライト点灯時間設定」の書き込み
            if (ds7000BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting == LightingTimeSetting.AlwaysOff)
            {
                // Backlight time codes run 0 to 5 in the order AlwaysOff, Sec30, Min1, Min5,
                // Min10, AlwaysOn.
                xmlDeviceData.uiLightingTime = (uint)0;
            }
            else if (ds7000BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting == LightingTimeSetting.Sec30)
            {
                xmlDeviceData.uiLightingTime = (uint)1;
            }
            else if (ds7000BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting == LightingTimeSetting.Min1)
            {
                xmlDeviceData.uiLightingTime = (uint)2;
            }
            else if (ds7000BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting == LightingTimeSetting.Min5)
            {
                xmlDeviceData.uiLightingTime = (uint)3;
            }
            else if (ds7000BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting == LightingTimeSetting.Min10)
            {
                xmlDeviceData.uiLightingTime = (uint)4;
            }
            else if (ds7000BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting == LightingTimeSetting.AlwaysOn)
            {
                xmlDeviceData.uiLightingTime = (uint)5;
            }
            //バックライト点灯・CTLの「バックライト点灯時間設定ユーザーロック」の書き込み
            if (ds7000BasicDisplayWndInfo.basicDisplayInfo.lightingTimeLockSetting == LockSetting.Lock)
            {
                // Locking writes only the User field, so the Group field keeps its incoming value.
                // Unlocking clears both fields, so an unlocked setting carries no leftover name
                // from an earlier write. The same pattern repeats for every lock in this file.
                xmlDeviceData.strLightingTimeUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strLightingTimeGroup = "";
                xmlDeviceData.strLightingTimeUser = "";
            }
            //バックライト点灯・CTLの「バックライト絞り込み時間設定」の書き込み
            if (ds7000BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting == DimLightTimeSetting.Sec5)
            {
                // Dim time codes run 0 to 4 for Sec5, Sec10, Sec30, Min1 and Min5.
                xmlDeviceData.uiDimLightTime = (uint)0;
            }
            else if (ds7000BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting == DimLightTimeSetting.Sec10)
            {
                xmlDeviceData.uiDimLightTime = (uint)1;
            }
            else if (ds7000BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting == DimLightTimeSetting.Sec30)
            {
                xmlDeviceData.uiDimLightTime = (uint)2;
            }
            else if (ds7000BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting == DimLightTimeSetting.Min1)
            {
                xmlDeviceData.uiDimLightTime = (uint)3;
            }
            else if (ds7000BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting == DimLightTimeSetting.Min5)
            {
                xmlDeviceData.uiDimLightTime = (uint)4;
            }
            //バックライト点灯・CTLの「バックライト絞り込み時間設定ユーザーロック」の書き込み
            if (ds7000BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strDimLightTimeUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strDimLightTimeGroup = "";
                xmlDeviceData.strDimLightTimeUser = "";
            }
            //バックライト点灯・CTLの「明るさ設定」の書き込み
            if (ds7000BasicDisplayWndInfo.basicDisplayInfo.brightnessSetting == (int)DS7000BrightnessSetting.Normal)
            {
                // brightnessSetting is an int, so it is compared with the enum cast to int. The
                // written code starts at 1, not 0: Normal gives 1, Bright 2 and Brighter 3. An int
                // matching none of the three leaves uiBrightness unchanged.
                xmlDeviceData.uiBrightness = (uint)1;
            }
            else if (ds7000BasicDisplayWndInfo.basicDisplayInfo.brightnessSetting == (int)DS7000BrightnessSetting.Bright)
            {
                xmlDeviceData.uiBrightness = (uint)2;
            }
            else if (ds7000BasicDisplayWndInfo.basicDisplayInfo.brightnessSetting == (int)DS7000BrightnessSetting.Brighter)
            {
                xmlDeviceData.uiBrightness = (uint)3;
            }
            //バックライト点灯・CTLの「明るさ設定ユーザーロック」の書き込み
            if (ds7000BasicDisplayWndInfo.basicDisplayInfo.brightnessLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strBrightnessUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strBrightnessGroup = "";
                xmlDeviceData.strBrightnessUser = "";
            }
            //バックライト点灯・CTLの「LEDモード」の書き込み
            if (ds7000BasicDisplayWndInfo.basicDisplayInfo.ledModeSetting == OnOffSetting.On)
            {
                // LED mode has an else branch: On writes 1 and every other OnOffSetting value
                // writes 0, so uiLEDMode is overwritten on every call.
                xmlDeviceData.uiLEDMode = (uint)1;
            }
            else
            {
                xmlDeviceData.uiLEDMode = (uint)0;
            }
            //バックライト点灯・CTLの「LEDモードユーザーロック」の書き込み
            if (ds7000BasicDisplayWndInfo.basicDisplayInfo.ledModeLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strLEDModeUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strLEDModeGroup = "";
                xmlDeviceData.strLEDModeUser = "";
            }
            //バックライト点灯・CTLの日付表示形式に関する情報の書き込み(uiFormat:0が和暦、1が西暦、2が表示しない)
            if (ds7000BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting == DateFormat.NoDispFormat)
            {
                // The branch order differs from the code order: NoDispFormat is written as 2,
                // AdFormat as 1 and EraFormat as 0, following the mapping stated in the comment
                // above.
                xmlDeviceData.uiFormat = (uint)2;
            }
            else if (ds7000BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting == DateFormat.AdFormat)
            {
                xmlDeviceData.uiFormat = (uint)1;
            }
            else if (ds7000BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting == DateFormat.EraFormat)
            {
                xmlDeviceData.uiFormat = (uint)0;
            }
            //バックライト点灯・CTLのPC設定情報の書き込み
            if (ds7000BasicDisplayWndInfo.usePCTimeSetting == true)
            {
                // usePCTimeSetting lives on ds7000BasicDisplayWndInfo itself, not on
                // basicDisplayInfo. true writes 1 and false writes 0, so this field is always
                // written.
                xmlDeviceData.uiUsePCSetting = (uint)1;
            }
            else
            {
                xmlDeviceData.uiUsePCSetting = (uint)0;
            }
            //バックライト点灯・CTLの「日付・時間形式ユーザロック」の書き込み
            if (ds7000BasicDisplayWndInfo.basicDisplayInfo.dateFormatLockSetting == LockSetting.Lock)
            {
                // This lock is written on its own after both the date format and the PC setting
                // flag; it does not depend on either value.
                xmlDeviceData.strDateFormatUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strDateFormatGroup = "";
                xmlDeviceData.strDateFormatUser = "";
            }
            //ボタン操作オプションダイアログの「時刻形式」の書き込み
            if (ds7000BasicDisplayWndInfo.basicDisplayInfo.timeFormatSetting == TimeFormat.Classic)
            {
                //XMLデータの時刻形式「0」は「12時間クラシック方式」
                xmlDeviceData.uiClockFormat = (uint)0;
            }
            else if (ds7000BasicDisplayWndInfo.basicDisplayInfo.timeFormatSetting == TimeFormat.TwentyFour)
            {
                //XMLデータの時刻形式「1」は「24時間方式」
                xmlDeviceData.uiClockFormat = (uint)1;
            }
            //ボタン操作オプションダイアログの「時刻形式ユーザーロック」の書き込み
            if (ds7000BasicDisplayWndInfo.basicDisplayInfo.timeFormatLockSetting == LockSetting.Lock)
            {
                // Only Classic (0) and TwentyFour (1) are handled above, so any other TimeFormat
                // leaves uiClockFormat as it was, while its lock is still written.
                xmlDeviceData.strClockFormatUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strClockFormatGroup = "";
                xmlDeviceData.strClockFormatUser = "";
            }
            //ボタン操作オプションダイアログの「表示言語」の書き込み
            switch (ds7000BasicDisplayWndInfo.basicDisplayInfo.language)
            {
                // Language codes do not follow the case order: English is 0, Spanish 5 and Italian
                // 6, for example. An unlisted LanguageSetting reaches the empty default and leaves
                // uiLanguage untouched, so each language needs its own case here to be written.
                case LanguageSetting.Russian:
                    xmlDeviceData.uiLanguage = (uint)1;
                    break;
                case LanguageSetting.German:
                    xmlDeviceData.uiLanguage = (uint)2;
                    break;
                case LanguageSetting.French:
                    xmlDeviceData.uiLanguage = (uint)3;
                    break;
                case LanguageSetting.English:
                    xmlDeviceData.uiLanguage = (uint)0;
                    break;
                case LanguageSetting.Italian:
                    xmlDeviceData.uiLanguage = (uint)6;
                    break;
                case LanguageSetting.Spanish:
                    xmlDeviceData.uiLanguage = (uint)5;
                    break;
                case LanguageSetting.Indonesian:
                    xmlDeviceData.uiLanguage = (uint)7;
                    break;
                case LanguageSetting.Japanese:
                    xmlDeviceData.uiLanguage = (uint)8;
                    break;
                case LanguageSetting.Chinese:
                    xmlDeviceData.uiLanguage = (uint)9;
                    break;
                case LanguageSetting.Mongolian:
                    xmlDeviceData.uiLanguage = (uint)10;
                    break;
                case LanguageSetting.Arabic:
                    xmlDeviceData.uiLanguage = (uint)11;
                    break;
                default:
                    break;
            }
            //ボタン操作オプションダイアログの「表示言語ユーザーロック」の書き込み
            if (ds7000BasicDisplayWndInfo.basicDisplayInfo.languageLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strLanguageUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strLanguageGroup = "";
                xmlDeviceData.strLanguageUser = "";
            }
        }
        #endregion

        #region DS_7000タブの各画面で使用する情報

        /// <summary>
        /// Unlike the display writers, this one takes its source as the advancedGeneralInfo
        /// parameter instead of reading a field, so the caller picks which AdvancedGeneralSetting
        /// is written. Each permission flag becomes 1 for EditFlag.Edit and 0 for any other value,
        /// so all three permission fields are always overwritten.
        /// </summary>
        private void WriteDS7000AdvancedGeneralSettingToXMLData(string targetDeviceName, AdvancedGeneralSetting advancedGeneralInfo, ref CfgDvElmtAdmGeneral xmlDeviceData)
        {
            //xmlデータの「共通事項:ファイル削除許可編集許可」の書き込み
            if (advancedGeneralInfo.fileDeletePermissionSetting == EditFlag.Edit)
            {
                //xmlデータの共通事項「ファイル削除許可編集許可」は「許可」を「1」で表わす。
                xmlDeviceData.uiPermissionFileDelete = (uint)1;
            }
            else
            {
                //xmlデータの共通事項「ファイル削除許可編集許可」は「禁止」を「0」で表わす。
                xmlDeviceData.uiPermissionFileDelete = (uint)0;
            }

            //xmlデータの「共通事項:設定変更編集許可」の書き込み
            if (advancedGeneralInfo.menuSetPermissionSetting == EditFlag.Edit)
            {
                xmlDeviceData.uiPermissionMenuSetting = (uint)1;
            }
            else
            {
                xmlDeviceData.uiPermissionMenuSetting = (uint)0;
            }

            //xmlデータの「共通事項:REWボタン設定許可」の書き込み
            if (advancedGeneralInfo.rewSetPermissionSetting == EditFlag.Edit)
            {
                xmlDeviceData.uiPermissionRewButton = (uint)1;
            }
            else
            {
                xmlDeviceData.uiPermissionRewButton = (uint)0;
            }

            //xmlデータの「共通事項:編集許可編集許可ユーザロック」の書き込み
            if (advancedGeneralInfo.permissionLockSetting == LockSetting.Lock)
            {
                // One lock covers all three permission flags above, stored in the
                // strPermissionUser/strPermissionGroup pair.
                xmlDeviceData.strPermissionUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strPermissionGroup = "";
                xmlDeviceData.strPermissionUser = "";
            }

            //xmlデータの「共通事項:スプラッシュメッセージ」の書き込み
            if (advancedGeneralInfo.splashMessageSetting == SplashMessage.None)
            {
                // Only None (0) and Custom (1) are mapped; any other SplashMessage value leaves
                // uiSplashMessageValue unchanged.
                xmlDeviceData.uiSplashMessageValue = (uint)0;
            }
            else if (advancedGeneralInfo.splashMessageSetting == SplashMessage.Custom)
            {
                xmlDeviceData.uiSplashMessageValue = (uint)1;
            }

            // The custom text is copied whatever the splash setting is, so a None setting still
            // carries the string last held in splashMessageStr.
            xmlDeviceData.strSplashMessageCustom = advancedGeneralInfo.splashMessageStr;

            //xmlデータの「共通事項:スプラッシュメッセージユーザーロック」の書き込み
            if (advancedGeneralInfo.splashMessageLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strSplashMessageUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strSplashMessageGroup = "";
                xmlDeviceData.strSplashMessageUser = "";
            }

            //xmlデータの「共通事項: スライドスイッチガイド」の書き込み
            if (advancedGeneralInfo.slideSwitchGuideSetting == OnOffSetting.On)
            {
                // On writes 1 and anything else writes 0, so the guide flag is always overwritten,
                // independently of its lock below.
                xmlDeviceData.uiSlideSwitchGuide = (uint)1;
            }
            else
            {
                xmlDeviceData.uiSlideSwitchGuide = (uint)0;
            }

            //xmlデータの「共通事項: スライドスイッチガイドユーザロック」の書き込み
            if (advancedGeneralInfo.slideSwitchGuideLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strSlideSwitchGuideUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strSlideSwitchGuideGroup = "";
                xmlDeviceData.strSlideSwitchGuideUser = "";
            }

            //xmlデータの「共通事項:ビープ」の書き込み
            if ((advancedGeneralInfo.beepEventTypeSetting & (uint)BeepEventType.Error) == (uint)BeepEventType.Error)
            {
                // beepEventTypeSetting is a bit set: each BeepEventType flag is tested with a mask
                // and mapped to its own 0/1 field, so several alarms can be on at once. For
                // example, a value holding the Error and Recording bits writes uiAlarmError = 1
                // and uiAlarmRecording = 1, while General, Important and Preend are written as 0.
                xmlDeviceData.uiAlarmError = (uint)1;
            }
            else
            {
                xmlDeviceData.uiAlarmError = (uint)0;
            }
            if ((advancedGeneralInfo.beepEventTypeSetting & (uint)BeepEventType.General) == (uint)BeepEventType.General)
            {
                xmlDeviceData.uiAlarmGeneral = (uint)1;
            }
            else
            {
                xmlDeviceData.uiAlarmGeneral = (uint)0;
            }
            if ((advancedGeneralInfo.beepEventTypeSetting & (uint)BeepEventType.Important) == (uint)BeepEventType.Important)
            {
                xmlDeviceData.uiAlarmImportant = (uint)1;
            }
            else
            {
                xmlDeviceData.uiAlarmImportant = (uint)0;
            }
            if ((advancedGeneralInfo.beepEventTypeSetting & (uint)BeepEventType.Preend) == (uint)BeepEventType.Preend)
            {
                xmlDeviceData.uiAlarmPreend = (uint)1;
            }
            else
            {
                xmlDeviceData.uiAlarmPreend = (uint)0;
            }
            if ((advancedGeneralInfo.beepEventTypeSetting & (uint)BeepEventType.Recording) == (uint)BeepEventType.Recording)
            {
                xmlDeviceData.uiAlarmRecording = (uint)1;
            }
            else
            {
                xmlDeviceData.uiAlarmRecording = (uint)0;
            }

            //xmlデータの「共通事項:ビープユーザロック」の書き込み
            if (advancedGeneralInfo.beepEventTypeLockSetting == LockSetting.Lock)
            {
                // A single lock covers all five alarm fields written above.
                xmlDeviceData.strAlarmUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strAlarmGroup = "";
                xmlDeviceData.strAlarmUser = "";
            }
        }
        #endregion

        //応用表示メニューの情報に関する書き込み
        private void WriteDS7000AdvancedDisplaySettingToXMLData(string targetDeviceName, ref CfgDvElmtAdmDisplay xmlDeviceData)
        {
            //xmlデータの「応用表示上部エリア」の書き込み
            switch (ds7000AdvancedDisplayInfo.upperAreaSetting)
            {
                // The three area switches share one mapping: Missing is written as 255, and the
                // remaining cases as 1, 2 and then 5 to 14 in the listed order, with no case
                // producing 3 or 4. A DisplayAreaSetting without a case reaches the empty default
                // and leaves the area field unchanged, so an added enum value needs a case in each
                // of the three switches.
                case DisplayAreaSetting.Missing:
                    xmlDeviceData.uiUpperArea = (uint)255;
                    break;
                case DisplayAreaSetting.Empty:
                    xmlDeviceData.uiUpperArea = (uint)1;
                    break;
                case DisplayAreaSetting.CurrentFileInfo:
                    xmlDeviceData.uiUpperArea = (uint)2;
                    break;
                case DisplayAreaSetting.Time:
                    xmlDeviceData.uiUpperArea = (uint)5;
                    break;
                case DisplayAreaSetting.Timer:
                    xmlDeviceData.uiUpperArea = (uint)6;
                    break;
                case DisplayAreaSetting.Battery:
                    xmlDeviceData.uiUpperArea = (uint)7;
                    break;
                case DisplayAreaSetting.BasicDisplay:
                    xmlDeviceData.uiUpperArea = (uint)8;
                    break;
                case DisplayAreaSetting.AdvancedDisplay:
                    xmlDeviceData.uiUpperArea = (uint)9;
                    break;
                case DisplayAreaSetting.SlideSwitchGuide:
                    xmlDeviceData.uiUpperArea = (uint)10;
                    break;
                case DisplayAreaSetting.EditFlag:
                    xmlDeviceData.uiUpperArea = (uint)11;
                    break;
                case DisplayAreaSetting.CurrentIndex:
                    xmlDeviceData.uiUpperArea = (uint)12;
                    break;
                case DisplayAreaSetting.RemainingRAM:
                    xmlDeviceData.uiUpperArea = (uint)13;
                    break;
                case DisplayAreaSetting.OverwriteRecording:
                    xmlDeviceData.uiUpperArea = (uint)14;
                    break;
                default:
                    break;
            }
            //xmlデータの「応用表示上部エリアユーザーロック」の書き込み
            if (ds7000AdvancedDisplayInfo.upperAreaLockSetting == LockSetting.Lock)
            {
                // Each area has its own lock, stored in separate User/Group pairs, so areas can be
                // locked one at a time.
                xmlDeviceData.strUpperAreaUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strUpperAreaGroup = "";
                xmlDeviceData.strUpperAreaUser = "";
            }

            //xmlデータの「応用表示中部エリア」の書き込み
            switch (ds7000AdvancedDisplayInfo.middleAreaSetting)
            {
                // Same mapping as the upper area, written to uiMiddleArea from middleAreaSetting.
                case DisplayAreaSetting.Missing:
                    xmlDeviceData.uiMiddleArea = (uint)255;
                    break;
                case DisplayAreaSetting.Empty:
                    xmlDeviceData.uiMiddleArea = (uint)1;
                    break;
                case DisplayAreaSetting.CurrentFileInfo:
                    xmlDeviceData.uiMiddleArea = (uint)2;
                    break;
                case DisplayAreaSetting.Time:
                    xmlDeviceData.uiMiddleArea = (uint)5;
                    break;
                case DisplayAreaSetting.Timer:
                    xmlDeviceData.uiMiddleArea = (uint)6;
                    break;
                case DisplayAreaSetting.Battery:
                    xmlDeviceData.uiMiddleArea = (uint)7;
                    break;
                case DisplayAreaSetting.BasicDisplay:
                    xmlDeviceData.uiMiddleArea = (uint)8;
                    break;
                case DisplayAreaSetting.AdvancedDisplay:
                    xmlDeviceData.uiMiddleArea = (uint)9;
                    break;
                case DisplayAreaSetting.SlideSwitchGuide:
                    xmlDeviceData.uiMiddleArea = (uint)10;
                    break;
                case DisplayAreaSetting.EditFlag:
                    xmlDeviceData.uiMiddleArea = (uint)11;
                    break;
                case DisplayAreaSetting.CurrentIndex:
                    xmlDeviceData.uiMiddleArea = (uint)12;
                    break;
                case DisplayAreaSetting.RemainingRAM:
                    xmlDeviceData.uiMiddleArea = (uint)13;
                    break;
                case DisplayAreaSetting.OverwriteRecording:
                    xmlDeviceData.uiMiddleArea = (uint)14;
                    break;
                default:
                    break;
            }
            //xmlデータの「応用表示中部エリアユーザーロック」の書き込み
            if (ds7000AdvancedDisplayInfo.middleAreaLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strMiddleAreaUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strMiddleAreaGroup = "";
                xmlDeviceData.strMiddleAreaUser = "";
            }

            //xmlデータの「応用表示下部エリア」の書き込み
            switch (ds7000AdvancedDisplayInfo.lowerAreaSetting)
            {
                // Same mapping again, written to uiLowerArea from lowerAreaSetting.
                case DisplayAreaSetting.Missing:
                    xmlDeviceData.uiLowerArea = (uint)255;
                    break;
                case DisplayAreaSetting.Empty:
                    xmlDeviceData.uiLowerArea = (uint)1;
                    break;
                case DisplayAreaSetting.CurrentFileInfo:
                    xmlDeviceData.uiLowerArea = (uint)2;
                    break;
                case DisplayAreaSetting.Time:
                    xmlDeviceData.uiLowerArea = (uint)5;
                    break;
                case DisplayAreaSetting.Timer:
                    xmlDeviceData.uiLowerArea = (uint)6;
                    break;
                case DisplayAreaSetting.Battery:
                    xmlDeviceData.uiLowerArea = (uint)7;
                    break;
                case DisplayAreaSetting.BasicDisplay:
                    xmlDeviceData.uiLowerArea = (uint)8;
                    break;
                case DisplayAreaSetting.AdvancedDisplay:
                    xmlDeviceData.uiLowerArea = (uint)9;
                    break;
                case DisplayAreaSetting.SlideSwitchGuide:
                    xmlDeviceData.uiLowerArea = (uint)10;
                    break;
                case DisplayAreaSetting.EditFlag:
                    xmlDeviceData.uiLowerArea = (uint)11;
                    break;
                case DisplayAreaSetting.CurrentIndex:
                    xmlDeviceData.uiLowerArea = (uint)12;
                    break;
                case DisplayAreaSetting.RemainingRAM:
                    xmlDeviceData.uiLowerArea = (uint)13;
                    break;
                case DisplayAreaSetting.OverwriteRecording:
                    xmlDeviceData.uiLowerArea = (uint)14;
                    break;
                default:
                    break;
            }
            //xmlデータの「応用表示下部エリアユーザーロック」の書き込み
            if (ds7000AdvancedDisplayInfo.lowerAreaLockSetting == LockSetting.Lock)
            {
                xmlDeviceData.strLowerAreaUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strLowerAreaGroup = "";
                xmlDeviceData.strLowerAreaUser = "";
            }
        }

        //権限者リストの情報に関する書き込みを行う
        private void WriteDS7000AuthorProfileListToXMLData(string targetDeviceName, ref CfgDvElmtAdmAuthorList xmlDeviceData, ref CfgWfAuthor xmlAuthorData)
        {
            // The list is built fresh on every call and replaces arrAuthorIDList as a whole after
            // the loop, so entries from an earlier write do not survive.
            ArrayList authorIDs = new ArrayList();
            // The loop stops at the smaller of the declared count and the ID array length. For
            // example, numOfAuthorProfileList = 5 with three IDs yields three entries, and a count
            // of 0 yields an empty list.
            for (int index = 0; index < ds7000AuthorProfileInfo.numOfAuthorProfileList && index < ds7000AuthorProfileInfo.authorIDList.Length; index++)
            {
                CfgWfAuthorID authorID = new CfgWfAuthorID();
                //xmlデータの「権限者ID」を更新
                authorID.strId = ds7000AuthorProfileInfo.authorIDList[index];
                //xmlデータの「権限者優先レベル」を更新
                if(index < ds7000AuthorProfileInfo.priorityLevelList.Length )
                {
                    // The priority comes from the parallel priorityLevelList when it reaches this
                    // index. With two priorities and three IDs, the third author gets the fallback
                    // priority 7.
                    authorID.uiPriority = (uint)ds7000AuthorProfileInfo.priorityLevelList[index];
                }
                else
                {
                    //値が足りていないときには「7」を割り当てる
                    authorID.uiPriority = (uint)7;
                }
                //声調ではデバイスへ転送は必ず行う
                authorID.uiTransferToDevice = (uint)1;

                //xmlデータの「権限者自分の権限者」を更新
                if (index == ds7000AuthorProfileInfo.activeAuthorProfileList)
                {
                    // The primary author is set only when activeAuthorProfileList equals an index
                    // that is actually written. If it is negative or past the last written entry,
                    // strAuthorListPrimaryAuthor keeps its previous value.
                    xmlDeviceData.strAuthorListPrimaryAuthor = ds7000AuthorProfileInfo.authorIDList[index];
                }
                // Every entry is marked with uiTransferToDevice = 1 before it is appended, and
                // entries are appended in index order, so the list order matches authorIDList.
                authorIDs.Add(authorID);
            }
            //xmlデータに権限者IDリストを更新
            xmlAuthorData.arrAuthorIDList = authorIDs;
            //xmlデータの「権限者リスト設定の編集」の更新
            if (ds7000AuthorProfileInfo.authorProfileLockSetting == LockSetting.Lock)
            {
                // This lock covers the list contents; the display prompt below has its own flag
                // and lock.
                xmlDeviceData.strAuthorListSetupUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strAuthorListSetupGroup = "";
                xmlDeviceData.strAuthorListSetupUser = "";
            }
            //xmlデータの「権限者リストの表示」の更新
            if (ds7000AuthorProfileInfo.promptSetting == OnOffSetting.On)
            {
                xmlDeviceData.uiAuthorListDisplay = (uint)1;
            }
            else
            {
                xmlDeviceData.uiAuthorListDisplay = (uint)0;
            }
            //xmlデータの「権限者リストの表示ユーザーロック」の更新
            if (ds7000AuthorProfileInfo.promptLockSetting == LockSetting.Lock)
            {
                // The display lock is separate from the setup lock above, so the prompt can be
                // locked without locking the list contents.
                xmlDeviceData.strAuthorListDisplayUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strAuthorListDisplayGroup = "";
                xmlDeviceData.strAuthorListDisplayUser = "";
            }
        }

        //業務指定リストの情報に関する書き込みを行う
        private void WriteDS7000WorktypeListToXMLData(string targetDeviceName, WorktypeListWndData workytpeWndInfo, ref CfgDvElmtAdmWorktypeList xmlDeviceData, ref CfgWfWorktype xmlWorktypeData)
        {
            // Built fresh on every call and assigned to arrWorktypeIDList after the loop,
            // replacing any earlier list.
            ArrayList worktypeIDs = new ArrayList();
            // Bounded by both workTypeListEntry and the name array length, like the author loop.
            // The description and barcode arrays are read with their own length checks, but
            // optionItemDataList is not checked, so it must hold an element for every index the
            // loop reaches.
            for (int index = 0; index < workytpeWndInfo.worktypeDataInfo.workTypeListEntry && index < workytpeWndInfo.worktypeDataInfo.workTypeNameList.Length; index++)
            {
                CfgWfWorktypeID worktypeID = new CfgWfWorktypeID();
                //xmlデータの「業務ID」を更新
                worktypeID.strId = workytpeWndInfo.worktypeDataInfo.workTypeNameList[index];

                //xmlデータの「業務IDの説明」を更新
                if (index < workytpeWndInfo.worktypeDescriptionList.Length)
                {
                    // When the description array is shorter than the name list, the worktype is
                    // written with an empty description.
                    worktypeID.strDescription = workytpeWndInfo.worktypeDescriptionList[index];
                }
                else
                {
                    //要素数が予め不足するときは空の値を設定しておく
                    worktypeID.strDescription = "";
                }

                //xmlデータの「業務IDのバーコード連携」を更新
                if (index < workytpeWndInfo.worktypeDataInfo.barcodeOptionList.Length)
                {
                    // Use is written as 1 and NotUse as 2. A value that is neither leaves
                    // uiBarcode at the initial value of the new CfgWfWorktypeID. When
                    // barcodeOptionList is too short, the entry gets 1, the same code as Use.
                    if (workytpeWndInfo.worktypeDataInfo.barcodeOptionList[index] == BarcodeOption.Use)
                    {
                        //DS-7000で使用するときは「1」で表わす
                        worktypeID.uiBarcode = (uint)1;
                    }
                    else if (workytpeWndInfo.worktypeDataInfo.barcodeOptionList[index] == BarcodeOption.NotUse)
                    {
                        //DS-7000で不使用の時は「2」で表わす
                        worktypeID.uiBarcode = (uint)2;
                    }
                }
                else
                {
                    //要素数が予め不足するときはデフォルト値を割り当てておく
                    worktypeID.uiBarcode = (uint)1;
                }
                //ボタン操作オプションのデバイスへの転送は必ず行う
                worktypeID.uiTransferToDevice = (uint)1;

                //業務IDの「オプションアイテムの情報」の更新
                ArrayList optionItems = new ArrayList();
                // Option items come from the entry at the same index. The inner loop always scans
                // ten slots, so labelList and the other per-item arrays must have at least ten
                // elements each.
                OptionItemData optionItemData = workytpeWndInfo.worktypeDataInfo.optionItemDataList[index];
                for (int itemIndex = 0; itemIndex < 10; itemIndex++)
                {
                    //ラベル情報を含むときだけ保存する。その他の情報のみの時は保存しない
                    if (string.IsNullOrEmpty(optionItemData.labelList[itemIndex]) == false)
                    {
                        // Slots without a label are dropped and the kept items are packed
                        // together. For example, labels only in slots 0 and 3 give a two-item list
                        // whose second item came from slot 3, so positions in arrOptionItemList
                        // need not match slot numbers.
                        CfgWfOptionItem optionItem = new CfgWfOptionItem();
                        //オプションアイテムの「ラベル」を更新
                        optionItem.strLabel = optionItemData.labelList[itemIndex];
                        //オプションアイテムの「デフォルト設定値」を更新
                        optionItem.strDefault = optionItemData.defaultList[itemIndex];
                        //オプションアイテムの「入力要否情報」を更新
                        if (optionItemData.inputList[itemIndex] == OnOffSetting.On)
                        {
                            optionItem.uiEnable = (uint)1;
                        }
                        else
                        {
                            optionItem.uiEnable = (uint)0;
                        }
                        //オプションアイテムの「入力ボタンのデフォルト」を更新
                        if (optionItemData.inputButtonDefaultList[itemIndex] == InputButtonDefault.Default)
                        {
                            // Default gives 1, Stored 2 and LatestEntry 3. Any other value falls
                            // back to 1, the same code as Default.
                            optionItem.uiInitDisplay = (uint)1;
                        }
                        else if (optionItemData.inputButtonDefaultList[itemIndex] == InputButtonDefault.Stored)
                        {
                            optionItem.uiInitDisplay = (uint)2;
                        }
                        else if (optionItemData.inputButtonDefaultList[itemIndex] == InputButtonDefault.LatestEntry)
                        {
                            optionItem.uiInitDisplay = (uint)3;
                        }
                        else
                        {
                            optionItem.uiInitDisplay = (uint)1;
                        }
                        //オプションアイテムの「バーコードスキャン開始桁数」を更新
                        optionItem.uiScanStart = (uint)optionItemData.barcordStartDigitsList[itemIndex];
                        //オプションアイテムの「バーコードスキャン終了桁数」を更新
                        optionItem.uiScanEnd = (uint)optionItemData.barcordStopDigitsList[itemIndex];
                        // Scan start and end digits are cast directly to uint with no range
                        // adjustment before the item is added.
                        optionItems.Add(optionItem);
                    }
                }
                //業務IDの「オプションアイテムの情報」の更新をXMLデータに反映させる
                worktypeID.arrOptionItemList = optionItems;

                // activeWorkTypeList picks the primary worktype by index. As with authors, an
                // index outside the written range leaves strWorktypeListPrimaryWorktype unchanged.
                if(index == workytpeWndInfo.worktypeDataInfo.activeWorkTypeList)
                {

                    xmlDeviceData.strWorktypeListPrimaryWorktype = workytpeWndInfo.worktypeDataInfo.workTypeNameList[index];
                }

                // Each worktype is marked for transfer with uiTransferToDevice = 1 and appended in
                // index order, like the author entries.
                worktypeIDs.Add(worktypeID);
            }
            //xmlデータに業務指定IDリストを更新
            xmlWorktypeData.arrWorktypeIDList = worktypeIDs;

            //xmlデータの「業務リスト設定の編集」の更新
            if (workytpeWndInfo.worktypeDataInfo.workTypeLockSetting == LockSetting.Lock)
            {
                // This lock covers the worktype list contents; the prompt display below has its
                // own lock.
                xmlDeviceData.strWorktypeListSetupUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strWorktypeListSetupGroup = "";
                xmlDeviceData.strWorktypeListSetupUser = "";
            }
            //xmlデータの「業務リストの表示」の更新
            if (workytpeWndInfo.worktypeDataInfo.promptSetting == OnOffSetting.On)
            {
                xmlDeviceData.uiWorktypeListDisplay = (uint)1;
            }
            else
            {
                xmlDeviceData.uiWorktypeListDisplay = (uint)0;
            }
            //xmlデータの「業務リストの表示ユーザーロック」の更新
            if (workytpeWndInfo.worktypeDataInfo.promptLockSetting == LockSetting.Lock)
            {
                // The display lock is independent of the setup lock above.
                xmlDeviceData.strWorktypeListDisplayUser = targetDeviceName;
            }
            else
            {
                xmlDeviceData.strWorktypeListDisplayGroup = "";
                xmlDeviceData.strWorktypeListDisplayUser = "";
            }
        }

        //フォルダプロパティリストの情報に関する書き込みを行う
        private void WriteDS7000FolderPropertListToXMLData(string targetDeviceName, ref CfgDvElmtAdmFolder xmlDeviceData)
        {
            // Built fresh and assigned to arrFolderList at the end, replacing any earlier folder
            // entries.
            ArrayList folders = new ArrayList();
            // The folder count is bounded by numOfEntry and folderNameList length. The other
            // per-folder arrays (property, assignment, lock flags, encryption, password, voice
            // recognition) are indexed without their own checks, so each must be at least as long
            // as the number of folders written.
            for (int index = 0; index < ds7000FolderInfo.folderProperty.numOfEntry && index < ds7000FolderInfo.folderProperty.folderNameList.Length; index++)
            {
                // Each folder starts as a new CfgDvFolder, so any field a branch below does not
                // write keeps that object's initial value. strWorkTypeName is written only when
                // assignedWorkTypeList[index] is at least 0 and below both workTypeListEntry and
                // the name array length of ds7000WorkytpeWndInfo. With three worktypes, an
                // assignment of 1 writes the second name, while -1 or 3 leaves the name unwritten.
                CfgDvFolder folder = new CfgDvFolder();
                //xmlデータの「フォルダ」の情報を更新
                folder.strFolderName = ds7000FolderInfo.folderProperty.folderNameList[index];

                //xmlデータの「フォルダ：ボイスマークの書き込み封止」の更新
                if (ds7000FolderInfo.folderProperty.folderPropertyList[index] == EnableSetting.Enable)
                {
                    // EnableSetting.Enable writes 1 and any other value writes 0.
                    folder.uiEnable = (uint)1;
                }
                else
                {
                    folder.uiEnable = (uint)0;
                }

                //xmlデータの「フォルダ：業務指定」の更新
                if ((ds7000FolderInfo.folderProperty.assignedWorkTypeList[index] >= 0) &&
                    (ds7000FolderInfo.folderProperty.assignedWorkTypeList[index] < ds7000WorkytpeWndInfo.worktypeDataInfo.workTypeListEntry) &&
                    (ds7000FolderInfo.folderProperty.assignedWorkTypeList[index] < ds7000WorkytpeWndInfo.worktypeDataInfo.workTypeNameList.Length))
                {
                    //業務指定は業務指定名で指定する
                    folder.strWorkTypeName = ds7000WorkytpeWndInfo.worktypeDataInfo.workTypeNameList[ds7000FolderInfo.folderProperty.assignedWorkTypeList[index]];
                }

                //xmlデータの「フォルダ：移動許可」の更新
                if (ds7000FolderInfo.folderProperty.deleteLockFlgList[index] == LockSetting.Lock)
                {
                    // deleteLockFlgList drives uiAutoLock: Lock writes 1 and any other value
                    // writes 0.
                    folder.uiAutoLock = (uint)1;
                }
                else
                {
                    folder.uiAutoLock = (uint)0;
                }

                //xmlデータの「フォルダ：暗号化設定」の更新
                if (ds7000FolderInfo.folderProperty.encryptionflgList[index] == OnOffSetting.On)
                {
                    // Encryption off writes 0. When it is on, DS5000 format gives 2 and DS6000
                    // gives 1, and any other format leaves uiEncryption at its initial value.
                    // strPassword is copied after this whether or not encryption is on.
                    if (ds7000FolderInfo.folderProperty.encryptionFormatList[index] == EncryptionFormat.DS5000)
                    {
                        folder.uiEncryption = (uint)2;
                    }
                    else if (ds7000FolderInfo.folderProperty.encryptionFormatList[index] == EncryptionFormat.DS6000)
                    {
                        folder.uiEncryption = (uint)1;
                    }
                }
                else
                {
                    folder.uiEncryption = 0;
                }

                //xmlデータの「フォルダ：暗号化の暗号化パスワード」の更新
                folder.strPassword = ds7000FolderInfo.folderProperty.encryptionPasswardList[index];

                //xmlデータの「フォルダ：フォルダプロパティのユーザーロック設定」の更新
                if (ds7000FolderInfo.folderProperty.folderPropertyLockSettingList[index] == LockSetting.Lock)
                {
                    // Each folder has its own lock entry, so the User/Group pattern applies per
                    // folder rather than to the whole list.
                    folder.strUser = targetDeviceName;
                }
                else
                {
                    folder.strGroup = "";
                    folder.strUser = "";
                }

                //xmlデータの「ボイス認識情報」の更新
                if (ds7000FolderInfo.folderProperty.voiceRecognitionPropertyList[index] == VoiceRecognitionSetting.Off)
                {
                    // Only VoiceRecognitionSetting.Off writes 0; every other value writes 1.
                    folder.VoiceRecognition = (uint)0;
                }
                else
                {
                    folder.VoiceRecognition = (uint)1;
                }

                // Folders are appended in index order, so arrFolderList follows folderNameList.
                folders.Add(folder);
            }
            //xmlデータに「フォルダ」のデータを更新する
            xmlDeviceData.arrFolderList = folders;
        }
    }
}
