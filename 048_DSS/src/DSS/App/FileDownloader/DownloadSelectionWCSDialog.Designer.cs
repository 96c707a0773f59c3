namespace DSS.App.FileDownloader
{
    partial class DownloadSelectionWCSDialog
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.downloadButton = new System.Windows.Forms.Button();
            this.cancelButton = new System.Windows.Forms.Button();
            this.folderImageList = new System.Windows.Forms.ImageList(this.components);
            this.fileListView = new System.Windows.Forms.ListView();
            this.fileName = new System.Windows.Forms.ColumnHeader();
            this.duration = new System.Windows.Forms.ColumnHeader();
            this.selectAllButton = new System.Windows.Forms.Button();
            this.clearAllButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // downloadButton
            // 
            this.downloadButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.downloadButton.Location = new System.Drawing.Point(327, 256);
            this.downloadButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.downloadButton.Name = "downloadButton";
            this.downloadButton.Size = new System.Drawing.Size(150, 25);
            this.downloadButton.TabIndex = 1;
            this.downloadButton.Text = "download";
            this.downloadButton.UseVisualStyleBackColor = true;
            this.downloadButton.Click += new System.EventHandler(this.okButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.cancelButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.cancelButton.Location = new System.Drawing.Point(483, 256);
            this.cancelButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new System.Drawing.Size(150, 25);
            this.cancelButton.TabIndex = 2;
            this.cancelButton.Text = "cancel";
            this.cancelButton.UseVisualStyleBackColor = true;
            this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
            // 
            // folderImageList
            // 
            this.folderImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.folderImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.folderImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // fileListView
            // 
            this.fileListView.CheckBoxes = true;
            this.fileListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.fileName,
            this.duration});
            this.fileListView.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.fileListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.fileListView.Location = new System.Drawing.Point(12, 12);
            this.fileListView.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.fileListView.Name = "fileListView";
            this.fileListView.Size = new System.Drawing.Size(621, 235);
            this.fileListView.SmallImageList = this.folderImageList;
            this.fileListView.TabIndex = 3;
            this.fileListView.UseCompatibleStateImageBehavior = false;
            this.fileListView.View = System.Windows.Forms.View.Details;
            this.fileListView.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.fileListView_ItemChecked);
            // 
            // fileName
            // 
            this.fileName.Text = "fileName";
            this.fileName.Width = 380;
            // 
            // duration
            // 
            this.duration.Text = "duration";
            this.duration.Width = 180;
            // 
            // selectAllButton
            // 
            this.selectAllButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.selectAllButton.Location = new System.Drawing.Point(12, 256);
            this.selectAllButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.selectAllButton.Name = "selectAllButton";
            this.selectAllButton.Size = new System.Drawing.Size(150, 25);
            this.selectAllButton.TabIndex = 4;
            this.selectAllButton.Text = "selectAll";
            this.selectAllButton.UseVisualStyleBackColor = true;
            this.selectAllButton.Click += new System.EventHandler(this.selectAllButton_Click);
            // 
            // clearAllButton
            // 
            this.clearAllButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.clearAllButton.Location = new System.Drawing.Point(171, 256);
            this.clearAllButton.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.clearAllButton.Name = "clearAllButton";
            this.clearAllButton.Size = new System.Drawing.Size(150, 25);
            this.clearAllButton.TabIndex = 5;
            this.clearAllButton.Text = "clearAll";
            this.clearAllButton.UseVisualStyleBackColor = true;
            this.clearAllButton.Click += new System.EventHandler(this.clearAllButton_Click);
            // 
            // DownloadSelectionWCSDialog
            // 
            this.AcceptButton = this.downloadButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new System.Drawing.Size(645, 289);
            this.Controls.Add(this.clearAllButton);
            this.Controls.Add(this.selectAllButton);
            this.Controls.Add(this.fileListView);
            this.Controls.Add(this.cancelButton);
            this.Controls.Add(this.downloadButton);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadSelectionWCSDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "autoDownload";
            this.Load += new System.EventHandler(this.DownloadSelectionWCSDialog_Load);
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Button downloadButton;
        private System.Windows.Forms.Button cancelButton;
        private System.Windows.Forms.ImageList folderImageList;
        private System.Windows.Forms.ListView fileListView;
        private System.Windows.Forms.Button selectAllButton;
        private System.Windows.Forms.Button clearAllButton;
        private System.Windows.Forms.ColumnHeader fileName;
        private System.Windows.Forms.ColumnHeader duration;
    }
}
