namespace DSS.TransferOperationLib
{
	/// <summary>
	/// Direction of a mail or FTP connection.
	/// </summary>
	public enum SendReceiveType
	{
		Send,
		Receive,
	}
}
