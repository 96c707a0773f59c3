/*
 * Draws a vertical volume slider for values 0 to 100: the unlit image fills the track, and the lit
 * image covers its lower part in proportion to the value, topped by a knob picture box. A press on
 * the control or the knob starts a drag only inside the track band, and each move maps the
 * pointer's height to a value. UpValue and DownValue step by 10. The Value setter moves the fill
 * and knob and repaints; the drag and step paths also raise OnValueChanged, but only when the
 * value actually changed. The constructor loads the images before ReCalculateControlPosition,
 * which reads their sizes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Imaging;
using System.Drawing.Drawing2D;

using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// Volume
	/// </summary>
	public class Volume : EventBase
	{
		#region フィールド

		private const Int32 cVOLUME_MAX = 100;
		// スライダーKnob
		// スライダー
		// 音量トラック
		private Rectangle sliderKnobPosition;
		/// <summary>
		/// Track rectangle in control coordinates; its height is the lit image height less
		/// cSLIDER_MARGIN.
		/// </summary>
		private Rectangle sliderPosition;
		/// <summary>
		/// Lit part of the track; its bottom always equals the track bottom, and its height is the
		/// value's share of the track height.
		/// </summary>
		private Rectangle volumePosition;
		/// <summary>
		/// True from an accepted press until a mouse release on the control or the knob.
		/// </summary>
		private Boolean sliderDrag;
		private UInt32 volumeValue;
		private Image volumeLevelOnImage;
		private Image volumeLevelOffImage;
		private Image volumeControlerImage;
		private int cLEVEL_MARGIN_X = 1;
		private int cLEVEL_MARGIN_Y = 6;
		private const int cSLIDER_MARGIN = 8;

		#endregion フィールド

		/// <summary>
		/// 初期化
		/// </summary>
		public Volume()
		{
			InitializeComponent();

			volumeLevelOnImage = Accessor.GetImage("Volume_Level_On");
			volumeLevelOffImage = Accessor.GetImage("Volume_Level_Off");
			volumeControlerImage = Accessor.GetImage("Volume_Controler");
			this.volumeIcoPictureBox.Image = Accessor.GetImage("Volume");

			this.sliderKnobPosition = new Rectangle();
			this.sliderPosition = new Rectangle();
			this.volumePosition = new Rectangle();

			this.sliderDrag = false;

			// Set directly rather than through Value; ReCalculateControlPosition then makes the
			// fill cover the whole track and puts the knob at its top, which matches 100.
			this.volumeValue = 100;

			this.sliderKnobPictureBox.Image = Accessor.GetImage("Volume_Controler");

			ReCalculateControlPosition();
		}

		/// <summary>
		/// 音量のボリューム値を設定、取得します
		/// </summary>
		[Description("音量ボリューム値の設定取得を行います。")]
		[DefaultValue(100)]
		public UInt32 Value
		{
			get
			{
				return volumeValue;
			}
			// Values above 100 are ignored and leave the old value; setting the property raises no
			// change event.
			set
			{
				// 規定の範囲の時
				if( value >= 0 && value <= 100 )
				{
					this.volumeValue = value;

					// 該当するボリューム位置
					double position = this.sliderPosition.Height / 100.0;
					// Example: a track of height 80 at Y 6 (bottom 86) and value 50 give a factor
					// of 0.8 and a fill height of 40. With a 16-pixel knob, the knob Y is 86 - 40
					// - 8 = 38, centring the knob on the fill's top.
					this.volumePosition.Height = (int)(this.volumeValue * position);

					this.sliderKnobPosition.Y = this.sliderPosition.Bottom - this.volumePosition.Height- ( this.sliderKnobPictureBox.Size.Height / 2);

					// Near 100 the centred knob could reach above the control, so it is held at
					// the top edge.
					if( this.sliderKnobPosition.Y < 0 )
					{
						this.sliderKnobPosition.Y = 0;
					}

					this.volumePosition.Y = this.sliderPosition.Bottom - this.volumePosition.Height;
					this.sliderKnobPictureBox.Location = sliderKnobPosition.Location;

					this.Invalidate();
				}

			}
		}

		/// <summary>
		/// Lays out the track from the lit image size and the margins, starts the fill as the full
		/// track, and centres the knob vertically on the track top at X -1. The Value setter
		/// depends on the track height computed here.
		/// </summary>
		private void ReCalculateControlPosition()
		{
			// ノブ位置の計算
			this.sliderKnobPictureBox.Size = volumeControlerImage.Size;

			// スライダー座標
			this.sliderPosition.X = cLEVEL_MARGIN_X;
			this.sliderPosition.Width = this.volumeLevelOnImage.Size.Width;
			this.sliderPosition.Y = cLEVEL_MARGIN_Y;
			this.sliderPosition.Height = this.volumeLevelOnImage.Size.Height - cSLIDER_MARGIN;

			// ボリューム座標
			this.volumePosition = this.sliderPosition;

			// スライダー位置座標
			this.sliderKnobPosition.X = -1;
			this.sliderKnobPosition.Y = this.volumePosition.Top - (this.sliderKnobPictureBox.Size.Height / 2);
			this.sliderKnobPosition.Width = this.sliderKnobPictureBox.Size.Width;
			this.sliderKnobPosition.Height = this.sliderKnobPictureBox.Size.Height;

			this.sliderKnobPictureBox.Location = sliderKnobPosition.Location;
		}

		/// <summary>
		/// ボリュームを±10
		/// </summary>
		public void UpValue()
		{
			// Example: 95 becomes 100 and raises the event; at 100 the value stays and no event is
			// raised.
			UInt32 value = Value;

			if( value + 10 > cVOLUME_MAX ) Value = cVOLUME_MAX;
			else Value += 10;

			if( value != Value )
			{
				valueChangeArgs.Value = this.Value;
				OnValueChanged( valueChangeArgs );
			}
		}

		public void DownValue()
		{
			UInt32 value = Value;

			// Checked first because subtracting 10 from an unsigned value below 10 would wrap
			// around; 5 becomes 0 instead.
			if( value < 10 ) Value = 0;
			else Value -= 10;

			if( value != Value )
			{
				valueChangeArgs.Value = this.Value;
				OnValueChanged( valueChangeArgs );
			}
		}

		#region ドラッグ スライダ

		private void sliderKnobPictureBox_MouseDown( Object sender, MouseEventArgs e )
		{
			this.sliderKnobPictureBox.Image = Accessor.GetImage("Volume_Control_Dwn");

			// Converts the pointer from knob coordinates to control coordinates by way of the
			// screen, so the shared handlers test it against the track in one coordinate space.
			Point pos = this.PointToClient( this.sliderKnobPictureBox.PointToScreen( e.Location ) );
			MouseEventArgs args = new MouseEventArgs( e.Button, e.Clicks, pos.X, pos.Y, e.Delta );

			this.Volume_MouseDown( sender, args );
		}

		private void sliderKnobPictureBox_MouseMove( Object sender, MouseEventArgs e )
		{
			Point pos = this.PointToClient( this.sliderKnobPictureBox.PointToScreen( e.Location ) );
			MouseEventArgs args = new MouseEventArgs( e.Button, e.Clicks, pos.X, pos.Y, e.Delta );
			this.Volume_MouseMove( sender, args );
		}

		private void sliderKnobPictureBox_MouseUp( Object sender, MouseEventArgs e )
		{
			this.sliderKnobPictureBox.Image = Accessor.GetImage("Volume_Controler");
			// Ends the drag here as well, because when the press began on the knob, the release
			// arrives at the knob rather than the control.
			this.sliderDrag = false;
		}

		#endregion ドラッグ スライダ

		#region イベント ハンドラ

		private void Volume_Paint( Object sender, PaintEventArgs e )
		{
			e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
			e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;

			// The unlit image is scaled into the whole track.
			e.Graphics.DrawImage( this.volumeLevelOffImage, new Rectangle( this.sliderPosition.X, this.sliderPosition.Y, this.sliderPosition.Width, this.sliderPosition.Height ) );
			// The source rectangle has the destination's size and Y, so the lit slice is drawn
			// unscaled from the same height in the image as it appears on screen.
			e.Graphics.DrawImage( this.volumeLevelOnImage, this.volumePosition, new Rectangle( 0, this.volumePosition.Y, this.volumePosition.Width, this.volumePosition.Height ), GraphicsUnit.Pixel );
		}

		private void Volume_MouseDown( Object sender, MouseEventArgs e )
		{
			// Presses up to a quarter of the knob height outside the track still count; with a
			// 16-pixel knob that is 4 pixels above or below.
			if( e.Y >= ( this.sliderPosition.Bottom + ( this.sliderKnobPosition.Height / 4 ) )  || e.Y <= ( this.sliderPosition.Top - ( this.sliderKnobPosition.Height / 4 ) ) ) return;

			this.sliderDrag = true;

			// Runs a move at once, so a single click sets the value without any drag.
			this.Volume_MouseMove( sender, e );
		}

		private void Volume_MouseUp( Object sender, MouseEventArgs e )
		{
			this.sliderDrag = false;
		}

		private void Volume_MouseMove( Object sender, MouseEventArgs e )
		{
			// Moves without an accepted press are ignored.
			if( !this.sliderDrag ) return;

			UInt32 before = this.Value;

			// 最小値以下の時
			if( e.Y >= ( this.sliderPosition.Bottom ) )
			{
				this.Value = 0;
			}

				// 規定値以上の時
			else if( e.Y <= ( this.sliderPosition.Top ) )
			{
				this.Value = (uint)cVOLUME_MAX;

			}
			else
			{
				double position = this.sliderPosition.Height / 100.0;
				int height = this.sliderPosition.Bottom - e.Y;
				// Example: a track of height 80 with bottom 86 and pointer Y 46 give a height of
				// 40 and a value of 40 / 0.8 = 50; the cast truncates fractions.
				this.Value = (uint)( height / position );
			}

			// Only a real change raises the event, so moves that land on the same value stay
			// silent.
			if( before != this.Value )
			{
				valueChangeArgs.Value = this.Value;
				OnValueChanged( valueChangeArgs );
			}
		}

		private void sliderKnobPictureBox_MouseEnter( Object sender, EventArgs e )
		{
			this.sliderKnobPictureBox.Image = Accessor.GetImage("Volume_Control_OV");
		}
		private void sliderKnobPictureBox_MouseHover(Object sender, EventArgs e)
		{
			this.sliderKnobPictureBox.Image = Accessor.GetImage("Volume_Control_OV");
		}
		private void sliderKnobPictureBox_MouseLeave( Object sender, EventArgs e )
		{
			this.sliderKnobPictureBox.Image = Accessor.GetImage("Volume_Controler");
		}

		#endregion イベント ハンドラ

		#region Componentデザイナで生成されたコード

		/// <summary>
		/// 使用されているリソースに後処理を実行します。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			if(disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナ サポートに必要なメソッドです。このメソッドの内容を
		/// コード エディタで変更しないでください。
		/// </summary>
		private void InitializeComponent()
		{
			this.sliderKnobPictureBox = new System.Windows.Forms.PictureBox();
			this.volumeIcoPictureBox = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.sliderKnobPictureBox)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.volumeIcoPictureBox)).BeginInit();
			this.SuspendLayout();
			// 
			// sliderKnobPictureBox
			// 
			this.sliderKnobPictureBox.Location = new System.Drawing.Point(0, 2);
			this.sliderKnobPictureBox.Margin = new System.Windows.Forms.Padding(0);
			this.sliderKnobPictureBox.Name = "sliderKnobPictureBox";
			this.sliderKnobPictureBox.Size = new System.Drawing.Size(16, 16);
			this.sliderKnobPictureBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
			this.sliderKnobPictureBox.TabIndex = 1;
			this.sliderKnobPictureBox.TabStop = false;
			this.sliderKnobPictureBox.MouseDown += new System.Windows.Forms.MouseEventHandler(this.sliderKnobPictureBox_MouseDown);
			this.sliderKnobPictureBox.MouseEnter += new System.EventHandler(this.sliderKnobPictureBox_MouseEnter);
			this.sliderKnobPictureBox.MouseLeave += new System.EventHandler(this.sliderKnobPictureBox_MouseLeave);
			this.sliderKnobPictureBox.MouseHover += new System.EventHandler(this.sliderKnobPictureBox_MouseHover);
			this.sliderKnobPictureBox.MouseMove += new System.Windows.Forms.MouseEventHandler(this.sliderKnobPictureBox_MouseMove);
			this.sliderKnobPictureBox.MouseUp += new System.Windows.Forms.MouseEventHandler(this.sliderKnobPictureBox_MouseUp);
			// 
			// volumeIcoPictureBox
			// 
			this.volumeIcoPictureBox.Anchor = System.Windows.Forms.AnchorStyles.None;
			this.volumeIcoPictureBox.Location = new System.Drawing.Point(0, 79);
			this.volumeIcoPictureBox.Margin = new System.Windows.Forms.Padding(0);
			this.volumeIcoPictureBox.Name = "volumeIcoPictureBox";
			this.volumeIcoPictureBox.Size = new System.Drawing.Size(14, 12);
			this.volumeIcoPictureBox.TabIndex = 2;
			this.volumeIcoPictureBox.TabStop = false;
			// 
			// Volume
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			this.BackColor = System.Drawing.Color.Transparent;
			this.Controls.Add(this.volumeIcoPictureBox);
			this.Controls.Add(this.sliderKnobPictureBox);
			this.DoubleBuffered = true;
			this.Font = new System.Drawing.Font("Segoe UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.Margin = new System.Windows.Forms.Padding(0);
			this.Name = "Volume";
			this.Size = new System.Drawing.Size(16, 95);
			this.Paint += new System.Windows.Forms.PaintEventHandler(this.Volume_Paint);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Volume_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Volume_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Volume_MouseUp);
			((System.ComponentModel.ISupportInitialize)(this.sliderKnobPictureBox)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.volumeIcoPictureBox)).EndInit();
			this.ResumeLayout(false);

		}
		#endregion Componentデザイナで生成されたコード

		private System.Windows.Forms.PictureBox sliderKnobPictureBox;
		private System.Windows.Forms.PictureBox volumeIcoPictureBox;
		private System.ComponentModel.IContainer components;
	}
}
