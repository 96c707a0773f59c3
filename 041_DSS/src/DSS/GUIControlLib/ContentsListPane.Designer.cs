using System.ComponentModel;

namespace DSS.GUIControlLib
{
    partial class ContentsListPane
    {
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

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.visibleInformationPanel = new System.Windows.Forms.Panel();
            this.hideImageList = new System.Windows.Forms.ImageList(this.components);
            this.titleBarToolStrip = new System.Windows.Forms.ToolStrip();
            this.hideLeftButton = new System.Windows.Forms.ToolStripButton();
            this.titleLabel = new System.Windows.Forms.ToolStripLabel();
            this.hideRightButton = new System.Windows.Forms.ToolStripButton();
            this.inlineEditButton = new System.Windows.Forms.ToolStripButton();
            this.filterOnOffButton = new System.Windows.Forms.ToolStripButton();
            this.pctVisibleInformation = new System.Windows.Forms.PictureBox();
            this.otherContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.outboxContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.buckupTrashboxContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.myDocumentContextMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.contentsDataGridView = new DSSDataGridView();
            this.titleBarToolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // visibleInformationPanel
            // 
            this.visibleInformationPanel.BackColor = System.Drawing.SystemColors.InactiveCaption;
            this.visibleInformationPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.visibleInformationPanel.Location = new System.Drawing.Point(0, 163);
            this.visibleInformationPanel.Name = "visibleInformationPaneButton";
            this.visibleInformationPanel.Size = new System.Drawing.Size(268, 15);
            this.visibleInformationPanel.TabIndex = 2;
            this.visibleInformationPanel.Controls.Add(this.pctVisibleInformation);
            this.visibleInformationPanel.SizeChanged += new System.EventHandler(this.visibleInformationPanel_SizeChanged);
            // 
            // pctVisibleInformation
            // 
            this.pctVisibleInformation.Location = new System.Drawing.Point(134, 0);
            this.pctVisibleInformation.Size = new System.Drawing.Size(15, 15);
            this.pctVisibleInformation.Name = "pctVisibleInformation";
            // 
            // hideImageList
            // 
            this.hideImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.hideImageList.ImageSize = new System.Drawing.Size(22, 22);
            this.hideImageList.TransparentColor = System.Drawing.Color.Silver;
            this.titleBarToolStrip.BackColor = System.Drawing.SystemColors.ControlDark;
            this.titleBarToolStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.titleBarToolStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.hideLeftButton,
            this.titleLabel,
            this.hideRightButton,
            this.inlineEditButton,
            this.filterOnOffButton});
            this.titleBarToolStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.titleBarToolStrip.Location = new System.Drawing.Point(0, 0);
            this.titleBarToolStrip.Name = "titleBarToolStrip";
            this.titleBarToolStrip.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.titleBarToolStrip.Size = new System.Drawing.Size(268, 25);
            this.titleBarToolStrip.ImageScalingSize = new System.Drawing.Size(22, 22);
            this.titleBarToolStrip.TabIndex = 3;
            this.titleBarToolStrip.Text = "toolStrip1";
            // 
            // hideLeftButton
            // 
            this.hideLeftButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.hideLeftButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.hideLeftButton.ImageTransparentColor = System.Drawing.Color.Silver;
            this.hideLeftButton.Name = "hideLeftButton";
            this.hideLeftButton.Size = new System.Drawing.Size(22, 22);
            this.hideLeftButton.Text = "";
            // 
            // titleLabel
            // 
            this.titleLabel.ForeColor = System.Drawing.SystemColors.HighlightText;
            this.titleLabel.Name = "titleLabel";
            this.titleLabel.Size = new System.Drawing.Size(74, 22);
            this.titleLabel.Text = "Dictation List"; // Set in the constructor
            // 
            // hideRightButton
            // 
            this.hideRightButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.hideRightButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.hideRightButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.hideRightButton.ImageTransparentColor = System.Drawing.Color.Silver;
            this.hideRightButton.Name = "hideRightButton";
            this.hideRightButton.Size = new System.Drawing.Size(22, 22);
            this.hideRightButton.Text = "";
            // 
            // inlineEditButton
            // 
            this.inlineEditButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.inlineEditButton.CheckOnClick = false;
            this.inlineEditButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.inlineEditButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.inlineEditButton.ImageTransparentColor = System.Drawing.Color.Silver;
            this.inlineEditButton.Name = "inlineEditButton";
            this.inlineEditButton.Size = new System.Drawing.Size(22, 22);
            this.inlineEditButton.Text = "toolStripButton3";
            this.inlineEditButton.Click += new System.EventHandler(this.inlineEditButton_Click);
            // 
            // filterOnOffButton
            // 
            this.filterOnOffButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.filterOnOffButton.CheckOnClick = false;
            this.filterOnOffButton.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.filterOnOffButton.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.filterOnOffButton.ImageTransparentColor = System.Drawing.Color.Silver;
            this.filterOnOffButton.Name = "filterOnOffButton";
            this.filterOnOffButton.Size = new System.Drawing.Size(22, 22);
            this.filterOnOffButton.Text = "toolStripButton4";
            // 
            // otherContextMenu
            // 
            this.otherContextMenu.Name = "otherContextMenu";
            this.otherContextMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // outboxContextMenu
            // 
            this.outboxContextMenu.Name = "outboxContextMenu";
            this.outboxContextMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // buckupTrashboxContextMenu
            // 
            this.buckupTrashboxContextMenu.Name = "_cmenuBucupTrashbox";
            this.buckupTrashboxContextMenu.Size = new System.Drawing.Size(61, 4);
            // 
            // myDocumentContextMenu
            // 
            this.myDocumentContextMenu.Name = "myDocumentContextMenu";
            this.myDocumentContextMenu.Size = new System.Drawing.Size(61, 4);
			// 
			// contentsDataGridView
			// 
			this.contentsDataGridView.AutoSizeRowsMode = System.Windows.Forms.DataGridViewAutoSizeRowsMode.None;
            this.contentsDataGridView.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.Single;
            this.contentsDataGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Raised;
            this.contentsDataGridView.CurrentCell = null;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
			this.contentsDataGridView.DefaultCellStyle = dataGridViewCellStyle1;
            this.contentsDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.contentsDataGridView.FilterVisible = false;
            this.contentsDataGridView.GridColor = System.Drawing.SystemColors.ControlDark;
			this.contentsDataGridView.GridLines = true;
            this.contentsDataGridView.Location = new System.Drawing.Point(0, 25);
            this.contentsDataGridView.MultiSelect = true;
            this.contentsDataGridView.Name = "contentsDataGridView";
            this.contentsDataGridView.Size = new System.Drawing.Size(268, 138);
            this.contentsDataGridView.TabIndex = 4;
            // 
            // ContentsListPane
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.contentsDataGridView);
            this.Controls.Add(this.titleBarToolStrip);
            this.Controls.Add(this.visibleInformationPanel);
            this.Name = "ContentsListPane";
            this.Size = new System.Drawing.Size(268, 186);
            this.titleBarToolStrip.ResumeLayout(false);
            this.titleBarToolStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel visibleInformationPanel;
        private System.Windows.Forms.ToolStrip titleBarToolStrip;
        private System.Windows.Forms.ToolStripButton hideLeftButton;
        private System.Windows.Forms.ToolStripLabel titleLabel;
        private System.Windows.Forms.ToolStripButton hideRightButton;
        private System.Windows.Forms.ToolStripButton inlineEditButton;
        private System.Windows.Forms.ToolStripButton filterOnOffButton;
        private System.Windows.Forms.ContextMenuStrip otherContextMenu;
        private System.Windows.Forms.ContextMenuStrip outboxContextMenu;
        private System.Windows.Forms.ContextMenuStrip buckupTrashboxContextMenu;
        private System.Windows.Forms.ContextMenuStrip myDocumentContextMenu;
        private DSSDataGridView contentsDataGridView;
        private System.Windows.Forms.ImageList hideImageList;
        private System.Windows.Forms.PictureBox pctVisibleInformation;
    }
}
