/*
 * Edits the playback-bar options: the auto back-space amount, always-on-top, whether length or
 * remaining time is shown, and four winding-speed levels with a CUE/REVIEW link flag. LoadOptions
 * reads one config object from CacheOptionManager, sets each group's lock state from its group and
 * user strings through GetLockCondition, fills the controls, and rebuilds the four-entry speed
 * list for the WindingSpeed control. WriteBackOptions runs the reverse path and stores the object
 * again. The config field is shared by both methods, so it must be loaded before writing; while it
 * is null, WriteBackOptions returns false. Each user edit calls the base ApplySetting.
 */
using System;
using System.Text;
using System.Windows.Forms;

using SOLLATRA.GUIResourceLib;
using DSS.GUIControlLib;
using DSS.GUIControlLib.OptionDialog;

namespace SOLLATRA.GUIControlLib.OptionDialog
{
    /// <summary>
    /// One of the settings detail pages built on SettingDetailUC; the base class drives loading,
    /// writing and validation through the overrides below.
    /// </summary>
    public class DesktopAppSettingsPlaybarTMDetailUC : SettingDetailUC
    {
        /// <summary>
        /// 再生バー
        /// </summary>
        private OptionManagement.CfgUsPlayBar _objCfgUsPlaybackControl;

        /// <summary>
        /// 早戻し
        /// </summary>
        private System.Collections.ArrayList _arrWindigSpeedValues;

        // MM-------------------->
        // OptionManagement.CfgUsPlayBar / OptionManagement.CfgClPlayBar / OptionManagement.CfgPlayBarFuncRestrictions
        // OptionManagement.LcfgUsPlayBar / OptionManagement.LcfgClPlayBar / Option.UsPlayBar
        // OptionManagement.ConfigInfo / OptionManagement.UserInfo / OptionManagement.AuthorizationInfo
        // OptionManagement.CfgPlayBarFuncRestrictions

        #region コンポーネント デザイナで生成されたコード
        /// <summary> 
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Stays true unless the one-argument constructor passes another value.
        /// </summary>
        private bool isRecording = true;
        private const string displayMode = "grpDisplayMode";
        /// <summary>
        /// Used as the Name of grpLengthRemain in InitializeComponent.
        /// </summary>
        private const string lenth = "grpLengthRemain";
        /// <summary>
        /// Used as the Name of grpAlwaysOnTop in InitializeComponent.
        /// </summary>
        private const string position = "grpAlwaysOnTop";

        private LockGroupBox grpWindinSpeed;
        private WindingSpeed ucWindingSpeed;
        private System.Windows.Forms.Label lblSecond;

        private LockGroupBox grpAutobackSpace;
        /// <summary>
        /// The designer code gives it one decimal place, 0.1 steps and a maximum of 5.0, with the
        /// default minimum of 0.
        /// </summary>
        private System.Windows.Forms.NumericUpDown updwnSecond;

        private System.Windows.Forms.CheckBox chkAutobackSpace;

        private System.Windows.Forms.CheckBox chkAlwaysOnTop;

        /// <summary>
        /// Hidden by the designer code.
        /// </summary>
        private ImageButton btnReturn;

        private LockGroupBox grpAlwaysOnTop;

