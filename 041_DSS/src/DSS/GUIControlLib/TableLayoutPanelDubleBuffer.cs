/*
 * Table layout panel that paints everything itself into an off-screen buffer during the paint
 * message, without a separate background erase, so redraws do not flicker.
 */
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ダブルバッファで描画し、サイズ変更やボタン画像の切り替え時のちらつきを抑えるテーブルレイアウトパネルです。
	/// </summary>
	public class TableLayoutPanelDubleBuffer : TableLayoutPanel
	{
		public TableLayoutPanelDubleBuffer()
		{
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
			this.UpdateStyles();
		}
	}
}
