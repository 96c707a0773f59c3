/*
 * Collects an ordered list of unique labels for option items. Labels typed into the text box are
 * added to the list box, and the other buttons remove one label, clear the list or move the
 * selected label up or down. CreateNextPage creates the input-method page on its first call, then
 * returns false and keeps that page on later calls.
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
    /// <summary>
    /// OptionItems編集ウィザードのラベル設定
    /// </summary>
    public class OptionItemLabelPage : WizardPageBase {
        #region コンポーネント変数宣言
        /// <summary>
        /// 必要なデザイナ変数。
        /// </summary>
        private IContainer components;
        private Label _lblInput;
        private TextBox _txtInput;
        private Label _lblSetting;
        /// <summary>
        /// Holds the labels as strings in the order shown; the add handler keeps every entry
        /// distinct, and the move handlers rely on that.
        /// </summary>
        private ListBox _lstSettings;
        private Button _btnAdd;
        private Button _btnRemove;
        private Button _btnRemoveAll;
        private Button _btnUp;
        private Button _btnDown;
        #endregion

        #region ユーザ定義変数宣言
        #endregion

        #region ユーザ定義メソッド
        void InitializeUserComponent() {
            Title       = Glossary.GetString(2716); // ラベル入力
            Information = Glossary.GetString(2713); // 入力するラベルを入力し、「追加」を押してください。
            _lblInput.Text = Glossary.GetString(2714);
            _lblSetting.Text = Glossary.GetString(2715);
            _btnAdd     .Text = Glossary.GetString(1125);
            _btnRemove .Text = Glossary.GetString(1126);
            _btnRemoveAll.Text = Glossary.GetString(2718);
            _btnUp      .Text = Glossary.GetString(1213);
            _btnDown    .Text = Glossary.GetString(1078);
        }
        #endregion

        #region デフォルトコンストラクタ(Windowsフォーム デザイナ用コンストラクタ)
        /// <summary>
        /// デフォルトコンストラクタ
        /// </summary>
        public OptionItemLabelPage() {
            InitializeComponent();

            //文字列設定
            this.InitializeUserComponent();
        }
        #endregion

        #region オーバーライド
        /// <summary>
        /// 次ページ作成
        /// </summary>
        public override bool CreateNextPage() {
            if (_wizNextPage == null) {
                _wizNextPage = new OptionItemInputMethodPage();
                return true;
            }
            return false;
        }
        #endregion

        #region イベントハンドラ
        /// <summary>
        /// 追加ボタン
        /// </summary>
        private void _btnAdd_Click(object sender, EventArgs e) {
            // Only an empty string is rejected, so a label made only of spaces is still accepted.
            if (_txtInput.Text.Length == 0) {
                Log.Output(Log.LogType.Info,"OptionItemLabelPage","_btnAdd_Click","ラベルの入力なし"); 
                return;
            }

            //ラベル新規作成
            string strLabel = (string)_txtInput.Text.Clone();
            // The box is cleared before the duplicate check, so a duplicate entry is also
            // discarded from the box.
            _txtInput.Clear();

            // String equality is case-sensitive, so "Abc" and "abc" are both kept as separate
            // labels.
            if (_lstSettings.Items.Contains(strLabel)) {
                Log.Output(Log.LogType.Info,"OptionItemLabelPage", "_btnAdd_Click", "同一ラベルが既に存在する");
                return;
            }

            _lstSettings.BeginUpdate();
            _lstSettings.Items.Add(strLabel);
            _lstSettings.EndUpdate();
        }

        /// <summary>
        /// 削除ボタン
        /// </summary>
        private void _btnRemove_Click(object sender, EventArgs e) {
            // An index of -1 means nothing is selected; the click is logged and ignored.
            if (_lstSettings.SelectedIndex == -1) {
                Log.Output(Log.LogType.Info, "OptionItemLabelPage", "_btnRemove_Click", "選択項目なし");
                return;
            }

            _lstSettings.BeginUpdate();
            _lstSettings.Items.RemoveAt(_lstSettings.SelectedIndex);
            _lstSettings.EndUpdate();
        }

        /// <summary>
        /// 全部削除
        /// </summary>
        private void _btnRemoveAll_Click(object sender, EventArgs e) {
            // No selection is needed; clearing an empty list does nothing.
            _lstSettings.Items.Clear();
        }

        /// <summary>
        /// ひとつ上に動かす
        /// </summary>
        private void _btnUp_Click(object sender, EventArgs e) {
            int intIndex = _lstSettings.SelectedIndex;
            if (intIndex == -1) {
                return;
            }
            // The label is removed by value later, which finds the selected entry only because the
            // list holds no duplicates.
            string strItem = _lstSettings.SelectedItem.ToString();

            //先頭ならreturn
            if (intIndex == 0) {
                return;
            }

            _lstSettings.BeginUpdate();

            //対象ラベルの削除
            _lstSettings.Items.Remove(strItem);

            //ひとつ前に挿入
            intIndex--;
            // Example: list A, B, C with C selected at index 2; removing C leaves A, B, inserting
            // at 1 gives A, C, B, and index 1 is selected so repeated clicks keep moving the same
            // label.
            _lstSettings.Items.Insert(intIndex, strItem);

            //選択
            _lstSettings.SelectedIndex = intIndex;
            _lstSettings.EndUpdate();
        }

        /// <summary>
        /// ひとつ下に動かす
        /// </summary>
        private void _btnDown_Click(object sender, EventArgs e) {
            int intIndex = _lstSettings.SelectedIndex;
            if (intIndex == -1) {
                return;
            }
            // Read before the removal, while SelectedItem still points at the label to move.
            string strItem = _lstSettings.SelectedItem.ToString();

            //末尾ならreturn
            if (intIndex == _lstSettings.Items.Count - 1) {
                return;
            }

            _lstSettings.BeginUpdate();

            //削除
            _lstSettings.Items.Remove(strItem);

            //ひとつ後に挿入
            intIndex++;
            // Example: list A, B, C with A selected at index 0; removing A leaves B, C, inserting
            // at 1 gives B, A, C, and the moved label stays selected.
            _lstSettings.Items.Insert(intIndex, strItem);

            //選択
            _lstSettings.SelectedIndex = intIndex;
            _lstSettings.EndUpdate();
        }

        #endregion

        #region ユーザ定義

        /// <summary>
        /// The tab order runs input box, add button, list, then remove, remove all, up and down,
        /// following the order of the work.
        /// </summary>
        private void InitializeComponent() {
            this._lblInput = new System.Windows.Forms.Label();
            this._txtInput = new System.Windows.Forms.TextBox();
            this._lblSetting = new System.Windows.Forms.Label();
            this._lstSettings = new System.Windows.Forms.ListBox();
            this._btnAdd = new System.Windows.Forms.Button();
            this._btnRemove = new System.Windows.Forms.Button();
            this._btnRemoveAll = new System.Windows.Forms.Button();
            this._btnUp = new System.Windows.Forms.Button();
            this._btnDown = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // _lblInput
            // 
            this._lblInput.AutoSize = true;
            this._lblInput.Location = new System.Drawing.Point(47, 83);
            this._lblInput.Name = "_lblInput";
            this._lblInput.Size = new System.Drawing.Size(41, 15);
            this._lblInput.TabIndex = 1;
            this._lblInput.Text = "label1";
            // 
            // _txtInput
            // 
            this._txtInput.Location = new System.Drawing.Point(49, 98);
            this._txtInput.Name = "_txtInput";
            this._txtInput.Size = new System.Drawing.Size(162, 21);
            this._txtInput.TabIndex = 2;
            // 
            // _lblSetting
            // 
            this._lblSetting.AutoSize = true;
            this._lblSetting.Location = new System.Drawing.Point(47, 139);
            this._lblSetting.Name = "_lblSetting";
            this._lblSetting.Size = new System.Drawing.Size(41, 15);
            this._lblSetting.TabIndex = 4;
            this._lblSetting.Text = "label2";
            // 
            // _lstSettings
            // 
            this._lstSettings.FormattingEnabled = true;
            this._lstSettings.ItemHeight = 15;
            this._lstSettings.Location = new System.Drawing.Point(49, 154);
            this._lstSettings.Name = "_lstSettings";
            this._lstSettings.Size = new System.Drawing.Size(162, 139);
            this._lstSettings.TabIndex = 5;
            // 
            // _btnAdd
            // 
            this._btnAdd.Location = new System.Drawing.Point(217, 96);
            this._btnAdd.Name = "_btnAdd";
            this._btnAdd.Size = new System.Drawing.Size(75, 23);
            this._btnAdd.TabIndex = 3;
            this._btnAdd.Text = "button1";
            this._btnAdd.UseVisualStyleBackColor = true;
            this._btnAdd.Click += new System.EventHandler(this._btnAdd_Click);
            // 
            // _btnRemove
            // 
            this._btnRemove.Location = new System.Drawing.Point(217, 154);
            this._btnRemove.Name = "_btnRemove";
            this._btnRemove.Size = new System.Drawing.Size(75, 23);
            this._btnRemove.TabIndex = 6;
            this._btnRemove.Text = "button2";
            this._btnRemove.UseVisualStyleBackColor = true;
            this._btnRemove.Click += new System.EventHandler(this._btnRemove_Click);
            // 
            // _btnRemoveAll
            // 
            this._btnRemoveAll.Location = new System.Drawing.Point(217, 183);
            this._btnRemoveAll.Name = "_btnRemoveAll";
            this._btnRemoveAll.Size = new System.Drawing.Size(75, 23);
            this._btnRemoveAll.TabIndex = 7;
            this._btnRemoveAll.Text = "button3";
            this._btnRemoveAll.UseVisualStyleBackColor = true;
            this._btnRemoveAll.Click += new System.EventHandler(this._btnRemoveAll_Click);
            // 
            // _btnUp
            // 
            this._btnUp.Location = new System.Drawing.Point(217, 212);
            this._btnUp.Name = "_btnUp";
            this._btnUp.Size = new System.Drawing.Size(75, 23);
            this._btnUp.TabIndex = 8;
            this._btnUp.Text = "button4";
            this._btnUp.UseVisualStyleBackColor = true;
            this._btnUp.Click += new System.EventHandler(this._btnUp_Click);
            // 
            // _btnDown
            // 
            this._btnDown.Location = new System.Drawing.Point(217, 241);
            this._btnDown.Name = "_btnDown";
            this._btnDown.Size = new System.Drawing.Size(75, 23);
            this._btnDown.TabIndex = 9;
            this._btnDown.Text = "button5";
            this._btnDown.UseVisualStyleBackColor = true;
            this._btnDown.Click += new System.EventHandler(this._btnDown_Click);
            // 
            // OptionItemLabelPage
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this._btnDown);
            this.Controls.Add(this._btnUp);
            this.Controls.Add(this._btnRemoveAll);
            this.Controls.Add(this._btnRemove);
            this.Controls.Add(this._btnAdd);
            this.Controls.Add(this._lstSettings);
            this.Controls.Add(this._lblSetting);
            this.Controls.Add(this._lblInput);
            this.Controls.Add(this._txtInput);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Name = "OptionItemLabelPage";
            this.Controls.SetChildIndex(this._txtInput, 0);
            this.Controls.SetChildIndex(this._lblInput, 0);
            this.Controls.SetChildIndex(this._lblSetting, 0);
            this.Controls.SetChildIndex(this._lstSettings, 0);
            this.Controls.SetChildIndex(this._btnAdd, 0);
            this.Controls.SetChildIndex(this._btnRemove, 0);
            this.Controls.SetChildIndex(this._btnRemoveAll, 0);
            this.Controls.SetChildIndex(this._btnUp, 0);
            this.Controls.SetChildIndex(this._btnDown, 0);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Implement IDisposable
        /// <summary>
        /// The designer container is disposed only when disposing is true; base.Dispose always runs
        /// after it.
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
