/*
 * Lets the user choose the order of the fields joined into a file name, switch each field on or
 * off, and pick the separator placed between them. The constructor fills a caption table, loads
 * the given RenameFormatInfo list into a checkable list view sorted by Priority, and then builds
 * the separator combo box, whose selection event writes the first preview. Checking a row sets its
 * Enables flag, and the move buttons swap Priority with the neighbouring row and rebuild the list
 * view. The preview is recomputed from the list view rows after checking a row or changing the
 * separator. Only the OK button copies the rows and the chosen separator back into the fields that
 * FormatList and SelectedSeparator return.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

using ConfigXml;

namespace DSS.App.FileDownloader
{
    /// <summary>
    /// ファイル名に付けるユーザー定義フィールドの優先順を決定するダイアログ。
    /// </summary>
    public class FileNameFormatDialog : Form
    {
        #region "内部定数・変数"

        /// <summary>
        /// コンポーネント デザイナ変数です。
        /// </summary>
        private IContainer components = null;

        /// <summary>
        /// "ファイル名を以下の順に組み合わせ、作成します。
        /// "+Enterキーで有効/無効を切り替えできます。説明ラベル。
        /// </summary>
        private Label descriptionLabel;

        /// <summary>
        /// "保存ファイル名プレビューラベル。
        /// </summary>
        private Label previewLabel;

        /// <summary>
        /// "区切り文字コンボボックス。
        /// </summary>
        private ComboBox separatorComboBox;

        /// <summary>
        /// "区切り文字ラベル。
        /// </summary>
        private Label separatorLabel;

        /// <summary>
        /// "ファイル名フォーマット位置を一つ下げるボタン。
        /// </summary>
        private Button moveDownButton;

        /// <summary>
        /// "ファイル名フォーマット位置を一つ上げるボタン。
        /// </summary>
        private Button moveUpButton;

        /// <summary>
        /// "OKボタン。
        /// </summary>
        private Button okButton;

        /// <summary>
        /// "キャンセルボタン。
        /// </summary>
        private Button cancelButton;

        /// <summary>
        /// ファイル名フォーマットリストビュー。
        /// </summary>
        private ListView formatItemListView;

        /// <summary>
        /// ファイル名プレビューテキストボックス。
        /// </summary>
        private TextBox previewTextBox;

        /// <summary>
        /// "ファイル名フォーマットリスト。
        /// </summary>
        private List<RenameFormatInfo> formatList;

        /// <summary>
        /// "区切り文字
        /// </summary>
        private RenameSeparator selectedSeparator;

        /// <summary>
        /// ファイル名使用可能フォーマットとラベルの対応テーブル。
        /// </summary>
        private Dictionary<RenameFormat, string> renameFormatTable = new Dictionary<RenameFormat, string>();
        /// <summary>
        /// Maps each separator to its combo box index. StructSeparatorComboBox fills it in the same
        /// order the items are added, and it is used to select the starting entry.
        /// </summary>
        private Dictionary<RenameSeparator, int> renameSeparatorToIndexTable = new Dictionary<RenameSeparator, int>();
        /// <summary>
        /// Reverse of the table above, used by GetRenameSeparatorFromComboBox to turn the selected
        /// index back into a separator. Both tables must stay in step with the order of the combo
        /// box items.
        /// </summary>
        private Dictionary<int, RenameSeparator> indexToRenameSeparatorTable = new Dictionary<int, RenameSeparator>();

        #endregion

        #region "構築・破棄"
        /// <summary>
        /// "使用されているすべてのリソースをクリーンアップします。
        /// </summary>
        /// <param name="disposing"> マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls are disposed by the
            // base Form.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// "デザイナ サポートに必要なメソッドです。
        /// "このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.formatItemListView = new System.Windows.Forms.ListView();
            ColumnHeader nameColumnHeader = new ColumnHeader();
            this.previewLabel = new System.Windows.Forms.Label();
            this.separatorComboBox = new System.Windows.Forms.ComboBox();
            this.separatorLabel = new System.Windows.Forms.Label();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.previewTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // nameColumnHeader
            // 
            nameColumnHeader.Width = 200;
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Location = new System.Drawing.Point(21, 9);
            this.descriptionLabel.Name = "descriptionLabel";
            this.descriptionLabel.Size = new System.Drawing.Size(481, 68);
            this.descriptionLabel.TabIndex = 0;
            this.descriptionLabel.Text = "descriptionLabel";
            // 
            // formatItemListView
            // 
            this.formatItemListView.CheckBoxes = true;
            this.formatItemListView.Columns.AddRange(new ColumnHeader[] {nameColumnHeader});
            this.formatItemListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.formatItemListView.HideSelection = false;
            this.formatItemListView.Location = new System.Drawing.Point(24, 80);
            this.formatItemListView.MultiSelect = false;
            this.formatItemListView.Name = "formatItemListView";
            this.formatItemListView.Size = new System.Drawing.Size(347, 171);
            this.formatItemListView.TabIndex = 1;
            this.formatItemListView.UseCompatibleStateImageBehavior = false;
            this.formatItemListView.View = System.Windows.Forms.View.Details;
            this.formatItemListView.ItemChecked += new ItemCheckedEventHandler(formatItemListView_ItemChecked);
            this.formatItemListView.SelectedIndexChanged += new System.EventHandler(this.formatItemListView_SelectedIndexChanged);
            // 
            // previewLabel
            // 
            this.previewLabel.AutoSize = true;
            this.previewLabel.Location = new System.Drawing.Point(21, 305);
            this.previewLabel.Name = "previewLabel";
            this.previewLabel.Size = new System.Drawing.Size(49, 15);
            this.previewLabel.TabIndex = 6;
            this.previewLabel.Text = "preview";
            // 
            // separatorComboBox
            // 
            this.separatorComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.separatorComboBox.FormattingEnabled = true;
            this.separatorComboBox.Location = new System.Drawing.Point(154, 262);
            this.separatorComboBox.Name = "separatorComboBox";
            this.separatorComboBox.Size = new System.Drawing.Size(217, 23);
            this.separatorComboBox.TabIndex = 5;
            this.separatorComboBox.SelectedIndexChanged += new System.EventHandler(this.separatorComboBox_SelectedIndexChanged);
            // 
            // separatorLabel
            // 
            this.separatorLabel.AutoEllipsis = true;
            this.separatorLabel.AutoSize = true;
            this.separatorLabel.Location = new System.Drawing.Point(21, 265);
            this.separatorLabel.Name = "separatorLabel";
            this.separatorLabel.Size = new System.Drawing.Size(60, 15);
            this.separatorLabel.TabIndex = 4;
            this.separatorLabel.Text = "separator";
            // 
            // moveDownButton
            // 
            this.moveDownButton.Enabled = false;
            this.moveDownButton.Location = new System.Drawing.Point(377, 109);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(125, 23);
            this.moveDownButton.TabIndex = 3;
            this.moveDownButton.Text = "moveDown";
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Enabled = false;
            this.moveUpButton.Location = new System.Drawing.Point(377, 80);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(125, 23);
            this.moveUpButton.TabIndex = 2;
            this.moveUpButton.Text = "moveUp";
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(268, 357);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(114, 23);
            this.okButton.TabIndex = 8;
            this.okButton.Text = "ok";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(388, 357);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(114, 23);
            this.cancelButton.TabIndex = 9;
            this.cancelButton.Text = "cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // previewTextBox
            // 
            this.previewTextBox.Location = new System.Drawing.Point(35, 327);
            this.previewTextBox.Name = "previewTextBox";
            this.previewTextBox.ReadOnly = true;
            this.previewTextBox.Size = new System.Drawing.Size(467, 21);
            this.previewTextBox.TabIndex = 10;
            this.previewTextBox.TabStop = false;
            this.previewTextBox.Text = "preview";
            // 
            // FileNameFormatDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(514, 392);
            this.Controls.Add(this.previewTextBox);
            this.Controls.Add(this.formatItemListView);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.previewLabel);
            this.Controls.Add(this.separatorComboBox);
            this.Controls.Add(this.descriptionLabel);
            this.Controls.Add(this.separatorLabel);
            this.Controls.Add(this.moveDownButton);
            this.Controls.Add(this.moveUpButton);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FileNameFormatDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "FileNameFormatDialog";
            this.Load += new System.EventHandler(this.FileNameFormatDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// リストビューの要素のチェック状態を変更した時に発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void formatItemListView_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            // Errors in this UI event are logged and shown in a message box rather than thrown.
            try
            {
                FormatItemListViewItem item = (FormatItemListViewItem) e.Item;
                // Only a null item is screened out here; any non-null item goes on to the format
                // check.
                if (item == null)
                {
                    return;
                }
                // The format whose enum value is 0 cannot be switched off, so unchecking it is
                // undone at once. Setting Checked again raises ItemChecked a second time. That
                // nested call sees Checked as true and returns, so there is no loop.
                if ((int)item.FormatInfo.Format == 0)
                {
                    if (!item.Checked)
                    {
                        item.Checked = true;
                    }
                    return;
                }
                // GetPreviewFileName tests Enables, not the check mark, so the two are brought in
                // step before the preview is rebuilt.
                item.Enables = item.Checked;
                this.previewTextBox.Text = GetPreviewFileName();
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }

        /// <summary>
        /// "ユーザー設定されているファイル名フォーマットリストを返却します。
        /// </summary>
        public List<RenameFormatInfo> FormatList
        {
            // Holds the list given to the constructor until OK replaces it with a list built from
            // the rows. After Cancel it is still the caller's list, now sorted by Priority.
            get { return formatList; }
        }

        /// <summary>
        /// "選択された区切り文字を返却します。
        /// </summary>
        public RenameSeparator SelectedSeparator
        {
            // Keeps the constructor's separator unless OK stores the combo box choice.
            get { return selectedSeparator; }
        }
        #endregion

        #region "機能"
        #region "メソッド"
        #region "コンストラクタ"
        /// <summary>
        /// "コンストラクタ。
        /// </summary>
        /// <param name="formatList">ファイル名フォーマットリスト。</param>
        /// <param name="separator">区切り文字</param>
        public FileNameFormatDialog(List<RenameFormatInfo> formatList, RenameSeparator separator)
        {
			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "IN");
            InitializeComponent();

            // 初期設定。
            this.formatList = formatList;
            this.selectedSeparator = separator;
            // All captions come from Glossary by numeric ID.
            this.Text = Glossary.GetString(4001);
            this.descriptionLabel.Text = Glossary.GetString(4002);
            this.previewLabel.Text = Glossary.GetString(new int[] { 4006, 1010 });
            // Left empty here. It gets its first real value when StructSeparatorComboBox sets the
            // combo box selection and the SelectedIndexChanged handler calls GetPreviewFileName.
            this.previewTextBox.Text = String.Empty;
           
            this.separatorLabel.Text = Glossary.GetString(new int[] { 4005, 1010 });
            this.moveDownButton.Text = Glossary.GetString(4004);
            this.moveUpButton.Text = Glossary.GetString(4003);
            this.okButton.Text = Glossary.GetString(1001);
            this.cancelButton.Text = Glossary.GetString(1002);

            // The order matters. The caption table must exist before UpdateListView looks up each
            // row's caption. The list view must be filled before the separator selection triggers
            // the preview, which reads both the rows and the combo box.
            InitializeRenameFormatTable();
            UpdateListView(formatList);
            StructSeparatorComboBox(separator);
			DebugLogWritter.Info(MethodBase.GetCurrentMethod(), "OUT");
        }

        /// <summary>
        /// 区切り文字コンボボックスを構築し、指定された区切り文字を選択する。
        /// </summary>
        private void StructSeparatorComboBox(RenameSeparator separator)
        {
            this.renameSeparatorToIndexTable.Clear();
            this.indexToRenameSeparatorTable.Clear();

            // 区切り文字「なし」
            this.separatorComboBox.Items.Add(" [" + Glossary.GetString(4007) + "]");
            // Index 0 must stay None. GetPreviewFileName treats SelectedIndex 0 as "no separator"
            // when deciding whether to trim the last character.
            this.renameSeparatorToIndexTable.Add(RenameSeparator.None, 0);
            this.indexToRenameSeparatorTable.Add(0, RenameSeparator.None);

            // 区切り文字「半角スペース」
            this.separatorComboBox.Items.Add(" [" + Glossary.GetString(4008) + "]");
            this.renameSeparatorToIndexTable.Add(RenameSeparator.Space, 1);
            this.indexToRenameSeparatorTable.Add(1, RenameSeparator.Space);

            // 区切り文字「ハイフン」
            this.separatorComboBox.Items.Add("-[" + Glossary.GetString(4009) + "]");
            // Each index given here equals the position at which the matching combo box item was
            // just added.
            this.renameSeparatorToIndexTable.Add(RenameSeparator.Hyphen, 2);
            this.indexToRenameSeparatorTable.Add(2, RenameSeparator.Hyphen);

            // 区切り文字「ピリオド」
            this.separatorComboBox.Items.Add(".[" + Glossary.GetString(4010) + "]");
            this.renameSeparatorToIndexTable.Add(RenameSeparator.Period, 3);
            this.indexToRenameSeparatorTable.Add(3, RenameSeparator.Period);

            // 区切り文字「アンダースコア」
            this.separatorComboBox.Items.Add("_[" + Glossary.GetString(4011) + "]");
            this.renameSeparatorToIndexTable.Add(RenameSeparator.Underscore, 4);
            this.indexToRenameSeparatorTable.Add(4, RenameSeparator.Underscore);

            // Setting SelectedIndex raises SelectedIndexChanged, which fills the preview. A
            // separator missing from the table throws KeyNotFoundException out of the constructor.
            this.separatorComboBox.SelectedIndex = renameSeparatorToIndexTable[separator];
        }

        /// <summary>
        /// "フォーマット一覧を更新する
        /// </summary>
        private void UpdateListView(List<RenameFormatInfo> formatList)
        {
            // Sorts the list passed in, in place; from the constructor this is the caller's own
            // list. With ascending Priority, the first row has the smallest number and the last
            // row the largest. GetLowestPriorityFromFormatList and the move buttons depend on that
            // order.
            formatList.Sort(
                delegate(RenameFormatInfo x, RenameFormatInfo y) { return x.Priority.CompareTo(y.Priority); });

            // The rows are rebuilt from scratch on every call, so the move buttons only renumber
            // priorities and call this again.
            formatItemListView.Items.Clear();

            foreach (RenameFormatInfo info in formatList)
            {
                // The try is per entry, so one bad entry does not stop the others from loading.
                try
                {
                    string caption;
                    // A format with no caption in renameFormatTable is logged and left out of the
                    // list view. Because OK rebuilds the list from the rows, such an entry is also
                    // absent from FormatList afterwards.
                    if (!renameFormatTable.TryGetValue(info.Format, out caption))
                    {
                        throw new ApplicationException("this.renameFormatTable.TryGetValue is false. key = " + info.Format.ToString());
                    }
                    FormatItemListViewItem item = new FormatItemListViewItem(info, caption);
                    formatItemListView.Items.Add(item);
                }
                catch (Exception ex)
                {
                    DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                }
            }
        }

        /// <summary>
        /// "ユーザー定義フィールド種別と表示名の対応テーブルを作成する。
        /// </summary>
        private void InitializeRenameFormatTable()
        {
            // Cleared first so that a repeat call does not throw on duplicate keys in
            // Dictionary.Add. Only the formats added here can be shown by UpdateListView; any
            // other RenameFormat is dropped.
            this.renameFormatTable.Clear();
            this.renameFormatTable.Add(RenameFormat.FileName, Glossary.GetString(2010));
            this.renameFormatTable.Add(RenameFormat.AuthorID, Glossary.GetString(2014));
            this.renameFormatTable.Add(RenameFormat.WorktypeID, Glossary.GetString(2015));
            this.renameFormatTable.Add(RenameFormat.JobNumber, Glossary.GetString(2016));
            this.renameFormatTable.Add(RenameFormat.Priority, Glossary.GetString(2017));
            this.renameFormatTable.Add(RenameFormat.PriorityLevel, Glossary.GetString(2018));
            this.renameFormatTable.Add(RenameFormat.CreatedDate, Glossary.GetString(2019));
            this.renameFormatTable.Add(RenameFormat.CompletedDate, Glossary.GetString(2020));
            this.renameFormatTable.Add(RenameFormat.OptionItem1, Glossary.GetString(2026));             //OptionItem1のグロサリID
            this.renameFormatTable.Add(RenameFormat.OptionItem2, Glossary.GetString(2027));             //OptionItem2のグロサリID
            this.renameFormatTable.Add(RenameFormat.OptionItem3, Glossary.GetString(2028));             //OptionItem3のグロサリID
            this.renameFormatTable.Add(RenameFormat.OptionItem4, Glossary.GetString(2029));             //OptionItem4のグロサリID
            this.renameFormatTable.Add(RenameFormat.OptionItem5, Glossary.GetString(2030));             //OptionItem5のグロサリID
            this.renameFormatTable.Add(RenameFormat.OptionItem6, Glossary.GetString(2031));             //OptionItem6のグロサリID
            this.renameFormatTable.Add(RenameFormat.OptionItem7, Glossary.GetString(2032));             //OptionItem7のグロサリID
            this.renameFormatTable.Add(RenameFormat.OptionItem8, Glossary.GetString(2033));             //OptionItem8のグロサリID
            this.renameFormatTable.Add(RenameFormat.OptionItem9, Glossary.GetString(2034));             //OptionItem9のグロサリID
            this.renameFormatTable.Add(RenameFormat.OptionItem10, Glossary.GetString(2035));             //OptionItem10のグロサリID
            this.renameFormatTable.Add(RenameFormat.Comment, Glossary.GetString(2022));
        }
        #endregion
        #region "ゲッタ"
        /// <summary>
        /// "リストビューからファイル名フォーマットリストを作成して返却する
        /// </summary>
        /// <returns></returns>
        private List<RenameFormatInfo> GetFormatItemListFromListView()
        {
            // Each entry is the FormatInfo held by its row, taken in row order. After
            // UpdateListView that order is ascending Priority.
            List<RenameFormatInfo> renameFormatList = new List<RenameFormatInfo>();
            foreach (FormatItemListViewItem item in formatItemListView.Items)
            {
                renameFormatList.Add(item.FormatInfo);
            }
            return renameFormatList;
        }

        /// <summary>
        /// 区切りコンボボックスから区切り文字を取得
        /// </summary>
        /// <returns></returns>
        private RenameSeparator GetRenameSeparatorFromComboBox()
        {
            // SelectedIndex is -1 when nothing is selected, and -1 is not a key, so the lookup
            // then throws KeyNotFoundException. The event handlers that reach this code catch and
            // report it.
            RenameSeparator renameSeparator = indexToRenameSeparatorTable[separatorComboBox.SelectedIndex];
            return renameSeparator;
        }
        #endregion
        /// <summary>
        /// 指定された優先度が設定されているFormatItemListViewItemを選択する。
        /// </summary>
        /// <param name="priority">選択する優先度</param>
        /// <param name="isMoveUp">上へ移動する処理かどうか</param>
        private void SelectFormatItem(int priority, bool isMoveUp)
        {
            // An empty list has nothing to select.
            if (formatItemListView.Items.Count < 1)
            {
                return;
            }

            // Starts at 1, the top priority, and tracks the largest priority seen during the
            // search. When no row has the requested priority, the method calls itself with that
            // largest value, which selects the last row of the sorted list.
            int maxPriority = 1;

            // 指定された優先度の項目を選択し、表示位置を調整する。
            for (int index = 0; index < formatItemListView.Items.Count; index++)
            {
                FormatItemListViewItem item = (FormatItemListViewItem) formatItemListView.Items[index];
                if (item.FormatInfo.Priority == priority)
                {
                    // MultiSelect is off, so selecting this row replaces the previous selection.
                    // It also raises SelectedIndexChanged, which resets the move buttons.
                    formatItemListView.Items[index].Selected = true;
                    // 上へ移動時は選択した項目より5つ下の項目までを表示する
                    if (isMoveUp)
                    {
                        // Example with 0-based rows: moving up to row 2 in a 10-row list makes row
                        // 7 visible. With 4 rows, 2+5=7 is clamped to 3, the last row.
                        int move = index + 5;
                        if (move >= formatItemListView.Items.Count)
                        {
                            move = formatItemListView.Items.Count - 1;
                        }
                        formatItemListView.EnsureVisible(move);
                    }
                    else
                    {
                        // Moving down only needs the selected row itself in view.
                        formatItemListView.EnsureVisible(index);
                    }
                    return;
                }
                if (maxPriority < item.FormatInfo.Priority)
                {
                    maxPriority = item.FormatInfo.Priority;
                }
            }

            // 該当する項目が無い場合は最も低い優先度の項目を選択する
            SelectFormatItem(maxPriority, false);
        }

        /// <summary>
        /// "プレビューに表示するリネーム時のファイル名を作成する。
        /// </summary>
        /// <returns>プレビューに表示するリネーム時のファイル名</returns>
        private string GetPreviewFileName()
        {
            RenameSeparator separator = GetRenameSeparatorFromComboBox();

            // プレビューのファイル名を作成
            string strParsator = string.Empty;
            // Every separator is one character except None, which is empty. Any other value falls
            // back to underscore.
            switch (separator)
            {
                case RenameSeparator.None:
                    strParsator = "";
                    break;
                case RenameSeparator.Space:
                    strParsator = " ";
                    break;
                case RenameSeparator.Hyphen:
                    strParsator = "-";
                    break;
                case RenameSeparator.Period:
                    strParsator = ".";
                    break;
                case RenameSeparator.Underscore:
                    strParsator = "_";
                    break;
                default:
                    strParsator = "_";
                    break;
            }

            String strPreview = string.Empty;
            foreach (FormatItemListViewItem item in formatItemListView.Items)
            {
                if (item.Enables)
                {
                    // Enabled rows are joined in row order, each followed by the separator. For
                    // example, enabled rows "A" and "B" with a disabled row "C" and a hyphen give
                    // "A-B-".
                    strPreview = strPreview + item.Text + strParsator;
                }
            }

            // Removes the single trailing separator character, turning "A-B-" into "A-B". Index 0
            // is None, whose separator is empty, so nothing is removed there. With no enabled rows
            // the string stays empty.
            if ((strPreview.Length != 0) && (separatorComboBox.SelectedIndex != 0))
            {
                strPreview = strPreview.Remove(strPreview.Length - 1);
            }

            return strPreview;
        }

        /// <summary>
        /// "リストビュー末尾の項目の優先度を取得する。
        /// </summary>
        private int GetLowestPriorityFromFormatList()
        {
            if (formatItemListView.Items.Count < 1)
            {
                // An empty list reports 0.
                return 0;
            }

            // The last row holds the largest priority because UpdateListView adds rows in
            // ascending Priority order.
            int itemListIndex = formatItemListView.Items.Count - 1;
            FormatItemListViewItem item = (FormatItemListViewItem) formatItemListView.Items[itemListIndex];

            return item.FormatInfo.Priority;
        }

        /// <summary>
        /// "ダイアログを前面に表示する。
        /// </summary>
        private void ActiveScreen()
        {
            // Finds the thread that owns the current foreground window.
            int foreThId = Win32.GetWindowThreadProcessId(Win32.GetForegroundWindow(), IntPtr.Zero);
            int myThId = System.Threading.Thread.CurrentThread.ManagedThreadId;
            // Attaching this thread's input to the foreground window's thread lets Activate bring
            // the dialog to the front, which Windows can otherwise refuse. The input is detached
            // straight after.
            Win32.AttachThreadInput(myThId, foreThId, true);
            Activate();
            Win32.AttachThreadInput(myThId, foreThId, false);
        }
        #endregion
        #region "イベント"
        /// <summary>
        /// "ファイル名フォーマット変更ダイアログでLoadイベントが呼ばれた時の処理。
        /// </summary>
        /// <param name="sender">対象オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void FileNameFormatDialog_Load(object sender, EventArgs e)
        {
            try
            {
                ActiveScreen();
                // Selecting the first row raises SelectedIndexChanged, which sets the move
                // buttons' starting state; both begin disabled in InitializeComponent. With an
                // empty list, Items[0] throws, and the catch below logs it and shows the error.
                formatItemListView.Items[0].Selected = true;
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }

        /// <summary>
        /// "リストビューの選択Index状態が変化したとき発生するイベント
        /// </summary>
        /// <param name="sender">対象オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void formatItemListView_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // With no selected row neither move has a target, so both buttons are disabled.
                if (formatItemListView.SelectedItems.Count < 1)
                {
                    this.moveUpButton.Enabled = false;
                    this.moveDownButton.Enabled = false;
                    return;
                }

                // "Lowest" means the largest number, held by the last row.
                int lowestPriority = this.GetLowestPriorityFromFormatList();

                FormatItemListViewItem selectItem = (FormatItemListViewItem) formatItemListView.SelectedItems[0];
                int selectPriority = selectItem.FormatInfo.Priority;

                // Priority 1 is the top, so that row cannot move up, and the row whose priority
                // equals lowestPriority cannot move down. Example: with priorities 1, 2, 3,
                // selecting 2 enables both buttons and selecting 3 enables only the up button.
                if (selectPriority == 1)
                {
                    this.moveUpButton.Enabled = false;
                }
                else
                {
                    this.moveUpButton.Enabled = true;
                }
                if (selectPriority == lowestPriority)
                {
                    this.moveDownButton.Enabled = false;
                }
                else
                {
                    this.moveDownButton.Enabled = true;
                }
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }

        /// <summary>
        /// "ユーザーが「上へ移動する」ボタンを押したときの処理。
        /// </summary>
        /// <param name="sender">対象オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void moveUpButton_Click(object sender, EventArgs e)
        {
            try
            {
                // BeginUpdate suspends drawing while the rows are cleared and refilled. The
                // finally block ends it on every path, including the early return and exceptions.
                this.formatItemListView.BeginUpdate();
                List<RenameFormatInfo> formatList = GetFormatItemListFromListView();

                // With no selection the list view is rebuilt unchanged and nothing moves.
                if (formatItemListView.SelectedItems.Count < 1)
                {
                    this.UpdateListView(formatList);
                    return;
                }

                FormatItemListViewItem selectItem = (FormatItemListViewItem) formatItemListView.SelectedItems[0];
                List<RenameFormatInfo> updateList = new List<RenameFormatInfo>(formatList.Count);

                // andIndex is the priority just above the selected one, which belongs to the
                // neighbour the selected row swaps with.
                int andIndex = selectItem.FormatInfo.Priority - 1;

                // Example: with A=1, B=2, C=3 and C selected, andIndex is 2. C becomes 2 and B
                // becomes 3, so sorting yields A, C, B. The move-up button is disabled at priority
                // 1, so andIndex 0 is not reached from the button.
                foreach (RenameFormatInfo info in formatList)
                {
                    RenameFormatInfo item = info;
                    if (item.Priority == selectItem.FormatInfo.Priority)
                    {
                        // 選択中の項目と一つ上の項目の優先度を入れ替える
                        item.Priority = item.Priority - 1;
                    }
                    else if (item.Priority == andIndex)
                    {
                        item.Priority = item.Priority + 1;
                    }
                    else
                    {
                        //上でカバーされていないので何もしない
                    }
                    updateList.Add(item);
                }

                // UpdateListView re-sorts by the new priorities and rebuilds the rows, which drops
                // the old selection.
                this.UpdateListView(updateList);
                // Reselects the moved row by its new priority and scrolls so that the rows below
                // it stay in view.
                this.SelectFormatItem(andIndex, true);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
            finally
            {
                this.formatItemListView.EndUpdate();
            }
        }

        /// <summary>
        /// "ユーザーが「下へ移動」ボタンを押したときの処理。
        /// </summary>
        /// <param name="sender">対象オブジェクト。</param>
        /// <param name="e">イベント引数。</param>
        private void moveDownButton_Click(object sender, EventArgs e)
        {
            try
            {
                this.formatItemListView.BeginUpdate();
                List<RenameFormatInfo> formatList = GetFormatItemListFromListView();

                if (formatItemListView.SelectedItems.Count < 1)
                {
                    this.UpdateListView(formatList);
                    return;
                }

                FormatItemListViewItem selectItem = (FormatItemListViewItem) formatItemListView.SelectedItems[0];
                List<RenameFormatInfo> updateList = new List<RenameFormatInfo>(formatList.Count);

                // andIndex is the priority just below the selected one, which belongs to the
                // neighbour it swaps with.
                int andIndex = selectItem.FormatInfo.Priority + 1;

                // Example: with A=1, B=2, C=3 and A selected, andIndex is 2. A becomes 2 and B
                // becomes 1, so sorting yields B, A, C. The button is disabled on the last row, so
                // through the UI andIndex never exceeds the largest priority.
                foreach (RenameFormatInfo info in formatList)
                {
                    RenameFormatInfo item = info;
                    if (item.Priority == selectItem.FormatInfo.Priority)
                    {
                        item.Priority = item.Priority + 1;
                    }
                    else if (item.Priority == andIndex)
                    {
                        item.Priority = item.Priority - 1;
                    }
                    else
                    {
                        //上でカバーされていないので何もしない
                    }
                    updateList.Add(item);
                }

                this.UpdateListView(updateList);
                // Reselects the moved row at its new priority, only ensuring that row itself is
                // visible.
                this.SelectFormatItem(andIndex, false);
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
            finally
            {
                this.formatItemListView.EndUpdate();
            }
        }

        /// <summary>
        /// "区切りコンボボックスからイベントが発生したときの処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void separatorComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            try
            {
                // Rebuilds the preview with the newly chosen separator.
                this.previewTextBox.Text = GetPreviewFileName();
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }

        /// <summary>
        /// "OKボタンイベント発生したときの処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void okButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Replaces formatList with a new list built from the rows. After OK, FormatList no
                // longer returns the list object passed to the constructor.
                formatList = GetFormatItemListFromListView();
                selectedSeparator = GetRenameSeparatorFromComboBox();
                // Closing with DialogResult OK tells the caller to read FormatList and
                // SelectedSeparator.
                DialogResult = DialogResult.OK;
                Close();
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }

        /// <summary>
        /// "Cancelボタンイベント発生したときの処理。
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            try
            {
                // Leaves formatList and selectedSeparator untouched, so the properties still
                // return the values given to the constructor.
                DialogResult = DialogResult.Cancel;
                Close();
            }
            catch (Exception ex)
            {
                DebugLogWritter.Error(MethodBase.GetCurrentMethod(), "Exception", ex);
                MessageBox.ShowError(Glossary.GetFormatString(83002, new object[] { ex.Message }));
            }
        }
        #endregion
        #endregion
    }
}
