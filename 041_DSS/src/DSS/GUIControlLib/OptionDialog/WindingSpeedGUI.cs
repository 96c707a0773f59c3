/*
 * Draws and edits a four-stage step graph. Each stage is a bar whose right edge is a cumulative
 * value on a 0 to 60 scale and whose height is a rate on a 0 to 50 scale. The constructor derives
 * the plot geometry and default values, then hooks click and paint. The up/down methods change the
 * selected stage's rate, or shift boundaries from the selected stage onward. They then recompute
 * the affected pixel positions and invalidate. Clicks pick the stage, and Paint draws only from
 * the cached positions.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
    public partial class WindingSpeedGUI : UserControl
    {
        /// <summary>
        /// Per-stage rate, kept by the up/down methods on the ladder 1.5, 2, 4, ..., 50; rate 50
        /// maps to the top of the plot.
        /// </summary>
        private float[] _fltTimesRate = new float[4];
        /// <summary>
        /// Cumulative right boundary of each stage on a 0 to 60 scale; defaults 15, 30, 45, 60, and
        /// the speed methods only move the first three.
        /// </summary>
        private int[] _intSpeeds = new int[4];
        /// <summary>
        /// Cached pixel Y of each bar's top; Paint reads only these caches, so every change to a
        /// rate or boundary must recompute its entry.
        /// </summary>
        private int[] _intTimesRateY = new int[4];
        /// <summary>
        /// Cached pixel X of each stage's right edge; the previous stage's edge, or the plot
        /// origin, is its left edge.
        /// </summary>
        private int[] _intSpeedsX = new int[4];
        /// <summary>
        /// The pen width also sets the plot insets in InitData, and bar outlines use the background
        /// colour so adjacent bars look separated.
        /// </summary>
        private Pen _penGraph = new Pen(Color.FromArgb(214, 214, 214), 2);
        private readonly SolidBrush BrushForBack = new SolidBrush(Color.FromArgb(214, 214, 214));
        private Brush _bshOther = new SolidBrush(Color.FromArgb(173, 173, 173));
        private Brush _bshSelect = new SolidBrush(Color.FromArgb(51, 112, 254));
        private const int cFONT_HEIGHT = 8;
        /// <summary>
        /// Left margin for the rate labels; cY_MERGE is the bottom margin for the boundary labels.
        /// </summary>
        private const int cX_MERGE = 15;
        private const int cY_MERGE = 15;        
        private float cTIME_RATE_INIT_VALUE = 50;
        private int cSPEED_VALUE = 15;
        private Font _fontText = new Font("Arial", cFONT_HEIGHT);
        private SolidBrush _bshBlack = new SolidBrush(Color.FromArgb(0, 0, 0));
        private SolidBrush _bshTextInGraph = new SolidBrush(Color.FromArgb(255, 255, 255));
        private SolidBrush _bshSelectText = new SolidBrush(Color.FromArgb(51, 112, 254));
        /// <summary>
        /// Plot area in pixels, set once by InitData from the size at construction; nothing here
        /// recalculates it on resize.
        /// </summary>
        private int _intOriginalX = 0;
        private int _intOriginalY = 0;
        private int _intWidth = 0;
        private int _intHeight = 0;
        /// <summary>
        /// Selected stage, 1-based (1 to 4), unlike the 0-based indexer.
        /// </summary>
        private int _intCurrent = 0;
        /// <summary>
        /// 현재 window stage를 알려준다.
        /// </summary>
        public int CurrentStage
        {
            get
            {
                return _intCurrent;
            }
        }

        /// <summary>
        /// Winding speed 값을 읽거나 쓴다
        /// </summary>
        /// <param name="i">찾을 스테이지 번호(0~3)</param>
        /// <returns></returns>
        public WindingSpeedValue this[int i]
        {
            get
            {
                // A new object is built on each read, so changing it does not affect the control;
                // write through the setter instead.
                return new WindingSpeedValue
                {
                    Seconds = _intSpeeds[i],
                    TimesRate = _fltTimesRate[i]
                };
            }

            set
            {
                // Index is 0-based, and values are stored without the limits the up/down methods
                // apply.
                _intSpeeds[i] = value.Seconds;
                _fltTimesRate[i] = value.TimesRate;
                // Recomputes only this stage's cached pixel positions; no repaint is requested
                // here.
                SetSpeed(i);
            }
        }

        /// <summary>
        /// Default Construct
        /// </summary>
        public WindingSpeedGUI()
        {
            InitializeComponent();
            // Must run after InitializeComponent, because the geometry is derived from the
            // designer-set Size.
            InitData();
            MouseClick += WindingSpeedGUI_MouseClick;
            Paint += WindingSpeedGUI_Paint;
        }

        /// <summary>
        /// 배속 값을 올린다(현재 선택된 Stage만)
        /// </summary>
        public void TimesRateUp()
        {
            // Stops when the rate already equals the next stage's, so on the step ladder a stage
            // never rises above its right neighbour; stage 4 has no neighbour to check.
            if (_intCurrent < 4)
            {
                if (_fltTimesRate[_intCurrent - 1] == _fltTimesRate[_intCurrent])
                {
                    return;
                }
            }

            float fltValue = _fltTimesRate[_intCurrent - 1];
            // 1.5 steps to 2, then even values climb by 2 up to 50; at 50 nothing changes.
            if (fltValue == 1.5)
            {
                _fltTimesRate[_intCurrent - 1] = 2;
            }
            else if (fltValue < 50)
            {
                _fltTimesRate[_intCurrent - 1] += 2;
            }
            else
            {
                return;
            }

            // Maps rate to pixel: rate 50 gives the plot top and rate 0 the bottom; with height
            // 117 and rate 24 this gives 117 - 56 + 6 = 67.
            _intTimesRateY[_intCurrent - 1] = _intHeight - (int)(_intHeight * _fltTimesRate[_intCurrent - 1] / 50.0) + _intOriginalY;
            this.Invalidate();
        }
        /// <summary>
        /// 배속 값을 내린다(현재 선택된 Stage만)
        /// </summary>
        public void TimesRateDown()
        {
            // Stops when the rate equals the previous stage's, so a stage never drops below its
            // left neighbour; stage 1 has no neighbour to check.
            if (_intCurrent > 1)
            {
                if (_fltTimesRate[_intCurrent - 1] == _fltTimesRate[_intCurrent - 2])
                {
                    return;
                }
            }

            float fltValue = _fltTimesRate[_intCurrent - 1];
            // Mirror of TimesRateUp: 2 steps to 1.5, larger values drop by 2, and 1.5 is the
            // floor.
            if (fltValue == 2)
            {
                _fltTimesRate[_intCurrent - 1] = (float)1.5;
            }
            else if (fltValue > 2)
            {
                _fltTimesRate[_intCurrent - 1] -= 2;
            }
            else
            {
                return;
            }
            _intTimesRateY[_intCurrent - 1] = _intHeight - (int)(_intHeight * _fltTimesRate[_intCurrent - 1] / 50.0) + _intOriginalY;
            this.Invalidate();
        }
        /// <summary>
        /// 특정 stage의 배속 TEXT 값
        /// </summary>
        /// <param name="index"></param>
        public float GetTimesRate(int index)
        {
            // Index is 1-based, matching CurrentStage.
            return _fltTimesRate[index - 1];
        }

        /// <summary>
        /// 속도 TEXT 값
        /// </summary>
        /// <param name="index"></param>
        public int GetSpeeds(int index)
        {
            return _intSpeeds[index - 1];
        }

        /// <summary>
        /// Selected Stage 이후 속도 값을 더하기 연산함
        /// </summary>
        public void SpeedsUp()
        {
            // With stage 4 selected the loop starts at stage 3's boundary, so the end at index 3
            // never moves and stage 4 narrows instead.
            int i = _intCurrent;
            if (_intCurrent >= 4)
            {
                i = 3;
            }
            // Moves the selected stage's right boundary and each later one except the last right
            // by 1, keeping later widths. It breaks at the first boundary that would leave under 3
            // units per remaining stage, so index 0 stops at 51 and index 2 at 57. From 15, 30,
            // 45, 60 with stage 2 selected, the result is 15, 31, 46, 60.
            for (int j = i - 1; j < 3; j++)
            {                
                if (_intSpeeds[j] + 3 * (3 - j) >= 60)
                {
                    break;
                }
                _intSpeeds[j] = _intSpeeds[j] + 1;
                _intSpeedsX[j] = _intWidth * _intSpeeds[j] / 60 + _intOriginalX;
            }
            this.Invalidate();
        }

        /// <summary>
        /// Selected Stage 이후 속도 값을 빼기 연산함
        /// </summary>
        public void SpeedsDown()
        {
            int i = _intCurrent;
            if (_intCurrent >= 4)
            {
                i = 3;
            }
            for (int j = i - 1; j < 3; j++)
            {
                // Stage 1's boundary has a floor of 3.
                if (j == 0)
                {
                    if (_intSpeeds[0] <= 3)
                    {
                        break;
                    }
                }
                else
                {
                    // Compared with the already-shifted previous boundary, this keeps each stage
                    // at least 3 units wide; from 15, 30, 45 with stage 1 selected, all three drop
                    // to 14, 29, 44.
                    if (_intSpeeds[j] - 3 <= _intSpeeds[j - 1])
                    {
                        break;
                    }
                }
                _intSpeeds[j] = _intSpeeds[j] - 1;
                _intSpeedsX[j] = _intWidth * _intSpeeds[j] / 60 + _intOriginalX;
            }
            this.Invalidate();
        }

        /// <summary>
        /// 마우스 클릭시 Stage를 선택한다.
        /// </summary>
        /// <param name="intX">마우스 X 좌표</param>
        /// <param name="intY">마우스 Y 좌표</param>
        /// <returns></returns>
        private int GetSelected(int intX, int intY)
        {
            // Clicks outside the plot area select nothing.
            if (intX < _intOriginalX || intX > _intOriginalX + _intWidth)
            {
                return -1;
            }
            if (intY < _intOriginalY || intY > _intOriginalY + _intHeight)
            {
                return -1;
            }
            // Each stage spans from the previous right edge to its own, so a click exactly on a
            // shared edge selects the left stage.
            int intFirstX = 0;
            for (int i = 0; i < 4; i++)
            {
                // Only clicks inside the bar count; clicking the background above a bar returns
                // -1.
                if (intX >= intFirstX && intX <= _intSpeedsX[i]
                    && intY >= _intTimesRateY[i] && intY <= _intOriginalY + _intHeight)
                {
                    return i + 1;
                }
                intFirstX = _intSpeedsX[i];
            }
            return -1;
        }

        /// <summary>
        /// Graph에 대한 공통 변수 판독
        /// </summary>
        private void InitData()
        {
            // With the 2-pixel pen and the designer size 372 x 140, the origin is (17, 6) and the
            // plot is 349 x 117.
            int intWidth = (int)_penGraph.Width;
            _intOriginalX = cX_MERGE + intWidth;
            _intOriginalY = 4 + intWidth;
            _intWidth = Size.Width - _intOriginalX - intWidth - 4;
            _intHeight = Size.Height - _intOriginalY - cY_MERGE - intWidth;
            for (int i = 0; i < 4; i++)
            {
                _fltTimesRate[i] = cTIME_RATE_INIT_VALUE;
                // All rates start at 50, so every bar starts at full height.
                _intTimesRateY[i] = _intHeight - (int)(_intHeight * _fltTimesRate[i] / 50.0) + _intOriginalY;
            }
            for (int i = 0; i < 4; i++)
            {
                if (i == 0)
                {
                    _intSpeeds[i] = cSPEED_VALUE;
                }
                else
                {
                    _intSpeeds[i] = _intSpeeds[i - 1] + cSPEED_VALUE;
                }
                // Integer division truncates: with width 349, the defaults 15, 30, 45, 60 map to X
                // 104, 191, 278, 366.
                _intSpeedsX[i] = _intWidth * _intSpeeds[i] / 60 + _intOriginalX;
            }
            // Stage 1 starts selected.
            _intCurrent = 1;
        }

        /// <summary>
        /// winding speed control 프로퍼티에서 쓰기를 실행했을 때 x,y 위치를 다시 계산한다.
        /// </summary>
        /// <param name="intStage">쓰기를 실행한 프로퍼티 Stage(0 ~ 3)</param>
        private void SetSpeed(int intStage)
        {
            // Uses the same formulas as InitData, so positions for values set through the indexer
            // match those from the up/down methods.
            _intTimesRateY[intStage] = _intHeight - (int)(_intHeight * _fltTimesRate[intStage] / 50.0) + _intOriginalY;
            _intSpeedsX[intStage] = _intWidth * _intSpeeds[intStage] / 60 + _intOriginalX;
        }

        /// <summary>
        /// 갱신해준다.
        /// </summary>
        /// <param name="sender">IGNORE</param>
        /// <param name="e">IGNORE</param>
        private void WindingSpeedGUI_Paint(object sender, PaintEventArgs e)
        {
            // Axis labels: 50 at the top-left for the rate scale, and 0 under the origin.
            e.Graphics.DrawString("50", _fontText, _bshBlack, 0, 0);
            e.Graphics.FillRectangle(BrushForBack, _intOriginalX, _intOriginalY, _intWidth, _intHeight);
            SizeF sizeText = e.Graphics.MeasureString("0", _fontText);
            e.Graphics.DrawString("0", _fontText, _bshBlack, _intOriginalX - (sizeText.Width / 2), _intOriginalY + _intHeight + 2);

            // i carries the running left edge of the next bar.
            int i = _intOriginalX;
            for (int j = 0; j < 4; j++)
            {
                Brush bshBackColor;
                Brush bshTextColor;

                // The selected stage is drawn in blue, and its boundary label is blue too.
                if (j == (_intCurrent - 1))
                {
                    bshBackColor = this._bshSelect;
                    bshTextColor = this._bshSelectText;
                }
                else
                {
                    bshBackColor = this._bshOther;
                    bshTextColor = this._bshBlack;
                }

                int intGraphHeight = _intHeight - _intTimesRateY[j] + _intOriginalY;
                e.Graphics.FillRectangle(bshBackColor, i, _intTimesRateY[j], _intSpeedsX[j] - i, intGraphHeight);
                e.Graphics.DrawRectangle(this._penGraph, i, _intTimesRateY[j], _intSpeedsX[j] - i, _intHeight - _intTimesRateY[j] + _intOriginalY);
                // The boundary label is centred under the stage's right edge.
                sizeText = e.Graphics.MeasureString(_intSpeeds[j].ToString(), this._fontText);
                e.Graphics.DrawString(_intSpeeds[j].ToString(), this._fontText, bshTextColor,
                    _intSpeedsX[j] - (sizeText.Width / 2), _intOriginalY + _intHeight + 2);
                sizeText = e.Graphics.MeasureString(_fltTimesRate[j].ToString(), this._fontText);

                Brush bshTimesRateTextColor;
                float fltTimesRateX = 0;
                // If the bar is no taller than the text, the rate label goes above the bar in
                // black; otherwise it is centred inside the bar in white. fltTimesRateX holds the
                // label's vertical position.
                if (intGraphHeight <= sizeText.Height)
                {
                    bshTimesRateTextColor = this._bshBlack;
                    fltTimesRateX = _intTimesRateY[j] - sizeText.Height;
                }
                else
                {
                    bshTimesRateTextColor = this._bshTextInGraph;
                    fltTimesRateX = (_intHeight + _intTimesRateY[j] + _intOriginalY) / 2 - sizeText.Height / 2;
                }
                // The label is centred horizontally between the bar's left and right edges.
                e.Graphics.DrawString(_fltTimesRate[j].ToString(), this._fontText, bshTimesRateTextColor,
                    (_intSpeedsX[j] + i) / 2 - sizeText.Width / 2, fltTimesRateX);
                i = _intSpeedsX[j];
            }
        }
        
        /// <summary>
        /// Graph 클릭시 이벤트핸들러
        /// </summary>
        /// <param name="sender">IGNORE</param>
        /// <param name="e">IGNORE</param>
        private void WindingSpeedGUI_MouseClick(object sender, MouseEventArgs e)
        {
            int intTemp = GetSelected(e.X, e.Y);
            if (intTemp == -1)
            {
                return;
            }
            // Selects the stage and repaints so the highlight moves.
            _intCurrent = intTemp;
            this.Invalidate();
        }
    }
}
