namespace DSS.PlayerLib
{
	/// <summary>
	/// The callback the audio engine's manager reports audio devices that come and go to
	/// (AudioProcNotification implements it).
	/// </summary>
	internal interface IApNotificationCB
	{
		int OnSpeakerAdded(string DeviceName);
		int OnSpeakerRemoved(string DeviceName);
		int OnMicrophoneAdded(string DeviceName);
		int OnMicrophoneRemoved(string DeviceName);
	}
}
