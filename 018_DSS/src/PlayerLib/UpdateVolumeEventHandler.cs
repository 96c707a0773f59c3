namespace DSS.PlayerLib
{
	/// <summary>
	/// Raised when the speaker volume or the microphone level changed.
	/// </summary>
	public delegate void UpdateVolumeEventHandler(object sender, UpdateVolumeEventArgs e);
}
