/*
 * Hosts the transcription editor window for a dictation document, wiring a voice-recognition event
 * source, file and edit helpers, and the rich-text editor together. The document path must reach
 * the form through the VoiceRecognitionEventOperation property before the window loads. Loading
 * then reads options, lays out the window and toolbars, copies the dictation document to a working
 * path and loads it into the editor. Read-only mode, or a source file that is locked or read-only,
 * puts the editor into the finished state with its controls disabled. Closing is cancelled and
 * reported through FormClosingEventHandler until a dictation status is set or the close comes from
 * OperateDictationFile. A close that goes ahead detaches the event handlers, saves the window and
 * toolbar layout when finished or unmodified, and saves the transcript for Pending or Finished.
 */
using DSS;
using DSS.FileOperationLib;
using DSS.GUIControlLib;
using static DSS.GUIControlLib.CommonMethods;
using DSS.GUIResourceLib;
using DSS.UtilityLib;
using Microsoft.Win32;
using OptionManagement;
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Windows.Forms;
using VRMCommon;
using VRMNative;

namespace BririRa
{
    public partial class TEWMainWnd : Form
    {
        #region 定数定義
        public string RtfFilePath { get; set; } = string.Empty;
        /// <summary>
        /// LoadDictation fills AuthorID and FileName from the document path, so a path ending in
        /// abc.rtf gives abc and abc.rtf; both stay empty until then.
        /// </summary>
        public string AuthorID { get; set; } = string.Empty;
        public string FileName { get; set; } = string.Empty;
        /// <summary>
        /// Starts as StatusNotSet, and while it stays so, closing the window is cancelled unless
        /// CloseFromOperateDictationFile is true.
        /// </summary>
        public DictationStatus DictationStatus = DictationStatus.StatusNotSet;
        const string ModuleName = "TEWMainWnd";

        int cNUM_OF_DOWN_ON_PLAY_HOT_KEYS = 2;
        #endregion

        #region プロパティ

        public DateTime FinishDateTime { get; set; }

        /// <summary>
        /// Raised by TEWMainWnd_FormClosing in place of closing when no dictation status is set
        /// yet; the close is cancelled, so any handler has to set a status or
        /// CloseFromOperateDictationFile and close again.
        /// </summary>
        public event EventHandler FormClosingEventHandler;

        public bool IsFinishedFromFootSwitch { get; set; }

        /// <summary>
        /// TEWMainWnd_FormClosing checks this flag and then clears it, so it lets through only one
        /// close.
        /// </summary>
        public bool CloseFromOperateDictationFile { get; set; }

        public bool CancellFinish { get; set; }

        public bool CancelFromOperateDictationFile { get; set; }

        public bool FinishOrPendingFromOperateDictationFile { get; set; }
        /// <summary>
        /// Stays null unless set from outside before loading; when set, TEWMainWnd_Load starts it
        /// as the last step of loading.
        /// </summary>
        public TranscriptionDuration TranscriptionDurationCounter { get; set; }
        #endregion

        #region メンバ変数の初期化

        #region 再生コントローラ

        VRMCommon.HotKeyAction hotkey;

        private VoiceRecognitionEventOperation vrEventOperation = null;
        /// <summary>
        /// VoiceRecognitionEventOperationクラスのプロパティ
        /// 設定時にTEWMainWndのイベントを登録する
        /// </summary>
        public VoiceRecognitionEventOperation VoiceRecognitionEventOperation
        {
            // A non-null value is also handed to oFileOperations, so the constructor must already
            // have run. Each non-null assignment adds the handlers again, so assigning the same
            // instance twice makes each handler run twice. Assigning null stores null and detaches
            // nothing.
            set
            {
                vrEventOperation = value;
                if (vrEventOperation != null)
                {
                    oFileOperations.VREventOperation = vrEventOperation;
                    vrEventOperation.ButtonEventNotify += vrEventOperation_ButtonEventNotify;
                    vrEventOperation.DeviceConnectionNotify += vrEventOperation_DeviceConnectionNotify;
                    vrEventOperation.PropertyChangeNotify += vrEventOperation_PropertyChangeNotify;
                    vrEventOperation.HotkeyEventNotify += vrEventOperation_HotkeyEventNotify;
                    vrEventOperation.HotkeyRefresh += new EventOperation.HotkeyRefreshEvent(ShortcutRefreshEvent);
                    // Hotkey data is read only after the refresh handler is attached, so any
                    // refresh event raised by this read reaches ShortcutRefreshEvent.
                    vrEventOperation.HotkeyReadXMLData();
                }
            }
            get
            {
                return vrEventOperation;
            }
        }

