/*
 * Wraps a raw window handle as an IWin32Window, so it can be passed where Windows Forms expects an
 * owner window.
 */
using System;

namespace DSS.FileOperationLib.CommandProc
{
    /// <summary>
    /// IWin32Window型引数用ラッパー
    /// </summary>
	public class WindowWrapper : System.Windows.Forms.IWin32Window
	{
		private IntPtr _hwnd;

        public WindowWrapper(IntPtr handle)
		{
			_hwnd = handle;
		}

		public IntPtr Handle
		{
			get
			{
				return this._hwnd;
			}
		}
	}
	
}