        ///Lengthの表示とカウントダウンの表示用
        private LockGroupBox grpLengthRemain;
        /// <summary>
        /// Checked maps to uiLength 1, and rbtDisplayRemain maps to 2.
        /// </summary>
        private System.Windows.Forms.RadioButton rbtDisplayLength;
        private System.Windows.Forms.RadioButton rbtDisplayRemain;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DesktopAppSettingsPlaybarTMDetailUC()
        {
            InitializeComponent();
            // Both constructors create the list because LoadOptions calls Clear on it.
            _arrWindigSpeedValues = new System.Collections.ArrayList();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DesktopAppSettingsPlaybarTMDetailUC(bool isRec)
        {
            InitializeComponent();
            _arrWindigSpeedValues = new System.Collections.ArrayList();

            // This stores the parameter and skips the default of true.
            this.isRecording = isRec;
        }

        /// <summary>
        /// コントロールの文字などの設定
        /// </summary>
        private void SetControls()
        {
            // 自動背戻し量(秒)
            grpAutobackSpace.Text = GUIResourceLib.Glossary.GetString(1801);
            lblSecond.Text = GUIResourceLib.Glossary.GetString(1142); // Second

            // 常に手前に表示
            grpAlwaysOnTop.Text = GUIResourceLib.Glossary.GetString(3050);
            chkAlwaysOnTop.Text = GUIResourceLib.Glossary.GetString(3045);

            // 早戻し
            grpWindinSpeed.Text = GUIResourceLib.Glossary.GetString(1804);

            // 表示
            grpLengthRemain.Text = GUIResourceLib.Glossary.GetString(1807);
            rbtDisplayLength.Text = GUIResourceLib.Glossary.GetString(1805);
            rbtDisplayRemain.Text = GUIResourceLib.Glossary.GetString(1806);
        }
        #endregion

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// WriteMethod
        /// </summary>
        public override bool WriteBackOptions()
        {
            bool blnResult = false;
            if (_objCfgUsPlaybackControl != null)
            {
                // If the base check fails, nothing is copied or stored and false is returned.
                blnResult = base.WriteBackOptions();
                if (blnResult)
                {
                    // For example, a box value of 2.5 is stored as the double 2.5.
                    _objCfgUsPlaybackControl.dAutoBackSpace = Decimal.ToDouble(updwnSecond.Value);
                    // Only these two codes are written; on load, any code other than 1 is treated
                    // as remaining time.
                    _objCfgUsPlaybackControl.uiLength = (uint)((rbtDisplayLength.Checked) ? 1 : 2);
                    _objCfgUsPlaybackControl.uiAlwaysOnTop = BoolToUint(chkAlwaysOnTop.Checked);
                    _objCfgUsPlaybackControl.uiWindingSpeedCUEREVIEW = BoolToUint(ucWindingSpeed.ActiveCUEREVIEW);

                    // 早戻し量
                    _arrWindigSpeedValues = ucWindingSpeed.Speed;
                    WindingSpeedValue wsv = (WindingSpeedValue)_arrWindigSpeedValues[0];
                    // The int seconds are cast to uint, and the float rate is widened to double.
                    _objCfgUsPlaybackControl.uiWindingSpeedLevel1second = (uint)wsv.Seconds;
                    _objCfgUsPlaybackControl.dWindingSpeedLevel1Rate = wsv.TimesRate;
                    wsv = (WindingSpeedValue)_arrWindigSpeedValues[1];
                    _objCfgUsPlaybackControl.uiWindingSpeedLevel2second = (uint)wsv.Seconds;
                    _objCfgUsPlaybackControl.dWindingSpeedLevel2Rate = wsv.TimesRate;
                    wsv = (WindingSpeedValue)_arrWindigSpeedValues[2];
                    _objCfgUsPlaybackControl.uiWindingSpeedLevel3second = (uint)wsv.Seconds;
                    _objCfgUsPlaybackControl.dWindingSpeedLevel3Rate = wsv.TimesRate;
                    wsv = (WindingSpeedValue)_arrWindigSpeedValues[3];
                    _objCfgUsPlaybackControl.uiWindingSpeedLevel4second = (uint)wsv.Seconds;
                    _objCfgUsPlaybackControl.dWindingSpeedLevel4Rate = wsv.TimesRate;
                    // The stored result becomes the return value, so a store failure reports
                    // false.
                    blnResult = ((CacheOptionManager.SetCfgUsPlaybackControl(_objCfgUsPlaybackControl) == OptionManagement.Return.NORMAL) ? true : false);
                }
            }

            return blnResult;
        }

        /// <summary>
        /// 各プロファイルの設定をおこなう
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            SetControls();
        }

