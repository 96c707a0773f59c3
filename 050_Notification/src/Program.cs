/*
 * Starts the notifier. When given arguments, it only handles an exit request. Otherwise it obtains
 * an ExecuteAuthorize, runs a formless message loop while NotificationMain is alive, and then
 * releases the authorization and the logger.
 */
using DSS.WorkflowLib;
using System;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace Notification
{
	internal static class Program
	{
		private static ExecuteAuthorize authorize;

		/// <summary>
		/// アプリケーションのメイン エントリ ポイントです。
		/// </summary>
		[STAThread]
		static void Main( string[] args )
		{
			try
			{
				Thread.CurrentThread.Name = "Notification - Main Thread";

				// Any argument ends the launch without starting the notifier. Only /exit or -exit,
				// in any letter case, calls RequestExit.
				if ( args.Length != 0 )
				{
					string arg = args[ 0 ].ToLower();
					if ( arg == "/exit" || arg == "-exit" )
					{
						ExitReceiver.RequestExit();
					}

					return;
				}

				authorize = ExecuteAuthorize.GetAuthorize( "DSSNotification_Exist_DORVETRO" );
				if ( authorize == null )
				{
					return;
				}

				OutLog.Info( MethodBase.GetCurrentMethod(), "Start" );

				Application.EnableVisualStyles();
				using ( NotificationMain main = new NotificationMain() )
				{
					// With no form, the loop runs until something calls Application.Exit.
					// NotificationMain is disposed only after the loop ends.
					Application.Run();
				}

				// Because this runs only after the loop ends, the authorization is held for the
				// whole run. It is skipped if an exception occurs.
				authorize.Dispose();

				OutLog.Info( MethodBase.GetCurrentMethod(), "Exit" );
				DSS.DSSLogger.LogManager.ReleaseLogger();
			}
			catch ( Exception ex )
			{
				// Failures in logging itself are swallowed, so Main never throws.
				try
				{
					OutLog.Error( MethodBase.GetCurrentMethod(), "Exception!!", ex );
				}
				catch { }
			}
		}
	}
}
