/*
 * Moves a device's display settings between the option-dialog controls, a per-model cache in the
 * parent DeviceSettingUC's DeviceInfoManager, and the device itself. The settings are backlight,
 * LED mode, contrast, date format, clock format and panel language, each with a lock flag. Reads
 * and writes go through the device's system3Info under an ODI AutoCriticalSection, and language
 * support is checked against a bit field read from recorderInfo. The parent's
 * IsDeviceCustomizationTool flag picks the write path: the DCP path sends the control values plus
 * lock flags, while the DM path changes only unlocked items that the device reports as supported.
 * Both paths return six per-item results in a fixed order, and a failed write replaces them with
 * six failures. SetControls must build the language list before anything reads or sets the combo
 * box selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary> Device  Setting </summary>
    public partial class DeviceCommonSettingsDisplayDetailUC : SettingDetailUC, ILoadableFromDevice
    {
        /// <summary>デバイスが未対応の項目を示す値</summary>
        private const int UnknownMachineData = 250;

        /// <summary>Display併用情報のデバイス情報                                        </summary>
        private DeviceInformationManager.BasicDisplayWndData basicDisplayWndData;

        /// <summary>デフォルトコンストラクタ            </summary>
        public DeviceCommonSettingsDisplayDetailUC()
        {
            // Builds the controls with the designer defaults: backlight and LED On, contrast 5 on
            // a 1–12 track bar, 12-hour clock and MDY. The language combo box stays empty until
            // SetControls fills it.
            InitializeComponent();
        }

        /// <summary>コントロールの初期化                     </summary>
        private void SetControls()
        {
            // _blnDataLoading brackets the whole setup. Rebuilding the language combo box changes
            // its selection, and its SelectedIndexChanged handler calls ApplySetting.
            this._blnDataLoading = true;

            //バックライト
            this.grpBackLight.Text = Glossary.GetString(Glossary.ID.BackLight);
            this.rbtBacklightOn.Text = Glossary.GetString(Glossary.ID.ON);
            this.rbtBacklightOff.Text = Glossary.GetString(Glossary.ID.OFF);

            //LEDモード
            this.grpLEDMode.Text = Glossary.GetString(Glossary.ID.LEDMode);
            this.rbtLEDModeOn.Text = Glossary.GetString(Glossary.ID.ON);
            this.rbtLEDModeOff.Text = Glossary.GetString(Glossary.ID.OFF);

            //表示コントラスト
            this.grpContrast.Text = Glossary.GetString(Glossary.ID.DisplayContrast);
            this.lblLight.Text = Glossary.GetString(Glossary.ID.Light);
            this.lblDark.Text = Glossary.GetString(Glossary.ID.Dark);

            //日付形式
            this.grpDateFormat.Text = Glossary.GetString(Glossary.ID.Date);
            this.rbtDMY.Text = Glossary.GetString(Glossary.ID.DMY);
            this.rbtMDY.Text = Glossary.GetString(Glossary.ID.MDY);
            this.rbtYMD.Text = Glossary.GetString(Glossary.ID.YMD);
            this.chkUsePCSettings.Text = Glossary.GetString(Glossary.ID.UsePCSettings);

            //時刻形式
            this.grpClockFormat.Text = Glossary.GetString(Glossary.ID.ClockFormat);
            this.rbt12Hour.Text = Glossary.GetString(Glossary.ID.Format12Hours);
            this.rbt24Hour.Text = Glossary.GetString(Glossary.ID.Format24Hours);

            //言語
            this.grpLanguage.Text = Glossary.GetString(Glossary.ID.Language);

            // The candidate language list is built only once per instance, and later calls keep it
            // even if DeviceName changes. A DeviceName equal to the
            // Glossary.ID.DiskStationHQ_DS5500 string gets ten languages without German. Every
            // other name gets six, from Japanese to Spanish.
            if (0 == this.fullLanguageList.Count)
            {
                if (this.DeviceName == Glossary.GetString(Glossary.ID.DiskStationHQ_DS5500))
                {
                    this.fullLanguageList.Add(LanguageSetting.Japanese);
                    this.fullLanguageList.Add(LanguageSetting.English);
                    this.fullLanguageList.Add(LanguageSetting.French);
                    this.fullLanguageList.Add(LanguageSetting.Italian);
                    this.fullLanguageList.Add(LanguageSetting.Spanish);
                    this.fullLanguageList.Add(LanguageSetting.Thai);
                    this.fullLanguageList.Add(LanguageSetting.Vietnamese);
                    this.fullLanguageList.Add(LanguageSetting.Indonesian);
                    this.fullLanguageList.Add(LanguageSetting.Malaysian);
                    this.fullLanguageList.Add(LanguageSetting.PhilippinesTagalog);
                }
                else
                {
                    this.fullLanguageList.Add(LanguageSetting.Japanese);
                    this.fullLanguageList.Add(LanguageSetting.English);
                    this.fullLanguageList.Add(LanguageSetting.French);
                    this.fullLanguageList.Add(LanguageSetting.German);
                    this.fullLanguageList.Add(LanguageSetting.Italian);
                    this.fullLanguageList.Add(LanguageSetting.Spanish);
                }
            }

            // While no device-filtered list exists, languageList refers to the same list object as
            // fullLanguageList rather than to a copy. UpdateLanguageList later replaces that
            // reference with a filtered list.
            if (0 == this.languageList.Count)
            {
                this.languageList = this.fullLanguageList;
            }

            // Refills the combo box and selects its first entry. Before any load from the cache or
            // the device, the language shown is therefore the first candidate, which is Japanese
            // in both lists.
            InitializeLanguageComboBox(this.cboLanguage, this.languageList);

            // The CheckControlView of each of the six lock group boxes follows
            // IsDeviceCustomizationTool. This is the same flag that makes UpdateDataToDevice
            // choose the DCP write path.
            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;
                this.grpBackLight.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                this.grpClockFormat.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                this.grpContrast.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                this.grpDateFormat.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                this.grpLanguage.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                this.grpLEDMode.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
            }

            this.AddLockCheckedEvent(this.Controls);

            this._blnDataLoading = false;
        }

        /// <summary>
        /// デバイスよりデータを読み込み、コントロールへの値設定を行う
        /// </summary>
        /// <param name="targetDevice">対象デバイス情報</param>
        public void LoadDataFromDevice(Device targetDevice)
        {
            // Loading is skipped without a result when there is no device or the control is not
            // hosted in a DeviceSettingUC, because both the mode flag and the cache come from that
            // parent.
            if (null == targetDevice) return;

            if (this.parentSettingUC == null) return;
            if (this.parentSettingUC.GetType() != typeof(DeviceSettingUC))  return;

            DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;

            // Outside the customization tool, SkipOnOptionEdit is held true while device values
            // are pushed into the controls, whose change handlers all call ApplySetting. The
            // customization tool path leaves the flag as it is.
            if (deviceSettingUC.IsDeviceCustomizationTool)
            {
                LoadDataFromDeviceImpl(targetDevice);
            }
            else
            {
                this.SkipOnOptionEdit = true;
                LoadDataFromDeviceImpl(targetDevice);
                this.SkipOnOptionEdit = false;
            }
        }

        /// <summary>
        /// コントロールの値の内容をデバイスへ反映する
        /// </summary>
        /// <param name="targetDevice">対象デバイス情報</param>
        /// <param name="option">更新オプション</param>
        /// <returns>処理結果</returns>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            // Returns null, not an empty array, when there is no device or no DeviceSettingUC
            // parent. Otherwise both paths return exactly six results.
            if (null == targetDevice) return null;

            if (this.parentSettingUC == null) return null;
            if (this.parentSettingUC.GetType() != typeof(DeviceSettingUC)) return null;

            DeviceSettingResult.DeviceUpdateResult[] resultList = null;

            DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;

            // IsDeviceCustomizationTool chooses the DCP path, which sends the control values
            // together with the group lock states. Otherwise the DM path runs, which obeys the
            // lock flags the device currently reports.
            if (deviceSettingUC.IsDeviceCustomizationTool)
            {
                resultList = UpdateDataToDeviceForDCP(targetDevice, option);
            }
            else
            {
                resultList = UpdateDataToDeviceForDM(targetDevice, option);
            }

            return resultList;
        }

        /// <summary>
        /// データのリセット
        /// </summary>
        /// <param name="targetDevice">対象デバイス情報</param>
        /// <param name="option">更新オプション</param>
        /// <returns>処理結果</returns>
        public DeviceSettingResult.DeviceUpdateResult[] ResetData(Device targetDevice, UpdateOption option)
        {
            // Returns null when there is no DeviceSettingUC parent. A null targetDevice is passed
            // on: ResetDataImpl still loads the defaults into the controls and the cache, and then
            // gets null back from UpdateDataToDevice.
            DeviceSettingResult.DeviceUpdateResult[] resultList = null;

            if (this.parentSettingUC == null) return resultList;
            if (this.parentSettingUC.GetType() != typeof(DeviceSettingUC)) return resultList;

            DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;

            resultList = ResetDataImpl(targetDevice, option);

            return resultList;
        }

        /// <summary>
        /// デバイス情報の取得に失敗した場合の結果を取得
        /// </summary>
        /// <returns>処理結果</returns>
        private DeviceSettingResult.DeviceUpdateResult[] GetUpdateResultListForNoData()
        {
            // Builds the all-failed answer used when the display data cannot be read or the write
            // fails. It holds six UnSupportFail entries in the order of the per-item checks:
            // backlight, LED mode, contrast, date, clock, language.
            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult result = null;

            result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.BackLight), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            resultList.Add(result);

            result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.LEDMode), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            resultList.Add(result);

            result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.DisplayContrast), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            resultList.Add(result);

            result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.Date), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            resultList.Add(result);

            result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.ClockFormat), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            resultList.Add(result);

            result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.Language), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            resultList.Add(result);

            return resultList.ToArray();
        }

        /// <summary>
        /// デバイスからデータを読み込み、コントロールに反映
        /// </summary>
        /// <param name="targetDevice">対象デバイス情報</param>
        private void LoadDataFromDeviceImpl(Device targetDevice)
        {
            // A busy device or a failed read yields null, and the controls are left as they are.
            BasicDisplaySetting basicDisplayInfo = this.GetDeviceInformation(targetDevice);
            if (null == basicDisplayInfo) return;

            // The device does not report the PC-date option, so every load from the device clears
            // the Use PC settings box.
            DeviceInformationManager.BasicDisplayWndData tmp = new DeviceInformationManager.BasicDisplayWndData();
            tmp.basicDisplayInfo = basicDisplayInfo;
            tmp.usePCTimeSetting = false;

            // The controls are filled first. WriteBackOptions then copies them into the cached
            // basicDisplayWndData and the per-model slot, so the cache holds what the controls
            // accepted. For example, a device language missing from the combo box leaves the
            // previous selection, and that selection is what gets cached.
            this.LoadDeviceInfoData(tmp);
            this.WriteBackOptions();
        }

        /// <summary>
        /// DCPシリアルにて、コントロールの値の内容をデバイスへ反映する
        /// </summary>
        /// <param name="targetDevice">対象デバイス情報</param>
        /// <param name="option">更新オプション</param>
        /// <returns>処理結果</returns>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDCP(Device targetDevice, UpdateOption option)
        {
            // The current device values are fetched first, so the support checks and every field
            // the controls do not cover come from the device itself.
            BasicDisplaySetting basicDisplayInfo = this.GetDeviceInformation(targetDevice);
            if (null == basicDisplayInfo)   return this.GetUpdateResultListForNoData();

            // Results are added in the same order as GetUpdateResultListForNoData.
            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult result = null;
            #region Check Support

            // The per-item results in this block only report what the device supports. The values
            // themselves are written afterwards in one call, and if that write fails these results
            // are not returned.
            if ((OnOffSetting)UnknownMachineData != basicDisplayInfo.backlightSetting)
            {
                // The sentinel UnknownMachineData (250), cast to each field's type, marks an item
                // the device lacks. For example, a backlightSetting of 250 gives UnSupportFail
                // here, while ON or OFF gives Success whatever the lock flag says. LED mode, date
                // and clock follow the same test.
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.BackLight), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.BackLight), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            resultList.Add(result);

            if ((OnOffSetting)UnknownMachineData != basicDisplayInfo.ledModeSetting)
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.LEDMode), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.LEDMode), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            resultList.Add(result);

            // Contrast is compared as a plain number without an enum cast, so 250 means
            // unsupported and any other reading counts as supported.
            if (UnknownMachineData != basicDisplayInfo.contrastSetting)
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.DisplayContrast), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.DisplayContrast), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            resultList.Add(result);

            if ((DateFormat)UnknownMachineData != basicDisplayInfo.dateFormatSetting)
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.Date), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.Date), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            resultList.Add(result);

            if ((TimeFormat)UnknownMachineData != basicDisplayInfo.timeFormatSetting)
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.ClockFormat), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.ClockFormat), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            resultList.Add(result);

            if ((LanguageSetting)UnknownMachineData != basicDisplayInfo.language)
            {
                // GetSelectLanguageForDevice maps the combo box text back to a LanguageSetting,
                // and IsSupportLanguage then reads recorderInfo again under its own critical
                // section. A selection missing from the device bits gives UnSupportValueFail. A
                // device reporting 250 for language gives UnSupportFail without the selection
                // being checked.
                LanguageSetting selectLanguage = this.GetSelectLanguageForDevice();

                if (IsSupportLanguage(targetDevice, selectLanguage))
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.Language), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.Language), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportValueFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.Language), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            resultList.Add(result);

            #endregion

            // The clone keeps the language as read from the device. WriteDeviceInfoData below
            // overwrites fields of basicDisplayInfo itself, because tmpBasicDisplayWndData holds
            // that same object.
            BasicDisplaySetting backupBasicDisplayInfo = (BasicDisplaySetting)(basicDisplayInfo.Clone());

            #region Write Data

            DeviceInformationManager.BasicDisplayWndData tmpBasicDisplayWndData = new DeviceInformationManager.BasicDisplayWndData();
            tmpBasicDisplayWndData.basicDisplayInfo = basicDisplayInfo;

            // Copies every control value and every group lock state into the fetched object. The
            // date and clock fields keep the device values only if none of their radio buttons is
            // checked.
            this.WriteDeviceInfoData(ref tmpBasicDisplayWndData);

            // From here basicDisplayInfo refers to a copy of the updated object, and that copy is
            // what gets sent.
            basicDisplayInfo = (BasicDisplaySetting)(tmpBasicDisplayWndData.basicDisplayInfo.Clone());

            // Example: the device reads English, the user picks German, and the device bits lack
            // German. The check block has already recorded UnSupportValueFail, and here English
            // from the backup is restored. The write then keeps the device language while every
            // other item takes the control values.
            if (false == IsSupportLanguage(targetDevice, basicDisplayInfo.language))
            {
                basicDisplayInfo.language = backupBasicDisplayInfo.language;
            }

            Log.Output(Log.LogType.Info, "DeviceCommonSettingsDisplayDetailUC", "UpdateDataToDeviceForDCP", "Common Settings - Display情報をデバイスに設定する");
            ResultCode res = ResultCode.SUCCESS;
            // The ODI critical section is held only around the write. If it cannot be entered the
            // result is PROCESSING, which is handled as a failure below.
            using (AutoCriticalSection ac = new AutoCriticalSection(targetDevice, DeviceObjectKind.ODI))
            {
                if (false == ac.IsEnable())
                {
                    res = ResultCode.PROCESSING;
                }
                else
                {
                    res = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicDisplaySetting(basicDisplayInfo, option);
                }
            }
            if (ResultCode.SUCCESS != res)
            {
                Log.Output(Log.LogType.Error, "DeviceCommonSettingsDisplayDetailUC", "UpdateDataToDeviceForDCP", "Common Settings - Display情報の設定に失敗");
                return this.GetUpdateResultListForNoData();
            }

            #endregion

            // A failed or busy SetBasicDisplaySetting reports every item as failed. Otherwise the
            // returned per-item results are the ones from the support check.
            return resultList.ToArray();
        }

        /// <summary>
        /// DMシリアルにて、コントロールの値の内容をデバイスへ反映する
        /// </summary>
        /// <param name="targetDevice">対象デバイス情報</param>
        /// <param name="option">更新オプション</param>
        /// <returns>処理結果</returns>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDM(Device targetDevice, UpdateOption option)
        {
            // Uses the same read as the DCP path, but here the fetched object is edited field by
            // field. An item that is locked or unsupported on the device is sent back with the
            // value the device already has.
            BasicDisplaySetting basicDisplayInfo = this.GetDeviceInformation(targetDevice);
            if (null == basicDisplayInfo) return this.GetUpdateResultListForNoData();

            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult result = null;
            #region Check Support

            // Each item goes through the same three-way test. A locked item gets LockFail and
            // keeps the device value, and an item reading 250 gets UnSupportFail. Otherwise the
            // control value is copied in and Success is recorded. This path never changes the lock
            // flags themselves.
            if (LockSetting.locked != basicDisplayInfo.backlightLockSetting)
            {
                if ((OnOffSetting)UnknownMachineData != basicDisplayInfo.backlightSetting)
                {
                    if (this.rbtBacklightOn.Checked)
                    {
                        basicDisplayInfo.backlightSetting = OnOffSetting.ON;
                    }
                    else
                    {
                        basicDisplayInfo.backlightSetting = OnOffSetting.OFF;
                    }

                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.BackLight), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.BackLight), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.BackLight), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(result);

            if (LockSetting.locked != basicDisplayInfo.ledModeLockSetting)
            {
                if ((OnOffSetting)UnknownMachineData != basicDisplayInfo.ledModeSetting)
                {
                    if (this.rbtLEDModeOn.Checked)
                    {
                        basicDisplayInfo.ledModeSetting = OnOffSetting.ON;
                    }
                    else
                    {
                        basicDisplayInfo.ledModeSetting = OnOffSetting.OFF;
                    }

                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.LEDMode), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.LEDMode), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.LEDMode), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(result);

            if (LockSetting.locked != basicDisplayInfo.contrastLockSetting)
            {
                if (UnknownMachineData != basicDisplayInfo.contrastSetting)
                {
                    // With the designer range of 1–12 the byte cast keeps the slider value; for
                    // example, a slider at 7 sends 7.
                    basicDisplayInfo.contrastSetting = (byte)this.tkbContrast.Value;

                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.DisplayContrast), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.DisplayContrast), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.DisplayContrast), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(result);

            if (LockSetting.locked != basicDisplayInfo.dateFormatLockSetting)
            {
                if ((DateFormat)UnknownMachineData != basicDisplayInfo.dateFormatSetting)
                {
                    // If neither DMY nor YMD is checked the date format falls through to MDY, so
                    // this path always sends one of the three formats, unlike WriteDeviceInfoData.
                    if (this.rbtDMY.Checked)
                    {
                        basicDisplayInfo.dateFormatSetting = DateFormat.DMY;
                    }
                    else if (this.rbtYMD.Checked)
                    {
                        basicDisplayInfo.dateFormatSetting = DateFormat.YMD;
                    }
                    else
                    {
                        basicDisplayInfo.dateFormatSetting = DateFormat.MDY;
                    }

                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.Date), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.Date), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.Date), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(result);

            if (LockSetting.locked != basicDisplayInfo.timeFormatLockSetting)
            {
                if ((TimeFormat)UnknownMachineData != basicDisplayInfo.timeFormatSetting)
                {
                    // 12-hour is the fallback whenever the 24-hour button is not checked.
                    if (this.rbt24Hour.Checked)
                    {
                        basicDisplayInfo.timeFormatSetting = TimeFormat.TwentyFourHour;
                    }
                    else
                    {
                        basicDisplayInfo.timeFormatSetting = TimeFormat.TwelveHour;
                    }

                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.ClockFormat), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.ClockFormat), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.ClockFormat), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(result);

            // The language is replaced only when the device supports the selected one. Otherwise
            // the device's current language is sent back and UnSupportValueFail is reported.
            if (LockSetting.locked != basicDisplayInfo.languageLockSetting)
            {
                if ((LanguageSetting)UnknownMachineData != basicDisplayInfo.language)
                {
                    LanguageSetting selectLanguage = this.GetSelectLanguageForDevice();

                    if (IsSupportLanguage(targetDevice, selectLanguage))
                    {
                        basicDisplayInfo.language = selectLanguage;

                        result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.Language), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                    }
                    else
                    {
                        result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.Language), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportValueFail);                        
                    }
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.Language), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(Glossary.ID.Language), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(result);

            #endregion

            #region Write Data

            Log.Output(Log.LogType.Info, "DeviceCommonSettingsDisplayDetailUC", "UpdateDataToDeviceForDM", "Common Settings - Display情報をデバイスに設定する");
            ResultCode res = ResultCode.SUCCESS;
            // The read, each support check and this write each enter and leave the ODI critical
            // section separately, so they are not one locked unit.
            using (AutoCriticalSection ac = new AutoCriticalSection(targetDevice, DeviceObjectKind.ODI))
            {
                if (false == ac.IsEnable())
                {
                    res = ResultCode.PROCESSING;
                }
                else
                {
                    res = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicDisplaySetting(basicDisplayInfo, option);
                }
            }
            // As in the DCP path, a write failure or busy device (PROCESSING) is logged and every
            // item is reported as failed.
            if (ResultCode.SUCCESS != res)
            {
                Log.Output(Log.LogType.Error, "DeviceCommonSettingsDisplayDetailUC", "UpdateDataToDeviceForDM", "Common Settings - Display情報の設定に失敗");
                return this.GetUpdateResultListForNoData();
            }

            #endregion

            // Reaching this line means the device accepted the write, so the six check results are
            // the outcome.
            return resultList.ToArray();
        }

        /// <summary> データのリセット </summary>
        /// <param name="targetDevice">対象デバイス情報</param>
        /// <param name="option">更新オプション</param>
        /// <returns>処理結果</returns>
        private DeviceSettingResult.DeviceUpdateResult[] ResetDataImpl(Device targetDevice, UpdateOption option)
        {
            // Fills this.basicDisplayWndData through ref from GetInitBasicDisplayWndData for this
            // DeviceName and mode. Without a DeviceSettingUC parent the field keeps its previous
            // contents.
            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;
                deviceSettingUC.DeviceInfoManager.GetInitBasicDisplayWndData(this.DeviceName, ref this.basicDisplayWndData, deviceSettingUC.IsDeviceCustomizationTool);
            }
            // The reset values must be in the controls before UpdateDataToDevice runs, because
            // both write paths take the values to send from the controls, not from
            // basicDisplayWndData.
            this.LoadDeviceInfoData(this.basicDisplayWndData);
            DeviceSettingResult.DeviceUpdateResult[] resultList = this.UpdateDataToDevice(targetDevice, option);

            // Stores the reset control state in the cache afterwards, even when the device write
            // returned failures or null.
            this.WriteBackOptions();

            return resultList;
        }

        /// <summary>
        /// オプションの内容を書き出し                                     
        /// </summary>
        /// <returns>書き出し結果(true：成功，false：失敗)</returns>
        public override bool WriteBackOptions()
        {
            // If the base class returns false, nothing is copied and the per-model cache keeps its
            // old data.
            if (false == base.WriteBackOptions())
            {
                return false;
            }

            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;

                // Copies the controls into the cached data object. This does nothing while
                // basicDisplayWndData or its basicDisplayInfo is null.
                WriteDeviceInfoData(ref this.basicDisplayWndData);

                // Each model has its own slot in DeviceInfoManager, chosen by comparing DeviceName
                // with glossary strings. A name matching none of the six models is not stored
                // anywhere.
                if (this.DeviceName == Glossary.GetString(Glossary.ID.DiskStationHQ_DS3400XS))
                {
                    deviceSettingUC.DeviceInfoManager.SetDS3400BasicDisplayWndData(this.basicDisplayWndData);
                }
                else if (this.DeviceName == Glossary.GetString(Glossary.ID.DiskStationHQ_DS5000))
                {
                    deviceSettingUC.DeviceInfoManager.SetDS5000BasicDisplayWndData(this.basicDisplayWndData);
                }
                else if (this.DeviceName == Glossary.GetString(Glossary.ID.SMP3A_DS2400))
                {
                    deviceSettingUC.DeviceInfoManager.SetDS2400BasicDisplayWndData(this.basicDisplayWndData);
                }
                else if (this.DeviceName == Glossary.GetString(Glossary.ID.EDR_DS2500))
                {
                    deviceSettingUC.DeviceInfoManager.SetDS2500BasicDisplayWndData(this.basicDisplayWndData);
                }
                else if (this.DeviceName == Glossary.GetString(Glossary.ID.LE_DS2800))
                {
                    deviceSettingUC.DeviceInfoManager.SetDS2800BasicDisplayWndData(this.basicDisplayWndData);
                }
                else if (this.DeviceName == Glossary.GetString(Glossary.ID.DiskStationHQ_DS5500))
                {
                    deviceSettingUC.DeviceInfoManager.SetDS5500BasicDisplayWndData(this.basicDisplayWndData);
                }
            }

            return true;
        }

        /// <summary>
        /// プロファイルごとの設定
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            // Profile setup is only SetControls. SetControls reads DeviceName and parentSettingUC
            // to choose the language list and the lock view, so both must be set before this runs.
            this.SetControls();
        }

        /// <summary>
        /// オプションの読み込み
        /// </summary>
        protected override void LoadOptions()
        {
            // Fetches the cached data for this model from DeviceInfoManager through out and shows
            // it. Slots are chosen by the same six-way DeviceName match that WriteBackOptions uses
            // to store them.
            this._blnDataLoading = true;

            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;

                if (this.DeviceName == Glossary.GetString(Glossary.ID.DiskStationHQ_DS3400XS))
                {
                    deviceSettingUC.DeviceInfoManager.GetDS3400BasicDisplayWndData(out this.basicDisplayWndData);
                }
                else if (this.DeviceName == Glossary.GetString(Glossary.ID.DiskStationHQ_DS5000))
                {
                    deviceSettingUC.DeviceInfoManager.GetDS5000BasicDisplayWndData(out this.basicDisplayWndData);
                }
                else if (this.DeviceName == Glossary.GetString(Glossary.ID.DiskStationHQ_DS5500))
                {
                    deviceSettingUC.DeviceInfoManager.GetDS5500BasicDisplayWndData(out this.basicDisplayWndData);
                }
                else if (this.DeviceName == Glossary.GetString(Glossary.ID.SMP3A_DS2400))
                {
                    deviceSettingUC.DeviceInfoManager.GetDS2400BasicDisplayWndData(out this.basicDisplayWndData);
                }
                else if (this.DeviceName == Glossary.GetString(Glossary.ID.EDR_DS2500))
                {
                    deviceSettingUC.DeviceInfoManager.GetDS2500BasicDisplayWndData(out this.basicDisplayWndData);
                }
                else if (this.DeviceName == Glossary.GetString(Glossary.ID.LE_DS2800))
                {
                    deviceSettingUC.DeviceInfoManager.GetDS2800BasicDisplayWndData(out this.basicDisplayWndData);
                }

                // A model outside the six leaves basicDisplayWndData as it was. LoadDeviceInfoData
                // ignores a null object or one without basicDisplayInfo.
                this.LoadDeviceInfoData(this.basicDisplayWndData);

                this._blnDataLoading = false;
            }
            else
            {
                return;
            }
        }

        /// <summary>外部からのLoadOptions() コール用                                </summary>
        public override void CallLoadOptions()
        {
            // Lets other classes run the protected LoadOptions.
            this.LoadOptions();
        }

        /// <summary>データ不足チェック                               </summary>
        /// <returns>false：データ不足発見(エラー)</returns>
        protected override bool CheckForLack()
        {
            return base.CheckForLack();
        }

        /// <summary>値が正しいかチェック                          </summary>
        /// <returns>false：チェックエラー(エラー)</returns>
        protected override bool CheckValue()
        {
            return base.CheckValue();
        }

        /// <summary>コントロールの値の内容をデバイス情報へ反映する                                    </summary>
        /// <param name="basicDisplayWndInfo">Display併用情報のデバイス情報                          </param>        
        private void WriteDeviceInfoData(ref DeviceInformationManager.BasicDisplayWndData basicDisplayWndInfo)
        {
            // Changes the basicDisplayInfo object held by basicDisplayWndInfo, so any holder of
            // that object sees the new values, including the DCP path's basicDisplayInfo. A null
            // wrapper or a null inner object makes the call do nothing.
            if (null == basicDisplayWndInfo || null == basicDisplayWndInfo.basicDisplayInfo)
            {
                return;
            }

            if (true == this.rbtBacklightOn.Checked)
            {
                basicDisplayWndInfo.basicDisplayInfo.backlightSetting = OnOffSetting.ON;
            }
            else
            {
                basicDisplayWndInfo.basicDisplayInfo.backlightSetting = OnOffSetting.OFF;
            }

            // Each lock flag mirrors its group box's ControlLocked state, giving one value and one
            // lock per item.
            if (true == this.grpBackLight.ControlLocked)
            {
                basicDisplayWndInfo.basicDisplayInfo.backlightLockSetting = LockSetting.locked;
            }
            else
            {
                basicDisplayWndInfo.basicDisplayInfo.backlightLockSetting = LockSetting.unlocked;
            }

            if (true == this.rbtLEDModeOn.Checked)
            {
                basicDisplayWndInfo.basicDisplayInfo.ledModeSetting = OnOffSetting.ON;
            }
            else
            {
                basicDisplayWndInfo.basicDisplayInfo.ledModeSetting = OnOffSetting.OFF;
            }

            if (true == this.grpLEDMode.ControlLocked)
            {
                basicDisplayWndInfo.basicDisplayInfo.ledModeLockSetting = LockSetting.locked;
            }
            else
            {
                basicDisplayWndInfo.basicDisplayInfo.ledModeLockSetting = LockSetting.unlocked;
            }

            // Contrast is copied straight from the track bar; with the designer range 1–12 the
            // byte cast keeps the value, so 5 stays 5.
            basicDisplayWndInfo.basicDisplayInfo.contrastSetting = (byte)this.tkbContrast.Value;

            if (true == this.grpContrast.ControlLocked)
            {
                basicDisplayWndInfo.basicDisplayInfo.contrastLockSetting = LockSetting.locked;
            }
            else
            {
                basicDisplayWndInfo.basicDisplayInfo.contrastLockSetting = LockSetting.unlocked;
            }

            // If no date radio button is checked the date format keeps its previous value. The
            // clock format below behaves the same way.
            if (true == this.rbtDMY.Checked)
            {
                basicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = DateFormat.DMY;
            }
            else if (true == this.rbtMDY.Checked)
            {
                basicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = DateFormat.MDY;
            }
            else if (true == this.rbtYMD.Checked)
            {
                basicDisplayWndInfo.basicDisplayInfo.dateFormatSetting = DateFormat.YMD;
            }

            // usePCTimeSetting lives only in the wrapper and not in basicDisplayInfo. It reaches
            // the per-model cache, but it is never sent to the device, because
            // SetBasicDisplaySetting receives only basicDisplayInfo.
            basicDisplayWndInfo.usePCTimeSetting = this.chkUsePCSettings.Checked;

            if (true == this.grpDateFormat.ControlLocked)
            {
                basicDisplayWndInfo.basicDisplayInfo.dateFormatLockSetting = LockSetting.locked;
            }
            else
            {
                basicDisplayWndInfo.basicDisplayInfo.dateFormatLockSetting = LockSetting.unlocked;
            }

            if (true == this.rbt12Hour.Checked)
            {
                basicDisplayWndInfo.basicDisplayInfo.timeFormatSetting = TimeFormat.TwelveHour;
            }
            else if (true == this.rbt24Hour.Checked)
            {
                basicDisplayWndInfo.basicDisplayInfo.timeFormatSetting = TimeFormat.TwentyFourHour;
            }

            if (true == this.grpClockFormat.ControlLocked)
            {
                basicDisplayWndInfo.basicDisplayInfo.timeFormatLockSetting = LockSetting.locked;
            }
            else
            {
                basicDisplayWndInfo.basicDisplayInfo.timeFormatLockSetting = LockSetting.unlocked;
            }

            // The language is the combo box selection mapped back to LanguageSetting. Text that
            // matches no language yields 250 cast to LanguageSetting.
            basicDisplayWndInfo.basicDisplayInfo.language = this.GetSelectLanguageForDevice();

            if (true == this.grpLanguage.ControlLocked)
            {
                basicDisplayWndInfo.basicDisplayInfo.languageLockSetting = LockSetting.locked;
            }
            else
            {
                basicDisplayWndInfo.basicDisplayInfo.languageLockSetting = LockSetting.unlocked;
            }
        }

        /// <summary>デバイス情報をコントロールへ反映する</summary>
        /// <param name="basicDisplayWndInfo">Display併用情報のデバイス情報</param>        
        private void LoadDeviceInfoData(DeviceInformationManager.BasicDisplayWndData basicDisplayWndInfo)
        {
            // Setting Checked or Value here raises the controls' change handlers, which call
            // ApplySetting. LoadOptions sets _blnDataLoading around this call, and
            // LoadDataFromDevice may set SkipOnOptionEdit.
            if (null == basicDisplayWndInfo || null == basicDisplayWndInfo.basicDisplayInfo)
            {
                return;
            }

            // Any backlight value other than ON, including 250, selects Off. LED mode below works
            // the same way.
            if (OnOffSetting.ON == basicDisplayWndInfo.basicDisplayInfo.backlightSetting)
            {
                this.rbtBacklightOn.Checked = true;
            }
            else
            {
                this.rbtBacklightOff.Checked = true;
            }

            if (LockSetting.locked == basicDisplayWndInfo.basicDisplayInfo.backlightLockSetting)
            {
                this.grpBackLight.ControlLocked = true;
            }
            else
            {
                this.grpBackLight.ControlLocked = false;
            }

            if (OnOffSetting.ON == basicDisplayWndInfo.basicDisplayInfo.ledModeSetting)
            {
                this.rbtLEDModeOn.Checked = true;
            }
            else
            {
                this.rbtLEDModeOff.Checked = true;
            }

            if (LockSetting.locked == basicDisplayWndInfo.basicDisplayInfo.ledModeLockSetting)
            {
                this.grpLEDMode.ControlLocked = true;
            }
            else
            {
                this.grpLEDMode.ControlLocked = false;
            }

            // A contrast value outside the range leaves the track bar unchanged. For example, 250
            // from a device without contrast keeps the current position, while 8 moves the slider
            // to 8. Assigning a value outside Minimum–Maximum would make TrackBar throw, so this
            // check also prevents that.
            if ((basicDisplayWndInfo.basicDisplayInfo.contrastSetting >= tkbContrast.Minimum) && (basicDisplayWndInfo.basicDisplayInfo.contrastSetting <= tkbContrast.Maximum))
            {
                this.tkbContrast.Value = basicDisplayWndInfo.basicDisplayInfo.contrastSetting;
            }

            if (LockSetting.locked == basicDisplayWndInfo.basicDisplayInfo.contrastLockSetting)
            {
                this.grpContrast.ControlLocked = true;
            }
            else
            {
                this.grpContrast.ControlLocked = false;
            }

            // When this box ends up checked, each date radio change below goes through
            // RadioButton_CheckedChanged. That handler calls SetDateFormatFromPCSettings, which
            // re-selects the format from the PC culture and disables the radios.
            this.chkUsePCSettings.Checked = basicDisplayWndInfo.usePCTimeSetting;

            // A date value that matches none of the three formats, such as 250, leaves the current
            // radio selection. The clock format below works the same way.
            if (DateFormat.DMY == basicDisplayWndInfo.basicDisplayInfo.dateFormatSetting)
            {
                this.rbtDMY.Checked = true;
            }
            else if (DateFormat.MDY == basicDisplayWndInfo.basicDisplayInfo.dateFormatSetting)
            {
                this.rbtMDY.Checked = true;
            }
            else if (DateFormat.YMD == basicDisplayWndInfo.basicDisplayInfo.dateFormatSetting)
            {
                this.rbtYMD.Checked = true;
            }

            if (LockSetting.locked == basicDisplayWndInfo.basicDisplayInfo.dateFormatLockSetting)
            {
                this.grpDateFormat.ControlLocked = true;
            }
            else
            {
                this.grpDateFormat.ControlLocked = false;
            }

            if (TimeFormat.TwelveHour == basicDisplayWndInfo.basicDisplayInfo.timeFormatSetting)
            {
                this.rbt12Hour.Checked = true;
            }
            else if (TimeFormat.TwentyFourHour == basicDisplayWndInfo.basicDisplayInfo.timeFormatSetting)
            {
                this.rbt24Hour.Checked = true;
            }

            if (LockSetting.locked == basicDisplayWndInfo.basicDisplayInfo.timeFormatLockSetting)
            {
                this.grpClockFormat.ControlLocked = true;
            }
            else
            {
                this.grpClockFormat.ControlLocked = false;
            }

            // The language is selected only if its display text is in the combo box. A language
            // filtered out by UpdateLanguageList, or a reading of 250, leaves the current
            // selection.
            SetSelectLanguageFromDevice(this.cboLanguage, basicDisplayWndInfo.basicDisplayInfo.language);

            if (LockSetting.locked == basicDisplayWndInfo.basicDisplayInfo.languageLockSetting)
            {
                this.grpLanguage.ControlLocked = true;
            }
            else
            {
                this.grpLanguage.ControlLocked = false;
            }
        }

        /// <summary>
        /// fullLanguageList holds the model's candidate languages. languageList below holds what
        /// the combo box offers, which is either the device-filtered subset or the full list object
        /// itself.
        /// </summary>
        private List<LanguageSetting> fullLanguageList = new List<LanguageSetting>();
        private List<LanguageSetting> languageList = new List<LanguageSetting>();

        /// <summary>言語を初期化する </summary>
        /// <param name="languageComboBox">言語Cobobox              </param>        
        /// <param name="languageList">言語リスト                  </param>                 
        internal static void InitializeLanguageComboBox(ComboBox languageComboBox, List<LanguageSetting> languageList)
        {            
            // Entries whose display text is empty are left out; LanguageSetting.Default is one,
            // since LanguageSettingToString does not map it. Selecting index 0 afterwards raises
            // SelectedIndexChanged, which calls ApplySetting.
            languageComboBox.Items.Clear();

            foreach (LanguageSetting language in languageList)
            {
                String displayTxt = LanguageSettingToString(language);
                if (false == String.IsNullOrWhiteSpace(displayTxt))
                {
                    languageComboBox.Items.Add(displayTxt);
                }
            }

            if (0 < languageComboBox.Items.Count)
            {
                languageComboBox.SelectedIndex = 0;
            }
        }

        /// <summary>デバイスの言語の設定に必要な値を取得する                   </summary>
        /// <returns>デバイスの言語の設定に必要な値                              </returns>        
        private LanguageSetting GetSelectLanguageForDevice()
        {
            // The combo box text is matched against the same glossary strings that
            // LanguageSettingToString produces, so the two methods must stay in step. Text that
            // matches none of them returns 250 cast to LanguageSetting.
            LanguageSetting selectLanguage = (LanguageSetting)UnknownMachineData;

            string tmpLanguage = this.cboLanguage.Items[this.cboLanguage.SelectedIndex].ToString();

            if (tmpLanguage.CompareTo(Glossary.GetString(Glossary.ID.Japanese)) == 0)
            {
                selectLanguage = LanguageSetting.Japanese;
            }
            else if (tmpLanguage.CompareTo(Glossary.GetString(Glossary.ID.EnglishName)) == 0)
            {
                selectLanguage = LanguageSetting.English;
            }
            else if (tmpLanguage.CompareTo(Glossary.GetString(Glossary.ID.FrenchName)) == 0)
            {
                selectLanguage = LanguageSetting.French;
            }
            else if (tmpLanguage.CompareTo(Glossary.GetString(Glossary.ID.GermanName)) == 0)
            {
                selectLanguage = LanguageSetting.German;
            }
            else if (tmpLanguage.CompareTo(Glossary.GetString(Glossary.ID.ItalianName)) == 0)
            {
                selectLanguage = LanguageSetting.Italian;
            }
            else if (tmpLanguage.CompareTo(Glossary.GetString(Glossary.ID.SpanishName)) == 0)
            {
                selectLanguage = LanguageSetting.Spanish;

            }
            else if (tmpLanguage.CompareTo(Glossary.GetString(Glossary.ID.ThaiName)) == 0)
            {
                selectLanguage = LanguageSetting.Thai;
            }
            else if (tmpLanguage.CompareTo(Glossary.GetString(Glossary.ID.VietnameseName)) == 0)
            {
                selectLanguage = LanguageSetting.Vietnamese;
            }
            else if (tmpLanguage.CompareTo(Glossary.GetString(Glossary.ID.IndonesianName)) == 0)
            {
                selectLanguage = LanguageSetting.Indonesian;
            }
            else if (tmpLanguage.CompareTo(Glossary.GetString(Glossary.ID.MalaysianName)) == 0)
            {
                selectLanguage = LanguageSetting.Malaysian;
            }
            else if (tmpLanguage.CompareTo(Glossary.GetString(Glossary.ID.PhilippinesTagalogName)) == 0)
            {
                selectLanguage = LanguageSetting.PhilippinesTagalog;

            }

            return selectLanguage;
        }

        /// <summary>デバイスの言語の設定から言語Cobobox選択要素へ反映する                   </summary>
        /// <param name="languageComboBox">言語Cobobox              </param>        
        /// <param name="selectLanguage">デバイスの言語の設定に必要な値   </param>                 
        internal static void SetSelectLanguageFromDevice(ComboBox languageComboBox, LanguageSetting selectLanguage)
        {
            // FindStringExact returns -1 when no item has that text, for example String.Empty from
            // an unmapped language. The selection is then left alone.
            String displayTxt = LanguageSettingToString(selectLanguage);

            int foundIndex = languageComboBox.FindStringExact(displayTxt);
            if(0 <= foundIndex)
            {
                languageComboBox.SelectedIndex = foundIndex;
            }
        }

        /// <summary>言語を文字列へ変換する                   </summary>
        /// <param name="selectLanguage">デバイスの言語の設定   </param>                 
        private static String LanguageSettingToString(LanguageSetting selectLanguage)
        {
            // Maps each of eleven languages to its glossary display name. Any other value,
            // including Default and 250, gets String.Empty.
            if (LanguageSetting.Japanese == selectLanguage)
            {
                return Glossary.GetString(Glossary.ID.Japanese);
            }
            else if (LanguageSetting.English == selectLanguage)
            {
                return Glossary.GetString(Glossary.ID.EnglishName);
            }
            else if (LanguageSetting.French == selectLanguage)
            {
                return Glossary.GetString(Glossary.ID.FrenchName);
            }
            else if (LanguageSetting.German == selectLanguage)
            {
                return Glossary.GetString(Glossary.ID.GermanName);
            }
            else if (LanguageSetting.Italian == selectLanguage)
            {
                return Glossary.GetString(Glossary.ID.ItalianName);
            }
            else if (LanguageSetting.Spanish == selectLanguage)
            {
                return Glossary.GetString(Glossary.ID.SpanishName);
            }
            else if (LanguageSetting.Thai == selectLanguage)
            {
                return Glossary.GetString(Glossary.ID.ThaiName);
            }
            else if (LanguageSetting.Vietnamese == selectLanguage)
            {
                return Glossary.GetString(Glossary.ID.VietnameseName);
            }
            else if (LanguageSetting.Indonesian == selectLanguage)
            {
                return Glossary.GetString(Glossary.ID.IndonesianName);
            }
            else if (LanguageSetting.Malaysian == selectLanguage)
            {
                return Glossary.GetString(Glossary.ID.MalaysianName);
            }
            else if (LanguageSetting.PhilippinesTagalog == selectLanguage)
            {
                return Glossary.GetString(Glossary.ID.PhilippinesTagalogName);
            }

            return String.Empty;
        }

        /// <summary>PCの日付形式を反映する</summary>
        private void SetDateFormatFromPCSettings()
        {
            if (this.chkUsePCSettings.Checked)
            {
                // Only the first character of the current culture's short date pattern decides the
                // format. "dd/MM/yyyy" starts with d and gives DMY, "M/d/yyyy" gives MDY, and
                // "yyyy/MM/dd", or any other first letter, gives YMD.
                string userShortDatePattern = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                if (0 == userShortDatePattern[0].CompareTo('d') ||
                    0 == userShortDatePattern[0].CompareTo('D'))
                {
                    this.rbtDMY.Checked = true;
                }
                else if (0 == userShortDatePattern[0].CompareTo('m') ||
                         0 == userShortDatePattern[0].CompareTo('M'))
                {
                    this.rbtMDY.Checked = true;
                }
                else
                {
                    this.rbtYMD.Checked = true;
                }

                // The date radios are disabled while the PC format applies and are enabled again
                // once the box is cleared. The selected format stays as it is in both cases.
                this.rbtDMY.Enabled = false;
                this.rbtMDY.Enabled = false;
                this.rbtYMD.Enabled = false;
            }
            else
            {
                this.rbtDMY.Enabled = true;
                this.rbtMDY.Enabled = true;
                this.rbtYMD.Enabled = true;
            }
        }

        /// <summary>デバイスから(Display併用)情報を取得する</summary>
        /// <param name="targetDevice">対象デバイス情報</param>        
        /// <returns>情報(Display併用)取得成功時(情報設定されている場合は左記情報)　情報(Display併用)取得失敗時(null：取得失敗)</returns>
        private BasicDisplaySetting GetDeviceInformation(Device targetDevice)
        {
            // Returns null when the ODI critical section cannot be entered or any object on the
            // path to system3Info is null. After a failed GetBasicDisplaySetting the error is only
            // logged and whatever the out parameter holds is returned. Callers treat only null as
            // a failure.
            using (AutoCriticalSection ac = new AutoCriticalSection(targetDevice, DeviceObjectKind.ODI))
            {
                if (false == ac.IsEnable())
                {
                    return null;
                }
                if (null == targetDevice.storageDev.odiDev)
                {
                    return null;
                }
                if (null == targetDevice.storageDev.odiDev.systemInfo)
                {
                    return null;
                }
                if (null == targetDevice.storageDev.odiDev.systemInfo.system3Info)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, "DeviceCommonSettingsDisplayDetailUC", "GetDeviceInformation", "Common Settings - Display情報をデバイスから取得する");
                BasicDisplaySetting basicDisplayInfo = null;
                ResultCode res = targetDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicDisplaySetting(out basicDisplayInfo);
                if (ResultCode.SUCCESS != res)
                {
                    Log.Output(Log.LogType.Error, "DeviceCommonSettingsDisplayDetailUC", "GetDeviceInformation", "Common Settings - Display情報の取得に失敗");
                }
                return basicDisplayInfo;
            }
        }

        /// <summary>デバイスから(サポート)情報を取得する              </summary>
        /// <param name="targetDevice">対象デバイス情報             </param>        
        /// <returns>情報(サポート)取得成功時(情報設定されている場合は左記情報)　情報(サポート)取得失敗時(null：取得失敗)</returns>
        private static RecorderCoreInfo GetDeviceSupportInformation(Device targetDevice)
        {
            // The captured method is passed to the log calls below to name their source.
            System.Reflection.MethodBase callerMethod = System.Reflection.MethodBase.GetCurrentMethod();
            // Follows the same pattern as GetDeviceInformation but stops at recorderInfo. Every
            // IsSupportLanguage call runs it again, so filtering a ten-language list reads the
            // support data ten times.
            using (AutoCriticalSection ac = new AutoCriticalSection(targetDevice, DeviceObjectKind.ODI))
            {
                if (false == ac.IsEnable())
                {
                    return null;
                }
                if (null == targetDevice.storageDev.odiDev)
                {
                    return null;
                }
                if (null == targetDevice.storageDev.odiDev.recorderInfo)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, callerMethod, "Common Settings - サポート情報をデバイスから取得する");
                RecorderCoreInfo recCoreInfo = null;
                ResultCode res = targetDevice.storageDev.odiDev.recorderInfo.GetRecorderCoreInfo(out recCoreInfo);
                if (ResultCode.SUCCESS != res)
                {
                    Log.Output(Log.LogType.Error, callerMethod, "Common Settings - サポート情報の取得に失敗");
                }
                return recCoreInfo;
            }
        }

        /// <summary>Update the contents of the language list according to the device capabilities.</summary>
        /// <param name="targetDevice">対象デバイス情報</param>
        internal void UpdateLanguageList(Device targetDevice)
        {
            // The flag is set before the null check, so a null device clears it again before
            // returning.
            this.SkipOnOptionEdit = true;
            if (null == targetDevice)
            {
                this.SkipOnOptionEdit = false;
                return;
            }

            // Filters the model's full list rather than the current languageList, so languages
            // dropped for one device come back for another.
            this.languageList = UpdateLanguageList(this.fullLanguageList, targetDevice);

            // The selection is read before the combo box is refilled, because
            // InitializeLanguageComboBox resets it to the first entry; it is then restored if
            // still offered. For example, if German is selected and the device supports only
            // Japanese and English, the box shows those two with Japanese selected.
            LanguageSetting oldCboLanguage = this.GetSelectLanguageForDevice();
            try
            {
                // SuspendLayout and ResumeLayout sit in try/finally, so layout is resumed even if
                // refilling the combo box throws.
                this.cboLanguage.SuspendLayout();
                InitializeLanguageComboBox(this.cboLanguage, this.languageList);
                SetSelectLanguageFromDevice(this.cboLanguage, oldCboLanguage);
            }
            finally
            {
                this.cboLanguage.ResumeLayout();
            }

            this.SkipOnOptionEdit = false;
        }

        internal static List<LanguageSetting> UpdateLanguageList(List<LanguageSetting> fullLangList, Device targetDevice)
        {
            // Keeps the order of the full list. If no language passes, including when the support
            // data cannot be read, the full list object itself is returned, so the combo box is
            // not emptied.
            List<LanguageSetting> validLanguageList = new List<LanguageSetting>();
            foreach (LanguageSetting language in fullLangList)
            {
                if (true == IsSupportLanguage(targetDevice, language))
                {
                    validLanguageList.Add(language);
                }
            }

            if (0 == validLanguageList.Count)
            {
                return fullLangList;
            }

            return validLanguageList;
        }

        /// <summary>Is supported language?</summary>
        /// <param name="targetDevice">Target device</param>
        /// <param name="selectLanguage">Language</param>
        /// <returns>true: support, false: not support(inappropriate arguments) </returns>
        internal static bool IsSupportLanguage(Device targetDevice, LanguageSetting selectLanguage)
        {
            // A device whose support data cannot be read reports every language as unsupported.
            RecorderCoreInfo recCoreInfo = GetDeviceSupportInformation(targetDevice);
            if (null == recCoreInfo) return false;

            return IsSupportLanguage(recCoreInfo, selectLanguage);
        }

        /// <summary>Is the language supported?</summary>
        /// <param name="recCoreInfo">Device capabillity</param>
        /// <param name="selectLanguage">Language</param>
        /// <returns>true: support, false: not support(inappropriate arguments) </returns>
        private static bool IsSupportLanguage(RecorderCoreInfo recCoreInfo, LanguageSetting selectLanguage)
        {
            if (null == recCoreInfo) return false;

            // Each language tests one bit of recCoreInfo.language, and any value without a case,
            // such as 250, returns false. For example, a language value of 0x0006 passes Japanese
            // (0x0002) and English (0x0004) but not French (0x0008).
            bool result = false;
            switch (selectLanguage)
            {
                case LanguageSetting.Japanese:
                    if (0 != (0x0002 & recCoreInfo.language))
                    {
                        result = true;
                    }
                    break;
                case LanguageSetting.English:
                    if (0 != (0x0004 & recCoreInfo.language))
                    {
                        result = true;
                    }
                    break;
                case LanguageSetting.French:
                    if (0 != (0x0008 & recCoreInfo.language))
                    {
                        result = true;
                    }
                    break;
                case LanguageSetting.German:
                    if (0 != (0x0010 & recCoreInfo.language))
                    {
                        result = true;
                    }
                    break;
                case LanguageSetting.Default:
                    if (0 != (0x0001 & recCoreInfo.language))
                    {
                        result = true;
                    }
                    break;
                case LanguageSetting.Italian:
                    if (0 != (0x0040 & recCoreInfo.language))
                    {
                        result = true;
                    }
                    break;
                case LanguageSetting.Spanish:
                    if (0 != (0x0020 & recCoreInfo.language))
                    {
                        result = true;
                    }
                    break;
                case LanguageSetting.Thai:
                    if (0 != (0x1000 & recCoreInfo.language))
                    {
                        result = true;
                    }
                    break;
                case LanguageSetting.Vietnamese:
                    if (0 != (0x0200 & recCoreInfo.language))
                    {
                        result = true;
                    }
                    break;
                case LanguageSetting.Indonesian:
                    if (0 != (0x0800 & recCoreInfo.language))
                    {
                        result = true;
                    }
                    break;
                case LanguageSetting.Malaysian:
                    if (0 != (0x0400 & recCoreInfo.language))
                    {
                        result = true;
                    }
                    break;
                case LanguageSetting.PhilippinesTagalog:
                    if (0 != (0x0100 & recCoreInfo.language))
                    {
                        result = true;
                    }
                    break;
            }

            return result;
        }

        /// <summary> ラジオボタンチェック状態が確定したら呼び出しされます。</summary>
        private void RadioButton_CheckedChanged(object sender, System.EventArgs e)
        {
            // Runs on every radio button change, not only the date ones, so while Use PC settings
            // is checked any change re-applies the PC date format. CheckedChanged fires for both
            // the button being cleared and the one being set. Only the newly checked button calls
            // ApplySetting, so each switch makes one call.
            this.SetDateFormatFromPCSettings();

            if (((RadioButton)sender).Checked == true)
            {
                ApplySetting();
            }
        }

        /// <summary> チェック状態が変化したら呼び出しされます。</summary>
        private void CheckBox_CheckedChanged(object sender, System.EventArgs e)
        {
            ApplySetting();
        }

        private void chkUsePCSettings_CheckedChanged(object sender, EventArgs e)
        {
            // The date radios are brought into line with the PC format first, so the ApplySetting
            // below sees the final radio state.
            this.SetDateFormatFromPCSettings();
            ApplySetting();
        }

        private void cboLanguage_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplySetting();
        }

        private void tkbContrast_ValueChanged(object sender, EventArgs e)
        {
            // Fires at each slider step, and also when LoadDeviceInfoData sets the value.
            ApplySetting();
        }
    }
}
