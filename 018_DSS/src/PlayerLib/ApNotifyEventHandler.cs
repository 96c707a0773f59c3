namespace DSS.PlayerLib
{
	/// <summary>
	/// Raised for a notification of the audio engine.
	/// </summary>
	public delegate void ApNotifyEventHandler(object sender, ApNotifyEventArgs e);
}
