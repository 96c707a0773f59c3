/*
 * Shows and edits the RS28 three-pedal foot-switch settings in the options dialog, and hands
 * loading, saving and applying to the shared three-pedal base class. Each pedal row pairs a main
 * function combo with a sub combo. Here the rows are ordered differently: cboRew on top (labelled
 * left), cboListen in the middle (right) and cboFF at the bottom (center). A main-combo change is
 * routed with its sub combo to the base handler. Any sub-combo change saves all six boxes and then
 * applies the result. The designer hides the empty group box and places every control directly on
 * the user control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// RS28 페달 환경설정 디테일.
    /// </summary>
    public class DesktopAppDeviceRS28PedalCustomizeDetailUC : DesktopAppDevice3PedalFootSwitchPedalCustomizeDetailUC
    {
        #region 전역 상수
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;
        // 디바이스 이미지.		
        private System.Windows.Forms.PictureBox pctDeviceImage;
        // 앞으로감기.		
        private System.Windows.Forms.ComboBox cboFF;
        // 되감기.		
        private System.Windows.Forms.ComboBox cboRew;
        // 소리듣기.		
        private System.Windows.Forms.ComboBox cboListen;
        // 앞으로감기 라벨.		
        private System.Windows.Forms.Label lblFF;
        // 되감기 라벨.		
        private System.Windows.Forms.Label lblRew;
        // 페달 커스터마이징 그룹박스.		
        private LockGroupBox _grpPedalCustomize;
        // 소리듣기 라벨.		
        private System.Windows.Forms.Label lblListen;
        // 앞으로감기.		
        private System.Windows.Forms.ComboBox cboFFSub;
        // 소리듣기.		
        private System.Windows.Forms.ComboBox cboListenSub;
        // 되감기.		
        private System.Windows.Forms.ComboBox cboRewSub;
        #endregion 전역 상수

        #region 생성자

        /// <summary>
        /// Creates all controls before any other member touches them.
        /// </summary>
        public DesktopAppDeviceRS28PedalCustomizeDetailUC()
        {
            InitializeComponent();
        }

        #endregion 생성자

        /// <summary>
        /// 장치의 이미지를 Get.
        /// </summary>
        /// <returns>장차의 이미지</returns>
        protected override System.Drawing.Image GetGeneralFootSwitchImage()
		{
			// Returns the general RS28 picture by resource name; the override below returns the
			// DEU-labelled one.
			return DSS.GUIResourceLib.Accessor.GetImage( "MM_RS28_withLabel" );
		}

        protected override System.Drawing.Image GetDeuFootSwitchImage()
		{
			return DSS.GUIResourceLib.Accessor.GetImage( "MM_RS28_withLabelDEU" );
		}

        #region 로컬 함수

        /// <summary>
	    /// 기본 컨트롤들 초기화.
	    /// </summary>
        private new void SetControls()
        {            
            // The combo order is FF, Listen, Rew, the same as the RS27 control, even though the
            // rows sit elsewhere on screen. cboSubs pairs with this array index by index.
            System.Windows.Forms.ComboBox[] cboCombos = {
                                                            this.cboFF,
                                                            this.cboListen,
                                                            this.cboRew
                                                        };

            System.Windows.Forms.ComboBox[] cboSubs = {
                                                          this.cboFFSub,
                                                          this.cboListenSub,
                                                          this.cboRewSub
                                                      };

            // The labels are passed as lblRew, lblListen, lblFF, which is top-to-bottom order
            // (left, right, center). Reordering them would attach the wrong caption to a row.
            SetControls(this._grpPedalCustomize, this.lblRew, this.lblListen, this.lblFF, cboCombos, cboSubs);

            // Raised so that sub-combo events fired during setup do not reach WriteBackOptions.
            _blnDataLoading = true;
            // 디바이스 이미지를 설정.
            Bitmap bmp = new Bitmap(this.GetFootSwitchImage(), pctDeviceImage.Size);
            // The picture box gets a fresh bitmap resized to its own 260 by 141 size.
            this.pctDeviceImage.Image = bmp;

            // Cleared again so that user edits are saved from here on.
            _blnDataLoading = false;
        }

        /// <summary>
        /// 변경된 내용을 저장
        /// </summary>
        /// <returns></returns>
        public override bool WriteBackOptions()
        {
            // The argument order is main FF, Rew, Listen, then the subs in the same order; it does
            // not follow on-screen row order.
            return WriteBackOptions(cboFF, cboRew, cboListen, cboFFSub, cboRewSub, cboListenSub);
        }

        protected override void SetEachProfileSettings()
        {
            // Per-profile setup is just the full control rebuild above.
            this.SetControls();
        }

        #endregion 로컬 함수

        /// <summary>
        /// 페달에 대한 config값을 불러와서 콘트롤을 사용할 수 없는 상태로 초기화.
        /// </summary>
        protected override void LoadOptions()
        {
            // The lock value goes to the base loader by reference. Whatever the base loader leaves
            // in it becomes the group box's lock state.
            bool bControlLocked = this._grpPedalCustomize.ControlLocked;

            this.LoadOptions(this.cboFF, this.cboRew, this.cboListen, ref bControlLocked);

            this._grpPedalCustomize.ControlLocked = bControlLocked;
        }

        public override void CallLoadOptions()
        {
            // Exposes the protected loader to outside callers.
            this.LoadOptions();
        }

        private void cboFF_SelectedIndexChanged(object sender, EventArgs e)
        {            
            // Sends the FF main box with its own sub box, so the base logic sees the matching row.
            cboFF_SelectedIndexChanged(cboFF, cboFFSub);
        }

        private void cboRew_SelectedIndexChanged(object sender, EventArgs e)
        {            
            // Same pairing for the Rew row.
            cboRew_SelectedIndexChanged(cboRew, cboRewSub);
        }

        private void cboListen_SelectedIndexChanged(object sender, EventArgs e)
        {
            cboListen_SelectedIndexChanged(cboListen, cboListenSub);
        }

        /// <summary>
        /// 소분류 선택이 바뀔때.
        /// </summary>   
        private void cboSub_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Skips saving during the loading window. ApplySetting still runs after every
            // sub-combo change.
            if( !this._blnDataLoading )
			{
                this.WriteBackOptions();
            }

            this.ApplySetting();
        }

        #region 디자이너 함수

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container only when disposing managed resources, then lets the
            // base class finish.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(DesktopAppDeviceRS28PedalCustomizeDetailUC));
            this._grpPedalCustomize = new LockGroupBox();
            this.cboRewSub = new System.Windows.Forms.ComboBox();
            this.cboListenSub = new System.Windows.Forms.ComboBox();
            this.cboFFSub = new System.Windows.Forms.ComboBox();
            this.lblListen = new System.Windows.Forms.Label();
            this.lblRew = new System.Windows.Forms.Label();
            this.pctDeviceImage = new System.Windows.Forms.PictureBox();
            this.cboRew = new System.Windows.Forms.ComboBox();
            this.cboListen = new System.Windows.Forms.ComboBox();
            this.lblFF = new System.Windows.Forms.Label();
            this.cboFF = new System.Windows.Forms.ComboBox();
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
            // cboRewSub
            // 
            this.cboRewSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRewSub.FormattingEnabled = true;
            this.cboRewSub.Location = new System.Drawing.Point(416, 189);
            this.cboRewSub.Name = "cboRewSub";
            this.cboRewSub.Size = new System.Drawing.Size(104, 23);
            this.cboRewSub.TabIndex = 2;
            this.cboRewSub.SelectedIndexChanged += new System.EventHandler(this.cboSub_SelectedIndexChanged);
            // 
            // cboListenSub
            // 
            this.cboListenSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboListenSub.FormattingEnabled = true;
            this.cboListenSub.Location = new System.Drawing.Point(416, 221);
            this.cboListenSub.Name = "cboListenSub";
            this.cboListenSub.Size = new System.Drawing.Size(104, 23);
            this.cboListenSub.TabIndex = 4;
            this.cboListenSub.SelectedIndexChanged += new System.EventHandler(this.cboSub_SelectedIndexChanged);
            // 
            // cboFFSub
            // 
            this.cboFFSub.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFFSub.FormattingEnabled = true;
            this.cboFFSub.Location = new System.Drawing.Point(416, 253);
            this.cboFFSub.Name = "cboFFSub";
            this.cboFFSub.Size = new System.Drawing.Size(104, 23);
            this.cboFFSub.TabIndex = 6;
            this.cboFFSub.SelectedIndexChanged += new System.EventHandler(this.cboSub_SelectedIndexChanged);
            // 
            // lblListen
            // 
            this.lblListen.AutoSize = true;
            this.lblListen.Location = new System.Drawing.Point(32, 225);
            this.lblListen.Name = "lblListen";
            this.lblListen.Size = new System.Drawing.Size(31, 15);
            this.lblListen.TabIndex = 8;
            this.lblListen.Text = "right";
            // 
            // lblRew
            // 
            this.lblRew.AutoSize = true;
            this.lblRew.Location = new System.Drawing.Point(32, 193);
            this.lblRew.Name = "lblRew";
            this.lblRew.Size = new System.Drawing.Size(23, 15);
            this.lblRew.TabIndex = 8;
            this.lblRew.Text = "left";
            // 
            // pctDeviceImage
            // 
            this.pctDeviceImage.Location = new System.Drawing.Point(104, 32);
            this.pctDeviceImage.Name = "pctDeviceImage";
            this.pctDeviceImage.Size = new System.Drawing.Size(260, 141);
            this.pctDeviceImage.TabIndex = 6;
            this.pctDeviceImage.TabStop = false;
            // 
            // cboRew
            // 
            this.cboRew.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboRew.DropDownWidth = 160;
            this.cboRew.FormattingEnabled = true;
            this.cboRew.Location = new System.Drawing.Point(112, 189);
            this.cboRew.Name = "cboRew";
            this.cboRew.Size = new System.Drawing.Size(288, 23);
            this.cboRew.TabIndex = 1;
            this.cboRew.SelectedIndexChanged += new System.EventHandler(this.cboRew_SelectedIndexChanged);
            // 
            // cboListen
            // 
            this.cboListen.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboListen.DropDownWidth = 160;
            this.cboListen.FormattingEnabled = true;
            this.cboListen.Location = new System.Drawing.Point(112, 221);
            this.cboListen.Name = "cboListen";
            this.cboListen.Size = new System.Drawing.Size(288, 23);
            this.cboListen.TabIndex = 3;
            this.cboListen.SelectedIndexChanged += new System.EventHandler(this.cboListen_SelectedIndexChanged);
            // 
            // lblFF
            // 
            this.lblFF.AutoSize = true;
            this.lblFF.Location = new System.Drawing.Point(32, 257);
            this.lblFF.Name = "lblFF";
            this.lblFF.Size = new System.Drawing.Size(41, 15);
            this.lblFF.TabIndex = 8;
            this.lblFF.Text = "center";
            // 
            // cboFF
            // 
            this.cboFF.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboFF.DropDownWidth = 160;
            this.cboFF.FormattingEnabled = true;
            this.cboFF.Location = new System.Drawing.Point(112, 253);
            this.cboFF.Name = "cboFF";
            this.cboFF.Size = new System.Drawing.Size(288, 23);
            this.cboFF.TabIndex = 5;
            this.cboFF.SelectedIndexChanged += new System.EventHandler(this.cboFF_SelectedIndexChanged);
            // 
            // DesktopAppDeviceRS28PedalCustomizeDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.cboRewSub);
            this.Controls.Add(this.cboListenSub);
            this.Controls.Add(this.cboFFSub);
            this.Controls.Add(this.lblListen);
            this.Controls.Add(this.lblRew);
            this.Controls.Add(this.pctDeviceImage);
            this.Controls.Add(this.cboRew);
            this.Controls.Add(this.cboListen);
            this.Controls.Add(this.lblFF);
            this.Controls.Add(this.cboFF);
            this.Controls.Add(this._grpPedalCustomize);
            this.Name = "DeviceRS28PedalCustomizeDetailUC";
            this._grpPedalCustomize.ResumeLayout(false);
            this._grpPedalCustomize.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pctDeviceImage)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion		
        #endregion 디자이너 함수
    }
}
