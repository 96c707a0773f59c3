/*
 * Lets one process ask another to exit through a window message. Constructing an ExitReceiver
 * creates a native window whose caption is windowCaption. The static RequestExit, which can run in
 * any process, finds a window by that caption and posts WM_REQUEST_EXIT to it. WndProc turns that
 * message into the ReceiveExit event. Sender and receiver rely only on the caption and the message
 * number matching, so both constants must stay identical on both sides.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Diagnostics;
using System.Security.Permissions;

namespace Notification
{
    /// <summary>
    /// ExitReceiver
    /// 終了要求を受信する
    /// </summary>
    [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
    public class ExitReceiver : NativeWindow
    {
        /// <summary>
        /// RequestExit calls FindWindow with a null class name, so any top-level window whose title
        /// is exactly this text will match.
        /// </summary>
        private const string windowCaption = "DSSNotification_R5";
        /// <summary>
        /// Raised from WndProc, so handlers run on the thread that created the window and pumps its
        /// messages.
        /// </summary>
        internal event EventHandler ReceiveExit;//受信イベント
        /// <summary>
        /// RequestExit posts this number and WndProc compares against it; changing it on one side
        /// only breaks the link.
        /// </summary>
        private const uint WM_REQUEST_EXIT = 1041;//受信メッセージ(WM_USER + 17)


        /// <summary>
        /// constructor
        /// 終了要求を受け取るクラスのコンストラクタ
        /// </summary>
        internal ExitReceiver()
        {
            // A failure here is logged or swallowed and the object still exists without a window,
            // so a later RequestExit finds nothing and returns false.
            try
            {
                //外部から要求を受け取るためのウィンドウを作成する
                uint style = 0x80000000;
                CreateParams cp = new CreateParams();
                cp.Caption = windowCaption;
                cp.ClassStyle = 0;
                cp.Style = (int)style;
                // CreateHandle ties the new window to this NativeWindow, which is what routes its
                // messages into the WndProc override below.
                this.CreateHandle(cp);
            }
            catch (Win32Exception e)
            {
                // The Win32 error code goes only to Trace output, not to OutLog.
                Trace.WriteLine(string.Format("[{0}]: {1}", e.ErrorCode, e.Message));
            }
            catch (Exception)
            {
                //例外が発生しても後は処理しない
            }
        }


        /// <summary>
        /// destructor
        /// </summary>
        ~ExitReceiver()
        {
            try
            {
                // Once the handle is destroyed, the caption can no longer be found. Exceptions are
                // ignored so that the finalizer never throws.
                this.DestroyHandle();
            }
            catch (Exception)
            {
                //例外が発生しても後は処理しない
            }
        }


        /// <summary>
        /// 終了要求を送信する
        /// </summary>
        /// <returns>true:正常送信、false:送信できなかった</returns>
        internal static bool RequestExit()
        {
            // Starts false, so both "window not found" and any exception report failure.
            bool ret = false;
            try
            {
                IntPtr hWnd = FindWindow(null, windowCaption);
                if (hWnd != IntPtr.Zero)
                {
                    // PostMessage queues the message and returns at once, and its return value is
                    // not checked. A true result means only that a matching window was found, not
                    // that the exit was handled.
                    PostMessage(hWnd, WM_REQUEST_EXIT, 0, 0);
                    ret = true;
                }
            }
            catch (Exception)
            {
            }

            return ret;
        }


        /// <summary>
        /// ウィンドウプロシージャ
        /// </summary>
        /// <param name="m">Message構造体</param>
        [PermissionSet(SecurityAction.Demand, Name = "FullTrust")]
        protected override void WndProc(ref Message m)
        {
            // Every other message skips the event and goes straight to the base handler.
            if (m.Msg == WM_REQUEST_EXIT)
            {
                // With no subscribers, the exit request is dropped with nothing else done.
                if (ReceiveExit != null)
                {
                    ReceiveExit(this, new EventArgs());
                }
            }

            // Every message, including the exit request, also reaches the default handling.
            base.WndProc(ref m);
        }


        /// <summary>
        /// ウィンドウハンドル取得
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Unicode)]
        internal static extern IntPtr FindWindow([In, MarshalAs(UnmanagedType.LPTStr)] string lpClassName,
                                                 [In, MarshalAs(UnmanagedType.LPTStr)] string lpWindowName);

        /// <summary>
        /// 指定メッセージ送信
        /// </summary>
        [DllImport("User32.dll", CharSet = CharSet.Unicode)]
        internal static extern int PostMessage([In] System.IntPtr hWnd, [In][MarshalAs(UnmanagedType.U4)] uint Msg,
                                               [In][MarshalAs(UnmanagedType.U4)] uint wParam, [In][MarshalAs(UnmanagedType.U4)] uint lParam);
    }
}
