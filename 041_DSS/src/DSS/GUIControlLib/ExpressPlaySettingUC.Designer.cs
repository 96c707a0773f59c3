namespace DSS.GUIControlLib
{
    partial class ExpressPlaySettingUC
    {
        /// <summary>
        /// 必要なデザイナ変数
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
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
        /// デザイナ サポートに必要なメソッド
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlSubCategory2 = new System.Windows.Forms.Panel();
            this.pnlSubCategory.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlSubCategory
            // 
            this.pnlSubCategory.Controls.Add(this.pnlSubCategory2);
            // 
            // trvSubCategory
            // 
            this.trvSubCategory.LineColor = System.Drawing.Color.Black;
            this.trvSubCategory.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvSubCategory_AfterSelect);
            // 
            // pnlSubCategory2
            // 
            this.pnlSubCategory2.Location = new System.Drawing.Point(264, 20);
            this.pnlSubCategory2.Name = "pnlSubCategory2";
            this.pnlSubCategory2.Size = new System.Drawing.Size(635, 560);
            this.pnlSubCategory2.TabIndex = 0;
            // 
            // ExpressPlaySettingUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ExpressPlaySettingUC";
            this.pnlSubCategory.ResumeLayout(false);
            this.ResumeLayout(false);
            this.pnlSubCategory.Controls.Add(this.pnlSubCategory2);
        }

        #endregion

        private System.Windows.Forms.Panel pnlSubCategory2;
    }
}
