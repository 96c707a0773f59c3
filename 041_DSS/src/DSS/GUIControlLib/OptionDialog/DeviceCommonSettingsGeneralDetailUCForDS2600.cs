/*
 * A Windows Forms user control that edits one device's common general settings: beep sound, sleep
 * mode, USB class, card selection, a card-slot disable flag, and cue/review sound and speed.
 * Settings move in three directions. LoadOptions finds the CfgDvElmtCmnGeneral element in
 * cacheDevice's element table and pushes it into the controls, and WriteBackOptions copies the
 * controls back into that element and hands the device to the option manager. LoadDataFromDevice,
 * UpdateDataToDevice and ResetData read or write the live device through GetDeviceInformation and
 * the system3Info setters. Before each setting is copied in either direction, GetLockCondition is
 * checked with that setting's group and user strings. SetControls must run before loading, because
 * it builds the beep combo items that the load paths select by index or value.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
	using ResultCode = DSS.DeviceOperation.ResultCode;
	using UpdateOption = DSS.DeviceOperation.UpdateOption;
	/// <summary>
	/// DS-2600用のデバイス共通設定の共通情報ユーザコントロールです
	/// </summary>
	public class DeviceCommonSettingsGeneralDetailUCForDS2600 : SettingDetailUC
	{
		/// <summary>デフォルトのキュー/レビュー再生スピード</summary>
		private const int DefaultCueReviewSpeed = 3;

		/// <summary>
		/// 使用するリソースの宣言です
		/// </summary>
		private System.ComponentModel.IContainer components = null;
		/// <summary>使用するコントロールの定義です</summary>
		private LockGroupBox grpCardSelect;
		/// <summary>
		/// Card selection pair. In the option file, microSD is stored as MediaSetting.MicroSDCard
		/// and SD as MediaSetting.Removal. On the device, microSD is written as
		/// MediaSetting.CardOnly and SD as MediaSetting.CardPrioritized.
		/// </summary>
		private System.Windows.Forms.RadioButton rbtCardmicroSD;
		private System.Windows.Forms.RadioButton rbtCardSD;

		/// <summary>
		/// Five sleep-mode buttons in one group, each matching one SleepMode member (Off, Min5,
		/// Min10, Min30, Hour1). The designer checks OFF, so some button is always checked when no
		/// stored value matches.
		/// </summary>
		private System.Windows.Forms.RadioButton rbtSleepMode30min;
		private System.Windows.Forms.RadioButton rbtSleepMode10min;
		private LockGroupBox grpSleepMode;
		private System.Windows.Forms.RadioButton rbtSleepMode1h;
		private System.Windows.Forms.RadioButton rbtSleepMode5min;
		private System.Windows.Forms.RadioButton rbtSleepModeOFF;

		/// <summary>
		/// Group box whose only child is cboBeebSound. Its ControlLocked and CheckControlView are
		/// driven from the beep lock condition.
		/// </summary>
		private LockGroupBox grpBeepSound;

		/// <summary>
		/// USB class pair. Storage is stored as SetModeKind.Storage in the option file but written
		/// to the device as SetModeKind.ActiveUSBToPC. Composite is stored as SetModeKind.Composite
		/// and written as SetModeKind.ActiveSDToPC.
		/// </summary>
		private System.Windows.Forms.RadioButton rbtUSBComposite;
		private System.Windows.Forms.RadioButton rbtUSBStorage;
		private LockGroupBox grpUSBClass;
		/// <summary>
		/// Hidden by both the designer and SetControls, yet still loaded, saved and reset. Checking
		/// it forces the microSD button on and disables the SD button.
		/// </summary>
		private System.Windows.Forms.CheckBox chkDisableSDCard;
		private System.Windows.Forms.RadioButton rbtSoundOn;
		private System.Windows.Forms.Label lblCRSpeed;
		/// <summary>
		/// Designer range is 1 to 5 with steps of 1, starting at 3. The load paths accept only 1..5
		/// and fall back to DefaultCueReviewSpeed otherwise, so Value is never set outside the
		/// range.
		/// </summary>
		private System.Windows.Forms.TrackBar speedTrackBar;
		private System.Windows.Forms.RadioButton rbtSoundOff;
		private System.Windows.Forms.Label lblCRSlow;
		private System.Windows.Forms.Label lblCRFast;
		private System.Windows.Forms.Label lblCRSound;
		private LockGroupBox grpCueRevSound;

		/// <summary>
		/// Filled with BeepSoundItem entries in SetControls. Their order (Off, Sound1, Sound2,
		/// Sound3) matters, because SetDataFromCacheDeviceCommonGeneral uses the stored uiBeepSound
		/// directly as the index and ResetDataForStandalone selects index 2.
		/// </summary>
		private ComboBox cboBeebSound;

		/// <summary>DS-2600用の共通情報キャッシュデータ</summary>
		private OptionManagement.CfgDvElmtCmnGeneral cacheDeviceCommonGeneral = null;
		/// <summary>OptionManagerに登録するキー情報</summary>
		private string casheElementKey = null;
        /// <summary> デバイス再接続を行うかどうか </summary>
        private bool flgConnect = false;
        /// <summary>
        /// Raised by DeviceReconnect just before the reconnect attempt, and only when DeviceName
        /// equals one of three glossary strings.
        /// </summary>
        public event EventHandler startReconnect;
        /// <summary>
        /// Both Y positions are captured once after InitializeComponent, so they hold the designer
        /// values (193 for the card group, 248 for the cue/review group). VisibleCardSelect uses
        /// them to slide the cue/review group into the card group's slot and back.
        /// </summary>
        private int originalGrpCardSelectYPosition;
        private int originalGrpCueRevSoundYPosition;

		/// <summary>
		/// 使用するリソースの消去を行います
		/// </summary>
		/// <param name="disposing">使用するリソースが管理対象の場合true、そうでない場合false</param>
		protected override void Dispose(bool disposing)
		{
			// Only the designer container is disposed here, and only on the managed path; child
			// controls are released by base.Dispose.
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。
		/// このメソッドの内容をコード エディタで
		/// 変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DeviceCommonSettingsGeneralDetailUCForDS2600));
            this.grpCardSelect = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.chkDisableSDCard = new System.Windows.Forms.CheckBox();
            this.rbtCardmicroSD = new System.Windows.Forms.RadioButton();
            this.rbtCardSD = new System.Windows.Forms.RadioButton();
            this.rbtSleepMode30min = new System.Windows.Forms.RadioButton();
            this.rbtSleepMode10min = new System.Windows.Forms.RadioButton();
            this.grpSleepMode = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.rbtSleepMode1h = new System.Windows.Forms.RadioButton();
            this.rbtSleepMode5min = new System.Windows.Forms.RadioButton();
            this.rbtSleepModeOFF = new System.Windows.Forms.RadioButton();
            this.grpBeepSound = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.cboBeebSound = new System.Windows.Forms.ComboBox();
            this.rbtUSBComposite = new System.Windows.Forms.RadioButton();
            this.rbtUSBStorage = new System.Windows.Forms.RadioButton();
            this.grpUSBClass = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.rbtSoundOn = new System.Windows.Forms.RadioButton();
            this.lblCRSpeed = new System.Windows.Forms.Label();
            this.speedTrackBar = new System.Windows.Forms.TrackBar();
            this.rbtSoundOff = new System.Windows.Forms.RadioButton();
            this.lblCRSlow = new System.Windows.Forms.Label();
            this.lblCRFast = new System.Windows.Forms.Label();
            this.lblCRSound = new System.Windows.Forms.Label();
            this.grpCueRevSound = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.grpCardSelect.SuspendLayout();
            this.grpSleepMode.SuspendLayout();
            this.grpBeepSound.SuspendLayout();
            this.grpUSBClass.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speedTrackBar)).BeginInit();
            this.grpCueRevSound.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpCardSelect
            // 
            this.grpCardSelect.BackColor = System.Drawing.SystemColors.Control;
            this.grpCardSelect.Controls.Add(this.chkDisableSDCard);
            this.grpCardSelect.Controls.Add(this.rbtCardmicroSD);
            this.grpCardSelect.Controls.Add(this.rbtCardSD);
            this.grpCardSelect.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpCardSelect.ExecudeControls")));
            this.grpCardSelect.Location = new System.Drawing.Point(8, 193);
            this.grpCardSelect.Name = "grpCardSelect";
            this.grpCardSelect.Size = new System.Drawing.Size(360, 40);
            this.grpCardSelect.TabIndex = 3;
            this.grpCardSelect.TabStop = false;
            this.grpCardSelect.Text = "カード選択_";
            // 
            // chkDisableSDCard
            // 
            this.chkDisableSDCard.AutoSize = true;
            this.chkDisableSDCard.Location = new System.Drawing.Point(24, 40);
            this.chkDisableSDCard.Name = "chkDisableSDCard";
            this.chkDisableSDCard.Size = new System.Drawing.Size(146, 19);
            this.chkDisableSDCard.TabIndex = 2;
            this.chkDisableSDCard.Text = "Disable SD card slot_";
            this.chkDisableSDCard.UseVisualStyleBackColor = true;
            this.chkDisableSDCard.Visible = false;
            this.chkDisableSDCard.CheckedChanged += new System.EventHandler(this.chkDisableSDCard_CheckedChanged);
            // 
            // rbtCardmicroSD
            // 
            this.rbtCardmicroSD.AutoSize = true;
            this.rbtCardmicroSD.Location = new System.Drawing.Point(150, 16);
            this.rbtCardmicroSD.Name = "rbtCardmicroSD";
            this.rbtCardmicroSD.Size = new System.Drawing.Size(78, 19);
            this.rbtCardmicroSD.TabIndex = 1;
            this.rbtCardmicroSD.Text = "MicroSD_";
            this.rbtCardmicroSD.UseVisualStyleBackColor = true;
            this.rbtCardmicroSD.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtCardSD
            // 
            this.rbtCardSD.AutoSize = true;
            this.rbtCardSD.Checked = true;
            this.rbtCardSD.Location = new System.Drawing.Point(15, 16);
            this.rbtCardSD.Name = "rbtCardSD";
            this.rbtCardSD.Size = new System.Drawing.Size(49, 19);
            this.rbtCardSD.TabIndex = 0;
            this.rbtCardSD.TabStop = true;
            this.rbtCardSD.Text = "SD_";
            this.rbtCardSD.UseVisualStyleBackColor = true;
            this.rbtCardSD.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtSleepMode30min
            // 
            this.rbtSleepMode30min.AutoSize = true;
            this.rbtSleepMode30min.Location = new System.Drawing.Point(15, 40);
            this.rbtSleepMode30min.Name = "rbtSleepMode30min";
            this.rbtSleepMode30min.Size = new System.Drawing.Size(58, 19);
            this.rbtSleepMode30min.TabIndex = 3;
            this.rbtSleepMode30min.Text = "30分_";
            this.rbtSleepMode30min.UseVisualStyleBackColor = true;
            this.rbtSleepMode30min.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtSleepMode10min
            // 
            this.rbtSleepMode10min.AutoSize = true;
            this.rbtSleepMode10min.Location = new System.Drawing.Point(240, 16);
            this.rbtSleepMode10min.Name = "rbtSleepMode10min";
            this.rbtSleepMode10min.Size = new System.Drawing.Size(58, 19);
            this.rbtSleepMode10min.TabIndex = 2;
            this.rbtSleepMode10min.Text = "10分_";
            this.rbtSleepMode10min.UseVisualStyleBackColor = true;
            this.rbtSleepMode10min.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // grpSleepMode
            // 
            this.grpSleepMode.BackColor = System.Drawing.SystemColors.Control;
            this.grpSleepMode.Controls.Add(this.rbtSleepMode30min);
            this.grpSleepMode.Controls.Add(this.rbtSleepMode1h);
            this.grpSleepMode.Controls.Add(this.rbtSleepMode5min);
            this.grpSleepMode.Controls.Add(this.rbtSleepMode10min);
            this.grpSleepMode.Controls.Add(this.rbtSleepModeOFF);
            this.grpSleepMode.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpSleepMode.ExecudeControls")));
            this.grpSleepMode.Location = new System.Drawing.Point(8, 73);
            this.grpSleepMode.Name = "grpSleepMode";
            this.grpSleepMode.Size = new System.Drawing.Size(360, 64);
            this.grpSleepMode.TabIndex = 1;
            this.grpSleepMode.TabStop = false;
            this.grpSleepMode.Text = "省電力_";
            // 
            // rbtSleepMode1h
            // 
            this.rbtSleepMode1h.AutoSize = true;
            this.rbtSleepMode1h.Location = new System.Drawing.Point(128, 40);
            this.rbtSleepMode1h.Name = "rbtSleepMode1h";
            this.rbtSleepMode1h.Size = new System.Drawing.Size(63, 19);
            this.rbtSleepMode1h.TabIndex = 4;
            this.rbtSleepMode1h.Text = "1時間_";
            this.rbtSleepMode1h.UseVisualStyleBackColor = true;
            this.rbtSleepMode1h.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtSleepMode5min
            // 
            this.rbtSleepMode5min.AutoSize = true;
            this.rbtSleepMode5min.BackColor = System.Drawing.SystemColors.Control;
            this.rbtSleepMode5min.Location = new System.Drawing.Point(128, 16);
            this.rbtSleepMode5min.Name = "rbtSleepMode5min";
            this.rbtSleepMode5min.Size = new System.Drawing.Size(51, 19);
            this.rbtSleepMode5min.TabIndex = 1;
            this.rbtSleepMode5min.Text = "5分_";
            this.rbtSleepMode5min.UseVisualStyleBackColor = false;
            this.rbtSleepMode5min.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtSleepModeOFF
            // 
            this.rbtSleepModeOFF.AutoSize = true;
            this.rbtSleepModeOFF.BackColor = System.Drawing.SystemColors.Control;
            this.rbtSleepModeOFF.Checked = true;
            this.rbtSleepModeOFF.Location = new System.Drawing.Point(15, 16);
            this.rbtSleepModeOFF.Name = "rbtSleepModeOFF";
            this.rbtSleepModeOFF.Size = new System.Drawing.Size(55, 19);
            this.rbtSleepModeOFF.TabIndex = 0;
            this.rbtSleepModeOFF.TabStop = true;
            this.rbtSleepModeOFF.Text = "OFF_";
            this.rbtSleepModeOFF.UseVisualStyleBackColor = false;
            this.rbtSleepModeOFF.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // grpBeepSound
            // 
            this.grpBeepSound.BackColor = System.Drawing.SystemColors.Control;
            this.grpBeepSound.Controls.Add(this.cboBeebSound);
            this.grpBeepSound.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpBeepSound.ExecudeControls")));
            this.grpBeepSound.Location = new System.Drawing.Point(8, 5);
            this.grpBeepSound.Name = "grpBeepSound";
            this.grpBeepSound.Size = new System.Drawing.Size(360, 60);
            this.grpBeepSound.TabIndex = 0;
            this.grpBeepSound.TabStop = false;
            this.grpBeepSound.Text = "ビープ音_";
            // 
            // cboBeebSound
            // 
            this.cboBeebSound.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboBeebSound.FormattingEnabled = true;
            this.cboBeebSound.Location = new System.Drawing.Point(15, 24);
            this.cboBeebSound.Name = "cboBeebSound";
            this.cboBeebSound.Size = new System.Drawing.Size(263, 23);
            this.cboBeebSound.TabIndex = 2;
            this.cboBeebSound.SelectedIndexChanged += new System.EventHandler(this.cboBeebSound_SelectedIndexChanged);
            // 
            // rbtUSBComposite
            // 
            this.rbtUSBComposite.AutoSize = true;
            this.rbtUSBComposite.Checked = true;
            this.rbtUSBComposite.Location = new System.Drawing.Point(15, 16);
            this.rbtUSBComposite.Name = "rbtUSBComposite";
            this.rbtUSBComposite.Size = new System.Drawing.Size(56, 19);
            this.rbtUSBComposite.TabIndex = 0;
            this.rbtUSBComposite.TabStop = true;
            this.rbtUSBComposite.Text = "複合_";
            this.rbtUSBComposite.UseVisualStyleBackColor = true;
            this.rbtUSBComposite.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtUSBStorage
            // 
            this.rbtUSBStorage.AutoSize = true;
            this.rbtUSBStorage.Location = new System.Drawing.Point(150, 16);
            this.rbtUSBStorage.Name = "rbtUSBStorage";
            this.rbtUSBStorage.Size = new System.Drawing.Size(78, 19);
            this.rbtUSBStorage.TabIndex = 1;
            this.rbtUSBStorage.Text = "ストレージ_";
            this.rbtUSBStorage.UseVisualStyleBackColor = true;
            this.rbtUSBStorage.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // grpUSBClass
            // 
            this.grpUSBClass.BackColor = System.Drawing.SystemColors.Control;
            this.grpUSBClass.Controls.Add(this.rbtUSBStorage);
            this.grpUSBClass.Controls.Add(this.rbtUSBComposite);
            this.grpUSBClass.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpUSBClass.ExecudeControls")));
            this.grpUSBClass.Location = new System.Drawing.Point(8, 145);
            this.grpUSBClass.Name = "grpUSBClass";
            this.grpUSBClass.Size = new System.Drawing.Size(360, 40);
            this.grpUSBClass.TabIndex = 2;
            this.grpUSBClass.TabStop = false;
            this.grpUSBClass.Text = "USBクラス_";
            // 
            // rbtSoundOn
            // 
            this.rbtSoundOn.AutoSize = true;
            this.rbtSoundOn.Checked = true;
            this.rbtSoundOn.Location = new System.Drawing.Point(32, 40);
            this.rbtSoundOn.Name = "rbtSoundOn";
            this.rbtSoundOn.Size = new System.Drawing.Size(50, 19);
            this.rbtSoundOn.TabIndex = 0;
            this.rbtSoundOn.TabStop = true;
            this.rbtSoundOn.Text = "ON_";
            this.rbtSoundOn.UseVisualStyleBackColor = true;
            this.rbtSoundOn.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // lblCRSpeed
            // 
            this.lblCRSpeed.AutoSize = true;
            this.lblCRSpeed.Location = new System.Drawing.Point(16, 72);
            this.lblCRSpeed.Name = "lblCRSpeed";
            this.lblCRSpeed.Size = new System.Drawing.Size(51, 15);
            this.lblCRSpeed.TabIndex = 2;
            this.lblCRSpeed.Text = "スピード_";
            // 
            // speedTrackBar
            // 
            this.speedTrackBar.LargeChange = 1;
            this.speedTrackBar.Location = new System.Drawing.Point(24, 88);
            this.speedTrackBar.Maximum = 5;
            this.speedTrackBar.Minimum = 1;
            this.speedTrackBar.Name = "speedTrackBar";
            this.speedTrackBar.Size = new System.Drawing.Size(256, 45);
            this.speedTrackBar.TabIndex = 2;
            this.speedTrackBar.Value = 3;
            this.speedTrackBar.Scroll += new System.EventHandler(this.speedTrackBar_Scroll);
            // 
            // rbtSoundOff
            // 
            this.rbtSoundOff.AutoSize = true;
            this.rbtSoundOff.Location = new System.Drawing.Point(167, 40);
            this.rbtSoundOff.Name = "rbtSoundOff";
            this.rbtSoundOff.Size = new System.Drawing.Size(55, 19);
            this.rbtSoundOff.TabIndex = 1;
            this.rbtSoundOff.Text = "OFF_";
            this.rbtSoundOff.UseVisualStyleBackColor = true;
            this.rbtSoundOff.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // lblCRSlow
            // 
            this.lblCRSlow.AutoSize = true;
            this.lblCRSlow.Location = new System.Drawing.Point(25, 118);
            this.lblCRSlow.Name = "lblCRSlow";
            this.lblCRSlow.Size = new System.Drawing.Size(36, 15);
            this.lblCRSlow.TabIndex = 2;
            this.lblCRSlow.Text = "遅い_";
            // 
            // lblCRFast
            // 
            this.lblCRFast.Location = new System.Drawing.Point(176, 118);
            this.lblCRFast.Name = "lblCRFast";
            this.lblCRFast.Size = new System.Drawing.Size(103, 14);
            this.lblCRFast.TabIndex = 2;
            this.lblCRFast.Text = "早い_";
            this.lblCRFast.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblCRSound
            // 
            this.lblCRSound.AutoSize = true;
            this.lblCRSound.Location = new System.Drawing.Point(16, 24);
            this.lblCRSound.Name = "lblCRSound";
            this.lblCRSound.Size = new System.Drawing.Size(50, 15);
            this.lblCRSound.TabIndex = 2;
            this.lblCRSound.Text = "再生音_";
            // 
            // grpCueRevSound
            // 
            this.grpCueRevSound.BackColor = System.Drawing.SystemColors.Control;
            this.grpCueRevSound.Controls.Add(this.lblCRSound);
            this.grpCueRevSound.Controls.Add(this.lblCRFast);
            this.grpCueRevSound.Controls.Add(this.lblCRSlow);
            this.grpCueRevSound.Controls.Add(this.rbtSoundOff);
            this.grpCueRevSound.Controls.Add(this.speedTrackBar);
            this.grpCueRevSound.Controls.Add(this.lblCRSpeed);
            this.grpCueRevSound.Controls.Add(this.rbtSoundOn);
            this.grpCueRevSound.ExecudeControls = ((System.Collections.ArrayList)(resources.GetObject("grpCueRevSound.ExecudeControls")));
            this.grpCueRevSound.Location = new System.Drawing.Point(8, 248);
            this.grpCueRevSound.Name = "grpCueRevSound";
            this.grpCueRevSound.Size = new System.Drawing.Size(360, 144);
            this.grpCueRevSound.TabIndex = 4;
            this.grpCueRevSound.TabStop = false;
            this.grpCueRevSound.Text = "キュー/レビュー設定_";
            // 
            // DeviceCommonSettingsGeneralDetailUCForDS2600
            // 
            this.Controls.Add(this.grpUSBClass);
            this.Controls.Add(this.grpCardSelect);
            this.Controls.Add(this.grpSleepMode);
            this.Controls.Add(this.grpBeepSound);
            this.Controls.Add(this.grpCueRevSound);
            this.Name = "DeviceCommonSettingsGeneralDetailUCForDS2600";
            this.grpCardSelect.ResumeLayout(false);
            this.grpCardSelect.PerformLayout();
            this.grpSleepMode.ResumeLayout(false);
            this.grpSleepMode.PerformLayout();
            this.grpBeepSound.ResumeLayout(false);
            this.grpUSBClass.ResumeLayout(false);
            this.grpUSBClass.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.speedTrackBar)).EndInit();
            this.grpCueRevSound.ResumeLayout(false);
            this.grpCueRevSound.PerformLayout();
            this.ResumeLayout(false);
		}
        #endregion

        /// <summary>
		/// コンストラクタ処理を行います
		/// </summary>
		public DeviceCommonSettingsGeneralDetailUCForDS2600()
		{
			// InitializeComponent must run first so the two positions recorded next are the
			// designer layout and not zero.
			InitializeComponent();
            // Recorded before SetControls can move the cue/review group through VisibleCardSelect.
            originalGrpCardSelectYPosition = grpCardSelect.Location.Y;
            originalGrpCueRevSoundYPosition = grpCueRevSound.Location.Y;
        }

		/// <summary>
		/// コントロールを設定します
		/// </summary>
		private void SetControls()
		{
			// The flag is raised for the whole repopulation and lowered at the end. LoadOptions
			// raises the same flag around its own control updates.
			_blnDataLoading = true;

            #region ビープ音
            // Every caption is taken from the glossary by numeric id, so the designer texts ending
            // in "_" are replaced at run time.
            grpBeepSound.Text = GUIResourceLib.Glossary.GetString(2032);
			// Clearing first keeps repeated calls (each SetEachProfileSettings) from stacking
			// duplicate entries, which would shift the index-based lookups.
			this.cboBeebSound.Items.Clear();
            this.cboBeebSound.Items.Add(new BeepSoundItem(GUIResourceLib.Glossary.GetString(2219), DeviceOperation.BeepSoundSetting.Off));
			this.cboBeebSound.Items.Add(new BeepSoundItem(GUIResourceLib.Glossary.GetString(3403), DeviceOperation.BeepSoundSetting.Sound1));
			this.cboBeebSound.Items.Add(new BeepSoundItem(GUIResourceLib.Glossary.GetString(3404), DeviceOperation.BeepSoundSetting.Sound2));
			this.cboBeebSound.Items.Add(new BeepSoundItem(GUIResourceLib.Glossary.GetString(3405), DeviceOperation.BeepSoundSetting.Sound3));
			// Shows each item's DisplayName while the item object keeps its BeepSoundSetting value
			// for the save paths.
			this.cboBeebSound.DisplayMember = "DisplayName";

			// Starts at the first item (Off) until a load path selects the stored or device value.
			this.cboBeebSound.SelectedIndex = 0;
			#endregion

			#region 省電力

            grpSleepMode.Text = GUIResourceLib.Glossary.GetString(2452);
			rbtSleepModeOFF.Text = GUIResourceLib.Glossary.GetString(2219);
			rbtSleepMode5min.Text = GUIResourceLib.Glossary.GetString(2203);
			rbtSleepMode10min.Text = GUIResourceLib.Glossary.GetString(1105);
			rbtSleepMode30min.Text = GUIResourceLib.Glossary.GetString(1106);
			rbtSleepMode1h.Text = GUIResourceLib.Glossary.GetString(1058);

			#endregion

			#region USBクラス

			grpUSBClass.Text = GUIResourceLib.Glossary.GetString(2453);
			rbtUSBComposite.Text = GUIResourceLib.Glossary.GetString(2333);
			rbtUSBStorage.Text = GUIResourceLib.Glossary.GetString(2334);

			#endregion

			#region カード選択

			grpCardSelect.Text = GUIResourceLib.Glossary.GetString(3406);
			rbtCardSD.Text = GUIResourceLib.Glossary.GetString(3408);
			rbtCardmicroSD.Text = GUIResourceLib.Glossary.GetString(3407);
            chkDisableSDCard.Text = GUIResourceLib.Glossary.GetString(3382);

            #endregion
            
            #region キュー/レビュー設定
            grpCueRevSound.Text = GUIResourceLib.Glossary.GetString(3383);
			this.lblCRSound.Text = GUIResourceLib.Glossary.GetString(3384);
			rbtSoundOn.Text = GUIResourceLib.Glossary.GetString(2220);
			rbtSoundOff.Text = GUIResourceLib.Glossary.GetString(2219);
			this.lblCRSpeed.Text = GUIResourceLib.Glossary.GetString(3385);
			// Resets the slider to 3 so a control reused for another profile does not show the
			// previous speed.
			this.speedTrackBar.Value = DefaultCueReviewSpeed;
			this.lblCRSlow.Text = GUIResourceLib.Glossary.GetString(3386);
			this.lblCRFast.Text = GUIResourceLib.Glossary.GetString(3387);
			#endregion

            //Visibleを初期化している時にスクロールが走らないように
            grpCueRevSound.Visible = false;
            //カード選択は表示するのが基本、チェックボックスは非表示
            this.VisibleCardSelect = true;
            //↑にあるSD CardとmicroSDのラジオボタンでカードを選択するよう、Disable SD card slotは表示しない
            chkDisableSDCard.Visible = false;

			// The exact type comparison excludes subclasses of DeviceSettingUC. Only then is
			// IsDeviceCustomizationTool copied into CheckControlView of all five lockable groups.
			if(( ( this.parentSettingUC != null ) && ( this.parentSettingUC.GetType() == typeof( DeviceSettingUC ) ) ))
			{
				// Cast is safe here because the type was matched exactly on the line above.
				DeviceSettingUC deviceSettingUC = ( DeviceSettingUC )this.parentSettingUC;
                this.grpBeepSound.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                this.grpCardSelect.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                this.grpSleepMode.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                this.grpUSBClass.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
                this.grpCueRevSound.CheckControlView = deviceSettingUC.IsDeviceCustomizationTool;
			}

			// Lowered only after every caption, item and view flag is in place.
			_blnDataLoading = false;
		}

		/// <summary>
		/// OPTIONファイルに記録された設定情報を書き換える事
		/// </summary>
		/// <returns>設定情報の書き換えに成功した場合true、そうでない場合false</returns>
		public override bool WriteBackOptions()
		{
			// If the base class refuses, nothing is copied, and the cached element and option
			// manager are left untouched.
			if(!base.WriteBackOptions())
			{
				return false;
			}
			// Stays false when there is no device, no general element, or no option manager.
			bool blnResult = false;

			if(( cacheDevice != null ) && ( this.cacheDeviceCommonGeneral != null ))
			{
				// The controls are copied into the element before it is stored, so the saved data
				// reflects what is currently on screen.
				this.SetDataToCacheDeviceCommonGeneral();
				// The element is stored back under the key remembered in LoadOptions, and the
				// table is then assigned back through the property.
				var hashElementList = cacheDevice.hstElementList;
				hashElementList[casheElementKey] = this.cacheDeviceCommonGeneral;
				cacheDevice.hstElementList = hashElementList;

				if(this.CacheOptionManager != null)
				{
					// Success requires SetCfgDvDevice to return Return.Success; any other code
					// makes the method return false.
					blnResult = ( ( ( OptionManagement.IOptionManager )this.CacheOptionManager ).SetCfgDvDevice( cacheDevice ) == OptionManagement.Return.Success );
				}
			}

			return blnResult;
		}

		/// <summary>
		/// 共通情報キャッシュデータにコントロールのデータを設定します
		/// </summary>
		private void SetDataToCacheDeviceCommonGeneral()
		{
			// Without a loaded element there is nothing to update, so the call does nothing.
			if(( cacheDevice != null ) && ( this.cacheDeviceCommonGeneral != null ))
			{
				#region ビープ音
				// A locked beep setting keeps its stored value. An unlocked one is also left alone
				// when the combo has no selection (index -1).
				if(( !GetLockCondition( this.cacheDeviceCommonGeneral.strBeepSoundGroup, this.cacheDeviceCommonGeneral.strBeepSoundUser ) ) && ( cboBeebSound.SelectedIndex != -1 ))
				{
					// The enum value of the selected item is stored as a number. For example,
					// Sound2 is stored as whatever integer that member carries.
					this.cacheDeviceCommonGeneral.uiBeepSound = (uint)(((BeepSoundItem)cboBeebSound.SelectedItem).BeepSoundValue);
				}
				#endregion
				#region 省電力
				// If none of the five buttons is checked, the stored sleep mode stays as it was.
				if(( !GetLockCondition( this.cacheDeviceCommonGeneral.strSleepModeGroup, this.cacheDeviceCommonGeneral.strSleepModeUser ) ))
				{
					if(( this.rbtSleepModeOFF.Checked ))
					{
						this.cacheDeviceCommonGeneral.uiSleepMode = ( uint )DeviceOperation.SleepMode.Off;
					}
					else if(( this.rbtSleepMode5min.Checked ))
					{
						this.cacheDeviceCommonGeneral.uiSleepMode = ( uint )DeviceOperation.SleepMode.Min5;
					}
					else if(( this.rbtSleepMode10min.Checked ))
					{
						this.cacheDeviceCommonGeneral.uiSleepMode = ( uint )DeviceOperation.SleepMode.Min10;
					}
					else if(( this.rbtSleepMode30min.Checked ))
					{
						this.cacheDeviceCommonGeneral.uiSleepMode = ( uint )DeviceOperation.SleepMode.Min30;
					}
					else if(( this.rbtSleepMode1h.Checked ))
					{
						this.cacheDeviceCommonGeneral.uiSleepMode = ( uint )DeviceOperation.SleepMode.Hour1;
					}
				}
				#endregion
				#region USBクラス
				// Only the checked USB button is mapped; with neither checked the stored class
				// stays unchanged.
				if(( !GetLockCondition( this.cacheDeviceCommonGeneral.strUSBClassGroup, this.cacheDeviceCommonGeneral.strUSBClassUser ) ))
				{
					if(this.rbtUSBStorage.Checked)
					{
						this.cacheDeviceCommonGeneral.uiUSBClass = ( uint )DeviceOperation.SetModeKind.Storage;
					}
					else if(this.rbtUSBComposite.Checked)
					{
						this.cacheDeviceCommonGeneral.uiUSBClass = ( uint )DeviceOperation.SetModeKind.Composite;
					}
				}
				#endregion
				#region カード選択
				// Card selection and the disable-slot flag have separate lock conditions, so each
				// is saved independently.
				if(( !GetLockCondition( this.cacheDeviceCommonGeneral.strCardSelectGroup, this.cacheDeviceCommonGeneral.strCardSelectUser ) ))
				{
					if(this.rbtCardmicroSD.Checked)
					{
						this.cacheDeviceCommonGeneral.uiCardSerect = ( uint )DeviceOperation.MediaSetting.MicroSDCard;
					}
					else if(this.rbtCardSD.Checked)
					{
						this.cacheDeviceCommonGeneral.uiCardSerect = ( uint )DeviceOperation.MediaSetting.Removal;
					}
				}
                // Disable SD card slot
                if ((!GetLockCondition(this.cacheDeviceCommonGeneral.strDisableSDCardSlotGroup, this.cacheDeviceCommonGeneral.strDisableSDCardSlotUser)))
                {
                    // Converted to a number through BoolToUint, so the checkbox is stored even
                    // though it is hidden.
                    this.cacheDeviceCommonGeneral.uiDisableSDCardSlot = BoolToUint(this.chkDisableSDCard.Checked);
                }
				#endregion
				#region キュー/レビュー設定
                // 再生音
                if ((!GetLockCondition(this.cacheDeviceCommonGeneral.strCueReviewSoundGroup, this.cacheDeviceCommonGeneral.strCueReviewSoundUser)))
				{
                    // Only the On button is tested: On stores true and anything else stores false.
                    this.cacheDeviceCommonGeneral.uiCueReviewSound = BoolToUint(this.rbtSoundOn.Checked);
				}
                // スピード
                if ((!GetLockCondition(this.cacheDeviceCommonGeneral.strCueReviewSpeedGroup, this.cacheDeviceCommonGeneral.strCueReviewSpeedUser)))
				{
					// The slider range 1..5 always fits in a byte.
					this.cacheDeviceCommonGeneral.uiCueReviewSpeed = ( byte )this.speedTrackBar.Value;
				}
				#endregion
			}
		}

		/// <summary>
		/// 個別プロファイルの設定だった場合のみ行う処理です
		/// </summary>
		protected override void SetEachProfileSettings()
		{
			// For an individual profile the controls are rebuilt, which restores captions, combo
			// items and defaults before data is loaded.
			SetControls();
		}

		/// <summary>
		/// OPTIONファイルから現在の設定情報を読み込みます
		/// </summary>
		protected override void LoadOptions()
		{
			// The element reference is cleared first, so a previous device's element never stays
			// cached when the new device has none.
			_blnDataLoading = true;
			cacheDeviceCommonGeneral = null;
			// With no device loaded, the flag is lowered and base.LoadOptions is skipped.
			if(cacheDevice == null)
			{
				_blnDataLoading = false;
				return;
			}

			#region キャッシュデータの情報が存在するなら取得する

			// The first entry whose value is a CfgDvElmtCmnGeneral is taken, and its key is kept
			// for WriteBackOptions to write back to the same slot.
			foreach(DictionaryEntry enumrator in cacheDevice.hstElementList)
			{
				if(enumrator.Value is OptionManagement.CfgDvElmtCmnGeneral)
				{
                    this.cacheDeviceCommonGeneral = (OptionManagement.CfgDvElmtCmnGeneral)enumrator.Value;
                    casheElementKey = enumrator.Key.ToString();
                    break;
				}
			}

			#endregion

			// When no such element exists, the controls keep whatever SetControls or the last load
			// left in them.
			if(this.cacheDeviceCommonGeneral != null)
			{
				this.SetDataFromCacheDeviceCommonGeneral();
			}
			else
			{
				// The missing element is only logged; the method still calls base.LoadOptions
				// afterwards.
				Log.Output( Log.LogType.Error, "DeviceCommonSettingsGeneralDetailUCForDS2600", "LoadOptions",
					string.Format( "OptionManagerに/Device/{0}/ElementType=101のXML情報がない", this.DeviceName ) );
			}
			_blnDataLoading = false;

			// Runs after the flag is lowered.
			base.LoadOptions();
		}

		/// <summary>
		/// 共通情報キャッシュデータをコントロールに設定します
		/// </summary>
		private void SetDataFromCacheDeviceCommonGeneral()
		{
			// Each setting is restored first and the group's lock state applied second, so a
			// locked group still shows its stored value.
			if(( cacheDevice != null ) && ( this.cacheDeviceCommonGeneral != null ))
			{
				//ビープ音のコンボボックスの値設定
				if( this.cacheDeviceCommonGeneral.uiBeepSound < this.cboBeebSound.Items.Count )
				{
					this.cboBeebSound.SelectedIndex = ( int )this.cacheDeviceCommonGeneral.uiBeepSound;
				}

				// A locked setting marks the whole group box ControlLocked, and an unlocked one
				// clears the mark, so reloading another profile resets it.
				if((GetLockCondition( this.cacheDeviceCommonGeneral.strBeepSoundGroup, this.cacheDeviceCommonGeneral.strBeepSoundUser )))
				{
					grpBeepSound.ControlLocked = true;
				}
				else
				{
					grpBeepSound.ControlLocked = false;
				}

				#region 省電力
				// A stored sleep value that matches none of the five members leaves the current
				// radio selection unchanged.
				if(this.cacheDeviceCommonGeneral.uiSleepMode == ( uint )DeviceOperation.SleepMode.Off)
				{
					this.rbtSleepModeOFF.Checked = true;
				}
				else if(this.cacheDeviceCommonGeneral.uiSleepMode == ( uint )DeviceOperation.SleepMode.Min5)
				{
					this.rbtSleepMode5min.Checked = true;
				}
				else if(this.cacheDeviceCommonGeneral.uiSleepMode == ( uint )DeviceOperation.SleepMode.Min10)
				{
					this.rbtSleepMode10min.Checked = true;
				}
				else if(this.cacheDeviceCommonGeneral.uiSleepMode == ( uint )DeviceOperation.SleepMode.Min30)
				{
					this.rbtSleepMode30min.Checked = true;
				}
				else if(this.cacheDeviceCommonGeneral.uiSleepMode == ( uint )DeviceOperation.SleepMode.Hour1)
				{
					this.rbtSleepMode1h.Checked = true;
				}

				if(GetLockCondition( this.cacheDeviceCommonGeneral.strSleepModeGroup, this.cacheDeviceCommonGeneral.strSleepModeUser ))
				{
					grpSleepMode.ControlLocked = true;
				}
				else
				{
					grpSleepMode.ControlLocked = false;
				}
				#endregion

				#region USBクラス
				// A value that is neither Storage nor Composite leaves the USB buttons untouched.
				if(this.cacheDeviceCommonGeneral.uiUSBClass == ( uint )DeviceOperation.SetModeKind.Storage)
				{
					this.rbtUSBStorage.Checked = true;
				}
				else if(this.cacheDeviceCommonGeneral.uiUSBClass == ( uint )DeviceOperation.SetModeKind.Composite)
				{
					this.rbtUSBComposite.Checked = true;
				}

				if(GetLockCondition( this.cacheDeviceCommonGeneral.strUSBClassGroup, this.cacheDeviceCommonGeneral.strUSBClassUser ))
				{
					grpUSBClass.ControlLocked = true;
				}
				else
				{
					grpUSBClass.ControlLocked = false;
				}
				#endregion

				#region カード選択
				// The card buttons are set before the checkbox. When the checkbox then turns on,
				// its handler re-selects microSD and disables SD, which overrides a stored SD
				// choice.
				if(this.cacheDeviceCommonGeneral.uiCardSerect == ( uint )DeviceOperation.MediaSetting.MicroSDCard)
				{
					this.rbtCardmicroSD.Checked = true;
				}
				else if(this.cacheDeviceCommonGeneral.uiCardSerect == ( uint )DeviceOperation.MediaSetting.Removal)
				{
					this.rbtCardSD.Checked = true;
				}
                //Disable SD card slot
                if (UintToBool(this.cacheDeviceCommonGeneral.uiDisableSDCardSlot))
                {
                    this.chkDisableSDCard.Checked = true;
                }
                else
                {
                    this.chkDisableSDCard.Checked = false;
                }

				// The card group's lock display follows only the card-select lock, not the
				// separate disable-slot lock.
				if(GetLockCondition( this.cacheDeviceCommonGeneral.strCardSelectGroup, this.cacheDeviceCommonGeneral.strCardSelectUser ))
				{
					grpCardSelect.ControlLocked = true;
				}
				else
				{
                    grpCardSelect.ControlLocked = false;
				}
				#endregion

				#region キュー/レビュー設定
				// Any nonzero value, as read by UintToBool, selects ON, and anything else selects
				// OFF. Exactly one of the two buttons ends up checked.
				if( UintToBool( this.cacheDeviceCommonGeneral.uiCueReviewSound ) )
				{
					this.rbtSoundOn.Checked = true;
				}
				else
				{
					this.rbtSoundOff.Checked = true;
				}

                //スピードは1～5の範囲
                if (this.cacheDeviceCommonGeneral.uiCueReviewSpeed <= 5 && 1 <= this.cacheDeviceCommonGeneral.uiCueReviewSpeed)
				{
					this.speedTrackBar.Value = ( int )this.cacheDeviceCommonGeneral.uiCueReviewSpeed;
				}
                else
                {
                    //OPTIONファイルに1～5以外の値が書かれていた場合
                    this.speedTrackBar.Value = DefaultCueReviewSpeed;
                }

                // The group lock follows the sound lock only, although the save paths check a
                // separate speed lock for the slider.
                if (GetLockCondition(this.cacheDeviceCommonGeneral.strCueReviewSoundGroup, this.cacheDeviceCommonGeneral.strCueReviewSoundUser))
                {
                    this.grpCueRevSound.ControlLocked = true;
                }
                else
                {
                    this.grpCueRevSound.ControlLocked = false;
                }


				#endregion
			}
		}

		/// <summary>
		/// OPTIONファイルから現在の設定情報を読み込みます（すでに読込済みのデバイス情報で実施）
		/// </summary>
		public override void CallLoadOptions()
		{
			// Reloads from the already cached device, without fetching device data again.
			LoadOptions();
		}

		/// <summary>
		/// デバイス情報の未定義チェックを行います
		/// </summary>
		/// <returns>未定義チェックに成功した場合true、そうでない場合false</returns>
		protected override bool CheckForLack()
		{
			//アドオンオプション内のシステム画面の設定が切り替わった際に
			//設定が上書きされる可能性があるメソッドの継承動作を親クラスに任せる
			return base.CheckForLack();
		}

		/// <summary>
		/// OPTIONファイルに記録された情報の未設定チェックを行います
		/// </summary>
		/// <returns>未設定チェックに成功した場合true、そうでない場合false</returns>
		protected override bool CheckValue()
		{
			//アドオンオプション内のシステム画面の設定が切り替わった際に
			//設定が上書きされる可能性があるメソッドの継承動作を親クラスに任せる
			return base.CheckValue();
		}

        /// <summary>
        /// Hiding the card group moves the cue/review group up to the card group's original Y (193
        /// from the designer). Showing it restores the cue/review group's own original Y (248).
        /// </summary>
        private bool VisibleCardSelect
        {
            set
            {
                if (false == value)
                {
                    this.grpCardSelect.Visible = false;
                    this.grpCueRevSound.Location = new Point(grpCueRevSound.Location.X, originalGrpCardSelectYPosition);
                }
                else
                {
                    this.grpCardSelect.Visible = true;
                    this.grpCueRevSound.Location = new Point(grpCueRevSound.Location.X, originalGrpCueRevSoundYPosition);
                }
            }
            // Reports the card group's Visible property, which can also read false while the
            // control itself is not shown.
            get
            {
                return this.grpCardSelect.Visible;
            }
        }

		/// <summary>
		/// When checked, microSD is forced on and SD is disabled so SD cannot be chosen. When
		/// unchecked, SD is only re-enabled and the current selection is kept.
		/// </summary>
		private void CheckBox_CheckedChangedForchkDisableSDCard()
		{
			if (this.chkDisableSDCard.Checked == true)
			{
                this.rbtCardmicroSD.Checked = true;
                this.rbtCardSD.Enabled = false;
			}
			else
			{ 
				this.rbtCardSD.Enabled = true;
			}
			return;
		}

        /// <summary>デバイス再接続を行います</summary>
        /// <param name="targetDevice">DS-Transfer本体デバイスとして登録されている情報</param>
        public void DeviceReconnect(DeviceOperation.Device targetDevice)
        {
            // Tracks the outcome for the log at the end.
            ResultCode resultCode = ResultCode.Success;
            if (targetDevice == null)
            {
                return;
            }
            // flgConnect gates the reconnect. It is cleared before any device work, so a second
            // call does nothing until it is set again.
            if (!flgConnect)
            {
                return;
            }
            flgConnect = false;
            // The startReconnect event is raised only for three glossary device names, and before
            // the device lock is taken.
            if (( DeviceName == GUIResourceLib.Glossary.GetString(1430)) || (DeviceName == GUIResourceLib.Glossary.GetString(3389)) || (DeviceName == GUIResourceLib.Glossary.GetString(3390)))
            {
                startReconnect(this, EventArgs.Empty);
            }
            // The device is held for the rest of the method. If the section cannot be taken, the
            // method stops without reconnecting.
            using (DeviceOperation.AutoCriticalSection cs = new DeviceOperation.AutoCriticalSection(targetDevice))
            {
                if (!cs.IsEnable())
                {
                    resultCode = ResultCode.ErrDeviceAccessing;
                    return;
                }
                // Max is only a starting value; GetType is expected to fill in the real kind.
                DeviceOperation.DeviceTypeKind targetDeviceTypeKind = DeviceOperation.DeviceTypeKind.Max;

                uint currentMode = 0;
                uint supportMode = 0;

                // This is the device's own GetType with an out parameter, not object.GetType.
                targetDevice.GetType(out targetDeviceTypeKind);
                targetDevice.GetMode(out currentMode);
                targetDevice.GetSupportSetMode(out supportMode);

                // Only the DS2600 device kind continues; any other kind returns without
                // reconnecting.
                if (targetDeviceTypeKind != DeviceOperation.DeviceTypeKind.DS2600)
                {
                    return;
                }
                // Bit tests on the mode word: if the MTP bit is set in the current mode, no
                // reconnect is done.
                if ((currentMode & (uint)DeviceOperation.ModeKind.MTP) != 0x00000000)
                {
                    return;
                }
                // The device must report PC mode among its supported modes; otherwise the method
                // returns.
                if ((supportMode & (uint)DeviceOperation.ModeKind.PC) == 0x00000000)
                {
                    return;
                }
                // If the current mode lacks the PC bit, the device reconnects with ActiveUSBToPC;
                // if the bit is set, it uses ActiveSDToPC.
                if ((currentMode & (uint)DeviceOperation.ModeKind.PC) == 0x00000000)
                {
                    targetDevice.Reconnect(DeviceOperation.SetModeKind.ActiveUSBToPC);
                }
                else
                {
                    targetDevice.Reconnect(DeviceOperation.SetModeKind.ActiveSDToPC);
                }
            }
            if (resultCode != ResultCode.Success)
            {
                Log.Output( Log.LogType.Error, "DeviceCommonSettingsGeneralDetailUCForDS2600", "UpdateDataToDeviceForStandalone",
                    string.Format( "Common Settings - General情報の設定に失敗" ) );
            }
        }

        /// <summary>デバイスから情報を取得します</summary>
        /// <param name="targetDevice">設定先デバイス情報</param>
        /// <param name="basicGeneral">デバイスから取得した共通情報の一般情報</param>
        /// <param name="basicPlayback">デバイスから取得した共通情報の再生情報</param>
        /// <param name="advancedGeneral">DS-2600から取得した共通情報の一般情報（アドバンスト情報）</param>
        private bool GetDeviceInformation( DeviceOperation.Device targetDevice, out DeviceOperation.BasicGeneralSetting basicGeneral, out DeviceOperation.BasicPlaybackSetting basicPlayback, out DeviceOperation.AdvancedGeneralSetting advancedGeneral )
        {
            // All three outputs start null, so every false return leaves them null.
            basicGeneral = null;
            basicPlayback = null;
            advancedGeneral = null;

            // The System object of the device is locked for the whole read.
            using( DeviceOperation.AutoCriticalSection cs = new DeviceOperation.AutoCriticalSection( targetDevice, DeviceOperation.DeviceObjectKind.System ) )
            {
                if( !cs.IsEnable() )
                {
                    return false;
                }
                // The chain storageDev.odiDev.systemInfo.system3Info is checked link by link, and
                // any null link returns false.
                if( targetDevice.storageDev.odiDev == null )
                {
                    return false;
                }
                if( targetDevice.storageDev.odiDev.systemInfo == null )
                {
                    return false;
                }
                if( targetDevice.storageDev.odiDev.systemInfo.system3Info == null )
                {
                    return false;
                }

                Log.Output( Log.LogType.Info, "DeviceCommonSettingsGeneralDetailUCForDS2600", "GetDeviceInformation",
                    "Common Settings - General情報をデバイスから取得する" );

                //一般と再生の基本情報と、アドバンスト情報（拡張機能使用可否）を取得する
                ResultCode resultCodeGeneral = targetDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicGeneralSetting( out basicGeneral );
                // General and playback are read before the advanced settings.
                ResultCode resultCodePlayback = targetDevice.storageDev.odiDev.systemInfo.system3Info.GetBasicPlaybackSetting( out basicPlayback );
                // The advanced read's return code is not checked, so only the general and playback
                // reads decide the result, and advancedGeneral may still be null afterwards.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSetting(out advancedGeneral);
                // Failure of either basic read is logged and reported as false even if the other
                // read succeeded.
                if((resultCodeGeneral != ResultCode.Success) || (resultCodePlayback != ResultCode.Success))
                {
                    Log.Output( Log.LogType.Error, "DeviceCommonSettingsGeneralDetailUCForDS2600", "GetDeviceInformation",
                        "Common Settings - General情報の取得に失敗" );
                    return false;
                }

                return true;
            }
        }

		//**********
		//インターフェイス
		//**********
		#region IDeviceOperationUpdateMenu メンバー

        /// <summary>デバイスからの設定情報の取得処理を行います</summary>
        /// <param name="targetDevice">DS-Transfer本体デバイスとして登録されている情報</param>
		public void LoadDataFromDevice(DeviceOperation.Device targetDevice)
		{
			// A null device is ignored. Only the Standalone system type reads from the device;
			// other types do nothing here.
			if(targetDevice == null)
			{
				return;
			}

			switch(AppCoreModule.SystemType)
			{
				case FileOperationLib.SystemType.Standalone:
					this.LoadDataFromDeviceForStandalone( targetDevice );
					break;
			}
		}

        /// <summary>デバイスへの設定情報の設定処理を行います</summary>
        /// <param name="targetDevice">DS-Transfer本体デバイスとして登録されている情報</param>
        /// <param name="option">DS-Transfer本体デバイスとして登録されている情報を設定する際のオプション</param>
        /// <returns>DS-Transfer本体デバイスとして登録されている情報を設定した際の結果情報配列</returns>
		public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(DeviceOperation.Device targetDevice, UpdateOption option)
		{
			// Null is returned for a null device. Standalone returns per-setting results, while
			// TestCO and CO write the device but still return null.
			if(targetDevice == null)
			{
				return null;
			}

			DeviceSettingResult.DeviceUpdateResult[] results = null;

			switch(AppCoreModule.SystemType)
			{
				case FileOperationLib.SystemType.Standalone:
					results = this.UpdateDataToDeviceForStandalone( targetDevice, option );
					break;
				case FileOperationLib.SystemType.TestCO:
				case FileOperationLib.SystemType.CO:
					this.UpdateDataToDeviceForCentralSystems( targetDevice, option );
					break;
			}
			return results;
		}

        /// <summary>デバイスの設定情報を初期化します</summary>
        /// <param name="targetDevice">DS-Transfer本体デバイスとして登録されている情報</param>
        /// <param name="option">DS-Transfer本体デバイスとして登録されている情報を設定する際のオプション</param>
        /// <returns></returns>
		public DeviceSettingResult.DeviceUpdateResult[] ResetData(DeviceOperation.Device targetDevice, UpdateOption option)
		{
			// Only Standalone resets; every other system type returns null. The device is not
			// null-checked here.
			DeviceSettingResult.DeviceUpdateResult[] results = null;

			switch(AppCoreModule.SystemType)
			{
				case FileOperationLib.SystemType.Standalone:
					results = this.ResetDataForStandalone( targetDevice, option );
					break;
			}
			return results;
		}

		#endregion

        /// <summary>デバイスからの設定情報の取得処理を行います（スタンドアロンのみ）</summary>
        /// <param name="targetDevice">DS-Transfer本体デバイスとして登録されている情報</param>
		private void LoadDataFromDeviceForStandalone(DeviceOperation.Device targetDevice)
		{
			DeviceOperation.BasicGeneralSetting basicGeneral;
			DeviceOperation.BasicPlaybackSetting basicPlayback;
			DeviceOperation.AdvancedGeneralSetting advancedGeneral;

            //デバイスからデータの取得（一般、再生、アドバンスト）
            bool result = GetDeviceInformation(targetDevice, out basicGeneral, out basicPlayback, out advancedGeneral);
            // When the read fails, no control is touched and nothing is written back.
            if (!result){ return; } //取得に失敗した場合は処理を行わない

            // For these four glossary device names, a missing advanced block stops the whole load,
            // not just the disable-slot part.
            if (DeviceName == GUIResourceLib.Glossary.GetString(1430) || DeviceName == GUIResourceLib.Glossary.GetString(3365) || DeviceName == GUIResourceLib.Glossary.GetString(3389) || DeviceName == GUIResourceLib.Glossary.GetString(3390))
			{
				if(advancedGeneral == null)	//アドバンストが取得できない端末の場合は未実施
				{
					return;
				}
			}
			// Each section below resets isUpdate. A setting is copied from the device unless a
			// cached element exists and its lock condition holds, so with no element every setting
			// is copied.
			bool isUpdate = true;
			#region 個別プロファイル

			#region ビープ音

			isUpdate = true;
			if(( this.cacheDeviceCommonGeneral != null )
				&& ( GetLockCondition( this.cacheDeviceCommonGeneral.strBeepSoundGroup, this.cacheDeviceCommonGeneral.strBeepSoundUser ) ))
			{
				isUpdate = false;
			}
			if(isUpdate)
			{
				// The combo items are searched for the device's beep value. If none matches, the
				// current selection stays.
				for(int i = 0;i < this.cboBeebSound.Items.Count;i++)
				{
					if(( ( BeepSoundItem )this.cboBeebSound.Items[i] ).BeepSoundValue == basicGeneral.beepSoundSetting)
					{
						this.cboBeebSound.SelectedIndex = i;
						break;
					}
				}
			}
			#endregion

			#region 省電力

			isUpdate = true;
			if(( this.cacheDeviceCommonGeneral != null )
				&& ( GetLockCondition( this.cacheDeviceCommonGeneral.strSleepModeGroup, this.cacheDeviceCommonGeneral.strSleepModeUser ) ))
			{
				isUpdate = false;
			}
			if(isUpdate)
			{
				// A device value outside the five known members leaves the sleep buttons
				// unchanged.
				if(basicGeneral.sleepModeSetting == DeviceOperation.SleepMode.Min5)
				{
					this.rbtSleepMode5min.Checked = true;
				}
				else if(basicGeneral.sleepModeSetting == DeviceOperation.SleepMode.Min10)
				{
					this.rbtSleepMode10min.Checked = true;
				}
				else if(basicGeneral.sleepModeSetting == DeviceOperation.SleepMode.Min30)
				{
					this.rbtSleepMode30min.Checked = true;
				}
				else if(basicGeneral.sleepModeSetting == DeviceOperation.SleepMode.Hour1)
				{
					this.rbtSleepMode1h.Checked = true;
				}
				else if(basicGeneral.sleepModeSetting == DeviceOperation.SleepMode.Off)
				{
					this.rbtSleepModeOFF.Checked = true;
				}
			}
			#endregion

			#region USBクラス

			isUpdate = true;
			if(( this.cacheDeviceCommonGeneral != null )
				&& ( GetLockCondition( this.cacheDeviceCommonGeneral.strUSBClassGroup, this.cacheDeviceCommonGeneral.strUSBClassUser ) ))
			{
				isUpdate = false;
			}
			if(isUpdate)
			{
				// The device stores USB mode by connection kind: ActiveUSBToPC checks Storage and
				// ActiveSDToPC checks Composite, the same pairing the save paths use.
				if(basicGeneral.usbModeSetting == DeviceOperation.SetModeKind.ActiveUSBToPC)
				{
					this.rbtUSBStorage.Checked = true;
				}
				else if(basicGeneral.usbModeSetting == DeviceOperation.SetModeKind.ActiveSDToPC)
				{
					this.rbtUSBComposite.Checked = true;
				}
			}
			#endregion

			#region カード選択

			isUpdate = true;
			if(( this.cacheDeviceCommonGeneral != null )
				&& ( GetLockCondition( this.cacheDeviceCommonGeneral.strCardSelectGroup, this.cacheDeviceCommonGeneral.strCardSelectUser ) ))
			{
				isUpdate = false;
			}
			if(isUpdate)
			{
				// CardOnly checks microSD and CardPrioritized checks SD. Other media values leave
				// the buttons alone.
				if(basicGeneral.activeMediaSetting == DeviceOperation.MediaSetting.CardOnly)
				{
					this.rbtCardmicroSD.Checked = true;
				}
				else if(basicGeneral.activeMediaSetting == DeviceOperation.MediaSetting.CardPrioritized)
				{
					this.rbtCardSD.Checked = true;
				}
			}

            // Disable SD card slot
            isUpdate = true;
            // The disable-slot setting has its own lock condition, separate from card selection.
            if ((this.cacheDeviceCommonGeneral != null)
                && (GetLockCondition(this.cacheDeviceCommonGeneral.strDisableSDCardSlotGroup, this.cacheDeviceCommonGeneral.strDisableSDCardSlotUser)))
            {
                isUpdate = false;
            }
            //取得ができない端末かチェック
            if (advancedGeneral == null || (advancedGeneral.enableRemovableMedia == DeviceOperation.EnableSetting.NotSupport) ) 
            {
                // Also skipped when the advanced block is absent or marks removable media as
                // NotSupport, so the checkbox keeps its value.
                isUpdate = false;
            }
            if (isUpdate)
            {
                // EnableSetting.Disable checks the box, and any other supported value clears it.
                // Checking it also forces microSD through the box's handler.
                if (advancedGeneral.enableRemovableMedia == DeviceOperation.EnableSetting.Disable)
                {
                    //デバイスの値がDisableならチェックボックスもチェックする
                    this.chkDisableSDCard.Checked = true;
                }
                else
                {
                    this.chkDisableSDCard.Checked = false;
                }

            }

			#endregion

			#region キュー/レビュー設定
            // 再生音
			isUpdate = true;
            if ((this.cacheDeviceCommonGeneral != null)
                && (GetLockCondition(this.cacheDeviceCommonGeneral.strCueReviewSoundGroup, this.cacheDeviceCommonGeneral.strCueReviewSoundUser)))
			{
				isUpdate = false;
			}
			if(isUpdate)
			{

                // The playback block is copied to a local before it is read.
                DeviceOperation.BasicPlaybackSetting ps = basicPlayback;

				if( ps.cueReviewSoundSetting == DeviceOperation.OnOffSetting.On )
				{
					this.rbtSoundOn.Checked = true;
				}
				else
				{
					this.rbtSoundOff.Checked = true;
				}
			}
            // スピード
			isUpdate = true;
			if(( this.cacheDeviceCommonGeneral != null )
				&& ( GetLockCondition( this.cacheDeviceCommonGeneral.strCueReviewSpeedGroup, this.cacheDeviceCommonGeneral.strCueReviewSpeedUser ) ))
			{
				isUpdate = false;
			}
			if(isUpdate)
			{
                DeviceOperation.BasicPlaybackSetting ps = basicPlayback;
				// Device speeds outside 1..5 are shown as the default 3, because setting Value out
				// of the trackbar range would fail.
				if( 1 <= ps.cueReviewSpeedSetting && ps.cueReviewSpeedSetting <= 5)
				{
					this.speedTrackBar.Value = ps.cueReviewSpeedSetting;
				}
                else
                {
                    // Afterwards WriteBackOptions stores the device-derived values into the option
                    // cache.
                    this.speedTrackBar.Value = DefaultCueReviewSpeed;
                }
			}
	
            #endregion
			
			#endregion

            //DS-2600のシステム系画面の設定ではデバイスの再接続は行わない
            //アドオンオプション内でのデバイス再起動が必要な設定の為、アドオンオプション内でデバイス再起動処理にて処理する
			WriteBackOptions();
		}

        /// <summary>デバイスへの設定情報の設定処理を行います（スタンドアロンのみ）</summary>
        /// <param name="targetDevice">DS-Transfer本体デバイスとして登録されている情報</param>
        /// <param name="option">DS-Transfer本体デバイスとして登録されている情報を設定する際のオプション</param>
        /// <returns>DS-Transfer本体デバイスとして登録されている情報を設定した際の結果情報配列</returns>
		private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForStandalone(DeviceOperation.Device targetDevice, UpdateOption option)
		{
			DeviceOperation.BasicGeneralSetting basicGeneral;
			DeviceOperation.BasicPlaybackSetting basicPlayback;
			DeviceOperation.AdvancedGeneralSetting advancedGeneral;

            //デバイスからデータの取得（一般、再生、アドバンスト）
            bool result = GetDeviceInformation(targetDevice, out basicGeneral, out basicPlayback, out advancedGeneral);
            // If the device cannot be read, nothing is written, and a list of UnSupportFail
            // entries is returned instead.
            if (!result) { return GetUpdateResultListForNoData(); }//取得に失敗した場合はすべて更新不可とする

			#region UIの値からデータ設定
			// Each setting adds an entry labelled with its glossary caption. The entry is Success,
			// UnSupportFail or LockFail, decided before the actual write.
			List<DeviceSettingResult.DeviceUpdateResult> updateResultList = new List<DeviceSettingResult.DeviceUpdateResult>();
			DeviceSettingResult.DeviceUpdateResult updateResult;

			//ビープ音
			if(basicGeneral.beepLockSetting != DeviceOperation.LockSetting.Lock)
			{
				// A device value of Max means the setting is unsupported and is reported as
				// UnSupportFail. A device-side Lock is reported as LockFail.
				if(basicGeneral.beepSoundSetting != DeviceOperation.BeepSoundSetting.Max)
				{
					// With no combo selection, the device's own beep value is kept but the entry
					// is still Success.
					if( this.cboBeebSound.SelectedIndex != -1 )
					{
						basicGeneral.beepSoundSetting = ( ( BeepSoundItem )this.cboBeebSound.SelectedItem ).BeepSoundValue;
					}
					updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2032), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
					updateResultList.Add( updateResult );
				}
				else
				{
					updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2032), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
					updateResultList.Add( updateResult );
				}
			}
			else
			{
				updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2032), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
				updateResultList.Add( updateResult );
			}

			//省電力
			if(basicGeneral.sleepModeLockSetting != DeviceOperation.LockSetting.Lock)
			{
				if(basicGeneral.sleepModeSetting != DeviceOperation.SleepMode.Max)
				{
					// Any state other than the 5, 10, 30 or 60 minute buttons is written as Off.
					if( this.rbtSleepMode5min.Checked )
					{
						basicGeneral.sleepModeSetting = DeviceOperation.SleepMode.Min5;
					}
					else if(this.rbtSleepMode10min.Checked)
					{
						basicGeneral.sleepModeSetting = DeviceOperation.SleepMode.Min10;
					}
					else if( this.rbtSleepMode30min.Checked )
					{
						basicGeneral.sleepModeSetting = DeviceOperation.SleepMode.Min30;
					}
					else if( this.rbtSleepMode1h.Checked )
					{
						basicGeneral.sleepModeSetting = DeviceOperation.SleepMode.Hour1;
					}
					else
					{
						basicGeneral.sleepModeSetting = DeviceOperation.SleepMode.Off;                        
					}

					updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2452), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
					updateResultList.Add( updateResult );
				}
				else 
				{
					updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2452), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
					updateResultList.Add( updateResult );
				}
			}
			else
			{
				updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2452), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
				updateResultList.Add( updateResult );
			}

			//USBクラス
			if( basicGeneral.usbModeLockSetting != DeviceOperation.LockSetting.Lock )
			{
				// The device's current USB value must be a defined SetModeKind member; otherwise
				// the entry is UnSupportFail.
				if(Enum.IsDefined( typeof( DeviceOperation.SetModeKind ), basicGeneral.usbModeSetting ))
				{
					// Storage is written as ActiveUSBToPC and anything else as ActiveSDToPC.
					if(this.rbtUSBStorage.Checked)
					{
						basicGeneral.usbModeSetting = DeviceOperation.SetModeKind.ActiveUSBToPC;
					}
					else
					{
						basicGeneral.usbModeSetting = DeviceOperation.SetModeKind.ActiveSDToPC;
					}
					updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2453), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
					updateResultList.Add( updateResult );
				}
				else
				{
					updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2453), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
					updateResultList.Add( updateResult );
				}
			}
			else
			{
				updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2453), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
				updateResultList.Add( updateResult );
			}

			//カード選択
			if(( DeviceName != GUIResourceLib.Glossary.GetString( 3366 ) ) &&
				( DeviceName != GUIResourceLib.Glossary.GetString( 3388 ) ) &&
				( DeviceName != GUIResourceLib.Glossary.GetString( 3231 ) ) &&
                ( DeviceName != GUIResourceLib.Glossary.GetString( 3365 ) ) )
			{
				// Card selection runs only for device names outside the four excluded glossary
				// ids. A device-side lock also clears flgConnect, which blocks DeviceReconnect.
				if(basicGeneral.activeMediaLockSetting != DeviceOperation.LockSetting.Lock)
				{
					if(basicGeneral.activeMediaSetting != DeviceOperation.MediaSetting.Max)
					{
						// microSD is written as CardOnly and anything else as CardPrioritized.
						if(this.rbtCardmicroSD.Checked)
						{
							basicGeneral.activeMediaSetting = DeviceOperation.MediaSetting.CardOnly;
						}
						else
						{
							basicGeneral.activeMediaSetting = DeviceOperation.MediaSetting.CardPrioritized;
						}
						updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(3406), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
					}
					else
					{
						updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(3406), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
					}
				}
				else
				{
					this.flgConnect = false;
					updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(3406), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
				}
				// Exactly one card-selection entry is added, whichever branch set it.
				updateResultList.Add( updateResult );
			}

			//キュー/レビュー設定
			if(( DeviceName != GUIResourceLib.Glossary.GetString( 3366 ) ) &&
				( DeviceName != GUIResourceLib.Glossary.GetString( 3388 ) ) &&
				( DeviceName != GUIResourceLib.Glossary.GetString( 3402 ) ) &&
                ( DeviceName != GUIResourceLib.Glossary.GetString( 3231 ) ) )
			{
				// When the sound is locked on the device, neither sound nor speed is written and
				// only one LockFail entry, under the sound caption, is added.
				if(basicPlayback.cueReviewSoundLockSetting != DeviceOperation.LockSetting.Lock)
				{
                    if (basicPlayback.cueReviewSoundSetting != DeviceOperation.OnOffSetting.Max)
					{
						if( this.rbtSoundOn.Checked )
						{
                            basicPlayback.cueReviewSoundSetting = DeviceOperation.OnOffSetting.On;
						}
						else
						{
                            basicPlayback.cueReviewSoundSetting = DeviceOperation.OnOffSetting.Off;
						}
                        updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(3243), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
					}
					else
					{
                        updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(3243), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
					}
					updateResultList.Add( updateResult );

                    // A device speed of 250 is reported as UnSupportFail. Any other value is
                    // replaced by the slider value.
                    if (basicPlayback.cueReviewSpeedSetting != 250)
					{
                        basicPlayback.cueReviewSpeedSetting = ( byte )this.speedTrackBar.Value;
						updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(3391), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
					}
					else
					{
                        updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(3391), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
					}
					updateResultList.Add( updateResult );
				}
				else
				{
                    updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(3243), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
					updateResultList.Add( updateResult );
				}
			}

			#endregion

			#region デバイスの値を設定
			Log.Output(
				Log.LogType.Info, "DeviceCommonSettingsGeneralDetailUCForDS2600", "UpdateDataToDeviceForStandalone", "Common Settings - General情報をデバイスに設定する" );

			// resultCodeAdvanced changes only when the device section cannot be taken, because no
			// advanced write is made.
			ResultCode resultCodeGeneral = ResultCode.Success;
			ResultCode resultCodePlayback = ResultCode.Success;
            //DS-2600はアドバンストは未取得
            ResultCode resultCodeAdvanced = ResultCode.Success;

			// Both writes run under one System lock. If the lock is unavailable, all three codes
			// become ErrDeviceAccessing.
			using( DeviceOperation.AutoCriticalSection cs = new DeviceOperation.AutoCriticalSection( targetDevice, DeviceOperation.DeviceObjectKind.System ) )
			{
				if( !cs.IsEnable() )
				{
					resultCodeGeneral = ResultCode.ErrDeviceAccessing;
					resultCodePlayback = ResultCode.ErrDeviceAccessing;
					resultCodeAdvanced = ResultCode.ErrDeviceAccessing;
				}
				else
				{
					// General is written before playback. A failed write is only logged and does
					// not change the entries already built.
					resultCodeGeneral = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicGeneralSetting( basicGeneral, option );
					resultCodePlayback = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicPlaybackSetting( basicPlayback, option );
                    //アドバンストは未取得・未設定
				}
			}

			if((resultCodeGeneral != ResultCode.Success) || (resultCodePlayback != ResultCode.Success) || (resultCodeAdvanced != ResultCode.Success))
			{
				Log.Output( Log.LogType.Error, "DeviceCommonSettingsGeneralDetailUCForDS2600", "UpdateDataToDeviceForStandalone",
					string.Format( "Common Settings - General情報の設定に失敗" ) );
			}

			#endregion

			// The returned entries describe the decisions made from the UI and device state, not
			// the outcome of the writes above.
			return updateResultList.ToArray();
		}

        /// <summary>ドキュメント取得ができていない場合データに更新対象（Succes）のアイテムをすべて更新不可（UnSuppoertFail）としたリストを作成</summary>
        /// <returns>更新対象のアイテムをすべて更新不可としたリスト</returns>
        private DeviceSettingResult.DeviceUpdateResult[] GetUpdateResultListForNoData()
        {
            // The beep, sleep and USB entries are added for every device name.
            List<DeviceSettingResult.DeviceUpdateResult> updateResultList = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2032), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            updateResultList.Add(updateResult);

            updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2452), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            updateResultList.Add(updateResult);

            updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(2453), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            updateResultList.Add(updateResult);

            if ((DeviceName != GUIResourceLib.Glossary.GetString(3366)) &&
                (DeviceName != GUIResourceLib.Glossary.GetString(3388)) &&
                (DeviceName != GUIResourceLib.Glossary.GetString(3231)))
            {
                updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(3406), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(3243), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            updateResultList.Add(updateResult);

            // Disable SD card slot
            if (DeviceName == GUIResourceLib.Glossary.GetString(1031) || DeviceName == GUIResourceLib.Glossary.GetString(1033) || DeviceName == GUIResourceLib.Glossary.GetString(3389) || DeviceName == GUIResourceLib.Glossary.GetString(3390))
            {
                updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(3382), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                updateResultList.Add(updateResult);
            }

            // The cue/review sound entry is added only for these five glossary device names.
            if (DeviceName == GUIResourceLib.Glossary.GetString(1031) || DeviceName == GUIResourceLib.Glossary.GetString(1033) || DeviceName == GUIResourceLib.Glossary.GetString(3365)
                || DeviceName == GUIResourceLib.Glossary.GetString(3389) || DeviceName == GUIResourceLib.Glossary.GetString(3390))
            {
                updateResult = new DeviceSettingResult.DeviceUpdateResult(GUIResourceLib.Glossary.GetString(3243), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                updateResultList.Add(updateResult);
            }

            return updateResultList.ToArray();
        }

        /// <summary>デバイスへの設定情報の設定処理を行います（中央装置のみ）</summary>
        /// <param name="targetDevice">DS-Transfer本体デバイスとして登録されている情報</param>
        /// <param name="option">DS-Transfer本体デバイスとして登録されている情報を設定する際のオプション</param>
		private void UpdateDataToDeviceForCentralSystems(DeviceOperation.Device targetDevice, UpdateOption option)
		{
			DeviceOperation.BasicGeneralSetting basicGeneral;
			DeviceOperation.BasicPlaybackSetting basicPlayback;
			DeviceOperation.AdvancedGeneralSetting advancedGeneral;

            //デバイスからデータの取得（一般、再生、アドバンスト）
            bool result = GetDeviceInformation(targetDevice, out basicGeneral, out basicPlayback, out advancedGeneral);
            // The method writes nothing when the device cannot be read.
            if (!result) { return; } //取得に失敗した場合は処理を行わない

            //---編集枠が使用できる（OFFも含む）場合は編集枠内の値をセットする
            //＆ロック条件に従ってロック情報を設定する
            //どちらにも該当しない（ドキュメント取得できない端末である等）場合は編集枠の情報を設定しない
			#region 編集枠が使用できる（OFFも含む）場合

			#region UIの値からデータ設定
			if(basicGeneral.beepLockSetting != DeviceOperation.LockSetting.Max && this.cacheDeviceCommonGeneral != null)
			{
				// In central modes the lock itself is sent to the device: Lock when the local lock
				// condition holds, Unlock otherwise. This happens only when the device's lock
				// field is not Max and a cached element exists.
				if( GetLockCondition( this.cacheDeviceCommonGeneral.strBeepSoundGroup, this.cacheDeviceCommonGeneral.strBeepSoundUser) )
				{
					basicGeneral.beepLockSetting = DeviceOperation.LockSetting.Lock;
				}
				else
				{
					basicGeneral.beepLockSetting = DeviceOperation.LockSetting.Unlock;
				}
			}
			// The beep value is gated by beepEnableSetting rather than by the beep value, and is
			// skipped when nothing is selected.
			if(( basicGeneral.beepEnableSetting != DeviceOperation.OnOffSetting.Max ) && ( cboBeebSound.SelectedIndex != -1 ))
			{
				basicGeneral.beepSoundSetting = ( ( BeepSoundItem )this.cboBeebSound.SelectedItem ).BeepSoundValue;
			}
			#region 省電力
			if (basicGeneral.sleepModeLockSetting != DeviceOperation.LockSetting.Max && this.cacheDeviceCommonGeneral != null)
			{
				if (GetLockCondition(this.cacheDeviceCommonGeneral.strSleepModeGroup, this.cacheDeviceCommonGeneral.strSleepModeUser))
				{
					basicGeneral.sleepModeLockSetting = DeviceOperation.LockSetting.Lock;
				}
				else
				{
					basicGeneral.sleepModeLockSetting = DeviceOperation.LockSetting.Unlock;
				}
			}
			// The sleep value is written whenever the device reports a value other than Max,
			// whether or not the lock was set.
			if((basicGeneral.sleepModeSetting != DeviceOperation.SleepMode.Max))
			{
				if(this.rbtSleepMode5min.Checked)
				{
					basicGeneral.sleepModeSetting = DeviceOperation.SleepMode.Min5;
				}
				else if(this.rbtSleepMode10min.Checked)
				{
					basicGeneral.sleepModeSetting = DeviceOperation.SleepMode.Min10;
				}
				else if(this.rbtSleepMode30min.Checked)
				{
					basicGeneral.sleepModeSetting = DeviceOperation.SleepMode.Min30;
				}
				else if(this.rbtSleepMode1h.Checked)
				{
					basicGeneral.sleepModeSetting = DeviceOperation.SleepMode.Hour1;
				}
				else
				{
					basicGeneral.sleepModeSetting = DeviceOperation.SleepMode.Off;                        
				}
			}
			#endregion

			#region USBクラス
			if(basicGeneral.usbModeLockSetting != DeviceOperation.LockSetting.Max && this.cacheDeviceCommonGeneral != null)
			{
				if(GetLockCondition( this.cacheDeviceCommonGeneral.strUSBClassGroup, this.cacheDeviceCommonGeneral.strUSBClassUser ))
				{
					basicGeneral.usbModeLockSetting = DeviceOperation.LockSetting.Lock;
				}
				else
				{
					basicGeneral.usbModeLockSetting = DeviceOperation.LockSetting.Unlock;
				}
			}
			// The same defined-value test as standalone. Storage is written as ActiveUSBToPC and
			// anything else as ActiveSDToPC.
			if(Enum.IsDefined( typeof( DeviceOperation.SetModeKind ), basicGeneral.usbModeSetting ))
			{
				if(this.rbtUSBStorage.Checked)
				{
					basicGeneral.usbModeSetting = DeviceOperation.SetModeKind.ActiveUSBToPC;
				}
				else
				{
					basicGeneral.usbModeSetting = DeviceOperation.SetModeKind.ActiveSDToPC;
				}
			}
			#endregion

			#region カード選択
			// The same four device-name exclusions as the standalone card path.
			if(( DeviceName != GUIResourceLib.Glossary.GetString( 3366 ) ) &&
				( DeviceName != GUIResourceLib.Glossary.GetString( 3388 ) ) &&
				( DeviceName != GUIResourceLib.Glossary.GetString( 3231 ) ) &&
				( DeviceName != GUIResourceLib.Glossary.GetString( 3365 ) ))
			{
				if(basicGeneral.activeMediaLockSetting != DeviceOperation.LockSetting.Max && this.cacheDeviceCommonGeneral != null)
				{
					if(GetLockCondition( this.cacheDeviceCommonGeneral.strCardSelectGroup, this.cacheDeviceCommonGeneral.strCardSelectUser ))
					{
						basicGeneral.activeMediaLockSetting = DeviceOperation.LockSetting.Lock;
					}
					else
					{
						basicGeneral.activeMediaLockSetting = DeviceOperation.LockSetting.Unlock;
					}
				}
				if(basicGeneral.activeMediaSetting != DeviceOperation.MediaSetting.Max)
				{
					if(this.rbtCardmicroSD.Checked)
					{
						basicGeneral.activeMediaSetting = DeviceOperation.MediaSetting.CardOnly;
					}
					else
					{
						basicGeneral.activeMediaSetting = DeviceOperation.MediaSetting.CardPrioritized;
					}
				}
			}
			#endregion

			#region キュー/レビュー設定
			if(( DeviceName != GUIResourceLib.Glossary.GetString( 3366 ) ) &&
				( DeviceName != GUIResourceLib.Glossary.GetString( 3388 ) ) &&
				( DeviceName != GUIResourceLib.Glossary.GetString( 3402 ) ) &&
				( DeviceName != GUIResourceLib.Glossary.GetString( 3231 ) ))
			{
                // 再生音
                if (basicPlayback.cueReviewSoundLockSetting != DeviceOperation.LockSetting.Max && this.cacheDeviceCommonGeneral != null)
				{
					// The sound lock is set from the local lock condition only when the device
					// field is not Max and a cached element exists.
					if(GetLockCondition( this.cacheDeviceCommonGeneral.strCueReviewSoundGroup, this.cacheDeviceCommonGeneral.strCueReviewSoundUser ))
					{
                        basicPlayback.cueReviewSoundLockSetting = DeviceOperation.LockSetting.Lock;
					}
					else
					{
                        basicPlayback.cueReviewSoundLockSetting = DeviceOperation.LockSetting.Unlock;
					}
				}
                if (basicPlayback.cueReviewSoundSetting != DeviceOperation.OnOffSetting.Max)
				{
					if(this.rbtSoundOn.Checked)
					{
                        basicPlayback.cueReviewSoundSetting = DeviceOperation.OnOffSetting.On;
					}
					else
					{
                        basicPlayback.cueReviewSoundSetting = DeviceOperation.OnOffSetting.Off;
					}

                }
                // スピード
                if (basicPlayback.cueReviewSpeedSetting != 250)
				{
                    // The speed is written whenever the device value is not 250. No lock field is
                    // sent for speed in this path.
                    basicPlayback.cueReviewSpeedSetting = ( byte )this.speedTrackBar.Value;
                }
            }
			#endregion

			#endregion

			#region デバイスの値を設定
			Log.Output(
				Log.LogType.Info, "DeviceCommonSettingsGeneralDetailUCForDS2600", "UpdateDataToDeviceForCentralSystems", "Common Settings - General情報をデバイスに設定する" );

			ResultCode resultCodeGeneral = ResultCode.Success;
			ResultCode resultCodePlayback = ResultCode.Success;
			// DS-2600はアドバンストが存在しない
            ResultCode resultCodeAdvanced = ResultCode.Success;

			// The same single-lock write as standalone, but nothing is returned to the caller.
			using( DeviceOperation.AutoCriticalSection cs = new DeviceOperation.AutoCriticalSection( targetDevice, DeviceOperation.DeviceObjectKind.System ) )
			{
				if( !cs.IsEnable() )
				{
					resultCodeGeneral = ResultCode.ErrDeviceAccessing;
					resultCodePlayback = ResultCode.ErrDeviceAccessing;
					resultCodeAdvanced = ResultCode.ErrDeviceAccessing;
				}
				else
				{
					resultCodeGeneral = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicGeneralSetting( basicGeneral, option );
					resultCodePlayback = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetBasicPlaybackSetting( basicPlayback, option );
					//アドバンストは未取得・未設定
				}
			}

			// Failures are only logged.
			if((resultCodeGeneral != ResultCode.Success) || (resultCodePlayback != ResultCode.Success) || (resultCodeAdvanced != ResultCode.Success))
			{
				Log.Output( Log.LogType.Error, "DeviceCommonSettingsGeneralDetailUCForDS2600", "UpdateDataToDeviceForCentralSystems",
					string.Format( "Common Settings - General情報の設定に失敗" ) );
			}

			#endregion

			#endregion
		}

        /// <summary>デバイスの設定情報の初期化処理を行います（スタンドアロンのみ）</summary>
        /// <param name="targetDevice">DS-Transfer本体デバイスとして登録されている情報</param>
        /// <param name="option">DS-Transfer本体デバイスとして登録されている情報を設定する際のオプション</param>
        /// <returns></returns>
        public DeviceSettingResult.DeviceUpdateResult[] ResetDataForStandalone(DeviceOperation.Device targetDevice, UpdateOption option)
		{
			// Each unlocked setting is reset to a fixed default, and locked settings keep their
			// current control values. The result is then sent to the device through
			// UpdateDataToDevice and saved with WriteBackOptions.
			bool isUpdate = true;
			#region 個別プロファイル

			#region ビープ音

			isUpdate = true;
			if(( this.cacheDeviceCommonGeneral != null )
				&& ( GetLockCondition( this.cacheDeviceCommonGeneral.strBeepSoundGroup, this.cacheDeviceCommonGeneral.strBeepSoundUser ) ))
			{
				isUpdate = false;
			}
			if(isUpdate)
			{
				// Index 2 is the third item built in SetControls (Sound2).
				this.cboBeebSound.SelectedIndex = 2;
			}
			#endregion

			#region 省電力

			isUpdate = true;
			if(( this.cacheDeviceCommonGeneral != null )
				&& ( GetLockCondition( this.cacheDeviceCommonGeneral.strSleepModeGroup, this.cacheDeviceCommonGeneral.strSleepModeUser ) ))
			{
				isUpdate = false;
			}
			if(isUpdate)
			{
				// Sleep resets to 10 minutes, not to OFF.
				this.rbtSleepMode10min.Checked = true;
			}
			#endregion

			#region USBクラス

			isUpdate = true;
			if(( this.cacheDeviceCommonGeneral != null )
				&& ( GetLockCondition( this.cacheDeviceCommonGeneral.strUSBClassGroup, this.cacheDeviceCommonGeneral.strUSBClassUser ) ))
			{
				isUpdate = false;
			}
			if(isUpdate)
			{
				// USB resets to Composite, which the device write maps to ActiveSDToPC.
				this.rbtUSBComposite.Checked = true;
			}
			#endregion

			#region カード選択

			isUpdate = true;
			if(( this.cacheDeviceCommonGeneral != null )
				&& ( GetLockCondition( this.cacheDeviceCommonGeneral.strCardSelectGroup, this.cacheDeviceCommonGeneral.strCardSelectUser ) ))
			{
				isUpdate = false;
			}
			if(isUpdate)
			{
				// SD is checked first. Clearing the checkbox below only re-enables SD and does not
				// change this choice.
				this.rbtCardSD.Checked = true;
			}

            //Disable SD Card チェックを入れていない側に初期化
            isUpdate = true;
            if ((this.cacheDeviceCommonGeneral != null)
                && (GetLockCondition(this.cacheDeviceCommonGeneral.strDisableSDCardSlotGroup, this.cacheDeviceCommonGeneral.strDisableSDCardSlotUser)))
            {
                isUpdate = false;
            }
            if (isUpdate)
            {
                this.chkDisableSDCard.Checked = false;
            }

			#endregion

			#region キュー/レビュー設定

			isUpdate = true;
			if(( this.cacheDeviceCommonGeneral != null )
				&& ( GetLockCondition( this.cacheDeviceCommonGeneral.strCueReviewSoundGroup, this.cacheDeviceCommonGeneral.strCueReviewSoundUser ) ))
			{
				isUpdate = false;
			}
			if(isUpdate)
			{
				// Cue/review sound resets to OFF.
				this.rbtSoundOff.Checked = true;
			}
			isUpdate = true;
			if(( this.cacheDeviceCommonGeneral != null )
				&& ( GetLockCondition( this.cacheDeviceCommonGeneral.strCueReviewSpeedGroup, this.cacheDeviceCommonGeneral.strCueReviewSpeedUser ) ))
			{
				isUpdate = false;
			}
			if(isUpdate)
			{
				// Speed resets to 3, the same value as a fresh control.
				this.speedTrackBar.Value = DefaultCueReviewSpeed;
			}

			#endregion

			#endregion
            //DS-2600のシステム系画面の設定ではデバイスの再接続は行わない
            //アドオンオプション内でのデバイス再起動が必要な設定の為、アドオンオプション内でデバイス再起動処理にて処理する
			DeviceSettingResult.DeviceUpdateResult[] deviceSettingResults = UpdateDataToDevice( targetDevice, option );

			// The option cache is written after the device write and regardless of its results,
			// which are returned unchanged.
			WriteBackOptions();
			return deviceSettingResults;
		}

		/// <summary>
		/// ラジオボタンのチェック状態が変更された際の処理です
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">発生したイベント情報</param>
		private void RadioButton_CheckedChanged(object sender, EventArgs e)
		{
			// A change of radio selection raises CheckedChanged on both buttons. Acting only on
			// the newly checked one calls ApplySetting once per change.
			RadioButton radio = ( RadioButton )sender;
			if(radio.Checked)
			{
				ApplySetting();
			}
		}

		/// <summary>
		/// チェックボックスのチェック状態が変更された際の処理です
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">発生したイベント情報</param>
		private void chkDisableSDCard_CheckedChanged(object sender, EventArgs e)
		{
			// The card buttons are adjusted first, which can raise their own CheckedChanged, and
			// then ApplySetting runs for the checkbox change.
			CheckBox_CheckedChangedForchkDisableSDCard();
			ApplySetting();
		}

		/// <summary>
		/// トラックバーに対するスクロール操作が行われた際の処理です
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">発生したイベント情報</param>
		private void speedTrackBar_Scroll(object sender, EventArgs e)
		{
			// Scroll is raised by mouse or keyboard movement of the slider. Setting Value in code
			// does not raise it.
			ApplySetting();
		}

		/// <summary>
		/// ビープ音のコンボボックスのインデックスが
		/// 変更された際の処理です
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">発生したイベント情報</param>
		private void cboBeebSound_SelectedIndexChanged(object sender, EventArgs e)
		{
			// SelectedIndexChanged also fires when SelectedIndex is set in code, as in
			// SetControls, the load paths and the reset.
			ApplySetting();
		}
	}
}
