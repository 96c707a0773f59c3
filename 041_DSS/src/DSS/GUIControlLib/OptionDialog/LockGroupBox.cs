using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DSS.GUIControlLib.OptionDialog
{
	/// <summary>
	/// ロックできるグループボックスです。ロック中（グループ／固定の設定で変更できない項目）は
	/// ExecudeControls 以外の子コントロールを無効にし、キャプションの前に鍵のアイコンを描きます。
	/// CheckControlView のときは鍵のチェックボックスを表示し、その状態がロック状態になります
	/// （デバイスカスタマイズツールでロックを設定するため）。
	/// </summary>
	public class LockGroupBox : GroupBox
	{
		/// <summary>ロック状態か</summary>
		private bool isLocked_;
		/// <summary>ロック表示アイコン</summary>
		private Image imageLock_;
		/// <summary>ロックで使われるチェックボックス</summary>
		private CheckBox lockCheck_;
		/// <summary>ロックで無効にしないコントロール</summary>
		private ArrayList execudeControls_ = new ArrayList();

		/// <summary>
		/// ロックのチェックボックスが操作された
		/// </summary>
		public event System.EventHandler ControlLockedChanged;

		/// <summary>
		/// ロックされているかどうかを取得、設定します。
		/// </summary>
		public bool ControlLocked
		{
			get
			{
				if (lockCheck_.Visible)
					return lockCheck_.Checked;

				return isLocked_;
			}
			set
			{
				isLocked_ = value;
				lockCheck_.Checked = value;
				if (!lockCheck_.Visible)
				{
					EnableChildControls(!value);
				}
				this.Invalidate();
			}
		}

		/// <summary>
		/// ロックしても無効にしないコントロールのリストを取得、設定します。
		/// </summary>
		public ArrayList ExecudeControls
		{
			get { return execudeControls_; }
			set { execudeControls_ = (value != null) ? value : new ArrayList(); }
		}

		/// <summary>
		/// ロックを設定するチェックボックスを表示するかどうかを取得、設定します。
		/// </summary>
		public bool CheckControlView
		{
			get { return lockCheck_.Visible; }
			set
			{
				lockCheck_.Visible = value;
				// チェックボックス表示中は子コントロールを無効にしない
				EnableChildControls(value ? true : !isLocked_);
				this.Invalidate();
			}
		}

		/// <summary>
		/// LockGroupBox のクラスの新しいインスタンスを初期化します。
		/// </summary>
		public LockGroupBox()
		{
			imageLock_ = DSS.GUIResourceLib.Accessor.GetImage("security");
			if (imageLock_ is Bitmap)
			{
				((Bitmap)imageLock_).MakeTransparent(Color.White);
			}

			lockCheck_ = new CheckBox();
			lockCheck_.Visible = false;
			lockCheck_.Image = imageLock_;
			lockCheck_.Text = null;
			lockCheck_.AutoSize = true;
			lockCheck_.Location = new Point(0, 0);
			lockCheck_.CheckedChanged += new System.EventHandler(lockCheck_CheckedChanged);
			this.Controls.Add(lockCheck_);
		}

		private void lockCheck_CheckedChanged(object sender, System.EventArgs e)
		{
			if (lockCheck_.Visible && ControlLockedChanged != null)
			{
				ControlLockedChanged(this, e);
			}
		}

		private bool IsExecuded(Control control)
		{
			return control == lockCheck_ || execudeControls_.Contains(control);
		}

		private void EnableChildControls(bool isEnabled)
		{
			foreach (Control control in this.Controls)
			{
				if (!IsExecuded(control))
				{
					control.Enabled = isEnabled;
				}
			}
		}

		/// <summary>
		/// 追加された子コントロールはロック中なら無効で始めます。
		/// </summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			e.Control.EnabledChanged += new System.EventHandler(Control_EnabledChanged);
			if (isLocked_ && !lockCheck_.Visible && !IsExecuded(e.Control))
			{
				e.Control.Enabled = false;
			}
			base.OnControlAdded(e);
		}

		/// <summary>
		/// ロック中に有効にされた子コントロールは無効に戻します。
		/// </summary>
		private void Control_EnabledChanged(object sender, System.EventArgs e)
		{
			Control control = (Control)sender;
			if (isLocked_ && !lockCheck_.Visible && control.Enabled && !IsExecuded(control))
			{
				control.Enabled = false;
			}
		}

		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// ロック表示
			if (isLocked_ && imageLock_ != null && !lockCheck_.Visible)
			{
				e.Graphics.DrawImage(imageLock_, new Point(0, 0));
			}
		}
	}
}
