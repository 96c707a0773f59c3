namespace DSS.TransferOperationLib
{
	/// <summary>
	/// Kind of a problem with a received file (TransferErrorData).
	/// </summary>
	public enum EnumDSSTransfer
	{
		/// <summary>The management file that came with it could not be read and was made again.</summary>
		ETraFailedXMLCaution,
	}
}
