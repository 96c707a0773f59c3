/*
 * Defines the main editor window, a Form whose fields hold a rich-text editor, menus, toolbars,
 * option objects, recording and playback flags, and helper objects for file, edit,
 * voice-information and DragonCommandsOperations work. The constructor builds these helpers and
 * routes their callbacks back into this window, so the file and DragonCommandsOperations helpers
 * share the single SaveEditorContent handler. The Load handler then builds the menus, window size,
 * toolbars, fonts, volume control and title, and adds the window to the clipboard viewer chain.
 * Setting VoiceRecognitionEventOperation afterwards passes one event source to three of the
 * helpers and subscribes this window to its button, property, hotkey and hotkey-refresh events.
 * GetHashtable maps string command keys to texts fetched from Glossary by numeric ID.
 */
using System;
using System.IO;
using System.ServiceProcess;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Printing;
using System.ComponentModel;
using System.Management;
using System.Resources;
using System.Drawing.Text;
using System.Text;
using System.Collections;
using DSS.GUIControlLib;
using DSS.GUIControlLib.VR;
using OptionManagement;
using VRMCommon;
using VRMNative;
using DSS.GUIResourceLib;
using System.Collections.Generic;
using VRModuleLib.Dictation;

namespace VRELib
{
    public partial class VREMainWnd : Form
    {
        #region Members

        #region Window Management
        /// <summary>
        /// Editor
        /// </summary>
        private TextEditorEx _oTextEditorEx = null;

        /// <summary>
        /// Editor state flags. Only the text-modified flag starts false; editing, new dictation,
        /// paste, modify and font toolbar all start enabled or true.
        /// </summary>
        private bool _bTextModified = false;
        private bool _bEditingEnabled = true;
        private bool _bNewDictation = true;

        /// <summary>
        /// Both highlight border colors start as Color.White. There is one color for the normal
        /// state and one for the sleep state, matching the _bHighlightBorder and
        /// _bHighlightBorderSleep flags below.
        /// </summary>
        private Color _oHighlightBorderColor = Color.White;
        private Color _oHighlightBorderColorSleep = Color.White;

        private bool _bPasteEnable = true;
        private bool _bAllowModify = true;
        private bool _bFontToolbarEnabled = true;
        #endregion Window Management

        #region Font management
        /// <summary>
        /// Current settings for Font face and size
        /// </summary>
        private Font selFont = null;

        /// <summary>
        /// Current settings for Font Alignment
        /// </summary>
        private HorizontalAlignment selAlign = HorizontalAlignment.Left;
        #endregion Font management

        /// <summary>
        /// Holds Environment.TickCount, in milliseconds, taken at the very start of the constructor
        /// and written to the log. TickCount is an int that wraps to negative values after about
        /// 24.9 days of system uptime, so this value can be negative.
        /// </summary>
        private int nVREStart;

        /// <summary>
        /// Set elsewhere in the class to record whether a modal window is currently open. It starts
        /// false by default.
        /// </summary>
        private bool isModalWindowShown;

        private VRMCommon.HotKeyAction hotkey = null;

        /// <summary>
        /// Backing field for the VoiceRecognitionEventOperation property. It stays null until that
        /// property is assigned a non-null instance.
        /// </summary>
        private DSS.GUIControlLib.VoiceRecognitionEventOperation vrEventOperation = null;

        /// <summary>
        /// Operations done on file and edit menu
        /// </summary>
        private VRFileOperations oFileOperations;

        /// <summary>
        /// Created in the constructor. Its OnEdit callback is routed to oEditOperations_OnEdit.
        /// Unlike the other three helpers, it is not given the event operation by the
        /// VoiceRecognitionEventOperation setter.
        /// </summary>
        private VREditOperations oEditOperations;

        /// <summary>
        /// Created in the constructor. Its OnChangePriority callback, a Func&lt;bool&gt;, is
        /// handled by oVoiceInformationOperations_OnChangePriority.
        /// </summary>
        private VRVoiceInformationOperations oVoiceInformationOperations;

        /// <summary>
        /// Created in the constructor. It shares the SaveEditorContent save handler and the temp
        /// folder with oFileOperations.
        /// </summary>
        private DragonCommandsOperations oDragonCommandOperations;

        /// <summary>
        /// Plain pass-through to _oVRManager with no checks, so assigning null is accepted and the
        /// getter then returns null.
        /// </summary>
        public VRManager vrManager
        {
            get { return _oVRManager; }
            set { _oVRManager = value; }
        }

        private VRManager _oVRManager = null;

        private bool _bDNSPartialLoad = false;

        private const uint TrackBallID = 30;

