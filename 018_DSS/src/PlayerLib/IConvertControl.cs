namespace DSS.PlayerLib
{
	/// <summary>
	/// What the audio engine's conversion controls (format conversion, split, join) have in
	/// common: they run until complete or stopped, and report their progress (0-100) and state.
	/// </summary>
	internal interface IConvertControl
	{
		int Start(bool sync);
		int Stop();
		int GetProgress(out uint progress);
		int GetState(out ApConvertState state);
	}
}