        /// <summary>
        /// Called from TEWMainWnd_FormClosing; it uses vrEventOperation directly, so the property
        /// must hold a non-null value by then. It detaches the button, device, property and hotkey
        /// handlers added by the setter.
        /// </summary>
        public void ReleaseVoiceRecognitionEventOperationEvent()
        {
            vrEventOperation.ButtonEventNotify -= new VoiceRecognitionEventOperation.DelegateButtonEventNotify(vrEventOperation_ButtonEventNotify);
            vrEventOperation.DeviceConnectionNotify -= new VoiceRecognitionEventOperation.DelegateDeviceConnectionNotify(vrEventOperation_DeviceConnectionNotify);
            vrEventOperation.PropertyChangeNotify -= new PropertyPage.PropertyChangedEventHandler(vrEventOperation_PropertyChangeNotify);
            vrEventOperation.HotkeyEventNotify -= new VoiceRecognitionEventOperation.DelegateHotkeyEventNotify(vrEventOperation_HotkeyEventNotify);
        }
        #endregion
        #region 共通
        /// <summary>
        /// ツールバーのアイコンサイズ
        /// </summary>
        IconSize iconSize;
        /// <summary>
        /// モジュール種別
        /// </summary>
        OptionManagement.ModuleType _oModuleType = OptionManagement.ModuleType.NORMAL;
        bool _bEditingAllowed = true;
        /// <summary>
        /// アプリケーションの名称
        /// </summary>
        string _sAppName = null;
        /// <summary>
        /// 機能設定データクラスのインスタンス
        /// </summary>
        TCWUtil _oTCUtil;
        /// <summary>
        /// ユーザ別設定データクラスのインスタンス
        /// </summary>
        OptionManagement.UsrWcTextCorrectionWindow _oUsrWcTCWOptionManager = null;
        /// <summary>
        /// 現在のファイル名
        /// ・開くまたは保存したファイルのファイル名
        /// </summary>
        string _sFileName = string.Empty;
        /// <summary>
        /// 確定または保留の処理が終了しているならtrue
        /// </summary>
        private bool _bStatusFinished = false;
        /// <summary>
        /// MainWindowの初期化が終わってるならばTrue
        /// </summary>
        bool _bWindowInitialized = false;
        /// <summary>
        /// クリッブボードチェーンの管理用ポインタ
        /// </summary>
        private IntPtr nextClipboardViewer;

        #endregion

        #region 上部メニュー

        /// <summary>
        /// 編集オプションの項目
        /// 自動フィールド置換
        /// </summary>
        bool _bAutoReplaceFields;

        private bool _bCanDisplayStatusChangeDlg = true;
        /// <summary>
        /// 検索オプションの項目
        /// 単語単位で探す
        /// </summary>
        bool bFindMatchWhole = false;

        /// <summary>
        /// 検索オプションの項目
        /// 大文字と小文字を区別する
        /// </summary>
        bool bFindMatchCase = false;
        /// <summary>
        /// 検索オプションの項目
        /// 上へ
        /// </summary>
        bool bFindCollapsed = true;
        /// <summary>
        /// 検索オプションの項目
        /// 下へ
        /// </summary>
        bool bFindDown = true;
        /// <summary>
        /// 検索オプションの項目
        /// 最後に検索した文字列
        /// </summary>
        string sLastFindWord = "";
        /// <summary>
        /// 検索ウィンドウの位置の情報
        /// </summary>
        int Xpos;
        /// <summary>
        /// 検索ウィンドウの位置の情報
        /// </summary>
        int Ypos;
        /// <summary>
        /// 通常状態のウィンドウのサイズ
        /// </summary>
        private Size _windowNormalSize;
        /// <summary>
        /// 通常状態のウィンドウの位置
        /// </summary>
        private Point _windowNormalLocation;
        #endregion

        #region 書式メニュー
        /// <summary>
        /// 現在の話者名
        /// </summary>
        public string _currentSpeakerName = string.Empty;
        /// <summary>
        /// 書式メニューのアイテム
        /// 使用しているフォント
        /// </summary>
        Font selFont;
        /// <summary>
        /// 書式メニューのアイテム
        /// テキストの揃え方
        /// </summary>
        HorizontalAlignment selAlign;
        #endregion
        #endregion
        #region フォーム
        /// <summary>
        /// メニューバー
        /// </summary>
        private System.Windows.Forms.MenuStrip tcwMenuStripMainWnd;
        /// <summary>
        /// ファイルメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tcwFileMenu;
        /// <summary>
        /// 編集メニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tcwEditMenu;
        /// <summary>
        /// 表示メニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tcwViewMenu;
        private System.Windows.Forms.ToolStripMenuItem tcwViewMIToolBar;
        private System.Windows.Forms.ToolStripMenuItem tcwViewMITBFile;
        private System.Windows.Forms.ToolStripMenuItem tcwViewMITBEdit;
        private System.Windows.Forms.ToolStripMenuItem tcwViewMITBDictation;
        private System.Windows.Forms.ToolStripMenuItem tcwViewMITBVoiceInformation;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem tcwViewMITBCustomize;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem tcwViewMIStatusBar;
        /// <summary>
        /// 音声のメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tcwDictationMenu;
        /// <summary>
        /// 音声情報メニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tcwVoiceInfoMenu;
        /// <summary>
        /// ヘルプメニュー
        /// </summary>
        private System.Windows.Forms.ToolStripMenuItem tcwHelpMenu;

