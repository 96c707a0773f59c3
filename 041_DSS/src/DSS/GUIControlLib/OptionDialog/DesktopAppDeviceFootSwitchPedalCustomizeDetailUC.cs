/*
 * Shared base for the foot-switch pedal customization screens. It picks the foot-switch picture by
 * language and fills the sub-function combo box that belongs to a chosen pedal command. It also
 * converts speed-control values: SetSubFunctionComboBox appends a percent sign to a stored speed
 * for display, and TrimPercentText removes it when saving, so stored speeds carry no "%".
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// 端末オプション設定画面のUserControlです
    /// </summary>
    public class DesktopAppDeviceFootSwitchPedalCustomizeDetailUC : SettingDetailUC
    {
        /// <summary>
        /// パーセント
        /// </summary>
        private const string PercentText = "%";

        /// <summary>
        /// スピードコントロールデフォルト値
        /// </summary>
        private const string DefaultSpeedControl = "150%";

        /// <summary>
        /// ノイズキャンセルデフォルト値
        /// </summary>
        private const string DefaultNoiseCancel = "2";

        /// <summary>
        /// 必要なデザイナ変数です
        /// </summary>
        private IContainer components;

        /// <summary>
        /// インスタンスコンストラクタです
        /// </summary>
        public DesktopAppDeviceFootSwitchPedalCustomizeDetailUC()
        {
            InitializeComponent();
        }

        /// <summary>
        /// フットスイッチ画像を返却します
        /// </summary>
        /// <returns>フットスイッチ画像</returns>
        protected Image GetFootSwitchImage()
        {
            // Only the language code "DEU" selects the German picture; every other language gets
            // the general one.
            if (CommonData.DefaultLanguage == "DEU")
            {
                return GetDeuFootSwitchImage();
            }

            return GetGeneralFootSwitchImage();
        }

        /// <summary>
        /// フットスイッチのドラッグ画像を返却します
        /// </summary>
        /// <returns></returns>
        protected virtual Image GetGeneralFootSwitchImage()
        {
            // Returns null unless a derived screen overrides it to supply the picture.
            return null;
        }

        /// <summary>
        /// ドイツ用フットスイッチのドラッグ画像を返却します
        /// </summary>
        /// <returns></returns>
        protected virtual Image GetDeuFootSwitchImage()
        {
            // Returns null unless a derived screen overrides it to supply the German picture.
            return null;
        }

        /// <summary>
        /// ペダル機能メニュー用コンボボックスの表示内容と値を設定します
        /// </summary>
        protected void SetSubFunctionComboBox(CommonMethods.PedalCommand selectedValue, ComboBox subFunction,
            string speedControlValue, string noiseCancelValue)
        {
            // Speed control offers 16 choices from "200%" down to "50%" in steps of 10, with
            // "150%" as the default.
            if (selectedValue == CommonMethods.PedalCommand.SpeedControl)
            {
                var itemList = new string[]
                {
                    "200%", "190%", "180%", "170%", "160%", DefaultSpeedControl, "140%", "130%", "120%", "110%", "100%",
                    "90%", "80%", "70%", "60%", "50%"
                };

                // The items are cleared first, so repeated calls from the selection handlers do
                // not duplicate the list.
                subFunction.Items.Clear();
                subFunction.Items.AddRange(itemList);

                // A stored value such as "120" is shown as "120%"; an empty value selects "150%".
                if (!speedControlValue.Equals(string.Empty))
                {
                    subFunction.SelectedItem = speedControlValue + PercentText;
                }
                else
                {
                    subFunction.SelectedItem = DefaultSpeedControl;
                }

                subFunction.Enabled = true;
                subFunction.Visible = true;
            }
            else if (selectedValue == CommonMethods.PedalCommand.NoiseCancel)
            {
                // Noise cancel offers levels "3", "2" and "1"; an empty stored value selects "2".
                var itemList = new string[]
                {
                    "3", "2", "1"
                };

                subFunction.Items.Clear();
                subFunction.Items.AddRange(itemList);

                if (!noiseCancelValue.Equals(string.Empty))
                {
                    subFunction.SelectedItem = noiseCancelValue;
                }
                else
                {
                    subFunction.SelectedItem = DefaultNoiseCancel;
                }

                subFunction.Enabled = true;
                subFunction.Visible = true;
            }
            else
            {
                // Any other command hides and disables the box, so no sub-value is shown or saved
                // for it.
                subFunction.Enabled = false;
                subFunction.Visible = false;
            }
        }

        /// <summary>
        /// 受け取った文字列内に存在するパーセント文字列をトリムして返却します。
        /// </summary>
        /// <param name="source">パーセント文字列を含む文字列</param>
        protected string TrimPercentText(string source)
        {
            // Every "%" in the text is removed, for example "150%" becomes "150".
            return source.Replace(PercentText, string.Empty);
        }

        /// <summary>
        /// 不足しているデータがないか確認します
        /// </summary>
        /// <returns>確認結果を返却します</returns>
        /// <remarks>不足しているデータがあると、設定できません</remarks>
        protected override bool CheckForLack()
        {
            // Passes the base check through unchanged.
            return base.CheckForLack();
        }

        /// <summary>
        /// 入力された値に問題ないか確認します
        /// </summary>
        /// <returns>確認結果を返却します</returns>
        protected override bool CheckValue()
        {
            // Passes the base value check through unchanged.
            return base.CheckValue();
        }

        /// <summary>
        /// リソースを解放します
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合はtrue、破棄しない場合はfalse</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here before the base class is called.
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
