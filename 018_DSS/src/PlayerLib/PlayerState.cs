namespace DSS.PlayerLib
{
	/// <summary>
	/// State of a player: what the open file is doing. Player uses the first group, SimplePlayer
	/// the second; the other spellings are the same values.
	/// </summary>
	public enum PlayerState
	{
		NotOpen,
		Loading,
		Stop,
		Play,
		Pause,
		Rec,
		FF,
		REW,
		CUE,
		REV,
		Encrypted,

		Ready,
		Playing,
		PlayEndWithFile,

		FileClose = NotOpen,
		PLAYING = Play,
	}
}
