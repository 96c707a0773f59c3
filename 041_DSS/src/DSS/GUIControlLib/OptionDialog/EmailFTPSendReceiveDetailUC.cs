/*
 * Loads the mail/FTP send-and-receive settings into a page of controls, lets the user edit them,
 * and saves them back through the cache option manager. SetEachProfileSettings calls SetControls
 * to fill in the display text and arrange the three group boxes for the current profile.
 * LoadOptions then fetches the settings object into _objCfgMfSendReceive and copies its values and
 * lock states into the controls. The CheckedChanged handlers keep the dependent controls enabled
 * or disabled as those values change, and each of them calls ApplySetting. WriteBackOptions later
 * copies the control state into the same object and stores it, so it only works after LoadOptions
 * has succeeded.
 */
using System;
using System.Windows.Forms;
using DSS.GUIResourceLib;
using OptionManagement;

namespace DSS.GUIControlLib.OptionDialog
{
    /// <summary>
    /// EmailFTP送受信詳細画面
    /// </summary>
    public partial class EmailFTPSendReceiveDetailUC : SettingDetailUC
    {
        #region 定数定義

        //Number nudIntervalの範囲チェック
        private const int cINTERVALMAX = 999;

        private const int cINTERVALDEFAULT = 10;

        //Number nudIntervalの範囲チェック
        private const int cINTERVALSENDMAX = 999;

        private const int cINTERVALSENDDEFAULT = 10;

        #endregion 定数定義

        #region メンバフィールド

        /// <summary>
        /// Filled by LoadOptions and written by WriteBackOptions. It stays null when loading fails,
        /// and WriteBackOptions then returns false without saving anything.
        /// </summary>
        private CfgMfSendReceive _objCfgMfSendReceive;

        #endregion メンバフィールド

        #region メンバメソッド/プロパティ

        #region コンストラクタ

        /// <summary>
        /// EmailFTP送受信詳細画面クラスのコンストラクタです。
        /// </summary>
        public EmailFTPSendReceiveDetailUC()
        {
            InitializeComponent();
        }

        #endregion コンストラクタ

        #region 初期化処理

        /// <summary>
        /// コントロールの初期処理を行います。
        /// </summary>
        private void SetControls()
        {
            // The inherited _blnDataLoading flag stays raised while the text and layout are
            // changed. Any handler that runs during this step can therefore tell it apart from a
            // user edit.
            _blnDataLoading = true;

            #region 共通文言設定

            // 自動送信
            grpSendInterval.Text = Glossary.GetString(2291);
            lblSendMinutes.Text = Glossary.GetString(2293);

            // 自動受信
            grpReceiveInterval.Text = Glossary.GetString(2261);
            lblNote.Text = Glossary.GetString(2496);
            lblReceiveInterval.Text = Glossary.GetString(2262) + ":";
            lblReceiveMinutes.Text = Glossary.GetString(2293);

            // 管理ファイル送信時の送信形式選択
            grpSendManagementFile.Text = Glossary.GetString(1377);
            lblSendManagementFile.Text = Glossary.GetString(1378);
            lblAttachFile.Text = Glossary.GetString(1380);
            lblNotAttachFile.Text = Glossary.GetString(1382);

            #endregion 共通文言設定

            #region レベル別コントロール設定

            // Admin and AuthorGroup share one branch, which puts the send group first. Every other
            // profile puts the receive group first and uses a different set of glossary texts.
            switch (Profile)
            {
                //管理者→USER権限（XCLスペック）
                case OptionBaseForm.ProfileType.Admin:

                //システム管理者 → 管理者権限（XCLスペック）
                case OptionBaseForm.ProfileType.AuthorGroup:
                    //ラジオボタン
                    rbtAttachFile.Text = Glossary.GetString(1379);
                    rbtNotAttachFile.Text = Glossary.GetString(1381);

                    // 自動送信
                    chkAutomaticallySend.Text = Glossary.GetString(2498);
                    rbtQuickSend.Text = Glossary.GetString(2499);
                    rbtIntervalSend.Text = Glossary.GetString(2500);

                    // 自動受信
                    chkAutomaticallyReceive.Text = Glossary.GetString(2501);
                    lblNote.Visible = false;
                    // A height of 115 cuts the group off above lblNote, which sits at y=110 and is
                    // hidden on the line above.
                    grpSendInterval.Height = 115;

                    //画面構成調整
                    grpReceiveInterval.Top = grpSendInterval.Top + grpSendInterval.Height + 3;
                    // Worked layout: the send group stays at Top 8 with height 115, so the receive
                    // group moves to 8+115+3=126. With the receive group's height of 74, the
                    // management-file group then moves to 126+74+3=203.
                    grpSendManagementFile.Top = grpReceiveInterval.Top + grpReceiveInterval.Height + 3;
                    grpSendInterval.TabIndex = 0;
                    grpReceiveInterval.TabIndex = 1;

                    break;

                //従来：その他 → BOOTHオプション画面
                default:

                    //ラジオボタン
                    rbtAttachFile.Text = Glossary.GetString(3274);
                    rbtNotAttachFile.Text = Glossary.GetString(3275);

                    // 自動送信
                    chkAutomaticallySend.Text = Glossary.GetString(2502);
                    rbtQuickSend.Text = Glossary.GetString(2503);
                    rbtIntervalSend.Text = Glossary.GetString(2504);

                    // 自動受信
                    chkAutomaticallyReceive.Text = Glossary.GetString(2505);

                    //画面構成調整
                    grpReceiveInterval.Top = grpSendInterval.Top;
                    // The receive group has just taken the send group's original Top of 8, so the
                    // send group goes below it at 8+74+3=85. With the send group's full height of
                    // 170, the management-file group lands at 85+170+3=258. Doing these steps in a
                    // different order would make the groups overlap.
                    grpSendInterval.Top = grpReceiveInterval.Top + grpReceiveInterval.Height + 3;
                    grpSendManagementFile.Top = grpSendInterval.Top + grpSendInterval.Height + 3;
                    grpSendInterval.TabIndex = 1;
                    grpReceiveInterval.TabIndex = 0;
                    break;
            }

            #endregion レベル別コントロール設定

            _blnDataLoading = false;
        }

