/*
 * Locks a panel's child controls and shows a lock icon while they are locked. While locked, and
 * while the hidden check box stays hidden, every child except the check box and the caption label
 * is disabled and kept disabled, and the panel paints a lock icon at its top-left corner. When the
 * check box is visible, Lock reads and writes the check box state instead, and the children are
 * left enabled. Each child added later takes its Enabled value from the current lock state and
 * gets an EnabledChanged hook that sets it back to disabled while locked.
 */
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// Lockパネル
	/// </summary>
	public class LockPanel : Panel
	{
		#region [フィールド]
		/// <summary>
		/// ロック状態か
		/// </summary>
		private bool isLocked_;
		/// <summary>
		/// ロック表示アイコン
		/// </summary>
		private Image imageLock_;
		/// <summary>
		/// フォーカス時のロック表示アイコン
		/// </summary>
		private Image imageLockFocused_;
		/// <summary>
		/// ロックするチェックボックス表示中かどうか
		/// </summary>
		private bool isVisibleLockCheck_;

		/// <summary>
		/// ロックで使われるチェックボックス
		/// </summary>
		private CheckBox lockCheck_;
		/// <summary>
		/// ロックパネルのキャプション
		/// </summary>
		private Label captionLabel_;

		#endregion

		/// <summary>
		/// ロックで無視するコントロールリスト
		/// </summary>
		private ArrayList excludeControls_ = new ArrayList();

		/// <summary>
		/// ロックされているかどうかを取得、設定します。
		/// </summary>
		public bool Lock
		{
			get
			{
				// ロックするチェックボックス表示がValidなときはそっち
				if (lockCheck_.Visible)
					return lockCheck_.Checked;

				return this.isLocked_;
			}
			set
			{
				// Acts only on a real change: either the stored flag differs, or the visible check
				// box shows a different value. For example, with the stored flag false and the
				// visible box checked, setting false still runs and unchecks the box.
				if (isLocked_ != value || (lockCheck_.Visible == true && lockCheck_.Checked != value ))
				{
					isLocked_ = value;

					// ロックチェックボックス
					lockCheck_.Checked = value;

					// チェックボックスが表示されていないときは、子コントロールの有効状態を切り替える
					if (!lockCheck_.Visible)
					{
						// With no visible check box, the lock acts directly on the children:
						// locking (true) disables them and unlocking enables them again.
						EnableChildControls(!value);
					}
					// Refresh repaints at once, so OnPaint draws or removes the lock icon without
					// waiting for the next paint.
					this.Refresh();
				}
			}
		}
		/// <summary>
		/// ロックキャプションを取得、設定します。
		/// </summary>
		public string Caption
		{
			set
			{
				captionLabel_.Text = value;
				// A null or empty caption hides the label, so the constructor's Caption = null
				// keeps it hidden until text is set.
				captionLabel_.Visible = ! string.IsNullOrEmpty( value );
				this.Refresh();
			}
			get
			{
				return captionLabel_.Text;
			}
		}
		/// <summary>
		/// LockPanel のクラスの新しいインスタンスを初期化します。
		/// </summary>
		public LockPanel()
		{
			imageLock_ = DSS.GUIResourceLib.Accessor.GetImage("security");
			((Bitmap)imageLock_).MakeTransparent(Color.White);
			imageLockFocused_ = DSS.GUIResourceLib.Accessor.GetImage("security_forcus");
			isLocked_ = false;

			//lock checkboxの設定
			lockCheck_ = new CheckBox();
			lockCheck_.CreateControl();
			lockCheck_.Checked = isLocked_;
			// Hidden by default, so Lock starts out acting on the children and on the painted icon
			// rather than on the box.
			lockCheck_.Visible = false;
			lockCheck_.Image = imageLock_;
			lockCheck_.Text = null;
			lockCheck_.AutoSize = true;
			// The check box has no text, so swapping its image on focus changes is its only focus
			// cue.
			lockCheck_.GotFocus += new System.EventHandler(lockCheck_GotFocus);
			lockCheck_.LostFocus += new System.EventHandler(lockCheck_LostFocus);

			this.Controls.Add(lockCheck_);

			captionLabel_ = new Label();
			captionLabel_.Height = 15;
			captionLabel_.BackColor = Color.Transparent;
			// The 20 px left offset leaves room for the lock icon painted at (0,0); OnSizeChanged
			// keeps the label's width filling the rest of the panel.
			captionLabel_.Location = new Point(20, 4);
			captionLabel_.Font = new Font(this.Font, FontStyle.Bold);

			this.Controls.Add(captionLabel_);

			Caption = null;
			// Both built-in controls are excluded, so EnableChildControls never disables the check
			// box or the caption.
			excludeControls_.Add(lockCheck_);
			excludeControls_.Add(captionLabel_);
		}

		/// <summary>
		/// チェックボックスがフォーカスを取得したときにチェックボックスのアイコンを変更する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lockCheck_GotFocus(object sender, System.EventArgs e)
		{
			lockCheck_.Image = imageLockFocused_;
		}

		/// <summary>
		/// チェックボックスがフォーカスを失ったときにチェックボックスのアイコンを変更する
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void lockCheck_LostFocus(object sender, System.EventArgs e)
		{
			lockCheck_.Image = imageLock_;
		}

		/// <summary>
		/// Sets Enabled on each direct child that is not in excludeControls_, comparing by
		/// reference.
		/// </summary>
		private void EnableChildControls(bool isEnabled)
		{
			foreach (Control control in this.Controls)
			{
				bool exclude = false;

				foreach (Control excludeControl in excludeControls_)
				{
					if (control == excludeControl)
					{
						exclude = true;
						break;
					}
				}
				if (!exclude)
				{
					control.Enabled = isEnabled;
				}
			}
		}

		/// <summary>
		/// 更新時に有効、無効の制御をする。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			// The hook is attached before Enabled is set, so any later attempt to enable this
			// child while locked is reverted by Control_EnabledChanged.
			e.Control.EnabledChanged += new System.EventHandler(Control_EnabledChanged);

			// With the check box visible, children start enabled; otherwise they take the opposite
			// of the lock flag, so a locked panel adds them disabled.
			e.Control.Enabled = (lockCheck_.Visible ? true : !isLocked_);

			base.OnControlAdded(e);
		}

		/// <summary>
		/// ペイント時のイベント処理
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// ロック表示
			if (isLocked_ == true && imageLock_ != null && !isVisibleLockCheck_)
			{
				int width = 0;
				// Drawn at the panel's origin, the corner that the caption label's 20 px offset
				// leaves free.
				e.Graphics.DrawImage(imageLock_, new Point(width, 0));
			}
		}

		private void Control_EnabledChanged(object sender, System.EventArgs e)
		{
			// Acts only when the panel locks its children directly. Setting false raises this
			// handler once more, but the second call changes nothing, so there is no loop.
			if (isLocked_ && !lockCheck_.Visible)
			{
				Control control = (Control)sender;
				foreach (Control excludeControl in excludeControls_)
				{
				}
				// ロックの為、無効に戻す
				control.Enabled = false;
			}
		}

		protected override void OnSizeChanged(System.EventArgs e)
		{
			// Stretches the caption to the panel's right edge; for example, a width of 300 and a
			// left of 20 give 280.
			captionLabel_.Width = this.Width - captionLabel_.Left;
			base.OnSizeChanged(e);
		}
	}

}
