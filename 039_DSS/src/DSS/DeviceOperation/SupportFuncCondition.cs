namespace DSS.DeviceOperation
{
	/// <summary>
	/// Functions a device's mode supports. Audio is the microphone bit of OaDeviceMode: without it
	/// the device has no microphone or speaker to pair.
	/// </summary>
	internal enum SupportFuncCondition : uint
	{
		Audio = OaDeviceMode.OA_ENABLE_MICROPHONE,
	}
}
