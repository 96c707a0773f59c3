/*
 * Edits one user-defined option item: its label name, its default value, how the input field is
 * first filled, and the start and end digit positions of the barcode range it reads. The owner
 * sets the public properties before showing the dialog and reads them back after DialogResult.OK.
 * StartDigit should be set before EndDigit, because the start control's ValueChanged handler
 * rebuilds the end control's Minimum and Maximum. Every change to the digit range or to the
 * default text runs the length check on the default value again. The combo box decides whether
 * that text comes from PreservedDefaultValue, is cleared, or comes from ValueInputLastTime, and OK
 * rejects labels already in OptionItems.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DSS.UtilityLib;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// ユーザー定義項目のプロパティフォームクラス。
    /// </summary>
    public partial class OptionItemProperty : DialogForm
    {
        #region 定数
        /// <summary>
        /// オプション項目の最大桁数。
        /// </summary>
        private const int NUNBER_OF_OPTIONITEM_MAXIMUM_DISIT = 20;

        /// <summary>
        /// 開始桁数の最大値。
        /// </summary>
        private const int STRAT_DISIT_MAXIMUM = 255;

        /// <summary>
        /// 開始桁数、終了桁数の差分。
        /// </summary>
        private const int STRATEND_DISIT_DIFFERENCE = 20;
        #endregion

        #region フィールド
        /// <summary>
        /// オプション項目名リスト。
        /// </summary>
        private List<string> optionItemNames;

        /// <summary>
        /// コール方法。(0:変更、1:追加)
        /// </summary>
        private CallType callType = 0;

        /// <summary>
        /// 前回入力した値
        /// </summary>
        private string _valueInputLastTime;

        /// <summary>
        /// 事前に保存したデフォルトの値
        /// </summary>
        private string _preservedDefaultValue;

        /// <summary>
        /// コール方法の種類。
        /// </summary>
        public enum CallType
        {
            modify = 0,
            add = 1,
        }
        #endregion

        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public OptionItemProperty()
        {
            InitializeComponent();

            // 表示文字列の取得
            this.Text = Glossary.GetString(1580); // 項目の設定

            // A colon is appended to these two captions only; the next two use the glossary text
            // unchanged.
            labelValueLabel.Text = Glossary.GetString(1973) + ":"; // ラベル表示名
            defaultValueLabel.Text = Glossary.GetString(1972) + ":"; // デフォルト値
            inputDefaultLabel.Text = Glossary.GetString(1961); // 入力時の初期表示値
            barcodeScanLabel.Text = Glossary.GetString(1289); // バーコードスキャンの開始/終了桁

            this.okButton.Text = Glossary.GetString(3029); // OKボタン
            this.cancelButton.Text = Glossary.GetString(3030); // キャンセルボタン

            // "入力時の初期表示値"コンボボックスの項目を設定する。
            this.inputDefaultComboBox.Items.Add(Glossary.GetString(2170)); // 指定した値            
            // Together with the item above, these fix index 0 (specified value), 1 (show nothing)
            // and 2 (last input value), the numbers switched on in
            // inputDefaultComboBox_SelectedIndexChanged and tested in SetOKButtonEnabled.
            this.inputDefaultComboBox.Items.Add(Glossary.GetString(1959)); // 何も表示しない
            this.inputDefaultComboBox.Items.Add(Glossary.GetString(2002)); // 最後に入力された値
            // Going from -1 to 0 raises SelectedIndexChanged, since InitializeComponent has
            // already wired it. PreservedDefaultValue is still null, so the default box stays
            // empty, and with no label yet OK starts disabled.
            this.inputDefaultComboBox.SelectedIndex = 0;
        }

        #region ユーザー定義プロパティ
        /// <summary>
        /// オプション項目名リストを渡します。
        /// </summary>
        /// <param name="optionItemNames">オプション項目名リスト。</param>
        public List<string> OptionItems
        {
            set
            {
                // The list is kept by reference. okButton_Click reads its Count with no null test,
                // so it must be assigned before the user can press OK.
                optionItemNames = value;
            }
        }

        /// <summary>
        /// ラベル表示名を取得、設定します。
        /// </summary>
        public string LavelValue
        {
            // TrimEnd removes any trailing whitespace, so the duplicate test in okButton_Click
            // ignores it on both sides.
            get
            {
                // 右端の半角スペース記号は除去する
                return labelTextBox.Text.TrimEnd();
            }
            set
            {
                // Assigning raises labelTextBox_TextChanged, which normalizes the text and updates
                // the OK button.
                this.labelTextBox.Text = value;
            }
        }

        /// <summary>
        /// デフォルト値を取得、設定します。
        /// </summary>
        public string DefaultValue
        {
            get
            {
                // 右端の半角スペース記号は除去する
                return this.defaultTextBox.Text.TrimEnd();
            }
            set
            {
                // When the text differs, assigning raises defaultTextBox_TextChanged, which runs
                // the character check and the length check again.
                this.defaultTextBox.Text = value;
            }
        }

        /// <summary>
        /// 入力時の初期表示値(選択インデックス)を取得、設定します。
        /// </summary>
        public int DisplayValue
        {
            get
            {
                return inputDefaultComboBox.SelectedIndex;
            }
            set
            {
                // Must lie in the combo's range of -1 to 2. A change overwrites DefaultValue from
                // PreservedDefaultValue or ValueInputLastTime, so set those two first.
                inputDefaultComboBox.SelectedIndex = value;
            }
        }

        /// <summary>
        /// バーコードスキャンの開始桁数を取得、設定します。
        /// </summary>
        public int StartDigit
        {
            get
            {
                return (int)startNumericUpDown.Value;
            }
            set
            {
                // Must lie in 1 to 255 or NumericUpDown throws. A change runs
                // startNumericUpDown_ValueChanged, which resets the end control's limits.
                startNumericUpDown.Value = value;
            }
        }

        /// <summary>
        /// バーコードスキャンの終了桁数を取得、設定します。
        /// </summary>
        public int EndDigit
        {
            get
            {
                return (int)endNumericUpDown.Value;
            }
            set
            {

                // Values above the end control's current Maximum are clamped rather than rejected.
                // Example: before any start change, Maximum is still 20 from the designer, so
                // EndDigit = 30 stores 20. Values below Minimum are not clamped here.
                endNumericUpDown.Value = Math.Min(value, (int)endNumericUpDown.Maximum);

               

            }
        }

        /// <summary>
        /// コール方法を渡します。
        /// </summary>
        public CallType CallFunction
        {
            set
            {
                callType = value;
            }
        }

        /// <summary>
        /// 前回入力した値を受け取る。戻り値として親フォームに渡す。
        /// 実行時間短縮対策で外出しとし、ダイアログ表示前にセットしておく処理に変更する
        /// </summary>
        public string ValueInputLastTime
        {
            get
            {
                return this._valueInputLastTime;
            }
            set
            {
                this._valueInputLastTime = value;
            }
        }
        /// <summary>
        /// 事前に保存したデフォルトの値
        /// 実行時間短縮対策で外出しとし、ダイアログ表示前にセットしておく処理に変更する
        /// </summary>
        public string PreservedDefaultValue
        {
            get
            {
                return this._preservedDefaultValue;
            }
            set
            {
                this._preservedDefaultValue = value;
            }
        }

        /// <summary>
        /// The current selection, and what it did to the default box, stays as it is.
        /// </summary>
        public bool InputDefaultComboBoxEnabled
        {
            set
            {
                inputDefaultComboBox.Enabled=value;
            }
        }
        #endregion

        #region イベントメソッド
        #region 内部ボタン
        #region 共通
        /// <summary>
        /// OKボタンの有効・無効を設定する。
        /// </summary>
        private void SetOKButtonEnabled()
        {
            // OKボタンの有効・無効
            if ((this.defaultTextBox.Text.Length <= 0 && inputDefaultComboBox.SelectedIndex == 0) ||
                this.labelTextBox.Text.Length <= 0)
            {
                // OKボタンを押下不可にする
                this.okButton.Enabled = false;
            }
            else
            {
                // OKボタンを押下可能にする
                this.okButton.Enabled = true;
            }
        }

        /// <summary>
        /// 入力可能な終了桁数の最大値を求める。
        /// </summary>
        private int GetEndDisitMaximum()
        {
            // This is the highest end digit that a 20-digit width allows, but it is never below
            // 255. Start 1 gives 20, which is raised to 255; start 250 gives 269. The ValueChanged
            // handlers, not this limit, keep the width within 20.
            int disitMaximum = StartDigit + NUNBER_OF_OPTIONITEM_MAXIMUM_DISIT - 1;

            if (disitMaximum < STRAT_DISIT_MAXIMUM)
            {
                disitMaximum = STRAT_DISIT_MAXIMUM;
            }

            return disitMaximum;
        }
        #endregion
        #region OKボタン
        /// <summary>
        /// OKボタンクリック。
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            // 入力チェック エラーならダイアログ結果はNone。
            // ラベル表示名が入力されていない場合
            if (this.labelTextBox.Text == null || this.labelTextBox.Text == "")
            {
                // This covers OK firing with no label. DialogResult None below keeps the modal
                // dialog open.
                MessageBox.Show(
                               string.Format(Glossary.GetString(1281), Glossary.GetString(1973)),
                               this.Text,
                               MessageBoxButtons.OK,
                               MessageBoxIcon.Warning);
                // DialogResult以外にフォームのプロパティがいじられるのを防ぐため
                this.DialogResult = DialogResult.None;
                return;
            }

            // 値が重複している項目がないかチェックする
            // 同フォーム複数表示対応の為
            if (optionItemNames.Count > 0)
            {
                // Trimmed names are compared with the trimmed label, so "AB" and "AB  " count as
                // duplicates, and null entries are skipped. A match warns and keeps the dialog
                // open.
                foreach (string optionName in optionItemNames)
                {
                    if (optionName != null && optionName.TrimEnd() == this.LavelValue)
                    {
                        MessageBox.Show(
                                       string.Format(Glossary.GetString(1551), Glossary.GetString(1970)),
                                       this.Text,
                                       MessageBoxButtons.OK,
                                       MessageBoxIcon.Warning);
                        // DialogResult以外にフォームのプロパティがいじられるのを防ぐため
                        this.DialogResult = DialogResult.None;
                        return;
                    }
                }
                // 入力チェックが正常に完了した場合
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                // An empty list accepts any non-empty label.
                this.DialogResult = DialogResult.OK;
            }
            // 事前に格納しておいたデフォルトの値をバーコードオプション変更時に伴い再設定する(事前にOKボタンを押しておくとリセットされてしまうため)
            // 事前に保存されている値がから文字出ないとき(編集後にOKボタンを押すと_preservedDefaultValueの値が更新されてしまいすべて削除されてしまうため)
            if (this.PreservedDefaultValue != System.String.Empty && this.PreservedDefaultValue != null)
            {
                // This runs only on acceptance. The value is cut to the digit count of the chosen
                // range, so the owner reads back a value that fits. An empty or null value is left
                // as is.
                this.PreservedDefaultValue = UtilityLib.NameAndPathCheck.GetCheckStringLengthResult(this.PreservedDefaultValue, CommonMethods.GetNumberOfOptionItemDigits(this.StartDigit, this.EndDigit));
            }
            // 前回入力した値を文字数に合わせて再設定する
            if (this.ValueInputLastTime != System.String.Empty && this.ValueInputLastTime != null)
            {
                // This follows the same rule as above, applied to the last input value that goes
                // back to the owner.
                this.ValueInputLastTime = UtilityLib.NameAndPathCheck.GetCheckStringLengthResult(this.ValueInputLastTime, CommonMethods.GetNumberOfOptionItemDigits(this.StartDigit, this.EndDigit));
            }
        }
        #endregion
        #endregion

        #region フィールド,開始桁数,終了桁数
        /// <summary>
        /// 開始桁数フィールドValueChanged。
        /// </summary>
        private void startNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // 次に"-"ラベルの右側にある終了桁数(endNumericUpDown)の最小値及び最大値を再設定する。
            endNumericUpDown.Minimum = StartDigit;
            // Minimum is raised to the new start first, so the end can't fall below it; Maximum
            // then comes from GetEndDisitMaximum and is at least 255.
            endNumericUpDown.Maximum = GetEndDisitMaximum();

            // 開始桁数の値が終了桁数の値より大きかった場合、
            // 終了桁数の値を開始桁数と同じにする。
            if (StartDigit > EndDigit)
            {
                // Each EndDigit assignment raises endNumericUpDown_ValueChanged, which also checks
                // the default value again.
                EndDigit = StartDigit;
            }
            // それ以外の場合は、終了桁数の値 - 開始桁数の値が20以上の場合に、終了桁数を...
            else if (EndDigit - StartDigit >= NUNBER_OF_OPTIONITEM_MAXIMUM_DISIT)
            {
                //「開始桁数の値 + 20 - 1」の値にする。
                int disitMaximum = StartDigit + NUNBER_OF_OPTIONITEM_MAXIMUM_DISIT - 1;

                // Example: start 5 and end 30 give a width of 25, so end becomes 5 + 20 - 1 = 24.
                // If start + 19 exceeds 255, end is capped at 255 instead.
                if (disitMaximum > STRAT_DISIT_MAXIMUM)
                {
                    EndDigit = STRAT_DISIT_MAXIMUM;
                }
                else
                {
                    EndDigit = disitMaximum;
                }
            }

            // Reassigning Text moves the caret, so its position is saved before the length check
            // and restored after it.
            int selectionStart = defaultTextBox.SelectionStart;
            // The default value is cut to the digit count of the new range.
            this.DefaultValue = UtilityLib.NameAndPathCheck.GetCheckStringLengthResult(this.DefaultValue, CommonMethods.GetNumberOfOptionItemDigits(this.StartDigit, this.EndDigit));
            this.defaultTextBox.SelectionStart = selectionStart;
        }

        /// <summary>
        /// 終了桁数フィールドValueChanged。
        /// </summary>
        private void endNumericUpDown_ValueChanged(object sender, EventArgs e)
        {
            // 開始桁数が終了桁数より小さくかつ、開始桁数から終了桁数の値が20以上の場合に、
            // 終了桁数が「開始桁数の値 + 20 - 1」の値にする。
            if (StartDigit < EndDigit && EndDigit - StartDigit >= NUNBER_OF_OPTIONITEM_MAXIMUM_DISIT)
            {
                // Example: start 1 with end typed as 25 is a width of 24, so end becomes 20. That
                // assignment raises this handler again, and the nested call does the default-value
                // check, hence the return.
                EndDigit = StartDigit + NUNBER_OF_OPTIONITEM_MAXIMUM_DISIT - 1;
                return;
            }
            // 終了桁数の値が最大値を超える場合、「終了桁数 = 最大値」(255)の値にする。
            else if (EndDigit > STRAT_DISIT_MAXIMUM)
            {
                // This is reached when the width is under 20 but end is above 255. Start 250 lets
                // Maximum be 269, so an end of 260 is pulled back to 255.
                EndDigit = STRAT_DISIT_MAXIMUM;
            }

            // デフォルト値をCheck
            int selectionStart = defaultTextBox.SelectionStart;
            this.DefaultValue = UtilityLib.NameAndPathCheck.GetCheckStringLengthResult(this.DefaultValue, CommonMethods.GetNumberOfOptionItemDigits(this.StartDigit, this.EndDigit));
            this.defaultTextBox.SelectionStart = selectionStart;
        }
        #endregion

        #region ラベル表示名
        /// <summary>
        /// ラベルテキストボックスのTextChanged。
        /// </summary>
        private void labelTextBox_TextChanged(object sender, EventArgs e)
        {
            // 型変換
            TextBox tb = (TextBox)sender;
            
            // オプション項目名チェック
            this.CheckOptionItem(tb);           

            // OKボタンの有効・無効を設定する。
            this.SetOKButtonEnabled();
        }
        #endregion

        #region 入力時の初期表示値
        /// <summary>
        /// デフォルト値テキストボックスのTextChanged。
        /// </summary>
        private void defaultTextBox_TextChanged(object sender, EventArgs e)
        {
            // 型変換
            TextBox tb = (TextBox)sender;
            
            // オプション初期値チェック
            this.CheckOptionItemValue(tb);            

            // The character check runs first, then the length check for the current range. Either
            // may reassign Text, which raises this handler again on the corrected text.
            int selectionStart = defaultTextBox.SelectionStart;
            this.DefaultValue = UtilityLib.NameAndPathCheck.GetCheckStringLengthResult(this.DefaultValue, CommonMethods.GetNumberOfOptionItemDigits(this.StartDigit, this.EndDigit));
            this.defaultTextBox.SelectionStart = selectionStart; 

            // OKボタンの有効・無効を設定する。
            this.SetOKButtonEnabled();
        }

        /// <summary>
        /// "入力時の初期表示値"コンボボックス選択項目変更時。
        /// </summary>
        private void inputDefaultComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Each mode sets both the text and whether it can be edited, then updates OK.
            switch (DisplayValue)
            {
                case 0: // 指定した値
                    // This restores the value saved before the dialog was shown. Only this mode
                    // leaves the box editable.
                    this.DefaultValue = this.PreservedDefaultValue;
                    defaultTextBox.Enabled = true;
                    // OKボタンの有効・無効を設定する。
                    this.SetOKButtonEnabled();
                    break;

                case 1: // 何も表示しない
                    // OK can stay enabled with an empty default here, since SetOKButtonEnabled
                    // demands a default only for index 0.
                    this.DefaultValue = string.Empty;
                    defaultTextBox.Enabled = false;
                    // OKボタンの有効・無効を設定する。
                    this.SetOKButtonEnabled();
                    break;

                case 2: // 最後に入力された値
                    // The last input value is shown read-only. Assigning it still runs
                    // defaultTextBox_TextChanged, which applies the length check.
                    this.DefaultValue = this.ValueInputLastTime;
                    defaultTextBox.Enabled = false;
                    // OKボタンの有効・無効を設定する。
                    this.SetOKButtonEnabled();
                    break;
            }
        }
        #endregion

        /// <summary>
        /// オプション項目名チェック。
        /// </summary>
        /// <param name="targetTextBox">チェック対象となる入力テキストボックス</param>
        private void CheckOptionItem(TextBox targetTextBox)
        {
            // 入力規定違反チェック
            StringCheck.CheckStringResult checkPassWordResult =
                StringCheck.CheckOptionIDString(targetTextBox.Text, targetTextBox.SelectionStart);

            // 入力規定違反なら、チェック後の文字列にセットし直す
            if (targetTextBox.TextLength > 0 && !checkPassWordResult.resultCheckStr.Equals(targetTextBox.Text.ToUpper()))
            {
                // The result differs from the uppercased text, so characters were rejected. The
                // caret steps back one, as for a single rejected keystroke.
                int selectionStart = targetTextBox.SelectionStart;
                targetTextBox.Text = checkPassWordResult.resultCheckStr;
                targetTextBox.SelectionStart = selectionStart - 1;
            }
            // 小文字があれば、全て大文字にする
            else if (targetTextBox.TextLength > 0 && !checkPassWordResult.resultCheckStr.Equals(targetTextBox.Text))
            {
                // Only the case differs, so the uppercased text replaces it and the caret stays
                // where it was.
                int selectionStart = targetTextBox.SelectionStart;
                targetTextBox.Text = checkPassWordResult.resultCheckStr;
                targetTextBox.SelectionStart = selectionStart;
            }
        }

        /// <summary>
        /// オプション初期値チェック。
        /// </summary>
        /// <param name="targetTextBox">チェック対象となる入力テキストボックス</param>
        private void CheckOptionItemValue(TextBox targetTextBox)
        {
            // 入力規定違反チェック
            StringCheck.CheckStringResult checkPassWordResult =
                StringCheck.CheckOptionValueString(targetTextBox.Text, targetTextBox.SelectionStart);

            // 入力規定違反なら、チェック後の文字列にセットし直す
            if (targetTextBox.TextLength > 0 && !checkPassWordResult.resultCheckStr.Equals(targetTextBox.Text.ToUpper()))
            {
                // This uses the same correction pattern as CheckOptionItem, but with the value
                // rules from CheckOptionValueString: the caret steps back one after a rejected
                // character.
                int selectionStart = targetTextBox.SelectionStart;
                targetTextBox.Text = checkPassWordResult.resultCheckStr;
                targetTextBox.SelectionStart = selectionStart - 1;
            }
            // 小文字があれば、全て大文字にする
            else if (targetTextBox.TextLength > 0 && !checkPassWordResult.resultCheckStr.Equals(targetTextBox.Text))
            {
                // Only the case differs, so the uppercased text replaces it with the caret
                // unchanged.
                int selectionStart = targetTextBox.SelectionStart;
                targetTextBox.Text = checkPassWordResult.resultCheckStr;
                targetTextBox.SelectionStart = selectionStart;
            }
        }

        /// <summary>        
        /// クリックによるオートスクロールを抑制するために、値をポストさせる
        /// </summary>
        private void startNumericUpDown_Leave(object sender, EventArgs e)
        {
            // The designer attaches this handler to both the start and the end control, hence the
            // type test. Writing Value back as Text makes the shown text match the stored value.
            if (sender is NumericUpDown)
            {
                ((Control)sender).Text = ((NumericUpDown)sender).Value.ToString();
            }
        }
        #endregion
    }
}
