/*
 * Builds the per-login "workflow notification" settings panel, a WorkflowNotificationDetailUC
 * subclass whose overrides give the base class captions, default display-item lists and hooks for
 * the sound controls. LoadOptions fills the login list with the current user's name, checked, and
 * then calls base.LoadOptions. WriteBackOptions calls base.WriteBackOptions first and only if that
 * returns true copies checkbox, interval, sound-path and display-item settings into
 * _objCfgWfNotificationAuthor and per-login flags into _objCfgWfAuthor, each only when that object
 * is set. The event handlers enable dependent controls only while their parent checkboxes are on,
 * and many of them call ApplySetting. The _blnDataLoading flag and the group box's ControlLocked
 * state decide whether check marks in the login list may change.
 */
using System;
using System.IO;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DSS.GUIResourceLib;
using DSS.UtilityLib;
using Label = System.Windows.Forms.Label;

/// <summary>
/// ワークフロー機能一般設定画面のログインユーザーごとの「ワークフロー通知」グループボックスの画面
/// </summary>
namespace DSS.GUIControlLib.OptionDialog
{
    public class WorkflowNotificationAuthorDetailUC : WorkflowNotificationDetailUC
    {
        #region Fields

        #region インスタンスフィールド
        /// <summary>
        /// ワークフロー通知設定オプション情報　（Author.dat内のワークフロー設定-> "CfgWfNotification"）
        /// </summary>
        private OptionManagement.CfgWfNotificationAuthor _objCfgWfNotificationAuthor = null;

        /// <summary>
        /// オプション情報（Author.datのワークフロー設定の "CfgWfAuthor" 部分）
        /// </summary>
        private OptionManagement.CfgWfAuthor _objCfgWfAuthor = null;

        /// <summary>
        /// タイプ条件モードフラグ：ログイン名による条件:True,AuthorIDによる条件::False
        /// </summary>
        private bool _IsAuthorUsed = false;

        #endregion インスタンスフィールド

        #region デザイナ管理フィールド
        /// <summary>
        /// LockGroupBox that holds every control of the panel; its ControlLocked flag is checked
        /// before the login list's colour or check marks change, and the constructor adds picInfo
        /// and lvAuthorID to its ExecudeControls list.
        /// </summary>
        private LockGroupBox grpNotification;
        private Label lblMinute;
        private NumericUpDown updwnInterval;
        private CheckBox chkBackground;
        private CheckBox chkSound;
        private CheckBox chkPopup;
        private CheckBox chkHighPriority;
        private CheckBox chkEnabled;

        private System.ComponentModel.IContainer components;
        private Button btnStop;
        private Button btnPlay;
        private TextBox txtSoundNotification;
        private Button btnConfigureDisplay;
        private Label lblMonitored;
        private Label lblDescription;
        /// <summary>
        /// Checkbox list of monitored login names; LoadOptions rebuilds it with one checked row,
        /// and WriteBackOptions matches its rows by index against _objCfgWfAuthor.arrAuthorIDList.
        /// </summary>
        private ListView lvAuthorID;
        private Button btnFileSelect;
        private ToolTip toolTipAuthor;
        /// <summary>
        /// Information icon that carries the tooltip set in SetControls; LoadOptions shows it only
        /// while _IsAuthorUsed is false.
        /// </summary>
        private PictureBox picInfo;
        #endregion デザイナ管理フィールド 

        #endregion Fields

        #region overrideProperties

        /// <summary>
        /// サウンド起動設定有効プロパティ
        /// </summary>
        protected override bool EnablesNotificationSound
        {
            get
            {
                // Reads chkSound on its own, so this can be true while chkEnabled is off.
                return chkSound.Checked;
            }
        }

        /// <summary>
        /// サウンドファイルパスプロパティ
        /// </summary>
        protected override string NotificationSoundPath
        {
            get
            {
                // Returns the raw text box content; WriteBackOptions passes the same text through
                // PathToOption before storing it.
                return txtSoundNotification.Text;
            }
        }

        /// <summary>
        /// 再生ボタン操作可能プロパティ
        /// </summary>
        protected override bool EnablesSoundPlayButton
        {
            set
            {
                btnPlay.Enabled = value;
            }
        }

        /// <summary>
        /// 停止ボタン操作可能プロパティ
        /// </summary>
        protected override bool EnablesSoundStopButton
        {
            set
            {
                btnStop.Enabled = value;
            }
        }

        #endregion

        #region constructors

        #region constructor
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public WorkflowNotificationAuthorDetailUC()
        {
            // コンパイラによって自動生成されたコード
            InitializeComponent();

            // GroupBox内の排他制御対象外として登録
            grpNotification.ExecudeControls.Add(picInfo);
            grpNotification.ExecudeControls.Add(lvAuthorID);
            // サウンド再生部品初期化
            InitializeSimplePlayer();
        }
        #endregion constructor
        #endregion constructors

        #region Methods

