/*
 * Lets the user either keep plain input or assign barcode value ranges, as the last page of this
 * wizard. Two radio buttons share the page, so checking one unchecks the other. The
 * label/start/end grid starts disabled and is enabled only while the allotted option is checked.
 * IsNextPage returns false in every state, so no further page follows from here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib {
    public class OptionItemInputBarcodePage : WizardPageBase {

        #region コンポーネント変数宣言

        /// <summary>
        /// 必要なデザイナ変数。
        /// </summary>
        private System.ComponentModel.IContainer components;
        private RadioButton _rbtAllotted;
        private Label _lblInputInformation;
        private Label _lblAllottedInformation;
        /// <summary>
        /// Rows hold a label plus start and end values; the label column is read-only, so only the
        /// start and end cells can be edited.
        /// </summary>
        private DataGridView _dgrdLabels;
        private DataGridViewTextBoxColumn _dgrdclmLabel;
        private DataGridViewTextBoxColumn _dgrdclmStart;
        private DataGridViewTextBoxColumn _dgrdclmEnd;
        #endregion

        #region ユーザ定義変数宣言
        private RadioButton _rbtInput;
        #endregion

        #region ユーザ定義メソッド
        /// <summary>
        /// コンポーネント初期化（言語モジュール使用時）
        /// </summary>
        void InitializeUserComponent() {
            this.Title      = Glossary.GetString(2701);     // 入力方式選択 バーコード
            this.Information= Glossary.GetString(2698);     // 詳細設定をしてください。
            this._rbtInput .Text = Glossary.GetString(2699);// 入力を使用する
            this._lblInputInformation.Text = Glossary.GetString(2700);  // 入力情報
            this._rbtAllotted.Text = Glossary.GetString(2696);          // バーコードの割振りで終了する
            this._lblAllottedInformation.Text = Glossary.GetString(2697);// バーコードの割り振り情報
            this._dgrdclmLabel.HeaderText   = Glossary.GetString(2712); // ラベル
            this._dgrdclmStart.HeaderText   = Glossary.GetString(2720); // 開始値
            this._dgrdclmEnd.HeaderText     = Glossary.GetString(2668); // 終了値
        }
        #endregion

        #region デフォルトコンストラクタ(Windowsフォーム デザイナ用コンストラクタ)
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public OptionItemInputBarcodePage() {
            InitializeComponent();

            //文字列設定
            this.InitializeUserComponent();
        }
        #endregion

        #region イベントハンドラ

        /// <summary>
        /// Runs on both check and uncheck, so the grid disables again when the input option is
        /// picked; it matches the designer defaults (input checked, grid disabled) until the user
        /// changes the selection.
        /// </summary>
        private void _rbtAllotted_CheckedChanged(object sender, EventArgs e) {
            _dgrdLabels.Enabled = _rbtAllotted.Checked;
        }

        #endregion

        #region オーバーライド
        /// <summary>
        /// Ignores which radio button is checked, unlike the input-method page, so this page always
        /// ends the sequence.
        /// </summary>
        public override bool IsNextPage() {
            return false;      
        }
        #endregion

        #region ユーザ定義
        private void InitializeComponent() {
            this._rbtAllotted = new System.Windows.Forms.RadioButton();
            this._lblInputInformation = new System.Windows.Forms.Label();
            this._lblAllottedInformation = new System.Windows.Forms.Label();
            this._dgrdLabels = new System.Windows.Forms.DataGridView();
            this._dgrdclmLabel = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._dgrdclmStart = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._dgrdclmEnd = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this._rbtInput = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this._dgrdLabels)).BeginInit();
            this.SuspendLayout();
            // 
            // _rbtAllotted
            // 
            this._rbtAllotted.AutoSize = true;
            this._rbtAllotted.Location = new System.Drawing.Point(49, 138);
            this._rbtAllotted.Name = "_rbtAllotted";
            this._rbtAllotted.Size = new System.Drawing.Size(95, 19);
            this._rbtAllotted.TabIndex = 2;
            this._rbtAllotted.Text = "radioButton2";
            this._rbtAllotted.UseVisualStyleBackColor = true;
            this._rbtAllotted.CheckedChanged += new System.EventHandler(this._rbtAllotted_CheckedChanged);
            // 
            // _lblInputInformation
            // 
            this._lblInputInformation.Location = new System.Drawing.Point(65, 105);
            this._lblInputInformation.Name = "_lblInputInformation";
            this._lblInputInformation.Size = new System.Drawing.Size(502, 30);
            this._lblInputInformation.TabIndex = 3;
            this._lblInputInformation.Text = "label1";
            // 
            // _lblAllottedInformation
            // 
            this._lblAllottedInformation.Location = new System.Drawing.Point(65, 157);
            this._lblAllottedInformation.Name = "_lblAllottedInformation";
            this._lblAllottedInformation.Size = new System.Drawing.Size(502, 32);
            this._lblAllottedInformation.TabIndex = 4;
            this._lblAllottedInformation.Text = "label2";
            // 
            // _dgrdLabels
            // 
            this._dgrdLabels.BackgroundColor = System.Drawing.Color.White;
            this._dgrdLabels.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this._dgrdLabels.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this._dgrdclmLabel,
            this._dgrdclmStart,
            this._dgrdclmEnd});
            this._dgrdLabels.Enabled = false;
            this._dgrdLabels.Location = new System.Drawing.Point(67, 192);
            this._dgrdLabels.Name = "_dgrdLabels";
            this._dgrdLabels.RowHeadersVisible = false;
            this._dgrdLabels.RowTemplate.Height = 21;
            this._dgrdLabels.Size = new System.Drawing.Size(345, 127);
            this._dgrdLabels.TabIndex = 5;
            // 
            // _dgrdclmLabel
            // 
            this._dgrdclmLabel.HeaderText = "Column1";
            this._dgrdclmLabel.Name = "_dgrdclmLabel";
            this._dgrdclmLabel.ReadOnly = true;
            this._dgrdclmLabel.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this._dgrdclmLabel.Width = 122;
            // 
            // _dgrdclmStart
            // 
            this._dgrdclmStart.HeaderText = "Column1";
            this._dgrdclmStart.Name = "_dgrdclmStart";
            this._dgrdclmStart.Width = 110;
            // 
            // _dgrdclmEnd
            // 
            this._dgrdclmEnd.HeaderText = "Column1";
            this._dgrdclmEnd.Name = "_dgrdclmEnd";
            this._dgrdclmEnd.Width = 110;
            // 
            // _rbtInput
            // 
            this._rbtInput.AutoSize = true;
            this._rbtInput.Checked = true;
            this._rbtInput.Location = new System.Drawing.Point(49, 86);
            this._rbtInput.Name = "_rbtInput";
            this._rbtInput.Size = new System.Drawing.Size(95, 19);
            this._rbtInput.TabIndex = 1;
            this._rbtInput.TabStop = true;
            this._rbtInput.Text = "radioButton1";
            this._rbtInput.UseVisualStyleBackColor = true;
            // 
            // OptionItemInputBarcodePage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._dgrdLabels);
            this.Controls.Add(this._lblAllottedInformation);
            this.Controls.Add(this._lblInputInformation);
            this.Controls.Add(this._rbtAllotted);
            this.Controls.Add(this._rbtInput);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OptionItemInputBarcodePage";
            this.Controls.SetChildIndex(this._rbtInput, 0);
            this.Controls.SetChildIndex(this._rbtAllotted, 0);
            this.Controls.SetChildIndex(this._lblInputInformation, 0);
            this.Controls.SetChildIndex(this._lblAllottedInformation, 0);
            this.Controls.SetChildIndex(this._dgrdLabels, 0);
            ((System.ComponentModel.ISupportInitialize)(this._dgrdLabels)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Implement IDisposable
        /// <summary>
        /// The designer container is disposed only on an explicit dispose, before the base class
        /// releases its own resources.
        /// </summary>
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
