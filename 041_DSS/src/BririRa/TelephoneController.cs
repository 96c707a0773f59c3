/*
 * Declares the player vocabulary: callback delegates for transport events, position changes and
 * speed, tone or volume limits being reached, plus player states, seek states and an operating
 * mode. Some callbacks carry the AudioTextMap word at the stop or end point.
 */
namespace BririRa
{
	public delegate void Playing();

	public delegate void Stopped(AudioTextMap oEndWord);

	public delegate void Paused();

	public delegate void Homed();

	public delegate void Cued();

	public delegate void Rewinded();

	public delegate void Forwarded();

	public delegate void Reviewed();

	public delegate void Ended(AudioTextMap oEndWord);

	public delegate void ReachedAudioStart();

	public delegate void ReachedStart();

	public enum PlayerState
	{
		Stopped,
		Paused = 1,
		Running = 2,
		Rewind = 3,
		Forward = 4,
		Review = 5,
		Cue = 6,
		Home = 7,
		End = 8,
		None = 9
	}

	/// <summary>
	/// Each seek state keeps the number of the matching PlayerState member, so casting between the
	/// two enums keeps the meaning.
	/// </summary>
	public enum SeekState
	{
		Rewind = 3,
		Forward = 4,
		Review = 5,
		Cue = 6,
		None = 9
	}

	public delegate void PostionChanged(AudioTextMap oCurrentWord, bool isVerbalComment);

	public delegate void UpdatePositionStop(PlayerState oPlayerState);

	public delegate void SpeedMaximumReached();

	public delegate void SpeedMinimumReached();

	public delegate void ToneMaximumReached();

	public delegate void ToneMinimumReached();

	public delegate void VolumeMaximumReached();

	public delegate void VolumeMinimumReached();

	public delegate void SeekStop();

	public enum Mode
	{
		Normal,
		Extended
	}
}
