using System.Runtime.InteropServices;

namespace DSS.PlayerLib
{
	/// <summary>
	/// Tells whether the audio engine can play a file: Identification reads it, IsPlayAudio
	/// answers 0 for a playable one.
	/// </summary>
	[Guid("DB7CC54A-E637-4668-B225-6C54B80EE79D")]
	internal interface IFileIdentification
	{
		int Identification(string path);
		int IsPlayAudio();
	}
}
