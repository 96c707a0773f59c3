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
		PlayEndWithFile,

		FileClose = NotOpen,
		PLAYING = Play,

		// The states under the names 041's player wrapper and dialogs give them (PW_REQ: the
		// dictation waits for its password)
		Close = NotOpen, EMPTY = NotOpen, WaitOpen = Loading, STOP = Stop, PLAY = Play, Recording = Rec,
		FastForward = FF, Rewind = REW, Cue = CUE, Review = REV, PW_REQ = Encrypted,

		// and under the names of 041's play button and event operations: nothing open (Undef,
		// Uninitialized, Stopped), loading (New, WaitForPlay), stopped with the file open (Pausing,
		// Opened), playing (Playing), fast forward and rewind without sound (Cueing, Forwarding, Forward; Revpausing,
		// Rewinding, Reverse) and with it (PlayForwarding; Rev, PlayRewinding), the end of the
		// file reached (PlayRew)
		Undef = NotOpen, Uninitialized = NotOpen, Stopped = NotOpen, New = Loading, WaitForPlay = Loading,
		Pausing = Stop, Opened = Stop, Playing = Play, Paused = Pause, Record = Rec,
		Cueing = FF, Forwarding = FF, Forward = FF, PlayForwarding = CUE,
		Revpausing = REW, Rewinding = REW, Reverse = REW, Rev = REV, PlayRewinding = REV, PlayRew = PlayEndWithFile,
	}
}
