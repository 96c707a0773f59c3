/*
 * Wraps a modal edit dialog for the job data of one dictation. ShowDialog creates the dialog and
 * binds it to a connected device's buttons. It then fills in the dictation's author, work type,
 * notes, options, priority and lock state, and shows the dialog. The dialog's playback requests
 * open, play and stop a Player that is created on the first open request, and the player's events
 * are passed back to the dialog. Device button presses are forwarded onto the dialog's thread
 * while it is on screen, using key kinds and captions chosen from the device type, product ID and
 * detail flags. When the user confirms, the edited values are copied into fields that the
 * read-only properties expose after ShowDialog returns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DSS.CommonGUILib;
using DSS.DssFormat;
using System.Windows.Forms;
using DSS.DictationLib;
using DSS.PlayerLib;
using DSS.FileOperationLib.Log;
using DSS.DeviceOperation;
using Microsoft.Win32;

namespace DSS.FileOperationLib.CommandProc
{
    /// <summary>
    /// 編集ダイアログのラッパクラス
    /// </summary>
    internal class ShowEditJob
    {
        #region FieldMember

        /// <summary>
        /// The dialog exists only inside ShowDialog and is null before and after it, which the
        /// player event handlers check before forwarding.
        /// </summary>
        private EditJobDataCommonDialog editJob;
        /// <summary>
        /// Created on the dialog's first open request and disposed on its close request or after
        /// the dialog returns; null at all other times.
        /// </summary>
        private Player player;
        /// <summary>
        /// 編集対象のディクテーション
        /// </summary>
        private DictationReference dictation;
        /// <summary>
        /// パスワード
        /// </summary>
        private string password = String.Empty;
        /// <summary>
        /// デバイス制御クラス
        /// </summary>
        private DeviceController deviceController;
        /// <summary>
        /// デバイスドライブ
        /// </summary>
        private string deviceDrive = String.Empty;
        /// <summary>
        /// デバイスクラス
        /// </summary>
        private Device device;
        /// <summary>
        /// ダイアログ表示スタイル
        /// </summary>
        private EditJobDataCommonDialog.StyleType styleType;
        /// <summary>
        /// 編集後の作成者
        /// </summary>
        private string editedAuthorId = String.Empty;
        /// <summary>
        /// 編集後の業務種別
        /// </summary>
        private string editedWorkTypeId = String.Empty;
        /// <summary>
        /// 編集後のノート
        /// </summary>
        private string editedNotes = String.Empty;
        /// <summary>
        /// 編集後のユーザーオプション
        /// </summary>
        private Queue<DssOptionItem> editedOptionItemData = new Queue<DssOptionItem>();
        /// <summary>
        /// OKボタンキャプション
        /// </summary>
        private string saveButtonCaption = cOK_MENU;
        /// <summary>
        /// 中戻しボタンキャプション
        /// </summary>
        private string shiftTabButtonCaption = cREW;
        /// <summary>
        /// Upボタンキャプション
        /// </summary>
        private string upButtonCaption = "+";
        /// <summary>
        /// Downボタンキャプション
        /// </summary>
        private string downButtonCaption = "-";
        /// <summary>
        /// 編集可能な業務種別
        /// </summary>
        private List<string> workTypeIdList = new List<string>();
        /// <summary>
        /// OKキー
        /// </summary>
        private ButtonNotifyButtonKind saveButton1;
        /// <summary>
        /// OKキー
        /// </summary>
        private ButtonNotifyButtonKind saveButton2;
        /// <summary>
        /// OKキー
        /// </summary>
        private ButtonNotifyButtonKind saveButton3;
        /// <summary>
        /// 中戻しキー
        /// </summary>
        private ButtonNotifyButtonKind shiftTabButton;
        /// <summary>
        /// Upキー
        /// </summary>
        private ButtonNotifyButtonKind upButton;
        /// <summary>
        /// Downキー
        /// </summary>
        private ButtonNotifyButtonKind downButton;
        /// <summary>
        /// 機種名
        /// </summary>
        private string modelName = string.Empty;
        /// <summary>
        /// 編集後のファイル名
        /// </summary>
        private string editedFileName = String.Empty;
        /// <summary>
        /// These keep their initial values until a dialog ends with OK, so Priority reads NORMAL,
        /// PriorityLevel 7 and Locked false if none has.
        /// </summary>
        private bool editedPriority = false;
        private int editedPriorityLevel = 7;
        private bool editedLocked = false;

        // ボタンハンドラ
        private event DeviceButtonEventHandler ExcuteButtonActionHander;

        /// <summary>
        /// True between the dialog's Shown and FormClosing events; device button presses are
        /// forwarded only while it is set.
        /// </summary>
        private bool editShown = false;

        #endregion

        #region Constructor

        /// <summary>
        /// The controller is fetched once per instance and notification is started when one is
        /// returned. With a null controller, only the DeviceDrive lookup in ShowDialog can supply a
        /// device.
        /// </summary>
        public ShowEditJob()
        {
            // デバイスコントローラ
            deviceController = DeviceController.GetInstance(false);
            if (deviceController != null)
            {
                // デバイス制御イベント接続
                deviceController.StartDeviceNotify();
            }

            // Subscribes ExcuteButtonAction to the private event, so invoking the event from the
            // device callback runs the dialog's button handling.
            ExcuteButtonActionHander += new DeviceButtonEventHandler(ExcuteButtonAction);
        }
        #endregion

        #region Parameter
        /// <summary>
        /// 編集対象のディクテーション
        /// </summary>
        public DictationReference Dictation
        {
            set { dictation = value; }
            get { return dictation; }
        }

        /// <summary>
        /// パスワード
        /// </summary>
        public string Password
        {
            set { password = value; }
            get { return password; }
        }

        /// <summary>
        /// デバイスドライブ
        /// </summary>
        public string DeviceDrive
        {
            // Null or empty values are ignored, so an earlier drive stays in place and cannot be
            // cleared through this setter.
            set
            {
                if (value != null && value != string.Empty)
                {
                    deviceDrive = value;
                }
            }
            get { return deviceDrive; }
        }

        /// <summary>
        /// 編集後の作成者
        /// </summary>
        public string AuthorID
        {
            get
            {
                return this.editedAuthorId;
            }
        }

        /// <summary>
        /// 編集後の業務種別
        /// </summary>
        public string WorkTypeID
        {
            get
            {
                return this.editedWorkTypeId;
            }
        }

        /// <summary>
        /// 編集後のノート
        /// </summary>
        public string Notes
        {
            get
            {
                return this.editedNotes;
            }
        }

        /// <summary>
        /// 編集後のユーザーオプション
        /// </summary>
        public Queue<DssOptionItem> OptionItemData
        {
            get
            {
                return this.editedOptionItemData;
            }
        }

        /// <summary>
        /// ダイアログ表示スタイル
        /// </summary>
        public EditJobDataCommonDialog.StyleType StyleType
        {
            set { styleType = value; }
        }

        /// <summary>
        /// 編集後のファイル名
        /// </summary>
        public string FileName
        {
            get
            {
                return this.editedFileName;
            }
        }

        /// <summary>
        /// Maps the edited flag onto the two-state status: true gives HIGH and false gives NORMAL.
        /// </summary>
        public DssPriorityStatus Priority => this.editedPriority ? DssPriorityStatus.HIGH : DssPriorityStatus.NORMAL;

        public int PriorityLevel => this.editedPriorityLevel;

        public bool Locked => this.editedLocked;
        #endregion

        /// <summary>
        /// Callers set Dictation, and where needed Password, DeviceDrive and StyleType, before
        /// calling. The edited values are meaningful only after this returns OK.
        /// </summary>
        public DialogResult ShowDialog(IWin32Window owner)
        {
            // Without a dictation nothing is shown and Cancel is returned, leaving the edited
            // fields unchanged.
            if (this.dictation == null)
            {
                Logging.Warn(className, "ShowDialog", "dictation is null");
                return DialogResult.Cancel;
            }
            
            // 編集ダイアログ
            editJob = new EditJobDataCommonDialog(FileOperation.Instance.Processor.MyOptionmanager);
            editJob.OpenDictation += this.editJob_OpenDictation;
            editJob.CloseDictation += this.editJob_CloseDictation;
            editJob.Play += this.editJob_Play;
            editJob.Stop += this.editJob_Stop;
            editJob.Shown += this.editJob_Shown;
            editJob.FormClosing += this.editJob_FormClosing;
            editJob.ShowInTaskbar = true;

            // デバイス設定
            Device setDevice = null;
            // The drive given through DeviceDrive takes precedence; otherwise the first device in
            // the controller's list is used. With neither, no device is bound and the default
            // button fields and captions stay.
            if (!string.IsNullOrEmpty(deviceDrive))
            {
                setDevice = FileOperation.Instance.Processor.GetDeviceFromDrive(deviceDrive);
            }
            if (setDevice == null && this.deviceController != null)
            {
                Device[] devices = null;
                this.deviceController.GetDeviceList(out devices);
                if (devices.Length != 0)
                {
                    setDevice = devices[0];
                }
            }
            if (setDevice != null)
            {
                // デバイス設定
                DeviceSet(setDevice);
            }
            // These are copied only after DeviceSet because that is what fills them. With no
            // device they keep their initial values, so the captions are "OK/MENU", "REW", "+" and
            // "-".
            editJob.DeviceWorkTypeLists = this.workTypeIdList;
            editJob.ModelName = this.modelName;
            editJob.SaveButtonCaption = this.saveButtonCaption;
            editJob.ShiftTabButtonCaption = this.shiftTabButtonCaption;
            editJob.UpButtonCaption = this.upButtonCaption;
            editJob.DownButtonCaption = this.downButtonCaption;
            editJob.SaveButton1 = this.saveButton1;
            editJob.SaveButton2 = this.saveButton2;
            editJob.SaveButton3 = this.saveButton3;
            editJob.ShiftTabButton = this.shiftTabButton;
            editJob.UpButton = this.upButton;
            editJob.DownButton = this.downButton;

            // ジョブリスト
            JobData job = new JobData();
            // The dialog takes a list, but only one JobData built from the dictation is passed,
            // and on OK its first entry is read back.
            List<JobData> jobList = new List<JobData>();
            job.FilePath = dictation.FilePath;
            job.FileName = dictation.FileName;
            job.AuthorID = dictation.AuthorID;
            job.WorkTypeID = dictation.WorkTypeID;
            job.Notes = dictation.Notes;
            job.OptionItemData = new Queue<DssOptionItem>();
            if (dictation.OptionItemData != null)
            {
                // A new queue is built from the dictation's options so the dialog works on its own
                // queue. When the dictation has none, an empty queue is passed rather than null.
                job.OptionItemData = new Queue<DssOptionItem>(dictation.OptionItemData.ToArray());
            }
            jobList.Add(job);
            editJob.JobDataList = jobList;

            // Style
            editJob.Style = this.styleType;

            // パスワード
            editJob.Password = this.password;

            // Priority is passed as a bool (true only for HIGH) and the level as uint; both are
            // converted back on OK.
            editJob.Priority = dictation.PriorityStatus == DssPriorityStatus.HIGH;
            editJob.PriorityLevel = (uint)dictation.PriorityLevel;

            editJob.FileLocked = dictation.IsLocked;

            // Playback settings come from the saved user settings when they exist; otherwise fixed
            // defaults are used.
            if (UsrOtherData.UsrOtherSettings != null)
            {
                this.player.SpeakerVolume = ((int)(UsrOtherData.UsrOtherSettings.uiVolume));
                // Speed is stored as a percentage, so a stored 150 becomes 1.5 and 100 becomes
                // 1.0.
                this.player.SpeedFilterSetting = ((double)(UsrOtherData.UsrOtherSettings.uiSpeed) / 100);
                this.player.NoiseCancelSetting = ((NCParam)(UsrOtherData.UsrOtherSettings.uiNoiseCancellation));
                this.player.ToneControlSetting = ((int)(UsrOtherData.UsrOtherSettings.uiTone));
                if ((UsrOtherData.UsrOtherSettings.uiEditJobDataDialogAutoPlay == 1))
                {
                    if ((this.player.Play() != ResultCode.SUCCESS))
                    {
                        editJob.PlayerUpdateState(PlayerState.PLAYING);
                    }
                }
            }
            else
            {
                // Fixed defaults: volume 100, normal speed 1, noise cancellation off, tone 0.
                this.player.SpeakerVolume = 100;
                this.player.SpeedFilterSetting = 1;
                this.player.NoiseCancelSetting = NCParam.Off;
                this.player.ToneControlSetting = 0;
            }
            
            Logging.Debug(className, "Show", "ShowDialog()");
            DialogResult dialogResult = DialogResult.Cancel;
            // TopMost keeps the dialog above other windows; with no owner it is still modal but
            // has no parent window.
            editJob.TopMost = true;
            if (owner != null)
            {
                dialogResult = editJob.ShowDialog(owner);
            }
            else
            {
                dialogResult = editJob.ShowDialog();
            }
            // Only OK copies results back; any other result leaves the edited fields at their
            // previous values.
            if (dialogResult == DialogResult.OK)
            {
                this.editedAuthorId = editJob.JobDataList[0].AuthorID;
                this.editedWorkTypeId = editJob.JobDataList[0].WorkTypeID;
                this.editedNotes = editJob.JobDataList[0].Notes;
                // The option items go into a new queue so OptionItemData does not expose the
                // dialog's own queue object after the dialog is disposed.
                this.editedOptionItemData = new Queue<DssOptionItem>(editJob.JobDataList[0].OptionItemData.ToArray());
                this.editedFileName = editJob.JobDataList[0].FileName;
                this.editedPriority = editJob.Priority;
                this.editedPriorityLevel = (int)editJob.PriorityLevel;
                this.editedLocked = editJob.FileLocked;
            }
            // After disposal the device subscription is removed and editJob is cleared. Later
            // player callbacks then find no dialog, and device forwarding already stopped when
            // FormClosing cleared editShown.
            editJob.Dispose();
            if (setDevice != null)
            {
                setDevice.ButtonEventNotify -= device_ButtonEventNotify;
            }
            editJob = null;

            // The player is released here as well, in case the dialog returned without raising its
            // close request.
            if (this.player != null)
            {
                this.player.Dispose();
                this.player = null;
            }

            return dialogResult;
        }

        /// <summary>
        /// Clearing the flag at FormClosing stops device button forwarding, so Invoke is not
        /// attempted on a form that is closing.
        /// </summary>
        private void editJob_FormClosing(object sender, FormClosingEventArgs e)
        {
            this.editShown = false;
        }

        /// <summary>
        /// Forwarding starts only once the form is visible, so Invoke never targets a form that has
        /// not been shown.
        /// </summary>
        private void editJob_Shown(object sender, EventArgs e)
        {
            this.editShown = true;
        }

        //---operation

        private void editJob_OpenDictation(object sender, OpenDictationEventArgs e)
        {
            // The player is created on the first open and reused on later opens until a close
            // request disposes it. Its events are wired only at creation, so they are attached
            // once per player.
            if (this.player == null)
            {
                this.player = new Player();
                this.player.SpeakerSynchronize = true;
                this.player.OpenProcessEnded += this.player_OpenProcessEnded;
                this.player.UpdateState += this.player_UpdateState;
            }

            // The result is passed to FailedError for logging and is not otherwise acted on.
            // Completion is reported later through OpenProcessEnded.
            ResultCode code = this.player.OpenDictation(this.dictation, this.password, OpenMode.Play);
            Logging.FailedError(code, className, "editJob_OpenDictation", code.ToString());
        }

        /// <summary>
        /// Disposing and clearing the player lets the next open request build a fresh one.
        /// </summary>
        private void editJob_CloseDictation(object sender, EventArgs e)
        {
            if (this.player != null)
            {
                this.player.Dispose();
                this.player = null;
            }
        }
        /// <summary>
        /// Each play request rewinds to the start before playing; with no open player the request
        /// is ignored.
        /// </summary>
        private void editJob_Play(object sender, EventArgs e)
        {
            if (this.player != null)
            {
                this.player.MoveTopPosition();
                this.player.Play();
            }
        }

        /// <summary>
        /// 停止ボタンクリック
        /// </summary>
        private void editJob_Stop(object sender, EventArgs e)
        {
            if (this.player != null)
            {
                this.player.Stop();
            }
        }
        
        /// <summary>
        /// オープン終了
        /// </summary>
        private void player_OpenProcessEnded(object sender, EventArgs e)
        {
            // Player events can arrive after ShowDialog has cleared editJob, so each forward
            // checks for a dialog first.
            if (editJob != null)
            {
                editJob.PlayerOpenProcessEnded();
            }
        }

        /// <summary>
        /// プレイヤー状態更新
        /// </summary>
        private void player_UpdateState(object sender, UpdateStateEventArgs e)
        {
            if (editJob != null)
            {
                editJob.PlayerUpdateState(e.State);
            }
        }

        /// <summary>
        /// デバイスボタン入力処理
        /// </summary>
        /// <param name="sender">イベント送出元</param>
        /// <param name="e">本体面のボタンNotify情報格納構造体</param>
        private void device_ButtonEventNotify(object sender, ButtonEventArgs e)
        {
            // Device notifications may come from a thread other than the dialog's. Invoke runs the
            // handler on the thread that owns the dialog, and editShown ensures the dialog is on
            // screen first.
            if (editShown)
            {
                // The private event is wrapped in a new delegate of the same type, so Invoke calls
                // its current subscriber, ExcuteButtonAction.
                editJob.Invoke(new DeviceButtonEventHandler(this.ExcuteButtonActionHander), new object[] { sender, e });
            }
        }

        /// <summary>
        /// 編集ダイアログのボタン処理
        /// </summary>
        /// <param name="e"></param>
        private void ExcuteButtonAction(object sender, ButtonEventArgs e)
        {
            // Runs on the dialog's thread via Invoke and hands the button event to the dialog
            // unchanged.
            editJob.ExcuteButtonAction(e);
        }

        /// <summary>
        /// Turns a confirm-key setting into the three key kinds the dialog accepts as save keys. A
        /// single key fills all three slots, e.g. PLAY gives ButtonPlay three times.
        /// </summary>
        private void ConvertSaveButtonToButtonKind(SaveButton saveButton, out ButtonNotifyButtonKind saveButton1, out ButtonNotifyButtonKind saveButton2, out ButtonNotifyButtonKind saveButton3)
        {
            switch (saveButton)
            {
                case SaveButton.STOP:
                    saveButton1 = ButtonNotifyButtonKind.ButtonStop;             ///< 停止             
                    saveButton2 = saveButton1;
                    saveButton3 = saveButton2;
                    break;
                case SaveButton.PLAY:
                    saveButton1 = ButtonNotifyButtonKind.ButtonPlay;             ///< 再生
                    saveButton2 = saveButton1;
                    saveButton3 = saveButton2;
                    break;
                case SaveButton.REW:
                    saveButton1 = ButtonNotifyButtonKind.ButtonRew;              ///< 巻戻し
                    saveButton2 = saveButton1;
                    saveButton3 = saveButton2;
                    break;
                case SaveButton.FF:
                    saveButton1 = ButtonNotifyButtonKind.ButtonFF;               ///< 早送り
                    saveButton2 = saveButton1;
                    saveButton3 = saveButton2;
                    break;
                case SaveButton.REC:
                    saveButton1 = ButtonNotifyButtonKind.ButtonRec;              ///< 録音
                    saveButton2 = saveButton1;
                    saveButton3 = saveButton2;
                    break;
                case SaveButton.ERASE:
                    saveButton1 = ButtonNotifyButtonKind.ButtonErase;            ///< 消去
                    saveButton2 = saveButton1;
                    saveButton3 = saveButton2;
                    break;
                case SaveButton.INDEX:
                    saveButton1 = ButtonNotifyButtonKind.ButtonIndex;            ///< 索引
                    saveButton2 = saveButton1;
                    saveButton3 = saveButton2;
                    break;
                case SaveButton.MENU:
                    saveButton1 = ButtonNotifyButtonKind.ButtonMenu;             ///< メニュー
                    saveButton2 = saveButton1;
                    saveButton3 = saveButton2;
                    break;
                case SaveButton.FOLDER:
                    saveButton1 = ButtonNotifyButtonKind.ButtonFolder;           ///< フォルダ
                    saveButton2 = saveButton1;
                    saveButton3 = saveButton2;
                    break;
                case SaveButton.DISP:
                    saveButton1 = ButtonNotifyButtonKind.ButtonDisplay;             ///< 表示
                    saveButton2 = saveButton1;
                    saveButton3 = saveButton2;
                    break;
                case SaveButton.NEW:
                    saveButton1 = ButtonNotifyButtonKind.ButtonNew;             ///< 新規
                    saveButton2 = saveButton1;
                    saveButton3 = saveButton2;
                    break;
                case SaveButton.REV:
                    saveButton1 = ButtonNotifyButtonKind.ButtonRev;              ///< 逆再生
                    saveButton2 = saveButton1;
                    saveButton3 = saveButton2;
                    break;
                case SaveButton.VOLUME_DOWN:
                    saveButton1 = ButtonNotifyButtonKind.ButtonVolumeDown;      ///< 音量ダウン
                    saveButton2 = saveButton1;
                    saveButton3 = saveButton2;
                    break;
                case SaveButton.VOLUME_UP:
                    saveButton1 = ButtonNotifyButtonKind.ButtonVolumeUp;        ///< 音量アップ
                    saveButton2 = saveButton1;
                    saveButton3 = saveButton2;
                    break;
                case SaveButton.FUNCTION_A:
                    saveButton1 = ButtonNotifyButtonKind.ButtonFuncA;       ///< 機能ボタン
                    saveButton2 = saveButton1;
                    saveButton3 = saveButton2;
                    break;
                case SaveButton.FUNCTION_B:
                    saveButton1 = ButtonNotifyButtonKind.ButtonFuncB;       ///< 機能ボタン
                    saveButton2 = saveButton1;
                    saveButton3 = saveButton2;
                    break;
                case SaveButton.FUNCTION_C:
                    saveButton1 = ButtonNotifyButtonKind.ButtonFuncC;       ///< 機能ボタン
                    saveButton2 = saveButton1;
                    saveButton3 = saveButton2;
                    break;
                // The two-key setting spreads over the slots as New, Folder, Folder.
                case SaveButton.NEW_FOLDER:
                    saveButton1 = ButtonNotifyButtonKind.ButtonNew;             ///< 新規
                    saveButton2 = ButtonNotifyButtonKind.ButtonFolder;
                    saveButton3 = ButtonNotifyButtonKind.ButtonFolder;

                    break;
                // Unlisted values fall back to New, Menu, Menu, matching the "OK/MENU/NEW" caption
                // that GetSaveButtonString gives for unlisted values.
                default:
                    saveButton1 = ButtonNotifyButtonKind.ButtonNew;             ///< OK
                    saveButton2 = ButtonNotifyButtonKind.ButtonMenu;             ///< メニュー
                    saveButton3 = ButtonNotifyButtonKind.ButtonMenu;             ///< メニュー
                    break;
            }

        }

        /// <summary>
        /// Used for recorders and scanners. The six listed product IDs confirm with PLAY and every
        /// other ID with MENU, which ConvertSaveButtonToButtonKind turns into ButtonMenu in all
        /// three slots.
        /// </summary>
        private SaveButton GetDvrSaveButton(Device device)
        {
            SaveButton saveButton = SaveButton.MENU;
            uint productId = device.GetProductID();

            switch (productId)
            {
                case (uint)MinozaProductIDList.P554:
                case (uint)MinozaProductIDList.P555:
                case (uint)MinozaProductIDList.P564:
                case (uint)MinozaProductIDList.P565:
                case (uint)MinozaProductIDList.P608:
                case (uint)MinozaProductIDList.P609:
                    saveButton = SaveButton.PLAY;
                    break;
                default:
                    saveButton = SaveButton.MENU;       ///< ボタン識別に見つからない場合は MENUにする。
                    break;
            }

            return saveButton;

        }

        /// <summary>
        /// Used for remote-type devices. The two listed product IDs step back with the index key
        /// and all others with rewind, which GetRmButtonString captions "INDEX" or "REW".
        /// </summary>
        private ButtonNotifyButtonKind GetRmShiftTabButton(Device device)
        {
            ButtonNotifyButtonKind shiftTabButton = ButtonNotifyButtonKind.ButtonRew;
            uint productId = device.GetProductID();

            switch (productId)
            {
                case (uint)MinozaProductIDList.P665:
                case (uint)MinozaProductIDList.P666:
                    shiftTabButton = ButtonNotifyButtonKind.ButtonIndex;
                    break;
                default:
                    shiftTabButton = ButtonNotifyButtonKind.ButtonRew;          ///< ボタン識別に見つからない場合は REW を返す。
                    break;
            }

            return shiftTabButton;
        }

        /// <summary>
        /// With the detail-type flag set, the up key becomes function key A, captioned "F1";
        /// otherwise it is volume up, captioned "+". HasFlag is true only when every bit of the
        /// flag is set in DeviceDetailType.
        /// </summary>
        private ButtonNotifyButtonKind GetRmUpButton(Device device)
        {
            ButtonNotifyButtonKind upButton = ButtonNotifyButtonKind.ButtonVolumeUp;

            if (device.DeviceDetailType.HasFlag(MinozaDeviceDetailType.DR35系))
            {
                upButton = ButtonNotifyButtonKind.ButtonFuncA;
            }
            else
            {
                upButton = ButtonNotifyButtonKind.ButtonVolumeUp;          ///< ボタン識別に見つからない場合は「＋」を返す。
            }

            return upButton;
        }

        /// <summary>
        /// Uses the same test as GetRmUpButton: function key B ("F2") when the flag is set, volume
        /// down ("-") when it is not.
        /// </summary>
        private ButtonNotifyButtonKind GetRmDownButton(Device device)
        {
            ButtonNotifyButtonKind downButton = ButtonNotifyButtonKind.ButtonVolumeDown;

            if (device.DeviceDetailType.HasFlag(MinozaDeviceDetailType.DR35系))
            {
                downButton = ButtonNotifyButtonKind.ButtonFuncB;
            }
            else
            {
                downButton = ButtonNotifyButtonKind.ButtonVolumeDown;          ///< ボタン識別に見つからない場合は「−」を返す。
            }

            return downButton;
        }

        /// <summary>
        /// ボタン名（確定ボタン）の文字列を取得する。
        /// </summary>
        /// <param name="saveButton"></param>
        /// <returns></returns>
        public string GetSaveButtonString(SaveButton saveButton)
        {
            // Starts from the combined "OK/MENU/NEW" name, so any value the switch does not list
            // still gets a caption.
            string saveButtonName = ShowEditJob.cOK_MENU_NEW;
            switch (saveButton)
            {
                case SaveButton.STOP:
                    saveButtonName = ShowEditJob.cSTOP;
                    break;
                case SaveButton.PLAY:
                    saveButtonName = ShowEditJob.cPLAY;
                    break;
                case SaveButton.REW:
                    saveButtonName = ShowEditJob.cREW;
                    break;
                case SaveButton.FF:
                    saveButtonName = ShowEditJob.cFF;
                    break;
                case SaveButton.REC:
                    saveButtonName = ShowEditJob.cREC;
                    break;
                case SaveButton.ERASE:
                    saveButtonName = ShowEditJob.cERASE;
                    break;
                case SaveButton.INDEX:
                    saveButtonName = ShowEditJob.cINDEX;
                    break;
                case SaveButton.MENU:
                    saveButtonName = ShowEditJob.cMENU;
                    break;
                case SaveButton.FOLDER:
                    saveButtonName = ShowEditJob.cFOLDER;
                    break;
                case SaveButton.DISP:
                    saveButtonName = ShowEditJob.cDISP;
                    break;
                case SaveButton.NEW:
                    saveButtonName = ShowEditJob.cNEW;
                    break;
                case SaveButton.REV:
                    saveButtonName = ShowEditJob.cREV;
                    break;
                case SaveButton.VOLUME_DOWN:
                    saveButtonName = ShowEditJob.cVOLUME_DOWN;
                    break;
                case SaveButton.VOLUME_UP:
                    saveButtonName = ShowEditJob.cVOLUME_UP;
                    break;
                case SaveButton.FUNCTION_A:
                    saveButtonName = ShowEditJob.cFUNCTION_A;
                    break;
                case SaveButton.FUNCTION_B:
                    saveButtonName = ShowEditJob.cFUNCTION_B;
                    break;
                case SaveButton.FUNCTION_C:
                    saveButtonName = ShowEditJob.cFUNCTION_C;
                    break;
                case SaveButton.NEW_FOLDER:
                    saveButtonName = ShowEditJob.cNEW_FOLDER;
                    break;
            }
            return saveButtonName;
        }

        /// <summary>
        /// ボタン名の文字列を取得する。
        /// </summary>
        /// <param name="button"></param>
        /// <returns></returns>
        private string GetRmButtonString(ButtonNotifyButtonKind button)
        {
            // Only the six kinds the remote lookups can return have names here; any other kind
            // yields an empty caption.
            switch (button)
            {
                case (ButtonNotifyButtonKind.ButtonRew):
                    return ShowEditJob.cREW;
                case (ButtonNotifyButtonKind.ButtonIndex):
                    return ShowEditJob.cINDEX;
                case (ButtonNotifyButtonKind.ButtonVolumeUp):
                    return ShowEditJob.ButtonPlus;
                case (ButtonNotifyButtonKind.ButtonVolumeDown):
                    return ShowEditJob.ButtonMinus;

                case (ButtonNotifyButtonKind.ButtonFuncA):
                    return ShowEditJob.ButtonF1;
                case (ButtonNotifyButtonKind.ButtonFuncB):
                    return ShowEditJob.ButtonF2;
            }
            return String.Empty;
        }

        /// <summary>
        /// デバイスセット
        /// </summary>
        /// <param name="setDevice">設定するデバイス</param>
        private void DeviceSet(Device setDevice)
        {
            // The field is set before the critical section, so it refers to the new device even
            // when the section is unavailable and the rest is skipped.
            device = setDevice;
            try
            {
                // The using block disposes the section on every exit, including the early return
                // and an exception.
                using (AutoCriticalSection voCritical = new AutoCriticalSection(this.device))
                {
                    // When the section is not enabled, nothing is read from the device and the
                    // handler is not attached, so the dialog gets the default work types, model
                    // name and buttons.
                    if (!voCritical.IsEnable())
                    {
                        return;
                    }
                    // Removing the handler first means it stays attached only once if the same
                    // device is set again.
                    device.ButtonEventNotify -= device_ButtonEventNotify;
                    // Each link of the storage chain is checked before the work type list is read;
                    // a missing link skips the read and leaves workTypeIdList as it was.
                    if (this.device.storageDev != null
                        && this.device.storageDev.odiDev != null
                        && this.device.storageDev.odiDev.systemInfo != null
                        && this.device.storageDev.odiDev.systemInfo.system3Info != null)
                    {
                        DSS.DeviceOperation.WorkTypeList workTypeList = null;
                        this.device.storageDev.odiDev.systemInfo.system3Info.GetWorkTypeList(out workTypeList);
                        if (workTypeList != null)
                        {
                            // The names are appended to the list that ShowDialog later gives the
                            // dialog as its device work types.
                            this.workTypeIdList.AddRange(workTypeList.workTypeNameList);
                        }
                    }
                    device.ButtonEventNotify += device_ButtonEventNotify;
                    // デバイスタイプ
                    DeviceTypeKind deviceType = DeviceTypeKind.NONE;
                    // The type decides which keys and captions SetDeviceEvnetButton picks, and
                    // that method reads this.device, which was assigned above.
                    device.GetType(out deviceType);
                    SetDeviceEvnetButton(deviceType);
                    // modelName is filled here and passed to the dialog by ShowDialog after
                    // DeviceSet returns.
                    device.GetModelName(out modelName);
                    uint deviceMode = 0;
                    device.GetMode(out deviceMode);
                    // The status bar is enabled for any mode other than StorageMode (1) and
                    // disabled in that mode.
                    if (deviceMode != StorageMode)
                    {
                        editJob.StatusBarEnabled = true;
                        
                    }
                    else
                    {
                        editJob.StatusBarEnabled = false;
                    }
                        
                }

            }
            catch (Exception)
            {
                
            }
        }

        /// <summary>
        /// デバイスイベント設定
        /// </summary>
        /// <param name="type"></param>
        private void SetDeviceEvnetButton(DeviceTypeKind type)
        {
            // Defaults are written first, so unmatched device types and any field a branch leaves
            // alone keep New/Menu/Menu, rewind, volume up and volume down.
            this.saveButton1 = ButtonNotifyButtonKind.ButtonNew;             ///< OK
            this.saveButton2 = ButtonNotifyButtonKind.ButtonMenu;             ///< メニュー
            this.saveButton3 = ButtonNotifyButtonKind.ButtonMenu;             ///< メニュー

            this.shiftTabButton = ButtonNotifyButtonKind.ButtonRew;           ///< 巻戻し
            this.upButton = ButtonNotifyButtonKind.ButtonVolumeUp;           ///< ＋
            this.downButton = ButtonNotifyButtonKind.ButtonVolumeDown;       ///< －
            
            string saveButtonName = ShowEditJob.cOK_MENU_NEW;
            string shiftTabButtonName = ShowEditJob.cREW;
            string upButtonName = ShowEditJob.ButtonPlus;
            string downButtonName = ShowEditJob.ButtonMinus;
            // Recorder and scanner flags are tested first, so a type that also carries the remote
            // flag takes this branch. Only the save keys and caption change here, e.g. a listed
            // product ID gives three ButtonPlay keys captioned "PLAY".
            if (type.HasFlag(DeviceTypeKind.DICSCANNER) || type.HasFlag(DeviceTypeKind.RECORDER))
            {
                SaveButton voSaveButton = GetDvrSaveButton(this.device);
                ConvertSaveButtonToButtonKind(voSaveButton, out saveButton1, out saveButton2, out saveButton3);
                saveButtonName = GetSaveButtonString(voSaveButton);
            }
            else if (type.HasFlag(DeviceTypeKind.REMOTEANDDOWNLOADER)) ///< リモート
            {
                // Remote devices keep the default New/Menu/Menu save keys but show the caption
                // "NEW".
                saveButtonName = GetSaveButtonString(SaveButton.NEW);

                this.shiftTabButton = GetRmShiftTabButton(this.device);
                shiftTabButtonName = this.GetRmButtonString(this.shiftTabButton);

                this.upButton = this.GetRmUpButton(this.device);
                upButtonName = this.GetRmButtonString(this.upButton);

                this.downButton = this.GetRmDownButton(this.device);
                downButtonName = this.GetRmButtonString(this.downButton);
            }

            // The captions are stored in fields, and ShowDialog copies them to the dialog after
            // DeviceSet returns.
            this.saveButtonCaption = saveButtonName;
            this.shiftTabButtonCaption = shiftTabButtonName;
            this.upButtonCaption = upButtonName;
            this.downButtonCaption = downButtonName;
        }


        /// <summary>
        /// Captions for the remote up and down keys: GetRmButtonString maps function keys A and B
        /// to these and the volume keys to ButtonPlus and ButtonMinus.
        /// </summary>
        private const string ButtonF1 = "F1";
        private const string ButtonF2 = "F2";
        protected const string ButtonPlus = "+";
        protected const string ButtonMinus = "-";
        /// <summary>
        /// Class name passed to every Logging call in this class.
        /// </summary>
        private const string className = "ShowEditJob";
        /// <summary>
        /// ボタン名（確定ボタン）
        /// </summary>
        private static string cOK_MENU = "OK/MENU";
        /// <summary>
        /// ボタン名（確定ボタン新）
        /// </summary>
        private static string cOK_MENU_NEW = "OK/MENU/NEW";
        /// <summary>
        /// ボタン名（確定ボタン）
        /// </summary>
        private static string cNEW_FOLDER = "NEW/FOLDER";
        /// <summary>
        /// ボタン名（停止）
        /// </summary>
        private static string cSTOP = "STOP";
        /// <summary>
        /// ボタン名（再生）
        /// </summary>
        private static string cPLAY = "PLAY";
        /// <summary>
        /// ボタン名（REW）
        /// </summary>
        private static string cREW = "REW";
        /// <summary>
        /// ボタン名（FF）
        /// </summary>
        private static string cFF = "FF";
        /// <summary>
        /// ボタン名（REC）
        /// </summary>
        private static string cREC = "REC";
        /// <summary>
        /// ボタン名（消去）
        /// </summary>
        private static string cERASE = "ERASE";
        /// <summary>
        /// ボタン名（索引）
        /// </summary>
        private static string cINDEX = "INDEX";
        /// <summary>
        /// ボタン名（メニュー）
        /// </summary>
        private static string cMENU = "MENU";
        /// <summary>
        /// ボタン名（フォルダ）
        /// </summary>
        private static string cFOLDER = "FOLDER";
        /// <summary>
        /// ボタン名（表示）
        /// </summary>
        private static string cDISP = "DISP";
        /// <summary>
        /// ボタン名（新規）
        /// </summary>
        private static string cNEW = "NEW";
        /// <summary>
        /// ボタン名（REV）
        /// </summary>
        private static string cREV = "REV";
        /// <summary>
        /// ボタン名（音量DOWN）
        /// </summary>
        private static string cVOLUME_DOWN = "VOLUME DOWN";
        /// <summary>
        /// ボタン名（音量UP）
        /// </summary>
        private static string cVOLUME_UP = "VOLUME UP";
        /// <summary>
        /// ボタン名（機能A）
        /// </summary>
        private static string cFUNCTION_A = "FUNCTION A";
        /// <summary>
        /// ボタン名（機能B）
        /// </summary>
        private static string cFUNCTION_B = "FUNCTION B";
        /// <summary>
        /// ボタン名（機能C）
        /// </summary>
        private static string cFUNCTION_C = "FUNCTION C";
        /// <summary>
        /// ストレージ動作モード
        /// </summary>
        const uint StorageMode = 1;
    }
}
