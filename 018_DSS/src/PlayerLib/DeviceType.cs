namespace DSS.PlayerLib
{
	/// <summary>
	/// Which audio devices are meant: the company's own recorders, the others, or all.
	/// </summary>
	public enum DeviceType
	{
		All,
		Company,
		Other,

		// the kind 041's play button gives the devices while it has no player
		Unknown,
	}
}
