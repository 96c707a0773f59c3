/*
 * Control that draws one equal-width box per step and fills the boxes up to CurrentNum. Setting
 * either property repaints it.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DSS.GUIControlLib.Wizard
{
	/// <summary>
	/// セットアップウィザードの進み具合（全 MaxNum ステップのうち何ステップ目か）を描くコントロールです。
	/// </summary>
	public class ProgressImage : Control
	{
		private int maxNum;
		private int currentNum;

		public ProgressImage()
		{
			// All painting happens in OnPaint with double buffering, which avoids flicker on each
			// Invalidate.
			this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint, true);
		}

		/// <summary>ステップ数</summary>
		public int MaxNum
		{
			get { return maxNum; }
			set { maxNum = value; Invalidate(); }
		}

		/// <summary>現在のステップ（1 から）</summary>
		public int CurrentNum
		{
			get { return currentNum; }
			set { currentNum = value; Invalidate(); }
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (maxNum <= 0)
			{
				return;
			}
			// ステップごとに同じ幅の枠を並べ、現在のステップまでを塗る
			int width = (this.ClientSize.Width - 1) / maxNum;
			// For a width of 643 and 5 steps, the box width is 642 / 5 = 128, so boxes start at x
			// 2, 130 and 258 and are 124 wide. A MaxNum of zero or less draws nothing.
			for (int step = 1; step <= maxNum; step++)
			{
				Rectangle rect = new Rectangle((step - 1) * width + 2, 2, width - 4, this.ClientSize.Height - 5);
				if (step <= currentNum)
				{
					e.Graphics.FillRectangle(SystemBrushes.Highlight, rect);
				}
				e.Graphics.DrawRectangle(SystemPens.ControlDark, rect);
			}
		}
	}
}
