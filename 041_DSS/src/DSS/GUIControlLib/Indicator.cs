/*
 * Maps milliseconds to x positions on a time axis that starts half a slider width in from the left
 * and is IndicatorWidth wide. At the Full scale the axis shows 0 to length. At any other scale it
 * shows a window of the scale's value in milliseconds, centred on position minus diffPosition and
 * held inside 0 to length. Painting uses this mapping for every layer, and the mouse handlers use
 * its inverse. A press on the slider starts a drag that updates nowTime and raises the value and
 * GUI-position change events on each move, while a press elsewhere only reports the clicked time
 * through OtherPositionChange.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 再生バー（ControlPanel）のインジケーターです。表示の縮尺で見える範囲の時間軸に、再生済みの部分、
	/// 口述コメント、インデックスマーク、再生位置のスライダーを描きます。スライダーのドラッグで再生位置を、
	/// スライダー以外のクリックでその位置への移動を通知します。時間はミリ秒です。
	/// </summary>
	public class Indicator : IndicateCalculator
	{
		/// <summary>
		/// 表示の種類
		/// </summary>
		public enum ControlStyle
		{
			/// <summary>通常の再生バー</summary>
			Normal,
		}

		private Image _imgPlayPosition;
		private Image _imgPlayPositionMouseDown;
		private Image _imgPlayPositionMouseOver;
		private Image _imgTimeLine;
		private Image _imgVerbalComment;
		private Image _imgIndexMark;
		private Image _backImage;
		/// <summary>部分削除の範囲の色</summary>
		private static readonly Color cERASE_COLOR = Color.FromArgb(128, 255, 80, 80);

		private ControlStyle style = ControlStyle.Normal;
		/// <summary>現在の再生時刻（スライダーの位置）</summary>
		private uint nowTime;
		private bool eventDisable;
		private bool partialErase;
		private uint eraseStartTime;
		private bool mouseOverSlider;
		private ValueChangedEventArgs otherPositionArgs = new ValueChangedEventArgs();
		private ValueChangedEventArgs diffXArgs = new ValueChangedEventArgs();

		/// <summary>
		/// スライダー以外の位置がクリックされたときに、その時刻を通知します。
		/// </summary>
		public event EventBase.ValueChangedEventHandler OtherPositionChange;

		/// <summary>
		/// 拡大表示でスライダーを表示範囲の外へドラッグしたとき、はみ出した画素数を通知します（表示範囲のずらし量）。
		/// </summary>
		public event EventBase.ValueChangedEventHandler DiffXPositionChange;

		public Indicator() : base()
		{
			_imgPlayPosition = Accessor.GetImage("Play_Position");
			_imgPlayPositionMouseDown = Accessor.GetImage("Play_Position_Down");
			_imgPlayPositionMouseOver = Accessor.GetImage("Play_Position_OV");
			_imgTimeLine = Accessor.GetImage("Timeline_hi");
			_imgVerbalComment = Accessor.GetImage("Comment_Area");
			_imgIndexMark = Accessor.GetImage("Index_Mark1");
			_backImage = Accessor.GetImage("Timeline_Off1");

			this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
			this.Resize += new EventHandler(Indicator_Resize);
			this.Paint += new PaintEventHandler(Indicator_Paint);
			this.MouseDown += new MouseEventHandler(Indicator_MouseDown);
			this.MouseMove += new MouseEventHandler(Indicator_MouseMove);
			this.MouseUp += new MouseEventHandler(Indicator_MouseUp);
			this.MouseLeave += new EventHandler(Indicator_MouseLeave);
			// Run once here so IndicatorWidth matches the initial size before the first paint or
			// mouse event.
			Indicator_Resize(this, EventArgs.Empty);
		}

		#region プロパティ

		public ControlStyle Style
		{
			get { return style; }
			set { style = value; Invalidate(); }
		}

		/// <summary>
		/// 現在の再生時刻（スライダーの位置、ミリ秒）
		/// </summary>
		public uint NowTime
		{
			get { return nowTime; }
			set
			{
				// An unchanged time returns early, so frequent updates during playback repaint
				// only when the time actually moves.
				if (nowTime == value)
				{
					return;
				}
				nowTime = value;
				Invalidate();
			}
		}

		/// <summary>
		/// マウス操作を受け付けないか
		/// </summary>
		public bool IndicatorEventDisable
		{
			get { return eventDisable; }
			set
			{
				eventDisable = value;
				// Disabling during a drag ends it here with NotifyDragEnd, because the MouseUp
				// that would normally end it may never come; this keeps drag start and end paired.
				if (value && sliderDrag)
				{
					sliderDrag = false;
					NotifyDragEnd();
				}
			}
		}

		/// <summary>
		/// 時間軸を描く範囲の左上（コントロール内の座標）
		/// </summary>
		public Point DrawAreaLocation
		{
			// Because IndicatorWidth is Width minus SliderWidth, a slider centred on time 0 or on
			// length stays inside the control. For Width 210 and a 10-pixel slider, the axis runs
			// from x 5 to 205.
			get { return new Point(SliderWidth / 2, 0); }
		}

		/// <summary>
		/// 時間軸を描く範囲の幅
		/// </summary>
		public int DrawAreaWidth
		{
			get { return IndicatorWidth; }
		}

		private int SliderWidth
		{
			get { return (_imgPlayPosition != null) ? _imgPlayPosition.Width : 10; }
		}

		#endregion

		#region 縮尺・座標

		/// <summary>
		/// スライダーの位置を縮尺に合わせて計算し直します。
		/// </summary>
		public void SetTimeScaleForSlider(TimeDomain.enumScale scale)
		{
			_enumScale = scale;
			Invalidate();
		}

		/// <summary>
		/// 画素数を、現在の縮尺での時間（ミリ秒）に換算します。
		/// </summary>
		public long ConvertPixelToTime(int pixel)
		{
			if (IndicatorWidth <= 0)
			{
				return 0;
			}
			// Multiplies in long before dividing so large spans do not overflow. At the Full scale
			// with length 60000 and a 200-pixel axis, 50 pixels give 15000 ms. A zero width
			// returns 0 instead of dividing by zero.
			return (long)pixel * VisibleSpan() / IndicatorWidth;
		}

		/// <summary>
		/// 表示している時間の幅
		/// </summary>
		private long VisibleSpan()
		{
			if (_enumScale == TimeDomain.enumScale.Full)
			{
				// At least 1, so TimeToX never divides by zero when length is 0.
				return Math.Max(1, (long)length);
			}
			return (long)_enumScale;
		}

		/// <summary>
		/// 表示している範囲の先頭の時刻
		/// </summary>
		private long VisibleStart()
		{
			if (_enumScale == TimeDomain.enumScale.Full)
			{
				return 0;
			}
			long span = VisibleSpan();
			long center = (long)position - diffPosition;
			// Example with a 10000 ms span and length 60000: centre 3000 gives start 0, centre
			// 58000 (past 55000) gives 50000, and centre 30000 gives 25000. When length is shorter
			// than the span, the Max keeps the start at 0.
			if (center <= span / 2)
			{
				return 0;
			}
			if ((long)length - span / 2 <= center)
			{
				return Math.Max(0, (long)length - span);
			}
			return center - span / 2;
		}

		private int TimeToX(long time)
		{
			return DrawAreaLocation.X + (int)((time - VisibleStart()) * IndicatorWidth / VisibleSpan());
		}

		private uint XToTime(int x)
		{
			// Clamped to 0..length, so a press left of the axis or a drag past either end still
			// yields a valid time.
			long time = VisibleStart() + ConvertPixelToTime(x - DrawAreaLocation.X);
			if (time < 0)
			{
				time = 0;
			}
			if (time > length)
			{
				time = length;
			}
			return (uint)time;
		}

		private Rectangle SliderRectangle()
		{
			int x = TimeToX(nowTime) - SliderWidth / 2;
			return new Rectangle(x, 0, SliderWidth, this.Height);
		}

		#endregion

		#region 部分削除

		/// <summary>
		/// 部分削除中の表示を開始します。開始時の再生時刻から現在の再生時刻までを削除範囲として描きます。
		/// </summary>
		public void StartPartialErase()
		{
			partialErase = true;
			// Only the start is fixed here; the other end follows nowTime. The paint code orders
			// the two ends, so a range made while moving backwards also draws.
			eraseStartTime = nowTime;
			Invalidate();
		}

		/// <summary>
		/// 部分削除中の表示を終了します。
		/// </summary>
		public void EndPartialErase()
		{
			partialErase = false;
			Invalidate();
		}

		#endregion

		#region 描画

		private void Indicator_Resize(object sender, EventArgs e)
		{
			IndicatorWidth = Math.Max(0, this.Width - SliderWidth);
			Invalidate();
		}

		private void Indicator_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// The bar fills the lower half. For an odd height such as 21, the top part is 10
			// pixels and the bar 11. The background is drawn even when length is 0.
			int half = this.Height / 2;
			int barHeight = this.Height - half;
			Point origin = DrawAreaLocation;

			if (_backImage != null)
			{
				g.DrawImage(_backImage, origin.X, half, IndicatorWidth, barHeight);
			}
			if (length == 0)
			{
				return;
			}

			long start = VisibleStart();
			long end = start + VisibleSpan();
			// Clamped to the axis so the played part never runs past either end when nowTime lies
			// outside the window.
			int nowX = Math.Max(origin.X, Math.Min(TimeToX(nowTime), origin.X + IndicatorWidth));
			if (_imgTimeLine != null && nowTime > start)
			{
				g.DrawImage(_imgTimeLine, origin.X, half, nowX - origin.X, barHeight);
			}

			foreach (DSS.DssFormat.DssVerbalComment comment in _stVerbalComments)
			{
				// Comments wholly outside the window are skipped. Partly visible ones are cut to
				// the axis, and a width of at least 1 keeps very short ones visible.
				if (comment.EndTime < start || comment.StartTime > end || _imgVerbalComment == null)
				{
					continue;
				}
				int x1 = Math.Max(origin.X, TimeToX(comment.StartTime));
				int x2 = Math.Min(origin.X + IndicatorWidth, TimeToX(comment.EndTime));
				g.DrawImage(_imgVerbalComment, x1, half, Math.Max(1, x2 - x1), barHeight);
			}

			if (partialErase)
			{
				int x1 = TimeToX(Math.Min(eraseStartTime, nowTime));
				int x2 = TimeToX(Math.Max(eraseStartTime, nowTime));
				using (SolidBrush brush = new SolidBrush(cERASE_COLOR))
				{
					g.FillRectangle(brush, x1, half, Math.Max(1, x2 - x1), barHeight);
				}
			}

			if (_imgIndexMark != null)
			{
				foreach (float mark in _fltIndexMarks)
				{
					if (mark < start || mark > end)
					{
						continue;
					}
					int x = TimeToX((long)mark) - _imgIndexMark.Width / 2;
					g.DrawImage(_imgIndexMark, x, this.Height - _imgIndexMark.Height);
				}
			}

			Image slider = _imgPlayPosition;
			if (sliderDrag && _imgPlayPositionMouseDown != null)
			{
				slider = _imgPlayPositionMouseDown;
			}
			else if (mouseOverSlider && _imgPlayPositionMouseOver != null)
			{
				slider = _imgPlayPositionMouseOver;
			}
			// In a zoomed view the window can exclude nowTime, and then no slider is drawn.
			if (slider != null && nowTime >= start && nowTime <= end)
			{
				g.DrawImage(slider, SliderRectangle());
			}
		}

		#endregion

		#region マウス

		private void Indicator_MouseDown(object sender, MouseEventArgs e)
		{
			if (eventDisable || e.Button != MouseButtons.Left || length == 0)
			{
				return;
			}
			// A press on the slider starts a drag without moving it; the time changes only on the
			// moves that follow.
			if (SliderRectangle().Contains(e.Location))
			{
				sliderDrag = true;
				NotifyDragStart();
				Invalidate();
				return;
			}
			// nowTime is left unchanged; the receivers of the event decide whether to move to the
			// reported time.
			otherPositionArgs.Value = XToTime(e.X);
			if (OtherPositionChange != null)
			{
				OtherPositionChange(this, otherPositionArgs);
			}
		}

		private void Indicator_MouseMove(object sender, MouseEventArgs e)
		{
			bool over = SliderRectangle().Contains(e.Location);
			if (over != mouseOverSlider)
			{
				mouseOverSlider = over;
				Invalidate();
			}
			if (eventDisable || !sliderDrag)
			{
				return;
			}

			// 拡大表示で表示範囲からはみ出した分は、表示範囲をずらす量として通知する
			if (_enumScale != TimeDomain.enumScale.Full)
			{
				int left = DrawAreaLocation.X;
				int right = left + IndicatorWidth;
				// For an axis from 5 to 205, an e.X of -15 gives -20 and an e.X of 230 gives 25.
				// The event is raised again on every move while the pointer stays outside.
				int diff = (e.X < left) ? e.X - left : (e.X > right) ? e.X - right : 0;
				if (diff != 0)
				{
					diffXArgs.Value = diff;
					if (DiffXPositionChange != null)
					{
						DiffXPositionChange(this, diffXArgs);
					}
				}
			}

			uint time = XToTime(e.X);
			if (time == nowTime)
			{
				return;
			}
			// Set through the field rather than NowTime, so the Invalidate below is the only
			// repaint; both change events carry the same time.
			nowTime = time;
			this.valueChangeArgs.Value = time;
			OnValueChanged(this.valueChangeArgs);
			this.guiPositionChangeArgs.Value = time;
			OnGUIPositionChanged(this.guiPositionChangeArgs);
			Invalidate();
		}

		private void Indicator_MouseUp(object sender, MouseEventArgs e)
		{
			if (!sliderDrag)
			{
				return;
			}
			sliderDrag = false;
			NotifyDragEnd();
			Invalidate();
		}

		private void Indicator_MouseLeave(object sender, EventArgs e)
		{
			if (mouseOverSlider)
			{
				mouseOverSlider = false;
				Invalidate();
			}
		}

		#endregion
	}
}
