/*
 * Gives callers one IUpdateManager that starts the update-manager process when needed and connects
 * to it through the pipe. Until Connect succeeds, every call goes to UpdateManagerUnconnected, so
 * calls made before or without a connection return false or do nothing instead of failing.
 */
using System;
using System.Diagnostics;

namespace DSS.UpdateManagerLibrary
{
	public class UpdateManagerWrapper :IUpdateManager , IDisposable
	{
        private IUpdateManager _proxy;

        public UpdateManagerWrapper()
        {
            _proxy = new UpdateManagerUnconnected();
        }

        public bool Initialize(string updateManagerPath, string portName, int bootTimeout)
        {
            bool ret = false;

            // A 0 ms wait only tests whether a server already signals Ready. If it does not, the
            // process is started and the Ready wait gets bootTimeout, so together with
            // WaitForInputIdle the total wait can approach twice bootTimeout.
            bool b = UpdateManagerCommon.WaitForReady(portName, 0);

            if (!b)
            {
                StartUpdateManager(updateManagerPath,bootTimeout);
                b = UpdateManagerCommon.WaitForReady(portName, bootTimeout);
            }

            if (b)
            {
                ret = Connect(portName, bootTimeout);
            }

            return ret;
        }


        public bool InitializeWithoutConnect(string updateManagerPath, string portName, int bootTimeout)
        {
            bool ret = false;

            bool b = UpdateManagerCommon.WaitForReady(portName, 0);

            if (!b)
            {
                // Returns true only when this call started the process; it returns false when a
                // server is already ready.
                ret = StartUpdateManager(updateManagerPath, bootTimeout);
            }

            return ret;
        }

        private bool Connect( string portName, int timeout )
		{
			IUpdateManager stub = null;

			try
			{
				stub = UpdateManagerCommon.InitializeClient( portName, timeout );
			}
			catch( System.Exception )
			{
				stub = null;
			}

			// A failed connect keeps the earlier proxy, so the result tells whether any connection
			// is held, not only whether this attempt succeeded.
			if (stub != null)
            {
                _proxy = stub;
            }

            return !(_proxy is UpdateManagerUnconnected);
		}

		private bool StartUpdateManager( string path , int bootTimeout )
		{
			Process p = null;
			bool ret = false;
			try
			{
				// The process receives the boot timeout as "-t <ms>". If Process.Start returns
				// null, or WaitForInputIdle throws for a process without a message loop, the
				// result is false.
				p = Process.Start( path , "-t " + bootTimeout.ToString() );
				ret = p.WaitForInputIdle( bootTimeout );
			}
			catch( System.Exception )
			{
				ret = false;
			}
			finally
			{
				if( p != null ) 
				{
					p.Dispose();
				}
			}
			return ret;
		}

		public void Dispose()
		{
			if (_proxy != null)
			{
				// Closes the shared static client pipe, whichever wrapper is disposed.
				UpdateManagerCommon.UninitializeClient( _proxy );
			}
		}

        public bool CheckUpdate(string packageName, string moduleName, string managementType, string currentVersion, string updateInfoUri, bool showConfirm, bool autoCheck)
        {
            return _proxy.CheckUpdate( packageName, moduleName, managementType, currentVersion, updateInfoUri, showConfirm, autoCheck );
        }

        public bool Execute( string updataPath, string requestAppPath, string dssRestartSwitch )
		{
			return _proxy.Execute( updataPath, requestAppPath, dssRestartSwitch );
		}

        public void RequestToDownloadLatestFirmware(string serverUri)
        {
            _proxy.RequestToDownloadLatestFirmware(serverUri);
        }

        public void RequestToUpdateFirmware(string deviceName, string serialNumber)
        {
            _proxy.RequestToUpdateFirmware(deviceName, serialNumber);
        }
    }
}
