/*
 * Reads and writes three groups of recorder menu settings (basic display, advanced general and
 * advanced display) through the interop settings objects. Each getter reads every value from
 * dvrSettingsForGet into a new setting object and turns any exception into an error code. Each
 * public setter creates dvrSettingsForSet on first use and calls a private ...Data method, which
 * reads the current values back through the matching getter and writes only the fields that read
 * reports as supported. The setter then calls UpdateDvrSettings unless the caller asked to hold
 * the change. The advanced-general group can also be stored in the keepAdvancedGeneral field and
 * handed back by GetAdvancedGeneralSettingKeepData.
 */
using interop;
using interop.SoltaRel;
using System;
using System.Reflection;
using System.Text;

namespace DSS.DeviceOperation {
    public partial class SystemInformationSinceVer3 : IDisposable {
        #region メソッド
        #region BASIC Display
        /// <summary>
        /// BasicDisplay設定取得。
        /// </summary>
        /// <param name="basicDisplay">取得した設定値を返します。</param>
        /// <returns>Success ResultCode.Success</returns>
        public ResultCode GetBasicDisplaySetting(out BasicDisplaySetting basicDisplay) {
            // The out value is set to null first, so every early return leaves a defined result;
            // callers must look at the ResultCode before using basicDisplay.
            basicDisplay = null;

            // The MethodBase is used only to tag the log entries written by this method.
            MethodBase myMethod = System.Reflection.MethodBase.GetCurrentMethod();

            // 一応、nullチェックしておこう。
            if (dvrSettingsForGet == null) {
                // eラーログ出力
                Logger.LogError(myMethod, "dvrSettingsForGet == null");
                // Without dvrSettingsForGet nothing can be read, so the method stops here and
                // basicDisplay is still null.
                return ResultCode.NullObjectError;
            }

            // Every read below sits in this one try, so a single failing property makes the whole
            // read fail rather than skipping that field.
            try {
                // The object is created before the reads, so if a read throws, basicDisplay comes
                // back partly filled together with AudioSdkCallError.
                basicDisplay = new BasicDisplaySetting();
                // Each item is read as a pair: the setting, then its lock. SDK values are cast
                // straight to the local enums, and SetBasicDisplaySettingData casts them back the
                // other way, so a value survives the round trip only while both enums share the
                // same numbering.
                basicDisplay.backlightSetting = (OnOffSetting)Device.CatchAudioSdkReturnCode(() => { return dvrSettingsForGet.Menu_Display_Backlight; });
                // Lock values are narrowed to byte before the cast to LockSetting, so the SDK lock
                // value has to fit in a byte to map to the intended member.
                basicDisplay.backlightLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Menu_Display_Backlight_Lock; });
                basicDisplay.ledModeSetting = (OnOffSetting)Device.CatchAudioSdkReturnCode(() => { return dvrSettingsForGet.Menu_Display_LEDMode; });
                basicDisplay.ledModeLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Menu_Display_LEDMode_Lock; });
                // コントラスト調節
                basicDisplay.contrastSetting = (byte)Device.CatchAudioSdkReturnCode(() => { return dvrSettingsForGet.Menu_Display_Contrast; });
                basicDisplay.contrastLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Menu_Display_Contrast_Lock; });
                // 日付書式
                basicDisplay.dateFormatSetting = (DateFormat)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Menu_Display_DateFormat; });
                basicDisplay.dateFormatLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Menu_Display_DateFormat_Lock; });
                // 時刻書式
                basicDisplay.timeFormatSetting = (TimeFormat)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Menu_Display_TimeFormat; });
                basicDisplay.timeFormatLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Menu_Display_TimeFormat_Lock; });
                // 表示言語
                ushort mLanguageType = Device.CatchAudioSdkReturnCode(() => { return (ushort)dvrSettingsForGet.Menu_Display_Language; });
                // If ToLanguageSetting throws for a value it cannot map, the catch below returns
                // AudioSdkCallError, even though the SDK read itself succeeded.
                basicDisplay.language = BasicDisplaySetting.ToLanguageSetting(mLanguageType);
                basicDisplay.languageLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Menu_Display_Language_Lock; });
                // ライト設定
                basicDisplay.lightingTimeSetting = (LightingTimeSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Menu_Display_LightingTime; });
                basicDisplay.lightingTimeLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Menu_Display_LightingTime_Lock; });
                // ライト点灯時間
                basicDisplay.dimLightTimeSetting = (DimLightTimeSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Menu_Display_DimLight_Time; });
                basicDisplay.dimLightTimeLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Menu_Display_DimLightTime_Lock; });
                // LED輝度
                basicDisplay.brightnessSetting = Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Menu_Display_Brightness; });
                basicDisplay.brightnessLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Menu_Display_Brightness_Lock; });

            } catch (Exception ex) {
                // eラーログ出力
                Logger.LogError(myMethod, ex);
                // Any exception from the reads or conversions above ends here. basicDisplay is not
                // reset, so callers should not rely on its fields after this code.
                return ResultCode.AudioSdkCallError;
            }
            return ResultCode.Success;

        }   // ResultCode GetBasicDisplaySetting(out BasicDisplaySetting basicDisplay)

        /// <summary>
        /// BasicDisplay設定セット。
        /// </summary>
        /// <param name="basicDisplay">セットする値を格納したクラスを指定します。</param>
        /// <param name="option">デバイスに更新指示するかどうかを指定します。</param>
        /// <returns>Success ResultCode.Success</returns>
        public ResultCode SetBasicDisplaySetting(BasicDisplaySetting basicDisplay, UpdateOption option) {
            // The MethodBase only labels the log entries written by this setter.
            MethodBase myMethod = System.Reflection.MethodBase.GetCurrentMethod();

            // 一応、nullチェックしておこう。
            if (basicDisplay == null) {
                // エラーログ出力
                Logger.LogError(myMethod, "basicGeneral == null");
                // The null argument is rejected before dvrSettingsForSet is touched, so a bad call
                // never creates the write-side settings object.
                return ResultCode.ParameterError;
            }

            // 一応、nullチェックしておこう。
            if (dvrSettingsForSet == null) {
                // メンバー変数にInstanceを生成。
                this.dvrSettingsForSet = Device.GetIOADvrSettings(ioaDvr);
                // The write-side settings object is created lazily from ioaDvr and kept in the
                // field, so later setters in this class reuse it. If creation yields null, the
                // field stays null and the next call tries again.
                if (dvrSettingsForSet == null) {
                    // エラーログ出力
                    Logger.LogError(myMethod, "this.dvrSettingsForSet == null");
                    return ResultCode.NullObjectError;
                }
            }
            // BasicDisplayの設定
            bool setData = SetBasicDisplaySettingData(this.dvrSettingsForSet, basicDisplay);

            // With ChangeSettingNoUpdate the method returns Success here, before setData is looked
            // at. The written values stay in dvrSettingsForSet until a later call runs
            // UpdateDvrSettings.
            if (option == UpdateOption.ChangeSettingNoUpdate) {
                // 保持のみで、デバイス更新はあとで。
                return ResultCode.Success;
            }

            // The update runs even when some writes failed, so the fields that were written still
            // reach the device.
            try {
                // 更新
                UpdateDvrSettings();
            } catch (Exception ex) {
                Logger.LogError(myMethod, ex);
                // An update failure is reported ahead of any write failure: if both happen, the
                // caller sees UpdateError and not SettingWriteError.
                return ResultCode.UpdateError;
            }

            // Example: if only the contrast lock write threw, the other seventeen values were
            // written and updated, and the caller gets SettingWriteError.
            if (setData == false) {
                // エラーログ出力
                Logger.LogError(myMethod, "setData == false");
                return ResultCode.SettingWriteError;
            }
            return ResultCode.Success;

        }   // ResultCode SetBasicDisplaySetting(BasicDisplaySetting basicDisplay, UpdateOption option)

        /// <summary>
        /// BasicDisplay設定セットの実処理。
        /// </summary>
        /// <param name="settings">LegacyIOADv3Class.IOADvrSettings3</param>
        /// <param name="basicDisplay">セットしたい値を格納したオブジェクト</param>
        /// <returns>成功：true、失敗：false</returns>
        private bool SetBasicDisplaySettingData(IOADvrSettings3 settings, BasicDisplaySetting basicDisplay) {
            // The MethodBase tags the log entries from each failing field block below.
            MethodBase myMethod = System.Reflection.MethodBase.GetCurrentMethod();

            BasicDisplaySetting dspSetting;
            // The current values are read first, through dvrSettingsForGet. They are used only to
            // decide which fields the SDK supports; the values actually written come from
            // basicDisplay and go to settings.
            ResultCode result = GetBasicDisplaySetting(out dspSetting);
            if (result != ResultCode.Success) {
                // 不正なケース
                // エラーログ出力
                Logger.LogError(myMethod, "Error GetBasicDisplaySetting()=[{0}]", result.ToString());
                // If the read fails, nothing is written. The caller gets false, which
                // SetBasicDisplaySetting turns into SettingWriteError unless it has already
                // returned for ChangeSettingNoUpdate.
                return false;
            }

            // setError collects failures from every block below. Each write sits in its own try,
            // so one failing property does not stop the rest from being written.
            bool setError = false;

            #region 液晶表示:バックライト
            // A field is written only when the value read back from the device is not UnSupport.
            // An unsupported field is skipped silently and does not count as an error.
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.backlightSetting != OnOffSetting.UnSupport) {
                    // Only On maps to true; Off, or any other value, writes false.
                    settings.Menu_Display_Backlight = (basicDisplay.backlightSetting == OnOffSetting.On) ? true : false;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.backlightLockSetting != LockSetting.UnSupport) {
                    // The local lock enum is cast straight to oaLock, which relies on both enums
                    // sharing the same numbering.
                    settings.Menu_Display_Backlight_Lock = (oaLock)basicDisplay.backlightLockSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            #endregion

            #region 液晶表示:LEDモード
            // LED mode follows the same pattern as the backlight: On writes true, anything else
            // writes false.
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.ledModeSetting != OnOffSetting.UnSupport) {
                    settings.Menu_Display_LEDMode = (basicDisplay.ledModeSetting == OnOffSetting.On) ? true : false;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.ledModeLockSetting != LockSetting.UnSupport) {
                    settings.Menu_Display_LEDMode_Lock = (oaLock)basicDisplay.ledModeLockSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            #endregion

            #region 液晶表示:コントラスト
            // Contrast has no enum, so its support test below compares the raw byte read back from
            // the device with 0xFA rather than with an UnSupport member.
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.contrastSetting != 0xFA) {
                    // The caller's contrast byte is written unchanged; this code applies no range
                    // check to it.
                    settings.Menu_Display_Contrast = (byte)basicDisplay.contrastSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.contrastLockSetting != LockSetting.UnSupport) {
                    settings.Menu_Display_Contrast_Lock = (oaLock)basicDisplay.contrastLockSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            #endregion

            #region 液晶表示:日時グローバル表示：日付書式
            // Date and time formats are cast directly to the oa enums, so a local value with no
            // matching SDK member is passed through as a number.
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.dateFormatSetting != DateFormat.UnSupport) {
                    settings.Menu_Display_DateFormat = (oaDateFormat)basicDisplay.dateFormatSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.dateFormatLockSetting != LockSetting.UnSupport) {
                    settings.Menu_Display_DateFormat_Lock = (oaLock)basicDisplay.dateFormatLockSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            #endregion

            #region 液晶表示:日時グローバル表示：時刻書式
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.timeFormatSetting != TimeFormat.UnSupport) {
                    settings.Menu_Display_TimeFormat = (oaTimeFormat)basicDisplay.timeFormatSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.timeFormatLockSetting != LockSetting.UnSupport) {
                    settings.Menu_Display_TimeFormat_Lock = (oaLock)basicDisplay.timeFormatLockSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            #endregion

            #region 液晶表示:表示言語：設定
            // Language is the one display field converted by a helper (ToOaLanguages) instead of a
            // plain cast. A failure inside that helper also lands in the catch and sets setError.
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.language != LanguageSetting.UnSupport) {
                    // 存在するかもしれないが、想定外はExceptionになる。
                    settings.Menu_Display_Language = (oaLanguages)BasicDisplaySetting.ToOaLanguages(basicDisplay.language);
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.languageLockSetting != LockSetting.UnSupport) {
                    settings.Menu_Display_Language_Lock = (oaLock)basicDisplay.languageLockSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            #endregion

            #region 液晶表示:LEDライト点灯設定
            // Lighting time and dim-light time are plain enum casts in the same style as the date
            // and time formats.
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.lightingTimeSetting != LightingTimeSetting.UnSupport) {
                    settings.Menu_Display_LightingTime = (oaLightningTime)basicDisplay.lightingTimeSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.lightingTimeLockSetting != LockSetting.UnSupport) {
                    settings.Menu_Display_LightingTime_Lock = (oaLock)basicDisplay.lightingTimeLockSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            #endregion

            #region 液晶表示：図面灯時間の設定
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.dimLightTimeSetting != DimLightTimeSetting.UnSupport) {
                    settings.Menu_Display_DimLight_Time = (oaDimLightTime)basicDisplay.dimLightTimeSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.dimLightTimeLockSetting != LockSetting.UnSupport) {
                    settings.Menu_Display_DimLightTime_Lock = (oaLock)basicDisplay.dimLightTimeLockSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            #endregion

            #region 液晶表示：輝度の設定
            // Brightness uses the same raw 0xFA support test as contrast, and its value is cast to
            // oaBrightness.
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.brightnessSetting != 0xFA) {
                    settings.Menu_Display_Brightness = (oaBrightness)basicDisplay.brightnessSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            try {
                // SDKでサポートしていないかどうかの判定。
                if (dspSetting.brightnessLockSetting != LockSetting.UnSupport) {
                    settings.Menu_Display_Brightness_Lock = (oaLock)basicDisplay.brightnessLockSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            #endregion
            // Example: if three of the eighteen writes threw, the other fifteen values are still
            // in settings, but the method returns false.
            if (setError == true) {
                return false;
            }
            return true;
        }   // private bool SetBasicDisplaySettingData(IOADvrSettings3 settings, BasicDisplaySetting basicDisplay)
        #endregion

        #region advanced General
        /// <summary>
        /// AdvancedGeneral設定取得。
        /// </summary>
        /// <param name="advancedGeneral">取得した設定値を返します。</param>
        /// <returns>Success ResultCode.Success</returns>
        public ResultCode GetAdvancedGeneralSetting(out AdvancedGeneralSetting advancedGeneral) {
            // As in the basic display getter, the out value is null until the settings object has
            // been checked.
            advancedGeneral = null;

            MethodBase myMethod = System.Reflection.MethodBase.GetCurrentMethod();

            // 一応、nullチェックしておこう。
            if (dvrSettingsForGet == null) {
                // エラーログ出力
                Logger.LogError(myMethod, "dvrSettingsForGet == null");
                // Without dvrSettingsForGet no value can be read, and advancedGeneral stays null.
                return ResultCode.NullObjectError;
            }
            // As in the other getters, an exception from an SDK read is returned as
            // AudioSdkCallError, and advancedGeneral is left as a partly filled object.
            try {
            advancedGeneral = new AdvancedGeneralSetting();

            #region 動作音:イベント音設定
            // The beep type is read as a ushort, not an enum; SetAdvancedGeneralSettingData tests
            // it against 0xFAFA to decide whether it is supported.
            advancedGeneral.beepEventTypeSetting = Device.CatchAudioSdkReturnCode(() => { return (ushort)dvrSettingsForGet.Advanced_General_BeepEventType; });
            advancedGeneral.beepEventTypeLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_General_BeepEventType_Lock; });
            #endregion

            #region 動作設定        
            // The switch guide value is cast to OnOffSetting, and its lock to LockSetting, like
            // the display on/off items.
            advancedGeneral.slideSwitchGuideSetting = (OnOffSetting)Device.CatchAudioSdkReturnCode(() => { return dvrSettingsForGet.Advanced_General_SlideSwitchGuide; });
            advancedGeneral.slideSwitchGuideLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_General_SlideSwitchGuide_Lock; });
            // 取扱い可能メディア：バックアップ機能制御のVer2.6相当の操作に変更 2013/05/30
            byte mEnableRemovableMedia = Device.CatchAudioSdkReturnCode(() => { return dvrSettingsForGet.Advanced_General_EnableRemovableMedia; });
            advancedGeneral.enableRemovableMedia = ToEnableSetting(mEnableRemovableMedia);
            advancedGeneral.enableRemovableMediaLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_General_EnableRemovableMedia_Lock; });
            #endregion

            #region 操作制限設定
            // The permission group has a single lock, and none of the three permission flags read
            // after it has a lock of its own.
            advancedGeneral.permissionLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_General_Permission_Lock; });
            // The flags are cast to EditFlag; on the write side Denied is written as true and any
            // other value as false.
            advancedGeneral.fileDeletePermissionSetting = (EditFlag)Device.CatchAudioSdkReturnCode(() => { return dvrSettingsForGet.Advanced_General_Permission_FileDelete; });
            advancedGeneral.menuSetPermissionSetting = (EditFlag)Device.CatchAudioSdkReturnCode(() => { return dvrSettingsForGet.Advanced_General_Permission_MenuSet; });
            advancedGeneral.rewSetPermissionSetting = (EditFlag)Device.CatchAudioSdkReturnCode(() => { return dvrSettingsForGet.Advanced_General_Permission_RewButton; });
            #endregion

            #region アドバンスドジェネラルスプラッシュメッセージ表示設定        
            // The splash type and its lock are read as bytes and cast like the other enum items.
            advancedGeneral.splashMessageSetting = (SplashMessage)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_General_SplashMessage_Type; });
            advancedGeneral.splashMessageLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_General_SplashMessage_Lock; });


            // The message capacity comes from dvrCapabilities, not from the settings object, and
            // is read without CatchAudioSdkReturnCode, so an exception here goes straight to the
            // outer catch.
            advancedGeneral.splashMessageSize = dvrCapabilities.Advanced_General_SplashMessage_Size;

            // string.Empty is passed as the fallback argument of this call, unlike the other reads
            // in this method.
            string mSpalashMesasage = Device.CatchAudioSdkReturnCode(() => { return dvrSettingsForGet.Advanced_General_SplashMessage_String; }, string.Empty);
            // A null result becomes an empty string, and any other result loses trailing
            // whitespace: "Welcome  " is stored as "Welcome".
            if (mSpalashMesasage != null) {
                advancedGeneral.splashMessageStr = mSpalashMesasage;

                if (advancedGeneral.splashMessageStr != null) {
                    advancedGeneral.splashMessageStr = advancedGeneral.splashMessageStr.TrimEnd();
                } else {
                    advancedGeneral.splashMessageStr = string.Empty;
                }

            } else {
                advancedGeneral.splashMessageStr = string.Empty;
            }
            #endregion
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                // Reached on any read or conversion failure above; see the note before the try
                // about the partly filled object.
                return ResultCode.AudioSdkCallError;
            }

            return ResultCode.Success;

        }   // public ResultCode GetAdvancedGeneralSetting(out AdvancedGeneralSetting advancedGeneral)

        /// <summary>
        /// AdvancedGeneral設定セット。
        /// </summary>
        /// <param name="advancedGeneral">セットする値を格納したクラスを指定します。</param>
        /// <param name="option">デバイスに更新指示するかどうかを指定します。</param>
        /// <returns>Success ResultCode.Success</returns>
        public ResultCode SetAdvancedGeneralSetting(AdvancedGeneralSetting advancedGeneral, UpdateOption option) {
            // The MethodBase only labels this setter's log entries.
            MethodBase myMethod = System.Reflection.MethodBase.GetCurrentMethod();

            // 一応、nullチェックしておこう。
            if (advancedGeneral == null) {
                // エラーログ出力
                Logger.LogError(myMethod, "advancedGeneral == null");
                // A null argument is rejected before the write-side settings object is created.
                return ResultCode.ParameterError;
            }

            // 一応、nullチェックしておこう。
            if (dvrSettingsForSet == null) {
                // メンバー変数にInstanceを生成。
                this.dvrSettingsForSet = Device.GetIOADvrSettings(ioaDvr);
                // dvrSettingsForSet is created lazily and shared with the other setters in this
                // class; a null result is not stored, so the next call retries.
                if (this.dvrSettingsForSet == null) {
                    // エラーログ出力
                    Logger.LogError(myMethod, "this.dvrSettingsForSet == null");
                    return ResultCode.NullObjectError;
                }
            }
            // AdvancedGeneralの設定
            bool setData = SetAdvancedGeneralSettingData(this.dvrSettingsForSet, advancedGeneral);

            // As in the basic display setter, ChangeSettingNoUpdate returns Success before setData
            // is checked, and the values wait in dvrSettingsForSet for a later update.
            if (option == UpdateOption.ChangeSettingNoUpdate) {
                return ResultCode.Success;
            }

            // The update is pushed even after failed writes, so every field that was written still
            // reaches the device.
            try {
                // 更新
                UpdateDvrSettings();
            } catch (Exception ex) {
                Logger.LogError(myMethod, ex);
                // UpdateError takes precedence: a write failure is reported only when the update
                // itself succeeded.
                return ResultCode.UpdateError;
            }

            // Example: if only the splash message was too long, every other field was written and
            // updated, and the caller gets SettingWriteError.
            if (setData == false) {
                // エラーログ出力
                Logger.LogError(myMethod, "setData == false");
                return ResultCode.SettingWriteError;
            }
            return ResultCode.Success;

        }   //public ResultCode SetAdvancedGeneralSetting(AdvancedGeneralSetting advancedGeneral, UpdateOption option)]

        /// <summary>
        /// AdvancedGeneral設定セットの実処理。
        /// </summary>
        /// <param name="settings">ILegacyIOADVRClass.IOADvrSettings3オブジェクト</param>
        /// <param name="advancedGeneral">AdvancedGeneralSetting</param>
        /// <returns>成功：true、失敗：false</returns>
        private bool SetAdvancedGeneralSettingData(IOADvrSettings3 settings, AdvancedGeneralSetting advancedGeneral) {
            // The MethodBase tags the log entry from each failing block below.
            MethodBase myMethod = System.Reflection.MethodBase.GetCurrentMethod();

            AdvancedGeneralSetting agSetting;
            // The current values are read through GetAdvancedGeneralSetting only to learn which
            // fields are supported; the values written come from advancedGeneral.
            ResultCode result = GetAdvancedGeneralSetting(out agSetting);
            if (result != ResultCode.Success) {
                // 不正なケース
                // エラーログ出力
                Logger.LogError(myMethod, "Error GetAdvancedGeneralSetting()=[{0}]", result.ToString());
                // A failed read means nothing is written at all, and the method returns false.
                return false;
            }

            // setError collects failures from every block; each write is isolated in its own try,
            // so later fields are still attempted after a failure.
            bool setError = false;
            #region 動作音:イベント音設定
            // Support for the beep type is tested against 0xFAFA.
            // SetAdvancedGeneralSettingKeepData stores a kept 0xFA as this same value.
            try {
                // SDKでサポートしていないかどうかの判定。
                if (agSetting.beepEventTypeSetting != 0xFAFA) {
                    // 存在するかもしれないが、想定外はExceptionになる。
                    settings.Advanced_General_BeepEventType = (oaBeepEvents)advancedGeneral.beepEventTypeSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            try {
                // SDKでサポートしていないかどうかの判定。
                if (agSetting.beepEventTypeLockSetting != LockSetting.UnSupport) {
                    settings.Advanced_General_BeepEventType_Lock = (oaLock)advancedGeneral.beepEventTypeLockSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            #endregion
            #region 動作設定：簡単スイッチガイド表示
            try {
                // SDKでサポートしていないかどうかの判定。
                if (agSetting.slideSwitchGuideSetting != OnOffSetting.UnSupport) {
                    // Only On writes true; Off and any other value write false.
                    settings.Advanced_General_SlideSwitchGuide = (advancedGeneral.slideSwitchGuideSetting == OnOffSetting.On) ? true : false;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            try {
                // SDKでサポートしていないかどうかの判定。
                if (agSetting.slideSwitchGuideLockSetting != LockSetting.UnSupport) {
                    settings.Advanced_General_SlideSwitchGuide_Lock = (oaLock)advancedGeneral.slideSwitchGuideLockSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            #endregion

            #region 動作設定：取扱い可能メディア：バックアップ機能制御のVer2.6相当の操作に変更 2013/05/30
            try {
                // The removable-media test compares with EnableSetting.UnSupport, and the value
                // goes through ToBoolean instead of a cast.
                if (agSetting.enableRemovableMedia != EnableSetting.UnSupport) {
                    settings.Advanced_General_EnableRemovableMedia = ToBoolean(advancedGeneral.enableRemovableMedia);
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            try {
                if (agSetting.enableRemovableMediaLockSetting != LockSetting.UnSupport) {
                    settings.Advanced_General_EnableRemovableMedia_Lock = (oaLock)advancedGeneral.enableRemovableMediaLockSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            #endregion

            #region 操作制限機能：パーミッションロック
            // The permission lock is written first; each of the three flags below then has its own
            // support test and try.
            try {
                // SDKでサポートしていないかどうかの判定。
                if (agSetting.permissionLockSetting != LockSetting.UnSupport) {
                    settings.Advanced_General_Permission_Lock = (oaLock)advancedGeneral.permissionLockSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }

            #region パーミッションロック
            try {
                // SDKでサポートしていないかどうかの判定。
                if (agSetting.fileDeletePermissionSetting != EditFlag.UnSupport) {
                    // Denied writes true, and Allowed or any other value writes false, so the SDK
                    // flag is set when the action is denied.
                    settings.Advanced_General_Permission_FileDelete = (advancedGeneral.fileDeletePermissionSetting == EditFlag.Denied) ? true : false;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            try {
                // SDKでサポートしていないかどうかの判定。
                if (agSetting.menuSetPermissionSetting != EditFlag.UnSupport) {
                    // 特定機種はMenuSet=Allowed
                    ulong productId = recorderInformationClass.GetProductID();

                    // For product IDs 565 and 564, MenuSet is always written as false (Allowed
                    // under the mapping above), whatever the caller passed.
                    if (productId == 565ul || productId == 564ul) {
                        settings.Advanced_General_Permission_MenuSet = false;
                    } else {
                        settings.Advanced_General_Permission_MenuSet = (advancedGeneral.menuSetPermissionSetting == EditFlag.Denied) ? true : false;
                    }
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            try {
                // SDKでサポートしていないかどうかの判定。
                if (agSetting.rewSetPermissionSetting != EditFlag.UnSupport) {
                    settings.Advanced_General_Permission_RewButton = (advancedGeneral.rewSetPermissionSetting == EditFlag.Denied) ? true : false;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            #endregion // パーミッションロック
            #endregion
            #region アドバンスドジェネラルスプラッシュメッセージ表示設定
            // The splash type is cast to oaSplash; the same splash support test is used again
            // below for the message string.
            try {
                // SDKでサポートしていないかどうかの判定。
                if (agSetting.splashMessageSetting != SplashMessage.UnSupport) {
                    // 存在するかもしれないが、想定外はExceptionになる。
                    settings.Advanced_General_SplashMessage_Type = (oaSplash)advancedGeneral.splashMessageSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            try {
                // SDKでサポートしていないかどうかの判定。
                if (agSetting.splashMessageLockSetting != LockSetting.UnSupport) {
                    settings.Advanced_General_SplashMessage_Lock = (oaLock)advancedGeneral.splashMessageLockSetting;
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }


            #region スプラッシュメッセージ文字列長チェック

            // splashMessageSize starts at 0. If the capacity read fails, the length check below
            // then rejects any message of one byte or more, besides the error already recorded.
            ushort splashMessageSize = 0;
            // 先にキャパシティーを確保する。
            try {
                // The capacity is read before the string is written, because the write depends on
                // it.
                splashMessageSize = dvrCapabilities.Advanced_General_SplashMessage_Size;
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }

            // 設定する前に、メッセージの長さを確保して置く。
            try {
                // SDKでサポートしていないかどうかの判定。
                if (agSetting.splashMessageSetting != SplashMessage.UnSupport) {
                    // Length is counted in bytes under Encoding.Default, so multibyte characters
                    // count for more than one. Example: with a capacity of 32, a 40-byte message
                    // is not written and sets setError, while a 32-byte message is written.
                    if (Encoding.Default.GetBytes(advancedGeneral.splashMessageStr).Length > splashMessageSize) {
                        // setメッソドには、長すぎる文字列を積まない。
                        setError = true;
                    } else {
                        // 存在するかもしれないが、想定外はExceptionになる。
                        settings.Advanced_General_SplashMessage_String = advancedGeneral.splashMessageStr;
                    }
                }
            } catch (Exception ex) {
                // エラーログ出力
                Logger.LogError(myMethod, ex);
                setError = true;
            }
            #endregion   // アドバンスドジェネラルスプラッシュメッセージ文字列長チェック
            #endregion

            // The string write is the last step, so an over-long message still leaves all the
            // earlier fields written.
            if (setError == true) {
                return false;
            }
            return true;

        }   // private bool SetAdvancedGeneralSettingData(ILegacyIOADVRClass.IOADvrSettings3 settings, AdvancedGeneralSetting advancedGeneral)

        /// <summary>
        /// SetAdvancedGeneralSettingKeepDataメソッドで保持したAdvancedGeneralの情報から設定を取得。
        /// </summary>
        /// <param name="advancedGeneral">保持した設定が返される</param>
        /// <returns>ResultCode.Success成功</returns>
        public ResultCode GetAdvancedGeneralSettingKeepData(out AdvancedGeneralSetting advancedGeneral) {
            // This returns the kept object itself, not a copy, so changes the caller makes to it
            // also show up in keepAdvancedGeneral.
            ResultCode rtn = ResultCode.Success;

            advancedGeneral = keepAdvancedGeneral;
            // ParameterError here only means that keepAdvancedGeneral is null; the out value is
            // then null as well.
            if (advancedGeneral == null) {
                rtn = ResultCode.ParameterError;
            }
            return rtn;
        }

        /// <summary>
        /// AdvancedGeneralの設定情報をマージメソッドに渡すためメンバーに保持。
        /// </summary>
        /// <param name="advancedGeneral">保持する設定</param>
        /// <returns>成功：true 失敗：false</returns>
        public bool SetAdvancedGeneralSettingKeepData(AdvancedGeneralSetting advancedGeneral) {
            // Copies the caller's values field by field into keepAdvancedGeneral. Each copy has
            // its own try, so a failing field sets setError and the remaining fields are still
            // copied.
            bool setError = false;
            // The capacity is taken from the kept object further down, not from the device
            // capabilities.
            ushort splashMessageSize = 0;

            #region 動作音:イベント音設定
            try {
                // A beep value of 0xFA is stored as 0xFAFA, the value
                // SetAdvancedGeneralSettingData compares the read-back beep type with; every other
                // value is copied unchanged.
                if (advancedGeneral.beepEventTypeSetting == 0xFA) {
                    // Bug:22715 対応 v1.5.2
                    // 軽量化モードが不正値(0xFA)を返してくる...直値突込んで無理矢理対応！
                    keepAdvancedGeneral.beepEventTypeSetting = 0xFAFA;
                } else {
                    keepAdvancedGeneral.beepEventTypeSetting = advancedGeneral.beepEventTypeSetting;
                }
            } catch (Exception) {
                setError = true;
            }
            try {
                // The lock is copied as is, with no UnSupport filter.
                keepAdvancedGeneral.beepEventTypeLockSetting = advancedGeneral.beepEventTypeLockSetting;
            } catch (Exception) {
                setError = true;
            }
            #endregion

            #region 動作設定：簡単スイッチガイド表示
            // Only the switch guide pair is filtered on UnSupport here. An UnSupport input leaves
            // the kept value unchanged, while the other fields are copied whatever they hold.
            try {
                // SDKでサポートしていないかどうかの判定。
                if (advancedGeneral.slideSwitchGuideSetting != OnOffSetting.UnSupport) {
                    // 存在するかもしれないが、想定外はExceptionになる。
                    keepAdvancedGeneral.slideSwitchGuideSetting = advancedGeneral.slideSwitchGuideSetting;
                }
            } catch (Exception) {
                setError = true;
            }
            try {
                // SDKでサポートしていないかどうかの判定。
                if (advancedGeneral.slideSwitchGuideLockSetting != LockSetting.UnSupport) {
                    // Setなので、もう比較は関係ありません、勝手にセットする。
                    keepAdvancedGeneral.slideSwitchGuideLockSetting = advancedGeneral.slideSwitchGuideLockSetting;
                }
            } catch (Exception) {
                setError = true;
            }
            #endregion

            #region 動作設定：取扱い可能メディア：バックアップ機能制御のVer2.6相当の操作に変更 2013/05/30
            try {
                // setではサポート外でも、勝手にいじる。
                keepAdvancedGeneral.enableRemovableMedia = advancedGeneral.enableRemovableMedia;
            } catch (Exception) {
                setError = true;
            }
            try {
                // setではサポート外でも、勝手にいじる。
                keepAdvancedGeneral.enableRemovableMediaLockSetting = advancedGeneral.enableRemovableMediaLockSetting;
            } catch (Exception) {
                setError = true;
            }
            #endregion

            #region 操作制限機能：パーミッションロック
            try {
                // The permission lock and the three flags are copied without any support test.
                keepAdvancedGeneral.permissionLockSetting = advancedGeneral.permissionLockSetting;
            } catch (Exception) {
                setError = true;
            }
            try {
                keepAdvancedGeneral.fileDeletePermissionSetting = advancedGeneral.fileDeletePermissionSetting;
            } catch (Exception) {
                setError = true;
            }
            try {
                // As in SetAdvancedGeneralSettingData, product IDs 565 and 564 force MenuSet to
                // Allowed in the kept data instead of the caller's value; if GetProductID throws,
                // MenuSet keeps its old value.
                ulong productId = recorderInformationClass.GetProductID();

                if (productId == 565ul || productId == 564ul) {
                    keepAdvancedGeneral.menuSetPermissionSetting = EditFlag.Allowed;
                } else {
                    // setではサポート外でも、勝手にいじる。
                    keepAdvancedGeneral.menuSetPermissionSetting = advancedGeneral.menuSetPermissionSetting;
                }
            } catch (Exception) {
                setError = true;
            }
            try {
                keepAdvancedGeneral.rewSetPermissionSetting = advancedGeneral.rewSetPermissionSetting;
            } catch (Exception) {
                setError = true;
            }
            #endregion
            #region アドバンスドジェネラルスプラッシュメッセージ表示設定
            try {
                // Splash type and lock are copied unfiltered, unlike the device write path, which
                // checks support first.
                keepAdvancedGeneral.splashMessageSetting = advancedGeneral.splashMessageSetting;
            } catch (Exception) {
                setError = true;
            }
            try {
                keepAdvancedGeneral.splashMessageLockSetting = advancedGeneral.splashMessageLockSetting;
            } catch (Exception) {
                setError = true;
            }

            // The reset to 0 means that a failed read below leaves a limit that rejects any
            // non-empty byte count.
            splashMessageSize = 0;
            // 先にキャパシティーを確保する。
            try {
                // The limit comes from the kept object's own splashMessageSize, which this method
                // never overwrites from the input.
                splashMessageSize = keepAdvancedGeneral.splashMessageSize;
            } catch (Exception) {
                setError = true;
            }

            // 設定する前に、メッセージの長さを確保して置く。
            if (Encoding.Default.GetBytes(advancedGeneral.splashMessageStr).Length > splashMessageSize) {
                // setメッソドには、長すぎる文字列を積まない。
                setError = true;
            } else {
                // A message within the limit, e.g. 20 bytes against a size of 32, is copied here.
                // A longer one leaves the kept message unchanged and makes the method return
                // false.
                try {
                    keepAdvancedGeneral.splashMessageStr = advancedGeneral.splashMessageStr;
                } catch (Exception) {
                    setError = true;
                }
            }
            #endregion
            // A false result can still mean that most fields were copied; only the failing ones
            // keep their earlier values.
            if (setError == true) {
                return false;
            }
            return true;
        }   // public bool SetAdvancedGeneralSettingKeepData(AdvancedGeneralSetting advancedGeneral)
        #endregion
        #region Display
        /// <summary>
        /// AdvancedDisplay設定取得。
        /// </summary>
        /// <param name="advancedDisplay">取得した設定値を返します。</param>
        /// <returns>Success ResultCode.Success</returns>
        public ResultCode GetAdvancedDisplaySetting(out AdvancedDisplaySetting advancedDisplay) {
            // The out value starts as null so the early return below leaves a defined result.
            advancedDisplay = null;

            MethodBase myMethod = System.Reflection.MethodBase.GetCurrentMethod();

            // 一応、nullチェックしておこう。
            if (dvrSettingsForGet == null) {
                // エラーログ出力
                Logger.LogError(myMethod, "dvrSettingsForGet == null");
                // Without dvrSettingsForGet nothing is read, and advancedDisplay stays null.
                return ResultCode.NullObjectError;
            }

            try {
                // Created before the reads, so a failing read leaves a partly filled object behind
                // the error code.
                advancedDisplay = new AdvancedDisplaySetting();
                // The three display areas are read in the order upper, lower, middle, each
                // followed by its lock, with every value cast from a byte to the local enum.
                advancedDisplay.upperAreaSetting = (DisplayAreaSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Display_UpperArea; });
                advancedDisplay.upperAreaLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Display_UpperArea_Lock; });
                advancedDisplay.lowerAreaSetting = (DisplayAreaSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Display_LowerArea; });
                advancedDisplay.lowerAreaLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Display_LowerArea_Lock; });
                advancedDisplay.middleAreaSetting = (DisplayAreaSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Display_MiddleArea; });
                advancedDisplay.middleAreaLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Display_MiddleArea_Lock; });

                // LED colors are read as bytes and converted by AdvancedDisplaySetting.ToLedColor
                // instead of a cast; only one lock, LedColorLockSetting, is read for the three
                // color values.
                byte ledRecOver = Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Display_LEDColor_RecOver; });
                advancedDisplay.LedColorOverwriteRec = AdvancedDisplaySetting.ToLedColor(ledRecOver);

                byte ledRecInsert = Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Display_LEDColor_RecInsert; });
                advancedDisplay.LedColorInsertRec = AdvancedDisplaySetting.ToLedColor(ledRecInsert);

                byte ledPlay = Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Display_LEDColor_Play; });
                advancedDisplay.LedColorPlay = AdvancedDisplaySetting.ToLedColor(ledPlay);

                advancedDisplay.LedColorLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Display_LEDColor_Lock; });
                // File information and its lock are plain byte-to-enum casts like the area
                // settings.
                advancedDisplay.fileInformationSetting = (FileInformationSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Display_FileInformation; });
                advancedDisplay.fileInformationLockSetting = (LockSetting)Device.CatchAudioSdkReturnCode(() => { return (byte)dvrSettingsForGet.Advanced_Display_FileInformation_Lock; });
            } catch (Exception ex) {
                // eラーログ出力
                Logger.LogError(myMethod, ex);
                // Unlike the other two getters in this class, a failure here returns UnknownError
                // rather than AudioSdkCallError.
                return ResultCode.UnknownError;
            }
            return ResultCode.Success;

        }   // public ResultCode GetAdvancedDisplaySetting(out AdvancedDisplaySetting advancedDisplay)

        /// <summary>
        /// AdvancedDisplay設定セット。
        /// </summary>
        /// <param name="advancedDisplay">セットする値を格納したオブジェクト</param>
        /// <param name="option">デバイスに更新指示するかどうかを指定します。</param>
        /// <returns>Success ResultCode.Success</returns>
        public ResultCode SetAdvancedDisplaySetting(AdvancedDisplaySetting advancedDisplay, UpdateOption option) {
            MethodBase myMethod = System.Reflection.MethodBase.GetCurrentMethod();

            // 一応、nullチェックしておこう。
            if (advancedDisplay == null) {
                // エラーログ出力
                Logger.LogError(myMethod, "advancedDisplay == null");
                // A null argument returns ParameterError before any settings object is created.
                return ResultCode.ParameterError;
            }

            // 一応、nullチェックしておこう。
            if (dvrSettingsForSet == null) {
                // メンバー変数にInstanceを生成。
                this.dvrSettingsForSet = Device.GetIOADvrSettings(ioaDvr);
                // Same lazy creation of dvrSettingsForSet as in the other setters; a null result
                // is not kept, so the next call retries.
                if (this.dvrSettingsForSet == null) {
                    // エラーログ出力
                    Logger.LogError(myMethod, "this.dvrSettingsForSet == null");
                    return ResultCode.NullObjectError;
                }
            }
            // AdvancedDisplayの設定
            bool setData = SetAdvancedDisplaySettingData(this.dvrSettingsForSet, advancedDisplay);

            // Same order as the other setters: ChangeSettingNoUpdate returns Success before
            // setData is checked; otherwise the update runs first and a write failure is reported
            // afterwards.
            if (option == UpdateOption.ChangeSettingNoUpdate) {
                // 保持のみで、デバイス更新はあとで。
                return ResultCode.Success;
            }

            try {
                // 更新
                UpdateDvrSettings();
            } catch (Exception ex) {
                Logger.LogError(myMethod, ex);
                // UpdateError hides any write failure from the step before.
                return ResultCode.UpdateError;
            }

            if (setData == false) {
                // エラーログ出力
                Logger.LogError(myMethod, "setData == false");
                // Reached only when the update succeeded but SetAdvancedDisplaySettingData
                // returned false.
                return ResultCode.SettingWriteError;
            }
            return ResultCode.Success;

        }   // public ResultCode SetAdvancedDisplaySetting(AdvancedDisplaySetting advancedDisplay, UpdateOption option)
        #endregion
        #endregion
    }
}
