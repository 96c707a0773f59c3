using System.Runtime.InteropServices;

namespace DSS.PlayerLib
{
	/// <summary>
	/// The audio engine's manager: its temporary folder, the device notifications, and controls
	/// released in the background.
	/// </summary>
	[Guid("74933957-B5C5-4DBA-A5DC-886F08CC2D8E")]
	internal interface IAudioProcManager
	{
		int SetTemporaryFolderPath(string folderPath);
		int RegisterNotification(IApNotificationCB notification);
		int UnregisterNotification(IApNotificationCB notification);
		int AsyncRelease(object instance);
	}
}
