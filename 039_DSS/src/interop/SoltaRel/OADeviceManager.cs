using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// The device manager class. No COM exists under Mono: new OADeviceManager() creates the
	/// stand-in of stubs/RecorderSdk.
	/// </summary>
	[ComImport]
	[Guid("D3EB6C25-2469-413A-BF4A-B94E7B8391C1")]
	[CoClass(typeof(OADeviceManagerClass))]
	public interface OADeviceManager : IOADeviceManager, IOADeviceEvent_Event
	{
	}
}
