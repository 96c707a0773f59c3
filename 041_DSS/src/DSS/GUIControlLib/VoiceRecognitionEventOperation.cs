/*
 * Runs one speech-recognition editing session for a single dictation. Initialize prepares the
 * editable dictation, decrypting it to a temp file when needed. The save, suspend and send methods
 * write the edited document back and end the transcription with a matching status, and CleanUp,
 * called from Dispose, cancels it if none of them did. Button events from recorders and foot
 * switches enter device_ButtonEventNotify, become command numbers and go out through
 * ButtonEventNotify or ChangeSpeedControlNotify, while connection events keep the foot-switch list
 * and selected microphone current. An optional information window edits job data and feeds changes
 * back into jobData, Locked and EdittedFileName. The isEdited flag, shared by all these paths,
 * makes the cancelling cleanup run at most once.
 */
using DSS.DeviceOperation;
using DSS.DictationLib;
using DSS.DssFormat;
using DSS.FileOperationLib;
using DSS.FolderLib;
using DSS.GUIResourceLib;
using DSS.PlayerLib;
using OptionManagement;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DSS.UtilityLib;

namespace DSS.GUIControlLib
{
    /// <summary>
    /// Vr用のイベント制御クラス。
    /// </summary>
    public class VoiceRecognitionEventOperation : EventOperation
    {
        #region 定数

        /// <summary>
        /// マイク取得の待ち時間。
        /// </summary>
        private const int cGET_MIC_WAIT = 5000;

        /// <summary>
        /// マイク取得の間隔。
        /// </summary>
        private const int cGET_MIC_INTERVAL = 100;

        /// <summary>
        /// クラス名。
        /// </summary>
        private const string CLASSNAME = "VoiceRecognitionEventOperation";

        #region デバイス型名
        // デバイスダイアログクラスからdef.vb経由で引っ張ってくる
        private const string DeviceModelNameDS2800 = "DS-2800";
        /// <summary>
        /// These device-name constants are the keys of both hashtables filled in the constructor.
        /// Hashtable.Add throws ArgumentException on a duplicate key, so every constant in this
        /// group must hold a distinct string or construction fails.
        /// </summary>
        private const string DeviceModelNameDS2400 = "DS-2400";
        private const string DeviceModelNameDS2500 = "DS-2500";
        private const string DeviceModelNameDS3400 = "DS-3400";
        private const string DeviceModelNameDS5000 = "DS-5000"; //DS-5000,DS-5000iDともにDS-5000/5000iDと表記する
        private const string DeviceModelNameDS5000iD = "DS5000ID";
        private const string DeviceModelNameDS7000 = "DS-7000";
		private const string DeviceModelNameDS3500 = "DS-3500";
        private const string DeviceModelNameDS5500 = "DS-5500";
        private const string DeviceModelNameDS2600 = "DS-2600";
        private const string DeviceModelNameDS2700 = "DS-2700";
        private const string DeviceModelNameDS9000 = "DS-9000";
        private const string DeviceModelNameDS9100 = "DS-9100";
        private const string DeviceModelNameDS9500 = "DS-9500";
        private const string DeviceModelNameDS9600 = "DS-9600";
        private const string DeviceModelNameDR1000 = "DR-1000";
        private const string DeviceModelNameDR1200 = "DR-1200";
        private const string DeviceModelNameDR2000 = "DR-2000";
        private const string DeviceModelNameDR2100 = "DR-2100";
        private const string DeviceModelNameDR2200 = "DR-2200";
        private const string DeviceModelNameDR2300 = "DR-2300";
        private const string DeviceModelNameRM4100S = "RM-4100S";
        private const string DeviceModelNameRM4110S = "RM-4110S";
        private const string DeviceModelNameRM4110N = "RM-4110N";
        private const string DeviceModelNameRM4010P = "RM-4010P";
        private const string DeviceModelNameRM4010N = "RM-4010N";
        private const string DeviceModelNameRM4015P = "RM-4015P";
        private const string DeviceModelNameRM4000P = "RM-4000P";

        /// <summary>
        /// XMLの型名
        /// </summary>
        private const string XmlModelNameDS2800 = "DS-2800";
        private const string XmlModelNameDS2400 = "DS-2400";
        private const string XmlModelNameDS2500 = "DS-2500";
        private const string XmlModelNameDS3400 = "DS-3400";
        //DS-5000,DS-5000iDともにDS-5000/5000iDと表記する
        private const string XmlModelNameDS5000 = "DS-5000/5000iD";
        /// <summary>
        /// The two constants on either side of this comment share one XML name. That is allowed
        /// because these are only the hashtable values, and values need not be unique the way the
        /// keys in the group above must be.
        /// </summary>
        private const string XmlModelNameDS5000iD = "DS-5000/5000iD";
        private const string XmlModelNameDS7000 = "DS-7000";
        private const string XmlModelNameDS3500 = "DS-3500";
        private const string XmlModelNameDS5500 = "DS-5500";
        private const string XmlModelNameDS2600 = "DS-2600";
        private const string XmlModelNameDS2700 = "DS-2700";
        private const string XmlModelNameDS9000 = "DS-9000";
        private const string XmlModelNameDS9100 = "DS-9100";
        private const string XmlModelNameDS9500 = "DS-9500";
        private const string XmlModelNameDS9600 = "DS-9600";
        private const string XmlModelNameDR1000 = "DR-1000";
        private const string XmlModelNameDR1200 = "DR-1200";
        private const string XmlModelNameDR2000 = "DR-2000";
        private const string XmlModelNameDR2100 = "DR-2100";
        private const string XmlModelNameDR2200 = "DR-2200";
        private const string XmlModelNameDR2300 = "DR-2300";
        private const string XmlModelNameRM4100S = "RM-4100S";
        private const string XmlModelNameRM4110S = "RM-4110S";
        private const string XmlModelNameRM4110N = "RM-4110N";
        private const string XmlModelNameRM4010P = "RM-4010P";
        private const string XmlModelNameRM4010N = "RM-4010N";
        private const string XmlModelNameRM4015P = "RM-4015P";
        private const string XmlModelNameRM4000P = "RM-4000P";
        #endregion
        #endregion

        #region プロパティ

        /// <summary>
        /// デバイスコントローラー。
        /// </summary>
        private DSS.DeviceOperation.DeviceController deviceController;
        /// <summary>
        /// デバイスからに上がってくる事象を共通で使えるものに変換するクラス
        /// </summary>
        private DeviceButtonEventConverter buttonEventConverter;
        /// <summary>
        /// デバイス。
        /// </summary>
        private List<DSS.DeviceOperation.Device> deviceList;
        /// <summary>
        /// IndexMark挿入に使うデバイスリスト。
        /// </summary>
        private List<DSS.DeviceOperation.Device> footSwitchList;
        /// <summary>
        /// IndexMark挿入に使うフットスイッチの状態監視用に使用するタイマ用保存変数。
        /// </summary>
        private DateTime prevFFtime;
        /// <summary>
        ///  IndexMark挿入に使うフットスイッチの状態監視用に使用する既存情報保存変数。
        /// </summary>
        private bool excuteNextIndex;
        /// <summary>
        /// IndexMark挿入に使うフットスイッチの状態監視用に使用するタイマ用保存変数。
        /// </summary>
        private DateTime prevRewindtime;
        /// <summary>
        /// IndexMark挿入に使うフットスイッチの状態監視用に使用する既存情報保存変数。
        /// </summary>
        private bool excutePreviousIndex;
        /// <summary>
        /// インフォメーションウィンドウ。
        /// </summary>
        private InformationWindow _frmInformation = null;

        private FolderLib.FolderReference folder;
        /// <summary>
        /// Holds the dictation that Initialize obtained. In the editor it comes from the file
        /// operation's GetEditableDictation; otherwise it is the open dictation itself. It supplies
        /// FolderPath for every CurrentDictation copy and is the information window's fallback when
        /// no current dictation can be built.
        /// </summary>
        private DictationReference editableDictation;
        private WindowFormType formType;
        /// <summary>
        /// Set only by Initialize. It decides whether CleanUp rolls the recording number back and
        /// whether the job-data dialog allows the file name to be edited.
        /// </summary>
        private bool isNewDictation = default;

        // 処理上使用するプロパティ 
        private FileOperation fileOperation;

        /// <summary>
        /// ダイアログ表示中か。
        /// </summary>
        private bool isDialog;

        /// <summary>
        /// 表示中のプロパティデータ。
        /// </summary>
        private DSS.PlayerLib.JobData jobData = default;
        /// <summary>
        /// Null for a brand-new recording. It is set through PlayDictationData, refreshed by
        /// GetLatestDictation and passed by ref to every end-transcription call, so it may point at
        /// a different object afterwards. EndTextCorrection refuses to work without it.
        /// </summary>
        private DictationReference openDictation;
        private WorkItemProperties adaptationData;
        /// <summary>
        /// curRecordingNo is captured in Initialize for a new dictation. CleanUp writes it back as
        /// the last number when the counter's current value is nonzero and equals newRecordingNo.
        /// </summary>
        private int newRecordingNo;
        private int curRecordingNo;

        public DateTime recStartTime = default;    ///«録音開始日時を返す
        public DateTime recEndTime = default;      ///«録音終了日時を返す
        /// <summary>
        /// duration, like the two public time fields above, is copied from the editable dictation
        /// in Initialize. All three are stamped onto every dictation copy that
        /// GetCurrentDictationInfo builds.
        /// </summary>
        private int duration;
        private bool locked;

        /// <summary>
        /// Receives the default save folder from GetEditableDictation and is reset to null at the
        /// start of each Initialize.
        /// </summary>
        private FolderReference defaultSaveFolder;
        private bool autoSend;
        private DictationReference originalDictation;
        /// <summary>
        /// Becomes true after a successful save, suspend, send or document-only save, or at the
        /// start of CleanUp. Once it is set, CleanUp returns immediately, so Dispose does not
        /// cancel a transcription that was already ended.
        /// </summary>
        private bool isEdited;
        /// <summary>
        /// The dictation password taken from the player operation in Initialize. It is used to
        /// decrypt the audio and is passed to each end-transcription call.
        /// </summary>
        private string originalPassword;


        /// <summary>
        /// The owner last given to ShowInformationWindow or ShowFinishedDialog. It is reused as the
        /// owner for the file-name checks in MoveExportDocument.
        /// </summary>
        private IWin32Window _owner;
        /// <summary>
        /// When true, a Play command coming from a plain button is reported with the
        /// ContinuousVoiceRecognition button type instead.
        /// </summary>
        private bool recContinuouslyMode;
        private DSS.DeviceOperation.Device device;
        /// <summary>
        /// prevDeviceMode and deviceModeChanged together decide whether Dispose puts the device
        /// back into its standby mode and waits for the mode change to finish.
        /// </summary>
        private uint prevDeviceMode;
        private bool fileNameChanged = false;
        private bool isReadOnlyMode = false;
        private bool deviceModeChanged;
        /// <summary>
        /// Taken at the start of Initialize and used as the created date of a newly made dictation.
        /// </summary>
        private DateTime vreStartTime;
        #endregion
        /// <summary>
        /// 選択中のマイク名。
        /// </summary>
        private string selectedMicrophoneName = string.Empty;
        /// <summary>
        /// 編集中ファイル名。
        /// </summary>
        private string edittedFileName = string.Empty;
        /// <summary>
        /// ここに前回の速度を保sするお
        /// </summary>
        private uint prevSpeedValue = 100;
        /// <summary>
        /// ストリームクロース時に削除する一時ファイルパス。
        /// </summary>
        private string tmpFilePath = string.Empty;
        /// <summary>
        /// ドキュメントファイルのパス。
        /// </summary>
        private string selectedDocumentPath = string.Empty;
        /// <summary>
        /// デバイス型名。
        /// </summary>
        private string selectedDeviceName = string.Empty;

        /// <summary>
        /// 型名用の情報を格納する変数
        /// </summary>
        private Hashtable _hstDeviceName = new Hashtable();
        /// <summary>
        /// Maps each device-name constant to the DeviceTypeForVRE category filled in below. It uses
        /// the same keys as _hstDeviceName, so the same distinct-key rule applies.
        /// </summary>
        private Hashtable _hstDeviceType = new Hashtable();

        /// <summary>
        /// 選択しているデバイスの種類。
        /// </summary>
        private DeviceTypeForVRE selectedDeviceType;

        /// <summary>
        /// TrackBallを外していい状態かどうか
        /// </summary>
        private bool isTrackBallEnabled = false;

        #region インポートDLL

        /// <summary>
        /// ダブルクリック時間を取得する。
        /// </summary>
        /// <returns>ダブルクリック時間（ミリ秒）。</returns>
        [System.Runtime.InteropServices.DllImport( "user32.dll" )]
        private static extern int GetDoubleClickTime();

        #endregion

        #region 公開デリゲート定義

        /// <summary>
        /// ボタンイベント通知デリゲート。
        /// </summary>
        /// <param name="deviceType">デバイスタイプ。</param>
        /// <param name="buttonType">ボタンタイプ。</param>
        /// <param name="buttonEvent">ボタンイベント。</param>
        /// <param name="commandType">コマンドタイプ。</param>
        public delegate void DelegateButtonEventNotify( DSS.DeviceOperation.DeviceTypeKind deviceType, DSS.DeviceOperation.ButtonType buttonType,
                                                        DSS.DeviceOperation.ButtonNotifyEventKind buttonEvent, uint commandType);

        /// <summary>
        /// デバイス接続通知デリゲート。
        /// </summary>
        /// <param name="deviceType">デバイスタイプ。</param>
        /// <param name="connectEvent">接続イベント。</param>
        public delegate void DelegateDeviceConnectionNotify( DSS.DeviceOperation.DeviceTypeKind deviceType,
                                                             DSS.DeviceOperation.DeviceController.DeviceConnectEvent connectEvent);

