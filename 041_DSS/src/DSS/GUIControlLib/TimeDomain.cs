/*
 * A two-button control that steps a time-scale selection up or down through five entries (1, 10,
 * 30 and 60 minutes, then full view), limited by the recorded length. Each button's MouseUp
 * handler works out a new index into _aryTimeScales from the current index and the length in
 * milliseconds. It stores the index, repaints and passes the new scale to the one delegate set
 * through ScaleChangedEvent. The Paint handler recomputes which buttons are enabled, so every
 * change to the index or length calls Invalidate. While RecordMode is true, both buttons leave the
 * index unchanged.
 */
using System;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using DSS.GUIResourceLib;


namespace DSS.GUIControlLib
{
	/// <summary>
	/// TimeDomain 의 요약 설명
	/// </summary>
	public class TimeDomain : System.Windows.Forms.UserControl
	{
        private Font _fontText = new Font("Segoe UI", 14, GraphicsUnit.Pixel);	
        /// <summary>
        /// Each colour channel is parsed from a base-16 string by Convert.ToInt32 with radix 16.
        /// </summary>
        private Brush bshValue = new SolidBrush(Color.FromArgb(Convert.ToInt32("61", 16), Convert.ToInt32("62", 16), Convert.ToInt32("66", 16)));
        private int _intScaleWidth;
        /// <summary>
        /// Stepping order of the scales; the handlers treat index 0 as the finest scale and index 4
        /// as Full, so the order here, not the enum values, decides what up and down mean.
        /// </summary>
        private readonly enumScale[] _aryTimeScales = new enumScale[] { TimeDomain.enumScale.Minitus1, TimeDomain.enumScale.Minitus10,
            TimeDomain.enumScale.Minitus30, TimeDomain.enumScale.Minitus60, TimeDomain.enumScale.Full };
        /// <summary>
        /// One localized label per scale slot, filled by InitData.
        /// </summary>
        private string[] _strScaleNames = new string[5];

        public delegate void ScaleChanged(enumScale scale);
        /// <summary>
        /// A single callback, not a multicast event: each assignment through ScaleChangedEvent
        /// replaces the previous one.
        /// </summary>
        private ScaleChanged _Change;

        /// <summary>
        /// Position in _aryTimeScales, kept within 0..4 by the handlers and the TimeScale setter.
        /// </summary>
        private int _intTimeIndex;
        /// <summary>
        /// Recorded length in milliseconds, compared against the enum values, which are also
        /// milliseconds.
        /// </summary>
        protected uint length;
        protected bool recordMode;

        private Pen _penGraph = new Pen(Color.DimGray, 1);
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;
        private ImageButton _btnUp;
        private ImageButton _btnDown;

		/// <summary>
		/// InitializeComponent must run first because it creates _btnUp and _btnDown, which the
		/// following lines then skin with images.
		/// </summary>
		public TimeDomain()
		{
			// This call is required by the Windows Form Designer.
			InitializeComponent();
            this._btnDown.ButtonImageDown = DSS.GUIResourceLib.Accessor.GetImage("TimeScale_Down_On");
            this._btnDown.ButtonImageDownActive = DSS.GUIResourceLib.Accessor.GetImage("TimeScale_Down_On");
            this._btnDown.ButtonImageNormal = DSS.GUIResourceLib.Accessor.GetImage("TimeScale_Down");
            this._btnDown.ButtonImageHover = DSS.GUIResourceLib.Accessor.GetImage("TimeScale_Down_Ov");
            this._btnDown.ButtonImageHoverActive = DSS.GUIResourceLib.Accessor.GetImage("TimeScale_Down_Ov");
            this._btnDown.ButtonImageNormalActive = DSS.GUIResourceLib.Accessor.GetImage("TimeScale_Down");
            this._btnDown.ButtonImageDisable = DSS.GUIResourceLib.Accessor.GetImage("TimeScale_Down_Disable");
            this._btnDown.Image = DSS.GUIResourceLib.Accessor.GetImage("TimeScale_Down");
            this._btnUp.ButtonImageDown = DSS.GUIResourceLib.Accessor.GetImage("TimeScale_Up_On");
            this._btnUp.ButtonImageDownActive = DSS.GUIResourceLib.Accessor.GetImage("TimeScale_Up_On");
            this._btnUp.ButtonImageNormal = DSS.GUIResourceLib.Accessor.GetImage("TimeScale_Up");
            this._btnUp.ButtonImageHover = DSS.GUIResourceLib.Accessor.GetImage("TimeScale_Up_Ov");
            this._btnUp.ButtonImageHoverActive = DSS.GUIResourceLib.Accessor.GetImage("TimeScale_Up_Ov");
            this._btnUp.ButtonImageNormalActive = DSS.GUIResourceLib.Accessor.GetImage("TimeScale_Up");
            this._btnUp.ButtonImageDisable = DSS.GUIResourceLib.Accessor.GetImage("TimeScale_Up_Disable");
            this._btnUp.Image = DSS.GUIResourceLib.Accessor.GetImage("TimeScale_Up");
            this.length = 0;
            // Runs after InitializeComponent, so Width is the designer size of 60 at this point.
            this.InitData();
            this.recordMode = false;
		}


