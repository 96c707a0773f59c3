/*
 * Draws a button entirely from images. Each paint picks a state in a fixed order (a forced Status,
 * then disabled, then held or pressed, then hovered or blinking, else normal) and takes that
 * state's image, preferring the *Active variant while the parent form is the active form. Mouse
 * presses, the Space key and the device or hotkey calls OnDown and OnUp all pass through
 * OnMouseDown and OnMouseUp, which set the pressed flag, repaint and raise the usual mouse events.
 * DownActiveButton moves Click from release to press, and blinking runs off a timer that is
 * created on first use.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 画像で描くボタンです。状態（通常・マウスオーバー・押下・無効）ごとの画像を、イメージリスト
	/// （Index の位置の画像）か 1 枚の画像で持ちます。親ウィンドウがアクティブのときは *Active の画像を使います。
	/// </summary>
	public class ImageButton : Control, ICustomizeForTBar
	{
		/// <summary>
		/// 画像の配置
		/// </summary>
		public enum ImageButtonLayout
		{
			/// <summary>左上に元の大きさで描く</summary>
			None,
			/// <summary>中央に元の大きさで描く</summary>
			Center,
		}

		/// <summary>
		/// 描く状態。None はマウスと有効状態から決めます。
		/// </summary>
		public enum ImageStatus
		{
			None,
			Normal,
			Hover,
			Down,
			Disable,
		}

		/// <summary>
		/// オン・オフで画像を切り替えるボタンの Index
		/// </summary>
		public enum EnumImgButtonIndex
		{
			OFF = 0,
			ON = 1,
		}

		/// <summary>点滅の間隔（ミリ秒）</summary>
		private const int cBLINK_INTERVAL = 500;

		private Image image;
		private ImageButtonLayout imageLayout = ImageButtonLayout.None;
		private ImageStatus status = ImageStatus.None;
		private bool imageVisible = true;
		private int index;
		private bool buttonPushed;
		private bool enabledImageList = true;
		private bool enabledSpaceKey = true;
		private bool tbarMode;
		private bool downActiveButton;
		private string toolTipText;
		private ToolTip toolTip;

		private bool mouseOver;
		private bool mouseDown;
		private Timer blinkTimer;
		private bool blinkOn;

		/// <summary>
		/// スペースキーを離したときに発生します（EnabledSpaceKey が false のとき）。
		/// </summary>
		public event System.EventHandler SpaceKeyUp;

		public ImageButton()
		{
			// UserPaint with AllPaintingInWmPaint leaves all drawing to OnPaint, and double
			// buffering avoids flicker on the frequent Invalidate calls.
			// SupportsTransparentBackColor must be set before the next line, because Control
			// rejects a transparent BackColor without it.
			this.SetStyle(ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
				| ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
			this.BackColor = Color.Transparent;
		}

		#region 画像

		public Image Image
		{
			get { return image; }
			set { image = value; Invalidate(); }
		}

		/// <summary>
		/// Per-state single images, used when no list image applies. The *Active one is taken while
		/// the parent form is active; the plain one is used otherwise, or when the active one is
		/// null. These auto-properties do not repaint, so a change shows only at the next
		/// Invalidate.
		/// </summary>
		public Image ButtonImageNormal { get; set; }
		public Image ButtonImageNormalActive { get; set; }
		public Image ButtonImageHover { get; set; }
		public Image ButtonImageHoverActive { get; set; }
		public Image ButtonImageDown { get; set; }
		public Image ButtonImageDownActive { get; set; }
		public Image ButtonImageDisable { get; set; }
		/// <summary>アクティブなときの無効の画像</summary>
		public Image ButtonImageActive { get; set; }

		public ImageList NormalImageList { get; set; }
		public ImageList NormalImageActiveList { get; set; }
		public ImageList HoverImageList { get; set; }
		public ImageList HoverImageActiveList { get; set; }
		public ImageList DownImageList { get; set; }
		public ImageList DownImageActiveList { get; set; }
		public ImageList DisableImageList { get; set; }
		/// <summary>アクティブなときの無効のイメージリスト</summary>
		public ImageList ActiveImageList { get; set; }

		/// <summary>
		/// イメージリストの画像を使うか
		/// </summary>
		public bool EnabledImageList
		{
			get { return enabledImageList; }
			set { enabledImageList = value; Invalidate(); }
		}

		/// <summary>
		/// イメージリストの何番目の画像を使うか（オン・オフなどの表示の切り替え）
		/// </summary>
		public int Index
		{
			get { return index; }
			// An Index below zero or past the end of the chosen list is not an error; CurrentImage
			// then falls back to the single image.
			set { index = value; Invalidate(); }
		}

		public ImageButtonLayout ImageLayout
		{
			get { return imageLayout; }
			set { imageLayout = value; Invalidate(); }
		}

		public bool ImageVisible
		{
			get { return imageVisible; }
			set { imageVisible = value; Invalidate(); }
		}

		#endregion

		#region 状態

		/// <summary>
		/// 描く状態。None 以外を指定するとその状態で描きます。
		/// </summary>
		public ImageStatus Status
		{
			get { return status; }
			// Any value but None overrides Enabled, the mouse and blinking. For example, Status =
			// Hover on a disabled button still draws the hover image.
			set { status = value; Invalidate(); }
		}

		/// <summary>
		/// 押された状態のままにするか（早送り・巻き戻しなど押している間続く操作）
		/// </summary>
		public bool ButtonPushed
		{
			get { return buttonPushed; }
			set { buttonPushed = value; Invalidate(); }
		}

		/// <summary>
		/// フォーカスがあるときのスペースキーをクリックとして扱うか。false のときは SpaceKeyUp を発生させます。
		/// </summary>
		public bool EnabledSpaceKey
		{
			get { return enabledSpaceKey; }
			set { enabledSpaceKey = value; }
		}

		public bool TBarMode
		{
			get { return tbarMode; }
			set { tbarMode = value; }
		}

		public string ToolTipText
		{
			get { return toolTipText; }
			set
			{
				toolTipText = value;
				if (toolTip == null)
				{
					toolTip = new ToolTip();
				}
				toolTip.SetToolTip(this, value);
			}
		}

		/// <summary>
		/// 離したときでなく押したときにクリックとするか（押している間続く操作のボタン）
		/// </summary>
		public bool DownActiveButton
		{
			get { return downActiveButton; }
			set
			{
				downActiveButton = value;
				// With StandardClick off, the control raises no Click of its own on release.
				// OnMouseDown calls OnClick instead, so each press still yields one Click.
				this.SetStyle(ControlStyles.StandardClick, !value);
			}
		}

		/// <summary>
		/// 押された状態（処理中の画像）にします。
		/// </summary>
		public void ButtonDown()
		{
			buttonPushed = true;
			Invalidate();
		}

		/// <summary>
		/// 押された状態を解除します。
		/// </summary>
		public void ButtonUp()
		{
			// Clears the mouse flag as well, so a press whose release never arrived (for example a
			// device OnDown with no OnUp) does not leave the Down image showing.
			mouseDown = false;
			buttonPushed = false;
			Invalidate();
		}

		/// <summary>
		/// 点滅（通常とマウスオーバーの画像の交互表示）を開始します。
		/// </summary>
		public void StartBlink()
		{
			if (blinkTimer == null)
			{
				// Created once and reused, so calling StartBlink again only restarts the same
				// timer. Each 500 ms tick flips blinkOn, so the hover and normal images alternate,
				// one full cycle per second.
				blinkTimer = new Timer();
				blinkTimer.Interval = cBLINK_INTERVAL;
				blinkTimer.Tick += delegate (object sender, EventArgs e)
				{
					blinkOn = !blinkOn;
					Invalidate();
				};
			}
			blinkTimer.Start();
		}

		/// <summary>
		/// 点滅を終了します。
		/// </summary>
		public void StopBlink()
		{
			if (blinkTimer != null)
			{
				blinkTimer.Stop();
			}
			blinkOn = false;
			Invalidate();
		}

		/// <summary>
		/// 点滅中か
		/// </summary>
		public bool IsBlinking()
		{
			return blinkTimer != null && blinkTimer.Enabled;
		}

		/// <summary>
		/// 機器ボタン・ホットキーによる押下を、ボタンを押したときと同じ MouseDown として発生させます。
		/// </summary>
		public void OnDown()
		{
			// Goes through OnMouseDown, so the pressed image shows and MouseDown handlers receive
			// a DeviceButtonEventArgs they can tell apart from a real press. With DownActiveButton
			// set, a Click follows.
			OnMouseDown(CreateDeviceButtonEventArgs());
		}

		/// <summary>
		/// 機器ボタン・ホットキーによる押下（巻き戻しか、トグル動作か）を発生させます。
		/// </summary>
		public void OnDown(bool rev, bool toggle)
		{
			DeviceButtonEventArgs e = CreateDeviceButtonEventArgs();
			e.Rev = rev;
			e.Toggle = toggle;
			OnMouseDown(e);
		}

		/// <summary>
		/// 飛ばし聞き（Cue）の押下を発生させます。
		/// </summary>
		public void OnDownForCue()
		{
			DeviceButtonEventArgs e = CreateDeviceButtonEventArgs();
			e.Cue = true;
			OnMouseDown(e);
		}

		/// <summary>
		/// 機器ボタン・ホットキーによる解除を、ボタンを離したときと同じ MouseUp として発生させます。
		/// </summary>
		public void OnUp()
		{
			OnMouseUp(CreateDeviceButtonEventArgs());
		}

		/// <summary>
		/// 機器ボタン・ホットキーによる解除（再生か、トグル動作か）を発生させます。
		/// </summary>
		public void OnUp(bool play, bool toggle)
		{
			DeviceButtonEventArgs e = CreateDeviceButtonEventArgs();
			e.Play = play;
			e.Toggle = toggle;
			OnMouseUp(e);
		}

		/// <summary>
		/// 機器ボタン・ホットキーによる解除（作業指示コメントを有効にするか）を発生させます。
		/// </summary>
		public void OnUp(bool activatesComment)
		{
			DeviceButtonEventArgs e = CreateDeviceButtonEventArgs();
			e.ActivatesComment = activatesComment;
			OnMouseUp(e);
		}

		private DeviceButtonEventArgs CreateDeviceButtonEventArgs()
		{
			return new DeviceButtonEventArgs(MouseButtons.Left, 1, this.Width / 2, this.Height / 2, 0);
		}

		#endregion

		#region 描画

		/// <summary>
		/// 現在の状態
		/// </summary>
		private ImageStatus CurrentStatus()
		{
			// The order of precedence matters: a disabled button with ButtonPushed set draws
			// Disable, and an enabled button that is both pressed and hovered draws Down.
			if (status != ImageStatus.None)
			{
				return status;
			}
			if (!this.Enabled)
			{
				return ImageStatus.Disable;
			}
			if (buttonPushed || mouseDown)
			{
				return ImageStatus.Down;
			}
			if (mouseOver || blinkOn)
			{
				return ImageStatus.Hover;
			}
			return ImageStatus.Normal;
		}

		/// <summary>
		/// 親ウィンドウがアクティブか
		/// </summary>
		private bool IsActive()
		{
			Form form = this.FindForm();
			// A control not yet placed on a form is never active. Otherwise the result follows
			// Form.ActiveForm, so a change of active window shows only at the next repaint.
			return form != null && Form.ActiveForm == form;
		}

		/// <summary>
		/// 状態に対応する画像。イメージリストに Index の画像がなければ 1 枚の画像、それもなければ Image です。
		/// </summary>
		private Image CurrentImage()
		{
			ImageStatus current = CurrentStatus();
			bool active = IsActive();
			ImageList list = null;
			Image single = null;
			switch (current)
			{
				case ImageStatus.Hover:
					list = (active ? HoverImageActiveList : null) ?? HoverImageList;
					single = (active ? ButtonImageHoverActive : null) ?? ButtonImageHover;
					break;
				case ImageStatus.Down:
					list = (active ? DownImageActiveList : null) ?? DownImageList;
					single = (active ? ButtonImageDownActive : null) ?? ButtonImageDown;
					break;
				case ImageStatus.Disable:
					list = (active ? ActiveImageList : null) ?? DisableImageList;
					single = (active ? ButtonImageActive : null) ?? ButtonImageDisable;
					break;
				default:
					list = (active ? NormalImageActiveList : null) ?? NormalImageList;
					single = (active ? ButtonImageNormalActive : null) ?? ButtonImageNormal;
					break;
			}
			// Example: with Index 1 (EnumImgButtonIndex.ON) and a two-image list, Images[1] is
			// drawn. With Index 2 on the same list, the range check fails and the single image is
			// used, then Image.
			if (enabledImageList && list != null && index >= 0 && index < list.Images.Count)
			{
				return list.Images[index];
			}
			return single ?? image;
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);
			if (!imageVisible)
			{
				return;
			}
			Image img = CurrentImage();
			if (img == null)
			{
				return;
			}
			Point location = Point.Empty;
			if (imageLayout == ImageButtonLayout.Center)
			{
				// For a 40 by 30 control and a 32 by 24 image, the offset is (4, 3). An image
				// larger than the control gets a negative offset and is cropped on both sides.
				location = new Point((this.Width - img.Width) / 2, (this.Height - img.Height) / 2);
			}
			e.Graphics.DrawImage(img, new Rectangle(location, img.Size));
		}

		#endregion

		#region マウス・キー

		protected override void OnMouseEnter(EventArgs e)
		{
			mouseOver = true;
			Invalidate();
			base.OnMouseEnter(e);
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			mouseOver = false;
			Invalidate();
			base.OnMouseLeave(e);
		}

		protected override void OnMouseDown(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				mouseDown = true;
				Invalidate();
			}
			base.OnMouseDown(e);
			if (downActiveButton && e.Button == MouseButtons.Left)
			{
				OnClick(e);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			if (e.Button == MouseButtons.Left)
			{
				mouseDown = false;
				Invalidate();
			}
			base.OnMouseUp(e);
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			// Drops the mouse flag so a button disabled mid-press shows no Down image when it is
			// enabled again; ButtonPushed is kept.
			mouseDown = false;
			Invalidate();
			base.OnEnabledChanged(e);
		}

		protected override void OnKeyDown(KeyEventArgs e)
		{
			// The !mouseDown check stops key auto-repeat, which sends KeyDown again and again,
			// from raising repeated MouseDown events.
			if (e.KeyCode == Keys.Space && enabledSpaceKey && !mouseDown)
			{
				OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, this.Width / 2, this.Height / 2, 0));
			}
			base.OnKeyDown(e);
		}

		protected override void OnKeyUp(KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space)
			{
				if (enabledSpaceKey)
				{
					// Releasing Space raises MouseUp and then Click directly, because no real
					// mouse release happened for the standard click to act on.
					MouseEventArgs args = new MouseEventArgs(MouseButtons.Left, 1, this.Width / 2, this.Height / 2, 0);
					OnMouseUp(args);
					OnClick(args);
				}
				else if (SpaceKeyUp != null)
				{
					// With EnabledSpaceKey false, Space neither presses nor clicks the button; its
					// release is reported only through SpaceKeyUp.
					SpaceKeyUp(this, EventArgs.Empty);
				}
			}
			base.OnKeyUp(e);
		}

		#endregion

		protected override void Dispose(bool disposing)
		{
			// Releases only the timer and the tooltip that this class creates on demand; both stay
			// null if StartBlink and ToolTipText were never used.
			if (disposing)
			{
				if (blinkTimer != null)
				{
					blinkTimer.Dispose();
				}
				if (toolTip != null)
				{
					toolTip.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
