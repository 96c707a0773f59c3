/*
 * Draws a compact playback timeline that always covers the whole recording and lets the user drag
 * a playback bar along it. Load and Resize scale the layout from the designed 364×13 size into
 * rationX, rationY, _startPosition and IndicatorWidth, and Paint and OnMouseEvent read these. The
 * mouse handlers record the pointer for hover highlighting. While the left button is held, they
 * turn the pointer X into _uintSliderWidth, call CalcNowTime and raise PlayPositionChanged. Paint
 * maps the base-class Length, Position, verbal comment spans and index mark offsets to pixels in
 * proportion to IndicatorWidth.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;

using DSS.GUIResourceLib;
using DSS.DssFormat;
using DSS.PlayerLib;

namespace DSS.GUIControlLib 
{
    /// <summary>
    /// 縮小表示用のインジケーターです。
    /// </summary>
    public class IndicatorReduction : DSS.GUIControlLib.IndicateCalculator
    {
        #region　プロパティ変数

        /// <summary>
        /// インジケーターの再生バー画像です。
        /// </summary>
        private Image _imgPlayPosition;
        /// <summary>
        /// マウスダウン時のインジケータ再生バーです。
        /// </summary>
        private Image _imgPlayPositionMouseDown;
        /// <summary>
        /// マウスオーバー時のインジケータ再生バーです。
        /// </summary>
        private Image _imgPlayPositionMouseOver;
        /// <summary>
        /// ノーマル時のインジケータ再生バーです。
        /// </summary>
        private Image _imgPlayPositionBase;
        /// <summary>
        /// インジケーター再生バーのバー上の画像です。
        /// </summary>
        private Image _imgTimeLine;
        /// <summary>
        /// インジケーター再生バーにある口述コメントの印の画像です。
        /// </summary>
        private Image _imgVerbalComment;
        /// <summary>
        /// インジケーター再生バーにあるインデックスマークの画像です。
        /// </summary>
        private Image _imgIndexMark;
        /// <summary>
        /// インジケーター再生バーでマウスオーバーした際のインデックスマークの画像です。
        /// </summary>
        private Image _imgIndexMarkMouseOver;
        /// <summary>
        /// ノーマル時のインジケーター再生バーのインデックスマークの画像です。
        /// </summary>
        private Image _imgIndexMarkBase;
        /// <summary>
        /// インジケータ再生バーの背景画像です。
        /// </summary>
        private Image _backImage;

        #endregion

        #region　イベント

        /// <summary>
        /// ポジションが変更された際のイベントです。
        /// </summary>
        public event EventHandler PlayPositionChanged
        {
            // Subscribers are kept in the private _evtPlayPositionChanged delegate, which
            // OnMouseEvent raises only after the slider has moved by at least one pixel.
            add 
            {
                _evtPlayPositionChanged += value;
            }
            remove 
            {
                _evtPlayPositionChanged -= value;
            }
        }

        #endregion

        #region　プロパティ変数

        /// <summary>
        /// Last pointer position inside the control, or -1 on both axes when the pointer is
        /// outside; Paint uses it only to choose hover images.
        /// </summary>
        int mousePointX = -1;
        int mousePointY = -1;
        /// <summary>
        /// 開始位置
        /// </summary>
        public int _startPosition = 8;

        /// <summary>
        /// ポジション変更イベントです。
        /// </summary>
        private EventHandler _evtPlayPositionChanged;

        #endregion

        /// <summary>
        /// Scale of the current size against the designed 364×13 size, so 1.0 at design size and
        /// 2.0 at the 728×26 maximum; every image is drawn stretched by these factors.
        /// </summary>
        private float rationX;
        private float rationY;

        /// <summary>
        /// コンポーネントのコンテナです。
        /// </summary>
        private System.ComponentModel.IContainer components;
        
        /// <summary>
        /// コンストラクタです。
        /// </summary>
        public IndicatorReduction() : base()
        {
            // Loads the normal-size image set; Resize later swaps the display and hover images for
            // the 200 percent set when the control reaches its maximum height.
            _imgPlayPosition = DSS.GUIResourceLib.Accessor.GetImage("Play_Position");
            _imgPlayPositionMouseDown = DSS.GUIResourceLib.Accessor.GetImage("Play_Position_Down");
            _imgPlayPositionMouseOver = DSS.GUIResourceLib.Accessor.GetImage("Play_Position_OV");
            _imgPlayPositionBase = DSS.GUIResourceLib.Accessor.GetImage("Play_Position");
            _imgTimeLine = DSS.GUIResourceLib.Accessor.GetImage("Timeline_hi");
            _imgVerbalComment = DSS.GUIResourceLib.Accessor.GetImage("Comment_Area");
            _imgIndexMark = DSS.GUIResourceLib.Accessor.GetImage("Index_Mark1");
            _imgIndexMarkMouseOver = DSS.GUIResourceLib.Accessor.GetImage("Index_Mark_Ov1");
            _imgIndexMarkBase = DSS.GUIResourceLib.Accessor.GetImage("Index_Mark1");
            _backImage = DSS.GUIResourceLib.Accessor.GetImage("Timeline_Off1");

            // Unit scale until Load or Resize measures the real size.
            rationX = 1.0F;
            rationY = 1.0F;

            InitializeComponent();
        }

        /// <summary>
        /// スケールを設定します。
        /// 指定されたスケールに従って、スケールＩＤ、表示開始、表示長さを再計算します。
        /// </summary>
        /// <param name="scale">スケール</param>
        public override void SetTimeScale(TimeDomain.enumScale scale)
        {
            // The requested scale is ignored: this indicator always shows the Full range, so
            // callers cannot zoom it.
            base.SetTimeScale(TimeDomain.enumScale.Full);
        }

        /// <summary>
        /// マウスのイベント座標をインジケータータイム位置に置き換え表示イベントを発行する
        /// </summary>
        private void OnMouseEvent(MouseEventArgs e)
        {
            // Only a left-button event moves the bar; because MouseMove calls this on every move,
            // the position follows the pointer only while the left button is held.
            if (e.Button != MouseButtons.Left)
            {
                return;
            }
            // The bar image is centred on the position, so half its scaled width is the left
            // margin; example: a 10-pixel bar at scale 1 gives _startPosition 5, and a click at X
            // 105 maps to x = 100.
            int maxPositionWidth = (int)(_imgPlayPositionBase.Width * rationX);
            _startPosition = maxPositionWidth / 2;
            int x = e.X - _startPosition;
            // Clamped to 0..IndicatorWidth so a pointer dragged past either end pins the bar at
            // the start or the end.
            if (x < 0)
            {
                x = 0;
            }
            if (x > IndicatorWidth)
            {
                x = IndicatorWidth;
            }
            // An unchanged pixel position causes no recalculation, repaint or event, so small
            // moves within one pixel raise nothing.
            if (x == _uintSliderWidth)
            {
                return;
            }
            // ポジションバー設定
            _uintSliderWidth = (uint)x;
            // 現在の再生時間を再計算
            CalcNowTime();
            // Repaints synchronously before the change event is raised.
            this.Refresh();
            // 通知
            if (_evtPlayPositionChanged != null)
            {
                // 再生操作イベントを発火
                _evtPlayPositionChanged(this, new EventArgs());
            }
        }

        /// <summary>
        /// Paintイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IndicatorReduction_Paint(object sender, PaintEventArgs e)
        {
            // Nearest-neighbour sampling with half-pixel offset keeps bitmap edges sharp when
            // images are stretched by rationX and rationY.
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.Half;

            // Bar size at the current scale; the margin derived from it is the same one
            // OnMouseEvent uses, so click positions and drawn positions line up.
            int maxPositionWidth = (int)(_imgPlayPositionBase.Width * rationX);
            int maxPositionHeight = (int)(_imgPlayPositionBase.Height * rationY);

            _startPosition = maxPositionWidth / 2;
            // 下地
            int harfHeight = this.Height / 2;
            // The background track fills the lower half from the left margin across
            // IndicatorWidth; at height 13, harfHeight is 6 and the track is 7 pixels tall.
            e.Graphics.DrawImage(_backImage, _startPosition, harfHeight,
                IndicatorWidth, this.Height - harfHeight);

            // With no recording length there is nothing to map, and returning here also avoids
            // dividing by zero below; only the background is drawn.
            if (Length == 0)
            {
                return;
            }

            // 再生位置を表示する
            double widht_per_time = (double)IndicatorWidth / (double)Length;
            // Converts time to pixels with rounding; example: IndicatorWidth 354, Length 1000 and
            // Position 500 give 177.0 + 0.5, truncated to 177.
            int timeLineX = (int)(Position * widht_per_time + 0.5);

            // The played part is drawn over the background from the left margin up to the current
            // position.
            e.Graphics.DrawImage(_imgTimeLine, _startPosition, harfHeight,
                timeLineX, this.Height - harfHeight);

            // 口述コメントを表示する
            for (int i = 0; i <= _stVerbalComments.Count - 1; i++)
            {
                //x座標（開始時刻）
                int x_start = (int)(_stVerbalComments[i].StartTime * widht_per_time + 0.5) + _startPosition;
                //x座標（終了時刻）
                int x_end = (int)(_stVerbalComments[i].EndTime * widht_per_time + 0.5) + _startPosition;
                // Each verbal comment is drawn as a span from its start time to its end time,
                // using the same pixels-per-time factor, over the lower half.
                e.Graphics.DrawImage(_imgVerbalComment, x_start, harfHeight,
                    x_end - x_start, this.Height - harfHeight);
            }

            // インデックスマークを表示する
            int MPX = mousePointX;
            int MPY = mousePointY;
            Image img = null;
            // Index mark size at the current scale; _fltIndexMarksDisp holds pixel offsets from
            // the left margin, so each mark is centred by subtracting half its width.
            int indexMarkWudht = (int)(_imgIndexMarkBase.Width * rationX);
            int index_mark_height = (int)(_imgIndexMarkBase.Height * rationY);
            // Marks and the bar bottom are offset by one pixel at normal height and by two at
            // maximum height, where Resize has loaded the 200 percent images.
            int distY = 1;
            if (this.Height == this.MaximumSize.Height)
            {
                distY = 2;
            }
            for (int i = 0; i <= _fltIndexMarksDisp.Count - 1; i++)
            {
                int x_im = _startPosition + (int)(_fltIndexMarksDisp[i] + 0.5) - indexMarkWudht / 2;
                // Marks sit against the bottom edge; the hover test below ignores the lowest 8
                // pixels of the mark area.
                int y_im = this.Height - index_mark_height + distY;
                // マウスが上にあるか判断する
                if (x_im <= MPX && MPX < (x_im + indexMarkWudht) &&
                    y_im <= MPY && MPY < (y_im + index_mark_height - 8))
                {
                    // マウスがインデックスマーク画像の上にある場合
                    img = _imgIndexMarkMouseOver;
                }
                else
                {
                    // マウスがインデックスマーク画像の上にない場合
                    img = _imgIndexMark;
                }
                e.Graphics.DrawImage(img, x_im, y_im, indexMarkWudht, index_mark_height);
            }
            // スライダを表示する
            int x_t = _startPosition + timeLineX - maxPositionWidth / 2;
            // The bar is centred on timeLineX and runs from the top to maxPositionHeight; with the
            // pointer over it, Paint shows the pressed image while dragging and the hover image
            // otherwise.
            if (x_t <= MPX && MPX < (x_t + maxPositionWidth) &&
                0 <= MPY && MPY < (maxPositionHeight))
            {
                // マウスがインジケータの上にある場合
                if (sliderDrag)
                {
                    // スライダがドラッグされている場合
                    img = _imgPlayPositionMouseDown;
                }
                else
                {
                    // スライダがドラッグされていない場合
                    img = _imgPlayPositionMouseOver;
                }
            }
            else
            {
                // マウスがインジケータの上にない場合
                img = _imgPlayPosition;
            }
            // Drawn last so the bar lies above the timeline, comment spans and index marks.
            e.Graphics.DrawImage(img, x_t, 0, maxPositionWidth, maxPositionHeight - distY);
        }

        /// <summary>
        /// MouseMoveイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IndicatorReduction_MouseMove(object sender, MouseEventArgs e)
        {
            Point p = e.Location;
            // Outside the client area the stored point is reset to -1, so no hover image is
            // chosen.
            if (0 <= p.X && p.X < Width && 0 <= p.Y && p.Y < Height)
            {
                mousePointX = p.X;
                mousePointY = p.Y;
            }
            else
            {
                mousePointX = -1;
                mousePointY = -1;
            }

            // マウスのイベント座標をインジケータータイム位置に置き換え、ポジション変更イベントを発行する
            OnMouseEvent(e);
            // Repaints even when OnMouseEvent changed nothing, so hover images update on plain
            // pointer moves.
            this.Refresh();
        }

        /// <summary>
        /// MouseDownイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IndicatorReduction_MouseDown(object sender, MouseEventArgs e)
        {
            // sliderDrag is set for any button, though OnMouseEvent moves the bar only for the
            // left one; Paint reads it to pick the pressed bar image.
            sliderDrag = true;
            // NotifyDragStart is called before the first position update of the drag, and
            // NotifyDragEnd in MouseUp closes the pair.
            NotifyDragStart();
            // マウスのイベント座標をインジケータータイム位置に置き換え、ポジション変更イベントを発行する
            OnMouseEvent(e);
            this.Refresh();
        }

        /// <summary>
        /// MouseUpイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IndicatorReduction_MouseUp(object sender, MouseEventArgs e)
        {
            // Release only ends the drag; no position event is raised here, because the last
            // MouseMove or MouseDown already reported the position.
            sliderDrag = false;
            NotifyDragEnd();
            this.Refresh();
        }

        /// <summary>
        /// MouseEnterイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IndicatorReduction_MouseEnter(object sender, EventArgs e)
        {
            // Enter, hover and leave only repaint, so hover images follow the pointer.
            this.Refresh();
        }

        /// <summary>
        /// MouseHoverイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IndicatorReduction_MouseHover(object sender, EventArgs e)
        {
            this.Refresh();
        }
        
        /// <summary>
        /// MouseLeaveイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IndicatorReduction_MouseLeave(object sender, EventArgs e)
        {
            this.Refresh();
        }
        
        /// <summary>
        /// Loadイベントハンドラ
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void IndicatorReduction_Load(object sender, EventArgs e)
        {
            // The usable track is the width minus one bar width, which leaves half a bar at each
            // end so the centred bar fits at both extremes; example: width 728 gives rationX 2.0.
            rationX = this.Width / 364f;
            rationY = this.Height / 13f;
            int maxPositionWidth = (int)(_imgPlayPositionBase.Width * rationX);
            _startPosition = maxPositionWidth / 2;
            IndicatorWidth = this.Width - maxPositionWidth;
        }

        private void IndicatorReduction_Resize(object sender, EventArgs e)
        {
            // Same layout recalculation as in Load, repeated on every size change.
            rationX = this.Width / 364f;
            rationY = this.Height / 13f;
            int maxPositionWidth = (int)(_imgPlayPositionBase.Width * rationX);
            _startPosition = maxPositionWidth / 2;
            IndicatorWidth = this.Width - maxPositionWidth;

            // Below maximum height the normal images are used, and at maximum height the 200
            // percent images. Sizes are always taken from _imgPlayPositionBase and
            // _imgIndexMarkBase, which are never swapped, so layout does not depend on which set
            // is loaded.
            if (this.Height < this.MaximumSize.Height)
            {
                _imgPlayPosition = DSS.GUIResourceLib.Accessor.GetImage("Play_Position");
                _imgPlayPositionMouseDown = DSS.GUIResourceLib.Accessor.GetImage("Play_Position_Down");
                _imgPlayPositionMouseOver = DSS.GUIResourceLib.Accessor.GetImage("Play_Position_OV");
                _imgIndexMark = DSS.GUIResourceLib.Accessor.GetImage("Index_Mark1");
                _imgIndexMarkMouseOver = DSS.GUIResourceLib.Accessor.GetImage("Index_Mark_Ov1");
            }
            else
            {
                _imgPlayPosition = DSS.GUIResourceLib.Accessor.GetImage("Play_Position_200percent");
                _imgPlayPositionMouseDown = DSS.GUIResourceLib.Accessor.GetImage("Play_Position_Down_200percent");
                _imgPlayPositionMouseOver = DSS.GUIResourceLib.Accessor.GetImage("Play_Position_OV_200percent");
                _imgIndexMark = DSS.GUIResourceLib.Accessor.GetImage("Index_Mark_200percent");
                _imgIndexMarkMouseOver = DSS.GUIResourceLib.Accessor.GetImage("Index_Mark_OV_200percent");
            }
            // Calls the base class directly with Full after IndicatorWidth has changed, so the
            // displayed range is recalculated for the new width.
            base.SetTimeScale(TimeDomain.enumScale.Full);
        }

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// コントロールのレイアウトを初期化します。
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // IndicatorReduction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Margin = new System.Windows.Forms.Padding(0);
            this.MaximumSize = new System.Drawing.Size(728, 26);
            this.MinimumSize = new System.Drawing.Size(182, 7);
            this.Name = "IndicatorReduction";
            this.Size = new System.Drawing.Size(364, 13);
            this.VerbalComments = new DssVerbalComment[0];
            this.Load += new System.EventHandler(this.IndicatorReduction_Load);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.IndicatorReduction_Paint);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.IndicatorReduction_MouseDown);
            this.MouseEnter += new System.EventHandler(this.IndicatorReduction_MouseEnter);
            this.MouseLeave += new System.EventHandler(this.IndicatorReduction_MouseLeave);
            this.MouseHover += new System.EventHandler(this.IndicatorReduction_MouseHover);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.IndicatorReduction_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.IndicatorReduction_MouseUp);
            this.Resize += new System.EventHandler(this.IndicatorReduction_Resize);
            this.ResumeLayout(false);
        }
    }
}
