/*
 * Shows a recorder's recording settings as groups of radio buttons and moves them between the
 * screen, a cached option record and the physical device. When profile settings are applied,
 * labels come from resource IDs, and each group is enabled by model: DeviceName is matched against
 * fixed masks. LoadOptions copies a recording element from the cached device's element table into
 * the buttons. WriteBackOptions copies the checked positions back into that element and saves the
 * cached device. A button's position in its group array is the numeric value stored, with WMA
 * positions shifted by 16, so the button arrays, flag arrays and default tables must keep matching
 * orders. LoadDataFromDevice, UpdateDataToDevice and ResetData reach the device through a critical
 * section and then write back to the cache.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.Windows.Forms;

using DSS.DeviceOperation;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// DeviceConsumerRecordingDetailUC
    /// 機器の録音設定詳細コントロール
    /// </summary>
    public class DeviceConsumerRecordingDetailUC : SettingDetailUC
    {
        /// <summary>
        /// Single-bit flags, one per group box or button, passed with a per-model mask to
        /// SetControlEnabled in ChangeControlStatus; DSS, WMA, MicrophoneSensitivity, LowCurFilter,
        /// VCVA and ZoomMic gate whole group boxes, the rest gate single buttons.
        /// </summary>
        private enum SettingItem
        {
            DSS = 0x01,
            DSSLP = 0x02,
            DSSSP = 0x04,
            DSSQP = 0x08,
            DSSALP = 0x10,

            WMA = 0x20,
            WMALP = 0x40,
            WMASP = 0x80,
            WMAHQ = 0x100,
            WMAXQ = 0x200,
            WMAStereoLP = 0x400,
            WMAStereoSP = 0x800,
            WMAStereoHQ = 0x1000,
            WMAStereoXQ = 0x2000,

            MicrophoneSensitivity = 0x4000,
            MicrophoneSensitivityDictation = 0x8000,
            MicrophoneSensitivityConference = 0x10000,
            MicrophoneSensitivityLecture = 0x20000,

            /// <summary>
            /// Low cut filter
            /// </summary>
            LowCurFilter = 0x40000,
            /// <summary>
            /// VCVA
            /// </summary>
            VCVA = 0x80000,
            /// <summary>
            /// Zoom Microphone
            /// </summary>
            ZoomMic = 0x100000,
        }

        #region 内部定義
        // ITEM_STATUSはデバイスにおいて、表示/非表示のための定数
        private const int ITEMSTATUS_DS2300 = 638983;
        private const int ITEMSTATUS_DS50_40_30 = 799230;
        private const int ITEMSTATUS_WS320M_310M_300M = 643552;
        private const int ITEMSTATUS_WS331M_321M_311M = 915936;
        /// <summary>
        /// Same value as ITEMSTATUS_WS331M_321M_311M, so these models get the same enabled groups
        /// and buttons.
        /// </summary>
        private const int ITEMSTATUS_WS210S_110 = 915936;
        /// <summary>
        /// Same value as ITEMSTATUS_WS320M_310M_300M, so these models share one enabled set as
        /// well.
        /// </summary>
        private const int ITEMSTATUS_WS200S_100 = 643552;

        // デバイスで使われるWMA Starting Index
        private const int WMA_START_INDEX = 16;

        #endregion

        #region コントロール
        /// <summary>
        /// InitializeComponent never assigns this container, so it is only touched by the
        /// null-checked disposal.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.GroupBox grpRecordingMode;
        private System.Windows.Forms.GroupBox grpDSS;
        private System.Windows.Forms.GroupBox grpWMA;
        private System.Windows.Forms.GroupBox grpMicrophoneSensitivity;
        private System.Windows.Forms.GroupBox grpLowCutFilter;
        private System.Windows.Forms.GroupBox grpVCVA;
        private System.Windows.Forms.GroupBox grpZoomMic;
        private System.Windows.Forms.RadioButton rbtWMAStereoXQ;
        private System.Windows.Forms.RadioButton rbtWMAStereoHQ;
        private System.Windows.Forms.RadioButton rbtWMAStereoSP;
        private System.Windows.Forms.RadioButton rbtWMAStereoLP;
        private System.Windows.Forms.RadioButton rbtWMAXQ; 
        private System.Windows.Forms.RadioButton rbtWMAHQ;
        private System.Windows.Forms.RadioButton rbtWMASP;
        private System.Windows.Forms.RadioButton rbtWMALP;
        private System.Windows.Forms.RadioButton rbtDSSALP;
        private System.Windows.Forms.RadioButton rbtDSSQP;
        private System.Windows.Forms.RadioButton rbtDSSSP;
        private System.Windows.Forms.RadioButton rbtDSSLP;
        private System.Windows.Forms.RadioButton rbtZoomMicLow;
        private System.Windows.Forms.RadioButton rbtZoomMicOff;
        private System.Windows.Forms.RadioButton rbtLecture;
        private System.Windows.Forms.RadioButton rbtConference;
        private System.Windows.Forms.RadioButton rbtDictation;
        private System.Windows.Forms.RadioButton rbtLowCutOff;
        private System.Windows.Forms.RadioButton rbtLowCutOn;
        private System.Windows.Forms.RadioButton rbtVCVAOff;
        private System.Windows.Forms.RadioButton rbtVCVAOn;
        private System.Windows.Forms.RadioButton rbtZoomMicHigh;

        #endregion

        #region メンバ変数
        /// <summary>
        /// Recording element found by LoadOptions in the cached device's element table;
        /// WriteBackOptions edits it in place and does nothing while it is null.
        /// </summary>
        private OptionManagement.CfgDvElmtRecording _objCfgDvElmtRecording;
        /// <summary>
        /// Key under which that element was found, reused by WriteBackOptions so the same table
        /// entry is replaced rather than a new one added.
        /// </summary>
        private string _strHashtableKey;
        #endregion

        #region 定数、readonly
        /// <summary>
        /// Button groups built in the constructor; within each group a button's index is the
        /// numeric setting value, and null slots stand for values with no button.
        /// </summary>
        private readonly RadioButton[] _rbtRecordingDSSGroup;
        private readonly RadioButton[] _rbtRecordingWMAGroup;
        private readonly RadioButton[] _rbtMicrophoneSensitivityGroup;
        private readonly RadioButton[] _rbtLowCutFilterGroup;
        private readonly RadioButton[] _rbtVCVAGroup;
        private readonly RadioButton[] _rbtZoomMicGroup;

        /// <summary>
        /// Parallel to _rbtRecordingDSSGroup: slot i is the enable flag for button i, and a 0 sits
        /// at each slot whose button is null (2, 3 and 5).
        /// </summary>
        private readonly int[] RecordingDSSEnabledBit = new int[] 
        { 
            (int)(SettingItem.DSSSP),
            (int)(SettingItem.DSSLP),
            0,
            0,
            (int)(SettingItem.DSSALP),
            0,
            (int)(SettingItem.DSSQP)
        };

        /// <summary>
        /// Parallel to _rbtRecordingWMAGroup in the same order; slot 4 is WMALP, matching rbtWMALP,
        /// whose stored value is 4 + 16 = 20.
        /// </summary>
        private readonly int[] RecordingWMAEnabledBit = new int[] 
        { 
            (int)(SettingItem.WMAHQ),
            (int)(SettingItem.WMAStereoHQ),
            (int)(SettingItem.WMAXQ),
            (int)(SettingItem.WMAStereoXQ),
            (int)(SettingItem.WMALP),
            (int)(SettingItem.WMAStereoLP),
            (int)(SettingItem.WMASP),
            (int)(SettingItem.WMAStereoSP)
        };

        /// <summary>
        /// Parallel to _rbtMicrophoneSensitivityGroup: Dictation, Conference and Lecture at indices
        /// 0 to 2.
        /// </summary>
        private readonly int[] MicSensitivityEnabledBit = new int[] 
        { 
            (int)(SettingItem.MicrophoneSensitivityDictation),
            (int)(SettingItem.MicrophoneSensitivityConference),
            (int)(SettingItem.MicrophoneSensitivityLecture)
        };


        // DS2300のデフォルト値(RecMode.LP2 = 0)
        private readonly object[] DEFAULT_DS2300 = new object[]
        {
            RecMode.LP2,                    // uiDSSRecordingMode
            RecMode.None,                   // uiWMARecordingMode
            RecSensitivity.Dictation,       // uiMicrophoneSensitivity
            OnOffSetting.None,              // uiLowcutFilter
            OnOffSetting.Off,               // uiVCVAMode
            (byte)250                       // uiGunMic
        };

        // DS50( 他DS40/DS30も含む)のデフォルト値
        private readonly object[] DEFAULT_DS50 = new object[]
        {
            RecMode.None,                   // uiDSSRecordingMode
            RecMode.WMA96kbpsLP,            // uiWMARecordingMode
            RecSensitivity.None,            // uiMicrophoneSensitivity
            OnOffSetting.Off,               // uiLowcutFilter
            OnOffSetting.Off,               // uiVCVAMode
            (byte)250                       // uiGunMic
        };

        // WS-320M( 他WS-310M/WS-300Mも含む)のデフォルト値
        private readonly object[] DEFAULT_WS320M = new object[]
        {
            RecMode.None,                   // uiDSSRecordingMode
            RecMode.WMA96kbpsLP,            // uiWMARecordingMode
            RecSensitivity.Conference,      // uiMicrophoneSensitivity
            OnOffSetting.None,              // uiLowcutFilter
            OnOffSetting.Off,               // uiVCVAMode
            (byte)250                       // uiGunMic
        };

        // WS-331Mのデフォルト値
        private readonly object[] DEFAULT_WS331M = new object[]
        {
            RecMode.None,                   // uiDSSRecordingMode
            RecMode.WMA96kbpsLP,            // uiWMARecordingMode
            RecSensitivity.Conference,      // uiMicrophoneSensitivity
            OnOffSetting.Off,               // uiLowcutFilter
            OnOffSetting.Off,               // uiVCVAMode
            (byte)250                       // uiGunMic
        };
        // WS-210S,WS-110(other WS-130B)のデフォルト値
        private readonly object[] DEFAULT_WS210S = new object[]
        {
            RecMode.None,                   // uiDSSRecordingMode
            RecMode.WMA96kbpsLP,                   // uiWMARecordingMode
            RecSensitivity.Conference,      // uiMicrophoneSensitivity
            OnOffSetting.Off,               // uiLowcutFilter
            OnOffSetting.Off,               // uiVCVAMode
            (byte)250                       // uiGunMic
        };

        // WS-200S のデフォルト値(other WS-100)
        private readonly object[] DEFAULT_WS200S = new object[]
        {
            RecMode.None,                   // uiDSSRecordingMode
            RecMode.WMA96kbpsHQ,            // uiWMARecordingMode
            RecSensitivity.Conference,      // uiMicrophoneSensitivity
            OnOffSetting.None,              // uiLowcutFilter
            OnOffSetting.Off,               // uiVCVAMode
            (byte)250                       // uiGunMic
        };

        /// <summary>
        /// Controls whose text comes from resources, paired by position with TEXT_ID; both get 29
        /// entries in the constructor and must keep the same length and order.
        /// </summary>
        private readonly Control[] TEXT_CONTROL;
        /// <summary>
        /// Resource IDs for TEXT_CONTROL; one ID can serve several controls, such as the LP label
        /// shared by the DSS and WMA buttons.
        /// </summary>
        private readonly int[] TEXT_ID;

        #endregion

        /// <summary>
        /// リソース解放
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Only a managed disposal frees the designer container; base.Dispose runs in both
            // cases.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.grpRecordingMode = new System.Windows.Forms.GroupBox();
            this.grpWMA = new System.Windows.Forms.GroupBox();
            this.rbtWMAStereoXQ = new System.Windows.Forms.RadioButton();
            this.rbtWMAStereoHQ = new System.Windows.Forms.RadioButton();
            this.rbtWMAStereoSP = new System.Windows.Forms.RadioButton();
            this.rbtWMAStereoLP = new System.Windows.Forms.RadioButton();
            this.rbtWMAXQ = new System.Windows.Forms.RadioButton();
            this.rbtWMAHQ = new System.Windows.Forms.RadioButton();
            this.rbtWMASP = new System.Windows.Forms.RadioButton();
            this.rbtWMALP = new System.Windows.Forms.RadioButton();
            this.grpDSS = new System.Windows.Forms.GroupBox();
            this.rbtDSSALP = new System.Windows.Forms.RadioButton();
            this.rbtDSSQP = new System.Windows.Forms.RadioButton();
            this.rbtDSSSP = new System.Windows.Forms.RadioButton();
            this.rbtDSSLP = new System.Windows.Forms.RadioButton();
            this.grpMicrophoneSensitivity = new System.Windows.Forms.GroupBox();
            this.rbtLecture = new System.Windows.Forms.RadioButton();
            this.rbtConference = new System.Windows.Forms.RadioButton();
            this.rbtDictation = new System.Windows.Forms.RadioButton();
            this.grpLowCutFilter = new System.Windows.Forms.GroupBox();
            this.rbtLowCutOff = new System.Windows.Forms.RadioButton();
            this.rbtLowCutOn = new System.Windows.Forms.RadioButton();
            this.grpVCVA = new System.Windows.Forms.GroupBox();
            this.rbtVCVAOff = new System.Windows.Forms.RadioButton();
            this.rbtVCVAOn = new System.Windows.Forms.RadioButton();
            this.grpZoomMic = new System.Windows.Forms.GroupBox();
            this.rbtZoomMicHigh = new System.Windows.Forms.RadioButton();
            this.rbtZoomMicLow = new System.Windows.Forms.RadioButton();
            this.rbtZoomMicOff = new System.Windows.Forms.RadioButton();
            this.grpRecordingMode.SuspendLayout();
            this.grpWMA.SuspendLayout();
            this.grpDSS.SuspendLayout();
            this.grpMicrophoneSensitivity.SuspendLayout();
            this.grpLowCutFilter.SuspendLayout();
            this.grpVCVA.SuspendLayout();
            this.grpZoomMic.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpRecordingMode
            // 
            this.grpRecordingMode.Controls.Add(this.grpWMA);
            this.grpRecordingMode.Controls.Add(this.grpDSS);
            this.grpRecordingMode.Location = new System.Drawing.Point(8, 5);
            this.grpRecordingMode.Name = "grpRecordingMode";
            this.grpRecordingMode.Size = new System.Drawing.Size(265, 252);
            this.grpRecordingMode.TabIndex = 0;
            this.grpRecordingMode.TabStop = false;
            this.grpRecordingMode.Text = "grpRecordingMode";
            // 
            // grpWMA
            // 
            this.grpWMA.Controls.Add(this.rbtWMAStereoXQ);
            this.grpWMA.Controls.Add(this.rbtWMAStereoHQ);
            this.grpWMA.Controls.Add(this.rbtWMAStereoSP);
            this.grpWMA.Controls.Add(this.rbtWMAStereoLP);
            this.grpWMA.Controls.Add(this.rbtWMAXQ);
            this.grpWMA.Controls.Add(this.rbtWMAHQ);
            this.grpWMA.Controls.Add(this.rbtWMASP);
            this.grpWMA.Controls.Add(this.rbtWMALP);
            this.grpWMA.Location = new System.Drawing.Point(12, 101);
            this.grpWMA.Name = "grpWMA";
            this.grpWMA.Size = new System.Drawing.Size(241, 128);
            this.grpWMA.TabIndex = 1;
            this.grpWMA.TabStop = false;
            this.grpWMA.Text = "grpWMA";
            // 
            // rbtWMAStereoXQ
            // 
            this.rbtWMAStereoXQ.AutoSize = true;
            this.rbtWMAStereoXQ.Location = new System.Drawing.Point(120, 95);
            this.rbtWMAStereoXQ.Name = "rbtWMAStereoXQ";
            this.rbtWMAStereoXQ.Size = new System.Drawing.Size(118, 19);
            this.rbtWMAStereoXQ.TabIndex = 7;
            this.rbtWMAStereoXQ.TabStop = true;
            this.rbtWMAStereoXQ.Text = "rbtWMAStereoXQ";
            this.rbtWMAStereoXQ.UseVisualStyleBackColor = true;
            // 
            // rbtWMAStereoHQ
            // 
            this.rbtWMAStereoHQ.AutoSize = true;
            this.rbtWMAStereoHQ.Location = new System.Drawing.Point(12, 95);
            this.rbtWMAStereoHQ.Name = "rbtWMAStereoHQ";
            this.rbtWMAStereoHQ.Size = new System.Drawing.Size(120, 19);
            this.rbtWMAStereoHQ.TabIndex = 6;
            this.rbtWMAStereoHQ.TabStop = true;
            this.rbtWMAStereoHQ.Text = "rbtWMAStereoHQ";
            this.rbtWMAStereoHQ.UseVisualStyleBackColor = true;
            // 
            // rbtWMAStereoSP
            // 
            this.rbtWMAStereoSP.AutoSize = true;
            this.rbtWMAStereoSP.Location = new System.Drawing.Point(120, 70);
            this.rbtWMAStereoSP.Name = "rbtWMAStereoSP";
            this.rbtWMAStereoSP.Size = new System.Drawing.Size(118, 19);
            this.rbtWMAStereoSP.TabIndex = 5;
            this.rbtWMAStereoSP.TabStop = true;
            this.rbtWMAStereoSP.Text = "rbtWMAStereoSP";
            this.rbtWMAStereoSP.UseVisualStyleBackColor = true;
            // 
            // rbtWMAStereoLP
            // 
            this.rbtWMAStereoLP.AutoSize = true;
            this.rbtWMAStereoLP.Location = new System.Drawing.Point(12, 70);
            this.rbtWMAStereoLP.Name = "rbtWMAStereoLP";
            this.rbtWMAStereoLP.Size = new System.Drawing.Size(117, 19);
            this.rbtWMAStereoLP.TabIndex = 4;
            this.rbtWMAStereoLP.TabStop = true;
            this.rbtWMAStereoLP.Text = "rbtWMAStereoLP";
            this.rbtWMAStereoLP.UseVisualStyleBackColor = true;
            // 
            // rbtWMAXQ
            // 
            this.rbtWMAXQ.AutoSize = true;
            this.rbtWMAXQ.Location = new System.Drawing.Point(120, 45);
            this.rbtWMAXQ.Name = "rbtWMAXQ";
            this.rbtWMAXQ.Size = new System.Drawing.Size(82, 19);
            this.rbtWMAXQ.TabIndex = 3;
            this.rbtWMAXQ.TabStop = true;
            this.rbtWMAXQ.Text = "rbtWMAXQ";
            this.rbtWMAXQ.UseVisualStyleBackColor = true;
            // 
            // rbtWMAHQ
            // 
            this.rbtWMAHQ.AutoSize = true;
            this.rbtWMAHQ.Location = new System.Drawing.Point(12, 45);
            this.rbtWMAHQ.Name = "rbtWMAHQ";
            this.rbtWMAHQ.Size = new System.Drawing.Size(84, 19);
            this.rbtWMAHQ.TabIndex = 2;
            this.rbtWMAHQ.TabStop = true;
            this.rbtWMAHQ.Text = "rbtWMAHQ";
            this.rbtWMAHQ.UseVisualStyleBackColor = true;
            // 
            // rbtWMASP
            // 
            this.rbtWMASP.AutoSize = true;
            this.rbtWMASP.Location = new System.Drawing.Point(120, 20);
            this.rbtWMASP.Name = "rbtWMASP";
            this.rbtWMASP.Size = new System.Drawing.Size(82, 19);
            this.rbtWMASP.TabIndex = 1;
            this.rbtWMASP.TabStop = true;
            this.rbtWMASP.Text = "rbtWMASP";
            this.rbtWMASP.UseVisualStyleBackColor = true;
            // 
            // rbtWMALP
            // 
            this.rbtWMALP.AutoSize = true;
            this.rbtWMALP.Location = new System.Drawing.Point(12, 20);
            this.rbtWMALP.Name = "rbtWMALP";
            this.rbtWMALP.Size = new System.Drawing.Size(81, 19);
            this.rbtWMALP.TabIndex = 0;
            this.rbtWMALP.TabStop = true;
            this.rbtWMALP.Text = "rbtWMALP";
            this.rbtWMALP.UseVisualStyleBackColor = true;
            // 
            // grpDSS
            // 
            this.grpDSS.Controls.Add(this.rbtDSSALP);
            this.grpDSS.Controls.Add(this.rbtDSSQP);
            this.grpDSS.Controls.Add(this.rbtDSSSP);
            this.grpDSS.Controls.Add(this.rbtDSSLP);
            this.grpDSS.Location = new System.Drawing.Point(12, 20);
            this.grpDSS.Name = "grpDSS";
            this.grpDSS.Size = new System.Drawing.Size(241, 75);
            this.grpDSS.TabIndex = 0;
            this.grpDSS.TabStop = false;
            this.grpDSS.Text = "grpDSS";
            // 
            // rbtDSSALP
            // 
            this.rbtDSSALP.AutoSize = true;
            this.rbtDSSALP.Location = new System.Drawing.Point(122, 45);
            this.rbtDSSALP.Name = "rbtDSSALP";
            this.rbtDSSALP.Size = new System.Drawing.Size(86, 19);
            this.rbtDSSALP.TabIndex = 3;
            this.rbtDSSALP.TabStop = true;
            this.rbtDSSALP.Text = "rbtDSSALP";
            this.rbtDSSALP.UseVisualStyleBackColor = true;
            // 
            // rbtDSSQP
            // 
            this.rbtDSSQP.AutoSize = true;
            this.rbtDSSQP.Location = new System.Drawing.Point(12, 45);
            this.rbtDSSQP.Name = "rbtDSSQP";
            this.rbtDSSQP.Size = new System.Drawing.Size(81, 19);
            this.rbtDSSQP.TabIndex = 2;
            this.rbtDSSQP.TabStop = true;
            this.rbtDSSQP.Text = "rbtDSSQP";
            this.rbtDSSQP.UseVisualStyleBackColor = true;
            // 
            // rbtDSSSP
            // 
            this.rbtDSSSP.AutoSize = true;
            this.rbtDSSSP.Location = new System.Drawing.Point(122, 20);
            this.rbtDSSSP.Name = "rbtDSSSP";
            this.rbtDSSSP.Size = new System.Drawing.Size(80, 19);
            this.rbtDSSSP.TabIndex = 1;
            this.rbtDSSSP.TabStop = true;
            this.rbtDSSSP.Text = "rbtDSSSP";
            this.rbtDSSSP.UseVisualStyleBackColor = true;
            // 
            // rbtDSSLP
            // 
            this.rbtDSSLP.AutoSize = true;
            this.rbtDSSLP.Location = new System.Drawing.Point(12, 20);
            this.rbtDSSLP.Name = "rbtDSSLP";
            this.rbtDSSLP.Size = new System.Drawing.Size(79, 19);
            this.rbtDSSLP.TabIndex = 0;
            this.rbtDSSLP.TabStop = true;
            this.rbtDSSLP.Text = "rbtDSSLP";
            this.rbtDSSLP.UseVisualStyleBackColor = true;
            // 
            // grpMicrophoneSensitivity
            // 
            this.grpMicrophoneSensitivity.Controls.Add(this.rbtLecture);
            this.grpMicrophoneSensitivity.Controls.Add(this.rbtConference);
            this.grpMicrophoneSensitivity.Controls.Add(this.rbtDictation);
            this.grpMicrophoneSensitivity.Location = new System.Drawing.Point(284, 5);
            this.grpMicrophoneSensitivity.Name = "grpMicrophoneSensitivity";
            this.grpMicrophoneSensitivity.Size = new System.Drawing.Size(260, 100);
            this.grpMicrophoneSensitivity.TabIndex = 1;
            this.grpMicrophoneSensitivity.TabStop = false;
            this.grpMicrophoneSensitivity.Text = "grpMicrophoneSensitivity";
            // 
            // rbtLecture
            // 
            this.rbtLecture.AutoSize = true;
            this.rbtLecture.Location = new System.Drawing.Point(15, 70);
            this.rbtLecture.Name = "rbtLecture";
            this.rbtLecture.Size = new System.Drawing.Size(80, 19);
            this.rbtLecture.TabIndex = 2;
            this.rbtLecture.TabStop = true;
            this.rbtLecture.Text = "rbtLecture";
            this.rbtLecture.UseVisualStyleBackColor = true;
            // 
            // rbtConference
            // 
            this.rbtConference.AutoSize = true;
            this.rbtConference.Location = new System.Drawing.Point(15, 45);
            this.rbtConference.Name = "rbtConference";
            this.rbtConference.Size = new System.Drawing.Size(103, 19);
            this.rbtConference.TabIndex = 1;
            this.rbtConference.TabStop = true;
            this.rbtConference.Text = "rbtConference";
            this.rbtConference.UseVisualStyleBackColor = true;
            // 
            // rbtDictation
            // 
            this.rbtDictation.AutoSize = true;
            this.rbtDictation.Location = new System.Drawing.Point(15, 20);
            this.rbtDictation.Name = "rbtDictation";
            this.rbtDictation.Size = new System.Drawing.Size(87, 19);
            this.rbtDictation.TabIndex = 0;
            this.rbtDictation.TabStop = true;
            this.rbtDictation.Text = "rbtDictation";
            this.rbtDictation.UseVisualStyleBackColor = true;
            // 
            // grpLowCutFilter
            // 
            this.grpLowCutFilter.Controls.Add(this.rbtLowCutOff);
            this.grpLowCutFilter.Controls.Add(this.rbtLowCutOn);
            this.grpLowCutFilter.Location = new System.Drawing.Point(284, 111);
            this.grpLowCutFilter.Name = "grpLowCutFilter";
            this.grpLowCutFilter.Size = new System.Drawing.Size(260, 50);
            this.grpLowCutFilter.TabIndex = 2;
            this.grpLowCutFilter.TabStop = false;
            this.grpLowCutFilter.Text = "grpLowCutFilter";
            // 
            // rbtLowCutOff
            // 
            this.rbtLowCutOff.AutoSize = true;
            this.rbtLowCutOff.Location = new System.Drawing.Point(120, 20);
            this.rbtLowCutOff.Name = "rbtLowCutOff";
            this.rbtLowCutOff.Size = new System.Drawing.Size(96, 19);
            this.rbtLowCutOff.TabIndex = 1;
            this.rbtLowCutOff.TabStop = true;
            this.rbtLowCutOff.Text = "rbtLowCutOff";
            this.rbtLowCutOff.UseVisualStyleBackColor = true;
            // 
            // rbtLowCutOn
            // 
            this.rbtLowCutOn.AutoSize = true;
            this.rbtLowCutOn.Location = new System.Drawing.Point(15, 20);
            this.rbtLowCutOn.Name = "rbtLowCutOn";
            this.rbtLowCutOn.Size = new System.Drawing.Size(97, 19);
            this.rbtLowCutOn.TabIndex = 0;
            this.rbtLowCutOn.TabStop = true;
            this.rbtLowCutOn.Text = "rbtLowCutOn";
            this.rbtLowCutOn.UseVisualStyleBackColor = true;
            // 
            // grpVCVA
            // 
            this.grpVCVA.Controls.Add(this.rbtVCVAOff);
            this.grpVCVA.Controls.Add(this.rbtVCVAOn);
            this.grpVCVA.Location = new System.Drawing.Point(284, 167);
            this.grpVCVA.Name = "grpVCVA";
            this.grpVCVA.Size = new System.Drawing.Size(260, 50);
            this.grpVCVA.TabIndex = 3;
            this.grpVCVA.TabStop = false;
            this.grpVCVA.Text = "grpVCVA";
            // 
            // rbtVCVAOff
            // 
            this.rbtVCVAOff.AutoSize = true;
            this.rbtVCVAOff.Location = new System.Drawing.Point(120, 20);
            this.rbtVCVAOff.Name = "rbtVCVAOff";
            this.rbtVCVAOff.Size = new System.Drawing.Size(84, 19);
            this.rbtVCVAOff.TabIndex = 1;
            this.rbtVCVAOff.TabStop = true;
            this.rbtVCVAOff.Text = "rbtVCVAOff";
            this.rbtVCVAOff.UseVisualStyleBackColor = true;
            // 
            // rbtVCVAOn
            // 
            this.rbtVCVAOn.AutoSize = true;
            this.rbtVCVAOn.Location = new System.Drawing.Point(15, 20);
            this.rbtVCVAOn.Name = "rbtVCVAOn";
            this.rbtVCVAOn.Size = new System.Drawing.Size(85, 19);
            this.rbtVCVAOn.TabIndex = 0;
            this.rbtVCVAOn.TabStop = true;
            this.rbtVCVAOn.Text = "rbtVCVAOn";
            this.rbtVCVAOn.UseVisualStyleBackColor = true;
            // 
            // grpZoomMic
            // 
            this.grpZoomMic.Controls.Add(this.rbtZoomMicHigh);
            this.grpZoomMic.Controls.Add(this.rbtZoomMicLow);
            this.grpZoomMic.Controls.Add(this.rbtZoomMicOff);
            this.grpZoomMic.Location = new System.Drawing.Point(284, 223);
            this.grpZoomMic.Name = "grpZoomMic";
            this.grpZoomMic.Size = new System.Drawing.Size(260, 50);
            this.grpZoomMic.TabIndex = 4;
            this.grpZoomMic.TabStop = false;
            this.grpZoomMic.Text = "grpZoomMic";
            // 
            // rbtZoomMicHigh
            // 
            this.rbtZoomMicHigh.AutoSize = true;
            this.rbtZoomMicHigh.Location = new System.Drawing.Point(165, 20);
            this.rbtZoomMicHigh.Name = "rbtZoomMicHigh";
            this.rbtZoomMicHigh.Size = new System.Drawing.Size(115, 19);
            this.rbtZoomMicHigh.TabIndex = 2;
            this.rbtZoomMicHigh.TabStop = true;
            this.rbtZoomMicHigh.Text = "rbtZoomMicHigh";
            this.rbtZoomMicHigh.UseVisualStyleBackColor = true;
            // 
            // rbtZoomMicLow
            // 
            this.rbtZoomMicLow.AutoSize = true;
            this.rbtZoomMicLow.Location = new System.Drawing.Point(90, 20);
            this.rbtZoomMicLow.Name = "rbtZoomMicLow";
            this.rbtZoomMicLow.Size = new System.Drawing.Size(112, 19);
            this.rbtZoomMicLow.TabIndex = 1;
            this.rbtZoomMicLow.TabStop = true;
            this.rbtZoomMicLow.Text = "rbtZoomMicLow";
            this.rbtZoomMicLow.UseVisualStyleBackColor = true;
            // 
            // rbtZoomMicOff
            // 
            this.rbtZoomMicOff.AutoSize = true;
            this.rbtZoomMicOff.Location = new System.Drawing.Point(15, 20);
            this.rbtZoomMicOff.Name = "rbtZoomMicOff";
            this.rbtZoomMicOff.Size = new System.Drawing.Size(104, 19);
            this.rbtZoomMicOff.TabIndex = 0;
            this.rbtZoomMicOff.TabStop = true;
            this.rbtZoomMicOff.Text = "rbtZoomMicOff";
            this.rbtZoomMicOff.UseVisualStyleBackColor = true;
            // 
            // DeviceConsumerRecordingDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpZoomMic);
            this.Controls.Add(this.grpVCVA);
            this.Controls.Add(this.grpLowCutFilter);
            this.Controls.Add(this.grpMicrophoneSensitivity);
            this.Controls.Add(this.grpRecordingMode);
            this.Name = "DeviceConsumerRecordingDetailUC";
            this.Size = new System.Drawing.Size(552, 424);
            this.grpRecordingMode.ResumeLayout(false);
            this.grpWMA.ResumeLayout(false);
            this.grpWMA.PerformLayout();
            this.grpDSS.ResumeLayout(false);
            this.grpDSS.PerformLayout();
            this.grpMicrophoneSensitivity.ResumeLayout(false);
            this.grpMicrophoneSensitivity.PerformLayout();
            this.grpLowCutFilter.ResumeLayout(false);
            this.grpLowCutFilter.PerformLayout();
            this.grpVCVA.ResumeLayout(false);
            this.grpVCVA.PerformLayout();
            this.grpZoomMic.ResumeLayout(false);
            this.grpZoomMic.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// コンストラクタl
        /// </summary>
        public DeviceConsumerRecordingDetailUC()
        {
            // InitializeComponent must run first because the arrays below capture the button
            // references it creates; built earlier they would hold nulls.
            InitializeComponent();
            // Buttons sit at indices 0, 1, 4 and 6 and nulls fill 2, 3 and 5, so each index equals
            // the stored DSS mode value and lines up with RecordingDSSEnabledBit.
            _rbtRecordingDSSGroup = new RadioButton[] { rbtDSSSP, rbtDSSLP, null, null, rbtDSSALP, null, rbtDSSQP };
            // Index plus WMA_START_INDEX is the stored WMA mode, so rbtWMAHQ stands for 16 and
            // rbtWMAStereoSP for 23.
            _rbtRecordingWMAGroup = new RadioButton[] { rbtWMAHQ, rbtWMAStereoHQ, rbtWMAXQ, rbtWMAStereoXQ, rbtWMALP, rbtWMAStereoLP, rbtWMASP, rbtWMAStereoSP };
            _rbtMicrophoneSensitivityGroup = new RadioButton[] { rbtDictation, rbtConference, rbtLecture };
            // Off at 0 and On at 1, so the checked index is stored directly and converted to
            // OnOffSetting by value; the VCVA group uses the same layout.
            _rbtLowCutFilterGroup = new RadioButton[] { rbtLowCutOff, rbtLowCutOn };
            _rbtVCVAGroup = new RadioButton[] { rbtVCVAOff, rbtVCVAOn };
            // Off, Low and High stand for values 0, 1 and 2, both in uiGunMic and when converted
            // to DVMSetting.
            _rbtZoomMicGroup = new RadioButton[] { rbtZoomMicOff, rbtZoomMicLow, rbtZoomMicHigh };

            // テキスト設定対象コントロール
            TEXT_CONTROL = new Control[] 
            { 
                // RecordingMode
                grpRecordingMode,
                grpDSS,
                rbtDSSLP,
                rbtDSSSP,
                rbtDSSQP,
                rbtDSSALP,
                grpWMA,
                rbtWMALP,
                rbtWMASP,
                rbtWMAHQ,
                rbtWMAXQ,
                rbtWMAStereoLP,
                rbtWMAStereoSP,
                rbtWMAStereoHQ,
                rbtWMAStereoXQ,
                // MicrophoneSensitivity
                grpMicrophoneSensitivity,
                rbtDictation,
                rbtConference,
                rbtLecture,
                // LowCutFilter
                grpLowCutFilter,
                rbtLowCutOn,
                rbtLowCutOff,
                // VCVA
                grpVCVA,
                rbtVCVAOn,
                rbtVCVAOff,
                // ZoomMic
                grpZoomMic,
                rbtZoomMicOff,
                rbtZoomMicLow,
                rbtZoomMicHigh

            };
            // コントロールテキスト対応ID
            TEXT_ID = new int[]
            { 
                // RecordingMode
                2264, //grpRecMode
                1032, //grpRecDSS (ID_DSS)
                1068, //rbtDSSLP (ID_LP)
                1154, //rbtDSSSP (ID_SP)
                1137, //rbtDSSQP (ID_QP)
                1330, //rbtDSSALP (ID_ALP)
                1172, //grpRecWMA (ID_WMA)
                1068, //rbtWMALP(ID_LP)
                1154, //rbtWMASP(ID_SP)
                1060, //rbtWMAHQ(ID_HQ)
                2391, //rbtWMAXQ(ID_2xHQ)
                2317, //rbtWMAStereoLP
                2318, //rbtWMAStereoSP
                2316, //rbtWMAStereoHQ
                2319, //rbtWMAStereoXQ
                // MicrophoneSensitivity
                1104, //grpMicSens(ID_MICROPHONE_SENSITIVITY)
                1026, //rbtDictation(ID_DICTATION)
                2046, //rbtConference(ID_CONFERENCE)
                2186, //rbtLecture(ID_LECTURE)
                // LowCutFilter
                2194, //grpLowCut(ID_LOW_CUT)
                2220, //rbtLowCutOn(ID_ON)
                2219, //rbtLowCutOff(ID_OFF)
                // VCVA
                2380, //grpVCVA
                2220, //rbtVCVAOn(ID_ON)
                2219, //rbtVCVAOff(ID_OFF)
                // ZoomMic
                1332, //grpGunMic
                2219, //rbtGunMicOff(ID_OFF)
                2303, //rbtGunMicLow
                1153 //rbtGunMicHigh
            };
        }
        #region protected methods
        /// <summary>
        /// 個々のプロファイルの設定を行います。
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            // Delegates to SetControls, so texts, change handlers and enabled states are set in
            // one pass.
            SetControls();
        }


        /// <summary>
        /// 表示文字設定
        /// </summary>
        private void SetControls()
        {
            // Labels are set first, change handlers are wired next, and enabling runs last,
            // leaving the Enabled states that LoadOptions and LoadDataFromDevice check.
            SetControlText(TEXT_CONTROL, TEXT_ID);
            SetControlChandedEvent(this.Controls);

            ChangeControlStatus();
        }

        /// <summary>
        /// コントロール状態変
        /// </summary>
        private void ChangeControlStatus()
        {
            // インスタンスに対応したデバイスの選択
            int sourceBit = 0;
            // Models are told apart by comparing DeviceName with localized names from Glossary;
            // the first match wins, and a name matching none leaves sourceBit at 0.
            if (DeviceName == Glossary.GetString(Glossary.ResKey.ID_DS2300))
            {
                sourceBit = ITEMSTATUS_DS2300;
            }
            else if (DeviceName == Glossary.GetString(Glossary.ResKey.ID_DS50))
            {
                sourceBit = ITEMSTATUS_DS50_40_30;
            }
            else if (DeviceName == Glossary.GetString(Glossary.ResKey.ID_WS320M))
            {
                sourceBit = ITEMSTATUS_WS320M_310M_300M;
            }
            else if (DeviceName == Glossary.GetString(Glossary.ResKey.ID_WS331M))
            {
                sourceBit = ITEMSTATUS_WS331M_321M_311M;
            }
            else if (DeviceName == Glossary.GetString(Glossary.ResKey.ID_WS210S))
            {
                sourceBit = ITEMSTATUS_WS210S_110;
            }
            else if (DeviceName == Glossary.GetString(Glossary.ResKey.ID_WS200S))
            {
                sourceBit = ITEMSTATUS_WS200S_100;
            }
            // Each group box is set from its own flag first, and only when it ends up enabled are
            // its buttons set one by one from the parallel flag array.
            SetControlEnabled(grpDSS, (int)(SettingItem.DSS), sourceBit);
            if (grpDSS.Enabled)
            {
                SetControlEnabled(_rbtRecordingDSSGroup, RecordingDSSEnabledBit, sourceBit);
            }
            SetControlEnabled(grpWMA, (int)(SettingItem.WMA), sourceBit);
            if (grpWMA.Enabled)
            {
                SetControlEnabled(_rbtRecordingWMAGroup, RecordingWMAEnabledBit, sourceBit);
            }
            SetControlEnabled(grpMicrophoneSensitivity, (int)(SettingItem.MicrophoneSensitivity), sourceBit);
            if (grpMicrophoneSensitivity.Enabled)
            {
                SetControlEnabled(_rbtMicrophoneSensitivityGroup, MicSensitivityEnabledBit, sourceBit);
            }

            // Low cut, VCVA and zoom mic have no per-button flags, so only their group boxes are
            // set.
            SetControlEnabled(grpLowCutFilter, (int)SettingItem.LowCurFilter, sourceBit);
                
            SetControlEnabled(grpVCVA, (int)SettingItem.VCVA, sourceBit);

            SetControlEnabled(grpZoomMic, (int)SettingItem.ZoomMic, sourceBit);
        }


        /// <summary>
        /// 機器へ設定を送信する
        /// </summary>
        /// <returns></returns>
        public override bool WriteBackOptions()
        {
            // Returns false without changing anything when there is no cached device or
            // LoadOptions found no recording element.
            bool isSuccessed = false;
            if (cacheDevice != null && _objCfgDvElmtRecording != null)
            {
                // The base write-back runs first; the element is updated and saved only if it
                // succeeds, and the save result becomes the return value.
                isSuccessed = base.WriteBackOptions();
                if (isSuccessed)
                {
                    int itemIndex = -1;
                    // 各ラジオボタン対応値取得
                    itemIndex = GetCheckedRadioButtonIndex(_rbtRecordingDSSGroup);
                    // A negative index means no button in the group is checked, so the field keeps
                    // its earlier value; each group below follows this rule.
                    if (itemIndex >= 0)
                    {
                        _objCfgDvElmtRecording.uiDSSRecordingMode = (uint)itemIndex;
                    }
                    itemIndex = GetCheckedRadioButtonIndex(_rbtRecordingWMAGroup);
                    if (itemIndex >= 0)
                    {
                        // The stored WMA mode is the index shifted by 16; rbtWMAXQ at index 2 is
                        // written as 18.
                        _objCfgDvElmtRecording.uiWMARecordingMode = (uint)(itemIndex + WMA_START_INDEX);
                    }
                    itemIndex = GetCheckedRadioButtonIndex(_rbtMicrophoneSensitivityGroup);
                    if (itemIndex >= 0)
                    {
                        _objCfgDvElmtRecording.uiMicrophoneSensitivity = (uint)itemIndex;
                    }
                    itemIndex = GetCheckedRadioButtonIndex(_rbtLowCutFilterGroup);
                    if (itemIndex >= 0)
                    {
                        _objCfgDvElmtRecording.uiLowcutFilter= (uint)itemIndex;
                    }
                    itemIndex = GetCheckedRadioButtonIndex(_rbtVCVAGroup);
                    if (itemIndex >= 0)
                    {
                       _objCfgDvElmtRecording.uiVCVAMode= (uint)itemIndex;
                    }
                    itemIndex = GetCheckedRadioButtonIndex(_rbtZoomMicGroup);
                    if (itemIndex >= 0)
                    {
                        _objCfgDvElmtRecording.uiGunMic = (uint)itemIndex;
                    }
                    // オプション管理へ戻す
                    Hashtable hstOption = cacheDevice.hstElementList;
                    // The edited element goes back under the key LoadOptions found, and the table
                    // is reassigned to the device before the whole device is saved through
                    // CacheOptionManager.
                    hstOption[_strHashtableKey] = _objCfgDvElmtRecording;
                    cacheDevice.hstElementList = hstOption;
                    // Any result other than OptionManagement.Return.Success makes the method
                    // return false.
                    isSuccessed = (CacheOptionManager.SetCfgDvDevice(cacheDevice) == OptionManagement.Return.Success);
                }
            }

            return isSuccessed;
        }

        /// <summary>
        /// オプションを読みます。
        /// </summary>
        protected override void LoadOptions()
        {
            // Without a cached device nothing is loaded and base.LoadOptions is not called either.
            if (cacheDevice == null)
            {
                return;
            }
            // The flag stays set while buttons are checked or cleared below and is cleared before
            // base.LoadOptions runs.
            _blnDataLoading = true;
            // オプション管理からオプションを取得する
            foreach (DictionaryEntry item in cacheDevice.hstElementList)
            {
                // Only the first recording element met while enumerating the table is used; the
                // loop stops there.
                if (item.Value is OptionManagement.CfgDvElmtRecording)
                {
                    _objCfgDvElmtRecording = (OptionManagement.CfgDvElmtRecording)item.Value;
                    _strHashtableKey = item.Key.ToString();
                    break;
                }
            }
            // If no element was found this time, an element kept from an earlier load is still
            // used; each group is filled only when enabled, and a disabled group has its checks
            // cleared.
            if (_objCfgDvElmtRecording != null)
            {
                // 各ラジオボタン値の設定
                if (grpDSS.Enabled)
                {
                    CheckedRadioButton(_rbtRecordingDSSGroup, _objCfgDvElmtRecording.uiDSSRecordingMode);
                }
                else
                {
                    UnCheckedRadioButton(_rbtRecordingDSSGroup);
                }
                if (grpWMA.Enabled)
                {
                    // Stored WMA mode minus 16 gives the button index, the inverse of
                    // WriteBackOptions; a stored 20 checks rbtWMALP at index 4.
                    CheckedRadioButton(_rbtRecordingWMAGroup, (uint)_objCfgDvElmtRecording.uiWMARecordingMode - WMA_START_INDEX);
                }
                else
                {
                    UnCheckedRadioButton(_rbtRecordingWMAGroup);
                }
                if (grpMicrophoneSensitivity.Enabled)
                {
                    CheckedRadioButton(_rbtMicrophoneSensitivityGroup, _objCfgDvElmtRecording.uiMicrophoneSensitivity);
                }
                else
                {
                    UnCheckedRadioButton(_rbtMicrophoneSensitivityGroup);
                }
                if (grpLowCutFilter.Enabled)
                {
                    CheckedRadioButton(_rbtLowCutFilterGroup, _objCfgDvElmtRecording.uiLowcutFilter);
                }
                else
                {
                    UnCheckedRadioButton(_rbtLowCutFilterGroup);
                }
                if (grpVCVA.Enabled)
                {
                    CheckedRadioButton(_rbtVCVAGroup,_objCfgDvElmtRecording.uiVCVAMode);
                }
                else
                {
                    UnCheckedRadioButton(_rbtVCVAGroup);
                }
                if (grpZoomMic.Enabled)
                {
                    CheckedRadioButton(_rbtZoomMicGroup,_objCfgDvElmtRecording.uiGunMic);
                }
                else
                {
                    UnCheckedRadioButton(_rbtZoomMicGroup);
                }

            }
            else
            {
                // A missing element is only logged; the buttons stay as they were and
                // base.LoadOptions still runs.
                Log.Output(Log.LogType.Error, "DeviceConsumerRecordingDetailUC", "LoadOptions", string.Format("OptionManagerに/Device/{0}/ElementType=7のXML情報がない", DeviceName));
            }
            _blnDataLoading = false;
            // 基本クラスのオプション読込
            base.LoadOptions();
        }

        #endregion

        #region public methods

        /// <summary>
        /// 機器を初期化する。
        /// </summary>
        /// <param name="targetDevice">機器情報</param>
        /// <param name="option">書込オプション</param>
        public void ResetData(Device targetDevice, UpdateOption option)
        {
            // DeviceName must match one of the six models; otherwise defaultSetting stays null and
            // the first read below throws a NullReferenceException.
            object[] defaultSetting = null;
            if (DeviceName == Glossary.GetString(Glossary.ResKey.ID_DS2300))
            {
                defaultSetting = DEFAULT_DS2300;
            }
            else if (DeviceName == Glossary.GetString(Glossary.ResKey.ID_DS50))
            {
                defaultSetting = DEFAULT_DS50;
            }
            else if (DeviceName == Glossary.GetString(Glossary.ResKey.ID_WS320M))
            {
                defaultSetting = DEFAULT_WS320M;
            }
            else if (DeviceName == Glossary.GetString(Glossary.ResKey.ID_WS331M))
            {
                defaultSetting = DEFAULT_WS331M;
            }
            else if (DeviceName == Glossary.GetString(Glossary.ResKey.ID_WS210S))
            {
                defaultSetting = DEFAULT_WS210S;
            }
            else if (DeviceName == Glossary.GetString(Glossary.ResKey.ID_WS200S))
            {
                defaultSetting = DEFAULT_WS200S;
            }
            // 初期化
            int itemIndex = 0;

            // itemIndex walks the default table in order, so its layout (DSS, WMA, sensitivity,
            // low cut, VCVA, gun mic) must match these six calls.
            CheckedRadioButton(_rbtRecordingDSSGroup, Convert.ToUInt32(defaultSetting[itemIndex++]));
            // 0x10 equals WMA_START_INDEX, turning a WMA RecMode value into a button index.
            uint tmpValue = Convert.ToUInt32(defaultSetting[itemIndex++]) - 0x10;
            CheckedRadioButton(_rbtRecordingWMAGroup, tmpValue);
            CheckedRadioButton(_rbtMicrophoneSensitivityGroup, Convert.ToUInt32(defaultSetting[itemIndex++]));
            CheckedRadioButton(_rbtLowCutFilterGroup, Convert.ToUInt32(defaultSetting[itemIndex++]));
            CheckedRadioButton(_rbtVCVAGroup, Convert.ToUInt32(defaultSetting[itemIndex++]));
            CheckedRadioButton(_rbtZoomMicGroup, Convert.ToUInt32(defaultSetting[itemIndex++]));

            // The buttons are set first, UpdateDataToDevice then reads them to build the device
            // data, and WriteBackOptions saves the same choices to the cache.
            UpdateDataToDevice(targetDevice, option);
            WriteBackOptions();
        }

        /// <summary>
        /// 機器へ情報を送る
        /// </summary>
        /// <param name="targetDevice">機器情報</param>
        /// <param name="option">書込オプション</param>
        internal void UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            // Starts from the device's current record, so fields this screen does not show keep
            // their values; a failed read stops the update with nothing sent.
            VoiceRecordInfo data = GetDeviceInformation(targetDevice);
            if (data == null)
            {
                // 取得失敗
                return;
            }
            int itemIndex = -1;
            // 画面の現在値からRecordingModeを取得
            if (data.voiceRecMode != RecMode.None)
            {
                // The mode is replaced only when the device reports one; DSS is read first and WMA
                // second, so when both groups have a checked button the WMA choice is sent.
                itemIndex = GetCheckedRadioButtonIndex(_rbtRecordingDSSGroup);
                // 選択されたRecordingModeを決定(DSS)
                if (itemIndex >= 0)
                {
                    // The index is converted to a RecMode by value; a null result leaves the
                    // device's mode unchanged.
                    object hdrRecMode = GetEnumFromValue(typeof(RecMode), itemIndex);
                    if(hdrRecMode != null)
                    {
                        data.voiceRecMode = (RecMode)hdrRecMode;
                    }
                }
                // 選択されたRecordingModeを決定(WMA)
                itemIndex = GetCheckedRadioButtonIndex(_rbtRecordingWMAGroup);
                if (itemIndex >= 0)
                {
                    // WMA index plus 16 gives the RecMode value, matching the stored form used by
                    // WriteBackOptions.
                    object hdrRecMode = GetEnumFromValue(typeof(RecMode), itemIndex + WMA_START_INDEX);
                    if(hdrRecMode != null)
                    {
                        data.voiceRecMode = (RecMode)hdrRecMode;
                    }
                }
            }
            // 画面の現在値からMicrophoneSensitivityを取得
            if (data.recSensitivity != RecSensitivity.None)
            {
                // Sensitivity, low cut and VCVA follow one pattern: a field the device reports as
                // None stays None whatever the screen shows.
                itemIndex = GetCheckedRadioButtonIndex(_rbtMicrophoneSensitivityGroup);
                if (itemIndex >= 0)
                {
                    object hdrRecSensitivity = GetEnumFromValue(typeof(RecSensitivity), itemIndex);
                    if(hdrRecSensitivity != null)
                    {
                        data.recSensitivity = (RecSensitivity)hdrRecSensitivity;
                    }
                }
            }
            // 画面の現在値からLowCutFilterを取得
            if (data.windFilter != OnOffSetting.None)
            {
                itemIndex = GetCheckedRadioButtonIndex(_rbtLowCutFilterGroup);
                if (itemIndex >= 0)
                {
                    object hdrLowCut = GetEnumFromValue(typeof(OnOffSetting), itemIndex);
                    if(hdrLowCut != null)
                    {
                        data.windFilter = (OnOffSetting)hdrLowCut;
                    }
                }
            }
            // 画面の現在値からVCVA情報を取得
            if (data.vcvaMode != OnOffSetting.None)
            {
                itemIndex = GetCheckedRadioButtonIndex(_rbtVCVAGroup);
                if (itemIndex >= 0)
                {
                    object hdrVCVAEnable = GetEnumFromValue(typeof(OnOffSetting), itemIndex);
                    if(hdrVCVAEnable != null)
                    {
                        data.vcvaMode = (OnOffSetting)hdrVCVAEnable;
                    }
                }
            }
            // 画面の現在値からDVMを取得
            itemIndex = GetCheckedRadioButtonIndex(_rbtZoomMicGroup);
            // The zoom mic setting has no None check and is taken from the screen whenever one of
            // its buttons is checked.
            if (itemIndex >= 0)
            {
                object hdrDVMSetting = GetEnumFromValue(typeof(DVMSetting), itemIndex);
                if(hdrDVMSetting != null)
                {
                    data.dvm = (DVMSetting)hdrDVMSetting;
                }
            }
            ResultCode result = ResultCode.SSMP_PRM_SUCCESS;
            Log.Output(Log.LogType.Info, "DeviceConsumerRecordingDetailUC", "UpdateDataToDevice", "Voice - Recording情報をデバイスへ設定する");
            // The write gets its own critical section; the one in GetDeviceInformation was
            // released when that method returned, so reading and writing happen in separate
            // sections.
            using (AutoCriticalSection ac = new AutoCriticalSection(targetDevice, DeviceObjectKind.FimDevice))
            {
                if (!ac.IsEnable())
                {
                    // If the section cannot be entered nothing is sent, and the error code makes
                    // the failure show in the log below.
                    result = ResultCode.SSMP_PRM_INVALID_PARAM;
                }
                else
                {
                    // 1.Voiceレコード情報を設定
                    result = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.SetVoiceRecordInfo(data, option);
                }
            }
            // Failure is only logged at debug level and nothing is returned, so callers such as
            // ResetData go on to WriteBackOptions regardless.
            if (result != ResultCode.SSMP_PRM_SUCCESS)
            {
                Log.Output(Log.LogType.Debug, "DeviceConsumerRecordingDetailUC", "UpdateDataToDevice", "Voice - Recording情報の設定に失敗");
            }
        }

        /// <summary>
        /// 機器から情報を読み込む。
        /// </summary>
        /// <param name="targetDevice">機器情報</param>
        public void LoadDataFromDevice(Device targetDevice)
        {
            // A failed read leaves the buttons unchanged and skips the write-back.
            VoiceRecordInfo data = GetDeviceInformation(targetDevice);
            if (data == null)
            {
                // 取得失敗
                return;
            }

            //ラジオボタン反映	RecordingMode
            CheckedRadioButton(_rbtRecordingDSSGroup, Convert.ToUInt32(data.voiceRecMode));
            // The raw mode value has already gone to the DSS group; for a WMA mode the value minus
            // 16 picks the WMA button, so a mode of 22 checks rbtWMASP at index 6.
            if (data.voiceRecMode != RecMode.None)
            {
                uint tmpValue = Convert.ToUInt32(data.voiceRecMode) - WMA_START_INDEX;
                CheckedRadioButton(_rbtRecordingWMAGroup, tmpValue);

            }
            //ラジオボタン反映	MicrophoneSensitivity
            CheckedRadioButton(_rbtMicrophoneSensitivityGroup, Convert.ToUInt32(data.recSensitivity));
            //ラジオボタン反映	LowCutFilter
            CheckedRadioButton(_rbtLowCutFilterGroup, Convert.ToUInt32(data.windFilter));

            //ラジオボタン反映	VCVA
            CheckedRadioButton(_rbtVCVAGroup, Convert.ToUInt32(data.vcvaMode));
            //ラジオボタン反映	ZoomMic
            if (grpZoomMic.Enabled)
            {
                // Only the zoom mic group is filtered by its Enabled state here; the other groups
                // are set whatever their state.
                CheckedRadioButton(_rbtZoomMicGroup, Convert.ToUInt32(data.dvm));
            }

            // WriteBack
            WriteBackOptions();
        }

        /// <summary>
        /// 機器情報を読み込む。
        /// </summary>
        /// <param name="targetDevice">機器情報</param>
        /// <returns></returns>
        private VoiceRecordInfo GetDeviceInformation(Device targetDevice)
        {
            // Every check runs inside the critical section, and a missing link anywhere in
            // storageDev.odiDev.systemInfo.classicSystemInfo returns null, which callers treat as
            // a failed read.
            using (AutoCriticalSection ac = new AutoCriticalSection(targetDevice, DeviceObjectKind.FimDevice))
            {
                if (!ac.IsEnable())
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
                VoiceRecordInfo targetData;
                Log.Output(Log.LogType.Info, "DeviceConsumerRecordingDetailUC", "GetDeviceInformation", "Voice - Recording情報をデバイスから取得する");
                // 1.Voiceレコード情報を取得
                ResultCode result = targetDevice.storageDev.odiDev.systemInfo.classicSystemInfo.GetVoiceRecordInfo(out targetData);
                // A failed read is logged and null is returned, so callers treat it as a failed read.
                if (result != ResultCode.SSMP_PRM_SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceConsumerRecordingDetailUC", "GetDeviceInformation", "Voice - Recording情報の取得に失敗");
                    return null;
                }
                // The section is released when the using block exits, after the record has been
                // read.
                return targetData;
            }
        }
        #endregion
    }
}