        private VREUtil _oVRUtil = null;

        /// <summary>
        /// Filled with fixed integer codes in the constructor. It stays null if the constructor's
        /// try block throws before that assignment.
        /// </summary>
        private int[] supportedDeviceCommandsList;
   
        /// <summary>
        /// IOptionManager m_objIOptionManager
        /// </summary>
        private OptionManagement.IOptionManager _oIOptionManager = null;

        /// <summary>
        /// The VR editor user options object, taken in the Load handler from the UtilDataManager
        /// singleton. It is null before Load runs.
        /// </summary>
        private OptionManagement.UsrWcVREditor _oUsrWcVREOptionManager = null;
        private OptionManagement.CfgWfVRDragonDM _objCfgWfVRDragonDM = null;
        private OptionManagement.CfgWFVRDragonDnsUser _objCfgWFVRDragonDnsUser = null;
        private OptionManagement.CfgWfVRRealTime _objCfgWfVRRealTime = null;
        private OptionManagement.CfgWfVRUserMapRule _oCfgWfVRUserMapRule;

        private DSS.GUIControlLib.CommonMethods.IconSize iconSize;

        private int _nDefaultTemplateIndex;

        private bool _bTempalteChanging = false;

        private DSS.GUIControlLib.DMTMVolumeReduction _octlVolume;
        /// <summary>
        /// Receives the handle returned when the Load handler registers this window with
        /// SetClipboardViewer. In the Win32 clipboard viewer chain, this is the next window that
        /// messages are passed on to.
        /// </summary>
        private IntPtr nextClipboardViewer;
        private bool bFinishFlg;
        private string _sAppName;
        private string _sRecordingFolder;
        private string _sFileName;
        private bool _bPlaybackStarted;
        private bool _bRecordingStarted;
        private bool _bInitalRecording;
        private bool _bPlaybackSelection;
        private bool _bWindowInitialized;
        private int _nTrainingStatus;
        private bool _bHighlightBorder;
        private bool _bHighlightBorderSleep;
        private bool _bAudioSetupWizardVisible;
        private bool _bCreateNewCommandShown;
        private bool _bCustomizeToolbarWindowVisible;
        private bool _bTemplateChangeDlgVisible;
        private bool _bIgnoreGUIUpdate;
        private bool _bRecognitionPending;
        private bool _bRecognitionSleeping;
        private bool _bWin7vista;
        /// <summary>
        /// Two separate volume helper fields, one typed VolumeXp and one VolumeVista, kept
        /// alongside the _bWin7vista flag.
        /// </summary>
        private VolumeXp SysVolXp;
        private VolumeVista SysVolVista;
        private Size _windowNormalSize;
        private Point _windowNormalLocation;
        private int _nPendingTask;
        private bool _bDictCreateTimeSet;
        /// <summary>
        /// DateTime cannot be null, so until assigned this holds DateTime.MinValue.
        /// _bDictCreateTimeSet is the separate bool kept beside it.
        /// </summary>
        private DateTime _oDictCreatedDateTime;
        private bool _bExecutingCommand;
        private bool _bCheckTemplateSelection;
        private bool _bJobDataSelectedStatus;
        private bool _bShowdragondisplay;
        private DSS.GUIControlLib.MessageDialog DNSCreateNewCommandMessage;
        private int _nlocationNotFoundGetProfiles;
        private int _nListEmptyCondition;
        private Font _FontCache;
        private Color _colorCache;
        private int[] narrCustomColors;

        /// <summary>
        /// Standard Win32 message identifiers: WM_PARENTNOTIFY is 0x210, WM_LBUTTONDOWN is 0x201
        /// and WM_KEYDOWN is 0x100.
        /// </summary>
        private const int WM_PARENTNOTIFY = 0x210;
        private const int WM_LBUTTONDOWN  = 0x201;
        private const int WM_KEYDOWN      = 0x100;
        private bool _bDelPressed         = false;

        /// <summary>
        /// The recognition mode remembered as the last engine mode. It starts at
        /// RecognitionModes.Normal.
        /// </summary>
        private VRModuleLib.Dictation.RecognitionModes _oLastEngineMode = RecognitionModes.Normal;
        private bool _bDNSVoiceCmd = true;

        #region Member functions

