/*
 * Displays and edits the playback control settings: auto back-space seconds, always-on-top, and
 * four winding speed levels with a cue/review switch. LoadOptions reads a CfgUsPlayBar object from
 * CacheOptionManager, sets each group's lock state and copies the values into the controls.
 * WriteBackOptions copies the control values back into that same object and passes it to
 * CacheOptionManager. Because the object fetched in LoadOptions is held in _objCfgUsPlayBar,
 * WriteBackOptions saves nothing and returns false until a load has succeeded. Every change in the
 * editable controls calls ApplySetting.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using DSS.GUIResourceLib;

using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// 操作ペインの詳細設定画面
    /// </summary>
    public class DesktopAppSettingsPlaybarDMDetailUC : SettingDetailUC
    {
        /// <summary>
        /// 再生操作ペイン情報のオブジェクト
        /// </summary>
        private CfgUsPlayBar _objCfgUsPlayBar;

        /// <summary>
        /// Winding speed levels in level order, with index 0 as level 1. LoadOptions fills it with
        /// four WindingSpeedValue entries; WriteBackOptions replaces it with ucWindingSpeed.Speed
        /// and reads indexes 0 to 3.
        /// </summary>
        private ArrayList _arrWindigSpeedValues;

        /// <summary>表示モード</summary>
        private const string displayMode = "grpDisplayMode";
        /// <summary>残量表示</summary>
        private const string lenth = "grpLengthRemain";
        /// <summary>常に手前に</summary>
        private const string position = "grpAlwaysOnTop";

        private System.ComponentModel.IContainer components = null;
        private LockGroupBox grpWindinSpeed;
        private WindingSpeed ucWindingSpeed;
        private System.Windows.Forms.Label lblSecond;
        private LockGroupBox grpAutobackSpace;
        private System.Windows.Forms.NumericUpDown updwnSecond;
        private System.Windows.Forms.CheckBox chkAutobackSpace;
        private System.Windows.Forms.CheckBox chkAlwaysOnTop;
        private ImageButton btnReturn;
        private LockGroupBox grpAlwaysOnTop;

        private bool isRecording = true;

        /// <summary>アプリ設定操作パネル</summary>
        public DesktopAppSettingsPlaybarDMDetailUC()
        {
            InitializeComponent();
            // Created here so that LoadOptions can Clear and refill it. With this constructor
            // isRecording keeps its default of true.
            _arrWindigSpeedValues = new ArrayList();
        }

        /// <summary>
        /// アプリ設定操作パネル
        /// </summary>
        /// <param name="isRec">録再モード：true/文字起しモード：false</param>
        public DesktopAppSettingsPlaybarDMDetailUC(bool isRec)
        {
            InitializeComponent();

            _arrWindigSpeedValues = new ArrayList();

            isRecording = isRec;
        }

        /// <summary>
        /// 作業ペイン設定画面
        /// </summary>
        private void SetControls()
        {
            // Captions are looked up in Glossary by numeric id and replace the placeholder text
            // set at design time, such as "lblSecond".
            grpAutobackSpace.Text = Glossary.GetString(1801);
            lblSecond.Text = Glossary.GetString(1142);

            grpAlwaysOnTop.Text = Glossary.GetString(3050);
            chkAlwaysOnTop.Text = Glossary.GetString(3045);

            grpWindinSpeed.Text = Glossary.GetString(1804);
        }

        /// <summary>
        /// 入力値を保存します（各ProfileOptionUCで実装)
        /// </summary>
        /// <returns></returns>
        public override bool WriteBackOptions()
        {
            bool blnret = false;
            // A null object means no successful LoadOptions has run, so nothing is written and
            // false is returned.
            if (_objCfgUsPlayBar != null)
            {
                // The base step runs first, and the option fields are only changed when it
                // succeeds, so a failed base step leaves the cached object untouched.
                blnret = base.WriteBackOptions();

                if (blnret == true)
                {
                    // The up-down keeps one decimal place, so a shown 2.5 is stored as the double
                    // 2.5.
                    _objCfgUsPlayBar.dAutoBackSpace = (double)updwnSecond.Value;
                    _objCfgUsPlayBar.uiAlwaysOnTop = this.BoolToUint(chkAlwaysOnTop.Checked);

                    _objCfgUsPlayBar.uiWindingSpeedCUEREVIEW = this.BoolToUint(ucWindingSpeed.ActiveCUEREVIEW);
                    // The entries are read by fixed index, from 0 for level 1 through 3 for level
                    // 4. Speed must therefore hold at least four WindingSpeedValue items in that
                    // order.
                    _arrWindigSpeedValues = ucWindingSpeed.Speed;

                    WindingSpeedValue objSpeed = (WindingSpeedValue)_arrWindigSpeedValues[0];
                    _objCfgUsPlayBar.uiWindingSpeedLevel1second = (uint)objSpeed.Seconds;
                    _objCfgUsPlayBar.dWindingSpeedLevel1Rate = objSpeed.TimesRate;

                    objSpeed = (WindingSpeedValue)_arrWindigSpeedValues[1];
                    _objCfgUsPlayBar.uiWindingSpeedLevel2second = (uint)objSpeed.Seconds;
                    _objCfgUsPlayBar.dWindingSpeedLevel2Rate = objSpeed.TimesRate;

                    objSpeed = (WindingSpeedValue)_arrWindigSpeedValues[2];
                    _objCfgUsPlayBar.uiWindingSpeedLevel3second = (uint)objSpeed.Seconds;
                    _objCfgUsPlayBar.dWindingSpeedLevel3Rate = objSpeed.TimesRate;

                    objSpeed = (WindingSpeedValue)_arrWindigSpeedValues[3];
                    _objCfgUsPlayBar.uiWindingSpeedLevel4second = (uint)objSpeed.Seconds;
                    _objCfgUsPlayBar.dWindingSpeedLevel4Rate = objSpeed.TimesRate;

                    // The result reports whether the cache accepted the object, not only whether
                    // the base step passed.
                    blnret = CacheOptionManager.SetCfgUsPlaybackControl(_objCfgUsPlayBar) == Return.SUCCESS;
                }
            }
            return blnret;
        }

        /// <summary>
        /// 各プロファイルの設定画面を初期化
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            this.SetControls();
        }

        /// <summary>
        /// 各Gorupで実装。OptionManagerから値を読み込み、画面に表示する。
        /// </summary>
        protected override void LoadOptions()
        {
            // The flag stays true while values are pushed into the controls, whose change events
            // fire during this time. It is cleared before base.LoadOptions runs, on both the
            // success and the failure path.
            this._blnDataLoading = true;

            // Both a SUCCESS return and a non-null object are needed. Otherwise the controls keep
            // their previous values and only an error is logged.
            if (CacheOptionManager.GetCfgUsPlaybackControl(out _objCfgUsPlayBar) == Return.SUCCESS &&
                _objCfgUsPlayBar != null)
            {
                // Each group's ControlLocked comes from the group and user name strings stored for
                // that setting.
                this.grpAutobackSpace.ControlLocked = GetLockCondition(
                                        _objCfgUsPlayBar.strAutoBackSpaceGroup,
                                        _objCfgUsPlayBar.strAutoBackSpaceUser);
                // updwnSecond accepts 0 to 5.0 in steps of 0.1. A stored value outside that range
                // makes the NumericUpDown Value setter throw ArgumentOutOfRangeException.
                this.updwnSecond.Value = (decimal)_objCfgUsPlayBar.dAutoBackSpace;

                this.grpAlwaysOnTop.ControlLocked = GetLockCondition(
                                        _objCfgUsPlayBar.strAlwaysOnTopGroup,
                                        _objCfgUsPlayBar.strAlwaysOnTopUser);
                this.chkAlwaysOnTop.Checked = this.UintToBool(_objCfgUsPlayBar.uiAlwaysOnTop);

                this.grpWindinSpeed.ControlLocked = GetLockCondition(
                                        _objCfgUsPlayBar.strWindingSpeedGroup,
                                        _objCfgUsPlayBar.strWindingSpeedUser);
                // Cleared first so that a repeated load rebuilds exactly four entries instead of
                // appending to the old ones.
                _arrWindigSpeedValues.Clear();
                this.ucWindingSpeed.ActiveCUEREVIEW = this.UintToBool(_objCfgUsPlayBar.uiWindingSpeedCUEREVIEW);

                // A new WindingSpeedValue is made for each level, so the four entries are separate
                // objects. The uint seconds are cast to int and the double rate to float.
                WindingSpeedValue objSpeed = new WindingSpeedValue();
                objSpeed.Seconds = (int)_objCfgUsPlayBar.uiWindingSpeedLevel1second;
                objSpeed.TimesRate = (float)_objCfgUsPlayBar.dWindingSpeedLevel1Rate;
                _arrWindigSpeedValues.Add(objSpeed);

                objSpeed = new WindingSpeedValue();
                objSpeed.Seconds = (int)_objCfgUsPlayBar.uiWindingSpeedLevel2second;
                objSpeed.TimesRate = (float)_objCfgUsPlayBar.dWindingSpeedLevel2Rate;
                _arrWindigSpeedValues.Add(objSpeed);

                objSpeed = new WindingSpeedValue();
                objSpeed.Seconds = (int)_objCfgUsPlayBar.uiWindingSpeedLevel3second;
                objSpeed.TimesRate = (float)_objCfgUsPlayBar.dWindingSpeedLevel3Rate;
                _arrWindigSpeedValues.Add(objSpeed);

                objSpeed = new WindingSpeedValue();
                objSpeed.Seconds = (int)_objCfgUsPlayBar.uiWindingSpeedLevel4second;
                objSpeed.TimesRate = (float)_objCfgUsPlayBar.dWindingSpeedLevel4Rate;
                _arrWindigSpeedValues.Add(objSpeed);

                // Assigned only after all four levels are added, so the control receives the full
                // set in level order.
                this.ucWindingSpeed.Speed = _arrWindigSpeedValues;
            }
            else
            {
                Log.Output(Log.LogType.Error, "UserSettingsPlaybarDMDetailUC", "LoadOptions",
                    "OptionManagerにUserSettings/PlaybackControlのXML情報がない");
            }

            this._blnDataLoading = false;

            // Base loading runs last, after _blnDataLoading is back to false.
            base.LoadOptions();
        }

        /// <summary>
        /// 未入力項目チェック
        /// </summary>
        /// <returns></returns>
        protected override bool CheckForLack()
        {
            // This page adds no checks of its own; the base result is returned as is.
            return base.CheckForLack();
        }

        /// <summary>
        /// 入力チェック
        /// </summary>
        /// <returns></returns>
        protected override bool CheckValue()
        {
            return base.CheckValue();
        }

        /// <summary>
        /// ControlValueChageで実装。入力値に変化があれば、適応ボタンをアクティブにする。
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            // Wired to chkAlwaysOnTop.CheckedChanged, which also fires when LoadOptions sets
            // Checked.
            this.ApplySetting();
        }

        /// <summary>
        /// ControlValueChageで実装。入力値に変化があれば、適応ボタンをアクティブにする。
        /// </summary>
        private void updwnSecond_TextChanged(object sender, EventArgs e)
        {
            // TextChanged fires on each keystroke as well as on value changes, so ApplySetting can
            // run before typed text is committed to Value.
            this.ApplySetting();
        }

        private void ucWindingSpeed_ModifySpeed(object sender, EventArgs e)
        {
            // Wired to ucWindingSpeed.ModifySpeed.
            this.ApplySetting();
        }

        private void updwnSecond_Leave(object sender, EventArgs e)
        {
            // Reading Value commits the typed text and keeps it within Minimum and Maximum.
            // Writing it back as Text makes the box show the committed number, and this Text
            // change raises updwnSecond_TextChanged again.
            NumericUpDown sndr = sender as NumericUpDown;
            if (sndr != null)
            {
                sndr.Text = sndr.Value.ToString();
            }
        }

        #region Dispose
        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // components is disposed only on managed disposal; the base class then releases the
            // control itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.grpWindinSpeed = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.ucWindingSpeed = new DSS.GUIControlLib.OptionDialog.WindingSpeed();
            this.lblSecond = new System.Windows.Forms.Label();
            this.grpAutobackSpace = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.updwnSecond = new System.Windows.Forms.NumericUpDown();
            this.chkAutobackSpace = new System.Windows.Forms.CheckBox();
            this.chkAlwaysOnTop = new System.Windows.Forms.CheckBox();
            this.btnReturn = new DSS.GUIControlLib.ImageButton();
            this.grpAlwaysOnTop = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.grpWindinSpeed.SuspendLayout();
            this.grpAutobackSpace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updwnSecond)).BeginInit();
            this.grpAlwaysOnTop.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpWindinSpeed
            // 
            this.grpWindinSpeed.Controls.Add(this.ucWindingSpeed);
            this.grpWindinSpeed.ExecudeControls = new System.Collections.ArrayList();
            this.grpWindinSpeed.Location = new System.Drawing.Point(16, 137);
            this.grpWindinSpeed.Name = "grpWindinSpeed";
            this.grpWindinSpeed.Size = new System.Drawing.Size(600, 234);
            this.grpWindinSpeed.TabIndex = 2;
            this.grpWindinSpeed.TabStop = false;
            // 
            // ucWindingSpeed
            // 
            this.ucWindingSpeed.ActiveCUEREVIEW = false;
            this.ucWindingSpeed.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ucWindingSpeed.Location = new System.Drawing.Point(5, 20);
            this.ucWindingSpeed.Name = "ucWindingSpeed";
            this.ucWindingSpeed.Size = new System.Drawing.Size(520, 210);
            this.ucWindingSpeed.TabIndex = 0;
            this.ucWindingSpeed.ModifySpeed += new System.EventHandler(this.ucWindingSpeed_ModifySpeed);
            // 
            // lblSecond
            // 
            this.lblSecond.AutoSize = true;
            this.lblSecond.Location = new System.Drawing.Point(105, 32);
            this.lblSecond.Name = "lblSecond";
            this.lblSecond.Size = new System.Drawing.Size(62, 15);
            this.lblSecond.TabIndex = 1;
            this.lblSecond.Text = "lblSecond";
            // 
            // grpAutobackSpace
            // 
            this.grpAutobackSpace.Controls.Add(this.updwnSecond);
            this.grpAutobackSpace.Controls.Add(this.lblSecond);
            this.grpAutobackSpace.ExecudeControls = new System.Collections.ArrayList();
            this.grpAutobackSpace.Location = new System.Drawing.Point(17, 8);
            this.grpAutobackSpace.Name = "grpAutobackSpace";
            this.grpAutobackSpace.Size = new System.Drawing.Size(599, 72);
            this.grpAutobackSpace.TabIndex = 0;
            this.grpAutobackSpace.TabStop = false;
            // 
            // updwnSecond
            // 
            this.updwnSecond.DecimalPlaces = 1;
            this.updwnSecond.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.updwnSecond.Location = new System.Drawing.Point(20, 30);
            this.updwnSecond.Maximum = new decimal(new int[] {
            50,
            0,
            0,
            65536});
            this.updwnSecond.Name = "updwnSecond";
            this.updwnSecond.Size = new System.Drawing.Size(79, 21);
            this.updwnSecond.TabIndex = 0;
            this.updwnSecond.TextChanged += new System.EventHandler(this.updwnSecond_TextChanged);
            this.updwnSecond.Leave += new System.EventHandler(this.updwnSecond_Leave);
            // 
            // chkAutobackSpace
            // 
            this.chkAutobackSpace.AutoSize = true;
            this.chkAutobackSpace.Location = new System.Drawing.Point(213, 0);
            this.chkAutobackSpace.Name = "chkAutobackSpace";
            this.chkAutobackSpace.Size = new System.Drawing.Size(15, 38);
            this.chkAutobackSpace.TabIndex = 3;
            this.chkAutobackSpace.UseVisualStyleBackColor = true;
            // 
            // chkAlwaysOnTop
            // 
            this.chkAlwaysOnTop.AutoSize = true;
            this.chkAlwaysOnTop.Location = new System.Drawing.Point(24, 20);
            this.chkAlwaysOnTop.Name = "chkAlwaysOnTop";
            this.chkAlwaysOnTop.Size = new System.Drawing.Size(119, 19);
            this.chkAlwaysOnTop.TabIndex = 0;
            this.chkAlwaysOnTop.Text = "chkAlwaysOnTop";
            this.chkAlwaysOnTop.UseVisualStyleBackColor = true;
            this.chkAlwaysOnTop.CheckedChanged += new System.EventHandler(this.CheckBox_CheckedChanged);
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
            this.btnReturn.EnabledSpaceKey = true;
            this.btnReturn.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReturn.HoverImageActiveList = null;
            this.btnReturn.HoverImageList = null;
            this.btnReturn.Image = null;
            this.btnReturn.ImageLayout = DSS.GUIControlLib.ImageButton.ImageButtonLayout.None;
            this.btnReturn.ImageVisible = true;
            this.btnReturn.Index = 0;
            this.btnReturn.Location = new System.Drawing.Point(505, 20);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.NormalImageActiveList = null;
            this.btnReturn.NormalImageList = null;
            this.btnReturn.Size = new System.Drawing.Size(16, 16);
            this.btnReturn.Status = DSS.GUIControlLib.ImageButton.ImageStatus.None;
            this.btnReturn.TabIndex = 1;
            this.btnReturn.Tag = DSS.GUIControlLib.TranscribeBar.ControlType.AddDeleteIndexMark;
            this.btnReturn.TBarMode = false;
            this.btnReturn.Visible = false;
            // 
            // grpAlwaysOnTop
            // 
            this.grpAlwaysOnTop.Controls.Add(this.btnReturn);
            this.grpAlwaysOnTop.Controls.Add(this.chkAlwaysOnTop);
            this.grpAlwaysOnTop.ExecudeControls = new System.Collections.ArrayList();
            this.grpAlwaysOnTop.Location = new System.Drawing.Point(16, 86);
            this.grpAlwaysOnTop.Name = "grpAlwaysOnTop";
            this.grpAlwaysOnTop.Size = new System.Drawing.Size(600, 45);
            this.grpAlwaysOnTop.TabIndex = 1;
            this.grpAlwaysOnTop.TabStop = false;
            // 
            // UserSettingsPlaybarDMDetailUC
            // 
            this.Controls.Add(this.grpAlwaysOnTop);
            this.Controls.Add(this.grpWindinSpeed);
            this.Controls.Add(this.grpAutobackSpace);
            this.Name = "UserSettingsPlaybarDMDetailUC";
            this.grpWindinSpeed.ResumeLayout(false);
            this.grpAutobackSpace.ResumeLayout(false);
            this.grpAutobackSpace.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updwnSecond)).EndInit();
            this.grpAlwaysOnTop.ResumeLayout(false);
            this.grpAlwaysOnTop.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
