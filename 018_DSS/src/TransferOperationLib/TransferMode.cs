namespace DSS.TransferOperationLib
{
	/// <summary>
	/// What a transfer does: send, receive, or both.
	/// </summary>
	public enum TransferMode
	{
		Send,
		Recv,
		All,
	}
}
