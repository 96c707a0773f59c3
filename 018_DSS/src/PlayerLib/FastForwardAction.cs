namespace DSS.PlayerLib
{
	/// <summary>
	/// Fast forward: silent or cue (forward with sound) as the player state gives, or always cue.
	/// </summary>
	public enum FastForwardAction
	{
		Auto,
		Cue,

		// The player wrapper's actions: a continuous fast forward without sound (started or
		// carried on)
		Continuous,
		ContinuousStart,
	}
}
