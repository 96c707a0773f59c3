using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// The manufacturer's own part of a recorder; IOAManufacturerDvrDevice2 to 4 add to it.
	/// </summary>
	[ComImport]
	[Guid("9BE55A99-FA0D-4FA1-9127-2C034ABBAE58")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOAManufacturerDvrDevice
	{
	}
}
