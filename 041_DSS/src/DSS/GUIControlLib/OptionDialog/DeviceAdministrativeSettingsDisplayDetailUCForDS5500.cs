/*
 * Edits a device's advanced display setting: what the upper and lower LCD areas show, the LED
 * colour for overwrite recording, insert recording and playback, and a lock for each group. Values
 * move between the controls and three colour fields, a cached DSS.AdvancedDisplaySetting exchanged
 * with the parent DeviceSettingUC's DeviceInfoManager, and the device reached through system3Info
 * inside an AutoCriticalSection. SetControls must run before any load, since it builds
 * lowerItemList and the combo items that every lookup searches. Most work happens only with a
 * DeviceSettingUC parent, whose IsDeviceCustomizationTool flag selects the DCP or the DM
 * device-write path.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Drawing;
using System.Reflection;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    using DSS = DSS.DeviceOperation;

    public partial class DeviceAdministrativeSettingsDisplayDetailUCForDS5500 : SettingDetailUC, ILoadableFromDevice
    {
        /// <summary>
        /// Red, Blue and Green defaults for the three LED states; InitializeColorSetting assigns
        /// the same three colours as literals, so changing a default here alone does not change the
        /// initial selection.
        /// </summary>
        private const OptionManagement.LedColor DefaultOverwriteRecColor = OptionManagement.LedColor.Red;
        private const OptionManagement.LedColor DefaultInsertRecColor = OptionManagement.LedColor.Blue;
        private const OptionManagement.LedColor DefaultPlayColor = OptionManagement.LedColor.Green;

        /// <summary>
        /// Swatch colour drawn for each LED option by CreateColorImageList, with Off drawn as
        /// black. Its entries decide which images exist in the shared image list, keyed by the enum
        /// name.
        /// </summary>
        private Dictionary<OptionManagement.LedColor, System.Drawing.Color> ledColorToColorTable = new Dictionary<OptionManagement.LedColor, Color>();
        /// <summary>
        /// Display text per LED option, read from the glossary. It is searched both ways: by key to
        /// select a combo item, and by value in GetSelectedColor to turn the chosen item's text
        /// back into a colour.
        /// </summary>
        private Dictionary<OptionManagement.LedColor, string> ledColorToTextTable = new Dictionary<OptionManagement.LedColor, string>();
        /// <summary>
        /// Maps the page's LED options to the device's colour values, with Off becoming
        /// DSS.LedColor.None. Device values that have no pair here, such as EqualNone, are rejected
        /// by ConvertColorToOption.
        /// </summary>
        private Dictionary<OptionManagement.LedColor, DSS.LedColor> ledColorToLedColorTable = new Dictionary<OptionManagement.LedColor, DSS.LedColor>();        
        /// <summary>
        /// Cached setting exchanged with the parent's DeviceInfoManager: filled by LoadOptions or
        /// ResetDataImpl and pushed back by WriteBackOptions. While it is null, WriteDeviceInfoData
        /// and LoadDeviceInfoData return without doing anything.
        /// </summary>
        private DSS.AdvancedDisplaySetting advancedDisplaySettingData;

        /// <summary>
        /// Every text the lower area may show, built in SetControls; SetLowerAreaItem rebuilds
        /// cboLowerArea from it minus the upper area's current text, so it must be set before the
        /// first upper selection change.
        /// </summary>
        private string[] lowerItemList;

        /// <summary>
        /// Current LED colour for each state, kept apart from the combo boxes; the
        /// SelectedIndexChanged handlers update them, and WriteDeviceInfoData and the DM update
        /// path send these fields, not the combo text, to the device.
        /// </summary>
        OptionManagement.LedColor selectedColorAtOverwriteRec;
        OptionManagement.LedColor selectedColorAtInsertRec;
        OptionManagement.LedColor selectedColorAtPlay;

        public DeviceAdministrativeSettingsDisplayDetailUCForDS5500()
        {
            // The tables are filled after the controls exist; SetControls later indexes
            // ledColorToTextTable for each colour item and draws images from ledColorToColorTable,
            // so an empty table there would give no swatches and a KeyNotFoundException.
            InitializeComponent();

            InitializeLedColorToColorTable();
            InitializeLedColorToTextTable();
            InitializeLedColorToLedColorTable();
        }

        /// <summary>
        /// プロパティページ上の各コントロールを設定する。
        /// </summary>
        private void SetControls()
        {
            // Group and label captions come from glossary strings; each of the three LED labels
            // appends string 2252 to its own caption.
            grpUpperArea.Text = Glossary.GetString(1879);
            lblUpperArea.Text = Glossary.GetString(1881);
            grpLowerArea.Text = Glossary.GetString(1880);
            lblLowerArea.Text = Glossary.GetString(1882);
            grpLcdInformation.Text = Glossary.GetString(2449);
            grpLedColor.Text = Glossary.GetString(2450);
            lblLedRec.Text = Glossary.GetString(2451) + Glossary.GetString(2252);
            lblLedInsertRec.Text = Glossary.GetString(2452) + Glossary.GetString(2252);
            lblLedPlay.Text = Glossary.GetString(2453) + Glossary.GetString(2252);
            // Traced through GetViewStringFromAreaData, the five texts are TimeCounterExs,
            // TimeCounter, TimeCounterClear, TimeLineExs and TimeLine, in that order. The upper
            // combo below offers only TimeLine, TimeCounter and TimeCounterClear, so
            // TimeCounterExs and TimeLineExs can appear only in the lower area.
            List<string> itemList = new List<string>();
            itemList.Add(Glossary.GetString(1716));
            itemList.Add(Glossary.GetString(1031));
            itemList.Add(Glossary.GetString(1146));
            itemList.Add(Glossary.GetString(1743));
            itemList.Add(Glossary.GetString(1004));
            lowerItemList = itemList.ToArray(); 
            
            // Raised while the controls are filled and their change handlers fire, and lowered
            // again at the end of this method.
            _blnDataLoading = true;
            
            // Order matters: selecting upper index 0 raises cboUpperArea_SelectedIndexChanged,
            // which calls SetLowerAreaItem and fills cboLowerArea from lowerItemList built above.
            // cboLowerArea starts with no items, so setting its SelectedIndex to 0 before that
            // would throw ArgumentOutOfRangeException.
            cboUpperArea.Items.Clear();
            cboUpperArea.Items.Add(Glossary.GetString(1004));
            cboUpperArea.Items.Add(Glossary.GetString(1031));
            cboUpperArea.Items.Add(Glossary.GetString(1146));
            // Example: index 0 is the text for TimeLine, so the lower list becomes the other four
            // texts starting with TimeCounterExs, and the next line selects TimeCounterExs as the
            // lower default.
            cboUpperArea.SelectedIndex = 0;
            cboLowerArea.SelectedIndex = 0;

            // One image list serves all three colour combos; each item below passes
            // selectableColor.ToString() as its second argument, the same string
            // CreateColorImageList uses as the image key.
            ImageList colorImageList = CreateColorImageList();

            
            // Item order fixes the indices: Off 0, Red 1, Blue 2, Green 3, Orange 4, Yellow 5.
            // Every entry must be a key of ledColorToTextTable, or the indexer below throws.
            OptionManagement.LedColor[] selectableColors = {
                                                               OptionManagement.LedColor.Off,
                                                               OptionManagement.LedColor.Red,
                                                               OptionManagement.LedColor.Blue,
                                                               OptionManagement.LedColor.Green,
                                                               OptionManagement.LedColor.Orange,
                                                               OptionManagement.LedColor.Yellow
                                                           };
            // Each combo gets its own ImageComboBoxItem objects, built from the same colour list
            // and sharing the same image list.
            List<ImageComboBox> comboBoxes = new List<ImageComboBox> { cboLedColorRec, cboLedColorInsertRec, cboLedColorPlay };
            foreach (var comboBox in comboBoxes)
            {
                comboBox.ImageList = colorImageList;
                foreach (var selectableColor in selectableColors)
                {
                    var item = new ImageComboBoxItem(ledColorToTextTable[selectableColor], selectableColor.ToString());
                    comboBox.Items.Add(item);
                }
            }

            // Runs after the items exist because it selects by text; the selections raise the
            // colour handlers, which store the same colours back into the fields.
            InitializeColorSetting();

            // Must follow the caption assignments: the LED labels are AutoSize, so their widths,
            // and hence where the combos are placed, depend on the glossary text set above.
            AdjustLedControls(); // LED制御項目の位置調整

            //-------------------------------------------------------
            // DCPのときは親のDeviceSettingUCのロック制御プロパティを参照する。
            //-------------------------------------------------------
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                // CheckControlView on the three LockGroupBox groups follows the parent's
                // IsDeviceCustomizationTool flag; grpLcdInformation is a plain GroupBox and has
                // none. For any other parent the designer values stay.
                DeviceSettingUC settingUC = (DeviceSettingUC)parentSettingUC;
                grpUpperArea.CheckControlView = settingUC.IsDeviceCustomizationTool;
                grpLowerArea.CheckControlView = settingUC.IsDeviceCustomizationTool;
                grpLedColor.CheckControlView = settingUC.IsDeviceCustomizationTool;
            }

            // 各コントロールにロック制御可能なイベントを登録する
            AddLockCheckedEvent(this.Controls);

            // Lowered only after the lock events are registered, so every control change made
            // above happened with the flag raised.
            _blnDataLoading = false;
        }

        /// <summary>
        /// Builds one 32-bit image per ledColorToColorTable entry keyed by the enum name, so an
        /// option added to selectableColors also needs an entry in that table to have a swatch.
        /// </summary>
        private ImageList CreateColorImageList()
        {
            ImageList imageList = new ImageList();
            imageList.ColorDepth = ColorDepth.Depth32Bit;
            foreach (var keyAndValue in ledColorToColorTable)
            {
                var bmp = CreateSampleColorImage(keyAndValue.Value);
                imageList.Images.Add(keyAndValue.Key.ToString(), bmp);
            }
            return imageList;
        }

        public void InitializeLedColorToColorTable()
        {
            // Cleared first, so a repeated call rebuilds the table instead of Dictionary.Add
            // throwing ArgumentException on a duplicate key.
            ledColorToColorTable.Clear();
            ledColorToColorTable.Add(OptionManagement.LedColor.Off, Color.Black);
            ledColorToColorTable.Add(OptionManagement.LedColor.Red, Color.Red);
            ledColorToColorTable.Add(OptionManagement.LedColor.Blue, Color.Blue);
            ledColorToColorTable.Add(OptionManagement.LedColor.Green, Color.Green);
            ledColorToColorTable.Add(OptionManagement.LedColor.Orange, Color.Orange);
            ledColorToColorTable.Add(OptionManagement.LedColor.Yellow, Color.Yellow);
        }

        public void InitializeLedColorToTextTable()
        {
            // Cleared and refilled on each call. GetSelectedColor maps a text back to the first
            // colour whose text equals it, so two equal glossary texts would both map to one
            // colour.
            ledColorToTextTable.Clear();
            ledColorToTextTable.Add(OptionManagement.LedColor.Off, Glossary.GetString(1730));
            ledColorToTextTable.Add(OptionManagement.LedColor.Red, Glossary.GetString(1305));
            ledColorToTextTable.Add(OptionManagement.LedColor.Blue, Glossary.GetString(1308));
            ledColorToTextTable.Add(OptionManagement.LedColor.Green, Glossary.GetString(1298));
            ledColorToTextTable.Add(OptionManagement.LedColor.Orange, Glossary.GetString(2454));
            ledColorToTextTable.Add(OptionManagement.LedColor.Yellow, Glossary.GetString(1307));
        }

        public void InitializeLedColorToLedColorTable()
        {
            // Six one-to-one pairs, which lets ConvertColorToOption reverse the map by searching
            // the values.
            ledColorToLedColorTable.Clear();
            ledColorToLedColorTable.Add(OptionManagement.LedColor.Off, DSS.LedColor.None);
            ledColorToLedColorTable.Add(OptionManagement.LedColor.Red, DSS.LedColor.Red);
            ledColorToLedColorTable.Add(OptionManagement.LedColor.Blue, DSS.LedColor.Blue);
            ledColorToLedColorTable.Add(OptionManagement.LedColor.Green, DSS.LedColor.Green);
            ledColorToLedColorTable.Add(OptionManagement.LedColor.Orange, DSS.LedColor.Orange);
            ledColorToLedColorTable.Add(OptionManagement.LedColor.Yellow, DSS.LedColor.Yellow);
        }

        /// <summary>
        /// Example: the outline at (1,2) sized 10x10 draws pixels 1 and 11 across and 2 and 12
        /// down, and the fill at (2,3) sized 9x9 covers 2 to 10 and 3 to 11, so the colour square
        /// sits inside a one-pixel black border on the 16x16 bitmap.
        /// </summary>
        private Bitmap CreateSampleColorImage(Color color)
        {
            Bitmap bmp = new Bitmap(16, 16);
            using (Graphics g = Graphics.FromImage(bmp))
            {
                // The black brush only gives the pen its colour; a pen made from a brush has width
                // 1.
                using (SolidBrush b = new SolidBrush(Color.Black))
                {
                    using (Pen p = new Pen(b))
                    {
                        g.DrawRectangle(p, new Rectangle(1, 2, 10, 10));
                    }
                }
                using (SolidBrush b = new SolidBrush(color))
                {
                    g.FillRectangle(b, new Rectangle(2, 3, 9, 9));
                }
            }
            return bmp;
        }

        /// <summary>
        /// Example: with the item order from SetControls, FindString finds Red at index 1, Blue at
        /// 2 and Green at 3. FindString matches the start of each item's text and returns the first
        /// item that begins with the searched string.
        /// </summary>
        private void InitializeColorSetting()
        {
            selectedColorAtOverwriteRec = OptionManagement.LedColor.Red;
            selectedColorAtInsertRec = OptionManagement.LedColor.Blue;
            selectedColorAtPlay = OptionManagement.LedColor.Green;
            cboLedColorRec.SelectedIndex = cboLedColorRec.FindString(ledColorToTextTable[selectedColorAtOverwriteRec]);
            cboLedColorInsertRec.SelectedIndex = cboLedColorInsertRec.FindString(ledColorToTextTable[selectedColorAtInsertRec]);
            cboLedColorPlay.SelectedIndex = cboLedColorPlay.FindString(ledColorToTextTable[selectedColorAtPlay]);
        }

        /// <summary>
        /// LED制御項目を所定の位置へ配置する
        /// </summary>
        private void AdjustLedControls()
        {
            //===============================
            // 位置調整処理
            //===============================
            int lblSizeWidth = lblLedRec.Width;                             // 最初の表示ラベルの幅を継承
            // ラベルに合わせて制御プルダウンの表示を合わせる
            if (lblSizeWidth < lblLedInsertRec.Width)
            {
                // Keeps the widest of the three label widths so all three combos line up in one
                // column.
                lblSizeWidth = lblLedInsertRec.Width;
            }
            if (lblSizeWidth < lblLedPlay.Width)
            {
                lblSizeWidth = lblLedPlay.Width;
            }

            // Example: with the designer widths 63, 94 and 64 and labels at X 16, the combos move
            // to 16 + 94 + 10 = 120; at run time the widths come from the glossary captions.
            int lblLeftLocation = lblLedRec.Location.X + lblSizeWidth + 10;
            cboLedColorRec.Location = new Point(lblLeftLocation,cboLedColorRec.Location.Y); 
            cboLedColorInsertRec.Location = new Point(lblLeftLocation,cboLedColorInsertRec.Location.Y); 
            cboLedColorPlay.Location = new Point(lblLeftLocation,cboLedColorPlay.Location.Y); 
        }

        /// <summary>
        /// コントロールの値を格納
        /// </summary>
        /// <returns></returns>
        public override bool WriteBackOptions()
        {
            // 親クラスで行う処理
            if (!base.WriteBackOptions())
            {
                // A failed base write-back stops here, so the cached setting is not pushed to the
                // DeviceInfoManager.
                return false;
            } 
            
            //-------------------------------------------------------
            // DCPのときは親のDeviceSettingUCのメモリの値を参照し書き戻す。
            //-------------------------------------------------------
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                // Copies the controls and colour fields into the cached object, then hands that
                // object to the parent's DeviceInfoManager; for any other parent nothing is
                // stored, yet true is still returned.
                DeviceSettingUC settingUC = (DeviceSettingUC)parentSettingUC;
                WriteDeviceInfoData(ref advancedDisplaySettingData);        // 各コントロールのデータをデバイス設定情報へ書き込む
                settingUC.DeviceInfoManager.SetDS5500AdvancedDisplaySetting(advancedDisplaySettingData);
            }
            
            return true;
        }

        /// <summary>
        /// プロファイル別読込処理（初めて設定展開する際に呼ばれる処理）
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            // SetControls builds the lists and combo items that the area conversions and
            // LoadDeviceInfoData search, so it has to have run before any data is shown.
            SetControls();
        }

        /// <summary>
        /// プロパティページ上の値を取り込む
        /// </summary>
        protected override void LoadOptions()
        {
            _blnDataLoading = true;
            
            //-------------------------------------------------------
            // DCPのときは親のDeviceSettingUCからのメモリから値を取り込む
            //-------------------------------------------------------
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC settingUC = (DeviceSettingUC)parentSettingUC;
                // Reads the parent's stored copy into the cache, then shows it; LoadDeviceInfoData
                // returns without change if the manager gives back null.
                settingUC.DeviceInfoManager.GetDS5500AdvancedDisplaySetting(out this.advancedDisplaySettingData); // アドバンスド設定情報の取得
                LoadDeviceInfoData(this.advancedDisplaySettingData);      // 取得データを各コントロールの表示へ割り当てる
                _blnDataLoading = false;
            }
        }

        /// <summary>
        /// オプション読込みからコールされるデータの取り込み処理(ILoadableFromDeviceの実装)
        /// </summary>
        public override void CallLoadOptions()
        {
            // Reloads from the parent's stored setting, not from the device; LoadDataFromDevice is
            // the device path.
            LoadOptions();
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns>true ... OK /  false ... NG</returns>
        protected override bool CheckForLack()
        {
            // Adds no checks of its own.
            return base.CheckForLack();
        }


        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns>true ... OK /  false ... NG</returns>
        protected override bool CheckValue()
        {
            // Lowerに同じ値を設定できないようにする
            if (cboLowerArea.SelectedItem.ToString() == cboUpperArea.SelectedItem.ToString())
            {
                // Fails when both areas show the same text; comparing texts works because both
                // combos are filled from the same glossary strings.
                return (false);
            }

            return (base.CheckValue());
        }

        /// <summary>
        /// Writes the mapped device colour through ref and returns true; for an option with no pair
        /// it logs a warning, leaves ledColor as it was and returns false. Callers here ignore the
        /// result, so an unmapped option keeps the device's previous value.
        /// </summary>
        private bool ConvertColorToDevice(OptionManagement.LedColor color, ref DSS.LedColor ledColor)
        {
            if (ledColorToLedColorTable.ContainsKey(color))
            {
                ledColor = ledColorToLedColorTable[color];
            }
            else
            {
                Log.Output(Log.LogType.Warn, MethodBase.GetCurrentMethod(), "Unknown Value color=[{0}]", color.ToString());
                return false;
            }
            return true;
        }

        /// <summary>
        /// Reverse lookup by scanning the pairs. Example: DSS.LedColor.None becomes Off; EqualNone
        /// has no pair, so a warning is logged, output keeps its old value and false is returned.
        /// </summary>
        private bool ConvertColorToOption(DSS.LedColor input, ref OptionManagement.LedColor output)
        {
            if (ledColorToLedColorTable.ContainsValue(input))
            {
                foreach (var keyAndValue in ledColorToLedColorTable)
                {
                    if (keyAndValue.Value == input)
                    {
                        output = keyAndValue.Key;
                        break;
                    }
                }
            }
            else
            {
                Log.Output(Log.LogType.Warn, MethodBase.GetCurrentMethod(), "Unknown Value input=[{0}]", input.ToString());
                return false;
            }
            return true;
        }
        
        /// <summary>
        /// Window上のコントロールの設定を、DS5500 AdvancedDisplay設定情報へ書き込む
        /// </summary>
        /// <param name="advancedDisplay"></param>
        private void WriteDeviceInfoData(ref DSS.AdvancedDisplaySetting advancedDisplay)
        {
            // A null cache, as before any load, leaves nothing to write.
            if (advancedDisplay == null)
            {
                return;
            }

            #region LCD Information

            // Upper Area
            if (cboUpperArea.SelectedItem != null)
            {
                // Converts the shown text back to an area value; a text matching none of the five
                // gives DisplayAreaSetting.COUNT. With no selection the object's old area value is
                // kept.
                advancedDisplay.upperAreaSetting = GetAreaDataFromViewString(cboUpperArea.SelectedItem.ToString());
            }
            if (grpUpperArea.ControlLocked)
            {
                // Each of the three lockable groups carries its own lock, copied straight from its
                // ControlLocked state.
                advancedDisplay.upperAreaLockSetting = DSS.LockSetting.Locked;
            }
            else
            {
                advancedDisplay.upperAreaLockSetting = DSS.LockSetting.Unlocked;
            }

            // Lower Area
            if (cboLowerArea.SelectedItem != null)
            {
                advancedDisplay.lowerAreaSetting = GetAreaDataFromViewString(cboLowerArea.SelectedItem.ToString());
            }
            if (grpLowerArea.ControlLocked)
            {
                advancedDisplay.lowerAreaLockSetting = DSS.LockSetting.Locked;
            }
            else
            {
                advancedDisplay.lowerAreaLockSetting = DSS.LockSetting.Unlocked;
            }

            #endregion

            #region LED Color
            // Colours come from the three fields, which the combo handlers keep current, rather
            // than from reading the combos here.
            ConvertColorToDevice(selectedColorAtOverwriteRec, ref advancedDisplay.LedColorOverwriteRec);
            ConvertColorToDevice(selectedColorAtInsertRec, ref advancedDisplay.LedColorInsertRec);
            ConvertColorToDevice(selectedColorAtPlay, ref advancedDisplay.LedColorPlay);
            // The LED lock covers all three colours together, unlike the two areas, which are
            // locked separately.
            if (grpLedColor.ControlLocked)
            {
                advancedDisplay.LedColorLockSetting = DSS.LockSetting.Locked;
            }
            else
            {
                advancedDisplay.LedColorLockSetting = DSS.LockSetting.Unlocked;
            }

            #endregion
        }

        /// <summary>
        /// DS5500アドバンスド情報クラスのOptionPageへの割り当て
        /// </summary>
        /// <param name="advancedDisplay"></param>
        private void LoadDeviceInfoData(DSS.AdvancedDisplaySetting advancedDisplay)
        {
            if (advancedDisplay == null)
            {
                return;
            }

            #region LCD Information

            // Upper Area / Lower Area
            ChangeDisplayAreaData(advancedDisplay.upperAreaSetting, advancedDisplay.lowerAreaSetting);

            // Upper Area ロック状態
            if (advancedDisplay.upperAreaLockSetting == DSS.LockSetting.Locked)
            {
                // Lock states are applied after the areas, so ChangeDisplayAreaData above saw the
                // lower group's previous lock state when deciding whether to rebuild the lower
                // list.
                grpUpperArea.ControlLocked = true;
            }
            else
            {
                grpUpperArea.ControlLocked = false;
            }

            // Lower Area ロック状態
            if (advancedDisplay.lowerAreaLockSetting == DSS.LockSetting.Locked)
            {
                grpLowerArea.ControlLocked = true;
            }
            else
            {
                grpLowerArea.ControlLocked = false;
            }
            #endregion

            #region  LED Color

            // Device colours are mapped into the fields first and the combos selected from them
            // afterwards; a device colour with no pair leaves the field, and so its combo, on the
            // previous colour.
            ConvertColorToOption(advancedDisplay.LedColorOverwriteRec, ref selectedColorAtOverwriteRec);
            ConvertColorToOption(advancedDisplay.LedColorInsertRec, ref selectedColorAtInsertRec);
            ConvertColorToOption(advancedDisplay.LedColorPlay, ref selectedColorAtPlay);
            // When a selection changes, that combo's handler reads the colour back into its field
            // and calls ApplySetting.
            SelectComboBoxFromColor(ref cboLedColorRec, selectedColorAtOverwriteRec);
            SelectComboBoxFromColor(ref cboLedColorInsertRec, selectedColorAtInsertRec);
            SelectComboBoxFromColor(ref cboLedColorPlay, selectedColorAtPlay);

            // LED色制御ロック状態
            if (advancedDisplay.LedColorLockSetting == DSS.LockSetting.Locked)
            {
                grpLedColor.ControlLocked = true;
            }
            else
            {
                grpLedColor.ControlLocked = false;
            }
            #endregion
        }

        /// <summary>
        /// Upper Area選択時の値保持
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboUpperArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            //-----------------------------------------------------
            // Lower Areaの選択肢を更新する（同じ値を選択できないようにするため）
            //-----------------------------------------------------
            if (cboLowerArea.SelectedItem != null)
            {
                if ( cboLowerArea.SelectedItem.ToString() == cboUpperArea.SelectedItem.ToString() )
                {
                    int iLowerIndex = cboUpperArea.SelectedIndex + 1;
                    if (iLowerIndex == cboUpperArea.Items.Count)
                    {
                        iLowerIndex = 0;
                    }

                    cboUpperArea.SelectedIndex = iLowerIndex;
                }
            }

            // Rebuilds the lower list without the upper area's new text, keeping the lower
            // selection if it is still offered, then stores the change through ApplySetting.
            SetLowerAreaItem();

            // データ格納
            ApplySetting();
        }

        /// <summary>
        /// Lower Area選択時の値保持
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboLowerArea_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Lower changes need no list rebuild because the upper list never depends on the lower
            // one; only the stored setting is updated.
            ApplySetting();
        }

        /// <summary>
        /// LowerAreaの選択肢を格納
        /// </summary>
        private void SetLowerAreaItem()
        {

            string sSelectLower = "";
            string sSelectUpper = "";

            if (cboLowerArea.SelectedItem != null)
            {
                sSelectLower = cboLowerArea.SelectedItem.ToString();
            }

            if (cboUpperArea.SelectedItem != null)
            {
                sSelectUpper = cboUpperArea.SelectedItem.ToString();
            }

            // Example: with upper on TimeCounter's text and lower on TimeCounterExs's text, the
            // list becomes TimeCounterExs, TimeCounterClear, TimeLineExs, TimeLine, and the lower
            // selection is then restored to TimeCounterExs.
            cboLowerArea.Items.Clear();
            for (int i = 0; i < lowerItemList.Length; i++)
            {
                if (sSelectUpper.CompareTo(lowerItemList[i]) != 0)
                {
                    cboLowerArea.Items.Add(lowerItemList[i]);
                }
            }

            if (sSelectLower != "")
            {
                if (cboLowerArea.SelectedItem != null)
                {
                    if (cboLowerArea.SelectedItem.ToString() == sSelectLower)    // 同じ値を過度に設定しない（イベント回避）
                    {
                        return;
                    }
                }

                // The lower handler is detached while the old selection is restored, so restoring
                // does not raise cboLowerArea_SelectedIndexChanged and its ApplySetting.
                cboLowerArea.SelectedIndexChanged -= new System.EventHandler(this.cboLowerArea_SelectedIndexChanged);
                cboLowerArea.SelectedItem = sSelectLower;
                cboLowerArea.SelectedIndexChanged += new System.EventHandler(this.cboLowerArea_SelectedIndexChanged);
            }

        }

        /// <summary>
        /// 取得されたAdvanced Display情報より画面表示設定を行う
        /// </summary>
        /// <param name="upperArea">アッパーエリア</param>
        /// <param name="lowerArea">ローワーエリア</param>
        private void ChangeDisplayAreaData(DSS.DisplayAreaSetting upperArea, DSS.DisplayAreaSetting lowerArea)
        {
            // Equal areas are refused outright, so a loaded setting with the same item in both
            // areas leaves both combos as they were.
            if (upperArea == lowerArea)
            {
                return;
            }

            bool designerMode = false;
                        
            
            //エディタの場合
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                // With designerMode set, the lower list is rebuilt below even when the lower group
                // is locked.
                designerMode = ((DeviceSettingUC)parentSettingUC).IsDeviceCustomizationTool;
            }

            // 各運用のアイテムが追加されていない場合は取得した情報が表示されないためにアイテムの確認を行う
            // Lower変更の場合は、アイテムを追加する前に変更を行う必要がある
            string lowerText = GetViewStringFromAreaData(DSS.DisplayAreaSetting.TimeCounterExs);
            // TimeCounterExs is selected in the lower combo first because its text is never in the
            // upper list, so the upper change that follows cannot equal the lower selection and
            // the upper handler skips its clash branch.
            int lowerIndex = -1;
            if (lowerText.Length > 0)
            {
                lowerIndex = this.cboLowerArea.FindStringExact(lowerText);
            }

            if (lowerIndex >= 0)
            {
                this.cboLowerArea.SelectedIndex = lowerIndex;
            }

            // Upper
            string upper = GetViewStringFromAreaData(upperArea);
            int upperIndex = -1;
            if (upper.Length > 0)
            {
                // FindStringExact needs the whole text to match, unlike the FindString calls used
                // for colours; a result of -1 leaves the selection alone.
                upperIndex = cboUpperArea.FindStringExact(upper);
            }


            if (upperIndex >= 0)
            {
                cboUpperArea.SelectedIndex = upperIndex;
            }

            // When this rebuild is skipped, the list is the one from the last rebuild, which
            // includes the one the upper handler runs whenever the upper selection changes.
            if (designerMode || !this.grpLowerArea.ControlLocked)
            {
                SetLowerAreaItem();
            }

            // Example: loading upper TimeCounter and lower TimeLine while the page shows TimeLine
            // above: lower first becomes TimeCounterExs, upper becomes TimeCounter, the list is
            // rebuilt without TimeCounter, and lower is finally set to TimeLine.
            string lower = GetViewStringFromAreaData(lowerArea);
            upperIndex = -1;
            if (lower.Length > 0)
            {
                upperIndex = cboLowerArea.FindStringExact(lower);
            }

            if (upperIndex >= 0)
            {
                this.cboLowerArea.SelectedIndex = upperIndex;
            }
        }

        /// <summary>
        /// 画面設定値から文字列に変換する
        /// </summary>
        /// <param name="areaData"></param>
        /// <returns></returns>
        private string GetViewStringFromAreaData(DSS.DisplayAreaSetting areaData)
        {
            // Values other than the five handled cases give an empty string, which callers check
            // by Length before searching a combo.
            string areaViewString = "";

            if (areaData == DSS.DisplayAreaSetting.TimeLine)
            {
                areaViewString = Glossary.GetString(1004);
            }
            else if (areaData == DSS.DisplayAreaSetting.TimeCounter)
            {
                areaViewString = Glossary.GetString(1031);
            }
            else if (areaData == DSS.DisplayAreaSetting.TimeCounterExs)
            {
                areaViewString = Glossary.GetString(1716);
            }
            else if (areaData == DSS.DisplayAreaSetting.TimeLineExs)
            {
                areaViewString = Glossary.GetString(1743);
            }
            else if (areaData == DSS.DisplayAreaSetting.TimeCounterClear)
            {
                areaViewString = Glossary.GetString(1146);
            }
            return areaViewString;
        }


        /// <summary>
        /// 画面設定文字から値を取得する
        /// </summary>
        /// <param name="areaViewString"></param>
        /// <returns></returns>
        private DSS.DisplayAreaSetting GetAreaDataFromViewString(string areaViewString)
        {
            // COUNT is the fallback for unrecognised text, and the update paths test for it to
            // report UnSupportFail. CompareTo is culture-sensitive; a result of 0 counts as equal.
            DSS.DisplayAreaSetting areaData = DSS.DisplayAreaSetting.COUNT;

            if (areaViewString.CompareTo(Glossary.GetString(1004)) == 0)
            {
                areaData = DSS.DisplayAreaSetting.TimeLine;
            }
            else if (areaViewString.CompareTo(Glossary.GetString(1031)) == 0)
            {
                areaData = DSS.DisplayAreaSetting.TimeCounter;
            }
            else if (areaViewString.CompareTo(Glossary.GetString(1716)) == 0)
            {
                areaData = DSS.DisplayAreaSetting.TimeCounterExs;
            }
            else if (areaViewString.CompareTo(Glossary.GetString(1743)) == 0)
            {
                areaData = DSS.DisplayAreaSetting.TimeLineExs;
            }
            else if (areaViewString.CompareTo(Glossary.GetString(1146)) == 0)
            {
                areaData = DSS.DisplayAreaSetting.TimeCounterClear;
            }
            return areaData;
        }

        /// <summary>
        /// ComboBoxの変更（LED_Rec）
        /// </summary>
        /// <param name="sender">oblect sender</param>
        /// <param name="e">EventArgs e</param>
        private void cboLedColorRec_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Any exception from reading the selection or storing it is logged through
                // Log.OutputAndAssert rather than leaving the handler.
                GetSelectedColor(cboLedColorRec, ref selectedColorAtOverwriteRec);
                ApplySetting();
            }
            catch(Exception ex)
            {
                Log.OutputAndAssert(Log.LogType.Error, MethodBase.GetCurrentMethod(), "", ex);
            }
        }

        /// <summary>
        /// ComboBoxの変更（LED_InsertRec）
        /// </summary>
        /// <param name="sender">oblect sender</param>
        /// <param name="e">EventArgs e</param>
        private void cboLedColorInsertRec_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same pattern as the overwrite recording handler, for the insert recording colour
                // field.
                GetSelectedColor(cboLedColorInsertRec, ref selectedColorAtInsertRec);
                ApplySetting();
            }
            catch (Exception ex)
            {
                Log.OutputAndAssert(Log.LogType.Error, MethodBase.GetCurrentMethod(), "", ex);
            }
        }

        /// <summary>
        /// ComboBoxの変更（LED_Play）
        /// </summary>
        /// <param name="sender">oblect sender</param>
        /// <param name="e">EventArgs e</param>
        private void cboLedColorPlay_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Same pattern again, for the playback colour field.
                GetSelectedColor(cboLedColorPlay, ref selectedColorAtPlay);
                ApplySetting();
            }
            catch (Exception ex)
            {
                Log.OutputAndAssert(Log.LogType.Error, MethodBase.GetCurrentMethod(), "", ex);
            }
        }

        /// <summary>
        /// Matches the selected item's Text against the table values and stores the first equal
        /// key. Returns false and leaves color unchanged for an unknown text; the handlers ignore
        /// the result. With no selection, item is null and the exception raised goes to the
        /// handler's catch.
        /// </summary>
        private bool GetSelectedColor(ImageComboBox comboBox, ref OptionManagement.LedColor color)
        {
            ImageComboBoxItem item = (ImageComboBoxItem)(comboBox.SelectedItem);
            if (ledColorToTextTable.ContainsValue(item.Text))
            {
                foreach (var keyAndValue in ledColorToTextTable)
                {
                    if (keyAndValue.Value == item.Text)
                    {
                        color = keyAndValue.Key;
                        break;
                    }
                }
            }
            else
            {
                return false;
            }
            return true;
        }

        private void SelectComboBoxFromColor(ref ImageComboBox comboBox, OptionManagement.LedColor color)
        {
            // FindString returns -1 when no item begins with the text, which clears the selection.
            comboBox.SelectedIndex = comboBox.FindString(ledColorToTextTable[color]);
        }

        /// <summary>
        /// Advaanced Display情報を、デバイスから取得
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <returns></returns>
        private DSS.AdvancedDisplaySetting GetDeviceInformation(DSS.Device targetDevice)
        {
            // Device access is held inside an AutoCriticalSection on the DsDev object; if it
            // cannot be entered, null is returned and every caller here stops.
            using (DSS.AutoCriticalSection section = new DSS.AutoCriticalSection(targetDevice, DSS.DeviceObjectKind.DsDev))
            {
                if (!section.IsEnable())
                {
                    return null;
                }

                // Any missing link from odiDev down to system3Info also gives null.
                if ( targetDevice.storageDev.odiDev                 == null ||
                     targetDevice.storageDev.odiDev.systemInfo      == null ||
                     targetDevice.storageDev.odiDev.systemInfo.system3Info == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, MethodBase.GetCurrentMethod(), "Administrative Settings - AdvancedDisplay情報をデバイスから取得する");

                DSS.AdvancedDisplaySetting devAdvancedDisplaySetting = null;
                
                // A non-OK result is logged, but whatever the out parameter holds is still
                // returned; callers only test for null.
                if (targetDevice.storageDev.odiDev.systemInfo.system3Info.GetAdvancedDisplaySetting(out devAdvancedDisplaySetting) != ResultCode.OK)
                {
                    Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "Administrative Settings - AdvancedDisplay情報の取得に失敗");
                }

                return devAdvancedDisplaySetting;
            }
        }

        #region ILoadableOptionsFromDevice メンバ

        /// <summary>
        /// ILoadable from Deviceインタフェースに定義されている、
        /// ターゲットデバイスからの値取得メソッド
        /// </summary>
        /// <param name="targetDevice">ターゲットデバイス</param>
        public void LoadDataFromDevice(DSS.Device targetDevice)
        {
            // Nothing happens for a null device, nor for a parent that is not a DeviceSettingUC.
            if (targetDevice == null)
            {
                return;
            }
            //-------------------------------------------------------
            // DCP
            //-------------------------------------------------------
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                if ( ((DeviceSettingUC)parentSettingUC).IsDeviceCustomizationTool )
                {
                    // Tool mode loads straight away, without touching SkipOnOptionEdit.
                    LoadDataFromDeviceImpl(targetDevice);
                    return;
                }
                // 
                // DM
                // オプション表示(OnOptionEdit)に飛ばされないように
                SkipOnOptionEdit = true;
                // SkipOnOptionEdit is raised only for the length of this load, which ends in
                // WriteBackOptions.
                LoadDataFromDeviceImpl(targetDevice);
                SkipOnOptionEdit = false;
            }
        }

        /// <summary>
        /// ILoadableOptionsFromDeviceに定義されている、ターゲットへの書き込み
        /// </summary>
        /// <param name="targetDevice">ターゲットデバイス</param>
        /// <param name="option">リモート更新・デバイス書き込み更新フラグ</param>
        /// <returns>デバイス更新結果情報</returns>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(DSS.Device targetDevice, UpdateOption option)
        {
            if (targetDevice == null)
            {
                // Null also comes back below when the parent is not a DeviceSettingUC; in both
                // cases no result rows are produced.
                return null;
            }
            DeviceSettingResult.DeviceUpdateResult[] result = null;
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                //-------------------------------------------------------
                // DCP
                //-------------------------------------------------------
                if (((DeviceSettingUC)parentSettingUC).IsDeviceCustomizationTool )
                {
                    // The DCP path builds its rows from the device's current values and the
                    // controls, then writes all control values and lock states.
                    result = UpdateDataToDeviceForDCP(targetDevice, option);
                }
                //-------------------------------------------------------
                // DM
                //-------------------------------------------------------
                else
                {
                    // The DM path honours the device's own locks, changing only unlocked,
                    // supported values, and leaves the lock states as read.
                    result = UpdateDataToDeviceForDM(targetDevice, option);
                }
            }
            return result;
        }

        /// <summary>
        /// ILoadableOptionsFromDeviceに定義されている、初期化実行（初期化ボタン押下時に以下メソッドを実行）
        /// </summary>
        /// <param name="targetDevice">ターゲットデバイス</param>
        /// <param name="option">リモート更新・デバイス書き込み更新フラグ</param>
        /// <returns>デバイス更新結果情報</returns>
        public DeviceSettingResult.DeviceUpdateResult[] ResetData(DSS.Device targetDevice, UpdateOption option)
        {
            DeviceSettingResult.DeviceUpdateResult[] result = null;
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC settingUC = (DeviceSettingUC)parentSettingUC;
                // Reached only with a DeviceSettingUC parent; otherwise null is returned and
                // nothing is reset. With a null device, ResetDataImpl still resets the controls
                // and the cache, and only the device write returns null.
                result = ResetDataImpl(targetDevice, option);
            }
            return result;
        }
        #endregion


        #region private method

        /// <summary>
        /// Device情報取得
        /// </summary>
        /// <param name="targetDevice"></param>
        private void LoadDataFromDeviceImpl(DSS.Device targetDevice)
        {
            // Reads the device and shows its values; WriteBackOptions then copies the controls
            // into the cache and hands it to the DeviceInfoManager, so the stored copy matches the
            // device. If the device cannot be read, nothing changes.
            DSS.AdvancedDisplaySetting devAdvancedDisplaySetting = GetDeviceInformation(targetDevice);
            if (devAdvancedDisplaySetting == null)
            {
                return;
            }

            LoadDeviceInfoData(devAdvancedDisplaySetting);
            WriteBackOptions();
        }

        /// <summary>
        /// Device情報更新（DCP用）
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDCP(DSS.Device targetDevice, UpdateOption option)
        {
            // 各種設定値の参照
            DSS.AdvancedDisplaySetting devAdvancedDisplaySetting = GetDeviceInformation(targetDevice);
            // Null means the device could not be read; no rows are returned and nothing is
            // written.
            if (devAdvancedDisplaySetting == null)
            {
                return null;
            }

            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();    // 更新結果

            // LCD Information
            DSS.DisplayAreaSetting viewUpperArea = DSS.DisplayAreaSetting.COUNT;
            // COUNT marks no usable selection: both stay COUNT when a combo has no selection or
            // its text is unknown.
            DSS.DisplayAreaSetting viewLowerArea = DSS.DisplayAreaSetting.COUNT;
            if (this.cboUpperArea.SelectedItem != null)
            {
                viewUpperArea = GetAreaDataFromViewString(this.cboUpperArea.SelectedItem.ToString());
            }
            if (this.cboLowerArea.SelectedItem != null)
            {
                viewLowerArea = GetAreaDataFromViewString(this.cboLowerArea.SelectedItem.ToString());
            }

            DeviceSettingResult.DeviceUpdateResult result;
            // Each row caption joins the LCD group caption with that area's caption.
            string title = Glossary.GetString(2449) + " - ";
            // Upper row: UnSupportFail if the device reports COUNT or the page has no usable
            // value; AnotherAreaLockFail if the device's lower area is locked and already holds
            // the value picked for upper; otherwise Success. Example: lower locked on TimeCounter
            // and upper picked as TimeCounter gives AnotherAreaLockFail.
            if (devAdvancedDisplaySetting.upperAreaSetting != DSS.DisplayAreaSetting.COUNT)
            {
                if (viewUpperArea != DSS.DisplayAreaSetting.COUNT)
                {
                    // アンダー側が、ロック中のケース（Lower側の設定値をハジいて、Upper側に割り当てる不具合対策)
                    if (devAdvancedDisplaySetting.lowerAreaLockSetting == DSS.LockSetting.Locked &&
                        viewUpperArea == devAdvancedDisplaySetting.lowerAreaSetting
                        )
                    {
                        result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.AnotherAreaLockFail);
                    }
                    // 通常書き込み
                    else
                    {
                        result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                    }
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            resultList.Add(result);

            // The lower row mirrors the upper one with the two areas swapped.
            if (devAdvancedDisplaySetting.lowerAreaSetting != DSS.DisplayAreaSetting.COUNT )
            {
                if (viewLowerArea != DSS.DisplayAreaSetting.COUNT)  // 設定データ不正値のチェック追加
                {
                    // アッパー側が、ロックを行っているか
                    if (devAdvancedDisplaySetting.upperAreaLockSetting == DSS.LockSetting.Locked &&
                        viewLowerArea == devAdvancedDisplaySetting.upperAreaSetting)
                    {
                        result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.AnotherAreaLockFail);
                    }
                    // 通常書き込み
                    else
                    {
                        result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                    }
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            resultList.Add(result);

            // LED Color

            title = Glossary.GetString(2450) + " - ";
            // A device LED value of EqualNone is reported as UnSupportFail; any other value as
            // Success.
            if (devAdvancedDisplaySetting.LedColorOverwriteRec == DSS.LedColor.EqualNone)
            {
                result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(2451), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(2451), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            resultList.Add(result);
            if (devAdvancedDisplaySetting.LedColorInsertRec == DSS.LedColor.EqualNone)
            {
                result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(2452), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(2452), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            resultList.Add(result);
            if (devAdvancedDisplaySetting.LedColorPlay == DSS.LedColor.EqualNone)
            {
                result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(2453), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(2453), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            resultList.Add(result);

            // 画面の設定値をデバイス設定情報へ書き込む
            WriteDeviceInfoData(ref devAdvancedDisplaySetting);
            
            // The rows above only report. By this point WriteDeviceInfoData has already copied
            // every selected area, lock state and colour from the page into the object written
            // next, whatever each row says.
            Log.Output(Log.LogType.Info, MethodBase.GetCurrentMethod(), "Administrative Settings - AdvancedDisplay情報をデバイスへ設定する");
            ResultCode result2 = ResultCode.OK;
            // The critical section is entered again for the write; failing to enter it gives
            // CriticalSectionNotEnough.
            using (DSS.AutoCriticalSection section = new DSS.AutoCriticalSection(targetDevice, DSS.DeviceObjectKind.DsDev))
            {
                if (!section.IsEnable())
                {
                    result2 = ResultCode.CriticalSectionNotEnough;
                }
                else
                {
                    // The returned rows are built before the write. When the write does not
                    // succeed, null is returned instead of them.
                    result2 = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetAdvancedDisplaySetting(devAdvancedDisplaySetting, option);
                }
            }

            if (result2 != ResultCode.OK)
            {
                // Every non-OK code, including CriticalSectionNotEnough, is logged here.
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "Administrative Settings - AdvancedDisplay情報の設定に失敗");
                return null;
            }

            // On success there are five rows: upper, lower, then the three LED states.
            return resultList.ToArray();
        }

        /// <summary>
        /// Device情報更新（DM用）
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDM(DSS.Device targetDevice, UpdateOption option)
        {
            // 各種設定値の参照
            DSS.AdvancedDisplaySetting devAdvancedDisplaySetting = GetDeviceInformation(targetDevice);
            if (devAdvancedDisplaySetting == null)
            {
                return null;
            }

            List<DeviceSettingResult.DeviceUpdateResult> resultList = new List<DeviceSettingResult.DeviceUpdateResult>();    // 更新結果

            // LCD Information
            DSS.DisplayAreaSetting viewUpperArea = DSS.DisplayAreaSetting.COUNT;
            DSS.DisplayAreaSetting viewLowerArea = DSS.DisplayAreaSetting.COUNT;
            if (this.cboUpperArea.SelectedItem != null)
            {
                viewUpperArea = GetAreaDataFromViewString(this.cboUpperArea.SelectedItem.ToString());
            }
            if (this.cboLowerArea.SelectedItem != null)
            {
                viewLowerArea = GetAreaDataFromViewString(this.cboLowerArea.SelectedItem.ToString());
            }

            DeviceSettingResult.DeviceUpdateResult result;
            string title = Glossary.GetString(2449) + " - ";
            // A device-locked upper area gives LockFail and keeps its value. Otherwise the same
            // checks as in the DCP path apply, and only a Success outcome copies the page's value
            // into the object that is written.
            if (devAdvancedDisplaySetting.upperAreaLockSetting != DSS.LockSetting.Locked)
            {
                if (devAdvancedDisplaySetting.upperAreaSetting != DSS.DisplayAreaSetting.COUNT)
                {
                    if (viewUpperArea != DSS.DisplayAreaSetting.COUNT)
                    {
                        // アンダー側が、ロック中のケース（Lower側の設定値をハジいて、Upper側に割り当てる不具合対策)
                        if (devAdvancedDisplaySetting.lowerAreaLockSetting == DSS.LockSetting.Locked &&
                            viewUpperArea == devAdvancedDisplaySetting.lowerAreaSetting
                            )
                        {
                            result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.AnotherAreaLockFail);
                        }
                        else
                        {
                            devAdvancedDisplaySetting.upperAreaSetting = viewUpperArea;
                            result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                        }
                    }
                    else
                    {
                        result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                    }
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1879), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(result);

            // Lower mirrors upper. Example: device upper locked on TimeLine and lower picked as
            // TimeLine gives AnotherAreaLockFail, and the lower area keeps its device value.
            if (devAdvancedDisplaySetting.lowerAreaLockSetting != DSS.LockSetting.Locked)
            {
                if (devAdvancedDisplaySetting.lowerAreaSetting != DSS.DisplayAreaSetting.COUNT)
                {
                    if (viewLowerArea != DSS.DisplayAreaSetting.COUNT)  // 設定データ不正値のチェック追加
                    {
                        // アッパー側が、ロックを行っているか
                        if (devAdvancedDisplaySetting.upperAreaLockSetting == DSS.LockSetting.Locked &&
                            viewLowerArea == devAdvancedDisplaySetting.upperAreaSetting)
                        {
                            result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.AnotherAreaLockFail);
                        }
                        else
                        {
                            devAdvancedDisplaySetting.lowerAreaSetting = viewLowerArea;
                            result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                        }
                    }
                    else
                    {
                        result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                    }
                }
                else
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(1880), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            resultList.Add(result);

            // LED Color
            title = Glossary.GetString(2450);
            // A locked LED group yields one LockFail row captioned with the group name alone and
            // keeps all three colours as read; otherwise each state gets its own row, captioned
            // with " - " and the state name.
            if (devAdvancedDisplaySetting.LedColorLockSetting == DSS.LockSetting.Locked)
            {
                result = new DeviceSettingResult.DeviceUpdateResult(title, DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
                resultList.Add(result);
            }
            else
            {
                title += " - ";
                if (devAdvancedDisplaySetting.LedColorOverwriteRec == DSS.LedColor.EqualNone)
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(2451), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                else
                {
                    // Only supported states take the page's colour; ConvertColorToDevice leaves
                    // the device value in place if the option has no pair.
                    ConvertColorToDevice(this.selectedColorAtOverwriteRec, ref devAdvancedDisplaySetting.LedColorOverwriteRec);
                    result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(2451), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                resultList.Add(result);
                if (devAdvancedDisplaySetting.LedColorInsertRec == DSS.LedColor.EqualNone)
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(2452), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                else
                {
                    ConvertColorToDevice(this.selectedColorAtInsertRec, ref devAdvancedDisplaySetting.LedColorInsertRec);
                    result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(2452), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                resultList.Add(result);
                if (devAdvancedDisplaySetting.LedColorPlay == DSS.LedColor.EqualNone)
                {
                    result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(2453), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                else
                {
                    ConvertColorToDevice(this.selectedColorAtPlay, ref devAdvancedDisplaySetting.LedColorPlay);
                    result = new DeviceSettingResult.DeviceUpdateResult(title + Glossary.GetString(2453), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                resultList.Add(result);
            }

            // The object sent holds the device's own lock settings as read, since this path never
            // assigns them.
            Log.Output(Log.LogType.Info, MethodBase.GetCurrentMethod(), "Administrative Settings - AdvancedDisplay情報をデバイスへ設定する");
            ResultCode result2 = ResultCode.OK;
            using (DSS.AutoCriticalSection section = new DSS.AutoCriticalSection(targetDevice, DSS.DeviceObjectKind.DsDev))
            {
                if (!section.IsEnable())
                {
                    result2 = ResultCode.CriticalSectionNotEnough;
                }
                else
                {
                    result2 = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetAdvancedDisplaySetting(devAdvancedDisplaySetting, option);
                }
            }

            if (result2 != ResultCode.OK)
            {
                Log.Output(Log.LogType.Error, MethodBase.GetCurrentMethod(), "Administrative Settings - AdvancedDisplay情報の設定に失敗");
                return null;
            }

            // Two area rows plus either one LED row or three.
            return resultList.ToArray();            
        }

        /// <summary>
        /// Device情報初期化
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <param name="option"></param>
        /// <returns></returns>
        private DeviceSettingResult.DeviceUpdateResult[] ResetDataImpl(DSS.Device targetDevice, UpdateOption option)
        {
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC settingUC = (DeviceSettingUC)parentSettingUC;
                // Asks the DeviceInfoManager for the initial settings for this DeviceName, filling
                // the cache through ref and passing the tool-mode flag along.
                settingUC.DeviceInfoManager.GetInitAdvancedDisplaySetting(this.DeviceName,
                                                                             ref this.advancedDisplaySettingData, 
                                                                             settingUC.IsDeviceCustomizationTool);
            }
            // The controls must show the initial values before UpdateDataToDevice, because both
            // update paths read the controls and colour fields, not the cache.
            LoadDeviceInfoData(advancedDisplaySettingData);
            DeviceSettingResult.DeviceUpdateResult[] rtnList = UpdateDataToDevice(targetDevice, option);
            // The cache, now holding the control values, goes back to the DeviceInfoManager even
            // when the device write returned null.
            WriteBackOptions();

            return rtnList;

        }

        #endregion

    }
}
