/*
 * Designer half of the dialog. It builds the bottom button bar, the left tree panel with New, Add
 * and Remove, and the property grid that fills the rest, and wires their events to the handlers.
 * Cancel closes through its DialogResult and the form's CancelButton, while OK also runs
 * okButton_Click.
 */
namespace DSS.App.FileDownloader
{
    partial class FolderSettingsDialog
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // components owns the image list, so disposing it also frees the tree images.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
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
            this.folderPropertyGrid = new System.Windows.Forms.PropertyGrid();
            this.treePanel = new System.Windows.Forms.Panel();
            this.removeButton = new System.Windows.Forms.Button();
            this.addButton = new System.Windows.Forms.Button();
            this.newButton = new System.Windows.Forms.Button();
            this.folderTreeView = new System.Windows.Forms.TreeView();
            this.folderTreeImageList = new System.Windows.Forms.ImageList(this.components);
            this.buttonPanel.SuspendLayout();
            this.categoryPanel.SuspendLayout();
            this.subCategoryPanel.SuspendLayout();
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
            this.subCategoryPanel.Controls.Add(this.folderPropertyGrid);
            this.subCategoryPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.subCategoryPanel.Location = new System.Drawing.Point(238, 0);
            this.subCategoryPanel.Name = "subCategoryPanel";
            this.subCategoryPanel.Size = new System.Drawing.Size(556, 445);
            this.subCategoryPanel.TabIndex = 2;
            // 
            // folderPropertyGrid
            // 
            this.folderPropertyGrid.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.folderPropertyGrid.Location = new System.Drawing.Point(6, 10);
            this.folderPropertyGrid.Name = "folderPropertyGrid";
            this.folderPropertyGrid.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.folderPropertyGrid.Size = new System.Drawing.Size(538, 429);
            this.folderPropertyGrid.TabIndex = 1;
            this.folderPropertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.folderPropertyGrid_PropertyValueChanged);
            this.folderPropertyGrid.PropertySortChanged += new System.EventHandler(this.folderPropertyGrid_PropertySortChanged);
            // 
            // treePanel
            // 
            this.treePanel.Controls.Add(this.removeButton);
            this.treePanel.Controls.Add(this.addButton);
            this.treePanel.Controls.Add(this.newButton);
            this.treePanel.Controls.Add(this.folderTreeView);
            this.treePanel.Dock = System.Windows.Forms.DockStyle.Left;
            this.treePanel.Location = new System.Drawing.Point(0, 0);
            this.treePanel.Name = "treePanel";
            this.treePanel.Size = new System.Drawing.Size(238, 445);
            this.treePanel.TabIndex = 1;
            // 
            // removeButton
            // 
            this.removeButton.Location = new System.Drawing.Point(12, 416);
            this.removeButton.Name = "removeButton";
            this.removeButton.Size = new System.Drawing.Size(220, 23);
            this.removeButton.TabIndex = 4;
            this.removeButton.Text = "Remove";
            this.removeButton.UseVisualStyleBackColor = true;
            this.removeButton.Click += new System.EventHandler(this.removeButton_Click);
            // 
            // addButton
            // 
            this.addButton.Location = new System.Drawing.Point(12, 387);
            this.addButton.Name = "addButton";
            this.addButton.Size = new System.Drawing.Size(220, 23);
            this.addButton.TabIndex = 3;
            this.addButton.Text = "Add...";
            this.addButton.UseVisualStyleBackColor = true;
            this.addButton.Click += new System.EventHandler(this.addButton_Click);
            // 
            // newButton
            // 
            this.newButton.Location = new System.Drawing.Point(12, 358);
            this.newButton.Name = "newButton";
            this.newButton.Size = new System.Drawing.Size(220, 23);
            this.newButton.TabIndex = 2;
            this.newButton.Text = "New...";
            this.newButton.UseVisualStyleBackColor = true;
            this.newButton.Click += new System.EventHandler(this.newButton_Click);
            // 
            // folderTreeView
            // 
            this.folderTreeView.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
            this.folderTreeView.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.folderTreeView.HideSelection = false;
            this.folderTreeView.ImageIndex = 0;
            this.folderTreeView.ImageList = this.folderTreeImageList;
            this.folderTreeView.Location = new System.Drawing.Point(12, 10);
            this.folderTreeView.Name = "folderTreeView";
            this.folderTreeView.SelectedImageIndex = 0;
            this.folderTreeView.Size = new System.Drawing.Size(220, 342);
            this.folderTreeView.TabIndex = 1;
            this.folderTreeView.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.folderTreeView_DrawNode);
            this.folderTreeView.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.folderTreeView_AfterSelect);
            // 
            // folderTreeImageList
            // 
            this.folderTreeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.folderTreeImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.folderTreeImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // FolderSettingsDialog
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
            this.Name = "FolderSettingsDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Folder Settings";
            this.HelpButtonClicked += new System.ComponentModel.CancelEventHandler(this.FolderSettingsDialog_HelpButtonClicked);
            this.Load += new System.EventHandler(this.FolderSettingsDialog_Load);
            this.buttonPanel.ResumeLayout(false);
            this.categoryPanel.ResumeLayout(false);
            this.subCategoryPanel.ResumeLayout(false);
            this.treePanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        // Fields
        private System.Windows.Forms.Panel buttonPanel;
        private System.Windows.Forms.Button applyButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Panel categoryPanel;
        private System.Windows.Forms.Panel subCategoryPanel;
        private System.Windows.Forms.PropertyGrid folderPropertyGrid;
        private System.Windows.Forms.Panel treePanel;
        private System.Windows.Forms.Button removeButton;
        private System.Windows.Forms.Button addButton;
        private System.Windows.Forms.Button newButton;
        /// <summary>
        /// Draws text in owner-draw mode with the 16 by 16 image list, so folderTreeView_DrawNode
        /// paints each label.
        /// </summary>
        private System.Windows.Forms.TreeView folderTreeView;
        private System.Windows.Forms.ImageList folderTreeImageList;
        private System.Windows.Forms.Label borderLabel;              
    }
}
