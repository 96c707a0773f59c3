/*
 * Lets the user choose what the upper and lower display areas show, each with a lock flag, and
 * moves those choices between the two combo boxes, an AdvancedDisplaySetting held by the parent
 * DeviceSettingUC's DeviceInfoManager, and the device itself. SetControls fills both lists and
 * must run before any load can select something, because the upper combo's change handler is what
 * rebuilds the lower list without the upper item. LoadOptions, LoadDataFromDevice and ResetData
 * push a setting into the combos through LoadDeviceInfoData and ChangeDisplayAreaData.
 * WriteBackOptions and the two update paths read the combos back. Areas are matched to items by
 * glossary display text in both directions, so every mapping relies on the five glossary strings
 * being distinct.
 */
using System;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    public partial class DeviceAdministrativeSettingsDisplayDetailUC : SettingDetailUC, ILoadableFromDevice
    {
        /// <summary>
        /// Setting object shared by LoadOptions, WriteBackOptions and ResetDataImpl and filled from
        /// DeviceInfoManager; while it is null, WriteDeviceInfoData and LoadDeviceInfoData leave
        /// everything as it is.
        /// </summary>
        private DeviceOperation.AdvancedDisplaySetting advancedDisplaySettingData = null;
        /// <summary>
        /// All five lower-area choices in display order, built by SetControls; SetLowerAreaItem
        /// copies them into the lower combo minus the item the upper combo shows, so it must be set
        /// before that method runs.
        /// </summary>
        private String[] lowerItemList;

        public DeviceAdministrativeSettingsDisplayDetailUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Selecting upper index 0 raises cboUpperArea_SelectedIndexChanged, whose SetLowerAreaItem
        /// call fills the lower combo with the four items other than the upper one; only after that
        /// can cboLowerArea.SelectedIndex = 0 succeed on a non-empty list, so the upper selection
        /// must come first. On a fresh control the result is upper = cash amount (1004) and lower =
        /// price plus change (1716).
        /// </summary>
        private void SetControls()
        {
            // 表示文字設定
            grpUpperArea.Text = Glossary.GetString(GlossaryID.GlossaryID_1879);
            lblUpperArea.Text = Glossary.GetString(GlossaryID.GlossaryID_1881);
            grpLowerArea.Text = Glossary.GetString(GlossaryID.GlossaryID_1880);
            lblLowerArea.Text = Glossary.GetString(GlossaryID.GlossaryID_1882);
            // 下段、上段表示位置コンボボックス内容設定
            System.Collections.Generic.List<string> itemList = new System.Collections.Generic.List<string>();
            // This order is the lower combo's order, so its first entry, price plus change, is
            // what the default SelectedIndex of 0 picks.
            itemList.Add(Glossary.GetString(GlossaryID.GlossaryID_1716)); // 料金+釣銭
            itemList.Add(Glossary.GetString(GlossaryID.GlossaryID_1031)); // 金種枚数
            itemList.Add(Glossary.GetString(GlossaryID.GlossaryID_1146)); // 売上集計
            itemList.Add(Glossary.GetString(GlossaryID.GlossaryID_1743)); // 釣銭
            itemList.Add(Glossary.GetString(GlossaryID.GlossaryID_1004)); // 現金投入金額
            lowerItemList = itemList.ToArray();

            // _blnDataLoading brackets the programmatic selections below, which raise both
            // SelectedIndexChanged handlers and so ApplySetting.
            _blnDataLoading = true;
            // 上段固定必須枠の表示位置
            cboUpperArea.Items.Clear();
            // The upper list has only three of the five items; price plus change and change can be
            // chosen only for the lower area, which ChangeDisplayAreaData relies on.
            cboUpperArea.Items.Add(Glossary.GetString(GlossaryID.GlossaryID_1004));     // 現金投入金額
            cboUpperArea.Items.Add(Glossary.GetString(GlossaryID.GlossaryID_1031));     // 金種枚数
            cboUpperArea.Items.Add(Glossary.GetString(GlossaryID.GlossaryID_1146));     // 売上集計
            cboUpperArea.SelectedIndex = 0;

            // 下段固定必須枠の表示位置
            cboLowerArea.SelectedIndex = 0;

            // The exact-type test excludes classes derived from DeviceSettingUC; with any other
            // parent, CheckControlView on both groups is left unchanged.
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC pUC = (DeviceSettingUC)parentSettingUC;
                grpUpperArea.CheckControlView = pUC.IsDeviceCustomizationTool;
                grpLowerArea.CheckControlView = pUC.IsDeviceCustomizationTool;
            }

            AddLockCheckedEvent(this.Controls);

            _blnDataLoading = false;

            return;
        }

        /// <summary>
        /// Returns false only when the base rejects the values. Otherwise, with a DeviceSettingUC
        /// parent, it copies the combos and lock states into advancedDisplaySettingData and stores
        /// it with the DS3400 setter when DeviceName equals glossary entry 2198, or the DS5000
        /// setter for every other name; with another parent it still returns true and stores
        /// nothing.
        /// </summary>
        public override bool WriteBackOptions()
        {
            if (!base.WriteBackOptions())
            {
                return false;
            }

            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC pUC = (DeviceSettingUC)parentSettingUC;
                WriteDeviceInfoData(ref advancedDisplaySettingData);
                if (this.DeviceName == Glossary.GetString(GlossaryID.GlossaryID_2198))  // DS3400の場合
                {
                    pUC.DeviceInfoManager.SetDS3400AdvancedDisplaySetting(advancedDisplaySettingData);
                }
                else
                {
                    pUC.DeviceInfoManager.SetDS5000AdvancedDisplaySetting(advancedDisplaySettingData);
                }
            }

            return true;
        }

        /// <summary>
        /// Each profile switch rebuilds the lists and resets both selections to their first item
        /// through SetControls.
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            SetControls();
        }

        /// <summary>
        /// Reads the stored setting for this device name, using the same name test as
        /// WriteBackOptions, and shows it through LoadDeviceInfoData while _blnDataLoading is set,
        /// so the selection changes it causes happen in loading mode.
        /// </summary>
        protected override void LoadOptions()
        {
            _blnDataLoading = true;

            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC pUC = (DeviceSettingUC)parentSettingUC;
                if (this.DeviceName == Glossary.GetString(GlossaryID.GlossaryID_2198))  // DS3400の場合
                {
                    pUC.DeviceInfoManager.GetDS3400AdvancedDisplaySetting(out advancedDisplaySettingData);
                }
                else
                {
                    pUC.DeviceInfoManager.GetDS5000AdvancedDisplaySetting(out advancedDisplaySettingData);
                }

                LoadDeviceInfoData(advancedDisplaySettingData);

                _blnDataLoading = false;

                return;
            }
        }

        public override void CallLoadOptions()
        {
            LoadOptions();
        }

        protected override Boolean CheckForLack()
        {
            return base.CheckForLack();
        }

        /// <summary>
        /// 設定値チェック
        /// </summary>
        /// <returns>設定可能:true</returns>
        protected override Boolean CheckValue()
        {
            // 上下段の設定が同じにならないようにする
            if (cboLowerArea.SelectedItem.ToString() == cboUpperArea.SelectedItem.ToString())
            {
                // Equal display text here means both areas map to the same value in
                // GetAreaDataFromViewString, which the device update paths would report as a
                // clash.
                return false;
            }
            return base.CheckValue();
        }

        /// <summary>
        /// Updates the given object's fields in place. A combo with no selection leaves that area's
        /// value as it was, while both lock values are always overwritten from the groups'
        /// ControlLocked.
        /// </summary>
        private void WriteDeviceInfoData(ref DeviceOperation.AdvancedDisplaySetting advancedDisplay)
        {
            if (advancedDisplay == null) { return; }
            // 上段の表示基本設定
            if (cboUpperArea.SelectedItem != null)
            {
                // Text matching none of the five glossary strings maps to Unknown, and that
                // Unknown is stored.
                advancedDisplay.upperAreaSetting = GetAreaDataFromViewString(cboUpperArea.SelectedItem.ToString());
            }
            // 上段表示設定のロック状態
            if (grpUpperArea.ControlLocked == true)
            {
                advancedDisplay.upperAreaLockSetting = DeviceOperation.LockSetting.Lock;
            }
            else
            {
                advancedDisplay.upperAreaLockSetting = DeviceOperation.LockSetting.UnLock;
            }

            // 下段の表示基本設定
            if (cboLowerArea.SelectedItem != null)
            {
                advancedDisplay.lowerAreaSetting = GetAreaDataFromViewString(cboLowerArea.SelectedItem.ToString());
            }
            // 下段表示設定のロック状態
            if (grpLowerArea.ControlLocked == true)
            {
                advancedDisplay.lowerAreaLockSetting = DeviceOperation.LockSetting.Lock;
            }
            else
            {
                advancedDisplay.lowerAreaLockSetting = DeviceOperation.LockSetting.UnLock;
            }
        }

        /// <summary>
        /// Inverse of WriteDeviceInfoData: the areas go through ChangeDisplayAreaData, which
        /// ignores a pair with equal upper and lower values, and any lock value other than Lock
        /// unlocks its group.
        /// </summary>
        private void LoadDeviceInfoData(DeviceOperation.AdvancedDisplaySetting advancedDisplay)
        {
            if (advancedDisplay == null) { return; }
            // Areas are selected before the lock states are applied, so ChangeDisplayAreaData's
            // grpLowerArea.ControlLocked test sees the lock state from before this load.
            ChangeDisplayAreaData(advancedDisplay.upperAreaSetting, advancedDisplay.lowerAreaSetting);
            // 上段固定必須枠の表示位置設定ロック状態
            if (advancedDisplay.upperAreaLockSetting == DeviceOperation.LockSetting.Lock)
            {
                grpUpperArea.ControlLocked = true;
            }
            else
            {
                grpUpperArea.ControlLocked = false;
            }
            //  下段固定必須枠の表示位置設定ロック状態
            if (advancedDisplay.lowerAreaLockSetting == DeviceOperation.LockSetting.Lock)
            {
                grpLowerArea.ControlLocked = true;
            }
            else
            {
                grpLowerArea.ControlLocked = false;
            }
        }

        private void cboUpperArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            // 下段表示位置が上段と被っている場合は、上段に設定された値を+1した位置が反映される。
            if (cboLowerArea.SelectedItem != null)
            {
                // Because the lower list never contains the current upper item, a clash can occur
                // only right after the upper selection changes; the upper choice is then moved
                // forward instead of dropping the lower one.
                if (cboLowerArea.SelectedItem.ToString() == cboUpperArea.SelectedItem.ToString())
                {
                    // Example: lower shows the DenominationOfNumber text and the user picks upper
                    // index 1 (the same text), so index becomes 2 and upper moves to
                    // SalesTotalization; picking index 2 while lower shows SalesTotalization gives
                    // 3, which equals Count and wraps to 0.
                    int index = cboUpperArea.SelectedIndex + 1;
                    // 次がなければ最初の要素へ
                    if (index == cboUpperArea.Items.Count)
                    {
                        index = 0;
                    }
                    // Assigning SelectedIndex re-enters this handler, which finds no clash and
                    // runs SetLowerAreaItem and ApplySetting; both run a second time when this
                    // outer call continues.
                    cboUpperArea.SelectedIndex = index;
                }
            }

            // Rebuilding the lower list after each upper change removes the new upper item from
            // it.
            SetLowerAreaItem();
            ApplySetting();
        }

        /// <summary>
        /// Lower changes need no list rebuild, since the upper list is fixed in SetControls.
        /// </summary>
        private void cboLowerArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplySetting();
        }

        /// <summary>
        /// Rebuilds the lower combo from lowerItemList, skipping the item equal to the upper text,
        /// then tries to reselect the lower text saved beforehand. Example: with upper = the 1031
        /// text and lower = the 1743 text, the list becomes 1716, 1146, 1743, 1004 in lowerItemList
        /// order and the 1743 text is selected again.
        /// </summary>
        private void SetLowerAreaItem()
        {
            String lowerRealTemp = "";
            String upperReatTemp = "";

            // 内部リスト「lowerItemList」に存在しない値である場合、下段表示位置の存在しない値が返ってくる。
            if (cboLowerArea.SelectedItem != null)
            {
                lowerRealTemp = cboLowerArea.SelectedItem.ToString();
            }
            if (cboUpperArea.SelectedItem != null)
            {
                upperReatTemp = cboUpperArea.SelectedItem.ToString();
            }
            // Clearing the items also drops the lower selection, which is why its text was saved
            // first.
            cboLowerArea.Items.Clear();
            for (int i = 0; i < lowerItemList.Length; i++)
            {
                if (upperReatTemp.CompareTo(lowerItemList[i]) != 0)
                {
                    cboLowerArea.Items.Add(lowerItemList[i]);
                }
            }
            if (lowerRealTemp != "")
            {
                if (cboLowerArea.SelectedItem != null)
                {
                    if (cboLowerArea.SelectedItem.ToString() == lowerRealTemp)
                    {
                        return;
                    }
                }
                // The handler is detached around the restore so that putting back the previous
                // lower item does not trigger another ApplySetting.
                this.cboLowerArea.SelectedIndexChanged -= new System.EventHandler(this.cboLowerArea_SelectedIndexChanged);
                cboLowerArea.SelectedItem = lowerRealTemp;
                this.cboLowerArea.SelectedIndexChanged += new System.EventHandler(this.cboLowerArea_SelectedIndexChanged);
            }
        }

        /// <summary>
        /// Selects the given areas in the combos; an equal pair is rejected before anything
        /// changes. The lower combo is first set to PriceAndChange, which is never in the upper
        /// list, so selecting the new upper item cannot clash with the lower selection and set off
        /// the forward move in cboUpperArea_SelectedIndexChanged. Example: upper
        /// DenominationOfNumber, lower Change: lower goes to price plus change, upper to index 1,
        /// the lower list is rebuilt without the denomination item, and lower then moves to change.
        /// </summary>
        private void ChangeDisplayAreaData(DeviceOperation.DisplayAreaSetting upperArea, DeviceOperation.DisplayAreaSetting lowerArea)
        {
            if (upperArea == lowerArea)
            {
                // 上段と下段が同じ値はおかしい
                return;
            }
            // Outside a DeviceSettingUC parent this stays false, so only the lower group's lock
            // decides the rebuild below.
            bool blnIsDeviceCustomizationTool = false;
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC pUC = (DeviceSettingUC)parentSettingUC;
                blnIsDeviceCustomizationTool = pUC.IsDeviceCustomizationTool;
            }
            String tempstr = GetViewStringFromAreaData(DeviceOperation.DisplayAreaSetting.PriceAndChange);
            // An area with no display text, such as Unknown, gives an empty string and skips the
            // search, leaving that combo's selection unchanged.
            int itemIndex = -1;
            if (tempstr.Length > 0)
            {
                // FindStringExact ignores case and returns -1 when no item matches.
                itemIndex = cboLowerArea.FindStringExact(tempstr);
            }
            if (itemIndex >= 0)
            {
                cboLowerArea.SelectedIndex = itemIndex;
            }
            {
                tempstr = GetViewStringFromAreaData(upperArea);
                itemIndex = -1;
                if (tempstr.Length > 0)
                {
                    // An upper area of PriceAndChange or Change is not in the upper list, so the
                    // upper selection stays as it was.
                    itemIndex = cboUpperArea.FindStringExact(tempstr);
                }
                if (itemIndex >= 0)
                {
                    cboUpperArea.SelectedIndex = itemIndex;
                }
                // Selecting a different upper item already rebuilds the lower list through the
                // handler; this call also covers an unchanged upper index, and it is skipped when
                // the lower group is locked outside the customization tool.
                if (blnIsDeviceCustomizationTool == true || grpLowerArea.ControlLocked == false)
                {
                    SetLowerAreaItem();
                }
            }
            tempstr = GetViewStringFromAreaData(lowerArea);
            itemIndex = -1;
            if (tempstr.Length > 0)
            {
                itemIndex = cboLowerArea.FindStringExact(tempstr);
            }
            // When the lower text is missing from the rebuilt list, the lower combo stays on
            // PriceAndChange. Example: upper Change is not found, so upper stays on cash amount; a
            // lower CashAmount is then absent from the lower list.
            if (itemIndex >= 0)
            {
                cboLowerArea.SelectedIndex = itemIndex;
            }
        }

        /// <summary>
        /// Maps each of the five known areas to the glossary text used in the combos; every other
        /// value, Unknown included, gives an empty string.
        /// </summary>
        private String GetViewStringFromAreaData(DeviceOperation.DisplayAreaSetting areaData)
        {
            String ret = "";

            if (areaData == DeviceOperation.DisplayAreaSetting.CashAmount)
            {
                ret = Glossary.GetString(GlossaryID.GlossaryID_1004);      // 現金投入金額
            }
            else
            if (areaData == DeviceOperation.DisplayAreaSetting.DenominationOfNumber)
            {
                ret = Glossary.GetString(GlossaryID.GlossaryID_1031);      // 金種枚数
            }
            else
            if (areaData == DeviceOperation.DisplayAreaSetting.PriceAndChange)
            {
                ret = Glossary.GetString(GlossaryID.GlossaryID_1716);      // 料金+釣銭
            }
            else
            if (areaData == DeviceOperation.DisplayAreaSetting.Change)
            {
                ret = Glossary.GetString(GlossaryID.GlossaryID_1743);      // 釣銭
            }
            else
            if (areaData == DeviceOperation.DisplayAreaSetting.SalesTotalization)
            {
                ret = Glossary.GetString(GlossaryID.GlossaryID_1146);      // 売上集計
            }
            return ret;
        }

        /// <summary>
        /// Inverse of GetViewStringFromAreaData; text equal to none of the five glossary strings
        /// yields Unknown.
        /// </summary>
        private DeviceOperation.DisplayAreaSetting GetAreaDataFromViewString(String areaViewString)
        {
            DeviceOperation.DisplayAreaSetting ret = DeviceOperation.DisplayAreaSetting.Unknown;

            if (areaViewString.CompareTo(Glossary.GetString(GlossaryID.GlossaryID_1004)) == 0)
            {
                ret = DeviceOperation.DisplayAreaSetting.CashAmount;
            }
            else
            if (areaViewString.CompareTo(Glossary.GetString(GlossaryID.GlossaryID_1031)) == 0)
            {
                ret = DeviceOperation.DisplayAreaSetting.DenominationOfNumber;
            }
            else
            if (areaViewString.CompareTo(Glossary.GetString(GlossaryID.GlossaryID_1716)) == 0)
            {
                ret = DeviceOperation.DisplayAreaSetting.PriceAndChange;
            }
            else
            if (areaViewString.CompareTo(Glossary.GetString(GlossaryID.GlossaryID_1743)) == 0)
            {
                ret = DeviceOperation.DisplayAreaSetting.Change;
            }
            else
            if (areaViewString.CompareTo(Glossary.GetString(GlossaryID.GlossaryID_1146)) == 0)
            {
                ret = DeviceOperation.DisplayAreaSetting.SalesTotalization;
            }
            return ret;
        }

        #region デバイスから情報を取得するメソッド群

        /// <summary>
        /// 装置情報を取得するメソッド
        /// </summary>
        private DeviceOperation.AdvancedDisplaySetting GetDeviceInformation(DeviceOperation.Device targetDevice)
        {
            // The storage critical section is held for the whole read and released by the using
            // block on every return path; when it cannot be taken, null is returned just as for
            // any missing link in the storageDev chain.
            using (DeviceOperation.AutoCriticalSection autoCS =
                new DeviceOperation.AutoCriticalSection(targetDevice, DeviceOperation.DeviceObjectKind.Storage))
            {
                if (!autoCS.IsEnable())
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

                Log.Output(Log.LogType.Info, "DeviceAdministrativeSettingsDisplayDetailUC", "GetDeviceInformation", "Administrative Settings - AdvancedDisplay情報をデバイスから取得する");
                DeviceOperation.AdvancedDisplaySetting setting = null;
                // A failed read is logged, but whatever the out parameter holds is still returned,
                // so callers treat only a null result as failure.
                ResultCode retCode = targetDevice.storageDev.odiDev.systemInfo.system3Info.GetAdvancedDisplaySetting(out setting);

                if (ResultCode.Ok != retCode)
                {
                    Log.Output(Log.LogType.Error, "DeviceAdministrativeSettingsDisplayDetailUC", "GetDeviceInformation", "Administrative Settings - AdvancedDisplay情報の取得に失敗");
                }
                return setting;
            }
        }
        #endregion

        #region ILoadableFromDevice メンバ
        /// <summary>
        /// デバイスから情報を取得するメソッド
        /// </summary>
        public void LoadDataFromDevice(DeviceOperation.Device targetDevice)
        {
            // Nothing happens for a null device or for a parent that is not exactly
            // DeviceSettingUC.
            if (targetDevice == null)
            {
                return;
            }

            // ユーザ権限に応じて、コントロール表示内容が変わるため、
            // ユーザ権限更新と整合性を取るために権限ごとの出し分け処理を他のメソッドに集約している
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC pUC = (DeviceSettingUC)parentSettingUC;
                if (pUC.IsDeviceCustomizationTool == true)
                {
                    /// 機能カスタマイズツールの場合
                    this.LoadDataFromDeviceImpl(targetDevice);
                }
                else
                {
                    /// 上記以外
                    this.SkipOnOptionEdit = true;
                    this.LoadDataFromDeviceImpl(targetDevice);
                    this.SkipOnOptionEdit = false;
                }
            }
        }
        /// <summary>
        /// デバイスに情報を設定するメソッド
        /// </summary>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(DeviceOperation.Device targetDevice, UpdateOption option)
        {
            if (targetDevice == null)
            {
                return null;
            }

            // Stays null for a parent of another type; otherwise it holds the chosen path's
            // result, which is itself null on a read or write failure, or one entry per area with
            // upper first.
            DeviceSettingResult.DeviceUpdateResult[] results = null;

            // ユーザ権限に応じて、コントロール表示内容が変わるため、
            // ユーザ権限更新と整合性を取るために権限ごとの出し分け処理を他のメソッドに集約している
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC pUC = (DeviceSettingUC)parentSettingUC;
                if (pUC.IsDeviceCustomizationTool == true)
                {
                    /// 機能カスタマイズツールの場合
                    results = this.UpdateDataToDeviceForDCP(targetDevice, option);
                }
                else
                {
                    /// 上記以外
                    results = this.UpdateDataToDeviceForDM(targetDevice, option);
                }
            }
            return results;
        }
        /// <summary>
        /// リセット時にデバイスに情報を設定するメソッド
        /// ※画面表示を無効化し強制的に現在のユーザ権限で情報を取得するので注意
        /// （権限変更によって、情報を取得できる内容が変化する設定対象UCでは、以下をオーバーライドすること）
        /// </summary>
        public DeviceSettingResult.DeviceUpdateResult[] ResetData(DeviceOperation.Device targetDevice, UpdateOption option)
        {
            // Without a DeviceSettingUC parent nothing is reset and null is returned; a null
            // device is caught only inside UpdateDataToDevice, after the defaults are already in
            // the UI.
            DeviceSettingResult.DeviceUpdateResult[] results = null;

            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC pUC = (DeviceSettingUC)parentSettingUC;
                results = this.ResetDataImpl(targetDevice, option);
            }

            return results;
        }

        // **********************************************************************

        // LoadDataFromDeviceの共通処理
        private void LoadDataFromDeviceImpl(DeviceOperation.Device targetDevice)
        {
            // Device values go into the combos first, and WriteBackOptions then copies them from
            // the combos into advancedDisplaySettingData and DeviceInfoManager, so the stored
            // profile matches the device; a failed read leaves both untouched.
            DeviceOperation.AdvancedDisplaySetting data = this.GetDeviceInformation(targetDevice);
            if (null == data) { return; }               // 取得失敗

            LoadDeviceInfoData(data);
            this.WriteBackOptions();
        }

        // UpdateDataToDeviceのドラッグアンドドロップ対象向け
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDM(DeviceOperation.Device targetDevice, UpdateOption option)
        {
            // The setting just read from the device is the base that gets written: an area is
            // replaced only when its result is Success, so a failed area keeps the device's own
            // value.
            DeviceOperation.AdvancedDisplaySetting data = this.GetDeviceInformation(targetDevice); // 画面上のデータ反映先
            if (null == data) { return null; }                // 取得失敗

            System.Collections.Generic.List<DeviceSettingResult.DeviceUpdateResult> results
                = new System.Collections.Generic.List<DeviceSettingResult.DeviceUpdateResult>();

            DeviceSettingResult.DeviceUpdateResult updResult;
            DeviceOperation.DisplayAreaSetting upperArea = DeviceOperation.DisplayAreaSetting.Unknown;
            DeviceOperation.DisplayAreaSetting lowerArea = DeviceOperation.DisplayAreaSetting.Unknown;
            if (cboUpperArea.SelectedItem != null)
            {
                upperArea = GetAreaDataFromViewString(cboUpperArea.SelectedItem.ToString());
            }
            if (cboLowerArea.SelectedItem != null)
            {
                lowerArea = GetAreaDataFromViewString(cboLowerArea.SelectedItem.ToString());
            }

            // Per area, the checks run in this order: device lock gives LockFail, an Unknown
            // device value or an Unknown UI value gives UnSupportFail, a UI value equal to the
            // other area's locked value gives AnotherAreaLockFail, and anything else gives
            // Success.
            if (data.upperAreaLockSetting != DeviceOperation.LockSetting.Lock)
            {
                if (data.upperAreaSetting != DeviceOperation.DisplayAreaSetting.Unknown)
                {
                    if (upperArea != DeviceOperation.DisplayAreaSetting.Unknown)
                    {
                        if (data.lowerAreaLockSetting == DeviceOperation.LockSetting.Lock &&
                            upperArea == data.lowerAreaSetting)
                        {
                            updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1879),
                            DeviceSettingResult.DeviceUpdateResult.UpdateResult.AnotherAreaLockFail);
                        }
                        else
                        {
                            data.upperAreaSetting = upperArea;
                            updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1879),
                                DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                        }
                    }
                    else
                    {
                        updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1879),
                            DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                    }
                }
                else
                {
                    updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1879),
                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1879),
                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            results.Add(updResult);

            // Example: device upper CashAmount locked and lower Change unlocked, UI upper
            // DenominationOfNumber and lower CashAmount. Upper gives LockFail; lower clashes with
            // the locked upper value and gives AnotherAreaLockFail, so data still holds CashAmount
            // and Change when written.
            if (data.lowerAreaLockSetting != DeviceOperation.LockSetting.Lock)
            {
                if (data.lowerAreaSetting != DeviceOperation.DisplayAreaSetting.Unknown)
                {
                    if (lowerArea != DeviceOperation.DisplayAreaSetting.Unknown)
                    {
                        // This reads data.upperAreaSetting after the upper step, but the test only
                        // counts when upper is locked, and in that case the upper step left the
                        // value unchanged.
                        if (data.upperAreaLockSetting == DeviceOperation.LockSetting.Lock &&
                            lowerArea == data.upperAreaSetting)
                        {
                            updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1880),
                                DeviceSettingResult.DeviceUpdateResult.UpdateResult.AnotherAreaLockFail);
                        }
                        else
                        {
                            data.lowerAreaSetting = lowerArea;
                            updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1880),
                                DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                        }
                    }
                    else
                    {
                        updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1880),
                            DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                    }
                }
                else
                {
                    updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1880),
                        DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1880),
                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            results.Add(updResult);
            
            // The write to the device is attempted even when both areas failed. A failed write,
            // including NotIdle when the storage lock is busy, is logged and null is returned in
            // place of the results.
            Log.Output(Log.LogType.Info, "DeviceAdministrativeSettingsDisplayDetailUC", "UpdateDataToDeviceForDM", "Administrative Settings - AdvancedDisplay情報をデバイスへ設定する");
            ResultCode retCode = ResultCode.Ok;
            using (DeviceOperation.AutoCriticalSection autoCS =
                new DeviceOperation.AutoCriticalSection(targetDevice, DeviceOperation.DeviceObjectKind.Storage))
            {
                if (!autoCS.IsEnable())
                {
                    retCode = ResultCode.NotIdle;
                }
                else
                {
                    retCode = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetAdvancedDisplaySetting(data, option);
                }
            }

            if (ResultCode.Ok != retCode)
            {
                Log.Output(Log.LogType.Error, "DeviceAdministrativeSettingsDisplayDetailUC", "UpdateDataToDeviceForDM",
                                                           "Administrative Settings - AdvancedDisplay情報の設定に失敗");
                return null;
            }
            return results.ToArray();
        }
        // UpdateDataToDeviceの機能カスタマイズツール向け
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDCP(DeviceOperation.Device targetDevice, UpdateOption option)
        {
            // Unlike the DM path, there is no LockFail here: the device's lock states are only
            // used to detect a clash with the other area. The results are reported but do not
            // change data; WriteDeviceInfoData later copies the selected combo values and both UI
            // lock states into it.
            DeviceOperation.AdvancedDisplaySetting data = this.GetDeviceInformation(targetDevice); // 画面上のデータ反映先
            if (null == data) { return null; }                // 取得失敗

            System.Collections.Generic.List<DeviceSettingResult.DeviceUpdateResult> results
                = new System.Collections.Generic.List<DeviceSettingResult.DeviceUpdateResult>();

            DeviceSettingResult.DeviceUpdateResult updResult;

            DeviceOperation.DisplayAreaSetting upperArea = DeviceOperation.DisplayAreaSetting.Unknown;
            DeviceOperation.DisplayAreaSetting lowerArea = DeviceOperation.DisplayAreaSetting.Unknown;
            if (cboUpperArea.SelectedItem != null)
            {
                upperArea = GetAreaDataFromViewString(cboUpperArea.SelectedItem.ToString());
            }
            if (cboLowerArea.SelectedItem != null)
            {
                lowerArea = GetAreaDataFromViewString(cboLowerArea.SelectedItem.ToString());
            }

            if (data.upperAreaSetting != DeviceOperation.DisplayAreaSetting.Unknown)
            {
                if (upperArea != DeviceOperation.DisplayAreaSetting.Unknown)
                {
                    if (data.lowerAreaLockSetting == DeviceOperation.LockSetting.Lock &&
                        upperArea == data.lowerAreaSetting)
                    {
                        updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1879),
                            DeviceSettingResult.DeviceUpdateResult.UpdateResult.AnotherAreaLockFail);
                    }
                    else
                    {
                        updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1879),
                            DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                    }
                }
                else
                {
                    updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1879),
                        DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1879),
                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            results.Add(updResult);

            if (data.lowerAreaSetting != DeviceOperation.DisplayAreaSetting.Unknown)
            {
                if (lowerArea != DeviceOperation.DisplayAreaSetting.Unknown)
                {
                    if (data.upperAreaLockSetting == DeviceOperation.LockSetting.Lock &&
                        lowerArea == data.upperAreaSetting)
                    {
                        updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1880),
                            DeviceSettingResult.DeviceUpdateResult.UpdateResult.AnotherAreaLockFail);
                    }
                    else
                    {
                        updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1880),
                            DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                    }
                }
                else
                {
                    updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1880),
                        DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                updResult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(GlossaryID.GlossaryID_1880),
                    DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            // Each selected combo value goes into data whatever its result above, while a combo
            // with no selection keeps the device's value.
            results.Add(updResult);

            // 更新対象情報をDeviceOperation.Deviceクラスのメモリから取得して、取得オブジェクトにユーザが編集した値を設定する
            WriteDeviceInfoData(ref data);
            Log.Output(Log.LogType.Info, "DeviceAdministrativeSettingsDisplayDetailUC", "UpdateDataToDeviceForDCP",
                                                       "Administrative Settings - AdvancedDisplay情報をデバイスへ設定する");
            ResultCode retCode = ResultCode.Ok;
            using (DeviceOperation.AutoCriticalSection autoCS =
                new DeviceOperation.AutoCriticalSection(targetDevice, DeviceOperation.DeviceObjectKind.Storage))
            {
                // Same write and failure handling as UpdateDataToDeviceForDM: a busy storage lock
                // becomes NotIdle, and any failure returns null instead of the results.
                if (!autoCS.IsEnable())
                {
                    retCode = ResultCode.NotIdle;
                }
                else
                {
                    retCode = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetAdvancedDisplaySetting(data, option);
                }
            }

            if (ResultCode.Ok != retCode)
            {
                Log.Output(Log.LogType.Error, "DeviceAdministrativeSettingsDisplayDetailUC", "UpdateDataToDeviceForDCP",
                                               "Administrative Settings - AdvancedDisplay情報の設定に失敗");
                return null;
            }
            return results.ToArray();
        }

        // ResetDataの共通処理
        private DeviceSettingResult.DeviceUpdateResult[] ResetDataImpl(DeviceOperation.Device targetDevice, UpdateOption option)
        {
            // 初期化情報を取得する
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                // Without a DeviceSettingUC parent, advancedDisplaySettingData keeps its previous
                // contents and those are what get reapplied.
                DeviceSettingUC pUC = (DeviceSettingUC)parentSettingUC;
                // The order matters: the defaults must be in the combos before UpdateDataToDevice,
                // because both update paths take the new values from the combos, and
                // WriteBackOptions then stores what the combos hold into the profile.
                pUC.DeviceInfoManager.GetInitAdvancedDisplaySetting(this.DeviceName, ref advancedDisplaySettingData, pUC.IsDeviceCustomizationTool);
            }
            //初期値をUIに反映
            this.LoadDeviceInfoData(advancedDisplaySettingData);

            //装置に反映
            DeviceSettingResult.DeviceUpdateResult[] results
                = this.UpdateDataToDevice(targetDevice, option);

            //初期値をプロファイルに書き込む
            this.WriteBackOptions();

            // This is whatever UpdateDataToDevice returned, so it is null on any read or write
            // failure.
            return results;
        }
        #endregion
    }
}
