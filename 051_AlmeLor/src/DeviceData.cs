/*
 * One device's id, class and USB vendor and product ids, cached by id.
 */
using AlmeLor.Device;

namespace AlmeLor
{
    public struct DeviceData
    {
        public uint ID { get; set; }
        public DeviceClass DeviceClass { get; internal set; }
        public ushort UsbVid { get; internal set; }
        public ushort UsbPid { get; internal set; }
    }
}
