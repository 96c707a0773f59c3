namespace DSS.GUIControlLib.OptionDialog
{
    partial class ExpressRecSettingUC
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
        /// デザイナー サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlSubCategory2 = new System.Windows.Forms.Panel();
            this.pnlSubCategory3 = new System.Windows.Forms.Panel();
            this.tspEdit = new System.Windows.Forms.ToolStrip();
            this.tsrddbLoad = new System.Windows.Forms.ToolStripDropDownButton();
            this.loadOnlyPageButtonItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadAllPageButtonItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsrddbUpdate = new System.Windows.Forms.ToolStripDropDownButton();
            this.updateOnlyPageButtonItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateAllPageButtonItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsrddbReset = new System.Windows.Forms.ToolStripDropDownButton();
            this.resetOnlyPageButtonItem = new System.Windows.Forms.ToolStripMenuItem();
            this.resetAllPageButtonItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsrdbtnSetJobNumber = new System.Windows.Forms.ToolStripButton();
            this.tsrdbtnLoad = new System.Windows.Forms.ToolStripButton();
            this.tsrdbtnUpdate = new System.Windows.Forms.ToolStripButton();
            this.tsrdbtnReset = new System.Windows.Forms.ToolStripButton();
            this.tsrdbtnImport = new System.Windows.Forms.ToolStripButton();
            this.tsrdbtnExport = new System.Windows.Forms.ToolStripButton();
            this.cboDevice = new System.Windows.Forms.ComboBox();
            this.toolStripDeviceComboBox = new System.Windows.Forms.ToolStripComboBox();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnImport = new System.Windows.Forms.Button();
            this.btnExport = new System.Windows.Forms.Button();
            this.pnlSubCategory3.SuspendLayout();
            this.tspEdit.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSubCategory
            // 
            this.pnlSubCategory.TabIndex = 3;
            // 
            // grpTreeView
            // 
            this.grpTreeView.TabIndex = 1;
            // 
            // trvSubCategory
            // 
            this.trvSubCategory.LineColor = System.Drawing.Color.Black;
            this.trvSubCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvSubCategory_AfterSelect);
            // 
            // pnlSubCategory2
            // 
            this.pnlSubCategory2.Location = new System.Drawing.Point(258, 75);
            this.pnlSubCategory2.Name = "pnlSubCategory2";
            this.pnlSubCategory2.Size = new System.Drawing.Size(635, 560);
            this.pnlSubCategory2.TabIndex = 0;
            // 
            // pnlSubCategory3
            // 
            this.pnlSubCategory3.Controls.Add(this.tspEdit);
            this.pnlSubCategory3.Controls.Add(this.cboDevice);
            this.pnlSubCategory3.Location = new System.Drawing.Point(264, 0);
            this.pnlSubCategory3.Name = "pnlSubCategory3";
            this.pnlSubCategory3.Size = new System.Drawing.Size(635, 70);
            this.pnlSubCategory3.TabIndex = 0;
            // 
            // tspEdit
            // 
            this.tspEdit.AutoSize = false;
            this.tspEdit.Dock = System.Windows.Forms.DockStyle.None;
            this.tspEdit.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tspEdit.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsrddbLoad,
            this.tsrddbUpdate,
            this.tsrddbReset,
            this.tsrdbtnSetJobNumber,
            this.tsrdbtnLoad,
            this.tsrdbtnUpdate,
            this.tsrdbtnReset,
            this.tsrdbtnImport,
            this.tsrdbtnExport});
            this.tspEdit.Location = new System.Drawing.Point(10, 5);
            this.tspEdit.Name = "tspEdit";
            this.tspEdit.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tspEdit.Size = new System.Drawing.Size(600, 25);
            this.tspEdit.TabIndex = 1;
            this.tspEdit.Text = "toolStrip1";
            // 
            // tsrddbLoad
            // 
            this.tsrddbLoad.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadOnlyPageButtonItem,
            this.loadAllPageButtonItem});
            this.tsrddbLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrddbLoad.Name = "tsrddbLoad";
            this.tsrddbLoad.Size = new System.Drawing.Size(13, 22);
            this.tsrddbLoad.DropDownClosed += new System.EventHandler(this.tsrddbLoad_DropDownClosed);
            // 
            // loadOnlyPageButtonItem
            // 
            this.loadOnlyPageButtonItem.Name = "loadOnlyPageButtonItem";
            this.loadOnlyPageButtonItem.Size = new System.Drawing.Size(68, 22);
            this.loadOnlyPageButtonItem.Click += new System.EventHandler(this.loadOnlyPageButtonItem_Click);
            // 
            // loadAllPageButtonItem
            // 
            this.loadAllPageButtonItem.Name = "loadAllPageButtonItem";
            this.loadAllPageButtonItem.Size = new System.Drawing.Size(68, 22);
            this.loadAllPageButtonItem.Click += new System.EventHandler(this.loadAllPageButtonItem_Click);
            // 
            // tsrddbUpdate
            // 
            this.tsrddbUpdate.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateOnlyPageButtonItem,
            this.updateAllPageButtonItem});
            this.tsrddbUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrddbUpdate.Name = "tsrddbUpdate";
            this.tsrddbUpdate.Size = new System.Drawing.Size(13, 22);
            this.tsrddbUpdate.DropDownClosed += new System.EventHandler(this.tsrddbUpdate_DropDownClosed);
            // 
            // updateOnlyPageButtonItem
            // 
            this.updateOnlyPageButtonItem.Name = "updateOnlyPageButtonItem";
            this.updateOnlyPageButtonItem.Size = new System.Drawing.Size(68, 22);
            this.updateOnlyPageButtonItem.Click += new System.EventHandler(this.updateOnlyPageButtonItem_Click);
            // 
            // updateAllPageButtonItem
            // 
            this.updateAllPageButtonItem.Name = "updateAllPageButtonItem";
            this.updateAllPageButtonItem.Size = new System.Drawing.Size(68, 22);
            this.updateAllPageButtonItem.Click += new System.EventHandler(this.updateAllPageButtonItem_Click);
            // 
            // tsrddbReset
            // 
            this.tsrddbReset.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.resetOnlyPageButtonItem,
            this.resetAllPageButtonItem});
            this.tsrddbReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrddbReset.Name = "tsrddbReset";
            this.tsrddbReset.Size = new System.Drawing.Size(13, 22);
            // 
            // resetOnlyPageButtonItem
            // 
            this.resetOnlyPageButtonItem.Name = "resetOnlyPageButtonItem";
            this.resetOnlyPageButtonItem.Size = new System.Drawing.Size(68, 22);
            this.resetOnlyPageButtonItem.Click += new System.EventHandler(this.resetOnlyPageButtonItem_Click);
            // 
            // resetAllPageButtonItem
            // 
            this.resetAllPageButtonItem.Name = "resetAllPageButtonItem";
            this.resetAllPageButtonItem.Size = new System.Drawing.Size(68, 22);
            this.resetAllPageButtonItem.Click += new System.EventHandler(this.resetAllPageButtonItem_Click);
            // 
            // tsrdbtnSetJobNumber
            // 
            this.tsrdbtnSetJobNumber.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrdbtnSetJobNumber.Name = "tsrdbtnSetJobNumber";
            this.tsrdbtnSetJobNumber.Size = new System.Drawing.Size(106, 22);
            this.tsrdbtnSetJobNumber.Text = "Set Job Number";
            this.tsrdbtnSetJobNumber.Click += new System.EventHandler(this.tsrdbtnSetJobNumber_Click);
            // 
            // tsrdbtnLoad
            // 
            this.tsrdbtnLoad.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrdbtnLoad.Name = "tsrdbtnLoad";
            this.tsrdbtnLoad.Size = new System.Drawing.Size(108, 22);
            this.tsrdbtnLoad.Text = "toolStripButton1";
            this.tsrdbtnLoad.Click += new System.EventHandler(this.tsrdbtnLoad_Click);
            // 
            // tsrdbtnUpdate
            // 
            this.tsrdbtnUpdate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrdbtnUpdate.Name = "tsrdbtnUpdate";
            this.tsrdbtnUpdate.Size = new System.Drawing.Size(108, 22);
            this.tsrdbtnUpdate.Text = "toolStripButton2";
            this.tsrdbtnUpdate.Click += new System.EventHandler(this.tsrdbtnUpdate_Click);
            // 
            // tsrdbtnReset
            // 
            this.tsrdbtnReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrdbtnReset.Name = "tsrdbtnReset";
            this.tsrdbtnReset.Size = new System.Drawing.Size(108, 22);
            this.tsrdbtnReset.Text = "toolStripButton3";
            this.tsrdbtnReset.Click += new System.EventHandler(this.tsrdbtnReset_Click);
            // 
            // tsrdbtnImport
            // 
            this.tsrdbtnImport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrdbtnImport.Name = "tsrdbtnImport";
            this.tsrdbtnImport.Size = new System.Drawing.Size(108, 22);
            this.tsrdbtnImport.Text = "toolStripButton5";
            this.tsrdbtnImport.Click += new System.EventHandler(this.tsrdbtnImport_Click);
            // 
            // tsrdbtnExport
            // 
            this.tsrdbtnExport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsrdbtnExport.Name = "tsrdbtnExport";
            this.tsrdbtnExport.Size = new System.Drawing.Size(108, 22);
            this.tsrdbtnExport.Text = "toolStripButton6";
            this.tsrdbtnExport.Click += new System.EventHandler(this.tsrdbtnExport_Click);
            // 
            // cboDevice
            // 
            this.cboDevice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboDevice.FormattingEnabled = true;
            this.cboDevice.Location = new System.Drawing.Point(0, 45);
            this.cboDevice.MaxDropDownItems = 12;
            this.cboDevice.Name = "cboDevice";
            this.cboDevice.Size = new System.Drawing.Size(194, 23);
            this.cboDevice.TabIndex = 2;
            this.cboDevice.SelectedIndexChanged += new System.EventHandler(this.cboDevice_SelectedIndexChanged);
            // 
            // toolStripDeviceComboBox
            // 
            this.toolStripDeviceComboBox.Name = "toolStripDeviceComboBox";
            this.toolStripDeviceComboBox.Size = new System.Drawing.Size(121, 26);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // btnImport
            // 
            this.btnImport.Location = new System.Drawing.Point(8, 16);
            this.btnImport.Name = "btnImport";
            this.btnImport.Size = new System.Drawing.Size(104, 23);
            this.btnImport.TabIndex = 4;
            this.btnImport.Text = "Import";
            this.btnImport.UseVisualStyleBackColor = true;
            this.btnImport.Click += new System.EventHandler(this.btnImport_Click);
            // 
            // btnExport
            // 
            this.btnExport.Location = new System.Drawing.Point(128, 16);
            this.btnExport.Name = "btnExport";
            this.btnExport.Size = new System.Drawing.Size(106, 23);
            this.btnExport.TabIndex = 5;
            this.btnExport.Text = "Export";
            this.btnExport.UseVisualStyleBackColor = true;
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // ExpressRecSettingUC
            // 
            this.Controls.Add(this.pnlSubCategory2);
            this.Controls.Add(this.pnlSubCategory3);
            this.Name = "ExpressRecSettingUC";
            this.Controls.SetChildIndex(this.pnlSubCategory3, 0);
            this.Controls.SetChildIndex(this.pnlSubCategory2, 0);
            this.Controls.SetChildIndex(this.pnlSubCategory, 0);
            this.Controls.SetChildIndex(this.grpTreeView, 0);
            this.Controls.SetChildIndex(this.trvSubCategory, 0);
            this.pnlSubCategory3.ResumeLayout(false);
            this.tspEdit.ResumeLayout(false);
            this.tspEdit.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cboDevice;
        private System.Windows.Forms.ToolStrip tspEdit;
        private System.Windows.Forms.ToolStripDropDownButton tsrddbLoad;
        private System.Windows.Forms.ToolStripDropDownButton tsrddbUpdate;
        private System.Windows.Forms.ToolStripDropDownButton tsrddbReset;
        private System.Windows.Forms.ToolStripMenuItem loadOnlyPageButtonItem;
        private System.Windows.Forms.ToolStripMenuItem loadAllPageButtonItem;
        private System.Windows.Forms.ToolStripMenuItem updateOnlyPageButtonItem;
        private System.Windows.Forms.ToolStripMenuItem updateAllPageButtonItem;
        private System.Windows.Forms.ToolStripMenuItem resetOnlyPageButtonItem;
        private System.Windows.Forms.ToolStripMenuItem resetAllPageButtonItem;
        private System.Windows.Forms.ToolStripButton tsrdbtnLoad;
        private System.Windows.Forms.ToolStripButton tsrdbtnUpdate;
        private System.Windows.Forms.ToolStripButton tsrdbtnReset;
        private System.Windows.Forms.ToolStripButton tsrdbtnNew;
        private System.Windows.Forms.ToolStripButton tsrdbtnImport;
        private System.Windows.Forms.ToolStripButton tsrdbtnExport;
        private System.Windows.Forms.ToolStripButton tsrdbtnDelete;
        private System.Windows.Forms.ToolStripButton tsrdbtnSetJobNumber;
        private System.Windows.Forms.ToolStripComboBox toolStripDeviceComboBox;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.Button btnImport;
        private System.Windows.Forms.Button btnExport;
        private System.Windows.Forms.Panel pnlSubCategory2;
        private System.Windows.Forms.Panel pnlSubCategory3;
    }
}
