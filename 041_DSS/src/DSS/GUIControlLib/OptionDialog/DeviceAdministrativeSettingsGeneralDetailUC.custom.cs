/*
 * Shows and edits a device's general administrative settings: three permission flags, the splash
 * message, the slide switch guide, the alarm beep mask, and the lock state of each group. It moves
 * them between the controls, the parent's DeviceInfoManager and the device itself.
 * LoadDeviceInfoData copies an AdvancedGeneralSetting into the controls and WriteDeviceInfoData
 * copies the controls back, while LoadOptions and WriteBackOptions pick the DeviceInfoManager
 * getter and setter by comparing DeviceName with glossary strings. Device reads and writes run
 * inside an exclusive AutoCriticalSection and yield per-item DeviceUpdateResult lists; the
 * customization-tool path writes every item, while the other path leaves device-locked items as
 * read. FixCustomSplash filters the custom splash text on each change and keeps the accepted text,
 * with "\r" line breaks, in strBackupSplash.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Text;
using System.Reflection;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib.OptionDialog
{
    using ResultCode = DSS.DeviceOperation.ResultCode;
    using UpdateOption = DSS.DeviceOperation.UpdateOption;
    /// <summary>
    /// Administrative Setting - General設定項目のコントロールクラス
    /// </summary>
    public partial class DeviceAdministrativeSettingsGeneralDetailUC : SettingDetailUC, ILoadableFromDevice
    {
        /// <summary>
        /// 拡張General情報
        /// </summary>
        private AdvancedGeneralSetting advancedGeneralSettingData = null;

        /// <summary>
        /// バックアップデータ保持
        /// </summary>
        private string strBackupSplash = "";

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public DeviceAdministrativeSettingsGeneralDetailUC()
        {
            // Keeps the layout exactly as InitializeComponent builds it: chkProhibitSetMenu stays
            // visible and no group box moves, unlike the constructor that takes an option.
            InitializeComponent();
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="option"></param>
        public DeviceAdministrativeSettingsGeneralDetailUC(ulong option)
        {
            // InitializeComponent has to run first, because HideMenuButtonCheckBoxSetting resizes
            // and moves controls that it creates.
            InitializeComponent();

            //主電源NormalのメニューボタンON/OFFチェックボックスは非表示に変更
            HideMenuButtonCheckBoxSetting(option);
        }

        /// <summary>
        /// コントロールに値を表示する
        /// </summary>
        private void SetControls()
        {
            //各保護コントロールを設定した後、改めて言語コントロールを設定する　※保護コントロールのTextに値を設定してしまうため
            grpPermission.Text = Glossary.GetString(1847);
            chkProhibitDelFile.Text = Glossary.GetString(1848);
            if (chkProhibitSetMenu != null)
            {
                chkProhibitSetMenu.Text = Glossary.GetString(1849);
            }
            grpSplashMessage.Text = Glossary.GetString(1642);
            rbtTimeOfDaty.Text = Glossary.GetString(1643);
            rbtCustom.Text = Glossary.GetString(1634);
            grpSlideSwitchGuide.Text = Glossary.GetString(1850);
            rbtSlideSwitchOn.Text = Glossary.GetString(1731);
            rbtSlideSwitchOff.Text = Glossary.GetString(1730);
            grpAlarm.Text = Glossary.GetString(1641);
            chkError.Text = Glossary.GetString(1028);
            chkPreEnd.Text = Glossary.GetString(1202);
            chkNotification.Text = Glossary.GetString(1091);

            chkButtonOperation.Text = Glossary.GetString(1275);
            chkRecording.Text = Glossary.GetString(2319);
            chkProhibitRewButton.Text = Glossary.GetString(2195);

            //DS3400の場合は表示文字列を変えます
            if (DeviceName == Glossary.GetString(2198) || DeviceName == Glossary.GetString(2262))
            {
                // For the two device names matched here the slide switch caption becomes glossary
                // string 2196. UpdateDataToDeviceForDCP and UpdateDataToDeviceForDM label the
                // slide switch result with the same string for the same two names, so a name added
                // here belongs in both of them as well.
                grpSlideSwitchGuide.Text = Glossary.GetString(2196);
            }

            // The three device names tested here have no slide switch item: the group is hidden
            // and the alarm group takes its current location, which may already have been shifted
            // by HideMenuButtonCheckBoxSetting or Disable. WriteDeviceInfoData,
            // LoadDeviceInfoData, both update paths and GetUpdateResultListForNoData skip the
            // slide switch for exactly these three names, so the lists must stay alike in every
            // place.
            if (DeviceName == Glossary.GetString(3021) || DeviceName == Glossary.GetString(3023) || DeviceName == Glossary.GetString(3020))
            {
                grpSlideSwitchGuide.Visible = false;

                // アラーム・ビープの項目と入れ替える
                grpAlarm.Location = grpSlideSwitchGuide.Location;
            }

            // GetType equality means a subclass of DeviceSettingUC does not count. In that case,
            // or with no parent, the four groups keep their current CheckControlView; otherwise
            // each gets the parent's IsDeviceCustomizationTool flag.
            if (this.parentSettingUC != null && this.parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC parentUC = (DeviceSettingUC)parentSettingUC;

                this.grpAlarm.CheckControlView = parentUC.IsDeviceCustomizationTool;
                this.grpPermission.CheckControlView = parentUC.IsDeviceCustomizationTool;
                this.grpSlideSwitchGuide.CheckControlView = parentUC.IsDeviceCustomizationTool;
                this.grpSplashMessage.CheckControlView = parentUC.IsDeviceCustomizationTool;
            }

            // コントロールの操作を抑止しないイベントを追加する
            AddLockCheckedEvent(this.Controls);
        }

        /// <summary>
        /// 主電源NormalのメニューボタンON/OFFチェックボックスは非表示に変更
        /// </summary>
        /// <param name="option"></param>
        private void HideMenuButtonCheckBoxSetting(UInt64 option)
        {
            // shiftY is how far everything below the menu check box moves up. Example: any
            // non-zero option gives 25, so the permission group shrinks from 100 to 75, the REW
            // box moves from y 72 to 47, and the other groups move to y 95, 215 and 279. Option 0
            // writes back the same positions InitializeComponent set but still hides the menu box.
            int shiftY = 0;

            // （非表示の場合）
            if (option != 0)
            {
                shiftY = 25; // 各コントロールのY座標を移動させる量
            }

            // チェックボックスを非表示にする
            chkProhibitSetMenu.Visible = false;

            // オプション毎にユーザーコントロール内のチェックボックスY座標調整
            grpPermission.Size = new System.Drawing.Size(330, 100 - shiftY);
            // Absolute coordinates are written, not offsets, so any earlier position is
            // overridden. This runs from the constructor, before Disable or SetControls can move
            // anything.
            chkProhibitRewButton.Location = new System.Drawing.Point(16, 72 - shiftY);

            // オプション毎にユーザーコントロール内のグループボックスY座標調整
            grpSplashMessage.Location = new System.Drawing.Point(16, 120 - shiftY);
            grpSlideSwitchGuide.Location = new System.Drawing.Point(16, 240 - shiftY);
            grpAlarm.Location = new System.Drawing.Point(16, 304 - shiftY);
        }

        /// <summary>
        /// Alarm/Beep設定のチェック項目表示・非表示切り替え
        /// </summary>
        private void SwitchDisplayAlarmRecording()
        {
            // For the two device names matched here the Recording box is hidden and the alarm
            // group is cut from 104 to 76 high, dropping the row at y 72 where that box sits.
            // Hiding does not clear the box, so WriteDeviceInfoData and UpdateDataToDeviceForDM
            // still turn its Checked state into bit 0x0020. The other branch changes only
            // visibility, not the group height.
            if (DeviceName == Glossary.GetString(1343) || DeviceName == Glossary.GetString(2198))
            {
                chkRecording.Visible = false;
                grpAlarm.Size = new System.Drawing.Size(grpAlarm.Size.Width, 76);
            }
            else
            {
                chkRecording.Visible = true;
            }
        }

        /// <summary>
        /// DM_Buttonの設定
        /// </summary>
        public bool IsButton
        {
            set
            {
                // Only true has an effect: it sets the alternate slide switch caption. False
                // leaves the caption as it is, and a later SetControls call rewrites the caption
                // from DeviceName, replacing whatever this setter wrote.
                if (value)
                {
                    grpSlideSwitchGuide.Text = Glossary.GetString(2196);
                }
            }
        }

        /// <summary>
        /// 除外ボタン操作をdisableする。
        /// </summary>
        public void Disable()
        {
            // The height is read before the box is hidden, so the gap it leaves can be closed: the
            // permission group shrinks by it and the three groups below move up by it. Example: a
            // height of 14 turns a 100-high group into 86 and moves the splash group from y 120 to
            // 106. All moves are relative, so a second call shifts everything again.
            int delta = chkProhibitRewButton.Height;
            chkProhibitRewButton.Visible = false;
            grpPermission.Size = new System.Drawing.Size(grpPermission.Size.Width, grpPermission.Size.Height - delta);
            grpSplashMessage.Location = new System.Drawing.Point(grpSplashMessage.Location.X, grpSplashMessage.Location.Y - delta);
            grpSlideSwitchGuide.Location = new System.Drawing.Point(grpSlideSwitchGuide.Location.X, grpSlideSwitchGuide.Location.Y - delta);
            grpAlarm.Location = new System.Drawing.Point(grpAlarm.Location.X, grpAlarm.Location.Y - delta);
        }

        #region パブリックメソッド
        /// <summary>
        /// 入力した設定を書き戻す
        /// </summary>
        /// <returns>成功:true/失敗:false</returns>
        public override bool WriteBackOptions()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, method, "Method Invoked.");

            // Base validation comes first, and its failure returns false before anything is read
            // or stored. With no parent of type DeviceSettingUC there is nowhere to store the
            // values, so the call reports success without touching any data.
            if (!base.WriteBackOptions())
            {
                return false;
            }

            //親コントロールのチェック
            if (parentSettingUC == null || parentSettingUC.GetType() != typeof(DeviceSettingUC))
            {
                return true;
            }

            DeviceSettingUC deviceUC = (DeviceSettingUC)parentSettingUC;

            // The stored setting for this device is fetched fresh, so fields the controls do not
            // cover, such as the removable media fields, keep their stored values when the object
            // is written back. The chain covers eight device names. For any other name no getter
            // runs, advancedGeneralSettingData keeps whatever it held, and no setter below runs
            // either.
            if (DeviceName == Glossary.GetString(1343))
            {
                deviceUC.DeviceInfoManager.GetDS5000AdvancedGeneralSetting(out this.advancedGeneralSettingData);
            }
            else if (DeviceName == Glossary.GetString(2261))
            {
                deviceUC.DeviceInfoManager.GetDS7000AdvancedGeneralSetting(out this.advancedGeneralSettingData);
            }
            else if (DeviceName == Glossary.GetString(2262))
            {
                deviceUC.DeviceInfoManager.GetDS3500AdvancedGeneralSetting(out this.advancedGeneralSettingData);
            }
            else if (DeviceName == Glossary.GetString(2444))
            {
                deviceUC.DeviceInfoManager.GetDS5500AdvancedGeneralSetting(out this.advancedGeneralSettingData);
            }
            else if (DeviceName == Glossary.GetString(3021))
            {
                deviceUC.DeviceInfoManager.GetDS9000AdvancedGeneralSetting(out this.advancedGeneralSettingData);
            }
            else if (DeviceName == Glossary.GetString(3023))
            {
                deviceUC.DeviceInfoManager.GetDS9100AdvancedGeneralSetting(out this.advancedGeneralSettingData);
            }
            else if (DeviceName == Glossary.GetString(3020))
            {
                deviceUC.DeviceInfoManager.GetDS9500AdvancedGeneralSetting(out this.advancedGeneralSettingData);
            }
            else if (DeviceName == Glossary.GetString(2198))
            {
                deviceUC.DeviceInfoManager.GetDS3400AdvancedGeneralSetting(out this.advancedGeneralSettingData);
            }

            // Overlays the current control values onto the fetched object before it is handed back
            // to DeviceInfoManager.
            WriteDeviceInfoData(ref advancedGeneralSettingData);

            // Each device name in the getter chain needs its setter here as well, or the edited
            // object is fetched and changed but never stored.
            if (DeviceName == Glossary.GetString(2261))
            {
                deviceUC.DeviceInfoManager.SetDS7000AdvancedGeneralSetting(this.advancedGeneralSettingData);
            }
            else if (DeviceName == Glossary.GetString(2262))
            {
                deviceUC.DeviceInfoManager.SetDS3500AdvancedGeneralSetting(this.advancedGeneralSettingData);
            }
            else if (DeviceName == Glossary.GetString(2444))
            {
                deviceUC.DeviceInfoManager.SetDS5500AdvancedGeneralSetting(this.advancedGeneralSettingData);
            }
            else if (DeviceName == Glossary.GetString(2198))
            {
                deviceUC.DeviceInfoManager.SetDS3400AdvancedGeneralSetting(this.advancedGeneralSettingData);
            }
            else if (DeviceName == Glossary.GetString(1343))
            {
                deviceUC.DeviceInfoManager.SetDS5000AdvancedGeneralSetting(this.advancedGeneralSettingData);
            }
            else if (DeviceName == Glossary.GetString(3021))
            {
                deviceUC.DeviceInfoManager.SetDS9000AdvancedGeneralSetting(this.advancedGeneralSettingData);
            }
            else if (DeviceName == Glossary.GetString(3023))
            {
                deviceUC.DeviceInfoManager.SetDS9100AdvancedGeneralSetting(this.advancedGeneralSettingData);
            }
            else if (DeviceName == Glossary.GetString(3020))
            {
                deviceUC.DeviceInfoManager.SetDS9500AdvancedGeneralSetting(this.advancedGeneralSettingData);
            }

            // True is returned whether or not a device name matched either chain.
            return true;
        }
        #endregion

        #region 仮想メソッド
        /// <summary>
        /// OptionDialogのツリーUIで選択されているプロファイルに対しての表示・操作ロック等の設定を行います。
        /// </summary>
        protected override void SetEachProfileSettings()
        {
            // SetControls sets the captions, group visibility and lock view first;
            // SwitchDisplayAlarmRecording then adjusts the alarm group. Both depend on DeviceName,
            // and both run each time this is called.
            this.SetControls();
            this.SwitchDisplayAlarmRecording();
        }


        /// <summary>
        /// 入力エリアに値を設定する
        /// </summary>
        protected override void LoadOptions()
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, method, "Method Invoked.");

            try
            {
                // _blnDataLoading is raised for the load and lowered again on the early return and
                // after the values are shown.
                _blnDataLoading = true;

                //親コントロールのチェック
                if (parentSettingUC == null || parentSettingUC.GetType() != typeof(DeviceSettingUC))
                {
                    _blnDataLoading = false;
                    return;
                }

                DeviceSettingUC deviceUC = (DeviceSettingUC)parentSettingUC;

                // This covers the same eight device names as WriteBackOptions. For another name
                // advancedGeneralSettingData keeps its previous object, which LoadDeviceInfoData
                // then shows, or nothing is shown while it is still null.
                if (DeviceName == Glossary.GetString(2261))
                {
                    deviceUC.DeviceInfoManager.GetDS7000AdvancedGeneralSetting(out this.advancedGeneralSettingData);
                }
                else if (DeviceName == Glossary.GetString(2262))
                {
                    deviceUC.DeviceInfoManager.GetDS3500AdvancedGeneralSetting(out this.advancedGeneralSettingData);
                }
                else if (DeviceName == Glossary.GetString(2198))
                {
                    deviceUC.DeviceInfoManager.GetDS3400AdvancedGeneralSetting(out this.advancedGeneralSettingData);
                }
                else if (DeviceName == Glossary.GetString(2444))
                {
                    deviceUC.DeviceInfoManager.GetDS5500AdvancedGeneralSetting(out this.advancedGeneralSettingData);
                }
                else if (DeviceName == Glossary.GetString(1343))
                {
                    deviceUC.DeviceInfoManager.GetDS5000AdvancedGeneralSetting(out this.advancedGeneralSettingData);
                }
                else if (DeviceName == Glossary.GetString(3021))
                {
                    deviceUC.DeviceInfoManager.GetDS9000AdvancedGeneralSetting(out this.advancedGeneralSettingData);
                }
                else if (DeviceName == Glossary.GetString(3023))
                {
                    deviceUC.DeviceInfoManager.GetDS9100AdvancedGeneralSetting(out this.advancedGeneralSettingData);
                }
                else if (DeviceName == Glossary.GetString(3020))
                {
                    deviceUC.DeviceInfoManager.GetDS9500AdvancedGeneralSetting(out this.advancedGeneralSettingData);
                }

                // Wherever a value actually changes, showing it raises CheckedChanged or
                // TextChanged, so the change handlers and ApplySetting run during the load.
                LoadDeviceInfoData(this.advancedGeneralSettingData);

                _blnDataLoading = false;
            }
            catch (Exception exc)
            {
                Log.Output(Log.LogType.Error, method, string.Empty, exc);
            }
        }


        /// <summary>
        /// 必須情報が未入力チェック
        /// </summary>
        /// <returns></returns>
        protected override bool CheckForLack()
        {
            // Adds no check of its own. The result is the base class answer, as in CheckValue
            // below.
            return base.CheckForLack();
        }

        /// <summary>
        /// 入力値範囲チェック
        /// </summary>
        /// <returns></returns>
        protected override bool CheckValue()
        {
            return base.CheckValue();
        }
        #endregion

        #region プライベートメソッド
        /// <summary>
        /// 表示されてるOption情報を書き込む
        /// </summary>
        /// <param name="advancedGeneral">書き込む対象</param>
        private void WriteDeviceInfoData(ref AdvancedGeneralSetting advancedGeneral)
        {
            // Every field written below comes from a control or from strBackupSplash. Fields with
            // no control, such as the removable media fields, keep the value the object arrived
            // with, and a null object is left alone.
            if (advancedGeneral == null)
            {
                return;
            }

            // ファイル削除権限 項番：134
            //（可/禁止）トグルスイッチ 
            if (chkProhibitDelFile.Checked)
            {
                // A checked prohibit box maps to EditON and an unchecked one to EditOFF;
                // LoadDeviceInfoData applies the same mapping in reverse.
                advancedGeneral.fileDeletePermissionSetting = EditFlag.EditON;
            }
            else
            {
                advancedGeneral.fileDeletePermissionSetting = EditFlag.EditOFF;
            }

            // メニュー設定権限 項番：135
            //（可/禁止）トグルスイッチ 
            if (chkProhibitSetMenu == null || chkProhibitSetMenu.Checked)
            {
                // Hiding the menu box does not change its Checked state, so the value
                // LoadDeviceInfoData put there is written back unless a handler or the user
                // changed it. A null box counts as checked.
                advancedGeneral.menuSetPermissionSetting = EditFlag.EditON;
            }
            else
            {
                advancedGeneral.menuSetPermissionSetting = EditFlag.EditOFF;
            }

            // REW操作権限 項番：136
            // (可/禁止）トグルスイッチ
            if (chkProhibitRewButton.Checked)
            {
                advancedGeneral.rewSetPermissionSetting = EditFlag.EditON;
            }
            else
            {
                advancedGeneral.rewSetPermissionSetting = EditFlag.EditOFF;
            }

            // 操作権限 ロック 項番：137
            // 操作権限 ロック
            if (grpPermission.ControlLocked)
            {
                // Each of the four lock settings mirrors the ControlLocked state of its group box,
                // the same state LoadDeviceInfoData sets from the stored lock values.
                advancedGeneral.permissionLockSetting = LockSetting.LockON;
            }
            else
            {
                advancedGeneral.permissionLockSetting = LockSetting.LockOFF;
            }

            // 立上時表示メッセージ枠 高品質：138 高信頼度：137
            // 立上時表示メッセージ種類
            if (rbtTimeOfDaty.Checked)
            {
                // If neither radio button is checked, the splash type keeps its incoming value;
                // rbtTimeOfDaty starts checked. The message text is then taken from
                // strBackupSplash, the filtered text with "\r" breaks, not from the text box,
                // whose breaks are Environment.NewLine.
                advancedGeneral.splashMessageSetting = SplashMessage.NowDateTime;
            }
            else if (rbtCustom.Checked)
            {
                advancedGeneral.splashMessageSetting = SplashMessage.UserDefinedMessage;
            }

            // ユーザ定義メッセージ
            advancedGeneral.splashMessageStr = strBackupSplash;

            // 立ち上がり時メッセージ設定 ロック 項番：139
            // 立ち上がり時メッセージ設定 ロック
            if (grpSplashMessage.ControlLocked)
            {
                advancedGeneral.splashMessageLockSetting = LockSetting.LockON;
            }
            else
            {
                advancedGeneral.splashMessageLockSetting = LockSetting.LockOFF;
            }

            // Slide switch fields are skipped for the three device names whose group SetControls
            // hides, so for those devices the object keeps the values it already held.
            if (DeviceName != Glossary.GetString(3021) && DeviceName != Glossary.GetString(3023) && DeviceName != Glossary.GetString(3020))
            {
                // スライド式スイッチ案内メッセージ 高品質：140 高信頼度：139
                // スライド式スイッチ案内メッセージ
                // ON/OFF トグルスイッチ（トグル時点で表示なしに変更）
                if (rbtSlideSwitchOn.Checked)
                {
                    advancedGeneral.slideSwitchGuideSetting = OnOffSetting.On;
                }
                else
                {
                    advancedGeneral.slideSwitchGuideSetting = OnOffSetting.Off;
                }

                // スライド式スイッチ案内メッセージ ロック 項番：141 高信頼度：140
                // スライド式スイッチ案内メッセージ ロック
                if (grpSlideSwitchGuide.ControlLocked)
                {
                    advancedGeneral.slideSwitchGuideLockSetting = LockSetting.LockON;
                }
                else
                {
                    advancedGeneral.slideSwitchGuideLockSetting = LockSetting.LockOFF;
                }
            }

            // アラーム・ビープ 項番：142 ~筐体毎
            // Bit入力(内部管理Bit)
            UInt16 beepEventType = 0x0000;

            // Button Operation
            if (chkButtonOperation.Checked)
            {
                // The beep mask is rebuilt from zero, so only the five bits tied to check boxes
                // can be set, and any other bit the object held is dropped. Example: Error,
                // Notification and Recording checked give 0x0001 | 0x0010 | 0x0020 = 0x0031.
                beepEventType |= 0x0004;
            }
            // Error
            if (chkError.Checked)
            {
                beepEventType |= 0x0001;
            }
            // Notification
            if (chkNotification.Checked)
            {
                beepEventType |= 0x0010;
            }
            // Pre End
            if (chkPreEnd.Checked)
            {
                beepEventType |= 0x0002;
            }
            // Recording
            if (chkRecording.Checked)
            {
                beepEventType |= 0x0020;
            }

            // チェックBitを書き込む
            advancedGeneral.beepEventTypeSetting = beepEventType;

            // アラーム・ビープ ロック 項番143
            // アラーム・ビープ ロック
            if (grpAlarm.ControlLocked)
            {
                advancedGeneral.beepEventTypeLockSetting = LockSetting.LockON;
            }
            else
            {
                advancedGeneral.beepEventTypeLockSetting = LockSetting.LockOFF;
            }
        }


        /// <summary>
        /// 入力欄にOption情報表示
        /// </summary>
        /// <param name="advancedGeneral">表示するOption情報取得対象</param>
        private void LoadDeviceInfoData(AdvancedGeneralSetting advancedGeneral)
        {
            // A null setting leaves every control as it is. Otherwise controls are updated one at
            // a time, so each change handler fires as its own value changes.
            if (advancedGeneral == null)
            {
                return;
            }

            // ファイル削除権限 項番：134
            //（可/禁止）トグルスイッチ：On :On(禁止), Off:Off（可)
            if (advancedGeneral.fileDeletePermissionSetting == EditFlag.EditON)
            {
                chkProhibitDelFile.Checked = true;
            }
            else
            {
                chkProhibitDelFile.Checked = false;
            }

            // メニュー設定権限 項番：135
            //（可/禁止）トグルスイッチ：On :On(禁止), Off:Off（可）
            if (chkProhibitSetMenu != null)
            {
                if (advancedGeneral.menuSetPermissionSetting == EditFlag.EditON)
                {
                    chkProhibitSetMenu.Checked = true;
                }
                else
                {
                    chkProhibitSetMenu.Checked = false;
                }
            }

            // REW操作権限 項番：136
            //(可/禁止）トグルスイッチ：On:On(禁止), Off:Off（可）
            if (advancedGeneral.rewSetPermissionSetting == EditFlag.EditON)
            {
                chkProhibitRewButton.Checked = true;
            }
            else
            {
                chkProhibitRewButton.Checked = false;
            }

            // 操作権限 ロック 項番：137
            // 操作権限 ロック
            if (advancedGeneral.permissionLockSetting == LockSetting.LockON)
            {
                grpPermission.ControlLocked = true;
            }
            else
            {
                grpPermission.ControlLocked = false;
            }

            // 立上時表示メッセージ枠 高品質：138 高信頼度：137
            // 立ち上がり時メッセージ選択
            if (advancedGeneral.splashMessageSetting == SplashMessage.NowDateTime)
            {
                // A splash type other than the two handled here, such as NotSettingValue, leaves
                // both radio buttons as they were.
                rbtTimeOfDaty.Checked = true;
            }
            else if (advancedGeneral.splashMessageSetting == SplashMessage.UserDefinedMessage)
            {
                rbtCustom.Checked = true;
            }

            // ユーザ定義メッセージ
            this.strBackupSplash = advancedGeneral.splashMessageStr;

            // strBackupSplash is set before the text box, so the TextChanged raised here finds
            // text that, after its breaks are converted back, equals the backup. FixCustomSplash
            // then returns at its no-change check instead of filtering the stored string. Caret 0
            // puts the cursor at the start.
            SetSplashTextData(this.strBackupSplash, 0);

            // 立ち上がり時メッセージ設定 ロック 項番：139
            // 立ち上がり時メッセージ設定 ロック
            if (advancedGeneral.splashMessageLockSetting == LockSetting.LockON)
            {
                grpSplashMessage.ControlLocked = true;
            }
            else
            {
                grpSplashMessage.ControlLocked = false;
            }

            if (DeviceName != Glossary.GetString(3021) && DeviceName != Glossary.GetString(3023) && DeviceName != Glossary.GetString(3020))
            {
                // スライド式スイッチ案内メッセージ 高品質：140 高信頼度：139
                // スライド式スイッチ案内メッセージ：Off : Off,  On : On
                if (advancedGeneral.slideSwitchGuideSetting == OnOffSetting.On)
                {
                    rbtSlideSwitchOn.Checked = true;
                }
                else
                {
                    // Any value other than On, NotSettingValue included, selects Off.
                    rbtSlideSwitchOff.Checked = true;
                }

                // スライド式スイッチ案内メッセージ ロック 項番：141 高信頼度：140
                // スライド式スイッチ案内メッセージ ロック
                if (advancedGeneral.slideSwitchGuideLockSetting == LockSetting.LockON)
                {
                    grpSlideSwitchGuide.ControlLocked = true;
                }
                else
                {
                    grpSlideSwitchGuide.ControlLocked = false;
                }
            }

            // アラーム・ビープ 項番：142 ~筐体毎
            // Button Operation
            if ((advancedGeneral.beepEventTypeSetting & 0x0004) != 0)
            {
                // Each check box follows one bit of the mask, tested on its own. Example: 0x0031
                // checks Error (0x0001), Notification (0x0010) and Recording (0x0020) and clears
                // Pre End (0x0002) and Button Operation (0x0004); other bits have no box and are
                // not shown.
                chkButtonOperation.Checked = true;
            }
            else
            {
                chkButtonOperation.Checked = false;
            }
            // Error
            if ((advancedGeneral.beepEventTypeSetting & 0x0001) != 0)
            {
                chkError.Checked = true;
            }
            else
            {
                chkError.Checked = false;
            }
            // Notification
            if ((advancedGeneral.beepEventTypeSetting & 0x0010) != 0)
            {
                chkNotification.Checked = true;
            }
            else
            {
                chkNotification.Checked = false;
            }
            // Pre End
            if ((advancedGeneral.beepEventTypeSetting & 0x0002) != 0)
            {
                chkPreEnd.Checked = true;
            }
            else
            {
                chkPreEnd.Checked = false;
            }
            // Recording
            if ((advancedGeneral.beepEventTypeSetting & 0x0020) != 0)
            {
                chkRecording.Checked = true;
            }
            else
            {
                chkRecording.Checked = false;
            }

            // アラーム・ビープ ロック 項番143
            // アラーム・ビープ ロック
            if (advancedGeneral.beepEventTypeLockSetting == LockSetting.LockON)
            {
                grpAlarm.ControlLocked = true;
            }
            else
            {
                grpAlarm.ControlLocked = false;
            }
        }

        /// <summary>
        /// 立ち上がり時カスタマイズテキストボックスの文字列を補正を行います。
        /// </summary>
        private void FixCustomSplash()
        {
            // テキストボックスの文字列を取得
            string modifiedSplash = GetSplashTextData();

            // テキストボックスのカーソル位置を取得（改行を除いた位置）
            int selectedPos = GetCaretPosition();

            // The new characters, typed or pasted over any selection; none for a pure deletion.
            string insertText = GetInputText(selectedPos, modifiedSplash);

            // Typical run: with backup "HELLO", the user types X after "HE", so the box shows
            // "HEXLLO" with the caret at 3. GetInputText returns "X", both early exits are
            // skipped, and X is checked at insertPos 2. The no-change exit also ends the nested
            // TextChanged raised by SetSplashTextData, because the backup is updated before the
            // text is set.
            if (modifiedSplash.CompareTo(this.strBackupSplash) == 0)
            {
                // 変化なし
                return;
            }
            else if (modifiedSplash.Length < this.strBackupSplash.Length && insertText.Length == 0)
            {
                // 入力した文字列が切り取られた場合
                this.strBackupSplash = modifiedSplash;

                // 現在位置を整える
                SetSplashTextData(modifiedSplash, selectedPos);
                // Example for this branch: with backup "HELLO", Backspace after the first L leaves
                // "HELO" with the caret at 2. GetInputText finds no new characters, so the shorter
                // text becomes the backup as it stands, with no length or byte check.
                return;
            }

            // 新規入力文字を1文字ずつ検査して挿入する
            // The new characters end at the caret, so insertion starts their length before it.
            // Example: caret 5 after pasting 3 characters gives insertPos 2.
            int insertPos = selectedPos - insertText.Length;
            // Without the new characters the text is the backup less any selection they were typed
            // or pasted over, so the replaced characters go and only the new ones are checked; with
            // no new characters found the backup stays.
            string insertStr = this.strBackupSplash;
            string strBefore = (insertText.Length == 0) ? this.strBackupSplash : modifiedSplash.Remove(insertPos, insertText.Length);

            // Characters are tried one at a time, each against the text accepted so far, so part
            // of a paste can be kept. Example: pasting 5 characters into a 30-character line with
            // no break keeps the first 2 (31 and 32 characters) and rejects the other 3; each
            // rejection leaves strBefore and insertPos unchanged.
            while (insertText.Length > 0)
            {
                string ins = insertText.Substring(0, 1);
                insertText = insertText.Remove(0, 1);
                // Each candidate is built from strBefore, the text accepted so far, not from the
                // rejected candidate before it.
                insertStr = strBefore.Insert(insertPos, ins);

                // 2byte以上の文字は入力させない：テキストボックス内の文字列制限チェック
                bool retFlag = false;

                // The candidate as a whole decides which check runs: once it holds a "\r", even
                // one accepted earlier, the line-break limits apply instead of the plain
                // 32-character cap.
                if (insertStr.Contains("\r"))
                {
                    // strBefore is passed as well so that a second line break can be recognised
                    // and refused.
                    retFlag = CheckTextContainsNewLine(strBefore, insertStr, ins);
                }
                else
                {
                    retFlag = CheckTextNoNewLine(insertStr, ins);
                }

                if (retFlag)
                {
                    // チェック通過（ユーザー定義メッセージ格納用枠情報更新）
                    strBefore = insertStr;
                    // insertPos advances only on acceptance, so the next character lands right
                    // after the last accepted one and a rejected character leaves no gap.
                    insertPos++;
                }
                else
                {
                    // チェック中断（表示リバート）
                    insertStr = strBefore;
                }
            }

            // The backup must be updated before SetSplashTextData sets the text: that assignment
            // raises TextChanged again, and the nested FixCustomSplash call then sees text equal
            // to the backup and returns. The caret ends just after the last accepted character.
            this.strBackupSplash = strBefore;

            // 現在位置を整える
            SetSplashTextData(strBefore, insertPos);
        }

        /// <summary>
        /// 立ち上がり時カスタマイズテキストボックスの文字列を取得する
        /// </summary>
        /// <returns></returns>
        private string GetSplashTextData()
        {
            string strSplashText = this.txtCustom.Text;

            // 画面上の改行コードを調整（アプリ内部では「\r」で管理）
            if (strSplashText.Contains(Environment.NewLine))
            {
                // Example: a box holding "AB", Environment.NewLine and "CD" gives "AB\rCD", so a
                // line break counts as one character toward the length limits.
                strSplashText = strSplashText.Replace(Environment.NewLine, "\r");
            }
            return strSplashText;
        }

        /// <summary>
        /// 立ち上がり時カスタマイズテキストボックスに文字列を表示する
        /// </summary>
        /// <param name="setMessage">表示する文字列</param>
        /// <param name="selectionStart">指定位置（改行を含めた現在数）</param>
        private void SetSplashTextData(string setMessage, int selectionStart)
        {
            string strSplashText = setMessage;

            // 画面上の改行コードを調整（アプリ内部では「\r」で管理）
            if (strSplashText.Contains("\r"))
            {
                strSplashText = strSplashText.Replace("\r", Environment.NewLine);
            }
            this.txtCustom.Text = strSplashText;

            // 文字列のカーソル位置が改行を跨いだ時に、テキストボックスのカーソルを1つスキップする
            if (strSplashText.Contains(Environment.NewLine) && selectionStart > strSplashText.IndexOf(Environment.NewLine))
            {
                // selectionStart counts a break as one character, but the box holds
                // Environment.NewLine, two characters on Windows, so a caret past the first break
                // moves one further. Example: "AB\rCD" with caret 4 shows as "AB\r\nCD"; the break
                // starts at 2, and 4 > 2 gives 5, just after C. Only the first break is counted,
                // matching the one-break limit CheckTextContainsNewLine keeps.
                selectionStart += 1;
            }

            this.txtCustom.SelectionStart = selectionStart;
        }

        /// <summary>
        /// テキストボックスに新規入力した文字列を取得する
        /// </summary>
        /// <param name="position">ペースト開始位置</param>
        /// <param name="getMessage">ペースト後の文字列</param>
        /// <returns></returns>
        private string GetInputText(int position, string getMessage)
        {
            // The new characters end at the caret. The text after the caret is unchanged, so in the
            // backup it starts at position - deltaMultiLine; the new characters start where the text
            // first differs from the backup, but no later than that (typing or pasting over a
            // selection replaces the backup's characters between the two).
            int deltaMultiLine = getMessage.Length - this.strBackupSplash.Length;

            // ペースト開始位置不正の場合
            if (position - deltaMultiLine < 0)
            {
                // A caret left of where the unchanged tail would start counts as no new input, so
                // FixCustomSplash either keeps a shorter text or restores the backup.
                return "";
            }

            int start = 0;
            // Example: "HELLO" becoming "HEXLLO" with the caret at 3 gives deltaMultiLine 1 and a
            // scan bound of 2. H and E match, the scan stops at 2, and "X" is returned.
            while (start < position && start < position - deltaMultiLine && getMessage[start] == this.strBackupSplash[start])
            {
                start++;
            }
            // A typed-over selection works the same way. "HELLO" with "LL" selected and X typed
            // gives "HEXO" with caret 3, deltaMultiLine -1 and bound 4; the scan stops at X, so
            // "X" is returned and FixCustomSplash checks it against "HEO".
            return getMessage.Substring(start, position - start);
        }

        /// <summary>
        /// テキストボックスのカーソル位置（昇順）を取得する
        /// </summary>
        /// <returns>テキストボックスの現在位置</returns>
        private int GetCaretPosition()
        {
            int selectedPos = this.txtCustom.SelectionStart;
            string baseStr = this.txtCustom.Text;

            // 画面上設定した改行コードで処理
            // 文字列に改行コードがある限り続ける
            while (baseStr.Contains(Environment.NewLine))
            {
                // Each pass removes one break from baseStr, so the loop ends when none is left.
                // Example: "AB", NewLine and "CD" with the caret at 5, after C: the break is at 2,
                // and 5 > 3 drops the caret to 4, which is after C in "AB\rCD". A caret at 2 or 3
                // is left as it is.
                int cutPos = baseStr.IndexOf(Environment.NewLine);

                // 現在位置が改行位置（+1）を超える：指定位置が2行以降
                if (cutPos != -1 && selectedPos > cutPos + 1)
                {
                    // 現在位置を修正し改行した文字列を切り出す
                    selectedPos--;
                    baseStr = baseStr.Remove(cutPos, Environment.NewLine.Length);
                }
                else
                {
                    // 現在位置指定が1行目終部：改行した文字列をそのまま切り出す
                    baseStr = baseStr.Remove(cutPos, Environment.NewLine.Length);
                }
            }
            return selectedPos;
        }

        /// <summary>
        /// 改行を含む完整体文字列の改行前切出し
        /// </summary>
        /// <param name="baseText">マスター文字列</param>
        /// <returns>切取り文字列</returns>
        private string GetTextBeforeNewLine(string baseText)
        {
            // 改行なし
            if (!baseText.Contains("\r"))
            {
                return baseText;
            }

            // 改行位置で文字列を切り出し
            int splitPos = baseText.IndexOf("\r");

            // Example: "ABC\rDE" gives "ABC". Without a "\r" the whole text counts as the part
            // before the break.
            return baseText.Substring(0, splitPos);
        }


        /// <summary>
        /// 改行を含む完整体文字列の改行後切出し
        /// </summary>
        /// <param name="baseText">マスター文字列</param>
        /// <returns>切取り文字列</returns>
        private string GetTextAfterNewLine(string baseText)
        {
            // 改行なし
            if (!baseText.Contains("\r"))
            {
                return baseText;
            }

            // 改行位置＋改行サイズ(1)で文字列を切り出し
            int splitPos = baseText.IndexOf("\r");

            // Example: "ABC\rDE" gives "DE". Only the first "\r" splits the text. Without one the
            // whole text is returned, but the only caller passes text that contains one.
            return baseText.Substring(splitPos + "\r".Length);
        }


        /// <summary>
        /// 改行を含む文字列検査
        /// </summary>
        /// <param name="strBefore">入力前文字列</param>
        /// <param name="strAfter">入力後文字列</param>
        /// <param name="strInsert">入力文字</param>
        /// <returns>true:対象通過/false:対象中断</returns>
        private bool CheckTextContainsNewLine(string strBefore, string strAfter, string strInsert)
        {
            // 2バイトコード入力NG
            if (IsMultibyteCharacter(strInsert))
            {
                return false;
            }

            // 既に改行済みの文字列への更なる改行入力NG
            if (strBefore.Contains("\r") && strInsert == "\r")
            {
                // This keeps a message to at most one line break: a "\r" is refused once the
                // accepted text already has one.
                return false;
            }

            // 改行前15文字、改行後16文字で入力制限
            if (GetTextBeforeNewLine(strAfter).Length > 15
        || GetTextAfterNewLine(strAfter).Length > 16)
            {
                // Example: inserting "\r" after 15 characters of an 18-character line gives parts
                // of 15 and 3 and passes; after 16 characters the first part is 16 and is refused.
                // At most 15 + 1 + 16 = 32 characters fit in a two-line message.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 改行を含まない文字列検査
        /// </summary>
        /// <param name="strMessage">入力文字列</param>
        /// <param name="strInsert">入力文字列</param>
        /// <returns>true:対象通過/false:対象中断</returns>
        private bool CheckTextNoNewLine(string strMessage, string strInsert)
        {
            // 2バイトコード入力NG
            if (IsMultibyteCharacter(strInsert))
            {
                return false;
            }

            // 15＋16+1文字で入力制限
            if (strMessage.Length > (15 + 16 + 1))
            {
                // Without a break the cap is 32 characters, the same total a two-line message can
                // reach: a 32nd character passes and a 33rd is refused.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 2バイトコード検査
        /// </summary>
        /// <param name="insertText">入力文字列</param>
        /// <returns>true / false</returns>
        private bool IsMultibyteCharacter(string insertText)
        {
            // 2バイト以上のコードはNG
            if (Encoding.Default.GetBytes(insertText).Length > 1)
            {
                // Called with one character at a time, it counts the bytes Encoding.Default
                // produces, so the answer depends on that encoding. "\r" and printable ASCII
                // characters encode to one byte and pass.
                return true;
            }
            return false;
        }

        /// <summary>
        /// デバイスから情報を取得する
        /// </summary>
        /// <param name="targetDevice"></param>
        /// <returns></returns>
        private AdvancedGeneralSetting GetDeviceInformation(Device targetDevice)
        {
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.OdiDevExclusive))
            {
                // The exclusive section is held for the whole read and released by the using block
                // on every return. Failing to get it, or any null link in the
                // storageDev.odiDev.systemInfo.system3Info chain, returns null, which the callers
                // treat as no data.
                if (!cs.IsEnable())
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

                if (targetDevice.storageDev.odiDev.systemInfo.system3Info == null)
                {
                    return null;
                }

                Log.Output(Log.LogType.Info, "DeviceAdministrativeSettingGeneralDetailUC", "GetDeviceInformation", "Administrative Setting - General情報をデバイスから取得する");
                AdvancedGeneralSetting ret;
                if (targetDevice.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSetting(out ret) != ResultCode.SUCCESS)
                {
                    Log.Output(Log.LogType.Error, "DeviceAdministrativeSettingGeneralDetailUC", "GetDeviceInformation", "Administrative Setting - General情報の取得に失敗");
                }

                // A non-SUCCESS result is only logged; ret, as the call left it, is still
                // returned, and callers test it only for null.
                return ret;
            }
        }

        #region ILoadableFromDevice実装
        /// <summary>
        /// デバイスから情報を取得し入力エリアに表示
        /// </summary>
        /// <param name="targetDevice">取得対象</param>
        public void LoadDataFromDevice(Device targetDevice)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, method, "Method Invoked.");

            try
            {
                // Does nothing for a null device or for a parent that is not exactly
                // DeviceSettingUC. Exceptions from the load are logged and not passed on.
                if (targetDevice == null)
                {
                    return;
                }

                //親コントロールのチェック
                if (parentSettingUC == null || parentSettingUC.GetType() != typeof(DeviceSettingUC))
                {
                    return;
                }

                DeviceSettingUC deviceUC = (DeviceSettingUC)parentSettingUC;

                if (deviceUC.IsDeviceCustomizationTool)
                {
                    // DCP
                    LoadDataFromDeviceImpl(targetDevice);
                }
                else
                {
                    // DM
                    SkipOnOptionEdit = true;
                    // Outside the customization tool, SkipOnOptionEdit is raised while the device
                    // values are shown and written back, then lowered. In the customization tool
                    // the load runs with the flag as it was.
                    LoadDataFromDeviceImpl(targetDevice);
                    SkipOnOptionEdit = false;
                }
            }
            catch (Exception exc)
            {
                Log.Output(Log.LogType.Error, method, string.Empty, exc);
                return;
            }
        }

        /// <summary>
        /// 入力エリア情報をデバイスに書き込む
        /// </summary>
        /// <param name="targetDevice">書き込み対象</param>
        /// <param name="option">書き込みオプション情報</param>
        /// <returns>DeviceUpdateResult[]：整形した設定結果情報</returns>
        public DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDevice(Device targetDevice, UpdateOption option)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, method, "Method Invoked.");

            try
            {
                if (targetDevice == null)
                {
                    return null;
                }

                DeviceSettingResult.DeviceUpdateResult[] updateResult = null;

                //親コントロールのチェック
                if (parentSettingUC == null || parentSettingUC.GetType() != typeof(DeviceSettingUC))
                {
                    return null;
                }

                DeviceSettingUC deviceUC = (DeviceSettingUC)parentSettingUC;

                // Null comes back for a null device, a parent that is not exactly DeviceSettingUC,
                // or an exception. Otherwise the list comes from the customization-tool path,
                // which writes every item from the controls, or from the other path, which keeps
                // device-locked items as read.
                if (deviceUC.IsDeviceCustomizationTool)
                {
                    // DCP
                    updateResult = UpdateDataToDeviceForDCP(targetDevice, option);
                }
                else
                {
                    // DM
                    updateResult = UpdateDataToDeviceForDM(targetDevice, option);
                }

                return updateResult;
            }
            catch (Exception exc)
            {
                Log.Output(Log.LogType.Error, method, string.Empty, exc);
                return null;
            }
        }

        /// <summary>
        /// 入力エリアをリセットして、デバイスに書き込む
        /// </summary>
        /// <param name="targetDevice">書き込み対象</param>
        /// <param name="option">書き込みオプション情報</param>
        /// <returns>DeviceUpdateResult[]：整形した設定結果情報</returns>
        public DeviceSettingResult.DeviceUpdateResult[] ResetData(Device targetDevice, UpdateOption option)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, method, "Method Invoked.");

            try
            {
                DeviceSettingResult.DeviceUpdateResult[] grlist = null;

                //親コントロールのチェック
                if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
                {
                    DeviceSettingUC deviceUC = (DeviceSettingUC)parentSettingUC;

                    //DCP/DMは同じ初期化処理です
                    grlist = ResetDataImpl(targetDevice, option);
                }

                // grlist stays null when the parent is not exactly DeviceSettingUC; both modes
                // reset through ResetDataImpl.
                return grlist;
            }
            catch (Exception exc)
            {
                Log.Output(Log.LogType.Error, method, string.Empty, exc);
                return null;
            }
        }

        /// <summary>
        /// デバイス設定系処理で異常終了が発生した場合に返却すう、DeviceUpdateResult[]を作成
        /// </summary>
        /// <returns></returns>
        private DeviceSettingResult.DeviceUpdateResult[] GetUpdateResultListForNoData()
        {
            // Every entry is UnSupportFail, one each for file delete permission, menu permission,
            // splash message, slide switch and alarm. The slide switch entry is left out for the
            // three device names without that group, giving four entries instead of five.
            List<DeviceSettingResult.DeviceUpdateResult> ret = new List<DeviceSettingResult.DeviceUpdateResult>();

            // ファイル削除権限
            DeviceSettingResult.DeviceUpdateResult gr = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1842) + Glossary.GetString(1847), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            ret.Add(gr);

            // メニュー設定権限
            gr = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1672) + Glossary.GetString(1847), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            ret.Add(gr);

            // 立ち上がり時メッセージ設定
            gr = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1642), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            ret.Add(gr);

            if (DeviceName != Glossary.GetString(3021) && DeviceName != Glossary.GetString(3023) && DeviceName != Glossary.GetString(3020))
            {
                // スライド式スイッチ案内メッセージ
                gr = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1850), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                ret.Add(gr);
            }

            // アラーム・ビープ
            gr = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1641), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            ret.Add(gr);

            return ret.ToArray();
        }


        /// <summary>
        /// デバイス情報取得・設定-LoadDataFromDeviceメソッドの実処理
        /// </summary>
        /// <param name="targetDevice"></param>
        private void LoadDataFromDeviceImpl(Device targetDevice)
        {
            AdvancedGeneralSetting res;

            //設定情報取得
            res = GetDeviceInformation(targetDevice);

            // With no data from the device, nothing is shown or stored. Otherwise the controls are
            // filled first, because WriteBackOptions reads them to update the setting held by
            // DeviceInfoManager.
            if (res == null)
            {
                return;
            }

            //操作画面に表示
            LoadDeviceInfoData(res);

            //内部データを更新する
            WriteBackOptions();
        }
        #endregion


        /// <summary>
        ///  デバイス情報取得・設定-UpdateDataToDeviceメソッドの実処理（DCPバージョン）
        /// </summary>
        /// <param name="targetDevice">情報取得対象</param>
        /// <param name="option">通信オプション</param>
        /// <returns></returns>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDCP(Device targetDevice, UpdateOption option)
        {
            // Starts from the values on the device, so fields the controls do not set are written
            // back unchanged. Without device data every item is reported as failed.
            AdvancedGeneralSetting getRes = GetDeviceInformation(targetDevice);

            if (getRes == null)
            {
                return GetUpdateResultListForNoData();
            }

            //初期化設定
            //DM互換
            if (option == UpdateOption.Device)
            {
                AdvancedGeneralSetting getKeepData = null;
                // With UpdateOption.Device the removable media fields are taken from the keep data
                // instead, when any is returned.
                targetDevice.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSettingKeepData(out getKeepData);

                if(getKeepData != null)
                {
                    getRes.enableRemovableMedia = getKeepData.enableRemovableMedia;
                    getRes.enableRemovableMediaLockSetting = getKeepData.enableRemovableMediaLockSetting;
                }
            }

            List<DeviceSettingResult.DeviceUpdateResult> grList = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult gr;
            String fileDeletePermissionSettingMsg = Glossary.GetString(1842) + Glossary.GetString(1847);
            String menuSetPermissionSettingMsg = Glossary.GetString(1672) + Glossary.GetString(1847);
            String rewSetPermissionSettingMsg = Glossary.GetString(1757) + Glossary.GetString(1847);

            //ファイル削除権限
            if (getRes.fileDeletePermissionSetting != EditFlag.NotSettingValue)
            {
                // Each status is judged from the value read from the device: NotSettingValue gives
                // UnSupportFail and anything else gives Success.
                gr = new DeviceSettingResult.DeviceUpdateResult(fileDeletePermissionSettingMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                gr = new DeviceSettingResult.DeviceUpdateResult(fileDeletePermissionSettingMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            grList.Add(gr);

            //メニュー設定権限
            if (DeviceName != Glossary.GetString(2198))
            {
                // The menu permission entry is left out of the list for the device name tested
                // above, though WriteDeviceInfoData still writes its field.
                if (getRes.menuSetPermissionSetting != EditFlag.NotSettingValue)
                {
                    gr = new DeviceSettingResult.DeviceUpdateResult(menuSetPermissionSettingMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    gr = new DeviceSettingResult.DeviceUpdateResult(menuSetPermissionSettingMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                grList.Add(gr);
            }

            //REW操作権限
            if (getRes.rewSetPermissionSetting != EditFlag.NotSettingValue)
            {
                gr = new DeviceSettingResult.DeviceUpdateResult(rewSetPermissionSettingMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                gr = new DeviceSettingResult.DeviceUpdateResult(rewSetPermissionSettingMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            grList.Add(gr);

            //立ち上がり時メッセージ
            if (getRes.splashMessageSetting != SplashMessage.NotSettingValue)
            {
                gr = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1642), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                gr = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1642), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            grList.Add(gr);

            // スライド式スイッチ案内メッセージ
            if (DeviceName != Glossary.GetString(3021) && DeviceName != Glossary.GetString(3023) && DeviceName != Glossary.GetString(3020))
            {
                string slideMsg = Glossary.GetString(1850);

                if (DeviceName == Glossary.GetString(2198) || DeviceName == Glossary.GetString(2262))
                {
                    slideMsg = Glossary.GetString(2196);
                }

                if (getRes.slideSwitchGuideSetting != OnOffSetting.NotSettingValue)
                {
                    gr = new DeviceSettingResult.DeviceUpdateResult(slideMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    gr = new DeviceSettingResult.DeviceUpdateResult(slideMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                grList.Add(gr);
            }

            //アラーム・ビープ
            if (getRes.beepEventTypeSetting != 0xFAFA)
            {
                // A mask equal to 0xFAFA is reported as UnSupportFail; any other mask as Success.
                gr = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1641), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
            }
            else
            {
                gr = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1641), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
            }
            grList.Add(gr);

            // The control values, lock settings included, are laid over every item whatever its
            // device lock, so this path replaces the device's locks too. The statuses above were
            // fixed before this overlay.
            WriteDeviceInfoData(ref getRes);
            Log.Output(Log.LogType.Info, "DeviceAdministrativeSettingGeneralDetailUC", "UpdateDataToDeviceForDCP", "Administrative Settings - General情報をデバイスに設定する");

            ResultCode setRes = ResultCode.SUCCESS;
            
            // A second exclusive section is taken for the write, separate from the one used for
            // the read. Failing to get it counts as the write result
            // E_BUSY_KEYLOCK_DEVICE_TIMEOUT.
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.OdiDevExclusive))
            {
                if (!cs.IsEnable())
                {
                    setRes = ResultCode.E_BUSY_KEYLOCK_DEVICE_TIMEOUT;
                }
                else
                {
                    setRes = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetAdvancedGeneralSetting(getRes, option);
                }
            }

            // A write failure, including a busy device, reports every item as failed instead of the
            // per-item results built earlier.
            if (setRes != ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Error, "DeviceAdministrativeSettingGeneralDetailUC", "UpdateDataToDeviceForDCP", "Administrative Settings - General情報の設定に失敗");
                return GetUpdateResultListForNoData();
            }

            return grList.ToArray();
        }


        /// <summary>
        /// デバイス情報取得・設定-UpdateDataToDeviceメソッドの実処理（DMバージョン）
        /// </summary>
        /// <param name="targetDevice">情報取得対象</param>
        /// <param name="option">通信オプション</param>
        /// <returns></returns>
        private DeviceSettingResult.DeviceUpdateResult[] UpdateDataToDeviceForDM(Device targetDevice, UpdateOption option)
        {
            AdvancedGeneralSetting getRes = GetDeviceInformation(targetDevice);

            if (getRes == null)
            {
                return GetUpdateResultListForNoData();
            }

            //初期化設定
            //DM互換
            if (option == UpdateOption.Device)
            {
                AdvancedGeneralSetting getKeepData = null;
                targetDevice.storageDev.odiDev.systemInfo.system3Info.GetAdvancedGeneralSettingKeepData(out getKeepData);

                if(getKeepData != null)
                {
                    getRes.enableRemovableMedia = getKeepData.enableRemovableMedia;
                    getRes.enableRemovableMediaLockSetting = getKeepData.enableRemovableMediaLockSetting;
                }
            }

            List<DeviceSettingResult.DeviceUpdateResult> grList = new List<DeviceSettingResult.DeviceUpdateResult>();
            DeviceSettingResult.DeviceUpdateResult gr;
            String fileDeletePermissionSettingMsg = Glossary.GetString(1842) + Glossary.GetString(1847);
            String menuSetPermissionSettingMsg = Glossary.GetString(1672) + Glossary.GetString(1847);
            String rewSetPermissionSettingMsg = Glossary.GetString(1757) + Glossary.GetString(1847);

            // Here each group is written only when its device lock is off, and the lock settings
            // themselves are left as read. A locked permission group gives two LockFail entries,
            // file delete and menu permission, and leaves all three permission fields as read.
            if (getRes.permissionLockSetting != LockSetting.LockON)
            {
                //ファイル削除権限
                if (getRes.fileDeletePermissionSetting != EditFlag.NotSettingValue)
                {
                    if (chkProhibitDelFile.Checked)
                    {
                        getRes.fileDeletePermissionSetting = EditFlag.EditON;
                    }
                    else
                    {
                        getRes.fileDeletePermissionSetting = EditFlag.EditOFF;
                    }
                    gr = new DeviceSettingResult.DeviceUpdateResult(fileDeletePermissionSettingMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    gr = new DeviceSettingResult.DeviceUpdateResult(fileDeletePermissionSettingMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                grList.Add(gr);

                //メニュー設定権限
                if (DeviceName != Glossary.GetString(2198))
                {
                    if (getRes.menuSetPermissionSetting != EditFlag.NotSettingValue)
                    {
                        // As in WriteDeviceInfoData, a null or checked menu box writes EditON.
                        if (chkProhibitSetMenu == null || chkProhibitSetMenu.Checked)
                        {
                            getRes.menuSetPermissionSetting = EditFlag.EditON;
                        }
                        else
                        {
                            getRes.menuSetPermissionSetting = EditFlag.EditOFF;
                        }
                        gr = new DeviceSettingResult.DeviceUpdateResult(menuSetPermissionSettingMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                    }
                    else
                    {
                        gr = new DeviceSettingResult.DeviceUpdateResult(menuSetPermissionSettingMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                    }
                    grList.Add(gr);
                }

                //REW操作権限
                if (getRes.rewSetPermissionSetting != EditFlag.NotSettingValue)
                {
                    if (chkProhibitRewButton.Checked)
                    {
                        getRes.rewSetPermissionSetting = EditFlag.EditON;
                    }
                    else
                    {
                        getRes.rewSetPermissionSetting = EditFlag.EditOFF;
                    }
                    gr = new DeviceSettingResult.DeviceUpdateResult(rewSetPermissionSettingMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    gr = new DeviceSettingResult.DeviceUpdateResult(rewSetPermissionSettingMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
                grList.Add(gr);
            }
            else
            {
                gr = new DeviceSettingResult.DeviceUpdateResult(fileDeletePermissionSettingMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
                grList.Add(gr);
                gr = new DeviceSettingResult.DeviceUpdateResult(menuSetPermissionSettingMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
                grList.Add(gr);
            }

            //立ち上がり時メッセージ
            if (getRes.splashMessageLockSetting != LockSetting.LockON)
            {
                if (getRes.splashMessageSetting != SplashMessage.NotSettingValue)
                {
                    // Any state other than rbtCustom checked writes NowDateTime, and the text
                    // comes from strBackupSplash.
                    if (rbtCustom.Checked)
                    {
                        getRes.splashMessageSetting = SplashMessage.UserDefinedMessage;
                    }
                    else
                    {
                        getRes.splashMessageSetting = SplashMessage.NowDateTime;
                    }

                    getRes.splashMessageStr = strBackupSplash;
                    gr = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1642), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    gr = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1642), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                gr = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1642), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            grList.Add(gr);

            // スライド式スイッチ案内メッセージ
            if (DeviceName != Glossary.GetString(3021) && DeviceName != Glossary.GetString(3023) && DeviceName != Glossary.GetString(3020))
            {
                string slideMsg = Glossary.GetString(1850);

                if (DeviceName == Glossary.GetString(2198) || DeviceName == Glossary.GetString(2262))
                {
                    slideMsg = Glossary.GetString(2196);
                }

                // Written only when the device lock is off; the three device names without this
                // group skip the item entirely.
                if (getRes.slideSwitchGuideLockSetting != LockSetting.LockON)
                {
                    if (getRes.slideSwitchGuideSetting != OnOffSetting.NotSettingValue)
                    {
                        if (rbtSlideSwitchOn.Checked)
                        {
                            getRes.slideSwitchGuideSetting = OnOffSetting.On;
                        }
                        else
                        {
                            getRes.slideSwitchGuideSetting = OnOffSetting.Off;
                        }
                        gr = new DeviceSettingResult.DeviceUpdateResult(slideMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                    }
                    else
                    {
                        gr = new DeviceSettingResult.DeviceUpdateResult(slideMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                    }
                }
                else
                {
                    gr = new DeviceSettingResult.DeviceUpdateResult(slideMsg, DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
                }
                grList.Add(gr);
            }

            //アラーム・ビープ
            if (getRes.beepEventTypeLockSetting != LockSetting.LockON)
            {
                if (getRes.beepEventTypeSetting != 0xFAFA)
                {
                    // The mask is cleared before the boxes add their bits, so other bits on the
                    // device are dropped. Example: a device mask of 0x0008 with only Error checked
                    // is written as 0x0001.
                    getRes.beepEventTypeSetting = 0x0000;

                    if (chkError.Checked)
                    {
                        getRes.beepEventTypeSetting |= 0x0001;
                    }
                    if (chkPreEnd.Checked)
                    {
                        getRes.beepEventTypeSetting |= 0x0002;
                    }
                    if (chkNotification.Checked)
                    {
                        getRes.beepEventTypeSetting |= 0x0010;
                    }
                    if (chkButtonOperation.Checked)
                    {
                        getRes.beepEventTypeSetting |= 0x0004;
                    }
                    if (chkRecording.Checked)
                    {
                        getRes.beepEventTypeSetting |= 0x0020;
                    }

                    gr = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1641), DeviceSettingResult.DeviceUpdateResult.UpdateResult.Success);
                }
                else
                {
                    gr = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1641), DeviceSettingResult.DeviceUpdateResult.UpdateResult.UnSupportFail);
                }
            }
            else
            {
                gr = new DeviceSettingResult.DeviceUpdateResult(Glossary.GetString(1641), DeviceSettingResult.DeviceUpdateResult.UpdateResult.LockFail);
            }
            grList.Add(gr);

            Log.Output(Log.LogType.Info, "DeviceAdministrativeSettingGeneralDetailUC", "UpdateDataToDeviceForDM", "Administrative Settings - General情報をデバイスに設定する");

            ResultCode setRes = ResultCode.SUCCESS;
            
            using (AutoCriticalSection cs = new AutoCriticalSection(targetDevice, DeviceObjectKind.OdiDevExclusive))
            {
                if (!cs.IsEnable())
                {
                    setRes = ResultCode.E_BUSY_KEYLOCK_DEVICE_TIMEOUT;
                }
                else
                {
                    setRes = targetDevice.storageDev.odiDev.systemInfo.system3Info.SetAdvancedGeneralSetting(getRes, option);
                }
            }

            // A failed or busy write replaces the per-item list, LockFail entries included, with
            // the all-failed list.
            if (setRes != ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Error, "DeviceAdministrativeSettingGeneralDetailUC", "UpdateDataToDeviceForDM", "Administrative Settings - General情報の設定に失敗");
                return GetUpdateResultListForNoData();
            }

            return grList.ToArray();
        }

        /// <summary>
        /// Administrative Settings - General情報をリセットし、デバイスに設定する
        /// </summary>
        /// <param name="targetDevice">情報取得対象</param>
        /// <param name="option">通信オプション</param>
        /// <returns></returns>
        private DeviceSettingResult.DeviceUpdateResult[] ResetDataImpl(Device targetDevice, UpdateOption option)
        {
            //親コントロールのチェック
            if (parentSettingUC != null && parentSettingUC.GetType() == typeof(DeviceSettingUC))
            {
                DeviceSettingUC deviceUC = (DeviceSettingUC)parentSettingUC;

                // Fills advancedGeneralSettingData with the initial setting for this device name
                // and mode. With another parent the field keeps its current object.
                deviceUC.DeviceInfoManager.GetInitAdvancedGeneralSetting(DeviceName, ref this.advancedGeneralSettingData, deviceUC.IsDeviceCustomizationTool);
            }

            //操作画面に表示
            LoadDeviceInfoData(this.advancedGeneralSettingData);

            // The initial values are shown first because UpdateDataToDevice reads the controls,
            // not advancedGeneralSettingData. WriteBackOptions afterwards stores the same control
            // values in DeviceInfoManager.
            DeviceSettingResult.DeviceUpdateResult[] ret = UpdateDataToDevice(targetDevice, option);

            //内部データを更新する
            WriteBackOptions();

            return ret;
        }

        #endregion

        #region イベントメソッド
        private void RadioButton_CheckedChanged(object sender, EventArgs e)
        {
            // CheckedChanged fires on both the button being cleared and the one being set;
            // reacting only to the set one applies each radio change once.
            if (((RadioButton)sender).Checked)
            {
                ApplySetting();
            }
        }

        /// <summary>
        /// Every toggle, on or off, applies the setting.
        /// </summary>
        private void CheckBox_CheckedChanged(object sender, EventArgs e)
        {
            ApplySetting();
        }

        private void rbtCustom_CheckedChanged(object sender, EventArgs e)
        {
            // Selecting rbtCustom enables the text box and clearing it disables it. Clearing does
            // not call ApplySetting, because the newly checked rbtTimeOfDaty calls it through
            // RadioButton_CheckedChanged.
            if (((RadioButton)sender).Checked)
            {
                ApplySetting();
                this.txtCustom.Enabled = true;
            }
            else
            {
                this.txtCustom.Enabled = false;
            }
        }

        private void txtCustom_TextChanged(object sender, EventArgs e)
        {
            MethodBase method = MethodBase.GetCurrentMethod();
            Log.Output(Log.LogType.Info, method, "Method Invoked.");

            try
            {
                // ApplySetting runs after the text has been filtered. Exceptions from either call
                // are logged and not passed on.
                FixCustomSplash();
                ApplySetting();
            }
            catch (Exception exc)
            {
                Log.Output(Log.LogType.Error, method, string.Empty, exc);
                return;
            }
        }
        #endregion
    }       
}
