/*
 * Edits a device's security options (PIN authentication with its timing and error count, UIN
 * unlock, read-only mode and the lock state of two groups) and moves them between the controls, a
 * cached SecuritySetting, the parent DeviceSettingUC's DeviceInfoManager and the device.
 * LoadOptions pulls the cached setting for the current model name into the controls, and
 * WriteBackOptions copies the controls back and hands the object to the manager.
 * LoadDataFromDevice, UpdateDataToDevice and ResetData read or write the device through
 * system3Info inside an AutoCriticalSection, and the update paths return one DeviceUpdateResult
 * per setting. Every path branches on whether the parent is exactly a DeviceSettingUC flagged
 * IsDeviceCustomizationTool (DCP) or not (DM). That flag decides which fields are shown, loaded
 * and written.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DSS.GUIResourceLib;


namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// デバイスオプション コントロール　セキュリティ
    /// </summary>
    public class DeviceSecurityDetailUC : DSS.GUIControlLib.OptionDialog.SettingDetailUC, ILoadableFromDevice
    {
        /// <summary> 必要なデザイナ変数です。</summary>
        private System.ComponentModel.IContainer components;

        /// <summary>セキュリティ情報</summary>
        private DSS.DeviceOperation.SecuritySetting securitySettingData = null;

        /// <summary>PINコードの設定対象として使用するSDKの機器情報</summary>
        private DSS.DeviceOperation.Device pinCodeTargetDevice = null;

        #region 定数
        /// <summary>
        /// Bounds of updwnErrCount, applied in SetControls. With this range the control value
        /// always fits the byte field pinAuthenticationCount that it is cast into.
        /// </summary>
        private const uint minErrCount = 1;
        private const uint maxErrCount = 10;
        #endregion

        #region Windows フォーム デザイナで生成されたコード
        private System.Windows.Forms.GroupBox grpPINCode;
        private System.Windows.Forms.Button btnPINChange;
        private System.Windows.Forms.Label lblPINCode;
        /// <summary>
        /// Its ControlLocked state is saved as authenticationLockSetting and is restored from it.
        /// CheckControlView follows the customization tool flag.
        /// </summary>
        private DSS.GUIControlLib.OptionDialog.LockGroupBox grpAuthentication;
        private System.Windows.Forms.Label lblErrCount;
        /// <summary>
        /// Limited to minErrCount..maxErrCount. Its TextChanged event, not ValueChanged, is wired
        /// to updwnErrCount_ValueChanged, so each change to the typed text applies the setting.
        /// </summary>
        private System.Windows.Forms.NumericUpDown updwnErrCount;
        private System.Windows.Forms.Label lblDevLockTiming;
        private System.Windows.Forms.RadioButton rbtPowerOnAndWakeUp;
        /// <summary>
        /// With rbtPowerOnAndWakeUp, this pair selects pinAuthenticationTiming. rbtPowerOn starts
        /// checked in the designer, so one of the two is normally set.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtPowerOn;
        private System.Windows.Forms.Label lblAttestTiming;
        /// <summary>
        /// Enables or disables the timing buttons, the error count and their labels through
        /// chkPINEffective_CheckedChanged. It maps to supportPINAuthentication On/Off.
        /// </summary>
        private System.Windows.Forms.CheckBox chkPINEffective;
        private System.Windows.Forms.Label labelUINCodeMessage;
        /// <summary>
        /// Loaded and written only on the DCP path. SetControls hides it and its message label
        /// otherwise.
        /// </summary>
        private System.Windows.Forms.CheckBox checkBoxUINCode;
        /// <summary>
        /// Shown only in the customization tool, and only for models accepted by
        /// IsDataLossPreventionSupportedDeviceModel. Its ControlLocked state becomes
        /// dataLossPreventionLockSetting.
        /// </summary>
        private LockGroupBox grpDataLossPrevention;
        private System.Windows.Forms.CheckBox chkEnableReadOnlyMode;
        private System.Windows.Forms.Label lblReadOnlyModeDescription;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceSecurityDetailUC()
        {
            // この呼び出しは、Windows フォーム デザイナで必要です。
            InitializeComponent();
        }


        /// <summary>
        /// コントロールの設定を行う
        /// </summary>
        private void SetControls()
        {
            //リソースから文字列取得
            this.grpPINCode.Text = Glossary.GetString((int)ResourceID.IDS_DCPOP_GROUP_PIN);
            this.lblPINCode.Text = Glossary.GetString((int)ResourceID.IDS_DCPOP_TEXT_PIN);
            // The ellipsis marks that the button opens a dialog (btnPINChange_Click) rather than
            // acting at once.
            this.btnPINChange.Text = Glossary.GetString((int)ResourceID.IDS_DCPOP_BUTTON_PIN) + "...";

            // Several of these resource strings double as item names in the DeviceUpdateResult
            // lists built further down, which read them through the same resource IDs.
            this.grpAuthentication.Text = Glossary.GetString((int)ResourceID.IDS_DCPOP_GROUP_DEVICELOCK);
            this.chkPINEffective.Text = Glossary.GetString((int)ResourceID.IDS_DCPOP_CHECK_PINCODE);
            this.lblAttestTiming.Text = Glossary.GetString((int)ResourceID.IDS_DCPOP_TEXT_ATESTTIMING);
            this.rbtPowerOn.Text = Glossary.GetString((int)ResourceID.IDS_DCPOP_RADIO_ATESTTIMING);
            this.rbtPowerOnAndWakeUp.Text = Glossary.GetString((int)ResourceID.IDS_DCPOP_RADIO_WAKEUP);
            this.lblDevLockTiming.Text = Glossary.GetString((int)ResourceID.IDS_DCPOP_TEXT_DEVICELOCK);
            this.lblErrCount.Text = Glossary.GetString((int)ResourceID.IDS_DCPOP_TEXT_ERRCOUNT);

            // The text is set on both paths, even though DM hides these two controls just below.
            this.checkBoxUINCode.Text = Glossary.GetString((int)ResourceID.IDS_DCPOP_CHECK_UINCODE);
            this.labelUINCodeMessage.Text = Glossary.GetString((int)ResourceID.IDS_DCPOP_TEXT_UINCODE);

            this.grpDataLossPrevention.Text = Glossary.GetString((int)ResourceID.IDS_DCPOP_GROUP_DATALOSS_PREVENTION);
            this.chkEnableReadOnlyMode.Text = Glossary.GetString((int)ResourceID.IDS_DCPOP_CHECK_READONLYMODE);
            this.lblReadOnlyModeDescription.Text = Glossary.GetString((int)ResourceID.IDS_DCPOP_DESC_READONLYMODE);

            // Setting Minimum to 1 raises a NumericUpDown value of 0 to 1, which changes the text
            // and would reach updwnErrCount_TextChanged and ApplySetting. The flag brackets the
            // range change the same way LoadDataFromDevice brackets a DM load.
            SkipOnOptionEdit = true;
            // NumericUpDown初期設定
            this.updwnErrCount.Minimum = minErrCount;	//最小値を設定
            this.updwnErrCount.Maximum = maxErrCount;	//最大値を設定
            // Cleared right away so that later user edits are applied again.
            SkipOnOptionEdit = false;

            // Stays false unless the parent's exact type is DeviceSettingUC. The GetType equality
            // rejects subclasses, so any other parent gets the DM layout.
            bool supportDeviceCustomization = false;
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC parent = (DeviceSettingUC)parentSettingUC;
                //デバイスカスタマイズツールからの呼び出し判定
                supportDeviceCustomization = parent.IsDeviceCustomizationTool;
                // Both lock groups take the tool flag as their CheckControlView value, so they
                // behave alike.
                this.grpAuthentication.CheckControlView = supportDeviceCustomization;
                this.grpDataLossPrevention.CheckControlView = supportDeviceCustomization;
            }
            // DM path: the UIN controls are hidden and both groups shrink by the vertical space
            // those controls used.
            if (!supportDeviceCustomization)
            {
                //DMから呼ばれた場合は非表示
                if (this.checkBoxUINCode.Visible)
                {
                    // Because Visible becomes false here, the guard above skips this block when
                    // SetControls runs again for another profile. The groups therefore shrink only
                    // once per control instance.
                    this.checkBoxUINCode.Visible = false;
                    this.labelUINCodeMessage.Visible = false;

                    // The gap runs from the bottom of lblErrCount to the bottom of
                    // checkBoxUINCode, plus the message height. With designer sizes: 209 + 16 −
                    // (157 + 49) + 46 = 65, so grpAuthentication goes from 283 to 218.
                    int nOffsetY = checkBoxUINCode.Location.Y + checkBoxUINCode.Height
                        - (lblErrCount.Location.Y + lblErrCount.Height) + labelUINCodeMessage.Height;

                    // Both groups lose the same height. On this path grpDataLossPrevention is also
                    // hidden further down.
                    this.grpAuthentication.Height -= nOffsetY;
                    this.grpDataLossPrevention.Height -= nOffsetY;
                }
            }

            // The read-only mode group needs both the customization tool and a supported model
            // name. Every other combination hides it.
            if (supportDeviceCustomization)
            {
                // DeviceName is compared with localized model names read from Glossary, not with
                // fixed strings.
                if (IsDataLossPreventionSupportedDeviceModel(this.DeviceName))
                {
                    this.grpDataLossPrevention.Visible = true;
                }
                else
                {
                    this.grpDataLossPrevention.Visible = false;
                }
            }
            else
            {
                // DM never shows the data-loss-prevention group, whatever the model.
                this.grpDataLossPrevention.Visible = false;
            }

            //for Lock
            AddLockCheckedEvent(Controls);
        }

        /// <summary>
        /// コントロールの設定値を対象オブジェクトへ書き込む
        /// </summary>
        /// <returns></returns>
        public override bool WriteBackOptions()
        {
            // If the base class rejects the write, nothing is copied and false goes back to the
            // caller.
            if (!base.WriteBackOptions())
                return false;


            // 呼び出し元の取得
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                // The controls are first copied into the cached securitySettingData, and then that
                // same object is given to the manager setter matching DeviceName. A name that
                // matches no branch leaves the manager untouched.
                DeviceSettingUC parent = (DeviceSettingUC)parentSettingUC;

                //機器情報の書き込み
                WriteDeviceInfoData(ref securitySettingData);

                //機器情報マネージャのセッター
                if (DeviceName == Glossary.GetString((int)ResourceID.IDS_MODEL_NAME_DS5000))
                    parent.DeviceInfoManager.SetDS5000SecuritySetting(securitySettingData);
                else if (DeviceName == Glossary.GetString((int)ResourceID.IDS_MODEL_NAME_DS3400))
                    parent.DeviceInfoManager.SetDS3400SecuritySetting(securitySettingData);
                else if (DeviceName == Glossary.GetString((int)ResourceID.IDS_MODEL_NAME_DS7000))
                    parent.DeviceInfoManager.SetDS7000SecuritySetting(securitySettingData);
                else if (DeviceName == Glossary.GetString((int)ResourceID.IDS_MODEL_NAME_DS9000))
                    parent.DeviceInfoManager.SetDS9000SecuritySetting(securitySettingData);
                else if (DeviceName == Glossary.GetString((int)ResourceID.IDS_MODEL_NAME_DS9100))
                    parent.DeviceInfoManager.SetDS9100SecuritySetting(securitySettingData);
                else if (DeviceName == Glossary.GetString((int)ResourceID.IDS_MODEL_NAME_DS9500))
                    parent.DeviceInfoManager.SetDS9500SecuritySetting(securitySettingData);
                else if (DeviceName == Glossary.GetString((int)ResourceID.IDS_MODEL_NAME_DS3500))
                    parent.DeviceInfoManager.SetDS3500SecuritySetting(securitySettingData);
                else if (DeviceName == Glossary.GetString((int)ResourceID.IDS_MODEL_NAME_DS5500))
                    parent.DeviceInfoManager.SetDS5500SecuritySetting(securitySettingData);
            }



            // Also returns true when the parent is not a DeviceSettingUC or no model name matched,
            // in which cases nothing was stored.
            return true;
        }

        /// <summary>
        /// プロファイルの内容に応じたコントロールの設定値を、各コントロールに反映する。
        /// 各プロファイル当たりに１度作成される。
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            // Runs once per profile, so everything SetControls does to the layout must tolerate
            // repeated calls.
            SetControls();
        }

        /// <summary>
        /// コントロールに機器情報を読み出す
        /// </summary>
        protected override void LoadOptions()
        {
            // Marks the span in which the controls are filled from stored data rather than edited
            // by the user.
            _blnDataLoading = true;

            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {

                // The getter matching DeviceName replaces securitySettingData through its out
                // parameter. If no name matches, the previous object is kept and loaded again.
                DeviceSettingUC parent = (DeviceSettingUC)parentSettingUC;

                //機器情報マネージャのゲッター
                if (DeviceName == Glossary.GetString((int)ResourceID.IDS_MODEL_NAME_DS5000))
                    parent.DeviceInfoManager.GetDS5000SecuritySetting(out securitySettingData);
                else if (DeviceName == Glossary.GetString((int)ResourceID.IDS_MODEL_NAME_DS3400))
                    parent.DeviceInfoManager.GetDS3400SecuritySetting(out securitySettingData);
                else if (DeviceName == Glossary.GetString((int)ResourceID.IDS_MODEL_NAME_DS7000))
                    parent.DeviceInfoManager.GetDS7000SecuritySetting(out securitySettingData);
                else if (DeviceName == Glossary.GetString((int)ResourceID.IDS_MODEL_NAME_DS9000))
                    parent.DeviceInfoManager.GetDS9000SecuritySetting(out securitySettingData);
                else if (DeviceName == Glossary.GetString((int)ResourceID.IDS_MODEL_NAME_DS9100))
                    parent.DeviceInfoManager.GetDS9100SecuritySetting(out securitySettingData);
                else if (DeviceName == Glossary.GetString((int)ResourceID.IDS_MODEL_NAME_DS9500))
                    parent.DeviceInfoManager.GetDS9500SecuritySetting(out securitySettingData);
                else if (DeviceName == Glossary.GetString((int)ResourceID.IDS_MODEL_NAME_DS3500))
                    parent.DeviceInfoManager.GetDS3500SecuritySetting(out securitySettingData);
                else if (DeviceName == Glossary.GetString((int)ResourceID.IDS_MODEL_NAME_DS5500))
                    parent.DeviceInfoManager.GetDS5500SecuritySetting(out securitySettingData);

                //機器情報をコントロールに反映
                LoadDeviceInfoData(securitySettingData);
                // Cleared once the controls hold the loaded values.
                _blnDataLoading = false;
            }

        }

        /// <summary>
        /// コントロールに機器情報を強制的に再読み込みする
        /// </summary>
        public override void CallLoadOptions()
        {
            // Re-reads from the DeviceInfoManager, which overwrites the control states with the
            // manager's stored values.
            LoadOptions();
        }


        /// <summary>
        /// Lockが必要な状況で、うまくいかなければ
        /// true
        /// </summary>
        /// <returns></returns>
        protected override bool CheckForLack()
        {
            return base.CheckForLack();
        }

        /// <summary>
        /// OKボタン押下時のチェック
        /// true：OK
        /// false：NG
        /// </summary>
        /// <returns></returns>
        protected override bool CheckValue()
        {
            // Adds no checks of its own; acceptance is decided entirely by the base class, as with
            // CheckForLack above.
            return base.CheckValue();
        }


        /// <summary>
        /// 設定内容を機器情報に格納する
        /// </summary>
        private void WriteDeviceInfoData(ref DSS.DeviceOperation.SecuritySetting securitySetting)
        {
            // A null setting means nothing has been loaded yet. The controls are then not saved
            // anywhere.
            if (securitySetting == null)
            {
                return;
            }

            //Pinコード認証
            if (this.chkPINEffective.Checked)
            {
                securitySetting.supportPINAuthentication = DSS.DeviceOperation.OnOffSetting.On;
            }
            else
            {
                securitySetting.supportPINAuthentication = DSS.DeviceOperation.OnOffSetting.Off;
            }

            //機器ロックタイミング
            if (this.rbtPowerOn.Checked)
            {
                // If neither radio button is checked, pinAuthenticationTiming keeps whatever the
                // object already held.
                securitySetting.pinAuthenticationTiming = DSS.DeviceOperation.Timing.TurnOnPower;
            }
            else if (this.rbtPowerOnAndWakeUp.Checked)
            {
                securitySetting.pinAuthenticationTiming = DSS.DeviceOperation.Timing.TurnOn_WakeUp_FromSleepMode;
            }

            //認証エラー数
            securitySetting.pinAuthenticationCount = (byte)updwnErrCount.Value;

            //ロック処理
            if (this.grpAuthentication.ControlLocked)
                securitySetting.authenticationLockSetting = DSS.DeviceOperation.LockSetting.Lock;
            else
                securitySetting.authenticationLockSetting = DSS.DeviceOperation.LockSetting.Unlock;

            //DCP/DM判定
            if(!IsDeviceCustomizationTool())
            {
                //DMは書き込み不要な値は直ぐに終了する
                return;
            }

            //UINコード
            if(this.checkBoxUINCode.Checked)
            {
                // This point is reached only on the DCP path, because DM returns above. On DM,
                // enableUINUnlock, enableReadOnlyMode and dataLossPreventionLockSetting keep the
                // object's existing values.
                securitySetting.enableUINUnlock = DSS.DeviceOperation.OnOffSetting.On;
            } else
            {
                securitySetting.enableUINUnlock = DSS.DeviceOperation.OnOffSetting.Off;
            }

            //読み取り専用モード（WriteDeny）
            if (this.chkEnableReadOnlyMode.Checked)
            {
                // The checkbox has only two states, so a device value of Unused is replaced by On
                // or Off here.
                securitySetting.enableReadOnlyMode = DSS.DeviceOperation.OnOffSetting.On;
            }
            else
            {
                securitySetting.enableReadOnlyMode = DSS.DeviceOperation.OnOffSetting.Off;
            }

            //情報漏えいの饗性ロック
            if (this.grpDataLossPrevention.ControlLocked)
                securitySetting.dataLossPreventionLockSetting = DSS.DeviceOperation.LockSetting.Lock;
            else
                securitySetting.dataLossPreventionLockSetting = DSS.DeviceOperation.LockSetting.Unlock;
        }

        /// <summary>
        /// 機器情報をコントロールに読み出す
        /// </summary>
        private void LoadDeviceInfoData(DSS.DeviceOperation.SecuritySetting securitySetting)
        {
            // Null means no setting was obtained. The controls then keep their current states.
            if (securitySetting == null)
            {
                return;
            }

            //Pinコード認証
            if (securitySetting.supportPINAuthentication == DSS.DeviceOperation.OnOffSetting.On)
            {
                this.chkPINEffective.Checked = true;
            }
            else
            {
                this.chkPINEffective.Checked = false;
            }

            //機器ロックタイミング
            if (securitySetting.pinAuthenticationTiming == DSS.DeviceOperation.Timing.TurnOnPower)
            {
                // A timing that is neither of the two values, such as Unused, leaves both radio
                // buttons as they are.
                this.rbtPowerOn.Checked = true;
            }
            else if (securitySetting.pinAuthenticationTiming == DSS.DeviceOperation.Timing.TurnOn_WakeUp_FromSleepMode)
            {
                this.rbtPowerOnAndWakeUp.Checked = true;
            }

            //認証エラー数
            if (securitySetting.pinAuthenticationCount >= this.updwnErrCount.Minimum &&
                securitySetting.pinAuthenticationCount <= this.updwnErrCount.Maximum)
            {
                // Counts outside the control's range are ignored rather than clamped. With the
                // range 1 to 10, a stored 0 or 11 leaves the control's previous value in place.
                this.updwnErrCount.Value = securitySetting.pinAuthenticationCount;
            }

            //ロック処理
            this.grpAuthentication.ControlLocked = (securitySetting.authenticationLockSetting == DSS.DeviceOperation.LockSetting.Lock);


            //DCP/DMチェック
            if (!IsDeviceCustomizationTool())
            {
                // DM stops here, so the UIN, read-only and data-loss-prevention controls are never
                // loaded from the setting on that path.
                return;
            }

            //UINコード
            if(securitySetting.enableUINUnlock == DSS.DeviceOperation.OnOffSetting.On)
            {
                this.checkBoxUINCode.Checked = true;
            }
            else
            {
                this.checkBoxUINCode.Checked = false;
            }

            //読み取り専用モード（WriteDeny）
            if(securitySetting.enableReadOnlyMode != DSS.DeviceOperation.OnOffSetting.Unused)
            {
                // An Unused value leaves chkEnableReadOnlyMode in its previous state, instead of
                // clearing it.
                if (securitySetting.enableReadOnlyMode == DSS.DeviceOperation.OnOffSetting.On)
                {
                    this.chkEnableReadOnlyMode.Checked = true;
                }
                else
                {
                    this.chkEnableReadOnlyMode.Checked = false;
                }
            }

            //情報漏えいの饗性ロック
            if(securitySetting.dataLossPreventionLockSetting != DSS.DeviceOperation.LockSetting.Unused)
            {
                // The same rule applies to the data-loss-prevention lock: Unused keeps the group's
                // previous ControlLocked state.
                this.grpDataLossPrevention.ControlLocked = (securitySetting.dataLossPreventionLockSetting == DSS.DeviceOperation.LockSetting.Lock);
            }
        }


        /// <summary>
        /// PINコードの設定対象機器を設定する。
        /// SDKのDevice構造体は通信状況、日時などで値が更新されるため、機器情報取得後のDeviceをそのまま使い続けることが出来なくなっている。
        /// （情報取得時点での初期時の接続状態を保持しつづける）
        /// PINコードの設定と言った単一機器を対象とした操作を行う際に、時間が経過していると古い情報や無効な情報を保持している可能性があるより、
        /// 単一機器を対象とした操作用の機器情報を使用できるようにする。
        /// DMのDevicePropertyControl.DevRefreshによる機器情報取得時に、LoadDataFromDeviceすることで、
        /// 古い機器情報から最新でLockしていないDeviceの情報に更新し、最新の接続状態で機器情報判定などが行われるようになる
        /// </summary>
        public void SetUploadPinCodeTargetDevice(DSS.DeviceOperation.Device targetDevice)
        {
            // The device is stored before the check, so SetPinCode targets this device even when
            // the button ends up disabled.
            pinCodeTargetDevice = targetDevice;

            // The section is opened on the target device, and IsEnable tells whether the device
            // can be accessed now. The using block disposes the section as soon as the test is
            // done.
            using (DSS.DeviceOperation.AutoCriticalSection autoCriticalSection = new DSS.DeviceOperation.AutoCriticalSection(targetDevice, DSS.DeviceOperation.DeviceObjectKind.system))
            {
                //機器アクセスが出来ない状態でのPINコード変更はできない
                if (autoCriticalSection.IsEnable() &&
                    (pinCodeTargetDevice != null) && (pinCodeTargetDevice.storageDev != null) && (pinCodeTargetDevice.storageDev.odiDev != null) && (pinCodeTargetDevice.storageDev.odiDev.systemInfo != null) &&
                    (pinCodeTargetDevice.storageDev.odiDev.systemInfo.system3Info != null))
                {
                    // The button is enabled only when access is possible and the whole chain down
                    // to system3Info exists. This is the same chain that SetPinCode calls into.
                    btnPINChange.Enabled = true;
                }
                else
                {
                    btnPINChange.Enabled = false;
                }
            }
        }

        /// <summary>
        /// SDKから機器情報を取得する
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <returns>取得したデータ</returns>
        private DSS.DeviceOperation.SecuritySetting GetDeviceInformation(DSS.DeviceOperation.Device targetDevice)
        {
            // デバイスがロックされている場合は機器情報を取得しない
            using (DSS.DeviceOperation.AutoCriticalSection autoCriticalSection = new DSS.DeviceOperation.AutoCriticalSection(targetDevice, DSS.DeviceOperation.DeviceObjectKind.system))
            {
                // Every early return happens inside the using block, so the section is disposed on
                // each exit path.
                if (!autoCriticalSection.IsEnable())
                {
                    return null;
                }

                // 機器情報のチェック
                if (targetDevice.storageDev.odiDev == null)
                {
                    // Any missing link in the chain down to system3Info yields null, which every
                    // caller treats as "no data from the device".
                    return null;
                }

                if (targetDevice.storageDev.odiDev.systemInfo == null)
                {
                    return null;
                }

                if (targetDevice.storageDev.odiDev.systemInfo.system3Info == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info,
                    "DeviceSecurityDetailUC",
                    "GetDeviceInformation",
                    "Administrative Settings - Security情報をデバイスから取得する");

                DSS.DeviceOperation.SecuritySetting getSetting;
                // GetSecuritySetting fills getSetting through its out parameter and reports
                // success or failure through the ResultCode.
                ResultCode result = targetDevice.storageDev.odiDev.systemInfo.system3Info.GetSecuritySetting(out getSetting);
                if (result != ResultCode.SUCCESS)
                {
                    // A failure is only logged; the method still returns whatever the out
                    // parameter holds.
                    Log.Output(Log.LogType.Error,
                        "DeviceSecurityDetailUC",
                        "GetDeviceInformation",
                        "Administrative Settings - Security情報の取得に失敗");
                }

                return getSetting;
            }
        }

        #region ILoadableFromDevice
        /// <summary>
        /// 機器から設定内容取得
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        public void LoadDataFromDevice(DSS.DeviceOperation.Device targetDevice)
        {
            // A null device is ignored, leaving the controls and the cached setting unchanged.
            if (targetDevice == null)
            {
                return;
            }

            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                // In the customization tool the load runs with edits live, so the control changes
                // it makes go through the normal edit handlers.
                if (((DeviceSettingUC)parentSettingUC).IsDeviceCustomizationTool)
                {
                    LoadDataFromDeviceImpl(targetDevice);
                }
                else
                {
                    // DMの場合はコントロール操作による機器設定値の書き換えを行わない
                    SkipOnOptionEdit = true;

                    // LoadDataFromDeviceImpl changes checkboxes, radio buttons and the count.
                    // Their CheckedChanged and TextChanged handlers call ApplySetting, which is
                    // why the flag is held around the call.
                    LoadDataFromDeviceImpl(targetDevice);

                    // Cleared afterwards so that the user's own edits are applied again.
                    SkipOnOptionEdit = false;
                }
            }
        }

        /// <summary>
        /// 機器に対して現在の設定値を反映
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <param name="option">更新モード</param>
        /// <returns>各最小設定単位の設定結果</returns>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
        {
            if (targetDevice == null)
            {
                // A null device means no work and a null result array, the same result as when the
                // parent is not a DeviceSettingUC.
                return null;
            }

            // Stays null unless the parent test below passes.
            DeviceSettingResult.DeviceUpdateResult[] result = null;

            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                // DCP/DMによって呼び出し先の処理を分ける
                if (((DeviceSettingUC)parentSettingUC).IsDeviceCustomizationTool)
                {
                    // DCP
                    result = UpdateDataToDeviceForDCP(targetDevice, option);
                }
                else
                {
                    // DM
                    result = UpdateDataToDeviceForDM(targetDevice, option);
                }
            }

            return result;
        }

        /// <summary>
        /// 機器固有の初期値をセットする
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <param name="option">更新モード</param>
        /// <returns>各最小設定単位の設定結果</returns>
        public DeviceSettingResult.DeviceUpdateResult[] ResetData(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
        {
            DeviceSettingResult.DeviceUpdateResult[] result = null;

            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                // A null targetDevice is not checked here; it reaches UpdateDataToDevice inside
                // ResetDataImpl, which then returns null.
                result = ResetDataImpl(targetDevice, option);
            }

            return result;
        }
        #endregion

        #region Private Methods
        /// <summary>
        /// Device Customization Toolからの呼び出し判定
        /// </summary>
        /// <returns>Device Customization Tool：true、DM：false</returns>
        private bool IsDeviceCustomizationTool()
        {
            // This is the parent test used throughout: the exact type must be DeviceSettingUC, and
            // then its IsDeviceCustomizationTool flag decides.
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC) &&
                ((DeviceSettingUC)parentSettingUC).IsDeviceCustomizationTool)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// データ漏洩防止機能がサポートされているデバイスモデル名か判定する
        /// </summary>
        /// <param name="deviceModelName"></param>
        /// <returns>データ漏洩防止機能がサポートされている場合：true、サポートされない場合：false</returns>
        private bool IsDataLossPreventionSupportedDeviceModel(string deviceModelName)
        {
            // Six model names read from Glossary qualify. Any other name, including null, returns
            // false.
            if (deviceModelName == DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.ResourceID.IDS_MODEL_NAME_DS7000) ||
                deviceModelName == DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.ResourceID.IDS_MODEL_NAME_DS9000) ||
                deviceModelName == DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.ResourceID.IDS_MODEL_NAME_DS9100) ||
                deviceModelName == DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.ResourceID.IDS_MODEL_NAME_DS9500) ||
                deviceModelName == DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.ResourceID.IDS_MODEL_NAME_DS3500) ||
                deviceModelName == DSS.GUIResourceLib.Glossary.GetString((int)DSS.GUIResourceLib.ResourceID.IDS_MODEL_NAME_DS5500))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 機器情報取得失敗時の，結果リスト作成
        /// </summary>
        /// <returns></returns>
        private DeviceSettingResult.DeviceUpdateResult[] GetUpdateResultListForNoData()
        {
            // Builds the failure list with the same item names and order as a successful update,
            // so callers always get one entry per setting.
            List<DeviceSettingResult.DeviceUpdateResult> updateResultList = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult updateResult;

            updateResult = new DeviceSettingResult.DeviceUpdateResult(
                Glossary.GetString((int)ResourceID.IDS_DCPOP_GROUP_DEVICELOCK),
                DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            updateResultList.Add(updateResult);

            updateResult = new DeviceSettingResult.DeviceUpdateResult(
                Glossary.GetString((int)ResourceID.IDS_DCPOP_TEXT_ATESTTIMING),
                DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            updateResultList.Add(updateResult);

            updateResult = new DeviceSettingResult.DeviceUpdateResult(
                Glossary.GetString((int)ResourceID.IDS_DCPOP_TEXT_DEVICELOCK),
                DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            updateResultList.Add(updateResult);

            //DCPのみ
            if (IsDeviceCustomizationTool() && IsDataLossPreventionSupportedDeviceModel(this.DeviceName))
            {
                // The read-only mode entry appears under the same conditions as in
                // UpdateDataToDeviceForDCP. For DM the list always has three entries.
                updateResult = new DeviceSettingResult.DeviceUpdateResult(
                    Glossary.GetString((int)ResourceID.IDS_DCPOP_CHECK_READONLYMODE),
                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                updateResultList.Add(updateResult);
            }

            return updateResultList.ToArray();
        }

        /// <summary>
        /// 機器から設定内容取得 機器情報読み込み
        /// </summary>
        /// <param name="targetDevice">対象機器</param>
        private void LoadDataFromDeviceImpl(DSS.DeviceOperation.Device targetDevice)
        {
            // デバイスの情報を取得する
            DSS.DeviceOperation.SecuritySetting getSetting = GetDeviceInformation(targetDevice);

            // 情報取得失敗
            if (getSetting == null)
            {
                // When the read fails, nothing is loaded into the controls and nothing is saved.
                return;
            }

            // 画面に反映
            LoadDeviceInfoData(getSetting);

            // 保持している形式へ変換
            WriteBackOptions();
        }

        /// <summary>
        /// 機器に対して現在の設定値を反映 DCP用
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <param name="option">更新モード</param>
        /// <returns>各最小設定単位の設定結果</returns>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDCP(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
        {
            // デバイス情報を取得する
            DSS.DeviceOperation.SecuritySetting getSetting = GetDeviceInformation(targetDevice);

            // 情報取得失敗
            if (getSetting == null)
            {
                // No data from the device: every item is reported as UnSupportFail and nothing is
                // written.
                return GetUpdateResultListForNoData();
            }

            List<DeviceSettingResult.DeviceUpdateResult> updateResultList = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult updateResult;

            // Each item is judged from the value the device reported: Unused marks the item as
            // absent (UnSupportFail); any other value marks it as Success. These entries are
            // provisional and stand only if SetSecuritySetting succeeds later.
            if (getSetting.supportPINAuthentication != DSS.DeviceOperation.OnOffSetting.Unused)
            {
                // Pinコード認証
                updateResult = new DeviceSettingResult.DeviceUpdateResult(
                    Glossary.GetString((int)ResourceID.IDS_DCPOP_GROUP_DEVICELOCK),
                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                // Pinコード認証
                updateResult = new DeviceSettingResult.DeviceUpdateResult(
                    Glossary.GetString((int)ResourceID.IDS_DCPOP_GROUP_DEVICELOCK),
                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            updateResultList.Add(updateResult);

            if (getSetting.pinAuthenticationTiming != DSS.DeviceOperation.Timing.Unused)
            {
                // 機器ロックタイミング
                updateResult = new DeviceSettingResult.DeviceUpdateResult(
                    Glossary.GetString((int)ResourceID.IDS_DCPOP_TEXT_ATESTTIMING),
                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                updateResult = new DeviceSettingResult.DeviceUpdateResult(
                    Glossary.GetString((int)ResourceID.IDS_DCPOP_TEXT_ATESTTIMING),
                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            updateResultList.Add(updateResult);

            // The value 0xFA in pinAuthenticationCount is handled the way Unused is for the other
            // items. The control can only yield 1 to 10, so this value never comes from the UI.
            if (getSetting.pinAuthenticationCount != 0xFA)
            {
                // 認証エラー数
                updateResult = new DeviceSettingResult.DeviceUpdateResult(
                    Glossary.GetString((int)ResourceID.IDS_DCPOP_TEXT_DEVICELOCK),
                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                updateResult = new DeviceSettingResult.DeviceUpdateResult(
                    Glossary.GetString((int)ResourceID.IDS_DCPOP_TEXT_DEVICELOCK),
                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            updateResultList.Add(updateResult);

            //DCP
            if (IsDataLossPreventionSupportedDeviceModel(this.DeviceName))
            {
                // Checked only for data-loss-prevention models. An Unused read-only mode is
                // reported as UnSupportFirmwareVersion rather than UnSupportFail.
                if (getSetting.enableReadOnlyMode != DSS.DeviceOperation.OnOffSetting.Unused)
                {
                    //読み取り専用モード
                    updateResult = new DeviceSettingResult.DeviceUpdateResult(
                        Glossary.GetString((int)ResourceID.IDS_DCPOP_CHECK_READONLYMODE),
                        DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    updateResult = new DeviceSettingResult.DeviceUpdateResult(
                        Glossary.GetString((int)ResourceID.IDS_DCPOP_CHECK_READONLYMODE),
                        DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFirmwareVersion);
                }
                updateResultList.Add(updateResult);
            }

            // デバイスの情報を設定する
            WriteDeviceInfoData(ref getSetting);

            // WriteDeviceInfoData above has replaced the fields of the freshly read getSetting
            // with the control values, including items just reported as unsupported. That object
            // is what gets sent.
            Log.Output(Log.LogType.Info,
                "DeviceSecurityDetailUC",
                "UpdateDataToDeviceForDCP",
                "Administrative Settings - Security情報をデバイスに設定する");

            ResultCode result = ResultCode.SUCCESS;

            using (DSS.DeviceOperation.AutoCriticalSection autoCriticalSection = new DSS.DeviceOperation.AutoCriticalSection(targetDevice, DSS.DeviceOperation.DeviceObjectKind.system))
            {
                // Access is checked again in a new section, because the section in
                // GetDeviceInformation was disposed when that method returned. If the device is
                // not accessible now, the write is skipped and counts as a failure.
                if (!autoCriticalSection.IsEnable())
                {
                    result = ResultCode.ERROR_SDK_DEV_STATE_INVALID;
                }
                else
                {

                    // option is passed through unchanged to the SDK as the update mode.
                    result = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetSecuritySetting(getSetting, option);
                }
            }

            // 設定不具合の詳細の確認
            // 注）SDK毎に返却エラーは異なる
            if (result != ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Error,
                    "DeviceSecurityDetailUC",
                    "UpdateDataToDeviceForDCP",
                    "Administrative Settings - Security情報の設定に失敗");
                // Any write failure replaces the per-item list with the all-UnSupportFail list, so
                // a partial success is never reported.
                return GetUpdateResultListForNoData();
            }

            // Reached only after a successful write. The list holds three entries, or four for
            // data-loss-prevention models.
            return updateResultList.ToArray();
        }

        /// <summary>
        /// 機器に対して現在の設定値を反映 DM用
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <param name="option">更新モード</param>
        /// <returns>各最小設定単位の設定結果</returns>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDM(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
        {
            // デバイス情報を取得する
            DSS.DeviceOperation.SecuritySetting getSetting = GetDeviceInformation(targetDevice);

            // 情報取得失敗
            if (getSetting == null)
            {
                // A failed read returns UnSupportFail for every item without any write.
                return GetUpdateResultListForNoData();
            }

            List<DeviceSettingResult.DeviceUpdateResult> updateResultList = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult updateResult;

            // DM changes values only when the device reports the authentication settings as
            // unlocked. The lock state itself and the DCP-only fields always keep the device's own
            // values in getSetting.
            if (getSetting.authenticationLockSetting != DSS.DeviceOperation.LockSetting.Lock)
            {
                if (getSetting.supportPINAuthentication != DSS.DeviceOperation.OnOffSetting.Unused)
                {
                    // Pinコード認証
                    if (this.chkPINEffective.Checked)
                    {
                        // Only fields the device reports as present are overwritten from the
                        // controls. An Unused field is sent back as Unused.
                        getSetting.supportPINAuthentication = DSS.DeviceOperation.OnOffSetting.On;
                    }
                    else
                    {
                        getSetting.supportPINAuthentication = DSS.DeviceOperation.OnOffSetting.Off;
                    }

                    updateResult = new DeviceSettingResult.DeviceUpdateResult(
                        Glossary.GetString((int)ResourceID.IDS_DCPOP_GROUP_DEVICELOCK),
                        DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    // Pinコード認証
                    updateResult = new DeviceSettingResult.DeviceUpdateResult(
                        Glossary.GetString((int)ResourceID.IDS_DCPOP_GROUP_DEVICELOCK),
                        DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                updateResultList.Add(updateResult);

                if (getSetting.pinAuthenticationTiming != DSS.DeviceOperation.Timing.Unused)
                {
                    // 機器ロックタイミング
                    if (this.rbtPowerOn.Checked)
                    {
                        // If neither button is checked, the device's timing is sent back
                        // unchanged.
                        getSetting.pinAuthenticationTiming = DSS.DeviceOperation.Timing.TurnOnPower;
                    }
                    else if (this.rbtPowerOnAndWakeUp.Checked)
                    {
                        getSetting.pinAuthenticationTiming = DSS.DeviceOperation.Timing.TurnOn_WakeUp_FromSleepMode;
                    }

                    updateResult = new DeviceSettingResult.DeviceUpdateResult(
                        Glossary.GetString((int)ResourceID.IDS_DCPOP_TEXT_ATESTTIMING),
                        DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    updateResult = new DeviceSettingResult.DeviceUpdateResult(
                        Glossary.GetString((int)ResourceID.IDS_DCPOP_TEXT_ATESTTIMING),
                        DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                updateResultList.Add(updateResult);

                // The count is copied from the control only when the device value is not 0xFA.
                // Otherwise the device value is kept and the item is reported as UnSupportFail.
                if (getSetting.pinAuthenticationCount != 0xFA)
                {
                    // 認証カウント
                    getSetting.pinAuthenticationCount = (byte)this.updwnErrCount.Value;

                    updateResult = new DeviceSettingResult.DeviceUpdateResult(
                        Glossary.GetString((int)ResourceID.IDS_DCPOP_TEXT_DEVICELOCK),
                        DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    updateResult = new DeviceSettingResult.DeviceUpdateResult(
                        Glossary.GetString((int)ResourceID.IDS_DCPOP_TEXT_DEVICELOCK),
                        DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                updateResultList.Add(updateResult);
            }
            else
            {
                //ロックしてあるので書き込まない。
                updateResult = new DeviceSettingResult.DeviceUpdateResult(
                    Glossary.GetString((int)ResourceID.IDS_DCPOP_GROUP_DEVICELOCK),
                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
                // Device locked: each item gets LockFail, and the unchanged getSetting is still
                // written below. A failed write then replaces these entries with UnSupportFail.
                updateResultList.Add(updateResult);
                //ロックしてあるので書き込まない。
                updateResult = new DeviceSettingResult.DeviceUpdateResult(
                    Glossary.GetString((int)ResourceID.IDS_DCPOP_TEXT_ATESTTIMING),
                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
                updateResultList.Add(updateResult);
                //ロックしてあるので書き込まない。
                updateResult = new DeviceSettingResult.DeviceUpdateResult(
                    Glossary.GetString((int)ResourceID.IDS_DCPOP_TEXT_DEVICELOCK),
                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
                updateResultList.Add(updateResult);

            }



            Log.Output(Log.LogType.Info,
                "DeviceSecurityDetailUC",
                "UpdateDataToDeviceForDM",
                "Administrative Settings - Security情報をデバイスに設定する");

            ResultCode result = ResultCode.SUCCESS;

            using (DSS.DeviceOperation.AutoCriticalSection autoCriticalSection = new DSS.DeviceOperation.AutoCriticalSection(targetDevice, DSS.DeviceOperation.DeviceObjectKind.system))
            {
                // As on the DCP path, access is checked again right before the write.
                if (!autoCriticalSection.IsEnable())
                {
                    result = ResultCode.ERROR_SDK_DEV_STATE_INVALID;
                }
                else
                {

                    result = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetSecuritySetting(getSetting, option);
                }
            }

            // 設定不具合の詳細の確認
            // 注）SDK毎に返却エラーは異なる
            if (result != ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Error,
                    "DeviceSecurityDetailUC",
                    "UpdateDataToDeviceForDM",
                    "Administrative Settings - Security情報の設定に失敗");
                // A failed write reports UnSupportFail for every item, including items that would
                // otherwise have been LockFail.
                return GetUpdateResultListForNoData();
            }

            // Three entries: either Success/UnSupportFail per item, or LockFail for all three.
            return updateResultList.ToArray();
        }


        /// <summary>
        /// 固有の初期値をセット固有処理
        /// 注）内部でコントロールを使用できるか判定
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <param name="option">更新モード</param>
        /// <returns>各最小設定単位の設定結果</returns>
        private DeviceSettingResult.DeviceUpdateResult[] ResetDataImpl(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
        {
            // 呼び出し元の取得
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC parent = (DeviceSettingUC)parentSettingUC;
                // securitySettingData is passed by ref along with the model name and tool flag, so
                // the cached object can be replaced with the initial values. The controls are
                // filled from it next because UpdateDataToDevice takes its values from the
                // controls, not from this object.
                parent.DeviceInfoManager.GetInitSecuritySetting(DeviceName, ref securitySettingData, parent.IsDeviceCustomizationTool);
            }

            // 設定内容を機器情報に格納する
            LoadDeviceInfoData(securitySettingData);


            // 機器に転送する
            DeviceSettingResult.DeviceUpdateResult[] result = UpdateDataToDevice(targetDevice, option);


            // Runs after the device write, so the defaults now shown in the controls also reach
            // the cached setting and the DeviceInfoManager, whatever the device result was.
            WriteBackOptions();
            // 結果返却
            return result;
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// [...]ボタンクリック時の処理。
        /// PinCodeを変更する。
        /// </summary>
        private void btnPINChange_Click(object sender, EventArgs e)
        {
            // The dialog accepts numeric input only. It changes no PIN by itself; it is given
            // SetPinCode as PinCodeSettingFunction.
            ChangePasswordDialog SettingDialog = new ChangePasswordDialog("", ChangePasswordDialog.InputType.NumberOnly,
                4, 4)
            {
                StartPosition = System.Windows.Forms.FormStartPosition.CenterParent
            };
            SettingDialog.PinCodeSettingFunction = new Func<string, string, bool>(this.SetPinCode);
            SettingDialog.ShowDialog();
            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            SettingDialog.Dispose();
        }

        /// <summary>
        /// PINコードの設定を行う関数
        /// PINCode設定で引数をPINコードの設定対象機器に渡して、戻り値をPINCode設定の戻り値として返却する。
        /// </summary>
        /// <param name="currentPinCode">現在のPINコード</param>
        /// <param name="newPinCode">変更後のPINコード</param>
        /// <returns>true：成功、false：失敗</returns>
        private bool SetPinCode(String currentPinCode, String newPinCode)
        {
            // The method returns true only when this value is SUCCESS after the block.
            ResultCode result = ResultCode.SUCCESS;

            // Uses the device stored by SetUploadPinCodeTargetDevice, not any device passed to the
            // load or update methods.
            using (DSS.DeviceOperation.AutoCriticalSection autoCriticalSection = new DSS.DeviceOperation.AutoCriticalSection(this.pinCodeTargetDevice, DSS.DeviceOperation.DeviceObjectKind.system))
            {
                if (!autoCriticalSection.IsEnable())
                {
                    // No access: the change is reported as a failure without calling the SDK.
                    result = ResultCode.ERROR_SDK_DEV_STATE_INVALID;
                }
                else
                {

                    //機器アクセスが出来ない状態でのPINコード変更はできないが安全のためにniulチェックをする
                    if ((pinCodeTargetDevice != null) && (pinCodeTargetDevice.storageDev != null) && (pinCodeTargetDevice.storageDev.odiDev != null) && (pinCodeTargetDevice.storageDev.odiDev.systemInfo != null) &&
                        (pinCodeTargetDevice.storageDev.odiDev.systemInfo.system3Info != null))
                    {
                        // Both PIN strings go straight to the SDK, and its ResultCode decides the
                        // return value.
                        result = pinCodeTargetDevice.storageDev.odiDev.systemInfo.system3Info.SetPinCode(currentPinCode, newPinCode);
                    }

                }
            }

            if (result == ResultCode.SUCCESS)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// ラジオボタン変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires both for the button being cleared and for the one being set.
            // Acting only on the set one applies the setting once per switch.
            if (((RadioButton)sender).Checked)
            {
                ApplySetting();
            }
        }

        /// <summary>
        /// チェックボックス変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Applies the setting on both checking and clearing.
            ApplySetting();
        }

        /// <summary>
        /// PIN認証有効チェックボックス変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkPINEffective_CheckedChanged(object sender, EventArgs e)
        {
            // Checking PIN authentication enables the timing buttons, the count and their labels;
            // clearing it disables them. This matches the designer, where they all start disabled.
            bool chkState = chkPINEffective.Checked;

            rbtPowerOn.Enabled = chkState;
            rbtPowerOnAndWakeUp.Enabled = chkState;
            updwnErrCount.Enabled = chkState;

            lblAttestTiming.Enabled = chkState;
            lblDevLockTiming.Enabled = chkState;
            lblErrCount.Enabled = chkState;

            //チェック変更時適用
            ApplySetting();
        }

        /// <summary>
        /// 認証エラー数変更時の処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void updwnErrCount_ValueChanged(object sender, EventArgs e)
        {
            //数字変更時適用
            ApplySetting();
        }

        /// <summary>
        /// When focus leaves the count box, its text is rewritten from Value. Reading Value makes
        /// the NumericUpDown parse any pending typed text and clamp it to 1..10, so a typed 25 ends
        /// up shown as 10.
        /// </summary>
        private void updwnErrCount_Leave(object sender, EventArgs e)
        {
            if (sender is NumericUpDown)
            {
                //TextBoxの内容をアップダウンコントロールに吸い上げる
                ((Control)sender).Text = ((NumericUpDown)sender).Value.ToString();
            }
        }
        #endregion Event Handler

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components holds only the designer-created components. They are disposed here before
            // the base class runs its own cleanup.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード
        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceSecurityDetailUC));
            this.grpAuthentication = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.updwnErrCount = new System.Windows.Forms.NumericUpDown();
            this.chkPINEffective = new System.Windows.Forms.CheckBox();
            this.labelUINCodeMessage = new System.Windows.Forms.Label();
            this.checkBoxUINCode = new System.Windows.Forms.CheckBox();
            this.lblAttestTiming = new System.Windows.Forms.Label();
            this.lblErrCount = new System.Windows.Forms.Label();
            this.lblDevLockTiming = new System.Windows.Forms.Label();
            this.rbtPowerOn = new System.Windows.Forms.RadioButton();
            this.rbtPowerOnAndWakeUp = new System.Windows.Forms.RadioButton();
            this.grpPINCode = new System.Windows.Forms.GroupBox();
            this.btnPINChange = new System.Windows.Forms.Button();
            this.lblPINCode = new System.Windows.Forms.Label();
            this.grpDataLossPrevention = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.chkEnableReadOnlyMode = new System.Windows.Forms.CheckBox();
            this.lblReadOnlyModeDescription = new System.Windows.Forms.Label();
            this.grpAuthentication.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updwnErrCount)).BeginInit();
            this.grpPINCode.SuspendLayout();
            this.grpDataLossPrevention.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAuthentication
            // 
            this.grpAuthentication.Controls.Add(this.updwnErrCount);
            this.grpAuthentication.Controls.Add(this.chkPINEffective);
            this.grpAuthentication.Controls.Add(this.labelUINCodeMessage);
            this.grpAuthentication.Controls.Add(this.checkBoxUINCode);
            this.grpAuthentication.Controls.Add(this.lblAttestTiming);
            this.grpAuthentication.Controls.Add(this.lblErrCount);
            this.grpAuthentication.Controls.Add(this.lblDevLockTiming);
            this.grpAuthentication.Controls.Add(this.rbtPowerOn);
            this.grpAuthentication.Controls.Add(this.rbtPowerOnAndWakeUp);
            this.grpAuthentication.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpAuthentication.ExecudeControls")));
            this.grpAuthentication.Location = new System.Drawing.Point(16, 119);
            this.grpAuthentication.Name = "grpAuthentication";
            this.grpAuthentication.Size = new System.Drawing.Size(598, 283);
            this.grpAuthentication.TabIndex = 1;
            this.grpAuthentication.TabStop = false;
            this.grpAuthentication.Text = "device lock";
            // 
            // updwnErrCount
            // 
            this.updwnErrCount.Enabled = false;
            this.updwnErrCount.Location = new System.Drawing.Point(472, 126);
            this.updwnErrCount.Name = "updwnErrCount";
            this.updwnErrCount.Size = new System.Drawing.Size(54, 21);
            this.updwnErrCount.TabIndex = 5;
            this.updwnErrCount.TextChanged += new System.EventHandler(this.updwnErrCount_ValueChanged);
            this.updwnErrCount.Leave += new System.EventHandler(this.updwnErrCount_Leave);
            // 
            // chkPINEffective
            // 
            this.chkPINEffective.Location = new System.Drawing.Point(16, 24);
            this.chkPINEffective.Name = "chkPINEffective";
            this.chkPINEffective.Size = new System.Drawing.Size(534, 34);
            this.chkPINEffective.TabIndex = 0;
            this.chkPINEffective.Text = "X\r\nX";
            this.chkPINEffective.UseVisualStyleBackColor = true;
            this.chkPINEffective.CheckedChanged += new System.EventHandler(this.chkPINEffective_CheckedChanged);
            // 
            // labelUINCodeMessage
            // 
            this.labelUINCodeMessage.Location = new System.Drawing.Point(32, 228);
            this.labelUINCodeMessage.Name = "labelUINCodeMessage";
            this.labelUINCodeMessage.Size = new System.Drawing.Size(560, 46);
            this.labelUINCodeMessage.TabIndex = 8;
            this.labelUINCodeMessage.Text = "label1\r\nX\r\nX";
            // 
            // checkBoxUINCode
            // 
            this.checkBoxUINCode.AutoSize = true;
            this.checkBoxUINCode.Location = new System.Drawing.Point(16, 209);
            this.checkBoxUINCode.Name = "checkBoxUINCode";
            this.checkBoxUINCode.Size = new System.Drawing.Size(69, 16);
            this.checkBoxUINCode.TabIndex = 7;
            this.checkBoxUINCode.Text = "UINCode";
            this.checkBoxUINCode.UseVisualStyleBackColor = true;
            // 
            // lblAttestTiming
            // 
            this.lblAttestTiming.AutoSize = true;
            this.lblAttestTiming.Enabled = false;
            this.lblAttestTiming.Location = new System.Drawing.Point(32, 61);
            this.lblAttestTiming.Name = "lblAttestTiming";
            this.lblAttestTiming.Size = new System.Drawing.Size(88, 15);
            this.lblAttestTiming.TabIndex = 1;
            this.lblAttestTiming.Text = "lblAttestTiming";
            // 
            // lblErrCount
            // 
            this.lblErrCount.Enabled = false;
            this.lblErrCount.Location = new System.Drawing.Point(52, 157);
            this.lblErrCount.Name = "lblErrCount";
            this.lblErrCount.Size = new System.Drawing.Size(540, 49);
            this.lblErrCount.TabIndex = 6;
            this.lblErrCount.Text = "lblErrCount\r\nX\r\nX";
            // 
            // lblDevLockTiming
            // 
            this.lblDevLockTiming.Enabled = false;
            this.lblDevLockTiming.Location = new System.Drawing.Point(32, 126);
            this.lblDevLockTiming.Name = "lblDevLockTiming";
            this.lblDevLockTiming.Size = new System.Drawing.Size(425, 31);
            this.lblDevLockTiming.TabIndex = 4;
            this.lblDevLockTiming.Text = "lblDevLockTiming\r\nX";
            // 
            // rbtPowerOn
            // 
            this.rbtPowerOn.AutoSize = true;
            this.rbtPowerOn.Checked = true;
            this.rbtPowerOn.Enabled = false;
            this.rbtPowerOn.Location = new System.Drawing.Point(47, 82);
            this.rbtPowerOn.Name = "rbtPowerOn";
            this.rbtPowerOn.Size = new System.Drawing.Size(14, 13);
            this.rbtPowerOn.TabIndex = 2;
            this.rbtPowerOn.TabStop = true;
            this.rbtPowerOn.UseVisualStyleBackColor = true;
            this.rbtPowerOn.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtPowerOnAndWakeUp
            // 
            this.rbtPowerOnAndWakeUp.AutoSize = true;
            this.rbtPowerOnAndWakeUp.Enabled = false;
            this.rbtPowerOnAndWakeUp.Location = new System.Drawing.Point(47, 102);
            this.rbtPowerOnAndWakeUp.Name = "rbtPowerOnAndWakeUp";
            this.rbtPowerOnAndWakeUp.Size = new System.Drawing.Size(14, 13);
            this.rbtPowerOnAndWakeUp.TabIndex = 3;
            this.rbtPowerOnAndWakeUp.UseVisualStyleBackColor = true;
            this.rbtPowerOnAndWakeUp.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // grpPINCode
            // 
            this.grpPINCode.Controls.Add(this.btnPINChange);
            this.grpPINCode.Controls.Add(this.lblPINCode);
            this.grpPINCode.Location = new System.Drawing.Point(16, 8);
            this.grpPINCode.Name = "grpPINCode";
            this.grpPINCode.Size = new System.Drawing.Size(598, 105);
            this.grpPINCode.TabIndex = 0;
            this.grpPINCode.TabStop = false;
            this.grpPINCode.Text = "pin code";
            // 
            // btnPINChange
            // 
            this.btnPINChange.Location = new System.Drawing.Point(16, 71);
            this.btnPINChange.Name = "btnPINChange";
            this.btnPINChange.Size = new System.Drawing.Size(184, 23);
            this.btnPINChange.TabIndex = 1;
            this.btnPINChange.UseVisualStyleBackColor = true;
            this.btnPINChange.Click += new System.EventHandler(this.btnPINChange_Click);
            // 
            // lblPINCode
            // 
            this.lblPINCode.Location = new System.Drawing.Point(16, 24);
            this.lblPINCode.Name = "lblPINCode";
            this.lblPINCode.Size = new System.Drawing.Size(576, 44);
            this.lblPINCode.TabIndex = 0;
            this.lblPINCode.Text = "lblPINCode\r\nX\r\nX";
            // 
            // grpDataLossPrevention
            // 
            this.grpDataLossPrevention.Controls.Add(this.chkEnableReadOnlyMode);
            this.grpDataLossPrevention.Controls.Add(this.lblReadOnlyModeDescription);
            this.grpDataLossPrevention.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpDataLossPrevention.ExecudeControls")));
            this.grpDataLossPrevention.Location = new System.Drawing.Point(16, 408);
            this.grpDataLossPrevention.Name = "grpDataLossPrevention";
            this.grpDataLossPrevention.Size = new System.Drawing.Size(598, 101);
            this.grpDataLossPrevention.TabIndex = 2;
            this.grpDataLossPrevention.TabStop = false;
            this.grpDataLossPrevention.Text = "data loss prevention";
            // 
            // chkEnableReadOnlyMode
            // 
            this.chkEnableReadOnlyMode.AutoSize = true;
            this.chkEnableReadOnlyMode.Location = new System.Drawing.Point(16, 24);
            this.chkEnableReadOnlyMode.Name = "chkEnableReadOnlyMode";
            this.chkEnableReadOnlyMode.Size = new System.Drawing.Size(153, 19);
            this.chkEnableReadOnlyMode.TabIndex = 7;
            this.chkEnableReadOnlyMode.Text = "enable read-only mode";
            this.chkEnableReadOnlyMode.UseVisualStyleBackColor = true;
            // 
            // lblReadOnlyModeDescription
            // 
            this.lblReadOnlyModeDescription.Location = new System.Drawing.Point(32, 46);
            this.lblReadOnlyModeDescription.Name = "lblReadOnlyModeDescription";
            this.lblReadOnlyModeDescription.Size = new System.Drawing.Size(560, 46);
            this.lblReadOnlyModeDescription.TabIndex = 8;
            this.lblReadOnlyModeDescription.Text = "デバイスがPCにUSB接続された時、PCからデバイス内のデータを上書き・削除したり、デバイス内にデータを保存したりする事が出来なくなります。";
            // 
            // DeviceSecurityDetailUC
            // 
            this.Controls.Add(this.grpDataLossPrevention);
            this.Controls.Add(this.grpAuthentication);
            this.Controls.Add(this.grpPINCode);
            this.Name = "DeviceSecurityDetailUC";
            this.grpAuthentication.ResumeLayout(false);
            this.grpAuthentication.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updwnErrCount)).EndInit();
            this.grpPINCode.ResumeLayout(false);
            this.grpDataLossPrevention.ResumeLayout(false);
            this.grpDataLossPrevention.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

    }
}