        private System.Windows.Forms.ToolStripContainer toolStripContainer1;

        private System.Windows.Forms.ToolStripMenuItem tcwFileMISave;
        private System.Windows.Forms.ToolStripMenuItem tcwFileMIFinished;
        private System.Windows.Forms.ToolStripMenuItem tcwFileMIPending;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem tcwFileMIPrint;
        private System.Windows.Forms.ToolStripMenuItem tcwFileMIPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem tcwFileMICancel;
        private System.Windows.Forms.ToolStripMenuItem tcwEditMIUndo;
        private System.Windows.Forms.ToolStripMenuItem tcwEditMIRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tcwEditMICut;
        private System.Windows.Forms.ToolStripMenuItem tcwEditMICopy;
        private System.Windows.Forms.ToolStripMenuItem tcwEditMIPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tcwEditMIFind;
        private System.Windows.Forms.ToolStripMenuItem tcwDictationMIPlayStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem tcwDictationMIHome;
        private System.Windows.Forms.ToolStripMenuItem tcwDictationMIRewind;
        private System.Windows.Forms.ToolStripMenuItem tcwDictationMIFastForward;
        private System.Windows.Forms.ToolStripMenuItem tcwDictationMIEnd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem tcwDictationMIVolume;
        private System.Windows.Forms.ToolStripMenuItem tcwDictationMIVolUp;
        private System.Windows.Forms.ToolStripMenuItem tcwDictationMIVolDown;
        private System.Windows.Forms.ToolStripMenuItem tcwDictationMISpeed;
        private System.Windows.Forms.ToolStripMenuItem tcwDictationMISpeedUp;
        private System.Windows.Forms.ToolStripMenuItem tcwDictationMISpeedDown;
        private System.Windows.Forms.ToolStripMenuItem tcwDictationMITone;
        private System.Windows.Forms.ToolStripMenuItem tcwDictationMIToneUp;
        private System.Windows.Forms.ToolStripMenuItem tcwDictationMIToneDown;
        private System.Windows.Forms.ToolStripMenuItem tcwDictationMISpeaker;
        private System.Windows.Forms.ToolStripMenuItem tcwVoiceInfoMIInformationWindow;
        private System.Windows.Forms.ToolStripMenuItem tcwHelpMIContents;
        private System.Windows.Forms.StatusStrip tcwStatusbarMainWnd;
        private ToolStripEx tcwEditToolbar;
        private System.Windows.Forms.ToolStripButton tcwEditTBBtnUndo;
        private System.Windows.Forms.ToolStripButton tcwEditTBBtnRedo;
        private System.Windows.Forms.ToolStripButton tcwEditTBBtnCut;
        private System.Windows.Forms.ToolStripButton tcwEditTBBtnCopy;
        private System.Windows.Forms.ToolStripButton tcwEditTBBtnPaste;
        private System.Windows.Forms.ToolStripButton tcwEditTBBtnFind;
        private ToolStripEx tcwFontToolbar;
        private System.Windows.Forms.ToolStripComboBox tcwFontTBCmbFontName;
        private System.Windows.Forms.ComboBox _oCmbFonts;
        private System.Windows.Forms.ToolStripComboBox tcwFontTBCmbFontSize;
        private System.Windows.Forms.ComboBox _oCmbFontSize;
        private System.Windows.Forms.ToolStripButton tcwFontTBBtnBold;
        private System.Windows.Forms.ToolStripButton tcwFontTBBtnItalic;
        private System.Windows.Forms.ToolStripButton tcwFontTBBtnUnderline;
        private System.Windows.Forms.ToolStripButton tcwFontTBBtnColor;
        private System.Windows.Forms.ToolStripButton tcwFontTBBtnAlignLeft;
        private System.Windows.Forms.ToolStripButton tcwFontTBBtnAlignCenter;
        private System.Windows.Forms.ToolStripButton tcwFontTBBtnAlignRight;
        private System.Windows.Forms.ToolStripButton tcwFontTBBtnBullet;
        private ToolStripEx tcwDictationToolbar;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnHome;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnRewind;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnPlayStop;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnFastForward;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnEnd;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnVolume;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnSpeed;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnTone;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnSelectSpeaker;
        private ToolStripEx tcwVoiceInfoToolbar;
        private System.Windows.Forms.ToolStripButton tcwVoiceInfoTBBtnInformationWindow;
        private ToolStripEx tcwFileToolbar;
        private System.Windows.Forms.ToolStripButton tcwFileTBBtnSave;
        private System.Windows.Forms.ToolStripButton tcwFileTBBtnFinished;
        private System.Windows.Forms.ToolStripButton tcwFileTBBtnPending;
        private System.Windows.Forms.ToolStripButton tcwFileTBBtnPrint;
        private System.Windows.Forms.ToolStripButton tcwFileTBBtnPrintPreview;
        private System.Windows.Forms.ToolStripButton tcwFileTBBtnCancel;
        private System.Windows.Forms.Panel tcwPanelEditor;
        private System.Windows.Forms.ContextMenuStrip tcwContextMenuFile;
        private System.Windows.Forms.ContextMenuStrip tcwContextMenuVoiceInfo;
        private System.Windows.Forms.ContextMenuStrip tcwContextMenuDictation;
        private System.Windows.Forms.ContextMenuStrip tcwContextMenuEdit;
        private System.Windows.Forms.ContextMenuStrip tcwContextMenuFont;
        private System.Windows.Forms.PageSetupDialog pageSetupDialog;
        private System.Windows.Forms.PrintDialog printDialog;
        private System.Drawing.Printing.PrintDocument printDocument;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog;
        private System.Windows.Forms.ToolStripButton tcwTSBtnPrintPreview;
        private System.Windows.Forms.ToolStripStatusLabel tcwStatusLabelMessage;
        private System.Windows.Forms.ToolStripStatusLabel tcwSLFootSwitch;
        private TCWRichTextBox _orichTextBoxTCEditor;
        private System.ComponentModel.IContainer components;
        #endregion