        /// <summary>
        /// ホットキー用イベント通知デリゲート。
        /// </summary>
        /// <param name="key"></param>
        public delegate void DelegateHotkeyEventNotify( uint key );

        /// <summary>
        /// 速度設定用デバイスのホイールを回転させたときのイベント。
        /// </summary>
        public delegate void DelegateChangeSpeedControlNotify( uint speedValue );
        #endregion

        #region デバイス情報変換定義
        /// <summary>
        /// VREのデバイスタイプ定義
        /// </summary>
        public enum DeviceTypeForVRE
        {
            /// <summary>
            /// SelectedDeviceType returns Unknown when no device is set, when the type query fails,
            /// or when the kind is neither of the two recorder kinds it knows.
            /// </summary>
            Unknown = 0,         // 不明なデバイス
            RecMic1 = 1,         // RecMicⅠ
            RecMic2 = 2,         // RecMicⅡ
            DVR = 3,             // DVR            
        }

        #endregion


        #region 公開イベント定義

        /// <summary>
        /// ボタンイベント通知デリゲート。
        /// </summary>
        public event DelegateButtonEventNotify ButtonEventNotify;

        /// <summary>
        /// デバイス接続通知デリゲート。
        /// </summary>
        public event DelegateDeviceConnectionNotify DeviceConnectionNotify;

        /// <summary>
        /// プロパティ変更のデリゲート。
        /// </summary>
        public event PropertyPage.PropertyChangedEventHandler PropertyChangeNotify;

        /// <summary>
        /// ホットキー用イベント通知デリゲート
        /// </summary>
        public event DelegateHotkeyEventNotify HotkeyEventNotify;

        /// <summary>
        /// 速度設定デバイスのホイールを回転させたときのイベント
        /// </summary>
        public event DelegateChangeSpeedControlNotify ChangeSpeedControlNotify;

        /// <summary>
        /// プロパティペインタイトルRefreshイベント
        /// </summary>
        public event PropertyPane.RefreshEvent PropertyPaneRefresh;
        #endregion

        #region コンストラクタ、デストラクタ

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public VoiceRecognitionEventOperation()
        {
            // The constructor gets the shared singletons, hooks connection events and fills the
            // two model-name tables. It does not call Initialize, which the owner must call
            // separately.
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, CLASSNAME, "コンストラクタ開始");
            this._frmInformation = null;

            //タイマ処理の初期化 IndexMark
            prevFFtime = DateTime.Now;
            excuteNextIndex = false;
            prevRewindtime = DateTime.Now;
            excutePreviousIndex = false;

            formType = WindowFormType.VoiceRecognitionEditor;
            this.isDialog = false;

            this.curRecordingNo = 0;
            this.newRecordingNo = 0;
            this.locked = false;

            this.fileNameChanged = false;

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, CLASSNAME, "DeviceButtonEventConverterのインスタンスを取得");
            // The converter is a shared instance. device_ButtonEventNotify fetches it again if
            // this field is ever null, so button handling does not depend on this line having
            // succeeded.
            if (this.buttonEventConverter == null)
            {
                this.buttonEventConverter = DeviceButtonEventConverter.GetInstance();
            }

