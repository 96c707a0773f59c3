/*
 * Handles version 3.0 clients by polling. Each ReadEvent writes a fixed request packet and waits
 * for a 15-byte reply. It accepts the reply only if the reply's signature matches the request's.
 * It then unpacks the reply's 32-bit Content field into a DeviceEvent. The handler keeps only the
 * channel and no device list, so GetConnectedDevices cannot be served.
 */
using AlmeLor.Button;
using AlmeLor.Device;
using AlmeLor.ICA;
using System;
using System.Collections.Generic;
using Citrix.Cps.Wfapi;
using Citrix.Cps.Wfapi.VelvodorConnection;

namespace AlmeLor.Channel.ICA.v30
{
    internal class Ica30Handler : IIcaDriverHandler
    {
        private VirtualChannel velvodorComChannel;

        public Ica30Handler(VirtualChannel velvodorComChannel)
        {
            this.velvodorComChannel = velvodorComChannel;
        }

        public bool RequiresPolling => true;

        public List<DeviceData> GetConnectedDevices()
        {
            throw new NotSupportedException();
        }

        public bool Initialize()
        {
            return true;
        }

        /// <summary>
        /// Content holds the class in bits 24–31, the button in bits 8–23 and the up/down flag in
        /// bits 0–7. For example, 0x0C000501 gives class 0x0C (DS_3500), button 5 (Play) and value
        /// 1, which makes a ButtonEvent.
        /// </summary>
        protected static bool ParseResponse(VelvodorComResponsePacket response, out DeviceEvent eventDescr)
        {
            eventDescr = new DeviceEvent();

            eventDescr.deviceId = response.DeviceID;
            eventDescr.usbVendor = response.UsbVendor;
            eventDescr.usbProduct = response.UsbProduct;

            // Zero content means no event. This still counts as a successful read, with type None
            // and the ids already copied.
            if (response.Content == 0)
            {
                eventDescr.type = DeviceEventType.None;
                return true;
            }

            eventDescr.queuedEvents = response.Queued;

            var dclass = ((response.Content >> 24) & 0xFF);
            var button = ((response.Content >> 8) & 0xFFFF);
            var updown = (response.Content & 0xFF);

            // An unknown class returns false. eventDescr then holds only the ids copied above.
            if (!Enum.IsDefined(typeof(DeviceClass), (int)dclass))
            {
                return false;
            }
            // Button 0 is exempt because it marks a connect or disconnect rather than a button.
            if (button > 0 && !Enum.IsDefined(typeof(Button.Button), (int)button))
            {
                return false;
            }

            var deviceClass = (DeviceClass)((int)dclass);
            eventDescr.deviceClass = deviceClass;
            if (button > 0)
            {
                var b = (Button.Button)((int)button);
                eventDescr.type = DeviceEventType.ButtonEvent;
                eventDescr.buttonEventCode = b;
                eventDescr.buttonEventValue = updown;
            }
            else
            {
                // With no button, a low byte of 0 means Connect and any other value means
                // Disconnect. For example, 0x0C000001 is a Disconnect of a DS_3500.
                if (updown == 0)
                    eventDescr.type = DeviceEventType.Connect;
                else
                    eventDescr.type = DeviceEventType.Disconnect;
            }

            return true;
        }

        /// <summary>
        /// Returns false when nothing is received or the signature does not match, and otherwise
        /// returns the result of ParseResponse. Each call sends exactly one request.
        /// </summary>
        public bool ReadEvent(out DeviceEvent eventDescr, bool verbose = false)
        {
            bool parseOk = false;
            eventDescr = new DeviceEvent();

            var requestPacket = new VelvodorComRequestPacket
            {
                PacketLength = 6,
                Signature = 0x4849,
                Content = 1
            };

            if (verbose)
                Console.WriteLine($"ICA: Sending request...");

            velvodorComChannel.WriteData(requestPacket.ToByteArray());

            // One byte plus twelve plus one plus one gives 15 bytes, the size of the reply read
            // here.
            var rawPacket = new byte[1 + 12 + 1 + 1]; // 15

            // A zero result from ReadData with the 10000 timeout argument is treated as no reply.
            if (velvodorComChannel.ReadData(10000, ref rawPacket) == 0)
            {
                Console.WriteLine($"ICA: Error: Failed receiving data on virtual channel");
                return false;
            }

            if (verbose)
                Console.WriteLine($"ICA: Awaiting response...");

            var response = VelvodorComResponsePacket.FromByteArray(rawPacket, 0);
            // The reply must echo the request's signature before its content is parsed.
            if (response.Signature != requestPacket.Signature)
            {
                Console.WriteLine($"ICA: Error: Client is talking gibberish, slowly moving away");
                return false;
            }

            parseOk = ParseResponse(response, out eventDescr);

            if (verbose)
                Console.WriteLine($"ICA: Got response (signature: {response.Signature:x4}, len: {response.PacketLength})");

            return parseOk;
        }
    }
}