        #region privateMethods
        /// <summary>
        /// 各エディットコントロール等の表示内容設定メソッド
        /// </summary>
        protected override void SetControls()
        {
            grpNotification.Text = Glossary.GetString(Glossary.Id.DSS0D1091);  // ワークフロー通知
            lblDescription.Text = Glossary.GetString(Glossary.Id.DSS0D2399);    // 監視対象のセンターファイルが下記の条件で登録されている場合、通知を行います。
            chkEnabled.Text = Glossary.GetString(Glossary.Id.DSS0D2400);        // ワークフロー通知を有効にする
            lblMinute.Text = Glossary.GetString(Glossary.Id.DSS0D1724);         // 分間隔
            lblMonitored.Text = Glossary.GetString(Glossary.Id.DSS0D2401);      // 監視対象ログインユーザー
            // Adds the list's only column, sized to the list width less 5 pixels; each call of
            // SetControls adds one more column.
            lvAuthorID.Columns.Add(Glossary.GetString(Glossary.Id.DSS0D1004), lvAuthorID.Width - 5);        // ログイン名      
            chkHighPriority.Text = Glossary.GetString(Glossary.Id.DSS0D1728);   // 優先度「高」の原稿のみを監視する
            chkPopup.Text = Glossary.GetString(Glossary.Id.DSS0D1676);          // ポップアップで通知
            // The caption is the glossary text followed by "...", and the button opens
            // ConfigureNotificationDialog in btnConfigureDisplay_Click.
            btnConfigureDisplay.Text = Glossary.GetString(Glossary.Id.DSS0D1635) + "...";  // 表示項目設定

            chkSound.Text = Glossary.GetString(Glossary.Id.DSS0D1768);          // サウンドで通知
            chkBackground.Text = Glossary.GetString(Glossary.Id.DSS0D2402);     // DSS Electra for Authorゥインドウを前面に表示する

            btnPlay.Image = Accessor.GetImage("DM_TM_Icon_Playback1_22");
            btnStop.Image = Accessor.GetImage("DM_TM_Icon_Stop_22");

            picInfo.Image = Accessor.GetImage("DM_TM_Icon_DG_Infomation_16");
            // The tooltip sits on picInfo, which LoadOptions shows only while _IsAuthorUsed is
            // false, so the hint can be seen only in that mode.
            toolTipAuthor.SetToolTip(picInfo, Glossary.GetString(Glossary.Id.DSS0D2403));            // このオプションは無効です。ログイン名、AuthorIDを登録することにより本オプションを適用できます。
        }

        /// <summary>
        /// 項目表示内容リスト を生成するメソッド
        /// </summary>
        /// <returns></returns>
        protected override List<ConfigureNotificationDialog.DisplayItem> CreateDisplayItemListForReset()
        {
            // Builds the defaults that ConfigureNotificationDialog receives as its reset list;
            // each entry's Order comes from the counter below, so the order of insertion is the
            // display order.
            List<ConfigureNotificationDialog.DisplayItem> itemList = new List<ConfigureNotificationDialog.DisplayItem>();

            // Postfix order++ gives 1 to the first entry, 2 to the next and so on, up to 10 for
            // the last.
            uint order = 1;
            //  ワークフロースロット番号
            itemList.Add(new ConfigureNotificationDialog.DisplayItem()
            {
                Visible = 0,
                Order = order++,
                Name = Glossary.GetString(Glossary.Id.DSS0D1109)
            });
            // ワークフローステータスのアイコン
            itemList.Add(new ConfigureNotificationDialog.DisplayItem()
            {
                Visible = 1,
                Order = order++,
                Name = Glossary.GetString(Glossary.Id.DSS0D1031)
            });
            // 優先度レベルのアイコン
            itemList.Add(new ConfigureNotificationDialog.DisplayItem()
            {
                Visible = 1,
                Order = order++,
                Name = Glossary.GetString(Glossary.Id.DSS0D1843)
            });
            // （センター）ファイル名
            itemList.Add(new ConfigureNotificationDialog.DisplayItem()
            {
                Visible = 1,
                Order = order++,
                Name = Glossary.GetString(Glossary.Id.DSS0D1505)
            });
            // （センター）フォルダ名
            itemList.Add(new ConfigureNotificationDialog.DisplayItem()
            {
                Visible = 0,
                Order = order++,
                Name = Glossary.GetString(Glossary.Id.DSS0D1503)
            });
            // タイプ者ログイン名
            itemList.Add(new ConfigureNotificationDialog.DisplayItem()
            {
                Visible = 0,
                Order = order++,
                Name = Glossary.GetString(Glossary.Id.DSS0D1428)
            });
            // タイプ完了日時
            itemList.Add(new ConfigureNotificationDialog.DisplayItem()
            {
                Visible = 0,
                Order = order++,
                Name = Glossary.GetString(Glossary.Id.DSS0D1009)
            });
            // 属性１
            itemList.Add(new ConfigureNotificationDialog.DisplayItem()
            {
                Visible = 0,
                Order = order++,
                Name = Glossary.GetString(Glossary.Id.DSS0D1490)
            });
            // 操作者ログイン名（AuthorID）
            itemList.Add(new ConfigureNotificationDialog.DisplayItem()
            {
                Visible = 0,
                Order = order++,
                Name = Glossary.GetString(Glossary.Id.DSS0D1004)
            });
            // Tenth entry, Order 10, hidden by default.
            itemList.Add(new ConfigureNotificationDialog.DisplayItem()
            {
                Visible = 0,
                Order = order++,
                Name = Glossary.GetString(Glossary.Id.DSS0D1990)
            });
            // Returns ten entries with Orders 1 to 10; only the second, third and fourth have
            // Visible = 1.
            return itemList;
        }

