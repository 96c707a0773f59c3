/*
 * Runs a transcription window that loads a dictation's audio and its document, plays the audio
 * through a dictation-operations object and shows the text in a rich text editor. The constructor
 * links the file, edit, voice-information and dictation operation objects and creates a temp
 * working folder. The VoiceRecognitionEventOperation setter then attaches the event source, and
 * this must happen before Load, because Load reads file paths, read-only mode and the file name
 * from it. On Load, options, menus, window size, toolbars and sliders are set up, and the audio is
 * rendered to a chosen speaker. The document is then copied to a working save path and loaded, and
 * the caret is placed at the text that matches the stored playback position. Speaker helpers list
 * the output devices, and SetSpeakerDevice moves to the next device and renders the audio again.
 */
using System;
using System.IO;
using System.Linq;
using System.Resources;
using System.Text;
using System.Timers;
using System.Windows.Forms;



using OptionManagement;
using VRMNative;
using System.Drawing;
using DSS;
using DSS.UtilityLib;
using DSS.GUIControlLib;
using DSS.GUIResourceLib;
using DSS.DictationLib;
using DSS.PlayerLib;
using DSS.FileOperationLib;
using DSS.WorkflowLib;
using ModuleType = OptionManagement.ModuleType;

namespace BririRa
{
	public partial class TCWMainWnd : Form
	{
        /// <summary>
        /// Filled from Dictation.FilePath in the constructor, right after InitializeComponent.
        /// </summary>
        private string dictationFilePath = "";
		private const string sVerbalCommentStatusText = "Playing Verbal Comments"; 
		private VRMCommon.HotKeyAction hotkey;
		private TWFileOperations     oFileOperations;
		private TWEditOperations     oEditOperations;
		private TWVoiceInformationOperations oVoiceInformationOperations;
		private bool         bFinishFlg;
		private TCWUtil            _oTCUtil;
		private UsrWcTextCorrectionWindow _oUsrWcTCWOptionManager;
		private CommonMethods.IconSize iconSize;
		/// <summary>
		/// Volume, speed and tone sliders. Load sets their Value from the saved options after
		/// CreateSliderControls has run, so they are used only after Load.
		/// </summary>
		private DMTMVolumeReduction _octlVolume;
		private DMTMSpeedReduction _octlSpeed;
		private DMTMToneReduction _octlTone;
		/// <summary>
		/// Tone range is -100 to 100. _nMaxTone (100) is also the reference value the speed slider
		/// is compared against in vrEventOperation_ChangeSpeedControlNotify.
		/// </summary>
		private const int _nMinTone = -100;
		private const int _nMaxTone = 100;
		private AudioTextMap _oLastAudioTextMap;
		private string _sAppName;
		private string _sFileName;
	
		/// <summary>
		/// Starts as TM and is replaced by the constructor's moduleType argument.
		/// </summary>
		private ModuleType _oModuleType = ModuleType.TM;

		public string RtfFilePath { get; set; } = string.Empty;
		/// <summary>
		/// Starts as INVALID until other code assigns a status.
		/// </summary>
		public DictationStatus DictationStatus = DictationStatus.INVALID;

        /// <summary>
        /// Stores the dictation and module type, builds the helper operation objects and links them
        /// to the editor. Any exception is logged, and the window is still created with whatever
        /// fields were set before the failure.
        /// </summary>
        public TCWMainWnd(DictationReference dictation, ModuleType moduleType)
		{
            try
            {
                _oModuleType = moduleType;
                this.Dictation = dictation;
                this.FinishOrPendingFromOperateDictationFile = false;
                this.InitPlayKeys();
                this.InitializeComponent();
                // Needs a non-null dictation. If it is null, the exception jumps to the catch, and
                // none of the operation objects below are created.
                dictationFilePath = Dictation.FilePath;
                this._bWindowInitialized = false;
                TranscriptionDurationCounter = null;
                this.oFileOperations = new TWFileOperations();
                // Path.GetTempPath ends with a separator, so the result is the user's temp folder
                // plus a fixed subfolder, ending in a backslash so file names can be appended
                // directly.
                this.oFileOperations.VRTempFolder = Path.GetTempPath() + "Minoza\\VRModule\\";
                // Saves requested by the file operations are handled by SaveEditorContent. The
                // editor is handed over as the rich text container those operations read from.
                this.oFileOperations.OnSave += SaveEditorContent;
                this.oFileOperations.RichTextContainer = _orichTextBoxTCEditor;
                this.oEditOperations = new TWEditOperations();
                this.oEditOperations.OnEdit += oEditOperations_OnEdit;
                this.oVoiceInformationOperations = new TWVoiceInformationOperations();
                this._oTWDictationOperations = new TWDictationOperations();
                // Passes rewindKeys to the audio control after InitPlayKeys has run, so the
                // control gets whatever value that call left in the field.
                this._oTWDictationOperations._oTCAudioControl.SetKeys(rewindKeys);
                // Directory.CreateDirectory also creates any missing parent folders, so the nested
                // temp path is created in one call.
                if (!Directory.Exists(this.oFileOperations.VRTempFolder))
                {
                    Directory.CreateDirectory(this.oFileOperations.VRTempFolder);
                }
                // Any mouse press in the editor marks the dictation operations as clicked through
                // this window.
                _orichTextBoxTCEditor.MouseDown += _orichTextBoxTCEditor_MouseDown;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCMainWnd", "TCWMainWnd", string.Empty, ex);
            }
        }       

