/*==========================================================================*/
/*                                                                          */
/*   CLASS NAME    : UpdateDeviceInformation                                */
/*                                                                          */
/*   DESCRIPTION   : デバイスの情報を更新するclass                          */
/*                                                                          */
/*   VERSION       : 6.0.1                                                  */
/*   CREATE DATE   : 2014/02/10                                             */
/*   UPDATE        : 2014/11/10                                             */
/*==========================================================================*/

using System;
using System.Collections;
using DSS.DeviceOperation;
using OptionManagement;

namespace DSS.GUIControlLib
{
    partial class UpdateDeviceInformation
    {
        /// <summary>
        /// 共通：表示(DS-7000)
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <param name="optDevice"></param>
        /// <returns>更新：データ or 更新なし：null</returns>
        private BasicDisplaySetting CreateUpdateCommonDisplayInfoDS7000(Device targetDevice, CfgDvDevice optDevice)
        {
            //ObtionManagementのXML設定値取得
            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateCommonDisplayInfo", "GetXMLData");
            // Holds the display element taken from the option configuration. It stays null when
            // the device's element list has no entry of that exact runtime type, and the method
            // then stops before touching the device.
            CfgDvElmtCmnDisplayForDS7000 optData = null;
            // Only the first matching entry is used. Any later entries of the same type in
            // hstElementList are ignored because of the break.
            foreach (DictionaryEntry entry in optDevice.hstElementList)
            {
                // The comparison uses GetType() equality, so it matches only objects whose runtime
                // type is exactly CfgDvElmtCmnDisplayForDS7000. An instance of a type derived from
                // it would not match, and the method would return null.
                if (entry.Value.GetType() == typeof(OptionManagement.CfgDvElmtCmnDisplayForDS7000))
                {
                    optData = (CfgDvElmtCmnDisplayForDS7000)entry.Value;
                    break;
                }
            }
            // Without a display element in the configuration there is nothing to transfer. Null
            // tells the caller that no display update is needed.
            if (null == optData)
            {
                return null;
            }

            //デバイスから設定値取得
            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateCommonDisplayInfo", "GetDeviceData");
            // The using block disposes the AutoCriticalSection on every exit, including the early
            // returns inside it. Every device read below therefore happens while the section
            // object for this storage device is alive.
            using (AutoCriticalSection section = new AutoCriticalSection(targetDevice.storageDev))
            {
                // When the section reports it is not enabled, the device is never read. Control
                // falls through to the final return null, so callers cannot tell this case apart
                // from "nothing changed".
                if (section.IsEnable())
                {
                    // Receives the device's current basic display settings. This object is edited
                    // in place below and becomes the return value when anything differs from the
                    // snapshot.
                    BasicDisplaySetting beforeBasicDisplay = null;
                    //決められたタイミング
                    targetDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicDisplaySetting(out beforeBasicDisplay);
                    // A null result from the device read means there is no baseline to compare
                    // against, so no update object is built.
                    if (null == beforeBasicDisplay)
                    {
                        return null;
                    }

                    // The Clone taken on the next line is the baseline that
                    // IsUpdateBasicDisplaySettingDS7000 compares against at the end. Only the
                    // fetched object is changed by the steps below.
                    Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateCommonDisplayInfo", "CreateUpdateData");
                    //更新予定データの作成
                    BasicDisplaySetting copyBeforeBasicDisplay = (BasicDisplaySetting)beforeBasicDisplay.Clone();

                    //ロック設定
                    bool blMode = IsLocked(optData.strLightingTimeGroup, optData.strLightingTimeUser);
                    // Each item follows the same pattern. IsLocked gives blMode for the item's
                    // group/user pair, and the lock field is written only when the device reports
                    // it as something other than InvalidValue. A device that does not support an
                    // item keeps its InvalidValue untouched.
                    if (beforeBasicDisplay.lightingTimeLockSetting != LockSetting.InvalidValue)
                    {
                        beforeBasicDisplay.lightingTimeLockSetting = (blMode ? LockSetting.Lock : LockSetting.Unlock);
                    }

                    //点灯時間
                    if (beforeBasicDisplay.lightingTimeSetting != LightingTimeSetting.InvalidValue)
                    {
                        // The configured value is applied when the item is locked, even if
                        // IsTransfer says no. When it is unlocked, the value is applied only if
                        // its transfer flag passes IsTransfer. When neither holds, the device
                        // value is kept.
                        if (blMode || IsTransfer(optData.uiLightingTimeTransferValue))
                        {
                            try
                            {
                                // The configured number is cast straight to LightingTimeSetting,
                                // with no range mapping.
                                beforeBasicDisplay.lightingTimeSetting = (LightingTimeSetting)optData.uiLightingTime;
                            }
                            catch (Exception exc)
                            {
                                // If the assignment throws, the exception is logged as a warning
                                // and the lighting time falls back to ThirtySeconds. The update is
                                // not abandoned.
                                Log.Output(Log.LogType.Warn, System.Reflection.MethodInfo.GetCurrentMethod(), "basicDisplay.lightingTimeSettingの設定で例外発生", exc);
                                beforeBasicDisplay.lightingTimeSetting = LightingTimeSetting.ThirtySeconds;
                            }
                        }
                    }

                    //ロック設定
                    blMode = IsLocked(optData.strDimLightTimeGroup, optData.strDimLightTimeUser);
                    if (beforeBasicDisplay.dimLightTimeLockSetting != LockSetting.InvalidValue)
                    {
                        beforeBasicDisplay.dimLightTimeLockSetting = (blMode ? LockSetting.Lock : LockSetting.Unlock);
                    }

                    //復帰までの時間
                    if (beforeBasicDisplay.dimLightTimeSetting != DimLightTimeSetting.InvalidValue)
                    {
                        if (blMode || IsTransfer(optData.uiDimLightTimeTransferValue))
                        {
                            // Like lighting time, the dim light time is a direct numeric cast of
                            // the configured value. Unlike lighting time, there is no fallback
                            // value here.
                            beforeBasicDisplay.dimLightTimeSetting = (DimLightTimeSetting)optData.uiDimLightTime;
                        }
                    }

                    //ロック設定
                    blMode = IsLocked(optData.strBrightnessGroup, optData.strBrightnessUser);
                    // The brightness lock follows the same rule as the other items. The brightness
                    // value itself, handled next, is not gated by blMode or IsTransfer.
                    if (beforeBasicDisplay.brightnessLockSetting != LockSetting.InvalidValue)
                    {
                        beforeBasicDisplay.brightnessLockSetting = (blMode ? LockSetting.Lock : LockSetting.Unlock);
                    }

                    //明るさ
                    if (beforeBasicDisplay.brightnessSetting != 250)
                    {
                        // Brightness is written whenever the device value is not 250, regardless
                        // of lock or transfer flag. The device value is one lower than the
                        // configured one: for example, uiBrightness 5 is stored as 4.
                        beforeBasicDisplay.brightnessSetting = (byte)(optData.uiBrightness - 1);
                    }

                    //ロック設定
                    blMode = IsLocked(optData.strLEDModeGroup, optData.strLEDModeUser);
                    // Locking for the lamp (LED) mode is taken from its own group/user pair.
                    // blMode is reassigned here, so earlier items' lock results do not carry over.
                    if (beforeBasicDisplay.ledModeLockSetting != LockSetting.InvalidValue)
                    {
                        beforeBasicDisplay.ledModeLockSetting = (blMode ? LockSetting.Lock : LockSetting.Unlock);
                    }
                    //ランプ表示
                    if (beforeBasicDisplay.ledModeSetting != OnOffSetting.InvalidValue)
                    {
                        if (blMode || IsTransfer(optData.uiLEDModeTransferValue))
                        {
                            // A configured 0 turns the lamp display Off. Any other value, not only
                            // 1, turns it On.
                            if (optData.uiLEDMode == 0)
                            {
                                beforeBasicDisplay.ledModeSetting = OnOffSetting.Off;
                            }
                            else
                            {
                                beforeBasicDisplay.ledModeSetting = OnOffSetting.On;
                            }
                        }
                    }

                    //ロック設定
                    blMode = IsLocked(optData.strDateFormatGroup, optData.strDateFormatUser);
                    // The date format lock is written only for devices that report a valid lock
                    // setting. The format value below is independently guarded by its own
                    // InvalidValue check.
                    if (beforeBasicDisplay.dateFormatLockSetting != LockSetting.InvalidValue)
                    {
                        beforeBasicDisplay.dateFormatLockSetting = (blMode ? LockSetting.Lock : LockSetting.Unlock);
                    }
                    //日付表示
                    if (beforeBasicDisplay.dateFormatSetting != DateFormat.InvalidValue)
                    {
                        if (blMode || IsTransfer(optData.uiFormatTransferValue))
                        {
                            // The configured numbers map as 2 to MonthDay, 1 to YearMonth and 0 to
                            // DayMonth. Any other number leaves the device's current date format
                            // unchanged, even when the item is locked.
                            if (optData.uiFormat == 2)
                            {
                                beforeBasicDisplay.dateFormatSetting = DateFormat.MonthDay;
                            }
                            else if (optData.uiFormat == 1)
                            {
                                beforeBasicDisplay.dateFormatSetting = DateFormat.YearMonth;
                            }
                            else if (optData.uiFormat == 0)
                            {
                                beforeBasicDisplay.dateFormatSetting = DateFormat.DayMonth;
                            }
                        }
                    }

                    //ロック設定
                    blMode = IsLocked(optData.strClockFormatGroup, optData.strClockFormatUser);
                    // The time format lock uses the clock-format group/user pair from the
                    // configuration.
                    if (beforeBasicDisplay.timeFormatLockSetting != LockSetting.InvalidValue)
                    {
                        beforeBasicDisplay.timeFormatLockSetting = (blMode ? LockSetting.Lock : LockSetting.Unlock);
                    }
                    //時刻表示
                    if (beforeBasicDisplay.timeFormatSetting != TimeFormat.InvalidValue)
                    {
                        if (blMode || IsTransfer(optData.uiClockFormatTransferValue))
                        {
                            // 0 maps to HHmmss and 1 to AmPmHHmmss. Other values leave the
                            // device's time format as it was.
                            if (optData.uiClockFormat == 0)
                            {
                                beforeBasicDisplay.timeFormatSetting = TimeFormat.HHmmss;
                            }
                            else if (optData.uiClockFormat == 1)
                            {
                                beforeBasicDisplay.timeFormatSetting = TimeFormat.AmPmHHmmss;
                            }
                        }
                    }

                    //ロック設定
                    blMode = IsLocked(optData.strLanguageGroup, optData.strLanguageUser);
                    // The language lock is computed from the language group/user pair. It also
                    // gates the language value below through blMode.
                    if (beforeBasicDisplay.languageLockSetting != LockSetting.InvalidValue)
                    {
                        beforeBasicDisplay.languageLockSetting = (blMode ? LockSetting.Lock : LockSetting.Unlock);
                    }
                    //言語設定
                    if (beforeBasicDisplay.language != LanguageSetting.InvalidValue)
                    {
                        // The configured numbers map out of enum order: 0 TraditionalChinese, 1
                        // Japanese, 2 English, 3 Korean, 4 SimplifiedChinese, 5 German, 6 French,
                        // 7 Spanish, 8 Turkish, 9 Polish, 10 Russian, 11 NewGreek. For example,
                        // uiLanguage 5 selects German. Numbers outside 0 to 11 leave the language
                        // unchanged.
                        if (blMode || IsTransfer(optData.uiLanguageTransferValue))
                        {
                            //日本語
                            if (optData.uiLanguage == 1)
                            {
                                beforeBasicDisplay.language = LanguageSetting.Japanese;
                            }
                                //英語
                            else if (optData.uiLanguage == 2)
                            {
                                beforeBasicDisplay.language = LanguageSetting.English;
                            }
                                //韓国語
                            else if (optData.uiLanguage == 3)
                            {
                                beforeBasicDisplay.language = LanguageSetting.Korean;
                            }
                                //中国語（簡体字）
                            else if (optData.uiLanguage == 4)
                            {
                                beforeBasicDisplay.language = LanguageSetting.SimplifiedChinese;
                            }
                                //中国語（繁体字）
                            else if (optData.uiLanguage == 0)
                            {
                                beforeBasicDisplay.language = LanguageSetting.TraditionalChinese;
                            }
                                //フランス語
                            else if (optData.uiLanguage == 6)
                            {
                                beforeBasicDisplay.language = LanguageSetting.French;
                            }
                                //ドイツ語
                            else if (optData.uiLanguage == 5)
                            {
                                beforeBasicDisplay.language = LanguageSetting.German;
                            }
                                //ギリシャ語
                            else if (optData.uiLanguage == 11)
                            {
                                beforeBasicDisplay.language = LanguageSetting.NewGreek;
                            }
                                //トルコ語
                            else if (optData.uiLanguage == 8)
                            {
                                beforeBasicDisplay.language = LanguageSetting.Turkish;
                            }
                                //ロシア語
                            else if (optData.uiLanguage == 10)
                            {
                                beforeBasicDisplay.language = LanguageSetting.Russian;
                            }
                                //ポーランド語
                            else if (optData.uiLanguage == 9)
                            {
                                beforeBasicDisplay.language = LanguageSetting.Polish;
                            }
                                //スペイン語
                            else if (optData.uiLanguage == 7)
                            {
                                beforeBasicDisplay.language = LanguageSetting.Spanish;
                            }
                        }
                    }

                    // The edited object is returned only when at least one compared field now
                    // differs from the snapshot. Otherwise the method ends with null, so the
                    // caller can skip writing to the device.
                    Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateCommonDisplayInfo", "StartCompareData");
                    //比較開始、変更あり？
                    if (true == IsUpdateBasicDisplaySettingDS7000(copyBeforeBasicDisplay, beforeBasicDisplay))
                    {
                        return beforeBasicDisplay;
                    }
                }
                // Reached when the section is not enabled or when nothing changed. Both cases
                // yield null.
                return null;
            }
        }