        /// <summary>
        /// 一覧に固定表示する項目名リストを生成するメソッド
        /// </summary>
        /// <returns></returns>
        protected override List<string> CreateFixedDisplayItemNameList()
        {
            List<string> itemNameList = new List<string>();

            // The single fixed name uses the same glossary id as the second entry of the reset
            // list.
            itemNameList.Add(Glossary.GetString(Glossary.Id.DSS0D1031));
            
            return itemNameList;
        }

        /// <summary>
        /// 指定された項目表示内容リストの文字列を各言語向けに補正して返却するメソッド
        /// </summary>
        /// <param name="displayItemListForReset"></param>
        /// <param name="displayItemList"></param>
        protected override void RefreshItemName(
            ref List<ConfigureNotificationDialog.DisplayItem> displayItemListForReset,
            ref List<ConfigureNotificationDialog.DisplayItem> displayItemList)
        {

        }

        #endregion privateMethods

        #region protectedMethods
        /// <summary>
        /// ローカルオプションのインスタンスへ書き戻しを実行するメソッド
        /// </summary>
        /// <returns></returns>
        public override bool WriteBackOptions()
        {
            //保存処理の戻り値
            Boolean blnWriteFlg = false;

            //保存処理
            blnWriteFlg = base.WriteBackOptions();
            // Runs only when the notification option object is set and base.WriteBackOptions
            // returned true; otherwise nothing is written to it and the base result is still
            // returned.
            if (_objCfgWfNotificationAuthor != null)
            {
                //インスタンスに格納
                if (blnWriteFlg)
                {
                    // BoolToUint turns each checkbox state into the uint flag that the option
                    // stores.
                    _objCfgWfNotificationAuthor.uiNotificationEnabled = BoolToUint(chkEnabled.Checked);
                    // The designer gives updwnInterval Minimum 1, Maximum 999 and no decimal
                    // places, so the cast yields a whole number from 1 to 999.
                    _objCfgWfNotificationAuthor.uiNotificationInterval = (uint)updwnInterval.Value;
                    _objCfgWfNotificationAuthor.uiNotificationHighPriorityOnly = BoolToUint(chkHighPriority.Checked);
                    _objCfgWfNotificationAuthor.uiNotificationPopup = BoolToUint(chkPopup.Checked);
                    _objCfgWfNotificationAuthor.uiNotificationSound = BoolToUint(chkSound.Checked);
                    // The path goes through PathToOption and is not stored as typed.
                    _objCfgWfNotificationAuthor.strNotificationSoundFile = PathToOption(txtSoundNotification.Text);
                    _objCfgWfNotificationAuthor.uiNotificationBackground = BoolToUint(chkBackground.Checked);

                    // The persisted fields take the entries strictly by position, in the order of
                    // the reset list (priority level to worktype ID) and then option items 1 to 10.
                    // The reset list has only those first 10, so after a reset the option items are
                    // written hidden, ordered after them; the copy leaves DisplayItemList as it is.
                    List<ConfigureNotificationDialog.DisplayItem> items = new List<ConfigureNotificationDialog.DisplayItem>(DisplayItemList);
                    // With the ten-entry reset list, indices 10 to 19 are added with Order 11 to
                    // 20; a list longer than 20 is not trimmed, and entries past index 19 are
                    // never read.
                    while (items.Count < 20)
                    {
                        items.Add(new ConfigureNotificationDialog.DisplayItem() { Visible = 0, Order = (uint)items.Count + 1 });
                    }
                    // i walks the padded list from 0 to 19; each pair of lines reads Visible and
                    // Order from the same entry and then advances i, so the order of the fields
                    // below fixes which entry feeds which field.
                    int i = 0;
                    _objCfgWfNotificationAuthor.uiDispPriorityLevel = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispPriorityLevelOrder = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispFileName = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispFileNameOrder = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispFolder = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispFolderOrder = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispTranscriptionist = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispTranscriptionistOrder = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispTranscriptionCompleted = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispTranscriptionCompletedOrder = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispDocument = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispDocumentOrder = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispComment = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispCommentOrder = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispSentDate = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispSentDateOrder = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispAuthorID = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispAuthorIDOrder = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispWorkTypeID = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispWorkTypeIDOrder = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispOptionItem1 = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispOptionItem1Order = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispOptionItem2 = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispOptionItem2Order = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispOptionItem3 = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispOptionItem3Order = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispOptionItem4 = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispOptionItem4Order = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispOptionItem5 = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispOptionItem5Order = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispOptionItem6 = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispOptionItem6Order = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispOptionItem7 = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispOptionItem7Order = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispOptionItem8 = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispOptionItem8Order = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispOptionItem9 = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispOptionItem9Order = items[i++].Order;
                    _objCfgWfNotificationAuthor.uiDispOptionItem10 = items[i].Visible;
                    _objCfgWfNotificationAuthor.uiDispOptionItem10Order = items[i++].Order;
                }
            }

            // Per-login flags are written only when the base write succeeded, _IsAuthorUsed is
            // true and the list has at least one row.
            if (_objCfgWfAuthor != null)
            {
                //  チェックボックスが変更されたら記録
                if (blnWriteFlg == true && _IsAuthorUsed == true && lvAuthorID.Items.Count > 0)
                {
                    ArrayList newIDList = new ArrayList();
                    int i = 0;
                    foreach (ListViewItem item in lvAuthorID.Items)
                    {
                        // Rows and arrAuthorIDList entries are matched by position, so
                        // arrAuthorIDList must hold at least as many entries as the list has rows;
                        // entries beyond the row count are left out of the new list.
                        OptionManagement.CfgWfAuthorID ID = (OptionManagement.CfgWfAuthorID)_objCfgWfAuthor.arrAuthorIDList[i];
                        ID.uiNotification = item.Checked ? (uint)1 : (uint)0;
                        newIDList.Add(ID);
                        ++i;
                    }
                    // Replaces the stored list with the rebuilt one, in row order.
                    _objCfgWfAuthor.arrAuthorIDList = newIDList;
                }
            }

            // Returns the base result unchanged; the local writes above never alter it.
            return blnWriteFlg;
        }

