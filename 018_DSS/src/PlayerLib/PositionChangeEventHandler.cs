namespace DSS.PlayerLib
{
	/// <summary>
	/// Raised when a position change command moves the position.
	/// </summary>
	internal delegate void PositionChangeEventHandler(object sender, PositionChangeEventArgs e);
}
