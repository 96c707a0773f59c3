namespace DSS.TransferOperationLib
{
	/// <summary>
	/// The way a transfer goes: by mail or by FTP.
	/// </summary>
	public enum MailFTP
	{
		Mail,
		FTP,
	}
}