        /// <summary>
        /// 条件：ログインユーザーID（Author.dat内の"AuthorID"）インスタンスへの読み込みを実行するメソッド
        /// </summary>
        protected override void LoadOptions()
        {
            // 画面データ設定中の内部イベント無視フラグ [ON]
            this._blnDataLoading = true;
            // Each load starts in login-name mode, so the branch below always runs and the list
            // ends with exactly one row; _blnDataLoading, set just above, makes
            // lvAuthorID_ItemCheck return early while that checked row is added.
            _IsAuthorUsed = false;
            lvAuthorID.Items.Clear();
            // ログイン名による条件適用の場合
            if (_IsAuthorUsed == false)
            {
                // ログイン名とユーザー番号1固定を登録
                ListViewItem item = new ListViewItem();
                // The current user name from AppEnvironment goes through
                // StringCheck.CheckVer3AuthorIDString, and its resultCheckStr becomes the row
                // text.
                StringCheck.CheckStringResult check = StringCheck.CheckVer3AuthorIDString(AppEnvironment.GetUserName());
                item.Text = check.resultCheckStr;
                item.Checked = true;
                lvAuthorID.Items.Add(item);
            }

            //  コントロールロックされている。
            if (grpNotification.ControlLocked)
            {
                lvAuthorID.ForeColor = System.Drawing.SystemColors.GrayText;        // ロック状態のときは常時グレー色
            }
            else
            {
                // Because _IsAuthorUsed was just set false, this picks GrayText; ControlText needs
                // both an enabled list and _IsAuthorUsed true.
                lvAuthorID.ForeColor = 
                    (lvAuthorID.Enabled == true && _IsAuthorUsed == true)
                    ? System.Drawing.SystemColors.ControlText : System.Drawing.SystemColors.GrayText;
            }

            // Shows the info icon whenever per-login conditions are not in use.
            picInfo.Visible = _IsAuthorUsed ? false : true;

            // 画面データ設定中の内部イベント無視フラグ [OFF]
            this._blnDataLoading = false;

            // The local list is filled before the base class load runs.
            base.LoadOptions();
        }

        /// <summary>
        /// サウンド再生ボタンにフォーカスを設定するメソッド
        /// </summary>
        protected override void FocusSoundPlayButton()
        {
            btnPlay.Focus();
        }
        #endregion protectedMethods

        #region eventHandlers

        /// <summary>
        /// ワークフロー通知を有効にする変更イベント
        /// </summary>
        private void chkEnabled_CheckedChanged(object sender, EventArgs e)
        {
            // Controls that depend only on chkEnabled follow it directly; those that also depend
            // on another checkbox are handled by the handlers called below.
            bool isChecked = chkEnabled.Checked;
            updwnInterval.Enabled = isChecked;
            lblMinute.Enabled = isChecked;
            lblMonitored.Enabled = isChecked;
            lvAuthorID.Enabled = isChecked;
            chkHighPriority.Enabled = isChecked;
            chkPopup.Enabled = isChecked;
            chkSound.Enabled = isChecked;
            chkBackground.Enabled = isChecked;

            // Calling the popup and sound handlers works out btnConfigureDisplay, the sound text
            // box, the Play button and the file-select button again from their own checkbox and
            // chkEnabled together; without these calls they would keep their old state when
            // notification is switched off.
            chkPopup_CheckedChanged(sender, e);

            // ワークフロー通知有効設定チェックボックス
            chkSoundNotification_CheckedChanged(sender, e);

            // This handler only calls ApplySetting, so with the calls above and below, one toggle
            // of chkEnabled calls ApplySetting four times.
            chkNotifyBackground_CheckedChanged(sender, e);

            // グレーの色更新
            //  コントロールロックされている。
            if (grpNotification.ControlLocked)
            {
                lvAuthorID.ForeColor = System.Drawing.SystemColors.GrayText;        // ロック状態のときは常時グレー色
            }
            else
            {
                // Same colour rule as in LoadOptions: ControlText only for an enabled list with
                // _IsAuthorUsed true.
                lvAuthorID.ForeColor =
                    (lvAuthorID.Enabled == true && _IsAuthorUsed == true)
                    ? System.Drawing.SystemColors.ControlText : System.Drawing.SystemColors.GrayText;
            }

            ApplySetting();
        }

        /// <summary>
        /// 確認間隔時間(分単位)変更イベント
        /// </summary>
        private void updwnInterval_TextChanged(object sender, EventArgs e)
        {
            ApplySetting();
        }

