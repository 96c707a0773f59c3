/*
 * Keeps the text box disabled while it is locked: ControlLocked writes Enabled, and
 * OnEnabledChanged turns any later enabling straight back off.
 */
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ロックできるテキストボックスです。ロック中は無効になり、有効にされても無効に戻ります。
	/// </summary>
	public class LockTextBox : TextBox
	{
		private bool controlLocked;

		/// <summary>
		/// ロックされているかどうかを取得、設定します。
		/// </summary>
		public bool ControlLocked
		{
			get { return controlLocked; }
			set
			{
				controlLocked = value;
				this.Enabled = !value;
			}
		}

		protected override void OnEnabledChanged(System.EventArgs e)
		{
			// Resetting Enabled re-enters this method with the box now disabled, so only that
			// change reaches the base and its handlers.
			if (controlLocked && this.Enabled)
			{
				this.Enabled = false;
				return;
			}
			base.OnEnabledChanged(e);
		}
	}
}
