/*
 * Carries the inputs for a download from one DeviceOperation.Device: its
 * AdvancedWirelessDownloadEx settings, whether dictations are selected for auto download, and the
 * security-mode flag. All are plain get/set values; the device and settings are null and both
 * flags are false until assigned.
 */
using DeviceOperation = DSS.DeviceOperation;

namespace DSS.FileOperationLib.CommandParams
{
	internal class WCSDownloadParam
	{
		private DeviceOperation.Device targetDevice;
		private DeviceOperation.AdvancedWirelessDownloadEx wdSettings;
		private bool selectDictationWithAutoDownload;
		private bool appliedSecurityMode;

		#region Æt‚ľċˆÚćCµ¸ł
		internal DeviceOperation.Device TargetDevice { get { return this.targetDevice; } set { this.targetDevice = value; } }
		internal DeviceOperation.AdvancedWirelessDownloadEx WirelessDownloadSettings { get { return this.wdSettings; } set { this.wdSettings = value; } }
		internal bool SelectDictationWithAutoDownload { get { return this.selectDictationWithAutoDownload; } set { this.selectDictationWithAutoDownload = value; } }
		/// <summary>Whether the download runs after a change to the security mode, whose marker file it then removes.</summary>
		internal bool AppliedSecurityMode { get { return this.appliedSecurityMode; } set { this.appliedSecurityMode = value; } }
		#endregion
	}

}
