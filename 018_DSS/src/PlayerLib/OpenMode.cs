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
		// 041's player wrapper: for playback (Normal, Playback), prepared and loaded on the first
		// play (Wait), for insert recording (RecordInsert)
		Normal = Play,
		Playback = Play,
		Wait = Prepare,
		RecordInsert = Edit,
		// opened by another window (the text editors, the folder player), which the player
		// wrapper leaves alone
		Editor = Prepare + 1,
		EditorDocument,
		Folder,
	}
}
