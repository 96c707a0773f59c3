using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// The manufacturer's own part of a device.
	/// </summary>
	public interface IOAManufacturerDevice
	{
		uint SubCPUVersion { get; }
	}
}
