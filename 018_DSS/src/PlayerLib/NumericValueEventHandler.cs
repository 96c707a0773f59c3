namespace DSS.PlayerLib
{
	/// <summary>
	/// Raised with a number: a progress, a length or a position.
	/// </summary>
	public delegate void NumericValueEventHandler(object sender, NumericValueEventArgs e);
}
