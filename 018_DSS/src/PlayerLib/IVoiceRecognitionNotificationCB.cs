namespace DSS.PlayerLib
{
	/// <summary>
	/// The callback of the audio engine's voice recognition control (IVoiceRecognitionControl),
	/// which nothing in the product implements or calls.
	/// </summary>
	internal interface IVoiceRecognitionNotificationCB
	{
	}
}
