/*
 * Handles version 3.1 clients, which send events without being asked, so no polling is needed.
 * ReadEvent decodes one event per call: the first byte is the event id, and multi-byte fields
 * follow in big-endian order. deviceCache, keyed by device id, is filled by GetConnectedDevices
 * and by Connect events. It supplies class, vendor and product to later events that lack them, and
 * a Disconnect drops the device's entry. GetConnectedDevices instead uses request/response packets
 * with a 4-byte header, built by SendPacket and split by ReadPacket.
 */
using AlmeLor.Button;
using AlmeLor.Device;
using AlmeLor.ICA;
using System.Collections.Generic;
using System.Linq;
using Citrix.Cps.Wfapi;
using Citrix.Cps.Wfapi.VelvodorConnection;
using System;

namespace AlmeLor.Channel.ICA.v31
{
    internal class Ica31Handler : IIcaDriverHandler
    {
        private VirtualChannel velvodorComChannel;

        /// <summary>
        /// Holds the last known details of each device id. ReadEvent uses it to complete disconnect
        /// and button events.
        /// </summary>
        private Dictionary<uint, DeviceData> deviceCache = new Dictionary<uint, DeviceData>();

        public Ica31Handler(VirtualChannel velvodorComChannel)
        {
            this.velvodorComChannel = velvodorComChannel;
        }

        public bool RequiresPolling => false;

        /// <summary>
        /// Sends packet type 0x01 with no payload and waits with timeout -1. The reply payload is a
        /// count byte, then 6-byte records: id, class, vendor (high, low) and product (high, low).
        /// For example, payload 01 03 0C 12 34 56 78 gives one device: id 3, class 0x0C, vendor
        /// 0x1234, product 0x5678.
        /// </summary>
        public List<DeviceData> GetConnectedDevices()
        {
            var devices = new List<DeviceData>();
            SendPacket(0x01, null);

            ReadPacket(out uint rPacketType, out byte[] rspdata, -1);
            int ptr = 0;
            byte numDev = rspdata[ptr++];
            for(var i = 0; i < numDev; i++)
            {
                // Stops before reading past the payload when a record is cut short, even if the
                // count promised more records.
                if(rspdata.Length - ptr < 6)
                {
                    break;
                }
                byte devId = rspdata[ptr++];
                byte dClass = rspdata[ptr++];
                ushort vendorId = (ushort)((rspdata[ptr++] << 8) | rspdata[ptr++]);
                ushort productId = (ushort)((rspdata[ptr++] << 8) | rspdata[ptr++]);
                devices.Add(new DeviceData()
                {
                    ID = devId,
                    DeviceClass = (DeviceClass)dClass,
                    UsbVid = vendorId,
                    UsbPid = productId
                });
            }

            // Existing entries are overwritten, and devices missing from the reply stay in the
            // cache.
            foreach (var d in devices)
            {
                deviceCache[d.ID] = d;
            }

            return devices;
        }

        /// <summary>
        /// The first two bytes give the total packet length, big-endian, header included, and byte
        /// 2 gives the type. data is bytes 4 up to that length. For example, header 00 0A 01 00
        /// yields type 1 and a 6-byte payload.
        /// </summary>
        private void ReadPacket(out uint packetType, out byte[] data, int timeout)
        {
            var rawBuf = new byte[4096];
            velvodorComChannel.ReadData(timeout, ref rawBuf);

            packetType = rawBuf[2];

            var packetLength = ((int)rawBuf[0] << 8) | ((int)rawBuf[1]); // WORD

            data = new List<byte>(rawBuf.Take(packetLength).Skip(4)).ToArray();
        }

        /// <summary>
        /// The length written into the header counts the 4 header bytes, so a packet with no data
        /// is 00 04, then the type, then 00.
        /// </summary>
        private void SendPacket(uint packetType, byte[] data)
        {
            int len = (data?.Length ?? 0) + 4;
            var packetbuffer = new List<byte>()
            {
                (byte)((len & 0xFF00) >> 8),
                (byte)(len & 0xFF),
                (byte)packetType,
                0x00
            };
            if(data != null)
                packetbuffer.AddRange(data);

            velvodorComChannel.WriteData(packetbuffer.ToArray());
        }

