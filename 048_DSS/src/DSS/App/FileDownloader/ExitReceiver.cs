/*
 * Creates a hidden popup native window with a fixed caption. Whenever that window receives the
 * WmRequestExit message it raises OnReceiveExit, so the process can be asked to close through a
 * window message.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Security.Permissions;
using System.Windows.Forms;

namespace DSS.App.FileDownloader
{
    [PermissionSet( SecurityAction.Demand, Name = "FullTrust" )]
	public class ExitReceiver : NativeWindow
	{
		/// <summary>
		/// Raised on the thread that pumps this window's messages; the handlers run before the
		/// message reaches default processing.
		/// </summary>
		internal event EventHandler OnReceiveExit;

		/// <summary>
		/// The custom message number this window listens for; a sender must post exactly this value
		/// to this window.
		/// </summary>
		private const uint WmRequestExit = 0x0411;
		private const string WindowCaption = "DORVETRO R6 File Downloader";

		internal ExitReceiver()
        {
			// Creation failures are logged but not rethrown, so an instance can exist without a
			// window handle and then never raises OnReceiveExit.
			try
			{
				DebugLogWritter.Info( MethodBase.GetCurrentMethod(), "IN" );

				// Popup style without the visible bit and with no parent, so the window is created
				// but not shown.
				const uint WsPopup = 0x80000000;
				CreateParams cp = new CreateParams();
				cp.Caption = WindowCaption;
				cp.ClassStyle = 0;
				cp.Style = unchecked((int)WsPopup);
				this.CreateHandle(cp);

				DebugLogWritter.Info( MethodBase.GetCurrentMethod(), "OUT" );
			}
			catch (Win32Exception win32ex)
			{
				DebugLogWritter.Info( MethodBase.GetCurrentMethod(), "OUT, Win32Exception", win32ex );
			}
			catch (Exception ex)
			{
				DebugLogWritter.Info( MethodBase.GetCurrentMethod(), "OUT, Exception", ex );
			}
		}

		/// <summary>
		/// The finalizer releases the native window; exceptions are logged here so they do not
		/// escape the finalizer thread.
		/// </summary>
		~ExitReceiver()
		{
			try
			{
				DebugLogWritter.Info( MethodBase.GetCurrentMethod(), "IN" );

				this.DestroyHandle();

				DebugLogWritter.Info( MethodBase.GetCurrentMethod(), "OUT" );
			}
			catch (Exception ex)
			{
				DebugLogWritter.Info( MethodBase.GetCurrentMethod(), "OUT, Exception", ex );
			}
		}

		[PermissionSet( SecurityAction.Demand, Name = "FullTrust" )]
        protected override void WndProc(ref System.Windows.Forms.Message m)
        {
            if (m.Msg == WmRequestExit)
            {
                if (this.OnReceiveExit != null)
                {
					this.OnReceiveExit(this, new EventArgs());
                }
            }

            // Every message, including the exit request, still goes to base.WndProc for default
            // handling.
            base.WndProc(ref m);
        }
    }
}
