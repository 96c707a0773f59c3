using System.Runtime.InteropServices;

namespace interop.SoltaRel
{
    /// <summary>
    /// Raised with the device event kind and a device handle as uint.
    /// </summary>
    [TypeIdentifier("76393ac7-7726-4d8a-afbf-a1fdc1511ff1", "PrideZo.IOADeviceEvent_OnDeviceNotifyEventHandler")]
    public delegate void IOADeviceEvent_OnDeviceNotifyEventHandler([In] oaDeviceEvent deviceEvent, [In] uint hDevice);
}
