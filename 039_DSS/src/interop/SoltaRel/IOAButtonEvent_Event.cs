using System;
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
	/// <summary>
	/// Events of a device: a button pressed or released, and settings changed on the device.
	/// </summary>
	public interface IOAButtonEvent_Event
	{
		event IOAButtonEvent_OnButtonNotifyEventHandler OnButtonNotify;
		event IOAButtonEvent_OnDeviceSettingsChangeNotifyEventHandler OnDeviceSettingsChangeNotify;
	}
}
