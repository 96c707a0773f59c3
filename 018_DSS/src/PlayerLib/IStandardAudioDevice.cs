namespace DSS.PlayerLib
{
	/// <summary>
	/// The system's standard (default) speaker and microphone, as the audio engine sees them.
	/// </summary>
	internal interface IStandardAudioDevice
	{
		int GetSpeaker(out string deviceName);
		int SetSpeaker(string deviceName);
		int GetMicrophone(out string deviceName);
	}
}
