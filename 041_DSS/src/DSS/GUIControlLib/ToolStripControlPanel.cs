/*
 * Hosts a ControlPanel in a tool strip. Whenever the panel is resized, the parent tool strip's
 * minimum width is updated to follow it.
 */
namespace DSS.GUIControlLib
{
	using System;
	using System.Drawing;
	using System.Windows.Forms;

	public class ToolStripControlPanel : ToolStripControlHost
	{
		int originalControlPanelWidth;
		int originalWidth;

		public ToolStripControlPanel()
			: base(new ControlPanel())
		{
			// Both widths are captured once, at construction, as the baseline for later resizes.
			originalWidth = this.Width;
			originalControlPanelWidth = this.Control.Width;
			this.Control.SizeChanged += ControlPanel_SizeChanged;
		}

		public ControlPanel ControlPanelControl
		{
			get
			{
				return this.Control as ControlPanel;
			}
		}

		protected override void OnSubscribeControlEvents(Control c)
		{
			base.OnSubscribeControlEvents(c);
		}

		protected override void OnUnsubscribeControlEvents(Control c)
		{
			base.OnUnsubscribeControlEvents(c);
		}

		//マージン(左右それぞれ)
		const int cMERGIN = 12;
		private void ControlPanel_SizeChanged(object sender, EventArgs e)
		{
			//ツールストリップ自身の幅を計算
			int parentWidth = originalWidth - (originalControlPanelWidth - this.Control.Width);

			ToolStrip parent = this.Parent;
			// Before the host is placed on a tool strip, resizes are ignored.
			if (parent == null)
			{
				return;
			}
			Size parentSize = new Size();
			parentSize.Height = parent.Height;
			parentSize.Width = parentWidth + cMERGIN;
			parent.MinimumSize = parentSize;
		}
	}
}
