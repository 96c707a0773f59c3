namespace DSS.TransferOperationLib
{
	/// <summary>
	/// The automatic send loop, run in the background (SRThread).
	/// </summary>
	public delegate void ThreadSendAsync();
}
