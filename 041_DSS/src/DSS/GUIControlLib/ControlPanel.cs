#region Using Directives

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using OptionSetting;
using WordController;
using Logger;
using LogManager.DLLLogLib.DSSLogger;
using CommonGUI;
using OptionManager;

#endregion // Using Directives

namespace DSS.GUIControlLib
{
    /// <summary>
    /// ControlPanel の概要の説明です。
    /// </summary>
    public partial class ControlPanel : System.Windows.Forms.UserControl, ButtonInterface
    {
        /// <summary>
        /// Double-buffered layout panel, so resizing and image swaps on the buttons do not flicker.
        /// </summary>
        private TableLayoutPanelDubleBuffer tblLayoutPanelDubleBuff;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button cancelButton;
        private TimeScale timeScale;
        private System.Windows.Forms.Button closeButton;
        /// <summary>
        /// Double-buffered like the layout panel, so the indicator area repaints without flicker.
        /// </summary>
        private PanelDoubleBuffer indipanel;
        private TimeDomain.ScaleChanged scaleChanged;
        /// <summary>
        /// When set, insCommentOnImage is shown for the instruction comment.
        /// </summary>
        private bool instructionComment;
        private Image insCommentOnImage;
        /// <summary>
        /// Vertical gaps in pixels above and below the button rows.
        /// </summary>
        private const int cTOP_BUTTON_SPACE = 3;
        private const int cBUTTOM_BUTTON_SPACE = 1;
        private const int cLEFT_BUTTON_START = 6;
        /// <summary>
        /// The right-hand button group starts at x = 366, 360 pixels past the left group at x = 6.
        /// </summary>
        private const int cRIGHT_BUTTON_START = 366;
        private const int cBOTTOM_BUTTON_START = 0;
        private const int cVOLUME_MERGION = 4;
        private ArrayList leftButtonsArrayList;
        private ArrayList rightButtonArrayList;
        private ArrayList bottomButtonArrayList;
        private Image backImage;
        /// <summary>
        /// x position in pixels where the instruction comment background starts.
        /// </summary>
        private const int cSTART_INSTRUCTION_COMMENT_BACK_X = 2;
        /// <summary>
        /// Horizontal shift in pixels applied when the controls are moved.
        /// </summary>
        private int diffXPosition;
        /// <summary>
        /// controlPos, visibleControls and the button lists are read together by index, so their
        /// orders have to stay the same.
        /// </summary>
        private Point[] controlPos;
        private bool[] visibleControls;
        /// <summary>
        /// Sum of the widths of the controls that are laid out, used to place the controls that
        /// follow.
        /// </summary>
        private int sumControlWidth;
        private int orgPendinX;
        private bool isSupportCloseTalk;
        private ToolTip tooltip;

        /// <summary>
        /// Signature mirrors Control.ProcessCmdKey, so a handler can take a key before the panel
        /// does; a true return means the key was handled.
        /// </summary>
        public delegate bool ProcessCmdKeyToDivertDelegate(ref Message m, Keys keyData);
        private ProcessCmdKeyToDivertDelegate dgtProcessCmdKeyToDivert;
        private bool isHotkeyFunc;
        private TranscribeEndStatus.StatusType statusType;
        /// <summary>
        /// Starts false; only set once a transcription ends and the next file is meant to follow.
        /// </summary>
        private bool executeNextFile = false;
        /// <summary>
        /// Holds a width for each layout column; its length has to match the column count of
        /// tblLayoutPanelDubleBuff.
        /// </summary>
        private float[] tblColumnWidth;
        private float tblColumnWidthAbsolute;
        /// <summary>
        /// Side of a normal square button in pixels, the unit the layout widths are built from.
        /// </summary>
        private const int cNORMAL_BTN_SIZE = 38;
        /// <summary>
        /// Width limit of the layout table, in pixels; here it is nearly 32 normal 38-pixel buttons
        /// wide (32 × 38 = 1216).
        /// </summary>
        private const int cTBL_LAYOUT_PRE_MAXSIZE = 1211;
        /// <summary>
        /// Starts false; the panel only knows it was called from the main window when this is set.
        /// </summary>
        private bool isCallFromMainWindow = false;


