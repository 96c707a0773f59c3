namespace DSS.PlayerLib
{
	/// <summary>
	/// Fast forward: silent or cue (forward with sound) as the player state gives, or always cue.
	/// </summary>
	public enum FastForwardAction
	{
		Auto,
		Cue,
	}
}
