namespace DSS.PlayerLib
{
	/// <summary>
	/// The audio engine's manager: its temporary folder, the device notifications, and controls
	/// released in the background.
	/// </summary>
	internal interface IAudioProcManager
	{
		int SetTemporaryFolderPath(string folderPath);
		int RegisterNotification(IApNotificationCB notification);
		int UnregisterNotification(IApNotificationCB notification);
		int AsyncRelease(object instance);
	}
}
