namespace DSS.TransferOperationLib
{
	/// <summary>
	/// Stages of a transfer the status events report: End opens a run (the status of the one
	/// before is cleared), then Init, Connect, Transmit or Receive, Finish or Error (and
	/// MessageDialog for a message to show), and TransferCompleted closes it.
	/// </summary>
	public enum TransferStatusId
	{
		MailFtpTransfer_End,
		MailFtpTransfer_Init,
		MailFtpTransfer_Connect,
		MailFtpTransfer_Transmit,
		MailFtpTransfer_Receive,
		MailFtpTransfer_Finish,
		MailFtpTransfer_Error,
		MailFtpTransfer_MessageDialog,
		MailFtpTransfer_TransferCompleted,

		SEND_INIT = MailFtpTransfer_Init,
		SEND_FINISHED = MailFtpTransfer_Finish,
	}
}
