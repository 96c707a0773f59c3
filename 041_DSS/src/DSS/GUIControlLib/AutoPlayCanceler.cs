using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace DSS.GUIControlLib
{
	/// <summary>
	/// Keeps the shell's AutoPlay from starting for a recorder connected while the program runs: a
	/// window of the program that answers the shell's "QueryCancelAutoPlay" message with 1 (cancel).
	/// The programs create one at start and keep it to their end.
	/// </summary>
	public class AutoPlayCanceler : NativeWindow
	{
		[DllImport("user32.dll", CharSet = CharSet.Unicode)]
		private static extern uint RegisterWindowMessage(string lpString);

		private readonly int queryCancelAutoPlay;

		public AutoPlayCanceler()
		{
			queryCancelAutoPlay = (int)RegisterWindowMessage("QueryCancelAutoPlay");
			CreateHandle(new CreateParams { Caption = string.Empty });
		}

		protected override void WndProc(ref Message m)
		{
			if (queryCancelAutoPlay != 0 && m.Msg == queryCancelAutoPlay)
			{
				m.Result = (IntPtr)1;
				return;
			}
			base.WndProc(ref m);
		}
	}
}