		bool bFindMatchWhole;
		bool bFindMatchCase;
        private int Xpos;
        private int Ypos;
        /// <summary>
        /// Size and location computed by InitWindowSize, kept as the window's normal bounds.
        /// </summary>
        private Size _windowNormalSize;
        private Point _windowNormalLocation;
        private Font selFont;
        private HorizontalAlignment selAlign;
        private bool _bTextAreaSelected;
        /// <summary>
        /// Set first in the constructor; its FilePath seeds dictationFilePath.
        /// </summary>
        public DictationReference Dictation { get; set; }
        public DateTime FinishDateTime { get; set; }

        public event EventHandler FormClosingEventHandler;
		
		public bool IsFinishedFromFootSwitch { get; set; }
		public bool CloseFromOperateDictationFile { get; set; }
		public bool CancellFinish { get; set; }
		public bool CancelFromOperateDictationFile { get; set; }
		public bool FinishOrPendingFromOperateDictationFile { get; set; }
		public TWFileOperations FileOperations
		{
			get { return oFileOperations; }
		}

		public int CurrentPosition { get; set; }
		/// <summary>
		/// Set to null by the constructor. Load starts it only if outside code has assigned a
		/// counter before Load runs.
		/// </summary>
		public TranscriptionDuration TranscriptionDurationCounter { get; set; }

        private VoiceRecognitionEventOperation vrEventOperation;

        private OptionManagement.IOptionManager _oIOptionManager;

		private int nSpeed;

        private TWDictationOperations _oTWDictationOperations;
        
        private ToolStripButton tcwTSBtnPrintPreview;
		
		private bool _bFindWindowVisible;

		/// <summary>
		/// Custom colour values kept as an int array, the format the WinForms colour dialog uses
		/// for CustomColors.
		/// </summary>
		private int[] narrCustomColors;
		private int checkPrint;
		private bool isInVerbalCommentMode;
		private Keys fastForwardKeys;
		private Keys rewindKeys;
		private int cNUM_OF_DOWN_ON_PLAY_HOT_KEYS = 2;

		/// <summary>
		/// Cleans the audio control.
		/// </summary>
		private void CleanAudioControl()
		{
			if (_oTWDictationOperations != null)
			{
				if (_oTWDictationOperations.IsSeeking())
				{
					_oTWDictationOperations.StopSeek();
					System.Threading.Thread.Sleep(10);
				}
				if (_oTWDictationOperations.GetCurrentState() == PlayerState.Running)
				{
					_oTWDictationOperations.Stop();
					System.Threading.Thread.Sleep(100);
				}

				_oTWDictationOperations.Clean();
				TCComponentFactory.ReleaseAudioControl();
			}
		}

