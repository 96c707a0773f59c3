/*
 * Fills the DS-3500 settings fields of DeviceInformationManager from objects read out of XML:
 * basic display options, general permissions and beep alarms, the three display-area button
 * assignments, and the author profile list. Each of the four methods first sets its out flag
 * blnReadComp to true. It then turns each numeric code into a DeviceOperation enum value or number
 * and stores it in a field of the class. A code outside the accepted set does not stop the method:
 * it clears blnReadComp and leaves that field unchanged, so every later setting is still applied.
 */
using System;
using System.Data.SqlTypes;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// 対応機器情報を管理するクラス。 
    /// 対応機器の各設定設定や機器一覧情報取得入出力を行う。
    /// </summary>
    public partial class DeviceInformationManager
    {
        /////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 引数へXMLデータから読みだしたDS-3500基本動作設定情報を代入する
        /// </summary>
        /// <param name="xmlDeviceData"></param>
        /// <param name="blnReadComp">読み込みエラー有無確認用</param>
        private void ReadDS3500BasicDisplaySettingFromXMLData(OptionManagement.CfgDvElmtCmnDisplayForDS7000 xmlDeviceData, out bool blnReadComp)
        {
            //初期化
            blnReadComp = true;
            //ライティング表示時間	DS-3500:0～5
            if (xmlDeviceData.uiLightingTime == 0)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting = DSS.DeviceOperation.LightingTimeSetting.time1Sec;     //1秒
            else if (xmlDeviceData.uiLightingTime == 1)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting = DSS.DeviceOperation.LightingTimeSetting.time3Sec;     //3秒
            else if (xmlDeviceData.uiLightingTime == 2)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting = DSS.DeviceOperation.LightingTimeSetting.time5Sec;     //5秒
            else if (xmlDeviceData.uiLightingTime == 3)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting = DSS.DeviceOperation.LightingTimeSetting.time10Sec;    //10秒
            else if (xmlDeviceData.uiLightingTime == 4)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting = DSS.DeviceOperation.LightingTimeSetting.time30Sec;    //30秒
            else if (xmlDeviceData.uiLightingTime == 5)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.lightingTimeSetting = DSS.DeviceOperation.LightingTimeSetting.off;       //消灯
            else
                blnReadComp = false;

            // The lock state is decided separately from the time code above. It becomes Lock when
            // either the group string or the user string holds text, and Unlock when both are null
            // or empty. A lighting time code of 7 therefore clears blnReadComp and keeps the old
            // lighting time, but the lock is still stored. Every lock in this file follows this
            // same group-or-user rule, each with its own pair of strings.
            if (!string.IsNullOrEmpty(xmlDeviceData.strLightingTimeGroup) || !string.IsNullOrEmpty(xmlDeviceData.strLightingTimeUser))
                ds3500BasicDisplayWndInfo.basicDisplayInfo.lightingTimeLockSetting = DSS.DeviceOperation.LockSetting.Lock;      //ロックあり
            else
                ds3500BasicDisplayWndInfo.basicDisplayInfo.lightingTimeLockSetting = DSS.DeviceOperation.LockSetting.Unlock;    //ロックなし

            //ディムライト時間	0～4
            if (xmlDeviceData.uiDimLightTime == 0)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting = DSS.DeviceOperation.DimLightTimeSetting.time15Sec;     //15秒
            else if (xmlDeviceData.uiDimLightTime == 1)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting = DSS.DeviceOperation.DimLightTimeSetting.time30Sec;     //30秒
            else if (xmlDeviceData.uiDimLightTime == 2)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting = DSS.DeviceOperation.DimLightTimeSetting.time1Min;      //1分
            else if (xmlDeviceData.uiDimLightTime == 3)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting = DSS.DeviceOperation.DimLightTimeSetting.time5Min;      //5分
            else if (xmlDeviceData.uiDimLightTime == 4)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeSetting = DSS.DeviceOperation.DimLightTimeSetting.off;        //消灯
            else
                blnReadComp = false;

            // Dim light accepts only 0 to 4, one code fewer than lighting time, where 5 means off.
            // A value of 5 is valid above but clears blnReadComp here. The dim-light lock is taken
            // from its own strings, so it can differ from the lighting-time lock.
            if (!string.IsNullOrEmpty(xmlDeviceData.strDimLightTimeGroup) || !string.IsNullOrEmpty(xmlDeviceData.strDimLightTimeUser))
                ds3500BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeLockSetting = DSS.DeviceOperation.LockSetting.Lock;      //ロックあり
            else
                ds3500BasicDisplayWndInfo.basicDisplayInfo.dimLightTimeLockSetting = DSS.DeviceOperation.LockSetting.Unlock;    //ロックなし

            //輝度	DS-3500:1～3
            if (xmlDeviceData.uiBrightness == 1)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.brightnessSetting = 0;
            else if (xmlDeviceData.uiBrightness == 2)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.brightnessSetting = 1;
            else if (xmlDeviceData.uiBrightness == 3)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.brightnessSetting = 2;
            else
                blnReadComp = false;

            // Brightness is stored one lower than the file value: 1, 2 and 3 become 0, 1 and 2.
            // For example, a file value of 2 is kept as brightnessSetting 1. A file value of 0 is
            // not accepted and leaves the earlier brightness in place. Any value turned back into
            // this file form has to be raised by one to match this table.
            if (!string.IsNullOrEmpty(xmlDeviceData.strBrightnessGroup) || !string.IsNullOrEmpty(xmlDeviceData.strBrightnessUser))
                ds3500BasicDisplayWndInfo.basicDisplayInfo.brightnessLockSetting = DSS.DeviceOperation.LockSetting.Lock;      //ロックあり
            else
                ds3500BasicDisplayWndInfo.basicDisplayInfo.brightnessLockSetting = DSS.DeviceOperation.LockSetting.Unlock;    //ロックなし

            //LEDﾓｰﾄﾞ	0,1
            if (xmlDeviceData.uiLEDMode == 0)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.ledModeSetting = DSS.DeviceOperation.OnOffSetting.off;       //表示しない
            else if (xmlDeviceData.uiLEDMode == 1)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.ledModeSetting = DSS.DeviceOperation.OnOffSetting.on;        //表示する
            else
                blnReadComp = false;

            // The LED mode code accepts only 0 (off) and 1 (on). Its lock comes from the LED group
            // and user strings alone.
            if (!string.IsNullOrEmpty(xmlDeviceData.strLEDModeGroup) || !string.IsNullOrEmpty(xmlDeviceData.strLEDModeUser))
                ds3500BasicDisplayWndInfo.basicDisplayInfo.ledModeLockSetting = DSS.DeviceOperation.LockSetting.Lock;      //ロックあり
            else
                ds3500BasicDisplayWndInfo.basicDisplayInfo.ledModeLockSetting = DSS.DeviceOperation.LockSetting.Unlock;    //ロックなし

            //日付表示形式	0～2
            if (xmlDeviceData.uiFormat == 2)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = DSS.DeviceOperation.DateFormat.Type2;
            else if (xmlDeviceData.uiFormat == 1)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = DSS.DeviceOperation.DateFormat.Type1;
            else if (xmlDeviceData.uiFormat == 0)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = DSS.DeviceOperation.DateFormat.Type0;       //April 5,2007
            else
                blnReadComp = false;

            //ユーザー PCの設定を利用
            if (xmlDeviceData.uiUsePCSetting == 0)
                this.ds3500BasicDisplayWndInfo.usePCTimeSetting = false;
            else if (xmlDeviceData.uiUsePCSetting == 1)
                this.ds3500BasicDisplayWndInfo.usePCTimeSetting = true;
            else
                blnReadComp = false;

            // The use-PC-setting flag just above is stored on ds3500BasicDisplayWndInfo itself
            // rather than inside basicDisplayInfo, and no lock is set for it here. The date-format
            // strings set the lock for the date format only. Date codes accept 0 to 2, and the
            // use-PC code accepts only 0 or 1. If either is out of range, blnReadComp is cleared
            // and the date lock below is still stored.
            if (!string.IsNullOrEmpty(xmlDeviceData.strDateFormatGroup) || !string.IsNullOrEmpty(xmlDeviceData.strDateFormatUser))
                ds3500BasicDisplayWndInfo.basicDisplayInfo.dateFormatLockSetting = DSS.DeviceOperation.LockSetting.Lock;      //ロックあり
            else
                ds3500BasicDisplayWndInfo.basicDisplayInfo.dateFormatLockSetting = DSS.DeviceOperation.LockSetting.Unlock;    //ロックなし

            //時刻表示形式　0,1
            if (xmlDeviceData.uiClockFormat == 0)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.timeFormatSetting = DSS.DeviceOperation.TimeFormat.clock12;       //12時間表示
            else if (xmlDeviceData.uiClockFormat == 1)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.timeFormatSetting = DSS.DeviceOperation.TimeFormat.clock24;       //24時間表示
            else
                blnReadComp = false;

            // Clock codes 0 and 1 give 12-hour and 24-hour display. Any other code keeps the
            // earlier time format and clears blnReadComp. The lock then follows the clock-format
            // strings.
            if (!string.IsNullOrEmpty(xmlDeviceData.strClockFormatGroup) || !string.IsNullOrEmpty(xmlDeviceData.strClockFormatUser))
                ds3500BasicDisplayWndInfo.basicDisplayInfo.timeFormatLockSetting = DSS.DeviceOperation.LockSetting.Lock;      //ロックあり
            else
                ds3500BasicDisplayWndInfo.basicDisplayInfo.timeFormatLockSetting = DSS.DeviceOperation.LockSetting.Unlock;    //ロックなし

            //ﾒﾆｭｰ表示言語	0～11
            if (xmlDeviceData.uiLanguage == 1)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.language = DSS.DeviceOperation.LanguageSetting.JapaneseLE;
            else if (xmlDeviceData.uiLanguage == 2)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.language = DSS.DeviceOperation.LanguageSetting.JapaneseLF;
            else if (xmlDeviceData.uiLanguage == 3)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.language = DSS.DeviceOperation.LanguageSetting.JapaneseLN;
            else if (xmlDeviceData.uiLanguage == 0)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.language = DSS.DeviceOperation.LanguageSetting.English;
            else if (xmlDeviceData.uiLanguage == 6)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.language = DSS.DeviceOperation.LanguageSetting.French;
            else if (xmlDeviceData.uiLanguage == 5)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.language = DSS.DeviceOperation.LanguageSetting.German;
            else if (xmlDeviceData.uiLanguage == 7)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.language = DSS.DeviceOperation.LanguageSetting.Italian;
            else if (xmlDeviceData.uiLanguage == 8)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.language = DSS.DeviceOperation.LanguageSetting.Spanish;
            else if (xmlDeviceData.uiLanguage == 9)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.language = DSS.DeviceOperation.LanguageSetting.Portuguese;
            else if (xmlDeviceData.uiLanguage == 10)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.language = DSS.DeviceOperation.LanguageSetting.Danish;
            else if (xmlDeviceData.uiLanguage == 11)
                ds3500BasicDisplayWndInfo.basicDisplayInfo.language = DSS.DeviceOperation.LanguageSetting.Chinese;
            else
                blnReadComp = false;

            // The language table is not in numeric order and has no entry for 4. A code of 4, like
            // anything above 11, clears blnReadComp and keeps the earlier language. For example, 5
            // gives German and 6 gives French, while 1 to 3 give the three Japanese variants. The
            // language lock is set from its own strings whatever code was read.
            if (!string.IsNullOrEmpty(xmlDeviceData.strLanguageGroup) || !string.IsNullOrEmpty(xmlDeviceData.strLanguageUser))
                ds3500BasicDisplayWndInfo.basicDisplayInfo.languageLockSetting = DSS.DeviceOperation.LockSetting.Lock;      //ロックあり
            else
                ds3500BasicDisplayWndInfo.basicDisplayInfo.languageLockSetting = DSS.DeviceOperation.LockSetting.Unlock;    //ロックなし
        }
        /////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 引数でセットされたXMLデータから読みだしたDS-3500表示ボタン設定情報を代入する
        /// </summary>
        /// <param name="xmlDeviceData"></param>
        /// <param name="blnReadComp">読み込みエラー有無確認用</param>
        private void ReadDS3500AdvancedGeneralSettingFromXMLData(OptionManagement.CfgDvElmtAdmGeneral xmlDeviceData, out bool blnReadComp)
        {
            //処理失敗時flag
            blnReadComp = true;
            //ファイル削除	真偽
            if (xmlDeviceData.uiPermissionFileDelete == 0)
                ds3500AdvancedGeneralInfo.fileDeletePermissionSetting = DSS.DeviceOperation.EditFlag.Deactive;          //ファイル削除 使用不可
            else if (xmlDeviceData.uiPermissionFileDelete == 1)
                ds3500AdvancedGeneralInfo.fileDeletePermissionSetting = DSS.DeviceOperation.EditFlag.Active;            //ファイル削除 使用可
            else
                blnReadComp = false;

            //ﾒﾆｭｰ/設定	0,1
            if (xmlDeviceData.uiPermissionMenuSetting == 0)
                ds3500AdvancedGeneralInfo.menuSetPermissionSetting = DSS.DeviceOperation.EditFlag.Deactive;            //メニュー/設定 使用不可
            else if (xmlDeviceData.uiPermissionMenuSetting == 1)
                ds3500AdvancedGeneralInfo.menuSetPermissionSetting = DSS.DeviceOperation.EditFlag.Active;              //メニュー/設定 使用可
            else
                blnReadComp = false;

            //REW 	真偽DS-3500にはない
            if (xmlDeviceData.uiPermissionRewButton == 0)
                ds3500AdvancedGeneralInfo.rewSetPermissionSetting = DSS.DeviceOperation.EditFlag.Deactive;             //REW 使用不可
            else if (xmlDeviceData.uiPermissionRewButton == 1)
                ds3500AdvancedGeneralInfo.rewSetPermissionSetting = DSS.DeviceOperation.EditFlag.Active;               //REW 使用可
            else
                blnReadComp = false;

            // One lock covers all three permission flags above (file delete, menu/settings and
            // REW). It is set from the shared permission group and user strings, so these three
            // permissions cannot be locked one by one here. Each flag accepts only 0 (Deactive) or
            // 1 (Active).
            if (!string.IsNullOrEmpty(xmlDeviceData.strPermissionGroup) || !string.IsNullOrEmpty(xmlDeviceData.strPermissionUser))
                ds3500AdvancedGeneralInfo.permissionLockSetting = DSS.DeviceOperation.LockSetting.Lock;                 //ロックあり
            else
                ds3500AdvancedGeneralInfo.permissionLockSetting = DSS.DeviceOperation.LockSetting.Unlock;               //ロックなし

            //ｽﾌﾟﾗｯｼｭﾒｯｾｰｼﾞ	文字列
            //メッセージ表示
            if (xmlDeviceData.uiSplashMessageValue == 0)
                ds3500AdvancedGeneralInfo.splashMessageSetting = DSS.DeviceOperation.SplashMessage.Deactive;           //表示しない
            else if (xmlDeviceData.uiSplashMessageValue == 1)
                ds3500AdvancedGeneralInfo.splashMessageSetting = DSS.DeviceOperation.SplashMessage.Active;             //表示する
            else
                blnReadComp = false;
            //表示形式	文字列
            ds3500AdvancedGeneralInfo.splashMessageStr = xmlDeviceData.strSplashMessageCustom;

            // The custom splash text is copied exactly as read, whatever the on/off code says. A
            // null or empty string from the file therefore goes into splashMessageStr unchanged,
            // and the text is kept even when the message is switched off. The on/off code accepts
            // 0 or 1 only. A single lock, from the splash group and user strings, is stored for
            // the message.
            if (!string.IsNullOrEmpty(xmlDeviceData.strSplashMessageGroup) || !string.IsNullOrEmpty(xmlDeviceData.strSplashMessageUser))
                ds3500AdvancedGeneralInfo.splashMessageLockSetting = DSS.DeviceOperation.LockSetting.Lock;              //ロックあり
            else
                ds3500AdvancedGeneralInfo.splashMessageLockSetting = DSS.DeviceOperation.LockSetting.Unlock;            //ロックなし

            //ｽﾗｲﾄﾞｽｲｯﾁ設定確認画面	0,1
            if (xmlDeviceData.uiSlideSwitchGuide == 0)
                ds3500AdvancedGeneralInfo.slideSwitchGuideSetting = DSS.DeviceOperation.OnOffSetting.off;               //表示しない
            else if (xmlDeviceData.uiSlideSwitchGuide == 1)
                ds3500AdvancedGeneralInfo.slideSwitchGuideSetting = DSS.DeviceOperation.OnOffSetting.on;                //表示する
            else
                blnReadComp = false;

            // The slide switch guide code accepts only 0 and 1. Its lock follows the slide-switch
            // strings and is independent of the splash and permission locks above.
            if (!string.IsNullOrEmpty(xmlDeviceData.strSlideSwitchGuideGroup) || !string.IsNullOrEmpty(xmlDeviceData.strSlideSwitchGuideUser))
                ds3500AdvancedGeneralInfo.slideSwitchGuideLockSetting = DSS.DeviceOperation.LockSetting.Lock;           //ロックあり
            else
                ds3500AdvancedGeneralInfo.slideSwitchGuideLockSetting = DSS.DeviceOperation.LockSetting.Unlock;         //ロックなし


            // ----------------
            // 警報出力（ビープ音）文字列
            // 0ビット：1	エラー
            // 1ビット：1	転送（PreEnd）
            // 2ビット：1	一般メッセージ
            // 4ビット：1	重要
            // 5ビット：1	録音
            // ----------------
            ushort ui = 0;                                          // 初期化
            // The beep mask starts at zero and each alarm flag adds at most one bit. A value of 1
            // sets the bit and 0 leaves it clear. Any other value clears blnReadComp and also
            // leaves the bit clear, so a bad flag reads as off. An error alarm uses bit 0
            // (0x0001).
            if (xmlDeviceData.uiAlarmError == 1)
                ui |= 0x0001;                                       // エラー
            else if (xmlDeviceData.uiAlarmError != 0)
                blnReadComp = false;

            // A general message uses bit 2 (0x0004). Bit 3 (0x0008) is not set anywhere in this
            // method, so it is always 0 in the stored mask.
            if (xmlDeviceData.uiAlarmGeneral == 1)
                ui |= 0x0004;                                       // 一般メッセージ
            else if (xmlDeviceData.uiAlarmGeneral != 0)
                blnReadComp = false;

            // An important message uses bit 4 (0x0010). For example, error 1, important 1,
            // recording 1 and the other two flags 0 give 0x0001 | 0x0010 | 0x0020 = 0x0031.
            if (xmlDeviceData.uiAlarmImportant == 1)
                ui |= 0x0010;                                       // 重要
            else if (xmlDeviceData.uiAlarmImportant != 0)
                blnReadComp = false;

            // Preend is checked fourth but maps to bit 1 (0x0002). Because the bits are joined
            // with OR, the order of these five checks does not change the result.
            if (xmlDeviceData.uiAlarmPreend == 1)
                ui |= 0x0002;                                       // 転送
            else if (xmlDeviceData.uiAlarmPreend != 0)
                blnReadComp = false;

            // Recording uses bit 5 (0x0020), the highest bit used here. With all five flags set to
            // 1 the mask is 0x0037, and it can never be larger.
            if (xmlDeviceData.uiAlarmRecording == 1)
                ui |= 0x0020;                                       // 録音
            else if (xmlDeviceData.uiAlarmRecording != 0)
                blnReadComp = false;

            // Unlike the enum fields, the mask is always stored, so an invalid alarm flag does not
            // keep an earlier value: its bit simply ends up clear. If every flag is 0 or invalid,
            // the stored mask is 0 and no beep event is selected.
            ds3500AdvancedGeneralInfo.beepEventTypeSetting = ui;            // ビープ音
            // One lock covers the whole beep mask and comes from the alarm group and user strings.
            // The five event bits cannot be locked separately.
            if (!string.IsNullOrEmpty(xmlDeviceData.strAlarmGroup) || !string.IsNullOrEmpty(xmlDeviceData.strAlarmUser))
                ds3500AdvancedGeneralInfo.beepEventTypeLockSetting = DSS.DeviceOperation.LockSetting.Lock;              //ロックあり
            else
                ds3500AdvancedGeneralInfo.beepEventTypeLockSetting = DSS.DeviceOperation.LockSetting.Unlock;            //ロックなし

        }
        /////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 引数でセットされたXMLデータから読みだしたDS-3500動作ボタン設定情報を代入する
        /// </summary>
        /// <param name="xmlDeviceData"></param>
        /// <param name="blnReadComp">読み込みエラー有無確認用</param>
        private void ReadDS3500AdvancedDisplaySettingFromXMLData(OptionManagement.CfgDvElmtAdmDisplay xmlDeviceData, out bool blnReadComp)
        {
            //処理失敗時flag
            blnReadComp = true;
            //	上段設定
            if (xmlDeviceData.uiUpperArea == 255)
                ds3500AdvancedDisplayInfo.upperAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.noAssign;           //表示しない
            else if (xmlDeviceData.uiUpperArea == 1)
                ds3500AdvancedDisplayInfo.upperAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.auto;              //自動
            else if (xmlDeviceData.uiUpperArea == 2)
                ds3500AdvancedDisplayInfo.upperAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.external;          //外部
            else if (xmlDeviceData.uiUpperArea == 5)
                ds3500AdvancedDisplayInfo.upperAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.skipBack;          //戻る
            else if (xmlDeviceData.uiUpperArea == 6)
                ds3500AdvancedDisplayInfo.upperAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.fastForward;       //早送り
            else if (xmlDeviceData.uiUpperArea == 7)
                ds3500AdvancedDisplayInfo.upperAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.forward;           //進む
            else if (xmlDeviceData.uiUpperArea == 8)
                ds3500AdvancedDisplayInfo.upperAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.play;              //再生
            else if (xmlDeviceData.uiUpperArea == 9)
                ds3500AdvancedDisplayInfo.upperAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.stop;              //停止
            else if (xmlDeviceData.uiUpperArea == 10)
                ds3500AdvancedDisplayInfo.upperAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.rewind;            //巻き戻し
            else if (xmlDeviceData.uiUpperArea == 11)
                ds3500AdvancedDisplayInfo.upperAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.cueup;             //キューアップ
            else if (xmlDeviceData.uiUpperArea == 12)
                ds3500AdvancedDisplayInfo.upperAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.pause;             //一時停止
            else if (xmlDeviceData.uiUpperArea == 13)
                ds3500AdvancedDisplayInfo.upperAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.ch1;               //CH1
            else if (xmlDeviceData.uiUpperArea == 14)
                ds3500AdvancedDisplayInfo.upperAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.ch2;               //CH2
            else
                blnReadComp = false;

            // The upper area accepts 255 for no assignment, plus 1, 2 and 5 to 14. Codes 0, 3, 4
            // and anything from 15 to 254 clear blnReadComp and keep the earlier upper-area
            // setting. Its lock uses the upper-area strings only.
            if (!string.IsNullOrEmpty(xmlDeviceData.strUpperAreaGroup) || !string.IsNullOrEmpty(xmlDeviceData.strUpperAreaUser))
                ds3500AdvancedDisplayInfo.upperAreaLockSetting = DSS.DeviceOperation.LockSetting.Lock;                  //ロックあり
            else
                ds3500AdvancedDisplayInfo.upperAreaLockSetting = DSS.DeviceOperation.LockSetting.Unlock;                //ロックなし

            //	中段設定
            if (xmlDeviceData.uiMiddleArea == 255)
                ds3500AdvancedDisplayInfo.middleAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.noAssign;          //表示しない
            else if (xmlDeviceData.uiMiddleArea == 1)
                ds3500AdvancedDisplayInfo.middleAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.auto;              //自動
            else if (xmlDeviceData.uiMiddleArea == 2)
                ds3500AdvancedDisplayInfo.middleAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.external;          //外部
            else if (xmlDeviceData.uiMiddleArea == 5)
                ds3500AdvancedDisplayInfo.middleAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.skipBack;          //戻る
            else if (xmlDeviceData.uiMiddleArea == 6)
                ds3500AdvancedDisplayInfo.middleAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.fastForward;       //早送り
            else if (xmlDeviceData.uiMiddleArea == 7)
                ds3500AdvancedDisplayInfo.middleAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.forward;           //進む
            else if (xmlDeviceData.uiMiddleArea == 8)
                ds3500AdvancedDisplayInfo.middleAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.play;              //再生
            else if (xmlDeviceData.uiMiddleArea == 9)
                ds3500AdvancedDisplayInfo.middleAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.stop;              //停止
            else if (xmlDeviceData.uiMiddleArea == 10)
                ds3500AdvancedDisplayInfo.middleAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.rewind;            //巻き戻し
            else if (xmlDeviceData.uiMiddleArea == 11)
                ds3500AdvancedDisplayInfo.middleAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.cueup;             //キューアップ
            else if (xmlDeviceData.uiMiddleArea == 12)
                ds3500AdvancedDisplayInfo.middleAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.pause;             //一時停止
            else if (xmlDeviceData.uiMiddleArea == 13)
                ds3500AdvancedDisplayInfo.middleAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.ch1;               //CH1
            else if (xmlDeviceData.uiMiddleArea == 14)
                ds3500AdvancedDisplayInfo.middleAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.ch2;               //CH2
            else
                blnReadComp = false;

            // The middle area uses exactly the same code table as the upper area. The three area
            // blocks differ only in the source field, target field and lock strings, so a change
            // to the table must be repeated in each block to keep them the same.
            if (!string.IsNullOrEmpty(xmlDeviceData.strMiddleAreaGroup) || !string.IsNullOrEmpty(xmlDeviceData.strMiddleAreaUser))
                ds3500AdvancedDisplayInfo.middleAreaLockSetting = DSS.DeviceOperation.LockSetting.Lock;                 //ロックあり
            else
                ds3500AdvancedDisplayInfo.middleAreaLockSetting = DSS.DeviceOperation.LockSetting.Unlock;               //ロックなし

            //	下段設定
            if (xmlDeviceData.uiLowerArea == 255)
                ds3500AdvancedDisplayInfo.lowerAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.noAssign;           //表示しない
            else if (xmlDeviceData.uiLowerArea == 1)
                ds3500AdvancedDisplayInfo.lowerAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.auto;              //自動
            else if (xmlDeviceData.uiLowerArea == 2)
                ds3500AdvancedDisplayInfo.lowerAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.external;          //外部
            else if (xmlDeviceData.uiLowerArea == 5)
                ds3500AdvancedDisplayInfo.lowerAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.skipBack;          //戻る
            else if (xmlDeviceData.uiLowerArea == 6)
                ds3500AdvancedDisplayInfo.lowerAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.fastForward;       //早送り
            else if (xmlDeviceData.uiLowerArea == 7)
                ds3500AdvancedDisplayInfo.lowerAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.forward;           //進む
            else if (xmlDeviceData.uiLowerArea == 8)
                ds3500AdvancedDisplayInfo.lowerAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.play;              //再生
            else if (xmlDeviceData.uiLowerArea == 9)
                ds3500AdvancedDisplayInfo.lowerAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.stop;              //停止
            else if (xmlDeviceData.uiLowerArea == 10)
                ds3500AdvancedDisplayInfo.lowerAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.rewind;            //巻き戻し
            else if (xmlDeviceData.uiLowerArea == 11)
                ds3500AdvancedDisplayInfo.lowerAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.cueup;             //キューアップ
            else if (xmlDeviceData.uiLowerArea == 12)
                ds3500AdvancedDisplayInfo.lowerAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.pause;             //一時停止
            else if (xmlDeviceData.uiLowerArea == 13)
                ds3500AdvancedDisplayInfo.lowerAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.ch1;               //CH1
            else if (xmlDeviceData.uiLowerArea == 14)
                ds3500AdvancedDisplayInfo.lowerAreaSetting = DSS.DeviceOperation.DisplayAreaSetting.ch2;               //CH2
            else
                blnReadComp = false;

            // The lower area is read last with the same table. A bad lower code does not undo the
            // upper or middle values already stored, because each area is assigned independently.
            if (!string.IsNullOrEmpty(xmlDeviceData.strLowerAreaGroup) || !string.IsNullOrEmpty(xmlDeviceData.strLowerAreaUser))
                ds3500AdvancedDisplayInfo.lowerAreaLockSetting = DSS.DeviceOperation.LockSetting.Lock;                  //ロックあり
            else
                ds3500AdvancedDisplayInfo.lowerAreaLockSetting = DSS.DeviceOperation.LockSetting.Unlock;                //ロックなし
        }
        /////////////////////////////////////////////////////////////////////////////////////////
        /// <summary>
        /// 引数で指定されたXMLデータから読みだしたDS-3500作成者表示設定情報を代入する
        /// </summary>
        /// <param name="xmlDeviceData">対応機器ファイルから取得する各機器の作成者一覧情報</param>
        /// <param name="xmlAuthorData">ワークフォルダから取得する各機器の認証者一覧情報</param>
        /// <param name="blnReadComp">読み込みエラー有無確認用</param>
        private void ReadDS3500AuthorProfileListFromXMLData(OptionManagement.CfgDvElmtAdmAuthorList xmlDeviceData, OptionManagement.CfgWfAuthor xmlAuthorData, out bool blnReadComp)
        {
            //処理失敗時flag
            blnReadComp = true;
            // ----------------------------
            // 総作成者数
            // ----------------------------
            if ((xmlAuthorData != null) && (xmlAuthorData.arrAuthorIDList != null))
                ds3500AuthorProfileInfo.numOfAuthorProfileList = (ushort)xmlAuthorData.arrAuthorIDList.Count;
            else
            {
                // With no author data or no ID list, the count becomes 0. The arrays below are
                // then created empty and the author loop is skipped.
                ds3500AuthorProfileInfo.numOfAuthorProfileList = 0;
                // Missing author data counts as a read failure. The rest of the method, the setup
                // lock and the prompt setting, still runs.
                blnReadComp = false;
            }

            // Both arrays are newly created on every call and sized by the count just stored.
            // Entries from an earlier read are dropped, not merged. Index i in authorIDList and in
            // priorityLevelList always refers to the same author.
            ds3500AuthorProfileInfo.authorIDList = new string[ds3500AuthorProfileInfo.numOfAuthorProfileList];
            // A new byte array starts with every slot at 0. With a list present, the loop then
            // writes each slot.
            ds3500AuthorProfileInfo.priorityLevelList = new byte[ds3500AuthorProfileInfo.numOfAuthorProfileList];

            // The active author index starts at 65535. It stays at that value when no author ID
            // equals the primary author name, including when the list is empty. Otherwise it is
            // replaced by the index of the matching author.
            ds3500AuthorProfileInfo.activeAuthorProfileList = 65535;               //上位のものを使用する
            // ----------------------------
            // 作成者ＩＤ、優先度レベル
            // ----------------------------
            if ((xmlAuthorData != null) && (xmlAuthorData.arrAuthorIDList != null))
            {
                // The loop walks the list in order, so array index i follows the list position.
                // The primary-author check is not stopped after a hit, so each later match
                // overwrites the active index and the last one wins. For example, IDs A, B, A with
                // primary A give an active index of 2.
                for (int i = 0; i < xmlAuthorData.arrAuthorIDList.Count; i++)
                {
                    // Each element is cast explicitly to CfgWfAuthorID before use. Its strId is
                    // stored as the author name with no check for null or empty.
                    OptionManagement.CfgWfAuthorID xmlAuthorList = (OptionManagement.CfgWfAuthorID)xmlAuthorData.arrAuthorIDList[i];

                    //作成者名
                    ds3500AuthorProfileInfo.authorIDList[i] = xmlAuthorList.strId;
                    //優先度レベル
                    if ((xmlAuthorList.uiPriority >= 0) && (xmlAuthorList.uiPriority <= 15))
                        ds3500AuthorProfileInfo.priorityLevelList[i] = (byte)xmlAuthorList.uiPriority;
                    else
                    {
                        // Priorities 0 to 15 are kept as given. Anything else is replaced by 7.
                        // For example, a priority of 20 is stored as 7 and clears blnReadComp,
                        // while that author's ID is still stored and can still become the active
                        // author.
                        ds3500AuthorProfileInfo.priorityLevelList[i] = 7;       //規定値を使用する
                        // The loop keeps going after a bad priority, so every author in the list
                        // is still read and the two arrays are fully filled.
                        blnReadComp = false;
                    }
                    //プライマリ作成者
                    //設定していない場合は、規定値を使用する。
                    if (xmlDeviceData.strAuthorListPrimaryAuthor.CompareTo(xmlAuthorList.strId) == 0)
                        ds3500AuthorProfileInfo.activeAuthorProfileList = (ushort)i;



                }
            }
            //ロック状態	DS-3500には未実装	
            if (!string.IsNullOrEmpty(xmlDeviceData.strAuthorListSetupGroup) || !string.IsNullOrEmpty(xmlDeviceData.strAuthorListSetupUser))
                ds3500AuthorProfileInfo.authorProfileLockSetting = DSS.DeviceOperation.LockSetting.Lock;            //ロックあり
            else
                ds3500AuthorProfileInfo.authorProfileLockSetting = DSS.DeviceOperation.LockSetting.Unlock;          //ロックなし

            // ----------------------------
            // プロンプト
            // ----------------------------
            if (xmlDeviceData.uiAuthorListDisplay == 0)
                ds3500AuthorProfileInfo.promptSetting = DSS.DeviceOperation.OnOffSetting.off;                           //表示しない
            else if (xmlDeviceData.uiAuthorListDisplay == 1)
                ds3500AuthorProfileInfo.promptSetting = DSS.DeviceOperation.OnOffSetting.on;                            //表示する
            else
                blnReadComp = false;

            // The prompt lock uses its own display strings. These are separate from the
            // author-list setup strings that set authorProfileLockSetting above, so the prompt and
            // the profile list can be locked independently. The prompt code accepts 0 and 1 only.
            // Any other value keeps the earlier prompt setting and clears blnReadComp.
            if (!string.IsNullOrEmpty(xmlDeviceData.strAuthorListDisplayGroup) || !string.IsNullOrEmpty(xmlDeviceData.strAuthorListDisplayUser))
                ds3500AuthorProfileInfo.promptLockSetting = DSS.DeviceOperation.LockSetting.Lock;                       //ロックあり
            else
                ds3500AuthorProfileInfo.promptLockSetting = DSS.DeviceOperation.LockSetting.Unlock;                     //ロックなし
        }
    }
}
