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

		// Names 041's Tools menu gives the receiving and the sending and receiving
		Receive = Recv, SendReceive = All,
		// the stop of a closing window, which ends what runs and starts nothing
		StopNonCommand,
	}
}
