namespace DSS.App.FileDownloader
{
    partial class OptionSettingsDialog
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Panel categoryPanel;
        private System.Windows.Forms.Panel subCategoryPanel;
        private System.Windows.Forms.Panel treePanel;
        private System.Windows.Forms.TreeView categoryTreeView;
        private System.Windows.Forms.ImageList categoryTreeImageList;
        private System.Windows.Forms.Label borderLabel;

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

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.buttonPanel = new System.Windows.Forms.Panel();
            this.borderLabel = new System.Windows.Forms.Label();
            this.applyButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.okButton = new System.Windows.Forms.Button();
            this.categoryPanel = new System.Windows.Forms.Panel();
            this.subCategoryPanel = new System.Windows.Forms.Panel();
            this.treePanel = new System.Windows.Forms.Panel();
            this.categoryTreeView = new System.Windows.Forms.TreeView();
            this.categoryTreeImageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonPanel.SuspendLayout();
            this.categoryPanel.SuspendLayout();
            this.treePanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.borderLabel);
            this.buttonPanel.Controls.Add(this.applyButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.buttonPanel.Location = new System.Drawing.Point(0, 445);
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Size = new System.Drawing.Size(794, 52);
            this.buttonPanel.TabIndex = 3;
            // 
            // borderLabel
            // 
            this.borderLabel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.borderLabel.Dock = System.Windows.Forms.DockStyle.Top;
            this.borderLabel.Location = new System.Drawing.Point(0, 0);
            this.borderLabel.Name = "borderLabel";
            this.borderLabel.Size = new System.Drawing.Size(794, 2);
            this.borderLabel.TabIndex = 4;
            // 
            // applyButton
            // 
            this.applyButton.Location = new System.Drawing.Point(692, 10);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new System.Drawing.Size(90, 28);
            this.applyButton.TabIndex = 3;
            this.applyButton.Text = "Apply";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Location = new System.Drawing.Point(596, 10);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(90, 28);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "Cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Font = new System.Drawing.Font("メイリオ", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okButton.Location = new System.Drawing.Point(500, 10);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(90, 28);
            this.okButton.TabIndex = 1;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            this.okButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // categoryPanel
            // 
            this.categoryPanel.Controls.Add(this.subCategoryPanel);
            this.categoryPanel.Controls.Add(this.treePanel);
            this.categoryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.categoryPanel.Location = new System.Drawing.Point(0, 0);
            this.categoryPanel.Name = "categoryPanel";
            this.categoryPanel.Size = new System.Drawing.Size(794, 445);
            this.categoryPanel.TabIndex = 1;
            // 
            // subCategoryPanel
            // 
            this.subCategoryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subCategoryPanel.Location = new System.Drawing.Point(238, 0);
            this.subCategoryPanel.Name = "subCategoryPanel";
            this.subCategoryPanel.Size = new System.Drawing.Size(556, 445);
            this.subCategoryPanel.TabIndex = 2;
            // 
            // treePanel
            // 
            this.treePanel.Controls.Add(this.categoryTreeView);
            this.treePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.treePanel.Location = new System.Drawing.Point(0, 0);
            this.treePanel.Name = "treePanel";
            this.treePanel.Size = new System.Drawing.Size(238, 445);
            this.treePanel.TabIndex = 1;
            // 
            // categoryTreeView
            // 
            this.categoryTreeView.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.categoryTreeView.HideSelection = false;
            this.categoryTreeView.ImageIndex = 0;
            this.categoryTreeView.ImageList = this.categoryTreeImageList;
            this.categoryTreeView.Location = new System.Drawing.Point(12, 12);
            this.categoryTreeView.Name = "categoryTreeView";
            this.categoryTreeView.SelectedImageIndex = 0;
            this.categoryTreeView.ShowRootLines = false;
            this.categoryTreeView.Size = new System.Drawing.Size(220, 427);
            this.categoryTreeView.TabIndex = 1;
            this.categoryTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.folderTreeView_AfterSelect);
            // 
            // categoryTreeImageList
            // 
            this.categoryTreeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.categoryTreeImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.categoryTreeImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // OptionSettingsDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(794, 497);
            this.Controls.Add(this.categoryPanel);
            this.Controls.Add(this.buttonPanel);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OptionSettingsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Option Settings";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FolderSettingsDialog_HelpButtonClicked);
            this.buttonPanel.ResumeLayout(false);
            this.categoryPanel.ResumeLayout(false);
            this.treePanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
