/*
 * Carries the new enabled state of a setting to handlers; the value is fixed when the object is
 * constructed.
 */
using System;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// 設定の有効・無効が切り替わったことの通知の引数
	/// </summary>
	public class EnabledChangedEventArgs : EventArgs
	{
		private readonly bool enabled;

		/// <summary>切り替わった後の状態（true:有効）</summary>
		public bool Enabled
		{
			get { return enabled; }
		}

		public EnabledChangedEventArgs(bool enabled)
		{
			this.enabled = enabled;
		}
	}
}
