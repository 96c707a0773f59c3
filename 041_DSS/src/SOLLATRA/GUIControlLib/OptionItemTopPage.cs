/*
 * Acts as the wizard's first page: it shows a localized welcome text, a hint label and an image,
 * and builds the label page as its successor. CreateNextPage creates that successor only once and
 * reports whether it did. The dialog uses that result to decide whether to subscribe to the new
 * page's event.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SOLLATRA.GUIResourceLib;
using DSS.GUIControlLib;

namespace SOLLATRA.GUIControlLib
{
    /// <summary>
    /// 最初ページ
    /// </summary>
    public class OptionItemTopPage : WizardPageBase
    {
        #region コントロール

        private System.ComponentModel.IContainer components;
        private PictureBox _imgTop;
        private Label _lblWelcome;
        private Label _lblWelcomeInformation;
        private Label _lblNext;

        #endregion

        #region UserComponent初期化
        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeUserComponent()
        {
            _lblWelcome.Text = Glossary.GetString(2722);
            _lblWelcomeInformation.Text = Glossary.GetString(2721);
            // Square brackets are removed from the glossary text before display; for example,
            // "[X]" is shown as "X".
            _lblNext.Text = Glossary.GetString(2678).Replace("[", "").Replace("]", "");
            _imgTop.Image = Accessor.GetImage("OptionItem_WizardTop");
        }

        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OptionItemTopPage()
        {
            InitializeComponent();
            InitializeUserComponent();
        }
        #endregion

        #region 次ページ作成
        /// <summary>
        /// 次ページ作成
        /// </summary>
        /// <returns>次ページを作成した時 true</returns>
        public override bool CreateNextPage()
        {
            // _wizNextPage comes from the base class. Once it is set, it is reused, so going Back
            // and then Next returns to the same label page with its inputs kept.
            if (_wizNextPage == null)
            {
                _wizNextPage = new OptionItemLabelPage();

                // Returning true tells the dialog to hook the new page's event; later calls return
                // false, which prevents a second subscription.
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region コンポーネント
        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロール初期化
        /// </summary>
        private void InitializeComponent()
        {
            this._imgTop = new PictureBox();
            this._lblWelcome = new Label();
            this._lblWelcomeInformation = new Label();
            this._lblNext = new Label();
            ((System.ComponentModel.ISupportInitialize)(this._imgTop)).BeginInit();
            this.SuspendLayout();
            // 
            // _imgTop
            // 
            this._imgTop.Location = new Point(3, 3);
            this._imgTop.Name = "_imgTop";
            this._imgTop.Size = new Size(160, 334);
            this._imgTop.TabIndex = 0;
            this._imgTop.TabStop = false;
            // 
            // _lblWelcome
            // 
            this._lblWelcome.AutoSize = true;
            this._lblWelcome.Font = new Font("Arial", 12.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
            this._lblWelcome.Location = new Point(189, 31);
            this._lblWelcome.Name = "_lblWelcome";
            this._lblWelcome.Size = new Size(54, 19);
            this._lblWelcome.TabIndex = 1;
            this._lblWelcome.Text = "label1";
            // 
            // _lblWelcomeInformation
            // 
            this._lblWelcomeInformation.Location = new Point(190, 72);
            this._lblWelcomeInformation.Name = "_lblWelcomeInformation";
            this._lblWelcomeInformation.Size = new Size(383, 77);
            this._lblWelcomeInformation.TabIndex = 2;
            this._lblWelcomeInformation.Text = "label2";
            // 
            // _lblNext
            // 
            this._lblNext.AutoSize = true;
            this._lblNext.Location = new Point(190, 279);
            this._lblNext.Name = "_lblNext";
            this._lblNext.Size = new Size(41, 15);
            this._lblNext.TabIndex = 3;
            this._lblNext.Text = "label3";
            // 
            // OptionItemTopPage
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this._lblNext);
            this.Controls.Add(this._lblWelcomeInformation);
            this.Controls.Add(this._lblWelcome);
            this.Controls.Add(this._imgTop);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OptionItemTopPage";
            this.ShowTitleBar = false;
            this.Controls.SetChildIndex(this._imgTop, 0);
            this.Controls.SetChildIndex(this._lblWelcome, 0);
            this.Controls.SetChildIndex(this._lblWelcomeInformation, 0);
            this.Controls.SetChildIndex(this._lblNext, 0);
            ((System.ComponentModel.ISupportInitialize)(this._imgTop)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
