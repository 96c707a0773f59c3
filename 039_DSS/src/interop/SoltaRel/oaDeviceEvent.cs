using System.Runtime.InteropServices;

namespace interop.SoltaRel;

/// <summary>
/// Bit values; SETTING_CHANGED is 0x10, leaving 4 and 8 unused.
/// </summary>
[TypeIdentifier("76393AC7-7726-4D8A-AFBF-A1FDC1511FF1", "interop.SoltaRel.oaDeviceEvent")]
public enum oaDeviceEvent
{
	OA_EVENT_DEVICE_CONNECT = 1,
	OA_EVENT_DEVICE_DISCONNECT = 2,
	OA_EVENT_DEVICE_SETTING_CHANGED = 0x10
}