        /// <summary>
        /// 基本表示設定の選択準備
        /// </summary>
        /// <param name="compareData1">比較データ１</param>
        /// <param name="compareData2">比較データ２</param>
        /// <returns>比較データの比較(true/違い false/同値)</returns>
        private bool IsUpdateBasicDisplaySettingDS7000(BasicDisplaySetting compareData1, BasicDisplaySetting compareData2)
        {
            // The method compares the lock field and the value field of all seven display items:
            // lighting time, dim light time, brightness, LED mode, date format, time format and
            // language. It returns true on the first difference. Any new field set in
            // CreateUpdateCommonDisplayInfoDS7000 must also be added here, or a change to it alone
            // will not trigger an update.
            if (compareData1.lightingTimeLockSetting != compareData2.lightingTimeLockSetting)
            {
                return true;
            }
            if (compareData1.lightingTimeSetting != compareData2.lightingTimeSetting)
            {
                return true;
            }
            if (compareData1.dimLightTimeLockSetting != compareData2.dimLightTimeLockSetting)
            {
                return true;
            }
            if (compareData1.dimLightTimeSetting != compareData2.dimLightTimeSetting)
            {
                return true;
            }
            if (compareData1.brightnessLockSetting != compareData2.brightnessLockSetting)
            {
                return true;
            }
            if (compareData1.brightnessSetting != compareData2.brightnessSetting)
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
            // All fourteen fields are equal, so the settings are the same and no write is needed.
            return false;
        }

