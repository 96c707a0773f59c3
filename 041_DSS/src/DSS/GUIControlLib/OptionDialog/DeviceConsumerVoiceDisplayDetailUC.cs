/*
 * Provides a settings tab that chooses which item a voice recorder shows on its display while
 * stopped or playing, which item it shows while recording, and whether playback time counts up or
 * down. The constructor builds parallel arrays that tie each radio button to a capability bit, a
 * text resource and a default value. The device name then picks one capability mask, and that mask
 * enables or disables the groups and their buttons. Selections move between three places: the
 * cached option entry (LoadOptions, WriteBackOptions), the radio buttons, and the device itself
 * (LoadDataFromDevice, UpdateDataToDevice, ResetData). Each group is stored as the position of its
 * checked button, so the array order must agree with the stored numbers and with the device
 * display mode enums.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// Device Setting Consumer Voice Displayダイアログ内のタブを表示するユーザーコントローラーを提供する。
    /// </summary>
    public class DeviceConsumerVoiceDisplayDetailUC : SettingDetailUC
    {
        /// <summary>
        /// Numeric device type passed to the constructor, also used as the hashtable key text that
        /// LoadOptions looks for; for example, Voice gives the key "7". Only Voice has masks,
        /// defaults and device transfer code; Music leaves those at zero or null.
        /// </summary>
        private enum DisplayType
        {
            Voice = 7,

            Music = 10,
        }

        /// <summary>
        /// Capability bits combined into one mask per device model. The two group bits and
        /// PlaybackTimerCountMode decide whether whole groups are enabled, and the other bits
        /// enable single buttons. For example, DisplayItemStopPlay | StopPlayFileLength (0x1 | 0x8
        /// = 0x9) enables the stop/play group but only its file length button.
        /// </summary>
        private enum SettingItem
        {
            DisplayItemStopPlay = 0x00000001,     // Display Item While Stop,Play

            StopPlayPlaybackTime = 0x00000002,     // 再生時間
            StopPlaySeekBar = 0x00000004,     // シークバー
            StopPlayFileLength = 0x00000008,     // 録音ファイルサイズ
            StopPlayFileName = 0x00000010,     // ファイル名（デジチェスのみ）
            StopPlayTagInformation = 0x00000020,     // 録音タグ情報
            StopPlayRecDate = 0x00000040,     // 録音年月日
            StopPlayRecTime = 0x00000080,     // 録音時刻
            StopPlayRecDateTime = 0x00000100,     // 録音作業時刻
            StopPlayComment = 0x00000200,     // コメント
            StopPlayRemainingRecordingTime = 0x00000400,     // 残り録時時間
            StopPlayWorktypeID = 0x00000800,     // ワークタイプＩＤ
            StopPlayTime = 0x00001000,     // 時刻

            DisplyaItemRecording = 0x00002000,     // 録音中の表示項目
            RecordingLevelMeter = 0x00004000,     // レベルメータ
            RecordingMemoryBar = 0x00008000,     // メモリーバー
            RecordingRecordingTime = 0x00010000,     // 録音時間
            RecordingRemainingRecordingTime = 0x00020000,     // 残り録時時間

            PlaybackTimerCountMode = 0x00040000    // 再生時間カウントモード
        }

        /// <summary>
        /// Values match the positions of rbtUp (0) and rbtDown (1) in _rbtPlaybackTimeGroup, so a
        /// default of CountUp selects the first button of that group.
        /// </summary>
        private enum CountSetting
        {
            CountUp = 0,
            CountDown,
        }

        /// <summary>
        /// Left at the enum default of 0, which is neither Voice nor Music, when the constructor's
        /// type value matches no member; then no masks or defaults are filled in.
        /// </summary>
        private readonly DisplayType _DisplayType;
        /// <summary>
        /// Per-model capability masks filled in by the constructor for Voice only; a device name
        /// that matches no model falls back to a mask of 0, which sets no group bit at all.
        /// </summary>
        private readonly int ITEMSTATUS_DS2300;
        private readonly int ITEMSTATUS_DS50;
        private readonly int ITEMSTATUS_WS320M;
        private readonly int ITEMSTATUS_WS331M;
        private readonly int ITEMSTATUS_WS210S;
        private readonly int ITEMSTATUS_WS200S;

        /// <summary>
        /// Display entry found in the cached device options by LoadOptions; WriteBackOptions will
        /// not save anything while it is null.
        /// </summary>
        private CfgDvElmtDisplay _objCfgDvElmtDisplay;
        /// <summary>
        /// Key under which the entry was found, reused so that the saved entry replaces the same
        /// hashtable slot.
        /// </summary>
        private string _strHashtableKey;
        private IContainer components;
        /// <summary>
        /// Button groups in stored order: a button's index within its array is the number saved in
        /// the option entry and the number converted to or from the device display mode enums.
        /// </summary>
        private readonly RadioButton[] _rbtDisplayItemPlayStopGroup;
        private readonly RadioButton[] _rbtDisplayItemWhileRecordingGroup;
        private readonly RadioButton[] _rbtPlaybackTimeGroup;
        private GroupBox grpDisplayItemStopPlay;
        private GroupBox grpDisplayItemRecording;
        private GroupBox grpPlayback;
        private RadioButton rbtComment;
        private RadioButton rbtRecDateTime;
        private RadioButton rbtRecTime;
        private RadioButton rbtRecDate;
        private RadioButton rbtTagInfo;
        private RadioButton rbtFileName;
        private RadioButton rbtFileLength;
        private RadioButton rbtSeekBar;
        private RadioButton rbtPlaybackTime;
        private RadioButton rbtTime;
        private RadioButton rbtWorktype;
        private RadioButton rbtRemainingRecordingTime;
        private RadioButton rbtRecordingRemainingRecordingTime;
        private RadioButton rbtLevelMeter;
        private RadioButton rbtRecordingTime;
        private RadioButton rbtMemoryBar;
        private RadioButton rbtUp;
        private RadioButton rbtDown;
        /// <summary>
        /// Capability bits paired by position with the stop/play and recording button arrays, so
        /// button i is enabled according to bit i.
        /// </summary>
        private readonly int[] _PlayStopEnabledBit;
        private readonly int[] _RecordingEnabledBit;
        /// <summary>
        /// Per-model defaults as three values in the order stop/play item, recording item, count
        /// mode; ResetData converts each value to an unsigned number and selects the button at that
        /// position.
        /// </summary>
        private readonly Object[] DEFAULT_DS2300;
        private readonly Object[] DEFAULT_DS50;
        private readonly Object[] DEFAULT_WS320M;
        private readonly Object[] DEFAULT_WS331M;
        private readonly Object[] DEFAULT_WS210S;
        private readonly Object[] DEFAULT_WS200S;
        /// <summary>
        /// Controls and text resource IDs paired by position; both arrays have 21 entries and must
        /// always be changed together.
        /// </summary>
        private readonly Control[] TEXT_CONTROL;
        private readonly int[] TEXT_ID;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップする。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Designer components are released only on an explicit dispose, not from a finalizer;
            // the base class is disposed in both cases.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.grpDisplayItemStopPlay = new System.Windows.Forms.GroupBox();
            this.rbtTime = new System.Windows.Forms.RadioButton();
            this.rbtWorktype = new System.Windows.Forms.RadioButton();
            this.rbtRemainingRecordingTime = new System.Windows.Forms.RadioButton();
            this.rbtComment = new System.Windows.Forms.RadioButton();
            this.rbtRecDateTime = new System.Windows.Forms.RadioButton();
            this.rbtRecTime = new System.Windows.Forms.RadioButton();
            this.rbtRecDate = new System.Windows.Forms.RadioButton();
            this.rbtTagInfo = new System.Windows.Forms.RadioButton();
            this.rbtFileName = new System.Windows.Forms.RadioButton();
            this.rbtFileLength = new System.Windows.Forms.RadioButton();
            this.rbtSeekBar = new System.Windows.Forms.RadioButton();
            this.rbtPlaybackTime = new System.Windows.Forms.RadioButton();
            this.grpDisplayItemRecording = new System.Windows.Forms.GroupBox();
            this.rbtRecordingRemainingRecordingTime = new System.Windows.Forms.RadioButton();
            this.rbtLevelMeter = new System.Windows.Forms.RadioButton();
            this.rbtRecordingTime = new System.Windows.Forms.RadioButton();
            this.rbtMemoryBar = new System.Windows.Forms.RadioButton();
            this.grpPlayback = new System.Windows.Forms.GroupBox();
            this.rbtUp = new System.Windows.Forms.RadioButton();
            this.rbtDown = new System.Windows.Forms.RadioButton();
            this.grpDisplayItemStopPlay.SuspendLayout();
            this.grpDisplayItemRecording.SuspendLayout();
            this.grpPlayback.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpDisplayItemStopPlay
            // 
            this.grpDisplayItemStopPlay.Controls.Add(this.rbtTime);
            this.grpDisplayItemStopPlay.Controls.Add(this.rbtWorktype);
            this.grpDisplayItemStopPlay.Controls.Add(this.rbtRemainingRecordingTime);
            this.grpDisplayItemStopPlay.Controls.Add(this.rbtComment);
            this.grpDisplayItemStopPlay.Controls.Add(this.rbtRecDateTime);
            this.grpDisplayItemStopPlay.Controls.Add(this.rbtRecTime);
            this.grpDisplayItemStopPlay.Controls.Add(this.rbtRecDate);
            this.grpDisplayItemStopPlay.Controls.Add(this.rbtTagInfo);
            this.grpDisplayItemStopPlay.Controls.Add(this.rbtFileName);
            this.grpDisplayItemStopPlay.Controls.Add(this.rbtFileLength);
            this.grpDisplayItemStopPlay.Controls.Add(this.rbtSeekBar);
            this.grpDisplayItemStopPlay.Controls.Add(this.rbtPlaybackTime);
            this.grpDisplayItemStopPlay.Location = new System.Drawing.Point(8, 5);
            this.grpDisplayItemStopPlay.Name = "grpDisplayItemStopPlay";
            this.grpDisplayItemStopPlay.Size = new System.Drawing.Size(265, 335);
            this.grpDisplayItemStopPlay.TabIndex = 0;
            this.grpDisplayItemStopPlay.TabStop = false;
            this.grpDisplayItemStopPlay.Text = "grpDisplayItemStopPlay";
            // 
            // rbtTime
            // 
            this.rbtTime.AutoSize = true;
            this.rbtTime.Location = new System.Drawing.Point(15, 310);
            this.rbtTime.Name = "rbtTime";
            this.rbtTime.Size = new System.Drawing.Size(79, 21);
            this.rbtTime.TabIndex = 11;
            this.rbtTime.Text = "rbtTime";
            this.rbtTime.UseVisualStyleBackColor = true;
            // 
            // rbtWorktype
            // 
            this.rbtWorktype.AutoSize = true;
            this.rbtWorktype.Location = new System.Drawing.Point(15, 285);
            this.rbtWorktype.Name = "rbtWorktype";
            this.rbtWorktype.Size = new System.Drawing.Size(108, 21);
            this.rbtWorktype.TabIndex = 10;
            this.rbtWorktype.Text = "rbtWorktype";
            this.rbtWorktype.UseVisualStyleBackColor = true;
            // 
            // rbtRemainingRecordingTime
            // 
            this.rbtRemainingRecordingTime.AutoSize = true;
            this.rbtRemainingRecordingTime.Location = new System.Drawing.Point(15, 260);
            this.rbtRemainingRecordingTime.Name = "rbtRemainingRecordingTime";
            this.rbtRemainingRecordingTime.Size = new System.Drawing.Size(216, 21);
            this.rbtRemainingRecordingTime.TabIndex = 9;
            this.rbtRemainingRecordingTime.Text = "rbtRemainingRecordingTime";
            this.rbtRemainingRecordingTime.UseVisualStyleBackColor = true;
            // 
            // rbtComment
            // 
            this.rbtComment.AutoSize = true;
            this.rbtComment.Location = new System.Drawing.Point(15, 235);
            this.rbtComment.Name = "rbtComment";
            this.rbtComment.Size = new System.Drawing.Size(111, 21);
            this.rbtComment.TabIndex = 8;
            this.rbtComment.Text = "rbtComment";
            this.rbtComment.UseVisualStyleBackColor = true;
            // 
            // rbtRecDateTime
            // 
            this.rbtRecDateTime.AutoSize = true;
            this.rbtRecDateTime.Location = new System.Drawing.Point(15, 210);
            this.rbtRecDateTime.Name = "rbtRecDateTime";
            this.rbtRecDateTime.Size = new System.Drawing.Size(137, 21);
            this.rbtRecDateTime.TabIndex = 7;
            this.rbtRecDateTime.Text = "rbtRecDateTime";
            this.rbtRecDateTime.UseVisualStyleBackColor = true;
            // 
            // rbtRecTime
            // 
            this.rbtRecTime.AutoSize = true;
            this.rbtRecTime.Location = new System.Drawing.Point(15, 185);
            this.rbtRecTime.Name = "rbtRecTime";
            this.rbtRecTime.Size = new System.Drawing.Size(106, 21);
            this.rbtRecTime.TabIndex = 6;
            this.rbtRecTime.Text = "rbtRecTime";
            this.rbtRecTime.UseVisualStyleBackColor = true;
            // 
            // rbtRecDate
            // 
            this.rbtRecDate.AutoSize = true;
            this.rbtRecDate.Location = new System.Drawing.Point(15, 160);
            this.rbtRecDate.Name = "rbtRecDate";
            this.rbtRecDate.Size = new System.Drawing.Size(104, 21);
            this.rbtRecDate.TabIndex = 5;
            this.rbtRecDate.Text = "rbtRecDate";
            this.rbtRecDate.UseVisualStyleBackColor = true;
            // 
            // rbtTagInfo
            // 
            this.rbtTagInfo.AutoSize = true;
            this.rbtTagInfo.Location = new System.Drawing.Point(15, 135);
            this.rbtTagInfo.Name = "rbtTagInfo";
            this.rbtTagInfo.Size = new System.Drawing.Size(94, 21);
            this.rbtTagInfo.TabIndex = 4;
            this.rbtTagInfo.Text = "rbtTagInfo";
            this.rbtTagInfo.UseVisualStyleBackColor = true;
            // 
            // rbtFileName
            // 
            this.rbtFileName.AutoSize = true;
            this.rbtFileName.Location = new System.Drawing.Point(15, 110);
            this.rbtFileName.Name = "rbtFileName";
            this.rbtFileName.Size = new System.Drawing.Size(108, 21);
            this.rbtFileName.TabIndex = 3;
            this.rbtFileName.Text = "rbtFileName";
            this.rbtFileName.UseVisualStyleBackColor = true;
            // 
            // rbtFileLength
            // 
            this.rbtFileLength.AutoSize = true;
            this.rbtFileLength.Location = new System.Drawing.Point(15, 85);
            this.rbtFileLength.Name = "rbtFileLength";
            this.rbtFileLength.Size = new System.Drawing.Size(113, 21);
            this.rbtFileLength.TabIndex = 2;
            this.rbtFileLength.Text = "rbtFileLength";
            this.rbtFileLength.UseVisualStyleBackColor = true;
            // 
            // rbtSeekBar
            // 
            this.rbtSeekBar.AutoSize = true;
            this.rbtSeekBar.Location = new System.Drawing.Point(15, 60);
            this.rbtSeekBar.Name = "rbtSeekBar";
            this.rbtSeekBar.Size = new System.Drawing.Size(102, 21);
            this.rbtSeekBar.TabIndex = 1;
            this.rbtSeekBar.Text = "rbtSeekBar";
            this.rbtSeekBar.UseVisualStyleBackColor = true;
            // 
            // rbtPlaybackTime
            // 
            this.rbtPlaybackTime.AutoSize = true;
            this.rbtPlaybackTime.Location = new System.Drawing.Point(15, 35);
            this.rbtPlaybackTime.Name = "rbtPlaybackTime";
            this.rbtPlaybackTime.Size = new System.Drawing.Size(138, 21);
            this.rbtPlaybackTime.TabIndex = 0;
            this.rbtPlaybackTime.Text = "rbtPlaybackTime";
            this.rbtPlaybackTime.UseVisualStyleBackColor = true;
            // 
            // grpDisplayItemRecording
            // 
            this.grpDisplayItemRecording.Controls.Add(this.rbtRecordingRemainingRecordingTime);
            this.grpDisplayItemRecording.Controls.Add(this.rbtLevelMeter);
            this.grpDisplayItemRecording.Controls.Add(this.rbtRecordingTime);
            this.grpDisplayItemRecording.Controls.Add(this.rbtMemoryBar);
            this.grpDisplayItemRecording.Location = new System.Drawing.Point(284, 5);
            this.grpDisplayItemRecording.Name = "grpDisplayItemRecording";
            this.grpDisplayItemRecording.Size = new System.Drawing.Size(265, 140);
            this.grpDisplayItemRecording.TabIndex = 1;
            this.grpDisplayItemRecording.TabStop = false;
            this.grpDisplayItemRecording.Text = "grpDisplayItemRecording";
            // 
            // rbtRecordingRemainingRecordingTime
            // 
            this.rbtRecordingRemainingRecordingTime.AutoSize = true;
            this.rbtRecordingRemainingRecordingTime.Location = new System.Drawing.Point(16, 110);
            this.rbtRecordingRemainingRecordingTime.Name = "rbtRecordingRemainingRecordingTime";
            this.rbtRecordingRemainingRecordingTime.Size = new System.Drawing.Size(283, 21);
            this.rbtRecordingRemainingRecordingTime.TabIndex = 3;
            this.rbtRecordingRemainingRecordingTime.Text = "rbtRecordingRemainingRecordingTime";
            this.rbtRecordingRemainingRecordingTime.UseVisualStyleBackColor = true;
            // 
            // rbtLevelMeter
            // 
            this.rbtLevelMeter.AutoSize = true;
            this.rbtLevelMeter.Location = new System.Drawing.Point(16, 35);
            this.rbtLevelMeter.Name = "rbtLevelMeter";
            this.rbtLevelMeter.Size = new System.Drawing.Size(116, 21);
            this.rbtLevelMeter.TabIndex = 0;
            this.rbtLevelMeter.Text = "rbtLevelMeter";
            this.rbtLevelMeter.UseVisualStyleBackColor = true;
            // 
            // rbtRecordingTime
            // 
            this.rbtRecordingTime.AutoSize = true;
            this.rbtRecordingTime.Location = new System.Drawing.Point(16, 85);
            this.rbtRecordingTime.Name = "rbtRecordingTime";
            this.rbtRecordingTime.Size = new System.Drawing.Size(146, 21);
            this.rbtRecordingTime.TabIndex = 2;
            this.rbtRecordingTime.Text = "rbtRecordingTime";
            this.rbtRecordingTime.UseVisualStyleBackColor = true;
            // 
            // rbtMemoryBar
            // 
            this.rbtMemoryBar.AutoSize = true;
            this.rbtMemoryBar.Location = new System.Drawing.Point(16, 60);
            this.rbtMemoryBar.Name = "rbtMemoryBar";
            this.rbtMemoryBar.Size = new System.Drawing.Size(121, 21);
            this.rbtMemoryBar.TabIndex = 1;
            this.rbtMemoryBar.Text = "rbtMemoryBar";
            this.rbtMemoryBar.UseVisualStyleBackColor = true;
            // 
            // grpPlayback
            // 
            this.grpPlayback.Controls.Add(this.rbtUp);
            this.grpPlayback.Controls.Add(this.rbtDown);
            this.grpPlayback.Location = new System.Drawing.Point(284, 150);
            this.grpPlayback.Name = "grpPlayback";
            this.grpPlayback.Size = new System.Drawing.Size(265, 85);
            this.grpPlayback.TabIndex = 2;
            this.grpPlayback.TabStop = false;
            this.grpPlayback.Text = "grpPlayback";
            // 
            // rbtUp
            // 
            this.rbtUp.AutoSize = true;
            this.rbtUp.Location = new System.Drawing.Point(15, 34);
            this.rbtUp.Name = "rbtUp";
            this.rbtUp.Size = new System.Drawing.Size(64, 21);
            this.rbtUp.TabIndex = 0;
            this.rbtUp.Text = "rbtUp";
            this.rbtUp.UseVisualStyleBackColor = true;
            // 
            // rbtDown
            // 
            this.rbtDown.AutoSize = true;
            this.rbtDown.Location = new System.Drawing.Point(15, 59);
            this.rbtDown.Name = "rbtDown";
            this.rbtDown.Size = new System.Drawing.Size(84, 21);
            this.rbtDown.TabIndex = 1;
            this.rbtDown.Text = "rbtDown";
            this.rbtDown.UseVisualStyleBackColor = true;
            // 
            // DeviceConsumerVoiceDisplayDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpPlayback);
            this.Controls.Add(this.grpDisplayItemRecording);
            this.Controls.Add(this.grpDisplayItemStopPlay);
            this.Name = "DeviceConsumerVoiceDisplayDetailUC";
            this.grpDisplayItemStopPlay.ResumeLayout(false);
            this.grpDisplayItemStopPlay.PerformLayout();
            this.grpDisplayItemRecording.ResumeLayout(false);
            this.grpDisplayItemRecording.PerformLayout();
            this.grpPlayback.ResumeLayout(false);
            this.grpPlayback.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// DeviceConsumerVoiceDisplayDetailUCクラスの新しいインスタンスを初期化する。
        /// </summary>
        /// <param name="type">DeviceのType</param>
        public DeviceConsumerVoiceDisplayDetailUC(int type)
        {
            // The controls must exist before the arrays below capture them, or those arrays would
            // hold null references.
            InitializeComponent();

            // A null result means the value has no DisplayType member, and _DisplayType keeps its
            // default.
            object typ = GetEnumFromValue(typeof(DisplayType), type);
            if (null != typ)
            {
                _DisplayType = (DisplayType)typ;
            }

            // This order must match _PlayStopEnabledBit and the numbering of the stored stop/play
            // item, so a button inserted here shifts every later saved index.
            _rbtDisplayItemPlayStopGroup = new RadioButton[]
            {
                rbtPlaybackTime, rbtSeekBar, rbtFileLength, rbtFileName, rbtTagInfo, rbtRecDate,
                rbtRecTime, rbtRecDateTime, rbtComment, rbtRemainingRecordingTime, rbtWorktype, rbtTime
            };
            _rbtDisplayItemWhileRecordingGroup = new RadioButton[]
            {
                rbtLevelMeter, rbtMemoryBar, rbtRecordingTime, rbtRecordingRemainingRecordingTime
            };
            _rbtPlaybackTimeGroup = new RadioButton[] { rbtUp, rbtDown };

            _PlayStopEnabledBit = new int[]
            {
                (int)SettingItem.StopPlayPlaybackTime, (int)SettingItem.StopPlaySeekBar,
                (int)SettingItem.StopPlayFileLength,   (int)SettingItem.StopPlayFileName,
                (int)SettingItem.StopPlayTagInformation, (int)SettingItem.StopPlayRecDate,
                (int)SettingItem.StopPlayRecTime,      (int)SettingItem.StopPlayRecDateTime,
                (int)SettingItem.StopPlayComment,      (int)SettingItem.StopPlayRemainingRecordingTime,
                (int)SettingItem.StopPlayWorktypeID,   (int)SettingItem.StopPlayTime
            };
            _RecordingEnabledBit = new int[]
            {
                (int)SettingItem.RecordingLevelMeter, (int)SettingItem.RecordingMemoryBar,
                (int)SettingItem.RecordingRecordingTime, (int)SettingItem.RecordingRemainingRecordingTime
            };

            // Only Voice fills the masks; for Music and unknown types every mask stays 0. Example:
            // the WS331M mask lacks DisplayItemStopPlay, so its stop/play group is disabled and
            // only recording time and remaining recording time can be chosen while recording.
            switch (_DisplayType)
            {
                case DisplayType.Voice:
                    ITEMSTATUS_DS2300 = (int)(SettingItem.DisplayItemStopPlay | SettingItem.StopPlayFileLength | SettingItem.StopPlayRecDate
                                                    | SettingItem.StopPlayRecDateTime | SettingItem.StopPlayComment | SettingItem.StopPlayRemainingRecordingTime
                                                    | SettingItem.StopPlayTime | SettingItem.DisplyaItemRecording
                                                    | SettingItem.RecordingLevelMeter | SettingItem.RecordingMemoryBar);

                    ITEMSTATUS_DS50 = (int)(SettingItem.DisplayItemStopPlay | SettingItem.StopPlayFileLength | SettingItem.StopPlayFileName
                                                    | SettingItem.StopPlayRecDateTime | SettingItem.DisplyaItemRecording
                                                    | SettingItem.RecordingRecordingTime | SettingItem.RecordingRemainingRecordingTime);

                    ITEMSTATUS_WS320M = (int)(SettingItem.DisplayItemStopPlay | SettingItem.StopPlayFileLength | SettingItem.StopPlayRecDateTime
                                                    | SettingItem.DisplyaItemRecording | SettingItem.RecordingRecordingTime
                                                    | SettingItem.RecordingRemainingRecordingTime | SettingItem.PlaybackTimerCountMode);

                    ITEMSTATUS_WS331M = (int)(SettingItem.DisplyaItemRecording | SettingItem.RecordingRecordingTime
                                                    | SettingItem.RecordingRemainingRecordingTime);

                    ITEMSTATUS_WS210S = (int)(SettingItem.DisplayItemStopPlay | SettingItem.StopPlayPlaybackTime | SettingItem.StopPlayRecDate
                                                    | SettingItem.StopPlayRecTime | SettingItem.DisplyaItemRecording | SettingItem.RecordingLevelMeter
                                                    | SettingItem.RecordingRecordingTime | SettingItem.RecordingRemainingRecordingTime
                                                    | SettingItem.PlaybackTimerCountMode);

                    ITEMSTATUS_WS200S = (int)(SettingItem.DisplayItemStopPlay | SettingItem.StopPlayPlaybackTime | SettingItem.StopPlayRecDate
                                                    | SettingItem.StopPlayRecTime | SettingItem.DisplyaItemRecording
                                                    | SettingItem.RecordingRecordingTime | SettingItem.RecordingRemainingRecordingTime
                                                    | SettingItem.PlaybackTimerCountMode);
                    break;
                case DisplayType.Music:
                    break;
            }

            // Each control gets the text for the ID at the same position in TEXT_ID, which
            // replaces the designer placeholder texts.
            TEXT_CONTROL = new Control[]
            {
                grpDisplayItemStopPlay, rbtPlaybackTime, rbtSeekBar, rbtFileLength, rbtFileName,
                rbtTagInfo, rbtRecDate, rbtRecTime, rbtRecDateTime, rbtComment, rbtRemainingRecordingTime,
                rbtWorktype, rbtTime, grpDisplayItemRecording, rbtLevelMeter, rbtMemoryBar,
                rbtRecordingTime, rbtRecordingRemainingRecordingTime,
                grpPlayback, rbtUp, rbtDown
            };
            TEXT_ID = new int[]
            {
                2116, 2239, 2284, 2142, 1041,
                2323, 2258, 2260, 2259, 1017, 2268,
                1174, 2326, 2115, 2188, 2200,
                1141, 2268,
                2240, 2050, 2049
            };

            // DS2300, DS50 and WS331M put DispModePlay.Unknown in the count mode slot, and WS331M
            // also puts it in the stop/play slot; these values go through the same numeric
            // conversion as the others in ResetData.
            switch (_DisplayType)
            {
                case DisplayType.Voice:
                    DEFAULT_DS2300 = new Object[] { DispModePlay.FileLength, DispModeRec.LevelMeter, DispModePlay.Unknown };
                    DEFAULT_DS50 = new Object[] { DispModePlay.FileName, DispModeRec.RecordingTime, DispModePlay.Unknown };
                    DEFAULT_WS320M = new Object[] { DispModePlay.FileLength, DispModeRec.RecordingTime, CountSetting.CountUp };
                    DEFAULT_WS331M = new Object[] { DispModePlay.Unknown, DispModeRec.RecordingTime, DispModePlay.Unknown };
                    DEFAULT_WS210S = new Object[] { DispModePlay.PlaybackTime, DispModeRec.RecordingTime, CountSetting.CountUp };
                    DEFAULT_WS200S = new Object[] { DispModePlay.PlaybackTime, DispModeRec.RecordingTime, CountSetting.CountUp };
                    break;
                case DisplayType.Music:
                    break;
            }
        }

        /// <summary>
        /// プロファイル毎の設定値を好適する
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            // Applying per-profile settings here means rebuilding the texts, the change handlers
            // and the enabled states.
            SetControls();
        }

        /// <summary>
        /// コントロールを配置する
        /// </summary>
        private void SetControls()
        {
            // Texts are set from the resource IDs before any enabled state is computed.
            SetControlText(TEXT_CONTROL, TEXT_ID);

            // Every control gets the shared change handling first; the stop/play group is then
            // taken out again so that its buttons can use a handler that also refreshes the count
            // mode group.
            SetControlChandedEvent(Controls);

            RemoveControlChandedEvent(grpDisplayItemStopPlay);

            // Only controls whose exact type is RadioButton get the handler, so a subclass would
            // not match. CheckedChanged fires both for the button being cleared and for the one
            // being set, so one click runs the handler twice.
            foreach (Control control in grpDisplayItemStopPlay.Controls)
            {
                if (control.GetType() == typeof(RadioButton))
                {
                    ((RadioButton)control).CheckedChanged += radioPlayStopDisplay_CheckedChange;
                }
            }

            // Enabled states have to be in place before LoadOptions runs, because it checks or
            // clears each group depending on whether that group is enabled.
            ChangeControlStatus();

        }

        /// <summary>
        /// 項目の選択状態遷移をコントロールの状態に反映させる
        /// </summary>
        private void ChangeControlStatus()
        {

            // The device name is compared with glossary strings to pick a mask; if the name
            // matches none of them, itemsStatus stays 0.
            int itemsStatus = 0;
            if (DeviceName == Glossary.GetString(2432))
            {
                itemsStatus = ITEMSTATUS_DS2300;
            }
            else if (DeviceName == Glossary.GetString(2434))
            {
                itemsStatus = ITEMSTATUS_DS50;
            }
            else if (DeviceName == Glossary.GetString(2435))
            {
                itemsStatus = ITEMSTATUS_WS320M;
            }
            else if (DeviceName == Glossary.GetString(2436))
            {
                itemsStatus = ITEMSTATUS_WS331M;
            }
            else if (DeviceName == Glossary.GetString(2437))
            {
                itemsStatus = ITEMSTATUS_WS210S;
            }
            else if (DeviceName == Glossary.GetString(2438))
            {
                itemsStatus = ITEMSTATUS_WS200S;
            }
            // Count direction only applies to playback time and file length, so the count mode bit
            // is cleared when neither is selected. For example, WS210S with rbtRecDate checked
            // loses 0x40000, and grpPlayback is switched off.
            if (rbtFileLength.Checked == false && rbtPlaybackTime.Checked == false)
            {
                itemsStatus = itemsStatus & ~(int)SettingItem.PlaybackTimerCountMode;
            }

            // The stop/play buttons are updated only when their group ended up enabled; a disabled
            // group keeps its buttons' earlier Enabled values.
            SetControlEnabled(grpDisplayItemStopPlay, (int)SettingItem.DisplayItemStopPlay, itemsStatus);
            if (grpDisplayItemStopPlay.Enabled)
            {
                SetControlEnabled(_rbtDisplayItemPlayStopGroup, _PlayStopEnabledBit, itemsStatus);
            }
            // Same gating for the recording group, using its own group bit and
            // _RecordingEnabledBit.
            SetControlEnabled(grpDisplayItemRecording, (int)SettingItem.DisplyaItemRecording, itemsStatus);
            if (grpDisplayItemRecording.Enabled)
            {
                SetControlEnabled(_rbtDisplayItemWhileRecordingGroup, _RecordingEnabledBit, itemsStatus);
            }
            // grpPlayback has no per-button bits; the group bit alone governs both count buttons.
            SetControlEnabled(grpPlayback, (int)SettingItem.PlaybackTimerCountMode, itemsStatus);

        }

        /// <summary>
        /// 現在のコントロールの状態をオプションXMLに保存する
        /// </summary>
        /// <returns>オプションXMLに反映できればtrue,出来なければfalse</returns>
        public override bool WriteBackOptions()
        {
            // Saving needs both a cached device and a display entry loaded by LoadOptions;
            // otherwise false is returned and nothing is changed.
            bool bResult = false;
            if (null != cacheDevice && null != _objCfgDvElmtDisplay)
            {
                // The base class saves first, and this tab's values are written only if that
                // succeeds.
                bResult = base.WriteBackOptions();

                if (bResult)
                {
                    // A negative index means no button in the group is checked, and the previously
                    // stored value is kept. Example: rbtRecDate at position 5 stores 5 as
                    // uiDisplayItemStopPlay.
                    int iIdx = -1;
                    iIdx = GetCheckedRadioButtonIndex(_rbtDisplayItemPlayStopGroup);
                    if (0 <= iIdx)
                    {
                        _objCfgDvElmtDisplay.uiDisplayItemStopPlay = (uint)iIdx;
                    }

                    iIdx = GetCheckedRadioButtonIndex(_rbtDisplayItemWhileRecordingGroup);
                    if (0 <= iIdx)
                    {
                        _objCfgDvElmtDisplay.uiDisplayItemRecording = (uint)iIdx;
                    }

                    iIdx = GetCheckedRadioButtonIndex(_rbtPlaybackTimeGroup);
                    if (0 <= iIdx)
                    {
                        _objCfgDvElmtDisplay.uiPlaybackTimeCountMode = (uint)iIdx;
                    }

                    // The entry goes back under its original key, and the table is reassigned to
                    // the device before the whole device configuration is handed to the cache
                    // manager.
                    Hashtable ht = cacheDevice.hstElementList;
                    ht[_strHashtableKey] = _objCfgDvElmtDisplay;
                    cacheDevice.hstElementList = ht;

                    // The result is true only when SetCfgDvDevice reports Return.Success.
                    bResult = (CacheOptionManager.SetCfgDvDevice(cacheDevice) == Return.Success) ? true : false;
                }
            }
            return bResult;
        }

        /// <summary>
        ///　オプションXMLの情報を読み出す
        /// </summary>
        protected override void LoadOptions()
        {
            // Without a cached device nothing is read, the loading flag is left untouched, and the
            // base load is skipped.
            if (null == cacheDevice)
            {
                return;
            }

            // _blnDataLoading stays true while buttons are checked from stored values and is
            // lowered before base.LoadOptions runs.
            _blnDataLoading = true;

            //オプションXMLからDisplayの情報を読み込む
            foreach (DictionaryEntry de in cacheDevice.hstElementList)
            {
                // The first display entry whose key equals the numeric display type as text is
                // taken; all other element types in the table are skipped.
                if ((de.Value is CfgDvElmtDisplay) && (de.Key.Equals(((int)_DisplayType).ToString())))
                {
                    _objCfgDvElmtDisplay = (CfgDvElmtDisplay)de.Value;
                    _strHashtableKey = de.Key.ToString();
                    break;
                }
            }

            //読み込んだ情報をコントロールの状態に反映する
            if (null != _objCfgDvElmtDisplay)
            {
                // Stored values are applied only to groups that are enabled; a disabled group has
                // all its buttons cleared, so its stored value is not shown.
                if (grpDisplayItemStopPlay.Enabled)
                {
                    CheckedRadioButton(_rbtDisplayItemPlayStopGroup, _objCfgDvElmtDisplay.uiDisplayItemStopPlay);
                }
                else
                {
                    UnCheckedRadioButton(_rbtDisplayItemPlayStopGroup);
                }
                if (grpDisplayItemRecording.Enabled)
                {
                    CheckedRadioButton(_rbtDisplayItemWhileRecordingGroup, _objCfgDvElmtDisplay.uiDisplayItemRecording);
                }
                else
                {
                    UnCheckedRadioButton(_rbtDisplayItemWhileRecordingGroup);
                }
                if (grpPlayback.Enabled)
                {
                    CheckedRadioButton(_rbtPlaybackTimeGroup, _objCfgDvElmtDisplay.uiPlaybackTimeCountMode);
                }
                else
                {
                    UnCheckedRadioButton(_rbtPlaybackTimeGroup);
                }
            }
            else
            {
                // A missing entry is only logged as an error, and the buttons keep their current
                // state.
                Log.Output(Log.LogType.Error, "DeviceConsumerVoiceDisplayDetailUC", "LoadOptions", string.Format("OptionManagerに/Device/{0}/ElementType=8のXML情報がない", DeviceName));
            }

            _blnDataLoading = false;
            base.LoadOptions();
        }

        /// <summary>
        ///　オプションXMLの情報を読み出す
        /// </summary>
        public override void CallLoadOptions()
        {
            // Public entry point that lets callers outside the class hierarchy run the protected
            // LoadOptions.
            LoadOptions();
        }

        /// <summary>
        /// 項目の選択状態遷移をコントロールの状態に反映させる
        /// </summary>
        private void ChangeCountControlStatus()
        {
            // Repeats the mask selection and the count mode clearing of ChangeControlStatus but
            // updates only grpPlayback, because a change in the stop/play selection affects
            // nothing else.
            int itemsStatus = 0;
            if (DeviceName == Glossary.GetString(2432))
            {
                itemsStatus = ITEMSTATUS_DS2300;
            }
            else if (DeviceName == Glossary.GetString(2434))
            {
                itemsStatus = ITEMSTATUS_DS50;
            }
            else if (DeviceName == Glossary.GetString(2435))
            {
                itemsStatus = ITEMSTATUS_WS320M;
            }
            else if (DeviceName == Glossary.GetString(2436))
            {
                itemsStatus = ITEMSTATUS_WS331M;
            }
            else if (DeviceName == Glossary.GetString(2437))
            {
                itemsStatus = ITEMSTATUS_WS210S;
            }
            else if (DeviceName == Glossary.GetString(2438))
            {
                itemsStatus = ITEMSTATUS_WS200S;
            }
            if (rbtFileLength.Checked == false && rbtPlaybackTime.Checked == false)
            {
                itemsStatus = itemsStatus & ~(int)SettingItem.PlaybackTimerCountMode;
            }

            SetControlEnabled(grpPlayback, (int)SettingItem.PlaybackTimerCountMode, itemsStatus);
        }

        /// <summary>
        /// 初期設定にコントロールの状態を戻すとともに、現在のコントロールの状態をオプションXMLに保存、デバイスに反映する
        /// </summary>
        public void ResetData(Device targetDevice, UpdateOption option)
        {
            // Defaults are chosen by device name, as the masks are. With no match the buttons keep
            // their current selection, but the device and the option entry are still updated from
            // them.
            Object[] defaultItems = null;
            if (DeviceName == Glossary.GetString(2432))
            {
                defaultItems = DEFAULT_DS2300;
            }
            else if (DeviceName == Glossary.GetString(2434))
            {
                defaultItems = DEFAULT_DS50;
            }
            else if (DeviceName == Glossary.GetString(2435))
            {
                defaultItems = DEFAULT_WS320M;
            }
            else if (DeviceName == Glossary.GetString(2436))
            {
                defaultItems = DEFAULT_WS331M;
            }
            else if (DeviceName == Glossary.GetString(2437))
            {
                defaultItems = DEFAULT_WS210S;
            }
            else if (DeviceName == Glossary.GetString(2438))
            {
                defaultItems = DEFAULT_WS200S;
            }

            int idx = 0;
            if (null != defaultItems)
            {
                // idx walks the three slots in order: stop/play, recording, count mode. Example
                // for WS210S: PlaybackTime, RecordingTime, then CountUp (0), which selects rbtUp.
                CheckedRadioButton(_rbtDisplayItemPlayStopGroup, Convert.ToUInt32(defaultItems[idx++]));
                CheckedRadioButton(_rbtDisplayItemWhileRecordingGroup, Convert.ToUInt32(defaultItems[idx++]));
                CheckedRadioButton(_rbtPlaybackTimeGroup, Convert.ToUInt32(defaultItems[idx++]));
            }

            // The device is written first, then the options; WriteBackOptions reads the buttons
            // that were just set above.
            UpdateDataToDevice(targetDevice, option);
            WriteBackOptions();
        }

        /// <summary>
        ///  現在のコントロールの状態をデバイスに反映する
        /// </summary>
        internal void UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            // Only the Voice type talks to the device; any other type returns without doing
            // anything.
            if (_DisplayType == DisplayType.Voice)
            {
                // The current device values are read first, so a field the device reports as
                // Unknown is written back unchanged instead of being overwritten.
                VoiceDisplayInfo info = GetDeviceInformation_Voice(targetDevice);
                if (null == info)
                {
                    return;
                }

                int iIdx = -1;

                if (info.modePlay != DispModePlay.Unknown)
                {
                    // Playback time and file length each have separate up and down device modes,
                    // chosen by rbtDown; for example, rbtFileLength together with rbtDown gives
                    // FileLengthDown.
                    if (rbtPlaybackTime.Checked)
                    {
                        if (rbtDown.Checked)
                        {
                            info.modePlay = DispModePlay.PlaybackTimeDown;
                        }
                        else
                        {
                            info.modePlay = DispModePlay.PlaybackTime;
                        }
                    }
                    else if (rbtFileLength.Checked)
                    {
                        if (rbtDown.Checked)
                        {
                            info.modePlay = DispModePlay.FileLengthDown;
                        }
                        else
                        {
                            info.modePlay = DispModePlay.FileLength;
                        }
                    }
                    else
                    {
                        // For the other items the button index is converted directly to
                        // DispModePlay, so the array order must match the enum numbering. An index
                        // with no enum member leaves modePlay as it was read.
                        iIdx = GetCheckedRadioButtonIndex(_rbtDisplayItemPlayStopGroup);
                        if (0 <= iIdx)
                        {
                            object de = GetEnumFromValue(typeof(DispModePlay), iIdx);
                            if (null != de)
                            {
                                info.modePlay = (DispModePlay)de;
                            }
                        }
                    }
                }

                if (info.modeRec != DispModeRec.Unknown)
                {
                    iIdx = GetCheckedRadioButtonIndex(_rbtDisplayItemWhileRecordingGroup);
                    if (0 <= iIdx)
                    {
                        object de = GetEnumFromValue(typeof(DispModeRec), iIdx);
                        if (null != de)
                        {
                            info.modeRec = (DispModeRec)de;
                        }
                    }
                }

                Log.Output(Log.LogType.Info, "DeviceCosumerVoiceDisplayDetailUC", "UpdateDataToDevice", "Voice - Display情報をデバイスへ設定する");
                ResultCode ret = ResultCode.Success;

                // The write happens inside its own SystemInfo critical section; if that cannot be
                // entered, the result is treated as an internal error.
                using (AutoCriticalSection child = new AutoCriticalSection(targetDevice, DeviceObjectKind.SystemInfo))
                {
                    if (!child.IsEnable())
                    {
                        ret = ResultCode.SSE_InternalError;
                    }
                    else
                    {
                        ret = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.SetVoiceDisplayInfo(info, option);
                    }
                }
                // A failure is only logged at debug level, and the caller receives no result.
                if (ret != ResultCode.Success)
                {
                    Log.Output(Log.LogType.Debug, "DeviceCosumerVoiceDisplayDetailUC", "UpdateDataToDevice", "Voice - Display情報の設定に失敗");
                }
            }
        }

        /// <summary>
        /// デバイスから情報を読み出し、コントロールと情報XMLに反映する
        /// </summary>
        public void LoadDataFromDevice(Device targetDevice)
        {
            if (_DisplayType == DisplayType.Voice)
            {
                VoiceDisplayInfo info = GetDeviceInformation_Voice(targetDevice);
                if (null == info)
                {
                    return;
                }

                // The numeric value of modePlay selects the stop/play button. The down variants
                // have no buttons of their own, so those two cases check the playback time or file
                // length button explicitly, and the direction is then carried by rbtUp or rbtDown.
                CheckedRadioButton(_rbtDisplayItemPlayStopGroup, Convert.ToUInt32(info.modePlay));
                if (info.modePlay == DispModePlay.PlaybackTimeDown)
                {
                    rbtPlaybackTime.Checked = true;
                }
                else if (info.modePlay == DispModePlay.FileLengthDown)
                {
                    rbtFileLength.Checked = true;
                }

                // The recording mode is matched to a button by its numeric value in the same way.
                CheckedRadioButton(_rbtDisplayItemWhileRecordingGroup, Convert.ToUInt32(info.modeRec));

                // "グレー"以外の場合、ダウン/アップの項目を反映する
                if ((info.modePlay != DispModePlay.Unknown) && grpPlayback.Enabled)
                {
                    // Direction is set only when the play mode is known and the count group is
                    // enabled, so a greyed group keeps whatever count buttons it had.
                    if ((info.modePlay == DispModePlay.PlaybackTimeDown) || (info.modePlay == DispModePlay.FileLengthDown))
                    {
                        rbtDown.Checked = true;
                    }
                    else
                    {
                        rbtUp.Checked = true;
                    }
                }
            }

            // The option entry is saved for every display type, holding whatever the buttons show
            // now, even when no device data was read.
            WriteBackOptions();
        }

        /// <summary>
        /// Voice - Display情報をデバイスから取得する
        /// </summary>
        private VoiceDisplayInfo GetDeviceInformation_Voice(Device targetDevice)
        {
            // The critical section is held during the read and released on leaving the using
            // block, including on the early returns.
            using (AutoCriticalSection child = new AutoCriticalSection(targetDevice, DeviceObjectKind.SystemInfo))
            {
                if (child.IsEnable() == false)
                {
                    return null;
                }

                // A missing link anywhere in the device object chain returns null, which both
                // callers treat as having no information and skip.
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

                Log.Output(Log.LogType.Info, "DeviceCosumerVoiceDisplayDetailUC", "GetDeviceInformation", "Voice - Display情報をデバイスから取得する");
                VoiceDisplayInfo info;
                ResultCode ret = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetVoiceDisplayInfo(out info);

                // A failed read is logged, but the info from the out parameter is still returned;
                // callers check only for null.
                if (ret != ResultCode.Success)
                {
                    Log.Output(Log.LogType.Error, "DeviceCosumerVoiceDisplayDetailUC", "GetDeviceInformation", "Voice - Display情報の取得に失敗");
                }

                return info;
            }
        }

        /// <summary>
        /// 項目の選択状態遷移をオプションXMLに保存、デバイスに反映する
        /// </summary>
        private void radioPlayStopDisplay_CheckedChange(object sender, EventArgs e)
        {
            // The count group is refreshed before ApplySetting so that its enabled state reflects
            // the new stop/play selection.
            ChangeCountControlStatus();
            ApplySetting();
        }
    }
}
