namespace SOLLATRA.GUIControlLib.OptionDialog
{
    partial class DeviceConsumerTemplateDetailUC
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

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.grpFolderName = new System.Windows.Forms.GroupBox();
            this.dgrdFodlerName = new System.Windows.Forms.DataGridView();
            this.grpFolderName.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgrdFodlerName)).BeginInit();
            this.SuspendLayout();
            // 
            // grpFolderName
            // 
            this.grpFolderName.Controls.Add(this.dgrdFodlerName);
            this.grpFolderName.Location = new System.Drawing.Point(8, 5);
            this.grpFolderName.Name = "grpFolderName";
            this.grpFolderName.Size = new System.Drawing.Size(260, 273);
            this.grpFolderName.TabIndex = 0;
            this.grpFolderName.TabStop = false;
            this.grpFolderName.Text = "groupBox1";
            // 
            // dgrdFodlerName
            // 
            this.dgrdFodlerName.AllowUserToResizeColumns = false;
            this.dgrdFodlerName.AllowUserToResizeRows = false;
            this.dgrdFodlerName.BackgroundColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.dgrdFodlerName.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgrdFodlerName.ColumnHeadersVisible = false;
            this.dgrdFodlerName.Location = new System.Drawing.Point(15, 20);
            this.dgrdFodlerName.MultiSelect = false;
            this.dgrdFodlerName.Name = "dgrdFodlerName";
            this.dgrdFodlerName.RowHeadersVisible = false;
            this.dgrdFodlerName.RowTemplate.Height = 21;
            this.dgrdFodlerName.Size = new System.Drawing.Size(230, 234);
            this.dgrdFodlerName.TabIndex = 0;
            this.dgrdFodlerName.BackgroundColor = System.Drawing.Color.White;
            // 
            // DeviceConsumerTemplateDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpFolderName);
            this.Name = "DeviceConsumerTemplateDetailUC";
            this.grpFolderName.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgrdFodlerName)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox grpFolderName;
        private System.Windows.Forms.DataGridView dgrdFodlerName;
    }
}
