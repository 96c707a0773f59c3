namespace DSS.PlayerLib
{
	/// <summary>
	/// Raised when the player state changed.
	/// </summary>
	public delegate void UpdateStateEventHandler(object sender, UpdateStateEventArgs e);
}
