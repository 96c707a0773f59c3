namespace DSS.PlayerLib
{
	/// <summary>
	/// Raised with the peak levels of the audio being played or recorded.
	/// </summary>
	public delegate void UpdateLevelEventHandler(object sender, UpdateLevelEventArgs e);
}