        public bool Initialize()
        {
            return true;
        }

        /// <summary>
        /// Reads into a 32-byte buffer with a timeout argument of 100. A TimeoutException or an
        /// unknown event id returns false.
        /// </summary>
        public bool ReadEvent(out DeviceEvent eventDescr, bool verbose = false)
        {
            byte[] rawBuf = new byte[32];
            eventDescr = new DeviceEvent();
            eventDescr.queuedEvents = 0;
            try
            {
                this.velvodorComChannel.ReadData(100, ref rawBuf);


                int ptr = 0;
                byte evId = rawBuf[ptr++];

                switch (evId)
                {
                    // A Connect event carries 7 bytes: the id, then the device id, class, vendor
                    // (2 bytes) and product (2 bytes).
                    case 0x00: // Connect
                        {
                            eventDescr.type = DeviceEventType.Connect;
                            eventDescr.deviceId = rawBuf[ptr++];
                            eventDescr.deviceClass = (DeviceClass)rawBuf[ptr++];
                            eventDescr.usbVendor = (ushort)((rawBuf[ptr++] << 8) | rawBuf[ptr++]);
                            eventDescr.usbProduct = (ushort)((rawBuf[ptr++] << 8) | rawBuf[ptr++]);
                        }
                        break;
                    // A Disconnect carries only the device id. The other fields are filled from
                    // the cache below.
                    case 0x01: // Disconnect
                        {
                            eventDescr.type = DeviceEventType.Disconnect;
                            eventDescr.deviceId = rawBuf[ptr++];
                        }
                        break;
                    // The 16-bit button code is cast to Button without checking that the member
                    // exists. A value of 1 means down and 0 means up.
                    case 0x02: // button down
                        {
                            eventDescr.type = DeviceEventType.ButtonEvent;
                            eventDescr.buttonEventValue = 1;
                            eventDescr.deviceId = rawBuf[ptr++];
                            eventDescr.buttonEventCode = (Button.Button)((rawBuf[ptr++] << 8) | rawBuf[ptr++]);
                        }
                        break;
                    case 0x03: // button up
                        {
                            eventDescr.type = DeviceEventType.ButtonEvent;
                            eventDescr.buttonEventValue = 0;
                            eventDescr.deviceId = rawBuf[ptr++];
                            eventDescr.buttonEventCode = (Button.Button)((rawBuf[ptr++] << 8) | rawBuf[ptr++]);
                        }
                        break;
                    default:
                        return false;
                }

                DeviceData dev;
                // A Connect always replaces the cache entry. Any other event for an unknown id
                // creates an entry from its own fields, which may be zero.
                if (eventDescr.type == DeviceEventType.Connect || !deviceCache.TryGetValue(eventDescr.deviceId, out dev))
                {
                    dev = new DeviceData()
                    {
                        ID = eventDescr.deviceId,
                        DeviceClass = eventDescr.deviceClass,
                        UsbVid = (ushort)eventDescr.usbVendor,
                        UsbPid = (ushort)eventDescr.usbProduct
                    };

                    deviceCache[eventDescr.deviceId] = dev;
                }

                // DeviceClass has no member for 0, so zero here means the event did not carry a
                // class, and only zero fields are taken from the cache.
                if (eventDescr.deviceClass == 0)
                    eventDescr.deviceClass = dev.DeviceClass;

                if (eventDescr.usbVendor == 0)
                    eventDescr.usbVendor = dev.UsbVid;

                if (eventDescr.usbProduct == 0)
                    eventDescr.usbProduct = dev.UsbPid;

                // The entry is removed only after its details have been copied, so the returned
                // Disconnect event still names the device's class and USB ids.
                if (eventDescr.type == DeviceEventType.Disconnect)
                {
                    this.deviceCache.Remove(eventDescr.deviceId);
                }

                return true;
            }
            catch (TimeoutException)
            {
                return false;
            }
        }
    }
}