        /// <summary>
        /// 管理：基本(共通)
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <param name="optDevice"></param>
        /// <returns>更新：データ or 更新なし：null</returns>
        private AdvancedGeneralSetting CreateUpdateAdministrativeGeneralInfo(Device targetDevice, CfgDvDevice optDevice)
        {
            //ObtionManagementのXML設定値取得
            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeGeneralInfo", "GetXMLData");
            // Holds the administrative general element, found by exact runtime type in the same
            // first-match way as the display element.
            CfgDvElmtAdmGeneral optData = null;
            foreach (DictionaryEntry entry in optDevice.hstElementList)
            {
                if (entry.Value.GetType() == typeof(OptionManagement.CfgDvElmtAdmGeneral))
                {
                    optData = (CfgDvElmtAdmGeneral)entry.Value;
                    break;
                }
            }
            // With no administrative general element configured, null signals that no update is
            // needed.
            if (null == optData)
            {
                return null;
            }

            //デバイスから設定値取得
            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeGeneralInfo", "GetDeviceData");
            // The critical section covers the read, edit and compare steps, and it is disposed on
            // each return inside the block.
            using (AutoCriticalSection section = new AutoCriticalSection(targetDevice.storageDev))
            {
                if (section.IsEnable())
                {
                    AdvancedGeneralSetting beforeAdvancedGeneral = null;
                    //決められたタイミング
                    targetDevice.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSetting(out beforeAdvancedGeneral);
                    if (null == beforeAdvancedGeneral)
                    {
                        return null;
                    }

                    // As in the display method, the clone made next is the unchanged baseline, and
                    // beforeAdvancedGeneral is edited in place.
                    Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeGeneralInfo", "CreateUpdateData");
                    //更新予定データの作成
                    AdvancedGeneralSetting copyBeforeAdvancedGeneral = (AdvancedGeneralSetting)beforeAdvancedGeneral.Clone();

                    //ロック設定
                    bool blMode = IsLocked(optData.strPermissionGroup, optData.strPermissionUser);
                    // A single lock result from the permission group/user pair gates all three
                    // permission values that follow: file delete, menu setting and REW button.
                    if (beforeAdvancedGeneral.permissionLockSetting != LockSetting.InvalidValue)
                    {
                        beforeAdvancedGeneral.permissionLockSetting = (blMode ? LockSetting.Lock : LockSetting.Unlock);
                    }
                    //ファイル削除権限
                    if (beforeAdvancedGeneral.fileDeletePermissionSetting != EditFlag.InvalidValue)
                    {
                        // For every permission item, a configured 0 means Allow and any other
                        // value means Forbid. Each item has its own transfer flag but shares the
                        // permission lock.
                        if (blMode || IsTransfer(optData.uiPermissionFileDeleteTransferValue))
                        {
                            if (optData.uiPermissionFileDelete == 0)
                            {
                                beforeAdvancedGeneral.fileDeletePermissionSetting = EditFlag.Allow;
                            }
                            else
                            {
                                beforeAdvancedGeneral.fileDeletePermissionSetting = EditFlag.Forbid;
                            }
                        }
                    }

                    //メニュー設定の編集権限
                    if (beforeAdvancedGeneral.menuSetPermissionSetting != EditFlag.InvalidValue)
                    {
                        // Menu-setting permission is applied when the permission lock is on or its
                        // own transfer flag passes. The device must also report a valid value for
                        // it.
                        if (blMode || IsTransfer(optData.uiPermissionMenuSettingTransferValue))
                        {
                            if (optData.uiPermissionMenuSetting == 0)
                            {
                                beforeAdvancedGeneral.menuSetPermissionSetting = EditFlag.Allow;
                            }
                            else
                            {
                                beforeAdvancedGeneral.menuSetPermissionSetting = EditFlag.Forbid;
                            }
                        }
                    }

                    //REWボタン上書き不可設定の編集権限
                    if (beforeAdvancedGeneral.rewSetPermissionSetting != EditFlag.InvalidValue)
                    {
                        // REW button permission uses the same 0-is-Allow mapping, under the shared
                        // permission lock.
                        if (blMode || IsTransfer(optData.uiPermissionRewButtonTransferValue))
                        {
                            if (optData.uiPermissionRewButton == 0)
                            {
                                beforeAdvancedGeneral.rewSetPermissionSetting = EditFlag.Allow;
                            }
                            else
                            {
                                beforeAdvancedGeneral.rewSetPermissionSetting = EditFlag.Forbid;
                            }
                        }
                    }

                    //ロック設定
                    blMode = IsLocked(optData.strSplashMessageGroup, optData.strSplashMessageUser);
                    // The splash message lock gates both the message mode and the custom message
                    // text below.
                    if (beforeAdvancedGeneral.splashMessageLockSetting != LockSetting.InvalidValue)
                    {
                        beforeAdvancedGeneral.splashMessageLockSetting = (blMode ? LockSetting.Lock : LockSetting.Unlock);
                    }

                    //メッセージ設定
                    if (beforeAdvancedGeneral.splashMessageSetting != SplashMessage.InvalidValue)
                    {
                        // 0 selects Hide and 1 selects Default. Any other configured value leaves
                        // the device's message mode unchanged.
                        if (blMode || IsTransfer(optData.uiSplashMessageValueTransferValue))
                        {
                            if (optData.uiSplashMessageValue == 0)
                            {
                                beforeAdvancedGeneral.splashMessageSetting = SplashMessage.Hide;           //表示しない
                            }
                            else if (optData.uiSplashMessageValue == 1)
                            {
                                beforeAdvancedGeneral.splashMessageSetting = SplashMessage.Default;        //標準のメッセージ
                            }
                        }

                        // The custom text has its own transfer flag. It is still written only when
                        // the device reports a valid splash message mode, because it sits inside
                        // that guard.
                        if (blMode || IsTransfer(optData.uiSplashMessageCustomTransferValue))
                        {
                            beforeAdvancedGeneral.splashMessageStr = optData.strSplashMessageCustom;
                        }
                    }

                    //ロック設定
                    blMode = IsLocked(optData.strSlideSwitchGuideGroup, optData.strSlideSwitchGuideUser);
                    // The slide switch guide lock is taken from its own group/user pair.
                    if (beforeAdvancedGeneral.slideSwitchGuideLockSetting != LockSetting.InvalidValue)
                    {
                        beforeAdvancedGeneral.slideSwitchGuideLockSetting = (blMode ? LockSetting.Lock : LockSetting.Unlock);
                    }
                    //スライドスイッチガイド
                    if (beforeAdvancedGeneral.slideSwitchGuideSetting != OnOffSetting.InvalidValue)
                    {
                        if (blMode || IsTransfer(optData.uiSlideSwitchGuideTransferValue))
                        {
                            // A configured 0 switches the guide Off, and any other value switches
                            // it On.
                            if (optData.uiSlideSwitchGuide == 0)
                                beforeAdvancedGeneral.slideSwitchGuideSetting = OnOffSetting.Off;
                            else
                                beforeAdvancedGeneral.slideSwitchGuideSetting = OnOffSetting.On;
                        }
                    }

                    //ロック設定
                    blMode = IsLocked(optData.strAlarmGroup, optData.strAlarmUser);
                    // The alarm group/user lock gates all five beep event bits handled below.
                    if (beforeAdvancedGeneral.beepEventTypeLockSetting != LockSetting.InvalidValue)
                    {
                        beforeAdvancedGeneral.beepEventTypeLockSetting = (blMode ? LockSetting.Lock : LockSetting.Unlock);
                    }

                    //エラー発生時
                    if (beforeAdvancedGeneral.beepEventTypeSetting != 64250)
                    {
                        // The device value is treated as a BeepEventType bit set and is changed
                        // one flag at a time. Bits that none of the five alarm items touch are
                        // carried over unchanged. The block is skipped entirely when the device
                        // value is 64250.
                        BeepEventType eventType = (BeepEventType)beforeAdvancedGeneral.beepEventTypeSetting;
                        // Each alarm item clears its flag when configured as 0 and sets it
                        // otherwise. For example, if the device has Error and Preend set and only
                        // uiAlarmError is 0 and transferred, the result keeps Preend and drops
                        // Error.
                        if (blMode || IsTransfer(optData.uiAlarmErrorTransferValue))
                        {
                            if (optData.uiAlarmError == 0)
                                eventType &= ~(BeepEventType.Error);
                            else
                                eventType |= (BeepEventType.Error);
                        }

                        //リミット終了時
                        if (blMode || IsTransfer(optData.uiAlarmPreendTransferValue))
                        {
                            if (optData.uiAlarmPreend == 0)
                                eventType &= ~(BeepEventType.Preend);
                            else
                                eventType |= (BeepEventType.Preend);
                        }
                        //録音中の重要なメッセージ時
                        if (blMode || IsTransfer(optData.uiAlarmImportantTransferValue))
                        {
                            if (optData.uiAlarmImportant == 0)
                                eventType &= ~(BeepEventType.Important);
                            else
                                eventType |= (BeepEventType.Important);
                        }
                        //その他の使用中のメッセージ時
                        if (blMode || IsTransfer(optData.uiAlarmGeneralTransferValue))
                        {
                            if (optData.uiAlarmGeneral == 0)
                                eventType &= ~(BeepEventType.General);
                            else
                                eventType |= (BeepEventType.General);
                        }
                        //記録残量警告時
                        if (blMode || IsTransfer(optData.uiAlarmRecordingTransferValue))
                        {
                            // The recording warning flag is cleared for both 0 and int.MaxValue.
                            // Any other configured value sets it.
                            if (optData.uiAlarmRecording == int.MaxValue || optData.uiAlarmRecording == 0)
                                eventType &= ~(BeepEventType.Recording);
                            else
                                eventType |= (BeepEventType.Recording);
                        }
                        // The edited flag set is written back as a ushort. Only the bits changed
                        // above differ from the value read from the device.
                        beforeAdvancedGeneral.beepEventTypeSetting = (ushort)eventType;
                    }

                    // The comparison covers the permission, splash, slide switch and beep fields.
                    // It does not cover the removable-media fields, which the ForCommon method and
                    // its comparer handle.
                    Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeGeneralInfo", "StartCompareData");
                    //比較開始、変更あり？
                    if (true == IsUpdateAdvancedGeneralSetting(copyBeforeAdvancedGeneral, beforeAdvancedGeneral))
                    {
                        return beforeAdvancedGeneral;
                    }
                }
                // Null here means either that the section was not enabled or that none of the
                // compared administrative fields changed.
                return null;
            }
        }