        private float optionbuttionsize = 0;
        private System.ComponentModel.IContainer components;
        private TimeDomain timeDomain;
        private TimeDomainSlider timeDomainSlider;
        private VolumeMeter volumeMeter;
        private ImageButton priorityButton;
        private ImageButton recordButton;
        private ImageButton PBInstCommentButton;
        private ImageButton recodeVerbalButton;
        private ImageButton infoButton;
        private ImageButton insertOverButton;
        private ImageButton transciribeBarButton;
        private ImageButton instCommentButton;
        private ImageButton statusButton;
        private ImageButton toolButton;
        private ImageButton micButton;
        private Button finifshedButton;
        private Button pendingButton;
        private ImageButton userCustomizeButton;
        private ImageButton stopButton;
        private ImageButton settingButton;
        private ImageButton endButton;
        private ImageButton nextIndexMarkButton;
        private ImageButton fastForwardButton;
        private ImageButton playButton;
        private ImageButton rewindButton;
        private ImageButton previousIndexMarkButton;
        private ImageButton startButton;
        /// <summary>
        /// One ImageList for each button state, so each button needs four lists, and all four must
        /// hold images in the same order.
        /// </summary>
        private System.Windows.Forms.ImageList _imglstPriorityDown;
        private System.Windows.Forms.ImageList _imglstPriorityOver;
        private System.Windows.Forms.ImageList _imglstPriorityNormal;
        private System.Windows.Forms.ImageList _imglstInstCommentDown;
        private System.Windows.Forms.ImageList _imglstInstCommentOver;
        private System.Windows.Forms.ImageList _imglstInstCommentNormal;
        private System.Windows.Forms.ImageList _imglstPriorityDisable;
        private System.Windows.Forms.ImageList _imglstInstCommentDisable;
        private System.Windows.Forms.ImageList _imglstInfoDown;
        private System.Windows.Forms.ImageList _imglstInfoNormal;
        private System.Windows.Forms.ImageList _imglstInfoDisable;
        private System.Windows.Forms.ImageList _imglstInfoOver;
        private System.Windows.Forms.ImageList _imglstInsertOverDown;
        private System.Windows.Forms.ImageList _imglstInsertOverNormal;
        private System.Windows.Forms.ImageList _imglstInsertOverOver;
        private System.Windows.Forms.ImageList _imglstInsertOverDisable;
        private System.Windows.Forms.ImageList _imglstMicDisable;
        private System.Windows.Forms.ImageList _imglstMicDown;
        private System.Windows.Forms.ImageList _imglstMicNormal;
        private System.Windows.Forms.ImageList _imglstMicOver;
        private System.Windows.Forms.ImageList _imglstToolDown;
        private System.Windows.Forms.ImageList _imglstToolNormal;
        private System.Windows.Forms.ImageList _imglstToolOver;
        private System.Windows.Forms.ImageList _imglstStatusDown;
        private System.Windows.Forms.ImageList _imglstStatusNormal;
        private System.Windows.Forms.ImageList _imglstStatusOver;
        private System.Windows.Forms.ImageList _imglstPBInstCommentDisable;
        private System.Windows.Forms.ImageList _imglstPBInstCommentDown;
        private System.Windows.Forms.ImageList _imglstPBInstCommentNormal;
        private System.Windows.Forms.ImageList _imglstPBInstCommentOver;
        private System.Windows.Forms.ImageList _imglstRecodeDisable;
        private System.Windows.Forms.ImageList _imglstRecodeDown;
        private System.Windows.Forms.ImageList _imglstRecodeNormal;
        private System.Windows.Forms.ImageList _imglstRecodeOver;
        /// <summary>
        /// These names start with "_lmglst", not "_imglst"; search for both when looking for image
        /// lists.
        /// </summary>
        private System.Windows.Forms.ImageList _lmglstPlayDisable;
        private System.Windows.Forms.ImageList _lmglstPlayDown;
        private System.Windows.Forms.ImageList _lmglstPlayNormal;
        private System.Windows.Forms.ImageList _lmglstPlayOver;

