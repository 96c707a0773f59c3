namespace DSS.TransferOperationLib
{
	/// <summary>
	/// Result of a transfer call: done, refused for a wrong argument, or failed.
	/// </summary>
	public enum TransferResult
	{
		Success,
		E_Invalid,
		Error,
	}
}
