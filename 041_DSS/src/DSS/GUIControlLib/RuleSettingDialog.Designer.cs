namespace DSS.GUIControlLib
{
	partial class RuleSettingDialog
	{
		/// <summary>
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label _lblAuthorID;
		private System.Windows.Forms.TextBox _txtAuthorID;
		private System.Windows.Forms.Button _btnSelectFolder;
		private System.Windows.Forms.TextBox _txtDestination;
		private System.Windows.Forms.Label _lblDestination;
		private System.Windows.Forms.Button _btnOK;
		private System.Windows.Forms.Button _btnCancel;
		private System.Windows.Forms.Label lblInforamtion;
		private System.Windows.Forms.TextBox _txtWorktypeID;
		private System.Windows.Forms.Label _lblWorktypeID;
		/// <summary> 
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージリソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose( bool disposing )
		{
			if( disposing && ( components != null ) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region コンポーネント デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this._lblAuthorID = new System.Windows.Forms.Label();
			this._txtAuthorID = new System.Windows.Forms.TextBox();
			this._btnSelectFolder = new System.Windows.Forms.Button();
			this._txtDestination = new System.Windows.Forms.TextBox();
			this._lblDestination = new System.Windows.Forms.Label();
			this._btnOK = new System.Windows.Forms.Button();
			this._btnCancel = new System.Windows.Forms.Button();
			this.lblInforamtion = new System.Windows.Forms.Label();
			this._txtWorktypeID = new System.Windows.Forms.TextBox();
			this._lblWorktypeID = new System.Windows.Forms.Label();
			this.SuspendLayout();
			// 
			// _lblAuthorID
			// 
			this._lblAuthorID.AutoSize = true;
			this._lblAuthorID.Location = new System.Drawing.Point(16, 64);
			this._lblAuthorID.Name = "_lblAuthorID";
			this._lblAuthorID.Size = new System.Drawing.Size(60, 15);
			this._lblAuthorID.TabIndex = 1;
			this._lblAuthorID.Text = "Author ID:";
			// 
			// _txtAuthorID
			// 
			this._txtAuthorID.Location = new System.Drawing.Point(224, 61);
			this._txtAuthorID.MaxLength = 16;
			this._txtAuthorID.Name = "_txtAuthorID";
			this._txtAuthorID.Size = new System.Drawing.Size(201, 21);
			this._txtAuthorID.TabIndex = 2;
			this._txtAuthorID.TextChanged += new System.EventHandler(this._txtAuthorID_TextChanged);
			// 
			// _btnSelectFolder
			// 
			this._btnSelectFolder.Location = new System.Drawing.Point(432, 124);
			this._btnSelectFolder.Name = "_btnSelectFolder";
			this._btnSelectFolder.Size = new System.Drawing.Size(25, 23);
			this._btnSelectFolder.TabIndex = 7;
			this._btnSelectFolder.Text = "...";
			this._btnSelectFolder.UseVisualStyleBackColor = true;
			this._btnSelectFolder.Click += new System.EventHandler(this._btnSelectFolder_Click);
			// 
			// _txtDestination
			// 
			this._txtDestination.Location = new System.Drawing.Point(224, 125);
			this._txtDestination.Name = "_txtDestination";
			this._txtDestination.ReadOnly = true;
			this._txtDestination.Size = new System.Drawing.Size(201, 21);
			this._txtDestination.TabIndex = 6;
			// 
			// _lblDestination
			// 
			this._lblDestination.Location = new System.Drawing.Point(16, 128);
			this._lblDestination.Name = "_lblDestination";
			this._lblDestination.Size = new System.Drawing.Size(171, 15);
			this._lblDestination.TabIndex = 5;
			this._lblDestination.Text = "Destination Folder:";
			// 
			// _btnOK
			// 
			this._btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this._btnOK.Enabled = false;
			this._btnOK.Location = new System.Drawing.Point(296, 160);
			this._btnOK.Name = "_btnOK";
			this._btnOK.Size = new System.Drawing.Size(75, 23);
			this._btnOK.TabIndex = 8;
			this._btnOK.Text = "button1";
			this._btnOK.UseVisualStyleBackColor = true;
			this._btnOK.Click += new System.EventHandler(this._btnOK_Click);
			// 
			// _btnCancel
			// 
			this._btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this._btnCancel.Location = new System.Drawing.Point(384, 160);
			this._btnCancel.Name = "_btnCancel";
			this._btnCancel.Size = new System.Drawing.Size(75, 23);
			this._btnCancel.TabIndex = 9;
			this._btnCancel.Text = "button2";
			this._btnCancel.UseVisualStyleBackColor = true;
			// 
			// lblInforamtion
			// 
			this.lblInforamtion.Location = new System.Drawing.Point(16, 16);
			this.lblInforamtion.Name = "lblInforamtion";
			this.lblInforamtion.Size = new System.Drawing.Size(368, 35);
			this.lblInforamtion.TabIndex = 0;
			this.lblInforamtion.Text = "lblInformation";
			// 
			// _txtWorktypeID
			// 
			this._txtWorktypeID.Location = new System.Drawing.Point(224, 93);
			this._txtWorktypeID.MaxLength = 16;
			this._txtWorktypeID.Name = "_txtWorktypeID";
			this._txtWorktypeID.Size = new System.Drawing.Size(201, 21);
			this._txtWorktypeID.TabIndex = 4;
			this._txtWorktypeID.TextChanged += new System.EventHandler(this._txtWorktypeID_TextChanged);
			// 
			// _lblWorktypeID
			// 
			this._lblWorktypeID.AutoSize = true;
			this._lblWorktypeID.Location = new System.Drawing.Point(16, 96);
			this._lblWorktypeID.Name = "_lblWorktypeID";
			this._lblWorktypeID.Size = new System.Drawing.Size(75, 15);
			this._lblWorktypeID.TabIndex = 3;
			this._lblWorktypeID.Text = "Worktype ID:";
			// 
			// RuleSettingDialog
			// 
			this.AcceptButton = this._btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this._btnCancel;
			this.ClientSize = new System.Drawing.Size(476, 192);
			this.Controls.Add(this._txtWorktypeID);
			this.Controls.Add(this._lblWorktypeID);
			this.Controls.Add(this.lblInforamtion);
			this.Controls.Add(this._btnSelectFolder);
			this.Controls.Add(this._txtAuthorID);
			this.Controls.Add(this._txtDestination);
			this.Controls.Add(this._lblDestination);
			this.Controls.Add(this._btnCancel);
			this.Controls.Add(this._lblAuthorID);
			this.Controls.Add(this._btnOK);
			this.Name = "RuleSettingDialog";
			this.Text = "AutomaticCollectionRuleDialog";
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion
	}
}
