namespace DSS.PlayerLib
{
	/// <summary>
	/// Channel separator of playback: both channels, the left, the right, or both mixed to mono.
	/// </summary>
	public enum CSParam
	{
		Off = 0,
		Lch = 1,
		Rch = 2,
		Mono = 3,
	}
}
