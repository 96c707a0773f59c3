/*
 * A small borderless message box: a centered label fills the form and an optional icon sits docked
 * on the left. SetText fills the label and records whether to auto-close. The timer starts only in
 * OnShown, so the countdown runs from the moment the dialog appears. Both a click on the text and
 * the timer's single tick close it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 一言のメッセージを表示し、一定時間で自動的に閉じるダイアログです。クリックでも閉じます。
	/// </summary>
	public class PopupDialog : Form
	{
		/// <summary>自動的に閉じるまでの時間(msec)</summary>
		private const int cAUTO_CLOSE_INTERVAL = 3000;

		private readonly Label textLabel = new Label();
		private readonly PictureBox iconBox = new PictureBox();
		/// <summary>
		/// A Windows Forms timer, so Tick and the Close it calls run on the UI thread.
		/// </summary>
		private readonly Timer closeTimer = new Timer();

		public PopupDialog()
		{
			FormBorderStyle = FormBorderStyle.FixedToolWindow;
			ControlBox = false;
			ShowInTaskbar = false;
			ClientSize = new Size(300, 80);
			textLabel.Dock = DockStyle.Fill;
			textLabel.TextAlign = ContentAlignment.MiddleCenter;
			// The text fills the form, so clicking almost anywhere except the icon closes it.
			textLabel.Click += delegate { Close(); };
			Controls.Add(textLabel);
			iconBox.Dock = DockStyle.Left;
			iconBox.SizeMode = PictureBoxSizeMode.CenterImage;
			Controls.Add(iconBox);
			closeTimer.Interval = cAUTO_CLOSE_INTERVAL;
			// Stopping first makes the timer fire only once.
			closeTimer.Tick += delegate { closeTimer.Stop(); Close(); };
		}

		/// <summary>
		/// 表示する文字列を設定します。
		/// </summary>
		/// <param name="text">文字列</param>
		/// <param name="fontSize">文字の大きさ(pt)</param>
		/// <param name="autoClose">一定時間で自動的に閉じるかどうか</param>
		public void SetText(string text, float fontSize, bool autoClose)
		{
			textLabel.Text = text;
			textLabel.Font = new Font(Font.FontFamily, fontSize);
			// Only records the choice and does not start the countdown. Calling SetText after the
			// dialog is shown stops a running countdown, and nothing restarts it.
			closeTimer.Enabled = false;
			autoCloseEnabled = autoClose;
		}

		private bool autoCloseEnabled;

		/// <summary>
		/// 文字列の左に表示するアイコンの画像
		/// </summary>
		public Image ImageIcon
		{
			get { return iconBox.Image; }
			set { iconBox.Image = value; }
		}

		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// A 3000 ms countdown starts here if auto-close was requested.
			closeTimer.Enabled = autoCloseEnabled;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The timer is not in Controls, so it is disposed here explicitly.
				closeTimer.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