        /// <summary>
        /// OptionManagerより、コントロールへの各値をセット
        /// </summary>
        protected override void LoadOptions()
        {
            //PlayBarの設定値を再生バーから
            //再生コントロールのcfgファイルへ

            // 自動背戻し設定
            _blnDataLoading = true;
            // On success every group's lock state and value is refreshed; on failure the controls
            // keep their designer defaults.
            if ((CacheOptionManager.GetCfgUsPlaybackControl(out _objCfgUsPlaybackControl) == OptionManagement.Return.NORMAL) && (_objCfgUsPlaybackControl != null))
            {
                // 入力制御(自動背戻し)
                grpAutobackSpace.ControlLocked = GetLockCondition(_objCfgUsPlaybackControl.strAutoBackSpaceGroup, _objCfgUsPlaybackControl.strAutoBackSpaceUser);
                // 戻し量
                updwnSecond.Value = (decimal)_objCfgUsPlaybackControl.dAutoBackSpace;

                //レングスorリマインド表示
                // 入力制御(秒の表示)
                grpLengthRemain.ControlLocked = GetLockCondition(_objCfgUsPlaybackControl.strLengthGroup, _objCfgUsPlaybackControl.strLengthUser);
                //show lenth or ramain
                if (_objCfgUsPlaybackControl.uiLength == 1)
                {
                    rbtDisplayLength.Checked = true;
                }
                else
                {
                    rbtDisplayRemain.Checked = true;
                }

                // 常に手前に表示
                grpAlwaysOnTop.ControlLocked = GetLockCondition(_objCfgUsPlaybackControl.strAlwaysOnTopGroup, _objCfgUsPlaybackControl.strAlwaysOnTopUser);
                //常に手前に表示
                chkAlwaysOnTop.Checked = UintToBool(_objCfgUsPlaybackControl.uiAlwaysOnTop);

                // 入力制御(早戻し量(CUE&REVの連動をおこなう))
                grpWindinSpeed.ControlLocked = GetLockCondition(_objCfgUsPlaybackControl.strWindingSpeedGroup, _objCfgUsPlaybackControl.strWindingSpeedUser);
                //早戻し量の算出
                _arrWindigSpeedValues.Clear();
                ucWindingSpeed.ActiveCUEREVIEW = UintToBool(_objCfgUsPlaybackControl.uiWindingSpeedCUEREVIEW);
                WindingSpeedValue wsv = new WindingSpeedValue();
                wsv.Seconds = (int)_objCfgUsPlaybackControl.uiWindingSpeedLevel1second;
                // The double rate is narrowed to float here, so a rate that a float cannot hold
                // exactly comes back rounded when it is written.
                wsv.TimesRate = (float)_objCfgUsPlaybackControl.dWindingSpeedLevel1Rate;
                _arrWindigSpeedValues.Add(wsv);
                wsv = new WindingSpeedValue();
                wsv.Seconds = (int)_objCfgUsPlaybackControl.uiWindingSpeedLevel2second;
                wsv.TimesRate = (float)_objCfgUsPlaybackControl.dWindingSpeedLevel2Rate;
                _arrWindigSpeedValues.Add(wsv);
                wsv = new WindingSpeedValue();
                wsv.Seconds = (int)_objCfgUsPlaybackControl.uiWindingSpeedLevel3second;
                wsv.TimesRate = (float)_objCfgUsPlaybackControl.dWindingSpeedLevel3Rate;
                _arrWindigSpeedValues.Add(wsv);
                wsv = new WindingSpeedValue();
                wsv.Seconds = (int)_objCfgUsPlaybackControl.uiWindingSpeedLevel4second;
                wsv.TimesRate = (float)_objCfgUsPlaybackControl.dWindingSpeedLevel4Rate;
                _arrWindigSpeedValues.Add(wsv);
                // WriteBackOptions later reads the values back through the same Speed property.
                ucWindingSpeed.Speed = _arrWindigSpeedValues;
            }
            else
            {
                Log.Output(Log.LogType.Error, nameof(UserSettingsPlaybarTMDetailUC), "LoadOptions", "OptionManagerにUserSettings/PlaybackControlのXML情報がない");
            }

            // The base load runs after the flag is lowered.
            _blnDataLoading = false; // データロード終了更新

            //各プロファイルのロード
            base.LoadOptions(); // OptionManagerから設定値を取得
        }

