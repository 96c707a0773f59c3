/*
 * Shows a dialog where the user reorders a list of display items, ticks which ones are visible,
 * and sets an automatic closing time in seconds. The constructor stores the reset list and the
 * fixed-name list, replaces the designer's placeholder texts with localized strings, and fills the
 * ListView through SetDisplayItemList. That method stores each row's original list position in
 * ListViewItem.Name, and GetDisplayItemList later uses that key to map the on-screen order back to
 * the input order. The Up and Down buttons call SwapItem, which raises _isSwaping so that
 * lvwDisplayItems_ItemCheck ignores check events while a row is moved. Outside a swap, that
 * handler keeps items in the fixed-name list from being unchecked.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
    public class ConfigureNotificationDialog : OptionDialog.DialogForm
    {
        /// <summary>リセット時に表示内容。</summary>
        private List<DisplayItem> displayItemListForReset = null;
        /// <summary>固定表示項目名リスト。</summary>
        private List<string> fixedDisplayItemNameList = null;
        /// <summary>リスト項目を入れ替えているかどうか。</summary>
        private bool _isSwaping = false;

        #region プロパティ
        /// <summary>自動終了時間を取得、設定する。</summary>
        public decimal AutoClosingTime
        {
            get
            {
                return updwnAutoClosing.Value;
            }
            set
            {
                // NumericUpDown rejects values outside its Minimum..Maximum range, set in the
                // designer to 3..30 with a default of 10, by throwing ArgumentOutOfRangeException.
                updwnAutoClosing.Value = value;
            }
        }

        /// <summary>自動終了を有効にするかどうかを取得、設定する。</summary>
        public bool AutoClosing
        {
            get
            {
                return chkAutomaticClosing.Checked;
            }
            set
            {
                // Assigning a different value raises CheckedChanged, which enables or disables the
                // seconds label, the time box and the explanation label to match.
                chkAutomaticClosing.Checked = value;
            }
        }
        #endregion

        /// <summary>コンストラクタ。</summary>
        /// <param name="displayItemListForReset">リセット時に表示内容。</param>
        /// <param name="fixedDisplayItemNameList">固定表示項目名リストを設定する。</param>
        public ConfigureNotificationDialog(List<DisplayItem> displayItemListForReset, List<string> fixedDisplayItemNameList)
        {
            Log.Output(Log.LogType.Info, "ConfigureNotificationDialog", "ConfigureNotificationDialog", "コンストラクタがコールされた");

            // Must run first, because every control used below is created here.
            InitializeComponent();

            //リセット時に表示内容を格納
            this.displayItemListForReset = displayItemListForReset;
            //固定表示する項目名を格納する
            this.fixedDisplayItemNameList = fixedDisplayItemNameList;

            // Runs after the designer setup so the localized texts replace the placeholder texts
            // such as "button1".
            InitializeUserComponent();

            // The reset list is stored before this call so that btnReset_Click can later rebuild
            // exactly this starting state.
            SetDisplayItemList(this.displayItemListForReset);
        }

        /// <summary>このコンポーネントの初期化を行う。</summary>
        public void InitializeUserComponent()
        {
            // Each caption is looked up by its numeric Glossary ID.
            this.Text = Glossary.GetString(1923);

            this.grpDisplayItems.Text = Glossary.GetString(1924); // グループ ボックス
            this.lblDisplayItems.Text = Glossary.GetString(1925); // ラベル
            this.btnUp.Text = Glossary.GetString(1186); // up_button
            this.btnDown.Text = Glossary.GetString(1061); // down_button
            this.btnReset.Text = Glossary.GetString(2093);  // リセット ボタン

            this.grpAutoClosing.Text = Glossary.GetString(1922); // グループ ボックス
            this.chkAutomaticClosing.Text = Glossary.GetString(1188); // チェック ボックス
            this.lblSecond.Text = Glossary.GetString(1142); // ラベル
            this.lblAutoClosing.Text = Glossary.GetString(1563); // ラベル

            this.btnOK.Text = Glossary.GetString(3029); // OK ボタン
            this.btnCancel.Text = Glossary.GetString(3030); // キャンセル ボタン
        }

        #region DisplayItemリスト関連

        /// <summary>表示項目欄に表示項目一覧をセットする。</summary>
        /// <param name="displayItemList">表示項目情報リスト。</param>
        public void SetDisplayItemList(List<DisplayItem> displayItemList)
        {
            // Rows are placed by the 1-based Order rather than by list position, so Order values
            // must be distinct and lie in 1..Count. A value of 0 or one above Count indexes
            // outside the array, and a duplicate leaves a null slot that AddRange then receives.
            this.SuspendLayout();

            // Clearing first lets the reset button reuse this method to replace the current rows
            // instead of adding to them.
            lvwDisplayItems.Items.Clear();

            ListViewItem[] itemArray = new ListViewItem[displayItemList.Count];
            for (int i = 0; i < displayItemList.Count; i++)
            {
                ListViewItem item = new ListViewItem();
                // The key is the item's position in the input list, not its displayed position.
                // For input [A(Order 2), B(Order 1)], the array becomes [B "1", A "0"].
                // GetDisplayItemList matches rows on this key.
                item.Name = i.ToString();
                item.Text = displayItemList[i].Name;
                item.Checked = displayItemList[i].IsVisible;
                itemArray[(int)displayItemList[i].Order - 1] = item;

            }

            // An empty input list gives an empty array, which leaves the ListView empty.
            lvwDisplayItems.Items.AddRange(itemArray);

            this.ResumeLayout();
        }

        /// <summary>ダイアログの表示で選択されたDisplayItemリストを取得する。</summary>
        /// <returns>選択された表示項目情報リスト。</returns>
        public List<DisplayItem> GetDisplayItemList()
        {
            //戻り値生成
            List<DisplayItem> rtnList = new List<DisplayItem>();

            //入れ替え前の順番分のループ
            for (int idx = 0; idx < lvwDisplayItems.Items.Count; idx++)
            {

                //入れ替わった後の順番項目格納用idx
                uint changeIdx = 1;
                // For each original index, the loop scans the current rows and counts the 1-based
                // display position until it finds the row with that key. Example: the input was
                // [A, B] and the user moved B up, so the rows are [B "1", A "0"]. idx 0 skips B,
                // matches A at position 2, and gives A Order 2. idx 1 matches B at position 1. The
                // result [A(2), B(1)] keeps the input order with the new Order values.
                foreach (ListViewItem item in lvwDisplayItems.Items)
                {
                    if (idx.ToString().Equals(item.Name))
                    {
                        //項目生成
                        DisplayItem displayItem = new DisplayItem();
                        displayItem.Order = changeIdx;          //Now Index + 1 選択後の順番
                        displayItem.IsVisible = item.Checked;   //表示するかどうか
                        displayItem.Name = item.Text;           //名前

                        //戻り値にセット
                        rtnList.Add(displayItem);

                        // Stops the scan so that changeIdx holds the matched row's position.
                        // Without the break, the counter would keep growing.
                        break;

                    }
                    changeIdx++;
                }
            }
            return rtnList;
        }
        #endregion

        #region 表示項目 ListView 内アイテム操作関連

        /// <summary>表示項目欄のアイテム入れ替え処理を行う。</summary>
        /// <param name="isDown">下方向に入れ替えるかどうか。trueで入れ替え。</param>
        private void SwapItem(bool isDown)
        {
            try
            {
                // 複数選択はされない前提なのでindexは１個だけ

                // 未選択の場合は何もせずに終了
                if (lvwDisplayItems.SelectedItems.Count == 0)
                {
                    return;
                }

                // 選択されているindexを取得する。
                int index = lvwDisplayItems.SelectedIndices[0];

                // 順列入れ替えできない場合、処理を抜ける
                if (isDown)
                {
                    // The last row cannot move down and the first row cannot move up, so those
                    // cases return before anything is changed.
                    if (index == lvwDisplayItems.Items.Count - 1) 
                    { 
                        return; 
                    }
                }
                else
                {
                    if (index == 0) 
                    { 
                        return;
                    }
                }

                // 入れ替え中フラグ(ItemCheckイベントで使用する)
                _isSwaping = true;

                // 入れ替え先のindexにセット
                int targetIndex;
                if (isDown)
                {//次の要素と入れ替える
                    targetIndex = index + 1;
                }
                else
                {//前の要素と入れ替える
                    targetIndex = index - 1;
                }

                try
                {
                    // Stops redrawing during the remove and insert so the row does not flicker.
                    // The EndUpdate in the finally block always pairs with it.
                    lvwDisplayItems.BeginUpdate();

                    // 選択項目を取得
                    ListViewItem selectItem = lvwDisplayItems.SelectedItems[0];

                    // 対象系列の制御
                    this.SuspendLayout();

                    // 選択項目を削除し、
                    lvwDisplayItems.Items.Remove(selectItem);
                    // 変更先のindexに挿入。
                    lvwDisplayItems.Items.Insert(targetIndex, selectItem);
                    // 変更先の項目もFocus・Selected状態にする
                    lvwDisplayItems.Items[targetIndex].Focused = true;
                    // Selecting the moved row raises ItemSelectionChanged, which updates the Up
                    // and Down buttons for the row's new position.
                    lvwDisplayItems.Items[targetIndex].Selected = true;

                    this.ResumeLayout();

                }
                finally
                {
                    lvwDisplayItems.EndUpdate();
                }

                // 項目が見えているかどうかを確認し、表示されるように操作をする
                lvwDisplayItems.EnsureVisible(targetIndex);

            }
            finally
            {
                // The flag is cleared even if the move throws. Otherwise every later check change
                // would be ignored.
                _isSwaping = false;
            }
        }
        #endregion

        #region イベントメソッド
        /// <summary>表示項目欄のアイテム項目を切り替えるときに呼ばれるメソッド。</summary>
        /// <param name="sender">コントロール本体。</param>
        /// <param name="e">イベントデータを格納したＥｖｅｎｔ。</param>
        private void lvwDisplayItems_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            try
            {
                // Skipped while SwapItem moves a row, so check events caused by the move are not
                // treated as user changes.
                if (_isSwaping)
                {
                    // 入れ替え中は処理しない
                    return;
                }

                // Only unchecking is intercepted. Setting NewValue back to Checked cancels the
                // change for any item whose text exactly matches a fixed name, compared
                // case-sensitively. If the fixed list is null, the loop throws, and the empty
                // catch leaves the uncheck in effect.
                if (e.NewValue == CheckState.Unchecked)
                {// 一部項目は未チェック設定を抑制する

                    // 対象の項目名を取得
                    string itemName = lvwDisplayItems.Items[e.Index].SubItems[0].Text;

                    // 固定表示する項目名と一致する項目はチェック変更を抑制する
                    foreach (string fixedItemName in fixedDisplayItemNameList)
                    {
                        if (itemName == fixedItemName)
                        {
                            e.NewValue = CheckState.Checked;
                            break;
                        }
                    }

                }
            }
            catch (Exception) 
            { 
            }
        }

        /// <summary>表示項目欄のアイテムを選択したときに呼ばれるメソッド。</summary>
        /// <param name="sender">コントロール本体。</param>
        /// <param name="e">イベントデータを格納したＥｖｅｎｔ。</param>
        private void lvwDisplayItems_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            // This event fires for both selection and deselection, and e.ItemIndex is the row
            // whose state changed. With a single row, both buttons are disabled.
            try
            {
                // 上部で選択中(０番目が選択された状態)では上方向への移動不可
                btnUp.Enabled = (e.ItemIndex == 0) ? false : true;
                // 末尾で選択中(最後の番号が選択された状態)では下方向への移動不可
                btnDown.Enabled = (e.ItemIndex == lvwDisplayItems.Items.Count - 1) ? false : true;
            }
            catch (Exception) 
            { 
            }
        }

        /// <summary>自動終了を行うCheckCahngeイベント。</summary>
        /// <param name="sender">コントロール本体。</param>
        /// <param name="e">イベントデータを格納したＥｖｅｎｔ。</param>
        private void chkAutomaticClosing_CheckedChanged(object sender, EventArgs e)
        {
            // The designer starts these three controls disabled and the box unchecked, so they
            // become enabled only when the box is checked.
            try
            {
                //画面内のコントロールの有効/無効をチェックの状態に合わせる
                bool useAutoClosing = chkAutomaticClosing.Checked;
                lblAutoClosing.Enabled = useAutoClosing;
                updwnAutoClosing.Enabled = useAutoClosing;
                lblSecond.Enabled = useAutoClosing;
            }
            catch (Exception) 
            { 
            }
        }
        /// <summary>ItemUpボタンをクリックしたイベント。</summary>
        /// <param name="sender">コントロール本体。</param>
        /// <param name="e">イベントデータを格納したＥｖｅｎｔ。</param>
        private void btnUp_Click(object sender, EventArgs e)
        {
            // false moves the selected row one position up. Any exception from the swap is
            // swallowed here.
            try
            {
                //入れ替え処理
                SwapItem(false);
            }
            catch (Exception) 
            { 
            }
        }
        /// <summary>Itemdownボタンをクリックしたイベント。</summary>
        /// <param name="sender">コントロール本体。</param>
        /// <param name="e">イベントデータを格納したＥｖｅｎｔ。</param>
        private void btnDown_Click(object sender, EventArgs e)
        {
            // true moves the selected row one position down.
            try
            {
                //入れ替え処理
                SwapItem(true);
            }
            catch (Exception) 
            { 
            }
        }
        /// <summary>Resetボタンをクリックしたイベント。</summary>
        /// <param name="sender">コントロール本体。</param>
        /// <param name="e">イベントデータを格納したＥｖｅｎｔ。</param>
        private void btnReset_Click(object sender, EventArgs e)
        {
            // Rebuilds the rows from the list given to the constructor, discarding both the
            // reordering and the check changes. The same key scheme applies again, so
            // GetDisplayItemList keeps working after a reset.
            try
            {
                //ダイアログを開いた時の情報を表示項目欄に再表示
                lvwDisplayItems.BeginUpdate();
                SetDisplayItemList(this.displayItemListForReset);
                lvwDisplayItems.EndUpdate();
            }
            catch (Exception) 
            { 
            }
        }

        /// <summary>NumericUpDownで直接編集した値を有効にするためのイベント。</summary>
        /// <param name="sender">コントロール本体。</param>
        /// <param name="e">イベントデータを格納したＥｖｅｎｔ。</param>
        private void updwnAutoClosing_Leave(object sender, EventArgs e)
        {
            // Reading Value makes NumericUpDown parse and clamp any typed text; for example, 50
            // becomes 30 within the 3..30 range. Writing it back to Text makes the shown text
            // match the value that AutoClosingTime returns.
            try
            {
                //Leaveイベント時に強制で値をテキストに反映する
                if (sender is NumericUpDown)
                {
                    (sender as Control).Text = (sender as NumericUpDown).Value.ToString();
                }
            }
            catch (Exception) 
            { 
            }
        }

        #endregion

        #region フォームデザイナにいじられないと使えないコンポーネント定義

        /// <summary>リソースの後処理を実行する。</summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true。</param>
        protected override void Dispose(bool disposing)
        {
            // components is never assigned in InitializeComponent, so the controls are disposed
            // through base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>デザイナで設定したコントロールを初期化する。</summary>
        private void InitializeComponent()
        {
            this.grpDisplayItems = new System.Windows.Forms.GroupBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.btnDown = new System.Windows.Forms.Button();
            this.btnUp = new System.Windows.Forms.Button();
            this.lvwDisplayItems = new System.Windows.Forms.ListView();
            this.clmhdrItems = new System.Windows.Forms.ColumnHeader();
            this.lblDisplayItems = new System.Windows.Forms.Label();
            this.grpAutoClosing = new System.Windows.Forms.GroupBox();
            this.chkAutomaticClosing = new System.Windows.Forms.CheckBox();
            this.lblSecond = new System.Windows.Forms.Label();
            this.updwnAutoClosing = new System.Windows.Forms.NumericUpDown();
            this.lblAutoClosing = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.grpDisplayItems.SuspendLayout();
            this.grpAutoClosing.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updwnAutoClosing)).BeginInit();
            this.SuspendLayout();
            // 
            // grpDisplayItems
            // 
            this.grpDisplayItems.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right)));
            this.grpDisplayItems.Controls.Add(this.btnReset);
            this.grpDisplayItems.Controls.Add(this.btnDown);
            this.grpDisplayItems.Controls.Add(this.btnUp);
            this.grpDisplayItems.Controls.Add(this.lvwDisplayItems);
            this.grpDisplayItems.Controls.Add(this.lblDisplayItems);
            this.grpDisplayItems.Location = new System.Drawing.Point(15, 15);
            this.grpDisplayItems.Name = "grpDisplayItems";
            this.grpDisplayItems.Size = new System.Drawing.Size(397, 340);
            this.grpDisplayItems.TabIndex = 0;
            this.grpDisplayItems.TabStop = false;
            this.grpDisplayItems.Text = "groupBox1";
            // 
            // btnReset
            // 
            this.btnReset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnReset.Location = new System.Drawing.Point(295, 98);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(90, 23);
            this.btnReset.TabIndex = 4;
            this.btnReset.Text = "button3";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // btnDown
            // 
            this.btnDown.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnDown.Location = new System.Drawing.Point(295, 69);
            this.btnDown.Name = "btnDown";
            this.btnDown.Size = new System.Drawing.Size(90, 23);
            this.btnDown.TabIndex = 3;
            this.btnDown.Text = "button2";
            this.btnDown.UseVisualStyleBackColor = true;
            this.btnDown.Click += new System.EventHandler(this.btnDown_Click);
            // 
            // btnUp
            // 
            this.btnUp.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnUp.Location = new System.Drawing.Point(295, 40);
            this.btnUp.Name = "btnUp";
            this.btnUp.Size = new System.Drawing.Size(90, 23);
            this.btnUp.TabIndex = 2;
            this.btnUp.Text = "button1";
            this.btnUp.UseVisualStyleBackColor = true;
            this.btnUp.Click += new System.EventHandler(this.btnUp_Click);
            // 
            // lvwDisplayItems
            // 
            this.lvwDisplayItems.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.lvwDisplayItems.CheckBoxes = true;
            this.lvwDisplayItems.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.clmhdrItems});
            this.lvwDisplayItems.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.lvwDisplayItems.HideSelection = false;
            this.lvwDisplayItems.Location = new System.Drawing.Point(15, 40);
            this.lvwDisplayItems.MultiSelect = false;
            this.lvwDisplayItems.Name = "lvwDisplayItems";
            this.lvwDisplayItems.Size = new System.Drawing.Size(274, 290);
            this.lvwDisplayItems.TabIndex = 1;
            this.lvwDisplayItems.UseCompatibleStateImageBehavior = false;
            this.lvwDisplayItems.View = System.Windows.Forms.View.Details;
            this.lvwDisplayItems.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvwDisplayItems_ItemCheck);
            this.lvwDisplayItems.ItemSelectionChanged += new System.Windows.Forms.ListViewItemSelectionChangedEventHandler(this.lvwDisplayItems_ItemSelectionChanged);
            // 
            // clmhdrItems
            // 
            this.clmhdrItems.Width = 200;
            // 
            // lblDisplayItems
            // 
            this.lblDisplayItems.AutoSize = true;
            this.lblDisplayItems.Location = new System.Drawing.Point(15, 20);
            this.lblDisplayItems.Name = "lblDisplayItems";
            this.lblDisplayItems.Size = new System.Drawing.Size(41, 15);
            this.lblDisplayItems.TabIndex = 0;
            this.lblDisplayItems.Text = "label1";
            // 
            // grpAutoClosing
            // 
            this.grpAutoClosing.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.grpAutoClosing.Controls.Add(this.chkAutomaticClosing);
            this.grpAutoClosing.Controls.Add(this.lblSecond);
            this.grpAutoClosing.Controls.Add(this.updwnAutoClosing);
            this.grpAutoClosing.Controls.Add(this.lblAutoClosing);
            this.grpAutoClosing.Location = new System.Drawing.Point(12, 361);
            this.grpAutoClosing.Name = "grpAutoClosing";
            this.grpAutoClosing.Size = new System.Drawing.Size(400, 138);
            this.grpAutoClosing.TabIndex = 1;
            this.grpAutoClosing.TabStop = false;
            this.grpAutoClosing.Text = "groupBox2";
            // 
            // chkAutomaticClosing
            // 
            this.chkAutomaticClosing.AutoSize = true;
            this.chkAutomaticClosing.Location = new System.Drawing.Point(15, 20);
            this.chkAutomaticClosing.Name = "chkAutomaticClosing";
            this.chkAutomaticClosing.Size = new System.Drawing.Size(80, 16);
            this.chkAutomaticClosing.TabIndex = 0;
            this.chkAutomaticClosing.Text = "checkBox1";
            this.chkAutomaticClosing.UseVisualStyleBackColor = true;
            this.chkAutomaticClosing.CheckedChanged += new System.EventHandler(this.chkAutomaticClosing_CheckedChanged);
            // 
            // lblSecond
            // 
            this.lblSecond.AutoSize = true;
            this.lblSecond.Enabled = false;
            this.lblSecond.Location = new System.Drawing.Point(85, 91);
            this.lblSecond.Name = "lblSecond";
            this.lblSecond.Size = new System.Drawing.Size(64, 15);
            this.lblSecond.TabIndex = 3;
            this.lblSecond.Text = "Second(s)";
            // 
            // updwnAutoClosing
            // 
            this.updwnAutoClosing.Enabled = false;
            this.updwnAutoClosing.Location = new System.Drawing.Point(32, 89);
            this.updwnAutoClosing.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.updwnAutoClosing.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.updwnAutoClosing.Name = "updwnAutoClosing";
            this.updwnAutoClosing.Size = new System.Drawing.Size(47, 21);
            this.updwnAutoClosing.TabIndex = 2;
            this.updwnAutoClosing.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.updwnAutoClosing.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.updwnAutoClosing.Leave += new System.EventHandler(this.updwnAutoClosing_Leave);
            // 
            // lblAutoClosing
            // 
            this.lblAutoClosing.AutoEllipsis = true;
            this.lblAutoClosing.Enabled = false;
            this.lblAutoClosing.Location = new System.Drawing.Point(30, 50);
            this.lblAutoClosing.Name = "lblAutoClosing";
            this.lblAutoClosing.Size = new System.Drawing.Size(358, 35);
            this.lblAutoClosing.TabIndex = 1;
            this.lblAutoClosing.Text = "lblAutoClosing";
            // 
            // btnOK
            // 
            this.btnOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(183, 505);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(115, 23);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(304, 505);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(115, 23);
            this.btnCancel.TabIndex = 3;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // ConfigureNotificationDialog
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(431, 537);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.grpAutoClosing);
            this.Controls.Add(this.grpDisplayItems);
            this.DoubleBuffered = true;
            this.Name = "ConfigureNotificationDialog";
            this.Text = "ConfigureNotificationDialog";
            this.grpDisplayItems.ResumeLayout(false);
            this.grpDisplayItems.PerformLayout();
            this.grpAutoClosing.ResumeLayout(false);
            this.grpAutoClosing.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updwnAutoClosing)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
        #region フォーム変数定義
        /// <summary> 必要なデザイナ変数。 </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>groupbox「表示項目」を格納する。</summary>
        private System.Windows.Forms.GroupBox grpDisplayItems;

        /// <summary>groupbox「自動終了」を格納する。</summary>
        private System.Windows.Forms.GroupBox grpAutoClosing;

        /// <summary>表示項目の並び替えを行うためのListView。</summary>
        private System.Windows.Forms.ListView lvwDisplayItems;

        /// <summary>自動終了時間を入力するためのnumericUpDown。</summary>
        private System.Windows.Forms.NumericUpDown updwnAutoClosing;

        /// <summary>自動終了を有効にするかどうかのチェックボックス。</summary>
        private System.Windows.Forms.CheckBox chkAutomaticClosing;
        /// <summary>自動終了の説明を表示するためのラベル。</summary>
        private System.Windows.Forms.Label lblAutoClosing;
        /// <summary>表示項目の選択アイテム項目を上方向に移動させるボタン。</summary>
        private System.Windows.Forms.Button btnUp;
        /// <summary>表示項目の選択アイテム項目を下方向に移動させるボタン。</summary>
        private System.Windows.Forms.Button btnDown;
        /// <summary>表示項目を表示するためのラベル。</summary>
        private System.Windows.Forms.Label lblDisplayItems;
        /// <summary>自動終了時間を表示するための「秒」ラベル。</summary>
        private System.Windows.Forms.Label lblSecond;
        /// <summary>OKボタン。</summary>
        private System.Windows.Forms.Button btnOK;
        /// <summary>キャンセルボタン。</summary>
        private System.Windows.Forms.Button btnCancel;
        /// <summary>表示項目リストの列ヘッダー。</summary>
        private System.Windows.Forms.ColumnHeader clmhdrItems;
        /// <summary>表示項目のリセットボタン。</summary>
        private System.Windows.Forms.Button btnReset;        

        #endregion
        #endregion

        /// <summary>Item入れ替えで使用するクラス。</summary>
        public class DisplayItem
        {
            /// <summary>並び順。</summary>
            public uint Order { get; set; }
            /// <summary>表示非表示。</summary>
            public uint Visible { get; set; }
            /// <summary>表示非表示を真偽値で取得、設定する。</summary>
            public bool IsVisible
            {
                get
                {
                    // Only a Visible value of exactly 1 counts as visible, so a value such as 2
                    // reads as false.
                    return (Visible == 1) ? true : false;
                }
                set
                {
                    // Writes only 1 or 0, so a value set through IsVisible always round-trips.
                    Visible = (uint)(value ? 1 : 0);
                }
            }
            /// <summary>表示項目名。</summary>
            public string Name { get; set; }

        }
    }
}
