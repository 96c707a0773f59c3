/*
 * Asks how option values are entered: none, button or barcode, with none checked at start.
 * IsNextPage reports a following page for button or barcode but not for none. CreateNextPage
 * builds the page that matches the checked option and keeps an existing one of the right type. A
 * click on any of the three radio buttons calls _fnNextPageChanged so the wizard can react.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib {
    public class OptionItemInputMethodPage : WizardPageBase {
        #region コンポーネント変数宣言
        /// <summary>
        /// 必要なデザイナ変数。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private RadioButton _rbtNone;
        private RadioButton _rbtButton;
        private RadioButton _rbtBarcode;
        private Label _lblNoneInformation;
        private Label _lblButtonInformation;
        private Label _lblBarcodeInformation;

        #endregion

        #region ユーザ定義変数宣言
        #endregion

        #region ユーザ定義メソッド
        /// <summary>
        /// 言語切り替え対応
        /// </summary>
        void InitializeUserComponent() {
            Title       = Glossary.GetString(2711); // 入力方式選択
            Information = Glossary.GetString(2709); // 情報の入力方法を選択してください。
            _rbtNone.Text = Glossary.GetString(Glossary.ID.NONE); //なし
            _lblNoneInformation.Text = Glossary.GetString(2710); // なし情報
            _rbtButton.Text = Glossary.GetString(Glossary.ID.BUTTON); // ボタン
            _lblButtonInformation.Text = Glossary.GetString(2708); // ボタン情報
            _rbtBarcode.Text = Glossary.GetString(2706);// バーコード
            _lblBarcodeInformation.Text = Glossary.GetString(2707);// バーコード情報
        }
        #endregion

        #region デフォルトコンストラクタ(Windowsフォーム デザイナ用コンストラクタ)
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public OptionItemInputMethodPage() {
            InitializeComponent();

            //文字列設定
            this.InitializeUserComponent();
        }
        #endregion

        #region オーバーライド
        /// <summary>
        /// Returns true only when a new page is built. Example: barcode is checked and _wizNextPage
        /// is a button page, so it is replaced by a new barcode page and true is returned. A second
        /// call finds the barcode page in place, keeps it with anything entered on it, and returns
        /// false. With none checked, the next page is left as it is and false is returned.
        /// </summary>
        public override bool CreateNextPage() {
            if (_rbtButton.Checked) {
                // GetType compares the exact type, so a page of a derived type would also be
                // replaced.
                if(_wizNextPage==null || _wizNextPage.GetType()!=typeof(OptionItemInputButtonPage)){
                    _wizNextPage = new OptionItemInputButtonPage();
                    return true;
                }
            } else if (_rbtBarcode.Checked) {
                if (_wizNextPage == null || _wizNextPage.GetType() != typeof(OptionItemInputBarcodePage)) {
                    _wizNextPage = new OptionItemInputBarcodePage();
                    return true;
                }
            }
            return false;
        }

        public override bool IsNextPage() {
            if (_rbtNone.Checked) {
                return false;
            } else {
                return true;
            }
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// rbt変更時イベント
        /// </summary>
        private void InputMethod_Click(object sender, EventArgs e) {
            // Wired to Click rather than CheckedChanged, so it also fires when the user clicks a
            // button that is already checked; the null check covers a page with no callback set.
            if (this._fnNextPageChanged != null) this._fnNextPageChanged();
        }
        #endregion

        #region ユーザ定義

        /// <summary>
        /// 設計サポート
        /// </summary>
        private void InitializeComponent() {
            this._rbtNone = new System.Windows.Forms.RadioButton();
            this._rbtButton = new System.Windows.Forms.RadioButton();
            this._rbtBarcode = new System.Windows.Forms.RadioButton();
            this._lblNoneInformation = new System.Windows.Forms.Label();
            this._lblButtonInformation = new System.Windows.Forms.Label();
            this._lblBarcodeInformation = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // _rbtNone
            // 
            this._rbtNone.AutoSize = true;
            this._rbtNone.Checked = true;
            this._rbtNone.Location = new System.Drawing.Point(49, 87);
            this._rbtNone.Name = "_rbtNone";
            this._rbtNone.Size = new System.Drawing.Size(95, 19);
            this._rbtNone.TabIndex = 1;
            this._rbtNone.TabStop = true;
            this._rbtNone.Text = "radioButton1";
            this._rbtNone.UseVisualStyleBackColor = true;
            this._rbtNone.Click += new System.EventHandler(this.InputMethod_Click);
            // 
            // _rbtButton
            // 
            this._rbtButton.AutoSize = true;
            this._rbtButton.Location = new System.Drawing.Point(49, 150);
            this._rbtButton.Name = "_rbtButton";
            this._rbtButton.Size = new System.Drawing.Size(95, 19);
            this._rbtButton.TabIndex = 2;
            this._rbtButton.Text = "radioButton2";
            this._rbtButton.UseVisualStyleBackColor = true;
            this._rbtButton.Click += new System.EventHandler(this.InputMethod_Click);
            // 
            // _rbtBarcode
            // 
            this._rbtBarcode.AutoSize = true;
            this._rbtBarcode.Location = new System.Drawing.Point(49, 213);
            this._rbtBarcode.Name = "_rbtBarcode";
            this._rbtBarcode.Size = new System.Drawing.Size(95, 19);
            this._rbtBarcode.TabIndex = 3;
            this._rbtBarcode.Text = "radioButton3";
            this._rbtBarcode.UseVisualStyleBackColor = true;
            this._rbtBarcode.Click += new System.EventHandler(this.InputMethod_Click);
            // 
            // _lblNoneInformation
            // 
            this._lblNoneInformation.AutoSize = true;
            this._lblNoneInformation.Location = new System.Drawing.Point(64, 106);
            this._lblNoneInformation.Name = "_lblNoneInformation";
            this._lblNoneInformation.Size = new System.Drawing.Size(41, 15);
            this._lblNoneInformation.TabIndex = 4;
            this._lblNoneInformation.Text = "label1";
            // 
            // _lblButtonInformation
            // 
            this._lblButtonInformation.Location = new System.Drawing.Point(64, 169);
            this._lblButtonInformation.Name = "_lblButtonInformation";
            this._lblButtonInformation.Size = new System.Drawing.Size(509, 41);
            this._lblButtonInformation.TabIndex = 5;
            this._lblButtonInformation.Text = "label2";
            // 
            // _lblBarcodeInformation
            // 
            this._lblBarcodeInformation.Location = new System.Drawing.Point(64, 232);
            this._lblBarcodeInformation.Name = "_lblBarcodeInformation";
            this._lblBarcodeInformation.Size = new System.Drawing.Size(509, 40);
            this._lblBarcodeInformation.TabIndex = 6;
            this._lblBarcodeInformation.Text = "label3";
            // 
            // OptionItemInputMethodPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._lblBarcodeInformation);
            this.Controls.Add(this._lblButtonInformation);
            this.Controls.Add(this._lblNoneInformation);
            this.Controls.Add(this._rbtBarcode);
            this.Controls.Add(this._rbtButton);
            this.Controls.Add(this._rbtNone);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OptionItemInputMethodPage";
            this.Controls.SetChildIndex(this._rbtNone, 0);
            this.Controls.SetChildIndex(this._rbtButton, 0);
            this.Controls.SetChildIndex(this._rbtBarcode, 0);
            this.Controls.SetChildIndex(this._lblNoneInformation, 0);
            this.Controls.SetChildIndex(this._lblButtonInformation, 0);
            this.Controls.SetChildIndex(this._lblBarcodeInformation, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Implement IDisposable
        protected override void Dispose(bool disposing) {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion
    }
}
