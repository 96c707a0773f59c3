/*
 * Runs a command channel between an update-manager process and its clients over a named pipe,
 * handling one request at a time, with named events to keep the two sides in step.
 * InitializeServer starts a polling thread that creates the pipe, signals Ready, reads one
 * command, and lets Parser call the server's IUpdateManager. It then writes the reply and waits
 * for the client's Done signal. A client's Formatter waits for Ready, writes a command, reads the
 * reply and signals Done. All state is static, so a process holds one pipe at a time. The class
 * also maps the newest cached module above a given version to a firmware path.
 */
using System;
using System.IO;
using System.Threading;
using System.Xml;
using DSS.DSSLogger;

namespace DSS.UpdateManagerLibrary
{
	public class UpdateManagerCommon
	{
		// UpdateManager関連
		private const string IPC_PORT_NAME_PREFIX = "Minoza-DSS-UpdateManager";
	
		private const string IPC_READY_NAME = "ReadySvrRecv";
		private const string IPC_DONE_NAME = "DoneCliRecv";
		private const string IPC_RUNNING_NAME = "Running";
	
		private const string UPDATEMANAGER_FOLDER_PATH = "Minoza\\UpdateManager";

		/// <summary>
		/// The software folders are under common application data, which all users share, while the
		/// firmware folder is per user under local application data.
		/// </summary>
		public static string SoftwareUpdataBasePath { get => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), @"Minoza\UpdateManager\Software\"); }
		public static string DCPUpdataBasePath { get => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData),  @"Minoza\UpdateManager\Software\DCP"); }
		// The folder UpdateManager downloads firmware into (spelled as it does: file names have case outside Windows).
		public static string FirmwareUpdataBasePath { get => Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), @"Minoza\UpdateManager\firmware\"); }

        public static IDssLog Logger
        {
            get
            {
                if (_logger == null)
                {
                    _logger = LogManager.GetFileLogger(ComponentType.DSS_UpdateManager);
                }

                return _logger;
            }
        }

		private static string TemporaryPath { get => Path.Combine(Path.GetTempPath(), UPDATEMANAGER_FOLDER_PATH); }

		public static bool InitializeServer( IUpdateManager stab, string id )
		{
			bool ret = false;
			try
			{
				string strRemoteRunning = string.Format( "{0}-{1}-{2}", IPC_PORT_NAME_PREFIX, id, IPC_RUNNING_NAME );
				string strPortName      = string.Format( "{0}-{1}", IPC_PORT_NAME_PREFIX, id );
				string strReady			= string.Format( "{0}-{1}-{2}", IPC_PORT_NAME_PREFIX, id, IPC_READY_NAME );
				string strDone			= string.Format( "{0}-{1}-{2}", IPC_PORT_NAME_PREFIX, id, IPC_DONE_NAME );

				// The polling thread reads _name and _stub, so both must be set before the thread
				// starts.
				_name = strPortName;

				_stub = stab;
				_remoteRunning = new Mutex( false, strRemoteRunning );
				// The named mutex lets only one server per id run. A second caller waits up to 5 s
				// and returns false if the first server still holds the mutex.
				if( _remoteRunning.WaitOne( 5000, false ) )
				{
					_quit = new ManualResetEvent(false);

					_pipeReadySvrRecv = new EventWaitHandle( false, EventResetMode.ManualReset, strReady );
					_pipeDoneCliRecv = new EventWaitHandle( false, EventResetMode.ManualReset, strDone );

					_poll = new Thread(PollingThread);
					_poll.Name		= "UpdateManagerCommon - PollingThread";
					_poll.Start();
					ret = true;
				}
			}
			catch( Exception )
			{
				// WaitOne throws AbandonedMutexException if a previous holder exited without
				// releasing the mutex; that case also returns false.
				ret = false;
			}
			return ret;
		}

		public static void UninitializeServer( IUpdateManager stab )
		{
			if (_quit != null)
			{
				// Quit is signalled and the pipe closed first, so that a ConnectOpen wait ends.
				// Join then waits for any exchange in progress, which can last up to the 10 s read
				// budget plus the 5 s Done wait.
				_quit.Set();
			}

			_pipe?.Close();

			if (_poll != null)
				_poll.Join();

			if (_quit != null)
			{
				_quit.Close();
				_quit = null;
			}

			if (_pipeReadySvrRecv != null)
			{
				_pipeReadySvrRecv.Close();
				_pipeReadySvrRecv = null;
			}
			
			if (_remoteRunning != null)
			{
				_remoteRunning.Close();
				_remoteRunning = null;
			}
		}
		
		public static IUpdateManager InitializeClient( string id, int timeout  )
		{
			IUpdateManager client = null;

			string strPortName = string.Format( "{0}-{1}", IPC_PORT_NAME_PREFIX, id );
			NamedPipeMethod pipe = new NamedPipeMethod();
			// Returns null if the pipe cannot be opened. The opened pipe is stored in the static
			// _pipe, so a later client replaces an earlier one, and UninitializeClient closes
			// whichever pipe is current.
			if( pipe.ConnectTo( strPortName ) ) {
				_pipe = pipe;
				client = new Formatter( _pipe, id, timeout );
			}
			return client;
		}

		public static void UninitializeClient( IUpdateManager obj )
		{
			if (_pipe != null) {
				_pipe.Close();
				_pipe = null;
			}
		}

		public static bool WaitForReady( string id, int millisecondsTimeout )
		{
			bool ret = false;
			string strName = string.Format( "{0}-{1}-{2}", IPC_PORT_NAME_PREFIX, id, IPC_READY_NAME );
			EventWaitHandle evt = null;
			try
			{
				// Opens the Ready event, or creates it if it does not exist, and waits on it. True
				// means a server has a pipe waiting for a connection. A timeout of 0 only tests
				// the current state. If the server has not created the event yet, this call
				// creates it unsignalled, and the server later opens that same event.
				evt = new EventWaitHandle( false, EventResetMode.ManualReset, strName );
				ret = evt.WaitOne( millisecondsTimeout, false );
			}
			catch( System.Exception )
			{
			}
			finally
			{
				if( evt != null )
				{
					evt.Close();
					evt = null;
				}
			}
			return ret;
		}

		public static void DoneReceiving( string id )
		{
			EventWaitHandle evt = null;
			string strName = string.Format( "{0}-{1}-{2}", IPC_PORT_NAME_PREFIX, id, IPC_DONE_NAME );
			try
			{
				// Opens or creates the Done event and sets it, which releases the server's 5 s
				// wait in PollingThread. Errors are ignored, in which case the server simply waits
				// out its timeout.
				evt = new EventWaitHandle( false, EventResetMode.ManualReset, strName );
				if (evt != null)
				{
					evt.Set();
				}
			}
			catch (System.Exception)
			{
			}
			finally
			{
				if( evt != null )
				{
					evt.Close();
					evt = null;
				}
			}
		}

		private static void PollingThread()
		{
            Logger.Info(nameof(UpdateManagerCommon), nameof(PollingThread), "enter");

			Parser parser = new Parser( _stub );
			do 
			{
				// Each pass creates a fresh pipe instance, serves exactly one command, then closes
				// the pipe.
				_pipe = new NamedPipeMethod();

				if( _pipe.CreatePipe( _name ))
				{
                    Logger.Info(nameof(UpdateManagerCommon), nameof(PollingThread), $"CreatePipe ... OK");

					// Ready is set only while a pipe instance exists, so a client whose
					// WaitForReady succeeds can find the pipe with ConnectTo.
					_pipeReadySvrRecv.Set();
					if( _pipe.ConnectOpen() ) 
					{
                        Logger.Info(nameof(UpdateManagerCommon), nameof(PollingThread), $"ConnectOpen ... OK");

						// Ready is reset as soon as a client connects, so other clients keep
						// waiting until the next pass recreates the pipe.
						_pipeReadySvrRecv.Reset();
						string cmd;
						cmd = _pipe.Read();
						// A null read, meaning nothing arrived within about 10 s, sends no reply
						// and just recycles the pipe.
						if( cmd != null )
						{
                            Logger.Info(nameof(UpdateManagerCommon), nameof(PollingThread), "recv: {0}", cmd);

							string ret = parser.ParseCommand( cmd );

                            Logger.Info(nameof(UpdateManagerCommon), nameof(PollingThread), "send: {0}", ret);

							// Done is reset before the reply is written so that a signal left over
							// from an earlier exchange cannot end this wait. The server then waits
							// up to 5 s for the client to confirm it has read the reply before
							// closing the pipe.
							_pipeDoneCliRecv.Reset();
							_pipe.Write( ret + "\n" );
							_pipeDoneCliRecv.WaitOne( 5000, false );

                            Logger.Info(nameof(UpdateManagerCommon), nameof(PollingThread), "DoneCliRecv ... OK");
						}
					}
					_pipe.Close();
				}
			} while( !_quit.WaitOne( 100, false ) );

            Logger.Info(nameof(UpdateManagerCommon), nameof(PollingThread), "leave");
		}

		/// <summary>
		/// Client-side implementation. Each method writes its name and arguments as
		/// newline-separated text, and returns false without writing anything if the pipe is
		/// missing or Ready is not signalled within the timeout.
		/// </summary>
		private class Formatter :IUpdateManager
		{
			public Formatter( NamedPipeMethod pipe , string id, int timeout )
			{
				_pipe = pipe;
				_id = id;
				_timeout = timeout;
			}

            public bool CheckUpdate(string packageName, string moduleName, string managementType, string currentVersion, string updateInfoUri, bool showConfirm, bool autoCheck)
			{
				bool ret = false;
				if( ( _pipe != null ) && UpdateManagerCommon.WaitForReady( _id, _timeout ) )
				{
                    // Example: CheckUpdate("P","M","T","1.0","U",true,false) sends
                    // CheckUpdate\nP\nM\nT\n1.0\nU\nTrue\nFalse. Parser reads the fields by
                    // position, so an argument that contains a newline shifts every later field.
                    string cmd = $"CheckUpdate\n{packageName}\n{moduleName}\n{managementType}\n{currentVersion}\n{updateInfoUri}\n{showConfirm}\n{autoCheck}";
                    _pipe.Write(cmd);

					string strRet = _pipe.Read();
					// The reply is either "True\n" or "False\n", or just "\n" when the command
					// failed. bool.TryParse accepts the surrounding whitespace and leaves ret
					// false for anything else, including a null read.
					bool.TryParse( strRet, out ret );
					UpdateManagerCommon.DoneReceiving( _id );
				}
				return ret;
			}

			public bool Execute( string updataPath, string requestAppPath, string dssRestartSwitch )
			{
				bool ret = false;
				if( ( _pipe != null ) && UpdateManagerCommon.WaitForReady( _id, _timeout ) )
				{
					string cmd = $"Execute\n{updataPath}\n{requestAppPath}\n{dssRestartSwitch}";
					_pipe.Write( cmd );

					string strRet = _pipe.Read();
					bool.TryParse( strRet, out ret );
					UpdateManagerCommon.DoneReceiving( _id );
				}
				return ret;
			}

            public void RequestToDownloadLatestFirmware(string serverUri)
            {
                if ((_pipe != null) && UpdateManagerCommon.WaitForReady(_id, _timeout))
                {
                    string cmd = $"DownloadLatestFirmware\n{serverUri}";
                    _pipe.Write(cmd);

                    string strRet = _pipe.Read();
                    bool ret = false;
                    bool.TryParse(strRet, out ret);
                    UpdateManagerCommon.DoneReceiving(_id);
                }
            }

            public void RequestToUpdateFirmware(string deviceName, string serialNumber)
            {
                if ((_pipe != null) && UpdateManagerCommon.WaitForReady(_id, _timeout))
                {
                    string cmd = $"UpdateFirmware\n{deviceName}\n{serialNumber}";
                    _pipe.Write(cmd);

                    string strRet = _pipe.Read();
                    bool ret = false;
                    bool.TryParse(strRet, out ret);
                    UpdateManagerCommon.DoneReceiving(_id);
                }
            }

            private NamedPipeMethod _pipe;
			private string _id;
			private int _timeout;
		}

		private class Parser
		{
			public Parser( IUpdateManager target )
			{
				_target = target;
			}

			public string ParseCommand( string cmd )
			{
				System.Diagnostics.Trace.WriteLine( cmd );

				// Dispatches on the first field. Missing fields, unparsable flags and exceptions
				// thrown by the target are all swallowed and leave the empty reply, which the
				// client reads as false. An unknown command also returns an empty reply.
				string[] param = cmd.Split( new char[]{ '\n' } );
				string ret = string.Empty;

                if (param.Length == 0)
                {
                    return ret;
                }

                switch (param[0])
                {
				case "CheckUpdate":
					try
					{
						bool b = _target.CheckUpdate( param[1], param[2], param[3], param[4], param[5], bool.Parse(param[6]), bool.Parse(param[7]));
						ret = b.ToString();
					}
					catch( System.Exception )
					{
					}
					break;

				case "Execute":
					try
					{
						ret = _target.Execute( param[1], param[2], param[3] ).ToString();
					}
					catch( System.Exception )
					{
					}
					break;

                    case "DownloadLatestFirmware":
                        try
                        {
                            _target.RequestToDownloadLatestFirmware(param[1]);
                            // The void requests reply True whenever the target call returns
                            // without throwing.
                            ret = true.ToString();
                        }
                        catch (System.Exception)
                        {
                        }
                        break;

                    case "UpdateFirmware":
                        try
                        {
                            _target.RequestToUpdateFirmware(param[1], param[2]);
                            ret = true.ToString();
                        }
                        catch (System.Exception)
                        {
                        }
                        break;
				}
				return ret;
			}

			private IUpdateManager _target;
		}


        /// <summary>
        /// 指定されたコンポーネントのアップデート情報をみて、大きいバージョンがあるか調べる
        /// </summary>
        /// <returns>大きいバージョンがあったらModuleInformation、なかったらnull</returns>
        private static ModuleInformation FindRemoteUpdata(string packageName, string moduleName, string managementType, string currentVersion, string updateInfoUri)
        {
            Logger.Info("UpdateManagerModel", nameof(FindRemoteUpdata), "enter (packageName = '{0}', moduleName = '{1}', managementType = '{2}', currentVersion = '{3}', updateInfoUri = '{4}')", packageName, moduleName, managementType, currentVersion, updateInfoUri);

            // The maximum starts at the installed version, so only strictly newer entries are
            // chosen. If the current version converts to 100 and the remote versions are 90, 120
            // and 110, the result is the entry with 120. When versions tie, the first entry found
            // is kept.
            ulong remoteVersionMax = ModuleInformation.VersionStringToInt(currentVersion);

            ModuleInformation retObject = null;
            FileInfo updateInfo = null;

            string path = TemporaryPath;
            // A relative or malformed URI makes new Uri throw, and the exception reaches the
            // caller.
            Uri uri = new Uri(updateInfoUri);

            // Looks for a cached copy in the temporary folder, named after the URI's last segment;
            // a URI ending in /info.xml maps to info.xml there. The file is not downloaded here.
            updateInfo = new FileInfo(Path.Combine(path, Path.GetFileName(uri.AbsoluteUri)));
            
            // A missing or zero-length file means there is no update, and the method returns null.
            if (updateInfo.Exists && (updateInfo.Length != 0))
            {
                XmlDocument xml = new XmlDocument();

                xml.Load(updateInfo.FullName);

                var remoteList = ModuleInformation.CreateList(xml, packageName, moduleName, managementType, true);

                foreach (var item in remoteList)
                {
                    Logger.Info("UpdateManagerModel", nameof(FindRemoteUpdata), "module: {0}", item.ToString());

                    ulong remoteVersion = item.ModuleVersion;

                    if (remoteVersion > remoteVersionMax)
                    {
                        remoteVersionMax = remoteVersion;
                        retObject = item;
                    }
                }
            }

            return retObject;
        }


        /// <summary>
        /// 指定されたコンポーネントのアップデートファイルが必要な時にダウンロードファイルパスを返却する
        /// </summary>
        public static string GetDownloadFilePath(string packageName, string moduleName, string managementType, string currentVersion, string updateInfoUri)
        {
            Logger.Info(nameof(UpdateManagerCommon), nameof(GetDownloadFilePath), "enter(packageName = '{0}', moduleName = '{1}', managementType = '{2}', currentVersion = '{3}', updateInfoUri = '{4}'", packageName, moduleName, managementType, currentVersion, updateInfoUri);
            
            var remoteObject = FindRemoteUpdata(packageName, moduleName, managementType, currentVersion, updateInfoUri);

            if (remoteObject != null)
            {
                // The result is the per-user firmware folder, then the package name, then the
                // entry's Hash as the file name. An empty string means no newer version exists.
                return Path.Combine(Path.Combine(FirmwareUpdataBasePath, remoteObject.PackageName), remoteObject.Hash);
            }

            return string.Empty;
        }

        /// <summary>
        /// _pipe holds either the server's current pipe or the client's connection, depending on
        /// which role this process plays.
        /// </summary>
        private static Thread _poll = null;
		private static NamedPipeMethod _pipe = null;
        private static ManualResetEvent _quit = null;
		private static string _name = string.Empty;
		private static IUpdateManager _stub = null;

        private static IDssLog _logger = null;

		/// <summary>
		/// The server holds _remoteRunning for its whole lifetime so that no second server with the
		/// same id can start.
		/// </summary>
		private static Mutex _remoteRunning = null;
        private static EventWaitHandle _pipeReadySvrRecv = null;
		private static EventWaitHandle _pipeDoneCliRecv = null;
	}
}
