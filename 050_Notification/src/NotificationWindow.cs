/*
 * Supplies three notification windows that fill in the mode-specific hooks of
 * NotificationWindowBase: glossary text, label message, client application path, authorization
 * name and where window options are saved. The DM and TM windows are each fixed to one mode. The
 * SR window checks on every call whether TM is installed, uses TM resources if so and DM resources
 * otherwise, and never saves options. Options are saved through two lock-guarded holders, one per
 * module type, each of which creates and initializes an OptionManager on first use and caches it
 * until Terminate releases it.
 */
using OptionManagement;
using System;
using System.Windows.Forms;
using DSS.WorkflowLib;
using System.Drawing;

namespace Notification
{
	internal class NotificationWindowDM : NotificationWindowBase
	{
		internal NotificationWindowDM( UsrWcNotificationWindow windowOption ) : base( windowOption )
		{
			// The resource icon is re-created at 32x32 and converted to a bitmap for the picture
			// box image that the base class exposes.
			Icon icon = new Icon( Notification.Properties.Resources.Icon_DM , new Size ( 32, 32 ) );
            this.PictureBoxIconImage = icon.ToBitmap();
		}

		protected override String GetStringDynamically( Int32 id )
		{
			return GlossaryWrapperDM.GetString( id );
		}

		protected override String GetLabelMessage()
		{
			// The label text is looked up by a fixed id through GetStringDynamically, so it comes
			// from this mode's glossary.
			return GetStringDynamically( 4227 );
		}

		protected override String GetClientApplicationPath()
		{
			return NotificationCommon.GetClientApplicationPath( Mode.DM );
		}

		protected override ExecuteAuthorize GetAuthorize()
		{
			return ExecuteAuthorize.GetAuthorize( "MINOZA-DICTATION" );
		}

		protected override void SaveWindowOption( UsrWcNotificationWindow windowOption )
		{
			OptionManagerWrapperDM.GetOptionManager().SetUsrWcNotificationWindow( windowOption );
		}
	}

	internal class NotificationWindowTM : NotificationWindowBase
	{
		internal NotificationWindowTM( UsrWcNotificationWindow windowOption ) : base( windowOption )
		{
			Icon icon = new Icon( Notification.Properties.Resources.Icon_TM , new Size( 32, 32 ) );
            this.PictureBoxIconImage = icon.ToBitmap();
		}

		protected override String GetStringDynamically( Int32 id )
		{
			return GlossaryWrapperTM.GetString( id );
		}

		protected override String GetLabelMessage()
		{
			return GetStringDynamically( 1962 );
		}

		protected override String GetClientApplicationPath()
		{
			return NotificationCommon.GetClientApplicationPath( Mode.TM );
		}

		protected override ExecuteAuthorize GetAuthorize()
		{
			return ExecuteAuthorize.GetAuthorize( "TRANSCRIPTION_MUTEX" );
		}

		protected override void SaveWindowOption( UsrWcNotificationWindow windowOption )
		{
			OptionManagerWrapperTM.GetOptionManager().SetUsrWcNotificationWindow( windowOption );
		}
	}

	internal class NotificationWindowSR : NotificationWindowBase
	{
		internal NotificationWindowSR( UsrWcNotificationWindow windowOption ) : base( windowOption )
		{
			// Each SR override repeats the IsInstalled(Mode.TM) check, so TM resources win
			// whenever TM is installed and DM is the fallback, both here and in the methods below.
			Icon icon = ( NotificationCommon.IsInstalled( Mode.TM ) ) ? Notification.Properties.Resources.Icon_TM : Notification.Properties.Resources.Icon_DM ;
			
			icon = new Icon( icon , new Size( 32, 32 ) );
            this.PictureBoxIconImage = icon.ToBitmap();
		}

		protected override String GetStringDynamically( Int32 id )
		{
			return ( NotificationCommon.IsInstalled( Mode.TM ) ) ?
				GlossaryWrapperTM.GetString( id ) : GlossaryWrapperDM.GetString( id );
		}

		protected override String GetLabelMessage()
		{
			return GetStringDynamically( 4953 );
		}

		protected override String GetClientApplicationPath()
		{
			return ( NotificationCommon.IsInstalled( Mode.TM ) ) ?
				NotificationCommon.GetClientApplicationPath( Mode.TM ) : 
				NotificationCommon.GetClientApplicationPath( Mode.DM );
		}

		protected override ExecuteAuthorize GetAuthorize()
		{
			String name = ( NotificationCommon.IsInstalled( Mode.TM ) ) ?
				"TRANSCRIPTION_MUTEX" : "MINOZA-DICTATION";

			return ExecuteAuthorize.GetAuthorize( name );
		}
		
		protected override void SaveWindowOption( UsrWcNotificationWindow windowOption )
		{
			// nothing to do
		}
	}

	internal class OptionManagerWrapperTM
	{
		/// <summary>
		/// The cached manager is shared by every caller of this wrapper and stays null until an
		/// initialization succeeds.
		/// </summary>
		private static OptionManager optionManager = null;
		private static Object lockObject = new Object();

		internal static OptionManager GetOptionManager()
		{
			lock( lockObject)
			{
				try
				{
					// If Initialize does not return SUCCESS, the field stays null, so this call
					// returns null and the next call tries again with a new manager.
					if( optionManager == null )
					{
						OptionManager manager = new OptionManager();
						if( manager.Initialize( ModuleType.TypistClient, false ) == Return.SUCCESS )
						{
							optionManager = manager;
						}
						else
						{
							OutLog.Error( System.Reflection.MethodBase.GetCurrentMethod(), "OptionManager.Initialize Error" );
							manager.Terminate();
							manager = null;
						}
					}
				}
				catch( Exception e )
				{
					// Exceptions are logged and swallowed, so the caller receives whatever is
					// cached, which may be null.
					OutLog.Error( System.Reflection.MethodBase.GetCurrentMethod(), String.Empty, e );
				}
				return optionManager;
			}
		}

		/// <summary>
		/// Once this runs, the next GetOptionManager call builds and initializes a fresh manager.
		/// </summary>
		internal static void Terminate()
		{
			lock ( lockObject )
			{
				if ( optionManager != null )
				{
					optionManager.Terminate();
					optionManager = null;
				}
			}
		}
	}

	/// <summary>
	/// Works like the TM wrapper but initializes its manager with ModuleType.DictationClient and
	/// has its own cache and lock.
	/// </summary>
	internal class OptionManagerWrapperDM
	{
		private static OptionManager optionManager = null;
		private static Object lockObject = new Object();

		internal static OptionManager GetOptionManager()
		{
			lock( lockObject)
			{
				try
				{
					if( optionManager == null )
					{
						OptionManager manager = new OptionManager();
						if( manager.Initialize( ModuleType.DictationClient, false ) == Return.SUCCESS )
						{
							optionManager = manager;
						}
						else
						{
							OutLog.Error( System.Reflection.MethodBase.GetCurrentMethod(), "OptionManager.Initialize Error" );
							manager.Terminate();
							manager = null;
						}
					}
				}
				catch( Exception e )
				{
					OutLog.Error( System.Reflection.MethodBase.GetCurrentMethod(), String.Empty, e );
				}
				return optionManager;
			}
		}

		internal static void Terminate()
		{
			lock ( lockObject )
			{
				if ( optionManager != null )
				{
					optionManager.Terminate();
					optionManager = null;
				}
			}
		}
	}
}
