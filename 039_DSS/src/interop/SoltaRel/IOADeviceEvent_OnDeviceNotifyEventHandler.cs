/*
 * Callback signature receiving a device event and a uint device handle.
 */
using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
    public delegate void IOADeviceEvent_OnDeviceNotifyEventHandler([In] oaDeviceEvent deviceEvent, [In] uint hDevice);
}