        /// <summary>
        /// Constructor
        /// </summary>
        public VREMainWnd()
        {
            // The tick count is taken before InitializeComponent, so any elapsed time measured
            // from nVREStart includes the designer-generated control setup.
            nVREStart = System.Environment.TickCount;
            VRLog.Output(VRLog.LogType.Info, "VREMainWnd****", "VREMainWnd", "VRE Start Tick Count: " + nVREStart.ToString());
            // This call sits outside the try block, so an exception thrown here propagates and the
            // form is not constructed. Exceptions inside the try block below are only logged.
            InitializeComponent();
            // Any exception in this block is logged and swallowed. The window is still created,
            // but every field assigned after the failing line stays null, including helpers that
            // the VoiceRecognitionEventOperation setter and the Load handler later use.
            try
            {
                _bWindowInitialized = false;
                _nTrainingStatus = 0;

                VRLog.Output(VRLog.LogType.Info, "VREMainWnd", "VREMainWnd", "Starting VR Editor.");
                _oTextEditorEx = new TextEditorEx();

                InitializeOptions();
                oFileOperations = new VRFileOperations();
                // Path.GetTempPath returns a path ending in a separator, so the concatenation
                // yields a fixed subfolder under the user's temp directory. This line only stores
                // the path and does not create the folder.
                oFileOperations.VRTempFolder = System.IO.Path.GetTempPath() + "Minoza\\VRModule\\";
                // _orichTextBoxVREditor is created by InitializeComponent, so this assignment
                // depends on that call having run first. Otherwise the helper would receive null.
                oFileOperations.RichTextContainer = _orichTextBoxVREditor;

                oEditOperations = new VREditOperations();

                oVoiceInformationOperations = new VRVoiceInformationOperations();
                oVoiceInformationOperations.OnChangePriority += new System.Func<bool>(oVoiceInformationOperations_OnChangePriority);

                // Both the file helper and the Dragon command helper raise OnSave into the same
                // SaveEditorContent method. That method takes a string and a bool and returns a
                // bool success result.
                oFileOperations.OnSave += new System.Func<string, bool, bool>(SaveEditorContent);
                oEditOperations.OnEdit += new Func<VRMCommon.EditorOperation, bool>(oEditOperations_OnEdit);

                oDragonCommandOperations = new DragonCommandsOperations();
                oDragonCommandOperations.OnSave += new System.Func<string, bool, bool>(SaveEditorContent);
                oDragonCommandOperations.VRTempFolder = System.IO.Path.GetTempPath() + "Minoza\\VRModule\\";

                // The entries are ints, while the keys returned by GetHashtable are strings, so
                // matching one against the other needs a conversion such as ToString. Codes 601 to
                // 610 have no key in that hashtable.
                supportedDeviceCommandsList = new int[] {111, 112, 203, 206, 207, 211, 212, 213, 401, 402, 403, 404, 405,                                             406,407, 408, 409, 410, 411, 412, 413, 414, 415, 416, 417, 418, 419, 420,                                             421, 422, 423, 424, 425, 426, 601, 602, 603, 604, 605, 606, 607, 608,                                             609, 610
                                                        };
            }
            catch (Exception ee)
            {
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "VREMainWnd", ee.Message);
            }
        }

