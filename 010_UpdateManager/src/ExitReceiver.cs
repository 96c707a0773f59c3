/*
 * Lets a running instance be asked to exit by another process. Each instance creates a hidden
 * popup native window with a fixed caption. A second process calls RequestExit, which finds that
 * window by its caption and posts a private message to it. WndProc turns that message into the
 * ReceiveExit event. Errors in creating the window are only logged, so the instance then simply
 * cannot be reached.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Security.Permissions;

namespace UpdateManager
{
	[PermissionSetAttribute(SecurityAction.Demand, Name="FullTrust")]
	///<summary>Windowオブジェクトから派生したNativeWindowからさらに派生したクラスを作成</summary>
	public class ExitReceiver : NativeWindow
	{
		/// <summary>
		/// The caption is the only key FindWindow uses, so the sender and the receiver must share
		/// this exact string.
		/// </summary>
		private const string windowCaption = "DSSUpdateManager_R5";
		#region UnsafeNativeMethods
		[DllImport("user32.dll", EntryPoint = "FindWindow", CharSet=CharSet.Unicode)]
		internal static extern IntPtr FindWindow(
			[In, MarshalAs(UnmanagedType.LPTStr)] string lpClassName,
			[In, MarshalAs(UnmanagedType.LPTStr)] string lpWindowName);
		[DllImport("User32.dll", EntryPoint = "PostMessage", CharSet=CharSet.Unicode)]
		internal static extern int PostMessage(
			[In]IntPtr hWnd,
			[In, MarshalAs(UnmanagedType.U4)]UInt32 Msg,
			[In, MarshalAs(UnmanagedType.U4)]UInt32 wParam,
			[In, MarshalAs(UnmanagedType.U4)]UInt32 lParam);
		#endregion

		/// <summary> 終了依頼を受け取るイベント </summary>
		internal event EventHandler ReceiveExit;

		/// <summary>
		/// 1024 is WM_USER, so the message is WM_USER + 17, which is private to this window.
		/// </summary>
		private const uint WM_REQUEST_EXIT = 1024u + 17;

		///<summary>コンストラクタ</summary>
		internal ExitReceiver()
		{
			try
			{
				// クリエイトパラメータ作成
				CreateParams parameters = new CreateParams();
				// キャプション
				parameters.Caption = windowCaption;
				// クラススタイル
				parameters.ClassStyle = 0x0000;
				// スタイル
				uint style = unchecked((uint)WindowsConstants.WS_POPUP);
				// The unsigned style value is reinterpreted as a signed int, because
				// CreateParams.Style is an int and WS_POPUP sets the top bit.
				parameters.Style = unchecked((int)style);

				/// コントロール生成
				CreateHandle(parameters);
			}
			catch (System.ComponentModel.Win32Exception e)
			{
				System.Diagnostics.Trace.WriteLine(String.Format("[{0}]: {1}", e.ErrorCode, e.Message));
			}
			catch(Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e.ToString());
			}
		}
		/// <summary>デストラクタ</summary>
		~ExitReceiver()
		{
			/// コントロール破棄
			try
			{
				DestroyHandle();
			}
			catch(Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e.Message);
				System.Diagnostics.Debug.WriteLine(e.StackTrace);
			}
		}

		/// <summary> メッセージを受け取るウィンドウを捜して終了を依頼します </summary>
		/// <returns>受け取るウィンドウを発見し、終了依頼を送信できた場合は、true</returns>
		internal static bool RequestExit()
		{
            bool result = false;
			try
			{
				// 他のプロセスのメッセージの受け取り先を捜す
				IntPtr window = FindWindow(null, windowCaption);
				// A zero handle means no instance currently has its receiver window open.
				if (IntPtr.Zero != window)
				{
					// 終了依頼を送る
					PostMessage(window, WM_REQUEST_EXIT, 0, 0);
                    // True only means the message was posted; it does not mean the other process
                    // has exited.
                    result = true;
				}
			}
			catch(Exception e)
			{
				System.Diagnostics.Debug.WriteLine(e.ToString());
			}
            return result;
		}

		///<summary>WndProcベースメソッドをオーバーライドして、メッセージを受け取る</summary>
		[PermissionSetAttribute(SecurityAction.Demand, Name="FullTrust")]
		protected override void WndProc(ref Message m)
		{
			// The event is raised only when a handler is attached, and base.WndProc still handles
			// the message afterwards.
			if (WM_REQUEST_EXIT == m.Msg && ReceiveExit != null)
			{
				ReceiveExit(this, new EventArgs());
			}
			// 基本メソッドを呼び出す
			base.WndProc(ref m);
		}
	}
}
