/*
 * Borderless popup that shows an icon next to a panel holding one value control and resizes itself
 * around that control. It closes when it loses activation or when Escape or Enter is pressed.
 * KeyPreview lets the form see those keys before the focused child control does.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 音量・速度・音質・ノイズキャンセルのボタンから開く、値を調整するコントロールを載せたポップアップです。
	/// ポップアップの外をクリックすると（フォーカスを失うと）閉じます。
	/// </summary>
	public class DMTMFloatingForm : Form
	{
		private readonly PictureBox iconPictureBox = new PictureBox();
		private readonly Panel controlPanel = new Panel();

		public DMTMFloatingForm()
		{
			FormBorderStyle = FormBorderStyle.None;
			ShowInTaskbar = false;
			KeyPreview = true;
			iconPictureBox.SetBounds(4, 4, 32, 32);
			iconPictureBox.SizeMode = PictureBoxSizeMode.Zoom;
			controlPanel.Location = new Point(40, 4);
			Controls.Add(iconPictureBox);
			Controls.Add(controlPanel);
			ClientSize = new Size(controlPanel.Right + 4, 40);
			Deactivate += delegate { Close(); };
			KeyDown += delegate(object sender, KeyEventArgs e)
			{
				if (e.KeyCode == Keys.Escape || e.KeyCode == Keys.Enter)
				{
					Close();
				}
			};
		}

		/// <summary>ポップアップのアイコン</summary>
		public Image IconImage
		{
			get { return iconPictureBox.Image; }
			set { iconPictureBox.Image = value; }
		}

		/// <summary>
		/// 値を調整するコントロールを載せ、その大きさにポップアップを合わせます。
		/// </summary>
		/// <param name="control">コントロール</param>
		/// <param name="scale">コントロールの拡大率</param>
		public void SetControl(Control control, double scale)
		{
			control.Scale(new SizeF((float)scale, (float)scale));
			control.Location = Point.Empty;
			controlPanel.Size = control.Size;
			controlPanel.Controls.Add(control);
			// With the icon bottom at 36, a 128×32 control at scale 1 gives a client area of
			// 172×40, and at scale 1.5 a 192×48 control gives 236×56.
			ClientSize = new Size(controlPanel.Right + 4, Math.Max(iconPictureBox.Bottom, controlPanel.Bottom) + 4);
		}

		/// <summary>
		/// 載せたコントロールを外します（ポップアップを破棄してもコントロールは破棄されません）。
		/// </summary>
		public void RemoveControl(Control control)
		{
			// Must run before the form is disposed, because controls still inside the panel are
			// disposed with it.
			controlPanel.Controls.Remove(control);
		}
	}
}
