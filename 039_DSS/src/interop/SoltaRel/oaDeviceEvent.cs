/*
 * Device event bits: connect 1, disconnect 2, setting changed 0x10.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel;

public enum oaDeviceEvent
{
	OA_EVENT_DEVICE_CONNECT = 1,
	OA_EVENT_DEVICE_DISCONNECT = 2,
	OA_EVENT_DEVICE_SETTING_CHANGED = 0x10
}
