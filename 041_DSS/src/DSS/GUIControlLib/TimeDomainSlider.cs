/*
 * Draws a horizontal timeline track and a highlighted block whose width is the share of the
 * recording covered by the current time scale and whose place follows position. SetTimeScale sets
 * the block width from the control width, the scale and length, and GetDrawArea uses that width
 * with position to place the block. The Paint handler draws the off track, then the on block from
 * end-cap and body images, and saves the rectangle it drew for NeedDraw. A drag starts in
 * MouseDown, which records the mouse x, block x and position. MouseMove turns the pixel offset
 * into a millisecond offset and raises the value-changed and GUI-position events. SliderPanel is a
 * Panel that skips background painting.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using System.ComponentModel;
using DSS.GUIResourceLib;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// TimeDomain 의 요약 설명
	/// </summary>
	public class TimeDomainSlider : ScaleBase
	{
        #region variable
        public struct Range
        {
            public uint uintBegin;
            public uint uintEnd;
        }
        /// <summary>
        /// Width of the rounded end-cap images; a block narrower than two caps (20 px) is drawn in
        /// pieces.
        /// </summary>
        private const int cintROUND_IMAGE_WIDTH = 10;

        /// <summary>
        /// Pixel width of the highlighted block, assigned only in SetTimeScale.
        /// </summary>
        private uint _uintSliderWidth;

        /// <summary>
        /// Rectangle of the last painted block, compared by NeedDraw.
        /// </summary>
        private Rectangle prevDrawRect;
        /// <summary>
        /// Mouse x, block x and position captured when a drag starts; CalcPosition measures all
        /// movement from these.
        /// </summary>
        private int prevMouseX;
        private int prevStartX;
        private uint prevPosition;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        #endregion

        #region initialize
        public TimeDomainSlider()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();

            this.imgTimeLineOn = DSS.GUIResourceLib.Accessor.GetImage("TimeLine_2_On");
            this.imgTimeLineOnLeft = DSS.GUIResourceLib.Accessor.GetImage("TimeLine_2_Left_On");
            this.imgTimeLineOnRight = DSS.GUIResourceLib.Accessor.GetImage("TimeLine_2_Right_On");
            this.imgTimeLineOff = DSS.GUIResourceLib.Accessor.GetImage("TimeLine_2_Off");
            this.imgTimeLineOffLeft = DSS.GUIResourceLib.Accessor.GetImage("TimeLine_2_Left_Off");
            this.imgTimeLineOffRight = DSS.GUIResourceLib.Accessor.GetImage("TimeLine_2_Right_Off");
            // Load sets prevDrawRect, so NeedDraw has a baseline before the first paint.
            this.Load += new EventHandler(TimeDomainSlider_Load);

            this.prevMouseX = 0;
            this.prevStartX = 0;
		}

        private void TimeDomainSlider_Load(object sender, EventArgs e)
        {
            // Covers the whole control, matching what GetDrawArea returns while length is 0.
            prevDrawRect = new Rectangle(0, 0, this.Width, this.Height);
        }
		#endregion

        #region property
        private Image imgTimeLineOn;
        private Image imgTimeLineOnLeft;
        private Image imgTimeLineOnRight;
        private Image imgTimeLineOff;
        private Image imgTimeLineOffLeft;
        private Image imgTimeLineOffRight;
        /// <summary>
        /// Passing false removes the handlers before adding them again, so repeated false sets
        /// never attach a handler twice; removing a handler that is not attached does nothing.
        /// </summary>
        public bool EventDisable
        {
            set
            {
                if (value)
                {
                    this.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.TimeDomainSlider_MouseMove);
                    this.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.TimeDomainSlider_MouseUp);
                    this.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.TimeDomainSlider_MouseDown);
                }
                else
                {
                    this.MouseMove -= new System.Windows.Forms.MouseEventHandler(this.TimeDomainSlider_MouseMove);
                    this.MouseUp -= new System.Windows.Forms.MouseEventHandler(this.TimeDomainSlider_MouseUp);
                    this.MouseDown -= new System.Windows.Forms.MouseEventHandler(this.TimeDomainSlider_MouseDown);
                    this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TimeDomainSlider_MouseMove);
                    this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TimeDomainSlider_MouseUp);
                    this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TimeDomainSlider_MouseDown);
                }
            }
        }
        #endregion

        #region method
        /// <summary>
        /// Stores the scale even if the width does not change, because GetDrawArea reads
        /// _enumScale. Example: width 361, length 7,200,000 ms, Minitus30 gives 361 * 1,800,000 /
        /// 7,200,000 = 90 px.
        /// </summary>
        public override void SetTimeScale(TimeDomain.enumScale scale)
        {
            this._enumScale = scale;
            // Previous width, used to repaint only when the block size changes.
            uint intWidth = this._uintSliderWidth;    
            if (length == 0)
            {
                // With no length there is nothing to scale, so the block fills the control.
                this._uintSliderWidth = (uint)this.Size.Width;   
            }
            else
            {
                switch (scale)
                {
                    case TimeDomain.enumScale.Minitus1:
                        // The scale's milliseconds divided by the length gives the fraction of the
                        // bar the block covers. The product is computed in long arithmetic and
                        // kept within the control width before the cast to uint.
                        this._uintSliderWidth = (uint)Math.Min((long)this.Size.Width * 60000 / length, (long)this.Size.Width);
                        break;
                    case TimeDomain.enumScale.Minitus10:
                        this._uintSliderWidth = (uint)Math.Min((long)this.Size.Width * 600000 / length, (long)this.Size.Width);
                        break;
                    case TimeDomain.enumScale.Minitus30:
                        this._uintSliderWidth = (uint)Math.Min((long)this.Size.Width * 1800000 / length, (long)this.Size.Width);
                        break;
                    case TimeDomain.enumScale.Minitus60:
                        this._uintSliderWidth = (uint)Math.Min((long)this.Size.Width * 3600000 / length, (long)this.Size.Width);
                        break;
                    case TimeDomain.enumScale.Full:
                        this._uintSliderWidth = (uint)this.Size.Width;
                        break;
                    // An unlisted scale value keeps the previous width.
                    default:
                        break;
                }                            
            }

            if (this._uintSliderWidth > (uint)this.Size.Width)
            {
                this._uintSliderWidth = (uint)this.Size.Width;
            }
                
            // Invalidate(true) also repaints any child controls.
            if (intWidth != (uint)this._uintSliderWidth)
            {
                this.Invalidate(true);
            }
        }

        /// <summary>
        /// Compares only X and Width, because the block always spans the full height from Y 0.
        /// </summary>
        public override bool NeedDraw
        {
            get
            {
                Rectangle drawRect = this.GetDrawArea();
                if (prevDrawRect.X != drawRect.X || prevDrawRect.Width != drawRect.Width)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Places the block so that position sits at its centre, pinned to the left or right edge
        /// near the ends of the recording.
        /// </summary>
        private Rectangle GetDrawArea()
        {
            Rectangle rect;
            rect = new Rectangle();
            rect.Y = 0;
            rect.Height = this.Size.Height;
            if (length == 0)
            {
                rect.X = 0;
                rect.Width = this.Size.Width;
                return rect;
            
            }
            int x = 0;
            // A block as wide as the control can only start at 0.
            if (_uintSliderWidth >= this.Size.Width)
            {
                x = 0;              
            }
            else if (position <=  ((float)this._enumScale / 2f))
            {
                x = 0;              
            }
            else if (length - position <= ((float)this._enumScale / 2f))
            {
                x = this.Width - (int)this._uintSliderWidth;                                
            }
            else
            {
                // Maps the time half a scale before position to a pixel. Example: width 361,
                // length 7,200,000, scale 1,800,000, position 3,600,000 gives (3,600,000 -
                // 900,000) / 7,200,000 = 0.375, so x = 135, and with a 90 px block the centre is
                // near 180.
                double dblCalc = (double)(position - ((uint)this._enumScale / 2)) / (double)length;
                x = (int)(this.Size.Width * dblCalc);
            }
            rect.X = x;
            rect.Width = (int)_uintSliderWidth;

            return rect;
        }

        /// <summary>
        /// Turns the mouse offset since the drag started into a new position in milliseconds,
        /// clamped to 0..length.
        /// </summary>
        private uint CalcPosition(int x)
		{
			long longRet = this.prevPosition;
            // Block x plus mouse movement; subtracting prevStartX below leaves just the mouse
            // movement.
            int intPnX = prevStartX + x - prevMouseX;
			// No movement since MouseDown returns the current position unchanged.
			if(intPnX == prevStartX)
				return this.position;
            // Long arithmetic keeps the product and any negative offset from overflowing. Example:
            // width 361, length 7,200,000, a 10 px drag gives 72,000,000 / 361 = 199,445 ms.
            long lngMove = (((long)intPnX - (int)prevStartX) * (long)length) / ((long)this.Size.Width);
            longRet = this.prevPosition + lngMove;

			if(longRet < 0)
				longRet = 0;
			if(longRet > this.length)
				longRet = this.length;
			return (uint)longRet;
		}
		#endregion

		#region event
        /// <summary>
        /// Draws the off track across the full width first, then the on block over it.
        /// </summary>
        private void pnlSlider_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
		{

            try
            {
                
                Rectangle rect = GetDrawArea();
                Rectangle rectLeft = rect;
                Rectangle rectRight = rect;
                rectLeft.Width = cintROUND_IMAGE_WIDTH;
                rectRight.Width = cintROUND_IMAGE_WIDTH;

                // Saved before the block rectangle is trimmed for end caps, so NeedDraw compares
                // full block bounds.
                this.prevDrawRect = rect;
                Rectangle rectBody = rect;
                Rectangle rectImageLeft = rectLeft;
                Rectangle rectImageRight = rectRight;
                rectImageLeft.X = 0;
                rectBody.X = cintROUND_IMAGE_WIDTH;
                // Off track: left cap at 0, body from x 10, right cap flush with the right edge.
                rectImageRight.X = this.Size.Width - cintROUND_IMAGE_WIDTH;
                rectBody.Width = this.Size.Width - cintROUND_IMAGE_WIDTH;
                rectBody.Width -= 4;
                e.Graphics.PixelOffsetMode = System.Drawing.Drawing2D.PixelOffsetMode.HighQuality;
                e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
                e.Graphics.DrawImage(imgTimeLineOffLeft, rectImageLeft);
                e.Graphics.DrawImage(imgTimeLineOff, rectBody);
                e.Graphics.DrawImage(imgTimeLineOffRight, rectImageRight);
                
                // Narrower than two end caps, so the block cannot show both caps and a body.
                if (rect.Width < 20)
                {
                    // At most one cap wide: a single piece is drawn, a left cap near the left edge
                    // (within 3 px), a right cap near the right edge, or plain body otherwise.
                    if (rect.Width <= cintROUND_IMAGE_WIDTH)
                    {
                        if (rect.X < 3)
                        {
                            rectLeft.Width = rect.Width;
                            e.Graphics.DrawImage(imgTimeLineOnLeft, rectLeft);
                        }
                        else if (rect.X + rect.Width > this.Size.Width - 3)
                        {
                            rectRight.Width = rect.Width;
                            e.Graphics.DrawImage(imgTimeLineOnRight, rectRight);
                        }
                        else
                        {

                            e.Graphics.DrawImage(imgTimeLineOn, rect);
                        }
                    }
                    else
                    {

                        // Between one and two caps wide: a cap is drawn only on the side touching
                        // a control edge, and the body fills the rest.
                        if (rect.X < 3)
                        {
                            e.Graphics.DrawImage(imgTimeLineOnLeft, rectLeft);
                            rect.X += cintROUND_IMAGE_WIDTH;
                            rect.Width -= cintROUND_IMAGE_WIDTH;
                            e.Graphics.DrawImage(imgTimeLineOn, rect);
                        }
                        else if (rect.X + rect.Width > this.Size.Width - 3)
                        {
                            rect.Width -= cintROUND_IMAGE_WIDTH;
                            e.Graphics.DrawImage(imgTimeLineOn, rect);
                            rectRight.X = rect.X + rect.Width;
                            e.Graphics.DrawImage(imgTimeLineOnRight, rectRight);
                        }
                        else
                        {
                            e.Graphics.DrawImage(imgTimeLineOn, rect);
                        }
                        

                   
                    }
                }
                else
                {
                    // Wide block: a cap at each end and the body between them, 20 px narrower than
                    // the block.
                    rectRight.X = rect.X + rect.Width - cintROUND_IMAGE_WIDTH;
                    rect.X += cintROUND_IMAGE_WIDTH;
                    rect.Width -= 20;
                    e.Graphics.DrawImage(imgTimeLineOnLeft, rectLeft);
                    e.Graphics.DrawImage(imgTimeLineOn, rect);
                    e.Graphics.DrawImage(imgTimeLineOnRight, rectRight);
                }
              
               
            }
            catch (Exception)
            {
 
            }

		}

        /// <summary>
        /// Compares against prevPosition, the position at drag start, so the events fire whenever
        /// the dragged value differs from where the drag began; this method assigns no field other
        /// than the two event args' Value.
        /// </summary>
        private void TimeDomainSlider_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			Point point = e.Location;
			if(!this.sliderDrag)
				return;				
			uint uintCalc = CalcPosition(e.X);
			if(this.prevPosition != uintCalc)
			{
				this.valueChangeArgs.Value = uintCalc;
				// The value-changed event is raised before the GUI-position event.
				OnValueChanged(this.valueChangeArgs);
				this.guiPositionChangeArgs.Value = uintCalc;
				OnGUIPositionChanged(this.guiPositionChangeArgs);
			}
		}

        /// <summary>
        /// Starts a drag only for a press within the block's vertical bounds and between x 0 and
        /// the block's right edge.
        /// </summary>
        private void TimeDomainSlider_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
            Rectangle rect = GetDrawArea();
			if(e.X < 0 ||e.X > rect.Width + rect.X || e.Y < rect.Top || e.Y > rect.Bottom)
				return;			
			this.sliderDrag = true;
			NotifyDragStart();
			this.prevMouseX = e.X;
			rect = GetDrawArea();
			this.prevStartX = rect.X;
			// Snapshot for CalcPosition; it must be taken before the MouseMove call below.
			this.prevPosition = this.position;
			// With zero mouse movement CalcPosition returns position, which equals prevPosition,
			// so this call raises no event.
			TimeDomainSlider_MouseMove(sender, e);
		}
		
        /// <summary>
        /// Ends the drag and notifies on every mouse-up, whether or not a drag was started.
        /// </summary>
        private void TimeDomainSlider_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			NotifyDragEnd();
			this.sliderDrag = false;
		}

        private void TimeDomainSlider_Resize(object sender, System.EventArgs e)
        {
            // The Full width is always the control width. Every scale depends on the width, so
            // it is recomputed here.
            SetTimeScale(this._enumScale);
        }
		#endregion

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#region Component Designer generated code
		/// <summary>
		/// 디자이너 지원에 필요한 메서드입니다. 
		/// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
		/// </summary>
		private void InitializeComponent()
		{
            this.SuspendLayout();
            // 
            // TimeDomainSlider
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Font = new System.Drawing.Font("Segoe UI", 9F);
            this.Name = "TimeDomainSlider";
            this.Size = new System.Drawing.Size(361, 3);
            this.ResumeLayout(false);
            this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.TimeDomainSlider_MouseMove);
            this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.TimeDomainSlider_MouseUp);
            this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.TimeDomainSlider_MouseDown);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.pnlSlider_Paint);
            this.Resize += new System.EventHandler(this.TimeDomainSlider_Resize);
		}
		#endregion
	}

    /// <summary>
    /// SliderPanel 에서 도메인 슬라이더를 사용서. 투명하게 나타내기 위한 스타일 클래스 
    /// 투명하게 만들면서 다시 그림이 그려지는 문제가 있어서 별도 클래스를 만듬
    /// </summary>
    public class SliderPanel : Panel
    {
        /// <summary>
        /// 기본 생성자 
        /// </summary>
        public SliderPanel()
            : base()
        {
        }

        /// <summary>
        /// 배경을 그리는 이벤트. 빈메쏘드로 오버라이드 해서 배경을 그리지 못하게 합니다. 
        /// </summary>
        /// <param name="pevent"></param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
        }
    }
}