        /// <summary>
        /// Runs the rest of the setup after construction. Menus, window size, toolbars, fonts and
        /// volume control are initialized in that order, and each toolbar and font step is timed.
        /// </summary>
        private void VREMainWnd_Load(object sender, EventArgs e)
        {
            try
            {
                // The form is hidden while it is being set up, and this method does not set
                // Visible back to true.
                this.Visible = false;
                this.Icon = DSS.GUIResourceLib.Accessor.GetIcon("Icon_DM1");

                _oUsrWcVREOptionManager = DSS.GUIControlLib.UtilDataManager.GetInstance().UserVREditor;

                _oVRUtil = new VREUtil();

                // This static setting applies to every control in the process, not only to this
                // form. It turns off the InvalidOperationException check that Windows Forms raises
                // in debug builds when a control is accessed from a thread other than its creator.
                Control.CheckForIllegalCrossThreadCalls = false;
                InitializeMenu();
                InitWindowSize();

                #region Toolbar
                // Elapsed time is measured as the difference of two TickCount readings. For
                // example, readings of 1000 and 1250 log 250 milliseconds, and the int subtraction
                // still gives the right difference if the counter wraps in between.
                int nfirstTicks = System.Environment.TickCount;
                InitializeToolbar();
                int nsecndTicks = System.Environment.TickCount - nfirstTicks;
                VRLog.Output(VRLog.LogType.Info, "VREMainWnd****", "VREMainWnd_Load", "Toolbar initialization: " + nsecndTicks.ToString());
                #endregion Toolbar

                #region Fonts

                // The same two variables are reused to time font list preparation, with a fresh
                // start reading taken here.
                nfirstTicks = System.Environment.TickCount;

                InitializeFonts();

                nsecndTicks = System.Environment.TickCount - nfirstTicks;
                VRLog.Output(VRLog.LogType.Info, "VREMainWnd****", "VREMainWnd_Load", "Prepare Fonts list: " + nsecndTicks.ToString());
                #endregion Fonts
                InitializeVolumeControl();

                #region Title

                // The application name and the recording folder text are loaded from Glossary
                // before UpdateAppTitle is called.
                _sAppName = DSS.GUIResourceLib.Glossary.GetString(3179);
                _sRecordingFolder = DSS.GUIResourceLib.Glossary.GetString(3171);
                UpdateAppTitle();
                #endregion

                #region Template

                // Gives the edit portions of the template, font-name and font-size combo boxes the
                // vreContextMenuEmpty strip. A right-click on them then shows that strip instead
                // of the standard text-box menu.
                vreTemplateTBCmbTemplates.ComboBox.ContextMenuStrip = vreContextMenuEmpty;
                vreFontTBCmbFontName.ComboBox.ContextMenuStrip = vreContextMenuEmpty;
                vreFontTBCmbFontSize.ComboBox.ContextMenuStrip = vreContextMenuEmpty;
                
                #endregion
                // Resets the initial-recording flag once setup is done.
                _bInitalRecording = false;

                // Adds this window to the clipboard viewer chain and keeps the returned
                // next-viewer handle.
                nextClipboardViewer = (IntPtr)NativeMethods.SetClipboardViewer((int)Handle);
            }
            catch (Exception ee)
            {
                // Any failure during Load is only logged. The form continues with whatever setup
                // completed before the exception, and later steps are skipped.
                VRLog.Output(VRLog.LogType.Error, "VREMainWnd", "VREMainWnd_Load", ee.Message);
            }
        }
        
        #endregion
        #region Getters/Setters

        /// <summary>
        /// Auto-property with no validation. It holds DateTime.MinValue until assigned.
        /// </summary>
        public DateTime FinishDateTime { get; set; }

        #region Window Management

        /// <summary>
        /// The system volume value starts at 100.
        /// </summary>
        private int iSystemvol = 100;

        /// <summary>
        /// Template names start as an empty list. The default template file starts as an empty
        /// string, and the display text for no selection is the literal "[None]".
        /// </summary>
        private List<string> _olistTemplates = new List<string>();
        private string _sDefaultTemplateFile = string.Empty;
        private string _sStringNone = "[None]";

        /// <summary>
        /// The window counts as standalone by default. This value is replaced only when a non-null
        /// VoiceRecognitionEventOperation is assigned, through IsStandaloneMode.
        /// </summary>
        private bool _bStandalone = true;
        /// <summary>
        /// Shares one event source with the file, Dragon command and voice-information helpers, and
        /// subscribes this window to its notifications.
        /// </summary>
        public DSS.GUIControlLib.VoiceRecognitionEventOperation VoiceRecognitionEventOperation
        {
            get
            {
                return vrEventOperation;
            }
            set
            {
                vrEventOperation = value;
                // Assigning null only clears the field. The helpers keep any instance they were
                // given earlier, handlers subscribed to an earlier instance are not removed, and
                // _bStandalone keeps its last value.
                if (vrEventOperation != null)
                {
                    // The helpers must exist before this setter runs, which the constructor
                    // provides unless its try block failed. oEditOperations is not given the event
                    // operation here.
                    oFileOperations.VREventOperation = vrEventOperation;
                    oDragonCommandOperations.VREventOperation = vrEventOperation;
                    oVoiceInformationOperations.VREventOperation = vrEventOperation;
                    // Each += adds a new delegate, so assigning the same instance twice subscribes
                    // every handler twice and each event then calls it twice.
                    vrEventOperation.ButtonEventNotify += new DSS.GUIControlLib.VoiceRecognitionEventOperation.DelegateButtonEventNotify(vrEventOperation_ButtonEventNotify);
                    vrEventOperation.PropertyChangeNotify += new DSS.GUIControlLib.PropertyPage.PropertyChangedEventHandler(vrEventOperation_PropertyChangeNotify);
                    vrEventOperation.HotkeyEventNotify += new DSS.GUIControlLib.VoiceRecognitionEventOperation.DelegateHotkeyEventNotify(vrEventOperation_HotkeyEventNotify);
                    vrEventOperation.HotkeyRefresh += new EventOperation.HotkeyRefreshEvent(ShortcutRefreshEvent);
                    // The subscriptions above are made before HotkeyReadXMLData is called, so any
                    // of these events raised during that call already reach this window's
                    // handlers.
                    vrEventOperation.HotkeyReadXMLData();                    
                    _bStandalone = vrEventOperation.IsStandaloneMode();
                }
            }
        }