        #endregion 初期化処理

        #region データ登録

        /// <summary>
        /// 入力された値を設定値クラスに登録します。
        /// </summary>
        /// <returns>結果</returns>
        public override bool WriteBackOptions()
        {
            bool blnRet = false;

            // Nothing has been loaded, so the method returns false. The base validation is not run
            // in that case.
            if (_objCfgMfSendReceive != null)
            {
                blnRet = base.WriteBackOptions();

                if (blnRet)
                {
                    _objCfgMfSendReceive.uiSendIntervalAutomaticallySend
                        = BoolToUint(chkAutomaticallySend.Checked);
                    // The stored codes are 1 for quick send and 2 for interval send. The same 1/2
                    // scheme is used for the transmission format: 1 attaches the file and 2 does
                    // not.
                    _objCfgMfSendReceive.uiSendIntervalSendFunction
                        = rbtQuickSend.Checked ? 1u : 2u;
                    // The decimal-to-uint cast cannot fail here, because both spinners only allow
                    // values from 1 to 999.
                    _objCfgMfSendReceive.uiSendIntervalInterval = (uint)updwnInterval.Value;
                    _objCfgMfSendReceive.uiReceiveIntervalAutomaticallyReceive
                        = BoolToUint(chkAutomaticallyReceive.Checked);
                    _objCfgMfSendReceive.uiReceiveIntervalInterval = (uint)updwnReceiveInterval.Value;
                    _objCfgMfSendReceive.uiTransmissionFormatValue = rbtAttachFile.Checked ? 1u : 2u;

                    // The method reports success only when the base check passes and the cache
                    // manager also returns SUCCESS.
                    blnRet = CacheOptionManager.SetCfgMfSendReceive(_objCfgMfSendReceive) == Return.SUCCESS;
                }
            }

            return blnRet;
        }

        #endregion データ登録

        #region メソッド

        #region 初期処理

        /// <summary>
        /// Options情報を取得して、画面に反映する
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            SetControls();
        }

