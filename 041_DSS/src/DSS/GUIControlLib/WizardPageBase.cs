/*
 * Serves as the base page for a wizard. Each page has a white title panel docked at the top,
 * holding a bold title label and an information label, with a silver line painted along its bottom
 * edge. Pages link to each other through NextPage and PrevoiusPage and can carry a shared PageList
 * and a free-form UserParameter. CreateNextPage returns false and IsNextPage returns true unless a
 * derived page overrides them. Subscribers to ChangedNextPage are stored in the protected
 * _fnNextPageChanged field, and this class never invokes it, so derived pages raise it themselves.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// ウィザードページ基底クラス
    /// </summary>
    public class WizardPageBase : UserControl
    {
        /// <summary>
        /// 次ページ通知デリゲート
        /// </summary>
        public delegate void NextPageChangedEventHandler();

        /// <summary>
        /// 次ページ通知イベント
        /// </summary>
        public event NextPageChangedEventHandler ChangedNextPage
        {
            // Explicit add and remove accessors store handlers in a protected delegate field. A
            // field-like event can only be invoked inside its declaring class, so this field lets
            // derived pages call the handlers directly.
            add
            {
                _fnNextPageChanged += value;
            }
            remove
            {
                _fnNextPageChanged -= value;
            }
        }

        /// <summary>次ページ</summary>
        protected WizardPageBase _wizNextPage;
        /// <summary>前ページ</summary>
        protected WizardPageBase _wizPrevoisuPage;
        /// <summary>次ページ通知</summary>
        protected NextPageChangedEventHandler _fnNextPageChanged;

        /// <summary>
        /// 全ページリスト
        /// </summary>
        public List<WizardPageBase> PageList
        {
            set
            {
                _lstPage = value;
            }
            get
            {
                return _lstPage;
            }
        }
        /// <summary>
        /// Stays null until PageList is set. The getter returns the same list reference the caller
        /// assigned, so all pages given one list see each other's changes.
        /// </summary>
        private List<WizardPageBase> _lstPage;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WizardPageBase()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 次ページ表示
        /// </summary>
        /// <returns>false</returns>
        public virtual bool CreateNextPage()
        {
            // The base page does not build a following page and reports false.
            return false;
        }

        /// <summary>
        /// 次ページチェック
        /// </summary>
        /// <returns>true</returns>
        public virtual bool IsNextPage()
        {
            // The base page always allows moving forward.
            return true;
        }

        /// <summary>
        /// 次ページ取得
        /// </summary>
        [Category("動作")]
        public virtual WizardPageBase NextPage
        {
            set
            {
                _wizNextPage = value;
            }
            get
            {
                return _wizNextPage;
            }
        }

        /// <summary>
        /// 前ページ取得
        /// </summary>
        [Category("動作")]
        public virtual WizardPageBase PrevoiusPage
        {
            set
            {
                _wizPrevoisuPage = value;
            }
            get
            {
                return _wizPrevoisuPage;
            }
        }

        /// <summary>
        /// タイトルエリアの表示切替
        /// </summary>
        [Category("表示")]
        public bool ShowTitleBar
        {
            set
            {
                // Control.Visible reads back the effective visibility, so the getter returns false
                // while this page or a parent is hidden, even after ShowTitleBar was set to true.
                _pnlTitle.Visible = value;
            }
            get
            {
                return _pnlTitle.Visible;
            }
        }

        /// <summary>
        /// タイトルエリアのタイトル文字表示制御
        /// </summary>
        [Category("表示")]
        public string Title
        {
            set
            {
                _lblTitle.Text = value;
            }
            get
            {
                return _lblTitle.Text;
            }
        }

        /// <summary>
        /// タイトルエリアのタイトル文字下の文章表示制御
        /// </summary>
        [Category("表示")]
        public string Information
        {
            set
            {
                _lblInformation.Text = value;
            }
            get
            {
                return _lblInformation.Text;
            }
        }

        private void _pnlTitle_Paint(object sender, PaintEventArgs e)
        {
            // The line is drawn at y equal to the panel height with a 2-pixel pen, so only its
            // upper pixel row lies inside the panel. Because the panel is docked at x 0, Right
            // equals its width. With the designer width of 594, the line runs from x 3 to x 591,
            // and the visible row is y 59 of a 60-pixel panel.
            Point ptLeft = new Point(3, _pnlTitle.Height);
            Point ptRight = new Point(_pnlTitle.Right - 3, _pnlTitle.Height);
            Pen pen = new Pen(Color.Silver, 2);

            e.Graphics.DrawLine(pen, ptLeft, ptRight);

            // The pen is created on every paint, so it is disposed here to release its GDI handle.
            pen.Dispose();
        }

        /// <summary>
        /// ユーザ引数
        /// </summary>
        /// <remarks>
        /// 画面決定後に呼び出される画面では、次画面の入力情報をセットする
        /// </remarks>
        [Browsable(false)]
        public virtual object UserParameter
        {
            get
            {
                return _objUserParameter;
            }
            set
            {
                _objUserParameter = value;
            }
        }
        /// <summary>
        /// Backing store for UserParameter. It is null until a caller sets it.
        /// </summary>
        private object _objUserParameter;

        #region コンポーネント デザイナで生成されたコード

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel _pnlTitle;
        private System.Windows.Forms.Label _lblInformation;
        private System.Windows.Forms.Label _lblTitle;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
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
            this._pnlTitle = new System.Windows.Forms.Panel();
            this._lblTitle = new System.Windows.Forms.Label();
            this._lblInformation = new System.Windows.Forms.Label();
            this._pnlTitle.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlTitle
            // 
            this._pnlTitle.BackColor = System.Drawing.Color.White;
            this._pnlTitle.Controls.Add(this._lblTitle);
            this._pnlTitle.Controls.Add(this._lblInformation);
            this._pnlTitle.Dock = System.Windows.Forms.DockStyle.Top;
            this._pnlTitle.Location = new System.Drawing.Point(0, 0);
            this._pnlTitle.Name = "_pnlTitle";
            this._pnlTitle.Size = new System.Drawing.Size(594, 60);
            this._pnlTitle.TabIndex = 0;
            this._pnlTitle.Paint += new System.Windows.Forms.PaintEventHandler(this._pnlTitle_Paint);
            // 
            // _lblTitle
            // 
            this._lblTitle.AutoSize = true;
            this._lblTitle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this._lblTitle.Location = new System.Drawing.Point(30, 9);
            this._lblTitle.Name = "_lblTitle";
            this._lblTitle.Size = new System.Drawing.Size(0, 12);
            this._lblTitle.TabIndex = 2;
            // 
            // _lblInformation
            // 
            this._lblInformation.AutoSize = true;
            this._lblInformation.Location = new System.Drawing.Point(47, 30);
            this._lblInformation.Name = "_lblInformation";
            this._lblInformation.Size = new System.Drawing.Size(0, 15);
            this._lblInformation.TabIndex = 1;
            // 
            // WizardPageBase
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._pnlTitle);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "WizardPageBase";
            this.Size = new System.Drawing.Size(594, 340);
            this._pnlTitle.ResumeLayout(false);
            this._pnlTitle.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
