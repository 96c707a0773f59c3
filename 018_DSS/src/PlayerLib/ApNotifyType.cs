/*
 * Kinds of audio engine notification: progress and end of opening, playing and converting, save
 * progress, and volume, level and device changes. Members number from zero in declared order.
 */
namespace DSS.PlayerLib
{
	/// <summary>
	/// What an audio engine notification (ApNotifyEventArgs) reports.
	/// </summary>
	public enum ApNotifyType
	{
		NotifyOpenProgress,
		NotifyPlayProgress,
		NotifySaveProgress,
		NotifyOpenProcessEnded,
		NotifyPlayStoped,
		NotifyVolumeChanged,
		NotifyMicrophoneLevelChanged,
		NotifySpeakerChanged,
		NotifyMicrophoneChanged,
		NotifySpeakerAdded,
		NotifySpeakerRemoved,
		NotifyMicrophoneAdded,
		NotifyMicrophoneRemoved,
		NotifyConvertProgress,
		NotifyConvertStopped,
	}
}