        #region メンバ変数

        /// <summary>
        /// ファイル操作クラス
        /// </summary>
        private TEWFileOperations oFileOperations;
        /// <summary>
        /// 編集操作クラス
        /// </summary>
        private TEWEditOperations oEditOperations;
        /// <summary>
        /// TEWMainWnd_FormClosing reads this; when true, options and transcript are saved even if
        /// the editor text is modified.
        /// </summary>
        private bool bFinishFlg;
        /// <summary>
        /// オプション管理クラス
        /// </summary>
        OptionManagement.IOptionManager _oIOptionManager;
        /// <summary>
        /// タイマークラス
        /// 巻き戻し再生用
        /// </summary>
        System.Windows.Forms.Timer REWtimer;
        /// <summary>
        /// タイマークラス
        /// 早送り再生用
        /// </summary>
        System.Windows.Forms.Timer FFTimer;
        /// <summary>
        /// タイマークラス
        /// 巻き戻し再生(アフターボトン用)
        /// </summary>
        System.Windows.Forms.Timer REWMITimer;
        /// <summary>
        /// タイマークラス
        /// 早送り再生(アフターボトン用)
        /// </summary>
        System.Windows.Forms.Timer FFMITimer;

        /// <summary>
        /// ファインドウィンドウが表示されているかどうか(True：表示されている。False：非表示)
        /// </summary>
        private bool _bFindWindowVisible = false;

        private System.Windows.Forms.ToolStripButton tcwFileTBBtnCopyToClipboard;
        private System.Windows.Forms.ToolStripMenuItem tcwFileMICopyToClipboard;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private ContextMenuStrip tcwContextMenuEmpty;
        /// <summary>
        /// 選択した色情報格納用配列
        /// </summary>
        private int[] narrCustomColors = null;
        /// <summary>
        /// 印刷にファイルが使われているかチェック用
        /// </summary>
        private int checkPrint = 0;

        Keys fastForwardKeys;
        Keys rewindKeys;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="moduleType">モジュール種別</param>
        public TEWMainWnd(OptionManagement.ModuleType moduleType)
        {
            // Any exception is only logged, so the window can still be created with the later
            // steps of this block not done.
            try
            {
                _oModuleType = moduleType;
                FinishOrPendingFromOperateDictationFile = false;
                // Play keys are set up before InitializeComponent creates the designer controls.
                InitPlayKeys();
                InitializeComponent();
                _bWindowInitialized = false;
                TranscriptionDurationCounter = null;
                oFileOperations = new TEWFileOperations();
                // Working copies of documents go to a fixed subfolder of the user's temp path,
                // which is created below when missing.
                oFileOperations.VRTempFolder = Path.GetTempPath() + "Minoza\\VRModule\\";
                // Save requests from the file helper are routed back to this form's
                // SaveEditorContent, and the file helper works on the same editor control the form
                // shows.
                oFileOperations.OnSave += new Func<string, bool, bool>(SaveEditorContent);
                oFileOperations.RichTextContainer = _orichTextBoxTCEditor;
                oEditOperations = new TEWEditOperations();
                oEditOperations.OnEdit += new Func<EditorOperation, bool>(oEditOperations_OnEdit);
                if (!Directory.Exists(oFileOperations.VRTempFolder))
                {
                    Directory.CreateDirectory(oFileOperations.VRTempFolder);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, ModuleName, ex.Message);
            }
        }
        #endregion

