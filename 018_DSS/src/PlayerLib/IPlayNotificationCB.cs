namespace DSS.PlayerLib
{
	/// <summary>
	/// The callback a playback control reports to (PlayerNotification implements it).
	/// </summary>
	internal interface IPlayNotificationCB
	{
		int OnProgress(int kind, int rate);
		int OnOpenProcessEnded();
		int OnPlayStoped();
		int OnVolumeChanged(int iNewVolume, bool bMute);
		int OnMicrophoneLevelChanged(int iNewVolume);
		int OnSpeakerChanged();
		int OnMicrophoneChanged();
	}
}
