namespace DSS.GUIControlLib.OptionDialog
{
    partial class EmailFTPProxyDetailUC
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
            this._grpProxy = new LockGroupBox();
            this.btnReturn = new ImageButton();
            this._lblCaption = new System.Windows.Forms.Label();
            this._txtPort = new CustomTextBox();
            this._lblport = new System.Windows.Forms.Label();
            this._txtAddress = new System.Windows.Forms.TextBox();
            this._lblAddress = new System.Windows.Forms.Label();
            this._rbtThisProxy = new System.Windows.Forms.RadioButton();
            this._rbtNotProxy = new System.Windows.Forms.RadioButton();
            this._rbtInternetExplorer = new System.Windows.Forms.RadioButton();
            this._grpProxy.SuspendLayout();
            this.SuspendLayout();
            // 
            // _grpProxy
            // 
            this._grpProxy.Controls.Add(this.btnReturn);
            this._grpProxy.Controls.Add(this._lblCaption);
            this._grpProxy.Controls.Add(this._txtPort);
            this._grpProxy.Controls.Add(this._lblport);
            this._grpProxy.Controls.Add(this._txtAddress);
            this._grpProxy.Controls.Add(this._lblAddress);
            this._grpProxy.Controls.Add(this._rbtThisProxy);
            this._grpProxy.Controls.Add(this._rbtNotProxy);
            this._grpProxy.Controls.Add(this._rbtInternetExplorer);
            this._grpProxy.ExecudeControls = new System.Collections.ArrayList();
            this._grpProxy.Location = new System.Drawing.Point(16, 8);
            this._grpProxy.Name = "_grpProxy";
            this._grpProxy.Size = new System.Drawing.Size(600, 152);
            this._grpProxy.TabIndex = 0;
            this._grpProxy.TabStop = false;
            this._grpProxy.Text = "Proxy";
            // 
            // btnReturn
            // 
            this.btnReturn.ActiveImageList = null;
            this.btnReturn.BackColor = System.Drawing.Color.Transparent;
            this.btnReturn.ButtonImageActive = null;
            this.btnReturn.ButtonImageDisable = null;
            this.btnReturn.ButtonImageDown = null;
            this.btnReturn.ButtonImageDownActive = null;
            this.btnReturn.ButtonImageHover = null;
            this.btnReturn.ButtonImageHoverActive = null;
            this.btnReturn.ButtonImageNormal = null;
            this.btnReturn.ButtonImageNormalActive = null;
            this.btnReturn.ButtonPushed = false;
            this.btnReturn.DisableImageList = null;
            this.btnReturn.DownImageActiveList = null;
            this.btnReturn.DownImageList = null;
            this.btnReturn.EnabledImageList = true;
            this.btnReturn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReturn.HoverImageActiveList = null;
            this.btnReturn.HoverImageList = null;
            this.btnReturn.Image = null;
            this.btnReturn.ImageLayout = ImageButton.ImageButtonLayout.None;
            this.btnReturn.Index = 0;
            this.btnReturn.Location = new System.Drawing.Point(568, 20);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.NormalImageActiveList = null;
            this.btnReturn.NormalImageList = null;
            this.btnReturn.Size = new System.Drawing.Size(16, 16);
            this.btnReturn.Status = ImageButton.ImageStatus.None;
            this.btnReturn.TabIndex = 1;
            this.btnReturn.Tag = TranscribeBar.ControlType.InsertDeleteIndexMark;
            this.btnReturn.Visible = false;
            this.btnReturn.Click += new System.EventHandler(this.btnReturn_Click);
            // 
            // _lblCaption
            // 
            this._lblCaption.AutoSize = true;
            this._lblCaption.Location = new System.Drawing.Point(15, 24);
            this._lblCaption.Name = "_lblCaption";
            this._lblCaption.Size = new System.Drawing.Size(263, 15);
            this._lblCaption.TabIndex = 0;
            this._lblCaption.Text = "HTTPプロトコルに対するプロキシの設定を選択します。";
            // 
            // _txtPort
            // 
            this._txtPort.Enabled = false;
            this._txtPort.EnableForbiddenWord = true;
            this._txtPort.EnableLimitByte = true;
            this._txtPort.Location = new System.Drawing.Point(440, 117);
            this._txtPort.MaxLength = 5;
            this._txtPort.Name = "_txtPort";
            this._txtPort.Size = new System.Drawing.Size(54, 21);
            this._txtPort.TabIndex = 8;
            this._txtPort.TextChanged += new System.EventHandler(this.option_Edited);
            // 
            // _lblport
            // 
            this._lblport.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblport.Location = new System.Drawing.Point(368, 120);
            this._lblport.Name = "_lblport";
            this._lblport.Size = new System.Drawing.Size(67, 15);
            this._lblport.TabIndex = 7;
            this._lblport.Text = "Port:";
            this._lblport.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _txtAddress
            // 
            this._txtAddress.Enabled = false;
            this._txtAddress.Location = new System.Drawing.Point(126, 117);
            this._txtAddress.Name = "_txtAddress";
            this._txtAddress.Size = new System.Drawing.Size(230, 21);
            this._txtAddress.TabIndex = 6;
            this._txtAddress.TextChanged += new System.EventHandler(this.option_Edited);
            // 
            // _lblAddress
            // 
            this._lblAddress.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this._lblAddress.Location = new System.Drawing.Point(48, 120);
            this._lblAddress.Name = "_lblAddress";
            this._lblAddress.Size = new System.Drawing.Size(72, 16);
            this._lblAddress.TabIndex = 5;
            this._lblAddress.Text = "Address:";
            this._lblAddress.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // _rbtThisProxy
            // 
            this._rbtThisProxy.AutoSize = true;
            this._rbtThisProxy.Location = new System.Drawing.Point(24, 95);
            this._rbtThisProxy.Name = "_rbtThisProxy";
            this._rbtThisProxy.Size = new System.Drawing.Size(142, 19);
            this._rbtThisProxy.TabIndex = 4;
            this._rbtThisProxy.Text = "Use this proxy server.";
            this._rbtThisProxy.UseVisualStyleBackColor = true;
            this._rbtThisProxy.CheckedChanged += new System.EventHandler(this._rbtThisProxy_CheckedChanged);
            // 
            // _rbtNotProxy
            // 
            this._rbtNotProxy.AutoSize = true;
            this._rbtNotProxy.Location = new System.Drawing.Point(24, 70);
            this._rbtNotProxy.Name = "_rbtNotProxy";
            this._rbtNotProxy.Size = new System.Drawing.Size(168, 19);
            this._rbtNotProxy.TabIndex = 3;
            this._rbtNotProxy.Text = "Don't use the proxy server.";
            this._rbtNotProxy.UseVisualStyleBackColor = true;
            this._rbtNotProxy.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // _rbtInternetExplorer
            // 
            this._rbtInternetExplorer.AutoSize = true;
            this._rbtInternetExplorer.Checked = true;
            this._rbtInternetExplorer.Location = new System.Drawing.Point(24, 45);
            this._rbtInternetExplorer.Name = "_rbtInternetExplorer";
            this._rbtInternetExplorer.Size = new System.Drawing.Size(199, 19);
            this._rbtInternetExplorer.TabIndex = 2;
            this._rbtInternetExplorer.TabStop = true;
            this._rbtInternetExplorer.Text = "Use Internet Explorer's settings.";
            this._rbtInternetExplorer.UseVisualStyleBackColor = true;
            this._rbtInternetExplorer.CheckedChanged += new System.EventHandler(this.radioButton_CheckedChanged);
            // 
            // EmailFTPProxyDetailUC
            // 
            this.Controls.Add(this._grpProxy);
            this.Name = "EmailFTPProxyDetailUC";
            this._grpProxy.ResumeLayout(false);
            this._grpProxy.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private LockGroupBox _grpProxy;
        private CustomTextBox _txtPort;
        private System.Windows.Forms.Label _lblport;
        private System.Windows.Forms.TextBox _txtAddress;
        private System.Windows.Forms.Label _lblAddress;
        private System.Windows.Forms.RadioButton _rbtThisProxy;
        private System.Windows.Forms.RadioButton _rbtNotProxy;
        private System.Windows.Forms.RadioButton _rbtInternetExplorer;
        private System.Windows.Forms.Label _lblCaption;
        private ImageButton btnReturn;
    }
}
