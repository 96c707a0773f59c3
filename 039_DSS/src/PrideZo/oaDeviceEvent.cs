/*
 * Device notifications for connect, disconnect and changed settings; the values 1, 2 and 16 are
 * not contiguous.
 */
using System.Runtime.InteropServices;

namespace PrideZo
{
    [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.oaDeviceEvent")]
    public enum oaDeviceEvent
    {
        OA_EVENT_DEVICE_CONNECT = 1,

        OA_EVENT_DEVICE_DISCONNECT = 2,

        OA_EVENT_DEVICE_SETTING_CHANGED = 16,
    }
}