        private Speed speed;
        private Noise noise;
        private Tone tone;
        private PositionLength positionLength;
        private Volume volume;
        private Indicator indicator;
        private System.Windows.Forms.PictureBox separator4;
        private System.Windows.Forms.PictureBox separator3;
        private System.Windows.Forms.PictureBox separator1;
        private System.Windows.Forms.PictureBox separator2;
        /// <summary>
        /// Active versions of the button image sets; each keeps the same four states, Normal, Over,
        /// Down and Disable, as the plain sets above.
        /// </summary>
        private System.Windows.Forms.ImageList _imglstPriorityDownActive;
        private System.Windows.Forms.ImageList _imglstPriorityOverActive;
        private System.Windows.Forms.ImageList _imglstMicDisableActive;
        private System.Windows.Forms.ImageList _imglstPriorityNormalActive;
        private System.Windows.Forms.ImageList _imglstInstCommentDownActive;
        private System.Windows.Forms.ImageList _imglstMicOverActive;
        private System.Windows.Forms.ImageList _imglstInstCommentOverActive;
        private System.Windows.Forms.ImageList _imglstInstCommentNormalActive;
        private System.Windows.Forms.ImageList _imglstInsertOverDisableActive;
        private System.Windows.Forms.ImageList _imglstMicDownActive;
        private System.Windows.Forms.ImageList _imglstInsertOverDownActive;
        private System.Windows.Forms.ImageList _imglstPriorityDisableActive;
        private System.Windows.Forms.ImageList _imglstInsertOverNormalActive;
        private System.Windows.Forms.ImageList _imglstInsertOverOverActive;
        private System.Windows.Forms.ImageList _imglstToolDownActive;
        private System.Windows.Forms.ImageList _imglstInstCommentDisableActive;
        private System.Windows.Forms.ImageList _imglstToolNormalActive;
        private System.Windows.Forms.ImageList _imglstToolOverActive;
        private System.Windows.Forms.ImageList _imglstInfoDownActive;
        private System.Windows.Forms.ImageList _imglstInfoNormalActive;
        private System.Windows.Forms.ImageList _imglstStatusDownActive;
        private System.Windows.Forms.ImageList _imglstInfoDisableActive;
        private System.Windows.Forms.ImageList _imglstStatusNormalActive;
        private System.Windows.Forms.ImageList _imglstInfoOverActive;
        private System.Windows.Forms.ImageList _imglstPBInstCommentOverActive;
        private System.Windows.Forms.ImageList _imglstStatusOverActive;
        private System.Windows.Forms.ImageList _imglstPBInstCommentDisableActive;
        private System.Windows.Forms.ImageList _imglstPBInstCommentDownActive;
        private System.Windows.Forms.ImageList _imglstPBInstCommentNormalActive;
        private System.Windows.Forms.ImageList _imglstRecodeDisableActive;
        private System.Windows.Forms.ImageList _imglstRecodeDownActive;
        private System.Windows.Forms.ImageList _imglstRecodeNormalActive;
        private System.Windows.Forms.ImageList _imglstRecodeOverActive;
        private System.Windows.Forms.ImageList _lmglstPlayDisableActive;
        private System.Windows.Forms.ImageList _lmglstPlayDownActive;
        private System.Windows.Forms.ImageList _lmglstPlayNormalActive;
        private System.Windows.Forms.ImageList _lmglstPlayOverActive;
        private System.Windows.Forms.ImageList _imglstMicNormalActive;

        #region ScaleChanged & TimeScale & Others

        /// <summary>
        /// Raised when the time scale value changes, so the timeline and the slider stay in step.
        /// </summary>
        private event EventBase.ValueChangedEventHandler timeScaleValueChanged;

        /// <summary>
        /// Raised when the user closes playback.
        /// </summary>
        private event EventHandler closePlayBack;
        #endregion

        /// <summary>
        /// ｷｰ入力の代替機能を設けるためのメソッドの移譲先
        /// </summary>
        public ProcessCmdKeyToDivertDelegate ProcessCmdKeyToDivert
        {
            get { return dgtProcessCmdKeyToDivert; }
            set { dgtProcessCmdKeyToDivert = value; }
        }
        /// <summary>
        /// Timer that drives diffXPosition when the controls shift.
        /// </summary>
        private Timer diffTimer;

        #region custom event

        /// <summary>
        /// The fast-forward and rewind buttons each raise separate down and up events, so holding a
        /// button can keep the transport moving until it is released.
        /// </summary>
        private event EventHandler FastFowardButtonDownHandler;
        private event EventHandler FastFowardButtonUpHandler;
        private event EventHandler RewindButtonDownHandler;
        private event EventHandler RewindButtonUpHandler;
        /// <summary>
        /// Raised when the space key is released.
        /// </summary>
        private event EventHandler spaceKeyUp;

        #endregion custom event
    }
}
