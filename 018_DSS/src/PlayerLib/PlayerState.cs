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

		// The states under the names 041's player wrapper and dialogs give them (PW_REQ: the
		// dictation waits for its password)
		Close = NotOpen, EMPTY = NotOpen, WaitOpen = Loading, STOP = Stop, PLAY = Play, Recording = Rec,
		FastForward = FF, Rewind = REW, Cue = CUE, Review = REV, PW_REQ = Encrypted,
	}
}
