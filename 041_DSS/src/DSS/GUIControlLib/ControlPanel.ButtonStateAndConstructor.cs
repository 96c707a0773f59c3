/*
 * Exposes the panel's transport and mode buttons as boolean or enum properties, passes
 * child-button mouse events straight through to outside subscribers, and builds the panel in its
 * constructor. Toggle state has no fields of its own: each property encodes its value in an
 * ImageButton's Index (or Enabled) and decodes it back, so the button is the only store. The
 * constructor first calls InitializeComponent, ChangeStdResource and defaltButtonSize, then
 * records layout values, assigns images, captions and tooltips, and wires internal handlers.
 * Everything after InitializeComponent depends on the child controls it creates, so that call must
 * stay first.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DSS.DeviceOperation;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ControlPanel の概評の説明です。
	/// </summary>
	public partial class ControlPanel : UserControl, DSS.GUIControlLib.ButtonInterface
	{
		private int tblLayoutPreSize = 1211;

		/// <summary>
		/// 終了
		/// </summary>
		public event System.EventHandler ClosePlayBack
		{
			// Handlers are kept in the closePlayBack field, which the constructor resets to null;
			// only handlers added after construction remain.
			add{ closePlayBack += value; }
			remove{ closePlayBack -= value; }
		}

		//イントロスキャンフラグ
		public bool IntroScanFlag
		{
			// Write-only pass-through: the flag is kept by positionLength, not by this panel.
			set{ positionLength.IntroScanFlag = value; }
		}
		
		#region "プロパティ"

		/// <summary>
		/// MainControl
		/// </summary>
		public System.Windows.Forms.Control MainControl
		{
			// Returns the panel itself rather than any child control.
			get{ return this; }
		}

		/// <summary>
		/// 時間表示をendでなくremaningにする
		/// </summary>
		public bool DisplayLengthInsteadOfRemaning
		{ 
			// No local state; the value is stored in positionLength and read back from it.
			get{ return positionLength.DisplayLengthInsteadOfRemaning; }
			set{ positionLength.DisplayLengthInsteadOfRemaning = value; }
		}

		/// <summary>
		/// レコーディングモード
		/// </summary>
		public bool RecordMode
		{
			set
			{
				// The indicator's RecordMode is the only value checked, so the three other
				// controls are updated only when the indicator's mode actually changes. If one of
				// them were set separately, assigning the indicator's current value would not
				// bring it back in line.
				if( indicator.RecordMode != value )
				{
					indicator.RecordMode = value;
					timeScale.RecordMode = value;
					timeDomainSlider.RecordMode = value;
					timeDomain.RecordMode = value;
				}
			}
		}

		/// <summary>
		/// 指示コメントボタン
		/// </summary>
		public DSS.GUIControlLib.ImageButton InstructionCommentButton
		{
			get{ return PBInstCommentButton; }
		}

		/// <summary>
		/// PLAY／STOPボタンの状態
		/// </summary>
		public bool PlayButtonOn
		{
			set
			{
				// For the play button Index 0 means on (true) and 1 means off; the getter reads
				// any index other than 0 as off.
				if( value == true )
				{
					playButton.Index = 0; 
				}
				else
				{
					playButton.Index = 1; 
				}
			}
			get
			{
				return (playButton.Index == 0) ? true : false;
			}
		}

		/// <summary>
		/// RECボタンの状態
		/// </summary>
		public bool RecordButtonOn
		{
			set
			{
				// The record button uses the opposite encoding to the play button: Index 1 means
				// on and 0 off, and the getter treats any non-zero index as on.
				if( value == true )
				{
					recordButton.Index = 1; 
				}
				else
				{
					recordButton.Index = 0; 
				}
			}
			get
			{
				return (recordButton.Index != 0) ? true : false;
			}
		}

		/// <summary>
		/// Rec,REC_VERBALボタン
		/// </summary>
		public bool EnableRecordButton
		{
			set
			{
				// One flag enables or disables both the REC and recodeVerbal buttons, but the
				// getter reports only recordButton's state.
				recordButton.Enabled = value;
				recodeVerbalButton.Enabled = value;
			}
			get
			{
				return recordButton.Enabled;
			}
		}

		/// <summary>
		/// FFボタン
		/// </summary>
		public bool EnableFastForwardButton
		{
			set
			{
				fastForwardButton.Enabled = value;
			}
			get
			{
				return fastForwardButton.Enabled;
			}
		}

		/// <summary>
		/// REWボタン
		/// </summary>
		public bool EnableRewindButton
		{
			set
			{
				rewindButton.Enabled = value;
			}
			get
			{
				return rewindButton.Enabled;
			}
		}

		/// <summary>
		/// Indexマーク押下ボタン
		/// </summary>
		public bool EnablePreviousIndexMarkButton
		{
			set
			{
				// Enabled is assigned only when it changes, so setting the current value again has
				// no effect on the button.
				if( previousIndexMarkButton.Enabled != value )
				{
					previousIndexMarkButton.Enabled = value;
				}
			}
			get
			{
				return previousIndexMarkButton.Enabled;
			}
		}

		public bool EnableNextIndexMarkButton
		{
			set
			{
				// Same change-only assignment as the previous-index-mark button.
				if( nextIndexMarkButton.Enabled != value )
				{
					nextIndexMarkButton.Enabled = value;
				}
			}
			get
			{
				return nextIndexMarkButton.Enabled;
			}
		}

		/// <summary>
		/// ▼▶ボタンのEnableをセットする
		/// </summary>
		public bool EnablePlayButton
		{
			set
			{
				playButton.Enabled = value;
			}
			get
			{
				return playButton.Enabled;
			}
		}

		/// <summary>
		/// I◀ボタンのEnableをセットする
		/// </summary>
		public bool EnableStartButton
		{
			set
			{
				startButton.Enabled = value;
			}
			get
			{
				return startButton.Enabled;
			}
		}

		/// <summary>
		/// ▶Iボタンのenableをセットする
		/// </summary>
		public bool EnableEndButton
		{
			set
			{
				endButton.Enabled = value;
			}
			get
			{
				return endButton.Enabled;
			}
		}

		/// <summary>
		/// 挿入・上書きボタンの有効無効
		/// true : 挿入
		/// false: 上書き
		/// </summary>
		public bool InsertMode
		{
			set
			{
				// Index 0 means insert mode. The tooltip is swapped in the same branch as the
				// index so the two stay matched; the constructor's starting tooltip (2091) matches
				// the false branch.
				if(value == true)
				{
					insertOverButton.Index = 0;
					insertOverButton.ToolTipText = Glossary.GetStringTrimAccesskey( 2090 );	//Overwrite
				}
				else
				{
					insertOverButton.Index = 1;
					insertOverButton.ToolTipText = Glossary.GetStringTrimAccesskey( 2091 );	//Insert
				}
			}
			get
			{
				return (insertOverButton.Index == 0) ? true : false;
			}
		}

		/// <summary>
		/// 指示コメントボタンの有効無効
		/// </summary>
		public bool InstCommentMode
		{
			set
			{
				// Only one of the two instruction-comment buttons is updated: PBInstCommentButton
				// wins when visible, otherwise instCommentButton; if neither is visible the setter
				// does nothing. After the index is set, the button's own MouseUp handler is called
				// directly with null sender and args, so that handler must accept nulls. Because
				// it is a direct call and not a raised event, handlers attached through
				// InstCommentMouseUp are not invoked.
				if(PBInstCommentButton.Visible)
				{
					if(value==true)
					{
						PBInstCommentButton.Index = 1;
					}
					else
					{
						PBInstCommentButton.Index = 0;
					}
					
					PBInstCommentButton_MouseUp(null, null);
				}
				else if(instCommentButton.Visible)
				{
					if(value==true)
					{
						instCommentButton.Index = 1;
					}
					else
					{
						instCommentButton.Index = 0;
					}
					
					instCommentButton_MouseUp(null, null);
				}
			}
			get
			{
				// Uses the same visibility order as the setter; with neither button visible it
				// reports false, whatever either index holds.
				if(PBInstCommentButton.Visible)
				{
					return (PBInstCommentButton.Index == 0) ? false : true;
				}
				else if(instCommentButton.Visible)
				{
					return (instCommentButton.Index == 0)   ? false : true;
				}
				else
				{
					return false;
				}
			}
		}

		/// <summary>
		/// 優先度ボタンの有効無効
		/// </summary>
		public bool HighPriority
		{
			set
			{
				// Index 1 means high priority; the getter treats any non-zero index as high.
				if(value == true)
				{
					priorityButton.Index = 1;
				}
				else
				{
					priorityButton.Index = 0;
				}
			}
			get
			{
				return (priorityButton.Index == 0) ? false : true;
			}
		}

		/// <summary>
		/// Microphone sensitive
		/// </summary>
		public AudioRecSense MicSens
		{
			get { 
				// The meaning of micButton.Index depends on isSupportCloseTalk. With support: 0 is
				// HighSense, 1 is Normal, 2 is VoiceRecognitionOrCloseTalk, and any other index
				// falls through to HighSense.
				if (this.isSupportCloseTalk) {
					if( micButton.Index == 2 )
					{
						return AudioRecSense.VoiceRecognitionOrCloseTalk;
					}
					else if( micButton.Index == 1 )
					{
						return AudioRecSense.Normal;
					}
					else
					{
						return AudioRecSense.HighSense;
					}
				} else {
					// Without support only indices 0 (Normal) and 2 are valid. A leftover index 1,
					// for example after IsSupportCloseTalk was switched off, is moved to 2 by this
					// getter, so reading MicSens can change the button. Any other index reads as
					// Normal.
					if( micButton.Index == 2 )
					{
						return AudioRecSense.VoiceRecognitionOrCloseTalk;
					}
					else if( micButton.Index == 1 )
					{
						// having no close talk, maximum should be close talk
						micButton.Index = 2;
						return AudioRecSense.VoiceRecognitionOrCloseTalk;
					}
					else
					{
						return AudioRecSense.Normal;
					}
				}
			}
			set {
				// With support: VoiceRecognitionOrCloseTalk maps to 2, HighSense to 0, and every
				// other value, Normal included, to 1.
				if (this.isSupportCloseTalk) {
					if( value == AudioRecSense.VoiceRecognitionOrCloseTalk )
					{
						micButton.Index = 2;
					}
					else if ( value == AudioRecSense.HighSense )
					{
						micButton.Index = 0;
					}
					else
					{
						micButton.Index = 1;
					}
				} else {
					// having no close talk, maximum should be close talk
					if( value == AudioRecSense.VoiceRecognitionOrCloseTalk )
					{
						// Without support every value other than VoiceRecognitionOrCloseTalk maps
						// to index 0, which the getter reads as Normal; setting HighSense
						// therefore reads back as Normal.
						micButton.Index = 2;
					}
					else {
						micButton.Index = 0;
					}
				}
			}
		}

		// support close talk or not
		public bool IsSupportCloseTalk
		{
			// Changing this flag does not remap micButton.Index; the next MicSens read interprets
			// the existing index under the new mapping.
			set{ isSupportCloseTalk = value; }
			get{ return isSupportCloseTalk; }
		}

		/// <summary>
		/// Background Image
		/// </summary>
		public override Image BackgroundImage
		{
			// Only the getter is overridden; reads return the backImage field, not the image
			// stored by the base control.
			get { return this.backImage; }
		}

		/// <summary>
		/// STATUSボタンの有効無効
		/// </summary>
		public bool VisibleStatusBar
		{
			set
			{
				if(value == true)
				{
					// Index 0 means the status bar is visible; any other index reads as hidden.
					statusButton.Index = 0;
				}
				else
				{
					statusButton.Index = 1;
				}
			}
			get
			{
				return (statusButton.Index == 0) ? true : false;
			}
		}

		/// <summary>
		/// TOOLボタンの有効無効
		/// </summary>
		public bool VisibleToolBar
		{
			set
			{
				if(value == true)
				{
					// Same encoding as VisibleStatusBar: Index 0 means visible.
					toolButton.Index = 0;
				}
				else
				{
					toolButton.Index = 1;
				}
			}
			get
			{
				return (toolButton.Index == 0) ? true : false;
			}
		}
		#endregion

		#region "イベント等"
		/// <summary>
		/// PLAY/STOPボタンのMouseUp
		/// </summary>
		public event System.Windows.Forms.MouseEventHandler PlayStopMouseUp
		{
			add
			{
				// Handlers are attached directly to the child button, so the sender they receive
				// is playButton, not this panel.
				playButton.MouseUp += value;
			}
			remove
			{
				playButton.MouseUp -= value;
			}
		}

		/// <summary>
		/// PLAY/STOPボタンのMouseDown
		/// </summary>
		public event System.Windows.Forms.MouseEventHandler PlayStopMouseDown
		{
			add
			{
				playButton.MouseDown += value;
			}
			remove
			{
				playButton.MouseDown -= value;
			}
		}

		/// <summary>
		/// RECボタンのMouseUp
		/// </summary>
		public event System.Windows.Forms.MouseEventHandler RecodeMouseUp
		{
			add
			{
				// Attached directly to recordButton; subscribers see it as the sender.
				recordButton.MouseUp += value;
			}
			remove
			{
				recordButton.MouseUp -= value;
			}
		}

		/// <summary>
		/// RECボタンのMouseDawn
		/// </summary>
		public event System.Windows.Forms.MouseEventHandler RecodeMouseDown
		{
			add
			{
				// Pass-through to recordButton.MouseDown, with recordButton as sender.
				recordButton.MouseDown += value;
			}
			remove
			{
				recordButton.MouseDown -= value;
			}
		}

		/// <summary>
		/// MicボタンのdropdownMouseUp
		/// </summary>
		public event System.Windows.Forms.MouseEventHandler MicMouseUp
		{
			add
			{
				// Pass-through to micButton.MouseUp; the sender is micButton.
				micButton.MouseUp += value;
			}
			remove
			{
				micButton.MouseUp -= value;
			}
		}

		/// <summary>
		/// 挿入・上書きボタンのdropdownMouseUp
		/// </summary>
		public event System.Windows.Forms.MouseEventHandler InsertOverMouseUp
		{
			add
			{
				// Pass-through to insertOverButton.MouseUp; the sender is insertOverButton.
				insertOverButton.MouseUp += value;
			}
			remove
			{
				insertOverButton.MouseUp -= value;
			}
		}

		/// <summary>
		/// Infoボタンのdropdownメニュー
		/// </summary>
		public event System.Windows.Forms.MouseEventHandler InfoMouseUp
		{
			add
			{
				// Pass-through to infoButton.MouseUp; the sender is infoButton.
				infoButton.MouseUp += value;
			}
			remove
			{
				infoButton.MouseUp -= value;
			}
		}

		/// <summary>
		/// 指示コメントのドロップダウンメニュー
		/// </summary>
		public event System.Windows.Forms.MouseEventHandler InstCommentMouseUp
		{
			add
			{
				// Each handler is attached to both instruction-comment buttons, so it runs for
				// whichever one is clicked and must be removed from both, as the remove accessor
				// does.
				instCommentButton.MouseUp += value;
				PBInstCommentButton.MouseUp += value;
			}
			remove
			{
				instCommentButton.MouseUp -= value;
				PBInstCommentButton.MouseUp -= value;
			}
		}

		/// <summary>
		/// 優先度ボタンのdropdownメニュー
		/// </summary>
		public event System.Windows.Forms.MouseEventHandler PriorityMouseUp
		{
			add
			{
				// Pass-through to priorityButton.MouseUp; the sender is priorityButton.
				priorityButton.MouseUp += value;
			}
			remove
			{
				priorityButton.MouseUp -= value;
			}
		}

		/// <summary>
		/// previousIndexMarkButtonのdropdownメニュー
		/// </summary>
		public event System.Windows.Forms.MouseEventHandler PreviousIndexMarkMouseUp
		{
			add
			{
				// Pass-through to previousIndexMarkButton.MouseUp; the sender is
				// previousIndexMarkButton.
				previousIndexMarkButton.MouseUp += value;
			}
			remove
			{
				previousIndexMarkButton.MouseUp -= value;
			}
		}
		#endregion

		#region "コンストラクタ等"
		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ControlPanel()
		{
			Log.Output( Log.LogType.Info,
						"ControlPanel",
						"ControlPanel",
						"コンストラクタが呼ばれました。");

			// Creates the child controls; every later statement in the constructor uses them, so
			// this call must come first.
			InitializeComponent();

			ChangeStdResource();

			this.defaltButtonSize ();

			// Only these three buttons get DownActiveButton; the fast-forward and rewind down/up
			// handlers are wired further below.
			this.fastForwardButton.DownActiveButton = true;
			this.rewindButton.DownActiveButton = true;
			this.recodeVerbalButton.DownActiveButton = true;

			//コントロールパネルの初期位置保持
			this.sumControlWidth = this.Width;
			// Only slot 0 of the four-slot array is filled here. These values, like
			// sumControlWidth and orgPendinX, are captured after the sizing calls above, so they
			// reflect the layout at that point.
			this.controlPos = new Point[4];
			this.controlPos[0] = this.volumeMeter.Location;
			this.orgPendinX    = this.pendingButton.Location.X;

			// Four visibility flags, matching the four controlPos slots, all starting true.
			this.visibleControls = new bool[4];
			this.visibleControls[0] = true;
			this.visibleControls[1] = true;
			this.visibleControls[2] = true;
			this.visibleControls[3] = true;

			// The delegate is kept in the scaleChanged field as well as being handed to
			// timeDomain, which calls ScaleChanged through it.
			this.scaleChanged = new DSS.GUIControlLib.TimeDomain.ScaleChanged(this.ScaleChanged);
			timeDomain.ScaleChangedEvent	= scaleChanged;
			instructionComment				= false;
			insCommentOnImage				= GUIResourceLib.Accessor.GetImage("Ins_Comment_on");

			// ボタン配列の初期化
			this.InitButtonArray();

			// Button captions come from Glossary string ids, not from designer text.
			finifshedButton.Text			= Glossary.GetString(1015);
			pendingButton.Text				= Glossary.GetString(1127);
			cancelButton.Text				= Glossary.GetString(1014);
			closeButton.Text				= Glossary.GetString(2559);

			insCommentOnImage				= GUIResourceLib.Accessor.GetImage("Ins_Comment_on");

			// Each ImageButton receives separate images for its disabled, pressed, hover and
			// normal states. Most buttons use the same images for the Active variants as for the
			// plain ones.
			stopButton.ButtonImageDisable	= Accessor.GetImage("Stop_Off");
			stopButton.ButtonImageDown		= Accessor.GetImage("Stop_On");
			stopButton.ButtonImageHover		= Accessor.GetImage("Stop_Ov");
			stopButton.ButtonImageNormal	= Accessor.GetImage("Stop");
			stopButton.Image				= Accessor.GetImage("Stop");

			recodeVerbalButton.ButtonImageDisable			= Accessor.GetImage("Verbal_Disable");
			recodeVerbalButton.ButtonImageDown				= Accessor.GetImage("RecS_On");
			recodeVerbalButton.ButtonImageDownActive		= Accessor.GetImage("RecS_On");
			recodeVerbalButton.ButtonImageHover				= Accessor.GetImage("RecS_Ov");
			recodeVerbalButton.ButtonImageHoverActive		= Accessor.GetImage("RecS_Ov");
			recodeVerbalButton.ButtonImageNormal			= Accessor.GetImage("RecS");
			recodeVerbalButton.ButtonImageNormalActive		= Accessor.GetImage("RecS");
			recodeVerbalButton.Image						= Accessor.GetImage("RecS");

			endButton.ButtonImageDisable	= Accessor.GetImage("End_Off");
			endButton.ButtonImageDown		= Accessor.GetImage("End_On");
			endButton.ButtonImageDownActive	= Accessor.GetImage("End_On");
			endButton.ButtonImageHover		= Accessor.GetImage("End_Ov");
			endButton.ButtonImageHoverActive= Accessor.GetImage("End_Ov");
			endButton.ButtonImageNormal		= Accessor.GetImage("End");
			endButton.ButtonImageNormalActive= Accessor.GetImage("End");
			endButton.Image                 = Accessor.GetImage("End");

			startButton.ButtonImageDisable = Accessor.GetImage("Start_Off");
			startButton.ButtonImageDown = Accessor.GetImage("Start_On");
			startButton.ButtonImageDownActive = Accessor.GetImage("Start_On");
			startButton.ButtonImageHover = Accessor.GetImage("Start_Ov");
			startButton.ButtonImageHoverActive = Accessor.GetImage("Start_Ov");
			startButton.ButtonImageNormal = Accessor.GetImage("Sart");
			startButton.ButtonImageNormalActive = Accessor.GetImage("Sart");
			startButton.Image				= Accessor.GetImage("Sart");

			playButton.ButtonImageDisable	= Accessor.GetImage("Play_Off");
			playButton.ButtonImageDown		= Accessor.GetImage("Play_On");
			playButton.ButtonImageDownActive= Accessor.GetImage("Play_On");
			playButton.ButtonImageHover		= Accessor.GetImage("Play_Ov");
			playButton.ButtonImageHoverActive= Accessor.GetImage("Play_Ov");
			playButton.ButtonImageNormal	= Accessor.GetImage("Play");
			playButton.ButtonImageNormalActive= Accessor.GetImage("Play");
	
			fastForwardButton.ButtonImageDisable	= Accessor.GetImage("FF_Off");
			fastForwardButton.ButtonImageDown		= Accessor.GetImage("FF_On");
			fastForwardButton.ButtonImageDownActive = Accessor.GetImage("FF_On");
			fastForwardButton.ButtonImageHover		= Accessor.GetImage("FF_Ov");
			fastForwardButton.ButtonImageHoverActive= Accessor.GetImage("FF_Ov");
			fastForwardButton.ButtonImageNormal		= Accessor.GetImage("FF");
			fastForwardButton.ButtonImageNormalActive= Accessor.GetImage("FF");
			fastForwardButton.Image					= Accessor.GetImage("FF");

			nextIndexMarkButton.ButtonImageDisable	= Accessor.GetImage("Ind_S_Off");
			nextIndexMarkButton.ButtonImageDown		= Accessor.GetImage("Ind_S_On");
			nextIndexMarkButton.ButtonImageDownActive= Accessor.GetImage("Ind_S_On");
			nextIndexMarkButton.ButtonImageHover	= Accessor.GetImage("Ind_S_Ov");
			nextIndexMarkButton.ButtonImageHoverActive= Accessor.GetImage("Ind_S_Ov");
			nextIndexMarkButton.ButtonImageNormal	= Accessor.GetImage("Ind_S");
			nextIndexMarkButton.ButtonImageNormalActive= Accessor.GetImage("Ind_S");
			nextIndexMarkButton.Image				= Accessor.GetImage("Ind_S");

			rewindButton.ButtonImageDisable			= Accessor.GetImage("Rew_off");
			rewindButton.ButtonImageDown			= Accessor.GetImage("Rew_On");
			rewindButton.ButtonImageDownActive		= Accessor.GetImage("Rew_On");
			rewindButton.ButtonImageHover			= Accessor.GetImage("Rew_Ov");
			rewindButton.ButtonImageHoverActive		= Accessor.GetImage("Rew_Ov");
			rewindButton.ButtonImageNormal			= Accessor.GetImage("Rew");
			rewindButton.ButtonImageNormalActive	= Accessor.GetImage("Rew");
			rewindButton.Image						= Accessor.GetImage("Rew");

			previousIndexMarkButton.ButtonImageDisable	= Accessor.GetImage("Ind_B_Off");
			previousIndexMarkButton.ButtonImageDown		= Accessor.GetImage("Ind_B_On");
			previousIndexMarkButton.ButtonImageDownActive= Accessor.GetImage("Ind_B_On");
			previousIndexMarkButton.ButtonImageHover	= Accessor.GetImage("Ind_B_Ov");
			previousIndexMarkButton.ButtonImageHoverActive= Accessor.GetImage("Ind_B_Ov");
			previousIndexMarkButton.ButtonImageNormal	= Accessor.GetImage("Ind_B");
			previousIndexMarkButton.ButtonImageNormalActive= Accessor.GetImage("Ind_B");
			previousIndexMarkButton.Image				= Accessor.GetImage("Ind_B");

			recordButton.ButtonImageDisable			= Accessor.GetImage("REC_Off");
			recordButton.ButtonImageDown			= Accessor.GetImage("REC_On");
			recordButton.ButtonImageDownActive		= Accessor.GetImage("REC_On");
			recordButton.ButtonImageHover			= Accessor.GetImage("REC_Ov");
			recordButton.ButtonImageHoverActive		= Accessor.GetImage("REC_Ov");
			recordButton.ButtonImageNormal			= Accessor.GetImage("REC");
			recordButton.ButtonImageNormalActive	= Accessor.GetImage("REC");

			// PBInstCommentButton gets only the four basic state images and no Active variants;
			// the "on" image is kept separately in insCommentOnImage.
			PBInstCommentButton.ButtonImageDisable	= Accessor.GetImage("PB_Inst_comment_Disable");
			PBInstCommentButton.ButtonImageDown		= Accessor.GetImage("PB_Inst_comment_Off_Down");
			PBInstCommentButton.ButtonImageHover	= Accessor.GetImage("PB_Inst_comment_Off_Ov");
			PBInstCommentButton.ButtonImageNormal	= Accessor.GetImage("PB_Inst_comment_Off_Normal");

			transciribeBarButton.ButtonImageDown			= Accessor.GetImage("T_bar_Dwn");
			transciribeBarButton.ButtonImageDownActive		= Accessor.GetImage("T_bar_Dwn");
			transciribeBarButton.ButtonImageHover			= Accessor.GetImage("T_bar_Hi");
			transciribeBarButton.ButtonImageHoverActive		= Accessor.GetImage("T_bar_Hi");
			transciribeBarButton.ButtonImageNormal			= Accessor.GetImage("T_bar_Normal");
			transciribeBarButton.ButtonImageNormalActive	= Accessor.GetImage("T_bar_Normal");
			transciribeBarButton.Image						= Accessor.GetImage("T_bar_Normal");

			settingButton.ButtonImageDown			= Accessor.GetImage("Setting_Dwn");
			settingButton.ButtonImageDownActive		= Accessor.GetImage("Setting_Dwn");
			settingButton.ButtonImageHover			= Accessor.GetImage("Setting_Hi");
			settingButton.ButtonImageHoverActive	= Accessor.GetImage("Setting_Hi");
			settingButton.ButtonImageNormal			= Accessor.GetImage("Setting_Normal");
			settingButton.ButtonImageNormalActive	= Accessor.GetImage("Setting_Normal");
			settingButton.Image						= Accessor.GetImage("Setting_Normal");

			userCustomizeButton.ButtonImageDisable	= Accessor.GetImage("User_customize_Disable");
			userCustomizeButton.ButtonImageDown		= Accessor.GetImage("User_customize_Dwn");
			userCustomizeButton.ButtonImageDownActive= Accessor.GetImage("User_customize_Dwn");
			userCustomizeButton.ButtonImageHover	= Accessor.GetImage("User_customize_Hi");
			userCustomizeButton.ButtonImageHoverActive= Accessor.GetImage("User_customize_Hi");
			userCustomizeButton.ButtonImageNormal	= Accessor.GetImage("User_customize_Normal");
			userCustomizeButton.ButtonImageNormalActive= Accessor.GetImage("User_customize_Normal");
			userCustomizeButton.Image				= Accessor.GetImage("User_customize_Normal");

			statusButton.ButtonImageDown			= Accessor.GetImage("Status_On_Dwn");
			statusButton.ButtonImageHover			= Accessor.GetImage("Status_On_Hi");
			statusButton.ButtonImageNormal			= Accessor.GetImage("Status_On_Normal");
			
			toolButton.ButtonImageDown				= Accessor.GetImage("Tool_On_Dwn");
			toolButton.ButtonImageHover				= Accessor.GetImage("Tool_On_Hi");
			toolButton.ButtonImageNormal			= Accessor.GetImage("Tool_On_Normal");

			// The mic button gets only basic state images; its Index is set by MicSens, not here.
			micButton.ButtonImageDisable			= Accessor.GetImage("Mic_D_Off");
			micButton.ButtonImageDown				= Accessor.GetImage("Mic_C_Normal_Dwn");
			micButton.ButtonImageHover				= Accessor.GetImage("Mic_D_Normal_Hi");
			micButton.ButtonImageNormal				= Accessor.GetImage("Mic_D_Normal");

			insertOverButton.ButtonImageDisable		= Accessor.GetImage("IO_Insert_Off");
			insertOverButton.ButtonImageDown		= Accessor.GetImage("IO_Insert_Dwn");
			insertOverButton.ButtonImageHover		= Accessor.GetImage("IO_Insert_Hi");
			insertOverButton.ButtonImageNormal		= Accessor.GetImage("IO_Insert_Nomal");

			infoButton.ButtonImageDisable			= Accessor.GetImage("Info_Off");
			infoButton.ButtonImageDown				= Accessor.GetImage("Info_Normal_Dwn");
			infoButton.ButtonImageHover				= Accessor.GetImage("Info_Normal_Hi");
			infoButton.ButtonImageNormal			= Accessor.GetImage("Info_Normal");
			infoButton.ButtonImageNormalActive      = Accessor.GetImage("Info_Normal");
			infoButton.ButtonImageDownActive        = Accessor.GetImage("Info_Normal_Dwn");
			infoButton.ButtonImageHoverActive       = Accessor.GetImage("Info_Normal_Hi");
			infoButton.ButtonImageActive			= Accessor.GetImage("Info_Off");

			// Unlike PBInstCommentButton, this button also receives Active-variant images,
			// including ButtonImageActive.
			instCommentButton.ButtonImageDisable	= Accessor.GetImage("Inst_comment_Disable");
			instCommentButton.ButtonImageDown		= Accessor.GetImage("Inst_comment_Off_Down");
			instCommentButton.ButtonImageHover		= Accessor.GetImage("Inst_comment_Off_Ov");
			instCommentButton.ButtonImageNormal		= Accessor.GetImage("Inst_comment_Off_Normal");
			instCommentButton.ButtonImageNormalActive = Accessor.GetImage("Inst_comment_Off_Normal");
			instCommentButton.ButtonImageDownActive = Accessor.GetImage("Inst_comment_Off_Down");
			instCommentButton.ButtonImageHoverActive = Accessor.GetImage("Inst_comment_Off_Ov");
			instCommentButton.ButtonImageActive = Accessor.GetImage("Inst_comment_Disable");

			priorityButton.ButtonImageDisable		= Accessor.GetImage("Priority_Off");
			priorityButton.ButtonImageDown			= Accessor.GetImage("Priority_Normal_Dwn");
			priorityButton.ButtonImageHover			= Accessor.GetImage("Priority_Normal_Hi");
			priorityButton.ButtonImageNormal		= Accessor.GetImage("Priority_Normal");
			priorityButton.ButtonImageNormalActive	= Accessor.GetImage("Priority_Normal");
			priorityButton.ButtonImageDownActive	= Accessor.GetImage("Priority_Normal_Dwn");
			priorityButton.ButtonImageHoverActive	= Accessor.GetImage("Priority_Normal_Hi");
			priorityButton.ButtonImageActive		= Accessor.GetImage("Priority_Normal");

			// All four separators share the same image key.
			separator1.Image = Accessor.GetImage("ButtonGroup_Separator");
			separator2.Image = Accessor.GetImage("ButtonGroup_Separator");
			separator3.Image = Accessor.GetImage("ButtonGroup_Separator");
			separator4.Image = Accessor.GetImage("ButtonGroup_Separator");

			// Tooltips use GetStringTrimAccesskey, unlike the captions above, which use GetString.
			PBInstCommentButton.ToolTipText = Glossary.GetStringTrimAccesskey( 1061 );
			transciribeBarButton.ToolTipText = Glossary.GetStringTrimAccesskey( 1167 );
			settingButton.ToolTipText = Glossary.GetStringTrimAccesskey( 1163 );
			userCustomizeButton.ToolTipText = Glossary.GetStringTrimAccesskey( 1461 );
			statusButton.ToolTipText = Glossary.GetStringTrimAccesskey( 1717 );
			toolButton.ToolTipText = Glossary.GetStringTrimAccesskey( 1718 );
			micButton.ToolTipText = Glossary.GetStringTrimAccesskey( 1104 );
			// Starts on the same string the InsertMode setter uses for false, although Index is
			// not set here.
			insertOverButton.ToolTipText = Glossary.GetStringTrimAccesskey( 2091 );
			infoButton.ToolTipText = Glossary.GetStringTrimAccesskey( 1701 );
			instCommentButton.ToolTipText = Glossary.GetStringTrimAccesskey( 1061 );
			priorityButton.ToolTipText = Glossary.GetStringTrimAccesskey( 1131 );	//Priority
			recodeVerbalButton.ToolTipText = Glossary.GetStringTrimAccesskey( 2383 );//Recoding

			// The ToolTip is created with the components container, so it is registered there. It
			// supplies the time-domain tooltip, while the buttons use their own ToolTipText.
			tooltip = new ToolTip(components);
			tooltip.SetToolTip(this.timeDomain, Glossary.GetStringTrimAccesskey(4589));				//	読: Current position

			//指定位置移動時イベント追加
			this.indicator.DiffXPositionChange	+= new EventBase.ValueChangedEventHandler(this.Indicator_DiffXPositionChange);
			this.indicator.GuiPositionChange	+= new EventBase.ValueChangedEventHandler(this.Indicator_GUIPositionChanged);

			this.timeDomainSlider.GuiPositionChange	+= new EventBase.ValueChangedEventHandler(this.Indicator_GUIPositionChanged);

			// The relative X offset starts at zero before any indicator event can arrive.
			this.diffXPosition = 0;

			//再描画軽減処理を行わない
			this.SetStyle( ControlStyles.Opaque,false);

			// Backing delegates for the time-scale and close-playback events are cleared before
			// any outside code can subscribe.
			this.timeScaleValueChanged = null;
			this.closePlayBack = null;

			// The panel subscribes to its own fast-forward and rewind down/up events. Because this
			// happens in the constructor, these internal handlers run before any handlers added
			// later.
			this.FastFowardButtonDownHandler	+= new System.EventHandler(this.ControlPanel_FastFowardButtonDownHandler);
			this.FastFowardButtonUpHandler		+= new System.EventHandler(this.ControlPanel_FastFowardButtonUpHandler);
			this.RewindButtonDownHandler		+= new System.EventHandler(this.ControlPanel_RewindButtonDownHandler);
			this.RewindButtonUpHandler			+= new System.EventHandler(this.ControlPanel_RewindButtonUpHandler);

			// Clears the space-key delegate, then routes the SpaceKeyUp of twenty buttons to one
			// shared handler. PBInstCommentButton is not in this list.
			this.spaceKeyUp = null;

			this.fastForwardButton.SpaceKeyUp		+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.rewindButton.SpaceKeyUp			+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.recodeVerbalButton.SpaceKeyUp		+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.micButton.SpaceKeyUp				+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.insertOverButton.SpaceKeyUp		+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.infoButton.SpaceKeyUp				+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.instCommentButton.SpaceKeyUp		+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.priorityButton.SpaceKeyUp			+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.recordButton.SpaceKeyUp			+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.previousIndexMarkButton.SpaceKeyUp	+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.nextIndexMarkButton.SpaceKeyUp		+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.playButton.SpaceKeyUp				+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.startButton.SpaceKeyUp				+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.endButton.SpaceKeyUp				+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.statusButton.SpaceKeyUp			+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.toolButton.SpaceKeyUp				+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.transciribeBarButton.SpaceKeyUp	+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.settingButton.SpaceKeyUp			+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.userCustomizeButton.SpaceKeyUp		+= new System.EventHandler(this.ImageButton_SpaceKeyUp);
			this.stopButton.SpaceKeyUp				+= new System.EventHandler(this.ImageButton_SpaceKeyUp);

			// The slider starts hidden even though its GuiPositionChange was wired above; it only
			// reports once something makes it visible.
			this.timeDomainSlider.Visible = false;
		}
		#endregion
	}
}
