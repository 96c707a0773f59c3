/*
 * A user control that lets each of four pedal positions (top, left, right, center) be given one of
 * eleven functions, two of which also take a value from a secondary dropdown.
 * SetEachProfileSettings calls SetControls to fill the lists and read the destination code.
 * LoadOptions then finds the pedal element in the cached device's element table, selects the
 * stored or default entries, and sets the group's lock. Changing a pedal refreshes its sub
 * dropdown, and changing a sub dropdown saves all four pedals through WriteBackOptions. The
 * inherited _blnDataLoading flag keeps selection changes made by code during loading from being
 * saved.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using OptionManagement;
using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// Device-RS-31タブのPedal Customizeグループコントロール
    /// </summary>
    public class DeviceRS31PedalCustomizeDetailUC : DesktopAppDeviceFootSwitchPedalCustomizeDetailUC
    {
        #region ===================== メンバー変数 =====================

        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Group box that holds every control on this panel; LoadOptions sets its ControlLocked
        /// from the element's group and user values.
        /// </summary>
        private LockGroupBox _grpPedalCustomize;
        /// <summary>
        /// Main pedal dropdowns. Each holds the same eleven entries from SetControls, and its
        /// selected index plus one is the value stored in the element.
        /// </summary>
        private ComboBox cboRight;
        private ComboBox cboCenter;
        private ComboBox cboLeft;
        private PictureBox pctDeviceImage;
        private ComboBox cboTop;
        private Label lblTop;
        private ComboBox cboTopSub;
        private Label lblCenter;
        private Label lblRight;
        private Label lblLeft;
        /// <summary>
        /// Secondary dropdowns, one per pedal. SetControls hides and disables them, and all four
        /// are wired to cboSub_SelectedIndexChanged.
        /// </summary>
        private ComboBox cboCenterSub;
        private ComboBox cboRightSub;
        private ComboBox cboLeftSub;

        /// <summary>
        /// Pedal element found by LoadOptions. While it is null, WriteBackOptions saves nothing and
        /// the pedal handlers pass empty strings as the stored sub values.
        /// </summary>
        private OptionManagement.CfgDvElmtPedalCustomForRS31 _objCfgDvElmtPedalCustom;
        /// <summary>
        /// Key under which LoadOptions found the element, so WriteBackOptions can put the edited
        /// element back in the same slot of the table.
        /// </summary>
        private string _strHashtableKey;

        /// <summary>
        /// Filled by SetControls and read by LoadOptions to choose default selections, so
        /// SetControls has to run before LoadOptions.
        /// </summary>
        private string _destinationCode;
        #endregion ================== メンバー変数 =====================

        #region ===================== コンストラクタ / デストラクタ =====================

        public DeviceRS31PedalCustomizeDetailUC()
        {
            InitializeComponent();
        }
        #endregion ================== コンストラクタ / デストラクタ =====================

        #region ===================== メソッド =====================
        /// <summary>
        /// フットスイッチの画像を返す
        /// </summary>
        /// <returns></returns>
        protected override Image GetGeneralFootSwitchImage()
        {
            // Resource image handed to the base class; GetDeuFootSwitchImage below supplies the
            // other variant under its own resource name.
            return GUIResourceLib.Accessor.GetImage("MM_RS31_withLabel");
        }

        /// <summary>
        /// フットスイッチの画像を返す
        /// </summary>
        /// <returns></returns>
        protected override Image GetDeuFootSwitchImage()
        {
            return GUIResourceLib.Accessor.GetImage("MM_RS31_withLabelDEU");
        }

        /// <summary>
        /// The command of a pedal's entry (its index in the list SetControls fills) that has a sub
        /// setting: entry 9 is the speed control and entry 10 the noise cancel; the others have none.
        /// </summary>
        private static CommonMethods.PedalCommand SubFunctionCommand(int index)
        {
            // Worked cases: index 9 gives SpeedControl and index 10 gives NoiseCancel. Any other
            // index, such as 3 or -1 for no selection, gives Disable.
            return index == 9 ? CommonMethods.PedalCommand.SpeedControl : index == 10 ? CommonMethods.PedalCommand.NoiseCancel : CommonMethods.PedalCommand.Disable;
        }

        /// <summary>
        /// コントロールの初期化
        /// </summary>
        private void SetControls()
        {
            // Each pedal label is its position text from the glossary followed by the same suffix
            // text, 2252.
            _grpPedalCustomize.Text = Glossary.GetString(1740);
            lblTop.Text = Glossary.GetString(2356) + Glossary.GetString(2252);
            lblLeft.Text = Glossary.GetString(2357) + Glossary.GetString(2252);
            lblRight.Text = Glossary.GetString(2358) + Glossary.GetString(2252);
            lblCenter.Text = Glossary.GetString(2359) + Glossary.GetString(2252);

            // The order of this list is the stored encoding. Entry i is saved as i + 1, and
            // entries 9 and 10 are the ones with sub settings, so inserting or reordering entries
            // changes the meaning of saved values and of SubFunctionCommand.
            string[] arrFunction = new string[]
                                     {
                                         Glossary.GetString(1757), 
                                         Glossary.GetString(1692), 
                                         Glossary.GetString(1885), 
                                         Glossary.GetString(2115),
                                         Glossary.GetString(2116),
                                         Glossary.GetString(2351),
                                         Glossary.GetString(2342), 
                                         Glossary.GetString(2352),
                                         Glossary.GetString(2353), 
                                         Glossary.GetString(2354), 
                                         Glossary.GetString(2355)
                                     };
            // Clearing first keeps each list at eleven entries when SetControls runs again for
            // another profile.
            cboTop.Items.Clear();
            cboLeft.Items.Clear();
            cboRight.Items.Clear();
            cboCenter.Items.Clear();
            cboTop.Items.AddRange(arrFunction);
            cboLeft.Items.AddRange(arrFunction);
            cboRight.Items.AddRange(arrFunction);
            cboCenter.Items.AddRange(arrFunction);

            // Sub dropdowns start hidden and disabled; the pedal handlers later pass each one to
            // SetSubFunctionComboBox once its pedal has a selection.
            cboTopSub.Enabled = false;
            cboTopSub.Visible = false;
            cboLeftSub.Enabled = false;
            cboLeftSub.Visible = false;
            cboRightSub.Enabled = false;
            cboRightSub.Visible = false;
            cboCenterSub.Enabled = false;
            cboCenterSub.Visible = false;

            _blnDataLoading = true;

            // LoadOptions compares this code with "4" and "6" to pick default selections.
            CommonMethods.GetDestinationCode(out _destinationCode);

            // A new Bitmap built with the picture box size scales the device image to fit the box.
            var pctImage = new Bitmap(this.GetFootSwitchImage(), pctDeviceImage.Size);
            pctDeviceImage.Image = pctImage;

            _blnDataLoading = false;

        }

        /// <summary>
        /// OptionManagerにコントロールの状態を格納
        /// </summary>
        /// <returns></returns>
        public override bool WriteBackOptions()
        {
            // A true result means success. It stays false when the cached device or the element is
            // missing; otherwise it follows the base write-back and then the result of the save.
            Boolean blnErrorFlag = false;

            if (cacheDevice != null && _objCfgDvElmtPedalCustom != null)
            {
                blnErrorFlag = base.WriteBackOptions();
                if (blnErrorFlag == true)
                {
                    // Worked case: the speed control entry at index 9 is stored as 10, and no
                    // selection (-1) is stored as 0.
                    _objCfgDvElmtPedalCustom.PedalCustomizeTop = (uint)(cboTop.SelectedIndex + 1);
                    // Only the sub value for the chosen function is written. The other stored sub
                    // value for this pedal is left as it was, so switching away from speed control
                    // keeps its old value.
                    if (cboTop.SelectedIndex == 9)
                    {
                        // Speed control text is passed through TrimPercentText before it is
                        // stored, while noise cancel text is stored exactly as it is shown.
                        string strValue = (string)cboTopSub.SelectedItem;
                        _objCfgDvElmtPedalCustom.PedalCustomTopSpeedControl = TrimPercentText(strValue);
                    }
                    else if (cboTop.SelectedIndex == 10)
                    {
                        _objCfgDvElmtPedalCustom.PedalCustomTopNoiseCancel = (string)cboTopSub.SelectedItem;
                    }

                    _objCfgDvElmtPedalCustom.PedalCustomizeLeft = (uint)(cboLeft.SelectedIndex + 1);
                    if (cboLeft.SelectedIndex == 9)
                    {
                        string strValue = (string)cboLeftSub.SelectedItem;
                        _objCfgDvElmtPedalCustom.PedalCustomLeftSpeedControl = TrimPercentText(strValue);
                    }
                    else if (cboLeft.SelectedIndex == 10)
                    {
                        _objCfgDvElmtPedalCustom.PedalCustomLeftNoiseCancel = (string)cboLeftSub.SelectedItem;
                    }

                    _objCfgDvElmtPedalCustom.PedalCustomizeRight = (uint)(cboRight.SelectedIndex + 1);
                    if (cboRight.SelectedIndex == 9)
                    {
                        string strValue = (string)cboRightSub.SelectedItem;
                        _objCfgDvElmtPedalCustom.PedalCustomRightSpeedControl = TrimPercentText(strValue);
                    }
                    else if (cboRight.SelectedIndex == 10)
                    {
                        _objCfgDvElmtPedalCustom.PedalCustomRightNoiseCancel = (string)cboRightSub.SelectedItem;
                    }

                    _objCfgDvElmtPedalCustom.PedalCustomizeCenter = (uint)(cboCenter.SelectedIndex + 1);
                    if (cboCenter.SelectedIndex == 9)
                    {
                        string strValue = (string)cboCenterSub.SelectedItem;
                        _objCfgDvElmtPedalCustom.PedalCustomCenterSpeedControl = TrimPercentText(strValue);
                    }
                    else if (cboCenter.SelectedIndex == 10)
                    {
                        _objCfgDvElmtPedalCustom.PedalCustomCenterNoiseCancel = (string)cboCenterSub.SelectedItem;
                    }

                    // The element goes back under the key recorded by LoadOptions, and the table
                    // is assigned back to the device before SetCfgDvDevice saves it.
                    Hashtable hstElementList = cacheDevice.hstElementList;
                    hstElementList[_strHashtableKey] = _objCfgDvElmtPedalCustom;
                    cacheDevice.hstElementList = hstElementList;

                    // Success here means only that the option manager returned NoError.
                    blnErrorFlag = ((OptionManagement.IOptionManager)CacheOptionManager).SetCfgDvDevice(cacheDevice) == OptionManagement.Return.NoError;
                }
            }
            return blnErrorFlag;
        }

        #region Overrides
        /// <summary>
        /// Runs SetControls, which fills the lists that LoadOptions then selects from.
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            SetControls();
        }

        /// <summary>
        /// OptionManagerから情報を取得し設定する
        /// </summary>
        protected override void LoadOptions()
        {
            // With no cached device nothing is loaded, and base.LoadOptions is not called either.
            if (cacheDevice == null)
            {
                return;
            }

            // Setting SelectedIndex below raises the pedal handlers. While this flag is set,
            // cboSub_SelectedIndexChanged skips WriteBackOptions, so loading does not save
            // anything.
            _blnDataLoading = true;

            // RS-31情報を取得する
            foreach (DictionaryEntry item in cacheDevice.hstElementList)
            {
                // Takes the first entry, in the table's enumeration order, whose type is exactly
                // CfgDvElmtPedalCustomForRS31; an entry of a derived type would not match.
                if (item.Value.GetType() == typeof(OptionManagement.CfgDvElmtPedalCustomForRS31))
                {
                    _objCfgDvElmtPedalCustom = (OptionManagement.CfgDvElmtPedalCustomForRS31)item.Value;
                    _strHashtableKey = item.Key.ToString();
                    break;
                }
            }

            if (_objCfgDvElmtPedalCustom != null)
            {
                UInt32 uintPedalCustomizeValue = _objCfgDvElmtPedalCustom.PedalCustomizeTop;
                // Int32.MaxValue, cast to unsigned, marks an unset value. Any other value v
                // selects entry v - 1: 10 selects the speed control entry 9, and 0 gives -1, which
                // clears the selection.
                if (uintPedalCustomizeValue != (UInt32)Int32.MaxValue)
                {
                    cboTop.SelectedIndex = (int)uintPedalCustomizeValue - 1;
                }
                else
                {
                    // Defaults for unset values: destination "4" gives top 9, left 1, right 0 and
                    // center 2. Any other code, "6" included, gives top 1, left 0, right 2 and
                    // center 3.
                    if (_destinationCode.Equals("4"))
                    {
                        cboTop.SelectedIndex = 9;
                    }
                    else if (_destinationCode.Equals("6"))
                    {
                        cboTop.SelectedIndex = 1;
                    }
                    else
                    {
                        cboTop.SelectedIndex = 1;
                    }
                }

                uintPedalCustomizeValue = _objCfgDvElmtPedalCustom.PedalCustomizeLeft;
                if (uintPedalCustomizeValue != (UInt32)Int32.MaxValue)
                {
                    cboLeft.SelectedIndex = (int)uintPedalCustomizeValue - 1;
                }
                else
                {
                    if (_destinationCode.Equals("4"))
                    {
                        cboLeft.SelectedIndex = 1;
                    }
                    else if (_destinationCode.Equals("6"))
                    {
                        cboLeft.SelectedIndex = 0;
                    }
                    else
                    {
                        cboLeft.SelectedIndex = 0;
                    }
                }

                uintPedalCustomizeValue = _objCfgDvElmtPedalCustom.PedalCustomizeRight;
                if (uintPedalCustomizeValue != (UInt32)Int32.MaxValue)
                {
                    cboRight.SelectedIndex = (int)uintPedalCustomizeValue - 1;
                }
                else
                {
                    if (_destinationCode.Equals("4"))
                    {
                        cboRight.SelectedIndex = 0;
                    }
                    else if (_destinationCode.Equals("6"))
                    {
                        cboRight.SelectedIndex = 2;
                    }
                    else
                    {
                        cboRight.SelectedIndex = 2;
                    }
                }

                uintPedalCustomizeValue = _objCfgDvElmtPedalCustom.PedalCustomizeCenter;
                if (uintPedalCustomizeValue != (UInt32)Int32.MaxValue)
                {
                    cboCenter.SelectedIndex = (int)uintPedalCustomizeValue - 1;
                }
                else
                {
                    if (_destinationCode.Equals("4"))
                    {
                        cboCenter.SelectedIndex = 2;
                    }
                    else if (_destinationCode.Equals("6"))
                    {
                        cboCenter.SelectedIndex = 3;
                    }
                    else
                    {
                        cboCenter.SelectedIndex = 3;
                    }
                }

                _grpPedalCustomize.ControlLocked = GetLockCondition(
                                                    _objCfgDvElmtPedalCustom.PedalCustomizeGroup,
                                                    _objCfgDvElmtPedalCustom.PedalCustomizeUser);
            }
            else
            {
                // A missing element is only logged, and the dropdowns keep whatever selections
                // they already had.
                Log.Output(Log.LogType.Error,
                                "DeviceFootSwitchRS31PedalCustomizeDetailUC",
                                "LoadOptions",
                                "OptionManagerにDevice/RS-31/ElementType=202のXML情報がない");
            }

            // The flag is cleared before base.LoadOptions, so the base load runs with normal
            // change handling.
            _blnDataLoading = false;
            base.LoadOptions();
        }

        public override void CallLoadOptions()
        {
            // Public entry point that lets callers reload this panel from the cached device.
            LoadOptions();
        }
        #endregion

        #region イベント
        /// <summary>
        /// コンボボックスの値変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboTop_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Without an element both stored sub values stay empty strings.
            string strValue = string.Empty;
            string strValueB = string.Empty;
            if (_objCfgDvElmtPedalCustom != null)
            {
                strValue = _objCfgDvElmtPedalCustom.PedalCustomTopSpeedControl;
                strValueB = _objCfgDvElmtPedalCustom.PedalCustomTopNoiseCancel;
            }
            // Passes the pedal's stored speed control and noise cancel values together with the
            // command for the new entry. Entries without a sub setting get Disable.
            SetSubFunctionComboBox(SubFunctionCommand(cboTop.SelectedIndex), cboTopSub, strValue, strValueB);

            ApplySetting();
        }

        /// <summary>
        /// コンボボックスの値変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboLeft_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strValue = string.Empty;
            string strValueB = string.Empty;
            if (_objCfgDvElmtPedalCustom != null)
            {
                strValue = _objCfgDvElmtPedalCustom.PedalCustomLeftSpeedControl;
                strValueB = _objCfgDvElmtPedalCustom.PedalCustomLeftNoiseCancel;
            }
            // Same steps as the top pedal, using the left pedal's stored sub values.
            SetSubFunctionComboBox(SubFunctionCommand(cboLeft.SelectedIndex), cboLeftSub, strValue, strValueB);

            ApplySetting();
        }

        /// <summary>
        /// コンボボックスの値変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboRight_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strValue = string.Empty;
            string strValueB = string.Empty;
            if (_objCfgDvElmtPedalCustom != null)
            {
                strValue = _objCfgDvElmtPedalCustom.PedalCustomRightSpeedControl;
                strValueB = _objCfgDvElmtPedalCustom.PedalCustomRightNoiseCancel;
            }
            // Same steps as the top pedal, using the right pedal's stored sub values.
            SetSubFunctionComboBox(SubFunctionCommand(cboRight.SelectedIndex), cboRightSub, strValue, strValueB);

            ApplySetting();
        }

        /// <summary>
        /// コンボボックスの値変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboCenter_SelectedIndexChanged(object sender, EventArgs e)
        {
            string strValue = string.Empty;
            string strValueB = string.Empty;
            if (_objCfgDvElmtPedalCustom != null)
            {
                strValue = _objCfgDvElmtPedalCustom.PedalCustomCenterSpeedControl;
                strValueB = _objCfgDvElmtPedalCustom.PedalCustomCenterNoiseCancel;
            }
            // Same steps as the top pedal, using the center pedal's stored sub values.
            SetSubFunctionComboBox(SubFunctionCommand(cboCenter.SelectedIndex), cboCenterSub, strValue, strValueB);

            ApplySetting();
        }

        /// <summary>
        /// コンボボックスの値変更イベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cboSub_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only changes made outside loading are saved. Selection changes made by code while
            // _blnDataLoading is set do not write back.
            if (!_blnDataLoading)
            {
                WriteBackOptions();
            }

            // ApplySetting runs whether or not a write-back happened.
            ApplySetting();
        }
        #endregion

        #endregion ===================== メソッド =====================

        #region ===================== Dispose =====================
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">
        /// マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // The component container is disposed only on an explicit Dispose, not from a
            // finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region ===================== コンポーネントデザイナで生成されたコード =====================

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceRS31PedalCustomizeDetailUC));
            this._grpPedalCustomize = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.lblCenter = new System.Windows.Forms.Label();
            this.lblRight = new System.Windows.Forms.Label();
            this.lblLeft = new System.Windows.Forms.Label();
            this.lblTop = new System.Windows.Forms.Label();
            this.cboCenterSub = new System.Windows.Forms.ComboBox();
            this.cboRightSub = new System.Windows.Forms.ComboBox();
            this.cboLeftSub = new System.Windows.Forms.ComboBox();
            this.cboTopSub = new System.Windows.Forms.ComboBox();
            this.cboRight = new System.Windows.Forms.ComboBox();
            this.pctDeviceImage = new System.Windows.Forms.PictureBox();
            this.cboLeft = new System.Windows.Forms.ComboBox();
            this.cboCenter = new System.Windows.Forms.ComboBox();
            this.cboTop = new System.Windows.Forms.ComboBox();
            this._grpPedalCustomize.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctDeviceImage)).BeginInit();
            this.SuspendLayout();
            // 
            // _grpPedalCustomize
            // 
            this._grpPedalCustomize.Controls.Add(this.lblCenter);
            this._grpPedalCustomize.Controls.Add(this.lblRight);
            this._grpPedalCustomize.Controls.Add(this.lblLeft);
            this._grpPedalCustomize.Controls.Add(this.lblTop);
            this._grpPedalCustomize.Controls.Add(this.cboCenterSub);
            this._grpPedalCustomize.Controls.Add(this.cboRightSub);
            this._grpPedalCustomize.Controls.Add(this.cboLeftSub);
            this._grpPedalCustomize.Controls.Add(this.cboTopSub);
            this._grpPedalCustomize.Controls.Add(this.cboRight);
            this._grpPedalCustomize.Controls.Add(this.pctDeviceImage);
            this._grpPedalCustomize.Controls.Add(this.cboLeft);
            this._grpPedalCustomize.Controls.Add(this.cboCenter);
            this._grpPedalCustomize.Controls.Add(this.cboTop);
            this._grpPedalCustomize.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("_grpPedalCustomize.ExecudeControls")));
            this._grpPedalCustomize.Location = new System.Drawing.Point(7, 4);
            this._grpPedalCustomize.Name = "_grpPedalCustomize";
            this._grpPedalCustomize.Size = new System.Drawing.Size(593, 325);
            this._grpPedalCustomize.TabIndex = 0;
            this._grpPedalCustomize.TabStop = false;
            this._grpPedalCustomize.Text = "grpPedalCustomize";
            // 
            // lblCenter
            // 
            this.lblCenter.AutoSize = true;
            this.lblCenter.Location = new System.Drawing.Point(32, 289);
            this.lblCenter.Name = "lblCenter";
            this.lblCenter.Size = new System.Drawing.Size(63, 15);
            this.lblCenter.TabIndex = 8;
            this.lblCenter.Text = "CENTER: ";
            // 
            // lblRight
            // 
            this.lblRight.AutoSize = true;
            this.lblRight.Location = new System.Drawing.Point(32, 257);
            this.lblRight.Name = "lblRight";
            this.lblRight.Size = new System.Drawing.Size(49, 15);
            this.lblRight.TabIndex = 8;
            this.lblRight.Text = "RIGHT: ";
            // 
            // lblLeft
            // 
            this.lblLeft.AutoSize = true;
            this.lblLeft.Location = new System.Drawing.Point(32, 225);
            this.lblLeft.Name = "lblLeft";
            this.lblLeft.Size = new System.Drawing.Size(41, 15);
            this.lblLeft.TabIndex = 8;
            this.lblLeft.Text = "LEFT: ";
            // 
            // lblTop
            // 
            this.lblTop.AutoSize = true;
            this.lblTop.Location = new System.Drawing.Point(32, 193);
            this.lblTop.Name = "lblTop";
            this.lblTop.Size = new System.Drawing.Size(37, 15);
            this.lblTop.TabIndex = 8;
            this.lblTop.Text = "TOP: ";
            // 
            // cboCenterSub
            // 
            this.cboCenterSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCenterSub.FormattingEnabled = true;
            this.cboCenterSub.Location = new System.Drawing.Point(416, 285);
            this.cboCenterSub.Name = "cboCenterSub";
            this.cboCenterSub.Size = new System.Drawing.Size(104, 23);
            this.cboCenterSub.TabIndex = 8;
            this.cboCenterSub.SelectedIndexChanged += new System.EventHandler(this.cboSub_SelectedIndexChanged);
            // 
            // cboRightSub
            // 
            this.cboRightSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRightSub.FormattingEnabled = true;
            this.cboRightSub.Location = new System.Drawing.Point(416, 253);
            this.cboRightSub.Name = "cboRightSub";
            this.cboRightSub.Size = new System.Drawing.Size(104, 23);
            this.cboRightSub.TabIndex = 6;
            this.cboRightSub.SelectedIndexChanged += new System.EventHandler(this.cboSub_SelectedIndexChanged);
            // 
            // cboLeftSub
            // 
            this.cboLeftSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLeftSub.FormattingEnabled = true;
            this.cboLeftSub.Location = new System.Drawing.Point(416, 221);
            this.cboLeftSub.Name = "cboLeftSub";
            this.cboLeftSub.Size = new System.Drawing.Size(104, 23);
            this.cboLeftSub.TabIndex = 4;
            this.cboLeftSub.SelectedIndexChanged += new System.EventHandler(this.cboSub_SelectedIndexChanged);
            // 
            // cboTopSub
            // 
            this.cboTopSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTopSub.FormattingEnabled = true;
            this.cboTopSub.Location = new System.Drawing.Point(416, 189);
            this.cboTopSub.Name = "cboTopSub";
            this.cboTopSub.Size = new System.Drawing.Size(104, 23);
            this.cboTopSub.TabIndex = 2;
            this.cboTopSub.SelectedIndexChanged += new System.EventHandler(this.cboSub_SelectedIndexChanged);
            // 
            // cboRight
            // 
            this.cboRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRight.DropDownWidth = 160;
            this.cboRight.FormattingEnabled = true;
            this.cboRight.Location = new System.Drawing.Point(112, 253);
            this.cboRight.Name = "cboRight";
            this.cboRight.Size = new System.Drawing.Size(288, 23);
            this.cboRight.TabIndex = 5;
            this.cboRight.SelectedIndexChanged += new System.EventHandler(this.cboRight_SelectedIndexChanged);
            // 
            // pctDeviceImage
            // 
            this.pctDeviceImage.Location = new System.Drawing.Point(104, 32);
            this.pctDeviceImage.Name = "pctDeviceImage";
            this.pctDeviceImage.Size = new System.Drawing.Size(260, 141);
            this.pctDeviceImage.TabIndex = 6;
            this.pctDeviceImage.TabStop = false;
            // 
            // cboLeft
            // 
            this.cboLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboLeft.DropDownWidth = 160;
            this.cboLeft.FormattingEnabled = true;
            this.cboLeft.Location = new System.Drawing.Point(112, 221);
            this.cboLeft.Name = "cboLeft";
            this.cboLeft.Size = new System.Drawing.Size(288, 23);
            this.cboLeft.TabIndex = 3;
            this.cboLeft.SelectedIndexChanged += new System.EventHandler(this.cboLeft_SelectedIndexChanged);
            // 
            // cboCenter
            // 
            this.cboCenter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboCenter.DropDownWidth = 160;
            this.cboCenter.FormattingEnabled = true;
            this.cboCenter.Location = new System.Drawing.Point(112, 285);
            this.cboCenter.Name = "cboCenter";
            this.cboCenter.Size = new System.Drawing.Size(288, 23);
            this.cboCenter.TabIndex = 7;
            this.cboCenter.SelectedIndexChanged += new System.EventHandler(this.cboCenter_SelectedIndexChanged);
            // 
            // cboTop
            // 
            this.cboTop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboTop.DropDownWidth = 160;
            this.cboTop.FormattingEnabled = true;
            this.cboTop.Location = new System.Drawing.Point(112, 189);
            this.cboTop.Name = "cboTop";
            this.cboTop.Size = new System.Drawing.Size(288, 23);
            this.cboTop.TabIndex = 1;
            this.cboTop.SelectedIndexChanged += new System.EventHandler(this.cboTop_SelectedIndexChanged);
            // 
            // DeviceRS31PedalCustomizeDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this._grpPedalCustomize);
            this.Name = "DeviceRS31PedalCustomizeDetailUC";
            this._grpPedalCustomize.ResumeLayout(false);
            this._grpPedalCustomize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctDeviceImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion ===================== コンポーネントデザイナで生成されたコード =====================

    }
}
