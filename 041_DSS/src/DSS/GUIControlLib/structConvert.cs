namespace DSS.GUIControlLib
{
	/// <summary>
	/// One row of the time scale's table of scales: the longest time the scale shows and the time
	/// between its marks (ms)
	/// </summary>
	public struct structConvert
	{
		public uint maxTime;
		public uint interval;
	}
}
