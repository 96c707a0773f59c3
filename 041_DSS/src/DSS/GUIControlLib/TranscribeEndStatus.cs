/*
 * Dialog that asks how a transcription ended: pending, finished or cancelled, with a check box for
 * opening the next file. Before showing it, the caller sets the MP3 path, format, index marks and
 * playback position through properties. The pending, finished and cancel buttons record the chosen
 * status, write the marks and position into the file's header, and close the dialog. When IsHotkey
 * is set, the dialog closes as soon as it is shown. The caller reads Status and CheckStatus
 * afterwards; a close that no button triggered leaves Status as it was, Unfinished by default.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DSS.DssFormat;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// TranscribeEndStatus の概要の説明です。
    /// </summary>
    public class TranscribeEndStatus : System.Windows.Forms.Form
    {
        #region 定数/列挙型

        /// <summary>
        /// ステータス
        /// </summary>
        public enum StatusType
        {
            /// <summary>未完了</summary>
            Unfinished = 0,
            /// <summary>保留中</summary>
            Pendig = 1,
            /// <summary>完了</summary>
            Finished = 2,
            /// <summary>キャンセル</summary>
            Cancelled = 3,
            // Names the Express window gives the statuses (a transcription not finished has failed)
            FIN = Finished, PENDING = Pendig, FAIL = Unfinished,
        }

        #endregion

        #region フィールド変数

        /// <summary>
        /// 選択されたステータス
        /// </summary>
        private StatusType selectStatus;
        /// <summary>
        /// Hotkeyから実行されたか否か
        /// </summary>
        private bool isHotkey;

        /// <summary>
        /// Mp3で再生した位置
        /// </summary>
        private int mp3PlaybackPosition;
        /// <summary>
        /// Mp3でセットしたインデックス位置
        /// </summary>
        private List<int> mp3IndexMark = new List<int>();
        /// <summary>
        /// Mp3ファイルのパス
        /// </summary>
        private string mp3FilePath = string.Empty;
        /// <summary>
        /// 変換されたMp3ファイルの種別
        /// </summary>
        private DssFileFormat mp3FileFormat;

        /// <summary>
        /// InitializeComponent never assigns this container, so it stays null and Dispose skips it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        #endregion

        #region プロパティ

        /// <summary>
        /// 次のファイルを開くか否か
        /// </summary>
        public bool CheckStatus
        {
            // Reads and writes the check box directly, so the caller can preset it before showing
            // the dialog.
            get { return this.nextFileCheckBox.Checked; }
            set { this.nextFileCheckBox.Checked = value; }
        }

        /// <summary>
        /// ステータス
        /// </summary>
        public StatusType Status
        {
            // Holds the status set by the last button clicked. Until a button sets it, it keeps
            // any value the caller assigned, otherwise Unfinished, the enum's zero value.
            get { return this.selectStatus; }
            set { this.selectStatus = value; }
        }

        /// <summary>
        /// Hotkeyから実行されたか否か
        /// </summary>
        public bool IsHotkey
        {
            get { return this.isHotkey; }
            set { this.isHotkey = value; }
        }

        /// <summary>
        /// Mp3プレイバック位置
        /// </summary>
        public int Mp3PlaybackPosition
        {
            get { return this.mp3PlaybackPosition; }
            set { this.mp3PlaybackPosition = value; }
        }

        /// <summary>
        /// Mp3インデックスマーク
        /// </summary>
        public List<int> Mp3IndexMark
        {
            // The setter stores the caller's list by reference without copying it, so changes the
            // caller makes later still show up when a button writes the marks.
            get { return this.mp3IndexMark; }
            set { this.mp3IndexMark = value; }
        }

        /// <summary>
        /// Mp3ファイルのパス
        /// </summary>
        public string Mp3FilePath
        {
            get { return this.mp3FilePath; }
            set { this.mp3FilePath = value; }
        }

        /// <summary>
        /// Mp3ファイルの種別
        /// </summary>
        public DssFileFormat Mp3FileFormat
        {
            get { return this.mp3FileFormat; }
            set { this.mp3FileFormat = value; }
        }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 初期化
        /// </summary>
        public TranscribeEndStatus()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // 表示する文字列
            this.Text = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.ID.TranscribeEndStatus_Title);
            this.messageLabel.Text = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.ID.TranscribeEndStatus_Message);
            this.pendingButton.Text = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.ID.TranscribeEndStatus_Pending);
            this.finishedButton.Text = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.ID.TranscribeEndStatus_Finished);
            this.nextFileCheckBox.Text = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.ID.FileSelection_OpenNextFile);
            // Replaces the designer's fixed "Cancel" text with the localized string.
            this.cancelButton.Text = GUIResourceLib.Glossary.GetString(GUIResourceLib.Glossary.ID.Common_Cancel);
            this.imagePictureBox.Image = GUIResourceLib.Accessor.GetImage("DM_TM_Icon_TM_ApplicationIcon_32");
            // Accessibility
            this.SetAccessibility();
        }

        #endregion

        #region アクセシビリティ

        /// <summary>
        /// アクセシビリティを設定
        /// </summary>
        private void SetAccessibility()
        {
            // AccessibleRole
            this.AccessibleRole = AccessibleRole.Dialog;
            // AccessibleName
            this.AccessibleName = this.Text;
            // AccessibleDescription
            this.AccessibleDescription = this.messageLabel.Text;
        }

        #endregion

        #region マーク情報

        #region MP3

        /// <summary>
        /// MP3情報の設定を行う
        /// </summary>
        /// <param name="filePath">設定を行うファイルパス</param>
        /// <param name="format">ファイルの種別</param>
        /// <param name="indexMark">インデックスマークリスト</param>
        /// <param name="playbackPosition">プレイバック位置</param>
        protected void SetMp3HeaderInfo(string filePath, DssFileFormat format, List<int> indexMark, int playbackPosition)
        {
            // Only MP3 files get header updates; any other format is logged and the file is left
            // as it is.
            if (format != DssFileFormat.Mp3)
            {
                Log.Output(Log.LogType.Info, "TranscribeEndStatus", "SetMp3HeaderInfo", "File Format[{0}]", format);
                return;
            }

            // The path is compared with string.Empty, so a null path passes this check and goes on
            // to GetHeaderControl.
            if (filePath == string.Empty)
            {
                Log.Output(Log.LogType.Info, "TranscribeEndStatus", "SetMp3HeaderInfo", "File Path Empty");
                return;
            }


            DssHeaderControl headerCntl = DssHeaderControl.GetHeaderControl(filePath, false);

            // A null control, or a file without a header, leaves the file unchanged.
            if (headerCntl != null && headerCntl.HasHeader)
            {
                headerCntl.PlaybackPosition = playbackPosition;

                // A null mark list means only the playback position is assigned and the marks are
                // not replaced; an empty list assigns an empty array.
                if (indexMark != null)
                {
                    // The marks are copied element by element into an int array for
                    // IndexMarks.Items; three marks at 1000, 5000 and 9000 become a three-element
                    // array in the same order.
                    int[] markArray = new int[indexMark.Count];

                    for (int i = 0; i < indexMark.Count; i++)
                    {
                        markArray[i] = indexMark[i];
                    }
                    headerCntl.IndexMarks.Items = markArray;
                }
            }
        }


        #endregion

        #endregion

        #region イベント

        /// <summary>
        /// 「未完了」ボタンが押下された際のイベントを処理します
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント発生時の情報</param>
        private void unfinishedButton_Click(object sender, System.EventArgs e)
        {
            // Sets Unfinished and closes without touching the MP3 header, unlike the other status
            // buttons.
            this.selectStatus = StatusType.Unfinished;
            Close();
        }

        /// <summary>
        /// 「保留中」ボタンが押下された際のイベントを処理します
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント発生時の情報</param>
        private void pendingButton_Click(object sender, System.EventArgs e)
        {
            this.selectStatus = StatusType.Pendig;

            // Writes the position and marks the caller supplied before closing. If the path is
            // empty or the format is not MP3, this only logs.
            SetMp3HeaderInfo(Mp3FilePath, Mp3FileFormat, Mp3IndexMark, Mp3PlaybackPosition);

            Close();
        }

        /// <summary>
        /// 「完了」ボタンが押下された際のイベントを処理します
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント発生時の情報</param>
        private void finishedButton_Click(object sender, EventArgs e)
        {
            this.selectStatus = StatusType.Finished;

            SetMp3HeaderInfo(Mp3FilePath, Mp3FileFormat, Mp3IndexMark, Mp3PlaybackPosition);

            Close();
        }

        /// <summary>
        /// キーが押下された際のイベントを処理します
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント発生時の情報</param>
        private void TranscribeEndStatus_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
        {
            // KeyData includes modifier keys, so Shift+Escape or Ctrl+Escape does not match here.
            if (e.KeyData == Keys.Escape)
            {
                Close();
            }
        }

        /// <summary>
        /// キャンセルボタンが押下された際のイベントを処理します
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント発生時の情報</param>
        private void cancelButton_Click(object sender, EventArgs e)
        {
            this.selectStatus = StatusType.Cancelled;
            // Cancel also writes the header, so the playback position and marks are saved even
            // when the status is Cancelled.
            SetMp3HeaderInfo(Mp3FilePath, Mp3FileFormat, Mp3IndexMark, Mp3PlaybackPosition);

            Close();
        }

        /// <summary>
        /// 処理開始時にクローズを行う
        /// </summary>
        /// <param name="sender">イベント発生元</param>
        /// <param name="e">イベント発生時の情報</param>
        private void TranscribeEndStatus_Shown(object sender, EventArgs e)
        {
            // With IsHotkey set, the dialog closes on first display, and Status and CheckStatus
            // keep whatever values were set before showing.
            if (this.IsHotkey)
            {
                Close();
            }
        }

        #endregion

        #region 破棄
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

        #endregion

        #region Windows フォーム デザイナで生成されたコード

        private System.Windows.Forms.PictureBox imagePictureBox;
        private System.Windows.Forms.Label messageLabel;
        private System.Windows.Forms.Button finishedButton;
        private System.Windows.Forms.CheckBox nextFileCheckBox;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button pendingButton;

        /// <summary>
        /// Layout: pending on the left and finished on the right in one row, the next-file check
        /// box below them, and cancel at the bottom. Cancel is the form's CancelButton, and
        /// KeyPreview lets the form's KeyDown see keys before the focused control does.
        /// </summary>
        private void InitializeComponent()
        {
            this.imagePictureBox = new System.Windows.Forms.PictureBox();
            this.messageLabel = new System.Windows.Forms.Label();
            this.finishedButton = new System.Windows.Forms.Button();
            this.nextFileCheckBox = new System.Windows.Forms.CheckBox();
            this.cancelButton = new System.Windows.Forms.Button();
            this.pendingButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.imagePictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // imagePictureBox
            // 
            this.imagePictureBox.Location = new System.Drawing.Point(22, 12);
            this.imagePictureBox.Name = "imagePictureBox";
            this.imagePictureBox.Size = new System.Drawing.Size(32, 32);
            this.imagePictureBox.TabIndex = 0;
            this.imagePictureBox.TabStop = false;
            // 
            // messageLabel
            // 
            this.messageLabel.AutoSize = true;
            this.messageLabel.Location = new System.Drawing.Point(70, 22);
            this.messageLabel.Name = "messageLabel";
            this.messageLabel.Size = new System.Drawing.Size(0, 15);
            this.messageLabel.TabIndex = 1;
            // 
            // finishedButton
            // 
            this.finishedButton.Location = new System.Drawing.Point(166, 56);
            this.finishedButton.Name = "finishedButton";
            this.finishedButton.Size = new System.Drawing.Size(119, 26);
            this.finishedButton.TabIndex = 4;
            this.finishedButton.UseVisualStyleBackColor = true;
            this.finishedButton.Click += new System.EventHandler(this.finishedButton_Click);
            // 
            // nextFileCheckBox
            // 
            this.nextFileCheckBox.Location = new System.Drawing.Point(22, 85);
            this.nextFileCheckBox.Name = "nextFileCheckBox";
            this.nextFileCheckBox.Size = new System.Drawing.Size(263, 24);
            this.nextFileCheckBox.TabIndex = 5;
            this.nextFileCheckBox.UseVisualStyleBackColor = true;
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(166, 115);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(119, 26);
            this.cancelButton.TabIndex = 6;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // pendingButton
            // 
            this.pendingButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.pendingButton.Location = new System.Drawing.Point(22, 56);
            this.pendingButton.Name = "pendingButton";
            this.pendingButton.Size = new System.Drawing.Size(119, 26);
            this.pendingButton.TabIndex = 3;
            this.pendingButton.UseVisualStyleBackColor = true;
            this.pendingButton.Click += new System.EventHandler(this.pendingButton_Click);
            // 
            // TranscribeEndStatus
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(306, 153);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.nextFileCheckBox);
            this.Controls.Add(this.finishedButton);
            this.Controls.Add(this.pendingButton);
            this.Controls.Add(this.messageLabel);
            this.Controls.Add(this.imagePictureBox);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.KeyPreview = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TranscribeEndStatus";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Shown += new System.EventHandler(this.TranscribeEndStatus_Shown);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TranscribeEndStatus_KeyDown);
            ((System.ComponentModel.ISupportInitialize)(this.imagePictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion
    }
}
