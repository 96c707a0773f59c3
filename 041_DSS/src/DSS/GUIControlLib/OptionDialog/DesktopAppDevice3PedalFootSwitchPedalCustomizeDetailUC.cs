/*
 * Binds the three function drop-downs of a three-pedal foot switch to the pedal-customization
 * element in the cached device configuration. It loads the stored commands into the drop-downs and
 * writes the selections back. SetControls must run first: it sets the labels and gives each
 * function combo box its own copy of the command list, bound by CommandName and CommandId, which
 * LoadOptions needs when it assigns SelectedValue. LoadOptions finds the CfgDvElmtPedalCustom
 * element and its hashtable key. The selection handlers read that element's stored speed-control
 * and noise-cancel values, and WriteBackOptions copies the selections into the same element,
 * stores it under the same key and passes the device to the option manager.
 */
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using OptionManagement;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// 端末オプション設定画面のUserControlです
    /// </summary>
    public class
        DesktopAppDevice3PedalFootSwitchPedalCustomizeDetailUC : DesktopAppDeviceFootSwitchPedalCustomizeDetailUC
    {
        /// <summary>
        /// 要素タイプ:ペダルカスタマイズ情報
        /// </summary>
        private CfgDvElmtPedalCustom _objCfgDvElmtPedalCustom;

        /// <summary>
        /// オプション情報の格納用キー
        /// </summary>
        private string _strHashtableKey;

        /// <summary>
        /// 必要なデザイナ変数です
        /// </summary>
        private IContainer components;

        /// <summary>
        /// インスタンスコンストラクタです
        /// </summary>
        public DesktopAppDevice3PedalFootSwitchPedalCustomizeDetailUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// コントロール部品の表示テキストを設定します
        /// </summary>
        protected void SetControls(LockGroupBox groupBox, Label left, Label right, Label center,
            ComboBox[] functions, ComboBox[] subFunctions)
        {
            // Each pedal label is its own glossary text followed by the shared glossary text 2252.
            groupBox.Text = Glossary.GetString(1740);
            left.Text = Glossary.GetString(2357) + Glossary.GetString(2252);
            center.Text = Glossary.GetString(2359) + Glossary.GetString(2252);
            right.Text = Glossary.GetString(2358) + Glossary.GetString(2252);

            // デフォルト機能設定ドロップダウンに表示させるアイテムリスト
            var items = new System.Collections.Generic.List<PedalCommandItem>();
            // The order of these entries is the order the drop-downs show; only the SpeedControl
            // and NoiseCancel entries lead to a visible sub-function box later.
            items.Add(new PedalCommandItem { CommandName = Glossary.GetString(1757), CommandId = CommonMethods.PedalCommand.Rew }); // 巻戻し
            items.Add(new PedalCommandItem { CommandName = Glossary.GetString(1692), CommandId = CommonMethods.PedalCommand.FF }); // 早送り
            items.Add(new PedalCommandItem { CommandName = Glossary.GetString(1885), CommandId = CommonMethods.PedalCommand.PlayStop }); // 再生/停止
            items.Add(new PedalCommandItem { CommandName = Glossary.GetString(2115), CommandId = CommonMethods.PedalCommand.Disable }); // 無効
            items.Add(new PedalCommandItem { CommandName = Glossary.GetString(2116), CommandId = CommonMethods.PedalCommand.Index }); // 目次挿入
            items.Add(new PedalCommandItem { CommandName = Glossary.GetString(2351), CommandId = CommonMethods.PedalCommand.Comment }); // コメント挿入
            items.Add(new PedalCommandItem { CommandName = Glossary.GetString(2342), CommandId = CommonMethods.PedalCommand.EofBof }); // EOF/BOF
            items.Add(new PedalCommandItem { CommandName = Glossary.GetString(2353), CommandId = CommonMethods.PedalCommand.FinishTranscription }); // 聴き取り作業終了
            items.Add(new PedalCommandItem { CommandName = Glossary.GetString(2354), CommandId = CommonMethods.PedalCommand.SpeedControl }); // スピードコントロール
            items.Add(new PedalCommandItem { CommandName = Glossary.GetString(2355), CommandId = CommonMethods.PedalCommand.NoiseCancel }); // ノイズキャンセル

            foreach (ComboBox cbFunction in functions)
            {
                // Each combo box gets a separate list because combo boxes bound to the same list
                // object share one currency position through the BindingContext, so choosing a
                // command on one pedal would change all three.
                var itemList = new System.Collections.Generic.List<PedalCommandItem>();
                itemList.AddRange(items);

                // With ValueMember set, SelectedValue yields the item's PedalCommand, which
                // LoadOptions assigns and the handlers and WriteBackOptions cast back.
                cbFunction.DisplayMember = "CommandName";
                cbFunction.ValueMember = "CommandId";
                cbFunction.DataSource = itemList;
            }

            // 機能メニュー用コンボボックスを初期設定
            foreach (ComboBox cbSubFunction in subFunctions)
            {
                // Sub-function boxes start hidden and disabled; SetSubFunctionComboBox shows one
                // only when its pedal is set to speed control or noise cancel.
                cbSubFunction.Enabled = false;
                cbSubFunction.Visible = false;
            }
        }

        /// <summary>
        /// オプション設定画面の情報を保存します
        /// </summary>
        /// <returns>保存可否を返却します</returns>
        protected bool WriteBackOptions(ComboBox functionFF, ComboBox functionRew, ComboBox functionListen,
            ComboBox subFuncrionFF, ComboBox subFuncrionRew, ComboBox subFuncrionListen)
        {
            // Nothing is saved and false is returned unless a device is cached and LoadOptions has
            // found the pedal-customization element.
            var isSuccess = false;
            if (cacheDevice != null && _objCfgDvElmtPedalCustom != null)
            {
                // The base settings are written first; if that fails, the pedal fields are left
                // untouched and false is returned.
                isSuccess = base.WriteBackOptions();
                if (isSuccess)
                {
                    // ペダル「送り」ボタン
                    _objCfgDvElmtPedalCustom.PedalCustomizeFF = (uint)(int)functionFF.SelectedValue;
                    if ((CommonMethods.PedalCommand)functionFF.SelectedValue ==
                        CommonMethods.PedalCommand.SpeedControl)
                    {
                        // The speed choice is stored without its percent sign, for example "150%"
                        // becomes "150", because SetSubFunctionComboBox appends the sign again
                        // when it loads the value.
                        var subFunction = (string)subFuncrionFF.SelectedItem;
                        _objCfgDvElmtPedalCustom.PedalCustomFFSpeedControl = TrimPercentText(subFunction);
                    }
                    else if ((CommonMethods.PedalCommand)functionFF.SelectedValue ==
                             CommonMethods.PedalCommand.NoiseCancel)
                    {
                        // The noise-cancel level is stored as shown. For other commands both
                        // sub-values for this pedal keep whatever they held before.
                        _objCfgDvElmtPedalCustom.PedalCustomFFNoiseCancel = (string)subFuncrionFF.SelectedItem;
                    }

                    // ペダル「再生/停止」ボタン
                    _objCfgDvElmtPedalCustom.PedalCustomizeListen = (uint)(int)functionListen.SelectedValue;
                    if ((CommonMethods.PedalCommand)functionListen.SelectedValue ==
                        CommonMethods.PedalCommand.SpeedControl)
                    {
                        var subFunction = (string)subFuncrionListen.SelectedItem;
                        _objCfgDvElmtPedalCustom.PedalCustomListenSpeedControl = TrimPercentText(subFunction);
                    }
                    else if ((CommonMethods.PedalCommand)functionListen.SelectedValue ==
                             CommonMethods.PedalCommand.NoiseCancel)
                    {
                        _objCfgDvElmtPedalCustom.PedalCustomListenNoiseCancel = (string)subFuncrionListen.SelectedItem;
                    }

                    // ペダル「巻戻し」ボタン
                    _objCfgDvElmtPedalCustom.PedalCustomizeRew = (uint)(int)functionRew.SelectedValue;
                    if ((CommonMethods.PedalCommand)functionRew.SelectedValue ==
                        CommonMethods.PedalCommand.SpeedControl)
                    {
                        var subFunction = (string)subFuncrionRew.SelectedItem;
                        _objCfgDvElmtPedalCustom.PedalCustomRewSpeedControl = TrimPercentText(subFunction);
                    }
                    else if ((CommonMethods.PedalCommand)functionRew.SelectedValue ==
                             CommonMethods.PedalCommand.NoiseCancel)
                    {
                        _objCfgDvElmtPedalCustom.PedalCustomRewNoiseCancel = (string)subFuncrionRew.SelectedItem;
                    }

                    // The element goes back under the key recorded by LoadOptions, so it replaces
                    // the loaded entry rather than adding a second one.
                    var hash = cacheDevice.hstElementList;
                    hash[_strHashtableKey] = _objCfgDvElmtPedalCustom;
                    cacheDevice.hstElementList = hash;

                    // The final result is true only when the option manager returns Return.NORMAL
                    // for the updated device.
                    isSuccess = ((IOptionManager)CacheOptionManager).SetCfgDvDevice(cacheDevice) == Return.NORMAL;
                }
            }

            return isSuccess;
        }

        /// <summary>
        /// オプション情報を読み込んで画面に設定します
        /// </summary>
        protected void LoadOptions(ComboBox functionFF, ComboBox functionRew, ComboBox functionListen, ref bool isLock)
        {
            // With no cached device, nothing is loaded and isLock keeps the caller's value.
            if (cacheDevice == null)
            {
                return;
            }

            // The flag stays raised while stored values are assigned to the combo boxes, and is
            // cleared before base.LoadOptions runs.
            _blnDataLoading = true;

            // The first element found whose runtime type is exactly CfgDvElmtPedalCustom is taken;
            // Hashtable enumeration order is unspecified, so if there were several, which one is
            // used is not fixed.
            foreach (DictionaryEntry de in cacheDevice.hstElementList)
            {
                if (de.Value.GetType() == typeof(CfgDvElmtPedalCustom))
                {
                    _objCfgDvElmtPedalCustom = (CfgDvElmtPedalCustom)de.Value;
                    // The key is kept so WriteBackOptions can store the element back into the same
                    // slot.
                    _strHashtableKey = de.Key.ToString();
                    break;
                }
            }

            if (_objCfgDvElmtPedalCustom != null)
            {
                // ペダル「送り」ボタン
                var funcFF = _objCfgDvElmtPedalCustom.PedalCustomizeFF;
                // A stored value of 0x7fffffff is not mapped to a command; the pedal gets its
                // default instead: FF for this pedal, PlayStop and Rew for the other two.
                if (funcFF != 0x7fffffff)
                {
                    functionFF.SelectedValue = (CommonMethods.PedalCommand)(int)funcFF;
                }
                else
                {
                    functionFF.SelectedValue = CommonMethods.PedalCommand.FF;
                }

                // ペダル「再生/停止」ボタン
                var funcListen = _objCfgDvElmtPedalCustom.PedalCustomizeListen;
                if (funcListen != 0x7fffffff)
                {
                    functionListen.SelectedValue = (CommonMethods.PedalCommand)(int)funcListen;
                }
                else
                {
                    functionListen.SelectedValue = CommonMethods.PedalCommand.PlayStop;
                }

                // ペダル「巻戻し」ボタン
                var funcRew = _objCfgDvElmtPedalCustom.PedalCustomizeRew;
                if (funcRew != 0x7fffffff)
                {
                    functionRew.SelectedValue = (CommonMethods.PedalCommand)(int)funcRew;
                }
                else
                {
                    functionRew.SelectedValue = CommonMethods.PedalCommand.Rew;
                }

                // isLock is set only when the element was found; the lock state comes from the
                // element's group and user flags.
                isLock = GetLockCondition(
                    _objCfgDvElmtPedalCustom.PedalCustomizeGroup,
                    _objCfgDvElmtPedalCustom.PedalCustomizeUser);
            }
            else
            {
                // Without the element, the combo boxes keep their current selection and
                // WriteBackOptions later saves nothing.
                Log.Output(
                    Log.LogType.Error,
                    "Device3PedalFootSwitchPedalCustomizeDetailUC",
                    nameof(LoadOptions),
                    "OptionManagerにDevice/RS-27/ElementType=201のXML情報がない");
            }

            _blnDataLoading = false;

            // Base loading runs after the flag is cleared, whether or not the element was found.
            base.LoadOptions();
        }

        /// <summary>
        /// ペダル「送り」ボタン機能コンボボックスの項目が選択されたとき処理を実行します
        /// </summary>
        protected void cboFF_SelectedIndexChanged(ComboBox function, ComboBox subFunction)
        {
            // Defaults stay empty when no element is loaded, which makes SetSubFunctionComboBox
            // select its default speed or noise-cancel level.
            string speedControlValue = string.Empty;
            string noiseCancelValue = string.Empty;
            if (_objCfgDvElmtPedalCustom != null)
            {
                // The FF pedal's own stored values are used, so switching to speed control
                // restores that pedal's saved level rather than the current screen value.
                speedControlValue = _objCfgDvElmtPedalCustom.PedalCustomFFSpeedControl;
                noiseCancelValue = _objCfgDvElmtPedalCustom.PedalCustomFFNoiseCancel;
            }

            // SelectedValue is the PedalCommand of the chosen item; this decides whether the
            // sub-function box is filled and shown or hidden.
            SetSubFunctionComboBox((CommonMethods.PedalCommand)function.SelectedValue, subFunction, speedControlValue,
                noiseCancelValue);
            // The change is applied only after the sub-function box has been updated.
            ApplySetting();
        }

        /// <summary>
        /// ペダル「巻戻し」ボタン機能コンボボックスの項目が選択されたとき処理を実行します
        /// </summary>
        protected void cboRew_SelectedIndexChanged(ComboBox function, ComboBox subFunction)
        {
            string speedControlValue = string.Empty;
            string noiseCancelValue = string.Empty;
            if (_objCfgDvElmtPedalCustom != null)
            {
                // The Rew pedal reads its own stored sub-values, the same way as the FF handler.
                speedControlValue = _objCfgDvElmtPedalCustom.PedalCustomRewSpeedControl;
                noiseCancelValue = _objCfgDvElmtPedalCustom.PedalCustomRewNoiseCancel;
            }

            SetSubFunctionComboBox((CommonMethods.PedalCommand)function.SelectedValue, subFunction, speedControlValue,
                noiseCancelValue);
            ApplySetting();
        }

        /// <summary>
        /// ペダル「再生/停止」ボタン機能コンボボックスの項目が選択されたとき処理を実行します
        /// </summary>
        protected void cboListen_SelectedIndexChanged(ComboBox function, ComboBox subFunction)
        {
            string speedControlValue = string.Empty;
            string noiseCancelValue = string.Empty;
            if (_objCfgDvElmtPedalCustom != null)
            {
                // The Listen pedal reads its own stored sub-values, the same way as the FF
                // handler.
                speedControlValue = _objCfgDvElmtPedalCustom.PedalCustomListenSpeedControl;
                noiseCancelValue = _objCfgDvElmtPedalCustom.PedalCustomListenNoiseCancel;
            }

            SetSubFunctionComboBox((CommonMethods.PedalCommand)function.SelectedValue, subFunction, speedControlValue,
                noiseCancelValue);
            ApplySetting();
        }

        /// <summary>
        /// リソースを解放します
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合はtrue、破棄しない場合はfalse</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the base class releases the rest.
            if (disposing && components != null)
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
            this.SuspendLayout();
            // 
            // DeviceFootSwitchPedalCustomizeDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DeviceFootSwitchPedalCustomizeDetailUC";
            this.ResumeLayout(false);
        }

        #endregion
    }
}