        #endregion Window Management

        /// <summary>
        /// Module type defaults to ModuleType.Render. The open template index starts at -1, which
        /// is not a valid zero-based index, and the restart-all flag starts true.
        /// </summary>
        private OptionManagement.ModuleType _moduleType = ModuleType.Render;
        private int _nOpenTemplateIndex = -1;
        private bool _bRestartAll = true;

        #endregion Getters/Setters

        #region Window Management

        /// <summary>
        /// The speaker directory starts as an empty string.
        /// </summary>
        private string sSpeakerDirectory = String.Empty;

        #endregion Window Management

        #region Controls

        /// <summary>
        /// Container for components that InitializeComponent sets up.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Menu, toolbar, status bar, context menu and editor controls. The constructor uses
        /// _orichTextBoxVREditor only after InitializeComponent has run.
        /// </summary>
        private System.Windows.Forms.MenuStrip vreMenuStripMainWnd;
        private System.Windows.Forms.ToolStripMenuItem vreFileMenu;
        private System.Windows.Forms.ToolStripMenuItem vreFileMISendForCorrection;
        private System.Windows.Forms.ToolStripMenuItem vreFileMIFinished;
        private System.Windows.Forms.ToolStripMenuItem vreFileMIPending;
        private System.Windows.Forms.ToolStripMenuItem vreFileMICancel;
        private System.Windows.Forms.ToolStripMenuItem vreEditMenu;
        private System.Windows.Forms.ToolStripMenuItem vreEditMIUndo;
        private System.Windows.Forms.ToolStripMenuItem vreEditMIRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem vreEditMICut;
        private System.Windows.Forms.ToolStripMenuItem vreEditMICopy;
        private System.Windows.Forms.ToolStripMenuItem vreEditMIPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem vreEditMISelectNextWord;
        private System.Windows.Forms.ToolStripMenuItem vreEditMISelectPreviousWord;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem vreEditMICapitalizeWord;
        private System.Windows.Forms.ToolStripMenuItem vreViewMenu;
        private System.Windows.Forms.ToolStripMenuItem vreViewMIToolBar;
        private System.Windows.Forms.ToolStripMenuItem vreViewMITBFile;
        private System.Windows.Forms.ToolStripMenuItem vreViewMITBEdit;
        private System.Windows.Forms.ToolStripMenuItem vreViewMITBDictation;
        private System.Windows.Forms.ToolStripMenuItem vreViewMITBDNSCommands;
        private System.Windows.Forms.ToolStripMenuItem vreViewMITBVoiceInfo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem vreViewMITBCustomize;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem vreViewMIStatusBar;
        private System.Windows.Forms.ToolStripMenuItem vreDictationMenu;
        private System.Windows.Forms.ToolStripMenuItem vreDictationMIRecord;
        private System.Windows.Forms.ToolStripMenuItem vreDictationMIPlayStop;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem vreDictationMIHome;
        private System.Windows.Forms.ToolStripMenuItem vreDictationMIRewind;
        private System.Windows.Forms.ToolStripMenuItem vreDictationMIFastForward;
        private System.Windows.Forms.ToolStripMenuItem vreDictationMIEnd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem vreDictationMIVolume;
        private System.Windows.Forms.ToolStripMenuItem vreDictationMIVolUp;
        private System.Windows.Forms.ToolStripMenuItem vreDictationMIVolDown;
        private System.Windows.Forms.ToolStripMenuItem vreDNSCommandsMenu;
        private System.Windows.Forms.ToolStripMenuItem vreDNSCommandsMICorrectionDialog;
        private System.Windows.Forms.ToolStripMenuItem vreDNSCommandsMISpellDialog;
        private System.Windows.Forms.ToolStripMenuItem vreDNSCommandsMITrainWord;
        private System.Windows.Forms.ToolStripMenuItem vreDNSCommandsMIAddNewWord;
        private System.Windows.Forms.ToolStripMenuItem vreDNSCommandsMIDragonAudioSetupWizard;
        private System.Windows.Forms.ToolStripMenuItem vreVoiceInfoMenu;
        private System.Windows.Forms.ToolStripMenuItem vreVoiceInfoMIChangePriority;
        private System.Windows.Forms.ToolStripMenuItem vreVoiceInfoMICPHigh;
        private System.Windows.Forms.ToolStripMenuItem vreVoiceInfoMICPNormal;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem vreVoiceInfoMIInformationWindow;
        private System.Windows.Forms.ToolStripMenuItem vreVoiceInfoMIEditJobData;
        private System.Windows.Forms.ToolStripMenuItem vreHelpMenu;
        private System.Windows.Forms.ToolStripMenuItem vreHelpMIContents;
        private System.Windows.Forms.ToolStripContainer vreToolStripContainerMainWnd;
        private System.Windows.Forms.StatusStrip vreStatusbarMainWnd;
        private System.Windows.Forms.ToolStripStatusLabel statusbarMessage;
        private VRMCommon.ToolStripEx vreDNSCommandsToolbar;
        private System.Windows.Forms.ToolStripButton vreDNSCommandsTBBtnCorrectionDialog;
        private System.Windows.Forms.ToolStripButton vreDNSCommandsTBBtnSpellDialog;
        private System.Windows.Forms.ToolStripButton vreDNSCommandsTBBtnTrainWord;
        private System.Windows.Forms.ToolStripButton vreDNSCommandsTBBtnAddNewWord;
        private System.Windows.Forms.ToolStripButton vreDNSCommandsTBBtnDragonAudioSetupWizard;
        private VRMCommon.ToolStripEx vreFileToolbar;
        private System.Windows.Forms.ToolStripButton vreFileTBBtnSendForCorrection;
        private System.Windows.Forms.ToolStripButton vreFileTBBtnFinished;
        private System.Windows.Forms.ToolStripButton vreFileTBBtnPending;
        private System.Windows.Forms.ToolStripButton vreFileTBBtnCancel;
        private VRMCommon.ToolStripEx vreVoiceInfoToolbar;
        private System.Windows.Forms.ToolStripButton vreVoiceInfoTBBtnChangePriority;
        private System.Windows.Forms.ToolStripButton vreVoiceInfoTBBtnInformationWindow;
        private System.Windows.Forms.ToolStripButton vreVoiceInfoTBBtnEditJobData;
        private VRMCommon.ToolStripEx vreEditToolbar;
        private System.Windows.Forms.ToolStripButton vreEditTBBtnUndo;
        private System.Windows.Forms.ToolStripButton vreEditTBBtnRedo;
        private System.Windows.Forms.ToolStripButton vreEditTBBtnCut;
        private System.Windows.Forms.ToolStripButton vreEditTBBtnCopy;
        private System.Windows.Forms.ToolStripButton vreEditTBBtnPaste;
        private VRMCommon.ToolStripEx vreFontToolbar;
        private System.Windows.Forms.ToolStripComboBox vreFontTBCmbFontName;
        private System.Windows.Forms.ComboBox _oCmbFonts;
        private System.Windows.Forms.ToolStripComboBox vreFontTBCmbFontSize;
        private System.Windows.Forms.ComboBox _oCmbFontSize;
        private System.Windows.Forms.ToolStripButton vreFontTBBtnBold;
        private System.Windows.Forms.ToolStripButton vreFontTBBtnItalic;
        private System.Windows.Forms.ToolStripButton vreFontTBBtnUnderline;
        private System.Windows.Forms.ToolStripButton vreFontTBBtnColor;
        private System.Windows.Forms.ToolStripButton vreFontTBBtnAlignLeft;
        private System.Windows.Forms.ToolStripButton vreFontTBBtnAlignCenter;
        private System.Windows.Forms.ToolStripButton vreFontTBBtnAlignRight;
        private System.Windows.Forms.ToolStripButton vreFontTBBtnBullet;
        private VRMCommon.ToolStripEx vreDictationToolbar;
        private System.Windows.Forms.ToolStripButton vreDictationTBBtnRecord;
        private System.Windows.Forms.ToolStripButton vreDictationTBBtnHome;
        private System.Windows.Forms.ToolStripButton vreDictationTBBtnRewind;
        private System.Windows.Forms.ToolStripButton vreDictationTBBtnPlayStop;
        private System.Windows.Forms.ToolStripButton vreDictationTBBtnFastForward;
        private System.Windows.Forms.ToolStripButton vreDictationTBBtnEnd;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripButton vreDictationTBBtnVolume;
        private System.Windows.Forms.ContextMenuStrip vreContextMenuFile;
        private System.Windows.Forms.ContextMenuStrip vreContextMenuDNSCommands;
        private System.Windows.Forms.ContextMenuStrip vreContextMenuVoiceInfo;
        private System.Windows.Forms.ContextMenuStrip vreContextMenuDictation;
        private System.Windows.Forms.ContextMenuStrip vreContextMenuEdit;
        private System.Windows.Forms.Panel vrePanelEditor;
        private System.Windows.Forms.ToolStripStatusLabel vretoolStripStatusMainWnd;
        private System.Windows.Forms.ContextMenuStrip vreContextMenuFont;
        /// <summary>
        /// The rich text editor control, handed to oFileOperations as its RichTextContainer in the
        /// constructor.
        /// </summary>
        private VRERichTextBox _orichTextBoxVREditor;
        private System.Windows.Forms.ToolStripButton vreFileTBBtnCopyToClipboard;
        private System.Windows.Forms.ToolStripMenuItem vreFileMICopyToClipboard;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private VRMCommon.ToolStripEx vreTemplateToolbar;
        private System.Windows.Forms.ToolStripComboBox vreTemplateTBCmbTemplates;
        private System.Windows.Forms.ComboBox _oCmbTemplates;
        private System.Windows.Forms.ToolStripButton vreTemplateTBBtnPreviousField;
        private System.Windows.Forms.ToolStripButton vreTemplateTBBtnNextField;
        private System.Windows.Forms.ToolStripButton vreTemplateTBBtnClearFieldDelimiters;
        private VRMCommon.ToolStripEx vreDeviceCommandsToolbar;
        private System.Windows.Forms.ToolStripButton vreDNSCommandsTBBtnCreateNewCommand;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripButton vreEditTBBtnPreviousWord;
        private System.Windows.Forms.ToolStripButton vreEditTBBtnNextWord;
        private System.Windows.Forms.ToolStripButton vreEditTBBtnMoveCursorBackward;
        private System.Windows.Forms.ToolStripButton vreEditTBBtnMoveCursorForward;
        private System.Windows.Forms.ToolStripButton vreEditTBBtnCapitalizeWord;
        private System.Windows.Forms.ToolStripButton vreEditTBBtnCompoundWords;
        private System.Windows.Forms.ToolStripMenuItem vreEditMINextField;
        private System.Windows.Forms.ToolStripMenuItem vreEditMIPreviousField;
        private System.Windows.Forms.ToolStripMenuItem vreEditMIClearFieldDelimiters;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem vreEditMICompoundWords;
        private System.Windows.Forms.ToolStripMenuItem vreViewMITBTemplate;
        private System.Windows.Forms.ToolStripMenuItem vreViewMITBDeviceButtons;
        private System.Windows.Forms.ToolStripMenuItem vreDictationMIMicSleepWakeUp;
        private System.Windows.Forms.ToolStripMenuItem vreDictationMIModes;
        private System.Windows.Forms.ToolStripMenuItem vreDictationMIModeNormal;
        private System.Windows.Forms.ToolStripMenuItem vreDictationMIModeDictation;
        private System.Windows.Forms.ToolStripMenuItem vreDictationMIModeCommand;
        private System.Windows.Forms.ToolStripMenuItem vreDictationMIModeNumbers;
        private System.Windows.Forms.ToolStripMenuItem vreDictationMIModeSpell;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;
        private System.Windows.Forms.ToolStripMenuItem vreDNSCommandsMICreateNewCommand;
        private System.Windows.Forms.ToolStripMenuItem vreFileMITemplate;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator15;
        private System.Windows.Forms.ContextMenuStrip vreContextMenuTemplate;
        private System.Windows.Forms.ToolStripDropDownButton vreDictationTBBtnModes;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator16;
        private System.Windows.Forms.ToolStripMenuItem vreTBModesMIModeNormal;
        private System.Windows.Forms.ToolStripMenuItem vreTBModesMIModeDictation;
        private System.Windows.Forms.ToolStripMenuItem vreTBModesMIModeCommand;
        private System.Windows.Forms.ToolStripMenuItem vreTBModesMIModeNumbers;
        private System.Windows.Forms.ToolStripMenuItem vreTBModesMIModeSpell;
        private System.Windows.Forms.ToolStripMenuItem vreViewMITBFont;
        /// <summary>
        /// Assigned in the Load handler as the context menu of the template, font-name and
        /// font-size combo boxes.
        /// </summary>
        private System.Windows.Forms.ContextMenuStrip vreContextMenuEmpty;

