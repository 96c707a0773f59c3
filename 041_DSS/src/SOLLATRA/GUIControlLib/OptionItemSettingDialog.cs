/*
 * Runs a multi-step wizard inside a fixed-size dialog, keeping one field that points at the
 * visible page. The constructor localizes the frame and buttons, then puts the first page into the
 * host control. Back and Next change which page is visible. Next asks the current page to build
 * its successor, links that page back to the current one, passes it the shared page list and shows
 * it; when no successor exists, Next closes the dialog. Button state follows the visible page:
 * Back is disabled at the start, and Next's caption switches between two glossary strings
 * depending on whether another page follows.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SOLLATRA.GUIResourceLib;
using DSS.GUIControlLib;

namespace SOLLATRA.GUIControlLib
{
    /// <summary>
    /// オプション項目設定ウィザード - WizardPageを使い作成
    /// </summary>
    public class OptionItemSettingDialog : Form
    {
        #region ローカル変数

        /// <summary>
        /// ウィザードのすべてページ
        /// </summary>
        private List<WizardPageBase> _lstPage;

        /// <summary>
        /// 現在ページ
        /// </summary>
        private WizardPageBase _clsCurrentPage;

        #endregion

        #region コントロール

        private System.ComponentModel.IContainer components;
        private Panel _pnlControl;
        private Button _btnCancel;
        private Button _btnNext;
        private Button _btnBack;
        private UserControl _userPage;

        #endregion

        #region UserComponent初期化
        /// <summary>
        /// 初期化
        /// </summary>
        private void InitializeUserCompoent()
        {
            this.Text = Glossary.GetString(2719);
            _btnBack.Text = Glossary.GetString(2695);
            // This caption is restored by Back and ChangedNextPage when a following page exists;
            // Next replaces it with id 2640 when none does.
            _btnNext.Text = Glossary.GetString(2717);  
            _btnCancel.Text = Glossary.GetString(1014);
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public OptionItemSettingDialog()
        {
            // Must run first, because the localization step writes to buttons it creates and the
            // page setup adds into _userPage.
            InitializeComponent();
            InitializeUserCompoent();

            // ウィザード全体ページ初期化
            _lstPage = new List<WizardPageBase>();
            // The list is created before the first page is built, so every page is handed the same
            // existing instance.
            InitializeWizardPage();
        }
        #endregion

        #region Wizardページ初期化
        /// <summary>
        /// Wizardページ初期化
        /// </summary>
        private void InitializeWizardPage()
        {
            // 最初ページ
            WizardPageBase clsPage = new OptionItemTopPage();
            clsPage.PageList = _lstPage;
            clsPage.Location = new Point(0, 0);
            clsPage.Dock = DockStyle.Fill;
            clsPage.Show();
            _userPage.Controls.Add(clsPage);
            // Both click handlers use this field without a null check, so it must be set before
            // the dialog can be clicked.
            _clsCurrentPage = clsPage;
            
        }
        #endregion

        #region 区切り線描く

        /// <summary>
        /// 区切り線描く
        /// </summary>
        /// <param name="sender">送信元の Object</param>
        /// <param name="e">イベント データを格納している PaintEventArgs</param>
        private void _pnlControl_Paint(object sender, PaintEventArgs e)
        {
            Point p1 = new Point(3, 0);
            // Draws a line along the panel's top edge, inset 3 px on each side; with the designer
            // width of 594 it spans x 3 to 591.
            Point p2 = new Point(_pnlControl.Right - 3, 0);
            Pen pen = new Pen(Color.Silver, 2);

            // 区切り線描く
            e.Graphics.DrawLine(pen, p1, p2);

            // A new pen is created on every Paint, so it is disposed here each time.
            pen.Dispose();
        }
        #endregion

        #region ユーザーイベント
        #region 「Back」をクリックする時
        /// <summary>
        /// 「Back」をクリックする時
        /// </summary>
        /// <param name="sender">送信元の Object</param>
        /// <param name="e">イベント データを格納している EventArgs</param>
        private void _btnBack_Click(object sender, EventArgs e)
        {
            WizardPageBase clsPrevious = _clsCurrentPage.PrevoiusPage;

            // Only reached if Back is clicked while the current page has no predecessor; the click
            // is logged and ignored.
            if (clsPrevious == null)
            {
                Log.Output(Log.LogType.Info, "OptionItemSettingDialog", "_btnBack_Click", "以前のページが存在しない");
                return;
            }

            // 以前ページを表示する
            clsPrevious.Show();

            // 現在ページを隠す
            _clsCurrentPage.Hide();
            // The page being left stays in _userPage.Controls and is only hidden, so its state is
            // still there when Next is used again.
            _clsCurrentPage = clsPrevious;

            // 以前ページはなし時、「Back」を有効にしない。
            if (clsPrevious.PrevoiusPage == null) _btnBack.Enabled = false;

            // 次ページがある時
            if (clsPrevious.IsNextPage()) _btnNext.Text = Glossary.GetString(2717);
        }
        #endregion

        #region 「Next」をクリックする時
        /// <summary>
        /// 「Next」をクリックする時
        /// </summary>
        /// <param name="sender">送信元の Object</param>
        /// <param name="e">イベント データを格納している EventArgs</param>
        private void _btnNext_Click(object sender, EventArgs e)
        {
            // 次ページがない時
            if (_clsCurrentPage.IsNextPage() == false)
            {
                // Next acts as the finish action here: with no successor it logs and closes the
                // dialog.
                Log.Output(Log.LogType.Info, "OptionItemSettingDialog", "_btnNext_Click", "次のページがない");
                // 閉じる
                this.Close();
                return;
            }

            // 次ページ作成
            // 次ページを作成する必要があるかどうか
            bool blnNext = _clsCurrentPage.CreateNextPage();

            // 現在ページ対して、次ページを取得する
            WizardPageBase clsPage = _clsCurrentPage.NextPage;

            // The handler is attached only when CreateNextPage built a new page, so a page reached
            // again after Back is not subscribed twice; for example, Next, Back, Next from the top
            // page returns true and then false.
            if (blnNext) clsPage.ChangedNextPage += new WizardPageBase.NextPageChangedEventHandler(ChangedNextPage);

            // The back link is set on every forward move, so Back from this page returns to the
            // page that opened it.
            clsPage.PrevoiusPage = _clsCurrentPage;
            clsPage.PageList = _lstPage;
            clsPage.Location = new Point(0, 0);
            clsPage.Dock = DockStyle.Fill;
            clsPage.Show();
            _userPage.Controls.Add(clsPage);

            // 現在ページを隠す
            _clsCurrentPage.Hide();
            _clsCurrentPage = clsPage;

            // 「Back」を有効にする
            _btnBack.Enabled = true;

            // 次ページがない時
            if (clsPage.IsNextPage() == false) _btnNext.Text = Glossary.GetString(2640);
        }
        #endregion

        #region 次ページがあるかどうか、「次へ」のテキストを変わる
        /// <summary>
        /// 次ページがあるかどうか、「次へ」のテキストを変わる
        /// </summary>
        private void ChangedNextPage()
        {
            // Runs when a page raises its change event, so the caption can change without any
            // navigation; it checks the visible page, not the sender.
            _btnNext.Text =
                _clsCurrentPage.IsNextPage() ? Glossary.GetString(2717) : Glossary.GetString(2640);
        }
        #endregion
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
            this._pnlControl = new Panel();
            this._btnCancel = new Button();
            this._btnNext = new Button();
            this._btnBack = new Button();
            this._userPage = new UserControl();
            this._pnlControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlControl
            // 
            this._pnlControl.Controls.Add(this._btnCancel);
            this._pnlControl.Controls.Add(this._btnNext);
            this._pnlControl.Controls.Add(this._btnBack);
            this._pnlControl.Dock = DockStyle.Bottom;
            this._pnlControl.Location = new Point(0, 341);
            this._pnlControl.Name = "_pnlControl";
            this._pnlControl.Size = new Size(594, 47);
            this._pnlControl.TabIndex = 1;
            this._pnlControl.Paint += new PaintEventHandler(this._pnlControl_Paint);
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = DialogResult.Cancel;
            this._btnCancel.Location = new Point(507, 12);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new Size(75, 23);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "button3";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnNext
            // 
            this._btnNext.Location = new Point(426, 12);
            this._btnNext.Name = "_btnNext";
            this._btnNext.Size = new Size(75, 23);
            this._btnNext.TabIndex = 1;
            this._btnNext.Text = "button2";
            this._btnNext.UseVisualStyleBackColor = true;
            this._btnNext.Click += new EventHandler(this._btnNext_Click);
            // 
            // _btnBack
            // 
            this._btnBack.Enabled = false;
            this._btnBack.Location = new Point(345, 12);
            this._btnBack.Name = "_btnBack";
            this._btnBack.Size = new Size(75, 23);
            this._btnBack.TabIndex = 0;
            this._btnBack.Text = "button1";
            this._btnBack.UseVisualStyleBackColor = true;
            this._btnBack.Click += new EventHandler(this._btnBack_Click);
            // 
            // _userPage
            // 
            this._userPage.Dock = DockStyle.Fill;
            this._userPage.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this._userPage.Location = new Point(0, 0);
            this._userPage.Name = "_userPage";
            this._userPage.Size = new Size(594, 341);
            this._userPage.TabIndex = 0;
            // 
            // OptionItemSettingDialog
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new Size(594, 388);
            this.Controls.Add(this._userPage);
            this.Controls.Add(this._pnlControl);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionItemSettingDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "OptionItemSettingDialog";
            this._pnlControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
