/*
 * Implements a horizontal slider control that stores an integer value and draws a draggable
 * controller image. It works in one of two modes. In list mode, ValueList and DividerPositions
 * hold two or more entries, paired by index, and the value is always one of the list entries. In
 * step mode, the value is a zero-based step index across SliderArea, which is split into Divide
 * equal steps, and Offset is added when the value is read. A left-button press inside the area
 * starts a drag. Each mouse move then turns the pointer X into a Value. Setting Value moves the
 * controller, raises the value-changed event and repaints.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	public class SliderBase : EventBase
	{
		#region "フィールド"

		private Image _imgController;
		private Image _imgLevelOn;
		private int _intDivide;
		private List<int> _lstDividerPositions;
		private Point _pntDrawController;
		private bool _blnDrag;
		private Rectangle _rctSliderArea;
		private int _intValue;
		private List<int> _lstValues = null;
		private int _intOffset;
		private Point _pntDrawStringPosition;
		private Font _fntValue;
		private Brush _brhValue;

		#endregion

		#region "プロパティ"
		/// <summary>　設定があれば、サイズを変更する </summary>
		public override Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				base.BackgroundImage = value;
				// The control takes the image's size, and the controller is centred vertically at
				// half that height; for example, a height of 29 gives Y 14.
				this.Size = value.Size;
				_pntDrawController.Y = this.Size.Height / 2;
			}
		}

		/// <summary>　コントローラの画像 </summary>
		protected Image ControllerImage
		{
			get { return _imgController; }
			set { _imgController = value; }
		}

		/// <summary>　何らかの選択状態を表す画像 </summary>
		protected Image LevelOnImage
		{
			get { return _imgLevelOn; }
			set { _imgLevelOn = value; }

		}

		/// <summary> 分割数 </summary>
		protected int Divide
		{
			get { return _intDivide; }
			set { _intDivide = value; }

		}

		/// <summary>　コントローラの移動範囲 </summary>
		protected Rectangle SliderArea
		{
			get { return _rctSliderArea; }
			set { _rctSliderArea = value; }
		}

		/// <summary> コントローラのX座標のリスト </summary>
		protected List<int> DividerPositions
		{
			get { return _lstDividerPositions; }
			set
			{
				_lstDividerPositions = value;
				// Divide follows the position count, so assigning DividerPositions replaces any
				// Divide set earlier.
				_intDivide = _lstDividerPositions.Count;
			}
		}

		/// <summary>　値の扱いのオフセット </summary>
		/// <value>オフセット</value>
		protected int Offset
		{
			get { return _intOffset; }
			set
			{
				_intOffset = value;
			}
		}

		/// <summary>
		/// 値を表示する文字列の描画位置
		/// </summary>
		protected Point DrawStringPosition
		{
			get { return _pntDrawStringPosition; }
			set
			{
				_pntDrawStringPosition = value;
			}
		}

		/// <summary>
		/// 値を表示するフォント
		/// </summary>
		protected Font ValueFont
		{
			get { return _fntValue; }
			set
			{
				_fntValue = value;
				Invalidate();
			}
		}

		/// <summary>
		/// 値を表示するブラシ
		/// </summary>
		protected Brush ValueBrush
		{
			get { return _brhValue; }
			set
			{
				_brhValue = value;
				Invalidate();
			}
		}

		/// <summary> 値のリスト </summary>
		protected List<int> ValueList
		{
			get { return _lstValues; }
			set { _lstValues = value; }
		}

		/// <summary> 値 </summary>
		public int Value
		{
			get
			{
				// In list mode the stored value is the list entry itself; otherwise it is a step
				// index, and the offset is added back here.
				if (_lstValues != null && _lstValues.Count >= 2)
				{
					return _intValue;
				}
				else
				{
					return _intValue + _intOffset;
				}
			}
			set
			{
				if (_lstValues != null && _lstValues.Count >= 2)
				{
					int count = _lstValues.Count;
					// Values at or beyond either end are clamped to the first or last entry.
					if (_lstValues[0] >= value)
					{
						_intValue = _lstValues[0];
					}
					else if (_lstValues[count - 1] <= value)
					{
						_intValue = _lstValues[count - 1];
					}
					else
					{
						// The value snaps to the nearest entry, and ties go to the lower one. With
						// entries 50, 60, 70, a value of 55 meets the midpoint 55 and gives 50,
						// while 56 passes it and stops at midpoint 65, giving 60.
						_intValue = _lstValues[count - 1];
						for (int i = 0; i < count - 1; i++)
						{
							if (((_lstValues[i + 1] - _lstValues[i]) / 2 + _lstValues[i]) >= value)
							{
								_intValue = _lstValues[i];
								break;
							}
						}
					}
				}
				else
				{
					// Step mode stores value minus offset without clamping; with offset 1, setting
					// 5 stores index 4.
					_intValue = value + _intOffset * -1;
				}

				// The position is updated before the event is raised, and the event carries Value
				// as read back, offset included.
				ReCalculateSliderPosition();
				valueChangeArgs.Value = Value;
				OnValueChanged(valueChangeArgs);
			}
		}

		/// <summary> コントローラの位置 </summary>
		public Point DrawControllerPosition
		{
			get { return _pntDrawController; }
		}

		/// <summary>
		/// コントローラのY座標
		/// </summary>
		public int DrawControllerPositionY
		{
			get { return _pntDrawController.Y; }
			set { _pntDrawController.Y = value; }
		}
		#endregion

		#region "コンストラクタ"

		/// <summary>
		/// コンストラクタ
		/// </summary>
		public SliderBase()
		{
			this._pntDrawController = new Point();

			// These defaults are used by OnPaint for the text from GetDrawString.
			this._fntValue = new Font("Segoe UI", 10, FontStyle.Bold);
			this._brhValue = new SolidBrush(Color.FromArgb(72, 72, 72));

			this.InitializeComponent();
		}
		#endregion

		#region "メソッド"
		/// <summary>
		/// スライダー位置の再計算
		/// </summary>
		private void ReCalculateSliderPosition()
		{
			if (_lstDividerPositions != null && _lstDividerPositions.Count >= 2)
			{
				// The value's index in ValueList selects the X at the same index in
				// DividerPositions; if the value is not in the list, X stays where it was.
				int valueIndex = _lstValues.IndexOf(_intValue);
				if (valueIndex != -1)
				{
					_pntDrawController.X = _lstDividerPositions[valueIndex];
				}
			}
			else
			{
				// The width is split into Divide-1 gaps and rounded by adding 0.5. With width 300
				// and Divide 4, index 2 gives X = Left + 200.
				double stepWidth = ((double)_rctSliderArea.Width) / (double)(_intDivide - 1);
				_pntDrawController.X = (int)((_intValue * stepWidth) + 0.5) + _rctSliderArea.Left;
			}
			Invalidate();
		}

		/// <summary>
		/// スライダー位置の再計算
		/// </summary>
		/// <param name="pntMousePoint">マウスの位置</param>
		private void ReCalculateSliderPosition(Point pntMousePoint)
		{
			// In list mode, the pointer snaps to the nearest divider, with ties going left; the i
			// == Count-1 test stops the loop from reading past the last position.
			if (_lstDividerPositions != null && _lstDividerPositions.Count >= 2)
			{
				// 区切りなしでの決定
				if (pntMousePoint.X <= _lstDividerPositions[0])
				{// 左端より小さい場合
					Value = _lstValues[0];
				}
				else if (pntMousePoint.X >= _lstDividerPositions[_lstDividerPositions.Count - 1])
				{// 右端より大きい場合
					// The value is picked by the divider index, which relies on ValueList being at
					// least as long as DividerPositions.
					Value = _lstValues[_lstDividerPositions.Count - 1];
				}
				else
				{
					// 値が左端と右端の間にある場合
					for (int i = 0; i < _lstDividerPositions.Count; i++)
					{
						// 区分の真ん中の値を越えてしまったかチェック
						if (i == _lstDividerPositions.Count - 1 || ((_lstDividerPositions[i + 1] - _lstDividerPositions[i]) / 2 + _lstDividerPositions[i]) >= pntMousePoint.X)
						{
							Value = _lstValues[i];
							break;
						}
					}
				}
			}
			else
			{
				// 区切りありでの決定
				double stepWidth = ((double)_rctSliderArea.Width) / (double)(_intDivide - 1);
				// Each branch adds the offset because the Value setter subtracts it again. With
				// Left 10, stepWidth 100 and pointer X 160, the result is 1.5+0.5, giving index 2;
				// X 159 gives index 1.
				if (_rctSliderArea.Left > pntMousePoint.X)
				{// 左端より小さい場合
					Value = _intOffset;
				}
				else if (_rctSliderArea.Right < pntMousePoint.X)
				{// 右端より大きい場合
					Value = _intDivide - 1 + _intOffset;
				}
				else
				{
					Value = (int)((((pntMousePoint.X - _rctSliderArea.Left) / stepWidth) + 0.5)) + _intOffset;
				}
			}
			Invalidate();
		}


		/// <summary>
		/// 表示するテキストを取得
		/// </summary>
		/// <returns>値</returns>
		protected virtual string GetDrawString()
		{
			// By default no text is drawn; subclasses override this to show the value.
			return "";
		}
		#endregion

		#region "イベントハンドラ"
		/// <summary>
		/// MouseDown イベントハンドラ
		/// </summary>
		private void SliderBase_MouseDown(object sender, MouseEventArgs e)
		{
			if (e.Button != MouseButtons.Left)
			{
				return; // 左以外の時は抜ける
			}
			// Only the horizontal range is checked, so a press anywhere in the control's height
			// counts.
			if ((_rctSliderArea.Left > e.X) || (_rctSliderArea.Right < e.X))
			{
				return; // 移動領域外の時は抜ける
			}
			// ドラッグフラグを立てる
			_blnDrag = true;
			// A press jumps the controller straight to the pointer before any drag.
			ReCalculateSliderPosition(e.Location);
		}

		/// <summary>
		/// MouseUp イベントハンドラ
		/// </summary>
		private void SliderBase_MouseUp(object sender, MouseEventArgs e)
		{
			if (!_blnDrag)
			{
				return; //  ドラッグフラグが立っていない時は抜ける
			}
			// ドラッグフラグを降ろす
			_blnDrag = false;
		}

		/// <summary>
		/// MouseMove イベントハンドラ
		/// </summary>
		private void SliderBase_MouseMove(object sender, MouseEventArgs e)
		{
			if (!_blnDrag)
			{
				return; //  ドラッグ中ではない時は抜ける
			}
			// Moves outside the area are still handled, because the recalculation clamps them to
			// the ends.
			ReCalculateSliderPosition(e.Location);
		}
		#endregion

		#region "オーバーライドメソッド"

		/// <summary>
		/// Paint イベント
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			if (_imgLevelOn != null)
			{
				// The level image is stretched from the area's left edge to the controller X, so
				// its width is zero when the controller sits at the left edge.
				Rectangle rct = new Rectangle(_rctSliderArea.Location, new Size(_pntDrawController.X - _rctSliderArea.Left, _rctSliderArea.Height));
				e.Graphics.DrawImage(_imgLevelOn, rct);
			}

			if (_imgController != null)
			{
				Point pnt = new Point();
				// The controller image is centred on the controller point.
				pnt.X = _pntDrawController.X - _imgController.Width / 2;
				pnt.Y = _pntDrawController.Y - _imgController.Height / 2;
				e.Graphics.DrawImage(_imgController, pnt);
			}

			string valueText = GetDrawString();
			// The text is drawn on every paint, even when it is empty.
			e.Graphics.DrawString(valueText, _fntValue, _brhValue, (PointF)_pntDrawStringPosition);

			base.OnPaint(e);
		}
		#endregion

		#region " コンポーネント デザイナで生成されたコード "

		/// <summary> 
		/// 必要なデザイナ変数です。
		/// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary> 
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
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

		#region コンポーネント デザイナで生成されたコード 

		/// <summary> 
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.SuspendLayout();
			// 
			// SliderBase
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Name = "SliderBase";
			this.Size = new System.Drawing.Size(339, 29);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SliderBase_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SliderBase_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SliderBase_MouseUp);
			this.ResumeLayout(false);

		}
		#endregion
		#endregion
	}
}
