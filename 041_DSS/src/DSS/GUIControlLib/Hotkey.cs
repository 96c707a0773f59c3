/*
 * Registers modifier-qualified keystrokes in a process-wide map so that each keystroke has only
 * one owning instance. The first successful registration installs the instance as an application
 * message filter. PreFilterMessage builds a Keys value from each key-down message, and OnKey
 * raises KeyDown and consumes the message when this instance holds that keystroke. Dispose
 * releases every keystroke and then removes the filter.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// ホットキー（修飾キー付きのキーストローク）を登録し、押下されたときに KeyDown を発生させるクラスです。
	/// </summary>
	/// <remarks>
	/// キーはアプリケーションのメッセージループで受け取ったキー押下から判別します。
	/// 一つのキーストロークを登録できるのは一つのインスタンスだけです。
	/// </remarks>
	public class Hotkey : IMessageFilter, IDisposable
	{
		private const int WM_KEYDOWN = 0x0100;
		private const int WM_SYSKEYDOWN = 0x0104;

		/// <summary>登録済みのキーストロークと、それを登録したインスタンス</summary>
		private static readonly Dictionary<Keys, Hotkey> registered = new Dictionary<Keys, Hotkey>();

		/// <summary>このインスタンスが登録したキーストローク</summary>
		private readonly List<Keys> keys = new List<Keys>();

		private bool filterAdded;

		/// <summary>
		/// 登録したキーが押下されたときに発生します。KeyData は修飾キー付きのキーストロークです。
		/// </summary>
		public event KeyEventHandler KeyDown;

		/// <summary>
		/// キーストロークを登録します。
		/// </summary>
		/// <param name="key">修飾キー付きのキーストローク</param>
		/// <returns>他で登録済みのときは RegisterOriginalHotkeyFail</returns>
		public ResultCode RegisterHotkey(Keys key)
		{
			lock (registered)
			{
				Hotkey owner;
				if (registered.TryGetValue(key, out owner))
				{
					// Registering a keystroke this instance already owns succeeds without changing
					// anything, while one owned by another instance fails and adds nothing.
					return (owner == this) ? ResultCode.Success : ResultCode.RegisterOriginalHotkeyFail;
				}
				registered.Add(key, this);
				keys.Add(key);
			}
			if (!filterAdded)
			{
				// The filter is added once per instance, however many keystrokes are registered.
				Application.AddMessageFilter(this);
				filterAdded = true;
			}
			return ResultCode.Success;
		}

		/// <summary>
		/// キーストロークの登録を解除します。
		/// </summary>
		public void UnregisterHotkey(Keys key)
		{
			lock (registered)
			{
				Hotkey owner;
				if (registered.TryGetValue(key, out owner) && owner == this)
				{
					registered.Remove(key);
				}
				// The key is removed from this instance's list even when another instance owns the
				// map entry.
				keys.Remove(key);
			}
		}

		/// <summary>
		/// このインスタンスが登録したキーストロークをすべて解除します。
		/// </summary>
		public void AllUnregisterHotkey()
		{
			// The list is copied first because UnregisterHotkey removes items from keys during the
			// loop.
			foreach (Keys key in keys.ToArray())
			{
				UnregisterHotkey(key);
			}
		}

		/// <summary>
		/// 押下されたキーが登録済みなら KeyDown を発生させ、メッセージを消費します。
		/// </summary>
		public bool PreFilterMessage(ref Message m)
		{
			if (m.Msg != WM_KEYDOWN && m.Msg != WM_SYSKEYDOWN)
			{
				return false;
			}
			// The modifier state is read at filter time, so A pressed with Ctrl held gives Keys.A
			// | Keys.Control.
			Keys keyData = (Keys)(unchecked((int)(long)m.WParam) & (int)Keys.KeyCode) | Control.ModifierKeys;
			return OnKey(keyData);
		}

		/// <summary>
		/// キーストロークが登録済みなら KeyDown を発生させます。
		/// </summary>
		/// <returns>登録済みのキーストロークだったかどうか</returns>
		private bool OnKey(Keys keyData)
		{
			lock (registered)
			{
				// Only the exact combination matches, so Ctrl+Shift+A does not trigger a
				// registration of Ctrl+A.
				if (!keys.Contains(keyData))
				{
					return false;
				}
			}
			if (KeyDown != null)
			{
				KeyDown(this, new KeyEventArgs(keyData));
			}
			return true;
		}

		/// <summary>
		/// 登録をすべて解除し、キーの受け取りをやめます。
		/// </summary>
		public void Dispose()
		{
			AllUnregisterHotkey();
			if (filterAdded)
			{
				Application.RemoveMessageFilter(this);
				filterAdded = false;
			}
		}
	}
}
