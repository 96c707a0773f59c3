namespace DSS.TransferOperationLib
{
	/// <summary>
	/// Result of reading the address list of the default mail profile.
	/// </summary>
	public enum AddressBookResult
	{
		Success,
		Error,
		E_Invalid,
		E_Invalid_Mail_AddrList,
		E_Invalid_Mail_Connect,
		E_Invalid_OptionManager_EmailProfileList,
		E_Invalid_EmptyEmailProfile,
		E_Invalid_EmptyDefaultEmailProfile,
	}
}
