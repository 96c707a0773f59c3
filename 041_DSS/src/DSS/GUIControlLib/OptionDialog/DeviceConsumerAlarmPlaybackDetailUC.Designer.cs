using System;
using System.Collections;
using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    partial class DeviceConsumerAlarmPlaybackDetailUC
    {
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.grpAlarmSetting = new System.Windows.Forms.GroupBox();
            this.cboAlarmSettingNo = new System.Windows.Forms.ComboBox();
            this.grpType = new System.Windows.Forms.GroupBox();
            this.grpFile = new System.Windows.Forms.GroupBox();
            this.btnSelectFile = new System.Windows.Forms.Button();
            this.txtFile = new System.Windows.Forms.TextBox();
            this.grpSound = new System.Windows.Forms.GroupBox();
            this.rbtAlarmSound3 = new System.Windows.Forms.RadioButton();
            this.rbtAlarmSound1 = new System.Windows.Forms.RadioButton();
            this.rbtAlarmSound2 = new System.Windows.Forms.RadioButton();
            this.grpPattern = new System.Windows.Forms.GroupBox();
            this.rbtSoundFile = new System.Windows.Forms.RadioButton();
            this.rbtFileOnly = new System.Windows.Forms.RadioButton();
            this.rbtSoundOnly = new System.Windows.Forms.RadioButton();
            this.grpVolume = new System.Windows.Forms.GroupBox();
            this.lblMax = new System.Windows.Forms.Label();
            this.lblMin = new System.Windows.Forms.Label();
            this.tkbVolume = new System.Windows.Forms.TrackBar();
            this.grpSchedule = new System.Windows.Forms.GroupBox();
            this.dtpTime = new System.Windows.Forms.DateTimePicker();
            this.dtpDate = new System.Windows.Forms.DateTimePicker();
            this.cboSchedule = new System.Windows.Forms.ComboBox();
            this.lblTime = new System.Windows.Forms.Label();
            this.lblDate = new System.Windows.Forms.Label();
            this.lblSchedule = new System.Windows.Forms.Label();
            this.grpAarmOnOff = new System.Windows.Forms.GroupBox();
            this.rbtAlarmOff = new System.Windows.Forms.RadioButton();
            this.rbtAlarmOn = new System.Windows.Forms.RadioButton();
            this.grpAlarmSetting.SuspendLayout();
            this.grpType.SuspendLayout();
            this.grpFile.SuspendLayout();
            this.grpSound.SuspendLayout();
            this.grpPattern.SuspendLayout();
            this.grpVolume.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tkbVolume)).BeginInit();
            this.grpSchedule.SuspendLayout();
            this.grpAarmOnOff.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpAlarmSetting
            // 
            this.grpAlarmSetting.Controls.Add(this.cboAlarmSettingNo);
            this.grpAlarmSetting.Controls.Add(this.grpType);
            this.grpAlarmSetting.Controls.Add(this.grpVolume);
            this.grpAlarmSetting.Controls.Add(this.grpSchedule);
            this.grpAlarmSetting.Controls.Add(this.grpAarmOnOff);
            this.grpAlarmSetting.Location = new System.Drawing.Point(8, 5);
            this.grpAlarmSetting.Name = "grpAlarmSetting";
            this.grpAlarmSetting.Size = new System.Drawing.Size(535, 344);
            this.grpAlarmSetting.TabIndex = 0;
            this.grpAlarmSetting.TabStop = false;
            this.grpAlarmSetting.Text = "grpAlarmSetting";
            // 
            // cboAlarmSettingNo
            // 
            this.cboAlarmSettingNo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboAlarmSettingNo.FormattingEnabled = true;
            this.cboAlarmSettingNo.Location = new System.Drawing.Point(454, 0);
            this.cboAlarmSettingNo.Name = "cboAlarmSettingNo";
            this.cboAlarmSettingNo.Size = new System.Drawing.Size(66, 25);
            this.cboAlarmSettingNo.TabIndex = 0;
            // 
            // grpType
            // 
            this.grpType.Controls.Add(this.grpFile);
            this.grpType.Controls.Add(this.grpSound);
            this.grpType.Controls.Add(this.grpPattern);
            this.grpType.Location = new System.Drawing.Point(275, 20);
            this.grpType.Name = "grpType";
            this.grpType.Size = new System.Drawing.Size(245, 310);
            this.grpType.TabIndex = 4;
            this.grpType.TabStop = false;
            this.grpType.Text = "grpType";
            // 
            // grpFile
            // 
            this.grpFile.Controls.Add(this.btnSelectFile);
            this.grpFile.Controls.Add(this.txtFile);
            this.grpFile.Location = new System.Drawing.Point(15, 232);
            this.grpFile.Name = "grpFile";
            this.grpFile.Size = new System.Drawing.Size(214, 60);
            this.grpFile.TabIndex = 2;
            this.grpFile.TabStop = false;
            this.grpFile.Text = "grpFile";
            // 
            // btnSelectFile
            // 
            this.btnSelectFile.Location = new System.Drawing.Point(161, 24);
            this.btnSelectFile.Name = "btnSelectFile";
            this.btnSelectFile.Size = new System.Drawing.Size(25, 23);
            this.btnSelectFile.TabIndex = 1;
            this.btnSelectFile.Text = "btnSelectFile";
            this.btnSelectFile.UseVisualStyleBackColor = true;
            // 
            // txtFile
            // 
            this.txtFile.Location = new System.Drawing.Point(20, 25);
            this.txtFile.Name = "txtFile";
            this.txtFile.ReadOnly = true;
            this.txtFile.Size = new System.Drawing.Size(135, 25);
            this.txtFile.TabIndex = 0;
            // 
            // grpSound
            // 
            this.grpSound.Controls.Add(this.rbtAlarmSound3);
            this.grpSound.Controls.Add(this.rbtAlarmSound1);
            this.grpSound.Controls.Add(this.rbtAlarmSound2);
            this.grpSound.Location = new System.Drawing.Point(15, 126);
            this.grpSound.Name = "grpSound";
            this.grpSound.Size = new System.Drawing.Size(214, 100);
            this.grpSound.TabIndex = 1;
            this.grpSound.TabStop = false;
            this.grpSound.Text = "grpSound";
            // 
            // rbtAlarmSound3
            // 
            this.rbtAlarmSound3.AutoSize = true;
            this.rbtAlarmSound3.Location = new System.Drawing.Point(15, 70);
            this.rbtAlarmSound3.Name = "rbtAlarmSound3";
            this.rbtAlarmSound3.Size = new System.Drawing.Size(134, 21);
            this.rbtAlarmSound3.TabIndex = 2;
            this.rbtAlarmSound3.Text = "rbtAlarmSound3";
            this.rbtAlarmSound3.UseVisualStyleBackColor = true;
            // 
            // rbtAlarmSound1
            // 
            this.rbtAlarmSound1.AutoSize = true;
            this.rbtAlarmSound1.Location = new System.Drawing.Point(15, 20);
            this.rbtAlarmSound1.Name = "rbtAlarmSound1";
            this.rbtAlarmSound1.Size = new System.Drawing.Size(134, 21);
            this.rbtAlarmSound1.TabIndex = 0;
            this.rbtAlarmSound1.Text = "rbtAlarmSound1";
            this.rbtAlarmSound1.UseVisualStyleBackColor = true;
            // 
            // rbtAlarmSound2
            // 
            this.rbtAlarmSound2.AutoSize = true;
            this.rbtAlarmSound2.Location = new System.Drawing.Point(15, 45);
            this.rbtAlarmSound2.Name = "rbtAlarmSound2";
            this.rbtAlarmSound2.Size = new System.Drawing.Size(134, 21);
            this.rbtAlarmSound2.TabIndex = 1;
            this.rbtAlarmSound2.Text = "rbtAlarmSound2";
            this.rbtAlarmSound2.UseVisualStyleBackColor = true;
            // 
            // grpPattern
            // 
            this.grpPattern.Controls.Add(this.rbtSoundFile);
            this.grpPattern.Controls.Add(this.rbtFileOnly);
            this.grpPattern.Controls.Add(this.rbtSoundOnly);
            this.grpPattern.Location = new System.Drawing.Point(15, 20);
            this.grpPattern.Name = "grpPattern";
            this.grpPattern.Size = new System.Drawing.Size(214, 100);
            this.grpPattern.TabIndex = 0;
            this.grpPattern.TabStop = false;
            this.grpPattern.Text = "grpPattern";
            // 
            // rbtSoundFile
            // 
            this.rbtSoundFile.AutoSize = true;
            this.rbtSoundFile.Location = new System.Drawing.Point(16, 70);
            this.rbtSoundFile.Name = "rbtSoundFile";
            this.rbtSoundFile.Size = new System.Drawing.Size(111, 21);
            this.rbtSoundFile.TabIndex = 2;
            this.rbtSoundFile.Text = "rbtSoundFile";
            this.rbtSoundFile.UseVisualStyleBackColor = true;
            // 
            // rbtFileOnly
            // 
            this.rbtFileOnly.AutoSize = true;
            this.rbtFileOnly.Location = new System.Drawing.Point(16, 45);
            this.rbtFileOnly.Name = "rbtFileOnly";
            this.rbtFileOnly.Size = new System.Drawing.Size(99, 21);
            this.rbtFileOnly.TabIndex = 1;
            this.rbtFileOnly.Text = "rbtFileOnly";
            this.rbtFileOnly.UseVisualStyleBackColor = true;
            // 
            // rbtSoundOnly
            // 
            this.rbtSoundOnly.AutoSize = true;
            this.rbtSoundOnly.Location = new System.Drawing.Point(15, 20);
            this.rbtSoundOnly.Name = "rbtSoundOnly";
            this.rbtSoundOnly.Size = new System.Drawing.Size(118, 21);
            this.rbtSoundOnly.TabIndex = 0;
            this.rbtSoundOnly.Text = "rbtSoundOnly";
            this.rbtSoundOnly.UseVisualStyleBackColor = true;
            // 
            // grpVolume
            // 
            this.grpVolume.Controls.Add(this.lblMax);
            this.grpVolume.Controls.Add(this.lblMin);
            this.grpVolume.Controls.Add(this.tkbVolume);
            this.grpVolume.Location = new System.Drawing.Point(15, 207);
            this.grpVolume.Name = "grpVolume";
            this.grpVolume.Size = new System.Drawing.Size(245, 78);
            this.grpVolume.TabIndex = 3;
            this.grpVolume.TabStop = false;
            this.grpVolume.Text = "grpVolume";
            // 
            // lblMax
            // 
            this.lblMax.Location = new System.Drawing.Point(137, 50);
            this.lblMax.Name = "lblMax";
            this.lblMax.Size = new System.Drawing.Size(100, 17);
            this.lblMax.TabIndex = 2;
            this.lblMax.Text = "lblMax";
            this.lblMax.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblMin
            // 
            this.lblMin.AutoSize = true;
            this.lblMin.Location = new System.Drawing.Point(6, 50);
            this.lblMin.Name = "lblMin";
            this.lblMin.Size = new System.Drawing.Size(44, 17);
            this.lblMin.TabIndex = 1;
            this.lblMin.Text = "lblMin";
            // 
            // tkbVolume
            // 
            this.tkbVolume.Location = new System.Drawing.Point(15, 20);
            this.tkbVolume.Maximum = 30;
            this.tkbVolume.Name = "tkbVolume";
            this.tkbVolume.Size = new System.Drawing.Size(211, 56);
            this.tkbVolume.TabIndex = 0;
            this.tkbVolume.TickStyle = System.Windows.Forms.TickStyle.None;
            // 
            // grpSchedule
            // 
            this.grpSchedule.Controls.Add(this.dtpTime);
            this.grpSchedule.Controls.Add(this.dtpDate);
            this.grpSchedule.Controls.Add(this.cboSchedule);
            this.grpSchedule.Controls.Add(this.lblTime);
            this.grpSchedule.Controls.Add(this.lblDate);
            this.grpSchedule.Controls.Add(this.lblSchedule);
            this.grpSchedule.Location = new System.Drawing.Point(15, 76);
            this.grpSchedule.Name = "grpSchedule";
            this.grpSchedule.Size = new System.Drawing.Size(245, 125);
            this.grpSchedule.TabIndex = 2;
            this.grpSchedule.TabStop = false;
            this.grpSchedule.Text = "grpSchedule";
            // 
            // dtpTime
            // 
            this.dtpTime.CustomFormat = "tt hh : mm";
            this.dtpTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpTime.Location = new System.Drawing.Point(100, 92);
            this.dtpTime.Name = "dtpTime";
            this.dtpTime.ShowUpDown = true;
            this.dtpTime.Size = new System.Drawing.Size(121, 25);
            this.dtpTime.TabIndex = 5;
            // 
            // dtpDate
            // 
            this.dtpDate.CustomFormat = FORMAT_DATE;
            this.dtpDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpDate.Location = new System.Drawing.Point(100, 57);
            this.dtpDate.Name = "dtpDate";
            this.dtpDate.ShowUpDown = true;
            this.dtpDate.Size = new System.Drawing.Size(121, 25);
            this.dtpDate.TabIndex = 3;
            // 
            // cboSchedule
            // 
            this.cboSchedule.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboSchedule.FormattingEnabled = true;
            this.cboSchedule.Location = new System.Drawing.Point(100, 23);
            this.cboSchedule.Name = "cboSchedule";
            this.cboSchedule.Size = new System.Drawing.Size(121, 25);
            this.cboSchedule.TabIndex = 1;
            // 
            // lblTime
            // 
            this.lblTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblTime.Location = new System.Drawing.Point(9, 95);
            this.lblTime.Name = "lblTime";
            this.lblTime.Size = new System.Drawing.Size(85, 15);
            this.lblTime.TabIndex = 4;
            this.lblTime.Text = "lblTime";
            this.lblTime.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblDate
            // 
            this.lblDate.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblDate.Location = new System.Drawing.Point(9, 60);
            this.lblDate.Name = "lblDate";
            this.lblDate.Size = new System.Drawing.Size(85, 15);
            this.lblDate.TabIndex = 2;
            this.lblDate.Text = "lblDate";
            this.lblDate.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblSchedule
            // 
            this.lblSchedule.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.lblSchedule.Location = new System.Drawing.Point(9, 26);
            this.lblSchedule.Name = "lblSchedule";
            this.lblSchedule.Size = new System.Drawing.Size(85, 15);
            this.lblSchedule.TabIndex = 0;
            this.lblSchedule.Text = "lblSchedule";
            this.lblSchedule.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // grpAarmOnOff
            // 
            this.grpAarmOnOff.Controls.Add(this.rbtAlarmOff);
            this.grpAarmOnOff.Controls.Add(this.rbtAlarmOn);
            this.grpAarmOnOff.Location = new System.Drawing.Point(15, 20);
            this.grpAarmOnOff.Name = "grpAarmOnOff";
            this.grpAarmOnOff.Size = new System.Drawing.Size(245, 50);
            this.grpAarmOnOff.TabIndex = 1;
            this.grpAarmOnOff.TabStop = false;
            this.grpAarmOnOff.Text = "grpAarmOnOff";
            // 
            // rbtAlarmOff
            // 
            this.rbtAlarmOff.AutoSize = true;
            this.rbtAlarmOff.Location = new System.Drawing.Point(120, 20);
            this.rbtAlarmOff.Name = "rbtAlarmOff";
            this.rbtAlarmOff.Size = new System.Drawing.Size(104, 21);
            this.rbtAlarmOff.TabIndex = 1;
            this.rbtAlarmOff.Text = "rbtAlarmOff";
            this.rbtAlarmOff.UseVisualStyleBackColor = true;
            // 
            // rbtAlarmOn
            // 
            this.rbtAlarmOn.AutoSize = true;
            this.rbtAlarmOn.Location = new System.Drawing.Point(15, 20);
            this.rbtAlarmOn.Name = "rbtAlarmOn";
            this.rbtAlarmOn.Size = new System.Drawing.Size(104, 21);
            this.rbtAlarmOn.TabIndex = 0;
            this.rbtAlarmOn.Text = "rbtAlarmOn";
            this.rbtAlarmOn.UseVisualStyleBackColor = true;
            // 
            // DeviceConsumerAlarmPlaybackDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpAlarmSetting);
            this.Name = "DeviceConsumerAlarmPlaybackDetailUC";
            this.grpAlarmSetting.ResumeLayout(false);
            this.grpType.ResumeLayout(false);
            this.grpFile.ResumeLayout(false);
            this.grpFile.PerformLayout();
            this.grpSound.ResumeLayout(false);
            this.grpSound.PerformLayout();
            this.grpPattern.ResumeLayout(false);
            this.grpPattern.PerformLayout();
            this.grpVolume.ResumeLayout(false);
            this.grpVolume.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tkbVolume)).EndInit();
            this.grpSchedule.ResumeLayout(false);
            this.grpAarmOnOff.ResumeLayout(false);
            this.grpAarmOnOff.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 設定項目
        /// </summary>
        private enum SettingItem
        {
            /// Alarm On/Off
            AlarmOnOff = 0x00000001,
            /// Schedule
            Schedule = 0x00000002,
            /// Schedule Schedule
            ScheduleSchedule = 0x00000004,
            /// Schedule Data
            ScheduleDate = 0x00000008,
            /// Schedule Time
            ScheduleTime = 0x00000010,
            /// Volume
            Volume = 0x00000020,
            /// Pattern
            Pattern = 0x00000040,
            /// Pattern Sound Only
            PatternSoundOnly = 0x00000080,
            /// Pattern File Only
            PatternFileOnly = 0x00000100,
            /// Pattern Sound+File
            PatternSoundFile = 0x00000200,
            /// Sound
            Sound = 0x00000400,
            /// File
            File = 0x00000800
        }

        /// <summary>
        /// パターン設定列挙
        /// </summary>
        private enum Pattern
        {
            /// <summary>
            /// Sound only
            /// </summary>
            SoundOnly = 1,
            /// <summary>
            /// File only
            /// </summary>
            FileOnly,
            /// <summary>
            /// Sound + File
            /// </summary>
            SoundFile
        }

        #region local_variable

        /// <summary>DS-50/40/30で有効な設定項目のマスク値</summary>
        private const int ITEMSTATUS_DS50_40_30 = 3831;

        /// <summary>DS-50の機種名</summary>
        private const string ds50ModelName = "DS-50";
        /// <summary>DS-40の機種名</summary>
        private const string ds40ModelName = "DS-40";
        /// <summary>DS-30の機種名</summary>
        private const string ds30ModelName = "DS-30";

        /// <summary>
        /// グループのGUI
        /// </summary>
        private System.Windows.Forms.GroupBox grpAlarmSetting;
        /// <summary>アラーム設定グループ</summary>
        private System.Windows.Forms.GroupBox grpType;
        /// <summary>ファイル設定グループ</summary>
        private System.Windows.Forms.GroupBox grpFile;
        /// <summary>再生方法設定グループ</summary>
        private System.Windows.Forms.GroupBox grpSound;
        /// <summary>Patternグループ</summary>
        private System.Windows.Forms.GroupBox grpPattern;
        /// <summary>音量設定グループ</summary>
        private System.Windows.Forms.GroupBox grpVolume;
        /// <summary>スケジュール設定グループ</summary>
        private System.Windows.Forms.GroupBox grpSchedule;
        /// <summary>アラーム設定</summary>
        private System.Windows.Forms.GroupBox grpAarmOnOff;

        /// <summary>アラーム（On/Off）のGUI </summary>
        private System.Windows.Forms.RadioButton rbtAlarmOff;
        private System.Windows.Forms.RadioButton rbtAlarmOn;

        private System.Windows.Forms.RadioButton rbtAlarmSound3;
        private System.Windows.Forms.RadioButton rbtAlarmSound1;
        private System.Windows.Forms.RadioButton rbtAlarmSound2;

        private System.Windows.Forms.RadioButton rbtSoundFile;
        private System.Windows.Forms.RadioButton rbtFileOnly;
        private System.Windows.Forms.RadioButton rbtSoundOnly;

        private System.Windows.Forms.TrackBar tkbVolume;

        private System.Windows.Forms.DateTimePicker dtpTime;
        private System.Windows.Forms.DateTimePicker dtpDate;
        private System.Windows.Forms.ComboBox cboSchedule;

        private System.Windows.Forms.Label lblTime;
        private System.Windows.Forms.Label lblDate;
        private System.Windows.Forms.Label lblSchedule;
        private System.Windows.Forms.Label lblMax;
        private System.Windows.Forms.Label lblMin;

        private System.Windows.Forms.Button btnSelectFile;
        private System.Windows.Forms.TextBox txtFile;

        private System.Windows.Forms.ComboBox cboAlarmSettingNo;

        /// <summary>アラーム設定情報</summary>
        private OptionManagement.CfgDvElmtAlarmPlayback _objCfgDvElmtAlarmPlayback;

        /// <summary>ハッシュテーブルキー</summary>
        private string _strHashtableKey;

        /// <summary>アラーム設定情報(現在表示している情報)</summary>
        private System.Collections.ArrayList _arrAlarmSettings;
        /// <summary>アラーム設定ラジオボタンのグループ</summary>
        private readonly RadioButton[] _rbtAlarmGroup;

        /// <summary>Timer Pattern設定ラジオボタングループ</summary>
        private readonly RadioButton[] _rbtTypePatternGroup;

        /// <summary>ProfessSound0～2設定ラジオボタングループ</summary>
        private readonly RadioButton[] _rbtTypeSoundGroup;

        /// <summary>Timer Patternで有効になるようにするマスク値</summary>
        private readonly int[] _PatternEnabledBit;

        /// <summary>DS-50時のデフォルト</summary>
        private readonly object[] DEFAULT_DS50;

        /// <summary>TEXTを設定するコントロール</summary>
        private readonly Control[] TEXT_CONTROL;

        /// <summary>TEXTを設定するコントロールのGlossaryID</summary>
        private readonly int[] TEXT_ID;

        private readonly object[] TIMER_SETTING_P1;
        private readonly int[] SCHEDULE_P1;

        /// <summary>時間のオフセット</summary>
        private const int SCHEDULE_OFFSET_P1 = 1;

        private readonly System.Collections.Generic.List<DSS.DeviceOperation.Device> deviceList =
            new System.Collections.Generic.List<DSS.DeviceOperation.Device>();

        /// <summary>
        /// ラジオボタンのインデックスとXMLのパターン値との間のoffset値
        /// </summary>
        private const int PATTERN_XML_OFFSET = 1;

        /// <summary>アラーム時間のデフォルト</summary>
        private const string DEFAULT_TIME = "0000";
        /// <summary>アラーム音量のデフォルト</summary>
        private const int DEFAULT_VOLUME = 15;

        private int _SelectedNo;

        private System.Collections.Hashtable _hstAlarmFies;

        private class AlarmFileSetting
        {
            internal DSS.DeviceOperation.DeviceVoiceFolderNo folder;
            internal string file;

            internal AlarmFileSetting()
            {
                folder = DSS.DeviceOperation.DeviceVoiceFolderNo.NO_FOLDER;
                file = string.Empty;
            }
        }

        #endregion

        #region constructor

        public DeviceConsumerAlarmPlaybackDetailUC()
        {
            InitializeComponent();

            _hstAlarmFies = new System.Collections.Hashtable();

            _rbtAlarmGroup = new RadioButton[] 
            { 
                rbtAlarmOff, 
                rbtAlarmOn
            };

            _rbtTypePatternGroup = new RadioButton[]
            {
                rbtSoundOnly,
                rbtFileOnly,
                rbtSoundFile
            };

            _rbtTypeSoundGroup = new RadioButton[]
            {
                rbtAlarmSound1,
                rbtAlarmSound2,
                rbtAlarmSound3
            };

            _PatternEnabledBit = new int[]
            {
                (int)SettingItem.PatternSoundOnly,
                (int)SettingItem.PatternFileOnly,
                (int)SettingItem.PatternSoundFile
            };

            // テキストを設定するコントロール
            TEXT_CONTROL = new Control[]
            {   // Consumerでの表示順に設定
                grpAlarmSetting,	// Alarm Playback
                grpAarmOnOff,		//  Alarm On/Off
                rbtAlarmOn,			//      On
                rbtAlarmOff,		//      Off
                grpSchedule,		//  Schedule
                lblSchedule,		//      Schedule
                lblDate,			//      Date
                lblTime,			//      Time
                grpVolume,			//  Volume
                lblMin,     		//      Volume min
                lblMax,     		//      Volume max
                grpType,			//  Type
                grpPattern,			//      pattern
                rbtSoundOnly,		//          Sound only
                rbtFileOnly,		//          file only
                rbtSoundFile,		//          Sound+file
                grpSound,			//      Sound
                grpFile				//      File
            };

            // テキストを設定するコントロールのGlossaryID
            TEXT_ID = new int[]
            {   // Consumerでの表示順に設定
                2005,							// Alarm Playback
                2004,							//  Alarm On/Off
                2220,							//      On
                2219,							//      Off
                2283,							//  Schedule
                2283,							//      Schedule               
                1019,							//      Data
                2326,							//      Time
                2445,							//  Volume
                2201,							//      Volume min
                2196,							//      Volume max
                2332,							//  Type
                2232,							//      Pattern
                2308,							//          Sound only
                2143,							//          File only
                2306,							//          Sound+File
                2305,							//      Sound
                2446							//      File 
            };

            TIMER_SETTING_P1 = new object[]
            {
                SCHEDULE_OFFSET_P1,
                SCHEDULE_OFFSET_P1 + 1,
                SCHEDULE_OFFSET_P1 + 2
            };

            SCHEDULE_P1 = new int[]
            {   
                2135,
                2208,
                2331,
                2386,
                2325,
                2156,
                2281,
                2321,
                2206,
                2207,
                2222
            };

            DEFAULT_DS50 = new object[]
            {   // AlarmOnOff,Schedule,Time,Volume,Pattern,Sound,File,FileFolder
                (int)DSS.DeviceOperation.OnOffSetting.INITIAL_VALUE,
                (int)DSS.DeviceOperation.Schedule.EVERY,
                DEFAULT_TIME,
                DEFAULT_VOLUME,
                Pattern.SoundOnly,
                (int)DSS.DeviceOperation.AlarmSoundKind.KIND_NORMAL,
                string.Empty,
                DSS.DeviceOperation.DeviceVoiceFolderNo.NO_FOLDER
            };

        }

        #endregion

        #region method

        #region SettingDetailUC

        /// <summary>
        /// リソースファイル、オプションファイルから情報を読み取り、画面の値を設定する。
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            SetControls();
        }

        #endregion

        /// <summary>
        /// リソースファイル、オプションファイルから情報を読み取り、画面の値を設定する。
        /// </summary>
        private void SetControls()
        {
            // Labelの設定
            SetControlText(TEXT_CONTROL, TEXT_ID);

            // ProfessSound0～2は、ラベルの設定でGlossaryID2006+数字を使用しているので、特別に記述する。
            rbtAlarmSound1.Text = GUIResourceLib.Glossary.GetString(2006) + " 1";
            rbtAlarmSound2.Text = GUIResourceLib.Glossary.GetString(2006) + " 2";
            rbtAlarmSound3.Text = GUIResourceLib.Glossary.GetString(2006) + " 3";

            // File選択ボタン
            btnSelectFile.Text = "...";

            // コントロールの有効、無効設定。
            ChangeControlStatus();

            // イベントの登録。
            SetControlChandedEvent(this.Controls);

            //基底画面でイベントが登録されているので、削除します。
            RemoveControlChandedEvent(this.cboAlarmSettingNo);
            cboAlarmSettingNo.SelectedIndexChanged += new EventHandler(cboAlarmSettingNo_SelectedIndexChanged);
            cboAlarmSettingNo.Enter += new EventHandler(cboAlarmSettingNo_Enter);

            //基底画面でイベントが登録されているので、削除します。
            RemoveControlChandedEvent(grpPattern.Controls);
            rbtSoundOnly.CheckedChanged += new EventHandler(PatternRadio_CheckedChanged);

            //基底画面でイベントが登録されているので、削除します。
            RemoveControlChandedEvent(grpFile.Controls);
            btnSelectFile.Click += new EventHandler(btnSelectFile_Click);
            txtFile.TextChanged += new EventHandler(TextBox_Changed);
        }

        /// <summary>
        /// 機種に応じて、コントロールの有効、無効と選択項目を設定する。
        /// </summary>
        private void ChangeControlStatus()
        {
            int scheduleSelectingStatus = 0;
            object[] arrayScheduleP2 = null;
            int[] scheduleP1 = null;

            if (DeviceName == GUIResourceLib.Glossary.GetString(2434))
            {
                scheduleSelectingStatus = ITEMSTATUS_DS50_40_30;
                arrayScheduleP2 = TIMER_SETTING_P1;
                scheduleP1 = SCHEDULE_P1;
            }

            SetComboItems(cboAlarmSettingNo, arrayScheduleP2);

            // Enable select
            SetControlEnabled(grpAarmOnOff, (int)SettingItem.AlarmOnOff, scheduleSelectingStatus);
            SetControlEnabled(grpSchedule, (int)SettingItem.Schedule, scheduleSelectingStatus);
            if (grpSchedule.Enabled)
            {
                SetComboItems(cboSchedule, scheduleP1);

                SetControlEnabled(cboSchedule, (int)SettingItem.ScheduleSchedule, scheduleSelectingStatus);
                SetControlEnabled(lblSchedule, (int)SettingItem.ScheduleSchedule, scheduleSelectingStatus);
                SetControlEnabled(dtpDate, (int)SettingItem.ScheduleDate, scheduleSelectingStatus);
                SetControlEnabled(lblDate, (int)SettingItem.ScheduleDate, scheduleSelectingStatus);
                SetControlEnabled(dtpTime, (int)SettingItem.ScheduleTime, scheduleSelectingStatus);
                SetControlEnabled(lblTime, (int)SettingItem.ScheduleTime, scheduleSelectingStatus);
            }
            SetControlEnabled(grpVolume, (int)SettingItem.Volume, scheduleSelectingStatus);
            SetControlEnabled(grpPattern, (int)SettingItem.Pattern, scheduleSelectingStatus);
            if (grpPattern.Enabled)
            {
                SetControlEnabled(_rbtTypePatternGroup, _PatternEnabledBit, scheduleSelectingStatus);
            }
            SetControlEnabled(grpSound, (int)SettingItem.Sound, scheduleSelectingStatus);
            SetControlEnabled(grpFile, (int)SettingItem.File, scheduleSelectingStatus);
        }

        /// <summary>
        /// 画面の値をcacheDeviceに書き込む。<br />
        /// cacheDeviceをOptionManagerに設定。<br />
        /// </summary>
        /// <returns>true 書き込み成功<br />false　書き込み失敗</returns>
        public override bool WriteBackOptions()
        {
            bool blnSetCfgDvDevice = false;

            if (cacheDevice != null && _objCfgDvElmtAlarmPlayback != null)
            {
                blnSetCfgDvDevice = base.WriteBackOptions();
            }

            if (blnSetCfgDvDevice)
            {
                SaveSetting();
                _objCfgDvElmtAlarmPlayback.arrAlarmSettingList = _arrAlarmSettings;

                Hashtable hashtable = cacheDevice.hstElementList;
                hashtable[_strHashtableKey] = _objCfgDvElmtAlarmPlayback;
                cacheDevice.hstElementList = hashtable;

                blnSetCfgDvDevice = (((OptionManagement.IOptionManager)CacheOptionManager).SetCfgDvDevice(cacheDevice) == OptionManagement.Return.Success);
            }

            return blnSetCfgDvDevice;
        }

        /// <summary>
        /// 画面の値を_arrAlarmSettingsに書き込む。
        /// </summary>
        private void SaveSetting()
        {
            SaveSetting(cboAlarmSettingNo.SelectedIndex);
        }

        /// <summary>
        /// 指定したIndexの値を_arrAlarmSettingsに書き込む。
        /// </summary>
        /// <param name="intIndex">書き込むアラーム設定情報のindex</param>
        private void SaveSetting(int intIndex)
        {
            if (_arrAlarmSettings == null)
            {
                return;
            }
            if (intIndex < 0 || intIndex >= _arrAlarmSettings.Count)
            {
                return;
            }

            int index = -1;

            OptionManagement.CfgDvAlarmSetting cfgDvAlarmSetting =
                (OptionManagement.CfgDvAlarmSetting)_arrAlarmSettings[intIndex];

            index = GetCheckedRadioButtonIndex(_rbtAlarmGroup);
            if (index >= 0)
            {
                cfgDvAlarmSetting.uiAlarmOnOff = (uint)index;
            }

            index = cboSchedule.SelectedIndex;
            if (index >= 0)
            {
                if (DeviceName == GUIResourceLib.Glossary.GetString(2434) && index >= 10)
                {
                    index++;
                }
                cfgDvAlarmSetting.uiSchedule = (uint)index;
            }

            if (dtpDate.Enabled)
            {
                cfgDvAlarmSetting.strDate = dtpDate.Value.ToString(FORMAT_DATE);
            }
            else
            {
                cfgDvAlarmSetting.strDate = "";
            }

            if (dtpTime.Enabled)
            {
                cfgDvAlarmSetting.strTime = dtpTime.Value.ToString(FORMAT_TIME);
            }
            else
            {
                cfgDvAlarmSetting.strTime = DEFAULT_TIME;
            }

            if (tkbVolume.Enabled)
            {
                cfgDvAlarmSetting.uiVolume = (uint)tkbVolume.Value;
            }
            else
            {
                cfgDvAlarmSetting.uiVolume = DEFAULT_VOLUME;
            }

            index = GetCheckedRadioButtonIndex(_rbtTypePatternGroup);
            if (index >= 0)
            {
                cfgDvAlarmSetting.uiPattern = (uint)(index + PATTERN_XML_OFFSET);
            }

            index = GetCheckedRadioButtonIndex(_rbtTypeSoundGroup);
            if (index >= 0)
            {
                cfgDvAlarmSetting.uiSound = (uint)index;
            }

            if (this._hstAlarmFies.ContainsKey(intIndex))
            {
                cfgDvAlarmSetting.strFile = ((AlarmFileSetting)_hstAlarmFies[intIndex]).file;
                cfgDvAlarmSetting.uiFolderNo = (uint)((AlarmFileSetting)_hstAlarmFies[intIndex]).folder;
            }
        }

        /// <summary>
        /// 基底クラスのメソッドをオーバーライドします。<see cref="SettingDetailUC.LoadOptions"/>
        /// </summary>
        protected override void LoadOptions()
        {
            if (cacheDevice == null)
            {
                return;
            }

            _blnDataLoading = true;

            foreach (DictionaryEntry entry in cacheDevice.hstElementList)
            {
                if (entry.Value is OptionManagement.CfgDvElmtAlarmPlayback)
                {
                    _objCfgDvElmtAlarmPlayback = (OptionManagement.CfgDvElmtAlarmPlayback)entry.Value;
                    _strHashtableKey = entry.Key.ToString();
                    break;
                }
            }

            if (_objCfgDvElmtAlarmPlayback != null)
            {
                _arrAlarmSettings = _objCfgDvElmtAlarmPlayback.arrAlarmSettingList;
                _hstAlarmFies.Clear();

                LoadAlarmSetting(0);
                cboAlarmSettingNo.SelectedIndex = 0;
                this._SelectedNo = 0;
            }
            else
            {
                Log.Output(
                    Log.LogType.Error
                    , "DeviceConsumerAlarmPlaybackDetailUC"
                    , "LoadOptions"
                    , string.Format("OptionManagerに/Device/{0}/ElementType=4のXML情報がない",
                        DeviceName)
                );
            }

            _blnDataLoading = false;

            base.LoadOptions();
        }

        /// <summary>
        /// 基底クラスのメソッドをオーバーライドします。<see cref="SettingDetailUC.CallLoadOptions"/>
        /// </summary>
        public override void CallLoadOptions()
        {
            LoadOptions();
        }

        /// <summary>
        /// 指定したIndexのアラーム情報を画面に表示する。
        /// </summary>
        /// <param name="no">表示するインデックス</param>
        private void LoadAlarmSetting(int no)
        {
            _blnDataLoading = true;

            SetCurrentView(no);

            _blnDataLoading = false;
        }

        /// <summary>
        /// 指定したIndexのアラーム情報を画面に表示する。
        /// </summary>
        /// <param name="no">表示するインデックス</param>
        private void SetCurrentView(int no)
        {
            if (_arrAlarmSettings == null)
            {
                return;
            }
            if (no < 0 || no >= _arrAlarmSettings.Count)
            {
                return;
            }

            OptionManagement.CfgDvAlarmSetting cfgDvAlarmSetting =
                (OptionManagement.CfgDvAlarmSetting)_arrAlarmSettings[no];

            if (grpAarmOnOff.Enabled)
            {
                CheckedRadioButton(_rbtAlarmGroup, cfgDvAlarmSetting.uiAlarmOnOff);
            }
            else
            {
                UnCheckedRadioButton(_rbtAlarmGroup);
            }

            int schedule = (int)cfgDvAlarmSetting.uiSchedule;
            if (this.DeviceName == GUIResourceLib.Glossary.GetString(2434) && schedule > 10)
            {
                schedule--;
            }
            cboSchedule.SelectedIndex = schedule;

            if (cfgDvAlarmSetting.strDate.Length > 0)
            {
                if (dtpDate.Value.Date != DateTime.ParseExact(cfgDvAlarmSetting.strDate, FORMAT_DATE, null))
                {
                    //日付が同じ場合はdtpDateのValueChangedイベントが発生しないようにする。
                    dtpDate.Value = DateTime.ParseExact(cfgDvAlarmSetting.strDate, FORMAT_DATE, null);
                }
            }

            if (cfgDvAlarmSetting.strTime.Length > 0)
            {
                dtpTime.Value = DateTime.ParseExact(cfgDvAlarmSetting.strTime, FORMAT_TIME, null);
            }

            if (grpVolume.Enabled)
            {
                tkbVolume.Value = (int)cfgDvAlarmSetting.uiVolume;
            }
            else
            {
                tkbVolume.Value = tkbVolume.Minimum;
            }

            if (grpPattern.Enabled)
            {
                CheckedRadioButton(_rbtTypePatternGroup, cfgDvAlarmSetting.uiPattern - PATTERN_XML_OFFSET);
            }
            else
            {
                UnCheckedRadioButton(_rbtTypePatternGroup);
            }

            if (grpSound.Enabled)
            {
                CheckedRadioButton(_rbtTypeSoundGroup, cfgDvAlarmSetting.uiSound);
            }
            else
            {
                UnCheckedRadioButton(_rbtTypeSoundGroup);
            }

            txtFile.Text = cfgDvAlarmSetting.strFile;
        }

        /// <summary>
        /// ユーザーインターフェース設定ダイアログの「初期値」ボタンを押下した際の、動作の実装
        /// </summary>
        /// <param name="targetDevice">現在対象の運用デバイス</param>
        /// <param name="option">現在の設定</param>
        public void ResetData(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
        {
            object[] arrayDefault = null;
            if (DeviceName == GUIResourceLib.Glossary.GetString(2434))
            {
                arrayDefault = DEFAULT_DS50;
            }

            int defaultValueIndex = 0;
            CheckedRadioButton(_rbtAlarmGroup, Convert.ToUInt32(arrayDefault[defaultValueIndex++])); // Alarm,Off
            // スケジュールの値をコンボボックスのインデックスに変換する。
            uint dv = Convert.ToUInt32(arrayDefault[defaultValueIndex++]);
            if (dv >= 10)
            {
                dv--;
            }
            SelectedComboBox(this.cboSchedule, dv);
            // 日付は当日
            dtpDate.Value = DateTime.Now;
            dtpTime.Value = DateTime.ParseExact(Convert.ToString(arrayDefault[defaultValueIndex++]), FORMAT_TIME, null);
            tkbVolume.Value = Convert.ToInt32(arrayDefault[defaultValueIndex++]);
            CheckedRadioButton(_rbtTypePatternGroup, Convert.ToUInt32(arrayDefault[defaultValueIndex++]) - PATTERN_XML_OFFSET);   // Pattern, Sound Only
            CheckedRadioButton(_rbtTypeSoundGroup, Convert.ToUInt32(arrayDefault[defaultValueIndex++]));    // Normal
            string file = Convert.ToString(arrayDefault[defaultValueIndex++]);
            DSS.DeviceOperation.DeviceVoiceFolderNo folder =
                (DSS.DeviceOperation.DeviceVoiceFolderNo)arrayDefault[defaultValueIndex++];
            for (int i = 0; i < this.cboAlarmSettingNo.Items.Count; ++i)
            {
                AlarmFileSetting afs = new AlarmFileSetting();
                afs.file = file;
                afs.folder = folder;
                this._hstAlarmFies[i] = afs;
            }
            txtFile.Text = file;

            // 全アラーム設定に初期値を書き込む。
            for (int i = 0; i < this.cboAlarmSettingNo.Items.Count; ++i)
            {
                SaveSetting(i);
            }

            // 端末へ適用
            this.UpdateDataToDevice(targetDevice, option);
            // 運用へ反映
            WriteBackOptions();
        }

        /// <summary>
        /// ユーザーインターフェース設定ダイアログの[OK]/[適用]ボタン押下した際の、動作の実装
        /// </summary>
        /// <param name="targetDevice">現在対象の運用デバイス</param>
        /// <param name="option">現在の設定</param>
        internal void UpdateDataToDevice(DSS.DeviceOperation.Device targetDevice, UpdateOption option)
        {
            // 値を保存
            SaveSetting();

            DSS.DeviceOperation.AlarmPlaybackInfo deviceAlarmPlaybackInfo = GetDeviceInformation(targetDevice);
            if (deviceAlarmPlaybackInfo == null)
            {
                return;
            }

            OptionManagement.CfgDvAlarmSetting cfgDvAlarmSetting = null;
            for (int i = 0; i < this.cboAlarmSettingNo.Items.Count; ++i)
            {
                cfgDvAlarmSetting = (OptionManagement.CfgDvAlarmSetting)_arrAlarmSettings[i];
                if (deviceAlarmPlaybackInfo.enableList[i] != DSS.DeviceOperation.OnOffSetting.NOT_USED)
                {
                    object onOff = GetEnumFromValue(typeof(DSS.DeviceOperation.OnOffSetting)
                        , (int)cfgDvAlarmSetting.uiAlarmOnOff);
                    if (onOff != null)
                    {
                        deviceAlarmPlaybackInfo.enableList[i] = (DSS.DeviceOperation.OnOffSetting)onOff;
                    }
                }
                if (deviceAlarmPlaybackInfo.scheduleList[i] != DSS.DeviceOperation.Schedule.NOT_USED)
                {
                    object schedule = GetEnumFromValue(typeof(DSS.DeviceOperation.Schedule)
                        , (int)cfgDvAlarmSetting.uiSchedule);
                    if (schedule != null)
                    {
                        deviceAlarmPlaybackInfo.scheduleList[i] = (DSS.DeviceOperation.Schedule)schedule;
                    }
                }

                string dateString = DateTime.Today.ToString(FORMAT_DATE);
                string timeString = cfgDvAlarmSetting.strTime;
                deviceAlarmPlaybackInfo.setupDateList[i] =
                    DateTime.ParseExact(dateString + timeString, "MM/ddHHmm", null);

                deviceAlarmPlaybackInfo.volumeList[i] = (byte)cfgDvAlarmSetting.uiVolume;

                object soundKind = GetEnumFromValue(typeof(DSS.DeviceOperation.AlarmSoundKind)
                    , (int)cfgDvAlarmSetting.uiSound);
                if (soundKind != null)
                {
                    deviceAlarmPlaybackInfo.kindList[i] = (DSS.DeviceOperation.AlarmSoundKind)soundKind;
                }

                if (cfgDvAlarmSetting.uiPattern == (int)DeviceConsumerAlarmPlaybackDetailUC.Pattern.SoundOnly)
                {
                    // sound only
                    deviceAlarmPlaybackInfo.playFileNameList[i] = string.Empty;
                    deviceAlarmPlaybackInfo.playFolderList[i] = DSS.DeviceOperation.DeviceVoiceFolderNo.NO_FOLDER;
                }
                else
                {
                    deviceAlarmPlaybackInfo.playFileNameList[i] = cfgDvAlarmSetting.strFile;
                    deviceAlarmPlaybackInfo.playFolderList[i] = (DSS.DeviceOperation.DeviceVoiceFolderNo)cfgDvAlarmSetting.uiFolderNo;
                }
            }

            Log.Output(Log.LogType.Info, "DeviceConsumerAlarmPlaybackDetailUC", "UpdateDataToDevice"
                , "General - AlarmPlayback情報をデバイスへ設定する");

            DSS.DeviceOperation.AutoCriticalSection autoCriticalSection =
                new DSS.DeviceOperation.AutoCriticalSection(targetDevice, DSS.DeviceOperation.DeviceObjectKind.STORAGE);
            try
            {
                if (autoCriticalSection.IsEnable())
                {
                    ResultCode res = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo
                        .SetAlarmPlaybackInfo(deviceAlarmPlaybackInfo, option);
                    if (res != ResultCode.SUCCESS)
                    {
                        Log.Output(Log.LogType.Debug, "DeviceConsumerAlarmPlaybackDetailUC", "UpdateDataToDevice"
                            , "General - AlarmPlayback情報の設定に失敗");
                    }
                }
            }
            finally
            {
                if (autoCriticalSection != null)
                {
                    ((IDisposable)autoCriticalSection).Dispose();
                }
            }

            return;
        }

        /// <summary>
        /// ユーザーインターフェース設定ダイアログの「端末から読込む」ボタン押下した際の、動作の実装
        /// </summary>
        /// <param name="targetDevice">現在対象の運用デバイス</param>
        public void LoadDataFromDevice(DSS.DeviceOperation.Device targetDevice)
        {
            DSS.DeviceOperation.AlarmPlaybackInfo deviceAlarmPlaybackInfo
                = GetDeviceInformation(targetDevice);
            if (deviceAlarmPlaybackInfo == null)
            {
                return;
            }

            OptionManagement.CfgDvAlarmSetting cfgDvAlarmSetting = null;
            for (int i = 0; i < deviceAlarmPlaybackInfo.numOfAlarmSetup; ++i)
            {
                cfgDvAlarmSetting = (OptionManagement.CfgDvAlarmSetting)_arrAlarmSettings[i];
                cfgDvAlarmSetting.uiAlarmOnOff = (uint)deviceAlarmPlaybackInfo.enableList[i];
                cfgDvAlarmSetting.uiSchedule = (uint)deviceAlarmPlaybackInfo.scheduleList[i];
                cfgDvAlarmSetting.strDate = DateTime.Now.ToString(FORMAT_DATE);
                cfgDvAlarmSetting.strTime = deviceAlarmPlaybackInfo.setupDateList[i].ToString(FORMAT_TIME);
                cfgDvAlarmSetting.uiVolume = (uint)deviceAlarmPlaybackInfo.volumeList[i];
                cfgDvAlarmSetting.uiSound = (uint)deviceAlarmPlaybackInfo.kindList[i];
                cfgDvAlarmSetting.strFile = deviceAlarmPlaybackInfo.playFileNameList[i];
                cfgDvAlarmSetting.uiFolderNo = (uint)deviceAlarmPlaybackInfo.playFolderList[i];
                _hstAlarmFies.Remove(i);

                if (deviceAlarmPlaybackInfo.playFolderList[i] == DSS.DeviceOperation.DeviceVoiceFolderNo.NO_FOLDER)
                {
                    // sound only
                    cfgDvAlarmSetting.uiPattern = 1/*sound only*/;
                }
                else
                {
                    cfgDvAlarmSetting.uiPattern = 3/*sound+file*/;
                }
            }

            // 画面表示の更新。
            SetCurrentView(cboAlarmSettingNo.SelectedIndex);

            // cacheDeviceへ書きもどします。
            WriteBackOptions();
        }

        /// <summary>
        /// DSデバイス個別での情報取得
        /// </summary>
        /// <param name="targetDevice">対象デバイス</param>
        /// <returns>取得したアラームプレイバック情報。デバイスにアクセスできない場合はnullを返す</returns>
        private DSS.DeviceOperation.AlarmPlaybackInfo GetDeviceInformation(DSS.DeviceOperation.Device targetDevice)
        {
            // アラーム情報の取得
            using (DSS.DeviceOperation.AutoCriticalSection autoCS
                = new DSS.DeviceOperation.AutoCriticalSection(targetDevice, DSS.DeviceOperation.DeviceObjectKind.STORAGE))
            {
                if (!autoCS.IsEnable())
                {
                    return null;
                }

                if (targetDevice.storageDev.odiDev == null)
                {
                    return null;
                }
                if (targetDevice.storageDev.odiDev.systemInfo == null)
                {
                    return null;
                }
                if (targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, "DeviceConsumerAlarmPlaybackDetailUC", "GetDeviceInformation"
                    , "General - AlarmPlayback情報をデバイスから取得する");

                DSS.DeviceOperation.AlarmPlaybackInfo deviceAlarmPlaybackInfo;
                ResultCode ret
                    = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetAlarmPlaybackInfo(out deviceAlarmPlaybackInfo);

                if (ret != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceConsumerAlarmPlaybackDetailUC", "GetDeviceInformation"
                        , "General - AlarmPlayback情報の取得に失敗");
                }

                return deviceAlarmPlaybackInfo;
            }
        }

        /// <summary>
        /// 端末リスト情報を作成
        /// </summary>
        private void CreateDeviceList()
        {
            DSS.DeviceOperation.DeviceController deviceController =
                DSS.DeviceOperation.DeviceController.GetInstance();

            // 保持するリストをクリア
            deviceList.Clear();

            DSS.DeviceOperation.Device[] tmpDeviceList = new DSS.DeviceOperation.Device[0];
            if (deviceController != null)
            {
                deviceController.GetDeviceList(out tmpDeviceList);
            }

            deviceList.AddRange(tmpDeviceList);
        }

        /// <summary>
        /// 対象機器情報を取得
        /// </summary>
        /// <returns>対象機器情報</returns>
        private DSS.DeviceOperation.Device GetTargetDevice()
        {
            DSS.DeviceOperation.Device targetDevice = null;

            // ターゲットとする機種名リストを作成
            System.Collections.Generic.List<string> modelNames =
                new System.Collections.Generic.List<string>();

            // DS-50
            if (DeviceName == GUIResourceLib.Glossary.GetString(2434))
            {
                modelNames.Add(ds50ModelName);
                modelNames.Add(ds40ModelName);
                modelNames.Add(ds30ModelName);
            }

            // ターゲットとする機種名を見てデバイスがあるか探索
            bool findDevice = false;
            for (int i = 0; i < deviceList.Count && !findDevice; ++i)
            {
                string modelName = "";
                deviceList[i].GetModelName(out modelName);
                for (int k = 0; k < modelNames.Count && !findDevice; ++k)
                {
                    if (modelName.CompareTo(modelNames[k]) == 0)
                    {
                        targetDevice = deviceList[i];
                        findDevice = true;
                    }
                }
            }

            return targetDevice;
        }

        #region event

        /// <summary>
        /// アラーム情報番号が変更された際のイベント。画面表示を切り替えます。
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">システムが提供するイベント情報</param>
        private void cboAlarmSettingNo_SelectedIndexChanged(object sender, EventArgs e)
        {
            LoadAlarmSetting(cboAlarmSettingNo.SelectedIndex);
        }

        /// <summary>
        /// アラーム情報番号のコンポーネントがフォーカスを得た時のイベント。現在の情報を保存します。
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">システムが提供するイベント情報</param>
        private void cboAlarmSettingNo_Enter(object sender, EventArgs e)
        {
            SaveSetting();
            _SelectedNo = cboAlarmSettingNo.SelectedIndex;
        }

        /// <summary>
        /// パタンラジオボタンのチェック状態変更時に呼び出されるイベント
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">システムが提供するイベント情報</param>
        private void PatternRadio_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rdb = (RadioButton)sender;
            if (rdb.Equals(rbtSoundOnly))
            {
                if (rdb.Checked)
                {
                    // パターンがSoundの場合は、ファイル選択ボタンを無効にする
                    btnSelectFile.Enabled = false;
                }
                else
                {
                    // パターンがSoundの以外の場合は、ファイル選択ボタンを有効にする
                    btnSelectFile.Enabled = true;
                }
            }

            // ラジオボタンチェック状態変更時の設定値保存
            ApplySetting();
        }

        /// <summary>
        /// ファイル選択ボタン押下イベント
        /// </summary>
        /// <param name="sender">イベントの送信元</param>
        /// <param name="e">システムが提供するイベント情報</param>
        private void btnSelectFile_Click(object sender, EventArgs e)
        {
            // 端末リスト情報を作成
            CreateDeviceList();

            // 対象機器情報を取得
            DSS.DeviceOperation.Device targetDevice = GetTargetDevice();
            if (targetDevice == null)
            {
                return;
            }

            // ファイル選択ダイアログを作成
            DeviceFileSelectDialog dialog = new DeviceFileSelectDialog(targetDevice);
            // タイトル設定
            dialog.Text = GUIResourceLib.Glossary.GetString(1970);

            // ダイアログ表示
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                DSS.DeviceOperation.DeviceVoiceFolderNo selectedFolder;
                string selectedFile;

                // ファイル情報取得
                dialog.GetSelectedItem(out selectedFolder, out selectedFile);
                if (selectedFile == null)
                {
                    return;
                }

                // 選択フォルダとファイル名の保存
                DeviceConsumerAlarmPlaybackDetailUC.AlarmFileSetting afs =
                    new DeviceConsumerAlarmPlaybackDetailUC.AlarmFileSetting();
                afs.folder = selectedFolder;
                afs.file = selectedFile;
                this._hstAlarmFies[this.cboAlarmSettingNo.SelectedIndex] = afs;

                // テキストボックスにファイル名を表示
                txtFile.Text = selectedFile;
            }
        }

        #endregion

        #endregion

    }
}
