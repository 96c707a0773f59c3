namespace DSS.GUIControlLib
{
	partial class WizardDialog
	{
		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.Panel _pnlControl;
		private System.Windows.Forms.Button _btnCancel;
		private System.Windows.Forms.Button _btnNext;
		private System.Windows.Forms.Button _btnBack;
        private System.Windows.Forms.UserControl _userPage;
    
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
			base.Dispose( disposing );
		}

		#region Web フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            this._pnlControl = new System.Windows.Forms.Panel();
            this._btnCancel = new System.Windows.Forms.Button();
            this._btnNext = new System.Windows.Forms.Button();
            this._btnBack = new System.Windows.Forms.Button();
            this._userPage = new System.Windows.Forms.UserControl();
            this._pnlControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // _pnlControl
            // 
            this._pnlControl.Controls.Add(this._btnCancel);
            this._pnlControl.Controls.Add(this._btnNext);
            this._pnlControl.Controls.Add(this._btnBack);
            this._pnlControl.Dock = System.Windows.Forms.DockStyle.Bottom;
            this._pnlControl.Location = new System.Drawing.Point(0, 339);
            this._pnlControl.Name = "_pnlControl";
            this._pnlControl.Size = new System.Drawing.Size(592, 47);
            this._pnlControl.TabIndex = 1;
            this._pnlControl.Paint += new System.Windows.Forms.PaintEventHandler(this._pnlControl_Paint);
            // 
            // _btnCancel
            // 
            this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this._btnCancel.Location = new System.Drawing.Point(507, 12);
            this._btnCancel.Name = "_btnCancel";
            this._btnCancel.Size = new System.Drawing.Size(75, 23);
            this._btnCancel.TabIndex = 2;
            this._btnCancel.Text = "button3";
            this._btnCancel.UseVisualStyleBackColor = true;
            // 
            // _btnNext
            // 
            this._btnNext.Location = new System.Drawing.Point(426, 12);
            this._btnNext.Name = "_btnNext";
            this._btnNext.Size = new System.Drawing.Size(75, 23);
            this._btnNext.TabIndex = 1;
            this._btnNext.Text = "button2";
            this._btnNext.UseVisualStyleBackColor = true;
            this._btnNext.Click += new System.EventHandler(this._btnNext_Click);
            // 
            // _btnBack
            // 
            this._btnBack.Enabled = false;
            this._btnBack.Location = new System.Drawing.Point(345, 12);
            this._btnBack.Name = "_btnBack";
            this._btnBack.Size = new System.Drawing.Size(75, 23);
            this._btnBack.TabIndex = 0;
            this._btnBack.Text = "button1";
            this._btnBack.UseVisualStyleBackColor = true;
            this._btnBack.Click += new System.EventHandler(this._btnBack_Click);
            // 
            // _userPage
            // 
            this._userPage.Dock = System.Windows.Forms.DockStyle.Fill;
            this._userPage.Location = new System.Drawing.Point(0, 0);
            this._userPage.Name = "_userPage";
            this._userPage.Size = new System.Drawing.Size(592, 339);
            this._userPage.TabIndex = 0;
            // 
            // WizardDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._btnCancel;
            this.ClientSize = new System.Drawing.Size(592, 386);
            this.Controls.Add(this._userPage);
            this.Controls.Add(this._pnlControl);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.HelpButton = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "WizardDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "JobDataSettingsDialog";
            this._pnlControl.ResumeLayout(false);
            this.ResumeLayout(false);

		}
		#endregion
	}
}
