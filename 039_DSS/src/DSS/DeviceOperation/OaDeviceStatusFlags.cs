namespace DSS.DeviceOperation
{
	/// <summary>
	/// Status bits kept in a device's mode. OA_NEXT_USB_MODE (0x10) is the bit SetMode and
	/// Reconnect set while the recorder changes its USB mode.
	/// </summary>
	internal enum OaDeviceStatusFlags : uint
	{
		OA_NEXT_USB_MODE = 0x10,
	}
}
