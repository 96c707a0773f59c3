/*
 * Answers every call when no server is connected: the check and execute calls return false and the
 * firmware requests do nothing, so UpdateManagerWrapper can always call its proxy without null
 * checks.
 */
namespace DSS.UpdateManagerLibrary
{
	internal class UpdateManagerUnconnected : IUpdateManager
	{
        public bool CheckUpdate(string packageName, string moduleName, string managementType, string currentVersion, string updateInfoUri, bool showConfirm, bool autoCheck)
        {
            return false;
        }
        
        public bool Execute( string updataPath, string requestAppPath, string dssRestartSwitch )
		{
			return false;
		}

        public void RequestToDownloadLatestFirmware(string uri)
        {
        }

        public void RequestToUpdateFirmware(string deviceName, string serialNumber)
        {
        }
    }
}
