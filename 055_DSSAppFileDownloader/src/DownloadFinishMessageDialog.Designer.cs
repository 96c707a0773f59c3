namespace DSS.App.FileDownloader
{
    partial class DownloadFinishMessageDialog
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.eventListView = new System.Windows.Forms.ListView();
            this.TypeColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.DetailColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.typeImageList = new System.Windows.Forms.ImageList(this.components);
            this.descriptionLinkLabel = new System.Windows.Forms.LinkLabel();
            this.okButton = new System.Windows.Forms.Button();
            this.detailTextBox = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // eventListView
            // 
            this.eventListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.TypeColumnHeader,
            this.DetailColumnHeader});
            this.eventListView.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.eventListView.FullRowSelect = true;
            this.eventListView.GridLines = true;
            this.eventListView.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.eventListView.Location = new System.Drawing.Point(12, 58);
            this.eventListView.MultiSelect = false;
            this.eventListView.Name = "eventListView";
            this.eventListView.ShowItemToolTips = true;
            this.eventListView.Size = new System.Drawing.Size(457, 147);
            this.eventListView.SmallImageList = this.typeImageList;
            this.eventListView.TabIndex = 1;
            this.eventListView.UseCompatibleStateImageBehavior = false;
            this.eventListView.View = System.Windows.Forms.View.Details;
            this.eventListView.SelectedIndexChanged += new System.EventHandler(this.EventListView_SelectedIndexChanged);
            // 
            // TypeColumnHeader
            // 
            this.TypeColumnHeader.Text = "Type";
            this.TypeColumnHeader.Width = 100;
            // 
            // DetailColumnHeader
            // 
            this.DetailColumnHeader.Text = "Detail";
            this.DetailColumnHeader.Width = 323;
            // 
            // typeImageList
            // 
            this.typeImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth8Bit;
            this.typeImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.typeImageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // descriptionLinkLabel
            // 
            this.descriptionLinkLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.descriptionLinkLabel.LinkArea = new System.Windows.Forms.LinkArea(30, 8);
            this.descriptionLinkLabel.Location = new System.Drawing.Point(12, 9);
            this.descriptionLinkLabel.Name = "descriptionLinkLabel";
            this.descriptionLinkLabel.Size = new System.Drawing.Size(457, 46);
            this.descriptionLinkLabel.TabIndex = 2;
            this.descriptionLinkLabel.TabStop = true;
            this.descriptionLinkLabel.Text = "ダウンロードは完了しましたが、以下の問題が発生しました。\r\nダウンロードログを参照してください。abcdefg";
            this.descriptionLinkLabel.UseCompatibleTextRendering = true;
            this.descriptionLinkLabel.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.descriptionLinkLabel_LinkClicked);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.okButton.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.okButton.Location = new System.Drawing.Point(394, 317);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(75, 23);
            this.okButton.TabIndex = 3;
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // detailTextBox
            // 
            this.detailTextBox.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.detailTextBox.Location = new System.Drawing.Point(13, 211);
            this.detailTextBox.Multiline = true;
            this.detailTextBox.Name = "detailTextBox";
            this.detailTextBox.ReadOnly = true;
            this.detailTextBox.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.detailTextBox.Size = new System.Drawing.Size(456, 100);
            this.detailTextBox.TabIndex = 4;
            this.detailTextBox.TabStop = false;
            // 
            // DownloadFinishMessageDialog
            // 
            this.AcceptButton = this.okButton;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.okButton;
            this.ClientSize = new System.Drawing.Size(481, 352);
            this.Controls.Add(this.detailTextBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.descriptionLinkLabel);
            this.Controls.Add(this.eventListView);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DownloadFinishMessageDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "DownloadFinishMessageDialog";
            this.Load += new System.EventHandler(this.DownloadFinishMessageDialog_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.ListView eventListView;
        private System.Windows.Forms.ColumnHeader TypeColumnHeader;
        private System.Windows.Forms.ColumnHeader DetailColumnHeader;
        private System.Windows.Forms.LinkLabel descriptionLinkLabel;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.ImageList typeImageList;
        private System.Windows.Forms.TextBox detailTextBox;
    }
}
