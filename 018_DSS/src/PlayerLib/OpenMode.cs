namespace DSS.PlayerLib
{
	/// <summary>
	/// How a dictation is open in a player: for playback, for editing (saved on request), for
	/// direct editing (saved after every edit), or only prepared (header read, no audio open).
	/// </summary>
	public enum OpenMode
	{
		NotOpen,
		Play,
		Edit,
		EditDirect,
		Prepare,

		None = NotOpen,
		Unknown = NotOpen,
		// for playback without stopping the player (the join dialog), and for editing (the split dialog)
		NONSTOP = Play,
		ReadWrite = Edit,
	}
}
