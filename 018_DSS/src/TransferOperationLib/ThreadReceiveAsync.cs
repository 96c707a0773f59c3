namespace DSS.TransferOperationLib
{
	/// <summary>
	/// The automatic receive loop, run in the background (SRThread).
	/// </summary>
	public delegate void ThreadReceiveAsync();
}
