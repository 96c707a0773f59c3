namespace DSS.DeviceOperation
{
	/// <summary>
	/// Whether the recorder supports a setting. NOT_SUPPORTED is what a byte setting reads as when
	/// it does not (Device.SdkUnsupportByte).
	/// </summary>
	internal enum SettingCapabilities : byte
	{
		NOT_SUPPORTED = Device.SdkUnsupportByte,
	}
}
