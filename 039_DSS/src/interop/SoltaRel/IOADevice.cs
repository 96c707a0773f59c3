using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// One connected device. Its type tells which further interfaces it has: IOADvrDevice,
	/// IOARmDevice2, IOAFsDevice, IOAGeneralDevice or IOAMediaDevice.
	/// </summary>
	[ComImport]
	[Guid("81E1E1E3-CA98-4069-BA9E-A439D4C96148")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOADevice
	{
		uint Handle { get; }
		oaDeviceType DeviceType { get; }
		string DeviceName { get; }
		string SerialNumber { get; }
		/// <summary>Main version in the high word, sub version in the low word.</summary>
		uint FirmwareVersion { get; }
		uint VendorID { get; }
		uint ProductID { get; }
		oaButtonType ButtonType { get; }
		/// <summary>0 while the device is disconnected.</summary>
		uint State { get; }
	}
}
