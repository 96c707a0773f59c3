namespace DSS.PlayerLib
{
	/// <summary>
	/// Noise cancel level of playback and conversion.
	/// </summary>
	public enum NCParam
	{
		Off = 0,
		Low = 1,
		Middle = 2,
		High = 3,

		NONE = Off,
		NC1 = Low,
	}
}
