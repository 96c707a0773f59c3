namespace DSS.PlayerLib
{
	/// <summary>
	/// Rewind: silent or review (backward with sound) as the player state gives, or always review.
	/// </summary>
	public enum RewindAction
	{
		Auto,
		Review,
	}
}
