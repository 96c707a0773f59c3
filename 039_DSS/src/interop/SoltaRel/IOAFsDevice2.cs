using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// A foot switch whose USB mode can be read and changed; in keyboard mode (MODE5) its keyboard
	/// function settings are reached through QueryFsFunctionInterface.
	/// </summary>
	[ComImport]
	[Guid("26471360-EBF8-4575-B812-638C46424B9D")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOAFsDevice2 : IOAFsDevice
	{
		oaUSBModes USBMode { get; set; }
	}
}
