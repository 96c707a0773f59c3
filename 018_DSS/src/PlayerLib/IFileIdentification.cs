namespace DSS.PlayerLib
{
	/// <summary>
	/// Tells whether the audio engine can play a file: Identification reads it, IsPlayAudio
	/// answers 0 for a playable one.
	/// </summary>
	internal interface IFileIdentification
	{
		int Identification(string path);
		int IsPlayAudio();
	}
}
