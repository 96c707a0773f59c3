namespace DSS.PlayerLib
{
	/// <summary>
	/// The callback a conversion control reports to (ConvertNotification implements it).
	/// </summary>
	internal interface IConvertNotificationCB
	{
		int OnProgress(int rate);
		int OnStopped();
	}
}
