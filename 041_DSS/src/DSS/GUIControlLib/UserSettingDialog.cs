/*
 * Defines a user-settings dialog built on SettingDialogBase. It passes the option manager to the
 * base, selects the UserSetting kind, and uses glossary entry 1139 as its title.
 */
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
    public class UserSettingDialog : SettingDialogBase
    {
        public UserSettingDialog(OptionManagement.OptionManager objOptionManager)
            : base(objOptionManager)
        {
            // Called after the base constructor. It adds a component container and sets Text,
            // AutoScaleMode and taskbar visibility.
            InitializeComponent();

            // Esc triggers btnCancel.
            this.CancelButton = btnCancel;
            // Runs after the designer setup, so this kind is the one the dialog keeps.
            this.SettingTypeKind = SettingDialogBase.SettingType.UserSetting;
        }

        public override string Title
        {
            get
            {
                // The value comes from GetStringTrimAccesskey for entry 1139.
                return Glossary.GetStringTrimAccesskey(1139);	//"ユーザー設定";
            }
        }

        #region Component Designer generated code

        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Text = "UserSettingDialog";
            this.ShowInTaskbar = false;
        }

        #endregion
    }
}
