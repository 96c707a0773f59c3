namespace DSS.GUIControlLib.OptionDialog
{
    partial class DeviceWorktypeListDetailUC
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceWorktypeListDetailUC));
            this.grpWorktypeList = new LockGroupBox();
            this.panelListParts = new System.Windows.Forms.Panel();
            this.lvwWorktypeList = new System.Windows.Forms.ListView();
            this.btnSetasDefault = new System.Windows.Forms.Button();
            this.lblWorktypeList = new System.Windows.Forms.Label();
            this.grpSelectWorktype = new LockGroupBox();
            this.chkShowWortype = new System.Windows.Forms.CheckBox();
            this.lblSelectWorktype = new System.Windows.Forms.Label();
            this.grpWorktypeList.SuspendLayout();
            this.grpSelectWorktype.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpWorktypeList
            // 
            this.grpWorktypeList.Controls.Add(this.panelListParts);
            this.grpWorktypeList.Controls.Add(this.lvwWorktypeList);
            this.grpWorktypeList.Controls.Add(this.btnSetasDefault);
            this.grpWorktypeList.Controls.Add(this.lblWorktypeList);
            this.grpWorktypeList.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpWorktypeList.ExecudeControls")));
            this.grpWorktypeList.Location = new System.Drawing.Point(16, 8);
            this.grpWorktypeList.Name = "grpWorktypeList";
            this.grpWorktypeList.Size = new System.Drawing.Size(520, 328);
            this.grpWorktypeList.TabIndex = 0;
            this.grpWorktypeList.TabStop = false;
            this.grpWorktypeList.Text = "grpWorktypeList";
            // 
            // panelListParts
            // 
            this.panelListParts.Location = new System.Drawing.Point(232, 88);
            this.panelListParts.Name = "panelListParts";
            this.panelListParts.Size = new System.Drawing.Size(280, 164);
            this.panelListParts.TabIndex = 3;
            // 
            // lvwWorktypeList
            // 
            this.lvwWorktypeList.CheckBoxes = true;
            this.lvwWorktypeList.FullRowSelect = true;
            this.lvwWorktypeList.GridLines = true;
            this.lvwWorktypeList.HideSelection = false;
            this.lvwWorktypeList.Location = new System.Drawing.Point(15, 88);
            this.lvwWorktypeList.MultiSelect = false;
            this.lvwWorktypeList.Name = "lvwWorktypeList";
            this.lvwWorktypeList.Size = new System.Drawing.Size(209, 192);
            this.lvwWorktypeList.TabIndex = 1;
            this.lvwWorktypeList.UseCompatibleStateImageBehavior = false;
            this.lvwWorktypeList.View = System.Windows.Forms.View.Details;
            this.lvwWorktypeList.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.InputValue_Changed);
            // 
            // btnSetasDefault
            // 
            this.btnSetasDefault.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.btnSetasDefault.AutoSize = true;
            this.btnSetasDefault.Location = new System.Drawing.Point(14, 288);
            this.btnSetasDefault.Name = "btnSetasDefault";
            this.btnSetasDefault.Size = new System.Drawing.Size(210, 25);
            this.btnSetasDefault.TabIndex = 2;
            this.btnSetasDefault.Text = "btnSetasDefault";
            this.btnSetasDefault.UseVisualStyleBackColor = true;
            this.btnSetasDefault.Click += new System.EventHandler(this.btnSetasDefault_Click);
            // 
            // lblWorktypeList
            // 
            this.lblWorktypeList.Location = new System.Drawing.Point(16, 24);
            this.lblWorktypeList.Name = "lblWorktypeList";
            this.lblWorktypeList.Size = new System.Drawing.Size(492, 53);
            this.lblWorktypeList.TabIndex = 0;
            this.lblWorktypeList.Text = "_デバイスを使用するAuthorのListを設定します。";
            // 
            // grpSelectWorktype
            // 
            this.grpSelectWorktype.Controls.Add(this.chkShowWortype);
            this.grpSelectWorktype.Controls.Add(this.lblSelectWorktype);
            this.grpSelectWorktype.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpSelectWorktype.ExecudeControls")));
            this.grpSelectWorktype.Location = new System.Drawing.Point(16, 352);
            this.grpSelectWorktype.Name = "grpSelectWorktype";
            this.grpSelectWorktype.Size = new System.Drawing.Size(520, 136);
            this.grpSelectWorktype.TabIndex = 1;
            this.grpSelectWorktype.TabStop = false;
            this.grpSelectWorktype.Text = "grpSelectWorktype";
            // 
            // chkShowWortype
            // 
            this.chkShowWortype.AutoSize = true;
            this.chkShowWortype.CausesValidation = false;
            this.chkShowWortype.Location = new System.Drawing.Point(16, 24);
            this.chkShowWortype.Name = "chkShowWortype";
            this.chkShowWortype.Size = new System.Drawing.Size(110, 16);
            this.chkShowWortype.TabIndex = 0;
            this.chkShowWortype.Text = "chkShowWortype";
            this.chkShowWortype.UseVisualStyleBackColor = true;
            this.chkShowWortype.CheckedChanged += new System.EventHandler(this.InputValue_Changed);
            // 
            // lblSelectWorktype
            // 
            this.lblSelectWorktype.Location = new System.Drawing.Point(24, 48);
            this.lblSelectWorktype.Name = "lblSelectWorktype";
            this.lblSelectWorktype.Size = new System.Drawing.Size(487, 72);
            this.lblSelectWorktype.TabIndex = 1;
            this.lblSelectWorktype.Text = "lblSelectWorktype";
            // 
            // DeviceWorktypeListDetailUC
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.grpSelectWorktype);
            this.Controls.Add(this.grpWorktypeList);
            this.Name = "DeviceWorktypeListDetailUC";
            this.grpWorktypeList.ResumeLayout(false);
            this.grpWorktypeList.PerformLayout();
            this.grpSelectWorktype.ResumeLayout(false);
            this.grpSelectWorktype.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private LockGroupBox grpWorktypeList;
        private LockGroupBox grpSelectWorktype;
        private System.Windows.Forms.Label lblWorktypeList;
        private System.Windows.Forms.CheckBox chkShowWortype;
        private System.Windows.Forms.Label lblSelectWorktype;
        private System.Windows.Forms.ListView lvwWorktypeList;
        private System.Windows.Forms.Button btnSetasDefault;
        private System.Windows.Forms.Panel panelListParts;
    }
}
