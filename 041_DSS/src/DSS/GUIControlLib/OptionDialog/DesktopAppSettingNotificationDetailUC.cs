/*
 * A settings page for desktop-app notifications that reads two cached option records, one for
 * sound and one for workflow popups, into three checkboxes and a seconds spinner, then writes them
 * back when asked. It fills in the hooks of its workflow notification base page. The display-item
 * lists are empty, and the sound play and stop buttons and the focus request do nothing.
 * LoadOptions sets _blnDataLoading while the controls are filled, then calls the base. Each user
 * edit calls ApplySetting. Checking the disable box locks or unlocks the other inputs through
 * ChangeStateControl.
 */
using System;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using OptionManagement;




namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// 通知詳細の変更をする画面
    /// </summary>
    public class DesktopAppSettingNotificationDetailUC : WorkflowNotificationDetailUC
    {
        // Option情報
        /// <summary>
        /// DapSetting
        /// </summary>
        private CfgDapNotification _objCfgDapNotification = null;

        /// <summary>
        /// WfSetting
        /// </summary>
        private CfgWfNotification _objCfgWfNotification = null;

        /// <summary>
        /// 通知が有効(ポップアップ通知有効以外が有効になっているか)どうか
        /// </summary>
        protected override bool EnablesNotificationSound
        {
            get
            {
                // The answer comes only from the sound checkbox, whether or not that checkbox is
                // currently enabled.
                return chkSoundNotification.Checked;
            }
        }

        /// <summary>
        /// Assigned values are ignored because none of this page's controls is a play button.
        /// </summary>
        protected override bool EnablesSoundPlayButton
        {
            set
            {
                return;
            }
        }

        /// <summary>
        /// Assigned values are ignored for the same reason as the play button.
        /// </summary>
        protected override bool EnablesSoundStopButton
        {
            set
            {
                return;
            }
        }

        // コントロール
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.CheckBox chkSoundNotification;
        private System.Windows.Forms.CheckBox chkAutoClosing;
        private DSS.GUIControlLib.OptionDialog.LockGroupBox grpNotificationRule;
        private System.Windows.Forms.CheckBox chkNotificationDisable;
        private System.Windows.Forms.NumericUpDown updwnInterval;
        private System.Windows.Forms.Label lblSecond;

        public DesktopAppSettingNotificationDetailUC()
        {
            InitializeComponent();

            this.InitializeSimplePlayer();
        }
        
        /// <summary>
        /// コントロール設定
        /// </summary>
        protected override void SetControls()
        {
            // コントロールの文言設定
            // 対象	：	通知するファイル
            grpNotificationRule.Text = Glossary.GetString((int)ResourceTextID.STR_ID_OM_DIALOG_750);
            // 通知しない
            chkNotificationDisable.Text = Glossary.GetString((int)ResourceTextID.STR_ID_OM_DIALOG_1514);
            // 通知音を鳴らす	：
            chkSoundNotification.Text = Glossary.GetString((int)ResourceTextID.STR_ID_OM_DIALOG_1219);
            // 指定時間後に通知を消去する	：
            chkAutoClosing.Text = Glossary.GetString((int)ResourceTextID.STR_ID_OM_DIALOG_637);
            // 秒
            lblSecond.Text = Glossary.GetString((int)ResourceTextID.STR_ID_OM_DIALOG_574);
        }

        
        #region オーバーライドメソッド

        /// <summary>
        /// DislayItemのリストを返す
        /// </summary>
        /// <returns></returns>
        protected override List<ConfigureNotificationDialog.DisplayItem> CreateDisplayItemListForReset()
        {
            // An empty list leaves the base class no display items to restore on reset.
            return new List<ConfigureNotificationDialog.DisplayItem>(){};
        }

        /// <summary>
        /// 通知一覧で最初から表示されているもののアイテム名を返す
        /// </summary>
        /// <returns></returns>
        protected override List<string> CreateFixedDisplayItemNameList()
        {
            return new List<string> {};
        }


        /// <summary>
        /// Does nothing, because there are no item names to refresh.
        /// </summary>
        protected override void RefreshItemName(ref List<ConfigureNotificationDialog.DisplayItem> displayItemListForReset,
                                                ref List<ConfigureNotificationDialog.DisplayItem> displayItemList)
        {
        }
        /// <summary>
        /// 変更した情報をOptionManageに書き戻す
        /// </summary>
        /// <returns></returns>
        public override bool WriteBackOptions()
        {
            // Stays false when neither record was loaded, so saving fails if LoadOptions found no
            // records.
            Boolean retValue = false;
            if(_objCfgDapNotification != null)
            {
                // The sound flag is saved only if the base write-back succeeded first.
                retValue = base.WriteBackOptions();
                if(retValue)
                {

                    _objCfgDapNotification.EnableSoundNotification = this.chkSoundNotification.Checked;
                    retValue = Return.OK == CacheOptionManager.SetCfgDapNotification(_objCfgDapNotification) ? true : false;
                }
            }

            if(_objCfgWfNotification != null)
            {
                // When both records exist, the base write-back runs a second time and overwrites
                // retValue, so the returned result is the outcome of the workflow record alone.
                retValue = base.WriteBackOptions();
                if(retValue)
                {
                    _objCfgWfNotification.uiNotificationAutoClosing = BoolToUint(this.chkAutoClosing.Checked);
                    // The disable checkbox's state is stored as is in this field, and LoadOptions
                    // reads it back the same way.
                    _objCfgWfNotification.uiNotificationNotifyNewDictation = BoolToUint(this.chkNotificationDisable.Checked);
                    // The designer limits the spinner to 3 through 30 whole seconds, so the cast
                    // keeps the value exact, for example 3m becomes 3.
                    _objCfgWfNotification.uiNotificationClosingTime = (UInt32)this.updwnInterval.Value;
                    retValue = Return.OK == CacheOptionManager.SetCfgWfNotification(_objCfgWfNotification) ? true : false;
                }
            }
            return retValue;
        }

        /// <summary>
        /// 画面表示する際の初期化
        /// </summary>
        protected override void LoadOptions()
        {
            // Assigning Checked and Value below raises the CheckedChanged handlers that call
            // ApplySetting, and this flag marks those events as loading rather than user edits.
            _blnDataLoading = true;

            {
                // DapSetting
                if(CacheOptionManager.GetCfgDapNotification(out _objCfgDapNotification) == (Return)Return.OK && _objCfgDapNotification != null)
                {
                     // The record is kept in the field so WriteBackOptions can update the same
                     // object later.
                     this.chkSoundNotification.Checked = _objCfgDapNotification.EnableSoundNotification;
                }
                else
                {
                    // When this record is missing, the field stays null and WriteBackOptions skips
                    // the sound setting.
                    Log.Output(Log.LogType.Error, "WorkflowNotificationDetailUC2", "LoadOptions", "OptionManagerにDapNotificatinoのXML情報がない");   // あり得ないログ
                }

                // WfSetting
                if(CacheOptionManager.GetCfgWfNotification(out  _objCfgWfNotification) == (Return)Return.OK && _objCfgWfNotification != null)
                {
                    this.chkAutoClosing.Checked = UintToBool(_objCfgWfNotification.uiNotificationAutoClosing);
                    this.chkNotificationDisable.Checked = UintToBool(_objCfgWfNotification.uiNotificationNotifyNewDictation);
                    // NumericUpDown throws if the stored value is outside 3 to 30, for example 0.
                    this.updwnInterval.Value = (decimal)_objCfgWfNotification.uiNotificationClosingTime;
                    // Runs after the checkboxes are set so that the spinner's lock state can use
                    // the loaded auto-closing value.
                    ChangeStateControl(this.chkNotificationDisable.Checked);
                }
                else
                {
                    Log.Output(Log.LogType.Error, "WorkflowNotificationDetailUC2", "LoadOptions", "OptionManagerにCfgWfNotificationのXML情報がない");     // あり得ないログ
                }
            }
            _blnDataLoading = false;

            // The base load runs only after the flag is cleared.
            base.LoadOptions();
        }

        /// <summary>
        /// サウンドの再生ボタンにフォーカスを当てる.
        /// </summary>
        protected override void FocusSoundPlayButton()
        {
        }

        /// <summary>
        /// 指定設定で通知を有効にするのかどうかによって、コントロールの入力情報をロック制御する
        /// </summary>
        private void ChangeStateControl(Boolean state)
        {
            // With state false, all three inputs are disabled whatever their checked values.
            chkAutoClosing.Enabled = state;
            chkSoundNotification.Enabled = state;
            updwnInterval.Enabled = state;

            // 通知ダイアログが起動して欲しくない人のために
            if(state)
            {
                // With state true, the spinner is enabled only when auto-closing is checked. For
                // example, if auto-closing is unchecked, the two checkboxes are enabled and the
                // spinner stays disabled.
                updwnInterval.Enabled = chkAutoClosing.Checked;
            }
        }
        #endregion

        #region コントロールイベント
         private void updwnInterval_TextChanged(object sender, System.EventArgs e)
        {
            ApplySetting();
        }

        /// <summary>
        /// A sound change is reported as soon as the box is toggled.
        /// </summary>
        private void chkSoundNotification_CheckedChanged(object sender, System.EventArgs e)
        {
            ApplySetting();
        }

        private void txtSoundNotification_TextChanged(object sender, System.EventArgs e)
        {
        }

        private void updwnInterval_Leave(object sender, System.EventArgs e)
        {
            ApplySetting();
        }

        private void chkAutoClosing_CheckedChanged(object sender, System.EventArgs e)
        {
            // The spinner follows the auto-closing box here without checking the disable box.
            this.updwnInterval.Enabled = chkAutoClosing.Checked;
            ApplySetting();
        }

        private void chkNotificationDisable_CheckedChanged(object sender, System.EventArgs e)
        {
            // The lock state is updated before ApplySetting, so the controls are already in their
            // new state when it runs.
            this.ChangeStateControl(chkNotificationDisable.Checked);
            ApplySetting();
        }
        
        #endregion

        #region Component Designer generated code
        
        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.chkSoundNotification = new System.Windows.Forms.CheckBox();
            this.lblSecond = new System.Windows.Forms.Label();
            this.updwnInterval = new System.Windows.Forms.NumericUpDown();
            this.chkAutoClosing = new System.Windows.Forms.CheckBox();
            this.grpNotificationRule = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.chkNotificationDisable = new System.Windows.Forms.CheckBox();
            ((System.ComponentModel.ISupportInitialize)(this.updwnInterval)).BeginInit();
            this.grpNotificationRule.SuspendLayout();
            this.SuspendLayout();
            // 
            // chkSoundNotification
            // 
            this.chkSoundNotification.AutoSize = true;
            this.chkSoundNotification.Location = new System.Drawing.Point(104, 139);
            this.chkSoundNotification.Name = "chkSoundNotification";
            this.chkSoundNotification.Size = new System.Drawing.Size(102, 21);
            this.chkSoundNotification.TabIndex = 4;
            this.chkSoundNotification.Text = "checkBox5";
            this.chkSoundNotification.UseVisualStyleBackColor = true;
            this.chkSoundNotification.CheckedChanged += new System.EventHandler(this.chkSoundNotification_CheckedChanged);
            // 
            // lblSecond
            // 
            this.lblSecond.AutoSize = true;
            this.lblSecond.Enabled = false;
            this.lblSecond.Location = new System.Drawing.Point(571, 83);
            this.lblSecond.Name = "lblSecond";
            this.lblSecond.Size = new System.Drawing.Size(46, 17);
            this.lblSecond.TabIndex = 6;
            this.lblSecond.Text = "label1";
            // 
            // updwnInterval
            // 
            this.updwnInterval.Location = new System.Drawing.Point(514, 81);
            this.updwnInterval.Maximum = new decimal(new int[] {
            30,
            0,
            0,
            0});
            this.updwnInterval.Minimum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.updwnInterval.Name = "updwnInterval";
            this.updwnInterval.Size = new System.Drawing.Size(51, 25);
            this.updwnInterval.TabIndex = 5;
            this.updwnInterval.Value = new decimal(new int[] {
            3,
            0,
            0,
            0});
            // 
            // chkAutoClosing
            // 
            this.chkAutoClosing.AutoSize = true;
            this.chkAutoClosing.Location = new System.Drawing.Point(104, 82);
            this.chkAutoClosing.Name = "chkAutoClosing";
            this.chkAutoClosing.Size = new System.Drawing.Size(102, 21);
            this.chkAutoClosing.TabIndex = 4;
            this.chkAutoClosing.Text = "checkBox5";
            this.chkAutoClosing.UseVisualStyleBackColor = true;
            this.chkAutoClosing.CheckedChanged += new System.EventHandler(this.chkAutoClosing_CheckedChanged);
            // 
            // grpNotificationRule
            // 
            this.grpNotificationRule.Controls.Add(this.chkSoundNotification);
            this.grpNotificationRule.Controls.Add(this.updwnInterval);
            this.grpNotificationRule.Controls.Add(this.lblSecond);
            this.grpNotificationRule.Controls.Add(this.chkNotificationDisable);
            this.grpNotificationRule.Controls.Add(this.chkAutoClosing);
            this.grpNotificationRule.ExecudeControls = new System.Collections.ArrayList();
            this.grpNotificationRule.Location = new System.Drawing.Point(18, 15);
            this.grpNotificationRule.Name = "grpNotificationRule";
            this.grpNotificationRule.Size = new System.Drawing.Size(686, 211);
            this.grpNotificationRule.TabIndex = 6;
            this.grpNotificationRule.TabStop = false;
            this.grpNotificationRule.Text = "groupBox2";
            // 
            // chkNotificationDisable
            // 
            this.chkNotificationDisable.AutoSize = true;
            this.chkNotificationDisable.Location = new System.Drawing.Point(64, 37);
            this.chkNotificationDisable.Name = "chkNotificationDisable";
            this.chkNotificationDisable.Size = new System.Drawing.Size(102, 21);
            this.chkNotificationDisable.TabIndex = 4;
            this.chkNotificationDisable.Text = "checkBox5";
            this.chkNotificationDisable.UseVisualStyleBackColor = true;
            this.chkNotificationDisable.CheckedChanged += new System.EventHandler(this.chkNotificationDisable_CheckedChanged);
            // 
            // DesktopAppSettingNotificationDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(8F, 17F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpNotificationRule);
            this.Name = "DesktopAppSettingNotificationDetailUC";
            ((System.ComponentModel.ISupportInitialize)(this.updwnInterval)).EndInit();
            this.grpNotificationRule.ResumeLayout(false);
            this.grpNotificationRule.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // disposing is false when called from a finalizer, and then only the base cleanup
            // runs.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
