/*
 * Holds the state of a user control that implements ButtonInterface: layout offsets and lists for
 * its left, right and bottom button groups, control positions and visibility flags, table column
 * widths, a key-input diversion delegate, and private events for playback buttons.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using WordController;

#endregion // Using Directives

namespace DSS.GUIControlLib
{
    /// <summary>
    /// ControlPanel の概要の説明です。
    /// </summary>
    public partial class ControlPanel : System.Windows.Forms.UserControl, ButtonInterface
    {
        private TimeDomain.ScaleChanged scaleChanged;
        private bool instructionComment;
        private Image insCommentOnImage;
        private const int cTOP_BUTTON_SPACE = 3;
        private const int cBUTTOM_BUTTON_SPACE = 1;
        private const int cLEFT_BUTTON_START = 6;
        private const int cRIGHT_BUTTON_START = 366;
        private const int cBOTTOM_BUTTON_START = 0;
        private const int cVOLUME_MERGION = 4;
        private ArrayList leftButtonsArrayList;
        private ArrayList rightButtonArrayList;
        private ArrayList bottomButtonArrayList;
        private Image backImage;
        private const int cSTART_INSTRUCTION_COMMENT_BACK_X = 2;
        private int diffXPosition;
        private Point[] controlPos;
        private bool[] visibleControls;
        private int sumControlWidth;
        private int orgPendinX;
        private bool isSupportCloseTalk;
        private ToolTip tooltip;

        /// <summary>
        /// Backing store for ProcessCmdKeyToDivert; it stays null until a caller assigns a handler.
        /// </summary>
        private ProcessCmdKeyToDivertDelegate dgtProcessCmdKeyToDivert;
        private bool isHotkeyFunc;
        private TranscribeEndStatus.StatusType statusType;
        private bool executeNextFile = false;
        private float[] tblColumnWidth;
        private float tblColumnWidthAbsolute;
        /// <summary>
        /// These two are readonly instance fields rather than constants, so each value is fixed
        /// once the control is constructed.
        /// </summary>
        private readonly int cNORMAL_BTN_SIZE = 38;
        private readonly int cTBL_LAYOUT_PRE_MAXSIZE = 1211;
        private bool isCallFromMainWindow = false;


        private float optionbuttionsize = 0;
        private System.ComponentModel.IContainer components;


        #region ScaleChanged & TimeScale & Others

        /// <summary>
        /// Being private, this event and closePlayBack can only gain handlers from code inside this
        /// class.
        /// </summary>
        private event EventBase.ValueChangedEventHandler timeScaleValueChanged;

        private event EventHandler closePlayBack;
        #endregion

        /// <summary>
        /// ｷｰ入力の代替機能を設けるためのメソッドの移譲先
        /// </summary>
        public ProcessCmdKeyToDivertDelegate ProcessCmdKeyToDivert
        {
            get { return dgtProcessCmdKeyToDivert; }
            // Any value is stored as given, with no null check, and replaces the earlier delegate
            // instead of combining with it.
            set { dgtProcessCmdKeyToDivert = value; }
        }

        #region custom event

        /// <summary>
        /// The fast-forward and rewind events come in down/up pairs, so a press and its release are
        /// reported separately.
        /// </summary>
        private event EventHandler FastFowardButtonDownHandler;
        private event EventHandler FastFowardButtonUpHandler;
        private event EventHandler RewindButtonDownHandler;
        private event EventHandler RewindButtonUpHandler;
        private event EventHandler spaceKeyUp;

        #endregion custom event
    }
}
