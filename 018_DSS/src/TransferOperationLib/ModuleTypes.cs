namespace DSS.TransferOperationLib
{
	/// <summary>
	/// The module whose received files a history entry of ftpidx.xml records.
	/// </summary>
	public enum ModuleTypes
	{
		NONE,
		DM,
		TM,
	}
}
