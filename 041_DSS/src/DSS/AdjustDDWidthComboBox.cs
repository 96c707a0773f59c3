/*
 * Widens the drop-down list just before it opens so the widest item's text fits, and adds a scroll
 * bar's width when the list will scroll.
 */
using System;
using System.Windows.Forms;

namespace DSS
{
	/// <summary>
	/// ドロップダウンの幅を一番長い項目に合わせるコンボボックスです（コンボボックスの幅より狭くはしません）。
	/// </summary>
	public class AdjustDDWidthComboBox : ComboBox
	{
		protected override void OnDropDown(EventArgs e)
		{
			int width = this.Width;
			foreach (object item in this.Items)
			{
				int itemWidth = TextRenderer.MeasureText(this.GetItemText(item), this.Font).Width;
				width = Math.Max(width, itemWidth);
			}
			// スクロールバーが出るときはその幅を足す
			if (this.Items.Count > this.MaxDropDownItems)
			{
				width += SystemInformation.VerticalScrollBarWidth;
			}
			this.DropDownWidth = width;

			// The width is set before the base call raises DropDown.
			base.OnDropDown(e);
		}
	}
}
