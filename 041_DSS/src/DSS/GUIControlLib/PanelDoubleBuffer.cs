/*
 * A panel that paints itself in WM_PAINT into an off-screen buffer, to reduce flicker while
 * redrawing.
 */
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ダブルバッファで描画し、再描画時のちらつきを抑えるパネルです。
	/// </summary>
	public class PanelDoubleBuffer : Panel
	{
		public PanelDoubleBuffer()
		{
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			this.UpdateStyles();
		}
	}
}
