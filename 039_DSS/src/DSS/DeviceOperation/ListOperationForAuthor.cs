namespace DSS.DeviceOperation
{
	/// <summary>
	/// Entry numbers of the mail address lists that belong to no author. ListOperationDetail is
	/// the list of the detail operation; it lies above every author entry number.
	/// </summary>
	internal enum ListOperationForAuthor : ushort
	{
		ListOperationDetail = 0xFFFF,
	}
}
