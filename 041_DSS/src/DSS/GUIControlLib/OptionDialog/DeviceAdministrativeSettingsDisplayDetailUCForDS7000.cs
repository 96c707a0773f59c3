/*
 * Edits the upper, middle and lower slots of the advanced display settings, each a drop-down of
 * display contents inside a lock group, and moves that data between the controls, a cached
 * AdvancedDisplaySetting kept through the parent's DeviceInfoManager, and a connected device.
 * LoadOptions, LoadDataFromDevice and ResetData fill the combos and locks through
 * LoadDeviceInfoData. WriteBackOptions, UpdateDataToDevice and ResetData read them back, either
 * through WriteDeviceInfoData or through the per-area update rules. The contentsList field feeds
 * every combo: it is rebuilt according to whether the dictation setting's DSS mode is classic, and
 * each drop-down narrows it so that a non-blank content shown in another area cannot be picked
 * again. Manager and device work is gated on the parent being exactly a DeviceSettingUC, and the
 * device name picks which manager getter or setter runs.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// DS7000の「詳細設定」の機器管理者設定の詳細設定内、Advanced Display向けコントロール
	/// </summary>
    public partial class DeviceAdministrativeSettingsDisplayDetailUCForDS7000 : SettingDetailUC, ILoadableFromDevice
    {
        /// <summary>
        /// Cached setting data shared by LoadOptions, WriteBackOptions and ResetDataImpl. It is
        /// filled by a manager getter or by GetInitAdvancedDisplaySetting and stays null until one
        /// of them runs; while it is null, WriteDeviceInfoData and LoadDeviceInfoData return
        /// without doing anything.
        /// </summary>
        private AdvancedDisplaySetting advancedDisplaySettingData = null;

        /// <summary>
        /// Display strings offered in the combos, with string.Empty always at index 0 as the blank
        /// entry. InitContentsList builds the full 13-entry list, and ReCreateContentsList may swap
        /// in the 6-entry classic list. GetSelectableContents reads whichever list is current on
        /// every drop-down.
        /// </summary>
        private string[] contentsList;

        /// <summary>
        /// Item that was selected when a drop-down opened. cboArea_DropDownClosed compares the item
        /// selected on close against it by reference to decide whether ApplySetting is called.
        /// </summary>
        private object selectedCboItem;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceAdministrativeSettingsDisplayDetailUCForDS7000()
        {
            // Only builds the designer controls. Labels, combo items, default selections and lock
            // views are set later by SetControls through SetEachProfileSettings.
            InitializeComponent();
        }

        /// <summary>
        /// コントロールの初期設定
        /// </summary>
        private void SetControls()
        {
            // 上段
            this.lgrpUpperArea.Text = Glossary.GetString(1879);		// Upper Area

            // 中段
            this.lgrpMiddleArea.Text = Glossary.GetString(2313);	// Middle Area

            // 下段
            this.lgrpLowerArea.Text = Glossary.GetString(1880);		// Lower Area

            //インフォメーションエリア
            this.lblInformationArea.Text = Glossary.GetString(2312);

            // コンテンツリスト生成
            InitContentsList();

            // コンボボックスにアイテム追加
            _blnDataLoading = true;
            // Each combo gets the full list, so before any drop-down every content can be picked
            // in every area; narrowing happens only in cboArea_DropDown.
            cboUpperArea.Items.AddRange(contentsList);
            cboMiddleArea.Items.AddRange(contentsList);
            cboLowerArea.Items.AddRange(contentsList);

            // 初期値を要素の一番目を選択状態とする
            cboUpperArea.SelectedIndex = 0;
            // Index 0 is string.Empty, so every area starts blank. Three blanks pass
            // CheckAreaValue, because equal values are rejected only when they do not map to
            // AREA_BLANK.
            cboMiddleArea.SelectedIndex = 0;
            cboLowerArea.SelectedIndex = 0;

            // Lock状態の設定
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                // The cast is reached only when the runtime type is exactly DeviceSettingUC,
                // because the check compares GetType with typeof rather than testing with is, so
                // subclasses do not pass.
                DeviceSettingUC settingUC = (DeviceSettingUC)parentSettingUC;
                // All three lock groups get the same CheckControlView value, taken from the
                // parent's IsDeviceCustomizationTool flag. With any other parent the designer
                // value is left as it is.
                lgrpUpperArea.CheckControlView = settingUC.IsDeviceCustomizationTool;
                lgrpMiddleArea.CheckControlView = settingUC.IsDeviceCustomizationTool;
                lgrpLowerArea.CheckControlView = settingUC.IsDeviceCustomizationTool;
            }

            // 全コントロールにLockチェックイベントを追加
            AddLockCheckedEvent(this.Controls);

            // The flag is cleared only after the items, selections and lock events are in place,
            // so the loading flag covers every change made above.
            _blnDataLoading = false;
        }

        /// <summary>
        /// エリアタイプリスト生成
        /// </summary>
        private void InitContentsList()
        {
            // Order matters here. Index 0 is the blank entry used as the default and as the
            // fallback. The first six entries match the classic list in ReCreateContentsList,
            // which is why ChangeApplyDSSModeIndex treats indices above 5 as out of range in
            // classic mode.
            contentsList = new string[]
            {
                string.Empty,
                Glossary.GetString(1004),  // Nickname
                Glossary.GetString(1151),  // Patient Name
                Glossary.GetString(1093),  // Meal Time
                Glossary.GetString(1096),  // Min1
                Glossary.GetString(1097),  // Min2
                Glossary.GetString(1098),  // Min3
                Glossary.GetString(1099),  // Min4
                Glossary.GetString(1100),  // Min5
                Glossary.GetString(1101),  // Min6
                Glossary.GetString(1102),  // Min7
                Glossary.GetString(1103),  // Min8
                Glossary.GetString(1095)  // Dragon
            };
        }

        /// <summary>
        /// レジストリ、表示変数へ保存します。
        /// </summary>
        /// <returns></returns>
        public override bool WriteBackOptions()
        {
            // The base write runs first; if it reports failure, nothing is copied into the cached
            // settings or handed to the manager.
            if (!base.WriteBackOptions())
            {
                return false;
            }

            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC settingUC = (DeviceSettingUC)parentSettingUC;
                // Copies the combo selections and lock states into the cached object before it is
                // stored. If neither LoadOptions nor ResetDataImpl has filled the cache, it is
                // still null and WriteDeviceInfoData leaves it that way.
                WriteDeviceInfoData(ref advancedDisplaySettingData);
                // 機種毎に書き込み
                if (DeviceName == Glossary.GetString(2261))
                {
                    // Which setter runs depends on the device name matching one of two glossary
                    // strings. A name matching neither leaves the manager untouched.
                    settingUC.DeviceInfoManager.SetDS7000AdvancedDisplaySetting(advancedDisplaySettingData);
                }
                else if (DeviceName == Glossary.GetString(2262))
                {
                    // The second device name stores the same cached object through the
                    // DS3500-named setter, so both models share one set of display controls.
                    settingUC.DeviceInfoManager.SetDS3500AdvancedDisplaySetting(advancedDisplaySettingData);
                }
            }
            // True is returned whenever the base write succeeded, whether or not a manager setter
            // was reached.
            return true;
        }

        /// <summary>
        /// ユーザプロファイル毎の設定内容をコントロールに設定する
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            // All per-profile work is done by SetControls: labels, contents list, default
            // selections, lock views and lock events.
            SetControls();	// 各コントロールの初期設定
        }

        /// <summary>
        /// レジストリから取得したデータを、このコントロールの表示変数に読み出す
        /// </summary>
        protected override void LoadOptions()
        {
            // The flag is raised before the manager read so that selection changes made by
            // LoadDeviceInfoData happen under it.
            _blnDataLoading = true;
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC settingUC = (DeviceSettingUC)parentSettingUC;
                // 機種毎に読み込み
                if (DeviceName == Glossary.GetString(2261))
                {
                    // The getter fills the cache through an out parameter. When the device name
                    // matches neither string, the cache keeps its previous value and that value is
                    // shown again.
                    settingUC.DeviceInfoManager.GetDS7000AdvancedDisplaySetting(out advancedDisplaySettingData);
                }
                else if (DeviceName == Glossary.GetString(2262))
                {
                    settingUC.DeviceInfoManager.GetDS3500AdvancedDisplaySetting(out advancedDisplaySettingData);
                }
                // Selections are applied before the list is rebuilt. As a result, the index clamp
                // in ChangeApplyDSSModeIndex, not the new list, decides what a classic-mode area
                // can show on load.
                LoadDeviceInfoData(advancedDisplaySettingData);

                // DSSモードがクラシックで連携させていた場合は表示出来ないため
                // クラシックの場合とそれ以外でデータをリクリエイトする
                ReCreateContentsList(CheckSubsidiarityDSSMode());

                _blnDataLoading = false;
            }
        }

        /// <summary>
        /// レジストリからデータを再取得　再設定する
        /// </summary>
        public override void CallLoadOptions()
        {
            // Public entry that re-reads the cached manager data into the controls.
            LoadOptions();
        }

        /// <summary>
        /// 値設定チェック
        /// </summary>
        /// <returns>設定値が正しい場合、true</returns>
        protected override bool CheckForLack()
        {
            // No extra lack check is added here; the duplicate rule lives in CheckValue.
            return base.CheckForLack();
        }

        /// <summary>
        /// 値設定チェック
        /// </summary>
        /// <returns>設定値が正しい場合、true</returns>
        protected override bool CheckValue()
        {
            // 同じ値が３つは設定しないように
            if (CheckAreaValue(cboUpperArea.SelectedItem.ToString(), cboMiddleArea.SelectedItem.ToString(), cboLowerArea.SelectedItem.ToString()) == false)
            {
                // A duplicate non-blank area stops validation here, before the base checks run.
                // All three combos need a selection at this point, since SelectedItem.ToString()
                // is called on each.
                return false;
            }

            return base.CheckValue();
        }

        /// <summary>
        /// 同じ値であるかチェック
        /// </summary>
        /// <returns>設定値が正しい場合、true</returns>
        private bool CheckAreaValue(string upper, string middle, string lower)
        {
            // 上段と中段が同じ値＆Blank以外であるかのチェック
            if (upper == middle && GetAreaDataFromViewString(upper) != DisplayAreaSetting.AREA_BLANK)
            {
                // Example: upper and middle both show the Min1 string. It maps to AREA_MIN_1, not
                // AREA_BLANK, so the pair is rejected. Two empty strings map to AREA_BLANK and
                // pass.
                return false;
            }
            // 中段と下段が同じ値＆Blank以外であるかのチェック
            if (middle == lower && GetAreaDataFromViewString(middle) != DisplayAreaSetting.AREA_BLANK)
            {
                return false;
            }
            // 下段と上段が同じ値＆Blank以外であるかのチェック
            if (lower == upper && GetAreaDataFromViewString(lower) != DisplayAreaSetting.AREA_BLANK)
            {
                // The third pairwise test closes the cycle, so any two equal non-blank areas fail,
                // whichever pair they are.
                return false;
            }
            // Reached only when every equal pair is blank. For example, upper and lower are both
            // empty while middle is set to Nickname.
            return true;
        }

        /// <summary>
        /// コントロールの値を設定データへ反映
        /// </summary>
        /// <param name="advancedDisplay">設定データ</param>
        private void WriteDeviceInfoData(ref AdvancedDisplaySetting advancedDisplay)
        {
            // Null means no manager or default data has been loaded yet; nothing is written and
            // the reference stays null.
            if (advancedDisplay == null)
            {
                return;
            }
            // コンボ
            if (cboUpperArea.SelectedItem != null)
            {
                // A combo with no selection keeps the area value already in the object. Text with
                // no match becomes AREA_INVALID_DATA.
                advancedDisplay.upperAreaSetting = GetAreaDataFromViewString(cboUpperArea.SelectedItem.ToString());
            }
            // Lock
            if (lgrpUpperArea.ControlLocked)
            {
                // The lock state is always written, whether or not the combo has a selection,
                // straight from the group's ControlLocked flag.
                advancedDisplay.upperAreaLockSetting = LockSetting.LOCKED;
            }
            else
            {
                advancedDisplay.upperAreaLockSetting = LockSetting.UNLOCKED;
            }

            // コンボ
            if (cboMiddleArea.SelectedItem != null)
            {
                // Same rule as the upper area: the value is overwritten only when the middle combo
                // has a selection.
                advancedDisplay.middleAreaSetting = GetAreaDataFromViewString(cboMiddleArea.SelectedItem.ToString());
            }
            // Lock
            if (lgrpMiddleArea.ControlLocked)
            {
                advancedDisplay.middleAreaLockSetting = LockSetting.LOCKED;
            }
            else
            {
                advancedDisplay.middleAreaLockSetting = LockSetting.UNLOCKED;
            }

            // コンボ
            if (cboLowerArea.SelectedItem != null)
            {
                // Same rule for the lower area; an unselected combo leaves the lower value read
                // earlier in place.
                advancedDisplay.lowerAreaSetting = GetAreaDataFromViewString(cboLowerArea.SelectedItem.ToString());
            }

            // Lock
            if (lgrpLowerArea.ControlLocked)
            {
                advancedDisplay.lowerAreaLockSetting = LockSetting.LOCKED;
            }
            else
            {
                advancedDisplay.lowerAreaLockSetting = LockSetting.UNLOCKED;
            }
        }

        /// <summary>
        /// デバイスからの返り値をコントロールへ設定
        /// </summary>
        /// <param name="advancedDisplay">設定データ</param>
        private void LoadDeviceInfoData(AdvancedDisplaySetting advancedDisplay)
        {
            // Nothing on screen changes when the data is null, for example when the device read
            // returned nothing.
            if (advancedDisplay == null)
            {
                return;
            }

            //各エリアとも異なる値との設定がが行われているかをチェック
            ChangeDisplayAreaData(advancedDisplay.upperAreaSetting, advancedDisplay.middleAreaSetting, advancedDisplay.lowerAreaSetting);
            // Lock
            if (advancedDisplay.upperAreaLockSetting == LockSetting.LOCKED)
            {
                // Locks are applied even when ChangeDisplayAreaData rejected the area values as
                // duplicates. In that case the lock states come from this data while the
                // selections stay as they were.
                lgrpUpperArea.ControlLocked = true;
            }
            else
            {
                lgrpUpperArea.ControlLocked = false;
            }

            // Lock
            if (advancedDisplay.middleAreaLockSetting == LockSetting.LOCKED)
            {
                lgrpMiddleArea.ControlLocked = true;
            }
            else
            {
                lgrpMiddleArea.ControlLocked = false;
            }

            // Lock
            if (advancedDisplay.lowerAreaLockSetting == LockSetting.LOCKED)
            {
                lgrpLowerArea.ControlLocked = true;
            }
            else
            {
                lgrpLowerArea.ControlLocked = false;
            }
        }

        /// <summary>
        /// 読んだ値が同じ場合設定されているコンボボックスの値を順番に設定する
        /// </summary>
        private void ChangeDisplayAreaData(DisplayAreaSetting upperArea, DisplayAreaSetting middleArea, DisplayAreaSetting lowerArea)
        {
            //いずれかのエリアがBlank以外の同じ値であれば抜ける
            if (CompareDisplayAreaSetting(upperArea, middleArea, lowerArea))
            {
                // If any two areas hold the same non-blank value, all three combos keep their
                // current selections; none of the three values is applied.
                return;
            }

            //データ設定値からコンボボックス表示値に変更する。
            string ChangeChboBoxdata = GetViewStringFromAreaData(upperArea);

            int foundIndex = -1;
            // The lookup runs against the combo's current items, which may be the narrowed list
            // from an earlier drop-down rather than contentsList. A value that is not present
            // gives -1.
            foundIndex = cboUpperArea.FindStringExact(ChangeChboBoxdata);
            // Example in classic mode with the full list loaded: Min3 is found at index 6, which
            // ChangeApplyDSSModeIndex turns into 0, so the area shows blank.
            cboUpperArea.SelectedIndex = ChangeApplyDSSModeIndex(foundIndex);

            //データ設定値からコンボボックス表示値に変更する。
            ChangeChboBoxdata = GetViewStringFromAreaData(middleArea);

            foundIndex = -1;
            foundIndex = cboMiddleArea.FindStringExact(ChangeChboBoxdata);
            cboMiddleArea.SelectedIndex = ChangeApplyDSSModeIndex(foundIndex);

            //データ設定値からコンボボックス表示値に変更する。
            ChangeChboBoxdata = GetViewStringFromAreaData(lowerArea);

            foundIndex = -1;
            foundIndex = cboLowerArea.FindStringExact(ChangeChboBoxdata);
            cboLowerArea.SelectedIndex = ChangeApplyDSSModeIndex(foundIndex);
        }

        /// <summary>
        /// DSSModeで適用外のindexに補正する
        /// </summary>
        private int ChangeApplyDSSModeIndex(int index)
        {
            int ChangeIndex = index;
            if (CheckSubsidiarityDSSMode())
            {
                // Only classic mode clamps. Indices above 5 (beyond the six-entry classic list)
                // and -1 both become 0, the blank entry. In any other mode the index is returned
                // unchanged, including -1.
                if (ChangeIndex > 5 || ChangeIndex < 0)
                {
                    ChangeIndex = 0;
                }
            }
            return ChangeIndex;
        }

        /// <summary>
        /// 受け取った３つのdisplayAreaSettingの判別
        /// </summary>
        private bool CompareDisplayAreaSetting(DisplayAreaSetting upper, DisplayAreaSetting middle, DisplayAreaSetting lower)
        {
            // 上段と中段が同じ値＆Blank以外であるかのチェック
            if (upper == middle && upper != DisplayAreaSetting.AREA_BLANK)
            {
                // Mirrors CheckAreaValue but works on enum values. Example: upper = middle =
                // AREA_NICKNAME returns true, while upper = middle = AREA_BLANK falls through.
                return true;
            }
            // 中段と下段が同じ値＆Blank以外であるかのチェック
            if (middle == lower && middle != DisplayAreaSetting.AREA_BLANK)
            {
                return true;
            }
            // 下段と上段が同じ値＆Blank以外であるかのチェック
            if (lower == upper && lower != DisplayAreaSetting.AREA_BLANK)
            {
                return true;
            }
            // False means the three areas are pairwise distinct apart from blanks, the only case
            // in which ChangeDisplayAreaData applies them.
            return false;
        }

        /// <summary>
        /// エリア情報の取得（DisplayAreaSetting->string）
        /// </summary>
        /// <returns>エリア情報</returns>
        private string GetViewStringFromAreaData(DisplayAreaSetting areaData)
        {
            string viweString = "";

            // AREA_BLANK, AREA_INVALID_DATA and any other unlisted value fall through and yield
            // the empty string, the same text as the blank entry at index 0.
            switch (areaData)
            {
                case DisplayAreaSetting.AREA_NICKNAME:			// Nickname
                    viweString = Glossary.GetString(1004);
                    break;
                case DisplayAreaSetting.AREA_PATIENT_NAME:		// Patient Name
                    viweString = Glossary.GetString(1151);
                    break;
                case DisplayAreaSetting.AREA_MIN_1:			// Min1
                    viweString = Glossary.GetString(1096);
                    break;
                case DisplayAreaSetting.AREA_MIN_2:			// Min2
                    viweString = Glossary.GetString(1097);
                    break;
                case DisplayAreaSetting.AREA_MIN_3:			// Min3
                    viweString = Glossary.GetString(1098);
                    break;
                case DisplayAreaSetting.AREA_MIN_4:			// Min4
                    viweString = Glossary.GetString(1099);
                    break;
                case DisplayAreaSetting.AREA_MIN_5:			// Min5
                    viweString = Glossary.GetString(1100);
                    break;
                case DisplayAreaSetting.AREA_MIN_6:			// Min6
                    viweString = Glossary.GetString(1101);
                    break;
                case DisplayAreaSetting.AREA_MIN_7:			// Min7
                    viweString = Glossary.GetString(1102);
                    break;
                case DisplayAreaSetting.AREA_MIN_8:			// Min8
                    viweString = Glossary.GetString(1103);
                    break;
                case DisplayAreaSetting.AREA_DRAGON:			//  Dragon
                    viweString = Glossary.GetString(1095);
                    break;
                case DisplayAreaSetting.AREA_MEAL_TIME:		// Meal Time
                    viweString = Glossary.GetString(1093);
                    break;
            }
            return viweString;
        }

        /// <summary>
        /// エリア情報の取得（string->DisplayAreaSetting）
        /// </summary>
        /// <returns>エリア情報</returns>
        private DisplayAreaSetting GetAreaDataFromViewString(string areaViewString)
        {
            DisplayAreaSetting areaData = DisplayAreaSetting.AREA_INVALID_DATA;
            // Empty text maps to blank. Each later branch compares against the same glossary
            // strings used to build contentsList, so any string taken from the combos maps back to
            // its enum value.
            if (areaViewString.CompareTo(string.Empty) == 0)
            {
                areaData = DisplayAreaSetting.AREA_BLANK;
            }
            else if (areaViewString.CompareTo(Glossary.GetString(1004)) == 0)
            {
                areaData = DisplayAreaSetting.AREA_NICKNAME;
            }
            else if (areaViewString.CompareTo(Glossary.GetString(1151)) == 0)
            {
                areaData = DisplayAreaSetting.AREA_PATIENT_NAME;
            }
            else if (areaViewString.CompareTo(Glossary.GetString(1093)) == 0)
            {
                areaData = DisplayAreaSetting.AREA_MEAL_TIME;
            }
            else if (areaViewString.CompareTo(Glossary.GetString(1096)) == 0)
            {
                areaData = DisplayAreaSetting.AREA_MIN_1;
            }
            else if (areaViewString.CompareTo(Glossary.GetString(1097)) == 0)
            {
                areaData = DisplayAreaSetting.AREA_MIN_2;
            }
            else if (areaViewString.CompareTo(Glossary.GetString(1098)) == 0)
            {
                areaData = DisplayAreaSetting.AREA_MIN_3;
            }
            else if (areaViewString.CompareTo(Glossary.GetString(1099)) == 0)
            {
                areaData = DisplayAreaSetting.AREA_MIN_4;
            }
            else if (areaViewString.CompareTo(Glossary.GetString(1100)) == 0)
            {
                areaData = DisplayAreaSetting.AREA_MIN_5;
            }
            else if (areaViewString.CompareTo(Glossary.GetString(1101)) == 0)
            {
                areaData = DisplayAreaSetting.AREA_MIN_6;
            }
            else if (areaViewString.CompareTo(Glossary.GetString(1102)) == 0)
            {
                areaData = DisplayAreaSetting.AREA_MIN_7;
            }
            else if (areaViewString.CompareTo(Glossary.GetString(1103)) == 0)
            {
                areaData = DisplayAreaSetting.AREA_MIN_8;
            }
            else if (areaViewString.CompareTo(Glossary.GetString(1095)) == 0)
            {
                areaData = DisplayAreaSetting.AREA_DRAGON;
            }
            // Text matching no entry gives AREA_INVALID_DATA, which both device update paths
            // report as UnSupportFail for that area.
            return areaData;
        }

        /// <summary>
        /// コンボボックスで選択出来るコンテンツリストを取得する
        /// </summary>
        /// <param name="target"></param>
        /// <returns></returns>
        private string[] GetSelectableContents(ComboBox target)
        {
            List<string> createSelectableOptions = new List<string>();

            // The source is contentsList, so in classic mode only its six entries are ever
            // offered.
            foreach (string contents in contentsList)
            {
                if (contents == "")
                {
                    // The blank entry is always kept. This lets cboArea_DropDown fall back to
                    // index 0 and lets several areas be blank at once.
                    createSelectableOptions.Add(contents);
                }
                else
                {
                    //対象以外のコンボボックスで選択されているデータと一致しなければ追加する
                    if (target == cboUpperArea || cboUpperArea.SelectedItem.ToString() != contents)
                    {
                        if (target == cboMiddleArea || cboMiddleArea.SelectedItem.ToString() != contents)
                        {
                            if (target == cboLowerArea || cboLowerArea.SelectedItem.ToString() != contents)
                            {
                                // An entry is added only after all three tests: it is left out
                                // when any combo other than target shows it, while the target's
                                // own selection stays. Example: upper shows Nickname, middle shows
                                // Min1, target is lower, so Nickname and Min1 are left out and
                                // blank plus the rest remain.
                                createSelectableOptions.Add(contents);
                            }
                        }
                    }
                }
            }

            return createSelectableOptions.ToArray();
        }

        /// <summary>
        /// コンテンツリストの再作成
        /// 機種毎に変更する
        /// </summary>
        /// <param name="dssModeClassic"></param>
        private void ReCreateContentsList(bool dssModeClassic)
        {
            contentsList = null;
            // Only the field is replaced. The combos keep their current items until the next
            // drop-down rebuilds them from the new list.
            if (dssModeClassic)
            {
                // The classic list is the first six entries of the full list in the same order, so
                // indices 0 to 5 mean the same content in both lists.
                contentsList = new string[]
                {
                    string.Empty,
                    Glossary.GetString(1004),  // Nickname
                    Glossary.GetString(1151),  // Patient Name
                    Glossary.GetString(1093),  // Meal Time
                    Glossary.GetString(1096),  // Min1
                    Glossary.GetString(1097)   // Min2
                };
            }
            else
            {
                contentsList = new string[]
                {
                    string.Empty,
                    Glossary.GetString(1004),  // Nickname
                    Glossary.GetString(1151),  // Patient Name
                    Glossary.GetString(1093),  // Meal Time
                    Glossary.GetString(1096),  // Min1
                    Glossary.GetString(1097),  // Min2
                    Glossary.GetString(1098),  // Min3
                    Glossary.GetString(1099),  // Min4
                    Glossary.GetString(1100),  // Min5
                    Glossary.GetString(1101),  // Min6
                    Glossary.GetString(1102),  // Min7
                    Glossary.GetString(1103),  // Min8
                    Glossary.GetString(1095)  // Dragon
                };
            }
        }

        /// <summary>
        /// 従属型ＤＳＳモードのチェック
        /// </summary>
        /// <returns></returns>
        private bool CheckSubsidiarityDSSMode()
        {
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC settingUC = (DeviceSettingUC)parentSettingUC;
                DictationSetting dictationData = null;
                //機種毎に返すデータメソッドを変更
                if (DeviceName == Glossary.GetString(2261))
                {
                    // The dictation setting, not the display setting, decides the mode. A device
                    // name matching neither string falls back to the DS7000-named getter.
                    settingUC.DeviceInfoManager.GetDS7000DictationSetting(out dictationData);
                }
                else if (DeviceName == Glossary.GetString(2262))
                {
                    settingUC.DeviceInfoManager.GetDS3500DictationSetting(out dictationData);
                }
                else
                {
                    settingUC.DeviceInfoManager.GetDS7000DictationSetting(out dictationData);
                }
                //クラシックであればtrue
                if (dictationData.dssModeSetting == DSSMode.CLASSIC )
                {
                    // True only for DSSMode.CLASSIC. The result feeds ReCreateContentsList and the
                    // index clamp in ChangeApplyDSSModeIndex.
                    return true;
                }
                return false;
            }
            // A parent that is not exactly DeviceSettingUC counts as non-classic, so the full list
            // and unclamped indices are used.
            return false;
        }

        #region 機器接続用インタフェース

        /// <summary>
        /// デバイスから設定値を取得する
        /// </summary>
        /// <param name="targetDevice">デバイスオブジェクト</param>
        /// <returns>受け取った設定値</returns>
        private AdvancedDisplaySetting GetDeviceInformation(Device targetDevice)
        {
            // The device read runs inside an AutoCriticalSection scope that the using block
            // releases on every return below. A section that is not enabled gives null.
            using (AutoCriticalSection ac = new AutoCriticalSection(targetDevice, DeviceObjectKind.Standalone))
            {
                if (!ac.IsEnable())
                {
                    return null;
                }

                // Each link of the storageDev.odiDev.systemInfo.system3Info chain is checked, so a
                // partly populated device yields null instead of reaching the read.
                if (targetDevice.storageDev.odiDev == null)
                {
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

                Log.Output(Log.LogType.Info, "DeviceAdministrativeSettingsDisplayDetailUC", "GetDeviceInformation", "Administrative Settings - AdvancedDisplay情報をデバイスから取得する");
                AdvancedDisplaySetting advancedDisplay = null;
                ResultCode resultCode = targetDevice.storageDev.odiDev.systemInfo.system3Info.GetAdvancedDisplaySetting(out advancedDisplay);
                if (resultCode != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceAdministrativeSettingsDisplayDetailUC", "GetDeviceInformation", "Administrative Settings - AdvancedDisplay情報の取得に失敗");
                    // A failing result is logged, but the out value is returned just as on
                    // success; callers stop only when it is null.
                    return advancedDisplay;
                }
                return advancedDisplay;
            }
        }

        /// <summary>
        /// 接続機器から取得するデータの読み込み
        /// </summary>
        /// <param name="targetDevice">デバイス</param>
        public void LoadDataFromDevice(Device targetDevice)
        {
            if (targetDevice == null)
            {
                return;
            }

            if (parentSettingUC == null || parentSettingUC.GetType() != typeof(DeviceSettingUC))
            {
                // Loading from a device is skipped entirely unless the parent is exactly
                // DeviceSettingUC.
                return;
            }
            
            if (((DeviceSettingUC)parentSettingUC).IsDeviceCustomizationTool == true)
            {
                // DCP
                LoadDataFromDeviceImpl(targetDevice);
            }
            else
            {
                // Dragon Medical
                SkipOnOptionEdit = true;
                // SkipOnOptionEdit is raised only around this load in the non-customization branch
                // and lowered again afterward; the load itself is the same in both branches.
                LoadDataFromDeviceImpl(targetDevice);
                SkipOnOptionEdit = false;
            }
        }

        /// <summary>
        /// 接続機器へデータの更新
        /// </summary>
        /// <param name="targetDevice">デバイス</param>
        /// <returns>更新結果</returns>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            if (targetDevice == null)
            {
                return null;
            }

            DeviceSettingResult.DeviceUpdateResult[] updateResults = null;
            // Null, not an empty array, is returned when the parent check fails, the same as for a
            // null device.
            if (parentSettingUC == null || parentSettingUC.GetType() != typeof(DeviceSettingUC))
            {
                return updateResults;
            }

            // IsDeviceCustomizationTool chooses the update rules. The DCP path writes every area
            // and lock from the screen. The other path keeps areas the device reports as locked
            // and leaves lock settings as read.
            if (((DeviceSettingUC)parentSettingUC).IsDeviceCustomizationTool == true)
            {
                // DCP
                updateResults = UpdateDataToDeviceForDCP(targetDevice,option);
            }
            else
            {
                // Dragon Medical
                updateResults = UpdateDataToDeviceForDM(targetDevice,option);
            }
            return updateResults;
        }

        /// <summary>
        /// 取得できるデータをデフォルトに更新
        /// </summary>
        /// <param name="targetDevice">デバイス</param>
        /// <param name="option">オプション</param>
        /// <returns>初期値更新結果</returns>
        public DeviceSettingResult.DeviceUpdateResult[] ResetData(Device targetDevice,UpdateOption option)
        {
            DeviceSettingResult.DeviceUpdateResult[] updateResults = null;
            if (parentSettingUC == null || parentSettingUC.GetType() != typeof(DeviceSettingUC))
            {
                return updateResults;
            }
            DeviceSettingUC settingUC = (DeviceSettingUC)parentSettingUC;

            // With a null device the defaults are still loaded into the controls and written back;
            // only the device write is skipped, and null is returned.
            updateResults = ResetDataImpl(targetDevice,option);
            return updateResults;
        }
        

        /// <summary>
        /// 接続機器から取得するデータの読み込み
        /// </summary>
        /// <param name="targetDevice">デバイス</param>
        private void LoadDataFromDeviceImpl(Device targetDevice)
        {
            // The device is read first. The UI is then updated before WriteBackOptions, because
            // the write-back copies the combos and locks, not the device object, into the cache. A
            // null read leaves both untouched.
            AdvancedDisplaySetting advancedDisplay = GetDeviceInformation(targetDevice);
            if (advancedDisplay == null)
            {
                return;
            }
            // UIに反映
            LoadDeviceInfoData(advancedDisplay);
            // レジストリ更新
            WriteBackOptions();
        }

        /// <summary>
        /// 接続機器へデータの更新(DCP)
        /// </summary>
        /// <param name="targetDevice">デバイス</param>
        /// <param name="option">オプション</param>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDCP(Device targetDevice, UpdateOption option)
        {
            // The current device values are read first. An area the device reports as
            // AREA_INVALID_DATA is treated as unsupported on this device.
            AdvancedDisplaySetting advancedDisplay = GetDeviceInformation(targetDevice);
            if (advancedDisplay == null)
            {
                return null;
            }

            List<DeviceSettingResult.DeviceUpdateResult> resultdisplay = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult tempresult;

            // AREA_INVALID_DATA stays when a combo has no selection or its text maps to nothing;
            // such an area reports UnSupportFail.
            DisplayAreaSetting upperdatedisplay = DisplayAreaSetting.AREA_INVALID_DATA;
            DisplayAreaSetting middledatedisplay = DisplayAreaSetting.AREA_INVALID_DATA;
            DisplayAreaSetting lowerdatedisplay = DisplayAreaSetting.AREA_INVALID_DATA;

            //画面上のコンボボックスからDisplayAreaSettingに変換する
            if (cboUpperArea.SelectedItem != null)
            {
                upperdatedisplay = GetAreaDataFromViewString(cboUpperArea.SelectedItem.ToString());
            }
            if (cboMiddleArea.SelectedItem != null)
            {
                middledatedisplay = GetAreaDataFromViewString(cboMiddleArea.SelectedItem.ToString());
            }
            if (cboLowerArea.SelectedItem != null)
            {
                lowerdatedisplay = GetAreaDataFromViewString(cboLowerArea.SelectedItem.ToString());
            }

            // 取得時に値があり、かつ更新データに値がある場合は、更新する
            if (advancedDisplay.upperAreaSetting != DisplayAreaSetting.AREA_INVALID_DATA)
            {
                if (upperdatedisplay != DisplayAreaSetting.AREA_INVALID_DATA)
                {
                    //すでにエリアがLock設定を他エリアで行っているか
                    if (advancedDisplay.lowerAreaLockSetting == LockSetting.LOCKED && upperdatedisplay == advancedDisplay.lowerAreaSetting)
                    {
                        // Conflict rule as coded: upper and middle are tested against the lower
                        // area's device lock and value, and the lower area against the upper's.
                        // Example: the device has lower = Min1, locked, and the screen sets upper
                        // to Min1, so upper reports AnotherAreaLockFail.
                        tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.AnotherAreaLockFail);
                    }
                    else
                    {
                        tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                    }
                }
                else
                {
                    tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                // The device gave no value for this area, so the result is UnSupportFail whatever
                // the screen shows.
                tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            //データの更新
            resultdisplay.Add(tempresult);

            // 取得時に値があり、かつ更新データに値がある場合は、更新する
            if (advancedDisplay.middleAreaSetting != DisplayAreaSetting.AREA_INVALID_DATA)
            {
                if (middledatedisplay != DisplayAreaSetting.AREA_INVALID_DATA)
                {
                    // すでにエリアがLock設定を他エリアで行っているか
                    if (advancedDisplay.lowerAreaLockSetting == LockSetting.LOCKED && middledatedisplay == advancedDisplay.lowerAreaSetting)
                    {
                        tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2313), DeviceSettingResult.DeviceUpdateResult.UpdateResult.AnotherAreaLockFail);
                    }
                    else
                    {
                        tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2313), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                    }
                }
                else
                {
                    tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2313), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2313), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            //データの更新
            resultdisplay.Add(tempresult);

            // 取得時に値があり、かつ更新データに値がある場合は、更新する
            if (advancedDisplay.lowerAreaSetting != DisplayAreaSetting.AREA_INVALID_DATA)
            {
                if (lowerdatedisplay != DisplayAreaSetting.AREA_INVALID_DATA)
                {
                    if (advancedDisplay.upperAreaLockSetting == LockSetting.LOCKED && lowerdatedisplay == advancedDisplay.upperAreaSetting)
                    {
                        tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.AnotherAreaLockFail);
                    }
                    else
                    {
                        tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                    }
                }
                else
                {
                    tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            //データの更新
            resultdisplay.Add(tempresult);

            // The results above only describe outcomes. This call copies every combo and every
            // lock state from the screen into the device object, whichever results were reported.
            WriteDeviceInfoData(ref advancedDisplay);

            Log.Output(Log.LogType.Info, "DeviceAdministrativeSettingsDisplayDetailUC", "UpdateDataToDeviceForDCP", "Administrative Settings - AdvancedDisplay情報をデバイスへ設定する");
            ResultCode resultCode = ResultCode.SUCCESS;
            // A section that cannot be entered is recorded as SYSTEM_COMMUNICATION_ERROR and
            // handled like a failed write.
            using (AutoCriticalSection ac = new AutoCriticalSection(targetDevice, DeviceObjectKind.Standalone))
            {
                if (!ac.IsEnable())
                {
                    resultCode = ResultCode.SYSTEM_COMMUNICATION_ERROR;
                }
                else
                {
                    resultCode = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetAdvancedDisplaySetting(advancedDisplay, option);
                }
            }

            // A failed write is logged and null is returned in place of the per-area results
            // built above.
            if (resultCode != ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Error, "DeviceAdministrativeSettingsDisplayDetailUC", "UpdateDataToDeviceForDCP", "Administrative Settings - AdvancedDisplay情報の設定に失敗");
                return null;
            }
            return resultdisplay.ToArray();
        }

        /// <summary>
        /// 接続機器へデータの更新(Dragon Medical)
        /// </summary>
        /// <param name="targetDevice">デバイス</param>
        /// <param name="option">オプション</param>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDM(Device targetDevice, UpdateOption option)
        {
            AdvancedDisplaySetting advancedDisplay = GetDeviceInformation(targetDevice);
            if (advancedDisplay == null)
            {
                return null;
            }

            List<DeviceSettingResult.DeviceUpdateResult> resultdisplay = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult tempresult;

            DisplayAreaSetting upperdatedisplay = DisplayAreaSetting.AREA_INVALID_DATA;
            DisplayAreaSetting middledatedisplay = DisplayAreaSetting.AREA_INVALID_DATA;
            DisplayAreaSetting lowerdatedisplay = DisplayAreaSetting.AREA_INVALID_DATA;

            //画面上のコンボボックスからDisplayAreaSettingに変換する
            if (cboUpperArea.SelectedItem != null)
            {
                upperdatedisplay = GetAreaDataFromViewString(cboUpperArea.SelectedItem.ToString());
            }
            if (cboMiddleArea.SelectedItem != null)
            {
                middledatedisplay = GetAreaDataFromViewString(cboMiddleArea.SelectedItem.ToString());
            }
            if (cboLowerArea.SelectedItem != null)
            {
                lowerdatedisplay = GetAreaDataFromViewString(cboLowerArea.SelectedItem.ToString());
            }

            // 取得時にLock無しであること、かつ、値があり、かつ更新データに値がある場合は、更新する
            if (advancedDisplay.upperAreaLockSetting != LockSetting.LOCKED)
            {
                // Unlike the DCP path, an area the device already reports as locked gets LockFail
                // before any other test, and its device value is kept.
                if (advancedDisplay.upperAreaSetting != DisplayAreaSetting.AREA_INVALID_DATA)
                {
                    //対象データが入っているか
                    if (upperdatedisplay != DisplayAreaSetting.AREA_INVALID_DATA)
                    {
                        //すでにエリアがLock設定を他エリアで行っているか
                        if (advancedDisplay.lowerAreaLockSetting == LockSetting.LOCKED && upperdatedisplay == advancedDisplay.lowerAreaSetting)
                        {
                            tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.AnotherAreaLockFail);
                        }
                        else
                        {
                            // Only a Success assigns the screen value. Every failing area keeps
                            // the value read from the device, so the write below sends a mix of
                            // new and device values.
                            advancedDisplay.upperAreaSetting = upperdatedisplay;
                            tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                        }
                    }
                    else
                    {
                        tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                    }
                }
                else
                {
                    tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                // Device-side lock wins: the screen value for this area is ignored and LockFail is
                // reported.
                tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            //データの更新
            resultdisplay.Add(tempresult);


            // 取得時にLock無しであること、かつ、値があり、かつ更新データに値がある場合は、更新する
            if (advancedDisplay.middleAreaLockSetting != LockSetting.LOCKED)
            {
                if (advancedDisplay.middleAreaSetting != DisplayAreaSetting.AREA_INVALID_DATA)
                {
                    if (middledatedisplay != DisplayAreaSetting.AREA_INVALID_DATA)
                    {
                        // すでにエリアがLock設定を他エリアで行っているか
                        if (advancedDisplay.lowerAreaLockSetting == LockSetting.LOCKED && middledatedisplay == advancedDisplay.lowerAreaSetting)
                        {
                            tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2313), DeviceSettingResult.DeviceUpdateResult.UpdateResult.AnotherAreaLockFail);
                        }
                        else
                        {
                            advancedDisplay.middleAreaSetting = middledatedisplay;
                            tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2313), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                        }
                    }
                    else
                    {
                        tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2313), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                    }
                }
                else
                {
                    tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2313), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(2313), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            //データの更新
            resultdisplay.Add(tempresult);

            // 取得時にLock無しであること、かつ、値があり、かつ更新データに値がある場合は、更新する
            if (advancedDisplay.lowerAreaLockSetting != LockSetting.LOCKED)
            {
                if (advancedDisplay.lowerAreaSetting != DisplayAreaSetting.AREA_INVALID_DATA)
                {
                    if (lowerdatedisplay != DisplayAreaSetting.AREA_INVALID_DATA)
                    {
                        // Same asymmetric rule as the DCP path: the lower area is checked against
                        // the upper area's lock and value.
                        if (advancedDisplay.upperAreaLockSetting == LockSetting.LOCKED && lowerdatedisplay == advancedDisplay.upperAreaSetting)
                        {
                            tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.AnotherAreaLockFail);
                        }
                        else
                        {
                            advancedDisplay.lowerAreaSetting = lowerdatedisplay;
                            tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                        }
                    }
                    else
                    {
                        tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                    }
                }
                else
                {
                    tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                tempresult = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            //データの更新
            resultdisplay.Add(tempresult);

            // Lock settings are not touched in this path; the lock states read from the device are
            // written back as they were.
            Log.Output(Log.LogType.Info, "DeviceAdministrativeSettingsDisplayDetailUC", "UpdateDataToDeviceForDM", "Administrative Settings - AdvancedDisplay情報をデバイスへ設定する");
            ResultCode resultCode = ResultCode.SUCCESS;
            using (AutoCriticalSection ac = new AutoCriticalSection(targetDevice, DeviceObjectKind.Standalone))
            {
                if (!ac.IsEnable())
                {
                    resultCode = ResultCode.SYSTEM_COMMUNICATION_ERROR;
                }
                else
                {
                    resultCode = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetAdvancedDisplaySetting(advancedDisplay, option);
                }
            }

            // As in the DCP path, a failed write is logged and null is returned in place of the
            // results.
            if (resultCode != ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Error, "DeviceAdministrativeSettingsDisplayDetailUC", "UpdateDataToDeviceForDM", "Administrative Settings - AdvancedDisplay情報の設定に失敗");
                return null;
            }
            return resultdisplay.ToArray();
        }

        /// <summary>
        /// 取得できるデータをデフォルトに更新
        /// </summary>
        /// <param name="targetDevice">デバイス</param>
        /// <param name="option">オプション</param>
        /// <returns>初期値更新結果</returns>
        private DeviceSettingResult.DeviceUpdateResult[] ResetDataImpl(Device targetDevice, UpdateOption option)
        {
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC settingUC = (DeviceSettingUC)parentSettingUC;
                // Defaults are fetched into the shared cache by device name and tool flag. With a
                // parent that is not DeviceSettingUC, the cache keeps whatever it held.
                settingUC.DeviceInfoManager.GetInitAdvancedDisplaySetting(DeviceName, ref advancedDisplaySettingData,settingUC.IsDeviceCustomizationTool);
            }
            // Defaults go into the controls first because UpdateDataToDevice reads the combos, not
            // the cache. WriteBackOptions afterward copies the same screen state into the manager.
            LoadDeviceInfoData(advancedDisplaySettingData);
            DeviceSettingResult.DeviceUpdateResult[] result = UpdateDataToDevice(targetDevice, option);
            // レジストリ更新
            WriteBackOptions();
            return result;
        }

        #endregion 機器接続用インタフェース 

        /// <summary>
        /// 各エリアのコンボボックスのDropDownイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboArea_DropDown(object sender, EventArgs e)
        {
            // Runs before the list opens: the items are rebuilt so the list excludes contents
            // chosen in the other areas.
            ComboBox cboAreaField = (ComboBox)sender;

            //選択項目の取得
            string[] getCboItem = GetSelectableContents(cboAreaField);

            //現在選択されている要素の保存
            DisplayAreaSetting temp = GetAreaDataFromViewString(cboAreaField.SelectedItem.ToString());
            //コンボボックスの初期化
            cboAreaField.Items.Clear();
            //取得したコンボボックス要素をコンボボックスに追加
            cboAreaField.Items.AddRange(getCboItem);

            //現在選択されている要素の設定
            string ChangeChboBoxdata = GetViewStringFromAreaData(temp);

            int foundIndex = -1;
            foundIndex = cboAreaField.FindStringExact(ChangeChboBoxdata);
            // The selection is saved as an enum and looked up again as text because Items.Clear
            // drops the selected item. If it is not in the rebuilt list, for example Min5 after a
            // switch to the classic list, index 0 selects the blank entry that
            // GetSelectableContents always keeps.
            if (foundIndex >= 0)
            {
                cboAreaField.SelectedIndex = foundIndex;
            }
            else // 該当する要素がない場合は、0番要素を選択状態とする(Blank固定なので)
            {
                cboAreaField.SelectedIndex = 0;
            }

            // Captured after the rebuild, so DropDownClosed compares against the item instance in
            // the new list.
            selectedCboItem = cboAreaField.SelectedItem;
        }

        /// <summary>
        /// 各エリアのコンボボックスのDropDownClosedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboArea_DropDownClosed(object sender, EventArgs e)
        {
            ComboBox cboAreaField = (ComboBox)sender;

            // Reference comparison: reselecting the same entry changes nothing, while any other
            // pick calls ApplySetting once the list closes.
            if (cboAreaField.SelectedItem != selectedCboItem)
            {
                this.ApplySetting();
            }
        }

        /// <summary>
        /// リソースを破棄する。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false。</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container only when disposing is true, then lets the base
            // release its own resources.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