            //PTDevice.PTDeviceクラスのインスタンス取得。
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, CLASSNAME, "DeviceControllerのインスタンスを取得");
            this.deviceController = DSS.DeviceOperation.DeviceController.GetInstance();
            if (this.deviceController != null)
            {
                // The handler is attached before StartDeviceNotify, so connection events raised
                // once notification starts reach AddDevice and DeleteDevice. Dispose detaches it
                // again.
                this.deviceController.DeviceConnectionNotify += deviceController_DeviceConnectionNotify;

                //デバイスイベント受け取りの開始。				
                this.deviceController.StartDeviceNotify();
            }

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, CLASSNAME, "FileOperationのインスタンスを取得");
            // May stay null. In that case Initialize and EndTextCorrection return failure, and
            // ModeChange reports false.
            this.fileOperation = AppCoreModule.GetFileOperation();

            // デバイス型名
            _hstDeviceName.Add(DeviceModelNameDS2800, XmlModelNameDS2800); // "DS-2800";
            _hstDeviceName.Add(DeviceModelNameDS2400, XmlModelNameDS2400); // "DS-2400";
            _hstDeviceName.Add(DeviceModelNameDS2500, XmlModelNameDS2500); // "DS-2500";
            _hstDeviceName.Add(DeviceModelNameDS3400, XmlModelNameDS3400); // "DS-3400";
            _hstDeviceName.Add(DeviceModelNameDS5000, XmlModelNameDS5000); // "DS-5000"; //DS-5000,DS-5000iDともにDS-5000/5000iDと表記する
            _hstDeviceName.Add(DeviceModelNameDS5000iD, XmlModelNameDS5000iD); // "DS5000ID"

            _hstDeviceName.Add(DeviceModelNameDS7000, XmlModelNameDS7000); // "DS-7000";
            _hstDeviceName.Add(DeviceModelNameDS3500, XmlModelNameDS3500); // "DS-3500";
            _hstDeviceName.Add(DeviceModelNameDS5500, XmlModelNameDS5500); // "DS-5500";
            _hstDeviceName.Add(DeviceModelNameDS2600, XmlModelNameDS2600); // "DS-2600";
            _hstDeviceName.Add(DeviceModelNameDS2700, XmlModelNameDS2700); // "DS-2700";
            _hstDeviceName.Add(DeviceModelNameDS9000, XmlModelNameDS9000); // "DS-9000";
            _hstDeviceName.Add(DeviceModelNameDS9100, XmlModelNameDS9100); // "DS-9100";
            _hstDeviceName.Add(DeviceModelNameDS9500, XmlModelNameDS9500); // "DS-9500";
            _hstDeviceName.Add(DeviceModelNameDS9600, XmlModelNameDS9600); // "DS-9600";
            _hstDeviceName.Add(DeviceModelNameDR1000, XmlModelNameDR1000); // "DR-1000";
            _hstDeviceName.Add(DeviceModelNameDR1200, XmlModelNameDR1200); // "DR-1200";
            _hstDeviceName.Add(DeviceModelNameDR2000, XmlModelNameDR2000); // "DR-2000";
            _hstDeviceName.Add(DeviceModelNameDR2100, XmlModelNameDR2100); // "DR-2100";
            _hstDeviceName.Add(DeviceModelNameDR2200, XmlModelNameDR2200); // "DR-2200";
            _hstDeviceName.Add(DeviceModelNameDR2300, XmlModelNameDR2300); // "DR-2300";
            _hstDeviceName.Add(DeviceModelNameRM4100S, XmlModelNameRM4100S); // "RM-4100S";
            _hstDeviceName.Add(DeviceModelNameRM4110S, XmlModelNameRM4110S); // "RM-4110S";
            _hstDeviceName.Add(DeviceModelNameRM4110N, XmlModelNameRM4110N); // "RM-4110N";
            _hstDeviceName.Add(DeviceModelNameRM4010P, XmlModelNameRM4010P); // "RM-4010P";
            _hstDeviceName.Add(DeviceModelNameRM4010N, XmlModelNameRM4010N); // "RM-4010N";
            _hstDeviceName.Add(DeviceModelNameRM4015P, XmlModelNameRM4015P); // "RM-4015P";
            _hstDeviceName.Add(DeviceModelNameRM4000P, XmlModelNameRM4000P); // "RM-4000P";

            //変換タイプ設定
            _hstDeviceType.Add( DeviceModelNameDS2800   , DeviceTypeForVRE.DVR   );
            _hstDeviceType.Add( DeviceModelNameDS2400   , DeviceTypeForVRE.DVR );
            _hstDeviceType.Add( DeviceModelNameDS2500   , DeviceTypeForVRE.DVR );
            _hstDeviceType.Add( DeviceModelNameDS3400   , DeviceTypeForVRE.DVR );
            _hstDeviceType.Add( DeviceModelNameDS5000   , DeviceTypeForVRE.DVR );
            _hstDeviceType.Add( DeviceModelNameDS5000iD , DeviceTypeForVRE.DVR );
            _hstDeviceType.Add( DeviceModelNameDS7000   , DeviceTypeForVRE.DVR );
            _hstDeviceType.Add( DeviceModelNameDS3500   , DeviceTypeForVRE.DVR );
            _hstDeviceType.Add( DeviceModelNameDS5500   , DeviceTypeForVRE.DVR );
            _hstDeviceType.Add( DeviceModelNameDS2600   , DeviceTypeForVRE.DVR );
            _hstDeviceType.Add( DeviceModelNameDS2700   , DeviceTypeForVRE.DVR );
            _hstDeviceType.Add( DeviceModelNameDS9000   , DeviceTypeForVRE.DVR );
            _hstDeviceType.Add( DeviceModelNameDS9100   , DeviceTypeForVRE.DVR );
            _hstDeviceType.Add( DeviceModelNameDS9500   , DeviceTypeForVRE.DVR  );
            _hstDeviceType.Add( DeviceModelNameDS9600   , DeviceTypeForVRE.DVR  );
            _hstDeviceType.Add( DeviceModelNameDR1000   , DeviceTypeForVRE.RecMic1 );
            _hstDeviceType.Add( DeviceModelNameDR1200   , DeviceTypeForVRE.RecMic1 );
            _hstDeviceType.Add( DeviceModelNameDR2000   , DeviceTypeForVRE.RecMic1);
            _hstDeviceType.Add( DeviceModelNameDR2100   , DeviceTypeForVRE.RecMic1 );
            _hstDeviceType.Add( DeviceModelNameDR2200   , DeviceTypeForVRE.RecMic1 );
            _hstDeviceType.Add( DeviceModelNameDR2300   , DeviceTypeForVRE.RecMic1 );
            _hstDeviceType.Add( DeviceModelNameRM4100S  , DeviceTypeForVRE.RecMic2 );
            _hstDeviceType.Add( DeviceModelNameRM4110S  , DeviceTypeForVRE.RecMic2 );
            _hstDeviceType.Add( DeviceModelNameRM4110N  , DeviceTypeForVRE.RecMic2 );
            _hstDeviceType.Add( DeviceModelNameRM4010P  , DeviceTypeForVRE.RecMic2 );
            _hstDeviceType.Add( DeviceModelNameRM4010N  , DeviceTypeForVRE.RecMic2 );
            _hstDeviceType.Add( DeviceModelNameRM4015P  , DeviceTypeForVRE.RecMic2 );
            _hstDeviceType.Add( DeviceModelNameRM4000P  , DeviceTypeForVRE.RecMic2 );
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, CLASSNAME, "コンストラクタ終了");
        }

        #endregion

        #region 公開プロパティ

        /// <summary>
        /// インフォメーションウィンドウのコメント
        /// </summary>
        public string InformationComment => this.openDictation.Notes;

        /// <summary>
        /// RTFファイルパス
        /// </summary>
        public string RTFFilePath { get; set; }

        /// <summary>
        /// デバイス。
        /// </summary>
        public DSS.DeviceOperation.Device Device
        {
            // The setter only stores the device; it adds no event subscription. The stored device
            // is read by Dispose for the mode reset, and by SelectedDeviceName, SelectedDeviceType
            // and ShowEditJobDataDialog.
            set
            {
                if (this.device == value)
                {
                    return;
                }

                this.device = value;
            }
        }

        /// <summary>
        /// フットスイッチ以外のデバイスリスト。
        /// </summary>
        public List<DSS.DeviceOperation.Device> DeviceList
        {
            get
            {
                return this.deviceList;
            }
            set
            {
                // Handlers are removed from the old list before it is replaced, so a device
                // present in both old and new lists ends with exactly one subscription. A device
                // whose critical section is not enabled is neither unsubscribed nor subscribed.
                if (this.deviceList != null)
                {
                    foreach (DSS.DeviceOperation.Device device in this.deviceList)
                    {
                        using (AutoCriticalSection criticalSection = new AutoCriticalSection(device))
                        {
                            if (criticalSection.IsEnable())
                            {
                                device.ButtonEventNotify -= device_ButtonEventNotify;
                            }
                        }
                    }
                }

                // The setter copies the caller's list into a new one. Later changes to the
                // caller's list do not change what is subscribed. A null value leaves an empty
                // list, not null.
                this.deviceList = new List<DSS.DeviceOperation.Device>();

                if (value != null)
                {
                    foreach (DSS.DeviceOperation.Device device in value)
                    {
                        this.deviceList.Add(device);
                    }
                }

                foreach (DSS.DeviceOperation.Device device in this.deviceList)
                {
                    using (AutoCriticalSection criticalSection = new AutoCriticalSection(device))
                    {
                        if (criticalSection.IsEnable())
                        {
                            device.ButtonEventNotify += device_ButtonEventNotify;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// フットスイッチのデバイスリスト。
        /// </summary>
        public List<DSS.DeviceOperation.Device> FootSwitchList
        {
            get
            {
                return this.footSwitchList;
            }
            set
            {
                // Works like DeviceList: unsubscribe the old entries, copy the new ones, then
                // subscribe each. Both lists share device_ButtonEventNotify as their handler.
                if (this.footSwitchList != null)
                {
                    foreach (DSS.DeviceOperation.Device device in this.footSwitchList)
                    {
                        using (AutoCriticalSection criticalSection = new AutoCriticalSection(device))
                        {
                            if (criticalSection.IsEnable())
                            {
                                device.ButtonEventNotify -= device_ButtonEventNotify;
                            }
                        }
                    }
                }

                // Because the list is always rebuilt, AddDevice can pass a new list that includes
                // the old entries without double-subscribing them.
                this.footSwitchList = new List<DSS.DeviceOperation.Device>();

                if (value != null)
                {
                    foreach (DSS.DeviceOperation.Device device in value)
                    {
                        this.footSwitchList.Add(device);
                    }
                }

                foreach (DSS.DeviceOperation.Device device in this.footSwitchList)
                {
                    using (AutoCriticalSection criticalSection = new AutoCriticalSection(device))
                    {
                        if (criticalSection.IsEnable())
                        {
                            device.ButtonEventNotify += device_ButtonEventNotify;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// 保存対象フォルダ。
        /// </summary>
        public DSS.FolderLib.FolderReference Folder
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


        /// <summary>
        /// 下記参照
        /// </summary>
        public WindowFormType WindowForm
        {
            get
            {
                return this.formType;
            }
            set
            {
                this.formType = value;
            }
        }

        /// <summary>
        /// 編集するDictationを設定。
        /// </summary>
        public DSS.DictationLib.DictationReference PlayDictationData
        {
            set
            {
                // The order matters: SetJobData reads this.openDictation, so the field must be
                // stored first. The original copy is taken after that, and only when a dictation
                // was given.
                this.openDictation = value;

                SetJobData( this.openDictation );

                if (this.openDictation != null)
                {
                    this.originalDictation = new DictationReference(this.openDictation);
                }
            }
            get
            {
                // Every read of the getter asks the file operation for the latest state and may
                // replace openDictation through the ref argument.
                if ( this.fileOperation != null && this.openDictation != null )
                {
                    this.fileOperation.GetLatestDictation( ref this.openDictation );
                }


                return this.openDictation;
            }
        }

        public DictationReference CurrentDictation
        {
            // Each read builds a new DictationReference through GetCurrentDictationInfo. Two reads
            // never return the same object, and changing a returned copy does not change the
            // session's fields.
            get
            {
                DictationReference dRef = null;

                this.GetCurrentDictationInfo(out dRef);

               
                return dRef;
            }
        }

        /// <summary>
        /// 音声パターン情報。
        /// </summary>
        public WorkItemProperties AdaptationData
        {
            get
            {
                return this.adaptationData;
            }
            set
            {
                this.adaptationData = value;
            }
        }

        /// <summary>
        /// 新規作成OR編集
        /// </summary>
        public bool IsNewDictation
        {
            get
            {
                return this.isNewDictation;
            }
        }

        public string EdittedFileName
        {
            get {
                return this.edittedFileName;
            }

            // For example, with the current name "A001.rtf", setting "B002" keeps the old
            // extension and gives "B002.rtf", while setting "B002.txt" gives "B002.txt". Only a
            // real change refreshes the information window.
            set {

                // A null current name is replaced directly, with no extension handling and no
                // window refresh.
                if ( this.edittedFileName == null )
                {
                    this.edittedFileName = value;
                    return;
                }

                string oldName = this.edittedFileName;

                string oldExt = Path.GetExtension(this.edittedFileName);                
                string newExt = Path.GetExtension(value);

                // 拡張子が存在しない場合は、元の拡張子に置き換える
                if( newExt == "" )
                {
                    newExt = oldExt;
                }

                // Any directory part of the value is dropped here: only the bare name and the
                // chosen extension are kept.
                this.edittedFileName = Path.GetFileNameWithoutExtension(value) + newExt;

                if( oldName != this.edittedFileName)
                {

                    this.UpdateInformationDictation();
                }
            }
        }

        /// <summary>
        /// ロック
        /// </summary>
        public bool Locked
        {
            get
            {
               return this.locked;
            }
            set
            {
                this.locked = value;
            }
        }

        public bool IsReadOnlyMode
        {
            get
            {
                return this.isReadOnlyMode;
            }
            set
            {
                this.isReadOnlyMode = value;
            }
        }

        #endregion

        #region 公開メソッド

        /// <summary>
        /// ファイル情報ウインドウを表示する。
        /// </summary>
        /// <param name="pntPosition">表示位置。</param>
        /// <param name="owner">オーナー。</param>
        /// <param name="activatesComment">コメントのロード時に「編集」にするか</param>
        public void ShowInformationWindow( Point pntPosition, IWin32Window owner, bool activatesComment = false )
        {
            // Acts as a toggle. If the window already exists it is closed and nothing else
            // happens; its FormClosed handler then disposes it and clears the field, so the next
            // call creates a new one.
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(ShowInformationWindow), $"開始:{ string.Format("pntPosition:{0}, owner:{1}, activatesComment:{2}", pntPosition, owner, activatesComment) }");

            this._owner = owner;
            if (this._frmInformation != null)
            {
                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(ShowInformationWindow), $"既にウインドウのインスタンスが生成されているので、ウインドウを閉じる");
                this._frmInformation.Close();
                return;
            }

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(ShowInformationWindow), $"ウインドウを生成する");
            this._frmInformation = new InformationWindow();

            // The window is set up fully before Show: flags, module type, close handlers, hotkey
            // hookup, position and the dictation from UpdateInformationDictation.
            this._frmInformation.Edit = false;
            this._frmInformation.Folder = this.Folder;
            this._frmInformation.Locked = this.Locked;
            this._frmInformation.ProcessStatusEnable = false;

            this._frmInformation.ActivatesComment = activatesComment;
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(ShowInformationWindow), $"WindowForm:{this.WindowForm}");
            // Only the speech-recognition editor lets the window edit. Every other form type opens
            // it read-only with the transcription module type.
            if (this.WindowForm == WindowFormType.VoiceRecognitionEditor)
            {
                this._frmInformation.ReadOnly = false;
                this._frmInformation.ModuleType = PlayButtonEventOperation.Module.RcordingWindow;
            }
            else
            {
                this._frmInformation.ReadOnly = true;
                this._frmInformation.ModuleType = PlayButtonEventOperation.Module.TranscribBar;
            }

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(ShowInformationWindow), $"ウインドウが閉じられたときのイベントを設定");
            this._frmInformation.InfoClose += new InformationWindow.CloseForm(this.InformationWindow_InfoClose);
            this._frmInformation.FormClosed += this.InformationWindow_FormClose;

            this._frmInformation.StartPosition = FormStartPosition.WindowsDefaultLocation;
            this._frmInformation.PropertyPaneRefresh += this.PropertyPaneRefresh;
            // Balanced by the removal in InformationWindow_FormClose. That handler must run for
            // every window created here, or the HotkeyRefresh subscription stays behind.
            this.HotkeyRefresh += this._frmInformation.ShortcutRefreshEvent;

            //ショートカットキーの取得先をXMLにしてみるテスト
            HotkeyReadXMLData();

            // This second StartPosition assignment is the one in effect when the window opens, so
            // pntPosition sets the window's location.
            this._frmInformation.StartPosition = FormStartPosition.Manual;
            this._frmInformation.Location = pntPosition;

            // This must run after the fields above are set and while _frmInformation is non-null;
            // it returns at once when the window is null.
            this.UpdateInformationDictation();

            this._frmInformation.PropertyChanged += InformationWindow_PropertyChanged;

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(ShowInformationWindow), $"ウインドウを表示");
            try
            {
                // An ObjectDisposedException from Show ends the method quietly. The handlers
                // attached above remain on the disposed window.
                _frmInformation.Show(_owner);
            }
            catch (ObjectDisposedException)
            {
                // アプリ終了時に再度開こうとした場合にエラーとなるため無視する
                return;
            }
        }

        /// <summary>
        /// ファイル情報ウインドウFormClosedイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void InformationWindow_FormClose(object sender, FormClosedEventArgs e)
        {
            // Runs after any kind of close, including the toggle in ShowInformationWindow and
            // InformationWindow_InfoClose. Clearing the field here is what lets the next
            // ShowInformationWindow create a fresh window.
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, System.Reflection.MethodInfo.GetCurrentMethod().Name, string.Empty );
            
            this.HotkeyRefresh -= this._frmInformation.ShortcutRefreshEvent;
            this._frmInformation.Dispose();
            this._frmInformation = null;
            
        }

        private void InformationWindow_PropertyChanged()
        {
            // Pulls edits from the window back into session state in a fixed order: job data and
            // notes, lock flag, then file name. Only after that is PropertyChangeNotify raised, so
            // subscribers see the updated state.
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(InformationWindow_PropertyChanged), "開始");

            if (this._frmInformation == null)
            {
                VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(InformationWindow_PropertyChanged), "this._frmInformation == null");
                return;
            }

            // A window that was never created, or was disposed before creation, is ignored and
            // logged as an error.
            if (this._frmInformation.Created == false)
            {
                VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(InformationWindow_PropertyChanged), "this._frmInformation.Created == false");
                return;
            }

            // The window's job data becomes the session's job data, and its notes are also written
            // onto openDictation when one is open.
            this.jobData = this._frmInformation.JobData;
            if (this.openDictation != null)
            {
                this.openDictation.Notes = this._frmInformation.JobData.Notes;
            }

            // Locked is copied back every time, even when it did not change.
            this.Locked = this._frmInformation.Locked;

            // Assigning EdittedFileName runs its extension rule and refreshes the window. The name
            // the window shows may then differ from what it sent, for example gaining the old
            // extension.
            if (this.EdittedFileName != this._frmInformation.FileName)
            {
                this.EdittedFileName = this._frmInformation.FileName;
                this.fileNameChanged = true;
            }


            if (this.PropertyChangeNotify != null)
            {
                try
                {
                    // An exception thrown by a subscriber is logged and swallowed, so it does not
                    // travel back into the window's event.
                    this.PropertyChangeNotify();
                }
                catch (Exception ex)
                {
                    VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(InformationWindow_PropertyChanged), string.Empty, ex);
                }
            }

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(InformationWindow_PropertyChanged), "終了");

        }


        /// <summary>
        /// 終了処理。
        /// </summary>
        public void CleanUp()
        {
            // 編集時にきる。

            if (this.isEdited == true)
            {
                return;
            }

            // The flag is set before any work so that a second call, for example from Dispose
            // after an explicit CleanUp, returns at once. It is set even if the cancel below
            // throws.
            this.isEdited = true;


            int number;
            // The recording-number rollback runs only for a new dictation. For example, if the
            // counter's current value is 12 and newRecordingNo is 12, the last number is reset to
            // curRecordingNo. A current value of 0 never triggers it.
            if ( this.IsNewDictation == true )
            {
                number = 0;
                RecordingNumber.GetCurrentNumber( out number );
                if ( number != 0 && number == this.newRecordingNo )
                {
                    RecordingNumber.UpdateLastNumber( this.curRecordingNo );
                }
            }

            // The cancel runs only when a dictation was opened through PlayDictationData and the
            // session is not read-only. It ends the transcription with Cancel and no finish time,
            // and stores the returned properties in AdaptationData.
            if (this.originalDictation != null && this.IsReadOnlyMode == false)
            {
                //UnworkFileとUnworkFileDataを削除
                CommandSpecification outCommandSpecification = default;
                WorkItemProperties wip = default;

                ResultCode res = this.fileOperation.EndTranscription_ForDNS(
                                                                    ref openDictation,                 
                                                                    DictationStatus.Cancel,
                                                                    this.originalPassword,
                                                                    out wip,
                                                                    out outCommandSpecification,
                                                                    DateTime.MinValue
                                                                    );
                this.AdaptationData = wip;
            }
        }

        /// <summary>
        /// 終了ダイアログを表示。
        /// </summary>
        /// <param name="format">wpdに関連付けられたアプリケーション。又は何もしない。</param>
        /// <returns></returns>
        public DialogResult ShowFinishedDialog( out ExportFormat format, IWin32Window owner = null )
        {
            // While the dialog is up, isDialog stays true, which makes device_ButtonEventNotify
            // drop every button event. This keeps pedal or button presses from acting on the
            // editor behind the dialog.
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(ShowFinishedDialog), $"開始:{ string.Format("owner:{0}", owner) }");

            this._owner = owner;

            format = ExportFormat.DoNotExport;

            this.isDialog = true;

            bool showFinishedDialog = true;

            CfgWfVRTextCorrection cf = null;
            ((IOptionManager)base.optionManager).GetCfgWfVRTextCorrection(out cf);

            // A zero uiExport setting shows the dialog and any other value skips it. With no
            // setting found, the dialog is shown.
            if (cf != null) {
                if (cf.uiExport == (uint)0) {
                    showFinishedDialog = true;
                } else {
                    showFinishedDialog = false;
                }
            }


            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(ShowFinishedDialog), $"WindowForm:{this.WindowForm}");
	    
            DialogResult res;
            using (TCWFinishedDialog tcwFinishedDialog = new TCWFinishedDialog(this.optionManager))
            {
                // The dialog gets the first listed device, if there is one, and the whole
                // foot-switch list.
                if (this.DeviceList != null && this.DeviceList.Count > 0)
                {
                    tcwFinishedDialog.Device = this.DeviceList[0];
                }
                tcwFinishedDialog.FootSwitchList = this.FootSwitchList;

                if (showFinishedDialog) {
                    VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(ShowFinishedDialog), $"FinishedDialog 表示");
                    tcwFinishedDialog.TopMost = true;
                    res = tcwFinishedDialog.ShowDialog(owner);
                 
                } else {
                    VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(ShowFinishedDialog), $"FinishedDialog 非表示設定");
                    // When the dialog is skipped, the result is still OK. The format then comes
                    // from the dialog's default SelectedFormat, although the dialog was never
                    // shown.
                    res = DialogResult.OK;
                }

                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(ShowFinishedDialog), $"res:{res}");
                if (res == DialogResult.OK)
                {
                    // Each of the five recognised output formats maps to the ExportFormat member
                    // of the same kind. Any other value is logged and yields DoNotExport, as does
                    // any result other than OK.
                    switch( tcwFinishedDialog.SelectedFormat )
                    {
                        case VoiceRecognitionOutputFormat.MSWordDoc:
                            format = ExportFormat.DOC;
                            break;
                        case VoiceRecognitionOutputFormat.MSWordDocx:
                            format = ExportFormat.DOCX;
                            break;
                        case VoiceRecognitionOutputFormat.RichText:
                            format = ExportFormat.RTF;
                            break;
                        case VoiceRecognitionOutputFormat.PlainText:
                            format = ExportFormat.TXT;
                            break;
                        case VoiceRecognitionOutputFormat.WordPerfectWpd:
                            format = ExportFormat.WPD;
                            break;
                        default:
                            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(ShowFinishedDialog), $"tcwFinishedDialog.SelectedFormat:{tcwFinishedDialog.SelectedFormat}");
                            format = ExportFormat.DoNotExport;
                            break;
                    }
                }
            }

            this.isDialog = false;

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(ShowFinishedDialog), $"終了:{ string.Format("format:{0}", format) }");
            return res;
        }

        /// <summary>
        /// 破棄
        /// </summary>
        public void Dispose()
        {
            // Failures in each of the two phases are swallowed. The mode-reset phase cannot stop
            // the list cleanup and connection unhook in the second phase.
            try
            {
                if ( this.device != null && this.deviceModeChanged == true)
                {
                    using (AutoCriticalSection asc = new AutoCriticalSection(device)) {
                        if (asc.IsEnable()) {

                            // 初めの状態が、USB​Hostモードの時のみ、待機モードに戻す。
                            if (prevDeviceMode == (uint)DeviceMode.USBHostMode) {
                                // The device is switched back only when its mode at start was USB
                                // host mode. Without the wait below, the next use could meet a
                                // device still mid-change.
                                this.device.SetMode(SetModeKind.Holdless);
                                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(Dispose), "モードチェンジ 待機開始");
                                uint newMode = 0;
                                bool isChanging = true;
                                DateTime now = DateTime.Now;

                                // モードチェンジ中を抜けるまでループする処理。
                                while (isChanging) {
                                    // The device is polled every cGET_MIC_INTERVAL milliseconds
                                    // (100). The wait ends when the ModeChanging bit clears,
                                    // followed by a further one-second pause, or after 60 seconds,
                                    // which is about 600 polls, logged as a timeout.
                                    this.device.GetMode(out newMode);
                                    // 現在のモードが、モードチェンジ中ではないか確認する。
                                    if ((newMode & (uint)DeviceMode.ModeChanging) != 0) {
                                        //タイムアウト処理
                                        if ((DateTime.Now - now).TotalSeconds > 60) {
                                            VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(Dispose), "デバイスモードチェンジがタイムアウトしました。");
                                            isChanging = false;
                                        }
                                        else {
                                            Thread.Sleep(cGET_MIC_INTERVAL);
                                        }
                                    }
                                    else {
                                        VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(Dispose), "デバイスモードチェンジが完了しました。");
                                        //念のため待機
                                        Thread.Sleep(1000);
                                        isChanging = false;
                                    }

                                    // Messages are pumped on each pass, so the UI thread keeps
                                    // handling window messages during the wait.
                                    Application.DoEvents();
                                }
                            }
                        }
                    }
                    

                    // Clearing the device here means a second Dispose skips the mode reset.
                    this.Device = null;
                }
            }
            catch ( Exception )
            {
            }

            try
            {
                // Assigning null through the setters unsubscribes every device handler and leaves
                // empty lists behind.
                this.DeviceList = null;
                this.FootSwitchList = null;

                if ( this.deviceController != null )
                {
                    this.deviceController.DeviceConnectionNotify -= deviceController_DeviceConnectionNotify;
                }

                // This is the cancel path for a session that was never saved, suspended or sent.
                if ( this.isEdited == false )
                {
                    this.CleanUp();
                }
            }
            catch ( Exception )
            {
            }
        }

        /// <summary>
        /// フットスイッチの接続確認の取得。
        /// </summary>
        /// <returns>有無。</returns>
        public bool CheckFootSwitch()
        {
            // Foot switches only count in the dssVocimase module. In any other module, or with no
            // device controller, the result is false without asking for devices.
            if ( this.deviceController == null || UtilDataManager.GetInstance().ModuleType != OptionManagement.ModuleType.dssVocimase)
            {
                return false;
            }

            Device[] devices;
            this.deviceController.GetDeviceList( out devices );
            DeviceTypeKind type = DeviceTypeKind.NONE;

            // The method returns on the first foot switch found. Devices whose critical section
            // cannot be entered are skipped rather than treated as absent.
            foreach (Device nowDevice in devices)
            {
                using (AutoCriticalSection criticalSection = new AutoCriticalSection(nowDevice))
                {
                    if (criticalSection.IsEnable())
                    {
                        nowDevice.GetType( out type );

                        if (type == DeviceTypeKind.FootSwitch)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// ファイル情報ウインドウ更新。
        /// </summary>
        public void UpdateInformationDictation()
        {
            if ( this._frmInformation == null )
            {
                return;
            }

            bool vpnenabled = false;

            // The window's VPN flag is always set to false.
            this._frmInformation.IsVpn = vpnenabled;

            // CurrentDictation is read twice here, building two separate copies; the window
            // receives the second. The editable dictation is used only if the copy cannot be
            // built.
            if ( this.CurrentDictation != null )
            {
                this._frmInformation.Dictation = this.CurrentDictation;
            }
            else
            {
                this._frmInformation.Dictation = this.editableDictation;
            }

            // In the editor, the window's dictation is given the session's edited file name, so a
            // rename made in the window shows up on the next refresh.
            if ( this._frmInformation.Dictation != null && this.WindowForm == WindowFormType.VoiceRecognitionEditor )
            {
                this._frmInformation.Dictation.FileName = this.EdittedFileName;
            }
        }

        /// <summary>
        /// ファイル情報ウィンドウ関閉通知
        /// </summary>
        public void InformationWindow_InfoClose()
        {
            // Only asks the window to close. Disposing it and clearing the field happen in
            // InformationWindow_FormClose.
            if ( this._frmInformation == null )
            {
                return;
            }

            this._frmInformation.Close();
        }

        /// <summary>
        /// スピーカーデバイスの取得。
        /// </summary>
        /// <param name="devices">スピーカーデバイス名の一覧。</param>
        /// <param name="type"></param>
        public void GetSpeakerDevices(out string[] devices, DSS.PlayerLib.DeviceType type)
        {
            // Without a player operation the out array is null, not empty, so callers must check
            // for null.
            if (this.PlayButtonEventOperation == null)
            {
                devices = null;
                return;
            }

            this.PlayButtonEventOperation.GetSpeakerDevices( out devices, type );
        }

        /// <summary>
        /// ファイル名を取得。
        /// </summary>
        /// <param name="fileName">ファイル名。</param>
        /// <returns></returns>
        public ResultCode GetFileName(out string fileName)
        {
            // Always succeeds. The name is the session's edited name, which may not match any file
            // on disk yet.
            fileName = this.EdittedFileName;

            return ResultCode.SUCCESS;
        }
       
        /// <summary>
        /// Voice Rec.アプリケーションからの書類、音声ファイル保存の要求
        /// </summary>
        /// <param name="strDictationFilePath">Dictationファイルパス</param>
        /// <param name="strDocumentFilePath">Documentファイルパス</param>
        /// <param name="strExportFilePath">Exportフォルダに保存するDocumentファイルパス</param>
        /// <returns>true:成功、false:失敗</returns>
        public bool SaveDictationAndDocumentFile(string strDictationFilePath, string strDocumentFilePath, string strExportFilePath, DateTime tarnscriptionFinishTime)
        {
            // Steps run in a fixed order: overwrite the job's document, copy it to the export
            // folder, then end the transcription as finished with the given finish time. The
            // export step runs whether or not the overwrite worked; the final step needs it to
            // have worked.
            VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(this.SaveDictationAndDocumentFile), $"開始:{string.Format("strDictationFilePath:{0}, strDocumentFilePath:{1}, strExportFilePath:{2}", strDictationFilePath, strDocumentFilePath, strExportFilePath)}");

            try
            {
                ResultCode res = ResultCode.UNKNOWN_ERROR;

                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SaveDictationAndDocumentFile), this.WindowForm.ToString());
                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SaveDictationAndDocumentFile), $"Document保存");

                // Documentを作業中パスを上書く
                res = this.EndTextCorrection( strDictationFilePath, strDocumentFilePath );
                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SaveDictationAndDocumentFile), $"EndTextCorrection:{res}");

                // Documentをエクスポートパスにコピー
                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SaveDictationAndDocumentFile), $"ExportDocument保存");
                // The export result is not checked. A failed or cancelled export still lets the
                // save report success.
                this.MoveExportDocument( strExportFilePath );

                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SaveDictationAndDocumentFile), $"Transcription終了処理（フォルダ移動）");
                // A new recording has no open dictation, so EndTextCorrection fails before this
                // point and the method returns false.
                if (this.openDictation != null && res == ResultCode.SUCCESS)
                {
                    //UnworkFileとUnworkFileDataを削除
                    CommandSpecification outCommandSpecification = default;
                    WorkItemProperties wip = default;

                    VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SaveDictationAndDocumentFile), $"EndTranscription_ForDNS 呼び出し");
                    ResultCode endTranscriptionForDNSRes = this.fileOperation.EndTranscription_ForDNS(
                                                                                        ref openDictation,
                                                                                        DictationStatus.TranscriptionFinished,
                                                                                        this.originalPassword,
                                                                                        out wip,
                                                                                        out outCommandSpecification,
                                                                                        tarnscriptionFinishTime
                                                                                        );
                    this.AdaptationData = wip;

                    VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SaveDictationAndDocumentFile), $"EndTranscription_ForDNS:{endTranscriptionForDNSRes}");

                    this.isEdited = true;
                }

                // Only the document overwrite decides the return value. The end-transcription
                // result is logged but does not change it.
                if (res != ResultCode.SUCCESS)
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(SaveDictationAndDocumentFile), "", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// Voice Rec.アプリケーションからの文字校正ファイル保存の要求
        /// </summary>
        /// <param name="strDocumentFilePath">Documentファイルパス</param>
        /// <returns>true:成功、false:失敗</returns>
        public bool SaveDocument(string strDocumentFilePath)
        {
            VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(this.SaveDocument), $"開始:{string.Format("strDocumentFilePath:{0}", strDocumentFilePath)}");
            try
            {
                // All three checks must pass: a non-empty source path, an existing source file and
                // a non-empty RTFFilePath. The copy then overwrites RTFFilePath if it already
                // exists.
                if (string.IsNullOrEmpty(strDocumentFilePath))
                {
                    VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(SaveDocument), $"string.IsNullOrEmpty(strDocumentFilePath)");
                    return false;
                }
                else if (!File.Exists(strDocumentFilePath))
                {
                    VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(SaveDocument), $"!File.Exists(strDocumentFilePath)");
                    return false;
                }
                else if (string.IsNullOrEmpty(this.RTFFilePath))
                {
                    VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(SaveDocument), $"string.IsNullOrEmpty(this.RTFFilePath)");
                    return false;
                }

                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SaveDocument), $"ファイルコピー");
                File.Copy(strDocumentFilePath, this.RTFFilePath, true);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(SaveDocument), "", ex);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 音声認識を中止する
        /// </summary>
        /// <param name="strDictationFilePath">ディクテーションGファイルパス。</param>
        /// <param name="strDocumentFilePath">ドキュメントファイルパス。</param>
        /// <returns>true:成功、false:失敗</returns>
        public bool SuspendVoiceRecognition(string strDictationFilePath, string strDocumentFilePath)
        {
            // This is the same sequence as the finished save, minus the export copy. It ends the
            // transcription with Hold and no finish time, and sets isEdited only when the document
            // overwrite succeeded.
            VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(this.SuspendVoiceRecognition), $"開始:{string.Format("strDictationFilePath:{0}, strDocumentFilePath:{1}", strDictationFilePath, strDocumentFilePath)}");

            bool isSuccess = false;
            try
            {
                ResultCode res = ResultCode.UNKNOWN_ERROR;

                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SuspendVoiceRecognition), $"WindowForm:{this.WindowForm}");

                // Documentを作業中パスを上書く
                res = this.EndTextCorrection( strDictationFilePath, strDocumentFilePath );

                if (this.openDictation != null && res == ResultCode.SUCCESS)
                {
                    // UnworkFileとUnworkFileDataを削除
                    CommandSpecification outCommandSpecification = default;
                    WorkItemProperties wip = default;

                    this.fileOperation.EndTranscription_ForDNS(
                                ref this.openDictation,                 
                                DictationStatus.Hold,
                                this.originalPassword,
                                out wip,
                                out outCommandSpecification,
                                DateTime.MinValue
                                      );
                    this.AdaptationData = wip;

                    this.isEdited = true;
                }

                // Any exception, even one thrown after a successful overwrite, makes the method
                // return false.
                isSuccess = res == ResultCode.SUCCESS ? true : false;
            }
            catch (Exception)
            {
                if( isSuccess )
                {
                    isSuccess = false;
                }
            }
            return isSuccess;
        }

        /// <summary>
        /// 録音中Dictationファイルのパスを作る。
        /// </summary>
        /// <param name="strDictationFilePath">作成するパス。</param>
        /// <param name="strLinkedDocumentFilePath">WPDのパス。</param>
        /// <returns></returns>
        public bool GetDictationAndDocumentFilePath(out string strDictationFilePath, out string strLinkedDocumentFilePath )
        {
            strDictationFilePath = string.Empty;
            strLinkedDocumentFilePath = string.Empty;

            // The decrypted temp copy from Initialize takes precedence. Otherwise the current
            // dictation's own file is used, and if neither exists the path stays empty. The method
            // still returns true.
            if ( !string.IsNullOrEmpty( this.tmpFilePath ) && File.Exists( this.tmpFilePath ) )
            {
                strDictationFilePath = this.tmpFilePath;
            }
            else if ( File.Exists( this.CurrentDictation.FilePath ) )
            {
                strDictationFilePath = this.CurrentDictation.FilePath;
            }

            strLinkedDocumentFilePath = this.RTFFilePath;
            // Recording the document path here arms EndTextCorrection: it copies the edited
            // document only when selectedDocumentPath is non-empty. One of the two path getters
            // must therefore run before a save.
            this.selectedDocumentPath = this.RTFFilePath;

            return true;
        }

        /// <summary>
        /// Documentファイルのパスを作る。
        /// </summary>
        /// <param name="strLinkedDocumentFilePath">作成するパス。</param>
        /// <returns>存在するか。</returns>
        public bool GetDocumentFilePath(out string strLinkedDocumentFilePath)
        {
            strLinkedDocumentFilePath = string.Empty;

            // Returns RTFFilePath unchecked, null included, and always reports true. It has the
            // same arming effect on EndTextCorrection as the method above.
            strLinkedDocumentFilePath = this.RTFFilePath;
            this.selectedDocumentPath = this.RTFFilePath;

            return true;
        }

        /// <summary>
        /// 始動時の処理。
        /// </summary>
        /// <param name="newDictation">新規作成か。</param>
        /// <returns></returns>
        public bool Initialize( bool newDictation )
        {
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(Initialize), $"開始:{ string.Format("newDictation:{0}", newDictation) }");

            // Per-run state is reset first, so calling Initialize again starts from a clean folder
            // and rename flag. Note that isEdited is not reset here.
            this.isNewDictation = newDictation;

            DictationReference editable = null;
            ResultCode result = ResultCode.UNKNOWN_ERROR;

            this.defaultSaveFolder = null;

            this.fileNameChanged = false;

            //録音開始時間を変数に保持する
            this.vreStartTime = System.DateTime.Now;

            if ( this.fileOperation == null )
            {
                VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(Initialize), "FileOperationがnullです");
                return false;
            }

            if ( this.IsNewDictation == true )
            {
                // The recording number current at start is kept for CleanUp's rollback check.
                RecordingNumber.GetCurrentNumber(out this.curRecordingNo);

                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(Initialize), string.Format("録音番号:{0}", this.curRecordingNo));
                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(Initialize), $"GetEditableDictation 呼び出し");

                // Passing null asks the file operation for a brand-new editable dictation. Its
                // created date is then set to this session's start time.
                result = this.fileOperation.GetEditableDictation(null, out editable, out this.defaultSaveFolder, true);

                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(Initialize), $"GetEditableDictation:{result}");

                if ( editable != null )
                {
                    editable.CreatedDate = this.vreStartTime;
                }
            }
            else
            {
                // An existing dictation must already have been set through PlayDictationData;
                // without one Initialize fails here.
                if ( this.openDictation == null )
                {
                    VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(Initialize), "Dictationがnullです");
                    return false;
                }

                if ( this.fileOperation != null && this.openDictation != null )
                {
                    this.fileOperation.GetLatestDictation( ref this.openDictation );
                }


                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(Initialize), $"GetDefaultDecryptPassword 呼び出し");

                // Reading the password assumes PlayButtonEventOperation is non-null on this path.
                this.originalPassword = this.PlayButtonEventOperation.DictationPassword;
                VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(Initialize), $"originalPassword:{(string.IsNullOrEmpty(this.originalPassword) ? string.Empty : "********")}");

                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(Initialize), $"WindowForm:{this.WindowForm}");
                if ( this.WindowForm == WindowFormType.VoiceRecognitionEditor )
                {

                    VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(Initialize), $"GetEditableDictation 呼び出し");

                    // The editor works on an editable dictation obtained from the open one. Other
                    // form types work on the open dictation object itself.
                    result = this.fileOperation.GetEditableDictation(openDictation, out editable, out this.defaultSaveFolder, true);             

                    VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(Initialize), $"GetEditableDictation:{result}");
                }
                else
                {
                    editable = this.openDictation;
                    result = ResultCode.SUCCESS;
                }
            }

            // Both checks must pass: a null dictation fails first, and a non-success result fails
            // even when a dictation came back.
            if ( editable == null )
            {
                VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(Initialize), "GetEditableDictationで取得したDictationがnullです。（編集）");
                return false;
            }
            this.editableDictation = editable;

            if ( result != ResultCode.SUCCESS )
            {
                VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(Initialize), "OpenDictationがエラー{0}で返りました。（編集）", result );
                return false;
            }


            // These copies feed every later CurrentDictation build. Assigning EdittedFileName also
            // refreshes the information window if it is already open.
            this.recStartTime = this.editableDictation.CreatedDate;
            this.recEndTime = this.editableDictation.CompletedDate;
            this.duration = this.editableDictation.RecordingTime;
            this.Locked = this.editableDictation.IsLocked;
            this.EdittedFileName = this.editableDictation.FileName;

            if ( this.openDictation != null && this.openDictation.IsEncrypted == true )
            {
                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(Initialize), "Dictation復号化");

                // Only an encrypted open dictation is decrypted. The temp path is stored in
                // tmpFilePath, which GetDictationAndDocumentFilePath then prefers over the
                // original file.
                if( this.DecryptFile(out this.tmpFilePath, this.CurrentDictation.FilePath, this.originalPassword) != DssFormat.DssHeaderResult.Success)
                {
                    VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(Initialize), "Dictationの復号化に失敗しました。");
                    return false;
                }

                VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(Initialize), $"復号ファイルパス:{this.tmpFilePath}");
            }

            VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(Initialize), $"ファイル名:{this.EdittedFileName}");
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(Initialize), "終了");
            return true;
        }

        #endregion

        #region プライベートメソッド

        /// <summary>
        /// 復号化処理
        /// </summary>
        /// <param name="dest">出力ファイルパス</param>
        /// <param name="source">ファイルパス</param>
        /// <param name="password">パスワード</param>
        /// <returns>処理結果</returns>
        private DssFormat.DssHeaderResult DecryptFile(out string dest, string source, string password)
        {
            VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(DecryptFile), $"開始:{ string.Format("source:{0}", source) }");

            // dest is empty on the early failure path, so callers must check the result before
            // using the path.
            dest = string.Empty;

            // 作業フォルダ作成
            string tempDir = Path2.Combine(System.IO.Path.GetTempPath(), "Minoza\\VRModule");

            // 作業フォルダ作成
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(DecryptFile), $"作業フォルダ作成");
            try
            {
                // CreateDirectory does nothing when the folder already exists, so repeated
                // sessions share one work folder.
                System.IO.Directory.CreateDirectory(tempDir);
                VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(DecryptFile), $"作業フォルダ:{ tempDir }");
            }
            catch (Exception)
            {
                VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(DecryptFile), "復号用作業フォルダの作成に失敗しました。");
                return DssFormat.DssHeaderResult.ErrorFail;
            }

            // Each call gets a new random name with the source's extension, with any dollar signs
            // removed. For example, a source ending in ".ab$" gives a temp file ending in ".ab".
            dest = Path2.Combine(tempDir, System.IO.Path.GetRandomFileName() + System.IO.Path.GetExtension(source).Replace("$", ""));
            VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(DecryptFile), $"一時ファイル名:{ System.IO.Path.GetFileName(dest) }");

            return DssFormat.DssCryptMulti.DecryptFile(dest, source, password, null);
        }

        /// <summary>
        /// ファイルプロパティ（音声ファイル）に登録するデータをセットする。        
        /// </summary>
        /// <param name="dictation">ファイルプロパティ設定用のジョブデータ。</param>
        private void SetJobData(DictationReference dictation)
        {
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SetJobData), "開始");

            // A null dictation leaves jobData untouched. Otherwise defaults are applied first and
            // then overwritten with the open dictation's values.
            if ( dictation == null )
            {
                return;
            }

            this.SetDefaultJobData();

            jobData.AuthorID    = this.openDictation.AuthorID   ;
            jobData.Notes       = this.openDictation.Notes      ;
            // Option items are replaced only when the dictation has some; otherwise the defaults
            // from SetDefaultJobData stay.
            if (this.openDictation.OptionItemData != null)
            {
                jobData.OptionItems = this.openDictation.OptionItemData.ToArray();
            }
            jobData.PriorityLevel = this.openDictation.PriorityLevel;
            jobData.PriorityStatus = this.openDictation.PriorityStatus;
            jobData.WorkTypeID = this.openDictation.WorkTypeID;

            VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(SetJobData), $"AuthorID:{jobData.AuthorID}");
            VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(SetJobData), $"Notes:{jobData.Notes}");
            VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(SetJobData), $"PriorityLevel:{jobData.PriorityLevel}");
            VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(SetJobData), $"PriorityStatus:{jobData.PriorityStatus}");
            VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(SetJobData), $"WorkTypeID:{jobData.WorkTypeID}");
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SetJobData), "終了");
        }

        /// <summary>
        /// ファイルプロパティ（音声ファイル）に登録する初期値をセットする。
        /// </summary>
        private void SetDefaultJobData()
        {
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SetDefaultJobData), "開始");

            UsrOtherSettings other = UtilDataManager.GetInstance().UserOtherSettings;

            // Without user settings the method returns early and jobData keeps whatever it held
            // before.
            if( other == null )
            {
                VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(SetDefaultJobData), "UsrOtherSettingsがnull");
                return;
            }

            // The work is done on a copy, which is assigned back only at the end, so an exception
            // part-way leaves jobData as it was.
            JobData tmpJobData = new JobData(this.jobData);
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SetDefaultJobData), "AuthorIDの設定");
            if (other.strEditJobDataAuthor != "")
            {
                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SetDefaultJobData), "other.strEditJobDataAuthor != \"");
                tmpJobData.AuthorID = other.strEditJobDataAuthor;
            }
            else
            {
                tmpJobData.AuthorID = this.GetAuthorID(null);
            }
            VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(SetDefaultJobData), $"tmpJobData.AuthorID:{tmpJobData.AuthorID}");

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SetDefaultJobData), "AuthorIDと関連したPriorityを設定");
            // The priority follows the author chosen just above, so the author must be set first.
            tmpJobData.PriorityLevel = this.GetPriorityLevel(tmpJobData.AuthorID);
            VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(SetDefaultJobData), $"tmpJobData.PriorityLevel:{tmpJobData.PriorityLevel}");

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SetDefaultJobData), "WorkTypeIDの設定");
            if (other.strEditJobDataWorkType != "")
            {
                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SetDefaultJobData), "other.strEditJobDataWorkType != \"");
                tmpJobData.WorkTypeID = other.strEditJobDataWorkType;
            }
            else
            {
                tmpJobData.WorkTypeID = string.Empty;
                CfgWfWorktype cf = UtilDataManager.GetInstance().CfgWorktype;
                // With no configured work type the ID stays empty, and the option-item lookup then
                // uses an empty work type.
                if (cf != null && cf.arrWorktypeIDList.Count > 0)
                {
                    CfgWfWorktypeID wt = cf.arrWorktypeIDList[0] as CfgWfWorktypeID;
                    tmpJobData.WorkTypeID = wt.strId;
                }
            }
            VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(SetDefaultJobData), $"tmpJobData.WorkTypeID:{tmpJobData.WorkTypeID}");

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SetDefaultJobData), "OptionItemの設定");
            Queue<DssOptionItem> options = null;
            DSSDataGridView.GetOptionItems(tmpJobData.WorkTypeID, out options);
            if (options != null)
            {
                tmpJobData.OptionItems = options.ToArray();
            }
            this.jobData = tmpJobData;

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(SetDefaultJobData), "終了");
        }

        /// <summary>
        /// 操作者IDの調整処理。
        /// </summary>
        /// <returns>正しい文字列。</returns>
        private string GetCorrectAuthorIDFromUserName()
        {
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetCorrectAuthorIDFromUserName), "開始");

            // The login user name is run through the author-ID string check, and the adjusted
            // string becomes the fallback author.
            string userName = AppEnvironment.GetUserName();

            StringCheck.CheckStringResult result = StringCheck.CheckVer3AuthorIDString(userName, 0);

            VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(GetCorrectAuthorIDFromUserName), $"調整後の文字列:{result.resultCheckStr}");

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetCorrectAuthorIDFromUserName), "終了");

            return result.resultCheckStr;
        }

        /// <summary>
        /// 初期入力用の操作者ID取得
        /// </summary>
        /// <param name="dictation">Dictation情報。</param>
        /// <returns>操作者ID。</returns>
        private string GetAuthorID(DictationReference dictation)
        {
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetAuthorID), "開始");

            // SetDefaultJobData passes null, so that path always goes on to the configured
            // authors.
            if( dictation != null && dictation.AuthorID != "" )
            {
                VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(GetAuthorID), "dictation != null && dictation.AuthorID != \"");

                return dictation.AuthorID;
            }

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetAuthorID), "処理1");

            CfgWfAuthor author = null;

            ((IOptionManager)base.optionManager).GetCfgWfAuthor(out author);

            if (author == null)
            {
                return this.GetCorrectAuthorIDFromUserName();
            }
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetAuthorID), "処理2");
            // The first entry of the configured author list is the default. An empty list, a
            // missing configuration or a first entry of another type falls back to the adjusted
            // user name.
            if (author.arrAuthorIDList.Count == 0)
            {
                return this.GetCorrectAuthorIDFromUserName();
            }

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetAuthorID), "処理3");
            CfgWfAuthorID authorID = author.arrAuthorIDList[0] as CfgWfAuthorID;
            if (authorID == null)
            {
                return this.GetCorrectAuthorIDFromUserName();
            }

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetAuthorID), "終了");
            return authorID.strId;

        }

        /// <summary>
        /// 初期入力用の優先度取得
        /// </summary>
        /// <param name="authorID">操作者ID。</param>
        /// <returns>優先度。</returns>
        private int GetPriorityLevel(string authorID)
        {
            string arg = string.Format("authorID:{0}", authorID) ;
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetPriorityLevel), $"開始:{ arg }");

            // Every path without a match returns 7: an empty author ID, no author configuration,
            // an empty list, or no entry whose ID equals the given one. A match returns that
            // entry's configured priority.
            const int defaultPriority = 7;

            if (authorID == "")
            {
                // デフォルト値は７
                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetPriorityLevel), "デフォルト値を返す(1)");
                return defaultPriority;
            }

            CfgWfAuthor author = UtilDataManager.GetInstance().CfgAuthor;

            if (author == null)
            {
                // デフォルト値は７
                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetPriorityLevel), "デフォルト値を返す(2)");
                return defaultPriority;
            }

            if (author.arrAuthorIDList.Count == 0)
            {
                // デフォルト値は７
                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetPriorityLevel), "デフォルト値を返す(3)");
                return defaultPriority;
            }

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetPriorityLevel), "AuthorIDが一致するものを探す");
            // The first matching entry wins; null entries are skipped.
            foreach (CfgWfAuthorID id in author.arrAuthorIDList)
            {
                if (id != null && id.strId == authorID)
                {
                    VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetPriorityLevel), "AuthorIDが一致");
                    return (int)id.uiPriority;
                }
            }

            // デフォルト値は７
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetPriorityLevel), "デフォルト値を返す(4)");

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetPriorityLevel), "終了");
            return defaultPriority;
        }

        /// <summary>
        /// VREで操作している現在のDictation情報を返却する。
        /// </summary>
        /// <param name="dictation">現在のディクテーション情報。</param>
        /// <returns>取得できたか。</returns>
        private ResultCode GetCurrentDictationInfo( out DictationReference dictation )
        {
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetCurrentDictationInfo), "開始");

            dictation = null;
            DictationReference result = null;

            try
            {

                // A copy of the open dictation is used when there is one. A new recording instead
                // gets a fresh dictation built from minimal work-item properties with fixed file
                // format, license and a default quality detail.
                if ( this.openDictation != null ) // 既存ファイル有り
                {
                    VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetCurrentDictationInfo), "既存ファイル有り");
                    result = new DictationReference(this.openDictation);
                }
                else // 新規作成時
                {
                    VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetCurrentDictationInfo), "新規作成時");

                    WorkItemProperties wp = new WorkItemProperties();

                    DssQualityDetail detailResult = new DssQualityDetail();
                    wp.FileFormat   = DssFileFormat.DssFileFormatDS2;
                    wp.LicenseID    = DssLicenseID.SP;
                    wp.QualityDetail = detailResult;

                    result = new DictationReference(wp);
                }

                // Session fields override the copy: folder, edited name, times, duration and lock.
                // If editableDictation is null, the exception is logged and the partly built
                // result is still returned.
                result.FolderPath = this.editableDictation.FolderPath;
                result.FileName = this.EdittedFileName;

                result.CreatedDate = this.recStartTime;
                result.CompletedDate = this.recEndTime;
                result.RecordingTime = this.duration;

                result.IsLocked = this.Locked;

                VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetCurrentDictationInfo), $"WindowForm:{this.WindowForm}");
                // In the editor the copy is always marked as transcription beginning with a
                // transcription request, and gets the session's job data.
                if (this.WindowForm == WindowFormType.VoiceRecognitionEditor)
                {
                    result.AuthorID = this.jobData.AuthorID;
                    result.WorkTypeID = this.jobData.WorkTypeID;
                    result.Notes = this.jobData.Notes;
                    result.OptionItemData = new Queue<DssOptionItem>(this.jobData.OptionItems);
                    result.PriorityStatus = this.jobData.PriorityStatus;
                    result.PriorityLevel = this.jobData.PriorityLevel;

                    result.DictationProcess = DictationProcess.TranscriptionBegining;
                    result.DictationStatus = DictationStatus.TranscriptionRequest;
                }
                else
                {
                    // Outside the editor, a dictation already finished under Transcription or
                    // TypeCorrection keeps its state; any other combination is reset to
                    // Transcription with a transcription request.
                    if (result.DictationProcess != DictationProcess.Transcription ||
                            result.DictationStatus != DictationStatus.TranscriptionFinished)
                    {
                        if (result.DictationProcess != DictationProcess.TypeCorrection ||
                                result.DictationStatus != DictationStatus.TranscriptionFinished)
                        {
                            result.DictationProcess = DictationProcess.Transcription;
                            result.DictationStatus = DictationStatus.TranscriptionRequest;
                        }
                    }
                    VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetCurrentDictationInfo), $"DictationProcess:{result.DictationProcess}");
                    VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetCurrentDictationInfo), $"DictationStatus:{result.DictationStatus}");
                }
            }
            catch ( Exception ex )
            {
                VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(GetCurrentDictationInfo), string.Empty, ex);
            }

            dictation = result;

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(GetCurrentDictationInfo), "終了");
            // SUCCESS is returned on every path, including after an exception, so callers must
            // check the dictation for null instead.
            return ResultCode.SUCCESS;
        }

        /// <summary>
        /// VSRファイルの作成（Documentの更新）
        /// </summary>
        /// <param name="strDictationFilePath">Dictationファイルパス</param>
        /// <param name="strDocumentFilePath">Documentファイルパス</param>
        /// <returns>処理結果</returns>
        private ResultCode EndTextCorrection( string strDictationFilePath, string strDocumentFilePath )
        {
            VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(EndTextCorrection), $"開始:{string.Format("strDictationFilePath;{0}, strDocumentFilePath:{1}", strDictationFilePath, strDocumentFilePath)}");

            ResultCode result = ResultCode.UNKNOWN_ERROR;
            // Three preconditions must hold, each failing with UNKNOWN_ERROR: the edited document
            // exists, a file operation exists, and a dictation was opened. A new recording
            // therefore always fails here.
            if (!File.Exists(strDocumentFilePath))
            {
                VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(EndTextCorrection), $"!File.Exists(strDocumentFilePath)");
                return result;
            }

            if ( this.fileOperation == null )
            {
                VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(EndTextCorrection), $"this.fileOperation == null");
                return result;
            }

            // 編集
            if ( this.openDictation == null ) // 認識開始時
            {
                VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(EndTextCorrection), $"this.openDictation == null");
                return result;
            }

            try
            {
                VRLog.Output(VRLog.LogType.Debug, CLASSNAME, nameof(EndTextCorrection), $"Documentファイルを上書き(this.selectedDocumentPath):{ this.selectedDocumentPath }");
                // The job's document (a new recording has none chosen yet) takes the edited copy.
                if (!string.IsNullOrEmpty(this.selectedDocumentPath))
                {
                    File.Copy(strDocumentFilePath, this.selectedDocumentPath, true);
                }
                // Success does not mean a copy happened: with no selected document path, nothing
                // is copied and SUCCESS is still returned.
                result = ResultCode.SUCCESS;
            }
            catch ( Exception ex )
            {
                VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(EndTextCorrection), string.Empty, ex);
                result = ResultCode.UNKNOWN_ERROR;
            }

            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(EndTextCorrection), $"終了:{result}");
            return result;
        }

        private ResultCode MoveExportDocument(string strDocumentFilePath)
        {
            MethodBase currentMethod = MethodInfo.GetCurrentMethod();
            VRLog.Output(VRLog.LogType.Debug, currentMethod, $"開始:{string.Format("strDocumentFilePath;{0}", strDocumentFilePath)}");

            // 保存パスの存在をチェック
            if (string.IsNullOrEmpty(strDocumentFilePath))
            {
                VRLog.Output(VRLog.LogType.Error, currentMethod, $"string.IsNullOrEmpty(strDocumentFilePath)");
                // A missing or nonexistent document gives ErrorFileNotFound. Missing
                // text-correction settings give SUCCESS with nothing exported.
                return ResultCode.ErrorFileNotFound;
            }
            else if (!File.Exists(strDocumentFilePath))
            {
                VRLog.Output(VRLog.LogType.Error, currentMethod, $"!File.Exists(strDocumentFilePath)");
                return ResultCode.ErrorFileNotFound;
            }

            try
            {
                // Export情報を取得
                VRLog.Output(VRLog.LogType.Info, currentMethod, $"Export Folderパス取得");

                OptionManagement.CfgWfVRTextCorrection textCorrection = null;
                ((IOptionManager)base.optionManager).GetCfgWfVRTextCorrection(out textCorrection);

                if (textCorrection == null)
                {
                    VRLog.Output(VRLog.LogType.Warn, currentMethod, $"GetCfgWfVRTextCorrection:textCorrection == null");
                    return ResultCode.SUCCESS;
                }

                // アプリ起動時に、オプションマネージャーのExportFolderは、使う場合のみ補正している
                // ここで、変換しない方は設定していない可能性がある
                string newFolderPath = "";
                // A uiExport of 1 uses the configured export folder. Any other value uses a
                // configured folder that depends on the module type, or a fixed alias path when
                // that folder is unset.
                if (textCorrection.uiExport == 1)
                {
                    newFolderPath = textCorrection.strExportFolder.Trim();
                }
                else
                {
                    OptionManagement.CfgFdFolder optionFd = null;
                    if (UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.dssVocimase)
                    {
                        ((IOptionManager)UtilDataManager.GetInstance().OptionManager).GetCfgFdFolder(120, out optionFd);
                        if (optionFd != null && !string.IsNullOrEmpty(optionFd.strPath))
                        {
                            newFolderPath = optionFd.strPath;
                        }
                        else
                        {
                            newFolderPath = "[PersonalFolder]DORVETRO\\TranscriptionModule\\MyDocument";
                        }
                    }
                    else
                    {
                        ((IOptionManager)UtilDataManager.GetInstance().OptionManager).GetCfgFdFolder(19, out optionFd);
                        if (optionFd != null && !string.IsNullOrEmpty(optionFd.strPath))
                        {
                            newFolderPath = optionFd.strPath;
                        }
                        else
                        {
                            newFolderPath = "[PersonalFolder]DORVETRO\\DictationModule\\MyDocument";
                        }
                    }
                }

                // フォルダパスを変換して、作成
                VRLog.Output(VRLog.LogType.Info, currentMethod, $"パス変数変換");

                string variableFolder = newFolderPath;
                // Alias2Dir turns alias tokens into a real directory. If it reports failure, the
                // unconverted path is kept.
                if (this.optionManager.Alias2Dir(newFolderPath, out variableFolder))
                {
                    newFolderPath = variableFolder;
                }

                VRLog.Output(VRLog.LogType.Debug, currentMethod, $"textCorrection.strExportFolder:{textCorrection.strExportFolder.Trim()}, newFolderPath:{variableFolder}");

                if (Directory.Exists(newFolderPath))
                {
                    VRLog.Output(VRLog.LogType.Info, currentMethod, $"Export Folderが存在する");
                }
                else
                {
                    VRLog.Output(VRLog.LogType.Info, currentMethod, $"Export Folderが存在しないので作成する");
                    try
                    {
                        // When the folder cannot be created, the user is warned and asked for
                        // another folder. Cancelling ends the export with SUCCESS, and choosing OK
                        // with an empty path keeps the old path.
                        Directory.CreateDirectory(newFolderPath);
                    }
                    catch (Exception ex)
                    {
                        VRLog.Output(VRLog.LogType.Error, currentMethod, string.Empty, ex);
                        //フォルダが作成できない時はフォルダ選択ダイアログを開いて、エクスポート場所を再度選択させる
                        MessageBox.Show(Glossary.GetString(3324), Glossary.GetString(3325), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        VRLog.Output(VRLog.LogType.Info, currentMethod, $"フォルダ選択ダイアログ表示");

                        DialogResult retExport;
                        string targetFolder = this.GetSelectedFolderPath(out retExport);
                        if (retExport == DialogResult.OK) {
                            if (!string.IsNullOrWhiteSpace(targetFolder)) {
                                newFolderPath = targetFolder;
                                VRLog.Output(VRLog.LogType.Info, currentMethod, $"フォルダ選択");
                            }
                        } else {
                            VRLog.Output(VRLog.LogType.Info, currentMethod, $"フォルダ選択:キャンセル");
                            return ResultCode.SUCCESS;
                        }
                    }
                }

                VRLog.Output(VRLog.LogType.Info, currentMethod, $"移動処理開始");

                // 移動先のファイル名を取得
                string exportFilePath = string.Empty;

                // The export name is the dictation's file name, or the RTFFilePath name for a new
                // recording, given the document's own extension. It is then adjusted against the
                // target folder.
                if (this.openDictation != null)
                {
                    exportFilePath = Path.GetFileNameWithoutExtension(this.openDictation.FileName) + Path.GetExtension(strDocumentFilePath) ;
                }
                else
                {
                    exportFilePath = Path.GetFileNameWithoutExtension(this.RTFFilePath) + Path.GetExtension(strDocumentFilePath);
                }
                // ここでフォルダに存在する枝番以外のDE###は排除して移行ファイルパスを作成する

                //可変長の入力ファイル名対応
                NameAndPathCheck.SetFinishedFileNameForDNS(newFolderPath,
                                                           ref exportFilePath,
                                                           UtilDataManager.GetInstance().ConfigureGeneral,
                                                           _owner);

                string saveFilePath = Path2.Combine(newFolderPath, exportFilePath);
                VRLog.Output(VRLog.LogType.Debug, currentMethod, $"saveFilePath:{ saveFilePath }");

                // The copy is retried until it succeeds or the user cancels the folder picker.
                // Each failure shows a warning and a picker. A non-empty choice recomputes the
                // name for that folder; an empty one retries the same path.
                while (true)
                {
                    // ファイルを移動
                    try
                    {
                        VRLog.Output(VRLog.LogType.Debug, currentMethod, $"ファイル移動, strDocumentFilePath:{strDocumentFilePath}, saveFilePath:{saveFilePath}");
                        File.Copy(strDocumentFilePath, saveFilePath, true);
                        VRLog.Output(VRLog.LogType.Info, currentMethod, $"エクスポート成功");
                        break;
                    }
                    catch (Exception ex)
                    {
                        VRLog.Output(VRLog.LogType.Error, currentMethod, $"エクスポート失敗", ex);

                        MessageBox.Show(Glossary.GetString(3324), Glossary.GetString(3325), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        VRLog.Output(VRLog.LogType.Info, currentMethod, $"フォルダ選択ダイアログ表示");

                        DialogResult ret;
                        string targetFolder = this.GetSelectedFolderPath(out ret);
                        if (ret == DialogResult.OK)
                        {
                            if (!string.IsNullOrWhiteSpace(targetFolder))
                            {
                                VRLog.Output(VRLog.LogType.Info, currentMethod, $"フォルダ選択");
                                NameAndPathCheck.SetFinishedFileNameForDNS(targetFolder,
                                                                           ref exportFilePath,
                                                                           UtilDataManager.GetInstance().ConfigureGeneral,
                                                                           _owner);
                                saveFilePath = Path2.Combine(targetFolder, exportFilePath);
                                VRLog.Output(VRLog.LogType.Debug, currentMethod, $"保存パス:{ saveFilePath }");
                            }
                        }
                        else
                        {
                            VRLog.Output(VRLog.LogType.Info, currentMethod, $"フォルダ選択:キャンセル");
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, currentMethod, string.Empty, ex);
                return ResultCode.UNKNOWN_ERROR;
            }

            VRLog.Output(VRLog.LogType.Info, currentMethod, $"終了");
            return ResultCode.SUCCESS;
        }

        private string GetSelectedFolderPath(out DialogResult result)
        {
            // The picker opens at the completed-documents folder of the dictation tree view. The
            // returned path is empty unless the user chose OK and the selection could be read.
            result = DialogResult.None;
            
            string selectedPath = string.Empty;

            using (FolderBrowserDialog dlg = new FolderBrowserDialog())
            {
                dlg.RootFolder = Environment.SpecialFolder.Desktop;
                dlg.SelectedPath = this.dictationTreeView.GetFolder(FileOperationLib.FolderType.VrxCompleted).TargetPath.PathIs;
                result = dlg.ShowDialog();

                if (result == DialogResult.OK)
                {
                    try
                    {
                        selectedPath = dlg.SelectedPath;
                    }
                    catch (Exception ex)
                    {
                        VRLog.Output(VRLog.LogType.Error, MethodInfo.GetCurrentMethod(), $"selectedPath = dlg.SelectedPath", ex);
                        CommonMethods.ErrorMessageShow(CommonMethods.CommandModuleType.FileOperation, ResultCode.CANT_CREATE_OUTPUT_FILENAME);
                    }
                }
            }

            return selectedPath;
        }

        private void AddDevice(DSS.DeviceOperation.Device device)
        {
            // Only foot switches are added, and only in the dssVocimase module. Other devices that
            // connect are not added to either list here.
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(AddDevice), "デバイス接続イベント発生");

            DSS.DeviceOperation.DeviceTypeKind type = DSS.DeviceOperation.DeviceTypeKind.NONE;
            using (AutoCriticalSection criticalSection = new AutoCriticalSection(device))
            {
                if (criticalSection.IsEnable())
                {
                    device.GetType(out type);

                    if (type == DSS.DeviceOperation.DeviceTypeKind.FootSwitch && UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.dssVocimase)
                    {
                        // The new list is built from the current entries plus the new device and
                        // assigned through the setter. The setter then unsubscribes and
                        // resubscribes all of them, so each device ends with one handler.
                        List<DSS.DeviceOperation.Device> list = (this.FootSwitchList != null) ? new List<Device>(this.FootSwitchList) : null;
                        if (list == null)
                        {
                            list = new List<Device>();
                        }
                        list.Add(device);
                        this.FootSwitchList = list;
                    }
                }
            }
        }

        private void DeleteDevice(DSS.DeviceOperation.Device device)
        {
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(DeleteDevice), "デバイス切断イベント発生");

            // The device is taken out of both lists directly, without going through the setters.
            if (this.footSwitchList != null)
            {
                this.footSwitchList.Remove(device);
            }

            if (this.DeviceList != null)
            {
                this.deviceList.Remove(device);
            }

            try
            {
                // 接続中のマイク一覧を取得する
                string[] vrMicrophone;
                // After any disconnect the selected microphone is checked against the microphones
                // still connected. It is cleared if it is missing, if none remain, or if the
                // lookup throws.
                base.PlayButtonEventOperation.GetMicrophoneDevices(out vrMicrophone, DeviceType.All);

                if (vrMicrophone != null && vrMicrophone.Length > 0)
                {
                    // 接続されているマイクの中に、選択されていたマイクがない場合、選択されているマイク名を空で置き換える
                    if (Array.IndexOf(vrMicrophone, this.selectedMicrophoneName) < 0)
                    {
                        this.selectedMicrophoneName = string.Empty;
                    }
                }
                else
                {
                    this.selectedMicrophoneName = string.Empty;
                }
            }
            catch (Exception)
            {
                this.selectedMicrophoneName = string.Empty;
            }
        }

        /// <summary>
        /// フットスイッチからのメッセージをVoiceRecognitionEventOperation内のメッセージに変換する
        /// </summary>
        /// <param name="message"></param>
        /// <param name="kind"></param>
        /// <returns></returns>
        private uint ConvertToCommandType( DSS.DeviceOperation.ButtonNotifyButtonKind message, DSS.DeviceOperation.ButtonNotifyEventKind kind )
        {
            // Maps a converted button to a command number for buttons the converter did not
            // already map. Unlisted buttons give CommandType.None.
            uint command = 0;

            switch ( message )
            {
                case ButtonNotifyButtonKind.ButtonRev:
                    command = (uint)CommandType.Rewind;
                    break;
                case ButtonNotifyButtonKind.ButtonRec:
                    command = (uint)CommandType.Record;
                    break;
                case ButtonNotifyButtonKind.ButtonStop:
                    command = (uint)CommandType.Stop;
                    break;
                case ButtonNotifyButtonKind.ButtonRew:
                    if (kind == ButtonNotifyEventKind.PushButton)
                    {
                        // Time since the previous rewind press is measured here; prevRewindtime
                        // and excutePreviousIndex carry state from one press to the next.
                        DateTime now = DateTime.Now;
                        TimeSpan diff = now - prevRewindtime;

                        prevRewindtime = now;

                        //前回操作時からの時間が、指定時間より少なく、前回ダブル検知していなければ、ダブルクリックと見なす
                        //前回操作し、ダブル検知した場合は、シングルクリックに戻る
                        if ((diff.TotalMilliseconds <= GetDoubleClickTime()) && !excutePreviousIndex)
                        {
                            excutePreviousIndex = true;
                            command = (uint)CommandType.PreviousIndex;
                        }
                        else
                        {
                            excutePreviousIndex = false;
                            command = (uint)CommandType.Rewind;
                        }
                    }
                    else if (kind == ButtonNotifyEventKind.ReleaseButton)
                    {
                        //Upになり次第検知しては誤動作を誘発するため、それを防ぐ
                        if (excutePreviousIndex)
                        {
                            command = (uint)CommandType.PreviousIndex;
                        }
                        else
                        {
                            command = (uint)CommandType.Rewind;
                        }
                    }
                    command = (uint)CommandType.Rewind;
                    break;
                case ButtonNotifyButtonKind.ButtonFF:
                    if (kind == ButtonNotifyEventKind.PushButton)
                    {
                        // The fast-forward press is timed the same way as rewind, using prevFFtime
                        // and excuteNextIndex.
                        DateTime now = DateTime.Now;
                        TimeSpan diff = now - prevFFtime;

                        prevFFtime = now;

                        //前回操作時からの時間が、指定時間より少なく、前回ダブル検知していなければ、ダブルクリックと見なす
                        //前回操作し、ダブル検知した場合は、シングルクリックに戻る
                        if ((diff.TotalMilliseconds <= GetDoubleClickTime()) && !excuteNextIndex)
                        {
                            excuteNextIndex = true;
                            command = (uint)CommandType.NextIndex;
                        }
                        else
                        {
                            excuteNextIndex = false;
                            command = (uint)CommandType.FF;
                        }
                    }
                    else if (kind == ButtonNotifyEventKind.ReleaseButton)
                    {
                        //Upになり次第検知しては誤動作を誘発するため、それを防ぐ
                        if (excuteNextIndex)
                        {
                            command = (uint)CommandType.NextIndex;
                        }
                        else
                        {
                            command = (uint)CommandType.FF;
                        }
                    }
                    command = (uint)CommandType.FF;
                    break;
                case ButtonNotifyButtonKind.ButtonPlay:
                    command = (uint)CommandType.Play;
                    break;
                case ButtonNotifyButtonKind.Enter:
                    command = (uint)CommandType.Enter;
                    break;
                case ButtonNotifyButtonKind.GlobalCommand:
                    command = (uint)CommandType.GlobalCommand;
                    break;
                case ButtonNotifyButtonKind.UpArrow:
                    command = (uint)CommandType.UpArrow;
                    break;
                case ButtonNotifyButtonKind.DownArrow:
                    command = (uint)CommandType.DownArrow;
                    break;
                case ButtonNotifyButtonKind.ButtonFuncA:
                    command = (uint)CommandType.AButton;
                    break;
                case ButtonNotifyButtonKind.ButtonFuncB:
                    command = (uint)CommandType.BButton;
                    break;
                case ButtonNotifyButtonKind.ButtonFuncC:
                    command = (uint)CommandType.CButton;
                    break;
                case ButtonNotifyButtonKind.Volume:
                    command = (uint)CommandType.Volume;
                    break;
                case ButtonNotifyButtonKind.Zoom:
                    command = (uint)CommandType.Zoom;
                    break;
                default:
                    command = (uint)CommandType.None;
                    break;
            }

            return command;
        }

        #endregion

        #region デバイスからの通知イベント


        /// <summary>
        /// デバイスからのボタン通知を受け取り、コマンドに変換して通知する。
        /// 速度設定の時だけ特殊な処理が入る。
        /// </summary>
        /// <param name="sender">発生元のデバイス。</param>
        /// <param name="e">イベント情報。</param>
        private void device_ButtonEventNotify(object sender, ButtonEventArgs e)
        {
            VRLog.Output(VRLog.LogType.Info, CLASSNAME, nameof(device_ButtonEventNotify), "ボタンの種類({0})、ボタンの状態({1})。", e.ButtonMessage, e.EventType);

            // ダイアログが表示されていて、今ダイアログが表示されているならスルー 
            if ( this.isDialog == true )
            {
                return;
            }

            // USコントローラーの場合、フットスイッチからのイベントは無視する

            DeviceOperation.Device device = (DeviceOperation.Device)sender;
            DSS.DeviceOperation.ButtonType type = DSS.DeviceOperation.ButtonType.UnKnown;

            DSS.DeviceOperation.DeviceTypeKind deviceType = DeviceOperation.DeviceTypeKind.NONE;

            // The device's kind and button type are read under its critical section. If the
            // section cannot be entered, the event is dropped; in the dssPlayer module,
            // foot-switch events are dropped too.
            using (AutoCriticalSection criticalSection = new AutoCriticalSection(device))
            {
                if (criticalSection.IsEnable())
                {

                    device.GetType(out deviceType);
                    device.GetButtonType(out type);

                    if (UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.dssPlayer && deviceType == DeviceOperation.DeviceTypeKind.FootSwitch)
                    {
                        return;
                    }
                }
                else
                {
                    return;
                }
            }
            EventOperationWindow ewt = EventOperationWindow.VoiceRecognition;


            //デバイスからに上がってくる事象を共通で使えるものに変換する
            ButtonEventArgs eTemp = new ButtonEventArgs(e.ButtonMessage, e.EventType, e.ModifierKeysInfo);
            if (buttonEventConverter == null)
            {
                this.buttonEventConverter = DeviceButtonEventConverter.GetInstance();
            }
            ConvertedButtonEvent ret = null;
            // The converter sees the original event and the voice-recognition window kind. A
            // changed message type is copied into eTemp, which keeps the original event kind and
            // modifier keys.
            ret = buttonEventConverter.ConvertDeviceButtonEvent( device, e, ewt );
            if ( e.ButtonMessage != ret.MessageType )
            {
                eTemp.ButtonMessage = ret.MessageType;
            }

            //変換後のメッセージをコマンドに変換する

            uint command = 0;
            // A button or pedal command from the converter is used as it comes. Any other
            // conversion type falls back to ConvertToCommandType on the converted message.
            if ( ret.ConvertType == EventConvertType.ButtonCommand ||
                  ret.ConvertType == EventConvertType.PedalCommand )
            {
                command = ret.CommandID;
            }
            else
            {
            command = this.ConvertToCommandType( ret.MessageType, eTemp.EventType );
            }

            // 連続VRだったら再生ボタンを連続VRに変える
            if ( type == DSS.DeviceOperation.ButtonType.ButtonType && command == (uint)CommandType.Play && this.recContinuouslyMode == true )
            {
                type = DSS.DeviceOperation.ButtonType.ContinuousVoiceRecognition;
            }

            //操作と他ソフトの再生速度連動
            //速度設定の場合は、Down時に前回の値と違っていれば、そのまま値を渡して、前回の値は今回もらった値にする
            //前回の値と同じだった場合は、値を100にして、前回の値は初期化する
            if ( command == (uint)CommandType.ChangeSpeedControl )
            {
                uint SpeedValue = 0;
                if ( this.prevSpeedValue == (uint)ret.CommandParameter )
                {
                    SpeedValue = 100;
                }
                else
                {
                    SpeedValue = (uint)ret.CommandParameter;
                }

                if( this.ChangeSpeedControlNotify != null &&
                    eTemp.EventType == ButtonNotifyEventKind.PushButton)
                {
                    try
                    {
                        this.ChangeSpeedControlNotify(SpeedValue);
                        prevSpeedValue = SpeedValue;
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            else if ( command != 0 && this.ButtonEventNotify != null )
            {
                try
                {
                    this.ButtonEventNotify( deviceType, type, eTemp.EventType, command );
                }
                catch ( Exception )
                {
                }
            }
        }

        /// <summary>
        /// デバイス接続がされたりなくなったりした時に呼ばれるイベント。
        /// </summary>
        /// <param name="Sender"></param>
        /// <param name="e"></param>
        private void deviceController_DeviceConnectionNotify( object Sender, DeviceOperation.DeviceController.DeviceConnectEventArgs e )
        {
            // The lists are updated first. The owner's DeviceConnectionNotify is raised
            // afterwards, and only in the dssVocimase module, so its handlers see the updated
            // lists.
            if ( e.connectEvent == DeviceOperation.DeviceController.DeviceConnectEvent.Connect )
            {
                this.AddDevice( e.targetDevice );
            }
            else if ( e.connectEvent == DeviceOperation.DeviceController.DeviceConnectEvent.Disconnect )
            {
                this.DeleteDevice( e.targetDevice );
            }

            DeviceOperation.DeviceTypeKind deviceType = DeviceOperation.DeviceTypeKind.NONE;

            if ( this.DeviceConnectionNotify != null )
            {
                try
                {
                    // The device type is read without checking whether the critical section is
                    // enabled, and any exception from the read or the notify is swallowed.
                    using (AutoCriticalSection criticalSection = new AutoCriticalSection(e.targetDevice))
                    {
                        e.targetDevice.GetType( out deviceType );

                        if (UtilDataManager.GetInstance().ModuleType == OptionManagement.ModuleType.dssVocimase)
                        {
                            this.DeviceConnectionNotify(deviceType, e.connectEvent);
                        }
                    }
                }
                catch ( Exception )
                {
                }
            }
        }

        #endregion


        #region 音声認識エディタ
        /// <summary>
        /// 編集しているディクテーションのジョブデータ（作成者、ワークタイプ、コメント、優先度、オプション項目）
        /// </summary>
        public JobData JobData
        {
            get
            {
                // Built from a fresh CurrentDictation copy on each read, including file name and
                // path. If that copy is null, the default JobData is returned.
                DictationReference dictation = this.CurrentDictation;
                if (dictation == null)
                {
                    return default(JobData);
                }
                JobData jobData = new JobData();
                jobData.AuthorID = dictation.AuthorID;
                jobData.WorkTypeID = dictation.WorkTypeID;
                jobData.Notes = dictation.Notes;
                jobData.PriorityStatus = dictation.PriorityStatus;
                jobData.PriorityLevel = dictation.PriorityLevel;
                // The copy's option-item queue is turned into an array, so the returned items are
                // a separate array.
                jobData.OptionItems = dictation.OptionItemData.ToArray();
                jobData.FileName = dictation.FileName;
                jobData.FilePath = dictation.FilePath;
                return jobData;
            }
            set
            {
                // The values are written onto a CurrentDictation copy built just for this call.
                DictationReference dictation = this.CurrentDictation;
                if (dictation == null)
                {
                    return;
                }
                dictation.AuthorID = value.AuthorID;
                dictation.WorkTypeID = value.WorkTypeID;
                dictation.Notes = value.Notes;
                dictation.PriorityStatus = value.PriorityStatus;
                dictation.PriorityLevel = value.PriorityLevel;
            }
        }

        /// <summary>
        /// 新規のディクテーションかどうか
        /// </summary>
        public bool IsNewRecord()
        {
            return this.IsNewDictation;
        }

        /// <summary>
        /// 音声認識エディタで使う録音機のモデル名（なければ空）
        /// </summary>
        public string SelectedDeviceName
        {
            get
            {
                string name = string.Empty;
                if (this.device != null)
                {
                    // Returns an empty string when there is no device, and also when the device
                    // reports a null name.
                    this.device.GetModelName(out name);
                }
                return name ?? string.Empty;
            }
        }

        /// <summary>
        /// 音声認識エディタで使う録音機の種類（DR-1000、DR-2000 は RecMic Ⅰ、他の Directrec は RecMic Ⅱ）
        /// </summary>
        public DeviceTypeForVRE SelectedDeviceType
        {
            get
            {
                DeviceTypeKind type = DeviceTypeKind.NONE;
                // A failed type query counts as Unknown, as does a missing device.
                if (this.device == null || this.device.GetType(out type) != DSS.DeviceOperation.ResultCode.Success)
                {
                    return DeviceTypeForVRE.Unknown;
                }
                if (type == DeviceTypeKind.MinozaDVR)
                {
                    return DeviceTypeForVRE.DVR;
                }
                // For the recorder kind, two model names give RecMic1 and every other model gives
                // RecMic2. This relies on SelectedDeviceName returning the exact model string.
                if (type == DeviceTypeKind.MinozaDirectrec)
                {
                    string name = this.SelectedDeviceName;
                    return (name == "DR-1000" || name == "DR-2000") ? DeviceTypeForVRE.RecMic1 : DeviceTypeForVRE.RecMic2;
                }
                return DeviceTypeForVRE.Unknown;
            }
        }

        /// <summary>
        /// 録音機のトラックボールを使えるかどうか（RecMic Ⅱ）
        /// </summary>
        public bool IsTrackBallEnabled
        {
            // True only when SelectedDeviceType is RecMic2, so it is recomputed from the device on
            // every read.
            get { return this.SelectedDeviceType == DeviceTypeForVRE.RecMic2; }
        }

        /// <summary>
        /// スタンドアロンで使っているかどうか（作成者または書き起こし者のログイン ID がない）
        /// </summary>
        public bool IsStandaloneMode()
        {
            // Without an option manager the app counts as standalone. A uiModelType of 1 checks
            // the author login ID, and any other value checks the transcriptionist login ID. An
            // empty or missing ID means standalone.
            IOptionManager optionManager = UtilDataManager.GetInstance().AppropriateOptionManager;
            if (optionManager == null)
            {
                return true;
            }
            if (optionManager.uiModelType == 1)
            {
                CfgIdAuthorIdentifier author;
                optionManager.GetCfgIdAuthorIdentifier(out author);
                return author == null || string.IsNullOrEmpty(author.strLoginID);
            }
            CfgIdTranscriptionistIdentifier transcriptionist;
            optionManager.GetCfgIdTranscriptionistIdentifier(out transcriptionist);
            return transcriptionist == null || string.IsNullOrEmpty(transcriptionist.strLoginID);
        }

        /// <summary>
        /// 音声認識エディタ（リアルタイム音声認識）の編集に切り替えます。
        /// </summary>
        public bool ModeChange()
        {
            // The form type is switched whether or not a file operation exists; the return value
            // reports only whether one does.
            this.WindowForm = WindowFormType.VoiceRecognitionEditor;
            return this.fileOperation != null;
        }

        /// <summary>
        /// 優先度が高いかどうか
        /// </summary>
        public bool IsHighPriority()
        {
            // Each CurrentDictation read builds a new copy, so this checks a fresh snapshot each
            // time it is called.
            return this.CurrentDictation != null && this.CurrentDictation.PriorityStatus == DssPriorityStatus.High;
        }

        /// <summary>
        /// 優先度を高と通常で切り替えます。
        /// </summary>
        public void SwitchPriorityStatus()
        {
            if (this.CurrentDictation != null)
            {
                this.CurrentDictation.PriorityStatus = IsHighPriority() ? DssPriorityStatus.Normal : DssPriorityStatus.High;
            }
        }

        /// <summary>
        /// ジョブデータの編集ダイアログ（新規の開始時はファイル名も編集できる）
        /// </summary>
        public DialogResult ShowEditJobDataDialog(IWin32Window owner, bool startingNewJob)
        {
            // No dialog is shown when no current dictation can be built, and Cancel is returned
            // instead.
            DictationReference dictation = this.CurrentDictation;
            if (dictation == null)
            {
                return DialogResult.Cancel;
            }
            using (EditJobDataDialog dialog = new EditJobDataDialog())
            {
                // The file name becomes editable only when the caller is starting a job and the
                // session was initialised for a new dictation.
                dialog.IsNewDictation = startingNewJob && this.IsNewDictation;
                dialog.Priority = dictation.PriorityStatus == DssPriorityStatus.High;
                dialog.PriorityLevel = (uint)dictation.PriorityLevel;
                dialog.FileLocked = this.Locked;
                dialog.Device = this.device;
                dialog.FootSwitchList = this.FootSwitchList;
                dialog.DictationList = new List<DictationReference> { dictation };
                return dialog.ShowDialog(owner);
            }
        }

        /// <summary>
        /// 校正依頼の確認（OK：送る）
        /// </summary>
        public DialogResult ShowSendForCorrectionDialog(IWin32Window owner)
        {
            return Confirm(owner, 3501);
        }

        /// <summary>
        /// キャンセルの確認（OK：編集を捨てる）
        /// </summary>
        public DialogResult ShowCancelConfirmationDialog(IWin32Window owner)
        {
            return Confirm(owner, 3504);
        }

        private static DialogResult Confirm(IWin32Window owner, int textId)
        {
            // The message text is looked up by ID with its access-key marker removed; the caption
            // is the application's product name.
            return MessageBox.Show(owner, Glossary.GetStringTrimAccesskey(textId), Application.ProductName, MessageBoxButtons.OKCancel, MessageBoxIcon.Question);
        }

        /// <summary>
        /// 閉じるときのディクテーションの状態を選ぶダイアログ（取り消すと UnknownStatus）
        /// </summary>
        public DialogResult ShowChangeStatusDialog(out ChangeStatus status, IWin32Window owner)
        {
            using (ChangeStatusDialog dialog = new ChangeStatusDialog())
            {
                DialogResult result = dialog.ShowDialog(owner);
                // Any result other than OK maps to UnknownStatus, so callers can branch on status
                // alone.
                status = (result == DialogResult.OK) ? dialog.SelectedStatus : ChangeStatus.UnknownStatus;
                return result;
            }
        }

        /// <summary>
        /// 校正依頼：書類を作業中パスに書き、ディクテーションを書き起こしへ送ります。
        /// </summary>
        public bool SendDictationAndDocumentFile(string strDictationFilePath, string strDocumentFilePath)
        {
            try
            {
                // Like the suspend path, but the transcription ends with a transcription request.
                // True is returned only when the document overwrite worked and a dictation was
                // open.
                ResultCode res = this.EndTextCorrection(strDictationFilePath, strDocumentFilePath);
                if (this.openDictation != null && res == ResultCode.SUCCESS)
                {
                    CommandSpecification outCommandSpecification;
                    WorkItemProperties wip;
                    this.fileOperation.EndTranscription_ForDNS(ref this.openDictation, DictationStatus.TranscriptionRequest, this.originalPassword,
                        out wip, out outCommandSpecification, DateTime.MinValue);
                    this.AdaptationData = wip;
                    this.isEdited = true;
                    return true;
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, CLASSNAME, nameof(SendDictationAndDocumentFile), "", ex);
            }
            return false;
        }

        /// <summary>
        /// 音声のないディクテーションの書類だけを保存します。
        /// </summary>
        public bool SaveDocumentWithoutAudio(string strDocumentFilePath)
        {
            // Marking the session edited stops Dispose's CleanUp from cancelling the dictation
            // after a document-only save.
            if (!SaveDocument(strDocumentFilePath))
            {
                return false;
            }
            this.isEdited = true;
            return true;
        }
        #endregion

        /// <summary>
        /// Formの状態定義。
        /// </summary>
        public enum WindowFormType
        {
            /// <summary>
            /// 音声認識。
            /// </summary>
            VoiceRecognitionEditor = 0,
            /// <summary>
            /// 文字校正。
            /// </summary>
            TextCorrectionWindow = 1,
        }

        /// <summary>
        /// 心理を変更したか。
        /// </summary>
        public enum ChangeStatus
        {
            /// <summary>
            /// 不明。
            /// </summary>
            UnknownStatus = 0,
            /// <summary>
            /// 校正依頼へ変更。
            /// </summary>
            SendForCorrection = 1,
            /// <summary>
            /// 終了へ変更。
            /// </summary>
            Finished = 2,
            /// <summary>
            /// 保留へ終了。
            /// </summary>
            Pending = 3,
            /// <summary>
            /// キャンセルへ変更。
            /// </summary>
            CancelConfirmation = 4,
        }

        /// <summary>
        /// 書出し形式。
        /// </summary>
        public enum ExportFormat
        {
            /// <summary>
            /// 作成しない。
            /// </summary>
            DoNotExport = 0,
            /// <summary>
            /// RTF形式で作成。
            /// </summary>
            RTF = 1,
            /// <summary>
            /// TXT形式で作成。
            /// </summary>
            TXT = 2,
            /// <summary>
            /// DOC形式で作成。
            /// </summary>
            DOC = 3,
            /// <summary>
            /// DOCX形式で作成。
            /// </summary>
            DOCX = 4,
            /// <summary>
            /// WPD形式で作成。
            /// </summary>
            WPD = 5,
        }
    }
}