        /// <summary>
        /// 入力漏れの検証
        /// </summary>
        /// <returns></returns>
        protected override bool CheckForLack()
        {
            return base.CheckForLack();
        }

        /// <summary>
        /// 入力値の検証
        /// </summary>
        /// <returns></returns>
        protected override bool CheckValue()
        {
            return base.CheckValue();
        }

        /// <summary>
        /// Switching options raises this once for the button being cleared and once for the button
        /// being set; the check makes only the newly set button call ApplySetting.
        /// </summary>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            if (((RadioButton)sender).Checked)
            {
                ApplySetting();
            }
        }

        /// <summary>
        /// Wired to chkAlwaysOnTop only.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ApplySetting();
        }

        /// <summary>
        /// TextChanged fires as the text is typed, not only when the value is committed.
        /// </summary>
        private void updwnSecond_TextChanged(object sender, EventArgs e)
        {
            ApplySetting();
        }

        /// <summary>
        /// Raised by the WindingSpeed control when its speed values change.
        /// </summary>
        private void ucWindingSpeed_ModifySpeed(object sender, EventArgs e)
        {
            ApplySetting();
        }
        #endregion

        /// <summary>
        /// On leaving, the displayed text is rewritten from the current Value; if the text differs,
        /// this raises TextChanged and therefore ApplySetting.
        /// </summary>
        private void updwnSecond_Leave(object sender, EventArgs e)
        {
            // The type check guards the cast; only updwnSecond is wired to this handler.
            if (sender is NumericUpDown)
            {
                ((NumericUpDown)sender).Text = ((NumericUpDown)sender).Value.ToString();
            }
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // InitializeComponent never assigns components, so only the base disposal does any
            // work here.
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
            this.grpWindinSpeed = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.ucWindingSpeed = new SOLLATRA.GUIControlLib.WindingSpeed();
            this.lblSecond = new System.Windows.Forms.Label();
            this.grpAutobackSpace = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.updwnSecond = new System.Windows.Forms.NumericUpDown();
            this.chkAutobackSpace = new System.Windows.Forms.CheckBox();
            this.chkAlwaysOnTop = new System.Windows.Forms.CheckBox();
            this.btnReturn = new SOLLATRA.GUIControlLib.ImageButton();
            this.grpAlwaysOnTop = new DSS.GUIControlLib.OptionDialog.LockGroupBox();

            this.grpLengthRemain = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.rbtDisplayLength = new RadioButton();
            this.rbtDisplayRemain = new RadioButton();

            this.grpWindinSpeed.SuspendLayout();
            this.grpAutobackSpace.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updwnSecond)).BeginInit();
            this.grpAlwaysOnTop.SuspendLayout();

            this.grpLengthRemain.SuspendLayout();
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
            this.btnReturn.ImageLayout = SOLLATRA.GUIControlLib.ImageButton.ImageButtonLayout.None;
            this.btnReturn.ImageVisible = true;
            this.btnReturn.Index = 0;
            this.btnReturn.Location = new System.Drawing.Point(505, 20);
            this.btnReturn.Name = "btnReturn";
            this.btnReturn.NormalImageActiveList = null;
            this.btnReturn.NormalImageList = null;
            this.btnReturn.Size = new System.Drawing.Size(16, 16);
            this.btnReturn.Status = SOLLATRA.GUIControlLib.ImageButton.ImageStatus.None;
            this.btnReturn.TabIndex = 1;
            this.btnReturn.Tag = SOLLATRA.GUIControlLib.TranscribeBar.ControlType.AddDeleteIndexMark;
            this.btnReturn.TBarMode = false;
            this.btnReturn.Visible = false;
            // 
            // grpAlwaysOnTop
            // 
            this.grpAlwaysOnTop.Controls.Add(this.btnReturn);
            this.grpAlwaysOnTop.Controls.Add(this.chkAlwaysOnTop);
            this.grpAlwaysOnTop.ExecudeControls = new System.Collections.ArrayList();
            this.grpAlwaysOnTop.Location = new System.Drawing.Point(16, 86);
            this.grpAlwaysOnTop.Name = SOLLATRA.GUIControlLib.OptionDialog.DesktopAppSettingsPlaybarTMDetailUC.position;
            this.grpAlwaysOnTop.Size = new System.Drawing.Size(600, 45);
            this.grpAlwaysOnTop.TabIndex = 1;
            this.grpAlwaysOnTop.TabStop = false;

            this.grpLengthRemain.Controls.Add(this.rbtDisplayLength);
            this.grpLengthRemain.Controls.Add(this.rbtDisplayRemain);
            this.grpLengthRemain.ExecudeControls = new System.Collections.ArrayList();
            this.grpLengthRemain.Location = new System.Drawing.Point(17, 386);
            this.grpLengthRemain.Name = SOLLATRA.GUIControlLib.OptionDialog.DesktopAppSettingsPlaybarTMDetailUC.lenth;
            this.grpLengthRemain.Size = new System.Drawing.Size(599, 104);
            this.grpLengthRemain.TabIndex = 3;
            this.grpLengthRemain.TabStop = false;
            // 
            // rbtDisplayLength
            // 
            this.rbtDisplayLength.Checked = true;
            this.rbtDisplayLength.Location = new System.Drawing.Point(24, 20);
            this.rbtDisplayLength.Name = "rbtDisplayLength";
            this.rbtDisplayLength.Size = new System.Drawing.Size(304, 38);
            this.rbtDisplayLength.TabIndex = 0;
            this.rbtDisplayLength.TabStop = true;
            this.rbtDisplayLength.Text = "rbtDisplayLength";
            this.rbtDisplayLength.UseVisualStyleBackColor = true;
            this.rbtDisplayLength.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);
            // 
            // rbtDisplayRemain
            // 
            this.rbtDisplayRemain.Location = new System.Drawing.Point(24, 60);
            this.rbtDisplayRemain.Name = "rbtDisplayRemain";
            this.rbtDisplayRemain.Size = new System.Drawing.Size(304, 38);
            this.rbtDisplayRemain.TabIndex = 1;
            this.rbtDisplayRemain.Text = "rbtDisplayRemain";
            this.rbtDisplayRemain.UseVisualStyleBackColor = true;
            this.rbtDisplayRemain.CheckedChanged += new System.EventHandler(this.RadioButton_CheckedChanged);


            // 
            // UserSettingsPlaybarTMDetailUC
            // 
            this.Controls.Add(this.grpLengthRemain);
            this.Controls.Add(this.grpAlwaysOnTop);
            this.Controls.Add(this.grpWindinSpeed);
            this.Controls.Add(this.grpAutobackSpace);
            this.Name = "UserSettingsPlaybarTMDetailUC";
            this.grpWindinSpeed.ResumeLayout(false);
            this.grpAutobackSpace.ResumeLayout(false);
            this.grpAutobackSpace.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.updwnSecond)).EndInit();
            this.grpAlwaysOnTop.ResumeLayout(false);
            this.grpAlwaysOnTop.PerformLayout();
            this.grpLengthRemain.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
