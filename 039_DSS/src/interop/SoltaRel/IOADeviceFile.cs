using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// A dictation file on a recorder: the folder (A to G) it lies in.
	/// </summary>
	[ComImport]
	[Guid("C52D904A-7F73-4520-B9D8-5DA8595A6F9D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOADeviceFile
	{
		oaDeviceFolder DeviceFolder { get; }
	}
}
