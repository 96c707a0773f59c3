/*
 * Dialog that lists a file's index marks as hh:mm:ss times and lets the user jump to one or delete
 * some. The caller assigns AllIndexMarks, which fills the list box and a parallel viewList that
 * holds the raw positions. Skip stores the selected raw position in SkipPosition and closes the
 * dialog. Delete removes an entry from both lists and adds its position to DeletePositions. After
 * the dialog closes, the caller reads SkipPosition and DeletePositions.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// ViewAllIndexMark の概要の説明です。
    /// </summary>
    public class ViewAllIndexMark : System.Windows.Forms.Form
    {
        #region フィールド変数

        private int[] allIndexMarks;
        private ListBox indexMarkListBox;
        /// <summary>
        /// Stays 0 unless skip succeeds, so a caller also reads 0 after Escape or after only
        /// deleting marks.
        /// </summary>
        private int skipPosition;
        private Button skipButton;
        private Button deleteButton;

        /// <summary>
        /// Kept index-aligned with the list box items: every add or remove on one is repeated on
        /// the other, so SelectedIndex also indexes this list.
        /// </summary>
        private List<int> viewList;
        /// <summary>
        /// Raw positions of deleted marks, kept in the order they were deleted.
        /// </summary>
        private ArrayList deleteList;

        private System.ComponentModel.IContainer components;
        #endregion

        public ViewAllIndexMark()
        {
            InitializeComponent();

            this.Text = GUIResourceLib.Glossary.GetStringTrimAccesskey(GUIResourceLib.Glossary.ID.FileOperation_ViewItem);
            this.skipButton.Text = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.ID.FileOperation_Jump);
            this.deleteButton.Text = GUIResourceLib.Glossary.GetStringTrimAccesskey(GUIResourceLib.Glossary.ID.FileOperation_Delete);

            viewList = new List<int>();
            deleteList = new ArrayList();

            deleteList.Clear();
        }
        #region プロパティ

        /// <summary>
        /// AllIndexMarksプロパティ
        /// </summary>
        public int[] AllIndexMarks
        {
            set
            {
                // New items are appended to whatever the list already holds, so assigning twice
                // shows both sets; a null array throws on Length.
                allIndexMarks = value;

                for (int i =0; i< allIndexMarks.Length; i++)
                {
                    //　mm:ss表示
                    this.indexMarkListBox.Items.Add(ConvertTime(allIndexMarks[i]));
                    viewList.Add(allIndexMarks[i]);
                }

                // Selecting the first entry gives skip and delete a target straight away; with no
                // marks, both buttons are disabled.
                if (indexMarkListBox.Items.Count > 0)
                {
                    this.indexMarkListBox.SelectedIndex = 0;
                    this.skipButton.Enabled = true;
                    this.deleteButton.Enabled = true;
                }
                else
                {
                    this.skipButton.Enabled = false;
                    this.deleteButton.Enabled = false;
                }
            }
        }


        /// <summary>
        /// SetDeleteButtonEnableプロパティ
        /// </summary>
        public bool SetDeleteButtonEnable
        {
            set
            {
                // This overrides the enable state that AllIndexMarks sets, so it takes effect only
                // when assigned after AllIndexMarks.
                this.deleteButton.Enabled = value;
            }
        }
        #endregion

        /// <summary>
        /// Positions are treated as milliseconds: 3725000 becomes 3725 seconds, so hh=1,
        /// mm=(3725-3600)/60=2 and ss=5, shown as 01:02:05. Any value of 360000000 (100 hours) or
        /// more shows as 00:00:00.
        /// </summary>
        private string ConvertTime(int time)
        {
            if (time >= 360000000)
            {
                return "00:00:00";
            }
            int hh = 0;
            int mm = 0;
            int ss = 0;

            time = time / 1000;

            hh = time / 3600;
            mm = (time - (hh * 3600)) / 60;
            ss = time - (hh * 3600) - (mm * 60);

            return string.Format("{0:00}:{1:00}:{2:00}", hh, mm, ss);
        }

        /// <summary>
        /// 自動スキップの為に、ポジションを指定する処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void skipButton_Click(object sender, System.EventArgs e)
        {
            // Skip needs exactly one selected entry. A ListBox allows only one selection by
            // default, so in practice this stops the case where nothing is selected.
            if (this.indexMarkListBox.SelectedIndices.Count == 0 || this.indexMarkListBox.SelectedIndices.Count > 1)
            {
                return;
            }
            if (this.indexMarkListBox.SelectedIndex > this.indexMarkListBox.Items.Count-1 )
            {
                return;
            }

            int _selectIndex = this.indexMarkListBox.SelectedIndex;

            // The value comes from viewList, not the displayed text, so the raw position is
            // returned.
            this.skipPosition = this.viewList[_selectIndex];

            // skipButton's DialogResult is OK, so a modal caller gets OK, including after the
            // early returns above, which leave SkipPosition unchanged.
            Close();
        }

        /// <summary>
        /// ビューリストで選択されているデータを消す処理
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void deleteButton_Click(object sender, System.EventArgs e)
        {
            // size is the count before removal and decides where the selection moves. Deleting
            // entry 2 of 5 reselects index 2, the next mark; deleting the last of 5 selects index
            // 3; deleting the only entry disables both buttons.
            int size = this.indexMarkListBox.Items.Count;
            // This needs a selected entry, because with SelectedIndex at -1 the RemoveAt below
            // throws.
            int indexSl = this.indexMarkListBox.SelectedIndex;

            this.indexMarkListBox.Items.RemoveAt(indexSl);
            // The raw value is read from viewList before it is removed there, which keeps the two
            // lists aligned.
            this.deleteList.Add(this.viewList[indexSl]);
            this.viewList.RemoveAt(indexSl);

            if (indexSl < size - 1)
            {
                this.indexMarkListBox.SelectedIndex = indexSl;
            }
            else
            {
                if (this.indexMarkListBox.Items.Count == 0)
                {
                    this.skipButton.Enabled = false;
                    this.deleteButton.Enabled = false;
                }
                else
                {
                    this.indexMarkListBox.SelectedIndex = indexSl - 1;
                }
            }
        }

        /// <summary>
        /// Escapeキーでウィンドウを閉じる
        /// </summary>
        /// <param name="keyData"></param>
        /// <returns></returns>
        protected override bool ProcessDialogKey(Keys keyData)
        {
            // Escape closes without setting SkipPosition, while deletions already made stay in
            // DeletePositions.
            if (keyData == Keys.Escape)
            {
                this.Close();
                return true;
            }

            return base.ProcessDialogKey(keyData);
        }

        /// <summary>
        /// SkipPositionプロパティ
        /// 再生中のポジションを返す
        /// </summary>
        public int SkipPosition
        {
            get { return this.skipPosition; }
        }

        /// <summary>
        /// Returns the list itself, not a copy.
        /// </summary>
        public ArrayList DeletePositions
        {
            get { return this.deleteList; }
        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード
        private void InitializeComponent()
        {
            this.indexMarkListBox = new System.Windows.Forms.ListBox();
            this.skipButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            //
            // indexMarkListBox
            //
            this.indexMarkListBox.FormattingEnabled = true;
            this.indexMarkListBox.ItemHeight = 15;
            this.indexMarkListBox.Location = new System.Drawing.Point(16, 15);
            this.indexMarkListBox.Margin = new System.Windows.Forms.Padding(2);
            this.indexMarkListBox.Name = "indexMarkListBox";
            this.indexMarkListBox.Size = new System.Drawing.Size(112, 184);
            this.indexMarkListBox.TabIndex = 0;
            //
            // skipButton
            //
            this.skipButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.skipButton.Location = new System.Drawing.Point(150, 22);
            this.skipButton.Margin = new System.Windows.Forms.Padding(2);
            this.skipButton.Name = "skipButton";
            this.skipButton.Size = new System.Drawing.Size(100, 22);
            this.skipButton.TabIndex = 1;
            this.skipButton.UseVisualStyleBackColor = true;
            this.skipButton.Click += new System.EventHandler(this.skipButton_Click);
            //
            // deleteButton
            //
            this.deleteButton.Location = new System.Drawing.Point(150, 52);
            this.deleteButton.Margin = new System.Windows.Forms.Padding(2);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(100, 22);
            this.deleteButton.TabIndex = 2;
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.deleteButton_Click);
            //
            // ViewAllIndexMark
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(276, 208);
            this.Controls.Add(this.deleteButton);
            this.Controls.Add(this.skipButton);
            this.Controls.Add(this.indexMarkListBox);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ViewAllIndexMark";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.ResumeLayout(false);
        }
        #endregion


    }
}
