namespace DSS.PlayerLib
{
	/// <summary>
	/// One level of a position change command: from how long after the start (ms) it applies, and
	/// how far the position moves per second (ms, negative backwards).
	/// </summary>
	internal struct PositionChangeSetting
	{
		internal int ElapsedTime;
		internal int MovementPerSec;
	}
}
