namespace SOLLATRA.App.FileDownloader
{
    partial class AdvancedDownloadControl
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソド - の内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.advancedDownloadGroupBox = new System.Windows.Forms.GroupBox();
            this.removeButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.modifyButton = new System.Windows.Forms.Button();
            this.moveDownButton = new System.Windows.Forms.Button();
            this.moveUpButton = new System.Windows.Forms.Button();
            this.routingRuleListView = new System.Windows.Forms.ListView();
            this.authorIDColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.worktypeIDColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.destinationColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.specificRuleInfoLabel = new System.Windows.Forms.Label();
            this.referenceButton = new System.Windows.Forms.Button();
            this.specificFolderPathTextBox = new System.Windows.Forms.TextBox();
            this.specificRuleRadioButton = new System.Windows.Forms.RadioButton();
            this.specificFolderRadioButton = new System.Windows.Forms.RadioButton();
            this.advancedDownloadCheckBox = new System.Windows.Forms.CheckBox();
            this.advancedDownloadInfoLabel = new System.Windows.Forms.Label();
            this.advancedDownloadGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // advancedDownloadGroupBox
            // 
            this.advancedDownloadGroupBox.Controls.Add(this.removeButton);
            this.advancedDownloadGroupBox.Controls.Add(this.addButton);
            this.advancedDownloadGroupBox.Controls.Add(this.modifyButton);
            this.advancedDownloadGroupBox.Controls.Add(this.moveDownButton);
            this.advancedDownloadGroupBox.Controls.Add(this.moveUpButton);
            this.advancedDownloadGroupBox.Controls.Add(this.routingRuleListView);
            this.advancedDownloadGroupBox.Controls.Add(this.specificRuleInfoLabel);
            this.advancedDownloadGroupBox.Controls.Add(this.referenceButton);
            this.advancedDownloadGroupBox.Controls.Add(this.specificFolderPathTextBox);
            this.advancedDownloadGroupBox.Controls.Add(this.specificRuleRadioButton);
            this.advancedDownloadGroupBox.Controls.Add(this.specificFolderRadioButton);
            this.advancedDownloadGroupBox.Controls.Add(this.advancedDownloadCheckBox);
            this.advancedDownloadGroupBox.Controls.Add(this.advancedDownloadInfoLabel);
            this.advancedDownloadGroupBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.advancedDownloadGroupBox.Location = new System.Drawing.Point(3, 4);
            this.advancedDownloadGroupBox.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.advancedDownloadGroupBox.Name = "advancedDownloadGroupBox";
            this.advancedDownloadGroupBox.Padding = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.advancedDownloadGroupBox.Size = new System.Drawing.Size(541, 437);
            this.advancedDownloadGroupBox.TabIndex = 0;
            this.advancedDownloadGroupBox.TabStop = false;
            this.advancedDownloadGroupBox.Text = "advancedDownload";
            // 
            // removeButton
            // 
            this.removeButton.Enabled = false;
            this.removeButton.Location = new System.Drawing.Point(392, 408);
            this.removeButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(90, 23);
            this.removeButton.TabIndex = 12;
            this.removeButton.Text = "remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(296, 408);
            this.addButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(90, 23);
            this.addButton.TabIndex = 11;
            this.addButton.Text = "add";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // modifyButton
            // 
            this.modifyButton.Enabled = false;
            this.modifyButton.Location = new System.Drawing.Point(200, 408);
            this.modifyButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.modifyButton.Name = "modifyButton";
            this.modifyButton.Size = new System.Drawing.Size(90, 23);
            this.modifyButton.TabIndex = 10;
            this.modifyButton.Text = "modify";
            this.modifyButton.UseVisualStyleBackColor = true;
            this.modifyButton.Click += new System.EventHandler(this.modifyButton_Click);
            // 
            // moveDownButton
            // 
            this.moveDownButton.Enabled = false;
            this.moveDownButton.Location = new System.Drawing.Point(488, 320);
            this.moveDownButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.moveDownButton.Name = "moveDownButton";
            this.moveDownButton.Size = new System.Drawing.Size(40, 23);
            this.moveDownButton.TabIndex = 9;
            this.moveDownButton.UseVisualStyleBackColor = true;
            this.moveDownButton.Click += new System.EventHandler(this.moveDownButton_Click);
            // 
            // moveUpButton
            // 
            this.moveUpButton.Enabled = false;
            this.moveUpButton.Location = new System.Drawing.Point(488, 293);
            this.moveUpButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.moveUpButton.Name = "moveUpButton";
            this.moveUpButton.Size = new System.Drawing.Size(40, 23);
            this.moveUpButton.TabIndex = 8;
            this.moveUpButton.UseVisualStyleBackColor = true;
            this.moveUpButton.Click += new System.EventHandler(this.moveUpButton_Click);
            // 
            // routingRuleListView
            // 
            this.routingRuleListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.authorIDColumnHeader,
            this.worktypeIDColumnHeader,
            this.destinationColumnHeader});
            this.routingRuleListView.FullRowSelect = true;
            this.routingRuleListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.routingRuleListView.HideSelection = false;
            this.routingRuleListView.Location = new System.Drawing.Point(48, 209);
            this.routingRuleListView.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.routingRuleListView.MultiSelect = false;
            this.routingRuleListView.Name = "routingRuleListView";
            this.routingRuleListView.Size = new System.Drawing.Size(434, 195);
            this.routingRuleListView.TabIndex = 7;
            this.routingRuleListView.UseCompatibleStateImageBehavior = false;
            this.routingRuleListView.View = System.Windows.Forms.View.Details;
            this.routingRuleListView.SelectedIndexChanged += new System.EventHandler(this.routingRuleListView_SelectedIndexChanged);
            // 
            // authorIDColumnHeader
            // 
            this.authorIDColumnHeader.Text = "authorID";
            this.authorIDColumnHeader.Width = 115;
            // 
            // worktypeIDColumnHeader
            // 
            this.worktypeIDColumnHeader.Text = "worktypeID";
            this.worktypeIDColumnHeader.Width = 115;
            // 
            // destinationColumnHeader
            // 
            this.destinationColumnHeader.Text = "destination";
            this.destinationColumnHeader.Width = 170;
            // 
            // specificRuleInfoLabel
            // 
            this.specificRuleInfoLabel.Location = new System.Drawing.Point(45, 147);
            this.specificRuleInfoLabel.Name = "specificRuleInfoLabel";
            this.specificRuleInfoLabel.Size = new System.Drawing.Size(483, 60);
            this.specificRuleInfoLabel.TabIndex = 6;
            this.specificRuleInfoLabel.Text = "specificRuleInfo";
            // 
            // referenceButton
            // 
            this.referenceButton.Location = new System.Drawing.Point(426, 101);
            this.referenceButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.referenceButton.Name = "referenceButton";
            this.referenceButton.Size = new System.Drawing.Size(30, 23);
            this.referenceButton.TabIndex = 5;
            this.referenceButton.Text = "ref";
            this.referenceButton.UseVisualStyleBackColor = true;
            this.referenceButton.Click += new System.EventHandler(this.referenceButton_Click);
            // 
            // specificFolderPathTextBox
            // 
            this.specificFolderPathTextBox.Location = new System.Drawing.Point(240, 102);
            this.specificFolderPathTextBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.specificFolderPathTextBox.Name = "specificFolderPathTextBox";
            this.specificFolderPathTextBox.ReadOnly = true;
            this.specificFolderPathTextBox.Size = new System.Drawing.Size(180, 21);
            this.specificFolderPathTextBox.TabIndex = 4;
            // 
            // specificRuleRadioButton
            // 
            this.specificRuleRadioButton.AutoSize = true;
            this.specificRuleRadioButton.Location = new System.Drawing.Point(29, 126);
            this.specificRuleRadioButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.specificRuleRadioButton.Name = "specificRuleRadioButton";
            this.specificRuleRadioButton.Size = new System.Drawing.Size(93, 19);
            this.specificRuleRadioButton.TabIndex = 3;
            this.specificRuleRadioButton.TabStop = true;
            this.specificRuleRadioButton.Text = "specificRule";
            this.specificRuleRadioButton.UseVisualStyleBackColor = true;
            this.specificRuleRadioButton.CheckedChanged += new System.EventHandler(this.specificRuleRadioButton_CheckedChanged);
            // 
            // specificFolderRadioButton
            // 
            this.specificFolderRadioButton.AutoSize = true;
            this.specificFolderRadioButton.Location = new System.Drawing.Point(29, 103);
            this.specificFolderRadioButton.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.specificFolderRadioButton.Name = "specificFolderRadioButton";
            this.specificFolderRadioButton.Size = new System.Drawing.Size(102, 19);
            this.specificFolderRadioButton.TabIndex = 2;
            this.specificFolderRadioButton.TabStop = true;
            this.specificFolderRadioButton.Text = "specificFolder";
            this.specificFolderRadioButton.UseVisualStyleBackColor = true;
            this.specificFolderRadioButton.CheckedChanged += new System.EventHandler(this.specificFolderRadioButton_CheckedChanged);
            // 
            // advancedDownloadCheckBox
            // 
            this.advancedDownloadCheckBox.AutoSize = true;
            this.advancedDownloadCheckBox.Location = new System.Drawing.Point(6, 80);
            this.advancedDownloadCheckBox.Margin = new System.Windows.Forms.Padding(3, 2, 3, 2);
            this.advancedDownloadCheckBox.Name = "advancedDownloadCheckBox";
            this.advancedDownloadCheckBox.Size = new System.Drawing.Size(135, 19);
            this.advancedDownloadCheckBox.TabIndex = 1;
            this.advancedDownloadCheckBox.Text = "advancedDownload";
            this.advancedDownloadCheckBox.UseVisualStyleBackColor = true;
            this.advancedDownloadCheckBox.CheckedChanged += new System.EventHandler(this.advancedDownloadCheckBox_CheckedChanged);
            // 
            // advancedDownloadInfoLabel
            // 
            this.advancedDownloadInfoLabel.Location = new System.Drawing.Point(6, 18);
            this.advancedDownloadInfoLabel.Name = "advancedDownloadInfoLabel";
            this.advancedDownloadInfoLabel.Size = new System.Drawing.Size(522, 60);
            this.advancedDownloadInfoLabel.TabIndex = 0;
            this.advancedDownloadInfoLabel.Text = "advancedDownloadInfo";
            // 
            // AdvancedDownloadControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.advancedDownloadGroupBox);
            this.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "AdvancedDownloadControl";
            this.Size = new System.Drawing.Size(556, 445);
            this.advancedDownloadGroupBox.ResumeLayout(false);
            this.advancedDownloadGroupBox.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
