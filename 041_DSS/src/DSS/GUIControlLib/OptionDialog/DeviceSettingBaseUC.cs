/*
 * A base user control for device setting panels. It holds a DeviceInformationManager that derived
 * panels assign and that other code reads through DeviceInfoManager.
 */
using System.ComponentModel;
using System.Windows.Forms;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    ///  デバイス設定画面のユーザコントロールのベースクラス
    /// </summary>
    public class DeviceSettingBaseUC : SettingUC
    {
        /// <summary>
        /// デバイス情報管理クラス
        /// </summary>
        protected DeviceInformationManager devInfoManager;
        /// <summary>
        /// Read-only from outside, and null until a derived class assigns devInfoManager.
        /// </summary>
        public DeviceInformationManager DeviceInfoManager
        {
            get
            {
                return devInfoManager;
            }
        }

        /// <summary>
        /// 使用されているリソースの一覧
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceSettingBaseUC()
        {
        }

        /// <summary>
        /// 使用されているリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only InitializeComponent creates components; when it is null, only the base disposal
            // runs.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールを初期化する
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        }
    }
}
