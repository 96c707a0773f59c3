namespace DSS.GUIControlLib.OptionDialog
{
    partial class DeviceMenuDisplayDetailUC
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.grpDisplayItemRecording = new System.Windows.Forms.GroupBox();
            this.rbtMemory = new System.Windows.Forms.RadioButton();
            this.rbtLevelMeter = new System.Windows.Forms.RadioButton();
            this.grpDisplayItem = new System.Windows.Forms.GroupBox();
            this.rbtTime = new System.Windows.Forms.RadioButton();
            this.rbtWorkType = new System.Windows.Forms.RadioButton();
            this.rbtRemaining = new System.Windows.Forms.RadioButton();
            this.rbtComment = new System.Windows.Forms.RadioButton();
            this.rbtDateTime = new System.Windows.Forms.RadioButton();
            this.rbtRecDate = new System.Windows.Forms.RadioButton();
            this.rbtFileLength = new System.Windows.Forms.RadioButton();
            this.grpDisplayItemRecording.SuspendLayout();
            this.grpDisplayItem.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDisplayItemRecording
            // 
            this.grpDisplayItemRecording.BackColor = System.Drawing.Color.Transparent;
            this.grpDisplayItemRecording.Controls.Add(this.rbtMemory);
            this.grpDisplayItemRecording.Controls.Add(this.rbtLevelMeter);
            this.grpDisplayItemRecording.Location = new System.Drawing.Point(304, 8);
            this.grpDisplayItemRecording.Name = "grpDisplayItemRecording";
            this.grpDisplayItemRecording.Size = new System.Drawing.Size(264, 90);
            this.grpDisplayItemRecording.TabIndex = 1;
            this.grpDisplayItemRecording.TabStop = false;
            this.grpDisplayItemRecording.Text = "Display Item at Recording";
            // 
            // rbtMemory
            // 
            this.rbtMemory.AutoSize = true;
            this.rbtMemory.Location = new System.Drawing.Point(15, 56);
            this.rbtMemory.Name = "rbtMemory";
            this.rbtMemory.Size = new System.Drawing.Size(85, 16);
            this.rbtMemory.TabIndex = 1;
            this.rbtMemory.Text = "Memory Bar";
            this.rbtMemory.UseVisualStyleBackColor = true;
            this.rbtMemory.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // rbtLevelMeter
            // 
            this.rbtLevelMeter.AutoSize = true;
            this.rbtLevelMeter.Checked = true;
            this.rbtLevelMeter.Location = new System.Drawing.Point(15, 24);
            this.rbtLevelMeter.Name = "rbtLevelMeter";
            this.rbtLevelMeter.Size = new System.Drawing.Size(83, 16);
            this.rbtLevelMeter.TabIndex = 0;
            this.rbtLevelMeter.TabStop = true;
            this.rbtLevelMeter.Text = "Level Meter";
            this.rbtLevelMeter.UseVisualStyleBackColor = true;
            this.rbtLevelMeter.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // grpDisplayItem
            // 
            this.grpDisplayItem.BackColor = System.Drawing.Color.Transparent;
            this.grpDisplayItem.Controls.Add(this.rbtTime);
            this.grpDisplayItem.Controls.Add(this.rbtWorkType);
            this.grpDisplayItem.Controls.Add(this.rbtRemaining);
            this.grpDisplayItem.Controls.Add(this.rbtComment);
            this.grpDisplayItem.Controls.Add(this.rbtDateTime);
            this.grpDisplayItem.Controls.Add(this.rbtRecDate);
            this.grpDisplayItem.Controls.Add(this.rbtFileLength);
            this.grpDisplayItem.Location = new System.Drawing.Point(16, 8);
            this.grpDisplayItem.Name = "grpDisplayItem";
            this.grpDisplayItem.Size = new System.Drawing.Size(264, 248);
            this.grpDisplayItem.TabIndex = 0;
            this.grpDisplayItem.TabStop = false;
            this.grpDisplayItem.Text = "Display Item at Stop/Play";
            // 
            // rbtTime
            // 
            this.rbtTime.AutoSize = true;
            this.rbtTime.Location = new System.Drawing.Point(15, 216);
            this.rbtTime.Name = "rbtTime";
            this.rbtTime.Size = new System.Drawing.Size(48, 16);
            this.rbtTime.TabIndex = 6;
            this.rbtTime.Text = "Time";
            this.rbtTime.UseVisualStyleBackColor = true;
            // 
            // rbtWorkType
            // 
            this.rbtWorkType.AutoSize = true;
            this.rbtWorkType.Location = new System.Drawing.Point(15, 184);
            this.rbtWorkType.Name = "rbtWorkType";
            this.rbtWorkType.Size = new System.Drawing.Size(70, 16);
            this.rbtWorkType.TabIndex = 5;
            this.rbtWorkType.Text = "Worktype";
            this.rbtWorkType.UseVisualStyleBackColor = true;
            this.rbtWorkType.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // rbtRemaining
            // 
            this.rbtRemaining.AutoSize = true;
            this.rbtRemaining.Location = new System.Drawing.Point(15, 152);
            this.rbtRemaining.Name = "rbtRemaining";
            this.rbtRemaining.Size = new System.Drawing.Size(160, 16);
            this.rbtRemaining.TabIndex = 4;
            this.rbtRemaining.Text = "Remaining Recording Time";
            this.rbtRemaining.UseVisualStyleBackColor = true;
            this.rbtRemaining.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // rbtComment
            // 
            this.rbtComment.AutoSize = true;
            this.rbtComment.Location = new System.Drawing.Point(15, 120);
            this.rbtComment.Name = "rbtComment";
            this.rbtComment.Size = new System.Drawing.Size(71, 16);
            this.rbtComment.TabIndex = 3;
            this.rbtComment.Text = "Comment";
            this.rbtComment.UseVisualStyleBackColor = true;
            this.rbtComment.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // rbtDateTime
            // 
            this.rbtDateTime.AutoSize = true;
            this.rbtDateTime.Location = new System.Drawing.Point(15, 88);
            this.rbtDateTime.Name = "rbtDateTime";
            this.rbtDateTime.Size = new System.Drawing.Size(102, 16);
            this.rbtDateTime.TabIndex = 2;
            this.rbtDateTime.Text = "Rec Date/Time";
            this.rbtDateTime.UseVisualStyleBackColor = true;
            this.rbtDateTime.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // rbtRecDate
            // 
            this.rbtRecDate.AutoSize = true;
            this.rbtRecDate.Location = new System.Drawing.Point(15, 56);
            this.rbtRecDate.Name = "rbtRecDate";
            this.rbtRecDate.Size = new System.Drawing.Size(71, 16);
            this.rbtRecDate.TabIndex = 1;
            this.rbtRecDate.Text = "Rec Date";
            this.rbtRecDate.UseVisualStyleBackColor = true;
            this.rbtRecDate.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // rbtFileLength
            // 
            this.rbtFileLength.AutoSize = true;
            this.rbtFileLength.Location = new System.Drawing.Point(16, 24);
            this.rbtFileLength.Name = "rbtFileLength";
            this.rbtFileLength.Size = new System.Drawing.Size(80, 16);
            this.rbtFileLength.TabIndex = 0;
            this.rbtFileLength.Text = "File Length";
            this.rbtFileLength.UseVisualStyleBackColor = true;
            this.rbtFileLength.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // DeviceMenuDisplayDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpDisplayItemRecording);
            this.Controls.Add(this.grpDisplayItem);
            this.Name = "DeviceMenuDisplayDetailUC";
            this.grpDisplayItemRecording.ResumeLayout(false);
            this.grpDisplayItemRecording.PerformLayout();
            this.grpDisplayItem.ResumeLayout(false);
            this.grpDisplayItem.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 表示アイテム（録音中）
        /// </summary>
        private System.Windows.Forms.GroupBox grpDisplayItemRecording;

        /// <summary>
        /// 表示アイテム（録音中）メモリーバー
        /// </summary>
        private System.Windows.Forms.RadioButton rbtMemory;

        /// <summary>
        /// 表示アイテム（録音中）レベルメーター
        /// </summary>
        private System.Windows.Forms.RadioButton rbtLevelMeter;

        /// <summary>
        /// 表示アイテム（停止/再生中）
        /// </summary>
        private System.Windows.Forms.GroupBox grpDisplayItem;

        /// <summary>
        /// 表示アイテム（停止/再生中）時刻
        /// </summary>
        private System.Windows.Forms.RadioButton rbtTime;

        /// <summary>
        /// 表示アイテム（停止/再生中）ワークタイプ
        /// </summary>
        private System.Windows.Forms.RadioButton rbtWorkType;

        /// <summary>
        /// 表示アイテム（停止/再生中）残量
        /// </summary>
        private System.Windows.Forms.RadioButton rbtRemaining;

        /// <summary>
        /// 表示アイテム（停止/再生中）コメント
        /// </summary>
        private System.Windows.Forms.RadioButton rbtComment;

        /// <summary>
        /// 表示アイテム（停止/再生中）録音開始日時
        /// </summary>
        private System.Windows.Forms.RadioButton rbtDateTime;

        /// <summary>
        /// 表示開始（停止/再生中）録音開始日
        /// </summary>
        private System.Windows.Forms.RadioButton rbtRecDate;

        /// <summary>
        /// 表示開始（停止/再生中）ファイルの長さ
        /// </summary>
        private System.Windows.Forms.RadioButton rbtFileLength;
    }
}