        /// <summary>
        /// チェックボックス：優先度「高」の原稿のみを監視する
        /// </summary>
        private void chkNotifyHighPriority_CheckedChanged(object sender, EventArgs e)
        {
            ApplySetting();
        }

        /// <summary>
        /// ポップアップで通知する
        /// </summary>
        private void chkPopup_CheckedChanged(object sender, EventArgs e)
        {
            // The configure button needs both popup and overall notification on;
            // chkEnabled_CheckedChanged also calls this handler, so the rule holds after either
            // box changes.
            btnConfigureDisplay.Enabled = chkPopup.Checked && chkEnabled.Checked;

            ApplySetting();
        }

        /// <summary>
        /// 表示項目設定ボタンクリックイベント
        /// </summary>
        private void btnConfigureDisplay_Click(object sender, EventArgs e)
        {
            // The lists are read from the base properties, passed by reference to RefreshItemName
            // and written back before the dialog is built.
            List<ConfigureNotificationDialog.DisplayItem> resetList = DisplayItemListForReset;
            List<ConfigureNotificationDialog.DisplayItem> appliedList = DisplayItemList;
            // RefreshItemName in this class has an empty body, so both lists come back as they
            // went in.
            RefreshItemName(ref resetList, ref appliedList);
            DisplayItemListForReset = resetList;
            DisplayItemList = appliedList;

            // The dialog gets the reset defaults and the fixed names when it is built, then the
            // current list through SetDisplayItemList.
            ConfigureNotificationDialog dlg = new ConfigureNotificationDialog(DisplayItemListForReset, FixedDisplayItemNameList);
            dlg.StartPosition = FormStartPosition.CenterParent;
            dlg.SetDisplayItemList(DisplayItemList);

            // 自動クリア有無、時間情報を主オプションから設定する。
            dlg.AutoClosing = UintToBool(_objCfgWfNotificationAuthor.uiNotificationAutoClosing);
            // The auto-close switch and time are read from _objCfgWfNotificationAuthor, not from
            // the display list, and are written back to it only on OK.
            dlg.AutoClosingTime = (decimal)_objCfgWfNotificationAuthor.uiNotificationClosingTime;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                // On Cancel, DisplayItemList and the auto-close values stay as they were.
                DisplayItemList = dlg.GetDisplayItemList();

                // 自動クリア有無、時間情報とも主オプションに保存する
                _objCfgWfNotificationAuthor.uiNotificationClosingTime =  (uint)dlg.AutoClosingTime;
                // The decimal time was cast to uint just above, which drops any fraction, e.g. 2.7
                // becomes 2.
                _objCfgWfNotificationAuthor.uiNotificationAutoClosing = BoolToUint(dlg.AutoClosing);

                ApplySetting();
            }
            dlg.Dispose();
        }

        /// <summary>
        /// サウンド通知操作メソッド
        /// </summary>
        private void chkSoundNotification_CheckedChanged(object sender, EventArgs e)
        {
            // The sound text box, Play and file-select buttons need both chkSound and chkEnabled;
            // btnStop is not touched here.
            bool isChecked = chkSound.Checked && chkEnabled.Checked;
            txtSoundNotification.Enabled = isChecked;
            btnPlay.Enabled = isChecked;
            btnFileSelect.Enabled = isChecked;

            ApplySetting();
        }

        /// <summary>
        /// サウンド通知TextBox変更メソッド
        /// </summary>
        private void txtSoundNotification_TextChanged(object sender, EventArgs e)
        {
            // Also fires when btnFileSelect_Click puts the chosen file into the box.
            ApplySetting();
        }

        /// <summary>
        /// サウンド通知再生ボタン押下メソッド
        /// </summary>
        private void btnPlay_Click(object sender, EventArgs e)
        {
            // サウンドファイル生成状況がおかしいか、ファイル指定していない。
            if (ValidatesSoundPlayer() == false || File.Exists(txtSoundNotification.Text) == false)
            {
                // Shown when ValidatesSoundPlayer returns false or the typed path names no
                // existing file; the glossary text is formatted with the path as its argument, and
                // the caption uses the group box title id.
                MessageBox.Show(string.Format(Glossary.GetString(Glossary.Id.DSS0D2068), txtSoundNotification.Text),
                    Glossary.GetString(Glossary.Id.DSS0D1091), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                Log.Output(Log.LogType.Error, "WorkflowNotificationAuthorDetailUC", "btnPlay_Click", "SimplePlayerの生成に失敗しているかファイルが存在しないので音声ファイルを再生できない"); //エラー
                return;
            }

            // サウンド再生ボタンで Stop ボタンを有効にし、 Play ボタンを無効にします。
            btnStop.Enabled = true;
            // Play stays disabled until Stop is pressed, so this button cannot start the file a
            // second time.
            btnPlay.Enabled = false;
            //サウンド再生中フラグを OFF に設定する。
            IsPlayingNow = false;
            //頭出し処理
            PlayWaveFile(txtSoundNotification.Text);

            //ここでフォーカスをStopボタンにセットすると、Form表示中にスペースキーを押すと停止ボタンが押せてしまう。
            btnStop.Focus();
        }

        /// <summary>
        /// サウンド通知停止ボタンクリック
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            //停止
            StopWave();

            //ボタンの有効 , 無効設定変更
            btnStop.Enabled = false;
            btnPlay.Enabled = true;

            //サウンド再生中フラグを OFF に設定する。
            IsPlayingNow = false;
            //ここでフォーカスをPlayボタンにセットすると、Form表示中にスペースキーを押すと再生ボタンが押せてしまう。
            btnPlay.Focus();
        }