        /// <summary>
        /// Options情報を取得して、画面に反映する
        /// </summary>
        protected override void LoadOptions()
        {
            // The flag is raised for the whole load. The Checked assignments below can fire
            // CheckedChanged, which in turn calls ApplySetting.
            _blnDataLoading = true;

            if (((IOptionManager)CacheOptionManager).GetCfgMfSendReceive(out _objCfgMfSendReceive) == Return.SUCCESS
                && _objCfgMfSendReceive != null)
            {
                grpSendInterval.ControlLocked
                       = GetLockCondition(_objCfgMfSendReceive.strSendIntervalGroup, _objCfgMfSendReceive.strSendIntervalUser);
                // CheckedChanged only fires when the value actually changes. If the stored value
                // is unchecked, the designer's disabled state for the radio buttons and the
                // spinner simply remains.
                chkAutomaticallySend.Checked = UintToBool(_objCfgMfSendReceive.uiSendIntervalAutomaticallySend);
                // Any stored value other than 1, including 0, selects interval send.
                if (_objCfgMfSendReceive.uiSendIntervalSendFunction == 1)
                {
                    rbtQuickSend.Checked = true;
                }
                else
                {
                    rbtIntervalSend.Checked = true;
                }
                // Assigning a value outside Minimum..Maximum to NumericUpDown.Value throws, so the
                // stored number is clamped first. For example, 0 becomes 1 and 1500 becomes 999.
                updwnInterval.Value
                       = Math.Min(
                          Math.Max(updwnInterval.Minimum, _objCfgMfSendReceive.uiSendIntervalInterval),
                          updwnInterval.Maximum);

                grpReceiveInterval.ControlLocked = GetLockCondition(
                       _objCfgMfSendReceive.strReceiveIntervalGroup, _objCfgMfSendReceive.strReceiveIntervalUser);
                chkAutomaticallyReceive.Checked = UintToBool(_objCfgMfSendReceive.uiReceiveIntervalAutomaticallyReceive);
                updwnReceiveInterval.Value
                       = Math.Min(
                          Math.Max(updwnReceiveInterval.Minimum, _objCfgMfSendReceive.uiReceiveIntervalInterval),
                          updwnReceiveInterval.Maximum);

                grpSendManagementFile.ControlLocked
                       = GetLockCondition(_objCfgMfSendReceive.strTransmissionFormatGroup, _objCfgMfSendReceive.strTransmissionFormatUser);
                // As with the send function, any value other than 1 selects "do not attach".
                if (_objCfgMfSendReceive.uiTransmissionFormatValue == 1)
                {
                    rbtAttachFile.Checked = true;
                }
                else
                {
                    rbtNotAttachFile.Checked = true;
                }
            }
            else
            {
                // The controls keep their designer defaults and _objCfgMfSendReceive stays null,
                // so a later WriteBackOptions returns false.
                Log.Output(
                       Log.LogType.Error,
                       "EmailFTPSendReceiveDetailUC",
                       "LoadOptions",
                       "OptionManagerにMailFtp/SendReceiveのXML情報がない");
            }

            // The flag is cleared before base.LoadOptions runs, so the base class runs with
            // loading marked as finished.
            _blnDataLoading = false;
            base.LoadOptions();
        }

        /// <summary>
        /// 入力値が何もない場合はティッキングする
        /// </summary>
        /// <returns>判定結果</returns>
        protected override bool CheckForLack()
        {
            return base.CheckForLack();
        }

        /// <summary>
        /// 入力値チェック
        /// </summary>
        /// <returns></returns>
        protected override bool CheckValue()
        {
            return base.CheckValue();
        }

        #endregion 初期処理

        #region イベント

        /// <summary>
        /// ラジオボタンのCheckedChangedイベント
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // All four radio buttons share this handler. The recalculation does not depend on the
            // sender: the send spinner and its label are enabled only when automatic sending is on
            // and interval send is selected.
            bool blnSendAuto = chkAutomaticallySend.Checked;
            bool blnSendInterval = rbtIntervalSend.Checked;
            updwnInterval.Enabled = blnSendAuto && blnSendInterval;
            lblSendMinutes.Enabled = blnSendAuto && blnSendInterval;
            ApplySetting();
        }

        /// <summary>
        /// NumericUpDownのTextChangedイベント
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">TextChangedEventArgs</param>
        private void NumericUpDown_TextChanged(object sender, EventArgs e)
        {
            // Both spinners share this handler. It fires on every change to the text, which can
            // happen before Value has been committed.
            ApplySetting();
        }

        /// <summary>
        /// 自動送信有無チェックボックスのチェック状態が変わったイベント
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void chkAutomaticallySend_CheckedChanged(object sender, EventArgs e)
        {
            // The two send-mode radio buttons follow the checkbox directly. The spinner also needs
            // interval send to be selected; for example, with the checkbox on and quick send
            // selected, the spinner stays disabled.
            bool blnSendAuto = chkAutomaticallySend.Checked;
            rbtQuickSend.Enabled = blnSendAuto;
            rbtIntervalSend.Enabled = blnSendAuto;

            bool blnSendInterval = rbtIntervalSend.Checked;
            updwnInterval.Enabled = blnSendAuto && blnSendInterval;
            lblSendMinutes.Enabled = blnSendAuto && blnSendInterval;
            ApplySetting();
        }

        /// <summary>
        /// 自動受信有無チェックボックスのチェック状態が変わったイベント
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void chkAutomaticallyReceive_CheckedChanged(object sender, EventArgs e)
        {
            bool blnAutoReceive = chkAutomaticallyReceive.Checked;

            lblReceiveMinutes.Enabled = blnAutoReceive;
            updwnReceiveInterval.Enabled = blnAutoReceive;
            lblReceiveMinutes.Enabled = blnAutoReceive;
            lblReceiveInterval.Enabled = blnAutoReceive;
            ApplySetting();
        }

        /// <summary>
        /// NumericUpdown離脱時にTextにValueを変換だけする
        /// </summary>
        /// <param name="sender">object</param>
        /// <param name="e">EventArgs</param>
        private void updwnInterval_Leave(object sender, EventArgs e)
        {
            // Both spinners share this handler. On leaving, it replaces whatever text is shown
            // with the spinner's current Value.
            if (sender is NumericUpDown udwn)
            {
                udwn.Text = udwn.Value.ToString();
            }
        }

        #endregion イベント

        #endregion メソッド

        #endregion メンバメソッド/プロパティ
    }
}
