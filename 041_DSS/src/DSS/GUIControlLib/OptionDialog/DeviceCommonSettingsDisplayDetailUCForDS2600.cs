/*
 * Shows and edits a device's display settings (backlight lighting and dim-light times, brightness,
 * LED mode, date and clock formats, and on-screen language) and moves them between three places:
 * the option-manager profile, the form controls and the connected device. LoadOptions finds the
 * display element in the cached device's element table, fills the controls from it, and locks each
 * group whose lock condition holds. WriteBackOptions copies the unlocked control values back into
 * that element and hands the device to the option manager. LoadDataFromDevice, UpdateDataToDevice
 * and ResetData read from or write to the device through its system3Info, branching on
 * AppCoreModule.SystemType. The controls are the shared state between all these paths, and
 * languages are matched by their glossary display text, so SetControls has to fill the texts and
 * lists before any load indexes into them.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Globalization;
using OptionManagement;

using DSS.DeviceOperation;
using DSS.FileOperationLib;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    public partial class DeviceCommonSettingsDisplayDetailUCForDS2600 : SettingDetailUC
    {
        /// <summary>
        /// Display element that LoadOptions finds in the cached device's element table. It is null
        /// before that, or when no such element exists, and every read and write path checks it
        /// before use. Its str...Group and str...User pairs feed GetLockCondition for each item,
        /// and its ui... fields hold the stored values.
        /// </summary>
        private CfgDvElmtCmnDisplayForDS7000 cacheDeviceCommonDisplay;
        /// <summary>
        /// Hashtable key under which the display element was found. WriteBackOptions uses it to put
        /// the edited element back into the same slot of the element table.
        /// </summary>
        private string casheElementKey;
        /// <summary>
        /// When true, SetLanguagesItems shows the short three-language list. SetControls sets it
        /// from the destination code. SetDataFromCacheDeviceCommonDisplay clears it when the stored
        /// language is not Japanese, English or Portuguese, so that the full list is shown and the
        /// stored value can be selected.
        /// </summary>
        private bool isUS = true;
        /// <summary>
        /// All eleven languages, in the fixed order SetControls adds them. It is the candidate list
        /// that UpdateLanguageList filters by device support, and it is used whenever that filter
        /// leaves nothing or the short list is not wanted.
        /// </summary>
        private List<LanguageSetting> fullLanguageList = new List<LanguageSetting>();
        /// <summary>
        /// Languages currently shown in cboLanguage, in display order. After SetLanguagesItems or
        /// UpdateLanguageList it may refer to the same list object as fullLanguageList rather than
        /// to a separate copy.
        /// </summary>
        private List<LanguageSetting> languageList = new List<LanguageSetting>();

        /// <summary>
        /// Only builds the controls here. Their texts and list items come later from SetControls,
        /// and their values from LoadOptions or a device load.
        /// </summary>
        public DeviceCommonSettingsDisplayDetailUCForDS2600()
        {
            // Lays out the groups with 12h, M.D.Y and LED ON checked by default. The brightness
            // control starts at 1 within a range of 1 to 3.
            InitializeComponent();
        }

        /// <summary>
        /// 各項目の文言設定
        /// </summary>
        private void SetControls()
        {
            // Stays set while the lists are rebuilt, so nudBrightness_Leave skips its text repair.
            // It is cleared again at the end of the method.
            this._blnDataLoading = true;

            //バックライト
            grpBacklight.Text = Glossary.GetString((int)DispParam.LANCod_2030);

            //表示: Lighting Time
            grpLightingTime.Text = Glossary.GetString((int)DispParam.LANCod_3367);
            // Item positions are the stored values. SelectedIndex is written straight to
            // uiLightingTime and cast to LightingTimeSetting for the device, so adding, removing
            // or reordering items changes what those numbers mean. Clearing first keeps a repeated
            // call from doubling the list.
            cboLightingTime.Items.Clear();
            //Always display
            cboLightingTime.Items.Add(Glossary.GetString((int)DispParam.LANCod_3368));
            cboLightingTime.Items.Add(Glossary.GetString((int)DispParam.LANCod_3369));
            cboLightingTime.Items.Add(Glossary.GetString((int)DispParam.LANCod_3370));
            cboLightingTime.Items.Add(Glossary.GetString((int)DispParam.LANCod_3371));
            cboLightingTime.Items.Add(Glossary.GetString((int)DispParam.LANCod_3372));
            // Six entries in total, indexes 0 to 5. ResetDataForStandalone selects index 1.
            cboLightingTime.Items.Add(Glossary.GetString((int)DispParam.LANCod_3373));

            //表示: Dim Light Time
            grpDimLightTime.Text = Glossary.GetString((int)DispParam.LANCod_3375);
            // The dim-light list has five entries, indexes 0 to 4. It starts at glossary text
            // LANCod_3370, which is the third lighting-time entry, so the same index shows
            // different texts in the two lists. ResetDataForStandalone selects index 4 here.
            cboDimLightTime.Items.Clear();
            cboDimLightTime.Items.Add(Glossary.GetString((int)DispParam.LANCod_3370));
            cboDimLightTime.Items.Add(Glossary.GetString((int)DispParam.LANCod_3371));
            cboDimLightTime.Items.Add(Glossary.GetString((int)DispParam.LANCod_3372));
            cboDimLightTime.Items.Add(Glossary.GetString((int)DispParam.LANCod_3373));
            cboDimLightTime.Items.Add(Glossary.GetString((int)DispParam.LANCod_3374));

            //Brightness (3 steps)
            grpBrightness.Text = Glossary.GetString((int)DispParam.LANCod_3376);

            //LED_
            grpLEDMode.Text = Glossary.GetString((int)DispParam.LANCod_2187);
            //LED_On_
            rbtLEDModeOn.Text = Glossary.GetString((int)DispParam.LANCod_2220);
            //LED_Off_
            rbtLEDModeOff.Text = Glossary.GetString((int)DispParam.LANCod_2219);

            //日付形式
            grpDateFormat.Text = Glossary.GetString((int)DispParam.LANCod_2057);
            //日付形式 D.M.Y_
            rbtDMY.Text = Glossary.GetString((int)DispParam.LANCod_2117);
            //日付形式 M.D.Y_
            rbtMDY.Text = Glossary.GetString((int)DispParam.LANCod_2197);
            //日付形式 Y.M.D_
            rbtYMD.Text = Glossary.GetString((int)DispParam.LANCod_2392);
            //PC設定を使用する_
            chkUsePCSettings.Text = Glossary.GetString((int)DispParam.LANCod_2338);

            //時計の表示_
            grpClockFormat.Text = Glossary.GetString((int)DispParam.LANCod_2045);
            //時計形式 12h_
            rbt12Hour.Text = Glossary.GetString((int)DispParam.LANCod_2162);
            //時計形式 24h_
            rbt24Hour.Text = Glossary.GetString((int)DispParam.LANCod_2163);

            //言語
            grpLanguage.Text = Glossary.GetString((int)DispParam.LANCod_2179);
            // Cleared and refilled on every call, so repeated calls keep eleven entries. This
            // order, not the glossary texts, decides the display order of the full list and the
            // order UpdateLanguageList keeps.
            fullLanguageList.Clear();
            fullLanguageList.Add(LanguageSetting.JApanese);
            fullLanguageList.Add(LanguageSetting.English);
            fullLanguageList.Add(LanguageSetting.French);
            fullLanguageList.Add(LanguageSetting.Spanish);
            fullLanguageList.Add(LanguageSetting.Portuguese);
            fullLanguageList.Add(LanguageSetting.SimplifiedChinese);
            fullLanguageList.Add(LanguageSetting.Italian);
            fullLanguageList.Add(LanguageSetting.Arabic);
            fullLanguageList.Add(LanguageSetting.Polish);
            fullLanguageList.Add(LanguageSetting.Catalan);
            fullLanguageList.Add(LanguageSetting.German);

            // isUS is true only for the destination code DestinationCodeTELRIVAN. In that case the
            // language combo is limited to three entries until stored profile data asks for
            // another language.
            isUS = CommonMethods.GetDestinationCode() == CommonMethods.DestinationCode.DestinationCodeTELRIVAN;
            // Rebuilds cboLanguage from the chosen list and selects its first item, so a language
            // is selected whenever the list is non-empty.
            SetLanguagesItems();

            // The type check is exact. A parent that is a subclass of DeviceSettingUC, or of any
            // other type, leaves CheckControlView on every group at its existing value.
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;
                // All seven lock groups take the same IsDeviceCustomizationTool flag. The outer
                // backlight group is not among them.
                grpLightingTime.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                grpDimLightTime.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                grpBrightness.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                grpClockFormat.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                grpDateFormat.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                grpLanguage.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                grpLEDMode.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
            }

            this._blnDataLoading = false;
        }

        /// <summary>
        /// Rebuilds cboLanguage from the given list. It adds each language's glossary text and
        /// skips any language whose text is empty or whitespace, so the combo can hold fewer items
        /// than the list.
        /// </summary>
        internal void InitializeLanguageComboBox(List<LanguageSetting> languageList)
        {
            // 言語一覧
            cboLanguage.Items.Clear();

            string languageString;

            foreach (LanguageSetting language in languageList)
            {
                languageString = LanguageSettingToString(language);
                if (string.IsNullOrWhiteSpace(languageString) == false)
                {
                    cboLanguage.Items.Add(languageString);
                }
            }

            // Selects the first item, because GetSelectLanguageForDevice and
            // GetSelectLanguageForOption index Items by SelectedIndex and need a selection. An
            // empty list leaves SelectedIndex at -1 after the Clear above.
            if (cboLanguage.Items.Count > 0)
            {
                cboLanguage.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// 言語設定を表示用の文字列に変換する
        /// </summary>
        /// <param name="selectLanguage">言語設定</param>
        /// <returns>言語の文字列, 該当しない場合は空文字列</returns>
        private static string LanguageSettingToString(LanguageSetting selectLanguage)
        {
            // Maps each language to its glossary display text. The same LANCod values are compared
            // in the four language methods further down, so a text code changed here must be
            // changed there too. Any other value, such as EN2nd, returns empty and is skipped by
            // InitializeLanguageComboBox.
            if (selectLanguage == LanguageSetting.JApanese)
            {
                return Glossary.GetString((int)DispParam.LANCod_2180);
            }
            else if (selectLanguage == LanguageSetting.English)
            {
                return Glossary.GetString((int)DispParam.LANCod_2181);
            }
            else if (selectLanguage == LanguageSetting.French)
            {
                return Glossary.GetString((int)DispParam.LANCod_2182);
            }
            else if (selectLanguage == LanguageSetting.German)
            {
                return Glossary.GetString((int)DispParam.LANCod_2183);
            }
            else if (selectLanguage == LanguageSetting.Spanish)
            {
                return Glossary.GetString((int)DispParam.LANCod_2184);
            }
            else if (selectLanguage == LanguageSetting.Portuguese)
            {
                return Glossary.GetString((int)DispParam.LANCod_2185);
            }
            else if (selectLanguage == LanguageSetting.SimplifiedChinese)
            {
                return Glossary.GetString((int)DispParam.LANCod_3377);
            }
            else if (selectLanguage == LanguageSetting.Italian)
            {
                return Glossary.GetString((int)DispParam.LANCod_3378);
            }
            else if (selectLanguage == LanguageSetting.Arabic)
            {
                return Glossary.GetString((int)DispParam.LANCod_3379);
            }
            else if (selectLanguage == LanguageSetting.Polish)
            {
                return Glossary.GetString((int)DispParam.LANCod_3380);
            }
            else if (selectLanguage == LanguageSetting.Catalan)
            {
                return Glossary.GetString((int)DispParam.LANCod_3381);
            }
            return string.Empty;
        }

        /// <summary>
        /// Chooses which languages cboLanguage shows from isUS and rebuilds the combo, which resets
        /// the selection to the first item. The short list is Japanese, English and Portuguese;
        /// otherwise the full list is used.
        /// </summary>
        private void SetLanguagesItems()
        {
            if (isUS)
            {
                languageList.Clear();
                languageList.Add(LanguageSetting.JApanese);
                languageList.Add(LanguageSetting.English);
                languageList.Add(LanguageSetting.Portuguese);
            }
            else
            {
                languageList = fullLanguageList;
            }
            InitializeLanguageComboBox(languageList);
        }

        /// <summary>
        /// Narrows the language list to the languages the device reports support for, keeping
        /// fullLanguageList's order. Each IsSupportLanguage call reads the device's core info again
        /// under a critical section, so this makes up to eleven device queries. A null device
        /// leaves the combo unchanged.
        /// </summary>
        internal void UpdateLanguageList(Device targetDevice)
        {
            //言語
            if (targetDevice == null)
            {
                return;
            }

            List<LanguageSetting> tmpLanguageList = new List<LanguageSetting>();
            foreach (LanguageSetting language in fullLanguageList)
            {
                if (IsSupportLanguage(targetDevice, language))
                {
                    tmpLanguageList.Add(language);
                }
            }
            // If no language passes, including when the support query fails and every check
            // returns false, the full list is shown rather than an empty combo.
            if (tmpLanguageList.Count == 0)
            {
                languageList = fullLanguageList;
            }
            else
            {
                languageList = tmpLanguageList;
            }
            // SuspendLayout here and ResumeLayout in the finally block stay paired even if the
            // rebuild throws.
            try
            {
                cboLanguage.SuspendLayout();

                InitializeLanguageComboBox(languageList);
            }
            finally
            {
                cboLanguage.ResumeLayout();
            }
        }

        /// <summary>
        /// OK・キャンセルボタンを押した際、共通設定情報をオプション情報に書き込む
        /// </summary>
        public override bool WriteBackOptions()
        {
            // The base check runs first. If it fails, nothing is copied into the cached element.
            if (!base.WriteBackOptions())
            {
                return false;
            }

            // Stays false when there is no cached device, no display element or no option manager,
            // so the method reports failure in each of those cases.
            bool rtnFlag = false;

            if (cacheDevice != null && cacheDeviceCommonDisplay != null)
            {
                // Copies only the unlocked control values into the element before it is stored.
                SetDataToCacheDeviceCommonDisplay();

                // OptionManager用情報(共通設定)をオプションマネージャキャッシュ用編集情報に反映する
                Hashtable editDeviceElementHashTable = cacheDevice.hstElementList;
                // Stored under the key LoadOptions recorded, so it replaces the element in the
                // same slot. The table is then assigned back to hstElementList.
                editDeviceElementHashTable[casheElementKey] = cacheDeviceCommonDisplay;
                cacheDevice.hstElementList = editDeviceElementHashTable;

                // オプションマネージャキャッシュ用編集情報をオプションマネージャキャッシュに反映する
                if (this.CacheOptionManager != null)
                {
                    // Reports success only when the option manager returns Return.Success for the
                    // whole device.
                    rtnFlag = ((IOptionManager)this.CacheOptionManager).SetCfgDvDevice(cacheDevice) == Return.Success;
                }
            }

            return rtnFlag;
        }

        /// <summary>
        /// Copies each control into its ui field of the cached element. Any item whose lock
        /// condition holds is skipped, so a locked item keeps the profile's value whatever the
        /// control shows.
        /// </summary>
        private void SetDataToCacheDeviceCommonDisplay()
        {
            if (cacheDevice != null && cacheDeviceCommonDisplay != null)
            {
                // 「Lighting Time」
                if (GetLockCondition(cacheDeviceCommonDisplay.strLightingTimeGroup, cacheDeviceCommonDisplay.strLightingTimeUser) == false)
                {
                    // The combo index is stored as the number itself. For example, the second item
                    // stores 1.
                    cacheDeviceCommonDisplay.uiLightingTime = (uint)cboLightingTime.SelectedIndex;
                }

                // 「DimLight時間」
                if (GetLockCondition(cacheDeviceCommonDisplay.strDimLightTimeGroup, cacheDeviceCommonDisplay.strDimLightTimeUser) == false)
                {
                    cacheDeviceCommonDisplay.uiDimLightTime = (uint)cboDimLightTime.SelectedIndex;
                }

                // 「Brightness」
                if (GetLockCondition(cacheDeviceCommonDisplay.strBrightnessGroup, cacheDeviceCommonDisplay.strBrightnessUser) == false)
                {
                    // Brightness is stored here as the control's 1 to 3 value. The device paths
                    // send it minus one.
                    cacheDeviceCommonDisplay.uiBrightness =
                        (uint)nudBrightness.Value;
                }

                // 「LED」
                if (GetLockCondition(cacheDeviceCommonDisplay.strLEDModeGroup, cacheDeviceCommonDisplay.strLEDModeUser) == false)
                {
                    // BoolToUint turns the ON radio's state into the stored LED mode.
                    // SetDataFromCacheDeviceCommonDisplay turns it back with UintToBool.
                    cacheDeviceCommonDisplay.uiLEDMode = BoolToUint(rbtLEDModeOn.Checked);
                }

                // 「日付形式」
                if (GetLockCondition(cacheDeviceCommonDisplay.strDateFormatGroup, cacheDeviceCommonDisplay.strDateFormatUser) == false)
                {
                    // Stored codes are 2 for D.M.Y, 1 for M.D.Y and 0 for Y.M.D, the same mapping
                    // SetDataFromCacheDeviceCommonDisplay reads back. If no radio is checked,
                    // uiFormat keeps its previous value. The PC-setting flag below is saved under
                    // the same date-format lock.
                    if (rbtDMY.Checked == true)
                    {
                        cacheDeviceCommonDisplay.uiFormat = 2u;
                    }
                    else if (rbtMDY.Checked == true)
                    {
                        cacheDeviceCommonDisplay.uiFormat = 1u;
                    }
                    else if (rbtYMD.Checked == true)
                    {
                        cacheDeviceCommonDisplay.uiFormat = 0u;
                    }

                    // 「PC設定を使用する」
                    cacheDeviceCommonDisplay.uiUsePCSetting =
                                    chkUsePCSettings.Checked == true ? 1u : 0u;
                }

                //「時計の表示」
                if (GetLockCondition(cacheDeviceCommonDisplay.strClockFormatGroup, cacheDeviceCommonDisplay.strClockFormatUser) == false)
                {
                    // 12-hour is stored as 0 and 24-hour as 1. If neither radio is checked, the
                    // old value stays.
                    if (rbt12Hour.Checked == true)
                    {
                        cacheDeviceCommonDisplay.uiClockFormat = 0u;
                    }
                    else if (rbt24Hour.Checked == true)
                    {
                        cacheDeviceCommonDisplay.uiClockFormat = 1u;
                    }
                }

                //「言語」
                if (GetLockCondition(cacheDeviceCommonDisplay.strLanguageGroup, cacheDeviceCommonDisplay.strLanguageUser) == false)
                {
                    // The selected display text is mapped back to DeviceLanguage. Text that
                    // matches none of the glossary strings is stored as Japanese.
                    cacheDeviceCommonDisplay.uiLanguage = (uint)GetSelectLanguageForOption();
                }
            }
        }

        /// <summary>
        /// 共通設定ＵＣの作成前に必要な初期処理を記述します。
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            // Fills texts and lists before any values are loaded. LoadOptions and the device loads
            // set SelectedIndex on these lists, and with empty lists those assignments only reach
            // a logged exception.
            SetControls();
        }

        /// <summary>
        /// オプション情報を読み込み、操作画面上に設定値を反映させる
        /// </summary>
        protected override void LoadOptions()
        {
            // Set during the load so nudBrightness_Leave skips its text repair. It is cleared on
            // both exits below.
            this._blnDataLoading = true;
            // Cleared first, so a device without a display element makes every later path skip its
            // cached-element steps instead of reusing an element from an earlier load.
            this.cacheDeviceCommonDisplay = null;

            if (this.cacheDevice == null)
            {
                this._blnDataLoading = false;
                return;
            }

            // Takes the first element whose value is a CfgDvElmtCmnDisplayForDS7000. Hashtable
            // enumeration order is unspecified, so if more than one such element exists, which one
            // is chosen is not fixed.
            foreach (DictionaryEntry elementHashTable in this.cacheDevice.hstElementList)
            {
                if (elementHashTable.Value is CfgDvElmtCmnDisplayForDS7000)
                {
                    // オブジェクトタイプチェック(Element のセット)
                    this.cacheDeviceCommonDisplay = (CfgDvElmtCmnDisplayForDS7000)elementHashTable.Value;
                    this.casheElementKey = elementHashTable.Key.ToString();
                    break;
                }
            }

            if (cacheDeviceCommonDisplay != null)
            {
                //'共通設定データ読み込み
                SetDataFromCacheDeviceCommonDisplay();
            }
            else
            {
                // Without a display element the controls keep their current values, and only an
                // error is logged.
                Log.Output(Log.LogType.Error, "DeviceCommonSettingDisplayDetailUC", "LoadOptions", string.Format("OptionManagerに/Device/{0}/ElementType=103のXML情報がない", this.DeviceName));
            }
            this._blnDataLoading = false;
            // The loading flag is already cleared when base.LoadOptions runs.
            base.LoadOptions();
        }

        /// <summary>
        /// Puts each stored value into its control and sets each group's ControlLocked from that
        /// item's lock condition. An out-of-range combo index throws from SelectedIndex; it is
        /// caught and logged per item, so one bad value does not stop the remaining items.
        /// </summary>
        private void SetDataFromCacheDeviceCommonDisplay()
        {
            if (cacheDevice != null && cacheDeviceCommonDisplay != null)
            {
                //'共通設定データ読み込み

                //'  「Lighting Time」
                try
                {
                    // A stored value of 7, for example, is past the six items. It is logged, and
                    // the previous selection is left in place.
                    cboLightingTime.SelectedIndex = (int)cacheDeviceCommonDisplay.uiLightingTime;
                }
                catch (Exception ex)
                {
                    Log.Output(Log.LogType.Error, "DeviceCommonSettingsDisplayDetailUCForDS2600", "SetDataFromCacheDeviceCommonDisplay", "LightingTime失敗:" + ex.ToString());
                }
                if (GetLockCondition(cacheDeviceCommonDisplay.strLightingTimeGroup, cacheDeviceCommonDisplay.strLightingTimeUser))
                {
                    this.grpLightingTime.ControlLocked = true;
                }
                else
                {
                    this.grpLightingTime.ControlLocked = false;
                }

                //'  「DimLight時間」
                try
                {
                    cboDimLightTime.SelectedIndex = (int)cacheDeviceCommonDisplay.uiDimLightTime;
                }
                catch (Exception ex)
                {
                    Log.Output(Log.LogType.Error, "DeviceCommonSettingsDisplayDetailUCForDS2600", "SetDataFromCacheDeviceCommonDisplay", "DimLightTime失敗:" + ex.ToString());
                }
                if (GetLockCondition(cacheDeviceCommonDisplay.strDimLightTimeGroup, cacheDeviceCommonDisplay.strDimLightTimeUser))
                {
                    this.grpDimLightTime.ControlLocked = true;
                }
                else
                {
                    this.grpDimLightTime.ControlLocked = false;
                }

                //'  「Brightness」
                if (cacheDeviceCommonDisplay.uiBrightness >= nudBrightness.Minimum && cacheDeviceCommonDisplay.uiBrightness <= nudBrightness.Maximum)
                {
                    // Only values within the control's 1 to 3 range are applied. A stored 0 or 4
                    // leaves the control unchanged, because assigning it to Value would throw.
                    nudBrightness.Value = (decimal)cacheDeviceCommonDisplay.uiBrightness;
                }
                if (GetLockCondition(cacheDeviceCommonDisplay.strBrightnessGroup, cacheDeviceCommonDisplay.strBrightnessUser))
                {
                    this.grpBrightness.ControlLocked = true;
                }
                else
                {
                    this.grpBrightness.ControlLocked = false;
                }

                //'  「LED」
                if (UintToBool(cacheDeviceCommonDisplay.uiLEDMode))
                {
                    // ON is checked when UintToBool returns true and OFF otherwise, so one of the
                    // two LED radios is always selected after a load.
                    rbtLEDModeOn.Checked = true;
                }
                else
                {
                    rbtLEDModeOff.Checked = true;
                }
                if (GetLockCondition(cacheDeviceCommonDisplay.strLEDModeGroup, cacheDeviceCommonDisplay.strLEDModeUser))
                {
                    this.grpLEDMode.ControlLocked = true;
                }
                else
                {
                    this.grpLEDMode.ControlLocked = false;
                }

                //'  「日付形式」
                if (cacheDeviceCommonDisplay.uiFormat == 2u)
                {
                    // A uiFormat other than 0, 1 or 2 leaves the date radios as they were.
                    rbtDMY.Checked = true;
                }
                else if (cacheDeviceCommonDisplay.uiFormat == 1u)
                {
                    rbtMDY.Checked = true;
                }
                else if (cacheDeviceCommonDisplay.uiFormat == 0u)
                {
                    rbtYMD.Checked = true;
                }

                //「PC設定を使用する」
                if (UintToBool(cacheDeviceCommonDisplay.uiUsePCSetting))
                {
                    // Checking the box runs chkUsePCSettings_CheckedChanged. That handler replaces
                    // the date radio just set with the one that matches the PC culture and
                    // disables the radios.
                    chkUsePCSettings.Checked = true;
                }
                else
                {
                    chkUsePCSettings.Checked = false;
                }
                if (GetLockCondition(cacheDeviceCommonDisplay.strDateFormatGroup, cacheDeviceCommonDisplay.strDateFormatUser))
                {
                    this.grpDateFormat.ControlLocked = true;
                }
                else
                {
                    this.grpDateFormat.ControlLocked = false;
                }

                // 「時計の表示」
                if (cacheDeviceCommonDisplay.uiClockFormat == 0u)
                {
                    // A uiClockFormat other than 0 or 1 leaves both clock radios as they were.
                    rbt12Hour.Checked = true;
                }
                else if (cacheDeviceCommonDisplay.uiClockFormat == 1u)
                {
                    rbt24Hour.Checked = true;
                }
                if (GetLockCondition(cacheDeviceCommonDisplay.strClockFormatGroup, cacheDeviceCommonDisplay.strClockFormatUser))
                {
                    this.grpClockFormat.ControlLocked = true;
                }
                else
                {
                    this.grpClockFormat.ControlLocked = false;
                }

                // 「言語」
                DeviceLanguage languageSetting = (DeviceLanguage)cacheDeviceCommonDisplay.uiLanguage;
                // A stored language outside the three-language list forces the full list so that
                // the stored value can be found. Example: with isUS true and French stored, isUS
                // becomes false, all eleven items are listed, and French is selected.
                if (languageSetting != DeviceLanguage.JApanese && languageSetting != DeviceLanguage.English && languageSetting != DeviceLanguage.Portuguese)
                {
                    isUS = false;
                }
                // Rebuilds the combo and selects its first item. The next call then moves the
                // selection to the stored language if that language's text is in the list.
                SetLanguagesItems();
                SetSelectLanguageFromOption(languageSetting);
                if (GetLockCondition(cacheDeviceCommonDisplay.strLanguageGroup, cacheDeviceCommonDisplay.strLanguageUser))
                {
                    this.grpLanguage.ControlLocked = true;
                }
                else
                {
                    this.grpLanguage.ControlLocked = false;
                }
            }
        }

        /// <summary>
        /// コントロールがロックされているかどうかおよび
        /// 配属したＵＣの行政ＵＣと共通ＵＣのどちらから配属されているかを判定するため、
        /// 制御変数配列を使用される機能のUCから直接コールされます。
        /// </summary>
        public override void CallLoadOptions()
        {
            // Public entry that reruns the whole profile load, including clearing and finding the
            // display element again.
            LoadOptions();
        }

        /// <summary>
        /// 未入力項目、入力値、組み合わせの妥当性をチェックする。
        /// </summary>
        /// <returns>チェック結果。true:問題なし、false:エラーあり</returns>
        protected override bool CheckForLack()
        {
            // Adds no checks of its own and returns the base result.
            return base.CheckForLack();
        }

        /// <summary>
        /// 入力値、組み合わせの妥当性をチェックする。
        /// </summary>
        /// <returns>チェック結果。true:問題なし、false:入力値に問題あり</returns>
        protected override bool CheckValue()
        {
            // Adds no checks of its own and returns the base result.
            return base.CheckValue();
        }

        #region 言語操作関数

        /// <summary>
        /// Reads the selected combo text and maps it back to LanguageSetting by comparing it with
        /// each language's glossary text. It therefore relies on the combo holding exactly the
        /// strings LanguageSettingToString produces. Text that matches none of them returns the
        /// value parsed from "250".
        /// </summary>
        private LanguageSetting GetSelectLanguageForDevice()
        {
            //未設定
            LanguageSetting selectLanguage = (LanguageSetting)Enum.Parse(typeof(LanguageSetting), "250");

            // Items is indexed by SelectedIndex, so a selection must exist.
            // InitializeLanguageComboBox provides one whenever the combo is non-empty.
            string selectedItem = cboLanguage.Items[cboLanguage.SelectedIndex].ToString();
            if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_2180)) == 0)
            {
                //JApanese
                selectLanguage = LanguageSetting.JApanese;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_2181)) == 0)
            {
                //English
                selectLanguage = LanguageSetting.English;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_2182)) == 0)
            {
                //French
                selectLanguage = LanguageSetting.French;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_2184)) == 0)
            {
                //Spanish
                selectLanguage = LanguageSetting.Spanish;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_2185)) == 0)
            {
                //Portuguese
                selectLanguage = LanguageSetting.Portuguese;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_3377)) == 0)
            {
                //SimplifiedChinese
                selectLanguage = LanguageSetting.SimplifiedChinese;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_3378)) == 0)
            {
                //Italian
                selectLanguage = LanguageSetting.Italian;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_3379)) == 0)
            {
                //Arabic
                selectLanguage = LanguageSetting.Arabic;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_3380)) == 0)
            {
                //Polish
                selectLanguage = LanguageSetting.Polish;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_3381)) == 0)
            {
                //Catalan
                selectLanguage = LanguageSetting.Catalan;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_2183)) == 0)
            {
                //German
                selectLanguage = LanguageSetting.German;
            }

            return selectLanguage;
        }
      
        /// <summary>
        /// Uses the same text matching as GetSelectLanguageForDevice but yields the DeviceLanguage
        /// stored in the profile. Unmatched text falls back to Japanese instead of a parsed
        /// default.
        /// </summary>
        private DeviceLanguage GetSelectLanguageForOption()
        {
            //言語
            DeviceLanguage selectLanguage = DeviceLanguage.JApanese;

            // CompareTo equal to zero is used as the equality test against each glossary string.
            // Matching only works while the combo items come from LanguageSettingToString with the
            // current glossary.
            string selectedItem = cboLanguage.Items[cboLanguage.SelectedIndex].ToString();
            if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_2180)) == 0)
            {
                //JApanese
                selectLanguage = DeviceLanguage.JApanese;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_2181)) == 0)
            {
                //English
                selectLanguage = DeviceLanguage.English;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_2182)) == 0)
            {
                //French
                selectLanguage = DeviceLanguage.French;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_2184)) == 0)
            {
                //Spanish
                selectLanguage = DeviceLanguage.Spanish;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_2185)) == 0)
            {
                //Portuguese
                selectLanguage = DeviceLanguage.Portuguese;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_3377)) == 0)
            {
                //SimplifiedChinese
                selectLanguage = DeviceLanguage.SimplifiedChinese;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_3378)) == 0)
            {
                //Italian
                selectLanguage = DeviceLanguage.Italian;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_3379)) == 0)
            {
                //Arabic
                selectLanguage = DeviceLanguage.Arabic;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_3380)) == 0)
            {
                //Polish
                selectLanguage = DeviceLanguage.Polish;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_3381)) == 0)
            {
                //Catalan
                selectLanguage = DeviceLanguage.Catalan;
            }
            else if (selectedItem.CompareTo(Glossary.GetString((int)DispParam.LANCod_2183)) == 0)
            {
                //German
                selectLanguage = DeviceLanguage.German;
            }

            return selectLanguage;
        }

        /// <summary>
        /// Finds the combo item whose text exactly equals the language's glossary string and
        /// selects it. If the language has no branch, or its text is not in the current list,
        /// selectIndex stays -1 and the selection is left unchanged.
        /// </summary>
        private void SetSelectLanguageFromDevice(LanguageSetting selectLanguage)
        {
            //言語
            int selectIndex = -1;

            if (selectLanguage == LanguageSetting.JApanese)
            {
                //JApanese
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_2180));
            }
            else if (selectLanguage == LanguageSetting.English)
            {
                //English
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_2181));
            }
            else if (selectLanguage == LanguageSetting.French)
            {
                //French
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_2182));
            }
            else if (selectLanguage == LanguageSetting.Spanish)
            {
                //Spanish
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_2184));
            }
            else if (selectLanguage == LanguageSetting.Portuguese)
            {
                //Portuguese
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_2185));
            }
            else if (selectLanguage == LanguageSetting.SimplifiedChinese)
            {
                //SimplifiedChinese
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_3377));
            }
            else if (selectLanguage == LanguageSetting.Italian)
            {
                //Italian
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_3378));
            }
            else if (selectLanguage == LanguageSetting.Arabic)
            {
                //Arabic
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_3379));
            }
            else if (selectLanguage == LanguageSetting.Polish)
            {
                //Polish
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_3380));
            }
            else if (selectLanguage == LanguageSetting.Catalan)
            {
                //Catalan
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_3381));
            }
            else if (selectLanguage == LanguageSetting.German)
            {
                //German
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_2183));
            }

            if (selectIndex >= 0)
            {
                cboLanguage.SelectedIndex = selectIndex;
            }
        }

        /// <summary>
        /// Profile-side twin of SetSelectLanguageFromDevice, taking a DeviceLanguage. A language
        /// whose text is not in the current list leaves the existing selection, which after a
        /// rebuild is the first item.
        /// </summary>
        private void SetSelectLanguageFromOption(DeviceLanguage selectLanguage)
        {
            //言語
            int selectIndex = -1;

            if (selectLanguage == DeviceLanguage.JApanese)
            {
                //JApanese
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_2180));
            }
            else if (selectLanguage == DeviceLanguage.English)
            {
                //English
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_2181));
            }
            else if (selectLanguage == DeviceLanguage.French)
            {
                //French
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_2182));
            }
            else if (selectLanguage == DeviceLanguage.Spanish)
            {
                //Spanish
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_2184));
            }
            else if (selectLanguage == DeviceLanguage.Portuguese)
            {
                //Portuguese
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_2185));
            }
            else if (selectLanguage == DeviceLanguage.SimplifiedChinese)
            {
                //SimplifiedChinese
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_3377));
            }
            else if (selectLanguage == DeviceLanguage.Italian)
            {
                //Italian
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_3378));
            }
            else if (selectLanguage == DeviceLanguage.Arabic)
            {
                //Arabic
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_3379));
            }
            else if (selectLanguage == DeviceLanguage.Polish)
            {
                //Polish
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_3380));
            }
            else if (selectLanguage == DeviceLanguage.Catalan)
            {
                //Catalan
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_3381));
            }
            else if (selectLanguage == DeviceLanguage.German)
            {
                //German
                selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_2183));
            }

            if (selectIndex != -1)
            {
                cboLanguage.SelectedIndex = selectIndex;
            }
        }
        #endregion

        #region デバイス情報取得関数

        /// <summary>
        /// Reads the device's current display settings. If any link from the device down to
        /// system3Info is null, it returns null, which every caller treats as having no data. A
        /// non-Success result from the read is logged.
        /// </summary>
        private BasicDisplaySetting GetDeviceInformation(Device targetDevice)
        {
            if (targetDevice == null || targetDevice.storageDev == null ||
                targetDevice.storageDev.odiDev == null || targetDevice.storageDev.odiDev.systemInfo == null ||
                 targetDevice.storageDev.odiDev.systemInfo.system3Info == null)
            {
                return null;
            }

            Log.Output(Log.LogType.Info, "DeviceCommonSettingsDisplayDetailUC", "GetDeviceInformation", "Common Settings - Display情報をデバイスから取得する");
            BasicDisplaySetting basicDisplaySetting;
            ResultCode ret = targetDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicDisplaySetting(out basicDisplaySetting);
            if (ret != ResultCode.Success)
            {
                Log.Output(Log.LogType.Error, "DeviceCommonSettingsDisplayDetailUC", "GetDeviceInformation", "Common Settings - Display情報の取得に失敗");
            }
            return basicDisplaySetting;
        }

        /// <summary>
        /// Reads the recorder core info, whose language field holds the support bits, while holding
        /// the device's storage-device critical section. The using block releases that section on
        /// every return. Returns null when the section is not enabled or the recorder info object
        /// is missing; a failed read is logged.
        /// </summary>
        private RecorderCoreInfo GetDeviceSupportInformation(Device targetDevice)
        {
            using (AutoCriticalSection acs = new AutoCriticalSection(targetDevice, DeviceObjectKind.StorageDev))
            {
                if (acs.IsEnable() == false)
                {
                    return null;
                }
                if (targetDevice.storageDev.odiDev == null || targetDevice.storageDev.odiDev.recorderInfo == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, "DeviceCommonSettingsDisplayDetailUCForDS2600", "GetDeviceSupportInformation", "Common Settings - サポート情報をデバイスから取得する");
                RecorderCoreInfo recCoreInfo;
                ResultCode ret = targetDevice.storageDev.odiDev.recorderInfo.GetRecorderCoreInfo(out recCoreInfo);
                if (ret != ResultCode.Success)
                {
                    Log.Output(Log.LogType.Error, "DeviceCommonSettingsDisplayDetailUCForDS2600", "GetDeviceSupportInformation", "Common Settings - サポート情報の取得に失敗");
                }
                return recCoreInfo;
            }
        }

        /// <summary>
        /// 言語がサポートされているかをチェック
        /// </summary>
        /// <param name="selectLanguage">選択された言語</param>
        /// <returns>サポートの有無</returns>
        internal bool IsSupportLanguage(Device targetDevice, LanguageSetting selectLanguage)
        {
            // Fetches the core info again on every call, and a null result counts as unsupported.
            // Callers that check several languages therefore query the device once per language.
            RecorderCoreInfo recCoreInfo = GetDeviceSupportInformation(targetDevice);
            if (recCoreInfo == null)
            {
                return false;
            }

            return IsSupportLanguage(recCoreInfo, selectLanguage);
        }

        /// <summary>
        /// Tests one bit of recCoreInfo.language per language. For example, a language field of
        /// 0x0006 supports Japanese (0x0002) and English (0x0004) but not French (0x0008).
        /// Languages without a case, and any bit that is clear, fall through to false.
        /// </summary>
        private bool IsSupportLanguage(RecorderCoreInfo recCoreInfo, LanguageSetting selectLanguage)
        {
            if (recCoreInfo == null)
            {
                return false;
            }
            
            //言語
            LanguageSetting selectLanguageSetting = selectLanguage;
            // The bit order does not follow the enum order or the list order. Portuguese is 0x0020
            // and Spanish 0x0040, Catalan 0x0100 and Italian 0x0200, and Simplified Chinese is the
            // highest bit at 0x1000.
            switch (selectLanguageSetting)
            {
                case LanguageSetting.JApanese:
                    {
                        if ((recCoreInfo.language & 0x0002) != 0)
                        {
                            return true;
                        }
                        break;
                    }

                case LanguageSetting.English:
                    {
                        if ((recCoreInfo.language & 0x0004) != 0)
                        {
                            return true;
                        }
                        break;
                    }

                case LanguageSetting.French:
                    {
                        if ((recCoreInfo.language & 0x0008) != 0)
                        {
                            return true;
                        }
                        break;
                    }

                case LanguageSetting.German:
                    {
                        if ((recCoreInfo.language & 0x0010) != 0)
                        {
                            return true;
                        }
                        break;
                    }

                // EN2nd is tested here even though fullLanguageList does not contain it, so
                // UpdateLanguageList never reaches this case; only a direct caller passing EN2nd
                // does.
                case LanguageSetting.EN2nd:
                    {
                        if ((recCoreInfo.language & 0x0001) != 0)
                        {
                            return true;
                        }
                        break;
                    }

                case LanguageSetting.Spanish:
                    {
                        if ((recCoreInfo.language & 0x0040) != 0)
                        {
                            return true;
                        }
                        break;
                    }

                case LanguageSetting.Portuguese:
                    {
                        if ((recCoreInfo.language & 0x0020) != 0)
                        {
                            return true;
                        }
                        break;
                    }

                case LanguageSetting.SimplifiedChinese:
                    {
                        if ((recCoreInfo.language & 0x1000) != 0)
                        {
                            return true;
                        }
                        break;
                    }

                case LanguageSetting.Italian:
                    {
                        if ((recCoreInfo.language & 0x0200) != 0)
                        {
                            return true;
                        }
                        break;
                    }

                case LanguageSetting.Arabic:
                    {
                        if ((recCoreInfo.language & 0x0800) != 0)
                        {
                            return true;
                        }
                        break;
                    }

                case LanguageSetting.Polish:
                    {
                        if ((recCoreInfo.language & 0x0400) != 0)
                        {
                            return true;
                        }
                        break;
                    }

                case LanguageSetting.Catalan:
                    {
                        if ((recCoreInfo.language & 0x0100) != 0)
                        {
                            return true;
                        }
                        break;
                    }
            }

            return false;
        }
        #endregion

        /// <summary>
        /// デバイスから情報を読み込み、GUIに描画する。
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        public void LoadDataFromDevice(Device targetDevice)
        {
            // A null device does nothing.
            if (targetDevice == null)
            {
                return;
            }

            // Only the standalone system reads values back from the device. Other system types
            // leave the controls unchanged.
            if (AppCoreModule.SystemType == SystemType.StandAlone)
            {
                LoadDataFromDeviceForStandalone(targetDevice);
            }
        }

        /// <summary>
        /// GUIに描画されているデータをデバイスに保存する
        /// </summary>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            // A null device returns null without touching the device.
            if (targetDevice == null)
            {
                return null;
            }

            DeviceSettingResult.DeviceUpdateResult[] updateResultList = null;
            // The standalone path returns per-item results. The ServerClient and
            // device-customization-tool paths write to the device but produce no list, so from
            // them the caller receives null, as it does for any other system type.
            if (AppCoreModule.SystemType == SystemType.StandAlone)
            {
                updateResultList = UpdateDataToDeviceForStandalone(targetDevice, option);
            }
            else if (AppCoreModule.SystemType == SystemType.ServerClient
                || AppCoreModule.SystemType == SystemType.StandAloneDeviceCustomizationTool)
            {
                UpdateDataToDeviceForCentralSystems(targetDevice, option);
            }

            return updateResultList;
        }

        /// <summary>
        /// 初期値に戻す
        /// </summary>
        public DeviceSettingResult.DeviceUpdateResult[] ResetData(Device targetDevice, UpdateOption option)
        {
            DeviceSettingResult.DeviceUpdateResult[] updateResultList = null;

            // Only the standalone system resets. Any other system type returns null without
            // touching the controls or the device.
            if (AppCoreModule.SystemType == SystemType.StandAlone)
            {
                updateResultList = ResetDataForStandalone(targetDevice, option);
            }
            return updateResultList;
        }

        /// <summary>
        /// Copies the device's current settings into the controls, skipping any item whose profile
        /// lock condition holds. It then calls WriteBackOptions so the cache reflects what was
        /// read.
        /// </summary>
        private void LoadDataFromDeviceForStandalone(Device targetDevice)
        {
            //共通設定の情報をデバイスから取得
            BasicDisplaySetting basicDispSetting = GetDeviceInformation(targetDevice);
            if (basicDispSetting == null)
            {
                return;
            }

            // Here lockFlag is true when the profile does not lock the item, or when there is no
            // display element, and only then is the device value applied.
            bool lockFlag = true;
            if (cacheDeviceCommonDisplay != null && GetLockCondition(cacheDeviceCommonDisplay.strLightingTimeGroup, cacheDeviceCommonDisplay.strLightingTimeUser))
            {
                lockFlag = false;
            }
            if (lockFlag)
            {
                try
                {
                    // The device enum is used directly as the combo index. A value past the last
                    // item throws, and the exception is logged.
                    cboLightingTime.SelectedIndex = (int)basicDispSetting.lightingTimeSetting;
                }
                catch (Exception ex)
                {
                    Log.Output(Log.LogType.Error, "DeviceCommonSettingsDisplayDetailUCForDS2600", "LoadDataFromDeviceForCommon", "LightingTime失敗:" + ex.ToString());
                }
            }

            lockFlag = true;
            if (cacheDeviceCommonDisplay != null && GetLockCondition(cacheDeviceCommonDisplay.strDimLightTimeGroup, cacheDeviceCommonDisplay.strDimLightTimeUser))
            {
                lockFlag = false;
            }
            if (lockFlag)
            {
                try
                {
                    cboDimLightTime.SelectedIndex = (int)basicDispSetting.dimLightTimeSetting;
                }
                catch (Exception ex)
                {
                    Log.Output(Log.LogType.Error, "DeviceCommonSettingsDisplayDetailUCForDS2600", "LoadDataFromDeviceForCommon", "DimLightTime失敗:" + ex.ToString());
                }
            }

            lockFlag = true;
            if (cacheDeviceCommonDisplay != null && GetLockCondition(cacheDeviceCommonDisplay.strBrightnessGroup, cacheDeviceCommonDisplay.strBrightnessUser))
            {
                lockFlag = false;
            }
            if (lockFlag)
            {
                // Device brightness is zero-based and the control shows it plus one, so device 1
                // becomes 2. Results outside 1 to 3, such as 250 plus 1, are ignored.
                if (basicDispSetting.brightnessSetting + 1 >= nudBrightness.Minimum && basicDispSetting.brightnessSetting + 1 <= nudBrightness.Maximum)
                {
                    nudBrightness.Value = basicDispSetting.brightnessSetting + 1;
                }
            }
            lockFlag = true;
            if (cacheDeviceCommonDisplay != null && GetLockCondition(cacheDeviceCommonDisplay.strLEDModeGroup, cacheDeviceCommonDisplay.strLEDModeUser))
            {
                lockFlag = false;
            }
            if (lockFlag)
            {
                // Values other than On and Off leave the LED radios as they were.
                if (basicDispSetting.ledModeSetting == OnOffSetting.On)
                {
                    rbtLEDModeOn.Checked = true;
                }
                else if (basicDispSetting.ledModeSetting == OnOffSetting.Off)
                {
                    rbtLEDModeOff.Checked = true;
                }
            }

            lockFlag = true;
            if (cacheDeviceCommonDisplay != null && GetLockCondition(cacheDeviceCommonDisplay.strDateFormatGroup, cacheDeviceCommonDisplay.strDateFormatUser))
            {
                lockFlag = false;
            }
            if (lockFlag)
            {
                // An ErrorDate value leaves the date controls untouched. Any other value first
                // clears the PC-setting box, which re-enables the radios before one is checked. A
                // format other than DMY, MDY or YMD still clears the box.
                if (basicDispSetting.dateFormatSetting != DateFormat.ErrorDate)
                {
                    chkUsePCSettings.Checked = false;
                    if (basicDispSetting.dateFormatSetting == DateFormat.DMY)
                    {
                        rbtDMY.Checked = true;
                    }
                    else if (basicDispSetting.dateFormatSetting == DateFormat.MDY)
                    {
                        rbtMDY.Checked = true;
                    }
                    else if (basicDispSetting.dateFormatSetting == DateFormat.YMD)
                    {
                        rbtYMD.Checked = true;
                    }
                }
            }

            lockFlag = true;
            if (cacheDeviceCommonDisplay != null && GetLockCondition(cacheDeviceCommonDisplay.strClockFormatGroup, cacheDeviceCommonDisplay.strClockFormatUser))
            {
                lockFlag = false;
            }
            if (lockFlag)
            {
                // Values other than hh24 and hh12 leave the clock radios as they were.
                if (basicDispSetting.timeFormatSetting == TimeFormat.hh24)
                {
                    rbt24Hour.Checked = true;
                }
                else if (basicDispSetting.timeFormatSetting == TimeFormat.hh12)
                {
                    rbt12Hour.Checked = true;
                }
            }

            lockFlag = true;
            if (cacheDeviceCommonDisplay != null && GetLockCondition(cacheDeviceCommonDisplay.strLanguageGroup, cacheDeviceCommonDisplay.strLanguageUser))
            {
                lockFlag = false;
            }
            if (lockFlag)
            {
                // The language list is first narrowed to what the device supports. The device's
                // language is then selected if its text is in that narrowed list; otherwise the
                // first item stays selected.
                UpdateLanguageList(targetDevice);
                SetSelectLanguageFromDevice(basicDispSetting.language);
            }

            //キャッシュへ反映
            WriteBackOptions();
        }

        /// <summary>
        /// Reads the device settings again, overwrites each field from the controls, records one
        /// result per item in a fixed order, then writes all fields in one SetBasicDisplaySetting
        /// call. Each result comes from the device's own lock field and value, not from the profile
        /// lock. Lock gives LockFail and a value of 250 gives UnSupportFail, and in both cases the
        /// device's value is sent back unchanged.
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForStandalone(Device targetDevice, UpdateOption option)
        {
            //共通設定の情報をデバイスから取得
            BasicDisplaySetting basicDispSetting = GetDeviceInformation(targetDevice);
            if (basicDispSetting == null)
            {
                // When the settings cannot be read, it returns the all-UnSupportFail list and
                // writes nothing.
                return GetUpdateResultListForNoData();
            }

            List<DeviceSettingResult.DeviceUpdateResult> data = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult result;

            if (basicDispSetting.lightingTimeLockSetting != LockSetting.Lock)
            {
                if (basicDispSetting.lightingTimeSetting != (LightingTimeSetting)250)
                {
                    // The combo index is cast straight to the device enum. For example, index 2
                    // sends (LightingTimeSetting)2.
                    basicDispSetting.lightingTimeSetting = (LightingTimeSetting)this.cboLightingTime.SelectedIndex;
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_3367), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_3367), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_3367), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            data.Add(result);

            if (basicDispSetting.dimLightTimeLockSetting != LockSetting.Lock)
            {
                if (basicDispSetting.dimLightTimeSetting != (DimLightTimeSetting)250)
                {
                    // Same direct index cast as the lighting time. Dim-light indexes run from 0 to
                    // 4.
                    basicDispSetting.dimLightTimeSetting = (DimLightTimeSetting)this.cboDimLightTime.SelectedIndex;
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_3375), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_3375), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_3375), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            data.Add(result);

            if (basicDispSetting.brightnessLockSetting != LockSetting.Lock)
            {
                if (basicDispSetting.brightnessSetting != 250)
                {
                    // The control's 1 to 3 becomes device 0 to 2. For example, 3 sends 2.
                    basicDispSetting.brightnessSetting = (byte)(nudBrightness.Value - 1);
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_3376), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_3376), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_3376), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            data.Add(result);

            if (basicDispSetting.ledModeLockSetting != LockSetting.Lock)
            {
                if (basicDispSetting.ledModeSetting != (OnOffSetting)250)
                {
                    if (rbtLEDModeOn.Checked)
                    {
                        basicDispSetting.ledModeSetting = OnOffSetting.On;
                    }
                    else
                    {
                        basicDispSetting.ledModeSetting = OnOffSetting.Off;
                    }
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2187), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2187), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2187), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            data.Add(result);

            if (basicDispSetting.dateFormatLockSetting != LockSetting.Lock)
            {
                if (basicDispSetting.dateFormatSetting != (DateFormat)250)
                {
                    // DMY and YMD are tested explicitly. Anything else, including no radio
                    // checked, is sent as MDY.
                    if (rbtDMY.Checked)
                    {
                        basicDispSetting.dateFormatSetting = DateFormat.DMY;
                    }
                    else if (rbtYMD.Checked)
                    {
                        basicDispSetting.dateFormatSetting = DateFormat.YMD;
                    }
                    else
                    {
                        basicDispSetting.dateFormatSetting = DateFormat.MDY;
                    }
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2057), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2057), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2057), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            data.Add(result);

            if (basicDispSetting.timeFormatLockSetting != LockSetting.Lock)
            {
                if (basicDispSetting.timeFormatSetting != (TimeFormat)250)
                {
                    // Anything other than 24-hour checked is sent as hh12.
                    if (rbt24Hour.Checked)
                    {
                        basicDispSetting.timeFormatSetting = TimeFormat.hh24;
                    }
                    else
                    {
                        basicDispSetting.timeFormatSetting = TimeFormat.hh12;
                    }
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2045), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2045), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2045), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            data.Add(result);

            if (basicDispSetting.languageLockSetting != LockSetting.Lock)
            {
                if (basicDispSetting.language != (LanguageSetting)250)
                {
                    // Support is checked against freshly read core info. An unsupported choice
                    // keeps the device's language and is reported as UnSupportValueFail, and the
                    // write still goes ahead for the other items.
                    LanguageSetting selectLanguageSetting = GetSelectLanguageForDevice();

                    //デバイス情報から言語のサポート状況を調査
                    if (IsSupportLanguage(targetDevice, selectLanguageSetting))
                    {
                        //言語
                        basicDispSetting.language = GetSelectLanguageForDevice();
                        result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2179), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                    }
                    else
                    {
                        result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2179), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportValueFail);
                    }
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2179), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2179), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            data.Add(result);

            Log.Output(Log.LogType.Info, "DeviceCommonSettingsDisplayDetailUC", "UpdateDataToDeviceForStandalone", "Common Settings - Display情報をデバイスに設定する");
            // One write carries all seven items. The per-item list is returned only if that write
            // succeeds.
            ResultCode ret = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicDisplaySetting(basicDispSetting, option);
            if (ret != ResultCode.Success)
            {
                Log.Output(Log.LogType.Error, "DeviceCommonSettingsDisplayDetailUC", "UpdateDataToDeviceForStandalone", "Common Settings - Display情報の設定に失敗");
                // A failed write discards the per-item list and returns the all-UnSupportFail list
                // instead.
                return GetUpdateResultListForNoData();
            }

            return data.ToArray();
        }

        /// <summary>
        /// Builds the list used when nothing could be read or written: one UnSupportFail entry for
        /// each of eight labels, with LANCod_2048 among them.
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] GetUpdateResultListForNoData()
        {
            List<DeviceSettingResult.DeviceUpdateResult> data = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult result;

            result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_3367), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            data.Add(result);

            result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_3375), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            data.Add(result);

            result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_3376), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            data.Add(result);

            result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2187), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            data.Add(result);

            result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2048), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            data.Add(result);

            result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2057), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            data.Add(result);

            result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2045), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            data.Add(result);

            result = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString((int)DispParam.LANCod_2179), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            data.Add(result);

            return data.ToArray();
        }

        /// <summary>
        /// Writes the controls to the device for central systems and also pushes each profile lock
        /// condition into the device's lock field. Unlike the standalone path, it writes values
        /// even for items the device reports as locked. It skips only values equal to 250, and it
        /// only logs the outcome.
        /// </summary>
        private void UpdateDataToDeviceForCentralSystems(Device targetDevice, UpdateOption option)
        {
            //共通設定の情報をデバイスから取得
            BasicDisplaySetting basicDispSetting = GetDeviceInformation(targetDevice);
            if (basicDispSetting == null)
            {
                return;
            }

            // A lock field reported as NotSupport is left as it is. Otherwise the profile decides
            // between Lock and UnLock, and with no display element the device's lock field is
            // kept.
            if (basicDispSetting.lightingTimeLockSetting != LockSetting.NotSupport)
            {
                if (cacheDeviceCommonDisplay != null)
                {
                    if (GetLockCondition(cacheDeviceCommonDisplay.strLightingTimeGroup, cacheDeviceCommonDisplay.strLightingTimeUser))
                    {
                        basicDispSetting.lightingTimeLockSetting = LockSetting.Lock;
                    }
                    else
                    {
                        basicDispSetting.lightingTimeLockSetting = LockSetting.UnLock;
                    }
                }
            }
            if (basicDispSetting.lightingTimeSetting != (LightingTimeSetting)250)
            {
                // The value is copied whatever lock state was just set, as long as the device's
                // value is not 250.
                basicDispSetting.lightingTimeSetting = (LightingTimeSetting)this.cboLightingTime.SelectedIndex;
            }
            if (basicDispSetting.dimLightTimeLockSetting != LockSetting.NotSupport)
            {
                if (cacheDeviceCommonDisplay != null)
                {
                    if (GetLockCondition(cacheDeviceCommonDisplay.strDimLightTimeGroup, cacheDeviceCommonDisplay.strDimLightTimeUser))
                    {
                        basicDispSetting.dimLightTimeLockSetting = LockSetting.Lock;
                    }
                    else
                    {
                        basicDispSetting.dimLightTimeLockSetting = LockSetting.UnLock;
                    }
                }
            }
            if (basicDispSetting.dimLightTimeSetting != (DimLightTimeSetting)250)
            {
                basicDispSetting.dimLightTimeSetting = (DimLightTimeSetting)this.cboDimLightTime.SelectedIndex;
            }
            if (basicDispSetting.brightnessLockSetting != LockSetting.NotSupport)
            {
                if (cacheDeviceCommonDisplay != null)
                {
                    if (GetLockCondition(cacheDeviceCommonDisplay.strBrightnessGroup, cacheDeviceCommonDisplay.strBrightnessUser))
                    {
                        basicDispSetting.brightnessLockSetting = LockSetting.Lock;
                    }
                    else
                    {
                        // An unlocked profile condition sends brightness to the device as
                        // unlocked.
                        basicDispSetting.brightnessLockSetting = LockSetting.UnLock;
                    }
                }
            }
            // The control's 1 to 3 is sent as 0 to 2, the same conversion the standalone path
            // uses.
            if (basicDispSetting.brightnessSetting != 250)
            {
                basicDispSetting.brightnessSetting = (byte)(nudBrightness.Value - 1);
            }
            if (basicDispSetting.ledModeLockSetting != LockSetting.NotSupport)
            {
                if (cacheDeviceCommonDisplay != null)
                {
                    if (GetLockCondition(cacheDeviceCommonDisplay.strLEDModeGroup, cacheDeviceCommonDisplay.strLEDModeUser))
                    {
                        basicDispSetting.ledModeLockSetting = LockSetting.Lock;
                    }
                    else
                    {
                        basicDispSetting.ledModeLockSetting = LockSetting.UnLock;
                    }
                }
            }
            // The LED value follows the ON radio, and anything else is sent as Off.
            if (basicDispSetting.ledModeSetting != (OnOffSetting)250)
            {
                if (rbtLEDModeOn.Checked)
                {
                    basicDispSetting.ledModeSetting = OnOffSetting.On;
                }
                else
                {
                    basicDispSetting.ledModeSetting = OnOffSetting.Off;
                }
            }
            if (basicDispSetting.dateFormatLockSetting != LockSetting.NotSupport)
            {
                if (cacheDeviceCommonDisplay != null)
                {
                    if (GetLockCondition(cacheDeviceCommonDisplay.strDateFormatGroup, cacheDeviceCommonDisplay.strDateFormatUser))
                    {
                        basicDispSetting.dateFormatLockSetting = LockSetting.Lock;
                    }
                    else
                    {
                        basicDispSetting.dateFormatLockSetting = LockSetting.UnLock;
                    }
                }
            }
            // Same mapping as the standalone path: DMY and YMD are tested explicitly, and
            // everything else is sent as MDY.
            if (basicDispSetting.dateFormatSetting != (DateFormat)250)
            {
                if (rbtDMY.Checked)
                {
                    basicDispSetting.dateFormatSetting = DateFormat.DMY;
                }
                else if (rbtYMD.Checked)
                {
                    basicDispSetting.dateFormatSetting = DateFormat.YMD;
                }
                else
                {
                    basicDispSetting.dateFormatSetting = DateFormat.MDY;
                }
            }

            if (basicDispSetting.timeFormatLockSetting != LockSetting.NotSupport)
            {
                if (cacheDeviceCommonDisplay != null)
                {
                    if (GetLockCondition(cacheDeviceCommonDisplay.strClockFormatGroup, cacheDeviceCommonDisplay.strClockFormatUser))
                    {
                        basicDispSetting.timeFormatLockSetting = LockSetting.Lock;
                    }
                    else
                    {
                        basicDispSetting.timeFormatLockSetting = LockSetting.UnLock;
                    }
                }
            }
            // Anything other than 24-hour checked is sent as hh12.
            if (basicDispSetting.timeFormatSetting != (TimeFormat)250)
            {
                if (rbt24Hour.Checked)
                {
                    basicDispSetting.timeFormatSetting = TimeFormat.hh24;
                }
                else
                {
                    basicDispSetting.timeFormatSetting = TimeFormat.hh12;
                }
            }

            if (basicDispSetting.languageLockSetting != LockSetting.NotSupport)
            {
                if (cacheDeviceCommonDisplay != null)
                {
                    if (GetLockCondition(cacheDeviceCommonDisplay.strLanguageGroup, cacheDeviceCommonDisplay.strLanguageUser))
                    {
                        basicDispSetting.languageLockSetting = LockSetting.Lock;
                    }
                    else
                    {
                        basicDispSetting.languageLockSetting = LockSetting.UnLock;
                    }
                }
            }
            if (basicDispSetting.language != (LanguageSetting)250)
            {
                // An unsupported selection leaves the device's language as read, and nothing
                // reports that it was skipped.
                LanguageSetting selectLanguageSetting = GetSelectLanguageForDevice();
                //デバイス情報から言語のサポート状況を調査
                if (IsSupportLanguage(targetDevice, selectLanguageSetting) == true)
                {
                    basicDispSetting.language = GetSelectLanguageForDevice();
                }
            }

            Log.Output(Log.LogType.Info, "DeviceCommonSettingsDisplayDetailUCForDS2600", "UpdateDataToDeviceForCentralSystems", "Common Settings - Display情報をデバイスに設定する");
            ResultCode ret = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicDisplaySetting(basicDispSetting, option);
            // A failure is only logged, and callers get no indication from this method.
            if (ret != ResultCode.Success)
            {
                Log.Output(Log.LogType.Error, "DeviceCommonSettingsDisplayDetailUCForDS2600", "UpdateDataToDeviceForCentralSystems", "Common Settings - Display情報の設定に失敗");
            }
        }

        /// <summary>
        /// 初期値に戻すボタン押下時処理
        /// </summary>
        /// <returns>戻し結果</returns>
        public DeviceSettingResult.DeviceUpdateResult[] ResetDataForStandalone(Device targetDevice, UpdateOption option)
        {
            // Restores defaults for each item the profile does not lock: lighting index 1,
            // dim-light index 4, brightness 2, LED on, M.D.Y with the PC box cleared, 12-hour, and
            // Japanese. The controls are then written to the device and to the cache, so locked
            // items send their current values. Here lockFlag means locked, the reverse of its
            // meaning in LoadDataFromDeviceForStandalone.
            bool lockFlag = false;
            if (cacheDeviceCommonDisplay != null && GetLockCondition(cacheDeviceCommonDisplay.strLightingTimeGroup, cacheDeviceCommonDisplay.strLightingTimeUser))
            {
                lockFlag = true;
            }
            if (lockFlag == false)
            {
                // Index 1 is the second lighting-time entry, glossary text LANCod_3369.
                cboLightingTime.SelectedIndex = 1;
            }
            lockFlag = false;
            if (cacheDeviceCommonDisplay != null && GetLockCondition(cacheDeviceCommonDisplay.strDimLightTimeGroup, cacheDeviceCommonDisplay.strDimLightTimeUser))
            {
                lockFlag = true;
            }
            if (lockFlag == false)
            {
                //3分
                cboDimLightTime.SelectedIndex = 4;
            }
            lockFlag = false;
            if (cacheDeviceCommonDisplay != null && GetLockCondition(cacheDeviceCommonDisplay.strBrightnessGroup, cacheDeviceCommonDisplay.strBrightnessUser))
            {
                lockFlag = true;
            }
            if (lockFlag == false)
            {
                // Control value 2, which the device paths send as 1.
                nudBrightness.Value = 2;
            }
            lockFlag = false;
            if (cacheDeviceCommonDisplay != null && GetLockCondition(cacheDeviceCommonDisplay.strLEDModeGroup, cacheDeviceCommonDisplay.strLEDModeUser))
            {
                lockFlag = true;
            }
            if (lockFlag == false)
            {
                rbtLEDModeOn.Checked = true;
            }
            lockFlag = false;
            if (cacheDeviceCommonDisplay != null && GetLockCondition(cacheDeviceCommonDisplay.strDateFormatGroup, cacheDeviceCommonDisplay.strDateFormatUser))
            {
                lockFlag = true;
            }
            if (lockFlag == false)
            {
                // Clearing the box first re-enables the date radios before M.D.Y is checked.
                chkUsePCSettings.Checked = false;
                rbtMDY.Checked = true;  // Bright MDY     0.Y.M.D 1.M.D.Y 2.D.M.Y
            }
            lockFlag = false;
            if (cacheDeviceCommonDisplay != null && GetLockCondition(cacheDeviceCommonDisplay.strClockFormatGroup, cacheDeviceCommonDisplay.strClockFormatUser))
            {
                lockFlag = true;
            }
            if (lockFlag == false)
            {
                rbt12Hour.Checked = true;   // 12時間
            }
            lockFlag = false;
            if (cacheDeviceCommonDisplay != null && GetLockCondition(cacheDeviceCommonDisplay.strLanguageGroup, cacheDeviceCommonDisplay.strLanguageUser))
            {
                lockFlag = true;
            }
            if (lockFlag == false)
            {
                // The list is first narrowed to languages the device supports, so Japanese is
                // selected only if the device reports it. Otherwise the first listed language
                // stays selected.
                UpdateLanguageList(targetDevice);
                int selectIndex = cboLanguage.FindStringExact(Glossary.GetString((int)DispParam.LANCod_2180));
                if (selectIndex >= 0)
                {
                    cboLanguage.SelectedIndex = selectIndex;
                }
            }
            //デバイスへ反映
            DeviceSettingResult.DeviceUpdateResult[] updateResultList = UpdateDataToDevice(targetDevice, option);
            //キャシュへ反映
            WriteBackOptions();
            // Returns the device result list. The result of WriteBackOptions is not used.
            return updateResultList;
        }

        /// <summary>
        /// A radio switch raises CheckedChanged on both the old and the new button. Acting only on
        /// the checked one calls ApplySetting once per change. Programmatic checks during loads
        /// also arrive here.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = (RadioButton)sender;
            if (rb.Checked == true)
            {
                this.ApplySetting();
            }
        }

        /// <summary>
        /// Unlike the radio handler, this calls ApplySetting both when the box is checked and when
        /// it is cleared.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            this.ApplySetting();
        }

        //   「PC設定を使用する」のチェック処理
        private void chkUsePCSettings_CheckedChanged(object sender, EventArgs e)
        {
            if (chkUsePCSettings.Checked == true)
            {
                // The date order follows the first character of the current culture's short date
                // pattern. "dd/MM/yyyy" gives D.M.Y, "M/d/yyyy" gives M.D.Y, and "yyyy/MM/dd" or
                // any other start gives Y.M.D.
                string shortDatePattern = CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                if (shortDatePattern[0] == 'd' || shortDatePattern[0] == 'D')
                {
                    //日付(DD/MM/YYYY)
                    this.rbtDMY.Checked = true;
                }
                else if (shortDatePattern[0] == 'm' || shortDatePattern[0] == 'M')
                {
                    //日付(MM/DD/YYYY)
                    this.rbtMDY.Checked = true;
                }
                else
                {
                    //日付(YYYY/MM/DD、その他)
                    this.rbtYMD.Checked = true;
                }

                // The radios stay disabled while the box is checked, so the order taken from the
                // PC cannot be changed by hand. Clearing the box re-enables them and keeps the
                // current choice.
                rbtDMY.Enabled = false;
                rbtMDY.Enabled = false;
                rbtYMD.Enabled = false;
            }
            else
            {
                rbtDMY.Enabled = true;
                rbtMDY.Enabled = true;
                rbtYMD.Enabled = true;
            }
            // Runs after any radio change above, and that change has already called ApplySetting
            // through RadioButton_CheckedChanged if a radio switched.
            this.ApplySetting();
        }

        private void comboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Shared by the language and lighting-time combos, so either selection change applies
            // the setting.
            this.ApplySetting();
        }

        private void nudBrightness_ValueChanged(object sender, EventArgs e)
        {
            // Runs on every value change, including the programmatic changes made by loads and
            // resets.
            this.ApplySetting();
        }

        private void nudBrightness_Leave(object sender, EventArgs e)
        {
            if (this._blnDataLoading == false)
            {
                NumericUpDown nudTemp = sender as NumericUpDown;
                if (nudTemp != null)
                {
                    String inputText = nudTemp.Text;
                    // If the user empties the field and leaves, the text is restored from Value,
                    // which the control still holds. For example, clearing "3" and tabbing away
                    // shows 3 again. This is skipped while data is loading and for a disabled
                    // control.
                    if (nudTemp.Enabled == true && string.IsNullOrEmpty(inputText))
                    {
                        nudTemp.Text = nudTemp.Value.ToString();
                    }
                }
            }
        }
    }
}
