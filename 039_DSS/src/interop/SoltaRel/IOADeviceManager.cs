using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// The device manager: it lists the connected recorders (DVR, RecMic, foot switch, general and
	/// media devices chosen by Initialize) and reports each connect and disconnect through
	/// OnDeviceNotify with the device's handle.
	/// </summary>
	[ComImport]
	[Guid("D3EB6C25-2469-413A-BF4A-B94E7B8391C1")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOADeviceManager
	{
		void Initialize(oaDeviceType deviceType);
		void Terminate();
		uint DeviceCount { get; }
		OADevice GetDeviceByIndex(uint index);
		OADevice GetDevice(uint hDevice);
		OADevice GetVirtualDevice(oaDeviceModel deviceModel);
	}
}
