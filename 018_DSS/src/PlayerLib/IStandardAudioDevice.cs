using System.Runtime.InteropServices;

namespace DSS.PlayerLib
{
	/// <summary>
	/// The system's standard (default) speaker and microphone, as the audio engine sees them.
	/// </summary>
	[Guid("99CAF7C4-4515-4530-B0B3-A0695184A290")]
	internal interface IStandardAudioDevice
	{
		int GetSpeaker(out string deviceName);
		int SetSpeaker(string deviceName);
		int GetMicrophone(out string deviceName);
	}
}
