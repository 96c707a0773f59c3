namespace DSS.TransferOperationLib
{
	/// <summary>
	/// The protocol of a mail profile (CfgMfEmailProfile.uiProtocol): POP3/SMTP and IMAP as the
	/// option settings number them (OptionManagement.Protocol), then the DSS mail protocols over
	/// MAPI (Extended MAPI) or ODBC, without and with ID, which the settings never name otherwise.
	/// </summary>
	public enum MAIL_TYPE : uint
	{
		POP3 = 1,
		IMAP4 = 2,
		S_MIME = 3,
		S_IND_MIME = 101,
		S_ID_MIME = 102,
		S_ID_IND_MIME = 103,
	}
}