        #region 初期化
        /// <summary>
        /// フォームのロード時の処理
        /// </summary>
        private void TEWMainWnd_Load(object sender, EventArgs e)
        {
            // The order of these steps matters: the user option object set here is needed by
            // InitWindowSize, InitializeOptions sets _bAutoReplaceFields before LoadDictation
            // narrows it, and LoadDictation must come before DisableControls and UpdateAppTitle
            // because it sets _bStatusFinished and FileName.
            try
            {
                Icon = Accessor.GetIcon("Icon_TM1");
                printPreviewDialog.Icon = Accessor.GetIcon("Icon_TM1");
                _sAppName = Glossary.GetString(3355);
                _oUsrWcTCWOptionManager = UtilDataManager.GetInstance().UserTextCorrectionWindow;
                _oTCUtil = new TCWUtil();
                InitializeOptions();
                InitialilzeMenu();
                InitWindowSize();
                InitializeToolbar();
                EnableDisablePasteButton();
                Control.CheckForIllegalCrossThreadCalls = false;
                SubscribePlayerEvents();
                LoadDictation();
                // _bStatusFinished is true when the event source reports read-only mode or the
                // document file is locked or read-only; the editor is then locked against changes.
                if (_bStatusFinished)
                {
                    DisableControls();
                }
                InitializeFonts();
                UpdateAppTitle();
                tcwSLFootSwitch.Image = Accessor.GetImage("DM_TM_Icon_FootSwitchConnection_22");
                ShowFootSwitchImage();
                // Registers the window in the clipboard viewer chain; the handle returned, the
                // next window in the chain, is kept in nextClipboardViewer.
                nextClipboardViewer = (IntPtr)VRMNative.NativeMethods.SetClipboardViewer((int)this.Handle);
                // Puts the caret at the start of the loaded text with no selection.
                _orichTextBoxTCEditor.Select(0, 0);
                InitializePrintPreview();
                // Both font combo boxes get an empty context menu in place of their default one.
                tcwFontTBCmbFontName.ComboBox.ContextMenuStrip = tcwContextMenuEmpty;
                tcwFontTBCmbFontSize.ComboBox.ContextMenuStrip = tcwContextMenuEmpty;
                this.Invalidate();
                // The duration counter starts only after all loading steps, so the time spent
                // setting up the window is not counted.
                if (TranscriptionDurationCounter != null)
                {
                    TranscriptionDurationCounter.Start();
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "TEWMainWnd_Load", ex.Message);
            }
        }

        /// <summary>
        /// タイトルバーの表示を更新する
        /// </summary>
        private void UpdateAppTitle()
        {
            // Always shows the file name with a .txt extension whatever the document's own
            // extension: FileName abc.xyz gives "<app name> - abc.txt", and an empty FileName
            // gives "<app name> - .txt".
            this.Text = _sAppName + " - " + Path.GetFileNameWithoutExtension(FileName) + ".txt";
        }

        /// <summary>
        /// ウィンドウの位置とサイズを初期化する
        /// </summary>
        private void InitWindowSize()
        {
            // The stored position is an offset from the visible area's top-left corner;
            // SaveOptions writes it the same way, so a window saved at the visible origin reopens
            // there.
            Rectangle visibleRect = default(Rectangle);
            Size requestedSize;
            Point adjustedLocation = default(Point);
            Size adjustedSize = default(Size);
            try
            {
                ScreenInformation.GetVisibleShowRectangle(ref visibleRect);
                Point requestedLocation = new Point(visibleRect.Left + (int)_oUsrWcTCWOptionManager.uiPositionX, visibleRect.Top + (int)_oUsrWcTCWOptionManager.uiPositionY);
                requestedSize = new Size((int)_oUsrWcTCWOptionManager.uiSizeWidth, (int)_oUsrWcTCWOptionManager.uiSizeHeight);
                // The requested position and size are adjusted to fit the visible area, and only
                // the adjusted values are applied.
                ScreenInformation.AjustVisibleShowPosition(requestedLocation, requestedSize, ref adjustedLocation, ref adjustedSize);
                // Location is honoured at show time only with a manual start position.
                this.StartPosition = FormStartPosition.Manual;
                Location = adjustedLocation;
                // Keeping the normal location and size lets SaveOptions store sensible values when
                // the window is later closed while minimized.
                _windowNormalLocation = adjustedLocation;
                Size = adjustedSize;
                _windowNormalSize = adjustedSize;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "InitWindowSize", ex.Message);
            }
        }

