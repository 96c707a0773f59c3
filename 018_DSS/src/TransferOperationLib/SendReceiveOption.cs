namespace DSS.TransferOperationLib
{
	/// <summary>
	/// Whether a transfer was asked for by the user or started automatically.
	/// </summary>
	public enum SendReceiveOption
	{
		Manual,
		Auto,
	}
}