        /// <summary>
        /// 管理：設定(共通)
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <param name="optDevice"></param>
        /// <returns>更新：データ or 更新なし：null</returns>
        private AdvancedGeneralSetting CreateUpdateAdministrativeGeneralInfoForCommon(Device targetDevice, CfgDvDevice optDevice)
        {
            //ObtionManagementのXML設定値取得
            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeGeneralInfoForCommon", "GetXMLData");
            // Holds the common general element, matched by exact runtime type. Only the
            // removable-media (SD card slot) setting is taken from it.
            CfgDvElmtCmnGeneral optData = null;
            foreach (DictionaryEntry entry in optDevice.hstElementList)
            {
                if (entry.Value.GetType() == typeof(OptionManagement.CfgDvElmtCmnGeneral))
                {
                    optData = (CfgDvElmtCmnGeneral)entry.Value;
                    break;
                }
            }
            if (null == optData)
            {
                return null;
            }

            //デバイスから設定値取得
            Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeGeneralInfoForCommon", "GetDeviceData");
            using (AutoCriticalSection section = new AutoCriticalSection(targetDevice.storageDev))
            {
                // This method reads the device's AdvancedGeneralSetting again under its own
                // critical section, separately from CreateUpdateAdministrativeGeneralInfo.
                if (section.IsEnable())
                {
                    AdvancedGeneralSetting beforeAdvancedGeneral = null;
                    //決められたタイミング
                    targetDevice.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSetting(out beforeAdvancedGeneral);
                    if (null == beforeAdvancedGeneral)
                    {
                        return null;
                    }

                    // The baseline clone lets IsUpdateAdvancedGeneralSettingForCommon detect
                    // changes to the two removable-media fields only.
                    Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeGeneralInfoForCommon", "CreateUpdateData");
                    //更新予定データの作成
                    AdvancedGeneralSetting copyBeforeAdvancedGeneral = (AdvancedGeneralSetting)beforeAdvancedGeneral.Clone();

                    //ロック設定
                    bool blMode = IsLocked(optData.strDisableSDCardSlotGroup, optData.strDisableSDCardSlotUser);
                    // The removable-media lock is written only when the device reports a valid
                    // lock value.
                    if (beforeAdvancedGeneral.enableRemovableMediaLockSetting != LockSetting.InvalidValue)
                    {
                        beforeAdvancedGeneral.enableRemovableMediaLockSetting = (blMode ? LockSetting.Lock : LockSetting.Unlock);
                    }

                    //SDカードスロットの無効/有効設定
                    if (beforeAdvancedGeneral.enableRemovableMedia != EnableSetting.InvalidValue)
                    {
                        if (blMode || IsTransfer(optData.uiDisableSDCardSlotTransferValue))
                        {
                            // Only a configured 1 yields EnableSetting.On. Every other value,
                            // including 0, yields Off.
                            if (optData.uiDisableSDCardSlot == 1)
                                beforeAdvancedGeneral.enableRemovableMedia = EnableSetting.On;
                            else
                                beforeAdvancedGeneral.enableRemovableMedia = EnableSetting.Off;
                        }
                    }

                    // The result is non-null only when the removable-media lock or value changed.
                    // Changes to other fields of this object are not checked here.
                    Log.Output(Log.LogType.Info, CLASSNAME, "CreateUpdateAdministrativeGeneralInfoForCommon", "StartCompareData");
                    //比較開始、変更あり？
                    if (true == IsUpdateAdvancedGeneralSettingForCommon(copyBeforeAdvancedGeneral, beforeAdvancedGeneral))
                    {
                        return beforeAdvancedGeneral;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// 管理基本設定の選択準備
        /// </summary>
        /// <param name="compareData1">比較データ１</param>
        /// <param name="compareData2">比較データ２</param>
        /// <returns>比較データの比較(true/違い false/同値)</returns>
        private bool IsUpdateAdvancedGeneralSetting(AdvancedGeneralSetting compareData1, AdvancedGeneralSetting compareData2)
        {
            // The method checks eleven fields, covering permission, splash message (mode and
            // text), slide switch guide and beep events. It returns true at the first difference.
            if (compareData1.permissionLockSetting != compareData2.permissionLockSetting)
            {
                return true;
            }
            if (compareData1.fileDeletePermissionSetting != compareData2.fileDeletePermissionSetting)
            {
                return true;
            }
            if (compareData1.menuSetPermissionSetting != compareData2.menuSetPermissionSetting)
            {
                return true;
            }
            if (compareData1.rewSetPermissionSetting != compareData2.rewSetPermissionSetting)
            {
                return true;
            }
            if (compareData1.splashMessageLockSetting != compareData2.splashMessageLockSetting)
            {
                return true;
            }
            if (compareData1.splashMessageSetting != compareData2.splashMessageSetting)
            {
                return true;
            }
            // The custom splash text is compared with the != operator, so any difference in the
            // configured text counts as a change.
            if (compareData1.splashMessageStr != compareData2.splashMessageStr)
            {
                return true;
            }
            if (compareData1.slideSwitchGuideLockSetting != compareData2.slideSwitchGuideLockSetting)
            {
                return true;
            }
            if (compareData1.slideSwitchGuideSetting != compareData2.slideSwitchGuideSetting)
            {
                return true;
            }
            if (compareData1.beepEventTypeLockSetting != compareData2.beepEventTypeLockSetting)
            {
                return true;
            }
            if (compareData1.beepEventTypeSetting != compareData2.beepEventTypeSetting)
            {
                return true;
            }
            // No compared field differs, so this group needs no update.
            return false;
        }

        /// <summary>
        /// 管理設定の選択準備
        /// </summary>
        /// <param name="compareData1">比較データ１</param>
        /// <param name="compareData2">比較データ２</param>
        /// <returns>比較データの比較(true/違い false/同値)</returns>
        private bool IsUpdateAdvancedGeneralSettingForCommon(AdvancedGeneralSetting compareData1, AdvancedGeneralSetting compareData2)
        {
            // Only the removable-media lock and enable value are compared, matching the two fields
            // that CreateUpdateAdministrativeGeneralInfoForCommon can change.
            if (compareData1.enableRemovableMediaLockSetting != compareData2.enableRemovableMediaLockSetting)
            {
                return true;
            }
            if (compareData1.enableRemovableMedia != compareData2.enableRemovableMedia)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 管理：基本更新
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <param name="advancedGeneral">管理-基本</param>
        private void UpdateAdministrativeGeneralLockInfo(Device targetDevice, AdvancedGeneralSetting advancedGeneral)
        {
            // The critical section is held across both the read and the write to the device, so
            // the reconnect check and the update happen in one section.
            using (AutoCriticalSection section = new AutoCriticalSection(targetDevice.storageDev))
            {
                // If either argument is null, nothing is written and the reconnect flag is left
                // untouched.
                if (targetDevice == null || advancedGeneral == null)
                {
                    return;
                }

                Log.Output(Log.LogType.Info, CLASSNAME, "UpdateAdministrativeGeneralLockInfo", "UpdateData");
                // When the section is not enabled, the write is skipped without any error being
                // reported to the caller.
                if (!section.IsEnable())
                {
                    return;
                }

                AdvancedGeneralSetting before = null;
                // The current device settings are read only to decide whether a reconnect will be
                // needed. The write further down happens whatever this read returns.
                ResultCode result = targetDevice.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSetting(out before);
                if (result == ResultCode.SUCCESS)
                {
                    // The reconnect check applies only when the read succeeded and the device
                    // reports a valid removable-media setting.
                    if (before.enableRemovableMedia != EnableSetting.InvalidValue)
                    {
                        // A change to the SD card enable value sets the class field flgConnect to
                        // true. This method never sets it back to false.
                        if (advancedGeneral.enableRemovableMedia != before.enableRemovableMedia)
                        {
                            //SDカードISONは再接続を行う。
                            flgConnect = true;
                        }
                    }
                }

                // The given settings are sent with UpdateOption.WriteToDeviceOnly. This happens
                // whenever the section is enabled and both arguments are non-null, whether or not
                // the read above succeeded.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.SetAdvancedGeneralSetting(advancedGeneral, UpdateOption.WriteToDeviceOnly);
            }
        }

        /// <summary>
        /// 管理：設定(共通)のAdvancedGeneralSettingを管理：基本(共通)のAdvancedGeneralSettingにマージする
        /// </summary>
        /// <param name="commonAdvancedGeneral">管理：設定(共通)のAdvancedGeneralSetting</param>
        /// <param name="advancedGeneral">管理：基本(共通)のAdvancedGeneralSetting</param>
        /// <returns>マージ後のadvancedGeneral</returns>
        private AdvancedGeneralSetting MergeAdvancedGeneralData(AdvancedGeneralSetting commonAdvancedGeneral, AdvancedGeneralSetting advancedGeneral)
        {
            // With no common update, the administrative general result is returned as it is. If
            // both arguments are null, the result is null.
            if (commonAdvancedGeneral == null)
            {
                return advancedGeneral;
            }
            // With only the common update present, it is returned on its own and carries the
            // device's values for the other fields.
            if (advancedGeneral == null)
            {
                return commonAdvancedGeneral;
            }
            // The two removable-media fields are copied into advancedGeneral, which is changed in
            // place and returned. One object then carries both groups' changes, and any other
            // differences between the two objects keep advancedGeneral's values.
            advancedGeneral.enableRemovableMediaLockSetting = commonAdvancedGeneral.enableRemovableMediaLockSetting;
            advancedGeneral.enableRemovableMedia = commonAdvancedGeneral.enableRemovableMedia;
            return advancedGeneral;
        }
    }
}
