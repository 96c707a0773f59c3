namespace DSS.PlayerLib
{
	/// <summary>
	/// Rewind: silent or review (backward with sound) as the player state gives, or always review.
	/// </summary>
	public enum RewindAction
	{
		Auto,
		Review,

		// The player wrapper's actions: a continuous rewind without sound (started or carried on),
		// and the automatic one under its name
		Continuous,
		ContinuousStart,
		CheckOrFF = Auto,
	}
}
