/*
 * Wraps one Player object for the GUI. The constructor subscribes to the player's update events
 * and loads volume, speed, noise cancellation, tone and winding options from user settings. Most
 * members forward to the player, but each transport command picks a sequence of player calls from
 * the current PlayerState and raises UpdateStateWrapper whenever a call fails. Playback opens
 * through Initialize or InitializeToPrepare. Recording goes through InitializeToRecord, then
 * ChangeMode, which may switch the attached device's mode and ends, directly or by way of
 * SetMicDevice, in SetMicCompletedHandler and OpenDictationToRecord. End closes the dictation,
 * hands a recorded one to the file operation, can roll back the recording number and restores the
 * device mode. player_OpenProcessEnded runs any playback that was held back while the player
 * waited to open.
 */
using System.Windows.Forms;
using System;
using System.Collections;
using System.Text;
using System.Threading;
using DSS.PlayerLib;
using DSS.DeviceOperation;
using DSS.DictationLib;
using DSS.FolderLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using DSS.WorkflowLib;
using OptionManagement;
using DSS.UtilityLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// Playerのラッパークラス。
	/// </summary>
	/// <remarks>
	/// 機能とPlayerの違いは、
	/// （１）DSS用の仕様に変更(変数、関数名の変更，車輪の再発明の取り除く(例：トースト操作)，削除したい機能の取り除く。）
	/// （２）内部で実現している技術的な部分の内容変更なし。
    /// </remarks>
    public class PlayerWrapper : IDisposable
    {
        /// <summary>保存先パスの最大文字数</summary>
        private const int cMAX_PATH_OF_FINISH = 246;
        /// <summary>マイク取得の最大待ち時間(msec)</summary>
        private const int cGET_MIC_WAIT = 5000;
        /// <summary>マイク取得のリトライ間隔(msec)</summary>
        private const int cGET_MIC_INTERVAL = 100;

		/// <summary>
		/// Cached user-settings object from UtilDataManager. Every Init-value setter and
		/// NoiseCancellation re-reads it before writing back. When it comes back null, the
		/// write-back is skipped and an error is logged, while the player still keeps the new
		/// value.
		/// </summary>
		private UsrOtherSettings usrOtherData;
		/// <summary>更新イベント</summary>
		private NumericValueEventHandler updateDuration;
		/// <summary>更新イベント</summary>
		private NumericValueEventHandler updatePosition;
		/// <summary>更新イベント</summary>
		private UpdateStateEventHandler updateState;
		/// <summary>処理終了イベント</summary>
		private EventHandler openProcessEnded;
		/// <summary>更新イベント</summary>
		private UpdateLevelEventHandler updateLevel;
        /// <summary>更新イベント</summary>
        private EventHandler updateDevice;
		/// <summary>更新イベント</summary>
		private EventHandler updateIndexMark;
		/// <summary>更新イベント</summary>
		private EventHandler updateVerbalComment;
        /// <summary>更新イベント</summary>
        private EventHandler updateStateWrapper;

		/// <summary>PlayerJClass</summary>
		private Player player;
		/// <summary>ディクテーションファイルの参照</summary>
		private DictationReference dictation;
        /// <summary>Folder情報</summary>
        private FolderReference folder;
        /// <summary>録音状況のイベント</summary>
        private UpdateStateEventArgs updateStateArgs;

        /// <summary>録音デバイス</summary>
        private Device device;
        /// <summary>デバイスの動作状況</summary>
        private uint modeKind;
        /// <summary>デバイスのボタンの種類(STD/XTR等)</summary>
        private DSS.DeviceOperation.ButtonType buttonType;
        /// <summary>デバイスソース変更フラグ（mode関連）</summary>
        private bool modeChanged;
        /// <summary>変更可能なデバイスのボタン設定の値</summary>
        private uint supportSetMode;
        /// <summary>該当機種が変更可能かどうか</summary>
        private bool canChangeDeviceMode;

        /// <summary>Audio Capture モードのとき＝Device LIB を初期化しない</summary>
        private bool blnAudioCapture;

        /// <summary>録音モードかどうか</summary>
        private bool recordMode;

        /// <summary>ディクテーションの状態</summary>
        private DictationStatus status;

        /// <summary>自動Send機能をするかどうか</summary>
        private bool autoSend;

        /// <summary>更新イベント</summary>
        private EventHandler updateInstructionCommentPlay;

        /// <summary>SetMicDeviceの処理終了を通知するため</summary>
        private System.Windows.Forms.Control invokeControl;

        /// <summary>新規ファイル作成かどうか</summary>
        private bool newDictation;

        /// <summary>
        /// Builds the batch-defined file name in UpdateFileName from the current dictation,
        /// priority and recording start and end times. It also answers GetAuthorID. It is created
        /// once in the constructor from the option manager and never replaced.
        /// </summary>
        private ComposeFileName composeFileName;

        /// <summary>新たに作成するファイル名</summary>
        private string edittedFileName;

        /// <summary>
        /// 巻戻しの動作状態
        /// </summary>
        private RewindAction rewindAction;

        /// <summary>
        /// 2回前の巻戻し時の動作状態
        /// </summary>
        private PlayerState prevREWState;

        /// <summary>
        /// 2回前の早送り時の動作状態
        /// </summary>
        private PlayerState prevFFState;

        /// <summary>
        /// ２つ前の巻戻し時の動作状態
        /// </summary>
        private PlayerState prev2REWState;

        /// <summary>
        /// ２つ前の早送り時の動作状態
        /// </summary>
        private PlayerState prev2FFState;

        /// <summary>
        /// SetMicDevice
        /// </summary>
        private Thread setMicDeviceThread = null;
        /// <summary>
        /// SetMicDevice メソッドの処理終了を通知するイベント
        /// </summary>
        private EventHandler setMicCompleted;

        /// <summary>
        /// Lock flag copied from the open dictation in InitializeToRecordEnd, or set through
        /// Locked. End writes it back onto the dictation just before EndEditDictation, so a change
        /// made while editing survives the close.
        /// </summary>
        private bool locked = false;
        /// <summary>
        /// Set from ChangeMode's argument. SetMicCompletedHandler reads it to decide whether to
        /// finish with OpenDictationToRecord, and that handler can run after ChangeMode has
        /// returned. The value must therefore be in place before any path that reaches the handler
        /// starts.
        /// </summary>
        private bool needOpen = true;
        /// <summary>
        /// Recording number read right after ReadyOpenDictationToRecord for a new recording that is
        /// not audio capture. End compares the live counter with it to tell whether any number was
        /// issued after this recording took its own.
        /// </summary>
        private int newRecordingNo = 0;
        /// <summary>
        /// Recording number read before the editable dictation is prepared. End sets the counter
        /// back to this value when it rolls back. For example, 12 before and 13 after preparing,
        /// with 13 still current at End, puts the counter back to 12.
        /// </summary>
        private int curRecordingNo = 0;

        /// <summary>
        /// サウンドデバイス変更情報からオープンした場合のPlayを行うかどうかを判断する
        /// </summary>
        private bool pendingToPlay = false;
        /// <summary>
        /// サウンドデバイス変更情報からオープンした場合のInstPlayを行うかどうかを判断する
        /// </summary>
        private bool pendingToInstPlay = false;

        /// <summary>復号用のパスワード</summary>
        private string originalPassword;

        /// <summary>
        /// Out value of GetEditableDictation. It is reset to null at the start of
        /// ReadyOpenDictationToRecord and stays null for capture recordings, because that branch
        /// calls GetEditableDictationForCapture, which does not return a folder.
        /// </summary>
        private FolderReference defaultSaveFolder;

        /// <summary>
        /// The value -1 cast to DictationStatus marks "not set". End restores this marker so that a
        /// status given for one recording session is not passed to EndEditDictation for the next
        /// one.
        /// </summary>
        private DictationStatus originalDictationStatus = (DictationStatus)(-1);

        /// <summary>
        /// When true, SetMicDevice skips choosing among the PC microphones and goes straight to
        /// polling the attached device for its microphone name.
        /// </summary>
        private bool needMicChange = false;

        /// <summary>
        /// 参照用の、Playerの初期化終了を通知するイベントハンドラ
        /// </summary>
        private event InitializeToRecordEndEventHandler initializeToRecordEndEvent;

        /// <summary>
        /// Signature of initializeToRecordEndEvent, which is raised only through
        /// OnInitializeToRecordEndEvent with this wrapper as sender.
        /// </summary>
        public delegate void InitializeToRecordEndEventHandler(object sender, InitializeToRecordEndEventArgs e);

        /// <summary>
        /// 編集ファイル保存開始のイベントハンドラ
        /// </summary>
		public event EventHandler StartToSave;

		/// <summary>
		/// モード変更要求をセットのイベントハンドラ
		/// </summary>
		private event EventHandler startModeChange;

		/// <summary>
		/// Playerのラッパークラスのコンストラクタ。
		/// </summary>
		public PlayerWrapper()
        {
			Log.Output(Log.LogType.Info, "PlayerWrapper", "PlayerWrapper", "コンストラクタが呼ばれました。");
            // The wrapper creates and owns this player for its whole lifetime. Dispose later
            // disposes it, and every other member assumes it is present.
            this.player = new Player();
            this.player.SpeakerSynchronize = true;

            this.updateStateArgs = new UpdateStateEventArgs(PlayerState.Close);
            // Each player notification goes to a Player_* handler below, which forwards it to the
            // matching private delegate. Consumers attach to those delegates through this class's
            // own public event accessors. Dispose removes the relays it lists before disposing the
            // player.
            this.player.UpdateDuration += new NumericValueEventHandler(this.Player_UpdateDuration);
            this.player.UpdatePosition += new NumericValueEventHandler(this.Player_UpdatePosition);
            this.player.UpdateState += new UpdateStateEventHandler(this.Player_UpdateState);
            this.player.UpdateLevel += new UpdateLevelEventHandler(this.Player_UpdateLevel);
            this.player.UpdateDevice += new EventHandler(this.Player_UpdateDevice);
			this.player.UpdateIndexMark += new EventHandler(this.Player_UpdateIndexMark);
			this.player.UpdateVerbalComment += new EventHandler(this.Player_UpdateVerbalComment);
			this.player.OpenProcessEnded += new EventHandler(this.player_OpenProcessEnded);
            this.player.UpdateInstructionCommentPlay += new EventHandler(this.Player_UpdateInstructionCommentPlay);
            this.player.SpeakerNotificationEventHandler += new EventHandler(SpeakerNotification);

            // No device is attached until the Device setter runs. Until then buttonType holds the
            // raw value 250 cast to ButtonType, and mode and supported-mode values stay 0, so
            // canChangeDeviceMode stays false.
            this.device = null;
            this.modeKind = 0;
            this.buttonType = (DSS.DeviceOperation.ButtonType)250;
            this.modeChanged = false;

            // Restores the last playback settings from user data. Speed is stored as a percentage,
            // so uiSpeed 150 becomes SpeedFilterSetting 1.5. Without user data, the else branch
            // falls back to volume 100, speed 1.0, noise cancellation off and tone 0.
            this.usrOtherData = UtilDataManager.GetInstance().UserOtherSettings;
            if (usrOtherData != null)
            {
                this.player.SpeakerVolume = (int)this.usrOtherData.uiVolume;
                this.player.SpeedFilterSetting = this.usrOtherData.uiSpeed / (double)100;
                this.player.NoiseCancelSetting = (NCParam)this.usrOtherData.uiNoiseCancellation;
                this.player.ToneControlSetting = (int)this.usrOtherData.uiTone;
            }
            else
            {
                Log.Output(Log.LogType.Error, "PlayerWrapper", "PlayerWrapper", "Other Settingオプションマネージャ情報が取得できませんでした。");
                this.player.SpeakerVolume = 100;
                this.player.SpeedFilterSetting = 1.0;
                this.player.NoiseCancelSetting = NCParam.Off;
                this.player.ToneControlSetting = 0;
            }

            this.supportSetMode = 0;
            this.canChangeDeviceMode = false;

            this.blnAudioCapture = false;

            this.recordMode = false;
            this.status = DictationStatus.Standard;
            this.autoSend = false;

            // ホストコントロールを作成する
            this.invokeControl = new System.Windows.Forms.Control();
            // Creating the handle here, on the constructing thread, gives SetMicDevice a target
            // for BeginInvoke. BeginInvoke needs a created handle, and the completion handler then
            // runs on this thread even when the mic lookup runs on a worker thread.
            this.invokeControl.CreateControl();

            this.newDictation = false;

            // The option manager is read once here. Later changes reach file naming only through
            // the ComposeFileName object itself.
            this.composeFileName = new ComposeFileName(UtilDataManager.GetInstance().OptionManager);

            // This is the rewind action that Rev passes to the player. No member of this class
            // changes it afterwards.
            this.rewindAction = RewindAction.CheckOrFF;

            // All four remembered button states start as Close. FastForwardGUIButton and
            // RewindGUIButton shift them by one on every press.
            this.prevREWState = PlayerState.Close;
            this.prevFFState = PlayerState.Close;
            this.prev2REWState = PlayerState.Close;
            this.prev2FFState = PlayerState.Close;

			this.setMicDeviceThread = null;

            // Applies the winding speeds, the cue and review switch and auto-backspace last. If
            // the playback options cannot be read, those player settings are left as the player
            // set them.
            this.RestoreOptionManagerData();
        }

        /// <summary>
        /// The finalizer has an empty body. The event unsubscription and the disposal of the player
        /// happen only when Dispose is called.
        /// </summary>
        ~PlayerWrapper()
		{
		} 


        /// <summary>
        /// Default save folder returned by GetEditableDictation in ReadyOpenDictationToRecord. It
        /// is null before a recording is readied, and null again after any readying that does not
        /// set it, such as audio capture.
        /// </summary>
        public FolderReference DefaultSaveFolder
        {
            get
            {
                return this.defaultSaveFolder;
            }
        }
        /// <summary>
        /// PendingToPlayToggleの操作
        /// </summary>
        public bool PendingToPlay
        {
            // Set by Play, PlayStop and InstCommentWaiteOpen's sibling paths when the player is
            // left in WaitOpen. player_OpenProcessEnded reads it, clears it and calls Play once
            // opening ends. Stop and the open methods clear it.
            get
            {
                return this.pendingToPlay;
            }
            set
            {
                this.pendingToPlay = value;
            }
        }
        /// <summary>
        /// PendingToPlayInstCommToggleの操作
        /// </summary>
        public bool PendingToInstPlay
        {
            // When true at the end of an open, player_OpenProcessEnded calls PlayInstComment.
            // InstCommentWaiteOpen sets it from the player state, and InitializeToPrepare and
            // PlayInstComment clear it.
            get
            {
                return this.pendingToInstPlay;
            }
            set
            {
                this.pendingToInstPlay = value;
            }
        }

        /// <summary>
        /// 新規録音開始時のファイル採番を行うプロパティ。
        /// </summary>
        public int NewRecordingNo
        {
            // Lets a caller replace the number End compares with the live counter. Setting it to a
            // value the counter never holds disables End's rollback.
            set
            {
                this.newRecordingNo = value;
            }
        }

        /// <summary>
        /// 現在の録音番号を設定するプロパティ。
        /// </summary>
        public int CurrentRecordingNo
        {
            // Lets a caller replace the number that End writes back to the counter when it rolls
            // back.
            set
            { 
                this.curRecordingNo = value;
            }
        }

        /// <summary>オープン進捗通知ハンドラ</summary>
		public event NumericValueEventHandler OpenProgress
		{
			add
			{
				// Attached directly to the player's event, so handlers receive the player as
				// sender, not this wrapper.
				this.player.OpenProgress += value;
			}
			remove
			{
				this.player.OpenProgress -= value;
			}
		}

		/// <summary>更新イベント</summary>
		public event NumericValueEventHandler SaveProgress
		{
			add
			{
				// Passed straight to the player like OpenProgress. SaveDictation raises
				// StartToSave before the player starts reporting progress here.
				this.player.SaveProgress += value;
			}
			remove
			{
				this.player.SaveProgress -= value;
			}
		}

        /// <summary>
        /// ロックされているかどうかを調べる
        /// </summary>
        public bool Locked
        {
            // Only InitializeToRecordEnd and End use this flag. A value set here between those two
            // calls is what End writes onto the dictation.
            get
            {
                return this.locked;
            }
            set
            {
                this.locked = value;
            }
        }

        /// <summary>
        /// ２つ前の巻き戻し
        /// </summary>
        public PlayerState Prev2REWState
        {
            // Value that prevREWState held before the latest RewindGUIButton press, that is, the
            // state at the press before last.
            get
            {
                return prev2REWState;
            }

        }

        /// <summary>
        /// ２つ前の早送り
        /// </summary>
        public PlayerState Prev2FFState
        {
            // Value that prevFFState held before the latest FastForwardGUIButton press. Rewind
            // presses do not change it.
            get
            {
                return prev2FFState;
            }
        }

        /// <summary>
        /// 編集ファイル名（拡張子込み）
        /// </summary>
        public string EdittedFileName
        {
            // Reads the same field as FinishedFileName, so both properties always return the same
            // name.
            get
            {
                return this.FinishedFileName;
            }
            set
            {
                // The value passes through FinishedFileName's extension handling first. The
                // player's file name is changed only for a new dictation or outside record mode,
                // so editing an existing recording keeps the player's name while End still
                // receives the new name.
                this.FinishedFileName = value;

                if (this.newDictation || (!recordMode))
                {
                    // The normalised field is pushed, not the raw value. If FinishedFileName
                    // ignored the value, the player gets the previous name again.
                    this.player.FileName = this.edittedFileName;
                }
            }
        }

        /// <summary>
        /// 最終ファイル名(保存先変更で保存された場合の名称を提示する)
        /// </summary>
        public string FinishedFileName
        {
            get
            {
                return this.edittedFileName;
            }
            set
            {
                // Null values are ignored, and so is any value while no dictation is open, because
                // the extension check below needs the open dictation's audio format and encryption
                // flag.
                if ((value == null) || (this.player.CurrentDictation == null))
                {
                    return;
                }

                // The first name ever stored is taken exactly as given, with no extension check at
                // all.
                if (this.edittedFileName == null)
                {
                    this.edittedFileName = value;
                }
                else
                {
                    string viewFileExt = System.IO.Path.GetExtension(this.edittedFileName);
                    string newFileExt = System.IO.Path.GetExtension(value);
                    // A value without an extension keeps the previous one. With a current name of
                    // "a.dss", the value "b" gives "b.dss". Otherwise the value's own extension is
                    // used.
                    if (newFileExt == "")
                    {
                        newFileExt = viewFileExt;
                    }

                    this.edittedFileName = System.IO.Path.GetFileNameWithoutExtension(value) + newFileExt;

                    // ファイル拡張子の正当性をチェックし、正しくない場合には修正する
                    // デバイスからの取得時にエンコードを変更していて不正なファイル名が返ってくる
                    // 場合の対処
                    viewFileExt = newFileExt;
                    // The expected extension comes from the player's audio format and the
                    // dictation's encryption flag. When it differs from the name's extension
                    // (compared case-insensitively), it is appended rather than substituted, so
                    // "b.wav" with an expected ".dss" becomes "b.wav.dss".
                    newFileExt = AudioUtilities.GetAudioFormatExtension(this.player.AudioFormat, this.player.CurrentDictation.IsEncrypted);
                    if (newFileExt.ToLower() != viewFileExt.ToLower())
                    {
                        this.edittedFileName += newFileExt;
                    }
                }
            }
        }

        /// <summary>
        /// 新規ファイル作成かどうか
        /// </summary>
        public bool NewDictation
        {
            get
            {
                return newDictation;
            }
            set
            {
                this.newDictation = value;
            }
        }

        /// <summary>
        /// 編集中のディクテーションの重要度（優先度）を取得/変更する。
		/// </summary>
		/// <returns>優先度を現すColor型</returns>
		public DssPriorityStatus Priority
		{
			// UI表示部分、ファイルネーム編集
			// 呼出箇所の例>dictationInfoPanel.Priority = value;

			get
			{
				return this.player.Priority;
			}
			set
			{
				this.player.Priority = value;
			}
		}

        /// <summary>
        /// 録音中のマイクデバイスタイプを取得するプロパティ。
        /// </summary>
        public OpenMode OpenMode
        {
            get
            {
                return this.player.OpenMode;
            }
        }

        /// <summary>
        /// ディクテーションの状態を設定するプロパティ。
        /// </summary>
        /// <remarks>この値により自動でAutoSendが行われるか否かが変わる。</remarks>
        public DictationStatus Status
        {
            // End passes this status to EndEditDictation. A value of Standard also lets End roll
            // back the recording number of a new dictation.
            set
            {
                this.status = value;
            }
        }

        /// <summary>自動送信機能フラグの設定</summary>
        public bool AutoSending
        {
            set
            {
                this.autoSend = value;
            }
        }

        /// <summary>
        /// レコードモードの取得
        /// </summary>
        public bool IsRecoedMode
        {
            // True only between InitializeToRecord and the next Initialize or InitializeToPrepare,
            // which clear it. End reads it to decide whether to hand the dictation to
            // EndEditDictation.
            get
            {
                return this.recordMode;
            }
        }

        /// <summary>
        /// 録音中のマイクデバイスタイプを取得するプロパティ。
		/// </summary>
		public DeviceType MicrophoneDeviceType
		{
			get
			{
				return this.player.MicrophoneDeviceType;
			}
		}

        /// <summary>
        /// 録音中のマイクデバイスのフレンドリ名を取得するプロパティ。
		/// </summary>
		public string MicrophoneDevice
		{
			get
			{
				return this.player.MicrophoneDevice;
			}
		}

        /// <summary>
        /// モードの切り替えができるかどうか
        /// </summary>
        public bool ModeChanged
        {
            get
            {
                return this.modeChanged;
            }
        }

		/// <summary>
		/// 録音中のマイクデバイスタイプを取得するプロパティ。
		/// </summary>
		public DeviceType SpeakerDeviceType
		{
			get
			{
				return this.player.SpeakerDeviceType;
			}
		}

        /// <summary>
        /// このマシンはマイクモードの切り替え可能かどうか。（true:切り替え可能、false:切り替え不可能）
        /// </summary>
        public bool ChangeDeviceMode
        {
            get
            {
                return canChangeDeviceMode;
            }
        }

		/// <summary>
		///  現在のファイル名を取得/設定します。
		/// </summary>
		public string FileName
		{
			get
			{
				return player.FileName;
			}
			set
			{
				player.FileName = value;
			}
		}

		/// <summary>
		/// verbal Comment 録音中かどうかを取得します。
		/// </summary>
		public bool IsStartVerbalComment
		{
			get
			{
				return player.IsStartVerbalComment;
			}
		}

		/// <summary>
		/// 現在再生中のジョブグループ情報
		/// </summary>
		public JobData CurrentJobData
		{
			get
			{
				if (player != null)
				{
					return player.CurrentJobData;
				}
				return new JobData();
			}
			set
			{
				if (player != null)
				{
					player.CurrentJobData = value;
				}
			}
		}

		/// <summary>
		/// 新規録音オーディオフォーマット
		/// </summary>
		public AudioFormat NewRecordingAudioFormat
		{
			get
			{
				if (player != null)
				{
					return this.player.NewRecordingAudioFormat;
				}
				return AudioFormat.Dss;
			}
			set
			{
				if (player != null)
				{
					this.player.NewRecordingAudioFormat = value;
				}
			}
		}

        /// <summary>
        /// Playerオブジェクトにオリジナルのディクテーションステータスを設定します
        /// </summary>
        public DictationStatus OriginalDictationStatus
        {
            set
            {
                this.originalDictationStatus = value;
            }

            get
            {
                return this.originalDictationStatus;
            }
        }

		/// <summary>
		/// PlayerのState情報
		/// </summary>
		public PlayerState State
		{
			get
			{
                if (player != null)
                {
                    return this.player.State;
                }
                return PlayerState.Close;
            }
		}

		/// <summary>
		/// LibDevice.Deviceオブジェクトの取得／変更
		/// </summary>
		public Device Device
		{
			get
			{
				return this.device;
			}
			set
			{
                // A different device object (compared by reference) clears modeChanged. ChangeMode
                // may then switch the new device, and End will not restore a mode on a device this
                // wrapper never switched.
                if (this.device != value)
                {
                    this.modeChanged = false; // 今回のデバイスに対しては、まだモードを変更していない
                }

				this.device = value;
				if (this.device != null)
				{
                    // Mode, button type and supported modes are read only while the device's
                    // critical section is held. If it cannot be entered, the old values stay, and
                    // canChangeDeviceMode is recomputed from the old supportSetMode.
                    using (AutoCriticalSection ac = new AutoCriticalSection(this.device))
                    {
                        if(ac.IsEnable())
                        {
                            // デバイスの現在のモードを取得
                            this.device.GetMode(out this.modeKind);
                            // ボタンタイプを取得
                            this.device.GetButtonType(out this.buttonType);
                            // 変更可能モードを取得
                            this.device.GetSupportSetMode(out this.supportSetMode);
                        }
                    }
                    
					// 変更可能なマイクモード（true:Preモード/Staモードともに切り替え可能、false:変更不可）
                    // モードボタン設定が、プリモードとスタンダードモード切り替えに
                    // 対応しているかどうかで判断する。
                    this.canChangeDeviceMode = CommonMethods.GetCanChangeDeviceMode(this.supportSetMode);
				}
				else
				{
					// With null, the mode, button type, supported modes and canChangeDeviceMode
					// keep their earlier values, and only this warning is written.
					Log.Output(Log.LogType.Warn, "PlayerWrapper", "Device", "デバイスが設定されませんでした。");
				}
			}
        }

        /// <summary>
        /// オーディオ入力感度
        /// </summary>
		public AudioRecSense RecordingSensitive
		{
			get
			{
                if (player != null)
                {
                    return this.player.RecordingSensitive;
                }
                return AudioRecSense.Dictation;
            }
			set
			{
				// Unlike the getter, the setter has no null check on the player.
				this.player.RecordingSensitive = value;
			}
        }

        /// <summary>
        /// オープンしているディクテーション
        /// </summary>
        public DictationReference CurrentDictation
        {
            get
            {
                if (player != null)
                {   
                    return this.player.CurrentDictation;
                }
                return null;
            }
        }

        /// <summary>
        /// 挿入録音中かどうか
        /// </summary>
        public bool InsertRecording
        {
            get
            {
                if (player != null)
                {
                    return this.player.InsertRecording;
                }
                return false;
            }
            set
            {
				if (player != null)
				{
                    this.player.InsertRecording = value;
                }
            }
        }

        /// <summary>
        /// verbal commentの一覧
        /// </summary>
        public DssVerbalComment[] VerbalComments
        {
			get
			{
                if (player != null)
                {
				    return this.player.VerbalComments;
                }
                return null;
			}
        }

        /// <summary>
        /// 現在位置
        /// </summary>
        public int Position
        {
			get
			{
				if (this.player != null)
				{
					return this.player.Position;
				}
				return 0;
			}
			set
			{
				if (this.player != null)
				{
					this.player.Position = value;
				}
			}
        }

        /// <summary>編集対象のディクテーション</summary>
		public DictationReference Dictation
		{
			get
			{
				return this.dictation;
			}
			set
			{
				this.dictation = value;
			}
		}

		/// <summary>Folder情報</summary>
		public FolderReference Folder
		{
			get
			{
				return this.folder;
			}
			set
			{
				this.folder = value;
			}
		}

        /// <summary>音量(- 100 - 100)　のInit値を設定</summary>
        public int VolumeInitValue
        {
            get
            {
                return player.SpeakerVolume;
            }
            set
            {
                // The value goes to the player first, and then the player's own reading is saved.
                // The stored setting therefore mirrors what the player accepted rather than the
                // raw input.
                player.SpeakerVolume = value;

                this.usrOtherData = UtilDataManager.GetInstance().UserOtherSettings;
                if (this.usrOtherData != null)
                {
                    this.usrOtherData.uiVolume = (uint)player.SpeakerVolume;
                }
                else
                {
                    Log.Output(Log.LogType.Error, "PlayerWrapper", "VolumeInitValue", "Other Settingオプションマネージャ情報が取得できませんでした。");
                }
            }
        }

        /// <summary>速度(0.5 - 2.0倍)のInit値を設定</summary>
        public double SpeedInitValue
        {
            get
            {
                return player.SpeedFilterSetting;
            }
            set
            {
                player.SpeedFilterSetting = value;

                this.usrOtherData = UtilDataManager.GetInstance().UserOtherSettings;
                if (this.usrOtherData != null)
                {
                    // Stored as a percentage. A speed of 1.25 becomes 125, and the cast truncates,
                    // so 1.255 (125.4999… as a double) stores 125.
                    this.usrOtherData.uiSpeed = (uint)(player.SpeedFilterSetting * 100);
                }
                else
                {
                    Log.Output(Log.LogType.Error, "PlayerWrapper", "SpeedInitValue", "Other Settingオプションマネージャ情報が取得できませんでした。");
                }
            }
        }

        /// <summary>ノイズキャンセル(none/low/middle/high)のInit値を設定</summary>
        public NCParam NoiseInitValue
        {
            get
            {
                return player.NoiseCancelSetting;
            }
            set
            {
                player.NoiseCancelSetting = value;

                this.usrOtherData = UtilDataManager.GetInstance().UserOtherSettings;
                if (this.usrOtherData != null)
                {
                    // Saved as the numeric value of the NCParam member the player reports, which
                    // the constructor casts back to NCParam.
                    this.usrOtherData.uiNoiseCancellation = (uint)player.NoiseCancelSetting;
                }
                else
                {
                    Log.Output(Log.LogType.Error, "PlayerWrapper", "NoiseInitValue", "Other Settingオプションマネージャ情報が取得できませんでした。");
                }
            }
        }

        /// <summary>トーン（-3 ～ +3）のInit値を設定</summary>
        public int ToneInitValue
        {
            get
            {
                return player.ToneControlSetting;
            }
            set
            {
                player.ToneControlSetting = value;

                this.usrOtherData = UtilDataManager.GetInstance().UserOtherSettings;
                if (this.usrOtherData != null)
                {
                    // A negative tone is stored as its unsigned bit pattern, so -1 becomes
                    // 4294967295. The constructor's int cast turns that back into -1.
                    this.usrOtherData.uiTone = (uint)player.ToneControlSetting;
                }
                else
                {
                    Log.Output(Log.LogType.Error, "PlayerWrapper", "ToneInitValue", "Other Settingオプションマネージャ情報が取得できませんでした。");
                }
            }
        }

        /// <summary>
        /// インデックスマークの一覧を取得
        /// </summary>
        public int[] IndexMarks
        {
            get
            {
                return this.player.IndexMarks;
            }
        }

        /// <summary>ディクテート時間(msec)を取得</summary>
		public int Duration
		{
			get
			{
				return this.player.Duration;
			}
		}

        /// <summary>
        /// 本体成分の時間（挿入録音時に有用）
        /// </summary>
        public int DurationOfMain
        {
            get
            {
                return player.DurationOfMain;
            }
        }

        /// <summary>
        /// 無音部分のVCVAが有効かどうかを調べる
        /// </summary>
        public bool EnableVcva
        {
            get
            {
                return this.player.EnableVcva;
            }
            set
            {
                this.player.EnableVcva = value;
            }
        }

        /// <summary>
        /// VCVAのレベルを取得・設定する
        /// </summary>
        public int VcvaLevel
        {
            get
            {
                return this.player.VcvaLevel;
            }
            set
            {
                this.player.VcvaLevel = value;
            }
        }

        /// <summary>
        /// 自動逆戻し時間（msec）を取得・設定する
        /// </summary>
        public int AutoBackSpace
        {
            get
            {
                return this.player.AutoBackSpace;
            }
            set
            {
                this.player.AutoBackSpace = value;
            }
        }

        /// <summary>
        /// 本体成分に録音可能な状態かどうか
        /// </summary>
        public bool IsSupportRecording
        {
            get
            {
                return this.player.IsSupportRecording;
            }
        }

        /// <summary>
        /// Audio Captureの場合はtrue、それ以外はfalse
        /// </summary>
        public bool AudioCaptureMode
        {
            get
            {
                return this.blnAudioCapture;
            }
        }

        /// <summary>
        /// 部分消去を開始しているかどうか
        /// </summary>
        public bool IsStartPartialErase
        {
            get
            {
                return this.player.IsStartPartialErase;
            }
        }

        /// <summary>
        /// Asio・Wave再生時の録音デバイスの再取得の要否
        /// サウンドデバイス変更情報からオープンした場合はtrue
        /// </summary>
        public bool NeedMicrophoneChange
        {
            get
            {
                return this.needMicChange;
            }
            set
            {
                this.needMicChange = value;
            }
        }

        /// <summary>
        /// リンク再生等による再生動作かどうか
        /// </summary>
        public bool IsStandAlonePlayStart
        {
            get
            {
                return this.player.IsStandAlonePlay;
            }
            set
            {
                this.player.IsStandAlonePlay = value;
            }
        }

		/// <summary>更新イベント</summary>
		public event UpdateStateEventHandler UpdateState
		{
			add
			{
				// Player_UpdateState invokes this delegate with the player's own sender and args.
				// UpdateStateWrapper, in contrast, carries this wrapper and usually null args.
				this.updateState += value;
			}
			remove
			{
				this.updateState -= value;
			}
        }

        /// <summary>処理終了イベント</summary>
        public event EventHandler OpenEnded
        {
            add
            {
                // Raised by player_OpenProcessEnded. That covers the player's own open completion
                // and the failure and new-dictation paths of ReadyOpenDictationToRecord and
                // OpenDictationToRecord, which pass a null sender and
                // InitializeToRecordEndEventArgs carrying the result code.
                this.openProcessEnded += value;
            }
            remove
            {
                this.openProcessEnded -= value;
            }
        }

		/// <summary>更新イベント</summary>
		public event UpdateLevelEventHandler UpdateLevel
		{
			add
			{
				this.updateLevel += value;
			}
			remove
			{
				this.updateLevel -= value;
			}
		}

		/// <summary>
		/// コントロールボタンの状態が更新されたときに発生するイベント
		/// </summary>
		public event EventHandler UpdateDevice
		{
			add
			{
				this.updateDevice += value;
			}
			remove
			{
				this.updateDevice -= value;
			}
		}

		/// <summary>
		/// インデックスマークが更新されたときに発生するイベント
		/// </summary>
		public event EventHandler UpdateIndexMark
		{
			add
			{
				this.updateIndexMark += value;
			}
			remove
			{
				this.updateIndexMark -= value;
			}
		}

		/// <summary>
		/// verbal commentが更新されたときに発生するイベント
		/// </summary>
		public event EventHandler UpdateVerbalComment
		{
			add
			{
				this.updateVerbalComment += value;
			}
			remove
			{
				this.updateVerbalComment -= value;
			}
		}

		/// <summary>更新イベント</summary>
		public event NumericValueEventHandler UpdateDuration
		{
			add
			{
				this.updateDuration += value;
			}
			remove
			{
				this.updateDuration -= value;
			}
		}

		/// <summary>更新イベント</summary>
		public event NumericValueEventHandler UpdatePosition
		{
			add
			{
				this.updatePosition += value;
			}
			remove
			{
				this.updatePosition -= value;
			}
        }

        /// <summary>更新イベント</summary>
        public event EventHandler UpdateStateWrapper
        {
            add
            {
                // Raised by OnUpdateState with this wrapper as sender and null args. It fires
                // after any failing transport call and at the end of Initialize,
                // InitializeToPrepare and InitializeToRecordEnd, as a cue to re-read the player
                // state.
                this.updateStateWrapper += value;
            }
            remove
            {
                this.updateStateWrapper -= value;
            }
        }

        /// <summary>
        /// インストラクションコメントが更新されたときに発生するイベント
        /// </summary>
        public event EventHandler UpdateInstructionCommentPlay
        {
            add
            {
                this.updateInstructionCommentPlay += value;
            }
            remove
            {
                this.updateInstructionCommentPlay -= value;
            }
        }

        /// <summary>
        /// リセット終わったら通知を受取る
        /// </summary>
        public event EventHandler SetMicCompleted
        {
            add
            {
                // Raised from SetMicCompletedHandler. When the handler is posted by SetMicDevice
                // through BeginInvoke, it runs on invokeControl's thread. When ChangeMode calls it
                // directly, it runs on the caller's thread.
                this.setMicCompleted += value;
            }
            remove
            {
                this.setMicCompleted -= value;
            }
        }

		/// <summary>
		/// モードチェンジ要求を通知するイベントハンドラ
		/// </summary>
		public event EventHandler StartModeChange
		{
			add
			{
				// Raised by ChangeMode right after it asks the device to switch mode, with this
				// wrapper as sender.
				this.startModeChange += value;
			}
			remove
			{
				this.startModeChange -= value;
			}
		}


		/// <summary>
		/// 挿入録音状態にできるかどうか
		/// </summary>
		/// <returns>挿入録音状態にできるかどうか</returns>
		public bool IsExecuteChangeRecordingSensitive(out bool isSupportedCloseTalk)
		{
			return player.IsExecuteChangeRecordingSensitive(out isSupportedCloseTalk);
		}

        /// <summary>
        /// マイクデバイスの数を取得
        /// </summary>
        /// <returns>マイクデバイスの数</returns>
        public int GetAllMicrophoneDeviceCount()
        {
            return this.player.GetAllMicrophoneDeviceCount();
        }

        /// <summary>
        /// スピーカデバイスの数を取得
        /// </summary>
        /// <returns>スピーカデバイスの数</returns>
        public int GetAllSpeakerDeviceCount()
        {
            return this.player.GetAllSpeakerDeviceCount();
        }

        /// <summary>
        /// インストラクションコメントがあるかどうか
        /// </summary>
        /// <returns></returns>
        public bool HasInstructionComment()
        {
            return this.player.HasInstructionComment();
        }

        /// <summary>
        /// 本体音声が含まれているかどうか
        /// </summary>
        /// <returns></returns>
        public bool HasMainVoice()
        {
            return this.player.HasMainVoice();
        }

        /// <summary>
        /// 編集したかどうかを調べる
        /// </summary>
        public bool IsEdited
        {
            get
            {
                return this.player.IsEdited;
            }
        }

        /// <summary>
        /// 本体編集したかどうかを調べる
        /// </summary>
        public bool IsEditedOfMain
        {
            get
            {
                return this.player.IsEditedOfMain;
            }
        }

        /// <summary>
        /// 再生機器のデバイス一覧を取得する
        /// </summary>
        /// <param name="devices">デバイス一覧</param>
        /// <param name="type">デバイスタイプ</param>
        public void GetSpeakerDevices(out string[] devices, DeviceType type)
        {
            this.player.GetSpeakerDevices(out devices, type);
        }

        /// <summary>
        /// 録音機器のデバイス一覧を取得する
        /// </summary>
        /// <param name="devices">デバイス一覧</param>
        /// <param name="type">デバイスタイプ</param>
        public void GetMicrophoneDevices(out string[] devices, DeviceType type)
        {
            this.player.GetMicrophoneDevices(out devices, type);
        }

        /// <summary>
        /// スピーカデバイスのタイプを取得する（通常/Minozaスピーカ）
        /// </summary>
        /// <param name="types">デバイスタイプの配列（デバイスの数だけ）</param>
        public void GetAllSpeakerDevicesType( out DeviceType[] types)
        {
            // Classifies each name from the player's full speaker list. Names the device
            // controller recognises become DeviceType.Company and all others become Other, so the
            // array lines up index by index with GetSpeakerDevices(All). The result is null, not
            // empty, when nothing is listed.
            string[] devices = null;
            this.player.GetSpeakerDevices(out devices, DeviceType.All);

            if ((devices == null) || (devices.Length == 0))
            {
                Log.Output(Log.LogType.Warn, "PlayerWrapper", "GetAllSpeakerDevicesType", "スピーカデバイスが繋がっていません。");
                types = null;
            }
            else
            {
                types = new DeviceType[devices.Length];
                for (int n = 0; n < devices.Length; n++)
                {
                    if (DeviceController.IsMinozaAudio(devices[n]))
                    {
                        types[n] = DeviceType.Company;
                    }
                    else
                    {
                        types[n] = DeviceType.Other;
                    }
                }
            }
        }

        /// <summary>
        /// スピーカデバイスを取得する
        /// </summary>
        /// <returns></returns>
        public string SpeakerDevice
        {
            get
            {
                return this.player.SpeakerDevice;
            }
        }

        /// <summary>
        /// 挿入録音可能かどうか
        /// </summary>
        /// <returns></returns>
        public bool IsEnableMicrophoneSensitive()
        {
            return this.player.IsEnableMicrophoneSensitive();
        }

        /// <summary>
        /// マイクデバイスのタイプを取得する（通常/Minozaマイク）
        /// </summary>
        /// <param name="types">デバイスタイプの配列（デバイスの数だけ）</param>
        public void GetAllMicrophoneDevicesType(out DeviceType[] types)
        {
            // Same classification for the full microphone list. The result lines up index by index
            // with GetMicrophoneDevices(All), and it is null when no microphone is listed.
            string[] devices = null;
            this.player.GetMicrophoneDevices(out devices, DeviceType.All);

            if ((devices == null) || (devices.Length == 0))
            {
                Log.Output(Log.LogType.Warn, "PlayerWrapper", "GetAllMicrophoneDevicesType", "マイクデバイスが繋がっていません。");
                types = null;
            }
            else
            {
                types = new DeviceType[devices.Length];
                for (int n = 0; n < devices.Length; n++)
                {
                    if (DeviceController.IsMinozaAudio(devices[n]))
                    {
                        types[n] = DeviceType.Company;
                    }
                    else
                    {
                        types[n] = DeviceType.Other;
                    }
                }
            }
        }

        /// <summary>
        /// 次のインデックスマーク/ヴァーバルコメントマークへの位置を移動
        /// </summary>
        /// <returns>移動先の位置</returns>
        public int MoveNextPoint()
        {
            int oldPosition = this.player.Position;
            // 録音中状態であるかどうか
            if (this.player.State == PlayerState.Recording)
            {
                // While recording, nothing moves and the current position is returned unchanged.
                return this.player.Position;
            }
            
            // 次のインデックスマーク位置への移動ができるかどうか
            bool state1 = this.player.IsExecuteMoveNextIndexMark();
            // 次のヴァーバルコメント位置への移動ができるかどうか
            bool state2 = this.player.IsExecuteMoveNextVerbalComment();

            // With both an index mark and a verbal comment ahead, both flags go to the player's
            // combined MoveNextPoint. Otherwise only the kind that is available is used, and with
            // neither the position stays put.
            if (state1 && state2)
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "MoveNextPoint", "インデックス・ヴァーバルコメントマーク移動実行可能。");
                this.player.MoveNextPoint(true, true);
            }
            else if (state1)
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "MoveNextPoint", "インデックスマーク移動実行可能。");
                this.player.MoveNextIndexMark();
            }
            else if (state2)
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "MoveNextPoint", "ヴァーバルコメントマーク移動実行可能。");
                this.player.MoveNextVerbalComment();
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "MoveNextPoint", "移動実行不可能。");
            }

            if ((state1 == true) || (state2 == true))
            {
                // After any jump, a running rewind, fast-forward, review or cue is stopped, so the
                // position is left at the point just reached. Only a failing Stop raises
                // UpdateStateWrapper.
                if ((this.player.State == PlayerState.Rewind) ||
                    (this.player.State == PlayerState.FastForward) ||
                    (this.player.State == PlayerState.Review) ||
                    (this.player.State == PlayerState.Cue))
                {
                    if (this.player.Stop() != ResultCode.SUCCESS)
                    {
                        this.OnUpdateState(null);
                    }
                }
            }

            // The position is read after the move and any stop, so the caller gets the final
            // location in milliseconds.
            return this.player.Position;
		}

        /// <summary>
		/// インストラクションコメントを削除できるかどうか
		/// </summary>
		public bool IsExecuteDeleteInstructionComment()
		{
			return player.IsExecuteDeleteInstructionComment();
		}

		/// <summary>
		/// 現在のインストラクションコメントを削除する
		/// </summary>
		public void DeleteInstructionComment()
		{
			player.DeleteInstructionComment();
		}

        /// <summary>
        /// 前のインデックスマーク/ヴァーバルコメントマークへの位置を移動
        /// </summary>
        /// <returns>移動先の位置</returns>
        public int MovePreviousPoint()
        {
            int oldPosition = this.player.Position;
            // 録音中状態であるかどうか
            if (this.player.State == PlayerState.Recording)
            {
                // While recording, the method returns at once without checking whether a move is
                // possible.
                return this.player.Position;
            }

            // 前のインデックスマーク位置への移動ができるかどうか
            bool state1 = this.player.IsExecuteMovePreviousIndexMark();
            // 前のヴァーバルコメント位置への移動ができるかどうか
            bool state2 = this.player.IsExecuteMovePreviousVerbalComment();

            // Chooses the move in the same way as MoveNextPoint: the combined call when both kinds
            // lie behind, otherwise the single available kind.
            if (state1 && state2)
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "MovePreviousPoint", "インデックス・ヴァーバルコメントマーク移動実行可能。");
                this.player.MovePreviousPoint(true, true);
            }
            else if (state1)
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "MovePreviousPoint", "インデックスマーク移動実行可能。");
                this.player.MovePreviousIndexMark();
            }
            else if (state2)
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "MovePreviousPoint", "ヴァーバルコメントマーク移動実行可能。");
                this.player.MovePreviousVerbalComment();
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "MovePreviousPoint", "移動実行不可能。");
            }

            // As in MoveNextPoint, any winding, review or cue is stopped after a successful jump
            // backwards.
            if ((state1 == true) || (state2 == true))
            {
                if ((this.player.State == PlayerState.Rewind) ||
                    (this.player.State == PlayerState.FastForward) ||
                    (this.player.State == PlayerState.Review) ||
                    (this.player.State == PlayerState.Cue))
                {
                    if (this.player.Stop() != ResultCode.SUCCESS)
                    {
                        this.OnUpdateState(null);
                    }
                }
            }

            return this.player.Position;
		}

        /// <summary>
        /// ディクテーションファイルの先頭へ移動する
        /// </summary>
        public void SkipToStart()
        {
            PlayerState currentState = this.player.State;

            ResultCode err1 = ResultCode.SUCCESS;
            ResultCode err2 = ResultCode.SUCCESS;

            Log.Output(Log.LogType.Info, "PlayerWrapper", "SkipToStart", "Playerの状態は{0}です。", currentState);
            // In Stop, WaitOpen and Play the position only moves. Rewind and FastForward move and
            // then stop. Review and Cue move and then switch to Play. Recording and other states
            // make no call, leaving both codes SUCCESS.
            if ((currentState == PlayerState.Stop) ||
                (currentState == PlayerState.WaitOpen) ||
                (currentState == PlayerState.Play))
            {
                err1 = this.player.MoveTopPosition();
            }
            else if ((currentState == PlayerState.Rewind) ||
                     (currentState == PlayerState.FastForward))
            {
                err1 = this.player.MoveTopPosition();
                err2 = this.player.Stop();
            }
            else if ((currentState == PlayerState.Review) ||
                     (currentState == PlayerState.Cue))
            {
                err1 = this.player.MoveTopPosition();
                err2 = this.player.Play();
            }

            // Either code failing raises UpdateStateWrapper so the UI re-reads the state. Both
            // codes are logged in either case.
            if ((err1 != ResultCode.SUCCESS) || (err2 != ResultCode.SUCCESS))
            {
                this.OnUpdateState(null);
                Log.Output(Log.LogType.Error, "PlayerWrapper", "SkipToStart", "エラーは{0}、または{1}です。", err1, err2);
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "SkipToStart", "結果は{0}、または{1}です。", err1, err2);
            }
        }

        /// <summary>
        /// ディクテーションファイルの末尾へ移動する
        /// </summary>
        public void SkipToEnd()
        {
            PlayerState currentState = this.player.State;

            ResultCode err1 = ResultCode.SUCCESS;
            ResultCode err2 = ResultCode.SUCCESS;

            Log.Output(Log.LogType.Info, "PlayerWrapper", "SkipToEnd", "Playerの状態は{0}です。", currentState);
            // Same state table as SkipToStart, but it moves to the end of the dictation.
            if ((currentState == PlayerState.Stop) ||
                (currentState == PlayerState.WaitOpen) ||
                (player.State == PlayerState.Play))
            {
                err1 = this.player.MoveEndPosition();
            }
            else if ((currentState == PlayerState.Rewind) ||
                     (currentState == PlayerState.FastForward))
            {
                err1 = this.player.MoveEndPosition();
                err2 = this.player.Stop();
            }
            else if ((currentState == PlayerState.Review) ||
                     (currentState == PlayerState.Cue))
            {
                err1 = this.player.MoveEndPosition();
                err2 = this.player.Play();
            }

            if ((err1 != ResultCode.SUCCESS) || (err2 != ResultCode.SUCCESS))
            {
                this.OnUpdateState(null);
                Log.Output(Log.LogType.Error, "PlayerWrapper", "SkipToEnd", "エラーは{0}、または{1}です。", err1, err2);
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "SkipToEnd", "結果は{0}、または{1}です。", err1, err2);
            }
        }

        /// <summary>
        /// インストラクションコメントを待機オープンする
        /// </summary>
        /// <returns>結果</returns>
        public ResultCode InstCommentWaiteOpen()
        {
            // 待機オープンする
            ResultCode rt = this.player.InstCommentWaitOpen();
            // If the player is left waiting to open, pendingToInstPlay makes
            // player_OpenProcessEnded start instruction-comment playback once opening completes.
            // Any other state clears the flag, whatever rt reports.
            if (this.player.State == PlayerState.WaitOpen)
            {
                this.pendingToInstPlay = true;
            }
            else
            {
                this.pendingToInstPlay = false;
            }

            if (rt != ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Error, "PlayerWrapper", "WaitOpen", "エラーは{0}です。", rt);
            }
            return rt;
        }

        /// <summary>
        /// ディクテーションをオープンする
        /// </summary>
        /// <param name="source">オープンするファイル</param>
        /// <param name="password">ファイルのパスワード</param>
        /// <returns>成功したかどうか</returns>
        public bool OpenDictation(DictationReference source, string password)
        {
            // 初期化時の最新リストを取得するため
            FileOperation fileOperation = AppCoreModule.GetFileOperation();
            // Source is refreshed to the latest dictation record before opening, when a file
            // operation exists. Because it is passed by ref, the refreshed reference is the one
            // that gets opened.
            if (fileOperation != null)
            {
                fileOperation.GetLatestDictation(ref source);
            }
            // Any play held back from an earlier open is dropped, so completing this open does not
            // start playback by itself.
            this.pendingToPlay = false;
            if (this.player.OpenDictation(source, password, OpenMode.Playback) == ResultCode.SUCCESS)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// ディクテーションをクローズする
        /// </summary>
        public void CloseDictation()
        {
            this.player.CloseDictation();
        }

        /// <summary>
        /// インデックスマークを複数削除する
        /// </summary>
        /// <param name="marks">削除するインデックスマークの位置</param>
        public void RemoveIndexMarks(ArrayList marks)
        {
            // Each element is unboxed to int. A non-int element throws InvalidCastException
            // partway through, leaving the marks before it already removed.
            foreach (int mark in marks)
            {
                this.player.RemoveIndexMark(mark);
            }
        }

		/// <summary>
		/// 状態を更新するイベントを呼び出す。
		/// </summary>
		/// <param name="e">引数</param>
		private void OnUpdateState(EventArgs e)
		{
            // Always sends this wrapper as sender, with whatever args the caller gave, which is
            // null at every call site in this class.
            if (this.updateStateWrapper != null)
			{
                this.updateStateWrapper(this, e);
			}
        } 

        #region playerメソッド
        /// <summary>
        /// 再生を開始できるかどうか
        /// </summary>
        /// <returns>実行できるかどうか</returns>
        public bool IsExecutePlay()
        {
            return this.player.IsExecutePlay();
        }

        /// <summary>
        /// 録音を開始できるかどうか
        /// </summary>
        /// <returns>実行できるかどうか</returns>
        public bool IsExecuteRec()
        {
            return this.player.IsExecuteRec();
        }

        /// <summary>
        /// Playerを停止できるかどうか
        /// </summary>
        /// <returns>実行できるかどうか</returns>
        public bool IsExecuteStop()
        {
            return this.player.IsExecuteStop();
        }

        /// <summary>
        /// 巻上げを行なえるかどうか
        /// </summary>
        /// <returns>行なえるかどうか</returns>
        public bool IsExecuteFastForward(FastForwardAction action)
        {
            return this.player.IsExecuteFastForward(action);
        }

        /// <summary>
        /// 巻戻しを行なえるかどうか
        /// </summary>
        /// <returns>行なえるかどうか</returns>
        public bool IsExecuteRewind(RewindAction action)
        {
            return this.player.IsExecuteRewind(action);
        }

        /// <summary>再生開始</summary>
		public ResultCode Play()
		{
			ResultCode returnRC = this.player.Play();
			// When the dictation is still opening, Play only records the request. The flag makes
			// player_OpenProcessEnded call the player's Play again after the open. It is not
			// cleared here when the state is anything else.
			if (this.player.State == PlayerState.WaitOpen)
			{  
				this.pendingToPlay = true;
			}

			// A failing code also raises UpdateStateWrapper, and the code is returned to the
			// caller in every case.
			if (returnRC != ResultCode.SUCCESS)
			{
				this.OnUpdateState(null);
				Log.Output(Log.LogType.Error, "PlayerWrapper", "Play", "エラーは{0}です。", returnRC);
			}
			else
			{
				Log.Output(Log.LogType.Info, "PlayerWrapper", "Play", "結果は{0}です。", returnRC);
			}
            return returnRC;
        }

        /// <summary>停止</summary>
		public void Stop()
		{
			ResultCode err = this.player.Stop();
            // Clears any held-back play even when Stop fails, so a later open completion will not
            // start playback.
            this.pendingToPlay = false;
            if (err != ResultCode.SUCCESS)
			{
				this.OnUpdateState(null);
				Log.Output(Log.LogType.Error, "PlayerWrapper", "Stop", "エラーは{0}です。", err);
			}
			else
			{
				Log.Output(Log.LogType.Info, "PlayerWrapper", "Stop", "結果は{0}です。", err);
			}
        }

        /// <summary>一時停止</summary>
		public void Pause()
		{
			// Pause leaves pendingToPlay as it is. A pause during WaitOpen can still be followed
			// by playback when the open ends.
			ResultCode err = this.player.Pause();
			if (err != ResultCode.SUCCESS)
			{
				this.OnUpdateState(null);
				Log.Output(Log.LogType.Error, "PlayerWrapper", "Pause", "エラーは{0}です。", err);
			}
			else
			{
				Log.Output(Log.LogType.Info, "PlayerWrapper", "Pause", "結果は{0}です。", err);
			}
		}
        /// <summary>巻戻し</summary>
		public void Rev()
		{
			PlayerState state = this.player.State;
			ResultCode err1 = ResultCode.SUCCESS;
			ResultCode err2 = ResultCode.SUCCESS;
			Log.Output(Log.LogType.Info, "PlayerWrapper", "Rev", "Playerの状態は{0}です。", state);
			// From Recording, the player stops and then rewinds with rewindAction. Stop, WaitOpen,
			// FastForward, Play and Cue rewind directly. In Rewind, Review and other states no
			// call is made and both codes stay SUCCESS.
			if (state == PlayerState.Recording)
			{
				err1 = this.player.Stop();
				err2 = this.player.Rewind(true, this.rewindAction);
			}
			else if ((state == PlayerState.Stop) || (state == PlayerState.WaitOpen) ||
				(state == PlayerState.FastForward) || (state == PlayerState.Play) || (state == PlayerState.Cue))
			{
				err1 = this.player.Rewind(true, this.rewindAction);
			}

			if ((err1 != ResultCode.SUCCESS) || (err2 != ResultCode.SUCCESS))
			{
				this.OnUpdateState(null);
				Log.Output(Log.LogType.Error, "PlayerWrapper", "Rev", "エラーは{0}、または{1}です。", err1, err2);
			}
			else
			{
				Log.Output(Log.LogType.Info, "PlayerWrapper", "Rev", "結果は{0}、または{1}です。", err1, err2);
			}
        }

		/// <summary>
		/// ステートに応じて再生、停止を行う
		/// </summary>
		/// <returns></returns>
        public ResultCode PlayStop(bool play, bool device)
		{
			Log.Output(Log.LogType.Info, "PlayerWrapper", "PlayStop", "Playerの状態{0}、Playは{1}、Deviceは{2}", player.State, play, device);

            PlayerState state = this.player.State;
            ResultCode err1 = ResultCode.SUCCESS;
            ResultCode err2 = ResultCode.SUCCESS;

			// Play stops, and the held-back play is cleared. Recording, Review and Cue stop and
			// then play again when play is true; that Play result is not checked.
			if (player.State == PlayerState.Play)
			{
				err1 = this.player.Stop();
				this.pendingToPlay = false;
			}
			else if ((player.State == PlayerState.Recording) ||
				(player.State == PlayerState.Review) || (player.State == PlayerState.Cue))
			{
				err1 = this.player.Stop();
				this.pendingToPlay = false;
				if (play)
				{
					this.player.Play();
				}
			}
			else if ((player.State == PlayerState.Stop) || (player.State == PlayerState.WaitOpen))
			{
				// From Stop or WaitOpen it calls Play(false). If the player is still opening
				// afterwards, pendingToPlay is set so playback follows the open.
				err1 = this.player.Play(false);
				if (player.State == PlayerState.WaitOpen)
				{
					this.pendingToPlay = true;
				}
			}
			else if ((player.State == PlayerState.Rewind))
			{
				// Winding is ended with Rewind(false) or FastForward(false). Playback follows when
				// play is true or the request did not come from a device (device false).
				err1 = this.player.Rewind(false);
				if (play || (device == false))
				{
					err2 = this.player.Play();
				}
			}
			else if ((player.State == PlayerState.FastForward))
			{
				err1 = this.player.FastForward(false);
				if (play || (device == false))
				{
					err2 = this.player.Play();
				}
			}

			if ((err1 != ResultCode.SUCCESS) || (err2 != ResultCode.SUCCESS))
			{
				this.OnUpdateState(null);
				Log.Output(Log.LogType.Error, "PlayerWrapper", "PlayStop", "エラーは{0}、または{1}です。", err1, err2);
                // An encryption-not-target code from either step takes priority. Otherwise the
                // first failing code is returned, so err1 SUCCESS with err2 failing returns err2.
                if ((err1 == ResultCode.ERR_ENCRYPTION_NOT_TARGET) || (err2 == ResultCode.ERR_ENCRYPTION_NOT_TARGET))
                {
                    return ResultCode.ERR_ENCRYPTION_NOT_TARGET;
                }
                if (err1 != ResultCode.SUCCESS)
                {
                    return err1;
                }
                if (err2 != ResultCode.SUCCESS)
                {
                    return err2;
                }
                return ResultCode.SUCCESS;
			}
            else
			{
                Log.Output(Log.LogType.Info, "PlayerWrapper", "PlayStop", "結果は{0}、または{1}です。", err1, err2);
            }
            // Reached only when both codes succeeded, so this returns SUCCESS.
            return err1;
		}

		/// <summary>
		/// 早送りメニューのとき
		/// </summary>
		public void FastForwardMenu()
		{
            Log.Output(Log.LogType.Info, "PlayerWrapper", "FastForwardMenu", "Playerの状態{0}です。", player.State);
            PlayerState state = this.player.State;
            ResultCode err1 = ResultCode.SUCCESS;
            ResultCode err2 = ResultCode.SUCCESS;

			// The first menu press starts continuous fast-forward from Stop, WaitOpen, Rewind,
			// Play or Review. A press while already fast-forwarding or cueing jumps to the end and
			// stops. Recording makes no call.
			if ((state == PlayerState.Stop) || (state == PlayerState.WaitOpen) ||
				(state == PlayerState.Rewind) || (state == PlayerState.Play) ||
				(state == PlayerState.Review))
			{
				err1 = this.player.FastForward(true, FastForwardAction.ContinuousStart);
			}
			else if ((state == PlayerState.FastForward) || (state == PlayerState.Cue))
			{
				err1 = this.player.MoveEndPosition();
				err2 = this.player.Stop();
			}

            if ((err1 != ResultCode.SUCCESS) || (err2 != ResultCode.SUCCESS))
            {
                this.OnUpdateState(null);
                Log.Output(Log.LogType.Error, "PlayerWrapper", "FastForwardMenu", "エラーは{0}、または{1}です。", err1, err2);
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "PlayStop", "結果は{0}、または{1}です。", err1, err2);
            }
        }

		/// <summary>
		///  早送りGUIボタンのとき
		/// </summary>
		public void FastForwardGUIButton()
		{
			Log.Output(Log.LogType.Info, "PlayerWrapper", "FastForwardGUIButton", "Playerの状態{0}です。", player.State);
			// The history is shifted before acting, so Prev2FFState then holds the state at the
			// press before last. Presses made in Stop and then in Play leave prevFFState at Play
			// and prev2FFState at Stop.
			PlayerState state = this.player.State;

            // 保存しておく
            this.prev2FFState = this.prevFFState;
            this.prevFFState = state;

            ResultCode err = ResultCode.SUCCESS;
			// 通常の早送り
			if ((state == PlayerState.Stop) || (state == PlayerState.WaitOpen) ||
				(state == PlayerState.Rewind))
			{
				// Stop, WaitOpen and Rewind start a normal fast-forward. Play and Review switch to
				// continuous fast-forward. In FastForward, Cue, Recording and other states no call
				// is made.
				err = this.player.FastForward(true);
			}
			else if ((state == PlayerState.Play) || (state == PlayerState.Review))
			{
				// cuesound離した状態なので、早送りのみ
				err = this.player.FastForward(true, FastForwardAction.Continuous);
			}

            if (err != ResultCode.SUCCESS)
            {
                this.OnUpdateState(null);
                Log.Output(Log.LogType.Error, "PlayerWrapper", "FastForwardGUIButton", "エラーは{0}です。", err);
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "FastForwardGUIButton", "結果は{0}です。", err);
            }
		}

		/// <summary>
		/// 巻き上げ
		/// </summary>
		public void Cue()
		{
			Log.Output(Log.LogType.Info, "PlayerWrapper", "FastForwardGUIButton", "Playerの状態{0}です。", player.State);
			PlayerState state = this.player.State;

            ResultCode err = ResultCode.SUCCESS;
			// 通常の早送り
			if ((state == PlayerState.Stop) || (state == PlayerState.WaitOpen) ||
				(state == PlayerState.Rewind) || (state == PlayerState.Play) ||
				(state == PlayerState.Review))
			{
				// Continuous fast-forward from Stop, WaitOpen, Rewind, Play or Review. In
				// FastForward, Cue and Recording no call is made and err stays SUCCESS.
				err = this.player.FastForward(true, FastForwardAction.Continuous);
			}

            if (err != ResultCode.SUCCESS)
            {
                this.OnUpdateState(null);
                Log.Output(Log.LogType.Error, "PlayerWrapper", "Cue", "エラーは{0}です。", err);
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "Cue", "結果は{0}です。", err);
            }
		}

		/// <summary>
		/// 巻戻しメニューのとき
		/// </summary>
		public void RewindMenu()
		{
			Log.Output(Log.LogType.Info, "PlayerWrapper", "RewindMenu", "Playerの状態{0}です。", player.State);
			// Recording stops and then rewinds. Stop, WaitOpen, Play, FastForward and Cue start
			// continuous rewind. A press while already rewinding or reviewing jumps to the top and
			// stops.
			PlayerState state = this.player.State;
            ResultCode err1 = ResultCode.SUCCESS;
            ResultCode err2 = ResultCode.SUCCESS;

			// 通常巻戻し
			if (state == PlayerState.Recording)
			{
				err1 = this.player.Stop();
				err2 = this.player.Rewind(true);
			}
			else if ((state == PlayerState.Stop) || (state == PlayerState.WaitOpen) || (state == PlayerState.Play) ||
				(state == PlayerState.FastForward) || (state == PlayerState.Cue))
			{
				err1 = this.player.Rewind(true, RewindAction.ContinuousStart);
			}
			else if ((state == PlayerState.Rewind) || (state == PlayerState.Review))
			{
				err1 = this.player.MoveTopPosition();
				err2 = this.player.Stop();
			}

            if ((err1 != ResultCode.SUCCESS) || (err2 != ResultCode.SUCCESS))
            {
                this.OnUpdateState(null);
                Log.Output(Log.LogType.Error, "PlayerWrapper", "RewindMenu", "エラーは{0}、または{1}です。", err1, err2);
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "RewindMenu", "結果は{0}、または{1}です。", err1, err2);
            }
		}

		/// <summary>
		/// 巻戻しGUIボタンのとき
		/// </summary>
		public void RewindGUIButton()
		{
			Log.Output(Log.LogType.Info, "PlayerWrapper", "RewindGUIButton", "Playerの状態{0}です。", player.State);
			// The rewind history shifts in the same way as the fast-forward one. After presses in
			// Play and then in Stop, prevREWState is Stop and prev2REWState is Play.
			PlayerState state = this.player.State;

            // 保存しておく
            this.prev2REWState = this.prevREWState;
            this.prevREWState = state;

			// 通常巻戻し
            ResultCode err1 = ResultCode.SUCCESS;
            ResultCode err2 = ResultCode.SUCCESS;
			// Recording stops and then rewinds. Stop, WaitOpen and FastForward rewind normally.
			// Play and Cue switch to continuous rewind. Rewind, Review and other states make no
			// call.
			if (state == PlayerState.Recording)
			{
				err1 = this.player.Stop();
				err2 = this.player.Rewind(true);
			}
			else if ((state == PlayerState.Stop) || (state == PlayerState.WaitOpen) || (state == PlayerState.FastForward))
			{
				err1 = this.player.Rewind(true);
			}
			else if ((state == PlayerState.Play) || (state == PlayerState.Cue))
			{
				// cuesound離した状態なので、巻戻しのみ
				err1 = this.player.Rewind(true, RewindAction.Continuous);
            }

            if ((err1 != ResultCode.SUCCESS) || (err2 != ResultCode.SUCCESS))
            {
                this.OnUpdateState(null);
                Log.Output(Log.LogType.Error, "PlayerWrapper", "RewindGUIButton", "エラーは{0}、または{1}です。", err1, err2);
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "RewindGUIButton", "結果は{0}、または{1}です。", err1, err2);
            }
        }

        /// <summary>
        /// インストラクションコメントを再生する
        /// </summary>
        public void PlayInstComment()
        {
            // Returns quietly when the player cannot switch instruction-comment playback. If that
            // playback is not already on, it is switched on, and the method stops if the player
            // still reports it off.
            if (this.IsExecuteChangeInstructionCommentPlay() == false)
            {
                return;
            }

            // 再生中はスルー
            if (this.IsInstructionCommentPlay() == false)
            {
                if (this.DictationInstructionCommentMode(true) == false)
                {
                    return;
                }
            }

            // In record mode, switching is all that happens. Otherwise pendingToInstPlay is
            // cleared so a later open completion does not call this method again, and Play starts
            // playback, setting pendingToPlay if the player is still opening.
            if (this.IsRecoedMode == false)
            { 
                this.pendingToInstPlay = false;
                this.Play();
            }
        }

        /// <summary>
		/// 録音ソース（マイク）を切り替える
		/// </summary>
		/// <param name="type"></param>
		public ResultCode ChangeMicrophoneDevice(DeviceType type)
        {
            // A refused change returns ERR_INVALID_VALUE without touching the player. Otherwise
            // the player's own result is returned, with true passed through as the second
            // argument.
            if (!this.player.IsExecuteChangeMicrophoneDevice())
            {
                Log.Output(Log.LogType.Info, System.Reflection.MethodBase.GetCurrentMethod(), "マイク切り替え不可能です。");
                return ResultCode.ERR_INVALID_VALUE;
            }

            Log.Output(Log.LogType.Info, System.Reflection.MethodBase.GetCurrentMethod(), "マイク切り替え可能です。");
            return this.player.ChangeMicrophoneDevice(type, true);
        }

        /// <summary>
		/// 再生ソースを切り替える
		/// </summary>
		/// <param name="type"></param>
		public ResultCode ChangeSpeakerDevice(DeviceType type)
        {
			DeviceType current = this.player.SpeakerDeviceType; 
            // Gated in the same way as the microphone: a refusal returns ERR_INVALID_VALUE,
            // otherwise the player's result is returned.
            if (!this.player.IsExecuteChangeSpeakerDevice())
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "ChangeSpeakerDevice", "スピーカー切り替え不可能です。");
                return ResultCode.ERR_INVALID_VALUE;
            }

            Log.Output(Log.LogType.Info, "PlayerWrapper", "ChangeSpeakerDevice", "スピーカー切り替え可能です。");
            return this.player.ChangeSpeakerDevice(type);
        }

        /// <summary>
        /// 次のインデックスマークへ移動する
        /// </summary>
        /// <returns>移動した位置とディクテーションの頭からのミリ秒数</returns>
        public int NextIndexMark()
        {
            int oldPosition = this.player.Position;
            // 録音中状態であるかどうか
            if (this.player.State == PlayerState.Recording)
            {
                // While recording, the position is returned without trying to move.
                return this.player.Position;
            }

            // The flag captured before the move also decides the stop below, so the stop happens
            // only when a move was allowed.
            bool canMove = this.player.IsExecuteMoveNextIndexMark();
            if (canMove)
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "NextIndexMark", "インデックスマーク移動実行可能。");
                this.player.MoveNextIndexMark();
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "NextIndexMark", "インデックスマーク移動実行不可能。");
            }

            //  移動時にインデックスマークが移動するのは不自然であるため、
            //  巻き戻し・早送り中の移動時は停止する
            if (canMove)
            {
                if ((this.player.State == PlayerState.Rewind) ||
                    (this.player.State == PlayerState.FastForward) ||
                    (this.player.State == PlayerState.Review) ||
                    (this.player.State == PlayerState.Cue))
                {
                    if (this.player.Stop() != ResultCode.SUCCESS)
                    {
                        this.OnUpdateState(null);
                    }
                }
            }

            return this.player.Position;
        }

        /// <summary>
        /// 前のインデックスマークへ移動する
        /// </summary>
        /// <returns>移動した位置とディクテーションの頭からのミリ秒数</returns>
        public int PreviousIndexMark()
        {
            // Follows NextIndexMark, but moves backwards. While recording it returns at once, and
            // after an allowed move it stops any winding, review or cue.
            ResultCode err = ResultCode.SUCCESS;
            int oldPosition = this.player.Position;
            // 録音中状態であるかどうか
            if (this.player.State == PlayerState.Recording)
            {
                return this.player.Position;
            }

            // 移動実行可能かどうか
            bool canMove = this.player.IsExecuteMovePreviousIndexMark();
            if (canMove)
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "PreviousIndexMark", "インデックスマーク移動実行可能。");
                this.player.MovePreviousIndexMark();
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "PreviousIndexMark", "インデックスマーク移動実行不可能。");
            }

            //  移動時にインデックスマークが移動するのは不自然であるため、
            //  巻き戻し・早送り中の移動時は停止する
            if (canMove)
            {
                if ((this.player.State == PlayerState.Rewind) ||
                    (this.player.State == PlayerState.FastForward) ||
                    (this.player.State == PlayerState.Review) ||
                    (this.player.State == PlayerState.Cue))
                {
                    this.player.Stop();

                    if (err != ResultCode.SUCCESS)
                    {
                        this.OnUpdateState(null);
                    }
                }
            }

            return this.player.Position;
        }

        /// <summary>ディクテーションを保存する</summary>
		/// <param name="folder">保存先フォルダ</param>
		/// <param name="finished">処理を完了させるかどうか</param>
		public ResultCode SaveDictation(FolderReference folder, bool finished)
		{
            // StartToSave fires first with null args, so listeners act before the player writes. A
            // null folder uses the player's overload without a folder, and any other folder uses
            // the folder overload. The player's code is returned unchanged.
            if (this.StartToSave != null)
            {
                this.StartToSave(this, null);
            }

            ResultCode returnRC;
			if (folder == null)
			{
				returnRC = this.player.SaveDictation(finished);
			}
			else
			{
				returnRC = this.player.SaveDictation(folder, finished);
			}
            return returnRC;
        }

        #endregion playerメソッド

        #region オプションマネージャ情報取得(別で処理をするため対象外)
		/// <summary>
		/// ノイズキャンセル
		/// </summary>
		/// <param name="noise"></param>
        public void NoiseCancellation(int noise)
		{
			Log.Output(Log.LogType.Info, "PlayerWrapper", "NoiseCancellation", "NoiseCancellationの値は、{0}です。", noise);

			// Maps 0 to 3 onto Off, Low, Middle and High. Any other value leaves the player's
			// setting unchanged, but that current setting is still written back to user data.
			switch(noise)
			{
				case 0: 
					this.player.NoiseCancelSetting = NCParam.Off;
					break;
				case 1:
					this.player.NoiseCancelSetting = NCParam.Low;
					break;
				case 2:
					this.player.NoiseCancelSetting = NCParam.Middle;
					break;
				case 3: 
					this.player.NoiseCancelSetting = NCParam.High;
					break;
			}
			this.usrOtherData = UtilDataManager.GetInstance().UserOtherSettings;
			if (this.usrOtherData != null)
			{
				this.usrOtherData.uiNoiseCancellation = (uint)this.player.NoiseCancelSetting;
			}
			else
			{
				Log.Output(Log.LogType.Error, "PlayerWrapper", "NoiseCancellation", "Other Settingオプションマネージャ情報が取得できません。");
			}
		}

        /// <summary>
        /// 本体使用のマイク名称
        /// </summary>
        public ResultCode GetStandardMicrophoneDevice(out string deviceName)
        {
            // The player's call assigns deviceName, and its result code is returned as given.
            deviceName = string.Empty;
            return this.player.GetStandardMicrophoneDevice(out deviceName);
        }

		#endregion

		#region メニューメソッド

        /// <summary>
        /// オーディオ出力デバイスの変更をできるかどうか
        /// </summary>
        /// <returns>実行出来るかどうか</returns>
        public bool IsExecuteChangeSpeakerDevice()
        {
            return this.player.IsExecuteChangeSpeakerDevice();
        }

        /// <summary>
        /// オーディオ入力デバイスの変更できるかどうか
        /// </summary>
        /// <returns>実行出来るかどうか</returns>
        public bool IsExecuteChangeMicrophoneDevice()
        {
            return this.player.IsExecuteChangeMicrophoneDevice();
        }

        /// <summary>
        /// 部分消去を開始できるかどうか
        /// </summary>
        /// <returns>実行出来るかどうか</returns>
        public bool IsExecuteStartPartialErase()
        {
            return this.player.IsExecuteStartPartialErase();
        }

        /// <summary>
        /// 部分消去を終了できるかどうか
        /// </summary>
        /// <returns>実行出来るかどうか</returns>
        public bool IsExecuteEndPartialErase()
        {
            return this.player.IsExecuteEndPartialErase();
        }

        /// <summary>
        /// 新規録音実行できるかどうか
        /// </summary>
        /// <returns>実行できるかどうか</returns>
        public bool IsExecuteNewDictation()
        {
            return this.player.IsExecuteNewDictation();
        }

        /// <summary>
        /// インデックスマークを前へ移動実行できるかどうか
        /// </summary>
        /// <returns>実行できるかどうか</returns>
        public bool IsExecuteMoveNextIndexMark()
        {
            return this.player.IsExecuteMoveNextIndexMark();
        }

        /// <summary>
        /// インデックスマークを後へ移動実行できるかどうか
        /// </summary>
        /// <returns>実行できるかどうか</returns>
        public bool IsExecuteMovePreviousIndexMark()
        {
            return this.player.IsExecuteMovePreviousIndexMark();
        }

        /// <summary>
        /// ヴァーバルコメント前へ移動実行できるかどうか
        /// </summary>
        /// <returns>実行できるかどうか</returns>
        public bool IsExecuteMoveNextVerbalComment()
        {
            return this.player.IsExecuteMoveNextVerbalComment();
        }

        /// <summary>
        /// ヴァーバルコメント後へ移動実行できるかどうか
        /// </summary>
        /// <returns>実行できるかどうか</returns>
        public bool IsExecuteMovePreviousVerbalComment()
        {
            return this.player.IsExecuteMovePreviousVerbalComment();
        }

        /// <summary>
        /// 1思考前に戻れるかどうか
        /// </summary>
        /// <returns></returns>
        public bool IsExecuteUndo()
        {
            return this.player.IsExecuteUndo();
        }

        /// <summary>
        /// 1思考前に戻った思考を戻せるかどうか
        /// </summary>
        /// <returns></returns>
        public bool IsExecuteRedo()
        {
            return this.player.IsExecuteRedo();
        }

        /// <summary>
        /// チャンネルの指定
        /// </summary>
        public int Channel
        {
            get
            {
                return (int)this.player.ChannelSeparatorSetting;
            }
            set
            {
				int channelCombo = value;
				Log.Output(Log.LogType.Info, "PlayerWrapper", "Channel", "Channelの値は{0}です。", channelCombo);
                // Maps 0 to 3 onto Off, left channel, right channel and Mono. Any other value
                // changes nothing. The getter returns the numeric value of the player's current
                // CSParam.
                switch (channelCombo)
                {
                    case 0:
                        this.player.ChannelSeparatorSetting = CSParam.Off;
                        return;
                    case 1:
                        this.player.ChannelSeparatorSetting = CSParam.Lch;
                        return;
                    case 2:
                        this.player.ChannelSeparatorSetting = CSParam.Rch;
                        return;
                    case 3:
                        this.player.ChannelSeparatorSetting = CSParam.Mono;
                        return;
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// インデックスマークを挿入する
        /// </summary>
        public int[] InsertIndexMark()
        {
            int[] result = null;
            // Adds a mark at the current position and returns the player's updated mark list. When
            // adding is not allowed it returns null, so callers must tell null apart from an empty
            // list.
            if (this.player.IsExecuteAddIndexMark())
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "InsertIndexMark", "インデックスマーク追加実行可能");
                this.player.AddIndexMark(this.player.Position);
                result = this.player.IndexMarks;
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "InsertIndexMark", "インデックスマーク追加実行不可能");
            }
            return result;
        }

        /// <summary>
        /// インデックスマークを削除する
        /// </summary>
        public int[] DeleteIndexMark()
        {
            int[] result = null;
            // Removes the mark that the player picks for the current position and returns the
            // updated list, or null when removal is not allowed.
            if (this.player.IsExecuteRemoveIndexMark())
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "DeleteIndexMark", "インデックスマーク削除実行可能");
                this.player.RemoveIndexMark();
                result = this.player.IndexMarks;
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "DeleteIndexMark", "インデックスマーク削除実行不可能");
                result = null;
            }
            return result;
		}

        /// <summary>
        /// 1思考戻す
        /// </summary>
        public void Undo()
        {
            this.player.Undo();
        }

        /// <summary>
        /// 1思考だけ戻した思考を戻す
        /// </summary>
        public void Redo()
        {
            this.player.Redo();
        }

        /// <summary>
        /// 現在位置のインデックスマークを削除し、削除できなかった場合は追加する
        /// </summary>
        public void ChangeIndexMark()
        {
            bool canRemove = this.player.IsExecuteRemoveIndexMark();
            // The default of ERR_INVALID_VALUE makes a refused removal fall through to adding,
            // while a successful removal returns early. The net effect toggles the mark at the
            // current position.
            ResultCode err = ResultCode.ERR_INVALID_VALUE;
            if (canRemove)
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "ChangeIndexMark", "インデックスマーク削除実行可能");
                err = this.player.RemoveIndexMark();
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "ChangeIndexMark", "インデックスマーク削除実行不可能");
            }

            if (err == ResultCode.SUCCESS)
            {
                return;
            }

            if (this.player.IsExecuteAddIndexMark())
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "ChangeIndexMark", "インデックスマーク追加実行可能");
                err = this.player.AddIndexMark(this.player.Position);
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "ChangeIndexMark", "インデックスマーク追加実行不可能");
            }
        }

        /// <summary>
        /// インデックスマークを追加できるかどうか
        /// </summary>
        /// <returns>実行できるかどうか</returns>
        public bool IsExecuteAddIndexMark()
        {
            // While DataLossPrevention is enabled, adding is reported as not allowed whatever the
            // player says. IsExecuteRemoveIndexMark applies the same rule to removal.
            if (DSS.UtilityLib.DataLossPrevention.Enables)
            {
                return false;
            }
            return this.player.IsExecuteAddIndexMark();
        }

        /// <summary>
        /// インデックスマークを削除できるかどうか
        /// </summary>
        /// <returns>実行できるかどうか</returns>
        public bool IsExecuteRemoveIndexMark()
        {
            if (DSS.UtilityLib.DataLossPrevention.Enables)
            {
                return false;
            }
            return this.player.IsExecuteRemoveIndexMark();
        }

        /// <summary>
        /// 次のヴァーバルコメントへ移動する
        /// </summary>
        /// <returns>移動した位置とディクテーションの頭からのミリ秒数</returns>
        public int NextVerbalComment()
        {
            Log.Output(Log.LogType.Info, "PlayerWrapper", "NextVerbalComment", "Playerの状態は{0}です。", this.player.State);
            ResultCode err1 = ResultCode.SUCCESS;
            ResultCode err2 = ResultCode.SUCCESS;

            // 移動実行可能かどうか
            if (this.player.IsExecuteMoveNextVerbalComment())
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "NextVerbalComment", "インデックスマーク移動実行可能。");
                // Recording makes no call. Stop and WaitOpen only move. Play moves and then calls
                // Play again. Rewind, FastForward, Review and Cue move and then stop. Either
                // failing code raises UpdateStateWrapper.
                if (this.player.State != PlayerState.Recording)
                {
                    if ((this.player.State == PlayerState.Stop) || (this.player.State == PlayerState.WaitOpen))
                    {
                        err1 = this.player.MoveNextVerbalComment();
                    }
                    else if (this.player.State == PlayerState.Play)
                    {
                        err1 = this.player.MoveNextVerbalComment();
                        err2 = this.player.Play();
                    }
                    else if ((this.player.State == PlayerState.Rewind) ||
                        (this.player.State == PlayerState.FastForward) ||
                        (this.player.State == PlayerState.Review) ||
                        (this.player.State == PlayerState.Cue))
                    {
                        err1 = this.player.MoveNextVerbalComment();
                        err2 = this.player.Stop();
                    }
                }
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "NextVerbalComment", "インデックスマーク移動実行不可能。");
            }

            if ((err1 != ResultCode.SUCCESS) || (err2 != ResultCode.SUCCESS))
            {
                this.OnUpdateState(null);
                Log.Output(Log.LogType.Error, "PlayerWrapper", "NextVerbalComment", "エラーは{0}、または{1}です。", err1, err2);
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "NextVerbalComment", "結果は{0}、または{1}です。", err1, err2);
            }
            return this.player.Position;
        }

        /// <summary>
        /// 前のヴァーバルコメントへ移動する
        /// </summary>
        /// <returns>移動した位置とディクテーションの頭からのミリ秒数</returns>
        public int PreviousVerbalComment()
        {
            Log.Output(Log.LogType.Info, "PlayerWrapper", "PreviousVerbalComment", "Playerの状態は{0}です。", this.player.State);
            ResultCode err1 = ResultCode.SUCCESS;
            ResultCode err2 = ResultCode.SUCCESS;

            // 移動実行可能かどうか
            if (this.player.IsExecuteMovePreviousVerbalComment())
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "PreviousVerbalComment", "バーバルコメント移動実行可能。");
                // Uses the same state table as NextVerbalComment, but moves to the previous verbal
                // comment.
                if (this.player.State != PlayerState.Recording)
                {
                    if ((this.player.State == PlayerState.Stop) || (this.player.State == PlayerState.WaitOpen))
                    {
                        err1 = this.player.MovePreviousVerbalComment();
                    }
                    else if (this.player.State == PlayerState.Play)
                    {
                        err1 = this.player.MovePreviousVerbalComment();
                        err2 = this.player.Play();
                    }
                    else if ((this.player.State == PlayerState.Rewind) ||
                        (this.player.State == PlayerState.FastForward) ||
                        (this.player.State == PlayerState.Review) ||
                        (this.player.State == PlayerState.Cue))
                    {
                        err1 = this.player.MovePreviousVerbalComment();
                        err2 = this.player.Stop();
                    }
                }
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "PreviousVerbalComment", "バーバルコメント移動実行不可能。");
            }

            if ((err1 != ResultCode.SUCCESS) || (err2 != ResultCode.SUCCESS))
            {
                this.OnUpdateState(null);
                Log.Output(Log.LogType.Error, "PlayerWrapper", "PreviousVerbalComment", "エラーは{0}、または{1}です。", err1, err2);
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "PreviousVerbalComment", "結果は{0}、または{1}です。", err1, err2);
            }
            return this.player.Position;
        }

        /// <summary>
        /// インストラクションコメント再生を切り替えできるかどうか
        /// </summary>
        /// <returns>実行できるかどうか</returns>
        public bool IsExecuteChangeInstructionCommentPlay()
        {
            return this.player.IsExecuteChangeInstructionCommentPlay();
        }

        /// <summary>
        /// インストラクションコメント再生中かどうか
        /// </summary>
        /// <returns>再生中かどうか</returns>
        public bool IsInstructionCommentPlay()
        {
            return this.player.IsInstructionCommentPlay();
        }

        /// <summary>
        /// インストラクションコメント再生を切り替える
        /// </summary>
        /// <param name="commentPlay">インストラクションコメントを再生するかどうか</param>
        /// <returns>インストラクションコメント再生中かどうか</returns>
        public bool DictationInstructionCommentMode(bool commentPlay)
        {
            // Returns the mode after the attempt rather than whether a switch happened. A caller
            // asking for true gets false when the player refused the switch or stayed off.
            if (this.player.IsExecuteChangeInstructionCommentPlay())
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "DictationInstructionCommentMode", "インストラクションコメント再生切り替え実行可能。");
                this.player.ChangeInstructionCommentPlay(commentPlay);
            }
            else
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "DictationInstructionCommentMode", "インストラクションコメント再生切り替え実行不可能。");
            }
            return this.player.IsInstructionCommentPlay();
        }
        #endregion メニューメソッド

        #region Dispose
        /// <summary>リソースの破棄. イベントの登録解除</summary>
		public void Dispose()
		{
			// イベントはここで登録解除
			this.player.UpdateDuration -= new NumericValueEventHandler(this.Player_UpdateDuration);
			this.player.UpdatePosition -= new NumericValueEventHandler(this.Player_UpdatePosition);
			this.player.UpdateState -= new UpdateStateEventHandler(this.Player_UpdateState);
			this.player.UpdateLevel -= new UpdateLevelEventHandler(this.Player_UpdateLevel);
            this.player.UpdateDevice -= new EventHandler(this.Player_UpdateDevice);
			this.player.UpdateIndexMark -= new EventHandler(this.Player_UpdateIndexMark);
			this.player.UpdateVerbalComment -= new EventHandler(this.Player_UpdateVerbalComment);
			this.player.OpenProcessEnded -= new EventHandler(this.player_OpenProcessEnded);
			// The relays are removed before disposal, so the disposed player does not call back
			// into this wrapper through them.
			this.player.Dispose();
		}
        #endregion

        #region セクションメソッド(くくりごとに処理を書く)

        /// <summary>正逆切り替えメソッド (正逆)</summary>
		public void StartPartialErase()
		{
			// Forwarded without a check. IsExecuteStartPartialErase is the query to call first.
			this.player.StartPartialErase();
		}

		/// <summary>正逆切り替えメソッド (正)</summary>
		public void EndPartialErase()
		{
			// Ends partial erase through the player's overload without arguments. The bool
			// overload below lets the caller cancel the change instead.
			this.player.EndPartialErase();
		}

        /// <summary>正逆切り替えメソッド (逆)</summary>
		/// <param name="cancel">変更を取り消す場合、true</param>
		public void EndPartialErase(bool cancel)
		{
			this.player.EndPartialErase(cancel);
		}

        /// <summary>録音メソッド</summary>
		public ResultCode Recorde()
		{
            Log.Output(Log.LogType.Info, "PlayerWrapper", "Recorde", "Playerの状態は{0}です。", this.player.State);

			PlayerState state = this.player.State;

			ResultCode err1 = ResultCode.SUCCESS;
			ResultCode err2 = ResultCode.SUCCESS;
            // Pressing record while recording acts as stop. A verbal comment in progress
            // (VerbalCommentPosition 0 or more) is ended first, and then recording stops.
            if( state == PlayerState.Recording)
            {
                if(this.player.VerbalCommentPosition >=0)
                {
                    this.player.EndVerbalComment();
                }
                err1 = this.player.Stop();
            }
            else if (state == PlayerState.Recording || state == PlayerState.Play || state == PlayerState.Review || state == PlayerState.Cue)
            {
				// From Play, Review or Cue, the player is stopped and recording starts. Only Rec's
				// result is kept in err1.
				err1 = this.player.Stop();
				err1 = this.player.Rec();
			}
			else if ((state == PlayerState.Stop) || (state == PlayerState.WaitOpen))
			{//非動作中状態の場合
				// In audio capture mode, recording always starts at the end. The position is set
				// to the duration before Rec, so with a 60000 ms duration the cursor goes to
				// 60000.
				if (this.blnAudioCapture)
				{
					this.player.Position = player.Duration;
				}
				err1 = this.player.Rec();
			}
			else if ((state == PlayerState.Rewind))
			{//巻戻し状態の場合
				// Rewinding is ended with Rewind(false) before the position is moved and Rec is
				// called. The FastForward branch does the same with FastForward(false).
				err1 = this.player.Rewind(false);
				if (this.blnAudioCapture)
				{
					this.player.Position = player.Duration;
				}
				err2 = this.player.Rec();
			}
			else if ((state == PlayerState.FastForward))
			{//早送り状態の場合
				err1 = this.player.FastForward(false);
				if (this.blnAudioCapture)
				{
					this.player.Position = player.Duration;
				}
				err2 = this.player.Rec();
			}

			if ((err1 != ResultCode.SUCCESS) || (err2 != ResultCode.SUCCESS))
			{
				this.OnUpdateState(null);
				Log.Output(Log.LogType.Error, "PlayerWrapper", "PlayStop", "エラーは{0}、または{1}です。", err1, err2);
                // Codes are chosen as in PlayStop: an encryption-not-target code first, then the
                // first failing code.
                if ((err1 == ResultCode.ERR_ENCRYPTION_NOT_TARGET) || (err2 == ResultCode.ERR_ENCRYPTION_NOT_TARGET))
                {
                    return ResultCode.ERR_ENCRYPTION_NOT_TARGET;
                }
                if (err1 != ResultCode.SUCCESS)
                {
                    return err1;
                }
                if (err2 != ResultCode.SUCCESS)
                {
                    return err2;
                }
                return ResultCode.SUCCESS;
			}
            else
			{
                Log.Output(Log.LogType.Info, "PlayerWrapper", "PlayStop", "結果は{0}、または{1}です。", err1, err2);
            }

            return err1;

        }

        /// <summary>SVC 単独でも可能なメソッド</summary>
        public bool IsExecuteStartVerbalComment()
        {
            return this.player.IsExecuteStartVerbalComment();
        }

		/// <summary>
		/// Verbal Comment 録音開始。
		/// </summary>
        public void StartRecordeVerbalComment()
		{
            // A refused start only logs and returns, and the caller gets no result.
            if (!this.player.IsExecuteStartVerbalComment())
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "StartRecordeVerbalComment", "VerbalComment録音不可能です。");
                return;
            }

            Log.Output(Log.LogType.Info, "PlayerWrapper", "StartRecordeVerbalComment", "VerbalComment録音可能です。");
            this.player.StartVerbalComment();
		}

        /// <summary>
		/// Verbal Comment 録音終了。
		/// </summary>
		public void StopRecordeVerbalComment()
		{
			Log.Output(Log.LogType.Info, "PlayerWrapper", "StopRecordeVerbalComment", "Playerの状態は{0}です。", this.player.State);
			// Acts only while recording and only when a verbal comment has started. In any other
			// state it just logs the state.
			if (this.player.State == PlayerState.Recording)
			{
				if (this.player.IsStartVerbalComment)
				{
					Log.Output(Log.LogType.Info, "PlayerWrapper", "StopRecordeVerbalComment", "バーバルコメント録音中。");
					this.player.EndVerbalComment();
				}
				else
				{
					Log.Output(Log.LogType.Info, "PlayerWrapper", "StopRecordeVerbalComment", "バーバルコメント録音中でない。");
				}
			}
		}

        /// <summary>再生開始位置を保存する</summary>
		/// <param name="isForceWrite">オプションマネージャの値に関係なく保存するかどうか</param>
		public void SavePlayPosition(bool isForceWrite)
		{
			// The player always writes the position (no option decides it), forced or not.
			this.player.SavePlayPosition();
		}

		/// <summary>再生開始位置を復元する</summary>
		public void RestorePlayPosition()
		{
			this.player.RestorePlayPosition();
        }

        #endregion セクションメソッド

        /// <summary>
        /// Playerクラスからのライゼーション呼び出し
        /// </summary>
        public event EventHandler SpeakerNotificationEventHandler;

        /// <summary>
        /// スピーカの状態変更通知を受けて、利用側へ通知する
        /// </summary>
        public void SpeakerNotification(object sender, EventArgs args)
        {
            // Re-raised with this wrapper as sender and new empty args. The other relays pass on
            // the player's sender and args.
            if (SpeakerNotificationEventHandler != null)
            {
                SpeakerNotificationEventHandler(this, new EventArgs());
            }
        }

        #region Playerイベントハンドラ
        /// <summary>ディクテーション時間(msec)</summary>
		/// <param name="sender">音源</param>
		/// <param name="e">時間(msec)</param>
		public void Player_UpdateDuration(object sender, NumericValueEventArgs e)
		{
			// このクラスのコンシューマに知らせるイベント発行処理。
			if (this.updateDuration != null)
			{
				// Relays the player's duration notification unchanged. Initialize and
				// InitializeToRecordEnd also invoke this delegate themselves with the wrapper as
				// sender.
				this.updateDuration(sender, e);
			}
		}

		/// <summary>ディクテーション位置(msec)</summary>
		/// <param name="sender">音源</param>
		/// <param name="e">位置(msec)</param>
		public void Player_UpdatePosition(object sender, NumericValueEventArgs e)
		{
			// このクラスのコンシューマに知らせるイベント発行処理。
			if (this.updatePosition != null)
			{
				this.updatePosition(sender, e);
			}
		}

		/// <summary>ディクテーションの状態</summary>
		/// <param name="sender">音源</param>
		/// <param name="e">状態</param>
		public void Player_UpdateState(object sender, UpdateStateEventArgs e)
		{
			// このクラスのコンシューマに知らせるイベント発行処理。
			if (this.updateState != null)
			{
				// Relays the player's own state args. Failures inside this wrapper go out through
				// UpdateStateWrapper instead.
				this.updateState(sender, e);
			}
		}

		/// <summary>処理終了通知</summary>
		/// <param name="sender">音源</param>
		/// <param name="e">UIの情報</param>
		private void player_OpenProcessEnded(object sender, EventArgs e)
		{
			// このクラスのコンシューマに知らせるイベント発行処理。
			if (this.openProcessEnded != null)
			{
				// Consumers are notified first, so they see the completed open before any
				// held-back playback starts. The same handler serves the failure reports from the
				// record-open methods.
				this.openProcessEnded(sender, e);
			}
			// オープン完了後に保留していた再生を行う
			// 循環参照を防ぐために再生を行うpendingToPlayToggleClick()の代わりに再生処理だけを記述する
			if (this.pendingToPlay)
			{
				// The flag is cleared before Play, so a second completion does not start playback
				// twice.
				this.pendingToPlay = false;
				this.player.Play();
			}
			if (this.pendingToInstPlay)
			{
				// PlayInstComment clears pendingToInstPlay only outside record mode and after a
				// successful switch. Otherwise the flag stays set for the next completion.
				PlayInstComment();
			}
		}

        /// <summary>
        /// 再度、パスワードを指定して復号化する
        /// </summary>
        /// <param name="password">パスワード</param>
        /// <returns>成功したかどうか</returns>
        public ResultCode Decrypt(string password)
        {
            return player.Decrypt(password);
        }

        /// <summary>音量・レベル</summary>
		/// <param name="sender">音源</param>
		/// <param name="e">音量(対数値)</param>
		public void Player_UpdateLevel(object sender, UpdateLevelEventArgs e)
		{
			// このクラスのコンシューマに知らせるイベント発行処理。
			if (this.updateLevel != null)
			{
				this.updateLevel(sender, e);
			}
        }

        /// <summary>コントロールボタンの状態が更新されたとき</summary>
        /// <param name="sender">音源</param>
        /// <param name="e">更新情報</param>
        public void Player_UpdateDevice(object sender, EventArgs e)
		{
			// このクラスのコンシューマに知らせるイベント発行処理。
			if (this.updateDevice != null)
			{
				this.updateDevice(sender, e);
			}
		}

		/// <summary>updateIndexMarkで使われるときハンドリングする</summary>
		/// <param name="sender">音源</param>
		/// <param name="e">引数（今は使っていない）</param>
		public void Player_UpdateIndexMark(object sender, EventArgs e)
		{
			// このクラスのコンシューマに知らせるイベント発行処理。
			if (this.updateIndexMark != null)
			{
				this.updateIndexMark(sender, e);
			}
		}

		/// <summary>updateVerbalCommentで使われるときハンドリングする</summary>
		/// <param name="sender">音源</param>
		/// <param name="e">引数（今は使っていない）</param>
		public void Player_UpdateVerbalComment(object sender, EventArgs e)
		{
			// このクラスのコンシューマに知らせるイベント発行処理。
			if (this.updateVerbalComment != null)
			{
				this.updateVerbalComment(sender, e);
			}
        }

        /// <summary>Instructionの登録と解除が変更されたときにハンドリングする</summary>
        /// <param name="sender">音源</param>
        /// <param name="e">引数（今は使っていない）</param>
        public void Player_UpdateInstructionCommentPlay(object sender, EventArgs e)
        {
            // このクラスのコンシューマに知らせるイベント発行処理。
            if (this.updateInstructionCommentPlay != null)
            {
                this.updateInstructionCommentPlay(sender, e);
            }
        }
        #endregion Playerイベントハンドラ

        #region Initialize
        
        /// <summary>
        /// 再生データをオープンする
        /// </summary>
        /// <param name="fileName">DSSにセットするファイル名</param>
        /// <returns></returns>
        public bool Initialize(ref string fileName)
        {
            // Opens this.dictation for playback only. Record mode and audio capture are cleared
            // first, and fileName is emptied, so a failed open gives back an empty name.
            this.recordMode = false;

            // ファイル名にはセットしてあげないと。
            fileName = "";
            this.blnAudioCapture = false;

            DictationReference targetDictation = null;

            targetDictation = this.dictation; 

            if (targetDictation == null)
            {
                Log.Output(Log.LogType.Error, "PlayerWrapper", "Initialize", "Dictationが指定されていません。");
                return false;
            }

            ResultCode ret = ResultCode.ERR_INVALID_VALUE;

            FileOperation file = AppCoreModule.GetFileOperation();
            // Encrypted dictations use the file operation's default decrypt password. Without a
            // file operation the password stays null, and the player receives null.
            if (targetDictation.IsEncrypted)
            {
                string currentPassword = null;
                if (file != null)
                {
                    file.GetDefaultDecryptPassword(targetDictation, out currentPassword);
                }
                this.pendingToPlay = false;
                ret = this.player.OpenDictation(targetDictation, currentPassword, OpenMode.Playback);
            }
            else
            {
                this.pendingToPlay = false;
                ret = this.player.OpenDictation(targetDictation, null, OpenMode.Playback);
            }

            if (ret != ResultCode.SUCCESS)
            {
                // Only the two decryption failures close the dictation again. Other errors leave
                // the player as OpenDictation left it.
                if ((ret == ResultCode.ERR_ENCRYPT_INSUFFICIENT_RESOURCE) || (ret == ResultCode.ERR_ENCRYPT_COULD_NOT_DECRYPT))
                {
                    this.CloseDictation();
                }
                Log.Output(Log.LogType.Error, "PlayerWrapper", "Initialize", "OpenDictationがエラー({0})となりました。", ret);
                return false;
            }

            // Pushes the duration, position, marks and comments of the open dictation to
            // subscribers right away, with this wrapper as sender.
            if (this.updateDuration != null)
            {
                this.updateDuration(this, new NumericValueEventArgs((long)this.player.Duration));
            }
            if (this.updatePosition != null)
            {
                this.updatePosition(this, new NumericValueEventArgs((long)this.player.Position));
            }
            if (this.updateIndexMark != null)
            {
                this.updateIndexMark(this, new EventArgs());
            }
            if (this.updateVerbalComment != null)
            {
                this.updateVerbalComment(this, new EventArgs());
            }

            // The player's name is reported only after a successful open. The UI refresh through
            // UpdateStateWrapper follows.
            fileName = this.player.FileName;

            // playerコントロールの表示を最新の形に変える
            OnUpdateState(null);

            return true;
        }

        /// <summary>
        /// 再生データをオープンする
        /// </summary>
        /// <param name="fileName">DSSにセットするファイル名</param>
        /// <returns></returns>
        public bool InitializeToPrepare(ref string fileName)
        {
            this.recordMode = false;

            // ファイル名にはセットしてあげないと。
            fileName = "";
            this.blnAudioCapture = false;

            DictationReference targetDictation = null;

            targetDictation = this.dictation;

            // Unlike Initialize, a missing dictation stops and closes whatever the player had
            // open, and logs only a warning.
            if (targetDictation == null)
            {
                Log.Output(Log.LogType.Warn, "PlayerWrapper", "InitializeForPrepare", "Dictationが指定されていません。");
                this.player.Stop();
                this.player.CloseDictation();
                return false;
            }

            ResultCode ret = ResultCode.ERR_INVALID_VALUE;

            FileOperation file = AppCoreModule.GetFileOperation();
            string currentPassword = null;
            // The password is looked up only when the dictation is encrypted and a file operation
            // exists. Otherwise null is passed.
            if (targetDictation.IsEncrypted && (file != null))
            {
                file.GetDefaultDecryptPassword(targetDictation, out currentPassword);
            }
            this.pendingToPlay = false;
            this.pendingToInstPlay = false;
            // PrepareDictation is used here instead of OpenDictation, and both pending flags are
            // cleared. A failure does not close anything.
            ret = this.player.PrepareDictation(targetDictation, currentPassword);

            if (ret != ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Error, "PlayerWrapper", "InitializeForPrepare", "OpenDictationがエラー({0})となりました。", ret);
                return false;
            }

            if (this.updateDuration != null)
            {
                this.updateDuration(this, new NumericValueEventArgs((long)this.player.Duration));
            }
            if (this.updatePosition != null)
            {
                this.updatePosition(this, new NumericValueEventArgs((long)this.player.Position));
            }
            if (this.updateIndexMark != null)
            {
                this.updateIndexMark(this, new EventArgs());
            }
            if (this.updateVerbalComment != null)
            {
                this.updateVerbalComment(this, new EventArgs());
            }

            fileName = this.player.FileName;

            // playerコントロールの表示を最新の形に変える
            OnUpdateState(null);

            return true;
        }

        /// <summary>
        /// オープン後のモードチェンジに対応
        /// </summary>
        /// <param name="open">モードチェンジ後にオープンするかどうか</param>
        /// <returns>成功したかどうか</returns>
        public bool ChangeMode(bool open)
        {
            // Stored for SetMicCompletedHandler, which opens the dictation for recording when this
            // is true, possibly after this method has returned.
            this.needOpen = open;

            // モードチェンジリクエスト
            using (AutoCriticalSection ac = new AutoCriticalSection(this.device))
            {
                // If the device's critical section cannot be entered, the mode is left alone and
                // completion is signalled at once, which also opens the dictation when needOpen is
                // true.
                if (ac.IsEnable())
                {
                    this.device.GetMode(out this.modeKind);
                    // Switching is considered only for devices whose supported modes allow it.
                    // With the new jog function bit set in modeKind, nothing is switched and the
                    // flow continues to the mic lookup below.
                    if (this.canChangeDeviceMode)
                    {
                        // A device this wrapper has already switched is not switched again. The
                        // dictation is opened directly when requested, and the using block still
                        // releases the lock on this return.
                        if (this.modeChanged == true)
                        {
                            // すでにモードチェンジ実施済みの場合
                            if (this.needOpen == true)
                            {
                                return this.OpenDictationToRecord();
                            }
                            return true;
                        }
                        else
                        {
                            // ジョグ新機能の場合
                            if ((modeKind & (uint)ModeStatus.NewJogFunction) != 0)
                            {
                                // 何もしない
                            }
                            else
                            {
                                // スタンダードモード、プレモードを切り替えられるかどうか
                                if ((this.supportSetMode & (uint)SupportSetModes.StandardAndPreMode) != 0)
                                {
                                    // プレモードでない場合
                                    if ((modeKind & (uint)ModeStatus.PreMode) != (uint)ModeStatus.PreMode)
                                    {
                                        // AudioCaptureではない場合
                                        // ADの編集で、マイクモード指定で開くのを防ぐため
                                        // モードチェンジはせず、オープン
                                        // (ADはスタンダードだがマイクモード)
                                        if (!this.blnAudioCapture)
                                        {
                                            // Used when both standard and pre modes are supported
                                            // and the device is not in pre mode. modeChanged makes
                                            // End restore the earlier mode later, and
                                            // StartModeChange fires. The mic lookup below is
                                            // skipped because it runs only while modeChanged is
                                            // false.
                                            this.device.SetMode(SetModeKind.ChangeModeAndSetPreMode);
                                            this.modeChanged = true;

                                            this.StartModeChangeHandler(this, new EventArgs());
                                            Log.Output(Log.LogType.Info, "PlayerWrapper", "SetModeChange", "モードチェンジ({0})", SetModeKind.ChangeModeAndSetPreMode);
                                        }
                                        else
                                        {
                                            // 変更したのと同義なのでイベント送信
                                            SetMicCompletedHandler(null, null);
                                            // In audio capture mode the device is left alone. The
                                            // completion call just before this line stands in for
                                            // a switch, and returning here also skips the mic
                                            // lookup.
                                            return true;
                                        }
                                    }
                                }
                                else if ((modeKind & (uint)ModeStatus.StandardMode) != 0) // スタンダードモードにいる場合
                                {
                                    // AudioCaptureではない場合
                                    // ADの編集で、マイクモード指定で開くのを防ぐため
                                    // モードチェンジはせず、オープン
                                    // (ADはスタンダードだがマイクモード)
                                    if (!this.blnAudioCapture)
                                    {
                                        // Used when the supported modes lack the
                                        // StandardAndPreMode bit and modeKind has the StandardMode
                                        // bit. Any other combination switches nothing.
                                        this.device.SetMode(SetModeKind.ChangeModeOnly);
                                        this.modeChanged = true;

                                        this.StartModeChangeHandler(this, new EventArgs());
                                        Log.Output(Log.LogType.Info, "PlayerWrapper", "SetModeChange", "モードチェンジ({0})", SetModeKind.ChangeModeOnly);
                                    }
                                    else
                                    {
                                        // 変更したのと同義なのでイベント送信
                                        SetMicCompletedHandler(null, null);
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                    //////////////////////////////////////
                    // マイクモード、スピードコントロールモードの
                    // 状態確認は行うが、モードチェンジはしない
                    //////////////////////////////////////
                    if (this.modeChanged == false)
                    {
                        Log.Output(Log.LogType.Info, "PlayerWrapper", "SetModeChange", "モードチェンジ無し");
                        // Runs whenever no switch was made now or earlier. The microphone is
                        // chosen on this thread, but SetMicDevice posts completion through
                        // BeginInvoke, so SetMicCompletedHandler runs later on invokeControl's
                        // thread.
                        this.SetMicDevice(this);
                    }
                }
                else
                {
                    // 変更したのと同義なのでイベント送信
                    SetMicCompletedHandler(null, null);
                }
            }
            // False is returned only by the direct OpenDictationToRecord call above, when it finds
            // no file operation or no dictation.
            return true;
        }

        /// <summary>
        /// 録音用のデータをオープンする
        /// </summary>
        /// <returns></returns>
        public bool InitializeToRecord(bool newRecord, ref string fileName)
        {
			// Record mode is set first because End relies on it to hand the dictation to
			// EndEditDictation.
			this.recordMode = true;
			this.newDictation = newRecord;

			// ファイル名にはセットしてあげないと。
			fileName = "";

			// Editing an existing dictation never uses audio capture. A new recording uses capture
			// unless the module type is CompactPro.
			if (!newRecord)
			{
                this.blnAudioCapture = false;
			}
			else
			{
                this.blnAudioCapture = true;

                if (UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.CompactPro)
                {
                    this.blnAudioCapture = false;
                }
            }

            // The counter is read before and after readying, which brackets the number taken for
            // the new file. With 12 before and 13 after, End restores 12 if the counter still
            // shows 13.
            if (newRecord && !this.blnAudioCapture)
            {
                // 新規作成直前の最終番号を保持
                DSS.UtilityLib.RecordingNumber.GetCurrentNumber(out this.curRecordingNo);
            }

            // When this fails, OpenEnded has already been raised with the error in its args.
            bool ret = this.ReadyOpenDictationToRecord();

            if (ret == false)
            {
                return ret;
            }

            if (newRecord && !this.blnAudioCapture)
            {
                // 新規作成ファイル名決定直前の現在の最終番号を保持
                DSS.UtilityLib.RecordingNumber.GetCurrentNumber(out this.newRecordingNo);
            }

            // モードチェンジリクエスト
			ret = this.ChangeMode(true);

            // ChangeMode(true) means the device and microphone sequence finishes by opening the
            // readied dictation for recording.
            return ret;
        }

        /// <summary>
        /// Invokes initializeToRecordEndEvent with this wrapper as sender when any handler is
        /// attached.
        /// </summary>
        private void OnInitializeToRecordEndEvent(InitializeToRecordEndEventArgs e)
        {
            if (this.initializeToRecordEndEvent != null)
            {
                this.initializeToRecordEndEvent(this, e);
            }
        }

        /// <summary>
        /// ReadyOpenした情報をOpen状態に変更する
        /// </summary>
        /// <returns></returns>
        private bool OpenDictationToRecord()
        {
            // Every exit that reports through player_OpenProcessEnded passes a null sender and
            // these args, with Result holding the code.
            InitializeToRecordEndEventArgs e = new InitializeToRecordEndEventArgs();

            ResultCode ret = ResultCode.ERR_INVALID_VALUE;

            FileOperation file = AppCoreModule.GetFileOperation();
            if (file == null)
            {
                Log.Output(Log.LogType.Error, "PlayerWrapper", "OpenDictationToRecord", "FileOperationがnullです。");

                e.Result = ret;
                this.player_OpenProcessEnded(null, e);
                return false;
            }

            if (this.dictation == null)
            {
                Log.Output(Log.LogType.Error, "PlayerWrapper", "OpenDictationToRecord", "GetEditableDictationで取得したDictationがnullです。");
                e.Result = ret;
                this.player_OpenProcessEnded(null, e);
                return false;
            }

            if (this.newDictation)
            {
                // A new dictation is created by the player from the readied reference, and on
                // success this.dictation becomes the player's current dictation.
                ret = this.player.NewDictation(this.dictation);

                if (ret == ResultCode.SUCCESS)
                {
                    this.dictation = this.player.CurrentDictation;
                }
            }
            else
            {
                // 直近のDictationを取得
                if (file != null)
                {
                    // An existing dictation is refreshed first and then opened in RecordInsert
                    // mode. The password is the one ReadyOpenDictationToRecord stored.
                    file.GetLatestDictation(ref this.dictation);
                }

                if (dictation.IsEncrypted)
                {
                    ret = this.player.OpenDictation(this.dictation, this.originalPassword, OpenMode.RecordInsert, false);
                }
                else
                {
                    ret = this.player.OpenDictation(this.dictation, null, OpenMode.RecordInsert, false);
                }
            }

            // OpenEnded is raised here on failure, and always for a new dictation, success
            // included. A successful open of an existing dictation raises nothing here.
            if ((ret != ResultCode.SUCCESS) || (this.newDictation))
            {
                Log.Output(Log.LogType.Error, "PlayerWrapper", "OpenDictationToRecord", "OpenDictationがエラー{0}で返りました。（編集）", ret);
                e.Result = ret;
                this.player_OpenProcessEnded(null, e);
            }

            // Returns true even when the open failed. Callers learn of the failure only through
            // the Result in OpenEnded's args.
            return true;
        }

        /// <summary>
        /// Initializeの情報をReady_Open状態に変更する
        /// </summary>
        /// <returns></returns>
        private bool ReadyOpenDictationToRecord()
        {
            InitializeToRecordEndEventArgs e = new InitializeToRecordEndEventArgs();

            DictationReference editableDictation = null;
            ResultCode ret = ResultCode.ERR_INVALID_VALUE;

            FileOperation file = AppCoreModule.GetFileOperation();
            if (file == null)
            {
                Log.Output(Log.LogType.Error, "PlayerWrapper", "OpenDictationToRecord", "FileOperationがnullです。");

                e.Result = ret;
                this.player_OpenProcessEnded(null, e);
                return false;
            }
            
            // Cleared so that a value from a previous session cannot carry over. Only the
            // GetEditableDictation branches set it again.
            this.defaultSaveFolder = null;
            if (this.newDictation)
            {
                // 暗号化オプションによって処理を変更
                if (this.blnAudioCapture)
                {
                    // Capture recordings get their editable dictation from Folder and the current
                    // edittedFileName. Other new recordings pass no source dictation.
                    ret = file.GetEditableDictationForCapture(Folder, this.edittedFileName, out editableDictation);
                }
                else
                {
                    // Folder情報は使わない
                    ret = file.GetEditableDictation(null, out editableDictation, out this.defaultSaveFolder, false);
                }
            }
            else
            {
                if (this.dictation == null)
                {
                    Log.Output(Log.LogType.Error, "PlayerWrapper", "OpenDictationToRecord", "Dictationがnullです。");

                    e.Result = ret;
                    this.player_OpenProcessEnded(null, e);
                    return false;
                }

                // Any dictation still open in the player is closed before GetEditableDictation is
                // called for the existing one.
                if (this.player.State != PlayerState.Close)
                {
                    //projectの切り替わりでの対応
                    this.player.CloseDictation();
                }

                // Stored for the RecordInsert open in OpenDictationToRecord, which uses it when
                // the dictation is encrypted.
                this.originalPassword = null;
                file.GetDefaultDecryptPassword(this.dictation, out this.originalPassword);
                // Folder情報は使わない
                ret = file.GetEditableDictation(this.dictation, out editableDictation, out this.defaultSaveFolder, false);
            }

            // A null result fails before the code is checked. A non-null result replaces
            // this.dictation even when ret reports an error, and the method then fails.
            if (editableDictation == null)
            {
                Log.Output(Log.LogType.Error, "PlayerWrapper", "OpenDictationToRecord", "GetEditableDictationで取得したDictationがnullです。（編集）");
                e.Result = ret;
                this.player_OpenProcessEnded(null, e);
                return false;
            }

            this.dictation = editableDictation;

            if (ret != ResultCode.SUCCESS)
            {
                Log.Output(Log.LogType.Error, "PlayerWrapper", "OpenDictationToRecord", "OpenDictationがエラー{0}で返りました。（編集）", ret);
                e.Result = ret;
                this.player_OpenProcessEnded(null, e);
                return false;
            }

            return true;
        }

        /// <summary>
        /// initialize, initializeToRecord終了後の処理
        /// </summary>
        public void InitializeToRecordEnd()
        {
            // Needs an open dictation, because it reads the lock flag from the player's current
            // dictation without a null check. After that, subscribers get the same push of
            // duration, position, marks and comments as in Initialize.
            this.locked = this.player.CurrentDictation.IsLocked;

            // プログレスに終了を通知
            if (this.updateDuration != null)
            {
                this.updateDuration(this, new NumericValueEventArgs((long)this.player.Duration));
            }
            if (this.updatePosition != null)
            {
                this.updatePosition(this, new NumericValueEventArgs((long)this.player.Position));
            }
            if (this.updateIndexMark != null)
            {
                this.updateIndexMark(this, new EventArgs());
            }
            if (this.updateVerbalComment != null)
            {
                this.updateVerbalComment(this, new EventArgs());
            }

            // playerコントロールの表示を最新の形に変える
            OnUpdateState(null);
        }

        /// <summary>
        /// マイク切り替えスレッドをスタート
        /// </summary>
        public void StartSetMicDeviceThread()
        {
            try
            {
                // SetMicDevice gets its own background thread, with this wrapper as the parameter.
                // A background thread does not keep the process alive, and End joins it before
                // closing.
                this.setMicDeviceThread = new Thread(new ParameterizedThreadStart(this.SetMicDevice));
                this.setMicDeviceThread.Name = "PlayerWrapper - SetMicDevice";
            }
            catch (Exception e)
            {
                Log.Output(Log.LogType.Fatal, "PlayerWrapper", "StartSetMicDeviceThread", "例外が発生しました。", e);
                return;
            }
			if (this.setMicDeviceThread != null)
			{
				// Start is reached only after the thread object was created, since the catch
				// returns early.
				this.setMicDeviceThread.IsBackground = true;
                this.setMicDeviceThread.Start(this);
            }
        }

        /// <summary>
        /// マイク切り替え
        /// </summary>
        /// <param name="param"></param>
        public void SetMicDevice(object param)
        {
            System.Reflection.MethodBase info = System.Reflection.MethodBase.GetCurrentMethod();
            // The device and the player are taken from the param, while the microphone choice
            // reads this. A param that is not a PlayerWrapper ends the method without signalling
            // completion.
            PlayerWrapper wrapper = param as PlayerWrapper;
            if (wrapper == null)
            {
                return;
            }

            string mic = "";
            // With a PC microphone configured and no forced change, the configured name is used if
            // the player lists it, otherwise the first listed device. With a list of A and B,
            // setting B gives B, and setting C gives A.
            if (!this.NeedMicrophoneChange && (MicrophoneSetting.MicrophoneType == MicrophoneSetting.MicType.Mic_PC))
            {
                string[] devices = null;
                if ((this.player.GetMicrophoneDevices(out devices, DeviceType.All) == ResultCode.SUCCESS) &&
                    (devices != null) && (devices.Length > 0))
                {
                    string settingMic = MicrophoneSetting.MicrophoneName;
                    if (Array.IndexOf(devices, settingMic) >= 0)
                    {
                        mic = settingMic;
                    }
                    else
                    {
                        mic = devices[0];
                    }
                }
            }

            if (string.IsNullOrEmpty(mic))
            {
                // 50回リトライ（100msec毎に＝最大5000msec）
                int retryMax = cGET_MIC_WAIT / cGET_MIC_INTERVAL;
                // Otherwise, or when no PC microphone is listed, the device is polled under its
                // critical section. That makes 5000 / 100 = 50 attempts, 100 ms apart, so about 5
                // seconds at most.
                for (int n = 0; n < retryMax; n++)
                {
                    DeviceOperation.ResultCode res = DeviceOperation.ResultCode.ERROR_FAIL;
                    using (AutoCriticalSection ac = new AutoCriticalSection(wrapper.device))
                    {
                        // device変更ロックを行う
                        if (ac.IsEnable())
                        {
                            res = wrapper.device.GetMicrophone(out mic);
                        }
                    }

                    // Only "no microphone yet" and a mode change in progress are worth retrying. Any
                    // other result, success or a hard error, ends the loop at once.
                    if (res != DeviceOperation.ResultCode.CommonError_NoData && res != DeviceOperation.ResultCode.CommonError_ExclosionEror)
                    {
                        break;
                    }
                    System.Threading.Thread.Sleep(cGET_MIC_INTERVAL);
                }
            }

            if (!string.IsNullOrEmpty(mic))
            {
                // The name logged is read back from the player after setting. With no name found,
                // the player's microphone is not changed.
                wrapper.player.SetMicrophoneDevice(mic);
                mic = wrapper.player.MicrophoneDevice;
                Log.Output(Log.LogType.Info, info, "マイクが見つかりました。mic=[{0}]", mic);
            }
            else
            {
                Log.Output(Log.LogType.Warn, info, "マイクが見つかりませんでした。");
            }

            try
            {
                // Completion is posted to the thread that created invokeControl, where
                // SetMicCompletedHandler raises SetMicCompleted and may open the dictation.
                // BeginInvoke does not wait, and any exception it throws is logged.
                this.invokeControl.BeginInvoke(
                    new EventHandler(this.SetMicCompletedHandler),
                    new object[] { this, new EventArgs() });
            }
            catch (Exception e)
            {
                Log.Output(Log.LogType.Fatal, "PlayerWrapper", "SetMicDevice", "例外が発生しました。", e);
            }
        }

        /// <summary>
        /// マイクの切替
        /// </summary>
        /// <param name="DeviceName">デバイス名</param>
        public void SetMicrophoneDevice(string DeviceName)
        {
            // Sets the player's microphone by name directly, without the lookup and completion
            // steps of SetMicDevice.
            this.player.SetMicrophoneDevice(DeviceName);
        }
        #endregion

		/// <summary>
		/// ファイル名の最大文字数を調整する
		/// </summary>
		/// <param name="srcFileName">ファイル名</param>
		/// <param name="ext">拡張子</param>
		/// <returns>ファイル名</returns>
		public string CutOverCharacter(string srcFileName, string ext)
		{
			// Without a folder or a target path, the name is returned untouched.
			if (this.folder == null || this.folder.TargetPath == null)
			{
				return srcFileName;
			}

			// Measures folder + "\\" + name + extension against 246 characters and trims only the
			// end of the name. A 200-character folder, a 45-character name and ".dss" give 250,
			// which is 4 over, so the name is cut to 41.
			StringBuilder destStr = new StringBuilder();
			destStr.Append(this.folder.TargetPath.PathIs);
			destStr.Append("\\");
			destStr.Append(srcFileName);
			destStr.Append(ext);

            if (destStr.Length <= cMAX_PATH_OF_FINISH)
			{
				return srcFileName;
			}

			// If the folder and extension alone exceed the limit, the length passed to Substring
			// goes below zero and it throws ArgumentOutOfRangeException.
			int overByte = destStr.Length - cMAX_PATH_OF_FINISH;
			return srcFileName.Substring(0, srcFileName.Length - overByte);
		}

        public string UpdateFileName(string orgFileName)
        {
            // Works out the name a dictation should end up with and returns it without the folder.
            // Empty input gives an empty string.
            if (string.IsNullOrEmpty(orgFileName))
            {
                return string.Empty;
            }

            // 二重拡張子対策の確認
            string[] arrFile = orgFileName.Split(new char[] { '.' });
            // 拡張子なしの確認
            if (arrFile.Length < 2)
            {
                // A name without any dot is returned unchanged. Because the split is on dots, the
                // last segment counts as the extension even when there are several, so "a.b.dss"
                // gives "dss".
                Log.Output(Log.LogType.Error, "PlayerWrapper", "UpdateFileName", "ファイル名に拡張子がありません。");
                return orgFileName;
            }

            StringBuilder sb = new StringBuilder();
            
            // 変更ファイル名を組立てる
            DssPriorityStatus pri = DssPriorityStatus.Normal;
            // 優先度
            if (this.player.CurrentDictation != null)
            {
                // Priority stays Normal when nothing is open. The steps below still read
                // CurrentDictation.FolderPath without a check.
                pri = this.player.CurrentDictation.PriorityStatus;
            }

            string workResult = string.Empty;
            string newFileName = string.Empty;
            string ext = string.Empty;
            // Capture mode keeps the given name, shortened to fit the path limit, in the current
            // dictation's folder.
            if (this.AudioCaptureMode)
            {
                workResult = orgFileName;
                ext = System.IO.Path.GetExtension(orgFileName);
                workResult = this.CutOverCharacter(workResult, ext);
                newFileName = System.IO.Path.Combine(this.player.CurrentDictation.FolderPath, workResult.ToString());
            }
            else
            {
                // ファイル名一括定義に適用するファイル名の決定は初回録音時のみ（最後の引数がfalse:Open→Saveでスタート）
                workResult = this.composeFileName.GetFileName(this.player.CurrentDictation, null, pri, this.player.RecordingStartTime,
                                                                this.player.RecordingEndTime, false);

                // ファイル拡張子は対象外
                ext = System.IO.Path.GetExtension(orgFileName);
                workResult = this.CutOverCharacter(workResult, ext);

                sb.Append(workResult);
                // 拡張子付加
                sb.Append(".");
                sb.Append(arrFile[arrFile.Length - 1]);
                newFileName = System.IO.Path.Combine(this.player.CurrentDictation.FolderPath, sb.ToString());
            }

            // 新たに取得したファイル名が以前と変わりかつ同名のファイルが既に存在する場合
            if ((orgFileName.Remove(orgFileName.Length - ext.Length) != workResult) && (System.IO.File.Exists(newFileName)))
            {
                // -1.bmp, -2.bmp といった形に名前を変更する
                string newPath = string.Empty;
                // Reached only when the name changed and a file with the new name exists. With
                // "X.dss" becoming "Y" while "Y.dss" exists, a numbered name is requested; if that
                // fails, the clashing name is still returned.
                if (FilenameGenerater.GetSequentialName(out newPath, newFileName) == ResultCode.SUCCESS)
                {
                    newFileName = newPath;
                }
            }

            // フルパスでは帰さない
            return System.IO.Path.GetFileName(newFileName);
        }

        /// <summary>終了処理</summary>
		/// <param name="reNew">このあと新規作成、もしくは編集を行なうかどうか</param>
		public void End(bool reNew)
		{
            if (this.newDictation)
            {
                // Rollback applies only to new dictations left Standard or with no edits to the
                // main part. If the counter is non-zero and still equals newRecordingNo, no later
                // number was issued, so it goes back to curRecordingNo.
                if ((this.status == DictationStatus.Standard) || (this.player.IsEditedOfMain == false))
                {
                    // 現在の番号が0の場合や、発番後に番号が進んでいる場合は戻さない
                    int lastNumber = 0;
                    DSS.UtilityLib.RecordingNumber.GetCurrentNumber(out lastNumber);
                    if ((lastNumber != 0) &&
                        (lastNumber == this.newRecordingNo))
                    {
                        DSS.UtilityLib.RecordingNumber.UpdateLastNumber(this.curRecordingNo);
                    }
                }
            }

            if (this.setMicDeviceThread != null)
            {
                Log.Output(Log.LogType.Info, "PlayerWrapper", "End", "setMicDeviceThread を終了待機します");
                // Waits for any mic thread to finish before closing, so SetMicDevice is not
                // setting the player's microphone while the dictation closes.
                this.setMicDeviceThread.Join();
                Log.Output(Log.LogType.Info, "PlayerWrapper", "End", "setMicDeviceThread が終了しました");
            }
            
            // The dictation is captured before closing so that it can still be passed to
            // EndEditDictation afterwards.
            DictationReference dictation = this.player.CurrentDictation;

            if (this.player.State != PlayerState.Close)
            {
                this.player.CloseDictation();
            }

            if (this.recordMode)
            {
                if (dictation != null)
                {
                    FileOperation file = AppCoreModule.GetFileOperation();
                    if (file != null)
                    {
                        // Writes back the lock flag from InitializeToRecordEnd, or from the Locked
                        // setter. EndEditDictation then receives the status, folder, edited name,
                        // new flag, original status and auto-send flag, and a failure is only
                        // logged.
                        dictation.IsLocked = this.locked;
                        ResultCode ret = file.EndEditDictation(dictation, this.status, this.Folder, this.edittedFileName, this.newDictation
                                                                , this.originalDictationStatus, this.autoSend);
                        if (ret != ResultCode.SUCCESS)
                        {
                            Log.Output(Log.LogType.Error, "PlayerWrapper", "End", "EndEditDictationがエラー{0}で返りました。", ret);
                        }
                    }
                }
                // A new dictation has ended under its name: the next one's name is taken as given (FinishedFileName).
                if (this.newDictation)
                {
                    this.edittedFileName = null;
                }
            }
            
            // Without a device the method returns here, so newDictation and
            // originalDictationStatus keep their values until the next End that has a device.
            if (this.device == null)
			{
				return;
			}

			// 直前に録音系にしたのであれば。
			if (this.modeChanged == true)
			{
				// ターゲットデバイスの変更ロックを行う。
				// (録音系、再生系を切り替えます)
				if (!reNew)
				{
					// A mode switched in ChangeMode is restored with BacktoBeforeMode unless
					// another recording or edit follows. With reNew true, modeChanged stays true,
					// and the next ChangeMode opens without switching again.
					using (AutoCriticalSection ac = new AutoCriticalSection(this.device))
                    {
                        if (ac.IsEnable())
                        {
                            this.device.SetMode(SetModeKind.BacktoBeforeMode);
                        }
                    }
					this.modeChanged = false;
				}
			}
            this.newDictation = false;

            // 録音から抜けたのでなくなった（新規録音からディクテーション編集にしたときの対策）
            this.originalDictationStatus = (DictationStatus)(-1);
		}

        /// <summary>
        /// オプションマネージャの値をPlayerやPlayerプロパティに適用する
        /// </summary>
        public void RestoreOptionManagerData()
        {
            OptionManagement.CfgUsPlaybackControl playBarOpt = UtilDataManager.GetInstance().CfgPlaybackControl;
            // Without playback options, no winding, cue and review or auto-backspace setting is
            // applied, and the player keeps its own.
            if (playBarOpt == null)
            {
				Log.Output(Log.LogType.Error, "PlayerWrapper", "RestoreOptionManagerData", "Play backオプションマネージャ情報が取得できませんでした。");
                return;
			}

			// スピード変更率の初期化
            WindingSpeed wind = new WindingSpeed();
            // Four level rates and four level durations from the options go into one WindingSpeed.
            // The player receives it as a whole below.
            wind.Level1Rate = (double)(playBarOpt.dWindingSpeedLevel1Rate);
            wind.Level2Rate = (double)(playBarOpt.dWindingSpeedLevel2Rate);
            wind.Level3Rate = (double)(playBarOpt.dWindingSpeedLevel3Rate);
			wind.Level4Rate = (double)(playBarOpt.dWindingSpeedLevel4Rate);

            // 巻戻時間
            wind.Level1second = playBarOpt.uiWindingSpeedLevel1second;
            wind.Level2second = playBarOpt.uiWindingSpeedLevel2second;
            wind.Level3second = playBarOpt.uiWindingSpeedLevel3second;
            wind.Level4second = playBarOpt.uiWindingSpeedLevel4second;

            // Only the option value 1 enables cue and review. Any other value disables them.
            if (playBarOpt.uiWindingSpeedCUEREVIEW == 1)
            {
                this.player.EnableCueAndRev = true;
            }
            else
            {
                this.player.EnableCueAndRev = false;
            }

			// The auto-backspace option is in seconds and becomes milliseconds for the player, so
			// 1.5 becomes 1500. Fractions below a millisecond are truncated.
			this.player.WindingSpeed = wind;
			// 自動逆戻し時間の初期化(0.5 - 2.0sec)
			this.player.AutoBackSpace = (int)(playBarOpt.dAutoBackSpace * 1000);
        }

        /// <summary>
        /// 作成者IDを取得する。outlook名簿呼出し用
        /// </summary>
        public string GetAuthorID(DictationReference dictation)
        {
            // Returns an empty string when no ComposeFileName exists, otherwise the author ID it
            // reads from the given dictation.
            if (this.composeFileName == null)
            {
                return "";
            }

            return composeFileName.GetAuthorID(dictation );
        }

        /// <summary>
        /// 再生状態を復元する
        /// </summary>
        public void RestoreAction(PlayerState prevState)
        {
            Log.Output(Log.LogType.Info, "PlayerWrapper", "RestoreAction", "以前の状態は{0}です。", prevState);
            // Restarts the motion that matches a state saved earlier, with the same player calls
            // as the buttons: Cue is continuous fast-forward and Review is continuous rewind.
            // Other states do nothing, and no result is checked.
            switch (prevState)
            {
                case PlayerState.Play:            // 再生開始
                    this.player.Play();
                    break;

                case PlayerState.Recording:       // 録音開始
                    this.player.Rec();
                    break;

                case PlayerState.FastForward:      // 早送り開始
				    this.player.FastForward(true);
                    break;

				case PlayerState.Cue:      // キュー開始
                    this.player.FastForward(true, FastForwardAction.Continuous);
                    break;

				case PlayerState.Rewind:                  // 巻き戻し開始
                    this.player.Rewind(true);
                    break;

				case PlayerState.Review:                  // リビュー開始
					this.player.Rewind(true, RewindAction.Continuous);
					break;

				default:
					// 何もしない
					break;
            }
        }

        private void SetMicCompletedHandler(object sender, EventArgs e)
        {
            // Consumers hear about completion before the dictation is opened for recording. The
            // open runs whenever needOpen is true, whichever path called this handler.
            if (this.setMicCompleted != null)
            {
                this.setMicCompleted(sender, e);
            }
            if (needOpen)
            {
                this.OpenDictationToRecord();
            }
            
        }

		/// <summary>
		/// StartモードChangeハンドラ
		/// </summary>
		/// <param name="sender">イベントシーケンス</param>
		/// <param name="e">イベント引数</param>
		private void StartModeChangeHandler(object sender, EventArgs e)
		{
			// Invokes startModeChange with the sender and args given, which ChangeMode sets to
			// this wrapper and new empty args.
			if (this.startModeChange != null)
			{
				this.startModeChange(sender, e);
			}
		}

        /// <summary>
        /// マイク感度を直接設定する
        /// </summary>
        public void SetMicrophoneSenseDirectly(AudioRecSense recSense)
        {
            // Passes the sensitivity to the player's SetMicrophoneSense. The RecordingSensitive
            // property setter is the other way to change it.
            this.player.SetMicrophoneSense(recSense);
        }

    }
}
