using System.Runtime.InteropServices;

namespace DSS.PlayerLib
{
	/// <summary>
	/// The audio engine's playback control (AudioProc.dll, AP_GetInstance): one audio file opened
	/// and played, its position in milliseconds. Results are HRESULTs (negative = failure, see
	/// APErrorCode).
	/// </summary>
	[Guid("3E060A38-4AF9-483D-A7D0-519701521F62")]
	internal interface IPlayControl
	{
		int SetNotification(IPlayNotificationCB callback);
		int OpenFile(string path, string password, bool sync);
		int WaitOpen(int timeout);
		int GetOpenState(out ApOpenState state);
		int GetAudioFormat(out AUDIOFORMAT format);
		int GetDuration(out uint duration);
		int GetPosition(out uint position);
		int SetPosition(uint position);
		int GetState(out IPlayState state);
		int Play();
		int Stop();
		int Pause();
		int FastForward();
		int Rewind();
		int Cue();
		int Review();
		int SetSeekSpeed(double speed);
		int GetSpeakerDevice(out string deviceName);
		int SetSpeakerDevice(string deviceName);
		int GetVolume(out int volume);
		int SetVolume(int volume);
		int GetMute(out bool mute);
		int SetMute(bool mute);
		int SetSpeedControlValue(double value);
		int SetToneControlValue(int value, int range);
		int SetNoiseCancelValue(int value);
		int SetChannelSeparatorValue(int value);
		int GetPeakLevel(out int left, out int right);
	}
}
