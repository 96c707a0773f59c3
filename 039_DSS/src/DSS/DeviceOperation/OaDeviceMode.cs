namespace DSS.DeviceOperation
{
	/// <summary>
	/// Bits of a device's mode (Device.GetMode) and of the device type a notification carries. The
	/// microphone bit is 2: it is set in HIDAudio (USB mode 2, SetModeKind 2) and in a RecMic's type
	/// (OA_DEVICE_RM), the devices whose microphone and speaker are paired.
	/// </summary>
	internal enum OaDeviceMode : uint
	{
		OA_ENABLE_MICROPHONE = 0x2,
	}
}
