using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// A foot switch. Its capabilities are reached through QueryFsFunctionInterface.
	/// </summary>
	[ComImport]
	[Guid("D7D61CA9-3584-464D-8294-63FC5B618C69")]
	[InterfaceType(ComInterfaceType.InterfaceIsIUnknown)]
	public interface IOAFsDevice : IOADevice
	{
		void QueryFsFunctionInterface(ref Guid riid, out IntPtr ppObject);
	}
}
