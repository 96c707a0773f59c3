using System.Windows.Forms;
using System.Drawing;
using DSS.GUIResourceLib;
using Label = System.Windows.Forms.Label;

namespace DSS.GUIControlLib.OptionDialog
{
  partial class DesktopAppDeviceRS31PedalCustomizeDetailUC
  {
    /// <summary> 
    /// 必要なデザイナー変数です。
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// 使用されているすべてのリソースをクリーンアップします。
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

    #region コンポーネント デザイナーで生成されたコード

    /// <summary>
    /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディターで変更しないでください。
    /// </summary>
    private void InitializeComponent()
    {
      this._grpPedalCustomize = new GUIControlLib.OptionDialog.LockGroupBox();
      this.lblCenter = new System.Windows.Forms.Label();
      this.lblRight = new System.Windows.Forms.Label();
      this.lblLeft = new System.Windows.Forms.Label();
      this.lblTop = new System.Windows.Forms.Label();
      this.cboCenterSub = new System.Windows.Forms.ComboBox();
      this.cboRightSub = new System.Windows.Forms.ComboBox();
      this.cboLeftSub = new System.Windows.Forms.ComboBox();
      this.cboTopSub = new System.Windows.Forms.ComboBox();
      this.cboRight = new System.Windows.Forms.ComboBox();
      this.pctDeviceImage = new System.Windows.Forms.PictureBox();
      this.cboLeft = new System.Windows.Forms.ComboBox();
      this.cboCenter = new System.Windows.Forms.ComboBox();
      this.cboTop = new System.Windows.Forms.ComboBox();
      this._grpPedalCustomize.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pctDeviceImage)).BeginInit();
      this.SuspendLayout();
      // 
      // _grpPedalCustomize
      // 
      this._grpPedalCustomize.ExecudeControls = new System.Collections.ArrayList();
      this._grpPedalCustomize.Location = new System.Drawing.Point(7, 4);
      this._grpPedalCustomize.Name = "_grpPedalCustomize";
      this._grpPedalCustomize.Size = new System.Drawing.Size(593, 325);
      this._grpPedalCustomize.TabIndex = 0;
      this._grpPedalCustomize.TabStop = false;
      this._grpPedalCustomize.Text = "grpPedalCustomize";
      this._grpPedalCustomize.Visible = false;
      // 
      // lblCenter
      // 
      this.lblCenter.AutoSize = true;
      this.lblCenter.Location = new System.Drawing.Point(32, 289);
      this.lblCenter.Name = "lblCenter";
      this.lblCenter.Size = new System.Drawing.Size(63, 15);
      this.lblCenter.TabIndex = 8;
      this.lblCenter.Text = "CENTER: ";
      // 
      // lblRight
      // 
      this.lblRight.AutoSize = true;
      this.lblRight.Location = new System.Drawing.Point(32, 257);
      this.lblRight.Name = "lblRight";
      this.lblRight.Size = new System.Drawing.Size(49, 15);
      this.lblRight.TabIndex = 8;
      this.lblRight.Text = "RIGHT: ";
      // 
      // lblLeft
      // 
      this.lblLeft.AutoSize = true;
      this.lblLeft.Location = new System.Drawing.Point(32, 225);
      this.lblLeft.Name = "lblLeft";
      this.lblLeft.Size = new System.Drawing.Size(41, 15);
      this.lblLeft.TabIndex = 8;
      this.lblLeft.Text = "LEFT: ";
      // 
      // lblTop
      // 
      this.lblTop.AutoSize = true;
      this.lblTop.Location = new System.Drawing.Point(32, 193);
      this.lblTop.Name = "lblTop";
      this.lblTop.Size = new System.Drawing.Size(37, 15);
      this.lblTop.TabIndex = 8;
      this.lblTop.Text = "TOP: ";
      // 
      // cboCenterSub
      // 
      this.cboCenterSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboCenterSub.FormattingEnabled = true;
      this.cboCenterSub.Location = new System.Drawing.Point(416, 285);
      this.cboCenterSub.Name = "cboCenterSub";
      this.cboCenterSub.Size = new System.Drawing.Size(104, 23);
      this.cboCenterSub.TabIndex = 8;
      this.cboCenterSub.SelectedIndexChanged += new System.EventHandler(this.cboSub_SelectedIndexChanged);
      // 
      // cboRightSub
      // 
      this.cboRightSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboRightSub.FormattingEnabled = true;
      this.cboRightSub.Location = new System.Drawing.Point(416, 253);
      this.cboRightSub.Name = "cboRightSub";
      this.cboRightSub.Size = new System.Drawing.Size(104, 23);
      this.cboRightSub.TabIndex = 6;
      this.cboRightSub.SelectedIndexChanged += new System.EventHandler(this.cboSub_SelectedIndexChanged);
      // 
      // cboLeftSub
      // 
      this.cboLeftSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboLeftSub.FormattingEnabled = true;
      this.cboLeftSub.Location = new System.Drawing.Point(416, 221);
      this.cboLeftSub.Name = "cboLeftSub";
      this.cboLeftSub.Size = new System.Drawing.Size(104, 23);
      this.cboLeftSub.TabIndex = 4;
      this.cboLeftSub.SelectedIndexChanged += new System.EventHandler(this.cboSub_SelectedIndexChanged);
      // 
      // cboTopSub
      // 
      this.cboTopSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboTopSub.FormattingEnabled = true;
      this.cboTopSub.Location = new System.Drawing.Point(416, 189);
      this.cboTopSub.Name = "cboTopSub";
      this.cboTopSub.Size = new System.Drawing.Size(104, 23);
      this.cboTopSub.TabIndex = 2;
      this.cboTopSub.SelectedIndexChanged += new System.EventHandler(this.cboSub_SelectedIndexChanged);
      // 
      // cboRight
      // 
      this.cboRight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboRight.DropDownWidth = 160;
      this.cboRight.FormattingEnabled = true;
      this.cboRight.Location = new System.Drawing.Point(112, 253);
      this.cboRight.Name = "cboRight";
      this.cboRight.Size = new System.Drawing.Size(288, 23);
      this.cboRight.TabIndex = 5;
      this.cboRight.SelectedIndexChanged += new System.EventHandler(this.cboRight_SelectedIndexChanged);
      // 
      // pctDeviceImage
      // 
      this.pctDeviceImage.Location = new System.Drawing.Point(104, 32);
      this.pctDeviceImage.Name = "pctDeviceImage";
      this.pctDeviceImage.Size = new System.Drawing.Size(260, 141);
      this.pctDeviceImage.TabIndex = 6;
      this.pctDeviceImage.TabStop = false;
      // 
      // cboLeft
      // 
      this.cboLeft.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboLeft.DropDownWidth = 160;
      this.cboLeft.FormattingEnabled = true;
      this.cboLeft.Location = new System.Drawing.Point(112, 221);
      this.cboLeft.Name = "cboLeft";
      this.cboLeft.Size = new System.Drawing.Size(288, 23);
      this.cboLeft.TabIndex = 3;
      this.cboLeft.SelectedIndexChanged += new System.EventHandler(this.cboLeft_SelectedIndexChanged);
      // 
      // cboCenter
      // 
      this.cboCenter.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboCenter.DropDownWidth = 160;
      this.cboCenter.FormattingEnabled = true;
      this.cboCenter.Location = new System.Drawing.Point(112, 285);
      this.cboCenter.Name = "cboCenter";
      this.cboCenter.Size = new System.Drawing.Size(288, 23);
      this.cboCenter.TabIndex = 7;
      this.cboCenter.SelectedIndexChanged += new System.EventHandler(this.cboCenter_SelectedIndexChanged);
      // 
      // cboTop
      // 
      this.cboTop.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.cboTop.DropDownWidth = 160;
      this.cboTop.FormattingEnabled = true;
      this.cboTop.Location = new System.Drawing.Point(112, 189);
      this.cboTop.Name = "cboTop";
      this.cboTop.Size = new System.Drawing.Size(288, 23);
      this.cboTop.TabIndex = 1;
      this.cboTop.SelectedIndexChanged += new System.EventHandler(this.cboTop_SelectedIndexChanged);
      // 
      // DesktopAppDeviceRS31PedalCustomizeDetailUC
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Controls.Add(this.lblCenter);
      this.Controls.Add(this.lblRight);
      this.Controls.Add(this.lblLeft);
      this.Controls.Add(this.lblTop);
      this.Controls.Add(this.cboCenterSub);
      this.Controls.Add(this.cboRightSub);
      this.Controls.Add(this.cboLeftSub);
      this.Controls.Add(this.cboTopSub);
      this.Controls.Add(this.cboRight);
      this.Controls.Add(this.pctDeviceImage);
      this.Controls.Add(this.cboLeft);
      this.Controls.Add(this.cboCenter);
      this.Controls.Add(this.cboTop);
      this.Controls.Add(this._grpPedalCustomize);
      this.Name = "DeviceRS31PedalCustomizeDetailUC";
      this._grpPedalCustomize.ResumeLayout(false);
      this._grpPedalCustomize.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pctDeviceImage)).EndInit();
      this.ResumeLayout(false);

    }

    #endregion

    private LockGroupBox _grpPedalCustomize;
    private ComboBox cboRight;
    private ComboBox cboCenter;
    private ComboBox cboLeft;
    private PictureBox pctDeviceImage;
    private ComboBox cboTop;
    private Label lblTop;
    private ComboBox cboTopSub;
    private Label lblCenter;
    private Label lblRight;
    private Label lblLeft;
    private ComboBox cboCenterSub;
    private ComboBox cboRightSub;
    private ComboBox cboLeftSub;
  }
}
