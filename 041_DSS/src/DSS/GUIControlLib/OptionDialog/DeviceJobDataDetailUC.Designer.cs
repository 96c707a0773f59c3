namespace DSS.GUIControlLib.OptionDialog
{
    partial class DeviceJobDataDetailUC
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
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナで生成されたコード

        private void InitializeComponent()
        {
            this.lblMessage = new System.Windows.Forms.Label();
            this.grpAuthorID = new System.Windows.Forms.GroupBox();
            this.dgrdAuthorID = new System.Windows.Forms.DataGridView();
            this.grpWorktype = new System.Windows.Forms.GroupBox();
            this.dgrdWorktype = new System.Windows.Forms.DataGridView();
            this.grpPriorityLevel = new System.Windows.Forms.GroupBox();
            this.updwnPriorityLevel = new System.Windows.Forms.NumericUpDown();
            this.grpAuthorID.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdAuthorID)).BeginInit();
            this.grpWorktype.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdWorktype)).BeginInit();
            this.grpPriorityLevel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updwnPriorityLevel)).BeginInit();
            this.SuspendLayout();
            // 
            // lblMessage
            // 
            this.lblMessage.Location = new System.Drawing.Point(8, 5);
            this.lblMessage.Name = "lblMessage";
            this.lblMessage.Size = new System.Drawing.Size(531, 38);
            this.lblMessage.TabIndex = 0;
            this.lblMessage.Text = "lblMessage";
            // 
            // grpAuthorID
            // 
            this.grpAuthorID.Controls.Add(this.dgrdAuthorID);
            this.grpAuthorID.Location = new System.Drawing.Point(8, 46);
            this.grpAuthorID.Name = "grpAuthorID";
            this.grpAuthorID.Size = new System.Drawing.Size(180, 256);
            this.grpAuthorID.TabIndex = 1;
            this.grpAuthorID.TabStop = false;
            this.grpAuthorID.Text = "grpAuthorID";
            // 
            // dgrdAuthorID
            // 
            this.dgrdAuthorID.AllowUserToResizeColumns = false;
            this.dgrdAuthorID.AllowUserToResizeRows = false;
            this.dgrdAuthorID.BackgroundColor = System.Drawing.Color.White;
            this.dgrdAuthorID.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdAuthorID.ColumnHeadersVisible = false;
            this.dgrdAuthorID.Location = new System.Drawing.Point(15, 20);
            this.dgrdAuthorID.MultiSelect = false;
            this.dgrdAuthorID.Name = "dgrdAuthorID";
            this.dgrdAuthorID.RowHeadersVisible = false;
            this.dgrdAuthorID.RowTemplate.Height = 21;
            this.dgrdAuthorID.Size = new System.Drawing.Size(150, 225);
            this.dgrdAuthorID.TabIndex = 0;
            this.dgrdAuthorID.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgrdAuthorID_CurrentCellDirtyStateChanged);
            this.dgrdAuthorID.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrdAuthorID_CellValueChanged);
            this.dgrdAuthorID.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgrdAuthorID_EditingControlShowing);
            // 
            // grpWorktype
            // 
            this.grpWorktype.Controls.Add(this.dgrdWorktype);
            this.grpWorktype.Location = new System.Drawing.Point(206, 46);
            this.grpWorktype.Name = "grpWorktype";
            this.grpWorktype.Size = new System.Drawing.Size(180, 256);
            this.grpWorktype.TabIndex = 2;
            this.grpWorktype.TabStop = false;
            this.grpWorktype.Text = "grpWorktype";
            // 
            // dgrdWorktype
            // 
            this.dgrdWorktype.AllowUserToResizeColumns = false;
            this.dgrdWorktype.AllowUserToResizeRows = false;
            this.dgrdWorktype.BackgroundColor = System.Drawing.Color.White;
            this.dgrdWorktype.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdWorktype.ColumnHeadersVisible = false;
            this.dgrdWorktype.Location = new System.Drawing.Point(15, 20);
            this.dgrdWorktype.MultiSelect = false;
            this.dgrdWorktype.Name = "dgrdWorktype";
            this.dgrdWorktype.RowHeadersVisible = false;
            this.dgrdWorktype.RowTemplate.Height = 21;
            this.dgrdWorktype.Size = new System.Drawing.Size(150, 225);
            this.dgrdWorktype.TabIndex = 0;
            this.dgrdWorktype.CurrentCellDirtyStateChanged += new System.EventHandler(this.dgrdWorktype_CurrentCellDirtyStateChanged);
            this.dgrdWorktype.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgrdWorktype_CellValueChanged);
            this.dgrdWorktype.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.dgrdWorktype_EditingControlShowing);
            // 
            // grpPriorityLevel
            // 
            this.grpPriorityLevel.Controls.Add(this.updwnPriorityLevel);
            this.grpPriorityLevel.Location = new System.Drawing.Point(404, 46);
            this.grpPriorityLevel.Name = "grpPriorityLevel";
            this.grpPriorityLevel.Size = new System.Drawing.Size(135, 110);
            this.grpPriorityLevel.TabIndex = 3;
            this.grpPriorityLevel.TabStop = false;
            this.grpPriorityLevel.Text = "grpPriorityLevel";
            // 
            // updwnPriorityLevel
            // 
            this.updwnPriorityLevel.Location = new System.Drawing.Point(15, 20);
            this.updwnPriorityLevel.Maximum = new decimal(new int[] {
            15,
            0,
            0,
            0});
            this.updwnPriorityLevel.Name = "updwnPriorityLevel";
            this.updwnPriorityLevel.Size = new System.Drawing.Size(65, 25);
            this.updwnPriorityLevel.TabIndex = 0;
            this.updwnPriorityLevel.Value = new decimal(new int[] {
            7,
            0,
            0,
            0});
            this.updwnPriorityLevel.TextChanged += new System.EventHandler(this.updwnPriorityLevel_TextChanged);
            // 
            // DeviceJobDataDetailUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grpPriorityLevel);
            this.Controls.Add(this.grpWorktype);
            this.Controls.Add(this.grpAuthorID);
            this.Controls.Add(this.lblMessage);
            this.Name = "DeviceJobDataDetailUC";
            this.grpAuthorID.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrdAuthorID)).EndInit();
            this.grpWorktype.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrdWorktype)).EndInit();
            this.grpPriorityLevel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.updwnPriorityLevel)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label lblMessage;
        private System.Windows.Forms.GroupBox grpAuthorID;
        private System.Windows.Forms.DataGridView dgrdAuthorID;
        private System.Windows.Forms.GroupBox grpWorktype;
        private System.Windows.Forms.DataGridView dgrdWorktype;
        private System.Windows.Forms.GroupBox grpPriorityLevel;
        private System.Windows.Forms.NumericUpDown updwnPriorityLevel;
    }
}
