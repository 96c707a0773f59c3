/*
 * One driver event: its kind, device id, USB ids and class, and for buttons the button code plus a
 * value of 1 for pressed or 0 for released.
 */
using AlmeLor.Button;
using AlmeLor.Device;

namespace AlmeLor
{
    public struct DeviceEvent
    {
        public DeviceEventType type { get; set; }
        public uint deviceId { get; set; }

        public uint usbVendor { get; set; }

        public uint usbProduct { get; set; }

        public DeviceClass deviceClass { get; set; }

        public Button.Button? buttonEventCode { get; set; }

        public uint buttonEventValue { get; set; }

        public uint queuedEvents { get; set; }
    }
}