        /// <summary>
        /// フォント関連のコンボボックスを初期化する
        /// </summary>
        private void InitializeFonts()
        {
            try
            {
                // The underlying ComboBox controls are taken from the toolbar hosts so that
                // SelectionChangeCommitted, which fires only on a user's choice, can drive font
                // changes.
                _oCmbFonts = tcwFontTBCmbFontName.ComboBox;
                _oCmbFontSize = tcwFontTBCmbFontSize.ComboBox;
                _oCmbFonts.SelectionChangeCommitted += new EventHandler(Fonts_SelectionChangeCommitted);
                _oCmbFontSize.SelectionChangeCommitted += new EventHandler(FontSize_SelectionChangeCommitted);
                // The font name list is filled by TCWUtil after the handlers are attached.
                _oTCUtil.EnumerateFonts(tcwFontTBCmbFontName);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "InitializeFonts", ex.Message);
            }
        }

        /// <summary>
        /// ディクテーションのドキュメントを読み込む
        /// </summary>
        private bool LoadDictation()
        {
            // Returns true once the path has been read, even if no file exists there; false comes
            // back only when an exception is thrown before that point.
            bool bResult = false;
            try
            {
                string sDocumentPath = "";
                // The document path comes from the voice-recognition event source, so the
                // VoiceRecognitionEventOperation property must have been set before the window
                // loads.
                vrEventOperation.GetDocumentFilePath(out sDocumentPath);
                AuthorID = Path.GetFileNameWithoutExtension(sDocumentPath);
                FileName = Path.GetFileName(sDocumentPath);
                _bStatusFinished = vrEventOperation.IsReadOnlyMode;
                // Automatic field replacement stays on only if the options enabled it and the
                // document is not in read-only mode.
                _bAutoReplaceFields = _bAutoReplaceFields && !_bStatusFinished;
                bResult = true;
                // With no file at the path, the editor stays empty and nothing is copied.
                if (!File.Exists(sDocumentPath))
                {
                    return bResult;
                }
                oFileOperations.DocumentPath = sDocumentPath;
                // The working copy may be left read-only from an earlier session; File.Copy with
                // overwrite fails on a read-only destination, so the flag is cleared first.
                ChangeFileAttribute(oFileOperations.DocumentSavePath);
                // A source file that is locked by another process or marked read-only opens as
                // finished, and the voice information window cannot be opened.
                if (IsFileBeingUsedByAnotherProcess(sDocumentPath) || IsReadOnlyFile(sDocumentPath))
                {
                    _bStatusFinished = true;
                    tcwVoiceInfoMIInformationWindow.Enabled = false;
                    tcwVoiceInfoTBBtnInformationWindow.Enabled = false;
                }
                // The editor works on a copy at DocumentSavePath, not on the original file.
                File.Copy(sDocumentPath, oFileOperations.DocumentSavePath, true);
                System.Threading.Thread.Sleep(0);
                _orichTextBoxTCEditor.LoadTranscriptionEditor(oFileOperations.DocumentSavePath);
                // SetVRTagValues is called with 1 here, after the working copy has been loaded
                // into the editor.
                SetVRTagValues(1);
                _orichTextBoxTCEditor._oTCEditor = null;
                _orichTextBoxTCEditor.TEWEditor = this;
                // Undo history is cleared and the Undo controls disabled so that loading the
                // document cannot be undone.
                _orichTextBoxTCEditor.ClearUndo();
                tcwEditMIUndo.Enabled = false;
                tcwEditTBBtnUndo.Enabled = false;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "LoadDictation", ex.Message);
            }
            return bResult;
        }

        /// <summary>
        /// 印刷プレビューの印刷ボタンを取得してイベントを登録する
        /// </summary>
        private void InitializePrintPreview()
        {
            try
            {
                // The dialog's own print button is found by the names of its internal tool strip
                // and button; if either name is not found, the field stays unset and no handlers
                // are attached.
                foreach (Control control in printPreviewDialog.Controls)
                {
                    if (control.Name == "toolStrip1")
                    {
                        foreach (ToolStripItem item in ((ToolStrip)control).Items)
                        {
                            if (item.Name == "printToolStripButton")
                            {
                                tcwTSBtnPrintPreview = (ToolStripButton)item;
                                break;
                            }
                        }
                    }
                }
                if (tcwTSBtnPrintPreview != null)
                {
                    tcwTSBtnPrintPreview.MouseDown += new MouseEventHandler(TSB_MouseDown);
                    tcwTSBtnPrintPreview.MouseUp += new MouseEventHandler(TSB_MouseUp);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "InitializePrintPreview", ex.Message);
            }
        }

        /// <summary>
        /// Triggers the dialog's print on mouse down, then detaches the document from the preview;
        /// if printing throws, the dialog is also closed.
        /// </summary>
        private void TSB_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                tcwTSBtnPrintPreview.PerformClick();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "TSB_MouseDown", ex.Message);
                printPreviewDialog.Document = null;
                printPreviewDialog.Close();
            }
            printPreviewDialog.Document = null;
        }

        /// <summary>
        /// Gives the preview its print document back after the mouse press.
        /// </summary>
        private void TSB_MouseUp(object sender, MouseEventArgs e)
        {
            printPreviewDialog.Document = printDocument;
        }

        /// <summary>
        /// 読み取り専用属性を解除する
        /// </summary>
        private void ChangeFileAttribute(string sFullFileName)
        {
            try
            {
                if (File.Exists(sFullFileName))
                {
                    FileAttributes attributes = File.GetAttributes(sFullFileName);
                    if ((attributes & FileAttributes.ReadOnly) == FileAttributes.ReadOnly)
                    {
                        // Only the ReadOnly bit is cleared; other attributes such as Hidden are
                        // kept.
                        attributes &= ~FileAttributes.ReadOnly;
                        File.SetAttributes(sFullFileName, attributes);
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "ChangeFileAttribute", ex.Message);
            }
        }

        /// <summary>
        /// オプション設定を読み込む
        /// </summary>
        private void InitializeOptions()
        {
            try
            {
                OptionManagement.CfgWfVRTextCorrection textCorrection = null;
                // If no option manager or no text correction settings are available,
                // _bAutoReplaceFields keeps its previous value.
                _oIOptionManager = UtilDataManager.GetInstance().AppropriateOptionManager;
                if (_oIOptionManager != null)
                {
                    _oIOptionManager.GetCfgWfVRTextCorrection(out textCorrection);
                    if (textCorrection != null)
                    {
                        // Only the stored value 1 turns automatic field replacement on; 0 or any
                        // other value turns it off.
                        _bAutoReplaceFields = textCorrection.uiFieldAutoReplace == 1u;
                    }
                    OptionManagement.CfgUsPlaybackControl playbackControl;
                    _oIOptionManager.GetCfgUsPlaybackControl(out playbackControl);
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "InitializeOptions", ex.Message);
            }
        }

        /// <summary>
        /// エディタのキーイベントを登録する
        /// </summary>
        private void SubscribePlayerEvents()
        {
            try
            {
                // Home and End keys in the editor are handled by this form rather than by the
                // control's default behaviour.
                _orichTextBoxTCEditor.onHomeKeyPressed += new Action(_orichTextBoxTCEditor_onHomeKeyPressed);
                _orichTextBoxTCEditor.onEndKeyPressed += new Action(_orichTextBoxTCEditor_onEndKeyPressed);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "SubscribePlayerEvents", ex.Message);
            }
        }
        #endregion

        #region エディタ操作
        private void _orichTextBoxTCEditor_onEndKeyPressed()
        {
            SetCursorAtEndOfLine();
        }

        private void _orichTextBoxTCEditor_onHomeKeyPressed()
        {
            // Home is called with false here; its behaviour is defined outside this file.
            Home(false);
        }

        /// <summary>
        /// カーソルを現在行の末尾に移動する
        /// </summary>
        private void SetCursorAtEndOfLine()
        {
            int firstCharIndex = _orichTextBoxTCEditor.GetFirstCharIndexOfCurrentLine();
            int lineIndex = _orichTextBoxTCEditor.GetLineFromCharIndex(firstCharIndex);
            int endIndex = _orichTextBoxTCEditor.GetFirstCharIndexFromLine(lineIndex + 1);
            // On the last line GetFirstCharIndexFromLine returns -1 because there is no next line,
            // so the caret goes to the end of the text.
            if (endIndex == -1)
            {
                endIndex = _orichTextBoxTCEditor.TextLength;
            }
            else
            {
                endIndex--;
            }
            _orichTextBoxTCEditor.SelectionStart = endIndex;
            _orichTextBoxTCEditor.Focus();
        }
        #endregion

        #region 終了処理
        /// <summary>
        /// フォームを閉じる時の処理
        /// </summary>
        private void TEWMainWnd_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Until a dictation status is set, a user close is turned into a notification and
                // cancelled; only a close marked as coming from OperateDictationFile gets through
                // without a status.
                if (!CloseFromOperateDictationFile && DictationStatus == DictationStatus.StatusNotSet)
                {
                    FormClosingEventHandler?.Invoke(this, new EventArgs());
                    e.Cancel = true;
                    return;
                }
                // The flag is cleared so that a later close is checked again.
                CloseFromOperateDictationFile = false;
                ReleaseVoiceRecognitionEventOperationEvent();
                // Options and transcript are saved only when the session is finished, the document
                // is in the finished state, or the text is unmodified; a modified, unfinished
                // document closes without either.
                if (bFinishFlg || _bStatusFinished || !_orichTextBoxTCEditor.Modified)
                {
                    SaveOptions();
                    // Only Pending and Finished lead to saving the transcript; other statuses skip
                    // it.
                    if (DictationStatus == DictationStatus.Pending || DictationStatus == DictationStatus.Finished)
                    {
                        SaveTranscript();
                    }
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "TEWMainWnd_FormClosing", ex.Message);
            }
        }

        /// <summary>
        /// ツールバーとウィンドウの配置をユーザ設定に保存する
        /// </summary>
        private void SaveOptions()
        {
            Rectangle visibleRect = default(Rectangle);
            try
            {
                // Each toolbar stores its location and a 1 or 0 for visible or hidden, which
                // InitializeToolbar can read back on the next start.
                _oUsrWcTCWOptionManager.clsTbFile.uiPositionX = (uint)tcwFileToolbar.Location.X;
                _oUsrWcTCWOptionManager.clsTbFile.uiPositionY = (uint)tcwFileToolbar.Location.Y;
                _oUsrWcTCWOptionManager.clsTbFile.uiEnabled = (uint)(tcwFileToolbar.Visible ? 1 : 0);
                _oUsrWcTCWOptionManager.clsTbEdit.uiPositionX = (uint)tcwEditToolbar.Location.X;
                _oUsrWcTCWOptionManager.clsTbEdit.uiPositionY = (uint)tcwEditToolbar.Location.Y;
                _oUsrWcTCWOptionManager.clsTbEdit.uiEnabled = (uint)(tcwEditToolbar.Visible ? 1 : 0);
                _oUsrWcTCWOptionManager.clsTbVoiceInfo.uiPositionX = (uint)tcwVoiceInfoToolbar.Location.X;
                _oUsrWcTCWOptionManager.clsTbVoiceInfo.uiPositionY = (uint)tcwVoiceInfoToolbar.Location.Y;
                _oUsrWcTCWOptionManager.clsTbVoiceInfo.uiEnabled = (uint)(tcwVoiceInfoToolbar.Visible ? 1 : 0);
                _oUsrWcTCWOptionManager.clsTbDictation.uiPositionX = (uint)tcwDictationToolbar.Location.X;
                _oUsrWcTCWOptionManager.clsTbDictation.uiPositionY = (uint)tcwDictationToolbar.Location.Y;
                _oUsrWcTCWOptionManager.clsTbDictation.uiEnabled = (uint)(tcwDictationToolbar.Visible ? 1 : 0);
                _oUsrWcTCWOptionManager.clsTbFormatting.uiPositionX = (uint)tcwFontToolbar.Location.X;
                _oUsrWcTCWOptionManager.clsTbFormatting.uiPositionY = (uint)tcwFontToolbar.Location.Y;
                _oUsrWcTCWOptionManager.clsTbFormatting.uiEnabled = (uint)(tcwFontToolbar.Visible ? 1 : 0);
                ScreenInformation.GetVisibleShowRectangle(ref visibleRect);
                int posX = 0;
                int posY = 0;
                // A minimized window's own location and size are not saved; the last normal values
                // kept in _windowNormalLocation and _windowNormalSize are used in their place.
                if (WindowState == FormWindowState.Normal || WindowState == FormWindowState.Maximized)
                {
                    posX = Location.X;
                    posY = Location.Y;
                    _oUsrWcTCWOptionManager.uiSizeWidth = (uint)this.Width;
                    _oUsrWcTCWOptionManager.uiSizeHeight = (uint)this.Height;
                }
                else
                {
                    posX = _windowNormalLocation.X;
                    posY = _windowNormalLocation.Y;
                    _oUsrWcTCWOptionManager.uiSizeWidth = (uint)_windowNormalSize.Width;
                    _oUsrWcTCWOptionManager.uiSizeHeight = (uint)_windowNormalSize.Height;
                }
                // The position is clamped so the stored offset is never negative: with the visible
                // area starting at x -1920 and the window at -2000, posX becomes -1920 and 0 is
                // saved.
                if (posX < visibleRect.Location.X)
                {
                    posX = visibleRect.Location.X;
                }
                if (posY < visibleRect.Location.Y)
                {
                    posY = visibleRect.Location.Y;
                }
                // Stored relative to the visible area's origin, matching how InitWindowSize adds
                // visibleRect.Left and Top back when the window opens.
                _oUsrWcTCWOptionManager.uiPositionX = (uint)(posX - visibleRect.Location.X);
                _oUsrWcTCWOptionManager.uiPositionY = (uint)(posY - visibleRect.Location.Y);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, ModuleName, "SaveOptions", ex.Message);
            }
        }
        #endregion
    }
}
