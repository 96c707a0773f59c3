using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// A recorder's firmware update, reached through QueryDvrFunctionInterface or
	/// QueryRmFunctionInterface. PrepareFirmware takes the firmware image; StartUpdate writes it and
	/// reports to the progress sink.
	/// </summary>
	[ComImport]
	[Guid("D178DB88-730F-493B-8AC5-BBD1B117AA5F")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOAFirmwareUpdate
	{
		oaFirmwareUpdateMethod FirmwareUpdateMethod { get; }

		void PrepareFirmware(string firmwarePath);

		/// <summary>The version of the prepared image, (major &lt;&lt; 16) | minor as IOADevice.FirmwareVersion.</summary>
		uint TargetFirmwareVersion { get; }

		void StartUpdate(OAProgressEvent progressEvent);
	}
}
