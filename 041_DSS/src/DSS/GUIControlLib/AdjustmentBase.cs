/*
 * Lets the user pick one of a fixed list of positions, each pairing a pixel X with a value, and
 * reports changes through a ValueChanged event. Derived classes fill the points array in
 * InitPoint, which the constructor calls after InitData has reset it to null. The current choice
 * is pointIndex. It moves by pressing and dragging in a band of the control, by clicking the scale
 * picture, by the up and down buttons with a timer that repeats while one is held, or by setting
 * InitValue. Resizing to at least 100 pixels wide builds the scale and buttons and sets
 * extensionFlag, and shrinking to 38 or less removes them. A change of value invalidates
 * rSCALE_RECT, copies the value into one shared argument object and raises the event.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	#region Class
	/// <summary>
	/// 値の変更イベントの引数クラス
	/// </summary>
	public class ValueChangedEventArgs : EventArgs
	{
		/// <summary>
		/// 値
		/// </summary>
		private long valueLong;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public ValueChangedEventArgs()
		{
		}

		/// <summary>
		/// 値
		/// </summary>
		public long Value
		{
			// Value is a long, although AdjustmentBase fills it from int point values.
			get {return valueLong;}
			set {valueLong = value;}
		}
	}

	/// <summary>
	/// 調整base画面のイベント定義クラス
	/// </summary>
	public class EventBase : UserControl
	{
		/// <summary>
		/// 値の変更でのイベント定義
		/// </summary>
		/// <param name="sender">イベント送信オブジェクト</param>
		/// <param name="e">値の変更イベント 必要引数</param>
		public delegate void ValueChangedEventHandler(object sender,ValueChangedEventArgs e);

		/// <summary>
		/// 値の変更の変数
		/// </summary>
		protected ValueChangedEventArgs valueChangeArgs;
		/// <summary>
		/// 値の変更のイベント
		/// </summary>
		private event ValueChangedEventHandler valueChanged;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// 値の変更のイベント
		/// </summary>
		public event ValueChangedEventHandler ValueChanged
		{
			// Handlers are kept in the private valueChanged field, so raising them goes through
			// OnValueChanged.
			add {this.valueChanged += value;}
			remove {this.valueChanged -= value;}
		}

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public EventBase()
		{
			// This design allows the designer to use the control
			InitializeComponent();

			// One argument object is created here and reused for every raise. Derived code
			// overwrites its Value before each call, so a handler that keeps the object later sees
			// newer values.
			valueChangeArgs = new ValueChangedEventArgs();
		}
		/// <summary>
		/// イベント起動のメソッド
		/// </summary>
		/// <param name="e">値の変更のイベント</param>
		protected void OnValueChanged(ValueChangedEventArgs e)
		{
			// With no handler attached the delegate is null, and invoking it would throw, so the
			// raise is skipped.
			if( this.valueChanged != null )
			{
				// Handlers receive this control as sender together with the shared argument
				// object.
				valueChanged(this,e);
			}
		}
	
		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			// Only the designer container's components are disposed above, and base.Dispose then
			// releases the control itself.
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// EventBase
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Name = "EventBase";
			this.ResumeLayout(false);

		}
		#endregion
	}

	/// <summary>
	/// 調整base画面に紐づくタイマクラス
	/// </summary>
	public class ButtonTimer : System.Windows.Forms.Timer
	{
		/// <summary>
		/// 調整base画面
		/// </summary>
		private AdjustmentBase _cAdjustmentBase;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="adfustment">調整base画面</param>
		public ButtonTimer(AdjustmentBase adfustment)
		{
			// The timer only stores the given control and exposes it through Adjustment; it
			// starts, stops and subscribes to nothing here.
			_cAdjustmentBase = adfustment;
		}

		/// <summary>
		/// 調整base画面
		/// </summary>
		public AdjustmentBase Adjustment
		{
			// Read-only, so the control is fixed at construction.
			get {return _cAdjustmentBase;}
		}
	}

	/// <summary>
	/// TBarの調整base画面クラス
	/// </summary>
	public class AdjustmentBase : EventBase
	{
		#region private field
		/// <summary>
		/// 定数
		/// </summary>
		private int cX_CENTER = 19;

		/// <summary>
		/// 定数
		/// </summary>
		private int cCENTER_LINE_Y = 62;

		/// <summary>
		/// 定数
		/// </summary>	
		private int cMOUSE_CLICK_RANG_TOP = 63;

		/// <summary>
		/// 定数
		/// </summary>
		private int cMOUSE_CLICK_RANG_BOTTOM = 77;

		/// <summary>
		/// 定数
		/// </summary>
		private int cINVALIDATE_Y = 40;
		
		/// <summary>
		/// 定数
		/// </summary>
		private int cMOUSE_CLICK_X_MERGE = 2;

		/// <summary>
		/// 定数
		/// </summary>
		private int cVALUE_Y_CENTER = 50;

		/// <summary>
		/// 表示タイマ　長いインターバル　単位：ms
		/// </summary>
		private int cTIMER_INTERVAL_SLOW = 500;

		/// <summary>
		/// 表示タイマ　スフートインターバル　単位：ms
		/// </summary>
		private int cTIMER_INTERVAL_HIGHT = 20;

		/// <summary>
		/// 長いインターバルの回数
		/// </summary>
		private int cTIMER_INTERVAL_SLOW_TIMES;

		/// <summary>
		/// タイマの回数
		/// </summary>
		private int intervalTimes;

		/// <summary>
		/// ポイント　構造体クラス
		/// </summary>
		protected struct structPoint
		{
			/// <summary>
			/// x is a pixel position in this control's client coordinates and is compared with
			/// mouse X in GetPosition; realValue is what Current, InitValue and the event report.
			/// </summary>
			private int x;
			private int realValue;
			
			public int X
			{
				get	{ return x; }
				set	{ x = value; }
			}

			public int Value
			{
				get	{ return realValue; }
				set	{ realValue = value; }
			}
		}

		/// <summary>
		/// ポイント保存の配列　
		/// </summary>
		protected structPoint[] points;

		/// <summary>
		/// ラインの色
		/// </summary>
		private Pen graphPen;


		/// <summary>
		/// 文字列のフォント
		/// </summary>
		private Font font;

		/// <summary>
		/// 文字列のブラシ
		/// </summary>
		protected Brush valueBrush;

		/// <summary>
		/// マウスが押されているかどうか
		/// </summary>
		private bool push;

		/// <summary>
		/// 現在選択されているポイントのインデックス
		/// </summary>
		protected int pointIndex;

		/// <summary>
		/// when not using,mark does not drawing
		/// </summary>
		protected bool lineOn;

		/// <summary>
		/// 調整イメージ
		/// </summary>
		private Image indicater;

		/// <summary>
		/// 上ボタンが押されているかどうか　
		/// </summary>
		private bool upPushed;

		/// <summary>
		/// 下ボタンが押されているかどうか
		/// </summary>
		private bool downPushed;

		/// <summary>
		/// 調整rect
		/// </summary>
		private Rectangle rSCALE_RECT;

		#endregion

		#region public & protected

		/// <summary>
		/// シークバーの背景
		/// </summary>
		protected Image backImage;

		/// <summary>
		/// 音量up
		/// </summary>
		protected ImageButton upButton;

		/// <summary>
		/// 音量down
		/// </summary>
		protected ImageButton downButton;			

		/// <summary>
		/// 目盛りのピクチャボックス
		/// </summary>
		protected PictureBox scale;

		/// <summary>
		/// 目盛りの画像
		/// </summary>
		protected Image scaleImage;

		/// <summary>
		/// 拡張表示フラグ
		/// </summary>
		protected bool extensionFlag;

		#endregion

		/// <summary>
		/// 必要なデザイン変数
		/// </summary>
		private System.ComponentModel.IContainer components;

		/// <summary>
		/// 上下button押しのタイマ  
		/// </summary>
		private System.Windows.Forms.Timer timer;

		/// <summary>
		/// Created in InitializeComponent and moved by Resize between (0,7) and (31,7). A left
		/// press on it while collapsed calls ShowFroatingForm.
		/// </summary>
		protected ImageButton iconButton;

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public AdjustmentBase()
		{
			// InitializeComponent sets the 38x80 size that InitData uses for rSCALE_RECT, and
			// InitData nulls points before InitPoint can fill it. Because InitPoint is virtual and
			// called here, an override runs before the derived constructor's own body.
			InitializeComponent();
			InitData();
			InitPoint();
		}
	
		#region property
		/// <summary>
		/// 背景の画像
		/// </summary>
		public override Image BackgroundImage
		{
			// Only the getter is overridden, so reads return backImage, which InitData sets to
			// null, while assignments still go to the base property.
			get 
			{
				return backImage;
			}
		}

		/// <summary>
		/// DrawValue draws this text. The base returns an empty string, so no text shows unless a
		/// derived class overrides it.
		/// </summary>
		protected virtual string ValueName
		{
			get {return "";}
		}
		
		protected virtual Brush ValueBrush
		{
			get {return valueBrush;}
		}

		/// <summary>
		/// Current value
		/// </summary>
		public int Current
		{
			get
			{
				// With no points the getter logs and returns -1 instead of throwing. X behaves the
				// same, and Paint passes that -1 on as the indicator position.
				if (points == null || points.Length == 0)
				{
					Log.Output(Log.LogType.Error, "AdjustmentBase", "Current", "内部points配列が存在しません。");
					return -1;
				}
				// The methods of this class keep pointIndex within 0 to points.Length - 1, so this
				// index is in range once points is filled.
				return points[pointIndex].Value;
			}
		}

		/// <summary>
		/// X value
		/// </summary>
		public int X
		{
			get
			{
				if (points == null || points.Length == 0)
				{
					Log.Output(Log.LogType.Error, "AdjustmentBase", "X", "内部points配列が存在しません。");
					return -1;
				}
				return points[pointIndex].X;
			}
		}
		#endregion

		/// <summary>
		/// 値の調整rect
		/// </summary>
		public Rectangle BrashValue
		{
			// Exposes the repaint rectangle, which the InitValue setter passes to Invalidate.
			get {return rSCALE_RECT;}
		}


		#region Implement
		/// <summary>
		/// points配列の初期化
		/// </summary>
		protected virtual void InitPoint()
		{
		
		}

		/// <summary>
		/// 値の描きます
		/// </summary>
		/// <param name="g">Graphicsの描き表面</param>
		private void DrawValue(Graphics g)
		{
			// The text is centered on (cX_CENTER, cVALUE_Y_CENTER). With cX_CENTER 19 and a string
			// 30 pixels wide, drawing starts at x = 4; in the widened layout cX_CENTER is 50.
			SizeF valueSize = g.MeasureString((ValueName), font);
			g.DrawString((ValueName), font, ValueBrush, cX_CENTER - valueSize.Width / 2, cVALUE_Y_CENTER - valueSize.Height / 2);
			
		}

		/// <summary>
		/// マウス位置の調整
		/// </summary>
		/// <param name="intX">マウスX値</param>
		/// <returns></returns>
		private int GetPosition(int intX)
		{
			// Positions more than cMOUSE_CLICK_X_MERGE (2) pixels outside the first or last point
			// return -1 and leave pointIndex unchanged. With points at X 20 and 80, x = 17 is
			// rejected, while x = 18 passes and snaps to index 0.
			if (points[0].X - cMOUSE_CLICK_X_MERGE > intX ||
				points[points.Length - 1].X + cMOUSE_CLICK_X_MERGE < intX)
			{
				return -1;
			}
			else
			{

				//左クリックLimit値以下
				if (intX <= points[0].X)
				{
					pointIndex = 0;
				}
				//右クリックLimit値以上
				else if (intX >= points[points.Length - 1].X)
				{
					pointIndex = points.Length - 1;
				}
				//通常範囲内
				else
				{
					int i = 0;
					// Searches for the segment where points[i].X <= x < points[i+1].X, so X values
					// must rise with the index. The method writes pointIndex itself instead of
					// only returning a result.
					for (; i < points.Length - 1; i++)
					{
                        // The nearer end of the segment wins and ties go right. For points at 20
                        // and 30 the middle is 25, so x = 24 selects i and x = 25 selects i + 1.
                        if (points[i].X <= intX && intX < points[i + 1].X)
						{
							//中間地の計算
							int intMiddle = (points[i].X + points[i + 1].X) / 2;

							//左
                            if (intX < intMiddle)
							{
								pointIndex = i;
								break;
							}
							//右
							else
							{
								pointIndex = i + 1;
								break;
							}
						}
					}

                    // No segment contained x, which can only happen when the X values are not in
                    // ascending order; pointIndex then stays as it was.
                    if (i >= points.Length - 1)
                    {
                        return -1;
                    }
				}

			}

			// Returns the chosen point's pixel X, which UpdateView compares with the old X to
			// detect a move.
			return points[pointIndex].X;
		}

		/// <summary>
		/// 値Up操作
		/// </summary>
		public void UpValue()
		{
			// Nothing to step through, so it logs and returns without touching pointIndex or
			// raising the event.
			if (points == null || points.Length == 0)
			{
				Log.Output(Log.LogType.Error, "AdjustmentBase", "UpValue", "内部points配列が存在しません。");
				return;
			}
			// At the last point the call does nothing, so the repeat timer can keep firing while
			// the button is held without raising repeated events.
			if (pointIndex >= points.Length - 1)
			{
				return;
			}
			pointIndex++;
			
			//再描画
			Invalidate(rSCALE_RECT);

			// The value is copied into the shared argument object before the raise, so handlers
			// read the new value.
			valueChangeArgs.Value = points[pointIndex].Value;

			Log.Output(Log.LogType.Info, "AdjustmentBase", "UpValue", "{0}の値が{1}に変わりました", ToString(), valueChangeArgs.Value);

			// Invalidate only queues a repaint, so handlers run before the control is redrawn.
			OnValueChanged(valueChangeArgs);

			//button でpic の設置
			SetButtonVisible();
		}

		/// <summary>
		/// 値Down操作
		/// </summary>
		public void DownValue()
		{
			if (points == null || points.Length == 0)
			{
				Log.Output(Log.LogType.Error, "AdjustmentBase", "DownValue", "内部points配列が存在しません。");
				return;
			}
			// Mirrors UpValue: at index 0 nothing changes and no event is raised.
			if (pointIndex <= 0)
			{
				return;
			}
			pointIndex--;

			//再描画
			Invalidate(rSCALE_RECT);

			valueChangeArgs.Value = points[pointIndex].Value;
			Log.Output(Log.LogType.Info, "AdjustmentBase", "DownValue", "{0}の値が{1}に変わりました", ToString(), valueChangeArgs.Value);
			OnValueChanged(valueChangeArgs);

			//button でpic の設置
			SetButtonVisible();
		}

		/// <summary>
		/// 入力された値(Real)にInitーValue
		/// </summary>
		public int InitValue
		{
			// Unlike Current, the getter does not check points, so points must be filled before it
			// is read.
			get
			{
				return points[pointIndex].Value;
			}
			set
			{
				int tempValue = value;
				// Picks the first point whose Value is at least the given one. With values 0, 10
				// and 20, setting 15 selects index 2, value 20. A value above every point matches
				// none and keeps the previous index.
				for (int i=0;i<points.Length;i++)
				{
					if (points[i].Value >= tempValue)
					{
						pointIndex = i;
						break;
					}
				}
				
				//再描画
				Invalidate(BrashValue);

				valueChangeArgs.Value = points[pointIndex].Value;

				Log.Output(Log.LogType.Info, "AdjustmentBase", "InitValue", "{0}の値が{1}に変わりました", ToString(), valueChangeArgs.Value);

				// Raised on every assignment, even when the index did not change.
				OnValueChanged(valueChangeArgs);

				//button でpic の設置
				SetButtonVisible();
			}
		}

		/// <summary>
		/// 初期化
		/// </summary>
		private void InitData()
		{
			//タイマの時間初期化
			intervalTimes = 0;
			// InitPoint fills points after this. Until then Current and X return -1, and the mouse
			// and value methods log and return.
			points = null;
			graphPen = new Pen(Color.DimGray, 1);
			font = new Font("Segoe UI", 10);
			// Each colour component is a two-digit string parsed with base 16, giving red, green
			// and blue in that order.
			valueBrush = new SolidBrush(Color.FromArgb(Convert.ToInt32("61", 16), Convert.ToInt32("62", 16), Convert.ToInt32("66", 16)));
			push = false;
			pointIndex = 0;
			lineOn = true;
			upPushed = false;
			downPushed = false;         
			// Uses the size set by InitializeComponent, 38x80, so this gives the rectangle (0, 40,
			// 38, 40), the part below cINVALIDATE_Y. Resize recomputes it for a new size.
			rSCALE_RECT = new Rectangle(0, cINVALIDATE_Y, this.Size.Width, this.Size.Height - cINVALIDATE_Y);
            backImage = null;
		}

		/// <summary>
		/// 視野の更新
		/// </summary>
		/// <param name="intMouseX">マウスX値</param>
		private void UpdateView(int intMouseX)
		{
			// The old index and X are saved first, because GetPosition overwrites pointIndex
			// directly.
			int oldPos = pointIndex;
			int oldValue = points[pointIndex].X;
			
			int pos = GetPosition(intMouseX);
			// A rejected position returns before SetButtonVisible, so the buttons are left as they
			// are.
			if (pos == -1)
			{
				return;
			}

			// The event fires only when the selection moved, so dragging within one point's zone
			// raises nothing.
			if (oldValue != pos
				|| oldPos != pointIndex)
			{
				//再描画
				Invalidate(rSCALE_RECT);

				valueChangeArgs.Value = points[pointIndex].Value;
				Log.Output(Log.LogType.Info, "AdjustmentBase", "UpdateView", "{0}の値が{1}に変わりました", ToString(), valueChangeArgs.Value);

				OnValueChanged(valueChangeArgs);
			}
			//button でpic の設置
			SetButtonVisible();
		}

		/// <summary>
		/// buttonの表示設置
		/// </summary>
		private void SetButtonVisible()
		{
			// The buttons exist only after Resize has widened the control, hence the null checks.
			// The down button hides at the first point and the up button at the last.
			if (downButton != null)
			{
				if (pointIndex == 0)
				{
					this.downButton.Visible = false;
				}
				else
				{
					this.downButton.Visible = true;
				}
			}
			if (upButton != null)
			{
				// This reads points.Length, so points must be filled whenever upButton exists.
				if (pointIndex == points.Length - 1)
				{
					this.upButton.Visible = false;
				}
				else
				{
					this.upButton.Visible = true;
				}
			}

		}
		#endregion

		#region Event
		/// <summary>
		/// PaintイベントメソッドBase
		/// </summary>
		/// <param name="sender">Paint送信オブジェクト</param>
		/// <param name="e">Paintのイベント引数</param>
		private void AdjustmentBase_Paint(object sender, PaintEventArgs e)
		{
			//見ること能力の数値の描きます
			DrawValue(e.Graphics);

			//ラインの設置　（マウスクリック　ハイライト）
			if (extensionFlag)
			{
				// The indicator image is centered on the current point's X and on cCENTER_LINE_Y
				// (62). It is drawn only in the widened layout, where Resize has loaded indicater.
				e.Graphics.DrawImage(indicater, (X - indicater.Width / 2), (cCENTER_LINE_Y - indicater.Height / 2));
			}
		}

		/// <summary>
		/// 調整BaseのマウスDownイベントメソッド
		/// </summary>
		/// <param name="sender">マウスDown送信オブジェクト</param>
		/// <param name="e">マウスDown引数</param>
		private void AdjustmentBase_MouseDown(object sender, MouseEventArgs e)
		{
			if (points == null || points.Length == 0)
			{
				Log.Output(Log.LogType.Error, "AdjustmentBase", "AdjustmentBase_MouseDown", "内部points配列が存在しません。");
				return;
			}
			//マウスのY位置の判定
			if (e.Y < cMOUSE_CLICK_RANG_TOP ||
				cMOUSE_CLICK_RANG_BOTTOM < e.Y)
			{
				// Presses outside the vertical band 63 to 77, just below the center line at 62,
				// end here.
				return;
			}
			//シークバーの　ボタンがないかどうか　
			if ((downButton == null) && (upButton == null) || (extensionFlag == false))
			{
				// Pressing in the band works only in the widened layout with a button present; in
				// the collapsed layout the icon button takes input instead.
				return;
			}

            UpdateView(e.X);

			// The guard above has already returned when extensionFlag was false, so this test
			// holds whenever it is reached.
			if (extensionFlag)
			{
				indicater = DSS.GUIResourceLib.Accessor.GetImage("Indicater_Mark_On");
				//再描画
				Invalidate(rSCALE_RECT);
			}

			// push is set only after a press inside the band, so MouseMove drags the selection
			// until MouseUp clears it.
			push = true;
		}

		/// <summary>
		/// マウス移動 mark 
		/// </summary>
		/// <param name="sender">マウス移動送信オブジェクト</param>
		/// <param name="e">マウス移動引数</param>
		private void AdjustmentBase_MouseMove(object sender, MouseEventArgs e)
		{
			if (points == null || points.Length == 0)
			{
				Log.Output(Log.LogType.Error, "AdjustmentBase", "AdjustmentBase_MouseMove", "内部points配列が存在しません。");
				return;
			}
			// Without a valid press first, moves are ignored. After one, each move reselects the
			// point nearest the cursor, so the control works as a drag slider.
			if (!push)
			{
				return;
			}
            
			//mouse position detected, mark drown
			UpdateView(e.X);

		}

		/// <summary>
		/// AdjustmentBaseのマウスUpイベントメソッド
		/// </summary>
		/// <param name="sender">マウスUp送信オブジェクト</param>
		/// <param name="e">マウスUp引数</param>
		private void AdjustmentBase_MouseUp(object sender, MouseEventArgs e)
		{
			// Clears the drag flag on any button release, wherever the press started.
			push = false;
			if (extensionFlag)
			{
				indicater = DSS.GUIResourceLib.Accessor.GetImage("Indicater_Mark_Normal");	//mark erase
				//再描画
				Invalidate(rSCALE_RECT);
			}
		}

		/// <summary>
		/// up ボタンのMouseDownイベントメソッド
		/// </summary>
		/// <param name="sender">マウスDown送信オブジェクト</param>
		/// <param name="e">マウスDown引数</param>
		private void upButton_MouseDown(object sender, MouseEventArgs e)
		{
			// Only the left button arms auto-repeat, and a null argument passes as a left press.
			if (e != null && e.Button != MouseButtons.Left)
			{
				return;
			}
			upPushed = true;

			//タイマの設置
			this.intervalTimes = 0;
			// A click released within 500 ms (cTIMER_INTERVAL_SLOW) steps once, from
			// upButton_MouseUp. Holding longer adds timer steps.
			this.timer.Interval = cTIMER_INTERVAL_SLOW;
			this.timer.Start();
		}

		/// <summary>
		/// 目盛りのMouseDownイベントメソッド
		/// </summary>
		/// <param name="sender">マウスDown送信オブジェクト</param>
		/// <param name="e">マウスDown引数</param>
		private void scale_MouseDown(object sender, MouseEventArgs e)
		{
			if (points == null || points.Length == 0)
			{
				Log.Output(Log.LogType.Error, "AdjustmentBase", "AdjustmentBase_MouseDown", "内部points配列が存在しません。");
				return;
			}

			// e is relative to the scale picture, so it is mapped through screen coordinates into
			// this control's client space, where the point X values live.
			Point showPoint = this.PointToClient(scale.PointToScreen(new Point(e.X, e.Y)));
            // A scale click jumps to the nearest point without a Y check and without setting push,
            // so it does not start a drag.
            UpdateView(showPoint.X);

			if (extensionFlag)
			{
				indicater = DSS.GUIResourceLib.Accessor.GetImage("Indicater_Mark_On");
				//再描画
				Invalidate(rSCALE_RECT);
			}

		}

		/// <summary>
		/// up ボタンのMouseUpイベントメソッド
		/// </summary>
		/// <param name="sender">マウスUp送信オブジェクト</param>
		/// <param name="e">マウスUp引数</param>
		private void upButton_MouseUp(object sender, MouseEventArgs e)
		{
			if (e != null && e.Button != MouseButtons.Left)
			{
				return;
			}
			// Release always makes one more step, so a held button ends one step past those the
			// timer made.
			UpValue();

			upPushed = false;

			//polling timer stop
			this.timer.Stop();
		}

		/// <summary>
		/// パウンドボタンのDownMouseのイベントメソッド
		/// </summary>
		/// <param name="sender">マウスDown送信オブジェクト</param>
		/// <param name="e">マウスDown引数</param>
		private void downButton_MouseDown(object sender, MouseEventArgs e)
		{
			if (e != null && e.Button != MouseButtons.Left)
			{
				return;
			}
			downPushed = true;

			//タイマの設置
			this.intervalTimes = 0;
			this.timer.Interval = cTIMER_INTERVAL_SLOW;
			this.timer.Start();
		}

		/// <summary>
		/// down ボタンのMouseUpイベントメソッド
		/// </summary>
		/// <param name="sender">マウスDown送信オブジェクト</param>
		/// <param name="e">マウスDown引数</param>
		private void downButton_MouseUp(object sender, MouseEventArgs e)
		{
			if (e != null && e.Button != MouseButtons.Left)
			{
				return;
			}
			// As with the up button, release makes the final step and stops the repeat.
			DownValue();

			downPushed = false;

			//polling timer stop
			this.timer.Stop();
		}


		/// <summary>
		/// タイム mark 
		/// </summary>
		/// <param name="sender">移動送信オブジェクト</param>
		/// <param name="e">移動引数</param>
		private void timer1_Tick(object sender, System.EventArgs e)
		{
			System.Windows.Forms.Timer timer = (System.Windows.Forms.Timer)sender; 

            // The two flags are checked separately, so with both buttons held each tick steps up
            // and then down.
            if(upPushed)
            {
                UpValue();
            }
            if(downPushed)
            {
                DownValue();
            }

			//バイブレーション防止
			if (this.intervalTimes >= cTIMER_INTERVAL_SLOW_TIMES)
			{
				// After cTIMER_INTERVAL_SLOW_TIMES ticks the interval drops to 20 ms and
				// intervalTimes stops counting. That private field is never assigned in this class
				// and stays 0, so the first tick, 500 ms after the press, already switches to the
				// fast rate.
				this.timer.Interval = cTIMER_INTERVAL_HIGHT;
			}
			else
			{
				this.intervalTimes++;
			}
            
        }

		/// <summary>
		/// AdjustmentBase Resize
		/// </summary>
		/// <param name="sender">送信オブジェクト</param>
		/// <param name="e">EventArgs</param>
		private void AdjustmentBase_Resize(object sender,EventArgs e)
		{
			//width size>=100　の場合
            if(this.Width >= 100)
            {
				//extensionFlag　が　falseのとき
				if(!extensionFlag)
				{
					//アイコンのbuted調整
					iconButton.SetBounds(31, 7, 38, 36);

					//indicatorの画像取得
					indicater = DSS.GUIResourceLib.Accessor.GetImage("Indicater_Mark_Normal");
					//scale ピクチャボックスの作る
					scale = new PictureBox();
					// The scale is 74x10. This first Location is replaced below once the icon's
					// center is known.
					scale.Location = new Point(17, 60);
					scale.Name = "scaleImage";
					scale.Size = new Size(74,10);
					scale.Image = this.scaleImage;
					scale.MouseDown += new MouseEventHandler(this.scale_MouseDown);
					// The icon now spans 31 to 69, so dWidth = 31 + 38 / 2.0 = 50 and the scale
					// starts at 50 - 74 / 2.0 = 13, centered under the icon.
					double dWidth = this.iconButton.Location.X + this.iconButton.Width / 2.0f;
					scale.Location = new Point((int)(dWidth - scale.Width / 2.0f),60);

					//up ボタン作成
					upButton = new ImageButton();
					// The names given here let the collapse branch find these controls with
					// Controls.Find.
					upButton.Name = "upButton";
					// The up button sits right of the icon at x 72 to 96 and the down button left
					// at x 4 to 28, both 24x24 at y 13.
					upButton.SetBounds(72, 13, 24, 24);
					upButton.Enabled = true;
					upButton.EnabledSpaceKey = false;
					upButton.TabStop = false;
					upButton.Visible = true;
					upButton.ButtonImageNormal = Accessor.GetImage("Btn_Up_Normal");
					upButton.ButtonImageNormalActive = Accessor.GetImage("Btn_Up_Normal");
					upButton.ButtonImageDown = Accessor.GetImage("Btn_Up_On");
					upButton.ButtonImageDownActive = Accessor.GetImage("Btn_Up_On");
					upButton.ButtonImageHover = Accessor.GetImage("Btn_Up_Ov");
					upButton.ButtonImageHoverActive = Accessor.GetImage("Btn_Up_Ov");
					upButton.Image = Accessor.GetImage("Btn_Up_Normal");
					// Pressing arms the repeat timer, and releasing makes the step.
					upButton.MouseDown += new MouseEventHandler(this.upButton_MouseDown);
					upButton.MouseUp += new MouseEventHandler(this.upButton_MouseUp);
				
					//down ボタン作成
					downButton = new ImageButton();
					downButton.Name = "downButton";
					downButton.SetBounds(4, 13, 24, 24);
					downButton.Enabled = true;
					downButton.EnabledSpaceKey = false;
					downButton.TabStop =false;
					downButton.Visible = true;
					downButton.ButtonImageNormal = Accessor.GetImage("Btn_Down_Normal");
					downButton.ButtonImageNormalActive = Accessor.GetImage("Btn_Down_Normal_Active");
					downButton.ButtonImageDown = Accessor.GetImage("Btn_Down_On");
					downButton.ButtonImageDownActive = Accessor.GetImage("Btn_Down_On_Active");
					downButton.ButtonImageHover = Accessor.GetImage("Btn_Down_Ov");
					downButton.ButtonImageHoverActive = Accessor.GetImage("Btn_Down_Ov");
					downButton.Image = Accessor.GetImage("Btn_Down_Normal");
					downButton.MouseDown += new MouseEventHandler(this.downButton_MouseDown);
					// The SetButtonVisible call below reaches points.Length through the up button,
					// so points must be filled before the control first becomes this wide.
					downButton.MouseUp += new MouseEventHandler(this.downButton_MouseUp);
					
					//button でpic の設置
                    SetButtonVisible();

					// Moves the text center to 50, the icon's center in this layout, matching the
					// 19 used for the collapsed 38-pixel icon.
					cX_CENTER = 50;

					//コントロールに加える
					this.Controls.Add(this.scale);
					this.Controls.Add(this.upButton);
					this.Controls.Add(this.downButton);

					// Recomputed for the new size so repaints cover the whole lower area of the
					// widened control.
					rSCALE_RECT = new Rectangle(0, cINVALIDATE_Y, this.Size.Width, this.Size.Height - cINVALIDATE_Y);

					//拡張フラグのon
					extensionFlag = true;
				}
            }
			//width size<=38　の場合
			else if(this.Width <=38 && extensionFlag)
            {
				//mark　除き以下
				foreach (Control target in this.Controls.Find("indicater", true))
				{
					// Controls are found by the names given at creation. Widths from 39 to 99
					// reach neither branch, so the layout changes only when crossing 100 upward or
					// 38 downward.
					this.Controls.Remove(target);
					// Each removed control is also disposed. The scale, upButton and downButton
					// fields keep their references until the next widening creates new controls.
					target.Dispose();
				}
				//パーカー除き以下
				foreach (Control target in this.Controls.Find("scaleImage", true))
				{
					this.Controls.Remove(target);
					target.Dispose();
				}
				//up button除き以下
				foreach (Control target in this.Controls.Find("upButton", true))
				{
					this.Controls.Remove(target);
					target.Dispose();
				}
				//down button除き以下
				foreach (Control target in this.Controls.Find("downButton", true))
				{
					this.Controls.Remove(target);
					target.Dispose();
				}

				// Back to 19, the center of the 38-pixel icon at x 0.
				cX_CENTER = 19;

				//icon buted位置の調整
				iconButton.SetBounds(0, 7, 38, 36);

				//表記する領域
				rSCALE_RECT = new Rectangle(0, cINVALIDATE_Y, this.Size.Width, this.Size.Height - cINVALIDATE_Y);
                
				//拡張フラグのoff
				extensionFlag = false;
			}
        }

		/// <summary>
		/// icon button down
		/// </summary>
		/// <param name="sender">送信オブジェクト</param>
		/// <param name="e">mouse event</param>
		private void iconButton_MouseDown(object sender, MouseEventArgs e)
		{
			// Only left presses count.
			if(e.Button != MouseButtons.Left)
			{
				return;
			}

			ImageButton temp = (ImageButton) sender ;
			//非拡張表示の時
			if(!extensionFlag)
			{
				// In the collapsed layout the press opens the virtual ShowFroatingForm and then
				// calls ButtonUp on the pressed button. In the widened layout the press does
				// nothing here.
				ShowFroatingForm();
				temp.ButtonUp();
			}
		}

		/// <summary>
		/// Hook for derived classes, called from iconButton_MouseDown in the collapsed layout; the
		/// base does nothing.
		/// </summary>
		public virtual void ShowFroatingForm()
		{
		}

		private void sliderKnobPictureBox_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
		
		}

		/// <summary>
		/// マウスEnterイベントメソッド
		/// </summary>
		/// <param name="sender">送信オブジェクト</param>
		/// <param name="e">EventArgs</param>
		private void AdjustmentBase_MouseEnter(object sender, EventArgs e)
		{
			if (extensionFlag)
			{
				// Entering and hovering both show the hover image, and Leave restores the normal
				// one, each only in the widened layout, where the indicator is drawn.
				indicater = DSS.GUIResourceLib.Accessor.GetImage("Indicater_Mark_Ov");
				//再描画
				Invalidate(rSCALE_RECT);
			}
		}

		/// <summary>
		/// マウスHoverイベントメソッド
		/// </summary>
		/// <param name="sender">送信オブジェクト</param>
		/// <param name="e">EventArgs</param>
		private void AdjustmentBase_MouseHover(object sender, EventArgs e)
		{
			if (extensionFlag)
			{
				indicater = DSS.GUIResourceLib.Accessor.GetImage("Indicater_Mark_Ov");
				//再描画
				Invalidate(rSCALE_RECT);
			}
		}

		/// <summary>
		/// マウスLeaveイベントメソッド
		/// </summary>
		/// <param name="sender">送信オブジェクト</param>
		/// <param name="e">EventArgs</param>
		private void AdjustmentBase_MouseLeave(object sender, EventArgs e)
		{
			if (extensionFlag)
			{
				// Restores the normal indicator and repaints the lower area.
				indicater = DSS.GUIResourceLib.Accessor.GetImage("Indicater_Mark_Normal");
				//再描画
				Invalidate(rSCALE_RECT);
			}
		}

		#endregion

		#region Component Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.timer = new System.Windows.Forms.Timer(this.components);
			this.iconButton = new ImageButton();
			this.SuspendLayout();
			// 
			// timer
			// 
			this.timer.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// iconButton
			// 
			this.iconButton.ActiveImageList = null;
			this.iconButton.BackColor = System.Drawing.Color.Transparent;
			this.iconButton.ButtonImageActive = null;
			this.iconButton.ButtonImageDisable = null;
			this.iconButton.ButtonImageDown = null;
			this.iconButton.ButtonImageDownActive = null;
			this.iconButton.ButtonImageHover = null;
			this.iconButton.ButtonImageHoverActive = null;
			this.iconButton.ButtonImageNormal = null;
			this.iconButton.ButtonImageNormalActive = null;
			this.iconButton.ButtonPushed = false;
			this.iconButton.DisableImageList = null;
			this.iconButton.DownImageActiveList = null;
			this.iconButton.DownImageList = null;
			this.iconButton.EnabledSpaceKey = false;
			this.iconButton.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.iconButton.HoverImageActiveList = null;
			this.iconButton.HoverImageList = null;
			this.iconButton.Image = null;
			this.iconButton.ImageLayout = ImageButton.ImageButtonLayout.None;
			this.iconButton.ImageVisible = true;
			this.iconButton.Index = 0;
			this.iconButton.Location = new System.Drawing.Point(0, 7);
			this.iconButton.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.iconButton.Name = "iconButton";
			this.iconButton.NormalImageActiveList = null;
			this.iconButton.NormalImageList = null;
			this.iconButton.Size = new System.Drawing.Size(38, 36);
			this.iconButton.Status = ImageButton.ImageStatus.None;
			this.iconButton.TabIndex = 2;
			this.iconButton.TabStop = false;
			this.iconButton.TBarMode = false;
			this.iconButton.MouseDown += new System.Windows.Forms.MouseEventHandler(this.iconButton_MouseDown);
			// 
			// AdjustmentBase
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.iconButton);
			this.DoubleBuffered = true;
			this.Margin = new System.Windows.Forms.Padding(0, 3, 0, 3);
			this.Name = "AdjustmentBase";
			this.Size = new System.Drawing.Size(38, 80);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.AdjustmentBase_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.AdjustmentBase_MouseDown);
			this.MouseEnter += new System.EventHandler(this.AdjustmentBase_MouseEnter);
			this.MouseLeave += new System.EventHandler(this.AdjustmentBase_MouseLeave);
			this.MouseHover += new System.EventHandler(this.AdjustmentBase_MouseHover);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.AdjustmentBase_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.AdjustmentBase_MouseUp);
			this.Resize += new System.EventHandler(this.AdjustmentBase_Resize);
			this.ResumeLayout(false);

		}
		#endregion
	}
	#endregion
}
