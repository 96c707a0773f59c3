/*
 * Draws a horizontal time ruler with short and long tick images and H:MM:SS labels. SetTimeScale
 * picks the milliseconds per tick (rate). CalcNum and CalcInterval then turn that into tick times
 * (num) and a pixel spacing (interval). The Position and DiffPosition setters call
 * CalcTimeScaleValueToDisplay, which scrolls the ruler by a whole-tick offset (diffIndex) and a
 * pixel offset (diffX), and it invalidates only when those change. TimeScale_Paint reads all of
 * this state, so every path that changes rate or Width must recompute it before the next paint.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 時間単位のスケールを表示するためのコントロール
	/// </summary>
	public class TimeScale: ScaleBase
	{
		/// <summary>スケールのY座標位置</summary>
		private const int cSCALE_Y = 0;
		/// <summary>短スケール高さ</summary>
		private const int cSCALE_HEIGHT_SHORT = 3;
		/// <summary>長スケール高さ</summary>
		private const int cSCALE_HEIGHT_LONG = 11;
		/// <summary>文字表記のY座標位置</summary>
		private const int cMERGE_TEXT_Y = 2;
		/// <summary>文字表記のX座標位置</summary>
		private const int cMERGE_TEXT_X = 1;
		/// <summary>描画領域に表示する最大の目盛り数</summary>
		private const int cMAX_OF_NUM = 61;                     //最大６０個のスケールで表示する
		/// <summary>
		/// Ticks kept to the left of the visible area; with the 61 visible ticks they size num at
		/// 71 entries, and num[10] is the first visible tick.
		/// </summary>
		private const int cMAX_OF_UNVISIBLE_NUM = 10;           //見えない部分のスケールの個数

		/// <summary>１間隔の時間値</summary>
		private double interval = 0;
		/// <summary>１レートのグラフ移動領域（Ｘ軸）</summary>
		private uint rate = 1000;
		/// <summary>表示する目盛り数</summary>
		private uint maxOfNum = 0;
		/// <summary>目盛り描画位置補正</summary>
		private long[] num = new long[cMAX_OF_NUM + cMAX_OF_UNVISIBLE_NUM];
		/// <summary>差分目盛り番号</summary>
		private uint diffIndex = 0;
		/// <summary>差分Ｘ位置</summary>
		private uint diffX = 0;

		/// <summary>描画用ペン</summary>
		Pen graphPen = new Pen(Color.FromArgb(123, 123, 123), 1);
		/// <summary>縮尺による目盛の設定値テーブル</summary>
		private structConvert[] convertTable = new structConvert[4];
		/// <summary>最大時間テーブル</summary>
		private uint[] maxTimeTable = new uint[] { 60 * 1000,
												120 * 1000, 
												360 * 1000,
												720 * 1000 };
		/// <summary>１テーブル当たりの時間表示テーブル（１００ｍｓ＝１００ｍｓ）</summary>
		private uint[] intervalTable = new uint[] { 1 * 1000,
												    2 * 1000,
												    6 * 1000,
												    12 * 1000,
												    36 * 1000 };

		/// <summary>字体</summary>
		Font font = new Font( "Segoe UI", 10, GraphicsUnit.Pixel);
		/// <summary>テキスト色</summary>
		SolidBrush textBrush = new SolidBrush(Color.FromArgb(System.Convert.ToInt32("61", 16), System.Convert.ToInt32("62", 16), System.Convert.ToInt32("66", 16)));

		/// <summary>
		/// Images drawn for every tenth tick and for the other ticks; they are loaded once in the
		/// constructor.
		/// </summary>
		Image TimescaleLongImg;
		Image TimescaleShortImg;

		/// <summary>
		/// TimeScaleのコンストラクタ
		///     ウィンドウを初期化する。
		/// </summary>
		public TimeScale()
		{
			//Windowコンポーネントの生成・初期化
			InitializeComponent();

			// Runs before the images load and before Resize is hooked, so num and interval already
			// hold values at the first paint.
			InitData();

			TimescaleLongImg = Accessor.GetImage("Timescale_long");
			TimescaleShortImg = Accessor.GetImage("Timescale_short");

			// interval depends on Width, so each resize reruns SetTimeScale with the current
			// scale.
			Resize += new EventHandler(TimeScale_Resize);
		}

		private void TimeScale_Resize(object sender, EventArgs e)
		{
			// In Full mode this also resets diffIndex and diffX to 0.
			SetTimeScale(_enumScale);
		}

		public override long DiffPosition
		{
			set
			{
				diffPosition = value;
				CalcTimeScaleValueToDisplay(false);
			}
			get
			{
				return diffPosition;
			}
		}
		/// <summary>
		/// In Full mode the whole length fits on the ruler, so a new position is stored but never
		/// scrolls the ticks.
		/// </summary>
		public override uint Position
		{
			set
			{
				if (position == value)
					return;

				position = value;

				if (_enumScale == TimeDomain.enumScale.Full)
					return;

				CalcTimeScaleValueToDisplay(false);
			}
			get
			{
				return position;
			}
		}
		/// <summary>
		/// コントロールに対する表示データを算出
		///  差異・・・以前の値と比較して変更があった場合に、再描画を行います。
		/// </summary>
		/// <param name="redraw">TrueならInvalidate()を実行</param>
		private void CalcTimeScaleValueToDisplay(bool redraw)
		{
			// Half a window of 60 tick gaps in milliseconds, e.g. rate 1000 gives 30000; the
			// current time is kept centred once it is past this point.
			uint uintHalfMaxOfNum = rate * ((uint)cMAX_OF_NUM - 1) / 2;

			uint tmpDiffIndex = diffIndex;
			uint tmpDiffX = diffX;

			// The same cast to uint and subtraction decide all three cases below.
			uint uintPosition = (uint)(position - diffPosition);
			uint tmpLength = length;

			// While recording in a zoomed scale the end is unknown, so a maximal length keeps the
			// end-pinned branch from being taken.
			if (recordMode && _enumScale != TimeDomain.enumScale.Full)
				tmpLength = uint.MaxValue;

			if (uintPosition <= uintHalfMaxOfNum)
			{
				//先頭位置
				diffIndex = 0;
				diffX = 0;
			}
			else if (tmpLength - uintPosition <= uintHalfMaxOfNum)
			{
				//最後尾位置
				uint uintSubtractTime = 0;
				// Pins the window to the last 60 ticks: length minus 2×half, floored at 0 by doing
				// the math in long.
				long _val = (long)tmpLength;
				_val -= uintHalfMaxOfNum * 2;
				if (_val < 0)
					uintSubtractTime = 0;
				else
					uintSubtractTime = (uint)_val;
				if ((uintSubtractTime % rate) == 0)
				{
					//１メモリ単位に丁度にあう場合は、Ｘ値を０にする。
					diffIndex = uintSubtractTime / rate;
					diffX = 0;
				}
				else
				{
					diffIndex = uintSubtractTime / rate;
					// Remainder in ms scaled to pixels, assuming 60 tick gaps span the width, e.g.
					// rate 1000, Width 360 and remainder 500 give 500*360/1000/60 = 3 px.
					diffX = (uint)((uintSubtractTime % rate) * Width / rate / 60);
				}
			}
			else
			{
				//中間位置
				uint uintSubtractTime = uintPosition - uintHalfMaxOfNum;
				// Middle case, e.g. rate 1000 and position 45500: subtract 15500, so diffIndex is
				// 15 and diffX is 3 px at Width 360.
				if (uintSubtractTime == 0)
				{
					diffIndex = 0;
					diffX = 0;
				}
				else
				{
					diffIndex = uintSubtractTime / rate;
					diffX = (uint)((uintSubtractTime % rate) * Width / rate / 60);
				}
			}

			//描画位置の差異がある場合に再描画
			if (tmpDiffIndex != diffIndex || tmpDiffX != diffX)
			{
				// The labels in num depend on diffIndex, so they are rebuilt before the repaint.
				CalcNum(rate, _enumScale);
				Invalidate(true);
			}
			else
			{
				if (redraw)
					Invalidate(true);
			}
		}

		/// <summary>
		/// 取集モードによる縮尺を行います
		/// </summary>
		/// <param name="scale">取集モード</param>
		public override void SetTimeScale(TimeDomain.enumScale scale)
		{
			switch (scale)
			{
				//収集データ全体
				case TimeDomain.enumScale.Full:
					{
						// Below 100 ms of data the rounding below is skipped, and a fixed 100 ms
						// tick is used with the interval set to the full width.
						if (length >= 100)
						{
							// 0～10か0～60、つまり10ｍｓ間隔か100ｍｓ間隔か
							uint[] unitTime = new uint[] { 100, 1000, 3000, 6000, 60000, 360000 };

							//６０で割あると全データを表示します
							rate = length / cMAX_OF_NUM;

							//最大目盛数
							for (int cnt = 1; cnt < unitTime.Length; cnt++)
							{
								// Finds the first unit larger than rate and rounds rate up to a
								// multiple of the unit before it, e.g. length 200000 gives rate
								// 3278, rounded up to 6000 with unit 3000. A rate of 360000 or
								// more is left unrounded.
								if (rate < unitTime[cnt])
								{
									uint unitTmp = unitTime[cnt - 1];
									rate = rate / unitTmp * unitTmp + (uint)((rate % unitTmp > 0) ? unitTmp : 0);
									break;
								}
							}

							// Keeps at least 100 ms per tick when length / 61 is tiny.
							rate = Math.Max(rate, unitTime[0]);

							// Only as many ticks as the data needs, e.g. 200000 / 6000 + 1 = 34.
							// The check below keeps the writes inside the 71-entry num.
							maxOfNum = length / rate + 1;
							for (int cnt = 0; cnt < maxOfNum + cMAX_OF_UNVISIBLE_NUM; cnt++)
							{
								if (cnt < num.Length)
									num[cnt] = (cnt - cMAX_OF_UNVISIBLE_NUM) * rate;
							}
							CalcInterval(scale);
						}
						else
						{
							rate = 100;
							CalcNum(rate, scale);
						}

						// Full mode never scrolls, so any offset from a zoomed scale is cleared.
						diffIndex = 0;
						diffX = 0;
					}
					break;
				//倍率計算(１ｓ＝２００ｍｓ)
				case TimeDomain.enumScale.Minitus1:
					{
						rate = 1 * 1000;
						CalcNum(rate, scale);
					}
					break;
				//倍率計算(１０ｓ＝２００ｍｓ)
				case TimeDomain.enumScale.Minitus10:
					{
						rate = 10 * 1000;
						CalcNum(rate, scale);
					}
					break;
				//倍率計算(３０ｓ＝２００ｍｓ)
				case TimeDomain.enumScale.Minitus30:
					{
						rate = 30 * 1000;
						CalcNum(rate, scale);
					}
					break;
				//倍率計算(１ｍ＝２００ｍｓ)
				case TimeDomain.enumScale.Minitus60:
					{
						rate = 60 * 1000;
						CalcNum(rate, scale);
					}
					break;
			}

			//倍率タイプを保持
			_enumScale = scale;

			// Full mode repaints directly. The zoomed scales recompute the scroll offsets and
			// force a repaint even if the offsets did not change.
			if (scale == TimeDomain.enumScale.Full)
			{
				Invalidate(true);
			}
			else
			{
				//描画位置の差分を計算
				//１時間以上の縮尺の場合の再計算
				CalcTimeScaleValueToDisplay(true);
			}

		}

		/// <summary>
		/// データの初期化
		/// </summary>
		private void InitData()
		{
			//スケール分を算出(データ全体表示用)
			interval = 0;
			rate = 1000;
			maxOfNum = 0;
			_enumScale = TimeDomain.enumScale.Full;

			diffIndex = 0;
			diffX = 0;

			//------------スケールテーブル初期化------
			for (int cnt = 0; cnt < convertTable.Length; cnt++)
			{
				// Only the first four entries of intervalTable are copied, one per convertTable
				// slot.
				convertTable[cnt] = new structConvert();
				convertTable[cnt].maxTime = maxTimeTable[cnt];
				convertTable[cnt].interval = intervalTable[cnt];
			}


			//------------倍率を初期値にセット(全体表示用)------
			//------------   設定しないと初回描画でするでエラー発生 メモリ表示で9.000000とか------
			CalcNum(rate, _enumScale);
		}

		/// <summary>
		/// 縮尺切換時に目盛A,B,C・・Hの時間(mS)を算出
		/// </summary>
		/// <param name="uintRate">レート値</param>
		/// <param name="scale">倍率タイプ</param>
		private void CalcNum(uint uintRate, TimeDomain.enumScale scale)
		{
			maxOfNum = cMAX_OF_NUM;
			rate = uintRate;

			//１目盛は１０項目なので、１０項目を表示する。
			for (int cnt = 0; cnt < maxOfNum + cMAX_OF_UNVISIBLE_NUM; cnt++)
			{
				// Tick times start 10 ticks before the scrolled index, e.g. diffIndex 15 and rate
				// 1000 give num[0] = 5000 and num[10] = 15000. When diffIndex is below 10 the
				// leading entries are negative, and the paint code leaves them unlabelled.
				num[cnt] = (diffIndex + (cnt - cMAX_OF_UNVISIBLE_NUM)) * rate;
			}
			
			// Gets the scale explicitly because _enumScale is assigned only after this runs in
			// SetTimeScale.
			CalcInterval(scale);
		}

		/// <summary>
		/// 時間単位スケールの間隔を計算
		/// </summary>
		/// <param name="scale">倍率タイプ</param>
		private void CalcInterval(TimeDomain.enumScale scale)
		{
			//スケールの左右両端のマージンを取る。
			uint uintScaleLength = (uint)(this.Size.Width - graphPen.Width * 2);

			// Full mode spaces the ticks by rate/length of the usable width, e.g. 358*6000/200000
			// ≈ 10.74 px. The zoomed scales use 60 equal gaps, e.g. 358/60 ≈ 5.97 px.
			if (scale == TimeDomain.enumScale.Full)
			{
				//全体倍率
				if (length >= 100)
				{
					//縮尺に合わせて間隔を調整
					interval = (double)uintScaleLength * rate / (double)length;
				}
				else
				{
					//コントロールの幅長にする。
					interval = uintScaleLength;
				}
			}
			else
			{
				//各縮尺
				//取集時間が６０時間未満の場合は、実ファイルオープンレートに切り替わるため、Max-1で割る。
				interval = (double)uintScaleLength / (maxOfNum - 1);
			}
		}

		/// <summary>グラフ時間(ms)から実数にして返す</summary>
		private String GetTimeString(long time)
		{
			long rest, tempRest;

			// ms → sec
			rest = time / 1000;

			// sec → hour
			tempRest = rest;
			// Milliseconds are truncated and hours do not wrap, e.g. 3723500 ms gives 3723 s,
			// which is 1 h, 2 min and 3 s.
			uint hourRest = (uint)rest / 3600;
			rest = tempRest - (hourRest * 3600);

			// sec → min
			tempRest = rest;
			uint minRest = (uint)rest / 60;
			rest = tempRest - (minRest * 60);

			uint secRest = (uint)rest;

			// Gives "1:02:03" for that example.
			return string.Format("{0:0}:{1:00}:{2:00}", hourRest, minRest, secRest);
		}

		/// <summary>
		/// Paintイベント
		///     スケール線や数値を描画する。
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">イベントハンドラ</param>
		private void TimeScale_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{
			// Starts 10 intervals left of the pen margin, so num[0..9] fall off-screen and num[10]
			// sits at the left edge.
			double pX = (double)graphPen.Width - interval * 10;
			uint uintGraphicsWidth = (uint)(Size.Width - graphPen.Width);

			RectangleF rect = new RectangleF();
			rect.Y = cMERGE_TEXT_Y;
			rect.Height = Size.Height - cMERGE_TEXT_Y;

			for (int index = 0; index < maxOfNum + 10; index++)
			{
				// Rounded to the nearest pixel and shifted left by the sub-tick scroll. A tick is
				// long when its absolute number (diffIndex + index - 10) is a multiple of 10,
				// matching the time stored in num[index].
				long pX2 = ((long)(pX + 0.5)) - diffX;

				//１０目盛あたり一つのスケールを表示する。
				//ただし、表示位置がコントロールの端の場合は、
				//少し前のスケールが出てくるため、除外する。
				if ((index - 10 + diffIndex) % 10 == 0)
				{
					//長目盛表示
					if (pX2 >= graphPen.Width)
						e.Graphics.DrawImage(TimescaleLongImg, (float)pX2, cSCALE_Y, TimescaleLongImg.Width, TimescaleLongImg.Height);

					//数値テキスト表示
					if (index <= num.Length && num[index] >= 0)
					{
						// The label is placed just right of the long tick and clipped to the
						// remaining width of the control.
						String text = GetTimeString(num[index]);

						e.Graphics.MeasureString(text, font);

						//コントロールの端に表示位置がありすぎる場合は、表示しない
						//数値を表示する場合に隣の数値と重ならない
						if ((int)pX + 1 <= uintGraphicsWidth)
						{
							rect.X = (float)(pX2 + cMERGE_TEXT_X);
							rect.Width = uintGraphicsWidth - rect.X;
							e.Graphics.DrawString(text, font, textBrush, rect);
						}
					}
				}
				//その他の目盛の場合
				else
				{
					//短目盛表示
					if (pX2 >= graphPen.Width)
						e.Graphics.DrawImage(TimescaleShortImg, (float)pX2, cSCALE_Y, TimescaleShortImg.Width, TimescaleShortImg.Height);
				}

				// Accumulates as a double so the fractional spacing does not drift across 70
				// ticks.
				pX += interval;
			}
		}
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// TimeScale
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
			this.Margin = new System.Windows.Forms.Padding(4, 4, 4, 4);
			this.Name = "TimeScale";
			this.Size = new System.Drawing.Size(360, 16);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.TimeScale_Paint);
			this.ResumeLayout(false);

		}
		#endregion
	}
}