        #endregion Controls

        #endregion Member Functions

        /// <summary>
        /// Builds a new Hashtable on every call, mapping string keys to texts fetched from Glossary
        /// by numeric ID. Some texts come through GetStringTrimAccesskey instead of GetString. Each
        /// call fetches all 80 entries again.
        /// </summary>
        private static Hashtable GetHashtable()
        {
            // The keys run 101 to 128, 201 to 213, 301 to 308, 401 to 427 and 501 to 504. Entries
            // 408 to 427 are written after 501 to 504, which does not matter because a Hashtable
            // keeps no order. The initializer calls Add, which throws ArgumentException on a
            // repeated key, so every new key must be unique.
            return new Hashtable() {
                {"101", Glossary.GetString(2359)},
                {"102", Glossary.GetString(1164)},
                {"103", Glossary.GetString(2415)},
                {"104", Glossary.GetString(2416)},
                {"105", Glossary.GetString(2417)},
                {"106", Glossary.GetString(2418)},
                {"107", Glossary.GetString(2419)},
                {"108", Glossary.GetString(2420)},
                {"109", Glossary.GetString(2356)},
                {"110", Glossary.GetString(2355)},
                {"111", Glossary.GetString(2367)},
                {"112", Glossary.GetString(2366)},
                {"113", Glossary.GetString(2363)},
                {"114", Glossary.GetString(2362)},
                {"115", Glossary.GetString(2365)},
                {"116", Glossary.GetString(2364)},
                {"117", Glossary.GetString(2421)},
                {"118", Glossary.GetString(2422)},
                {"119", Glossary.GetString(2423)},
                {"120", Glossary.GetString(2424)},
                {"121", Glossary.GetString(1244)},
                {"122", Glossary.GetString(1245)},
                {"123", Glossary.GetString(1246)},
                {"124", Glossary.GetString(2640)},
                {"125", Glossary.GetString(1127)},
                {"126", Glossary.GetString(3478)},
                {"127", Glossary.GetString(3479)},
                {"128", Glossary.GetString(3480)},

                {"201", Glossary.GetString(2360)},
                {"202", Glossary.GetString(2361)},
                {"203", Glossary.GetString(2353)},
                {"204", Glossary.GetString(2348)},
                {"205", Glossary.GetString(2425)},
                {"206", Glossary.GetString(2358)},
                {"207", Glossary.GetString(2351)},
                {"208", Glossary.GetString(2347)},
                {"209", Glossary.GetString(2352)},
                {"210", Glossary.GetString(1021)},
                {"211", Glossary.GetString(1160)},
                {"212", Glossary.GetString(1142)},
                {"213", Glossary.GetString(1014)},
                {"301", Glossary.GetString(1107)},
                {"302", Glossary.GetString(2426)},
                {"303", Glossary.GetStringTrimAccesskey(3683)},
                {"304", Glossary.GetString(1136)},
                {"305", Glossary.GetString(2428)},
                {"306", Glossary.GetString(1030)},
                {"307", Glossary.GetStringTrimAccesskey(1100)},
                {"308", Glossary.GetString(4221)},
                {"401", Glossary.GetString(3647)},
                {"402", Glossary.GetString(3648)},
                {"403", Glossary.GetString(3649)},
                {"404", Glossary.GetString(3650)},
                {"405", Glossary.GetString(3651)},
                {"406", Glossary.GetString(3652)},
                {"407", Glossary.GetStringTrimAccesskey(4242)},
                {"501", Glossary.GetStringTrimAccesskey(3559)},
                {"502", Glossary.GetStringTrimAccesskey(4244)},
                {"503", Glossary.GetStringTrimAccesskey(3563)},
                {"504", Glossary.GetStringTrimAccesskey(4243)},
                {"408", Glossary.GetStringTrimAccesskey(4471)},
                {"409", Glossary.GetStringTrimAccesskey(4472)},
                {"410", Glossary.GetStringTrimAccesskey(4473)},
                {"411", Glossary.GetStringTrimAccesskey(4474)},
                {"412", Glossary.GetStringTrimAccesskey(4475)},
                {"413", Glossary.GetStringTrimAccesskey(4476)},
                {"414", Glossary.GetStringTrimAccesskey(4477)},
                {"415", Glossary.GetStringTrimAccesskey(4478)},
                {"416", Glossary.GetStringTrimAccesskey(4479)},
                {"417", Glossary.GetStringTrimAccesskey(4480)},
                {"418", Glossary.GetStringTrimAccesskey(4481)},
                {"419", Glossary.GetStringTrimAccesskey(4482)},
                {"420", Glossary.GetStringTrimAccesskey(4496)},
                {"421", Glossary.GetStringTrimAccesskey(4497)},
                {"422", Glossary.GetStringTrimAccesskey(4498)},
                {"423", Glossary.GetStringTrimAccesskey(4499)},
                {"424", Glossary.GetStringTrimAccesskey(4503)},
                {"425", Glossary.GetStringTrimAccesskey(4504)},
                {"426", Glossary.GetStringTrimAccesskey(4507)},
                {"427", Glossary.GetStringTrimAccesskey(4533)}};
        }
    }
}