		/// <summary>
		/// True only when more than one output device is reported. With one device or none,
		/// LoadDictation disables the speaker toolbar button and menu item.
		/// </summary>
		public bool HasMultiSpeakers()
		{
			// This empty array is only an initial value; GetSpeakerDevices replaces it through the
			// out parameter.
			string[] speakerNames = new string[] { };
			VoiceRecognitionEventOperation.GetSpeakerDevices(out speakerNames, DeviceType.All);
			if (speakerNames.Count() > 1)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Uses exact, case-sensitive string equality against each reported device name, and
		/// returns false when no devices are reported.
		/// </summary>
		public bool HasSpeaker(string currentspeakerName)
		{
			string[] speakerNames = new string[] { };
			VoiceRecognitionEventOperation.GetSpeakerDevices(out speakerNames, DeviceType.All);
			foreach (string speakerName in speakerNames)
			{
				if (speakerName == currentspeakerName)
				{
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Returns the first reported device, or an empty string when there are none. LoadDictation
		/// treats the empty string as "no fallback".
		/// </summary>
		public string GetDefaultsSpeaker()
		{
			string[] speakerNames = new string[] { };
			VoiceRecognitionEventOperation.GetSpeakerDevices(out speakerNames, DeviceType.All);
			if (speakerNames.Count() > 0)
			{
				return speakerNames[0];
			}
			return String.Empty;
		}

		/// <summary>
		/// Moves to the next output device in the reported order and wraps to the first, then
		/// renders the audio again on that device and stores the choice in SpeakerSetting. Nothing
		/// changes when a remote session forbids device changes or when no devices are found.
		/// </summary>
		public void SetSpeakerDevice()
		{
 
			// In a remote session where audio devices cannot change, only a warning box is shown.
			if (!RemoteSession.AudioDeviceChangeIsPossible)
			{
				MessageBox.Show(Glossary.GetString(2227), Glossary.GetString(1988), MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			string newSpeaker = string.Empty;
			int index = -1;
			string[] speakerNames = new string[] { };
			VoiceRecognitionEventOperation.GetSpeakerDevices(out speakerNames, DeviceType.All);
			if (speakerNames.Length == 0)
			{
				VRLog.Output(VRLog.LogType.Error, "TCMainWnd", "SetSpeakerDevice", "スピーカーが取得できなかった。");
				return;
			}
			// After the loop, index is the position of the current speaker. If the name is not
			// found, the loop runs to the end and index becomes Count-1.
			foreach (var speakerName in speakerNames)
			{
				index = index + 1;
				if (speakerName == _currentSpeakerName)
				{
					break;
				}
			}
			// With devices [A, B, C]: current B gives index 1, so C is chosen. Current C gives
			// index 2, which equals Count-1, so the choice wraps to A. An unknown current name
			// also lands on Count-1 and picks A.
			if (index < speakerNames.Count() - 1)
			{
				newSpeaker = speakerNames[index + 1];
			}
			else
			{				
				newSpeaker = speakerNames[0];
			}
			_currentSpeakerName = newSpeaker;

			
			// The old audio control is released before RenderFile builds playback on the new
			// device. The options are saved in between.
			CleanAudioControl();
			SaveOptions();
			_oTWDictationOperations.RenderFile(oFileOperations.WavePath, newSpeaker);
			
			SpeakerSetting.SpeakerName = _currentSpeakerName;
		}


        /// <summary>
        /// Null when either the voice-information operations or their event operation is missing.
        /// </summary>
        public string InformationComment
        {
            get
            {
                if (oVoiceInformationOperations != null && oVoiceInformationOperations.VREventOperation != null)
                    return oVoiceInformationOperations.VREventOperation.InformationComment;
				return null;
            }
        }

        /// <summary>
        /// Setting a non-null value shares it with the file and voice-information operations and
        /// subscribes this window's handlers. It also copies the current dictation's verbal
        /// comments and loads the hotkey data. Setting null only clears the field and detaches
        /// nothing.
        /// </summary>
        public VoiceRecognitionEventOperation VoiceRecognitionEventOperation
        {
            get { return vrEventOperation; }
            set
            {
                vrEventOperation = value;
                if (vrEventOperation != null)
                {
                    this.oFileOperations.VREventOperation = vrEventOperation;
                    this.oVoiceInformationOperations.VREventOperation = vrEventOperation;
                    vrEventOperation.ButtonEventNotify +=
                        new VoiceRecognitionEventOperation.DelegateButtonEventNotify(vrEventOperation_ButtonEventNotify);
                    vrEventOperation.DeviceConnectionNotify +=
                        new VoiceRecognitionEventOperation.DelegateDeviceConnectionNotify(vrEventOperation_DeviceConnectionNotify);
                    vrEventOperation.PropertyChangeNotify +=
                        new PropertyPage.PropertyChangedEventHandler(vrEventOperation_PropertyChangeNotify);
                    vrEventOperation.HotkeyEventNotify +=
                        new VoiceRecognitionEventOperation.DelegateHotkeyEventNotify(vrEventOperation_HotkeyEventNotify);
					vrEventOperation.ChangeSpeedControlNotify +=
						new VoiceRecognitionEventOperation.DelegateChangeSpeedControlNotify(vrEventOperation_ChangeSpeedControlNotify);

                    // Reads CurrentDictation without a null check, so the event operation must
                    // already have a current dictation when it is assigned.
                    _oTWDictationOperations.VerbalComments = vrEventOperation.CurrentDictation.VerbalComment;
                    // HotkeyRefresh is subscribed before HotkeyReadXMLData, so any refresh raised
                    // while the hotkey data is read reaches ShortcutRefreshEvent.
                    vrEventOperation.HotkeyRefresh += new EventOperation.HotkeyRefreshEvent(ShortcutRefreshEvent);
                    vrEventOperation.HotkeyReadXMLData();
                }
            }
        }

        /// <summary>
        /// Removes the button, device-connection, property-change and hotkey handlers. New delegate
        /// instances still match because delegates compare equal by target and method.
        /// vrEventOperation must be non-null.
        /// </summary>
        public void ReleaseVoiceRecognitionEventOperationEvent()
        {
            vrEventOperation.ButtonEventNotify -= 
                new VoiceRecognitionEventOperation.DelegateButtonEventNotify(vrEventOperation_ButtonEventNotify);
            vrEventOperation.DeviceConnectionNotify -=
                new VoiceRecognitionEventOperation.DelegateDeviceConnectionNotify(vrEventOperation_DeviceConnectionNotify);
            vrEventOperation.PropertyChangeNotify -=
                new PropertyPage.PropertyChangedEventHandler(vrEventOperation_PropertyChangeNotify);
            vrEventOperation.HotkeyEventNotify -= 
                new VoiceRecognitionEventOperation.DelegateHotkeyEventNotify(vrEventOperation_HotkeyEventNotify);
        }

		/// <summary>
		/// nSpeed keeps the last non-100 speed. A repeated notification switches the slider between
		/// that speed and 100. Example with slider 100 and nSpeed 0: notifying 80 sets nSpeed and
		/// the slider to 80. Notifying 80 again reaches the third branch (slider equals nSpeed) and
		/// sets the slider to 100. A further 80 falls to the final branch and sets the slider back
		/// to 80.
		/// </summary>
		void vrEventOperation_ChangeSpeedControlNotify(UInt32 speedValue)
		{
			try
			{
				
				// Records a new speed only on the first notification or when a value other than
				// 100 differs from the stored one. If the slider is at 100, it jumps straight to
				// that speed.
				if (nSpeed == 0 || ((speedValue != 100) && speedValue != nSpeed))
				{
					nSpeed = (int)speedValue;
					if (_octlSpeed.Value == _nMaxTone)
					{
						_octlSpeed.Value = nSpeed;
						return;
					}
				}

				if (_octlSpeed.Value != _nMaxTone && _octlSpeed.Value != nSpeed)
				{
					_octlSpeed.Value = nSpeed;
				}
				else if (speedValue == 100 && _octlSpeed.Value == _nMaxTone)
				{
					_octlSpeed.Value = nSpeed;
				}
				else if (speedValue == nSpeed && _octlSpeed.Value == nSpeed)
				{
					_octlSpeed.Value = _nMaxTone;
				}
				else
				{
					_octlSpeed.Value = (int)speedValue;
				}
			}
			catch (Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, "TCMainWnd", "vrEventOperation_ChangeSpeedControlNotify", string.Empty, ex);
			}
		}

        /// <summary>
        /// Public current output device name. It is set by LoadDictation and SetSpeakerDevice, and
        /// it is the name SetSpeakerDevice searches for.
        /// </summary>
        public string _currentSpeakerName = string.Empty;

        /// <summary>
        /// Components and controls for the window's menus, toolbars, context menus, print dialogs,
        /// status bar, timers and editor.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip tcwMenuStripMainWnd;
        private System.Windows.Forms.ToolStripMenuItem tcwFileMenu;
        private System.Windows.Forms.ToolStripMenuItem tcwFileMISave;
        private System.Windows.Forms.ToolStripMenuItem tcwFileMIFinished;
        private System.Windows.Forms.ToolStripMenuItem tcwFileMIPending;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem tcwFileMIPrint;
        private System.Windows.Forms.ToolStripMenuItem tcwFileMIPrintPreview;
        private System.Windows.Forms.ToolStripMenuItem tcwFileMICancel;
        private System.Windows.Forms.ToolStripMenuItem tcwEditMenu;
        private System.Windows.Forms.ToolStripMenuItem tcwEditMIUndo;
        private System.Windows.Forms.ToolStripMenuItem tcwEditMIRedo;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem tcwEditMICut;
        private System.Windows.Forms.ToolStripMenuItem tcwEditMICopy;
        private System.Windows.Forms.ToolStripMenuItem tcwEditMIPaste;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripMenuItem tcwEditMIFind;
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
        private System.Windows.Forms.ToolStripMenuItem tcwDictationMenu;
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
        private System.Windows.Forms.ToolStripMenuItem tcwVoiceInfoMenu;
        private System.Windows.Forms.ToolStripMenuItem tcwVoiceInfoMIInformationWindow;
        private System.Windows.Forms.ToolStripMenuItem tcwHelpMenu;
        private System.Windows.Forms.ToolStripMenuItem tcwHelpMIContents;
        private System.Windows.Forms.ToolStripContainer toolStripContainer1;
        private System.Windows.Forms.StatusStrip tcwStatusbarMainWnd;
        private VRMCommon.ToolStripEx tcwEditToolbar;
        private System.Windows.Forms.ToolStripButton tcwEditTBBtnUndo;
        private System.Windows.Forms.ToolStripButton tcwEditTBBtnRedo;
        private System.Windows.Forms.ToolStripButton tcwEditTBBtnCut;
        private System.Windows.Forms.ToolStripButton tcwEditTBBtnCopy;
        private System.Windows.Forms.ToolStripButton tcwEditTBBtnPaste;
        private System.Windows.Forms.ToolStripButton tcwEditTBBtnFind;
        private VRMCommon.ToolStripEx tcwFontToolbar;
        private ToolStripComboBox tcwFontTBCmbFontName;
        private ComboBox _oCmbFonts;
        private ToolStripComboBox tcwFontTBCmbFontSize;
        private ComboBox _oCmbFontSize;
        private System.Windows.Forms.ToolStripButton tcwFontTBBtnBold;
        private System.Windows.Forms.ToolStripButton tcwFontTBBtnItalic;
        private System.Windows.Forms.ToolStripButton tcwFontTBBtnUnderline;
        private System.Windows.Forms.ToolStripButton tcwFontTBBtnColor;
        private System.Windows.Forms.ToolStripButton tcwFontTBBtnAlignLeft;
        private System.Windows.Forms.ToolStripButton tcwFontTBBtnAlignCenter;
        private System.Windows.Forms.ToolStripButton tcwFontTBBtnAlignRight;
        private System.Windows.Forms.ToolStripButton tcwFontTBBtnBullet;
        private VRMCommon.ToolStripEx tcwDictationToolbar;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnHome;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnRewind;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnPlayStop;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnFastForward;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnEnd;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnVolume;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnSpeed;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnTone;
        private System.Windows.Forms.ToolStripButton tcwDictationTBBtnSelectSpeaker;
        private VRMCommon.ToolStripEx tcwVoiceInfoToolbar;
        private System.Windows.Forms.ToolStripButton tcwVoiceInfoTBBtnInformationWindow;
        private VRMCommon.ToolStripEx tcwFileToolbar;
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
        private System.Windows.Forms.ToolStripStatusLabel tcwStatusLabelMessage;
        private System.Windows.Forms.ToolStripStatusLabel tcwSLFootSwitch;
        private TCWRichTextBox _orichTextBoxTCEditor;
        private System.Windows.Forms.Timer REWtimer;
        private System.Windows.Forms.Timer FFTimer;
        private System.Windows.Forms.Timer REWMITimer;
        private System.Windows.Forms.Timer FFMITimer;
		private ToolStripButton tcwFileTBBtnCopyToClipboard;		
		private ToolStripMenuItem tcwFileMICopyToClipboard;
		private ToolStripSeparator toolStripSeparator2;
		private ToolStripSeparator toolStripSeparator6;
        /// <summary>
        /// True when the event operation reports read-only mode, or when the document is locked or
        /// read-only. Load then calls DisableControls.
        /// </summary>
        private bool _bStatusFinished;
        private bool _bWindowInitialized;
		private bool _bHighLightEnabled;
        /// <summary>
        /// LoadDictation combines this with "not finished", so a finished dictation never has
        /// auto-replace fields turned on.
        /// </summary>
        private bool _bAutoReplaceFields;
        private bool _bPasteEnable = true;
		private UInt32 _nSupportPlayBckDrngCueRev = 1;
        private bool _bEditingAllowed = true;
        private bool bFindCollapsed = true;
        private bool bFindDown = true;
        private string sLastFindWord = "";
        private bool _bCanDisplayStatusChangeDlg = true;
        private Color _oHighlightBorderColor = Color.FromArgb(110, 209, 189);
        private ContextMenuStrip tcwContextMenuEmpty;
        /// <summary>
        /// Handle returned by SetClipboardViewer in Load: the next window in the Win32 clipboard
        /// viewer chain after this one.
        /// </summary>
        private IntPtr nextClipboardViewer;

        private void _orichTextBoxTCEditor_MouseDown(object sender, MouseEventArgs e)
        {
            _oTWDictationOperations.IsTCWClicked = true;
        }

        /// <summary>
        /// Order matters here. Options must be loaded before InitWindowSize reads them. Player
        /// events and the links between the operation objects must be in place before LoadDictation
        /// renders the audio. DisableControls runs only after loading, because loading can mark the
        /// dictation finished. Any exception skips the remaining steps and is logged.
        /// </summary>
        private void TCWMainWnd_Load(object sender, EventArgs e)
        {
            try
            {
                this.Icon = Accessor.GetIcon("Icon_TM1");
                printPreviewDialog.Icon = Accessor.GetIcon("Icon_TM1");
                _sAppName = Glossary.GetString(3355);
                // The user option object assigned here is read by InitWindowSize and by the
                // volume, speed and tone lines below.
                _oUsrWcTCWOptionManager = UtilDataManager.GetInstance().UserTextCorrectionWindow;
                _oTCUtil = new TCWUtil();
                InitializeOptions();
                InitialilzeMenu();
                InitWindowSize();
                InitializeToolbar();
                CreateSliderControls();
                EnableDisablePasteButton();
                // Turns off the WinForms check that throws when controls are touched from a thread
                // other than the one that created them, for every control in the process.
                Control.CheckForIllegalCrossThreadCalls = false;
                if (_oTWDictationOperations == null)
                {
                    throw new Exception("_oTWDictationOperations variable is null");
                }
                SubscribePlayerEvents();
                // Links the file and dictation operations to each other and gives the editor the
                // dictation object before the audio and document are loaded.
                _oTWDictationOperations.CurrentFileOperations = oFileOperations;
                oFileOperations.CurrentDictationOperations = _oTWDictationOperations;
                _orichTextBoxTCEditor.Dictation = _oTWDictationOperations;
                LoadDictation();
                if (_bStatusFinished)
                {
                    DisableControls();
                }
                InitializeFonts();
                // Stored unsigned option values are cast to int. Each slider is then set from what
                // the dictation operations hold after the assignment.
                _oTWDictationOperations.CurrentVolume = (int)_oUsrWcTCWOptionManager.uiVolume;
                _octlVolume.Value = _oTWDictationOperations.CurrentVolume;
                _oTWDictationOperations.CurrrentSpeed = (int)_oUsrWcTCWOptionManager.uiSpeed;
                _octlSpeed.Value = _oTWDictationOperations.CurrrentSpeed;
                _oTWDictationOperations.CurrentTone = (int)_oUsrWcTCWOptionManager.uiTone;
                _octlTone.Value = _oTWDictationOperations.CurrentTone;
                UpdateAppTitle();
                tcwSLFootSwitch.Image = Accessor.GetImage("DM_TM_Icon_FootSwitchConnection_22");
                ShowFootSwitchImage();
                // Adds this window to the clipboard viewer chain and keeps the next viewer's
                // handle.
                nextClipboardViewer = (IntPtr)NativeMethods.SetClipboardViewer((int)this.Handle);
                _oTWDictationOperations.MapAudioPositionToText(oFileOperations.DocumentSavePath);
                // Converts the stored audio playback position into a text offset using the
                // audio-to-text map just built. A zero-length selection then puts the caret there.
                int textPosition = _oTWDictationOperations.GetCurrentTextPosition(Dictation.PlaybackPosition);
                _oTWDictationOperations.CurrentPosition = Dictation.PlaybackPosition;
                _orichTextBoxTCEditor.Select(textPosition, 0);
                InitializePrintPreview();
                // An empty context menu replaces the default right-click menu of both font combo
                // boxes.
                tcwFontTBCmbFontName.ComboBox.ContextMenuStrip = tcwContextMenuEmpty;
                tcwFontTBCmbFontSize.ComboBox.ContextMenuStrip = tcwContextMenuEmpty;
                this.Invalidate();
                if (TranscriptionDurationCounter != null)
                {
                    TranscriptionDurationCounter.Start();
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCMainWnd", "TCWMainWnd_Load", string.Empty, ex);
            }
        }

        /// <summary>
        /// Sets the caption to the application name, " - ", and the file name reported by the event
        /// operation, so vrEventOperation must be set.
        /// </summary>
        private void UpdateAppTitle()
        {
            vrEventOperation.GetFileName(out _sFileName);
            this.Text = _sAppName + " - " + _sFileName;
        }

        /// <summary>
        /// Saved coordinates are relative to the visible screen area. Example: a visible area at
        /// left 0, top 40 with saved X 100 and Y 50 requests (100, 90). AjustVisibleShowPosition
        /// then gives the final location and size. Errors are logged, and the designer bounds are
        /// kept.
        /// </summary>
        private void InitWindowSize()
        {
            Rectangle visibleRectangle = default(Rectangle);
            Size requestedSize;
            Point windowLocation = default(Point);
            Size windowSize = default(Size);
            try
            {
                ScreenInformation.GetVisibleShowRectangle(ref visibleRectangle);
                Point requestedLocation = new Point(visibleRectangle.Left + (int)_oUsrWcTCWOptionManager.uiPositionX, visibleRectangle.Top + (int)_oUsrWcTCWOptionManager.uiPositionY);
                requestedSize = new Size((int)_oUsrWcTCWOptionManager.uiSizeWidth, (int)_oUsrWcTCWOptionManager.uiSizeHeight);
                ScreenInformation.AjustVisibleShowPosition(requestedLocation, requestedSize, ref windowLocation, ref windowSize);
                // Manual start position makes WinForms use the Location set next instead of
                // choosing one.
                this.StartPosition = FormStartPosition.Manual;
                this.Location = windowLocation;
                _windowNormalLocation = windowLocation;
                this.Size = windowSize;
                _windowNormalSize = windowSize;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "InitWindowSize", string.Empty, ex);
            }
        }

        /// <summary>
        /// Hooks the inner ComboBox controls of the font toolbar. SelectionChangeCommitted fires on
        /// user selection, not when code changes the selection, so filling the font list does not
        /// trigger a font change.
        /// </summary>
        private void InitializeFonts()
        {
            try
            {
                _oCmbFonts = tcwFontTBCmbFontName.ComboBox;
                _oCmbFontSize = tcwFontTBCmbFontSize.ComboBox;
                _oCmbFonts.SelectionChangeCommitted += new System.EventHandler(Fonts_SelectionChangeCommitted);
                _oCmbFontSize.SelectionChangeCommitted += new System.EventHandler(FontSize_SelectionChangeCommitted);
                _oTCUtil.EnumerateFonts(tcwFontTBCmbFontName);
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "InitializeFonts", string.Empty, ex);
            }
        }

        /// <summary>
        /// Returns false when the audio file is missing or an exception occurs. Once the audio has
        /// been rendered it returns true, even when no document exists. In that case the editor
        /// stays empty and no undo reset is done.
        /// </summary>
        private bool LoadDictation()
        {
            bool success = false;


            try
            {
                string audioPath = "";
                string txtPath = "";
                vrEventOperation.GetDictationAndDocumentFilePath(out audioPath, out txtPath);
                _bStatusFinished = vrEventOperation.IsReadOnlyMode;
                // Once the dictation is read-only, auto-replace fields stays off even if the
                // options enabled it.
                _bAutoReplaceFields = _bAutoReplaceFields && !_bStatusFinished;
                if (!File.Exists(audioPath))
                {
                    return success;
                }
                oFileOperations.WavePath = audioPath;
                string currentSpeakerName = SpeakerSetting.SpeakerName;

                // When the saved speaker is no longer present, the first available device is used.
                // With no devices at all, the saved name is kept.
                if (!HasSpeaker(currentSpeakerName))
                {
                    string speakerFirstName = GetDefaultsSpeaker();
                    if (!string.IsNullOrEmpty(speakerFirstName))
                    {
                        currentSpeakerName = speakerFirstName;
                    }
                }
                _currentSpeakerName = currentSpeakerName;
                _oTWDictationOperations.RenderFile(oFileOperations.WavePath, currentSpeakerName);

                if (!HasMultiSpeakers())
                {
                    tcwDictationTBBtnSelectSpeaker.Enabled = false;
                    tcwDictationMISpeaker.Enabled = false;
                }
                success = true;
                if (!File.Exists(txtPath))
                {
                    return success;
                }

                oFileOperations.DocumentPath = txtPath;
                oFileOperations.AudioControl = _oTWDictationOperations.AudioControl;

                // Clears a read-only flag on the working copy first, because File.Copy with
                // overwrite fails on a read-only destination.
                ChangeFileAttribute(oFileOperations.DocumentSavePath);
                // A document held by another process or marked read-only opens as finished, and
                // the information window is disabled.
                if (IsFileBeingUsedByAnotherProcess(txtPath)
                    || IsReadOnlyFile(txtPath))
                {
                    _bStatusFinished = true;
                    tcwVoiceInfoMIInformationWindow.Enabled = false;
                    tcwVoiceInfoTBBtnInformationWindow.Enabled = false;
                }

                // The editor works on a copy at DocumentSavePath, never on the source document
                // itself.
                File.Copy(txtPath, oFileOperations.DocumentSavePath, true);
                System.Threading.Thread.Sleep(0);
                _orichTextBoxTCEditor.LoadTranscriptionEditor(oFileOperations.DocumentSavePath);
                // Builds the audio-to-text map from the loaded copy, and the dictation operations
                // receive the editor's current rich text.
                _oTWDictationOperations.MapAudioPositionToText(oFileOperations.DocumentSavePath);
                _oTWDictationOperations.RichTextContent = _orichTextBoxTCEditor.RichTextContent;
                SetVRTagValues(1);
                _orichTextBoxTCEditor._oTCEditor = this;
                // Clears undo so loading the document cannot be undone, and disables both undo
                // controls to match.
                _orichTextBoxTCEditor.ClearUndo();
                tcwEditMIUndo.Enabled = false;
                tcwEditTBBtnUndo.Enabled = false;
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "LoadDictation", string.Empty, ex);
            }
            return success;
        }

        /// <summary>
        /// Initializes the print preview.
        /// </summary>
        private void InitializePrintPreview()
        {
            try
            {
                foreach (Control ctl in printPreviewDialog.Controls)
                {
                    if (ctl.Name == "toolStrip1")
                    {
                        foreach (ToolStripItem item in ((ToolStrip)ctl).Items)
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
                    tcwTSBtnPrintPreview.MouseDown += TSB_MouseDown;
                    tcwTSBtnPrintPreview.MouseUp += TSB_MouseUp;
                }
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "InitializePrintPreview", string.Empty, ex);
            }
        }

        /// <summary>
        /// Pressing the mouse clicks the preview's print button at once, then detaches the document
        /// from the preview. An exception is logged, and the preview dialog is closed.
        /// </summary>
        private void TSB_MouseDown(object sender, MouseEventArgs e)
        {
            try
            {
                tcwTSBtnPrintPreview.PerformClick();
            }
            catch (Exception ex)
            {
                VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "TSB_MouseDown", string.Empty, ex);
                printPreviewDialog.Document = null;
                printPreviewDialog.Close();
            }
            printPreviewDialog.Document = null;
        }

        /// <summary>
        /// Attaches printDocument to the preview again when the button is released, ready for the
        /// next print.
        /// </summary>
        void TSB_MouseUp(object sender, MouseEventArgs e)
        {
            printPreviewDialog.Document = printDocument;
        }

		#region WDEV-183 Additions
		/// <summary>
		/// Clears only the read-only bit and keeps every other attribute. A missing file is left
		/// alone, and errors are logged, not thrown.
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
						attributes = attributes & ~FileAttributes.ReadOnly;
						File.SetAttributes(sFullFileName, attributes);
					}
				}
			}
			catch(Exception ex)
			{
				VRLog.Output(VRLog.LogType.Error, "TCWMainWnd", "ChangeFileAttribute", string.Empty, ex);
			}
		}
		#endregion
	}
}