        /// <summary>
        /// Write-only; when true, both button handlers return before changing the index, although
        /// Paint still enables the buttons as usual.
        /// </summary>
        public bool RecordMode
        {
            set
            {
                this.recordMode = value;
            }
        }

        /// <summary>
        /// Passing null clears the callback; the handlers check for null before calling it.
        /// </summary>
        public ScaleChanged ScaleChangedEvent
        {
            set
            {
                this._Change = value;
            }
        }

        private void InitData() {
            // Stores the width once at construction; later resizes do not update it.
            _intScaleWidth = this.Width;
            _strScaleNames[0] = DSS.GUIResourceLib.Glossary.GetString(1466);
            _strScaleNames[1] = Glossary.GetString(1087);
            _strScaleNames[2] = Glossary.GetString(1088);
            _strScaleNames[3] = Glossary.GetString(1044);
            _strScaleNames[4] = Glossary.GetString(1444);
        }

        /// <summary>
        /// Invalidate is needed because the button enabled states depend on the length and are only
        /// refreshed in the Paint handler.
        /// </summary>
        public uint Length
        {
            set
            {
                this.length = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// The getter maps the index to its scale; the setter searches the array for the value.
        /// </summary>
        public enumScale TimeScale
        {
            get { return _aryTimeScales[_intTimeIndex]; }
            set
            {
                int intBackupIndex = _intTimeIndex;
                int intIndex = 0;
                for (; intIndex < _aryTimeScales.Length; intIndex++)
                {
                    if (value == _aryTimeScales[intIndex])
                    {
                        _intTimeIndex = intIndex;
                        break;
                    }
                }
                // A value that is not in the array leaves the index unchanged.
                if (intIndex >= _aryTimeScales.Length)
                {
                    _intTimeIndex = intBackupIndex;
                }
                // Repaints only on a real change; the setter never calls the ScaleChanged
                // callback, so only button clicks notify.
                if (_intTimeIndex != intBackupIndex)
                {
                    this.Invalidate();
                }
            }
        }

        /// <summary>
        /// Moves to a coarser scale, skipping scales that are not shorter than the length. Example:
        /// with a length of 1,000,000 ms (between 10 and 30 minutes), index 0 goes to 1 (10
        /// minutes), but from index 1 the next step goes straight to 4 (Full).
        /// </summary>
        private void _btnUp_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (recordMode)
            {
                return;
            }
            // Already at Full, so there is nothing coarser.
            if (_intTimeIndex >= 4)
            {
                return;
            }
            int intID = _intTimeIndex;
            
            // A length under 10 minutes (this branch and the next) jumps straight to Full, because
            // no finer scale is left above the current one.
            if (length < (uint)enumScale.Minitus1)
            {
                intID = 4;
            }
            else if (length < (uint)enumScale.Minitus10)
            {
                intID = 4;
            }
            else if (length < (uint)enumScale.Minitus30)
            {
                // Between 10 and 30 minutes, only the 1-minute scale can step up to 10 minutes;
                // from index 1 or above the next stop is Full.
                if (intID >= 1)
                {
                    intID = 4;
                }
                else
                {
                    intID++;
                }
            }
            else if (length < (uint)enumScale.Minitus60)
            {
                // Between 30 and 60 minutes, steps continue up to the 30-minute scale at index 2;
                // from index 2 or above the next stop is Full.
                if (intID >= 2)
                {
                    intID = 4;
                }
                else
                {
                    intID++;
                }
            }
            else
            {
                // Lengths of 60 minutes or more allow every step in order.
                intID++;
            }
            // No callback and no repaint when the computed index equals the current one.
            if (intID == _intTimeIndex)
            {
                return;
            }
            _intTimeIndex = intID;
            this.Invalidate();
            if (_Change != null)
            {
                this._Change(this.TimeScale);
            }
        }
        /// <summary>
        /// Moves to a finer scale and clamps to the largest scale shorter than the length. Example:
        /// with a length of 2,000,000 ms and the index at 4 (Full), the new index is 2 (30
        /// minutes).
        /// </summary>
        private void _btnDown_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            if (recordMode)
            {
                return;
            }
            if (_intTimeIndex <= 0)
            {
                return;
            }
            int intID = _intTimeIndex;
            // Under one minute the target is Full; Paint disables this button in that case.
            if (length < (uint)enumScale.Minitus1)
            {
                intID = 4;
            }
            else if (length < (uint)enumScale.Minitus10)
            {
                // Between 1 and 10 minutes, only the 1-minute scale is shorter than the length, so
                // any step down lands on index 0.
                intID = 0;
            }
            else if (length < (uint)enumScale.Minitus30)
            {
                // Between 10 and 30 minutes, the index is capped at 1 (10 minutes) or decreased by
                // one from there.
                if (intID > 1)
                {
                    intID = 1;
                }
                else
                {
                    intID--;
                }
            }
            else if (length < (uint)enumScale.Minitus60)
            {
                // Between 30 and 60 minutes, the index is capped at 2 (30 minutes) or decreased by
                // one.
                if (intID > 2)
                {
                    intID = 2;
                }
                else
                {
                    intID--;
                }
            }
            else
            {
                intID--;
            }
            if (intID == _intTimeIndex)
            {
                return;
            }
            _intTimeIndex = intID;
            this.Invalidate();
            if (_Change != null)
            {
                this._Change(this.TimeScale);
            }
        }