        /// <summary>
        /// サウンド通知ファイル選択クリック
        /// </summary>
        private void btnFileSelect_Click(object sender, EventArgs e)
        {
            //クラスのインスタンスを生成する。
            OpenFileDialog openFileDialog = new OpenFileDialog();

            // ダイアログの内容表示
            String filter = Glossary.GetString(Glossary.Id.DSS0D1153);
            // OpenFileDialog.Filter takes "label|pattern" pairs; the glossary text plus "(*.wav)"
            // forms the label and "*.wav" the pattern, so only WAV files are listed.
            filter = filter + "(*.wav)|*.wav";
            openFileDialog.Filter = filter;

            //パス文字列が存在したら、テキストボックスのパスを取り敢えずにデフォルトで適用する。
            if (File.Exists(txtSoundNotification.Text))
            {
                //デフォルト設定
                openFileDialog.FileName = txtSoundNotification.Text;
            }
            //テキストボックスにパスが存在しなかったら、[MediaFolder]に登録されているパス情報を適用しておく。
            else
            {
                string outpath = "";
                // When the text box names no existing file, the dialog opens in the directory that
                // Alias2Dir returns for the "[MediaFolder]" alias.
                UtilDataManager.GetInstance().OptionManager.Alias2Dir("[MediaFolder]", out outpath);
                openFileDialog.InitialDirectory = outpath;
            }

            //オープンダイアログがOKボタンなら
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                //テキストボックスに設定する。
                txtSoundNotification.Text = openFileDialog.FileName;
            }
            //インスタンス破棄
            openFileDialog.Dispose();
        }

        /// <summary>
        /// パラメータ「Notify Background で通知する」チェックボックスが変更された。。
        /// </summary>
        private void chkNotifyBackground_CheckedChanged(object sender, EventArgs e)
        {
            ApplySetting();
        }

        /// <summary>
        /// ログイン名リストの ItemCheck イベント
        /// </summary>
        private void lvAuthorID_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // Check changes that LoadOptions makes while it fills the list pass through without
            // any check or ApplySetting.
            if (_blnDataLoading == true)
            {
                return;
            }

            //  コントロールロックされている。
            if (grpNotification.ControlLocked)
            {
                // Setting NewValue back to CurrentValue cancels the user's change while the group
                // is locked.
                e.NewValue = e.CurrentValue;                        // チェック ON / OFF 抑止する。
                return;
            }

            // ログイン名・AuthorIDが登録されていないときは一時的にチェックをONにする。
            if (!_IsAuthorUsed)
            {
                // In login-name mode the single row cannot be unchecked; checking it is allowed,
                // and neither case calls ApplySetting.
                if (e.NewValue == CheckState.Unchecked)
                {
                    e.NewValue = CheckState.Checked;
                }
                return;
            }

            // Only changes made in per-login mode reach ApplySetting.
            ApplySetting();
        }

        /// <summary>
        /// 一定時間ごとに確認する（分間隔）NumericUpDown の Leaveイベント
        /// </summary>
        private void updwnInterval_Leave(object sender, EventArgs e)
        {
            // Rewrites the displayed text from Value when focus leaves, so the box shows the
            // number that Value holds.
            NumericUpDown numericUpDown = sender as NumericUpDown;
            if (sender is NumericUpDown)
            {
                (sender as NumericUpDown).Text = numericUpDown.Value.ToString();
            }
        }

        #endregion eventHandlers

        #region デザイナコード

        /// <summary>
        /// デザイナ管理フィールドで指定されたリソースを破棄する
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true、破棄しない場合は false</param>
        protected override void Dispose( bool disposing )
        {
            // components holds the tooltip created with it in InitializeComponent, so disposing it
            // releases toolTipAuthor; base.Dispose runs in both cases.
            if( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region コンポーネント デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// このメソッドの内容をコード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.grpNotification = new DSS.GUIControlLib.OptionDialog.LockGroupBox();
            this.picInfo = new System.Windows.Forms.PictureBox();
            this.lvAuthorID = new System.Windows.Forms.ListView();
            this.lblMonitored = new System.Windows.Forms.Label();
            this.lblDescription = new System.Windows.Forms.Label();
            this.btnFileSelect = new System.Windows.Forms.Button();
            this.btnStop = new System.Windows.Forms.Button();
            this.btnPlay = new System.Windows.Forms.Button();
            this.txtSoundNotification = new System.Windows.Forms.TextBox();
            this.lblMinute = new System.Windows.Forms.Label();
            this.btnConfigureDisplay = new System.Windows.Forms.Button();
            this.updwnInterval = new System.Windows.Forms.NumericUpDown();
            this.chkBackground = new System.Windows.Forms.CheckBox();
            this.chkSound = new System.Windows.Forms.CheckBox();
            this.chkPopup = new System.Windows.Forms.CheckBox();
            this.chkHighPriority = new System.Windows.Forms.CheckBox();
            this.chkEnabled = new System.Windows.Forms.CheckBox();
            this.toolTipAuthor = new System.Windows.Forms.ToolTip(this.components);
            this.grpNotification.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInfo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.updwnInterval)).BeginInit();
            this.SuspendLayout();
            // 
            // grpNotification
            // 
            this.grpNotification.Controls.Add(this.picInfo);
            this.grpNotification.Controls.Add(this.lvAuthorID);
            this.grpNotification.Controls.Add(this.lblMonitored);
            this.grpNotification.Controls.Add(this.lblDescription);
            this.grpNotification.Controls.Add(this.btnFileSelect);
            this.grpNotification.Controls.Add(this.btnStop);
            this.grpNotification.Controls.Add(this.btnPlay);
            this.grpNotification.Controls.Add(this.txtSoundNotification);
            this.grpNotification.Controls.Add(this.lblMinute);
            this.grpNotification.Controls.Add(this.btnConfigureDisplay);
            this.grpNotification.Controls.Add(this.updwnInterval);
            this.grpNotification.Controls.Add(this.chkBackground);
            this.grpNotification.Controls.Add(this.chkSound);
            this.grpNotification.Controls.Add(this.chkPopup);
            this.grpNotification.Controls.Add(this.chkHighPriority);
            this.grpNotification.Controls.Add(this.chkEnabled);
            this.grpNotification.ExecudeControls = new System.Collections.ArrayList();
            this.grpNotification.Location = new System.Drawing.Point(16, 8);
            this.grpNotification.Name = "grpNotification";
            this.grpNotification.Size = new System.Drawing.Size(600, 488);
            this.grpNotification.TabIndex = 0;
            this.grpNotification.TabStop = false;
            this.grpNotification.Text = "groupBox1";
            // 
            // picInfo
            // 
            this.picInfo.Location = new System.Drawing.Point(373, 169);
            this.picInfo.Name = "picInfo";
            this.picInfo.Size = new System.Drawing.Size(42, 34);
            this.picInfo.TabIndex = 15;
            this.picInfo.TabStop = false;
            // 
            // lvAuthorID
            // 
            this.lvAuthorID.CheckBoxes = true;
            this.lvAuthorID.Enabled = false;
            this.lvAuthorID.GridLines = true;
            this.lvAuthorID.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
            this.lvAuthorID.Location = new System.Drawing.Point(56, 167);
            this.lvAuthorID.MultiSelect = false;
            this.lvAuthorID.Name = "lvAuthorID";
            this.lvAuthorID.Size = new System.Drawing.Size(303, 135);
            this.lvAuthorID.TabIndex = 5;
            this.lvAuthorID.UseCompatibleStateImageBehavior = false;
            this.lvAuthorID.View = System.Windows.Forms.View.Details;
            this.lvAuthorID.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvAuthorID_ItemCheck);
            // 
            // lblMonitored
            // 
            this.lblMonitored.AutoEllipsis = true;
            this.lblMonitored.AutoSize = true;
            this.lblMonitored.Enabled = false;
            this.lblMonitored.Location = new System.Drawing.Point(53, 149);
            this.lblMonitored.Name = "lblMonitored";
            this.lblMonitored.Size = new System.Drawing.Size(41, 15);
            this.lblMonitored.TabIndex = 4;
            this.lblMonitored.Text = "label1";
            // 
            // lblDescription
            // 
            this.lblDescription.AutoEllipsis = true;
            this.lblDescription.Location = new System.Drawing.Point(24, 17);
            this.lblDescription.Name = "lblDescription";
            this.lblDescription.Size = new System.Drawing.Size(560, 71);
            this.lblDescription.TabIndex = 0;
            this.lblDescription.Text = "label1";
            // 
            // btnFileSelect
            // 
            this.btnFileSelect.Enabled = false;
            this.btnFileSelect.Location = new System.Drawing.Point(447, 409);
            this.btnFileSelect.Name = "btnFileSelect";
            this.btnFileSelect.Size = new System.Drawing.Size(25, 23);
            this.btnFileSelect.TabIndex = 13;
            this.btnFileSelect.Text = "...";
            this.btnFileSelect.UseVisualStyleBackColor = true;
            this.btnFileSelect.Click += new System.EventHandler(this.btnFileSelect_Click);
            // 
            // btnStop
            // 
            this.btnStop.Enabled = false;
            this.btnStop.Location = new System.Drawing.Point(399, 409);
            this.btnStop.Name = "btnStop";
            this.btnStop.Size = new System.Drawing.Size(35, 23);
            this.btnStop.TabIndex = 12;
            this.btnStop.UseVisualStyleBackColor = true;
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            // 
            // btnPlay
            // 
            this.btnPlay.Enabled = false;
            this.btnPlay.Location = new System.Drawing.Point(365, 409);
            this.btnPlay.Name = "btnPlay";
            this.btnPlay.Size = new System.Drawing.Size(35, 23);
            this.btnPlay.TabIndex = 11;
            this.btnPlay.UseVisualStyleBackColor = true;
            this.btnPlay.Click += new System.EventHandler(this.btnPlay_Click);
            // 
            // txtSoundNotification
            // 
            this.txtSoundNotification.Enabled = false;
            this.txtSoundNotification.Location = new System.Drawing.Point(108, 409);
            this.txtSoundNotification.MaxLength = 260;
            this.txtSoundNotification.Name = "txtSoundNotification";
            this.txtSoundNotification.Size = new System.Drawing.Size(251, 21);
            this.txtSoundNotification.TabIndex = 10;
            this.txtSoundNotification.TextChanged += new System.EventHandler(this.txtSoundNotification_TextChanged);
            // 
            // lblMinute
            // 
            this.lblMinute.AutoSize = true;
            this.lblMinute.Enabled = false;
            this.lblMinute.Location = new System.Drawing.Point(180, 119);
            this.lblMinute.Name = "lblMinute";
            this.lblMinute.Size = new System.Drawing.Size(41, 15);
            this.lblMinute.TabIndex = 3;
            this.lblMinute.Text = "label1";
            // 
            // btnConfigureDisplay
            // 
            this.btnConfigureDisplay.Enabled = false;
            this.btnConfigureDisplay.Location = new System.Drawing.Point(294, 342);
            this.btnConfigureDisplay.Name = "btnConfigureDisplay";
            this.btnConfigureDisplay.Size = new System.Drawing.Size(121, 23);
            this.btnConfigureDisplay.TabIndex = 8;
            this.btnConfigureDisplay.Text = "button1";
            this.btnConfigureDisplay.UseVisualStyleBackColor = true;
            this.btnConfigureDisplay.Click += new System.EventHandler(this.btnConfigureDisplay_Click);
            // 
            // updwnInterval
            // 
            this.updwnInterval.Enabled = false;
            this.updwnInterval.Location = new System.Drawing.Point(129, 116);
            this.updwnInterval.Maximum = new decimal(new int[] {
            999,
            0,
            0,
            0});
            this.updwnInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updwnInterval.Name = "updwnInterval";
            this.updwnInterval.Size = new System.Drawing.Size(45, 21);
            this.updwnInterval.TabIndex = 2;
            this.updwnInterval.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.updwnInterval.TextChanged += new System.EventHandler(this.updwnInterval_TextChanged);
            this.updwnInterval.Leave += new System.EventHandler(this.updwnInterval_Leave);
            // 
            // chkBackground
            // 
            this.chkBackground.AutoEllipsis = true;
            this.chkBackground.Enabled = false;
            this.chkBackground.Location = new System.Drawing.Point(56, 441);
            this.chkBackground.Name = "chkBackground";
            this.chkBackground.Size = new System.Drawing.Size(528, 38);
            this.chkBackground.TabIndex = 14;
            this.chkBackground.Text = "checkBox6";
            this.chkBackground.UseVisualStyleBackColor = true;
            this.chkBackground.CheckedChanged += new System.EventHandler(this.chkNotifyBackground_CheckedChanged);
            // 
            // chkSound
            // 
            this.chkSound.AutoSize = true;
            this.chkSound.Enabled = false;
            this.chkSound.Location = new System.Drawing.Point(56, 377);
            this.chkSound.Name = "chkSound";
            this.chkSound.Size = new System.Drawing.Size(80, 16);
            this.chkSound.TabIndex = 9;
            this.chkSound.Text = "checkBox5";
            this.chkSound.UseVisualStyleBackColor = true;
            this.chkSound.CheckedChanged += new System.EventHandler(this.chkSoundNotification_CheckedChanged);
            // 
            // chkPopup
            // 
            this.chkPopup.AutoSize = true;
            this.chkPopup.Enabled = false;
            this.chkPopup.Location = new System.Drawing.Point(56, 345);
            this.chkPopup.Name = "chkPopup";
            this.chkPopup.Size = new System.Drawing.Size(80, 16);
            this.chkPopup.TabIndex = 7;
            this.chkPopup.Text = "checkBox4";
            this.chkPopup.UseVisualStyleBackColor = true;
            this.chkPopup.CheckedChanged += new System.EventHandler(this.chkPopup_CheckedChanged);
            // 
            // chkHighPriority
            // 
            this.chkHighPriority.AutoSize = true;
            this.chkHighPriority.Enabled = false;
            this.chkHighPriority.Location = new System.Drawing.Point(56, 313);
            this.chkHighPriority.Name = "chkHighPriority";
            this.chkHighPriority.Size = new System.Drawing.Size(80, 16);
            this.chkHighPriority.TabIndex = 6;
            this.chkHighPriority.Text = "checkBox3";
            this.chkHighPriority.UseVisualStyleBackColor = true;
            this.chkHighPriority.CheckedChanged += new System.EventHandler(this.chkNotifyHighPriority_CheckedChanged);
            // 
            // chkEnabled
            // 
            this.chkEnabled.AutoSize = true;
            this.chkEnabled.Location = new System.Drawing.Point(24, 98);
            this.chkEnabled.Name = "chkEnabled";
            this.chkEnabled.Size = new System.Drawing.Size(80, 16);
            this.chkEnabled.TabIndex = 1;
            this.chkEnabled.Text = "checkBox1";
            this.chkEnabled.UseVisualStyleBackColor = true;
            this.chkEnabled.CheckedChanged += new System.EventHandler(this.chkEnabled_CheckedChanged);
            // 
            // toolTipAuthor
            // 
            this.toolTipAuthor.AutoPopDelay = 20000;
            this.toolTipAuthor.InitialDelay = 500;
            this.toolTipAuthor.ReshowDelay = 100;
            this.toolTipAuthor.ShowAlways = true;
            // 
            // WorkflowNotificationAuthorDetailUC
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpNotification);
            this.Name = "WorkflowNotificationAuthorDetailUC";
            this.grpNotification.ResumeLayout(false);
            this.grpNotification.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInfo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.updwnInterval)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion コンポーネント デザイナで生成されたコード
        #endregion デザイナコード
        #endregion Methods
    }
}
