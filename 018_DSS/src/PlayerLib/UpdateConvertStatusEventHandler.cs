namespace DSS.PlayerLib
{
	/// <summary>
	/// Raised when the status of a converter changed.
	/// </summary>
	public delegate void UpdateConvertStatusEventHandler(object sender, UpdateConvertStatusEventArgs e);
}
