namespace DSS.GUIControlLib.OptionDialog
{
    partial class DeviceFolderDetailUC
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.GroupBox grpFolderDesign;
        private System.Windows.Forms.TreeView trvFolderTree;
        private System.Windows.Forms.Label lblFolderTree;
        private System.Windows.Forms.Label lblComment;
        private System.Windows.Forms.PropertyGrid pgrdFolderProperty;
        private System.Windows.Forms.Label lblFolderProperty;
        private System.Windows.Forms.PictureBox pictureBoxLocked;
        private System.Windows.Forms.CheckBox checkBoxLockProperty;

        /// <summary>
        ///  使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合
        /// true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.grpFolderDesign = new System.Windows.Forms.GroupBox();
            this.checkBoxLockProperty = new System.Windows.Forms.CheckBox();
            this.pictureBoxLocked = new System.Windows.Forms.PictureBox();
            this.pgrdFolderProperty = new System.Windows.Forms.PropertyGrid();
            this.lblFolderProperty = new System.Windows.Forms.Label();
            this.trvFolderTree = new System.Windows.Forms.TreeView();
            this.lblFolderTree = new System.Windows.Forms.Label();
            this.lblComment = new System.Windows.Forms.Label();
            this.grpFolderDesign.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLocked)).BeginInit();
            this.SuspendLayout();
            // 
            // grpFolderDesign
            // 
            this.grpFolderDesign.Controls.Add(this.checkBoxLockProperty);
            this.grpFolderDesign.Controls.Add(this.pictureBoxLocked);
            this.grpFolderDesign.Controls.Add(this.pgrdFolderProperty);
            this.grpFolderDesign.Controls.Add(this.lblFolderProperty);
            this.grpFolderDesign.Controls.Add(this.trvFolderTree);
            this.grpFolderDesign.Controls.Add(this.lblFolderTree);
            this.grpFolderDesign.Controls.Add(this.lblComment);
            this.grpFolderDesign.Location = new System.Drawing.Point(16, 8);
            this.grpFolderDesign.Name = "grpFolderDesign";
            this.grpFolderDesign.Size = new System.Drawing.Size(536, 410);
            this.grpFolderDesign.TabIndex = 0;
            this.grpFolderDesign.TabStop = false;
            this.grpFolderDesign.Text = "Folder Design";
            // 
            // checkBoxLockProperty
            // 
            this.checkBoxLockProperty.AutoSize = true;
            this.checkBoxLockProperty.Location = new System.Drawing.Point(215, 370);
            this.checkBoxLockProperty.Name = "checkBoxLockProperty";
            this.checkBoxLockProperty.Size = new System.Drawing.Size(85, 19);
            this.checkBoxLockProperty.TabIndex = 6;
            this.checkBoxLockProperty.Text = "checkBox1";
            this.checkBoxLockProperty.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.checkBoxLockProperty.UseVisualStyleBackColor = true;
            this.checkBoxLockProperty.CheckedChanged += new System.EventHandler(this.checkBoxLockProperty_CheckedChanged);
            // 
            // pictureBoxLocked
            // 
            this.pictureBoxLocked.Location = new System.Drawing.Point(216, 80);
            this.pictureBoxLocked.Name = "pictureBoxLocked";
            this.pictureBoxLocked.Size = new System.Drawing.Size(14, 16);
            this.pictureBoxLocked.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pictureBoxLocked.TabIndex = 5;
            this.pictureBoxLocked.TabStop = false;
            // 
            // pgrdFolderProperty
            // 
            this.pgrdFolderProperty.BackColor = System.Drawing.SystemColors.Control;
            this.pgrdFolderProperty.Location = new System.Drawing.Point(216, 96);
            this.pgrdFolderProperty.Name = "pgrdFolderProperty";
            this.pgrdFolderProperty.Size = new System.Drawing.Size(296, 265);
            this.pgrdFolderProperty.TabIndex = 4;
            this.pgrdFolderProperty.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgrdFolderProperty_PropertyValueChanged);
            // 
            // lblFolderProperty
            // 
            this.lblFolderProperty.AutoSize = true;
            this.lblFolderProperty.Location = new System.Drawing.Point(232, 80);
            this.lblFolderProperty.Name = "lblFolderProperty";
            this.lblFolderProperty.Size = new System.Drawing.Size(96, 15);
            this.lblFolderProperty.TabIndex = 3;
            this.lblFolderProperty.Text = "フォルダのプロパティ";
            // 
            // trvFolderTree
            // 
            this.trvFolderTree.HideSelection = false;
            this.trvFolderTree.Location = new System.Drawing.Point(16, 96);
            this.trvFolderTree.Name = "trvFolderTree";
            this.trvFolderTree.Size = new System.Drawing.Size(176, 280);
            this.trvFolderTree.TabIndex = 2;
            this.trvFolderTree.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.trvFolderTree_AfterSelect);
            // 
            // lblFolderTree
            // 
            this.lblFolderTree.AutoSize = true;
            this.lblFolderTree.Location = new System.Drawing.Point(16, 80);
            this.lblFolderTree.Name = "lblFolderTree";
            this.lblFolderTree.Size = new System.Drawing.Size(71, 15);
            this.lblFolderTree.TabIndex = 1;
            this.lblFolderTree.Text = "フォルダツリー:";
            // 
            // lblComment
            // 
            this.lblComment.Location = new System.Drawing.Point(16, 24);
            this.lblComment.Name = "lblComment";
            this.lblComment.Size = new System.Drawing.Size(514, 48);
            this.lblComment.TabIndex = 0;
            this.lblComment.Text = "ここではレコーダで使用するフォルダのプロパティを設定することができます。\r\nプロパティを設定するフォルダをフォルダツリーから選択してください。";
            // 
            // DeviceFolderDetailUC
            // 
            this.Controls.Add(this.grpFolderDesign);
            this.Name = "DeviceFolderDetailUC";
            this.grpFolderDesign.ResumeLayout(false);
            this.grpFolderDesign.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLocked)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
