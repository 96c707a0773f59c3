using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// What a RecMic supports; IOARmCapabilities2 adds to it.
	/// </summary>
	[ComImport]
	[Guid("70815643-B214-45E3-B4F4-9F67B77BB405")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOARmCapabilities
	{
	}
}
