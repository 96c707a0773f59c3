using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// Events of the device manager.
	/// </summary>
	public interface IOADeviceEvent_Event
	{
		event IOADeviceEvent_OnDeviceNotifyEventHandler OnDeviceNotify;
	}
}
