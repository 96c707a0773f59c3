namespace DSS.DeviceOperation
{
	/// <summary>
	/// Values with a meaning of their own. C_FUNCTION_UNSUPPORTED is what a ushort setting reads
	/// as when the recorder does not support it (Device.SdkUnsupportUshort).
	/// </summary>
	internal enum SpecialValues : ushort
	{
		C_FUNCTION_UNSUPPORTED = Device.SdkUnsupportUshort,
	}
}
