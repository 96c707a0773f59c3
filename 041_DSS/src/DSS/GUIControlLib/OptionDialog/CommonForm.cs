/*
 * Base dialog window for the option screens: after designer setup, the constructor gives it a
 * fixed single border that cannot be resized, centres it on the screen, removes the minimize and
 * maximize boxes, shows the title-bar help button and keeps it out of the taskbar.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// 共通画面クラス
    /// </summary>
    public class CommonForm : Form
    {
        private IContainer components = null;

        #region　コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public CommonForm()
        {
            InitializeComponent();
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.HelpButton = true;
            this.ShowInTaskbar = false;
        }
        #endregion

        #region Windows フォーム デザイナで生成されたコード
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so here the call only forwards to the
            // base Form disposal.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // CommonForm
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(292, 266);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, 0);
            this.Name = "CommonForm";
            this.Text = "CommonForm";
            this.ResumeLayout(false);
        }
        #endregion
    }
}
