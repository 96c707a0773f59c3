/*
 * Shows and edits one device's recording settings: microphone mode, recording format and
 * attribute, microphone sensitivity and VCVA. The values come either from an element in the option
 * cache or straight from a connected device. LoadOptions finds the recording element in the cached
 * device's element table, and SetDataFromCacheDeviceCommonRecording copies it into the controls.
 * WriteBackOptions copies the controls back and hands the device to the option manager.
 * LoadDataFromDevice, UpdateDataToDevice and ResetData read the device's BasicRecordingSetting and
 * map it to and from the same controls, returning one result per setting. Choosing a microphone
 * mode or a format rebuilds the sensitivity or attribute list through the selection handlers, so a
 * selection made in code rebuilds those lists too.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.Win32;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    public partial class DeviceRecordingDetailUCForDS2600 : SettingDetailUC
    {
        private enum MicrophoneModeIndex
        {
            Dictation,
            Conference,
        }

        private enum MicrophoneSensitivityIndex
        {
            Low,
            Middle,
            High,
        }

        /// <summary>
        /// List positions in the format combo. SetControls adds entries 1032, 1869 and 2988 in this
        /// order. The device write and the format handler branch on SelectedIndex against these
        /// values, not on the entry text.
        /// </summary>
        private enum RecordingFormatTypeIndex
        {
            DSS,
            PCM,
            MP3,
        }

        private enum RecordingAttribute
        {
            QP,
            SP
        }

        #region メンバ
        private Dictionary<string, int> cboMicrophoneModeList = new Dictionary<string, int>();
        private Dictionary<string, int> cboRecordingModeFormatList = new Dictionary<string, int>();
        /// <summary>
        /// The recording element that LoadOptions found in the cached device's element table. It is
        /// null when the table has none, and then both copying directions between the element and
        /// the controls are skipped.
        /// </summary>
        private OptionManagement.CfgDvElmtCmnRecordingForDS2600 cacheDeviceCommonRecording;
        /// <summary>
        /// The hashtable key the element was found under, so that WriteBackOptions puts the edited
        /// element back into the same slot.
        /// </summary>
        private string casheElementKey = null;
        private OptionManagement.UsrOtherSettings usrOtherSettings = null;
        private string preMicrophoneModeString = null;
        /// <summary>
        /// The last sensitivity chosen other than the placeholder entry 2024. It restores that
        /// choice when the mode returns to entry 1026 after the single-entry list was shown. While
        /// it is null, the cached element's sensitivity is used instead.
        /// </summary>
        private string preMicorophoneModeSensitivity = null;
        /// <summary>
        /// The format text seen at the last format change. The format handler rebuilds the
        /// attribute list only when the new selection differs from it, so selecting the same format
        /// again keeps the chosen attribute.
        /// </summary>
        private string preMicorophoneRecordingModeFormat = null;

        private const string cRegKeyDCPGeneral = @"Software\Minoza\DeviceCustomizationProgram\General";
        private const string customDevConnectRegValueName = @"CustomDevConnect";
        #endregion メンバ

        #region コンストラクタ
        public DeviceRecordingDetailUCForDS2600()
        {
            InitializeComponent();

            // UserOtherSettingsの取得
            usrOtherSettings = UtilDataManager.GetInstance().UserOtherSettings;
        }
        #endregion

        #region Protected Overrideメソッド
        /// <summary>
        /// UCの必要なリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion Protected Overrideメソッド

        #region Private メソッド
        /// <summary>
        /// コントロールの設定を行う
        /// </summary>
        private void SetControls()
        {
            _blnDataLoading = true;
            // 各コントロールの内容語句を設定する
            this.grpMicrophoneMode.Text = DSS.GUIResourceLib.Glossary.GetString(3409);
            // The mode list gets no selection here, so the sensitivity list stays empty until a
            // mode is selected and its handler fills it.
            this.cboMicrophoneMode.Items.Clear();
            this.cboMicrophoneMode.Items.Add(Glossary.GetString(1026));
            this.cboMicrophoneMode.Items.Add(Glossary.GetString(2046));
            this.grpRecordingFormat.Text = Glossary.GetString(2264);
            this.lblRecordingModeFormat.Text =
                Glossary.GetString(2154) + Glossary.GetString(3394);
            this.lblRecordingModeAttributes.Text =
                Glossary.GetString(3244) + Glossary.GetString(3394);
            this.cboRecordingModeFormat.Items.Clear();
            this.cboRecordingModeFormat.Items.Add(Glossary.GetString(1032));
            this.cboRecordingModeFormat.Items.Add(Glossary.GetString(1869));
            this.cboRecordingModeFormat.Items.Add(Glossary.GetString(2988));
            // Selecting index 0 raises cboRecordingModeFormat_SelectedIndexChanged while
            // _blnDataLoading is still true. That handler fills the attribute list with entries
            // 1137 and 1154, selects 1137, remembers the format text and calls ApplySetting.
            this.cboRecordingModeFormat.SelectedIndex = (int)RecordingFormatTypeIndex.DSS;
            this.grpMicSensitivity.Text = Glossary.GetString(1104);
            this.grpVCVAMode.Text = Glossary.GetString(2382);
            this.rbtVCVAON.Text = Glossary.GetString(2220);
            this.rbtVCVAOFF.Text = Glossary.GetString(2219);

            // The label is hidden here, but SetDependControlMicrophoneMode still updates its text
            // on every mode change.
            lblMicrophoneModeExplanation.Visible = false;

            if (parentSettingUC != null)
            {
                // This is an exact type comparison, so a parent of a type derived from
                // DeviceSettingUC skips this branch and the groups keep whatever CheckControlView
                // they had.
                if (parentSettingUC.GetType() == typeof(DeviceSettingUC))
                {
                    DeviceSettingUC deviceSettingUC = (DeviceSettingUC)parentSettingUC;
                    this.grpMicSensitivity.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                    this.grpRecordingFormat.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                    this.grpVCVAMode.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                    this.grpMicrophoneMode.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                }
            }

            _blnDataLoading = false;
        }

        /// <summary>
        /// 編集エリアの情報のOptionManagerへ保存処理
        /// </summary>
        /// <returns></returns>
        public override bool WriteBackOptions()
        {
            // The base check runs first, and a false result stops the save before the cached
            // element is touched.
            if (!base.WriteBackOptions())
            {
                return false;
            }

            bool ret = false;
            if (this.cacheDevice != null)
            {
                if (this.cacheDeviceCommonRecording != null)
                {
                    // The control values go into the element object first. The element is then
                    // stored under the key LoadOptions remembered, and the table is assigned back
                    // through the hstElementList property.
                    SetDataToCacheDeviceCommonRecording();

                    Hashtable hashElementList = this.cacheDevice.hstElementList;
                    hashElementList[casheElementKey] = this.cacheDeviceCommonRecording;
                    this.cacheDevice.hstElementList = hashElementList;
                }
                if (CacheOptionManager != null)
                {
                    // The result is true only when the option manager accepts the device. A
                    // missing cached device or option manager leaves it false even though the base
                    // check passed.
                    ret = (CacheOptionManager.SetCfgDvDevice(cacheDevice) == OptionManagement.Return.Success);
                }
            }
            return ret;
        }

        /// <summary>
        /// Cache Deviceに情報を上書き
        /// </summary>
        private void SetDataToCacheDeviceCommonRecording()
        {

            if (this.cacheDevice == null)
                return;

            if (this.cacheDeviceCommonRecording == null)
                return;

            // Each setting is decoded by comparing the selected text with glossary entries, and
            // text that matches none of them leaves the element's field as it was. For example,
            // entry 2046 selected gives uiMicrophoneMode 1.
            if (cboMicrophoneMode.SelectedItem.ToString() == Glossary.GetString(1026))
            {
                this.cacheDeviceCommonRecording.uiMicrophoneMode = 0;
            }
            else if (cboMicrophoneMode.SelectedItem.ToString() == Glossary.GetString(2046))
            {
                this.cacheDeviceCommonRecording.uiMicrophoneMode = 1;
            }

            // The format is decoded by text: 1032 gives 0, 1869 gives 1 and 2988 gives 2.
            if (cboRecordingModeFormat.SelectedItem.ToString() == Glossary.GetString(1032))
            {
                this.cacheDeviceCommonRecording.uiRecordingFormat = 0;
            }
            else if (cboRecordingModeFormat.SelectedItem.ToString() == Glossary.GetString(1869))
            {
                this.cacheDeviceCommonRecording.uiRecordingFormat = 1;
            }
            else if (cboRecordingModeFormat.SelectedItem.ToString() == Glossary.GetString(2988))
            {
                this.cacheDeviceCommonRecording.uiRecordingFormat = 2;
            }

            // The attribute code does not look at the format. Each list's first entry stores 0:
            // 1137, 1156, or 3392 joined by a space to 1156. Each list's second entry stores 1.
            // For example, the MP3 entry built from 3415 and 1214 stores 1.
            if (cboRecordingModeAttributes.SelectedItem.ToString() == Glossary.GetString(1137)
                || cboRecordingModeAttributes.SelectedItem.ToString() == Glossary.GetString(1156)
                || cboRecordingModeAttributes.SelectedItem.ToString() == Glossary.GetString(3392) + @" " + Glossary.GetString(1156))
            {
                this.cacheDeviceCommonRecording.uiRecordingAttribute = 0;
            }
            else if (cboRecordingModeAttributes.SelectedItem.ToString() == Glossary.GetString(1154)
                || cboRecordingModeAttributes.SelectedItem.ToString() == Glossary.GetString(1214)
                || cboRecordingModeAttributes.SelectedItem.ToString() == Glossary.GetString(3415) + @" " + Glossary.GetString(1214))
            {
                this.cacheDeviceCommonRecording.uiRecordingAttribute = 1;
            }

            // Entries 2303, 2304 and 1153 store 0, 1 and 2. The placeholder 2024 shown in the
            // entry-2046 mode matches none of them, so the stored sensitivity stays as it was
            // while that mode is selected.
            if (cboMicrophoneSensitivity.SelectedItem.ToString() == Glossary.GetString(2303))
            {
                this.cacheDeviceCommonRecording.uiMicrophoneSensitivity = 0;
            }
            else if (cboMicrophoneSensitivity.SelectedItem.ToString() == Glossary.GetString(2304))
            {
                this.cacheDeviceCommonRecording.uiMicrophoneSensitivity = 1;
            }
            else if (cboMicrophoneSensitivity.SelectedItem.ToString() == Glossary.GetString(1153))
            {
                this.cacheDeviceCommonRecording.uiMicrophoneSensitivity = 2;
            }

            // VCVA is read only from the ON button. Both radio buttons sit in the same group, so
            // OFF checked means ON unchecked, which stores the false value.
            this.cacheDeviceCommonRecording.uiVCVAMode = BoolToUint(rbtVCVAON.Checked);
        }

        /// <summary>
        /// 子クラスのコントロールの設定を行う
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            SetControls();
        }

        /// <summary>
        /// デバイス情報を各コントロールにロードさせる
        /// </summary>
        protected override void LoadOptions()
        {
            _blnDataLoading = true;
            // The element is cleared first so that a device without a recording element does not
            // keep the element of a device loaded earlier.
            this.cacheDeviceCommonRecording = null;

            if (this.cacheDevice == null)
            {
                Log.Output(Log.LogType.Error, "DeviceRecordingDetailUCForDS2600", "LoadOptions", string.Format("OptionManagerに/Device/{0}/ElementType=7のXML情報がない", DeviceName));
                _blnDataLoading = false;
                return;
            }

            // The first element of the recording type met while enumerating the hashtable is
            // taken, and its key is kept for the write-back.
            foreach (DictionaryEntry value in this.cacheDevice.hstElementList)
            {
                if (value.Value is OptionManagement.CfgDvElmtCmnRecordingForDS2600)
                {
                    this.cacheDeviceCommonRecording = (OptionManagement.CfgDvElmtCmnRecordingForDS2600)value.Value;
                    casheElementKey = value.Key.ToString();
                    break;
                }
            }

            // This runs while _blnDataLoading is true, so the selection events it fires see
            // loading in progress. The flag is lowered before base.LoadOptions runs.
            SetDataFromCacheDeviceCommonRecording();

            _blnDataLoading = false;

            base.LoadOptions();
        }

        /// <summary>
        /// Cache Deviceからの情報をコントロールにセットする
        /// </summary>
        private void SetDataFromCacheDeviceCommonRecording()
        {
            if (this.cacheDevice == null)
                return;

            if (this.cacheDeviceCommonRecording == null)
                return;

            // Selecting a mode fires the mode handler, which rebuilds the sensitivity list before
            // the sensitivity is set further down.
            if (cacheDeviceCommonRecording.uiMicrophoneMode == 0)
            {
                this.cboMicrophoneMode.SelectedItem = Glossary.GetString(1026);
            }
            else if (cacheDeviceCommonRecording.uiMicrophoneMode == 1)
            {
                cboMicrophoneMode.SelectedItem = Glossary.GetString(2046);
            }

            // Selecting a format fires the format handler, which rebuilds the attribute list when
            // the text differs from the last one seen, so the attribute entries selected below are
            // in the list. Example: uiRecordingFormat 2 with attribute 1 selects 2988 and then
            // 3415 joined by a space to 1214.
            if (cacheDeviceCommonRecording.uiRecordingFormat == 0)
            {
                this.cboRecordingModeFormat.SelectedItem = Glossary.GetString(1032);
                // For format 0 the list is rebuilt explicitly with the two 1032-format entries, so
                // 1137 and 1154 are present even when the handler did not rebuild the list.
                if (cacheDeviceCommonRecording.uiRecordingAttribute == 0)
                {
                    SetAttributesComboBoxList(Glossary.GetString(1137));
                }
                else if (cacheDeviceCommonRecording.uiRecordingAttribute == 1)
                {
                    SetAttributesComboBoxList(Glossary.GetString(1154));
                }
            }
            else if (cacheDeviceCommonRecording.uiRecordingFormat == 1)
            {
                this.cboRecordingModeFormat.SelectedItem = Glossary.GetString(1869);
                if (cacheDeviceCommonRecording.uiRecordingAttribute == 0)
                {
                    this.cboRecordingModeAttributes.SelectedItem = Glossary.GetString(1156);
                }
                else if (cacheDeviceCommonRecording.uiRecordingAttribute == 1)
                {
                    this.cboRecordingModeAttributes.SelectedItem = Glossary.GetString(1214);
                }
            }
            else if (cacheDeviceCommonRecording.uiRecordingFormat == 2)
            {
                this.cboRecordingModeFormat.SelectedItem = Glossary.GetString(2988);
                if (cacheDeviceCommonRecording.uiRecordingAttribute == 0)
                {
                    this.cboRecordingModeAttributes.SelectedItem = Glossary.GetString(3392) + @" " + Glossary.GetString(1156);
                }
                else if (cacheDeviceCommonRecording.uiRecordingAttribute == 1)
                {
                    this.cboRecordingModeAttributes.SelectedItem = Glossary.GetString(3415) + @" " + Glossary.GetString(1214);
                }
            }

            // For mode code 2, the sensitivity list shows the placeholder 2024 and the stored
            // sensitivity is parked in preMicorophoneModeSensitivity for a later mode change.
            // Other codes select the matching sensitivity entry directly.
            if (cacheDeviceCommonRecording.uiMicrophoneMode == 2)
            {
                this.cboMicrophoneSensitivity.SelectedItem = Glossary.GetString(2024);
                preMicorophoneModeSensitivity = GetMicrophoneSensitivityString(cacheDeviceCommonRecording.uiMicrophoneSensitivity);
            }
            else
            {
                this.cboMicrophoneSensitivity.SelectedItem = GetMicrophoneSensitivityString(cacheDeviceCommonRecording.uiMicrophoneSensitivity);
            }

            // Checking one radio button unchecks the other and fires RadioButton_CheckedChanged
            // for each of them.
            if (UintToBool(cacheDeviceCommonRecording.uiVCVAMode))
            {
                this.rbtVCVAON.Checked = true;
            }
            else
            {
                this.rbtVCVAOFF.Checked = true;
            }
        }

        /// <summary>
        /// 情報のロード処理
        /// </summary>
        public override void CallLoadOptions()
        {
            // This public wrapper lets callers outside the class hierarchy run the protected
            // LoadOptions.
            LoadOptions();
        }

        /// <summary>
        /// 入力欠落チェック
        /// </summary>
        /// <returns>エラーあり：false、エラーなし：true</returns>
        protected override bool CheckForLack()
        {
            return base.CheckForLack();
        }

        /// <summary>
        /// 入力値チェック処理
        /// </summary>
        /// <returns>エラーあり：false、エラーなし：true</returns>
        protected override bool CheckValue()
        {
            return base.CheckValue();
        }

        /// <summary>
        /// Microphone Sensvitivityの文字列を取得する
        /// </summary>
        /// <param name="microphoneSencitivity"></param>
        /// <returns></returns>
        private static string GetMicrophoneSensitivityString(uint microphoneSencitivity)
        {
            // Codes 0, 1 and 2 map to entries 2303, 2304 and 1153, the same entries
            // SetDependControlMicrophoneMode adds to the list. Any other code gives an empty
            // string, which matches none of those entries.
            switch (microphoneSencitivity)
            {
                case 0:
                    return Glossary.GetString(2303);
                case 1:
                    return Glossary.GetString(2304);
                case 2:
                    return Glossary.GetString(1153);
            }
            return string.Empty;
        }

        /// <summary>
        /// Microphone Sensvitivityの文字列を取得する
        /// </summary>
        /// <param name="microphoneSencitivity"></param>
        /// <returns></returns>
        private static string GetMicrophoneSensitivityString(RecSensitivity microphoneSencitivity)
        {
            // This overload uses the same mapping, keyed by the device's RecSensitivity. Any other
            // value, DeviceNoSupport included, gives an empty string.
            switch (microphoneSencitivity)
            {
                case RecSensitivity.Low:
                    return Glossary.GetString(2303);
                case RecSensitivity.Middle:
                    return Glossary.GetString(2304);
                case RecSensitivity.High:
                    return Glossary.GetString(1153);
            }
            return string.Empty;
        }

        /// <summary>
        /// 録音方式のComboBoxを変更する
        /// </summary>
        /// <param name="selectItem"></param>
        private void SetAttributesComboBoxList(string selectItem)
        {
            // The list is rebuilt before selecting, so selectItem is found whenever it is 1137 or
            // 1154.
            this.cboRecordingModeAttributes.Items.Clear();
            this.cboRecordingModeAttributes.Items.Add(Glossary.GetString(1137));
            this.cboRecordingModeAttributes.Items.Add(Glossary.GetString(1154));
            this.cboRecordingModeAttributes.SelectedItem = selectItem;
        }

        /// <summary>
        /// Microphone Mode選択時に関連する他のコントロールを設定する
        /// </summary>
        /// <param name="microphoneModeString">Microphone Mode選択の文字列</param>
        private void SetDependControlMicrophoneMode(string microphoneModeString)
        {
            // Entry 1026 restores the three-level sensitivity list and selects the remembered
            // choice, or the cached element's value when nothing is remembered. Entry 2046
            // replaces the list with the single, disabled entry 2024. Any other mode text changes
            // nothing here.
            if (microphoneModeString == Glossary.GetString(1026))
            {
                this.cboMicrophoneSensitivity.Items.Clear();
                this.cboMicrophoneSensitivity.Items.Add(Glossary.GetString(2303));
                this.cboMicrophoneSensitivity.Items.Add(Glossary.GetString(2304));
                this.cboMicrophoneSensitivity.Items.Add(Glossary.GetString(1153));
                if (preMicorophoneModeSensitivity == null)
                {
                    this.cboMicrophoneSensitivity.SelectedItem = GetMicrophoneSensitivityString(cacheDeviceCommonRecording.uiMicrophoneSensitivity);
                }
                else
                {
                    this.cboMicrophoneSensitivity.SelectedItem = preMicorophoneModeSensitivity;
                }
                lblMicrophoneModeExplanation.Text = Glossary.GetString(1026);
                this.cboMicrophoneSensitivity.Enabled = true;
            }
            else if (microphoneModeString == Glossary.GetString(2046))
            {
                this.cboMicrophoneSensitivity.Items.Clear();
                this.cboMicrophoneSensitivity.Items.Add(Glossary.GetString(2024));
                // Selecting the placeholder fires cboMicrophoneSensitivity_SelectedIndexChanged.
                // That handler skips entry 2024, so the remembered real sensitivity survives the
                // switch.
                this.cboMicrophoneSensitivity.SelectedIndex = 0;
                this.cboMicrophoneSensitivity.Enabled = false;
                lblMicrophoneModeExplanation.Text = Glossary.GetString(2046);
            }
        }

        /// <summary>
        /// Microphone ModeでDictationが選択されたときに関連する他のコントロールを設定する
        /// </summary>
        private void SetDependControlDictation()
        {
            this.cboMicrophoneSensitivity.Items.Clear();
            this.cboMicrophoneSensitivity.Items.Add(Glossary.GetString(2303));
            this.cboMicrophoneSensitivity.Items.Add(Glossary.GetString(2304));
            this.cboMicrophoneSensitivity.Items.Add(Glossary.GetString(1153));
            if (preMicorophoneModeSensitivity == null)
            {
                this.cboMicrophoneSensitivity.SelectedItem = GetMicrophoneSensitivityString(cacheDeviceCommonRecording.uiMicrophoneSensitivity);
            }
            else
            {
                this.cboMicrophoneSensitivity.SelectedItem = preMicorophoneModeSensitivity;
            }
            this.grpMicSensitivity.Enabled = true;
        }
        #endregion Private メソッド

        #region Public メソッド
        /// <summary>
        /// DeviceからBasicRecordingSettingオブジェクトを取得
        /// </summary>
        /// <returns></returns>
        /// <param name="targetDevice"></param>
        /// <param name="dataInfo"></param>
        private uint GetDeviceInformation(Device targetDevice, out object dataInfo)
        {
            // Each missing link in the chain from the device to system3Info returns 0 with
            // dataInfo left null. Callers therefore decide on dataInfo, not on the returned
            // number.
            dataInfo = null;
            if (targetDevice == null)
            {
                return 0;
            }
            if (targetDevice.storageDev == null)
            {
                return 0;
            }
            else if (targetDevice.storageDev.odiDev == null)
            {
                return 0;
            }
            else if (targetDevice.storageDev.odiDev.systemInfo == null)
            {
                return 0;
            }
            else if (targetDevice.storageDev.odiDev.systemInfo.system3Info != null)
            {
                // Trace log
                Log.Output(Log.LogType.Info, "DeviceRecordingDetailUCForDS2600", "GetDeviceInformation", "Common Settings - Recording情報をデバイスから取得する");

                BasicRecordingSetting basicRecordingInfo = null;
                ResultCode returnCode = targetDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicRecordingSetting(out basicRecordingInfo);
                // A failed read is logged and no data is handed back.
                if (returnCode != ResultCode.Success)
                {
                    Log.Output(Log.LogType.Error, "DeviceRecordingDetailUCForDS2600", "GetDeviceInformation", "Common Settings - Recording情報の取得に失敗");
                    return 0;
                }

                dataInfo = basicRecordingInfo;
                // On success the setting object goes out through dataInfo, and its version is the
                // return value.
                return basicRecordingInfo.version;
            }
            return 0;
        }

        /// <summary>
        /// DS-7000 のカスタムファームウェア（44.1 kHz の PCM で録音できる）に合わせ、録音形式に PCM を
        /// 選べるようにする。何度呼ばれても項目は一つ。
        /// </summary>
        public void ApplyCustomFWDS7000()
        {
            string pcm = Glossary.GetString(1869);
            // Example: with items [1032, 2988], position 1 holds 2988, so PCM goes in at
            // Math.Min(1, 2) = 1, giving [1032, PCM, 2988]. With an empty list it goes in at 0.
            // After SetControls, position 1 already holds entry 1869, so nothing is inserted.
            if (this.cboRecordingModeFormat.Items.Count <= (int)RecordingFormatTypeIndex.PCM
                || (string)this.cboRecordingModeFormat.Items[(int)RecordingFormatTypeIndex.PCM] != pcm)
            {
                // The position matters because the device write reads the format by SelectedIndex
                // against RecordingFormatTypeIndex.
                this.cboRecordingModeFormat.Items.Insert(Math.Min((int)RecordingFormatTypeIndex.PCM, this.cboRecordingModeFormat.Items.Count), pcm);
            }
        }

        /// <summary>
        /// デバイス情報を各コントロールにロードさせる
        /// </summary>
        public void LoadDataFromDevice(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }
            object dataInfo;
            uint version = GetDeviceInformation(targetDevice, out dataInfo);

            // When no setting could be read, the controls and the cache stay untouched. The
            // returned version is not used here.
            if (dataInfo == null)
            {
                return;
            }
            LoadDataFromDeviceForStandalone(targetDevice, (BasicRecordingSetting)dataInfo);
        }

        /// <summary>
        /// デバイス情報を更新させる
        /// </summary>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            if (targetDevice == null)
            {
                return null;
            }
            object dataInfo;
            uint version = GetDeviceInformation(targetDevice, out dataInfo);

            if (dataInfo == null)
            {
                // Without device data, a standalone system gets the all-UnSupportFail list unless
                // DeviceName is one of the two names tested here. Those two names, and any
                // non-standalone system, get null instead.
                if (((DeviceName != "DS-4000") && (DeviceName != "DS-3300"))
                    && (AppCoreModule.SystemType == DSS.FileOperationLib.SystemType.Standalone))
                {
                    return GetUpdateResultListForNoData();
                }
                else
                {
                    return null;
                }
            }

            DeviceSettingResult.DeviceUpdateResult[] result = null;
            // The setting object read back from the device is changed in place and written back,
            // so any field the controls do not cover keeps the device's own value.
            result = UpdateDataToDeviceForStandalone(targetDevice, (BasicRecordingSetting)dataInfo, option);
            return result;
        }

        /// <summary>
        /// データをリセットさせる
        /// </summary>
        public DeviceSettingResult.DeviceUpdateResult[] ResetData(Device targetDevice, UpdateOption option)
        {
            DeviceSettingResult.DeviceUpdateResult[] result = null;
            // With a null targetDevice, the controls are still reset to defaults and the cache is
            // still written, while the result is the null returned by UpdateDataToDevice.
            result = ResetDataForStandalone(targetDevice, option);
            return result;
        }

        /// <summary>
        /// トランザクション中に通知されたデバイスから値を元にコントロールを更新する。
        /// </summary>
        private void LoadDataFromDeviceForStandalone(Device targetDevice, BasicRecordingSetting basicRecordingInfo)
        {
            if (basicRecordingInfo == null)
            {
                return;
            }

            // Device mode Dictation selects entry 1026 only when DeviceName equals glossary entry
            // 3402, and entry 3410 otherwise. DictationHQ selects 3411, and Conference selects
            // 2046.
            if (basicRecordingInfo.microphoneModeSetting == MicrophoneMode.Dictation)
            {
                if (DeviceName == Glossary.GetString(3402))
                {
                    cboMicrophoneMode.SelectedItem = Glossary.GetString(1026);
                }
                else
                {
                    cboMicrophoneMode.SelectedItem = Glossary.GetString(3410);
                }
            }
            else if (basicRecordingInfo.microphoneModeSetting == MicrophoneMode.DictationHQ)
            {
                cboMicrophoneMode.SelectedItem = Glossary.GetString(3411);
            }
            else if (basicRecordingInfo.microphoneModeSetting == MicrophoneMode.Conference)
            {
                cboMicrophoneMode.SelectedItem = Glossary.GetString(2046);
            }

            // Each group's ControlLocked mirrors the device's lock setting for that group. The
            // same pattern repeats for format, sensitivity and VCVA below.
            if (basicRecordingInfo.microphoneModeLockSetting == LockSetting.IsLocked)
            {
                this.grpMicrophoneMode.ControlLocked = true;
            }
            else
            {
                this.grpMicrophoneMode.ControlLocked = false;
            }

            // Device format maps to controls as follows: PCMMonaural gives 1032 with 1137, and DSS
            // gives 1032 with 1154. The two bit-rate MP3 modes give 1869 with 1214 or 1156.
            // MonauralMP3 and StereoMP3 give 2988 with the joined 3415/1214 or 3392/1156 entries.
            // UpdateDataToDeviceForStandalone reverses this mapping. For 1869 and 2988, the
            // attribute list comes from the format handler's rebuild.
            if (basicRecordingInfo.recordingFormatSetting == RecMode.PCMMonaural)
            {
                this.cboRecordingModeFormat.SelectedItem = Glossary.GetString(1032);
                SetAttributesComboBoxList(Glossary.GetString(1137));
            }
            else if (basicRecordingInfo.recordingFormatSetting == RecMode.DSS)
            {
                this.cboRecordingModeFormat.SelectedItem = Glossary.GetString(1032);
                SetAttributesComboBoxList(Glossary.GetString(1154));
            }
            else if (basicRecordingInfo.recordingFormatSetting == RecMode.MP3192BitRateStereo)
            {
                this.cboRecordingModeFormat.SelectedItem = Glossary.GetString(1869);
                this.cboRecordingModeAttributes.SelectedItem = Glossary.GetString(1214);
            }
            else if (basicRecordingInfo.recordingFormatSetting == RecMode.MP364BitRateMonaural)
            {
                this.cboRecordingModeFormat.SelectedItem = Glossary.GetString(1869);
                this.cboRecordingModeAttributes.SelectedItem = Glossary.GetString(1156);
            }
            else if (basicRecordingInfo.recordingFormatSetting == RecMode.MonauralMP3)
            {
                this.cboRecordingModeFormat.SelectedItem = Glossary.GetString(2988);
                this.cboRecordingModeAttributes.SelectedItem = Glossary.GetString(3415) + @" " + Glossary.GetString(1214);
            }
            else if (basicRecordingInfo.recordingFormatSetting == RecMode.StereoMP3)
            {
                this.cboRecordingModeFormat.SelectedItem = Glossary.GetString(2988);
                this.cboRecordingModeAttributes.SelectedItem = Glossary.GetString(3392) + @" " + Glossary.GetString(1156);
            }

            if (basicRecordingInfo.recordingFormatLockSetting == LockSetting.IsLocked)
            {
                this.grpRecordingFormat.ControlLocked = true;
            }
            else
            {
                this.grpRecordingFormat.ControlLocked = false;
            }

            // In Conference mode the sensitivity list shows entry 2024, and the device's real
            // sensitivity is kept in preMicorophoneModeSensitivity, so a later switch to entry
            // 1026 restores it.
            if (basicRecordingInfo.microphoneModeSetting == MicrophoneMode.Conference)
            {
                this.cboMicrophoneSensitivity.SelectedItem = Glossary.GetString(2024);
                preMicorophoneModeSensitivity = GetMicrophoneSensitivityString(basicRecordingInfo.microphoneSensitivitySetting);
            }
            else
            {
                this.cboMicrophoneSensitivity.SelectedItem = GetMicrophoneSensitivityString(basicRecordingInfo.microphoneSensitivitySetting);
            }

            if (basicRecordingInfo.microphoneSensitivityLockSetting == LockSetting.IsLocked)
            {
                this.grpMicSensitivity.ControlLocked = true;
            }
            else
            {
                this.grpMicSensitivity.ControlLocked = false;
            }

            if (basicRecordingInfo.vcvaModeSetting == OnOffSetting.On)
            {
                this.rbtVCVAON.Checked = true;
            }
            else
            {
                this.rbtVCVAOFF.Checked = true;
            }

            if (basicRecordingInfo.vcvaModeLockSetting == LockSetting.IsLocked)
            {
                this.grpVCVAMode.ControlLocked = true;
            }
            else
            {
                this.grpVCVAMode.ControlLocked = false;
            }
            
            // The values just read from the device are also saved to the option cache, through the
            // same path as a user save.
            this.WriteBackOptions();
        }

        /// <summary>
        /// 現在の情報をデバイスに更新させる。
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForStandalone(Device targetDevice, BasicRecordingSetting basicRecordingInfo, UpdateOption option)
        {
            // Four results come back in a fixed order: microphone mode, recording format,
            // sensitivity, VCVA. Each is Success, UnSupportFail when the device reports
            // DeviceNoSupport, or LockFail when the setting is locked. A locked or unsupported
            // setting keeps the device's own value. A failed write returns the no-data results
            // instead.
            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();

            // Microphoneモード
            DeviceSettingResult.DeviceUpdateResult entry;
            // Each of the four blocks tests the lock before support, so a setting that is both
            // locked and unsupported reports LockFail.
            if (basicRecordingInfo.microphoneModeLockSetting != LockSetting.IsLocked)
            {
                if (basicRecordingInfo.microphoneModeSetting != MicrophoneMode.DeviceNoSupport)
                {
                    // Mode texts 3410 and 1026 both write Dictation. Text matching none of the
                    // four leaves the device's value unchanged but still reports Success.
                    if (this.cboMicrophoneMode.SelectedItem.ToString() == Glossary.GetString(3410))
                    {
                        basicRecordingInfo.microphoneModeSetting = MicrophoneMode.Dictation;
                    }
                    else if (this.cboMicrophoneMode.SelectedItem.ToString() == Glossary.GetString(3411))
                    {
                        basicRecordingInfo.microphoneModeSetting = MicrophoneMode.DictationHQ;
                    }
                    else if (this.cboMicrophoneMode.SelectedItem.ToString() == Glossary.GetString(2046))
                    {
                        basicRecordingInfo.microphoneModeSetting = MicrophoneMode.Conference;
                    }
                    else if (this.cboMicrophoneMode.SelectedItem.ToString() == Glossary.GetString(1026))
                    {
                        basicRecordingInfo.microphoneModeSetting = MicrophoneMode.Dictation;
                    }

                    entry = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(3409), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    entry = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(3409), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                entry = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(3409), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(entry);

            // Recording Mode
            if (basicRecordingInfo.recordingFormatLockSetting != LockSetting.IsLocked)
            {
                if (basicRecordingInfo.recordingFormatSetting != RecMode.DeviceNoSupport)
                {
                    // The format is read by list position, not text. Example: position 0 with
                    // attribute 1154 writes RecMode.DSS, and position 1 with 1156 writes
                    // MP364BitRateMonaural. An attribute matching neither branch leaves the
                    // device's format unchanged.
                    if (this.cboRecordingModeFormat.SelectedIndex == (int)RecordingFormatTypeIndex.DSS)
                    {
                        if (this.cboRecordingModeAttributes.SelectedItem.ToString() == Glossary.GetString(1137))
                        {
                            basicRecordingInfo.recordingFormatSetting = RecMode.PCMMonaural;
                        }
                        else if (this.cboRecordingModeAttributes.SelectedItem.ToString() == Glossary.GetString(1154))
                        {
                            basicRecordingInfo.recordingFormatSetting = RecMode.DSS;
                        }
                    }
                    else if (this.cboRecordingModeFormat.SelectedIndex == (int)RecordingFormatTypeIndex.PCM)
                    {
                        if (this.cboRecordingModeAttributes.SelectedItem.ToString() == Glossary.GetString(1214))
                        {
                            basicRecordingInfo.recordingFormatSetting = RecMode.MP3192BitRateStereo;
                        }
                        else if (this.cboRecordingModeAttributes.SelectedItem.ToString() == Glossary.GetString(1156))
                        {
                            basicRecordingInfo.recordingFormatSetting = RecMode.MP364BitRateMonaural;
                        }
                    }
                    else if (this.cboRecordingModeFormat.SelectedIndex == (int)RecordingFormatTypeIndex.MP3)
                    {
                        if (this.cboRecordingModeAttributes.SelectedItem.ToString() == Glossary.GetString(3415) + @" " + Glossary.GetString(1214))
                        {
                            basicRecordingInfo.recordingFormatSetting = RecMode.MonauralMP3;
                        }
                        else if (this.cboRecordingModeAttributes.SelectedItem.ToString() == Glossary.GetString(3392) + @" " + Glossary.GetString(1156))
                        {
                            basicRecordingInfo.recordingFormatSetting = RecMode.StereoMP3;
                        }
                    }

                    entry = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2264), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    entry = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2264), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                entry = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2264), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(entry);

            // マイク感度
            if (basicRecordingInfo.microphoneSensitivityLockSetting != LockSetting.IsLocked)
            {
                if (basicRecordingInfo.microphoneSensitivitySetting != RecSensitivity.DeviceNoSupport)
                {
                    // The placeholder 2024 matches none of the three entries, so in Conference
                    // mode the device's own sensitivity is sent back unchanged.
                    if (this.cboMicrophoneSensitivity.SelectedItem.ToString() == Glossary.GetString(2303))
                    {
                        basicRecordingInfo.microphoneSensitivitySetting = RecSensitivity.Low;
                    }
                    else if (this.cboMicrophoneSensitivity.SelectedItem.ToString() == Glossary.GetString(2304))
                    {
                        basicRecordingInfo.microphoneSensitivitySetting = RecSensitivity.Middle;
                    }
                    else if (this.cboMicrophoneSensitivity.SelectedItem.ToString() == Glossary.GetString(1153))
                    {
                        basicRecordingInfo.microphoneSensitivitySetting = RecSensitivity.High;
                    }

                    entry = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1104), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    entry = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1104), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                entry = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1104), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(entry);

            // VCVAモード
            if (basicRecordingInfo.vcvaModeLockSetting != LockSetting.IsLocked)
            {
                if (basicRecordingInfo.vcvaModeSetting != OnOffSetting.DeviceNoSupport)
                {
                    // Any state other than ON checked writes Off.
                    if (this.rbtVCVAON.Checked)
                    {
                        basicRecordingInfo.vcvaModeSetting = OnOffSetting.On;
                    }
                    else
                    {
                        basicRecordingInfo.vcvaModeSetting = OnOffSetting.Off;
                    }

                    entry = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2382), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    entry = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2382), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                entry = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2382), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(entry);

            // Trace log
            Log.Output(Log.LogType.Info, "DeviceRecordingDetailUCForDS2600", "UpdateDataToDeviceForStandalone", "Common Settings - Recording情報をデバイスに設定する");

            // One call writes all four settings at once. The chain from storageDev to system3Info
            // is not checked again here, because GetDeviceInformation found it non-null before
            // UpdateDataToDevice called this method.
            ResultCode returnCode = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicRecordingSetting(basicRecordingInfo, option);
            if (returnCode != ResultCode.Success)
            {
                Log.Output(Log.LogType.Error, "DeviceRecordingDetailUCForDS2600", "UpdateDataToDeviceForStandalone", "Common Settings - Recording情報の設定に失敗");
                return GetUpdateResultListForNoData();
            }
            return resultList.ToArray();
        }

        /// <summary>
        /// デバイスからデータが取得できないときの更新結果リスト
        /// </summary>
        /// <returns></returns>
        private DeviceSettingResult.DeviceUpdateResult[] GetUpdateResultListForNoData()
        {
            // This returns three entries, for format, sensitivity and VCVA, each UnSupportFail.
            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult entry;

            // Recording Format情報
            entry = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2264), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            resultList.Add(entry);
            // マイク感度
            entry = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1104), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            resultList.Add(entry);
            // VCVA Mode情報
            entry = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2382), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            resultList.Add(entry);

            return resultList.ToArray();
        }

        /// <summary>
        /// デバイスを初期値に戻す。
        /// </summary>
        private DeviceSettingResult.DeviceUpdateResult[] ResetDataForStandalone(Device targetDevice, UpdateOption option)
        {
            // The defaults are set on the controls first so that both the device write and the
            // cache write below read them: mode 1026, format 1032 with attribute 1137, sensitivity
            // 2304 and VCVA off.
            this.cboMicrophoneMode.SelectedItem = Glossary.GetString(1026);
            this.cboRecordingModeFormat.SelectedItem = Glossary.GetString(1032);
            SetAttributesComboBoxList(Glossary.GetString(1137));
            this.cboMicrophoneSensitivity.SelectedItem = Glossary.GetString(2304);
            this.rbtVCVAOFF.Checked = true;
            // This goes through UpdateDataToDevice, so the device's current setting is read again,
            // and locked or unsupported settings keep their device values.
            DeviceSettingResult.DeviceUpdateResult[] result = UpdateDataToDevice(targetDevice, option);
            this.WriteBackOptions();
            return result;
        }
        #endregion Public メソッド

        #region イベント
        /// <summary>
        /// RadioButton Checked Change Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // A switch fires this handler twice, once for the button losing its check and once for
            // the button gaining it. Only the checked one applies, so ApplySetting runs once per
            // switch.
            RadioButton rbt = (RadioButton)sender;
            if (rbt.Checked)
            {
                this.ApplySetting();
            }
        }

        /// <summary>
        /// CheckBox Check Change Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ApplySetting();
        }

        /// <summary>
        /// ComboBox Selected Change Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboMicrophoneMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The sensitivity list for the new mode is rebuilt before ApplySetting runs. Any
                // exception in either step is logged and not passed on.
                SetDependControlMicrophoneMode(((ComboBox)sender).SelectedItem.ToString());
                ApplySetting();
            }
            catch (Exception exp)
            {
                Log.Output(Log.LogType.Error, this.GetType().FullName, "cboMicrophoneMode_SelectedIndexChanged", exp.Message + exp.StackTrace);
            }
        }

        /// <summary>
        /// RecordingFormatのピックリスト選択イベント
        /// </summary>
        /// <param name="sender">コントロールの動作を通知するイベントを発生させたオブジェクト。</param>
        /// <param name="e">イベントを挙行させる引数。</param>
        private void cboRecordingModeFormat_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // The attribute list is rebuilt only when the format text changed. Example:
                // switching to position 2 while the mode is 2046 lists the joined 3392/1156 and
                // 3415/1214 entries and selects 3392/1156. With mode 1026, 3410 or 3411 it selects
                // 3415/1214.
                if (preMicorophoneRecordingModeFormat != ((ComboBox)sender).SelectedItem.ToString())
                {
                    switch (((ComboBox)sender).SelectedIndex)
                    {
                        case (int)RecordingFormatTypeIndex.DSS:
                            this.cboRecordingModeAttributes.Items.Clear();
                            this.cboRecordingModeAttributes.Items.Add(Glossary.GetString(1137));
                            this.cboRecordingModeAttributes.Items.Add(Glossary.GetString(1154));
                            // The position-0 format always starts at attribute 1137, whatever the
                            // microphone mode.
                            this.cboRecordingModeAttributes.SelectedItem = Glossary.GetString(1137);
                            break;
                        case (int)RecordingFormatTypeIndex.PCM:
                            this.cboRecordingModeAttributes.Items.Clear();
                            this.cboRecordingModeAttributes.Items.Add(Glossary.GetString(1156));
                            this.cboRecordingModeAttributes.Items.Add(Glossary.GetString(1214));
                            // The default attribute follows the mode. The three texts the device
                            // write turns into Dictation or DictationHQ pick the second entry, and
                            // entry 2046 picks the first.
                            if (this.cboMicrophoneMode.SelectedItem.ToString() == Glossary.GetString(3410)
                                || this.cboMicrophoneMode.SelectedItem.ToString() == Glossary.GetString(3411)
                                || this.cboMicrophoneMode.SelectedItem.ToString() == Glossary.GetString(1026))
                            {
                                this.cboRecordingModeAttributes.SelectedItem = Glossary.GetString(1214);
                            }
                            else if (this.cboMicrophoneMode.SelectedItem.ToString() == Glossary.GetString(2046))
                            {
                                this.cboRecordingModeAttributes.SelectedItem = Glossary.GetString(1156);
                            }
                            break;
                        case (int)RecordingFormatTypeIndex.MP3:
                            this.cboRecordingModeAttributes.Items.Clear();
                            this.cboRecordingModeAttributes.Items.Add(Glossary.GetString(3392) + @" " + Glossary.GetString(1156));
                            this.cboRecordingModeAttributes.Items.Add(Glossary.GetString(3415) + @" " + Glossary.GetString(1214));
                            if (this.cboMicrophoneMode.SelectedItem.ToString() == Glossary.GetString(3410)
                                || this.cboMicrophoneMode.SelectedItem.ToString() == Glossary.GetString(3411)
                                || this.cboMicrophoneMode.SelectedItem.ToString() == Glossary.GetString(1026))
                            {
                                this.cboRecordingModeAttributes.SelectedItem = Glossary.GetString(3415) + @" " + Glossary.GetString(1214);
                            }
                            else if (this.cboMicrophoneMode.SelectedItem.ToString() == Glossary.GetString(2046))
                            {
                                this.cboRecordingModeAttributes.SelectedItem = Glossary.GetString(3392) + @" " + Glossary.GetString(1156);
                            }
                            break;
                    }
                }
                // The text is remembered after every change, including when no rebuild happened,
                // so the next comparison uses the current text.
                preMicorophoneRecordingModeFormat = ((ComboBox)sender).SelectedItem.ToString();
                ApplySetting();
            }
            catch (Exception exp)
            {
                Log.Output(Log.LogType.Error, this.GetType().FullName, "cboRecordingModeFormat_SelectedIndexChanged", exp.Message + exp.StackTrace);
            }
        }

        /// <summary>
        /// RecordingFormatのピックリスト選択イベント
        /// </summary>
        /// <param name="sender">コントロールの動作を通知するイベントを発生させたオブジェクト。</param>
        /// <param name="e">イベントを挙行させる引数。</param>
        private void cboRecordingModeAttributes_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only applying is needed here, because the attribute list itself is rebuilt by the
            // format handler.
            ApplySetting();
        }

        /// <summary>
        /// ComboBox Selected Change Event
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboMicrophoneSensitivity_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The placeholder 2024 is never remembered, so the last real level survives a switch
            // through the entry-2046 mode and back.
            if (((ComboBox)sender).SelectedItem.ToString() != Glossary.GetString(2024))
            {
                preMicorophoneModeSensitivity = ((ComboBox)sender).SelectedItem.ToString();
            }
            ApplySetting();
        }
        #endregion イベント
    }
}