        /// <summary>
        /// Draws nothing itself; it only syncs the button states on each repaint.
        /// </summary>
        private void TimeDomain_Paint(object sender, System.Windows.Forms.PaintEventArgs e)
        {
            // Down is allowed only above index 0 and for lengths of at least one minute; up is
            // allowed until Full.
            this._btnDown.Enabled = _intTimeIndex > 0 && length >= (uint)enumScale.Minitus1;
            _btnUp.Enabled = _intTimeIndex < 4;
        }

        /// <summary>
        /// 사용 중인 모든 리소스를 정리합니다.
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

        #region 구성 요소 디자이너에서 생성한 코드 
        /// <summary>
        /// 디자이너 지원에 필요한 메서드입니다. 
        /// 이 메서드의 내용을 코드 편집기로 수정하지 마십시오.
        /// </summary>
        private void InitializeComponent()
        {
            this._btnDown = new DSS.GUIControlLib.ImageButton();
            this._btnUp = new DSS.GUIControlLib.ImageButton();
            this.SuspendLayout();
            // 
            // _btnDown
            // 
            this._btnDown.ActiveImageList = null;
            this._btnDown.BackColor = System.Drawing.Color.Transparent;
            this._btnDown.ButtonImageActive = null;
            this._btnDown.ButtonImageDisable = null;
            this._btnDown.ButtonImageDown = null;
            this._btnDown.ButtonImageDownActive = null;
            this._btnDown.ButtonImageHover = null;
            this._btnDown.ButtonImageHoverActive = null;
            this._btnDown.ButtonImageNormal = null;
            this._btnDown.ButtonImageNormalActive = null;
            this._btnDown.ButtonPushed = false;
            this._btnDown.DisableImageList = null;
            this._btnDown.DownImageActiveList = null;
            this._btnDown.DownImageList = null;
            this._btnDown.EnabledSpaceKey = true;
            this._btnDown.Font = new System.Drawing.Font("Segoe UI", 9F);
            this._btnDown.HoverImageActiveList = null;
            this._btnDown.HoverImageList = null;
            this._btnDown.Image = null;
            this._btnDown.ImageLayout = DSS.GUIControlLib.ImageButton.ImageButtonLayout.None;
            this._btnDown.ImageVisible = true;
            this._btnDown.Index = 0;
            this._btnDown.Location = new System.Drawing.Point(0, 1);
            this._btnDown.Margin = new System.Windows.Forms.Padding(0);
            this._btnDown.Name = "_btnDown";
            this._btnDown.NormalImageActiveList = null;
            this._btnDown.NormalImageList = null;
            this._btnDown.Size = new System.Drawing.Size(30, 12);
            this._btnDown.Status = DSS.GUIControlLib.ImageButton.ImageStatus.None;
            this._btnDown.TabIndex = 1;
            this._btnDown.TBarMode = false;
            this._btnDown.MouseUp += new System.Windows.Forms.MouseEventHandler(this._btnDown_MouseUp);
            // 
            // _btnUp
            // 
            this._btnUp.ActiveImageList = null;
            this._btnUp.BackColor = System.Drawing.Color.Transparent;
            this._btnUp.ButtonImageActive = null;
            this._btnUp.ButtonImageDisable = null;
            this._btnUp.ButtonImageDown = null;
            this._btnUp.ButtonImageDownActive = null;
            this._btnUp.ButtonImageHover = null;
            this._btnUp.ButtonImageHoverActive = null;
            this._btnUp.ButtonImageNormal = null;
            this._btnUp.ButtonImageNormalActive = null;
            this._btnUp.ButtonPushed = false;
            this._btnUp.DisableImageList = null;
            this._btnUp.DownImageActiveList = null;
            this._btnUp.DownImageList = null;
            this._btnUp.EnabledSpaceKey = true;
            this._btnUp.Font = new System.Drawing.Font("Segoe UI", 9F);
            this._btnUp.HoverImageActiveList = null;
            this._btnUp.HoverImageList = null;
            this._btnUp.Image = null;
            this._btnUp.ImageLayout = DSS.GUIControlLib.ImageButton.ImageButtonLayout.None;
            this._btnUp.ImageVisible = true;
            this._btnUp.Index = 0;
            this._btnUp.Location = new System.Drawing.Point(30, 1);
            this._btnUp.Margin = new System.Windows.Forms.Padding(0);
            this._btnUp.Name = "_btnUp";
            this._btnUp.NormalImageActiveList = null;
            this._btnUp.NormalImageList = null;
            this._btnUp.Size = new System.Drawing.Size(30, 12);
            this._btnUp.Status = DSS.GUIControlLib.ImageButton.ImageStatus.None;
            this._btnUp.TabIndex = 0;
            this._btnUp.TBarMode = false;
            this._btnUp.MouseUp += new System.Windows.Forms.MouseEventHandler(this._btnUp_MouseUp);
            // 
            // TimeDomain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.Transparent;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.Controls.Add(this._btnDown);
            this.Controls.Add(this._btnUp);
            this.DoubleBuffered = true;
            this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
            this.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(16)))), ((int)(((byte)(241)))), ((int)(((byte)(255)))));
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "TimeDomain";
            this.Size = new System.Drawing.Size(60, 14);
            this.Paint += new System.Windows.Forms.PaintEventHandler(this.TimeDomain_Paint);
            this.ResumeLayout(false);

        }
		#endregion

		#region constant
        /// <summary>
        /// Values are view spans in milliseconds, for example 60000 for one minute; Full is set to
        /// 1 and so falls outside that millisecond pattern.
        /// </summary>
        public enum enumScale
        {
            /// <summary>
            /// 한 구간 1분
            /// </summary>
            Minitus1 = 60000,
            /// <summary>
            /// 한 구간 10분
            /// </summary>
            Minitus10 = 600000,
            Minitus30 = 1800000,
            Minitus60 = 3600000,
            /// <summary>
            /// 전체 시간 보기
            /// </summary>
            Full = 1,
        }
		#endregion
	}
}
