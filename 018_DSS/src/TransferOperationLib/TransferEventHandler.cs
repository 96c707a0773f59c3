namespace DSS.TransferOperationLib
{
	/// <summary>
	/// Raised for each stage of a transfer (TransferOperationExec.ChangeStatusbarSetting).
	/// </summary>
	public delegate void TransferEventHandler(object sender, ChangeStatusbarSettingEventArgs e);
}
